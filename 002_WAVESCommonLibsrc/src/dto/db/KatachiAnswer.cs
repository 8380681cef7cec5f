/*
 * Persists and reads rows of trn_training_katachi_answer, each pairing two question strings with
 * two answer strings for a profile, a timestamp, a sequence number and a type code. Objects come
 * from JSON through convertDtoByJObject or from the table through selectNotDemo, and insert writes
 * one of them back as a row. changeProfileId moves every row of one profile id to another.
 */
using System;
using System.Collections;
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
    /// Exposes type, the two questions and the two answers as data members under their own names;
    /// the profile, date and sequence members come from the base class, and the strings start
    /// empty.
    /// </summary>
    [DataContract]
    public class KatachiAnswer : TrainingAnswer 
    {
        // type種別0：型(補助なし)・1：形(補助あり)
        [DataMember(Name = "type")]
        public int type { get; set; } = 0;

        // question問題
        [DataMember(Name = "question1")]
        public string question1 { get; set; } = "";

        // question問題
        [DataMember(Name = "question2")]
        public string question2 { get; set; } = "";

        // answer解答
        [DataMember(Name = "answer1")]
        public string answer1 { get; set; } = "";

        // answer解答
        [DataMember(Name = "answer2")]
        public string answer2 { get; set; } = "";

        /// <summary>
        /// insert
        /// </summary>
        /// <param name="conn">データベースコネクション</param>
        public override void insert(SQLiteConnection conn) 
        {
            // Adds one row from the current property values; parameters are declared with their
            // DbType first and then filled by name, and the using block disposes the command
            // whether or not ExecuteNonQuery succeeds.
            using (SQLiteCommand command = conn.CreateCommand()) 
            {
                command.CommandText = "insert into trn_training_katachi_answer " +
                @" ( profile_id, add_date, ser, type, question1, question2, answer1, answer2) values " +
               @" (@profile_id, @add_date, @ser, @type, @question1, @question2, @answer1, @answer2)";

                command.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("add_date", DbType.String));
                command.Parameters.Add(new SQLiteParameter("ser", DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("type", DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("question1", DbType.String));
                command.Parameters.Add(new SQLiteParameter("question2", DbType.String));
                command.Parameters.Add(new SQLiteParameter("answer1", DbType.String));
                command.Parameters.Add(new SQLiteParameter("answer2", DbType.String));

                command.Parameters["profile_id"].Value = this.profile_id;
                command.Parameters["add_date"].Value = this.add_date;
                command.Parameters["ser"].Value = this.ser;
                command.Parameters["type"].Value = this.type;
                command.Parameters["question1"].Value = this.question1;
                command.Parameters["question2"].Value = this.question2;
                command.Parameters["answer1"].Value = this.answer1;
                command.Parameters["answer2"].Value = this.answer2;

                command.Prepare();
                command.ExecuteNonQuery();

            }
                    
        }

        /// <summary>
        /// 更新
        /// </summary>
        public static void changeProfileId(SQLiteConnection conn, int profile_id, int new_profile_id)
        {

            // Changes the profile id of all matching answer rows in one UPDATE; zero matches is
            // not an error.
            using (SQLiteCommand command = conn.CreateCommand())
            {
                command.CommandText = @"UPDATE trn_training_katachi_answer 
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
        /// Takes profile_id from the argument, not the JSON. ser and type go through explicit int
        /// casts that throw when the key is missing or holds no number, and a missing question or
        /// answer key leaves null in that property instead of the empty default.
        /// </summary>
        public static KatachiAnswer convertDtoByJObject(int profile_id, JObject res)
        {
            KatachiAnswer record = new KatachiAnswer();
            record.profile_id = profile_id;
            record.add_date = (string)res["add_date"];
            record.ser = (int)res["ser"];
            record.type = (int)res["type"];
            record.question1 = (string)res["question1"];
            record.question2 = (string)res["question2"];
            record.answer1 = (string)res["answer1"];
            record.answer2 = (string)res["answer2"];

            return record;
        }


        public static ArrayList selectNotDemo(SQLiteConnection conn, int profile_id)
        {
            ArrayList results = new ArrayList();

            using (SQLiteCommand command = conn.CreateCommand())
            {
                // Loads all answer rows for the profile without a defined order; a profile with no
                // rows yields an empty ArrayList.
                command.CommandText = "SELECT * FROM trn_training_katachi_answer WHERE profile_id = @profile_id";
                command.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                command.Parameters["profile_id"].Value = profile_id;

                command.Prepare();
                // The loop runs inside the reader's using, so the reader is closed once the rows
                // are read. NULL text columns come back as empty strings from Convert.ToString,
                // but a NULL ser or type makes Convert.ToInt32 throw.
                using (SQLiteDataReader reader = command.ExecuteReader())
                while (reader.Read())
                {
                    KatachiAnswer katachiAnswer = new KatachiAnswer();
                    katachiAnswer.profile_id = Convert.ToInt32(reader["profile_id"]);
                    katachiAnswer.add_date = Convert.ToString(reader["add_date"]);
                    katachiAnswer.ser = Convert.ToInt32(reader["ser"]);
                    katachiAnswer.type = Convert.ToInt32(reader["type"]);
                    katachiAnswer.question1 = Convert.ToString(reader["question1"]);
                    katachiAnswer.question2 = Convert.ToString(reader["question2"]);
                    katachiAnswer.answer1 = Convert.ToString(reader["answer1"]);
                    katachiAnswer.answer2 = Convert.ToString(reader["answer2"]);
                    results.Add(katachiAnswer);
                }
            }

            return results;
        }
    }


}
