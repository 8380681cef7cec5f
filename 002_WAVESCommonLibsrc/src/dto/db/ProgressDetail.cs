/*
 * Reads and writes rows of the SQLite table trn_progress_detail, one row per profile, assessment
 * count and assessment type, and carries a row as a data-contract object. Static methods work on a
 * connection and key values passed in. The instance methods insert, update and delete take their
 * key and values from the object's own properties. Each method builds a parameterised command,
 * adds and fills its parameters, prepares it and runs it inside a using block, so the command is
 * disposed even when execution throws. No method opens, closes or wraps the connection in a
 * transaction, so the caller supplies an already open connection and decides on transactions.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Data;
using System;
using System.Collections;

namespace WAVESCommonLib.src.dto.db
{
    /// <summary>
    /// An instance stands for one row, and profile_id, assessment_count and assessment_type
    /// together pick out that row in update and delete.
    /// </summary>
    [DataContract]
    public class ProgressDetail : BaseDto
    {

        /// <summary>
        /// Only members marked DataMember take part in data-contract serialization, so profile_id,
        /// which has no such attribute, is left out of the serialized form while the other six
        /// properties are included.
        /// </summary>
        public long profile_id { get; set; }
        [DataMember(Name = "assessment_count")]
        public int assessment_count { get; set; }
        [DataMember(Name = "assessment_type")]
        public string assessment_type { get; set; }
        [DataMember(Name = "comp_date")]
        public string comp_date { get; set; }
        [DataMember(Name = "progress")]
        public int progress { get; set; }
        [DataMember(Name = "app_version")]
        public string app_version { get; set; }

        [DataMember(Name = "result")]
        public Dictionary<string, ArrayList> result { get; set; } = new Dictionary<string, ArrayList>();

        /// <summary>
        /// Returns every row for the given profile and assessment count in whatever order SQLite
        /// yields them, since the query has no ORDER BY. An empty list comes back when nothing
        /// matches.
        /// </summary>
        public static List<ProgressDetail> select(SQLiteConnection conn, long profile_id, int assessment_count) {
            List<ProgressDetail> result = new List<ProgressDetail>();
            string sql = "SELECT * FROM trn_progress_detail WHERE profile_id = @profile_id AND assessment_count = @assessment_count";

            using (SQLiteCommand command = conn.CreateCommand()) {
                command.CommandText = sql;
                // Parameter names are given without the @ sign, and System.Data.SQLite matches
                // them to the @-prefixed placeholders in the SQL text.
                command.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int64));
                command.Parameters.Add(new SQLiteParameter("assessment_count", DbType.Int32));
                command.Parameters["profile_id"].Value = profile_id;
                command.Parameters["assessment_count"].Value = assessment_count;
                command.Prepare();

                using (SQLiteDataReader reader = command.ExecuteReader())
                while (reader.Read()) {
                    ProgressDetail data = new ProgressDetail();
                    // The key columns are copied from the arguments rather than read from the row,
                    // which gives the same values because the WHERE clause already pins them.
                    data.profile_id = profile_id;
                    data.assessment_count = assessment_count;
                    // Convert.ToString turns a NULL column (DBNull) into an empty string, so a
                    // missing assessment_type, comp_date or app_version reads as "" rather than
                    // null.
                    data.assessment_type = Convert.ToString(reader["assessment_type"]);
                    data.comp_date = Convert.ToString(reader["comp_date"]);
                    // Convert.ToInt32 throws InvalidCastException on DBNull, so a single row whose
                    // progress is NULL makes the whole select fail.
                    data.progress = Convert.ToInt32(reader["progress"]);
                    data.app_version = Convert.ToString(reader["app_version"]);
                    result.Add(data);
                }
            }

            return result;
        }

        /// <summary>
        /// Moves every row of profile_id to s_profile_id, across all assessment counts and types.
        /// The second id is the target: changeProfileId(conn, 5, 12) rewrites all profile-5 rows to
        /// profile 12. When no row matches, nothing changes and no error is raised.
        /// </summary>
        public static void changeProfileId(SQLiteConnection conn, long profile_id, long s_profile_id) {
            using (SQLiteCommand command = conn.CreateCommand()) {
                command.CommandText = @"UPDATE trn_progress_detail 
                SET 
                    profile_id = @s_profile_id
                WHERE 
                    profile_id = @profile_id";

                command.Parameters.Add(new SQLiteParameter("s_profile_id", DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                command.Parameters["s_profile_id"].Value = s_profile_id;
                command.Parameters["profile_id"].Value = profile_id;

                command.Prepare();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Renumbers one assessment of one profile. Every row with profile_id and
        /// old_assessment_count, whatever its type, gets new_assessment_count. For example, (7, 2,
        /// 3) turns all of profile 7's count-2 rows into count-3 rows. Rows that are already at the
        /// new count are neither touched nor merged by this statement.
        /// </summary>
        public static void changeAssessmentCount(SQLiteConnection conn, int profile_id, int old_assessment_count, int new_assessment_count) {
            using (SQLiteCommand command = conn.CreateCommand()) {
                command.CommandText = @"UPDATE trn_progress_detail 
                SET 
                    assessment_count = @new_assessment_count
                WHERE 
                    profile_id = @profile_id AND assessment_count = @old_assessment_count";

                command.Parameters.Add(new SQLiteParameter("new_assessment_count", DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("old_assessment_count", DbType.Int32));
                command.Parameters["new_assessment_count"].Value = new_assessment_count;
                command.Parameters["profile_id"].Value = profile_id;
                command.Parameters["old_assessment_count"].Value = old_assessment_count;

                command.Prepare();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Deletes the single row keyed by this instance's profile_id, assessment_count and
        /// assessment_type, so all three must be set before the call. Other types under the same
        /// profile and count stay. If no row matches, nothing is deleted and no error is raised.
        /// </summary>
        public void delete(SQLiteConnection conn) {
            using (SQLiteCommand command = conn.CreateCommand()) {
                command.CommandText = @"DELETE FROM trn_progress_detail WHERE profile_id = @profile_id AND assessment_count = @assessment_count AND assessment_type = @assessment_type";

                command.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("assessment_count", DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("assessment_type", DbType.String));
                command.Parameters["profile_id"].Value = this.profile_id;
                command.Parameters["assessment_count"].Value = this.assessment_count;
                command.Parameters["assessment_type"].Value = this.assessment_type;

                command.Prepare();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Writes this instance as a new row with all six columns, while the result dictionary is
        /// not stored. Whether a second insert with the same key fails or adds another row depends
        /// on the table's schema.
        /// </summary>
        public void insert(SQLiteConnection conn) {
            using (SQLiteCommand command = conn.CreateCommand()) {
                command.CommandText = @"
                    INSERT INTO trn_progress_detail 
                    (
                        profile_id,
                        assessment_count,
                        assessment_type,
                        comp_date,
                        progress,
                        app_version
                    ) VALUES (
                        @profile_id,
                        @assessment_count,
                        @assessment_type,
                        @comp_date,
                        @progress,
                        @app_version
                    )";

                command.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("assessment_count", DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("assessment_type", DbType.String));
                command.Parameters.Add(new SQLiteParameter("comp_date", DbType.String));
                command.Parameters.Add(new SQLiteParameter("progress", DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("app_version", DbType.String));
                command.Parameters["profile_id"].Value = this.profile_id;
                command.Parameters["assessment_count"].Value = this.assessment_count;
                command.Parameters["assessment_type"].Value = this.assessment_type;
                command.Parameters["comp_date"].Value = this.comp_date;
                command.Parameters["progress"].Value = this.progress;
                command.Parameters["app_version"].Value = this.app_version;

                command.Prepare();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Overwrites comp_date, progress and app_version of the row that matches this instance's
        /// three key values. It never inserts. When no row matches, the call changes nothing and
        /// reports nothing, because the affected-row count from ExecuteNonQuery is discarded.
        /// </summary>
        public void update(SQLiteConnection conn) {
            using (SQLiteCommand command = conn.CreateCommand()) {
                command.CommandText = @"
                    UPDATE trn_progress_detail SET 
                        comp_date = @comp_date,
                        progress = @progress,
                        app_version = @app_version
                    WHERE 
                        profile_id = @profile_id AND 
                        assessment_count = @assessment_count AND 
                        assessment_type = @assessment_type";

                command.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("assessment_count", DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("assessment_type", DbType.String));
                command.Parameters.Add(new SQLiteParameter("progress", DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("comp_date", DbType.String));
                command.Parameters.Add(new SQLiteParameter("app_version", DbType.String));
                command.Parameters["profile_id"].Value = this.profile_id;
                command.Parameters["assessment_count"].Value = this.assessment_count;
                command.Parameters["assessment_type"].Value = this.assessment_type;
                command.Parameters["progress"].Value = this.progress;
                command.Parameters["comp_date"].Value = this.comp_date;
                command.Parameters["app_version"].Value = this.app_version;

                command.Prepare();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Sets progress on one row and stamps comp_date with the current local time, so callers
        /// cannot choose the date through this method. updateCompDate writes a given value instead.
        /// </summary>
        public static void updateProgress(SQLiteConnection conn, int profile_id, int assessment_count, string assessment_type, int progress) {
            using (SQLiteCommand command = conn.CreateCommand()) {
                command.CommandText = @"
                    UPDATE trn_progress_detail SET 
                        progress = @progress,
                        comp_date = @comp_date
                    WHERE 
                        profile_id = @profile_id AND 
                        assessment_count = @assessment_count AND 
                        assessment_type = @assessment_type";

                command.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("assessment_count", DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("assessment_type", DbType.String));
                command.Parameters.Add(new SQLiteParameter("progress", DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("comp_date", DbType.String));
                command.Parameters["profile_id"].Value = profile_id;
                command.Parameters["assessment_count"].Value = assessment_count;
                command.Parameters["assessment_type"].Value = assessment_type;
                command.Parameters["progress"].Value = progress;
                // The format yyyyMMddHHmmss yields 14 digits on a 24-hour clock, so a time of
                // 14:05:09 ends in "140509". Fixed-width strings like this sort in time order, and
                // checkCompDate compares stored dates as plain strings.
                command.Parameters["comp_date"].Value = DateTime.Now.ToString("yyyyMMddHHmmss");

                command.Prepare();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Writes the caller's comp_date string unchanged to one row and leaves progress and
        /// app_version as they were. The string is not checked against the format that
        /// updateProgress uses.
        /// </summary>
        public static void updateCompDate(SQLiteConnection conn, int profile_id, int assessment_count, string assessment_type, string comp_date) {
            using (SQLiteCommand command = conn.CreateCommand()) {
                command.CommandText = @"
                    UPDATE trn_progress_detail SET 
                        comp_date = @comp_date
                    WHERE 
                        profile_id = @profile_id AND 
                        assessment_count = @assessment_count AND 
                        assessment_type = @assessment_type";

                command.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("assessment_count", DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("assessment_type", DbType.String));
                command.Parameters.Add(new SQLiteParameter("comp_date", DbType.String));
                command.Parameters["profile_id"].Value = profile_id;
                command.Parameters["assessment_count"].Value = assessment_count;
                command.Parameters["assessment_type"].Value = assessment_type;
                command.Parameters["comp_date"].Value = comp_date;

                command.Prepare();
                command.ExecuteNonQuery();
            }
        }
    }
}
