/*
 * Stores and reads Iraira result rows in the SQLite table trn_training_iraira_result, one row per
 * profile_id, add_date and ser. Rows come in from a game answer (convertDtoByAnswerIrairaMeiro),
 * from a JSON object (convertDtoByJObject), or as filler rows made by insertChangeLevel, and every
 * write goes through insert. The read methods return full rows for a profile, rows minus some
 * add_dates, the distinct add_dates, the latest add_date, or level/result pairs for progress
 * display. Every method takes an already open connection from the caller and disposes only its own
 * command and reader.
 */
using log4net;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;
using WAVESCommonLib.src.common.constants;

namespace WAVESCommonLib.src.dto.db
{
    /// <summary>
    /// Holds the Iraira-specific columns on top of the shared TrainingResult fields (profile_id,
    /// add_date, ser, level, result, app_version), which insert and the readers also use.
    /// </summary>
    [DataContract]
    public class Iraira : TrainingResult
    {
        /// <summary>
        /// Kept as text; when built from an answer it holds elapsed milliseconds, so 12.5 seconds
        /// is stored as "12500". Rows from insertChangeLevel keep the default "".
        /// </summary>
        [DataMember(Name = "passed_time")]
        public string passed_time { get; set; } = "";

        [DataMember(Name = "ng_count")]
        public int ng_count { get; set; } = 0;

        /// <summary>
        /// Integer form of the answer's chase setting, taken from answer.isChase in
        /// convertDtoByAnswerIrairaMeiro.
        /// </summary>
        [DataMember(Name = "is_Chase")]
        public int is_Chase { get; set; } = 0;

        [DataMember(Name = "block_ng_count")]
        public int block_ng_count { get; set; } = 0;

