/*
 * Covers three things built on a pupil's assessment rows: the notes AssessmentBiko keeps per
 * pupil, round and test type, the named test sets with their selected tests, and TestHistory,
 * which turns stored rounds into per-test flags and history rows. The database tests start from
 * TestSetup.freshDatabase and run through TestSetup.withConnection, while the checkDiff and
 * convertTestHistory tests need no database. The note and testSet builders fill a default
 * add_date, so each case states only what differs.
 */
using System.Collections.Generic;
using System.Linq;
using WAVESCommonLib.src.common.constants;
using WAVESCommonLib.src.dto.db;
using WAVESCommonLib.src.page;
using Xunit;

namespace Tests
{
    /// <summary>Assessment notes, test sets and the assessment history display.</summary>
    public class NotesSetsHistoryTest
    {
        static AssessmentBiko note(int profileId, int count, string type, string text, string addDate = "20230301120000")
        {
            return new AssessmentBiko { profile_id = profileId, assessment_count = count, type = type, biko = text, add_date = addDate };
        }

        [Fact]
        public void notes_areSavedChangedAndRemoved()
        {
            TestSetup.freshDatabase();
            TestSetup.withConnection(conn =>
            {
                note(1, 2, "A1", "メモ").insert(conn);
                note(1, 2, "B", "よく見ていた").insert(conn);
                note(1, 1, "A1", "前回").insert(conn);
                note(2, 1, "E", "別の児童").insert(conn);

                // With no key select returns every note; a profile id narrows it to one pupil, a
                // round to that round's notes, and a type to one note, a missing type giving an
                // empty biko rather than null.
                Assert.Equal(4, AssessmentBiko.select(conn).Count);
                Assert.Equal(3, AssessmentBiko.select(conn, 1).Count);
                Assert.Equal(new[] { "A1", "B" }, AssessmentBiko.select(conn, 1, 2).Select(b => b.type).OrderBy(t => t));
                Assert.Equal("メモ", AssessmentBiko.select(conn, 1, 2, "A1").biko);
                Assert.Equal("", AssessmentBiko.select(conn, 1, 2, "E").biko);

                // update replaces the text of the note with the same profile, round and type,
                // deleteInsert rewrites it so the round still holds two notes, and delete needs
                // only the key, not the text.
                note(1, 2, "A1", "書き直し", "20230302120000").update(conn);
                Assert.Equal("書き直し", AssessmentBiko.select(conn, 1, 2, "A1").biko);
                note(1, 2, "A1", "もう一度").deleteInsert(conn);
                Assert.Equal("もう一度", AssessmentBiko.select(conn, 1, 2, "A1").biko);
                Assert.Equal(2, AssessmentBiko.select(conn, 1, 2).Count);
                note(1, 2, "B", "").delete(conn);
                Assert.Single(AssessmentBiko.select(conn, 1, 2));
            });
        }

        [Fact]
        public void selectWithProfile_readsAMissingPupilAsServerId0()
        {
            TestSetup.freshDatabase();
            Profile synced = TestSetup.pupil("1001", "たろう", 3, "1");
            // The note is filed under 700, the pupil's server id rather than its local profile_id.
            synced.s_profile_id = 700;
            TestSetup.withConnection(conn =>
            {
                synced.insert(conn);
                note(700, 1, "A1", "メモ").insert(conn);
            });
            Assert.Equal(700, TestSetup.withConnection(conn => AssessmentBiko.selectWithProfile(conn)).Single().s_profile_id);

            // deleteTranTables keeps the notes but removes their pupil.
            Dao.deleteTranTables();
            // With the pupil row gone, the note is still returned, its s_profile_id read as 0
            // while profile_id and text keep their stored values.
            AssessmentBiko orphan = TestSetup.withConnection(conn => AssessmentBiko.selectWithProfile(conn)).Single();
            Assert.Equal(0, orphan.s_profile_id);
            Assert.Equal(700, orphan.profile_id);
            Assert.Equal("メモ", orphan.biko);
        }

        [Fact]
        public void checkDiff_findsChangedOrMissingNotes()
        {
            // checkDiff gives true when a note of the first list has no equal in the second: order
            // does not matter, a changed add_date or a missing note counts, and an empty first
            // list gives false.
            var stored = new List<AssessmentBiko> { note(1, 1, "A1", "a"), note(1, 1, "B", "b") };
            Assert.False(AssessmentBiko.checkDiff(stored, new List<AssessmentBiko> { note(1, 1, "B", "b"), note(1, 1, "A1", "a") }));
            Assert.True(AssessmentBiko.checkDiff(stored, new List<AssessmentBiko> { note(1, 1, "A1", "a"), note(1, 1, "B", "b", "20230401000000") }));
            Assert.True(AssessmentBiko.checkDiff(stored, new List<AssessmentBiko> { note(1, 1, "A1", "a") }));
            Assert.False(AssessmentBiko.checkDiff(new List<AssessmentBiko>(), stored));
        }

        static TestSet testSet(int setId, string name, params string[] contentsIds)
        {
            var set = new TestSet { set_id = setId, name = name, add_date = "20230301120000" };
            foreach (var id in contentsIds) set.testList.Add(new Test(id) { isSelect = true });
            // Every set gets one unselected test, and the assertions expect it not to be stored.
            set.testList.Add(new Test("WVP11901UC") { isSelect = false });
            return set;
        }

