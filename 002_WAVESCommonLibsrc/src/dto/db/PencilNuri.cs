/*
 * Maps rows of trn_training_pencil_nuri_result to objects that hold the inherited profile_id,
 * add_date and ser plus their own no and result, and moves them between SQLite, incoming JSON and
 * the JSON data contract. Data enters in one of two ways: convertDtoByJObject builds an object
 * that insert then writes, or selectNotDemo reads a profile's rows back. changeProfileId moves all
 * of a profile's rows to another id in one statement. Each database method creates and disposes
 * its own command on the caller's connection, so opening the connection and any transaction are
 * left to the caller.
 */
using log4net;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Data;
using System.Data.SQLite;
using System.Runtime.Serialization;

namespace WAVESCommonLib.src.dto.db
{
    // コローン以下は付けちゃダメ。JavaScript側とキーがかぶって嫌な感じになるから
    [DataContract]
    public class PencilNuri : TrainingAnswer
    {

        /// <summary>
        /// Written to and read from the no column; stays 0 unless a caller or loader sets it.
        /// </summary>
        [DataMember(Name = "no")]
        public int no { get; set; } = 0;

        /// <summary>
        /// Written to and read from the result column; stays 0 unless set.
        /// </summary>
        [DataMember(Name = "result")]
        public int result { get; set; } = 0;

        /// <summary>
        /// ぐーちきコンストラクタ
        /// </summary>
        public PencilNuri()
        {}

        /// <summary>
        /// Adds one row from the current property values. Values bind to the @ placeholders by
        /// parameter name, so renaming a parameter means renaming its placeholder in the SQL too.
        /// Any SQLite error comes back as an exception from ExecuteNonQuery.
        /// </summary>
        public override void insert(SQLiteConnection conn)
        {
            using (SQLiteCommand cmd = conn.CreateCommand())
            {
                // コマンドテキストの設定
                cmd.CommandText = @"insert into trn_training_pencil_nuri_result 
                (profile_id, add_date, ser, no, result) values 
                (@profile_id, @add_date, @ser, @no, @result)";

                // パラメータの追加（順番に注意！）
                cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("add_date", DbType.String));
                cmd.Parameters.Add(new SQLiteParameter("ser", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("no", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("result", DbType.Int32));

                // パラメータに具体的な値を入れていく
                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["add_date"].Value = add_date;
                cmd.Parameters["ser"].Value = ser;
                cmd.Parameters["no"].Value = no;
                cmd.Parameters["result"].Value = result;

                cmd.Prepare();
                cmd.ExecuteNonQuery();
            }

        }

        /// <summary>
        /// 検索キー変更機能(データ移行時に利用)
        /// </summary>
        public static void changeProfileId(SQLiteConnection conn, int profile_id, int new_profile_id)
        {
            // Reassigns every row owned by profile_id to new_profile_id; when no row matches, the
            // statement succeeds and changes nothing.
            using (SQLiteCommand cmd = conn.CreateCommand())
            {
                // コマンドテキストの設定
                cmd.CommandText = @"UPDATE trn_training_pencil_nuri_result 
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

        public static PencilNuri convertDtoByJObject(int profile_id, JObject res)
        {
            // The profile id comes from the argument, not from the JSON, so the incoming record is
            // attached to the caller's profile. A missing or null "ser", "no" or "result" makes
            // its int cast throw, while a missing "add_date" only leaves null.
            PencilNuri ent = new PencilNuri();

            ent.profile_id = profile_id;
            ent.add_date = (string)res["add_date"];
            ent.ser = (int)res["ser"];
            ent.no = (int)res["no"];
            ent.result = (int)res["result"];

            return ent;

        }

        public static ArrayList selectNotDemo(SQLiteConnection conn, int profile_id)
        {

            ArrayList ret = new ArrayList();

            // Collects every row of the profile, in whatever order SQLite returns them, as
            // PencilNuri objects in an untyped ArrayList; a profile with no rows gives an empty
            // list.
            using (SQLiteCommand cmd = conn.CreateCommand())
            {

                // コマンドテキストの設定
                cmd.CommandText = "SELECT * FROM trn_training_pencil_nuri_result WHERE profile_id = @profile_id";

                // パラメータの追加（順番に注意！）
                cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));

                // パラメータに具体的な値を入れていく
                cmd.Parameters["profile_id"].Value = profile_id;

                cmd.Prepare();

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                while (reader.Read())
                {
                    PencilNuri target = new PencilNuri();

                    // Convert.ToInt32 throws on a NULL column, whereas Convert.ToString turns a
                    // NULL add_date into an empty string.
                    target.profile_id = Convert.ToInt32(reader["profile_id"]);
                    target.add_date = Convert.ToString(reader["add_date"]);
                    target.ser = Convert.ToInt32(reader["ser"]);
                    target.no = Convert.ToInt32(reader["no"]);
                    target.result = Convert.ToInt32(reader["result"]);
                    ret.Add(target);
                }
                
            }

            return ret;

        }

    }
}