        /// <summary>
        /// Writes all ten columns of this object as one new row. Parameter names carry no '@', yet
        /// the provider matches them to the @ placeholders. Nothing checks for an existing row with
        /// the same key, so calling this twice writes two rows unless the table itself blocks it.
        /// </summary>
        public override void insert(SQLiteConnection conn)
        {
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = "insert into trn_training_iraira_result " +
                "(profile_id, add_date, ser, level, passed_time, ng_count, is_Chase, block_ng_count, result, app_version) values " +
                "(@profile_id, @add_date, @ser, @level, @passed_time, @ng_count, @is_Chase, @block_ng_count, @result, @app_version)";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("add_date", DbType.String));
                cmd.Parameters.Add(new SQLiteParameter("ser", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("level", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("passed_time", DbType.String));
                cmd.Parameters.Add(new SQLiteParameter("ng_count", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("is_Chase", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("block_ng_count", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("result", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("app_version", DbType.String));
                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["add_date"].Value = add_date;
                cmd.Parameters["ser"].Value = ser;
                cmd.Parameters["level"].Value = level;
                cmd.Parameters["passed_time"].Value = passed_time;
                cmd.Parameters["ng_count"].Value = ng_count;
                cmd.Parameters["is_Chase"].Value = is_Chase;
                cmd.Parameters["block_ng_count"].Value = block_ng_count;
                cmd.Parameters["result"].Value = result;
                cmd.Parameters["app_version"].Value = app_version;
                cmd.Prepare();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Moves every result row of one profile to another id in one UPDATE. If no row matches,
        /// nothing changes and nothing is thrown.
        /// </summary>
        public static void changeProfileId(SQLiteConnection conn, int profile_id, int new_profile_id)
        {
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = @"UPDATE trn_training_iraira_result 
                SET 
                    profile_id = @new_profile_id
                WHERE 
                    profile_id = @profile_id";
                cmd.Parameters.Add(new SQLiteParameter("new_profile_id", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                cmd.Parameters["new_profile_id"].Value = new_profile_id;
                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Prepare();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns every row of the profile in the order SQLite yields them, as an untyped
        /// ArrayList of Iraira objects. The list is empty if the profile has no rows.
        /// </summary>
        public static ArrayList selectNotDemo(SQLiteConnection conn, int profile_id)
        {
            var dtos = new ArrayList();
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = "SELECT * FROM trn_training_iraira_result WHERE profile_id = @profile_id";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Prepare();
                using (SQLiteDataReader sdr = cmd.ExecuteReader())
                while (sdr.Read())
                {
                    var dto = new Iraira();
                    // Convert.ToString turns a NULL text column into "", but Convert.ToInt32
                    // throws on a NULL integer column, so the integer columns must be filled.
                    dto.profile_id = Convert.ToInt32(sdr["profile_id"]);
                    dto.add_date = Convert.ToString(sdr["add_date"]);
                    dto.ser = Convert.ToInt32(sdr["ser"]);
                    dto.level = Convert.ToInt32(sdr["level"]);
                    dto.passed_time = Convert.ToString(sdr["passed_time"]);
                    dto.ng_count = Convert.ToInt32(sdr["ng_count"]);
                    dto.is_Chase = Convert.ToInt32(sdr["is_Chase"]);
                    dto.block_ng_count = Convert.ToInt32(sdr["block_ng_count"]);
                    dto.result = Convert.ToInt32(sdr["result"]);
                    dto.app_version = Convert.ToString(sdr["app_version"]);
                    dtos.Add(dto);
                }
            }
            return dtos;
        }

        /// <summary>
        /// Builds a row from a JSON object that uses the same keys as the DataMember names. A
        /// missing string key becomes null, while a missing numeric key makes the explicit int cast
        /// throw. profile_id comes from the argument, not from the JSON.
        /// </summary>
        public static Iraira convertDtoByJObject(int profile_id, JObject res)
        {
            var iraira = new Iraira();
            iraira.profile_id = profile_id;
            iraira.add_date = (string)res["add_date"];
            iraira.ser = (int)res["ser"];
            iraira.level = (int)res["level"];
            iraira.passed_time = (string)res["passed_time"];
            iraira.ng_count = (int)res["ng_count"];
            iraira.is_Chase = (int)res["is_Chase"];
            iraira.block_ng_count = (int)res["block_ng_count"];
            iraira.result = (int)res["result"];
            iraira.app_version = (string)res["app_version"];
            return iraira;
        }

        /// <summary>
        /// Maps a finished answer onto a row. The caller supplies add_date, ser and app_version,
        /// and result is taken straight from answer.isPerfect.
        /// </summary>
        public static Iraira convertDtoByAnswerIrairaMeiro(int profile_id, string add_date, int ser, AnswerIrairaMeiro answer, string app_version)
        {
            var iraira = new Iraira();
            iraira.profile_id = profile_id;
            iraira.add_date = add_date;
            iraira.ser = ser;
            iraira.level = answer.level;
            // TotalMilliseconds is a double turned into text with the current culture, so a
            // fractional value keeps its decimal digits in the string.
            iraira.passed_time = Convert.ToString(answer.passedTime.TotalMilliseconds);
            iraira.ng_count = answer.ngCount;
            iraira.is_Chase = Convert.ToInt32(answer.isChase);
            iraira.block_ng_count = answer.blockNgCount;
            iraira.result = answer.isPerfect;
            iraira.app_version = app_version;
            return iraira;
        }

        /// <summary>
        /// Returns the profile's rows whose add_date is not in the given list. The list's values
        /// are bound as parameters and never pasted into the SQL.
        /// </summary>
        public static List<Iraira> selectNotInAddDate(SQLiteConnection conn, int profile_id, List<string> notInAddDateList)
        {
            var dtos = new List<Iraira>();
            // Builds one placeholder per entry: a two-item list gives "@notIn0, @notIn1", and the
            // loop below binds notIn0 and notIn1 to those items in the same order.
            var notInStr = string.Join(", ", notInAddDateList.Select((addDate, i) => "@notIn" + i));
            using (var cmd = conn.CreateCommand())
            {
                // With an empty list this reads NOT IN (). SQLite accepts that, so every row of
                // the profile is returned.
                cmd.CommandText = "SELECT * FROM trn_training_iraira_result WHERE profile_id = @profile_id AND add_date NOT IN (" + notInStr + ")";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                cmd.Parameters["profile_id"].Value = profile_id;
                for (int i = 0; i < notInAddDateList.Count; i++)
                {
                    cmd.Parameters.Add(new SQLiteParameter("notIn" + i, DbType.String));
                    cmd.Parameters["notIn" + i].Value = notInAddDateList[i];
                }
                cmd.Prepare();
                using (SQLiteDataReader sdr = cmd.ExecuteReader())
                while (sdr.Read())
                {
                    var dto = new Iraira();
                    dto.profile_id = Convert.ToInt32(sdr["profile_id"]);
                    dto.add_date = Convert.ToString(sdr["add_date"]);
                    dto.ser = Convert.ToInt32(sdr["ser"]);
                    dto.level = Convert.ToInt32(sdr["level"]);
                    dto.passed_time = Convert.ToString(sdr["passed_time"]);
                    dto.ng_count = Convert.ToInt32(sdr["ng_count"]);
                    dto.is_Chase = Convert.ToInt32(sdr["is_Chase"]);
                    dto.block_ng_count = Convert.ToInt32(sdr["block_ng_count"]);
                    dto.result = Convert.ToInt32(sdr["result"]);
                    dto.app_version = Convert.ToString(sdr["app_version"]);
                    dtos.Add(dto);
                }
            }
            return dtos;
        }

        /// <summary>
        /// Lists each add_date once for the profile, in no order set by the query.
        /// </summary>
        public static List<string> selectDistinctAddDate(SQLiteConnection conn, int profile_id)
        {
            var list = new List<string>();
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = "SELECT distinct add_date FROM trn_training_iraira_result WHERE profile_id = @profile_id";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Prepare();
                using (SQLiteDataReader sdr = cmd.ExecuteReader())
                while (sdr.Read())
                {
                    list.Add(Convert.ToString(sdr["add_date"]));
                }
            }
            return list;
        }

        /// <summary>
        /// Returns the greatest add_date of the profile, or "" when it has none.
        /// </summary>
        public static String selectLastAddDate(SQLiteConnection conn, int profile_id, int type)
        {
            String maxAddDate = "";
            using (var cmd = conn.CreateCommand())
            {
                // max over text compares strings. That equals the latest time as long as every
                // add_date has the fixed-width yyyyMMddHHmmss form that insertChangeLevel writes.
                cmd.CommandText = "SELECT max(add_date) AS max FROM trn_training_iraira_result WHERE profile_id = @profile_id";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Prepare();
                using (SQLiteDataReader sdr = cmd.ExecuteReader())
                while (sdr.Read())
                {
                    // An aggregate query always returns one row, and with no matching rows that
                    // row holds NULL. This check keeps maxAddDate at "" in that case.
                    if (!sdr.IsDBNull(sdr.GetOrdinal("max")))
                        maxAddDate = Convert.ToString(sdr["max"]);
                }
            }
            return maxAddDate;
        }

        /// <summary>
        /// Returns the level and result of the profile's newest rows, at most limit of them, oldest
        /// first.
        /// </summary>
        public static List<TraningProgress> convertProgressList(SQLiteConnection conn, int profile_id, int type, int limit)
        {
            var list = new List<TraningProgress>();
            using (var cmd = conn.CreateCommand())
            {
                // The descending sort with LIMIT picks the newest rows, and ser breaks ties
                // between rows with the same add_date.
                cmd.CommandText = "SELECT * FROM trn_training_iraira_result WHERE profile_id = @profile_id ORDER BY add_date desc, ser desc limit @limit";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("limit", DbType.Int32));
                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["limit"].Value = limit;
                cmd.Prepare();
                using (SQLiteDataReader sdr = cmd.ExecuteReader())
                while (sdr.Read())
                {
                    var progress = new TraningProgress(Convert.ToInt32(sdr["level"]), Convert.ToInt32(sdr["result"]));
                    list.Add(progress);
                }
            }
            // Turns newest-first into oldest-first. With limit 3 and stored ser 0..4 under one
            // add_date, the query yields ser 4, 3, 2 and the list returned is ser 2, 3, 4.
            list.Reverse();
            return list;
        }

        /// <summary>
        /// Writes four filler rows, ser 0 to 3, at the given level with result 1. The other Iraira
        /// columns keep their defaults ("" and 0).
        /// </summary>
        public static void insertChangeLevel(SQLiteConnection conn, int profile_id, int level, string version, int key)
        {
            for (int i = 0; i <= 3; i++)
            {
                var iraira = new Iraira();
                // The time is read again on each pass, so the four rows usually share one add_date
                // but can differ by a second if the clock ticks between inserts.
                iraira.add_date = DateTime.Now.ToString("yyyyMMddHHmmss");
                iraira.app_version = version;
                iraira.level = level;
                iraira.profile_id = profile_id;
                iraira.result = 1;
                iraira.ser = i;
                iraira.insert(conn);
            }
        }
    }
}
