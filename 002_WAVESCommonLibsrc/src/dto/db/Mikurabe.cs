/*
 * Stores result rows for one training kind in the SQLite table trn_training_mikurabe_result and
 * rebuilds them from the database or from a JObject. Each method creates its own command on the
 * caller's connection and disposes it before returning, so the caller owns opening and closing the
 * connection and any transaction. Rows are grouped by profile_id and add_date, and ser orders rows
 * within one add_date. selectDistinctAddDate lists the dates a profile has, and selectNotInAddDate
 * then fetches only rows whose dates are absent from a given list. convertProgressList reduces
 * rows to level and result pairs in time order.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;

namespace WAVESCommonLib.src.dto.db
{
    /// <summary>
    /// Adds elapsed time and the two counts below to the fields inherited from TrainingResult; the
    /// DataMember names match the JSON keys that convertDtoByJObject reads.
    /// </summary>
    [DataContract]
    public class Mikurabe : TrainingResult
    {
        /// <summary>
        /// 経過時間(秒)
        /// </summary>
        [DataMember(Name = "passed_time")]
        public string passed_time { get; set; } = "";

        /// <summary>
        /// 別人数
        /// </summary>
        [DataMember(Name = "mistake_num")]
        public int mistake_num { get; set; } = 0;

        /// <summary>
        /// 未回答数
        /// </summary>
        [DataMember(Name = "un_answered_num")]
        public int un_answered_num { get; set; } = 0;

        /// <summary>
        /// Leaves every field at its default, so passed_time is "" and both counts are 0 until they
        /// are set.
        /// </summary>
        public Mikurabe()
        {

        }

        /// <summary>
        /// Writes this object as one new row; nothing here checks for an existing row with the same
        /// profile_id, add_date and ser.
        /// </summary>
        public override void insert(SQLiteConnection conn)
        {
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = @"insert into trn_training_mikurabe_result 
                ( profile_id, add_date, ser, level, passed_time, mistake_num, un_answered_num, result, app_version) values 
                (@profile_id, @add_date, @ser, @level, @passed_time, @mistake_num, @un_answered_num, @result, @app_version)";
                // Each parameter is registered by name without the @ prefix and binds to the
                // matching @ placeholder in the SQL above.
                cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("add_date", System.Data.DbType.String));
                cmd.Parameters.Add(new SQLiteParameter("ser", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("level", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("passed_time", System.Data.DbType.String));
                cmd.Parameters.Add(new SQLiteParameter("mistake_num", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("un_answered_num", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("result", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("app_version", System.Data.DbType.String));

                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["add_date"].Value = add_date;
                cmd.Parameters["ser"].Value = ser;
                cmd.Parameters["level"].Value = level;
                cmd.Parameters["passed_time"].Value = passed_time;
                cmd.Parameters["mistake_num"].Value = mistake_num;
                cmd.Parameters["un_answered_num"].Value = un_answered_num;
                cmd.Parameters["result"].Value = result;
                cmd.Parameters["app_version"].Value = app_version;
                // Prepare runs after every value is set; ExecuteNonQuery then writes the row, and
                // any constraint error from the table reaches the caller as an exception.
                cmd.Prepare();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Moves every row of profile_id to new_profile_id in one UPDATE. Rows already stored under
        /// new_profile_id stay, so the two sets are merged. If no row matches, nothing changes and
        /// no error is raised.
        /// </summary>
        public static void changeProfileId(SQLiteConnection conn, int profile_id, int new_profile_id)
        {
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = @"UPDATE trn_training_mikurabe_result 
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
        /// Returns all rows of profile_id in the order SQLite yields them, mapping each column onto
        /// a new Mikurabe; an unknown profile gives an empty list.
        /// </summary>
        public static List<Mikurabe> selectNotDemo(SQLiteConnection conn, int profile_id)
        {
            var returns = new List<Mikurabe>();
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = "SELECT * FROM trn_training_mikurabe_result WHERE profile_id = @profile_id";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Prepare();
                // The reader is disposed when the loop ends, before the command itself is
                // disposed.
                using (var reader = cmd.ExecuteReader())
                while (reader.Read())
                {
                    var add = new Mikurabe();
                    add.profile_id = Convert.ToInt32(reader["profile_id"]);
                    add.add_date = Convert.ToString(reader["add_date"]);
                    add.ser = Convert.ToInt32(reader["ser"]);
                    add.level = Convert.ToInt32(reader["level"]);
                    add.passed_time = Convert.ToString(reader["passed_time"]);
                    add.mistake_num = Convert.ToInt32(reader["mistake_num"]);
                    add.un_answered_num = Convert.ToInt32(reader["un_answered_num"]);
                    add.result = Convert.ToInt32(reader["result"]);
                    add.app_version = Convert.ToString(reader["app_version"]);
                    returns.Add(add);
                }
            }
            return returns;
        }

        /// <summary>
        /// Builds an object from a JObject whose keys match the DataMember names, taking profile_id
        /// from the argument rather than from the JSON. A missing integer key makes its cast throw,
        /// while a missing string key leaves that field null.
        /// </summary>
        public static Mikurabe convertDtoByJObject(int profile_id, JObject res)
        {
            var ins = new Mikurabe();
            ins.profile_id = profile_id;
            ins.add_date = (string)res["add_date"];
            ins.ser = (int)res["ser"];
            ins.level = (int)res["level"];
            ins.passed_time = (string)res["passed_time"];
            ins.mistake_num = (int)res["mistake_num"];
            ins.un_answered_num = (int)res["un_answered_num"];
            ins.result = (int)res["result"];
            ins.app_version = (string)res["app_version"];
            return ins;
        }

        /// <summary>
        /// Returns the rows of profile_id whose add_date is not in notInAddDateList, binding one
        /// SQL parameter per list entry.
        /// </summary>
        public static List<Mikurabe> selectNotInAddDate(SQLiteConnection conn, int profile_id, List<string> notInAddDateList)
        {
            var returns = new List<Mikurabe>();
            // Builds one placeholder per entry from its index; for two entries notIn is
            // "@notInStr0, @notInStr1", so the date values never enter the SQL text directly.
            var notIn = string.Join(", ", notInAddDateList.Select((d, i) => "@notInStr" + i));
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = "SELECT * FROM trn_training_mikurabe_result WHERE profile_id = @profile_id AND add_date NOT IN (" + notIn + ")";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
                cmd.Parameters["profile_id"].Value = profile_id;
                for (var i = 0; i < notInAddDateList.Count; i++)
                {
                    cmd.Parameters.Add(new SQLiteParameter("notInStr" + i, System.Data.DbType.String));
                    // A null entry is sent as the empty string, so it excludes only rows whose
                    // add_date is empty.
                    cmd.Parameters["notInStr" + i].Value = notInAddDateList[i] ?? "";
                }
                cmd.Prepare();
                using (var reader = cmd.ExecuteReader())
                while (reader.Read())
                {
                    var add = new Mikurabe();
                    add.profile_id = Convert.ToInt32(reader["profile_id"]);
                    add.add_date = Convert.ToString(reader["add_date"]);
                    add.ser = Convert.ToInt32(reader["ser"]);
                    add.level = Convert.ToInt32(reader["level"]);
                    add.passed_time = Convert.ToString(reader["passed_time"]);
                    add.mistake_num = Convert.ToInt32(reader["mistake_num"]);
                    add.un_answered_num = Convert.ToInt32(reader["un_answered_num"]);
                    add.result = Convert.ToInt32(reader["result"]);
                    add.app_version = Convert.ToString(reader["app_version"]);
                    returns.Add(add);
                }
            }
            return returns;
        }

        public static List<string> selectDistinctAddDate(SQLiteConnection conn, int profile_id)
        {
            var returns = new List<string>();
            using (var cmd = conn.CreateCommand())
            {
                // DISTINCT returns each add_date once even when several ser rows share it; the
                // list keeps whatever order SQLite returns.
                cmd.CommandText = "SELECT distinct add_date FROM trn_training_mikurabe_result WHERE profile_id = @profile_id";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Prepare();
                using (var reader = cmd.ExecuteReader())
                while (reader.Read())
                {
                    returns.Add(Convert.ToString(reader["add_date"]));
                }
            }
            return returns;
        }

        /// <summary>
        /// Returns the greatest add_date of profile_id, or "" when the profile has no rows.
        /// </summary>
        public static string selectLastAddDate(SQLiteConnection conn, int profile_id, int type)
        {
            var add_date = "";
            using (var cmd = conn.CreateCommand())
            {
                // max compares the stored text. For dates in the fourteen-digit form that
                // insertChangeLevel writes, the largest string is also the latest time.
                cmd.CommandText = "SELECT max(add_date) AS max FROM trn_training_mikurabe_result WHERE profile_id = @profile_id";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Prepare();
                using (var reader = cmd.ExecuteReader())
                while (reader.Read())
                {
                    // With no matching rows, max still yields one row holding NULL; this check
                    // skips it, so add_date stays "".
                    if (!reader.IsDBNull(reader.GetOrdinal("max"))) add_date = Convert.ToString(reader["max"]);
                }
            }
            return add_date;
        }

        /// <summary>
        /// Returns the level and result of the newest limit rows of profile_id, oldest first.
        /// </summary>
        public static List<TraningProgress> convertProgressList(SQLiteConnection conn, int profile_id, int type, int limit)
        {
            var progList = new List<TraningProgress>();
            using (var cmd = conn.CreateCommand())
            {
                // Sorting newest first lets LIMIT keep the most recent rows; ser breaks ties
                // within one add_date.
                cmd.CommandText = "SELECT * FROM trn_training_mikurabe_result WHERE profile_id = @profile_id ORDER BY add_date desc, ser desc limit @limit";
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
            // Reversing turns the newest-first read into chronological order. For example, with
            // limit 3 and rows ser 0 to 4 under one add_date, the query reads 4, 3, 2 and the list
            // becomes 2, 3, 4.
            progList.Reverse();
            return progList;
        }

        /// <summary>
        /// Inserts four rows with ser 0 to 3 and result 1 for the given level, leaving passed_time
        /// empty and both counts at 0.
        /// </summary>
        public static void insertChangeLevel(SQLiteConnection conn, int profile_id, int level, string version, int key)
        {
            for (var i = 0; i <= 3; i++)
            {
                var ins = new Mikurabe();
                // The time is read again on each pass, so the four rows share one add_date only if
                // all of them are written within the same second.
                ins.add_date = DateTime.Now.ToString("yyyyMMddHHmmss");
                ins.app_version = version;
                ins.level = level;
                ins.profile_id = profile_id;
                ins.result = 1;
                ins.ser = i;
                // Each insert runs as its own statement; if one fails partway, the earlier rows
                // stay stored unless the caller wraps the call in a transaction.
                ins.insert(conn);
            }
        }

    }
}
