/*
 * Exercises the six training games' row classes against a new database. It covers building a row
 * from received JSON and reading it back, the date-based queries, the list of newest rounds, the
 * level rule of TraningSaveData, and inserts that force a level. Many checks reach static methods
 * by name through reflection, so each class must expose them with the parameter lists passed here.
 * If a name is missing, GetMethod returns null and the test throws. The theories get one case per
 * class from rowClasses and resultClasses, and every database test starts with freshDatabase so
 * cases never see each other's rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using Newtonsoft.Json.Linq;
using WAVESCommonLib.src.dto.db;
using Xunit;

namespace Tests
{
    /// <summary>The six training games' sessions, their answers and histories, and the adaptive level.</summary>
    public class TrainingTest
    {
        /// <summary>
        /// Session stamps are 14-digit strings, so string order is date order in the sorted checks
        /// below.
        /// </summary>
        const string DAY1 = "20230501100000";

        /// <summary>Each game's row classes, with the fields of one row besides profile_id, add_date and ser.</summary>
        public static IEnumerable<object[]> rowClasses()
        {
            // These fields are shared by the session classes. The trailing comma and space let
            // each game's own fields follow inside one object, and Json.NET accepts the single
            // quotes.
            string result = "'level': 3, 'result': 1, 'app_version': 'トレーニングver02', ";
            yield return new object[] { typeof(Mikurabe), "{" + result + "'passed_time': '12.5', 'mistake_num': 1, 'un_answered_num': 2}" };
            yield return new object[] { typeof(Poipoi), "{" + result + "'mistake_num': 1, 'passed_time': '30.0'}" };
            // Answer classes skip the shared prefix and list only their own columns.
            yield return new object[] { typeof(PoipoiAnswer), "{'no': 4, 'result': 1}" };
            yield return new object[] { typeof(Katachi), "{" + result + "'type': 2, 'passed_time': '8.2'}" };
            yield return new object[] { typeof(KatachiAnswer), "{'type': 2, 'question1': 'q1', 'question2': 'q2', 'answer1': 'a1', 'answer2': 'a2'}" };
            yield return new object[] { typeof(Masucopy), "{" + result + "'passed_time': '41.0'}" };
            yield return new object[] { typeof(MasucopyAnswer), "{'no': 2, 'question': 5, 'answer': '1,2,3'}" };
            yield return new object[] { typeof(Iraira), "{" + result + "'passed_time': '1500.5', 'ng_count': 2, 'is_Chase': 1, 'block_ng_count': 3}" };
            yield return new object[] { typeof(IrairaHistory), "{'no': 1, 'palette_no': 7, 'passed_time': '250'}" };
            yield return new object[] { typeof(Pencil), "{" + result + "'passed_time': '20000', 'time_out': 0}" };
            yield return new object[] { typeof(PencilNuri), "{'no': 1, 'result': 1}" };
            yield return new object[] { typeof(PencilKakomi), "{'no': 2, 'result': 0}" };
            yield return new object[] { typeof(PencilOufuku), "{'no': 3, 'result': 1}" };
        }

        /// <summary>
        /// Session rows derive from TrainingResult and every other row is cast to TrainingAnswer,
        /// so one helper inserts either kind.
        /// </summary>
        static void insert(object row, SQLiteConnection conn)
        {
            if (row is TrainingResult) ((TrainingResult)row).insert(conn);
            else ((TrainingAnswer)row).insert(conn);
        }

        [Theory]
        [MemberData(nameof(rowClasses))]
        public void session_fromItsSyncRow_isSavedOnce_andReadBack(Type type, string fields)
        {
            TestSetup.freshDatabase();
            // Adds the key columns to the game's fields, making sent the exact JSON that the
            // stored row must serialize to.
            JObject sent = JObject.Parse(fields);
            sent["profile_id"] = 1;
            sent["add_date"] = DAY1;
            sent["ser"] = 0;

            TestSetup.withConnection(conn =>
            {
                // The received row is stored under the local pupil, whatever id it carried.
                sent["profile_id"] = 9;
                // convertDtoByJObject is called with the local pupil id 1 while the JSON carries
                // 9. The row read back below is looked up under 1.
                object row = type.GetMethod("convertDtoByJObject").Invoke(null, new object[] { 1, sent });
                insert(row, conn);
                // Restoring 1 makes sent match the stored row in the comparison below.
                sent["profile_id"] = 1;

                // The result is enumerated as plain IEnumerable because its element type differs
                // per class.
                var stored = ((IEnumerable)type.GetMethod("selectNotDemo").Invoke(null, new object[] { conn, 1 })).Cast<object>().ToList();
                Assert.Single(stored);
                // DeepEquals compares every property. A field missing from the rowClasses string,
                // or a value whose type changed on the way, fails the check, and the stored row's
                // JSON becomes the failure message.
                Assert.True(JToken.DeepEquals(sent, JObject.FromObject(stored[0])), JObject.FromObject(stored[0]).ToString());

                // The primary key (pupil, session, ser[, no]) keeps one row per answer.
                Assert.Throws<SQLiteException>(() => insert(row, conn));
            });
        }

        /// <summary>
        /// Builds a Mikurabe session row for pupil 1 with a fixed time and version. Only the date,
        /// ser, level and result vary.
        /// </summary>
        static Mikurabe mikurabe(string addDate, int ser, int level, int result)
        {
            return new Mikurabe { profile_id = 1, add_date = addDate, ser = ser, level = level, result = result, passed_time = "10", app_version = "v" };
        }

        [Fact]
        public void addDateQueries_ofMikurabeAndIraira()
        {
            TestSetup.freshDatabase();
            TestSetup.withConnection(conn =>
            {
                foreach (var m in new[] { mikurabe(DAY1, 0, 1, 1), mikurabe(DAY1, 1, 1, 0), mikurabe("20230502100000", 0, 1, 1) }) m.insert(conn);
                Assert.Equal(new[] { DAY1, "20230502100000" }, Mikurabe.selectDistinctAddDate(conn, 1).OrderBy(d => d));
                // Excluding the first day leaves only the second day's single row.
                Assert.Equal(new[] { "20230502100000" }, Mikurabe.selectNotInAddDate(conn, 1, new List<string> { DAY1 }).Select(m => m.add_date));
                // An empty exclusion list returns all three rows.
                Assert.Equal(3, Mikurabe.selectNotInAddDate(conn, 1, new List<string>()).Count);
                Assert.Equal("20230502100000", Mikurabe.selectLastAddDate(conn, 1, 0));
                // Pupil 2 has no rows, and the lookup must give an empty string rather than null.
                Assert.Equal("", Mikurabe.selectLastAddDate(conn, 2, 0));

                // 15005000 ticks are 1.5005 seconds, so the converted passed_time is "1500.5"
                // milliseconds. isChase true becomes is_Chase 1, and isPerfect 1 becomes result 1.
                var answer = new AnswerIrairaMeiro { level = 4, passedTime = TimeSpan.FromTicks(15005000), ngCount = 2, isChase = true, blockNgCount = 1, isPerfect = 1 };
                Iraira iraira = Iraira.convertDtoByAnswerIrairaMeiro(1, DAY1, 0, answer, "v");
                // Comparing one object array checks the six converted fields in a single
                // assertion. Boxed ints and strings compare by value.
                Assert.Equal(new object[] { 4, "1500.5", 2, 1, 1, 1 }, new object[] { iraira.level, iraira.passed_time, iraira.ng_count, iraira.is_Chase, iraira.block_ng_count, iraira.result });
                iraira.insert(conn);
                Assert.Equal(new[] { DAY1 }, Iraira.selectDistinctAddDate(conn, 1));
                Assert.Empty(Iraira.selectNotInAddDate(conn, 1, new List<string> { DAY1 }));
            });
        }

        [Fact]
        public void convertProgressList_givesTheNewestRowsOldestFirst()
        {
            TestSetup.freshDatabase();
            TestSetup.withConnection(conn =>
            {
                mikurabe(DAY1, 0, 1, 0).insert(conn);
                mikurabe(DAY1, 1, 2, 1).insert(conn);
                mikurabe("20230502100000", 0, 3, 0).insert(conn);
                mikurabe("20230502100000", 1, 4, 1).insert(conn);
                // Asks for the last three rows of pupil 1, type 0. Of levels 1 to 4 the oldest
                // drops out, and the rest come oldest first, with isPerfect taken from result as
                // 1, 0, 1.
                var list = Mikurabe.convertProgressList(conn, 1, 0, 3);
                Assert.Equal(new[] { 2, 3, 4 }, list.Select(p => p.level));
                Assert.Equal(new[] { 1, 0, 1 }, list.Select(p => p.isPerfect));
            });
        }

        [Fact]
        public void addProgress_movesAfterThreeEqualRounds_withinItsBounds()
        {
            var up = new TraningSaveData();
            // addProgress returns the unchanged level until the third equal round, so three
            // perfect rounds at level 4 give 4, 4, then 5.
            Assert.Equal(4, up.addProgress(new TraningProgress(4, 1)));
            Assert.Equal(4, up.addProgress(new TraningProgress(4, 1)));
            Assert.Equal(5, up.addProgress(new TraningProgress(4, 1)));
            Assert.True(up.isLevelUp);

            var down = new TraningSaveData();
            down.addProgress(new TraningProgress(4, 0));
            down.addProgress(new TraningProgress(4, 0));
            // Three misses at level 4 step down to 3 without setting isLevelUp.
            Assert.Equal(3, down.addProgress(new TraningProgress(4, 0)));
            Assert.False(down.isLevelUp);

            // A miss breaks the run of perfect rounds.
            var mixed = new TraningSaveData();
            mixed.addProgress(new TraningProgress(4, 1));
            mixed.addProgress(new TraningProgress(4, 1));
            // After two perfect rounds, the first and the second miss both keep level 4.
            Assert.Equal(4, mixed.addProgress(new TraningProgress(4, 0)));
            Assert.Equal(4, mixed.addProgress(new TraningProgress(4, 0)));

            var bottom = new TraningSaveData();
            bottom.addProgress(new TraningProgress(1, 0));
            bottom.addProgress(new TraningProgress(1, 0));
            // Level 1 is the floor, so three misses there still give 1.
            Assert.Equal(1, bottom.addProgress(new TraningProgress(1, 0)));

            var top = new TraningSaveData();
            top.addProgress(new TraningProgress(50, 1));
            top.addProgress(new TraningProgress(50, 1));
            // Level 50 is the ceiling, so three perfect rounds keep 50 but set both isLevelUp and
            // isLevelUpMaxOver.
            Assert.Equal(50, top.addProgress(new TraningProgress(50, 1)));
            Assert.True(top.isLevelUp && top.isLevelUpMaxOver);
        }

        public static IEnumerable<object[]> resultClasses()
        {
            // One session class per game. Each must offer insertChangeLevel, selectLastAddDate and
            // convertProgressList as statics.
            foreach (var t in new[] { typeof(Mikurabe), typeof(Poipoi), typeof(Katachi), typeof(Masucopy), typeof(Iraira), typeof(Pencil) })
                yield return new object[] { t };
        }

        [Theory]
        [MemberData(nameof(resultClasses))]
        public void insertChangeLevel_forcesTheChosenLevel(Type type)
        {
            TestSetup.freshDatabase();
            TestSetup.withConnection(conn =>
            {
                // Forces level 7 for pupil 1 with version "v" and type 2. The same 2 goes to the
                // lookups below, which must then find a date and three progress entries at level
                // 7.
                type.GetMethod("insertChangeLevel").Invoke(null, new object[] { conn, 1, 7, "v", 2 });
                Assert.NotEqual("", type.GetMethod("selectLastAddDate").Invoke(null, new object[] { conn, 1, 2 }));
                // The cast requires convertProgressList to return exactly a List<TraningProgress>.
                var list = (List<TraningProgress>)type.GetMethod("convertProgressList").Invoke(null, new object[] { conn, 1, 2, 3 });
                Assert.Equal(3, list.Count);
                Assert.All(list, p => Assert.Equal(7, p.level));
                // Three passes at the chosen level: the next perfect round moves the pupil up from it.
                var save = new TraningSaveData();
                foreach (var p in list) save.addProgress(p);
                Assert.Equal(8, save.addProgress(new TraningProgress(7, 1)));
            });
        }

        [Fact]
        public void katachi_keepsEachTypeApart()
        {
            TestSetup.freshDatabase();
            TestSetup.withConnection(conn =>
            {
                // Forces level 5 under Katachi type 1. Type 2 must then show neither a last date
                // nor any progress, while type 1 gives three entries.
                Katachi.insertChangeLevel(conn, 1, 5, "v", 1);
                Assert.Equal("", Katachi.selectLastAddDate(conn, 1, 2));
                Assert.Empty(Katachi.convertProgressList(conn, 1, 2, 3));
                Assert.Equal(3, Katachi.convertProgressList(conn, 1, 1, 3).Count);
            });
        }
    }
}