        [Fact]
        public void testSets_areSavedWithTheirSelectedTests()
        {
            TestSetup.freshDatabase();
            TestSetup.withConnection(conn =>
            {
                // getNextId gives 1 on an empty table and 2 after the first set, the id
                // delete(conn, 0, 2) later removes.
                Assert.Equal(1, TestSet.getNextId(conn));
                testSet(1, "基本", "WVP11101UC", "WVP12501UC").insert(conn);
                testSet(TestSet.getNextId(conn), "追加", "WVP11201UC").insert(conn);

                List<TestSet> sets = TestSet.select(conn);
                Assert.Equal(new[] { "基本", "追加" }, sets.Select(s => s.name));
                Assert.Equal(new[] { "WVP11101UC", "WVP12501UC" }, sets[0].testList.Select(t => t.contentsId).OrderBy(c => c));
                Assert.All(sets[0].testList, t => Assert.True(t.isSelect));
                Assert.Equal(new[] { "WVP11201UC" }, TestSet.selectJson(conn)[1].trn_assessment_set_select.Select(s => s.select));

                // del_flg 1 hides the set from selectByNotDel, while select still returns it under
                // the new name.
                TestSet renamed = sets[1];
                renamed.name = "削除予定";
                renamed.del_flg = 1;
                renamed.update(conn);
                Assert.Equal(new[] { "基本" }, TestSet.selectByNotDel(conn).Select(s => s.name));
                Assert.Equal("削除予定", TestSet.select(conn)[1].name);

                TestSet.delete(conn, 0, 2);
                Assert.Single(TestSet.select(conn));
                TestSet.deleteAll(conn);
                AssessmentSetSelect.deleteAll(conn);
                Assert.Empty(TestSet.select(conn));
                Assert.Empty(AssessmentSetSelect.selectById(conn, 0, 1));
            });
        }

        static ProgressDetail detail(string type, int progress)
        {
            return new ProgressDetail { assessment_type = type, progress = progress, comp_date = "20230301110000" };
        }

        [Fact]
        public void convertTestHistory_setsEachTestsFlagsFromItsProgress()
        {
            // Progress 0 leaves a test unselected, 1 selects it without a run, 2 marks it run but
            // not marked, and 9 run and marked; the test of each type is found through
            // ASSESSMENT_TYPE_DIC.
            var round = new Progress { assessment_count = 2, start_date = "20230301100000", student_id = "1001" };
            round.progressDetail = new List<ProgressDetail> { detail("A1", 0), detail("A2", 1), detail("B", 2), detail("B3", 9) };
            TestHistory history = TestHistory.convertTestHistory(new List<Progress> { round }).Single();

            Assert.Equal(2, history.runCnt);
            Assert.Equal("1001", history.profile.student_id);
            Test a1 = history.testList.Single(t => t.contentsId == "WVP11101UC");
            Test a2 = history.testList.Single(t => t.contentsId == "WVP12501UC");
            Test b = history.testList.Single(t => t.contentsId == "WVP11201UC");
            Test b3 = history.testList.Single(t => Constants.ASSESSMENT_TYPE_DIC[t.contentsId] == "B3");
            Assert.False(a1.isSelect);
            Assert.True(a2.isSelect && !a2.isRun);
            Assert.True(b.isRun && !b.isMarked);
            Assert.True(b3.isRun && b3.isMarked);
            Assert.Equal("20230301110000", b3.runDate);
            Assert.False(history.endSaiten);
            Assert.False(history.endFlg);

            // Every listed test marked: the round is complete.
            var done = new Progress { assessment_count = 1, start_date = "20220920100000" };
            // Gives every distinct type of TEST_CONTETNS_ID_LIST the value 9, so each listed test
            // is marked.
            done.progressDetail = Constants.TEST_CONTETNS_ID_LIST.Select(id => Constants.ASSESSMENT_TYPE_DIC[id]).Distinct().Select(t => detail(t, 9)).ToList();
            TestHistory complete = TestHistory.convertTestHistory(new List<Progress> { done }).Single();
            Assert.True(complete.endFlg && complete.endSaiten);
        }

        [Fact]
        public void createDispTestHistory_fillsTheMissingTests()
        {
            var history = new TestHistory { runCnt = 2, runDate = "20230301100000" };
            history.testList.Add(new Test("WVP11101UC") { isSelect = true, runDate = "20230301110000" });
            TestHistory shown = TestHistory.createDispTestHistory(history);

            Assert.Equal("2023年03月01日", shown.runDateDisp);
            // Every test of TEST_CONTETNS_ID_LIST appears in list order; the one given test keeps
            // its run date and the filled ones have an empty date.
            Assert.Equal(Constants.TEST_CONTETNS_ID_LIST, shown.testList.Select(t => t.contentsId));
            Assert.Equal(new[] { "20230301110000" }, shown.testList[0].toList());
            Assert.Equal(new[] { "" }, shown.testList[1].toList());
            Assert.True(shown.reqSaiten);

            // The row of a stored round carries its pupil's profile id.
            TestSetup.freshDatabase();
            TestSetup.withConnection(conn => RoundsTest.sampleBundle().insert(conn));
            // The profile comes from the stored sample round, so the exported row starts with its
            // profile id and student id and carries the stored birthday, class and round fields.
            history.profile = TestHistory.convertTestHistory(TestSetup.withConnection(conn => Progress.selectByProfileId(conn, 1)))[0].profile;
            Assert.Equal(new[] { "1", "1001", "たろう", "2014", "3", "15", "男", "3", "2", "0", "2", "20230301100000" }, history.toList(true));

            // Without an argument a placeholder row is built: runCnt is RUN_CNT_DUMMY_ROW,
            // reqSaiten is false and all listed tests are present.
            TestHistory dummy = TestHistory.createDispTestHistory();
            Assert.Equal(TestHistory.RUN_CNT_DUMMY_ROW, dummy.runCnt);
            Assert.False(dummy.reqSaiten);
            Assert.Equal(Constants.TEST_CONTETNS_ID_LIST.Count, dummy.testList.Count);
        }
    }
}
