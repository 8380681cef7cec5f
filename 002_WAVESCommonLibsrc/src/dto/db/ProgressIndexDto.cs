/*
 * Carries one assessment's progress summary as a data contract and offers a check of whether the
 * completion date stored in trn_progress_detail for a given key differs from a given string.
 */
using System.Runtime.Serialization;
using System.Data.SQLite;
using System.Data;
using System;

namespace WAVESCommonLib.src.dto.db
{
    [DataContract]
    public class ProgressIndexDto : BaseDto
    {
        [DataMember(Name = "assessment_count")]
        public int assessment_count { get; set; } = 0;
        [DataMember(Name = "start_date")]
        public string start_date { get; set; } = "";
        [DataMember(Name = "assessment_type")]
        public string assessment_type { get; set; } = "";
        [DataMember(Name = "comp_date")]
        public string comp_date { get; set; } = "";
        /// <summary>
        /// Defaults to -1 rather than 0, so a fresh instance can be told apart from one given
        /// progress 0.
        /// </summary>
        [DataMember(Name = "progress")]
        public int progress { get; set; } = -1;

        /// <summary>
        /// Returns false only when a matching row exists and its comp_date equals comp_date
        /// exactly, using an ordinal, case-sensitive comparison. It returns true when no row
        /// matches or the dates differ.
        /// </summary>
        public static bool checkCompDate(SQLiteConnection conn, long profile_id,int assessment_count, string assessment_type, string comp_date) {
            string compDate = null;
            string sql = "SELECT comp_date FROM trn_progress_detail WHERE profile_id = @profile_id AND assessment_count = @assessment_count AND assessment_type = @assessment_type";

            using (SQLiteCommand command = conn.CreateCommand()) {
                command.CommandText = sql;
                command.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int64));
                command.Parameters.Add(new SQLiteParameter("assessment_count", DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("assessment_type", DbType.String));
                command.Parameters["profile_id"].Value = profile_id;
                command.Parameters["assessment_count"].Value = assessment_count;
                command.Parameters["assessment_type"].Value = assessment_type;

                command.Prepare();

                using (SQLiteDataReader reader = command.ExecuteReader())
                while (reader.Read()) {
                    // If several rows match, the loop keeps the last one read. A NULL comp_date
                    // becomes "", so it equals an empty comp_date argument.
                    compDate = Convert.ToString(reader["comp_date"]);
                }
            }

            // A null argument never equals a stored string, so passing null always yields true.
            if(compDate != null && compDate.Equals(comp_date)) {
                return false;
            }
            return true;
        }

    }

}
