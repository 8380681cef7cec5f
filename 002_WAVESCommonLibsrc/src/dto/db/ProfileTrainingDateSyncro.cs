/*
 * Reads student profiles, together with the dates on which each of six trainings has results, from
 * a SQLite database and shapes them into data-contract objects for JSON exchange.
 * selectProfileTrainingDataProfileSyncroJsonList builds a query that left-joins each profile to a
 * union of per-training (profile, date) rows. It hands that query to
 * selectProfileTrainingDataSyncroJsonList, which walks the reader and folds consecutive rows with
 * the same s_profile_id into one ProfileTrainingDateSyncro holding a single Profile and one date
 * list per training. ProfileTrainingDateSyncroJson wraps such a list with user_id, password,
 * to_date, top_cpu_id and status. getRewordDataList separately returns a fixed table of RewardData
 * entries, built anew on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;
using System.Runtime.Serialization;

using WAVESCommonLib;
using System.Data;

namespace WAVESCommonLib.src.dto.db
{
     /// <summary>
     /// One object per s_profile_id; the DataMember names are the JSON keys, so changing a Name
     /// changes the key the other side must read, while renaming the C# member alone does not.
     /// profile_id, assigned below but not declared here, is inherited from Base.
     /// </summary>
     [DataContract]
    public class ProfileTrainingDateSyncro : Base
    {
        /// <summary>
        /// Grouping key for reader rows; its default 0 is the value the query below filters out
        /// with s_profile_id &lt;&gt; 0.
        /// </summary>
        [DataMember(Name = "s_profile_id")]
        public int s_profile_id { get; set; } = 0;

        /// <summary>
        /// When built by selectProfileTrainingDataSyncroJsonList this holds exactly one Profile,
        /// read from the first row of the group.
        /// </summary>
        [DataMember(Name = "profile")]
        public List<Profile> profile { get; set; } = new List<Profile>();

        /// <summary>
        /// Each of the six *_index lists holds training_add_date strings for one training key, in
        /// reader order; because the query groups each training table by profile_id and add_date,
        /// one profile_id contributes each date only once per training.
        /// </summary>
        [DataMember(Name = "mikurabe_index")]
        public List<string> mikurabe_index = new List<string>();

        [DataMember(Name = "poipoi_index")]
        public List<string> poipoi_index = new List<string>();

        [DataMember(Name = "katachi_index")]
        public List<string> katachi_index = new List<string>();

        [DataMember(Name = "masucopy_index")]
        public List<string> masucopy_index = new List<string>();

        [DataMember(Name = "iraira_index")]
        public List<string> iraira_index = new List<string>();

        [DataMember(Name = "pencil_index")]
        public List<string> pencil_index = new List<string>();

        [DataMember(Name = "reward")]
        public List<Reward> reward = new List<Reward>();

        //プロフィールおよびトレーニング日付データ
        public static List<ProfileTrainingDateSyncro> selectProfileTrainingDataSyncroJsonList(SQLiteConnection conn, string sqlText)
        {
            List<ProfileTrainingDateSyncro> DtoList = new List<ProfileTrainingDateSyncro>();
            using (SQLiteCommand command = conn.CreateCommand())
            {
                // sqlText must return s_profile_id, profile_id, the student columns, add_date,
                // del_flg, training_key and training_add_date, since all of them are read by name
                // below.
                command.CommandText = sqlText;

                // -1 marks that no group has started yet, so s_profile_id -1 is not expected: rows
                // carrying it would only fill the placeholder DTO, which is never added.
                int s_pfid = -1;
                // Placeholder so Dto is never null; it is replaced on the first row and only added
                // once s_pfid holds a real id.
                ProfileTrainingDateSyncro Dto = new ProfileTrainingDateSyncro();
                // The using covers just the while loop, so the reader is closed before the final
                // add below, which needs only the DTO already built.
                using (SQLiteDataReader reader = command.ExecuteReader())
                //ProfileTrainingDateSyncroには、日付INDEX以下をリストで持つ形で格納する。
                while (reader.Read())
                {
                    // All rows of one s_profile_id must arrive next to each other; a change of id
                    // closes the current DTO, so an id that reappears later starts a second DTO.
                    // Example: rows (7, mikurabe, d1), (7, poipoi, d2), (9, no training) give a
                    // DTO for 7 with mikurabe_index [d1] and poipoi_index [d2], then a DTO for 9
                    // with empty lists, added after the loop.
                    if (s_pfid != Convert.ToInt32(reader["s_profile_id"]))
                    {
                        // False only on the first row, when Dto is still the placeholder;
                        // afterwards the finished DTO of the previous id is stored before a new
                        // one starts.
                        if (s_pfid != -1)
                        {
                            DtoList.Add(Dto);
                        }
                        s_pfid = Convert.ToInt32(reader["s_profile_id"]);
                        Dto = new ProfileTrainingDateSyncro();
                        Dto.s_profile_id = Convert.ToInt32(reader["s_profile_id"]);
                        Dto.profile_id = Convert.ToInt32(reader["profile_id"]);

                        // Profile columns come from trn_profile and repeat on every joined row of
                        // that profile, so they are read once, from the first row of the group.
                        Profile prof = new Profile();
                        prof.s_profile_id = Dto.s_profile_id;
                        prof.profile_id = Dto.profile_id;

                        prof.student_id = Convert.ToString(reader["student_id"]);
                        prof.student_nick_name = Convert.ToString(reader["student_nick_name"]);
                        prof.student_birthday_year = Convert.ToString(reader["student_birthday_year"]);
                        prof.student_birthday_month = Convert.ToString(reader["student_birthday_month"]);
                        prof.student_birthday_day = Convert.ToString(reader["student_birthday_day"]);
                        prof.student_sex = Convert.ToInt32(reader["student_sex"]);
                        prof.student_grade = Convert.ToInt32(reader["student_grade"]);
                        prof.student_class = Convert.ToString(reader["student_class"]);
                        prof.student_attendance_number = Convert.ToInt32(reader["student_attendance_number"]);
                        prof.add_date = Convert.ToString(reader["add_date"]);
                        prof.del_flg = Convert.ToInt32(reader["del_flg"]);
                        Dto.profile.Add(prof);
                        // A profile without any training result still yields one row from the LEFT
                        // JOIN, with training_key NULL; this check keeps that row from adding a
                        // date, so the DTO keeps its empty lists.
                        if (!(reader.IsDBNull(reader.GetOrdinal("training_key"))))
                        {
                            string training_key = Convert.ToString(reader["training_key"]);
                            // Keys matched by no case are ignored. Adding a training needs a new
                            // list field, a case here and in the else branch, and a union arm in
                            // the query.
                            switch (training_key)
                            {
                                case "mikurabe":
                                    Dto.mikurabe_index.Add(Convert.ToString(reader["training_add_date"]));
                                    break;
                                case "poipoi":
                                    Dto.poipoi_index.Add(Convert.ToString(reader["training_add_date"]));
                                    break;
                                case "katachi":
                                    Dto.katachi_index.Add(Convert.ToString(reader["training_add_date"]));
                                    break;
                                case "masucopy":
                                    Dto.masucopy_index.Add(Convert.ToString(reader["training_add_date"]));
                                    break;
                                case "iraira":
                                    Dto.iraira_index.Add(Convert.ToString(reader["training_add_date"]));
                                    break;
                                case "pencil":
                                    Dto.pencil_index.Add(Convert.ToString(reader["training_add_date"]));
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // Later rows of the same profile only add their training date; their
                        // profile columns are not read again.
                        if (!(reader.IsDBNull(reader.GetOrdinal("training_key"))))
                        {
                            string training_key = Convert.ToString(reader["training_key"]);
                            switch (training_key)
                            {
                                case "mikurabe":
                                    Dto.mikurabe_index.Add(Convert.ToString(reader["training_add_date"]));
                                    break;
                                case "poipoi":
                                    Dto.poipoi_index.Add(Convert.ToString(reader["training_add_date"]));
                                    break;
                                case "katachi":
                                    Dto.katachi_index.Add(Convert.ToString(reader["training_add_date"]));
                                    break;
                                case "masucopy":
                                    Dto.masucopy_index.Add(Convert.ToString(reader["training_add_date"]));
                                    break;
                                case "iraira":
                                    Dto.iraira_index.Add(Convert.ToString(reader["training_add_date"]));
                                    break;
                                case "pencil":
                                    Dto.pencil_index.Add(Convert.ToString(reader["training_add_date"]));
                                    break;
                            }
                        }
                    }
                }
                // The last profile is never followed by a change of id, so it is added here. With
                // no rows at all, the placeholder DTO is not added and the list stays empty.
                if (s_pfid != -1) DtoList.Add(Dto);
            }
            return DtoList;
        }

        public static List<ProfileTrainingDateSyncro> selectProfileTrainingDataProfileSyncroJsonList(SQLiteConnection conn)
        {
            // SELECT * returns p's columns, then ad's. Training dates are aliased
            // training_add_date so they stay apart from the profile's own add_date, and each union
            // arm tags its rows with the literal training_key the reader switches on. Each arm
            // groups by profile_id and add_date, so several results on one date collapse to one
            // row. Profiles with s_profile_id 0 are left out.
            string sqlText = @"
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
	                WHERE p.s_profile_id <> 0";
            return selectProfileTrainingDataSyncroJsonList(conn, sqlText);
        }

        /// <summary>
        /// Returns 108 RewardData entries created anew on each call, so a caller may change the
        /// list or its items without affecting later calls. The first argument takes 1, 2 and 4 to
        /// 14; the second steps by 5 from 5 up to a limit that depends on the first (10 for 7, 20
        /// for 8, 30 for 9 and 10, 50 for all others); both flags start false.
        /// </summary>
        public static List<RewardData> getRewordDataList()
        {
            List<RewardData> rewardDataList = new List<RewardData>()
            {
                new RewardData(1,5,false,false),
                new RewardData(1,10,false,false),
                new RewardData(1,15,false,false),
                new RewardData(1,20,false,false),
                new RewardData(1,25,false,false),
                new RewardData(1,30,false,false),
                new RewardData(1,35,false,false),
                new RewardData(1,40,false,false),
                new RewardData(1,45,false,false),
                new RewardData(1,50,false,false),
                new RewardData(2,5,false,false),
                new RewardData(2,10,false,false),
                new RewardData(2,15,false,false),
                new RewardData(2,20,false,false),
                new RewardData(2,25,false,false),
                new RewardData(2,30,false,false),
                new RewardData(2,35,false,false),
                new RewardData(2,40,false,false),
                new RewardData(2,45,false,false),
                new RewardData(2,50,false,false),
                new RewardData(4,5,false,false),
                new RewardData(4,10,false,false),
                new RewardData(4,15,false,false),
                new RewardData(4,20,false,false),
                new RewardData(4,25,false,false),
                new RewardData(4,30,false,false),
                new RewardData(4,35,false,false),
                new RewardData(4,40,false,false),
                new RewardData(4,45,false,false),
                new RewardData(4,50,false,false),
                new RewardData(5,5,false,false),
                new RewardData(5,10,false,false),
                new RewardData(5,15,false,false),
                new RewardData(5,20,false,false),
                new RewardData(5,25,false,false),
                new RewardData(5,30,false,false),
                new RewardData(5,35,false,false),
                new RewardData(5,40,false,false),
                new RewardData(5,45,false,false),
                new RewardData(5,50,false,false),
                new RewardData(6,5,false,false),
                new RewardData(6,10,false,false),
                new RewardData(6,15,false,false),
                new RewardData(6,20,false,false),
                new RewardData(6,25,false,false),
                new RewardData(6,30,false,false),
                new RewardData(6,35,false,false),
                new RewardData(6,40,false,false),
                new RewardData(6,45,false,false),
                new RewardData(6,50,false,false),
                new RewardData(7,5,false,false),
                new RewardData(7,10,false,false),
                new RewardData(8,5,false,false),
                new RewardData(8,10,false,false),
                new RewardData(8,15,false,false),
                new RewardData(8,20,false,false),
                new RewardData(9,5,false,false),
                new RewardData(9,10,false,false),
                new RewardData(9,15,false,false),
                new RewardData(9,20,false,false),
                new RewardData(9,25,false,false),
                new RewardData(9,30,false,false),
                new RewardData(10,5,false,false),
                new RewardData(10,10,false,false),
                new RewardData(10,15,false,false),
                new RewardData(10,20,false,false),
                new RewardData(10,25,false,false),
                new RewardData(10,30,false,false),
                new RewardData(11,5,false,false),
                new RewardData(11,10,false,false),
                new RewardData(11,15,false,false),
                new RewardData(11,20,false,false),
                new RewardData(11,25,false,false),
                new RewardData(11,30,false,false),
                new RewardData(11,35,false,false),
                new RewardData(11,40,false,false),
                new RewardData(11,45,false,false),
                new RewardData(11,50,false,false),
                new RewardData(12,5,false,false),
                new RewardData(12,10,false,false),
                new RewardData(12,15,false,false),
                new RewardData(12,20,false,false),
                new RewardData(12,25,false,false),
                new RewardData(12,30,false,false),
                new RewardData(12,35,false,false),
                new RewardData(12,40,false,false),
                new RewardData(12,45,false,false),
                new RewardData(12,50,false,false),
                new RewardData(13,5,false,false),
                new RewardData(13,10,false,false),
                new RewardData(13,15,false,false),
                new RewardData(13,20,false,false),
                new RewardData(13,25,false,false),
                new RewardData(13,30,false,false),
                new RewardData(13,35,false,false),
                new RewardData(13,40,false,false),
                new RewardData(13,45,false,false),
                new RewardData(13,50,false,false),
                new RewardData(14,5,false,false),
                new RewardData(14,10,false,false),
                new RewardData(14,15,false,false),
                new RewardData(14,20,false,false),
                new RewardData(14,25,false,false),
                new RewardData(14,30,false,false),
                new RewardData(14,35,false,false),
                new RewardData(14,40,false,false),
                new RewardData(14,45,false,false),
                new RewardData(14,50,false,false)
            };
            return rewardDataList;
        }

    }

    /// <summary>
    /// JSON形式データ
    /// </summary>
    [DataContract]
    public class ProfileTrainingDateSyncroJson
    {
        /// <summary>
        /// Envelope sent or received as one JSON object: credentials, the to_date and top_cpu_id
        /// values, the profile list and a status code, each under its DataMember name.
        /// </summary>
        [DataMember(Name = "user_id")]
        public string user_id { get; set; }

        [DataMember(Name = "password")]
        public string password { get; set; }

        /// <summary>
        /// to_date and top_cpu_id default to empty strings rather than null, so a new instance
        /// serialized as is writes them as empty values.
        /// </summary>
        [DataMember(Name = "to_date")]
        public string to_date { get; set; } = "";

        [DataMember(Name = "top_cpu_id")]
        public string top_cpu_id { get; set; } = "";

        /// <summary>
        /// Typed to the list the reader methods above return, so their result can be assigned
        /// directly; it starts empty.
        /// </summary>
        [DataMember(Name = "profileTrainingList")]
        public List<ProfileTrainingDateSyncro> profileTrainingList = new List<ProfileTrainingDateSyncro>();

        /// <summary>
        /// status starts at 0 on a new instance.
        /// </summary>
        [DataMember(Name = "status")]
        public int status { get; set; } = 0;
    }
}
