/*
 * Stores and reads result rows for another training kind in trn_training_pencil_result, keeping an
 * elapsed time and a time-out flag beside the fields inherited from TrainingResult. Every method
 * creates and disposes its own command on the caller's open connection. insert writes rows and
 * changeProfileId moves them between profiles. selectNotDemo reads rows back whole,
 * convertProgressList reads them as level and result pairs, and convertDtoByJObject rebuilds an
 * object from JSON.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;

namespace WAVESCommonLib.src.dto.db
{
    /// <summary>
    /// The DataMember names double as the JSON keys that convertDtoByJObject reads.
    /// </summary>
    [DataContract]
    public class Pencil : TrainingResult
    {
        /// <summary>
        /// 経過時間(秒)
        /// </summary>
        [DataMember(Name = "passed_time")]
        public string passed_time { get; set; } = "";

        /// <summary>
        /// 制限時間を超えたか
        /// 0:未超 1:超
        /// </summary>
        [DataMember(Name = "time_out")]
        public int time_out { get; set; } = 0;

        public Pencil() { }

        /// <summary>
        /// Appends this object as one row; nothing checks for a duplicate profile_id, add_date and
        /// ser.
        /// </summary>
        public override void insert(SQLiteConnection conn)
        {
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = @"insert into trn_training_pencil_result 
                (profile_id, add_date, ser, level, result, passed_time, time_out, app_version) values 
                (@profile_id, @add_date, @ser, @level, @result, @passed_time, @time_out, @app_version)";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("add_date", System.Data.DbType.String));
                cmd.Parameters.Add(new SQLiteParameter("ser", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("level", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("result", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("passed_time", System.Data.DbType.String));
                cmd.Parameters.Add(new SQLiteParameter("time_out", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("app_version", System.Data.DbType.String));

                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["add_date"].Value = add_date;
                cmd.Parameters["ser"].Value = ser;
                cmd.Parameters["level"].Value = level;
                cmd.Parameters["result"].Value = result;
                cmd.Parameters["passed_time"].Value = passed_time;
                cmd.Parameters["time_out"].Value = time_out;
                cmd.Parameters["app_version"].Value = app_version;
                // All values are bound before Prepare, and errors raised by the database propagate
                // to the caller.
                cmd.Prepare();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Reassigns all rows of profile_id to new_profile_id, merging them with any rows that id
        /// already has; if nothing matches, nothing changes.
        /// </summary>
        public static void changeProfileId(SQLiteConnection conn, int profile_id, int new_profile_id)
        {
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = @"UPDATE trn_training_pencil_result 
                SET 
                    profile_id = @new_profile_id
                WHERE 
                    profile_id = @profile_id";
                cmd.Parameters.Add(new SQLiteParameter("new_profile_id", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));

                cmd.Parameters["new_profile_id"].Value = new_profile_id;
                cmd.Parameters["profile_id"].Value = profile_id;

                cmd.Prepare();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// profile_id comes from the argument, not from the JSON. A missing integer key such as
        /// time_out makes its cast throw, while a missing string key leaves the field null.
        /// </summary>
        public static Pencil convertDtoByJObject(int profile_id, JObject res)
        {
            var ins = new Pencil();
            ins.profile_id = profile_id;
            ins.add_date = (string)res["add_date"];
            ins.ser = (int)res["ser"];
            ins.level = (int)res["level"];
            ins.result = (int)res["result"];
            ins.passed_time = (string)res["passed_time"];
            ins.time_out = (int)res["time_out"];
            ins.app_version = (string)res["app_version"];
            return ins;
        }

        /// <summary>
        /// Returns all rows of profile_id as an untyped ArrayList of Pencil objects, so callers
        /// must cast each element; an unknown profile gives an empty list.
        /// </summary>
        public static ArrayList selectNotDemo(SQLiteConnection conn, int profile_id)
        {
            var returns = new ArrayList();
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = "SELECT * FROM trn_training_pencil_result WHERE profile_id = @profile_id";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Prepare();
                using (var reader = cmd.ExecuteReader())
                while (reader.Read())
                {
                    var add = new Pencil();
                    add.profile_id = Convert.ToInt32(reader["profile_id"]);
                    add.add_date = Convert.ToString(reader["add_date"]);
                    add.ser = Convert.ToInt32(reader["ser"]);
                    add.level = Convert.ToInt32(reader["level"]);
                    add.passed_time = Convert.ToString(reader["passed_time"]);
                    add.result = Convert.ToInt32(reader["result"]);
                    add.time_out = Convert.ToInt32(reader["time_out"]);
                    add.app_version = Convert.ToString(reader["app_version"]);
                    returns.Add(add);
                }
            }
            return returns;
        }

        /// <summary>
        /// Returns the largest add_date of profile_id by text comparison, or "" when there are no
        /// rows.
        /// </summary>
        public static string selectLastAddDate(SQLiteConnection conn, int profile_id, int type)
        {
            var add_date = "";
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = "SELECT max(add_date) AS max FROM trn_training_pencil_result WHERE profile_id = @profile_id";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Prepare();
                using (var reader = cmd.ExecuteReader())
                while (reader.Read())
                {
                    // max over no rows still yields one NULL row; skipping it keeps the ""
                    // default.
                    if (!reader.IsDBNull(reader.GetOrdinal("max"))) add_date = Convert.ToString(reader["max"]);
                }
            }
            return add_date;
        }

        /// <summary>
        /// Reads the newest limit rows, sorted by add_date then ser descending, and reverses them
        /// so the level and result pairs run oldest first. For example, limit 2 over ser 0 to 3 of
        /// one date reads 3, 2 and returns 2, 3.
        /// </summary>
        public static List<TraningProgress> convertProgressList(SQLiteConnection conn, int profile_id, int type, int limit)
        {
            var progList = new List<TraningProgress>();
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = "SELECT * FROM trn_training_pencil_result WHERE profile_id = @profile_id ORDER BY add_date desc, ser desc limit @limit";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("limit", System.Data.DbType.Int32));
                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["limit"].Value = limit;

                cmd.Prepare();
                using (var reader = cmd.ExecuteReader())
                while (reader.Read())
                {
                    var ins = new TraningProgress(Convert.ToInt32(reader["level"]), Convert.ToInt32(reader["result"]));
                    progList.Add(ins);
                }
            }
            progList.Reverse();
            return progList;
        }

        /// <summary>
        /// Writes four rows with ser 0 to 3, each with result 1 at the given level, passed_time
        /// empty and time_out 0.
        /// </summary>
        public static void insertChangeLevel(SQLiteConnection conn, int profile_id, int level, string version, int key)
        {
            for (var i = 0; i <= 3; i++)
            {
                var ins = new Pencil();
                // DateTime.Now is read for each row, so the rows can get different add_date values
                // if a second boundary passes during the loop.
                ins.add_date = DateTime.Now.ToString("yyyyMMddHHmmss");
                ins.app_version = version;
                ins.level = level;
                ins.profile_id = profile_id;
                ins.result = 1;
                ins.ser = i;
                // Each row is a separate insert; without a transaction from the caller, an error
                // leaves the earlier rows stored.
                ins.insert(conn);
            }
        }
    }
}
