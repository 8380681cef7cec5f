/*
 * Tests how assessment rounds go into the database and come out again. A JsonDto bundle is
 * inserted, and setJsonData builds the bundle sent back, in full or only the parts a server index
 * lacks. Other tests read assessment rows as report cells, save answers under the running round
 * and renumber rounds. Every test starts from freshDatabase, and sampleBundle reads the same
 * sample result file the report tests use, so its counts and cells follow that file.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WAVESCommonLib.src.dto.db;
using Xunit;

namespace Tests
{
    /// <summary>Assessment rounds and their answers, through the sync bundle that carries them.</summary>
    public class RoundsTest
    {
        /// <summary>
        /// A registration bundle (s_profile_id 0) for pupil 1 holding the sample's two rounds: round 2 with
        /// all twelve assessment types, round 1 with A1.
        /// </summary>
        public static JsonDto sampleBundle()
        {
            JObject sample = JObject.Parse(File.ReadAllText(TestSetup.dataDir + "assessmentResult.json"));
            // Building the bundle as JSON and converting it with ToObject sends it through the
            // same deserialization as a received bundle.
            var bundle = new JObject { ["s_profile_id"] = 0, ["progress"] = new JArray(sample["progress"], sample["diffProgressList"][0]) };
            JsonDto dto = bundle.ToObject<JsonDto>();
            // The bundle JSON carries no profile_id, so it is set after conversion, and insert
            // stores every row under pupil 1.
            dto.profile_id = 1;
            return dto;
        }

        /// <summary>What the pupil's bundle sends: setJsonData, as JSON.</summary>
        static JObject sent(Profile pupil)
        {
            // Passing null as the server index gives no server state to compare, and in the first
            // test every round and row is sent.
            return TestSetup.withConnection(conn => JObject.FromObject(JsonDto.setJsonData(conn, new List<Profile> { pupil }, null)));
        }

        static Profile pupil1()
        {
            Profile p = TestSetup.pupil("1001", "たろう", 3, "2");
            // profile_id 1 matches the rows sampleBundle inserts.
            p.profile_id = 1;
            return p;
        }

        [Fact]
        public void bundle_savesEveryTypesRows_underThePupil_andSendsThemAgain()
        {
            TestSetup.freshDatabase();
            JsonDto bundle = sampleBundle();
            Assert.True(TestSetup.withConnection(conn => bundle.insert(conn)));

            JObject first = sent(pupil1());
            JArray progress = (JArray)first["progress"];
            Assert.Equal(2, progress.Count);
            JObject round2 = (JObject)progress.First(p => (int)p["assessment_count"] == 2);
            Assert.Equal("20230301100000", (string)round2["start_date"]);
            // progress[0] is round 2, and for each of its types the row count of every result
            // table must match the stored rows; the message names the type and table on failure.
            foreach (ProgressDetail detail in bundle.progress[0].progressDetail)
            {
                JObject stored = (JObject)round2["progress_detail"].First(d => (string)d["assessment_type"] == detail.assessment_type)["result"];
                foreach (var key in detail.result.Keys)
                {
                    Assert.True(detail.result[key].Count == ((JArray)stored[key]).Count, detail.assessment_type + " " + key);
                }
            }

            // Into a fresh database, the sent bundle brings the same rows back.
            TestSetup.freshDatabase();
            // The sent text is read back as a received bundle, and profile_id is set again because
            // the sent JSON does not supply it.
            JsonDto again = JsonConvert.DeserializeObject<JsonDto>(first.ToString());
            again.profile_id = 1;
            TestSetup.withConnection(conn => again.insert(conn));
            // Comparing the full JSON text shows the round trip keeps every value and its order.
            Assert.Equal(first.ToString(), sent(pupil1()).ToString());
        }

        [Fact]
        public void bundle_ofASyncedPupil_sendsOnlyWhatTheServerLacks()
        {
            TestSetup.freshDatabase();
            JsonDto received = sampleBundle();
            // A nonzero s_profile_id marks the pupil as known to the server, which lets
            // setJsonData compare against the server index.
            received.s_profile_id = 1203;
            TestSetup.withConnection(conn => received.insert(conn));

            Profile pupil = pupil1();
            pupil.s_profile_id = pupil.profile_id = 1203;
            // The server profile has the same add_date as the pupil, so the profile itself is not
            // sent.
            var server = new JsonProgressIndexDto { s_profile_id = 1203, profile = new Profile { add_date = pupil.add_date } };
            // Each type in round 2 gets a server entry with progress 9: A1 has the local
            // completion date, B an earlier time, and C1 and D1 none.
            foreach (var (type, compDate) in new[] { ("A1", "20230301110000"), ("B", "20230301090000"), ("C1", ""), ("D1", "") })
                server.progress.Add(new ProgressIndexDto { assessment_count = 2, start_date = "20230301100000", assessment_type = type, comp_date = compDate, progress = 9 });
            // D1 is still going on here, and further on than the server has it.
            TestSetup.withConnection(conn => ProgressDetail.updateCompDate(conn, 1203, 2, "D1", ""));
            // The last entry added is D1, so the server has D1 at progress 4.
            server.progress.Last().progress = 4;

            JsonDto sent = TestSetup.withConnection(conn => JsonDto.setJsonData(conn, new List<Profile> { pupil }, new Dictionary<int, JsonProgressIndexDto> { { 1203, server } }));
            // With matching add_dates, no profile is sent.
            Assert.Empty(sent.profile);
            List<ProgressDetail> round2 = sent.progress.Single(p => p.assessment_count == 2).progressDetail;
            // Same completion date: not sent. Newer, undated on the server, or unknown to it: sent in full.
            Assert.Empty(round2.Single(d => d.assessment_type == "A1").result);
            Assert.Equal(7, round2.Single(d => d.assessment_type == "B").result["assessment_b_result"].Count);
            Assert.Equal(3, round2.Single(d => d.assessment_type == "C1").result["assessment_c1_result"].Count);
            Assert.Equal(3, round2.Single(d => d.assessment_type == "E").result["assessment_e_result"].Count);
            Assert.NotEmpty(round2.Single(d => d.assessment_type == "D1").result["assessment_d1_result"]);

            pupil.add_date = "20230601000000";
            sent = TestSetup.withConnection(conn => JsonDto.setJsonData(conn, new List<Profile> { pupil }, new Dictionary<int, JsonProgressIndexDto> { { 1203, server } }));
            // After the pupil's add_date changes, the profile is sent again.
            Assert.Single(sent.profile);
        }

        [Fact]
        public void reportCells_ofTheSavedRounds()
        {
            TestSetup.freshDatabase();
            TestSetup.withConnection(conn =>
            {
                sampleBundle().insert(conn);

                // A1 in round 2 gives points 2/1/2, a sum of 5 of a possible 6, and 5 divided by 6
                // shown as 0.83.
                Assert.Equal(new[] { "60.0", "2/1/2", "5", "6", "0.83" }, AssessmentA.getResultToList(conn, 1, 2, "A1"));
                // Round 1 has no A2 rows, so all five cells are blank.
                Assert.Equal(new[] { "", "", "", "", "" }, AssessmentA.getResultToList(conn, 1, 1, "A2"));

                List<AssessmentBaseDto> d2 = new AssessmentD2().getResultData(conn, 1, 2, "D2");
                Assert.Equal(4, d2.Count);
                Assert.Equal(new[] { "0", "2/6/7", "[2:1.0]/[6:1.0]/[7:1.0]", "30.0" }, d2[0].toList(conn));
                // Button 16 was chosen, then cleared: it is no longer among the answers.
                Assert.Equal("3/9", d2[1].toList(conn)[1]);
                // Button 5 was chosen, cleared and chosen again: it is an answer.
                int ser = 1;
                // The history rows get ser 1, 2 and 3 in order, so the last one, selected, decides
                // that button 5 counts.
                foreach (int selected in new[] { 1, 0, 1 })
                    new AssessmentD2History { profile_id = 1, assessment_count = 2, answer_type = 1, question_no = 3, answer_no = 1, ser = ser++, button_no = 5, selected = selected, passed_time = "1000" }.insert(conn);
                // d2[2] was read before these inserts, so toList reads the history again when it
                // is called.
                Assert.Equal("5", d2[2].toList(conn)[1]);

                List<AssessmentBaseDto> e = new AssessmentE().getResultData(conn, 1, 2, "E");
                // Answers are joined with "/", and a deleted entry carries a DEL- prefix.
                Assert.Equal(new[] { "1", "1-2/1-2/DEL-1-2", "40.0" }, e[0].toList(conn));
                // Round 2 has no E practice rows of answer type 0, so the cells are blank.
                Assert.Equal(new[] { "", "", "" }, new AssessmentE().getPracticeToList(conn, 1, 2, "E", 0));
            });
        }

        [Fact]
        public void answersFromTheScreen_areSavedUnderTheRunningRound()
        {
            TestSetup.freshDatabase();
            // runCnt 3 becomes the round number of the inserted rows, and the screen id decides
            // the type, which is read back here as A1.
            var run = new TestRunData { profile = pupil1(), screenContentsIdList = new List<string> { "WVP11101UC" }, runCnt = 3 };
            TestSetup.withConnection(conn =>
            {
                new AssessmentA { question_no = 1, point = 2 }.insert(conn, run);
                // Point -1 marks an unscored question, so the sum and the maximum stay 2 and the
                // ratio is 2 divided by 2.
                new AssessmentA { question_no = 2, point = -1 }.insert(conn, run);
                // An unscored question is listed but counts in neither sum.
                Assert.Equal(new[] { "60.0", "2/-1", "2", "2", "1.00" }, AssessmentA.getResultToList(conn, 1, 3, "A1"));

                run.screenContentsIdList = new List<string> { "WVP12001UC" };
                // answer_type 0 marks a practice row, and the passed time is in milliseconds.
                new AssessmentF { answer_type = 0, question_no = 1, answer_no = 1, currect_result = 1, answer_result = 2, passed_time = "4500" }.insert(conn, run);
                new AssessmentF { answer_type = 0, question_no = 1, answer_no = 2, currect_result = 0, answer_result = 3, passed_time = "3200" }.insert(conn, run);
                // Several tries at one practice question are joined in answer order.
                Assert.Equal(new[] { "1/0", "2/3", "4.5/3.2" }, new AssessmentF().getPracticeToList(conn, 1, 3, "F1", 0));
                Assert.Equal(2, AssessmentF.select(conn, 1, 3, "F1").Count);
                // Only practice rows exist, so the result data is empty, and practice type 1 gives
                // blanks.
                Assert.Empty(new AssessmentF().getResultData(conn, 1, 3, "F1"));
                Assert.Equal(new[] { "", "", "" }, new AssessmentF().getPracticeToList(conn, 1, 3, "F1", 1));

                // The delete removes the round's A1 rows.
                AssessmentA.delete(conn, 1, 3, "A1");
                Assert.Empty(AssessmentA.select(conn, 1, 3, "A1"));
            });
            // The connection is closed and its reads with it, so the database file is closed.
            Assert.Equal(0, TestSetup.openDatabaseHandles());
        }

        [Fact]
        public void progress_updatesAndChangesItsRound()
        {
            TestSetup.freshDatabase();
            // The profile is registered before the connection opens, so pupil 1 exists for
            // Progress to read.
            WAVESCommonLib.src.page.ProfileCommon.registProfile(TestSetup.pupil("1001", "たろう", 3, "2"));
            TestSetup.withConnection(conn =>
            {
                sampleBundle().insert(conn);
                // The highest round stored for pupil 1 is 2, and its start date comes from the
                // sample.
                Assert.Equal(2, Progress.getAssessmentCountMax(conn, 1));
                Assert.Equal("20230301100000", Progress.getMaxAssessmentCountProgress(conn, 1).start_date);

                ProgressDetail.updateProgress(conn, 1, 2, "A1", 1);
                ProgressDetail.updateCompDate(conn, 1, 2, "A1", "20230302120000");
                ProgressDetail a1 = ProgressDetail.select(conn, 1, 2).Single(d => d.assessment_type == "A1");
                Assert.Equal(1, a1.progress);
                Assert.Equal("20230302120000", a1.comp_date);

                // Each table is renumbered by its own call, so progress, details and A1 rows must
                // all move for round 3 to be complete.
                Progress.changeAssessmentCount(conn, 1, 2, 3);
                ProgressDetail.changeAssessmentCount(conn, 1, 2, 3);
                AssessmentA.changeAssessmentCount(conn, 1, 2, 3);
                Assert.Empty(Progress.select(conn, 1, 2));
                Assert.Single(Progress.select(conn, 1, 3));
                // All twelve type details moved to round 3.
                Assert.Equal(12, ProgressDetail.select(conn, 1, 3).Count);
                // The A1 rows moved too, so the sum is still 5.
                Assert.Equal("5", AssessmentA.getResultToList(conn, 1, 3, "A1")[2]);

                Progress.delete(conn, 1, 3);
                Assert.Empty(Progress.select(conn, 1, 3));
            });
        }
    }
}
