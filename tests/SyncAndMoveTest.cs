/*
 * Checks, each on a newly created database, how training dates are gathered for syncing, how the
 * server's assessment dates are compared with the stored ones, and how a pupil's id is renumbered.
 * Rows are seeded through the library's own insert calls or through trainOn. Every read runs
 * inside TestSetup.withConnection, which opens and disposes one connection per call. Two tests end
 * by counting open handles on the database file, so the library calls they make must leave none
 * open.
 */
using System.Collections.Generic;
using System.Linq;
using WAVESCommonLib.src.dto.db;
using WAVESCommonLib.src.page;
using Xunit;

namespace Tests
{
    /// <summary>Training-date sync lists, the index comparison of rounds, and moving a pupil's data.</summary>
    public class SyncAndMoveTest
    {
        /// <summary>
        /// Seeds each given day with two Mikurabe rows (ser 0 and 1) and one Pencil row, all keyed
        /// by profileId. A per-day listing must therefore fold the two Mikurabe rows into one date.
        /// </summary>
        static void trainOn(int profileId, params string[] days)
        {
            TestSetup.withConnection(conn =>
            {
                foreach (var day in days)
                {
                    new Mikurabe { profile_id = profileId, add_date = day, ser = 0 }.insert(conn);
                    new Mikurabe { profile_id = profileId, add_date = day, ser = 1 }.insert(conn);
                    new Pencil { profile_id = profileId, add_date = day, ser = 0, passed_time = "1000" }.insert(conn);
                }
            });
        }

        [Fact]
        public void trainingDates_areListedOncePerDayAndGame()
        {
            TestSetup.freshDatabase();
            // This pupil gets server id 700 before it is stored, and its training rows are keyed
            // by 700, the id the sync query asks for below.
            Profile synced = TestSetup.pupil("1001", "たろう", 3, "1");
            synced.s_profile_id = 700;
            TestSetup.withConnection(conn => synced.insert(conn));
            // The second pupil is registered without a server id, so its training under id 2 must
            // stay out of the all-pupils list checked below.
            ProfileCommon.registProfile(TestSetup.pupil("1002", "はなこ", 3, "1"));
            trainOn(700, "20230501100000", "20230502100000");
            trainOn(2, "20230503100000");

            SyncJson one = TestSetup.withConnection(conn => SyncJson.selectProfileTrainingDateSyncroJsonList(conn, 700));
            Assert.Equal(700, one.s_profile_id);
            // Two days with two Mikurabe rows each still give just two dates. OrderBy makes the
            // check independent of row order.
            Assert.Equal(new[] { "20230501100000", "20230502100000" }, one.mikurabe_index.OrderBy(d => d));
            Assert.Equal(2, one.pencil_index.Count);
            // No Poipoi rows were seeded, so its list must be empty rather than null.
            Assert.Empty(one.poipoi_index);
            Assert.Equal("1001", one.profile[0].student_id);

            // Only pupils with a server id take part in the sync.
            List<ProfileTrainingDateSyncro> all = TestSetup.withConnection(conn => ProfileTrainingDateSyncro.selectProfileTrainingDataProfileSyncroJsonList(conn));
            // Assert.Single fails unless exactly one pupil comes back, and it returns that entry.
            ProfileTrainingDateSyncro only = Assert.Single(all);
            Assert.Equal(700, only.s_profile_id);
            Assert.Equal(new[] { "20230501100000", "20230502100000" }, only.mikurabe_index.OrderBy(d => d));
            Assert.Equal(2, only.pencil_index.Count);

            // An unknown pupil gives an empty bundle.
            SyncJson none = TestSetup.withConnection(conn => SyncJson.selectProfileTrainingDateSyncroJsonList(conn, 3));
            Assert.Empty(none.profile);
            // Each list has closed the database file again.
            Assert.Equal(0, TestSetup.openDatabaseHandles());
        }

        /// <summary>
        /// Builds a server-side index entry for round 2, the round the checkCompDate calls also
        /// use. Only the type and the completion stamp vary.
        /// </summary>
        static ProgressIndexDto index(string type, string compDate)
        {
            return new ProgressIndexDto { assessment_count = 2, assessment_type = type, comp_date = compDate };
        }

