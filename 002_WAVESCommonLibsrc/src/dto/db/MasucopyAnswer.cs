/*
 * Persists and reads rows of trn_training_masucopy_answer, each tying an integer no and an integer
 * question to a string answer for a profile, a timestamp and a sequence number. Objects come from
 * JSON or from the table and are written back by insert; changeProfileId moves all rows of one
 * profile id to another.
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
    /// Serializes no, question and answer under their own names beside the inherited profile, date
    /// and sequence members; no and question start at 0 and answer starts empty.
    /// </summary>
    [DataContract]
    public class MasucopyAnswer : TrainingAnswer 
    {
        // no位置
        [DataMember(Name = "no")]
        public int no { get; set; } = 0;

        // question問題
        [DataMember(Name = "question")]
        public int question { get; set; } = 0;

        // answer解答
        [DataMember(Name = "answer")]
        public string answer { get; set; } = "";


        /// <summary>
        /// insert
        /// </summary>
        /// <param name="conn">データベースコネクション</param>
        public override void insert(SQLiteConnection conn) 
        {
            // Writes one row from the current values, with each parameter typed first and then
            // filled by name; the using block disposes the command whether or not the insert
            // succeeds.
            using (SQLiteCommand command = conn.CreateCommand()) 
            {
                command.CommandText = "insert into trn_training_masucopy_answer " +
                @" (profile_id, add_date, ser, no, question, answer) values " +
               @" (@profile_id, @add_date, @ser, @no, @question, @answer)";

                command.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("add_date", DbType.String));
                command.Parameters.Add(new SQLiteParameter("ser", DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("no", DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("question", DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("answer", DbType.String));

                command.Parameters["profile_id"].Value = this.profile_id;
                command.Parameters["add_date"].Value = this.add_date;
                command.Parameters["ser"].Value = this.ser;
                command.Parameters["no"].Value = this.no;
                command.Parameters["question"].Value = this.question;
                // A null answer, which convertDtoByJObject produces when the JSON lacks that key,
                // is stored as an empty string, so this method never writes NULL to the answer
                // column.
                if (this.answer == null)
                {
                    command.Parameters["answer"].Value = "";
                }
                else
                {
                    command.Parameters["answer"].Value = this.answer;
                }

                command.Prepare();
                command.ExecuteNonQuery();

            }
                    
        }

        /// <summary>
        /// 更新
        /// </summary>
        public static void changeProfileId(SQLiteConnection conn, int profile_id, int new_profile_id)
        {

            // Reassigns all answer rows of profile_id to new_profile_id in one UPDATE; nothing
            // happens when none match.
            using (SQLiteCommand command = conn.CreateCommand())
            {
                command.CommandText = @"UPDATE trn_training_masucopy_answer 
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
        /// Uses the profile_id argument instead of any JSON value; ser, no and question are cast to
        /// int and throw when missing or not numeric, and a missing answer leaves null.
        /// </summary>
        public static MasucopyAnswer convertDtoByJObject(int profile_id, JObject res)
        {
            MasucopyAnswer record = new MasucopyAnswer();
            record.profile_id = profile_id;
            record.add_date = (string)res["add_date"];
            record.ser = (int)res["ser"];
            record.no = (int)res["no"];
            record.question = (int)res["question"];
            record.answer = (string)res["answer"];

            return record;
        }


        public static ArrayList selectNotDemo(SQLiteConnection conn, int profile_id)
        {
            ArrayList results = new ArrayList();

            using (SQLiteCommand command = conn.CreateCommand())
            {
                // Loads every row of the profile in no defined order, giving an empty ArrayList
                // when there are none.
                command.CommandText = "SELECT * FROM trn_training_masucopy_answer WHERE profile_id = @profile_id";
                command.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                command.Parameters["profile_id"].Value = profile_id;

                command.Prepare();
                using (SQLiteDataReader reader = command.ExecuteReader())
                while (reader.Read())
                {
                    MasucopyAnswer masucopyAnswer = new MasucopyAnswer();
                    masucopyAnswer.profile_id = Convert.ToInt32(reader["profile_id"]);
                    masucopyAnswer.add_date = Convert.ToString(reader["add_date"]);
                    masucopyAnswer.ser = Convert.ToInt32(reader["ser"]);
                    masucopyAnswer.no = Convert.ToInt32(reader["no"]);
                    masucopyAnswer.question = Convert.ToInt32(reader["question"]);
                    // A NULL answer column reads back as an empty string, matching what insert
                    // stores for a null answer; NULL in an integer column instead makes
                    // Convert.ToInt32 throw.
                    masucopyAnswer.answer = Convert.ToString(reader["answer"]);
                    results.Add(masucopyAnswer);
                }
            }

            return results;
        }
    }


}
