/*
 * Persists and reads rows of trn_training_katachi_result, each holding a profile, a timestamp
 * string, a sequence number, a level, a type code, a passed-time string, a result and an app
 * version. Records come from JSON or from the table and are written back through insert, which
 * insertChangeLevel calls once per generated row. Static queries move rows to a new profile id,
 * find the latest add_date for a profile and type, and build an oldest-first list of level and
 * result pairs for the most recent rows.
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
    /// Serialized as a data contract under the JSON names on each member; the profile, date,
    /// sequence, level, result and version members used below are inherited, and type and
    /// passed_time default to 0 and "0".
    /// </summary>
    [DataContract]
    public class Katachi : TrainingResult 
    {
        // type種別0：型(補助なし)・1：形(補助あり)
        [DataMember(Name = "type")]
        public int type { get; set; } = 0;

        // passed_time通過時間(デバッグ用)
        [DataMember(Name = "passed_time")]
        public string passed_time { get; set; } = "0";


        /// <summary>
        /// insert
        /// </summary>
        /// <param name="conn">データベースコネクション</param>
        public override void insert(SQLiteConnection conn) 
        {
            // Writes this object as one new row. Each parameter is declared with its DbType and
            // then given the matching property value by name, and the using block disposes the
            // command even when the insert throws.
            using (SQLiteCommand command = conn.CreateCommand()) 
            {
                command.CommandText = "insert into trn_training_katachi_result " +
                @" ( profile_id, add_date, ser, level, type, passed_time, result, app_version) values " +
               @" (@profile_id, @add_date, @ser, @level, @type, @passed_time, @result, @app_version)";

                command.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("add_date", DbType.String));
                command.Parameters.Add(new SQLiteParameter("ser", DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("level", DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("type", DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("passed_time", DbType.String));
                command.Parameters.Add(new SQLiteParameter("result", DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("app_version", DbType.String));

                command.Parameters["profile_id"].Value = this.profile_id;
                command.Parameters["add_date"].Value = this.add_date;
                command.Parameters["ser"].Value = this.ser;
                command.Parameters["level"].Value = this.level;
                command.Parameters["type"].Value = this.type;
                command.Parameters["passed_time"].Value = this.passed_time;
                command.Parameters["result"].Value = this.result;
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

            // Reassigns every row of profile_id to new_profile_id in one statement; when no row
            // matches nothing changes, and equal ids leave the rows as they were.
            using (SQLiteCommand command = conn.CreateCommand())
            {
                command.CommandText = @"UPDATE trn_training_katachi_result 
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
        /// Builds a record from a JSON object, taking profile_id from the argument rather than from
        /// the JSON. A missing or non-numeric value for ser, level, type or result makes the
        /// explicit int cast throw, while a missing string field leaves null in the property.
        /// </summary>
        public static Katachi convertDtoByJObject(int profile_id, JObject res)
        {
            Katachi record = new Katachi();
            record.profile_id = profile_id;
            record.add_date = (string)res["add_date"];
            record.ser = (int)res["ser"];
            record.level = (int)res["level"];
            record.type = (int)res["type"];
            record.passed_time = (string)res["passed_time"];
            record.result = (int)res["result"];
            record.app_version = (string)res["app_version"];

            return record;
        }


        /// <summary>
        /// Returns every row of the profile as Katachi objects in an ArrayList, in whatever order
        /// SQLite yields them because the query has no ORDER BY; no rows give an empty list.
        /// </summary>
        public static ArrayList selectNotDemo(SQLiteConnection conn, int profile_id)
        {
            ArrayList results = new ArrayList();

            using (SQLiteCommand command = conn.CreateCommand())
            {
                command.CommandText = "SELECT * FROM trn_training_katachi_result WHERE profile_id = @profile_id";
                command.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                command.Parameters["profile_id"].Value = profile_id;

                command.Prepare();
                // The reader's using covers the whole while loop, so the reader closes after the
                // last row; a NULL integer column makes Convert.ToInt32 throw, while a NULL text
                // column becomes an empty string.
                using (SQLiteDataReader reader = command.ExecuteReader())
                while (reader.Read())
                {
                    Katachi katachi = new Katachi();
                    katachi.profile_id = Convert.ToInt32(reader["profile_id"]);
                    katachi.add_date = Convert.ToString(reader["add_date"]);
                    katachi.ser = Convert.ToInt32(reader["ser"]);
                    katachi.level = Convert.ToInt32(reader["level"]);
                    katachi.type = Convert.ToInt32(reader["type"]);
                    katachi.passed_time = Convert.ToString(reader["passed_time"]);
                    katachi.result = Convert.ToInt32(reader["result"]);
                    katachi.app_version = Convert.ToString(reader["app_version"]);
                    results.Add(katachi);
                }
            }

            return results;
        }
        /// <summary>
        /// 直近の試行開始日時を取得する
        /// </summary>
        public static string selectLastAddDate(SQLiteConnection conn, int profile_id, int type)
        {
            // Stays empty when the profile has no rows of this type, because max over no rows
            // returns one NULL row that the IsDBNull check skips.
            string result = "";
            
            using (SQLiteCommand command = conn.CreateCommand())
            {
                // max compares add_date as text, which follows time order for the fixed-width
                // yyyyMMddHHmmss strings that insertChangeLevel writes.
                command.CommandText = "SELECT max(add_date) AS max FROM trn_training_katachi_result WHERE profile_id = @profile_id AND type = @type";
                command.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("type", DbType.Int32));
                command.Parameters["profile_id"].Value = profile_id;
                command.Parameters["type"].Value = type;

                command.Prepare();
                using (SQLiteDataReader reader = command.ExecuteReader())
                while (reader.Read())
                {
                    if(!reader.IsDBNull(reader.GetOrdinal("max")))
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
                // Picks the newest limit rows of the profile and type, ordering by add_date and
                // then ser so rows sharing a timestamp keep their sequence; SQLite treats a
                // negative limit as no limit, and 0 returns nothing.
                command.CommandText = "SELECT * FROM trn_training_katachi_result WHERE profile_id = @profile_id AND type = @type ORDER BY add_date desc, ser desc limit @limit";
                command.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("type", DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("limit", DbType.Int32));
                command.Parameters["profile_id"].Value = profile_id;
                command.Parameters["type"].Value = type;
                command.Parameters["limit"].Value = limit;

                command.Prepare();
                using (SQLiteDataReader reader = command.ExecuteReader())
                while (reader.Read())
                {
                    TraningProgress progress = new TraningProgress(Convert.ToInt32(reader["level"]), Convert.ToInt32(reader["result"]));
                    results.Add(progress);
                }
            }
            // Turns the newest-first result into oldest-first order: with three rows at one
            // add_date, ser 1 to 3, and limit 2, the query yields ser 3 then 2 and the returned
            // list holds the pairs for ser 2 then 3.
            results.Reverse();

            return results;
        }

        /// <summary>
        /// Adds three rows for the profile with ser 1, 2 and 3, the given level, result 1 and type
        /// set to key, leaving passed_time at "0"; as the newest rows, they come last from
        /// convertProgressList.
        /// </summary>
        public static void insertChangeLevel(SQLiteConnection conn, int profile_id, int level, string version, int key)
        {
            for (int i = 1; i <= 3; i++)
            {
                Katachi katachi = new Katachi();
                // Read on each pass with one-second precision, so the three rows normally share a
                // timestamp but can differ if a second boundary passes between inserts.
                katachi.add_date = DateTime.Now.ToString("yyyyMMddHHmmss");
                katachi.app_version = version;
                katachi.level = level;
                katachi.profile_id = profile_id;
                katachi.result = 1;
                katachi.ser = i;
                katachi.type = key;

                katachi.insert(conn);
            }
        }
   }


}