        [Fact]
        public void progressIndex_comparesTheServersDatesWithTheStoredOnes()
        {
            TestSetup.freshDatabase();
            TestSetup.withConnection(conn =>
            {
                JsonDto bundle = RoundsTest.sampleBundle();
                bundle.insert(conn);
                // For round 2 of type A1, the 110000 stamp must give false and the 090000 stamp
                // true. Round 5 with the 110000 stamp gives true.
                Assert.False(ProgressIndexDto.checkCompDate(conn, 1, 2, "A1", "20230301110000"));
                Assert.True(ProgressIndexDto.checkCompDate(conn, 1, 2, "A1", "20230301090000"));
                Assert.True(ProgressIndexDto.checkCompDate(conn, 1, 5, "A1", "20230301110000"));

                // diffProgressIndex must give false when A1 and E both carry the 110000 stamp,
                // true once E's stamp is empty, and false for an empty list.
                Assert.False(JsonProgressIndexDto.diffProgressIndex(conn, 1, new List<ProgressIndexDto> { index("A1", "20230301110000"), index("E", "20230301110000") }));
                Assert.True(JsonProgressIndexDto.diffProgressIndex(conn, 1, new List<ProgressIndexDto> { index("A1", "20230301110000"), index("E", "") }));
                Assert.False(JsonProgressIndexDto.diffProgressIndex(conn, 1, new List<ProgressIndexDto>()));
            });
            Assert.Equal(0, TestSetup.openDatabaseHandles());
        }

        /// <summary>
        /// A table name cannot be bound as an SQL parameter, so it is joined into the text while
        /// the pupil id is bound. count(*) comes back as a long, hence Convert.ToInt32.
        /// </summary>
        static int count(System.Data.SQLite.SQLiteConnection conn, string table, int profileId)
        {
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = "SELECT count(*) FROM " + table + " WHERE profile_id = @profile_id";
                cmd.Parameters.AddWithValue("@profile_id", profileId);
                return System.Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        [Fact]
        public void changeProfileIdAll_movesEveryTableItNames()
        {
            TestSetup.freshDatabase();
            ProfileCommon.registProfile(TestSetup.pupil("1001", "たろう", 3, "1"));
            TestSetup.withConnection(conn =>
            {
                // The sample bundle fills the assessment tables. The following lines add one row
                // each for the note, Poipoi answer, Pencil fill and reward tables, so every listed
                // table has data for pupil 1.
                RoundsTest.sampleBundle().insert(conn);
                new AssessmentBiko { profile_id = 1, assessment_count = 2, type = "A1", biko = "メモ" }.insert(conn);
                new PoipoiAnswer { profile_id = 1, add_date = "20230501100000", no = 1 }.insert(conn);
                new PencilNuri { profile_id = 1, add_date = "20230501100000", no = 1 }.insert(conn);
                Reward.compReword(conn, 1, 7);
            });
            trainOn(1, "20230501100000");

            string[] tables = { "trn_profile", "trn_progress", "trn_progress_detail", "trn_assessment_a_result", "trn_assessment_b_result",
                "trn_assessment_c_result", "trn_assessment_d1_result", "trn_assessment_d2_result", "trn_assessment_d2_result_history",
                "trn_assessment_e_result", "trn_assessment_e_answer", "trn_biko", "trn_training_mikurabe_result", "trn_training_poipoi_answer",
                "trn_training_pencil_result", "trn_training_pencil_nuri_result", "trn_training_reward" };
            TestSetup.withConnection(conn =>
            {
                // Without rows for pupil 1 in every table, the move check could pass with nothing
                // moved. t is the failure message, so the failing table is named.
                Assert.All(tables, t => Assert.True(count(conn, t, 1) > 0, t));
                // Renumbers pupil 1 to 800. Afterwards each table must have no rows under 1 and at
                // least one under 800.
                Request.changeProfileIdAll(conn, 1, 800);
                Assert.All(tables, t => Assert.True(count(conn, t, 1) == 0 && count(conn, t, 800) > 0, t));
            });
        }

        [Fact]
        public void changeSProfileId_givesAnUnsyncedPupilItsServerId()
        {
            TestSetup.freshDatabase();
            ProfileCommon.registProfile(TestSetup.pupil("1001", "たろう", 3, "1"));
            TestSetup.withConnection(conn =>
            {
                // Pupil 1 was registered with server id 0. Giving it 1203 must also change its
                // profile_id, as both the field and getProfileId show.
                Profile.changeSProfileId(conn, 1, 1203);
                Profile moved = Profile.selectBySProfileId(conn, 1203).Single();
                Assert.Equal(1203, moved.profile_id);
                Assert.Equal(1203, moved.getProfileId());
                // Only an unsynced row (s_profile_id 0) is renumbered.
                Profile.changeSProfileId(conn, 1203, 1500);
                Assert.Empty(Profile.selectBySProfileId(conn, 1500));
            });
        }
    }
}
