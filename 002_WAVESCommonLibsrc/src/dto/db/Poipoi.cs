/*
 * Maps rows of trn_training_poipoi_result to objects and back. Each row combines inherited fields
 * (profile_id, add_date, ser, level, result, app_version) with this class's mistake_num and
 * passed_time. Rows are written by insert, either from JSON through convertDtoByJObject or in
 * batches of four by insertChangeLevel, and are read back whole by selectNotDemo. Two reads feed
 * progress display: selectLastAddDate finds a profile's latest add_date, and convertProgressList
 * returns the newest level and result pairs in oldest-first order. changeProfileId moves all rows
 * to another profile. Every database method uses its own command on the caller's connection and
 * disposes it.
 */
using log4net;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Runtime.Serialization;

namespace WAVESCommonLib.src.dto.db
{
    // コローン以下は付けちゃダメ。JavaScript側とキーがかぶって嫌な感じになるから
    [DataContract]
    public class Poipoi : TrainingResult
    {
        /// <summary>
        /// Stored in the mistake_num column; defaults to 0 until assigned.
        /// </summary>
        [DataMember(Name = "mistake_num")]
        public int mistake_num { get; set; } = 0;

        /// <summary>
        /// Stored as text in the passed_time column; starts as an empty string rather than null.
        /// </summary>
        [DataMember(Name = "passed_time")]
        public string passed_time { get; set; } = "";

        /// <summary>
        /// ぐーちきコンストラクタ
        /// </summary>
        public Poipoi()
        {
        }

        /// <summary>
        /// Inserts one row with all eight columns from the current values. Parameters bind by name
        /// to the @ placeholders, so each name must match its placeholder in the SQL. SQLite errors
        /// propagate as exceptions.
        /// </summary>
        public override void insert(SQLiteConnection conn)
        {
            using (SQLiteCommand cmd = conn.CreateCommand())
            {
                // コマンドテキストの設定
                cmd.CommandText = @"insert into trn_training_poipoi_result 
                ( profile_id,add_date,ser,level,mistake_num, passed_time, result,app_version) values 
                (@profile_id,@add_date,@ser,@level,@mistake_num, @passed_time, @result,@app_version)";

                // パラメータの追加（順番に注意！）
                cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("add_date", DbType.String));
                cmd.Parameters.Add(new SQLiteParameter("ser", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("level", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("mistake_num", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("passed_time", DbType.String));
                cmd.Parameters.Add(new SQLiteParameter("result", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("app_version", DbType.String));

                // パラメータに具体的な値を入れていく
                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["add_date"].Value = add_date;
                cmd.Parameters["ser"].Value = ser;
                cmd.Parameters["level"].Value = level;
                cmd.Parameters["mistake_num"].Value = mistake_num;
                cmd.Parameters["passed_time"].Value = passed_time;
                cmd.Parameters["result"].Value = result;
                cmd.Parameters["app_version"].Value = app_version;

                cmd.Prepare();
                cmd.ExecuteNonQuery();
            }

        }

        /// <summary>
        /// 検索キー変更機能(データ移行時に利用)
        /// </summary>
        public static void changeProfileId(SQLiteConnection conn, int profile_id, int new_profile_id)
        {
            // Moves every row of profile_id to new_profile_id in one statement; no match means no
            // change and no error.
            using (SQLiteCommand cmd = conn.CreateCommand())
            {
                // コマンドテキストの設定
                cmd.CommandText = @"UPDATE trn_training_poipoi_result 
                SET 
                    profile_id = @new_profile_id
                WHERE 
                    profile_id = @profile_id";

                // パラメータの追加（順番に注意！）
                cmd.Parameters.Add(new SQLiteParameter("new_profile_id", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));

                // パラメータに具体的な値を入れていく
                cmd.Parameters["new_profile_id"].Value = new_profile_id;
                cmd.Parameters["profile_id"].Value = profile_id;

                cmd.Prepare();
                cmd.ExecuteNonQuery();
            }
        }

        public static Poipoi convertDtoByJObject(int profile_id, JObject res)
        {
            // The profile id comes from the argument, not the JSON. A missing or null int field
            // ("ser", "level", "mistake_num", "result") makes its cast throw, while a missing
            // string field ("add_date", "passed_time", "app_version") becomes null.
            Poipoi ent = new Poipoi();

            ent.profile_id = profile_id;
            ent.add_date = (string)res["add_date"];
            ent.ser = (int)res["ser"];
            ent.level = (int)res["level"];
            ent.mistake_num = (int)res["mistake_num"];
            ent.passed_time = (string)res["passed_time"];
            ent.result = (int)res["result"];
            ent.app_version = (string)res["app_version"];

            return ent;

        }

        public static ArrayList selectNotDemo(SQLiteConnection conn, int profile_id)
        {

            ArrayList ret = new ArrayList();

            // Loads every row of the profile, in SQLite's order, as Poipoi objects in an untyped
            // ArrayList; an empty list means no rows.
            using (SQLiteCommand cmd = conn.CreateCommand())
            {

                // コマンドテキストの設定
                cmd.CommandText = "SELECT * FROM trn_training_poipoi_result WHERE profile_id = @profile_id";

                // パラメータの追加（順番に注意！）
                cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));

                // パラメータに具体的な値を入れていく
                cmd.Parameters["profile_id"].Value = profile_id;

                cmd.Prepare();

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                while (reader.Read())
                {
                    Poipoi target = new Poipoi();

                    // Convert.ToInt32 throws on NULL integer columns, whereas Convert.ToString
                    // maps a NULL text column to an empty string.
                    target.profile_id = Convert.ToInt32(reader["profile_id"]);
                    target.add_date = Convert.ToString(reader["add_date"]);
                    target.ser = Convert.ToInt32(reader["ser"]);
                    target.level = Convert.ToInt32(reader["level"]);
                    target.mistake_num = Convert.ToInt32(reader["mistake_num"]);
                    target.passed_time = Convert.ToString(reader["passed_time"]);
                    target.result = Convert.ToInt32(reader["result"]);
                    target.app_version = Convert.ToString(reader["app_version"]);
                    ret.Add(target);
                }

            }

            return ret;

        }

        public static string selectLastAddDate(SQLiteConnection conn, int profile_id, int type)
        {

            string ret = "";

            // An aggregate query always yields one row; with no matching rows max is NULL, the
            // IsDBNull check skips it, and the method returns the empty string. max compares
            // add_date as text, which matches time order for the yyyyMMddHHmmss form written by
            // insertChangeLevel.
            using (SQLiteCommand cmd = conn.CreateCommand())
            {

                // コマンドテキストの設定
                cmd.CommandText = "SELECT max(add_date) AS max FROM trn_training_poipoi_result WHERE profile_id = @profile_id";

                // パラメータの追加（順番に注意！）
                cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));

                // パラメータに具体的な値を入れていく
                cmd.Parameters["profile_id"].Value = profile_id;

                cmd.Prepare();

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                while (reader.Read())
                {
                    if (!reader.IsDBNull(reader.GetOrdinal("max")))
                        ret = Convert.ToString(reader["max"]);
                }

            }

