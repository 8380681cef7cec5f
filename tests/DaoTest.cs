/*
 * Exercises Dao's database setup and clearing against the real SQLite file. appData opens a
 * connection from Dao.getConnection, reads every trn_app_data row as its first two columns and
 * disposes the connection again. The first test expects createDbAndTables to leave exactly one
 * version row and to add none on a second call. The second fills pupils, rounds, rewards and a
 * note, then expects deleteTranTables to empty the trn tables while the note survives.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using WAVESCommonLib.src.dto.db;
using Xunit;

namespace Tests
{
    public class DaoTest
    {
        static List<string[]> appData()
        {
            var rows = new List<string[]>();
            using (SQLiteConnection conn = Dao.getConnection())
            {
                conn.Open();
                using (var cmd = new SQLiteCommand("SELECT * FROM trn_app_data", conn))
                using (var r = cmd.ExecuteReader())
                    while (r.Read()) rows.Add(new[] { r.GetString(0), r.GetString(1) });
            }
            return rows;
        }

        [Fact]
        public void createDbAndTables_makesTablesAndOneVersionRow_andKeepsRowsOnSecondCall()
        {
            // Removing the file first makes createDbAndTables build the schema from nothing.
            TestSetup.removeDatabase();

            Dao.createDbAndTables();
            var rows = appData();
            Assert.Single(rows);
            Assert.Equal(new[] { "テストver02", "トレーニングver02" }, rows[0]);

            Dao.createDbAndTables();
            Assert.Single(appData());
        }

        [Fact]
        public void deleteTranTables_emptiesTheTrnTables_andKeepsTheNotes()
        {
            TestSetup.freshDatabase();
            WAVESCommonLib.src.page.ProfileCommon.registProfile(TestSetup.pupil("1001", "たろう", 3, "1"));
            TestSetup.withConnection(conn =>
            {
                RoundsTest.sampleBundle().insert(conn);
                new AssessmentBiko { profile_id = 1, assessment_count = 2, type = "A1", biko = "メモ" }.insert(conn);
                Reward.compReword(conn, 1, 7);
            });

            Dao.deleteTranTables();

            TestSetup.withConnection(conn =>
            {
                Assert.Empty(Profile.select(conn));
                Assert.Empty(Progress.selectByProfileId(conn, 1));
                Assert.Empty(AssessmentA.select(conn, 1, 2, "A1"));
                Assert.Empty(Reward.select(conn, 1));
                Assert.Single(AssessmentBiko.select(conn));
            });
            // The version row in trn_app_data is removed along with the other rows.
            Assert.Empty(appData());
        }
    }
}
