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
            TestSetup.removeDatabase();

            Dao.createDbAndTables();
            var rows = appData();
            Assert.Single(rows);
            Assert.Equal(new[] { "テストver02", "トレーニングver02" }, rows[0]);

            Dao.createDbAndTables();
            Assert.Single(appData());
        }
    }
}
