/*
 * A data-contract object gathers one user's profile, a list of training dates for each of six
 * trainings, per-training result collections and rewards, all serialized under the snake_case
 * names in the DataMember attributes. The one method here fills only s_profile_id, profile_id, the
 * profile list and the six *_index lists, all from a single query. The credentials, the mikurabe
 * list, the five dictionaries and reward keep their initial values here. Those values are empty
 * lists or dictionaries, or null for the two strings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Runtime.Serialization;
using WAVESCommonLib.src.dto.db;


namespace WAVESCommonLib.src.dto.db
{
    /// <summary>
    /// Under DataContract, only members marked DataMember are serialized, and each uses the Name
    /// given in its attribute rather than the property name.
    /// </summary>
    [DataContract]
    public class SyncJson : Base
    {
        [DataMember(Name ="user_id")]
        public string user_id { get; set; }
        [DataMember(Name = "password")]
        public string password { get; set; }
        [DataMember(Name = "s_profile_id")]
        public int s_profile_id { get; set; }
        [DataMember(Name = "profile")]
        public List<Profile> profile { get; set; } = new List<Profile>();
        /// <summary>
        /// Each *_index list holds add_date strings from one training's result table. Because the
        /// query groups by profile_id and add_date, a date appears at most once per training.
        /// </summary>
        [DataMember(Name = "mikurabe_index")]
        public List<string> mikurabe_index { get; set; } = new List<string>();
        [DataMember(Name = "poipoi_index")]
        public List<string> poipoi_index { get; set; } = new List<string>();
        [DataMember(Name = "katachi_index")]
        public List<string> katachi_index { get; set; } = new List<string>();
        [DataMember(Name = "masucopy_index")]
        public List<string> masucopy_index { get; set; } = new List<string>();
        [DataMember(Name = "iraira_index")]
        public List<string> iraira_index { get; set; } = new List<string>();
        [DataMember(Name = "pencil_index")]
        public List<string> pencil_index { get; set; } = new List<string>();
        [DataMember(Name = "mikurabe")]
        public List<Mikurabe> mikurabe { get; set; } = new List<Mikurabe>();
        /// <summary>
        /// These dictionaries map a string key to an untyped ArrayList. Nothing in this class fills
        /// them.
        /// </summary>
        [DataMember(Name = "poipoi")]
        public Dictionary<string, ArrayList> poipoi { get; set; } = new Dictionary<string, ArrayList>();
        [DataMember(Name = "katachi")]
        public Dictionary<string, ArrayList> katachi { get; set; } = new Dictionary<string, ArrayList>();
        [DataMember(Name = "masucopy")]
        public Dictionary<string, ArrayList> masucopy { get; set; } = new Dictionary<string, ArrayList>();
        [DataMember(Name = "iraira")]
        public Dictionary<string, ArrayList> iraira { get; set; } = new Dictionary<string, ArrayList>();
        [DataMember(Name = "pencil")]
        public Dictionary<string, ArrayList> pencil { get; set; } = new Dictionary<string, ArrayList>();
        [DataMember(Name = "reward")]
        public List<Reward> reward { get; set; } = new List<Reward>();
        /// <summary>
        /// The method runs one query that left-joins the profile to a union of distinct training
        /// dates from six result tables, then walks every row. The profile columns repeat on each
        /// row, and the training_key column sends that row's date into the matching index list. If
        /// no profile has the given id, no row is read, so profile stays empty and s_profile_id
        /// stays 0.
        /// </summary>
        public static SyncJson selectProfileTrainingDateSyncroJsonList(SQLiteConnection conn, int profile_id)
        {
            SyncJson syncJson = new SyncJson();

            using (var command = conn.CreateCommand())
            {

                // The LEFT JOIN keeps the profile row even when the profile has no training
                // results; that row then has a NULL training_key. Example: two poipoi results on
                // one add_date and one on another give two poipoi rows. With no ORDER BY, the
                // order of the dates is whatever SQLite returns.
                command.CommandText = @"
                    SELECT 
                        *
                    FROM
	                    trn_profile p
                    LEFT JOIN
	                    (select profile_id,'mikurabe' training_key,add_date training_add_date from trn_training_mikurabe_result group by profile_id,add_date
	                    union all select profile_id,'poipoi' training_key,add_date training_add_date from trn_training_poipoi_result group by profile_id,add_date
	                    union all select profile_id,'katachi' training_key,add_date training_add_date from trn_training_katachi_result group by profile_id,add_date
	                    union all select profile_id,'masucopy' training_key,add_date training_add_date from trn_training_masucopy_result group by profile_id,add_date
	                    union all select profile_id,'iraira' training_key,add_date training_add_date from trn_training_iraira_result group by profile_id,add_date
	                    union all select profile_id,'pencil' training_key,add_date training_add_date from trn_training_pencil_result group by profile_id,add_date
	                    ) ad
                    ON ad.profile_id = p.profile_id
	                WHERE p.profile_id = @profile_id";

                // The id is bound as an Int32 parameter instead of being built into the SQL text.
                command.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                command.Parameters["profile_id"].Value = profile_id;

                command.Prepare();
                using (SQLiteDataReader reader = command.ExecuteReader())
                while (reader.Read())
                {
                    
                    // These values are the same on every joined row, so setting them again on each
                    // row leaves the final result unchanged.
                    syncJson.s_profile_id = Convert.ToInt32(reader["s_profile_id"]);
                    syncJson.profile_id = Convert.ToInt32(reader["profile_id"]);
                    // Every joined row carries the same profile, so it is added from the first row
                    // only: profile holds one entry when the profile exists.
                    var profile_tmp = new Profile();
                    profile_tmp.s_profile_id = Convert.ToInt32(reader["s_profile_id"]);
                    profile_tmp.profile_id = Convert.ToInt32(reader["profile_id"]);
                    profile_tmp.student_id = Convert.ToString(reader["student_id"]);
                    profile_tmp.student_nick_name = Convert.ToString(reader["student_nick_name"]);
                    profile_tmp.student_birthday_year = Convert.ToString(reader["student_birthday_year"]);
                    profile_tmp.student_birthday_month = Convert.ToString(reader["student_birthday_month"]);
                    profile_tmp.student_birthday_day = Convert.ToString(reader["student_birthday_day"]);
                    profile_tmp.student_sex = Convert.ToInt32(reader["student_sex"]);
                    profile_tmp.student_grade = Convert.ToInt32(reader["student_grade"]);
                    profile_tmp.student_class = Convert.ToString(reader["student_class"]);
                    profile_tmp.student_attendance_number = Convert.ToInt32(reader["student_attendance_number"]);
                    profile_tmp.add_date = Convert.ToString(reader["add_date"]);
                    profile_tmp.del_flg = Convert.ToInt32(reader["del_flg"]);
                    if (syncJson.profile.Count == 0) syncJson.profile.Add(profile_tmp);

                    
                        // Rows with no training match have a NULL training_key and add only the
                        // profile. Skipping them stops blank dates from entering the index lists.
                        if (!reader.IsDBNull(reader.GetOrdinal("training_key")))
                        {
                            // The case labels must match the literal keys in the SQL union
                            // exactly. A key with no case is ignored without error.
                            switch (Convert.ToString(reader["training_key"]))
                            {
                                case "mikurabe":
                                    syncJson.mikurabe_index.Add(Convert.ToString(reader["training_add_date"]));
                                    break;
                                case "poipoi":
                                    syncJson.poipoi_index.Add(Convert.ToString(reader["training_add_date"]));
                                    break;
                                case "katachi":
                                    syncJson.katachi_index.Add(Convert.ToString(reader["training_add_date"]));
                                    break;
                                case "masucopy":
                                    syncJson.masucopy_index.Add(Convert.ToString(reader["training_add_date"]));
                                    break;
                                case "iraira":
                                    syncJson.iraira_index.Add(Convert.ToString(reader["training_add_date"]));
                                    break;
                                case "pencil":
                                    syncJson.pencil_index.Add(Convert.ToString(reader["training_add_date"]));
                                    break;
                            }
                        }
                    
                }
            }

            // Each index list keeps the dates in the order the rows were read.
            return syncJson;
        }

    }
}
