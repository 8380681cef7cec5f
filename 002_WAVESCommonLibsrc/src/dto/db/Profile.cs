/*
 * Maps rows of the SQLite table trn_profile to and from Profile objects, running each query and
 * write on an open connection the caller supplies. Each row carries two integer keys, profile_id
 * and s_profile_id. A row whose s_profile_id is 0 is addressed by profile_id; changeSProfileId
 * later moves such a row onto a non-zero s_profile_id, which getDataHandleProfileId then prefers.
 * Readers build objects either through setDto or through identical inline column copies. Two
 * search families add optional LIKE or equality filters, a sort key from 0 to 9, and a
 * last-activity date taken from a LEFT JOIN. No method here opens, closes or commits the
 * connection or uses a transaction, so those stay with the caller.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
using System.Data.SQLite;
using WAVESCommonLib.src.common.constants;
using WAVESCommonLib.src;

namespace WAVESCommonLib.src.dto.db
{
    /// <summary>
    /// Data object for one trn_profile row. Only members marked DataMember take part in
    /// DataContract serialization, under names equal to the column names. s_profile_id, profile_id,
    /// testStatus, demo_flg and LastTrainingDateTime are left out of that form, while
    /// [Serializable] covers every field for binary serialization.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Profile : BaseDto
    {
        /// <summary>
        /// Second key of the row. insert treats 0 as the cue to allocate a fresh profile_id, and
        /// selectNotSync, changeProfileId and changeSProfileId select rows by testing for this
        /// value being 0.
        /// </summary>
        public int s_profile_id { get; set; } = 0;
        /// <summary>
        /// Key read by selectByProfileId, update, delete and the change methods. insert ignores
        /// this property and computes the stored profile_id itself, whereas insertSync stores it
        /// exactly as held.
        /// </summary>
        public int profile_id { get; set; } = 0;

        [DataMember(Name = "student_id")]
        public string student_id { get; set; } = "";

        [DataMember(Name = "student_nick_name")]
        public string student_nick_name { get; set; } = "";

        [DataMember(Name = "student_birthday_year")]
        public string student_birthday_year { get; set; } = "";

        [DataMember(Name = "student_birthday_month")]
        public string student_birthday_month { get; set; } = "";

        [DataMember(Name = "student_birthday_day")]
        public string student_birthday_day { get; set; } = "";

        /// <summary>
        /// Stays -1 until a row is read or the caller sets it; toList shows every value other than
        /// CodeConstants.CODE_SEX_MALE, including -1, with the female label.
        /// </summary>
        [DataMember(Name = "student_sex")]
        public int student_sex { get; set; } = -1;

        /// <summary>
        /// Held as an int, but the search methods bind their grade filter as a string parameter.
        /// </summary>
        [DataMember(Name = "student_grade")]
        public int student_grade { get; set; } = -1;

        [DataMember(Name = "student_class")]
        public string student_class { get; set; } = "";

        /// <summary>
        /// -1 until set; sorted together with grade and class by sort keys 7 and 8 in the searches.
        /// </summary>
        [DataMember(Name = "student_attendance_number")]
        public int student_attendance_number { get; set; } = -1;

        /// <summary>
        /// No method in this class reads or writes this property, and it is not marked DataMember,
        /// so its starting value "01" never reaches the table or the DataContract form from here.
        /// </summary>
        public string testStatus { get; set; } = "01";

        [DataMember(Name = "add_date")]
        public string add_date { get; set; } = "";

        /// <summary>
        /// 0 marks a live row. Most searches filter on del_flg = 0, but select, selectNotDemo,
        /// selectNotSync, selectByKey, selectByProfileId and selectBySProfileId also return flagged
        /// rows.
        /// </summary>
        [DataMember(Name = "del_flg")]
        public int del_flg { get; set; } = 0;

        /// <summary>
        /// selectNotDemo and selectNotSync keep only rows where this is 0.
        /// </summary>
        public int demo_flg { get; set; } = 0;

        /// <summary>
        /// Filled only by searchProfileMaxTestDate (latest comp_date) and the
        /// selectWithLastTrainingDateTime overloads (latest add_date of the training results). A
        /// profile with no matching rows gets an empty string, because Convert.ToString maps the
        /// NULL to an empty string; every other reader leaves this null.
        /// </summary>
        public string LastTrainingDateTime { get; set; }

        /// <summary>
        /// Picks the key that identifies the row: s_profile_id when it is non-zero, otherwise
        /// profile_id. For example, (s_profile_id 0, profile_id 42) gives 42, and (7, 7) gives 7.
        /// </summary>
        public int getDataHandleProfileId()
        {
            if (s_profile_id == 0)
            {
                return profile_id;
            }
            else
            {
                return s_profile_id;
            }
        }

        /// <summary>
        /// Returns exactly what getDataHandleProfileId returns, so the two can be used
        /// interchangeably.
        /// </summary>
        public int getProfileId()
        {
            return getDataHandleProfileId();
        }

        /// <summary>
        /// Copies the fourteen trn_profile columns of the reader's current row into a new Profile,
        /// so the caller must already have called Read. NULL text columns become empty strings,
        /// while a NULL in any integer column makes Convert.ToInt32 throw. LastTrainingDateTime is
        /// not touched, so the joined queries set it after this call.
        /// </summary>
        public static Profile setDto(SQLiteDataReader reader)
        {
            Profile profile = new Profile();

            // Values outside the int range make Convert.ToInt32 throw OverflowException, which
            // aborts the whole read.
            profile.s_profile_id = Convert.ToInt32(reader["s_profile_id"]);
            profile.profile_id = Convert.ToInt32(reader["profile_id"]);
            profile.student_id = Convert.ToString(reader["student_id"]);
            profile.student_nick_name = Convert.ToString(reader["student_nick_name"]);
            profile.student_birthday_year = Convert.ToString(reader["student_birthday_year"]);
            profile.student_birthday_month = Convert.ToString(reader["student_birthday_month"]);
            profile.student_birthday_day = Convert.ToString(reader["student_birthday_day"]);
            profile.student_sex = Convert.ToInt32(reader["student_sex"]);
            profile.student_grade = Convert.ToInt32(reader["student_grade"]);
            profile.student_class = Convert.ToString(reader["student_class"]);
            profile.student_attendance_number = Convert.ToInt32(reader["student_attendance_number"]);
            profile.add_date = Convert.ToString(reader["add_date"]);
            profile.del_flg = Convert.ToInt32(reader["del_flg"]);
            profile.demo_flg = Convert.ToInt32(reader["demo_flg"]);

            return profile;
        }

        /// <summary>
        /// Returns every row matching both keys, whatever its del_flg, using the same column
        /// mapping as setDto written out inline. Passing (0, 42) finds the row with profile_id 42
        /// whose s_profile_id is still 0. An empty list means no match.
        /// </summary>
        public static List<Profile> selectByKey(SQLiteConnection conn, int s_profile_id, int profile_id)
        {
            List<Profile> ret = new List<Profile>();

            using (SQLiteCommand command = conn.CreateCommand())
            {
                command.CommandText = "SELECT * FROM trn_profile WHERE s_profile_id = @s_profile_id AND profile_id = @profile_id";
                // Each parameter is declared with its DbType first and given its value afterwards,
                // the pattern every command in this class follows; the names must match the @
                // placeholders in the SQL text.
                command.Parameters.Add(new SQLiteParameter("s_profile_id", System.Data.DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
                command.Parameters["s_profile_id"].Value = s_profile_id;
                command.Parameters["profile_id"].Value = profile_id; 
                command.Prepare();

                // The reader is disposed when the loop ends, before the command's own using block
                // closes.
                using (SQLiteDataReader reader = command.ExecuteReader())
                while (reader.Read())
                {   
                    Profile r = new Profile();

                    r.profile_id = Convert.ToInt32(reader["profile_id"]);
                    r.s_profile_id = Convert.ToInt32(reader["s_profile_id"]);                 
                    r.student_id = Convert.ToString(reader["student_id"]);
                    r.student_nick_name = Convert.ToString(reader["student_nick_name"]);
                    r.student_birthday_year = Convert.ToString(reader["student_birthday_year"]);
                    r.student_birthday_month = Convert.ToString(reader["student_birthday_month"]);
                    r.student_birthday_day = Convert.ToString(reader["student_birthday_day"]);
                    r.student_sex = Convert.ToInt32(reader["student_sex"]);
                    r.student_grade = Convert.ToInt32(reader["student_grade"]);
                    r.student_class = Convert.ToString(reader["student_class"]);
                    r.student_attendance_number = Convert.ToInt32(reader["student_attendance_number"]);
                    r.add_date = Convert.ToString(reader["add_date"]);
                    r.del_flg = Convert.ToInt32(reader["del_flg"]);
                    r.demo_flg = Convert.ToInt32(reader["demo_flg"]);
                    ret.Add(r); 
                }
            }

            return ret;
        }

        /// <summary>
        /// student_idを指定してprofileテーブルから１件情報を取得する。
        /// </summary>
        /// <param name="conn">接続情報</param>
        public static Profile selectByStudentId(SQLiteConnection conn, string student_id)
        {
            // Starts as null, so a caller gets null when no live row has this student_id.
            Profile ret = null;

            using (SQLiteCommand command = conn.CreateCommand())
            {
                command.CommandText = "SELECT * FROM trn_profile WHERE student_id = @student_id AND del_flg = 0";
                command.Parameters.Add(new SQLiteParameter("student_id", System.Data.DbType.String));
                command.Parameters["student_id"].Value = student_id;
                command.Prepare();

                using (SQLiteDataReader reader = command.ExecuteReader())
                while (reader.Read())
                {
                    // Each row read replaces ret. When several live rows share the student_id, the
                    // one returned is the last the reader yields, and the query has no ORDER BY to
                    // fix which one that is.
                    ret = new Profile();

                    ret.profile_id = Convert.ToInt32(reader["profile_id"]);
                    ret.s_profile_id = Convert.ToInt32(reader["s_profile_id"]);
                    ret.student_id = Convert.ToString(reader["student_id"]);
                    ret.student_nick_name = Convert.ToString(reader["student_nick_name"]);
                    ret.student_birthday_year = Convert.ToString(reader["student_birthday_year"]);
                    ret.student_birthday_month = Convert.ToString(reader["student_birthday_month"]);
                    ret.student_birthday_day = Convert.ToString(reader["student_birthday_day"]);
                    ret.student_sex = Convert.ToInt32(reader["student_sex"]);
                    ret.student_grade = Convert.ToInt32(reader["student_grade"]);
                    ret.student_class = Convert.ToString(reader["student_class"]);
                    ret.student_attendance_number = Convert.ToInt32(reader["student_attendance_number"]);
                    ret.add_date = Convert.ToString(reader["add_date"]);
                    ret.del_flg = Convert.ToInt32(reader["del_flg"]);
                    ret.demo_flg = Convert.ToInt32(reader["demo_flg"]);
                }
            }

            return ret;
        }

        /// <summary>
        /// student_idを指定し、指定profile_id以外のprofileテーブルから１件情報を取得する。
        /// </summary>
        /// <param name="conn">接続情報</param>
        public static Profile selectByStudentIdAndNotProfileId(SQLiteConnection conn, string student_id, int notProfile_id = 0)
        {
            // Stays null when nothing matches. notProfile_id defaults to 0, which only excludes
            // rows whose profile_id is 0.
            Profile ret = null;

            using (SQLiteCommand command = conn.CreateCommand())
            {
                // The profile_id <> condition leaves out the caller's own row, so a non-null
                // result means another live row already uses this student_id. As in
                // selectByStudentId, the last matching row read is returned.
                command.CommandText = "SELECT * FROM trn_profile WHERE student_id = @student_id AND del_flg = 0 AND profile_id <> @notProfile_id";
                command.Parameters.Add(new SQLiteParameter("student_id", System.Data.DbType.String));
                command.Parameters.Add(new SQLiteParameter("notProfile_id", System.Data.DbType.Int32));
                command.Parameters["student_id"].Value = student_id;
                command.Parameters["notProfile_id"].Value = notProfile_id;
                command.Prepare();

                using (SQLiteDataReader reader = command.ExecuteReader())
                while (reader.Read())
                {
                    ret = new Profile();

                    ret.profile_id = Convert.ToInt32(reader["profile_id"]);
                    ret.s_profile_id = Convert.ToInt32(reader["s_profile_id"]);
                    ret.student_id = Convert.ToString(reader["student_id"]);
                    ret.student_nick_name = Convert.ToString(reader["student_nick_name"]);
                    ret.student_birthday_year = Convert.ToString(reader["student_birthday_year"]);
                    ret.student_birthday_month = Convert.ToString(reader["student_birthday_month"]);
                    ret.student_birthday_day = Convert.ToString(reader["student_birthday_day"]);
                    ret.student_sex = Convert.ToInt32(reader["student_sex"]);
                    ret.student_grade = Convert.ToInt32(reader["student_grade"]);
                    ret.student_class = Convert.ToString(reader["student_class"]);
                    ret.student_attendance_number = Convert.ToInt32(reader["student_attendance_number"]);
                    ret.add_date = Convert.ToString(reader["add_date"]);
                    ret.del_flg = Convert.ToInt32(reader["del_flg"]);
                    ret.demo_flg = Convert.ToInt32(reader["demo_flg"]);
                }
            }

            return ret;
        }

        /// <summary>
        /// Lists live profiles with the newest comp_date each has in trn_progress_detail. Empty
        /// strings mean "no filter", but a null filter argument makes the Equals calls below throw
        /// NullReferenceException.
        /// </summary>
        public static List<Profile> searchProfileMaxTestDate(SQLiteConnection conn, string tmpSearchId = "", string tmpGrade = "", string tmpSchoolClass = "", int sortkey = 0)
        {
            List<Profile> ret = new List<Profile>();

            // The LEFT JOIN keeps profiles that have no progress rows; their comp_date is NULL.
            // SQLite orders NULL before every value, so such profiles come first under key 9 and
            // last under key 0.
            string strSQL = @"select
	                                    *
                                    from
	                                    trn_profile as p
	                                    left join
	                                    (
		                                    select 
			                                    profile_id,
			                                    max(comp_date) as comp_date
		                                    from 
			                                    trn_progress_detail
		                                    group by profile_id
	                                    ) as pd on p.profile_id = pd.profile_id
                                    where
	                                    p.del_flg = 0 ";

            using (SQLiteCommand command = conn.CreateCommand())
            {
                // Each filter appends its own AND clause and registers its parameter on the same
                // command, so every clause added has its parameter. Example: tmpSearchId "12" and
                // tmpGrade "3" add both clauses, bound as %12% and 3, while tmpSchoolClass "" adds
                // nothing.
                if (!tmpSearchId.Equals(""))
                {
                    strSQL = strSQL + " AND student_id like @student_id";
                    command.Parameters.Add(new SQLiteParameter("student_id", System.Data.DbType.String));
                    // The term is wrapped in % on both sides, so it matches anywhere inside
                    // student_id. Any % or _ inside the term also act as LIKE wildcards.
                    command.Parameters["student_id"].Value = "%" + tmpSearchId + "%";
                }

                if (!tmpGrade.Equals(""))
                {
                    strSQL = strSQL + " AND student_grade = @student_grade ";
                    command.Parameters.Add(new SQLiteParameter("student_grade", System.Data.DbType.String));
                    command.Parameters["student_grade"].Value = tmpGrade; 
                }

                // Class must match exactly here, unlike the LIKE match in the filtered
                // selectWithLastTrainingDateTime.
                if (!tmpSchoolClass.Equals(""))
                {
                    strSQL = strSQL + " AND student_class = @student_class ";
                    command.Parameters.Add(new SQLiteParameter("student_class", System.Data.DbType.String));
                    command.Parameters["student_class"].Value = tmpSchoolClass;
                }

                // sortkey picks one ORDER BY clause. A value outside 0 to 9 adds none, which
                // leaves the row order to SQLite. Keys 7 and 8 sort by grade, then class, then
                // attendance number.
                if (sortkey == 0)
                {
                    // 受検日時 降順
                    strSQL = strSQL + " ORDER BY comp_date desc";
                } else if (sortkey == 1)
                {
                    // 児童ID 昇順
                    strSQL = strSQL + " ORDER BY student_id";
                } else if (sortkey == 2)
                {
                    // 児童ID 降順
                    strSQL = strSQL + " ORDER BY student_id desc";
                } else if (sortkey == 3)
                {
                    // ニックネーム 昇順
                    strSQL = strSQL + " ORDER BY student_nick_name";
                } else if (sortkey == 4)
                {
                    // ニックネーム 降順
                    strSQL = strSQL + " ORDER BY student_nick_name desc";
                } else if (sortkey == 5)
                {
                    // 性別 昇順
                    strSQL = strSQL + " ORDER BY student_sex";
                }
                else if (sortkey == 6)
                {
                    // 性別 降順
                    strSQL = strSQL + " ORDER BY student_sex desc";
                }
                else if (sortkey == 7)
                {
                    // 学年 昇順
                    strSQL = strSQL + " ORDER BY student_grade, student_class, student_attendance_number";
                }
                else if (sortkey == 8)
                {
                    // 学年 降順
                    strSQL = strSQL + " ORDER BY student_grade desc, student_class desc, student_attendance_number desc";
                }
                else if (sortkey == 9)
                {
                    // 受検日時 昇順
                    strSQL = strSQL + " ORDER BY comp_date"; 
                }

                // CommandText is assigned only after every clause is appended, because Prepare
                // compiles whatever text the command holds at that moment.
                command.CommandText = strSQL;
                command.Prepare();

                // Each row becomes one Profile appended in reader order, so the list keeps the
                // ORDER BY chosen above.
                using (SQLiteDataReader reader = command.ExecuteReader())
                while (reader.Read())
                {
                    Profile p = new Profile();

                    p.profile_id = Convert.ToInt32(reader["profile_id"]);
                    p.s_profile_id = Convert.ToInt32(reader["s_profile_id"]);
                    p.student_id = Convert.ToString(reader["student_id"]);
                    p.student_nick_name = Convert.ToString(reader["student_nick_name"]);
                    p.student_birthday_year = Convert.ToString(reader["student_birthday_year"]);
                    p.student_birthday_month = Convert.ToString(reader["student_birthday_month"]);
                    p.student_birthday_day = Convert.ToString(reader["student_birthday_day"]);
                    p.student_sex = Convert.ToInt32(reader["student_sex"]);
                    p.student_grade = Convert.ToInt32(reader["student_grade"]);
                    p.student_class = Convert.ToString(reader["student_class"]);
                    p.student_attendance_number = Convert.ToInt32(reader["student_attendance_number"]);
                    p.add_date = Convert.ToString(reader["add_date"]);
                    p.del_flg = Convert.ToInt32(reader["del_flg"]);
                    p.demo_flg = Convert.ToInt32(reader["demo_flg"]);
                    // comp_date comes from the joined subquery. A profile without progress rows
                    // gets an empty string here.
                    p.LastTrainingDateTime = Convert.ToString(reader["comp_date"]);
                    ret.Add(p); 
                }
            }
            return ret;
        }

        /// <summary>
        /// Lists live profiles with the same optional filters and sort keys as
        /// searchProfileMaxTestDate, but without a join, so LastTrainingDateTime stays null. Keys 0
        /// and 9 sort on add_date instead, and null filter arguments throw in the same way.
        /// </summary>
        public static List<Profile> searchProfile(SQLiteConnection conn, string tmpSearchId = "", string tmpGrade = "", string tmpSchoolClass = "", int sortkey = 0)
        {
            List<Profile> ret = new List<Profile>();

            // Each fragment ends with a space so the next AND or ORDER BY joins without running
            // words together.
            string strSQL = "SELECT * FROM trn_profile WHERE del_flg = '0' ";

            using (SQLiteCommand command = conn.CreateCommand())
            {
               
                if (!tmpSearchId.Equals(""))
                {
                    strSQL = strSQL + "AND student_id like @student_id ";
                    command.Parameters.Add(new SQLiteParameter("student_id", System.Data.DbType.String));
                    command.Parameters["student_id"].Value = "%" + tmpSearchId + "%";
                }

                if (!tmpGrade.Equals(""))
                {
                    strSQL = strSQL + "AND student_grade = @student_grade ";
                    command.Parameters.Add(new SQLiteParameter("student_grade", System.Data.DbType.String));
                    command.Parameters["student_grade"].Value = tmpGrade;
                }

                if (!tmpSchoolClass.Equals(""))
                {
                    strSQL = strSQL + "AND student_class = @student_class ";
                    command.Parameters.Add(new SQLiteParameter("student_class", System.Data.DbType.String));
                    command.Parameters["student_class"].Value = tmpSchoolClass;
                }

                // Same key table as searchProfileMaxTestDate except keys 0 and 9; sortkey outside
                // 0 to 9 again adds no ORDER BY.
                if (sortkey == 0)
                {
                    // 登録日時 降順
                    strSQL = strSQL + " ORDER BY add_date desc";
                } else if(sortkey==1)
                {
                    // 児童ID 昇順
                    strSQL = strSQL + " ORDER BY student_id";
                } else if (sortkey == 2)
                {
                    // 児童ID 降順
                    strSQL = strSQL + " ORDER BY student_id desc";
                }else if (sortkey == 3)
                {
                    // ニックネーム 昇順
                    strSQL = strSQL + " ORDER BY student_nick_name";
                } else if (sortkey == 4)
                {
                    // ニックネーム 降順
                    strSQL = strSQL + " ORDER BY student_nick_name desc";
                } else if (sortkey == 5)
                {
                    // 性別 昇順
                    strSQL = strSQL + " ORDER BY student_sex";
                }
                else if (sortkey == 6)
                {
                    // 性別 降順
                    strSQL = strSQL + " ORDER BY student_sex desc";
                }
                else if (sortkey == 7)
                {
                    // 学年 昇順
                    strSQL = strSQL + " ORDER BY student_grade, student_class, student_attendance_number";
                }
                else if (sortkey == 8)
                {
                    // 学年 降順
                    strSQL = strSQL + " ORDER BY student_grade desc, student_class desc, student_attendance_number desc";
                }
                else if (sortkey == 9)
                {
                    // 登録日時 昇順
                    strSQL = strSQL + " ORDER BY add_date";
                }


                // Assigned only after the last fragment is appended, for the same reason as in
                // searchProfileMaxTestDate.
                command.CommandText = strSQL;
                command.Prepare();

                using (SQLiteDataReader reader = command.ExecuteReader())
                while (reader.Read())
                {
                    Profile p = new Profile();

                    p.profile_id = Convert.ToInt32(reader["profile_id"]);
                    p.s_profile_id = Convert.ToInt32(reader["s_profile_id"]);
                    p.student_id = Convert.ToString(reader["student_id"]);
                    p.student_nick_name = Convert.ToString(reader["student_nick_name"]);
                    p.student_birthday_year = Convert.ToString(reader["student_birthday_year"]);
                    p.student_birthday_month = Convert.ToString(reader["student_birthday_month"]);
                    p.student_birthday_day = Convert.ToString(reader["student_birthday_day"]);
                    p.student_sex = Convert.ToInt32(reader["student_sex"]);
                    p.student_grade = Convert.ToInt32(reader["student_grade"]);
                    p.student_class = Convert.ToString(reader["student_class"]);
                    p.student_attendance_number = Convert.ToInt32(reader["student_attendance_number"]);
                    p.add_date = Convert.ToString(reader["add_date"]);
                    p.del_flg = Convert.ToInt32(reader["del_flg"]);
                    p.demo_flg = Convert.ToInt32(reader["demo_flg"]);

                    ret.Add(p);

                }
            }
            return ret;
        }

        /// <summary>
        /// profile_idの次の値を返します
        /// </summary>
        /// <param name="conn">接続情報</param>
        /// <returns></returns>
        public static int getNextProfileId(SQLiteConnection conn)
        {
            // Stays 0 when the table is empty, because max() then yields one NULL row that the
            // IsDBNull check skips, and the method returns 1.
            int ret = 0;

            using (SQLiteCommand command = conn.CreateCommand())
            {
                // The maximum spans every row, including those flagged deleted or demo, so flagged
                // rows still hold their numbers.
                command.CommandText = "SELECT max(profile_id) AS max FROM trn_profile";
                command.Prepare();

                using (SQLiteDataReader reader = command.ExecuteReader())
                while (reader.Read())
                {
                    if (!reader.IsDBNull(reader.GetOrdinal("max")))
                        ret = Convert.ToInt32(reader["max"]);
                }
            }

            // Example: a largest profile_id of 41 gives 42.
            return ret + 1;

        }

        /// <summary>
        /// プロフィールテーブル登録
        /// </summary>
        /// <param name="conn">接続情報</param>
        public void insert(SQLiteConnection conn)
        {
            // フィールド初期化
            int profile_id = this.s_profile_id;

            // profile_idが0のとき、保存するプロファイルIDを設定する。
            if (profile_id == 0)
            {
                // Reached only when s_profile_id is 0, and the next id then comes from
                // getNextProfileId. When s_profile_id is non-zero, the row is stored with
                // profile_id equal to s_profile_id, so 7 inserts (profile_id 7, s_profile_id 7).
                // The allocated id goes only into the row and is not written back to this object.
                profile_id = getNextProfileId(conn);
            }

            using (SQLiteCommand command = conn.CreateCommand())
            {
                // --- SQLite ---
                command.CommandText = @"insert into trn_profile 
                (
                    profile_id,  s_profile_id,  student_id, student_nick_name, student_birthday_year, student_birthday_month, student_birthday_day, student_sex, 
                    student_grade, student_class, student_attendance_number, add_date, del_flg, demo_flg
                ) 
                values 
                (
                   @profile_id,  @s_profile_id, @student_id, @student_nick_name, @student_birthday_year, @student_birthday_month, @student_birthday_day, @student_sex, 
                   @student_grade, @student_class, @student_attendance_number, @add_date, @del_flg, @demo_flg
                )";

                command.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("s_profile_id", System.Data.DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("student_id", System.Data.DbType.String));
                command.Parameters.Add(new SQLiteParameter("student_nick_name", System.Data.DbType.String));
                command.Parameters.Add(new SQLiteParameter("student_birthday_year", System.Data.DbType.String));
                command.Parameters.Add(new SQLiteParameter("student_birthday_month", System.Data.DbType.String));
                command.Parameters.Add(new SQLiteParameter("student_birthday_day", System.Data.DbType.String));
                command.Parameters.Add(new SQLiteParameter("student_sex", System.Data.DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("student_grade", System.Data.DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("student_class", System.Data.DbType.String));
                command.Parameters.Add(new SQLiteParameter("student_attendance_number", System.Data.DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("add_date", System.Data.DbType.String));
                command.Parameters.Add(new SQLiteParameter("del_flg", System.Data.DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("demo_flg", System.Data.DbType.Int32));

                // profile_id here is the local variable computed above, which hides the property
                // of the same name inside this method. Every other value comes from the object's
                // properties.
                command.Parameters["profile_id"].Value = profile_id;
                command.Parameters["s_profile_id"].Value = s_profile_id;
                command.Parameters["student_id"].Value = student_id;
                command.Parameters["student_nick_name"].Value = student_nick_name;
                command.Parameters["student_birthday_year"].Value = student_birthday_year;
                command.Parameters["student_birthday_month"].Value = student_birthday_month;
                command.Parameters["student_birthday_day"].Value = student_birthday_day;
                command.Parameters["student_sex"].Value = student_sex;
                command.Parameters["student_grade"].Value = student_grade;
                command.Parameters["student_class"].Value = student_class;
                command.Parameters["student_attendance_number"].Value = student_attendance_number;
                command.Parameters["add_date"].Value = add_date;
                command.Parameters["del_flg"].Value = del_flg;
                command.Parameters["demo_flg"].Value = demo_flg;

                command.Prepare();
                // Two separate statements run on the connection, the max query and this insert,
                // with nothing here tying them together.
                command.ExecuteNonQuery();
            }
        }

        public void update(SQLiteConnection conn)
        {
            // Overwrites every data column of the row matched by this object's two keys. Neither
            // key can change here, and when no row matches, nothing is written and no error is
            // raised.
            using (SQLiteCommand command = conn.CreateCommand())
            {
                command.CommandText = @"UPDATE trn_profile 
                SET 
                    student_id = @student_id, student_nick_name = @student_nick_name, student_birthday_year = @student_birthday_year, 
                    student_birthday_month = @student_birthday_month, student_birthday_day = @student_birthday_day, student_sex = @student_sex, 
                    student_grade = @student_grade, student_class = @student_class, student_attendance_number = @student_attendance_number, add_date = @add_date, 
                    del_flg = @del_flg, demo_flg = @demo_flg
                WHERE 
                    profile_id = @profile_id AND s_profile_id = @s_profile_id";

                command.Parameters.Add(new SQLiteParameter("student_id", System.Data.DbType.String));
                command.Parameters.Add(new SQLiteParameter("student_nick_name", System.Data.DbType.String));
                command.Parameters.Add(new SQLiteParameter("student_birthday_year", System.Data.DbType.String));
                command.Parameters.Add(new SQLiteParameter("student_birthday_month", System.Data.DbType.String));
                command.Parameters.Add(new SQLiteParameter("student_birthday_day", System.Data.DbType.String));
                command.Parameters.Add(new SQLiteParameter("student_sex", System.Data.DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("student_grade", System.Data.DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("student_class", System.Data.DbType.String));
                command.Parameters.Add(new SQLiteParameter("student_attendance_number", System.Data.DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("add_date", System.Data.DbType.String));
                command.Parameters.Add(new SQLiteParameter("del_flg", System.Data.DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("demo_flg", System.Data.DbType.Int32));

                command.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("s_profile_id", System.Data.DbType.Int32));

                command.Parameters["student_id"].Value = student_id;
                command.Parameters["student_nick_name"].Value = student_nick_name;
                command.Parameters["student_birthday_year"].Value = student_birthday_year;
                command.Parameters["student_birthday_month"].Value = student_birthday_month;
                command.Parameters["student_birthday_day"].Value = student_birthday_day;
                command.Parameters["student_sex"].Value = student_sex;
                command.Parameters["student_grade"].Value = student_grade;
                command.Parameters["student_class"].Value = student_class;
                command.Parameters["student_attendance_number"].Value = student_attendance_number;
                command.Parameters["add_date"].Value = add_date;
                command.Parameters["del_flg"].Value = del_flg;
                command.Parameters["demo_flg"].Value = demo_flg;

                command.Parameters["profile_id"].Value = profile_id;
                command.Parameters["s_profile_id"].Value = s_profile_id;
             
                command.Prepare();
                command.ExecuteNonQuery();
            }
        }

        public static void delete(SQLiteConnection conn, int profile_id, int s_profile_id)
        {
            using (SQLiteCommand command = conn.CreateCommand())
            {
                // Removes the row itself, unlike the del_flg flag the searches filter on. The
                // arguments come in the order profile_id then s_profile_id, the reverse of
                // selectByKey.
                command.CommandText = "DELETE FROM trn_profile WHERE profile_id = @profile_id AND s_profile_id = @s_profile_id";

                command.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("s_profile_id", System.Data.DbType.Int32));
                command.Parameters["profile_id"].Value = profile_id;
                command.Parameters["s_profile_id"].Value = s_profile_id;
                command.Prepare();
                command.ExecuteNonQuery();
            }
        }



        public static void changeProfileId(SQLiteConnection conn, int profile_id, int new_profile_id)
        {
            // Renumbers profile_id only on rows whose s_profile_id is still 0; a row that already
            // has a non-zero s_profile_id is left unchanged.
            using (SQLiteCommand command = conn.CreateCommand())
            {
                // --- SQLite ---
                command.CommandText = @"UPDATE trn_profile 
                SET 
                    profile_id = @new_profile_id
                WHERE 
                    profile_id = @profile_id AND s_profile_id = 0";

                command.Parameters.Add(new SQLiteParameter("new_profile_id", System.Data.DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));

                command.Parameters["new_profile_id"].Value = new_profile_id;
                command.Parameters["profile_id"].Value = profile_id;

                command.Prepare();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 各カラムの値をリストにして返却
        /// </summary>
        /// <param name="isOutput">デバッグ出力するかどうか</param>
        /// <returns></returns>
        public List<string> toList(bool isOutput = false)
        {
            // Builds ten display strings in the same order as the labels in outputData:
            // profile_id, student id, nickname, the three birthday parts, the sex label, grade,
            // class and attendance number. s_profile_id is not included.
            List<string> ret = new List<string>();

            ret.Add(profile_id.ToString());
            ret.Add(student_id.ToString());
            ret.Add(student_nick_name.ToString());
            ret.Add(student_birthday_year.ToString());
            ret.Add(student_birthday_month.ToString());
            ret.Add(student_birthday_day.ToString());

            // Only CodeConstants.CODE_SEX_MALE gives the male label; every other value, including
            // the default -1, gives the female label.
            if(student_sex == CodeConstants.CODE_SEX_MALE)
            {
                ret.Add("男");
            } else
            {
                ret.Add("女");
            }

            ret.Add(student_grade.ToString());
            ret.Add(student_class.ToString());
            ret.Add(student_attendance_number.ToString());

            // outputData is marked Conditional("DEBUG"), so builds without DEBUG drop this call
            // and isOutput then has no effect.
            if (isOutput) outputData(ret);

            return ret;

        }

        /// <summary>
        /// Prints each value after the label at the same index. It indexes infoMes by list
        /// position, so it depends on the list holding at most ten entries, which toList meets by
        /// always producing exactly ten.
        /// </summary>
        [Conditional("DEBUG")]
        private static void outputData(List<string> list)
        {
            string[] infoMes = { "プロフィールID", "児童ID", "児童名", "生年月日・年", "生年月日・月", "生年月日・日", "性別", "学年", "組", "出席番号" };

            for (int i = 0; i < list.Count; i++)
                Console.WriteLine( infoMes[i]+ ":" + list[i]);
        }

        /// <summary>
        /// プロフィール取得
        /// </summary>
        /// <param name="conn">接続情報</param>
        /// <param name="profile_id">プロフィールID</param>
        /// <returns></returns>
        public static List<Profile> selectByProfileId(SQLiteConnection conn, int profile_id)
        {

            // Returns all rows with this profile_id whatever their s_profile_id or del_flg. The
            // query does not restrict s_profile_id, so more than one row can come back.
            List<Profile> ret = new List<Profile>();

            using (SQLiteCommand command = conn.CreateCommand())
            {
                command.CommandText = "SELECT * FROM trn_profile WHERE profile_id = @profile_id";

                command.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
                command.Parameters["profile_id"].Value = profile_id;
                command.Prepare();

                using (SQLiteDataReader reader = command.ExecuteReader())
                while (reader.Read())
                {
                    ret.Add(setDto(reader));
                }
            }

            return ret;
        }

        public static List<Profile> selectBySProfileId(SQLiteConnection conn, int s_profile_id)
        {

            // All rows with this s_profile_id, deleted ones included. Passing 0 returns every row
            // whose s_profile_id is still 0.
            List<Profile> ret = new List<Profile>();

            using (SQLiteCommand command = conn.CreateCommand())
            {
                command.CommandText = "SELECT * FROM trn_profile WHERE s_profile_id = @s_profile_id";

                command.Parameters.Add(new SQLiteParameter("s_profile_id", System.Data.DbType.Int32));
                command.Parameters["s_profile_id"].Value = s_profile_id;
                command.Prepare();

                using (SQLiteDataReader reader = command.ExecuteReader())
                while (reader.Read())
                {
                    ret.Add(setDto(reader));
                }
            }

            return ret;
        }


        /// <summary>
        /// 最終トレーニング日時付きで全て取得
        /// </summary>
        /// <returns></returns>
        public static List<Profile> selectWithLastTrainingDateTime(SQLiteConnection conn)
        {
            // Lists live profiles, newest training first. The date is the largest add_date per
            // profile_id across six training result tables combined with UNION ALL.
            List<Profile> ret = new List<Profile>();

            using (SQLiteCommand command = conn.CreateCommand())
            {
                // The LEFT JOIN keeps profiles with no training results. Their max_date is NULL,
                // so they sort after every dated profile under desc and come back with an empty
                // LastTrainingDateTime.
                command.CommandText = @"
                        SELECT
	                        trn_profile.*,
	                        training.max_date
                        FROM 
	                        trn_profile
	                        LEFT JOIN 
	                        (
		                        SELECT 
			                        tmp.profile_id, max(tmp.add_date) AS max_date
		                        FROM (
			                        SELECT profile_id, add_date FROM trn_training_mikurabe_result 
			                        union all SELECT profile_id, add_date FROM trn_training_poipoi_result
			                        union all SELECT profile_id, add_date FROM trn_training_katachi_result
			                        union all SELECT profile_id, add_date FROM trn_training_masucopy_result
			                        union all SELECT profile_id, add_date FROM trn_training_iraira_result
			                        union all SELECT profile_id, add_date FROM trn_training_pencil_result
		                        ) AS tmp
		                        GROUP BY profile_id
	                        ) AS training ON (trn_profile.profile_id = training.profile_id)
                        WHERE 
	                        trn_profile.del_flg = 0 ORDER BY max_date desc";


                using (SQLiteDataReader reader = command.ExecuteReader())
                while (reader.Read())
                {
                    // setDto fills the profile columns, then max_date from the join is added on
                    // top.
                    Profile p = setDto(reader);
                    p.LastTrainingDateTime = Convert.ToString(reader["max_date"]);
                    ret.Add(p);
                }
            }

            return ret;
        }

        /// <summary>
        /// 最終トレーニング日時付きで全て取得
        /// 部分一致検索
        /// </summary>
        /// <returns></returns>
        public static List<Profile> selectWithLastTrainingDateTime(SQLiteConnection conn, string searchId, string searchGrade = "", string searchSchoolClass = "", int sortkey = 0)
        {
            // Same join as the overload without filters, plus optional filters and the sortkey
            // table the other searches use; keys 0 and 9 sort on max_date.
            List<Profile> ret = new List<Profile>();

            using (SQLiteCommand command = conn.CreateCommand())
            {
                string strSQL = @"
                        SELECT
	                        trn_profile.*,
	                        training.max_date
                        FROM 
	                        trn_profile
	                        LEFT JOIN 
	                        (
		                        SELECT 
			                        tmp.profile_id, max(tmp.add_date) AS max_date
		                        FROM (
			                        SELECT profile_id, add_date FROM trn_training_mikurabe_result 
			                        union all SELECT profile_id, add_date FROM trn_training_poipoi_result
			                        union all SELECT profile_id, add_date FROM trn_training_katachi_result
			                        union all SELECT profile_id, add_date FROM trn_training_masucopy_result
			                        union all SELECT profile_id, add_date FROM trn_training_iraira_result
			                        union all SELECT profile_id, add_date FROM trn_training_pencil_result
		                        ) AS tmp
		                        GROUP BY profile_id
	                        ) AS training ON (trn_profile.profile_id = training.profile_id)
                        WHERE 
	                        trn_profile.del_flg = 0 ";

                // searchId is matched as a substring of either student_id or student_nick_name,
                // and a null or empty value skips it. searchGrade and searchSchoolClass must be
                // non-null, because Equals is called on them.
                if (!String.IsNullOrEmpty(searchId))
                {
                    strSQL = strSQL + " AND (trn_profile.student_id like @student_id OR trn_profile.student_nick_name like @student_nick_name)";
                    command.Parameters.Add(new SQLiteParameter("student_id", System.Data.DbType.String));
                    command.Parameters.Add(new SQLiteParameter("student_nick_name", System.Data.DbType.String));
                    command.Parameters["student_id"].Value = "%" + searchId + "%";
                    command.Parameters["student_nick_name"].Value = "%" + searchId + "%";
                }

                // Grade must match exactly; it is bound as a string like in the other searches.
                if (!searchGrade.Equals(""))
                {
                    strSQL = strSQL + " AND student_grade = @student_grade ";
                    command.Parameters.Add(new SQLiteParameter("student_grade", System.Data.DbType.String));
                    command.Parameters["student_grade"].Value = searchGrade;
                }

                if (!searchSchoolClass.Equals(""))
                {
                    // Class is a substring match here, while searchProfile and
                    // searchProfileMaxTestDate require an exact class.
                    strSQL = strSQL + " AND student_class like @student_class ";
                    command.Parameters.Add(new SQLiteParameter("student_class", System.Data.DbType.String));
                    command.Parameters["student_class"].Value = "%" + searchSchoolClass + "%";
                }

                if (sortkey == 0)
                {
                    // 最終トレーニング日時 降順
                    strSQL = strSQL + " ORDER BY max_date desc";
                }
                else if (sortkey == 1)
                {
                    // 児童ID 昇順
                    strSQL = strSQL + " ORDER BY student_id";
                }
                else if (sortkey == 2)
                {
                    // 児童ID 降順
                    strSQL = strSQL + " ORDER BY student_id desc";
                }
                else if (sortkey == 3)
                {
                    // ニックネーム 昇順
                    strSQL = strSQL + " ORDER BY student_nick_name";
                }
                else if (sortkey == 4)
                {
                    // ニックネーム 降順
                    strSQL = strSQL + " ORDER BY student_nick_name desc";
                }
                else if (sortkey == 5)
                {
                    // 性別 昇順
                    strSQL = strSQL + " ORDER BY student_sex";
                }
                else if (sortkey == 6)
                {
                    // 性別 降順
                    strSQL = strSQL + " ORDER BY student_sex desc";
                }
                else if (sortkey == 7)
                {
                    // 学年 昇順
                    strSQL = strSQL + " ORDER BY student_grade, student_class, student_attendance_number";
                }
                else if (sortkey == 8)
                {
                    // 学年 降順
                    strSQL = strSQL + " ORDER BY student_grade desc, student_class desc, student_attendance_number desc";
                }
                else if (sortkey == 9)
                {
                    // 最終トレーニング日時 昇順
                    strSQL = strSQL + " ORDER BY max_date";
                }


                // Assigned only after every filter and the ORDER BY clause are in place, so
                // Prepare sees the whole statement.
                command.CommandText = strSQL;
                command.Prepare();
                using (SQLiteDataReader reader = command.ExecuteReader())
                while (reader.Read())
                {
                    Profile p = setDto(reader);
                    p.LastTrainingDateTime = Convert.ToString(reader["max_date"]);
                    ret.Add(p);
                }
            }

            return ret;
        }

        // プロフィールテーブル取得
        public static List<Profile> selectListByStudentId(SQLiteConnection conn, string student_id)
        {

            // Returns every live row with this student_id, unlike selectByStudentId, which keeps
            // only the last one read. An empty list means none.
            List<Profile> ret = new List<Profile>();

            using (SQLiteCommand command = conn.CreateCommand())
            {
                command.CommandText = "SELECT * FROM trn_profile WHERE student_id = @student_id AND del_flg = 0";

                command.Parameters.Add(new SQLiteParameter("student_id", System.Data.DbType.String));
                command.Parameters["student_id"].Value = student_id;
                command.Prepare();

                using (SQLiteDataReader reader = command.ExecuteReader())
                while (reader.Read())
                {
                    ret.Add(setDto(reader));
                }
            }

            return ret;
        }

        public void insertSync(SQLiteConnection conn)
        {
            // Inserts the row with both keys taken as they are from this object. Unlike insert,
            // there is no id allocation, and profile_id is not forced to equal s_profile_id.
            using (SQLiteCommand command = conn.CreateCommand())
            {
                command.CommandText = @"INSERT INTO trn_profile 
                    (  s_profile_id,  profile_id,  student_id,  student_nick_name, student_birthday_year, student_birthday_month, student_birthday_day, student_sex, student_grade, student_class, student_attendance_number,  add_date,  del_flg,  demo_flg) values 
                    ( @s_profile_id, @profile_id, @student_id, @student_nick_name, @student_birthday_year, @student_birthday_month, @student_birthday_day, @student_sex, @student_grade, @student_class, @student_attendance_number,  @add_date, @del_flg, @demo_flg)";

                command.Parameters.Add(new SQLiteParameter("s_profile_id", System.Data.DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("student_id", System.Data.DbType.String));
                command.Parameters.Add(new SQLiteParameter("student_nick_name", System.Data.DbType.String));
                command.Parameters.Add(new SQLiteParameter("student_birthday_year", System.Data.DbType.String));
                command.Parameters.Add(new SQLiteParameter("student_birthday_month", System.Data.DbType.String));
                command.Parameters.Add(new SQLiteParameter("student_birthday_day", System.Data.DbType.String));
                command.Parameters.Add(new SQLiteParameter("student_sex", System.Data.DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("student_grade", System.Data.DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("student_class", System.Data.DbType.String));
                command.Parameters.Add(new SQLiteParameter("student_attendance_number", System.Data.DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("add_date", System.Data.DbType.String));
                command.Parameters.Add(new SQLiteParameter("del_flg", System.Data.DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("demo_flg", System.Data.DbType.Int32));

                command.Parameters["s_profile_id"].Value = s_profile_id;
                command.Parameters["profile_id"].Value = profile_id;
                command.Parameters["student_id"].Value = student_id;
                command.Parameters["student_nick_name"].Value = student_nick_name;
                command.Parameters["student_birthday_year"].Value = student_birthday_year;
                command.Parameters["student_birthday_month"].Value = student_birthday_month;
                command.Parameters["student_birthday_day"].Value = student_birthday_day; 
                command.Parameters["student_sex"].Value = student_sex;
                command.Parameters["student_grade"].Value = student_grade;
                command.Parameters["student_class"].Value = student_class;
                command.Parameters["student_attendance_number"].Value = student_attendance_number; 
                command.Parameters["add_date"].Value = add_date;
                command.Parameters["del_flg"].Value = del_flg;
                command.Parameters["demo_flg"].Value = demo_flg;

                command.Prepare();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Writes only student_id, nickname, add_date, del_flg and demo_flg from prof onto the row
        /// picked by the two key arguments. Birthday, sex, grade, class and attendance number keep
        /// their stored values, and prof's own keys are ignored.
        /// </summary>
        public static void update(SQLiteConnection conn, int s_profile_id, int profile_id, Profile prof)
        {
            using (SQLiteCommand command = conn.CreateCommand())
            {
                command.CommandText = @"
                        UPDATE 
                            trn_profile 
                        SET 
                            student_id = @student_id, student_nick_name = @student_nick_name, add_date = @add_date,  del_flg = @del_flg,  demo_flg = @demo_flg  
                        WHERE 
                            s_profile_id = @s_profile_id AND profile_id = @profile_id";

                command.Parameters.Add(new SQLiteParameter("s_profile_id", System.Data.DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("student_id", System.Data.DbType.String));
                command.Parameters.Add(new SQLiteParameter("student_nick_name", System.Data.DbType.String));
                command.Parameters.Add(new SQLiteParameter("add_date", System.Data.DbType.String));
                command.Parameters.Add(new SQLiteParameter("del_flg", System.Data.DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("demo_flg", System.Data.DbType.Int32));

                command.Parameters["s_profile_id"].Value = s_profile_id;
                command.Parameters["profile_id"].Value = profile_id;
                command.Parameters["student_id"].Value = prof.student_id;
                command.Parameters["student_nick_name"].Value = prof.student_nick_name; 
                command.Parameters["add_date"].Value = prof.add_date; 
                command.Parameters["del_flg"].Value = prof.del_flg; 
                command.Parameters["demo_flg"].Value = prof.demo_flg;

                command.Prepare();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Writes every data column from prof onto the row given by the key arguments; this is the
        /// all-column counterpart of the static update. prof's own keys are ignored here too.
        /// </summary>
        public static void updateSync(SQLiteConnection conn, int s_profile_id, int profile_id, Profile prof)
        {
            using (SQLiteCommand command = conn.CreateCommand())
            {
                command.CommandText = @"
                        UPDATE 
                            trn_profile 
                        SET 
                            student_id = @student_id, student_nick_name = @student_nick_name, student_birthday_year = @student_birthday_year, student_birthday_month = @student_birthday_month, student_birthday_day = @student_birthday_day, student_sex = @student_sex, student_grade = @student_grade, student_class = @student_class, student_attendance_number = @student_attendance_number, add_date = @add_date,  del_flg = @del_flg,  demo_flg = @demo_flg  
                        WHERE 
                            s_profile_id = @s_profile_id AND profile_id = @profile_id";

                command.Parameters.Add(new SQLiteParameter("s_profile_id", System.Data.DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("student_id", System.Data.DbType.String));
                command.Parameters.Add(new SQLiteParameter("student_nick_name", System.Data.DbType.String));
                command.Parameters.Add(new SQLiteParameter("student_birthday_year", System.Data.DbType.String));
                command.Parameters.Add(new SQLiteParameter("student_birthday_month", System.Data.DbType.String));
                command.Parameters.Add(new SQLiteParameter("student_birthday_day", System.Data.DbType.String));
                command.Parameters.Add(new SQLiteParameter("student_sex", System.Data.DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("student_grade", System.Data.DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("student_class", System.Data.DbType.String));
                command.Parameters.Add(new SQLiteParameter("student_attendance_number", System.Data.DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("add_date", System.Data.DbType.String));
                command.Parameters.Add(new SQLiteParameter("del_flg", System.Data.DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("demo_flg", System.Data.DbType.Int32));

                command.Parameters["s_profile_id"].Value = s_profile_id;
                command.Parameters["profile_id"].Value = profile_id;

                command.Parameters["student_id"].Value = prof.student_id;
                command.Parameters["student_nick_name"].Value = prof.student_nick_name;
                command.Parameters["student_birthday_year"].Value = prof.student_birthday_year;
                command.Parameters["student_birthday_month"].Value = prof.student_birthday_month;
                command.Parameters["student_birthday_day"].Value = prof.student_birthday_day;
                command.Parameters["student_sex"].Value = prof.student_sex;
                command.Parameters["student_grade"].Value = prof.student_grade; ;
                command.Parameters["student_class"].Value = prof.student_class;
                command.Parameters["student_attendance_number"].Value = prof.student_attendance_number;

                command.Parameters["add_date"].Value = prof.add_date; 
                command.Parameters["del_flg"].Value = prof.del_flg; 
                command.Parameters["demo_flg"].Value = prof.demo_flg;

                command.Prepare();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Every row in the table, including deleted and demo rows, with no ORDER BY.
        /// </summary>
        public static List<Profile> select(SQLiteConnection conn)
        {

            List<Profile> ret = new List<Profile>();

            using (SQLiteCommand command = conn.CreateCommand())
            {
                command.CommandText = "SELECT * FROM trn_profile";
                command.Prepare();

                using (SQLiteDataReader reader = command.ExecuteReader())
                while (reader.Read())
                {
                    ret.Add(setDto(reader));
                }
            }

            return ret;
        }

        public static List<Profile> selectNotDemo(SQLiteConnection conn)
        {
            // Rows with demo_flg 0, including those flagged deleted.
            List<Profile> ret = new List<Profile>();

            using (SQLiteCommand command = conn.CreateCommand())
            {
                command.CommandText = "SELECT * FROM trn_profile WHERE demo_flg = 0";
                command.Prepare();

                using (SQLiteDataReader reader = command.ExecuteReader())
                while (reader.Read())
                {
                    ret.Add(setDto(reader));
                }
            }

            return ret;
        }

        public static List<Profile> selectNotSync(SQLiteConnection conn)
        {
            // Non-demo rows whose s_profile_id is still 0, including deleted ones. These are the
            // rows changeSProfileId and changeProfileId can still act on.
            List<Profile> ret = new List<Profile>();

            using (SQLiteCommand command = conn.CreateCommand())
            {
                command.CommandText = "SELECT * FROM trn_profile WHERE demo_flg = 0 AND s_profile_id = 0";
                command.Prepare();

                using (SQLiteDataReader reader = command.ExecuteReader())
                while (reader.Read())
                {
                    ret.Add(setDto(reader));
                }
            }

            return ret;
        }

        public static void changeSProfileId(SQLiteConnection conn, int profile_id, int new_s_profile_id)
        {
            using (SQLiteCommand command = conn.CreateCommand())
            {
                // Sets both profile_id and s_profile_id to new_s_profile_id, so the row ends with
                // equal keys, matching what insert stores for a non-zero s_profile_id. Example:
                // row (profile_id 42, s_profile_id 0) with new value 7 becomes (7, 7). Rows whose
                // s_profile_id is already non-zero are left unchanged.
                command.CommandText = @"UPDATE trn_profile 
                    SET 
                        profile_id = @new_profile_id,
                        s_profile_id = @new_s_profile_id
                    WHERE 
                        profile_id = @profile_id AND s_profile_id = 0";

                command.Parameters.Add(new SQLiteParameter("new_profile_id", System.Data.DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("new_s_profile_id", System.Data.DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));

                // The same argument feeds both new-value parameters, which is what makes the two
                // keys equal afterwards.
                command.Parameters["new_profile_id"].Value = new_s_profile_id;
                command.Parameters["new_s_profile_id"].Value = new_s_profile_id;
                command.Parameters["profile_id"].Value = profile_id;

                command.Prepare();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// student_idが重複する他のs_profile_idのprofileを１件取得する。
        /// </summary>
        /// <param name="conn">接続情報</param>
        public static Profile checkDuplicateStudentId(SQLiteConnection conn, string student_id , int s_profile_id)
        {
            // Stays null when no live row under a different s_profile_id holds this student_id.
            Profile ret = null;

            using (SQLiteCommand command = conn.CreateCommand())
            {
                // Only rows under a different s_profile_id count. When s_profile_id is non-zero,
                // rows whose s_profile_id is still 0 also count. With several matches, the last
                // row read is returned.
                command.CommandText = "SELECT * FROM trn_profile WHERE student_id = @student_id AND del_flg = 0 AND s_profile_id <> @s_profile_id";
                command.Parameters.Add(new SQLiteParameter("student_id", System.Data.DbType.String));
                command.Parameters.Add(new SQLiteParameter("s_profile_id", System.Data.DbType.Int32));
                command.Parameters["student_id"].Value = student_id;
                command.Parameters["s_profile_id"].Value = s_profile_id;

                command.Prepare();

                using (SQLiteDataReader reader = command.ExecuteReader())
                while (reader.Read())
                {
                    ret = new Profile();

                    ret.profile_id = Convert.ToInt32(reader["profile_id"]);
                    ret.s_profile_id = Convert.ToInt32(reader["s_profile_id"]);
                    ret.student_id = Convert.ToString(reader["student_id"]);
                    ret.student_nick_name = Convert.ToString(reader["student_nick_name"]);
                    ret.student_birthday_year = Convert.ToString(reader["student_birthday_year"]);
                    ret.student_birthday_month = Convert.ToString(reader["student_birthday_month"]);
                    ret.student_birthday_day = Convert.ToString(reader["student_birthday_day"]);
                    ret.student_sex = Convert.ToInt32(reader["student_sex"]);
                    ret.student_grade = Convert.ToInt32(reader["student_grade"]);
                    ret.student_class = Convert.ToString(reader["student_class"]);
                    ret.student_attendance_number = Convert.ToInt32(reader["student_attendance_number"]);
                    ret.add_date = Convert.ToString(reader["add_date"]);
                    ret.del_flg = Convert.ToInt32(reader["del_flg"]);
                    ret.demo_flg = Convert.ToInt32(reader["demo_flg"]);
                }
            }

            return ret;
        }

    }
}
