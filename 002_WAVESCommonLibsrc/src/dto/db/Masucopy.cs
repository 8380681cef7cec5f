/*
 * Persists and reads rows of trn_training_masucopy_result, each holding a profile, a timestamp
 * string, a sequence number, a level, a result, a passed-time string and an app version. Records
 * come from JSON or from the table and are written back through insert, which insertChangeLevel
 * calls once per generated row. The static queries filter on profile id alone: one moves rows to a
 * new profile id, one returns the latest add_date, and one builds an oldest-first list of level
 * and result pairs for the most recent rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Runtime.Serialization.Json;

namespace WAVESCommonLib.src.dto.db
{
    /// <summary>
    /// Adds passed_time, empty by default, to the inherited result members and serializes it under
    /// that JSON name.
    /// </summary>
    [DataContract]
    public class Masucopy : TrainingResult 
    {
        // passed_time通過時間
        [DataMember(Name = "passed_time")]
        public string passed_time { get; set; } = "";


        /// <summary>
        /// insert
        /// </summary>
        /// <param name="conn">データベースコネクション</param>
        public override void insert(SQLiteConnection conn) 
        {
            // Inserts this object as one row; every placeholder gets a typed parameter whose value
            // is set by name before Prepare and ExecuteNonQuery, and the using block disposes the
            // command even on failure.
            using (SQLiteCommand command = conn.CreateCommand()) 
            {
                command.CommandText = "insert into trn_training_masucopy_result " +
                @" (profile_id, add_date, ser, level, result, passed_time, app_version) values " +
               @" (@profile_id, @add_date, @ser, @level, @result, @passed_time, @app_version)";

                command.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("add_date", DbType.String));
                command.Parameters.Add(new SQLiteParameter("ser", DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("level", DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("result", DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("passed_time", DbType.String));
                command.Parameters.Add(new SQLiteParameter("app_version", DbType.String));

                command.Parameters["profile_id"].Value = this.profile_id;
                command.Parameters["add_date"].Value = this.add_date;
                command.Parameters["ser"].Value = this.ser;
                command.Parameters["level"].Value = this.level;
                command.Parameters["result"].Value = this.result;
                command.Parameters["passed_time"].Value = this.passed_time;
                command.Parameters["app_version"].Value = this.app_version;


                command.Prepare();
                command.ExecuteNonQuery();

            }

        }

        /// <summary>
        /// 更新
        /// </summary>
        public static void changeProfileId(SQLiteConnection conn, int profile_id, int new_profile_id)
        {

            // Moves every row of profile_id to new_profile_id; no matching rows means no change.
            using (SQLiteCommand command = conn.CreateCommand())
            {
                command.CommandText = @"UPDATE trn_training_masucopy_result 
                SET 
                    profile_id = @new_profile_id
                WHERE 
                    profile_id = @profile_id";

                command.Parameters.Add(new SQLiteParameter("new_profile_id", DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));

                command.Parameters["new_profile_id"].Value = new_profile_id;
                command.Parameters["profile_id"].Value = profile_id;

                command.Prepare();
                command.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Fills a record from JSON with profile_id taken from the argument; ser, level and result
        /// are cast to int and throw when absent or not numeric, while absent string fields become
        /// null.
        /// </summary>
        public static Masucopy convertDtoByJObject(int profile_id, JObject res)
        {
            Masucopy record = new Masucopy();
            record.profile_id = profile_id;
            record.add_date = (string)res["add_date"];
            record.ser = (int)res["ser"];
            record.level = (int)res["level"];
            record.result = (int)res["result"];
            record.passed_time = (string)res["passed_time"];
            record.app_version = (string)res["app_version"];

            return record;
        }


        public static ArrayList selectNotDemo(SQLiteConnection conn, int profile_id)
        {
            ArrayList results = new ArrayList();

            using (SQLiteCommand command = conn.CreateCommand())
            {
                // Reads all rows of the profile in unspecified order into an ArrayList, empty when
                // there are none; a NULL integer column makes Convert.ToInt32 throw, while a NULL
                // text column becomes an empty string.
                command.CommandText = "SELECT * FROM trn_training_masucopy_result WHERE profile_id = @profile_id";
                command.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                command.Parameters["profile_id"].Value = profile_id;

                command.Prepare();
                using (SQLiteDataReader reader = command.ExecuteReader())
                while (reader.Read())
                {
                    Masucopy masucopy = new Masucopy();
                    masucopy.profile_id = Convert.ToInt32(reader["profile_id"]);
                    masucopy.add_date = Convert.ToString(reader["add_date"]);
                    masucopy.ser = Convert.ToInt32(reader["ser"]);
                    masucopy.level = Convert.ToInt32(reader["level"]);
                    masucopy.passed_time = Convert.ToString(reader["passed_time"]);
                    masucopy.result = Convert.ToInt32(reader["result"]);
                    masucopy.app_version = Convert.ToString(reader["app_version"]);
                    results.Add(masucopy);
                }
            }

            return results;
        }
        /// <summary>
        /// 直近の試行開始日時を取得する
        /// </summary>
        public static string selectLastAddDate(SQLiteConnection conn, int profile_id, int type)
        {
            // Returned unchanged when the profile has no rows, since max over no rows gives one
            // NULL row that the IsDBNull check skips.
            string result = "";

            using (SQLiteCommand command = conn.CreateCommand())
            {
                // The latest add_date is found by text comparison, which follows time order for
                // the fixed-width yyyyMMddHHmmss values insertChangeLevel stores; every row of the
                // profile is considered, whatever its other columns hold.
                command.CommandText = "SELECT max(add_date) AS max FROM trn_training_masucopy_result WHERE profile_id = @profile_id";
                command.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                command.Parameters["profile_id"].Value = profile_id;

                command.Prepare();
                using (SQLiteDataReader reader = command.ExecuteReader())
                while (reader.Read())
                {
                    if (!reader.IsDBNull(reader.GetOrdinal("max")))
                        result = Convert.ToString(reader["max"]);
                }
            }

            return result;
        }

        public static List<TraningProgress> convertProgressList(SQLiteConnection conn, int profile_id, int type, int limit)
        {
            List<TraningProgress> results = new List<TraningProgress>();

            using (SQLiteCommand command = conn.CreateCommand())
            {
                // Takes the newest limit rows of the profile by add_date and then ser; in SQLite a
                // negative limit returns all rows and 0 returns none.
                command.CommandText = "SELECT * FROM trn_training_masucopy_result WHERE profile_id = @profile_id ORDER BY add_date desc, ser desc limit @limit";
                command.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("limit", DbType.Int32));
                command.Parameters["profile_id"].Value = profile_id;
                command.Parameters["limit"].Value = limit;

                command.Prepare();
                using (SQLiteDataReader reader = command.ExecuteReader())
                while (reader.Read())
                {
                    TraningProgress progress = new TraningProgress(Convert.ToInt32(reader["level"]), Convert.ToInt32(reader["result"]));
                    results.Add(progress);
                }
            }
            // Reverses to oldest first: rows with ser 0 to 3 at one add_date and limit 3 come back
            // from the query as ser 3, 2, 1 and leave here as 1, 2, 3.
            results.Reverse();

            return results;
        }

        /// <summary>
        /// Adds four rows for the profile, ser 0 through 3, each with the given level and version
        /// and result 1, with passed_time left empty.
        /// </summary>
        public static void insertChangeLevel(SQLiteConnection conn, int profile_id, int level, string version, int key)
        {
            for (int i = 0; i <= 3; i++)
            {
                Masucopy masucopy = new Masucopy();
                // Taken on each pass at one-second precision, so the rows usually share a
                // timestamp unless a second boundary falls between inserts.
                masucopy.add_date = DateTime.Now.ToString("yyyyMMddHHmmss");
                masucopy.app_version = version;
                masucopy.level = level;
                masucopy.profile_id = profile_id;
                masucopy.result = 1;
                masucopy.ser = i;

                // Every row is a separate statement, so a failure on a later pass keeps the rows
                // inserted before it.
                masucopy.insert(conn);
            }
        }
    }


}