            return ret;

        }

        public static List<TraningProgress> convertProgressList(SQLiteConnection conn, int profile_id, int type, int limit)
        {

            List<TraningProgress> ret = new List<TraningProgress>();

            // Sorting newest first by add_date and then ser, and applying the limit, keeps only
            // the latest entries. For example, with limit 3 and rows (d1,0), (d1,1), (d2,0),
            // (d2,1), the query returns (d2,1), (d2,0), (d1,1).
            using (SQLiteCommand cmd = conn.CreateCommand())
            {

                // コマンドテキストの設定
                cmd.CommandText = "SELECT * FROM trn_training_poipoi_result WHERE profile_id = @profile_id ORDER BY add_date desc, ser desc limit @limit";

                // パラメータの追加（順番に注意！）
                cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("limit", DbType.Int32));

                // パラメータに具体的な値を入れていく
                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["limit"].Value = limit;

                cmd.Prepare();

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                while (reader.Read())
                {
                    // Only level and result are carried into each progress entry.
                    TraningProgress target = new TraningProgress(
                        Convert.ToInt32(reader["level"]),
                        Convert.ToInt32(reader["result"])
                        );
                    ret.Add(target);
                }
            }

            // Reversing turns the newest-first query result into oldest-first order, so the
            // example above becomes (d1,1), (d2,0), (d2,1).
            ret.Reverse();

            return ret;
        }

        public static void insertChangeLevel(SQLiteConnection conn, int profile_id, int level, string version, int key)
        {
            // Writes four rows with ser 0 to 3, all with result 1 and the given level and version.
            // mistake_num and passed_time keep their defaults of 0 and "".
            for (int i = 0; i <= 3; i++)
            {
                Poipoi ent = new Poipoi();
                // The timestamp is read again on each pass, so the four rows normally share one
                // add_date but get different values if a second boundary passes during the loop.
                ent.add_date = DateTime.Now.ToString("yyyyMMddHHmmss");
                ent.app_version = version;
                ent.level = level;
                ent.profile_id = profile_id;
                ent.result = 1;
                ent.ser = i;

                ent.insert(conn);
            }

        }
    }
}
