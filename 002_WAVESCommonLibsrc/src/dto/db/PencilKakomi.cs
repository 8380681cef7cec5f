/*
 * Stores and reads detail rows in trn_training_pencil_kakomi_result, each holding a number and a
 * result under the profile_id, add_date and ser inherited from TrainingAnswer. Every method
 * creates and disposes its own command on the caller's connection. insert writes one row,
 * changeProfileId moves rows between profiles, selectNotDemo reads them back, and
 * convertDtoByJObject builds an object from JSON with the same keys.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Data.SQLite;
using System.Runtime.Serialization;
using System.Windows;

namespace WAVESCommonLib.src.dto.db
{
    /// <summary>
    /// Declares no and result itself; insert writes only these two plus profile_id, add_date and
    /// ser.
    /// </summary>
    [DataContract]
    public class PencilKakomi : TrainingAnswer
    {
        /// <summary>
        /// NO
        /// </summary>
        [DataMember(Name = "no")]
        public int no { get; set; } = 0;

        /// <summary>
        /// result
        /// </summary>
        [DataMember(Name = "result")]
        public int result { get; set; } = 0;

        public PencilKakomi() { }

        /// <summary>
        /// Appends one five-column row. Several rows may share profile_id, add_date and ser and
        /// differ only by no, and nothing here rejects duplicates.
        /// </summary>
        public override void insert(SQLiteConnection conn)
        {
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = @"insert into trn_training_pencil_kakomi_result 
                (profile_id, add_date, ser, no, result) values 
                (@profile_id, @add_date, @ser, @no, @result)";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("add_date", System.Data.DbType.String));
                cmd.Parameters.Add(new SQLiteParameter("ser", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("no", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("result", System.Data.DbType.Int32));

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
        /// Moves every row of profile_id to new_profile_id in one statement, merging them with rows
        /// already under that id; if nothing matches, nothing changes.
        /// </summary>
        public static void changeProfileId(SQLiteConnection conn, int profile_id, int new_profile_id)
        {
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = @"UPDATE trn_training_pencil_kakomi_result 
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
        /// profile_id comes from the argument. A missing no, ser or result key makes its int cast
        /// throw, while a missing add_date leaves that field null.
        /// </summary>
        public static PencilKakomi convertDtoByJObject(int profile_id, JObject res)
        {
            var ins = new PencilKakomi();
            ins.profile_id = profile_id;
            ins.add_date = (string)res["add_date"];
            ins.ser = (int)res["ser"];
            ins.no = (int)res["no"];
            ins.result = (int)res["result"];
            return ins;
        }

        /// <summary>
        /// Returns every row of profile_id as an ArrayList of PencilKakomi objects in SQLite's row
        /// order, so callers must cast each element; an unknown profile gives an empty list.
        /// </summary>
        public static ArrayList selectNotDemo(SQLiteConnection conn, int profile_id)
        {
            var returns = new ArrayList();
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = "SELECT * FROM trn_training_pencil_kakomi_result WHERE profile_id = @profile_id";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Prepare();
                using (var reader = cmd.ExecuteReader())
                while (reader.Read())
                {
                    var add = new PencilKakomi();
                    add.profile_id = Convert.ToInt32(reader["profile_id"]);
                    add.add_date = Convert.ToString(reader["add_date"]);
                    add.ser = Convert.ToInt32(reader["ser"]);
                    add.no = Convert.ToInt32(reader["no"]);
                    add.result = Convert.ToInt32(reader["result"]);
                    returns.Add(add);
                }
            }
            return returns;
        }
    }

}
