/*
 * Stores and reads per-step Iraira history rows in trn_training_iraira_history, keyed by the
 * inherited profile_id, add_date and ser plus a step number no. insert writes one row,
 * convertDtoByJObject builds one from JSON, selectNotDemo reads all of a profile's rows, and
 * changeProfileId moves them to another id. All methods work on a connection opened and owned by
 * the caller.
 */
using log4net;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Data;
using System.Data.SQLite;
using System.Runtime.Serialization;
using System.Windows;
using WAVESCommonLib.src.common.constants;

namespace WAVESCommonLib.src.dto.db
{
    /// <summary>
    /// Adds no, palette_no and passed_time to the shared TrainingAnswer fields. Only profile_id,
    /// add_date and ser of those shared fields are used here.
    /// </summary>
    [DataContract]
    public class IrairaHistory : TrainingAnswer
    {
        [DataMember(Name = "no")]
        public int no { get; set; } = 0;

        [DataMember(Name = "palette_no")]
        public int palette_no { get; set; } = 0;

        /// <summary>
        /// Stored as text, unlike the integer columns, so it round-trips unchanged through JSON and
        /// the database.
        /// </summary>
        [DataMember(Name = "passed_time")]
        public string passed_time { get; set; } = "";



        /// <summary>
        /// Inserts one history row with the six columns bound by name. It does not look for an
        /// existing row with the same key first.
        /// </summary>
        public override void insert(SQLiteConnection conn)
        {
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = "insert into trn_training_iraira_history " +
                "(profile_id, add_date, ser, no, palette_no, passed_time) values " +
                "(@profile_id, @add_date, @ser, @no, @palette_no, @passed_time)";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("add_date", DbType.String));
                cmd.Parameters.Add(new SQLiteParameter("ser", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("no", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("palette_no", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("passed_time", DbType.String));

                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["add_date"].Value = add_date;
                cmd.Parameters["ser"].Value = ser;
                cmd.Parameters["no"].Value = no;
                cmd.Parameters["palette_no"].Value = palette_no;
                cmd.Parameters["passed_time"].Value = passed_time;

                cmd.Prepare();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Moves all history rows of one profile to a new id with one UPDATE. It does nothing when
        /// no row matches.
        /// </summary>
        public static void changeProfileId(SQLiteConnection conn, int profile_id, int new_profile_id)
        {
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = @"UPDATE trn_training_iraira_history 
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
        /// Returns every history row of the profile as IrairaHistory objects in an ArrayList, or an
        /// empty list when there are none.
        /// </summary>
        public static ArrayList selectNotDemo(SQLiteConnection conn, int profile_id)
        {
            var dtos = new ArrayList();
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = "SELECT * FROM trn_training_iraira_history WHERE profile_id = @profile_id";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Prepare();
                using (SQLiteDataReader sdr = cmd.ExecuteReader())
                while (sdr.Read())
                {
                    var dto = new IrairaHistory();
                    dto.profile_id = Convert.ToInt32(sdr["profile_id"]);
                    dto.add_date = Convert.ToString(sdr["add_date"]);
                    dto.ser = Convert.ToInt32(sdr["ser"]);
                    // A NULL no or palette_no would make Convert.ToInt32 throw, whereas a NULL
                    // passed_time becomes "".
                    dto.no = Convert.ToInt32(sdr["no"]);
                    dto.palette_no = Convert.ToInt32(sdr["palette_no"]);
                    dto.passed_time = Convert.ToString(sdr["passed_time"]);
                    dtos.Add(dto);
                }
            }
            return dtos;
        }

        /// <summary>
        /// Builds a history row from a JSON object with the DataMember keys. A missing no, ser or
        /// palette_no makes the int cast throw, and a missing string key gives null.
        /// </summary>
        public static IrairaHistory convertDtoByJObject(int profile_id, JObject res)
        {
            var IrairaHistory = new IrairaHistory();
            IrairaHistory.profile_id = profile_id;
            IrairaHistory.add_date = (string)res["add_date"];
            IrairaHistory.ser = (int)res["ser"];
            IrairaHistory.no = (int)res["no"];
            IrairaHistory.palette_no = (int)res["palette_no"];
            IrairaHistory.passed_time = (string)res["passed_time"];
            return IrairaHistory;
        }
    }
}
