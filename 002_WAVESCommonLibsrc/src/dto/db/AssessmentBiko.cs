/*
 * Reads and writes rows of the SQLite table trn_biko, one text note (biko) per profile_id,
 * assessment_count and type, and mirrors a row as a data-contract object for JSON or DataContract
 * serialization. Static select overloads build new objects from query results, with one variant
 * joining trn_profile to fill s_profile_id. Instance methods insert, update or delete the row
 * named by the object's own field values. Static helpers compare two loaded lists for changes and
 * rewrite the assessment count or the profile id across many rows in place.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

using System.Linq;
using System.Runtime.Serialization;

namespace WAVESCommonLib.src.dto.db
{
    /// <summary>
    /// One instance holds one trn_biko row; profile_id, assessment_count and type together identify
    /// the row in update, delete and deleteInsert, while biko and add_date are the payload.
    /// </summary>
    [DataContract]
    public class AssessmentBiko:BaseDto
    {
        [DataMember(Name = "s_profile_id")]
        public int s_profile_id { get; set; } = 0;

        [DataMember(Name = "profile_id")]
        public int profile_id { get; set; } = 0;

        /// <summary>
        /// A public field rather than a property, but it still carries DataMember, so it is
        /// serialized under the same name as the properties.
        /// </summary>
        [DataMember(Name = "assessment_count")]
        public int assessment_count = 0;
        [DataMember(Name = "type")]
        public string type { get; set; } = "";

        [DataMember(Name = "biko")]
        public string biko { get; set; } = "";

        [DataMember(Name = "add_date")]
        public string add_date { get; set; } = "";

        /// <summary>
        /// Joins trn_profile to read s_profile_id. Because this is a left join, a biko row with no
        /// matching profile gives DBNull in s_profile_id, which is read as 0.
        /// </summary>
        public static List<AssessmentBiko> selectWithProfile(SQLiteConnection conn) {
            List<AssessmentBiko> assessmentBiko = new List<AssessmentBiko>();
            using (SQLiteCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = "SELECT * FROM trn_biko left join trn_profile on trn_biko.profile_id = trn_profile.profile_id";
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                while (reader.Read())
                {

                    AssessmentBiko bk = new AssessmentBiko();
                    bk.s_profile_id = reader["s_profile_id"] is DBNull ? 0 : Convert.ToInt32(reader["s_profile_id"]);
                    // Unlike s_profile_id, this read has no DBNull check, so a NULL profile_id in
                    // a trn_biko row would make Convert.ToInt32 throw.
                    bk.profile_id = Convert.ToInt32(reader["profile_id"]);
                    bk.assessment_count = Convert.ToInt32(reader["assessment_count"]);
                    bk.type = Convert.ToString(reader["type"]);
                    bk.biko = Convert.ToString(reader["biko"]);
                    bk.add_date = Convert.ToString(reader["add_date"]);

                    assessmentBiko.Add(bk);
                }
            }
            return assessmentBiko;
        }
        /// <summary>
        /// Returns every trn_biko row in query order, or an empty list for an empty table;
        /// s_profile_id is not read and stays at its default of 0 in each result.
        /// </summary>
        public static List<AssessmentBiko> select(SQLiteConnection conn)
        {
            List<AssessmentBiko> assessmentBiko = new List<AssessmentBiko>();
            using (SQLiteCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = "SELECT * FROM trn_biko";
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                while (reader.Read())
                {

                    AssessmentBiko bk = new AssessmentBiko();
                    bk.profile_id = Convert.ToInt32(reader["profile_id"]);
                    bk.assessment_count = Convert.ToInt32(reader["assessment_count"]);
                    bk.type = Convert.ToString(reader["type"]);
                    bk.biko = Convert.ToString(reader["biko"]);
                    bk.add_date = Convert.ToString(reader["add_date"]);

                    assessmentBiko.Add(bk);
                }
            }
            return assessmentBiko;
        }

        /// <summary>
        /// Returns all rows for one profile, across all assessment counts and types, or an empty
        /// list if it has none; s_profile_id stays 0.
        /// </summary>
        public static List<AssessmentBiko> select(SQLiteConnection conn, int profile_id)
        {
            List<AssessmentBiko> assessmentBiko = new List<AssessmentBiko>();
            using (SQLiteCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = "SELECT * FROM trn_biko WHERE profile_id = @profile_id";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                cmd.Parameters["profile_id"].Value = profile_id;

                // Prepare
                cmd.Prepare();

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                while (reader.Read())
                {

                    AssessmentBiko bk = new AssessmentBiko();
                    bk.profile_id = Convert.ToInt32(reader["profile_id"]);
                    bk.assessment_count = Convert.ToInt32(reader["assessment_count"]);
                    bk.type = Convert.ToString(reader["type"]);
                    bk.biko = Convert.ToString(reader["biko"]);
                    bk.add_date = Convert.ToString(reader["add_date"]);

                    assessmentBiko.Add(bk);
                }
            }
            return assessmentBiko;
        }

        /// <summary>
        /// Narrows to one profile and one assessment count, so the list holds one entry per type
        /// stored for that pair.
        /// </summary>
        public static List<AssessmentBiko> select(SQLiteConnection conn, int profile_id, int assessment_count)
        {
            List<AssessmentBiko> assessmentBiko = new List<AssessmentBiko>();
            using (SQLiteCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText =
                    "SELECT * FROM trn_biko WHERE profile_id = @profile_id AND assessment_count = @assessment_count";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("assessment_count", DbType.Int32));
                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["assessment_count"].Value = assessment_count;

                // Prepare
                cmd.Prepare();

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                while (reader.Read())
                {

                    AssessmentBiko bk = new AssessmentBiko();
                    bk.profile_id = Convert.ToInt32(reader["profile_id"]);
                    bk.assessment_count = Convert.ToInt32(reader["assessment_count"]);
                    bk.type = Convert.ToString(reader["type"]);
                    bk.biko = Convert.ToString(reader["biko"]);
                    bk.add_date = Convert.ToString(reader["add_date"]);

                    assessmentBiko.Add(bk);
                }
            }
            return assessmentBiko;
        }

        /// <summary>
        /// Returns one object rather than a list and never null: with no matching row the result is
        /// a fresh instance with profile_id 0, assessment_count 0 and empty strings, so callers
        /// cannot tell "missing" from a zero-keyed row except by these defaults.
        /// </summary>
        public static AssessmentBiko select(SQLiteConnection conn, int profile_id, int assessment_count, string assessment_type)
        {
            AssessmentBiko assessmentBiko = new AssessmentBiko();
            using (SQLiteCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText =
                    "SELECT * FROM trn_biko WHERE profile_id = @profile_id AND assessment_count = @assessment_count AND type = @assessment_type";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("assessment_count", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("assessment_type", DbType.String));
                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["assessment_count"].Value = assessment_count;
                cmd.Parameters["assessment_type"].Value = assessment_type;

                // Prepare
                cmd.Prepare();

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                while (reader.Read())
                {

                    // Each pass overwrites the same object, so if several rows share the key the
                    // values from the last row read win.
                    assessmentBiko.profile_id = Convert.ToInt32(reader["profile_id"]);
                    assessmentBiko.assessment_count = Convert.ToInt32(reader["assessment_count"]);
                    // Type is copied from the argument instead of the reader; it is only set when
                    // at least one row matched, otherwise it stays empty.
                    assessmentBiko.type = assessment_type;
                    assessmentBiko.biko = Convert.ToString(reader["biko"]);
                    assessmentBiko.add_date = Convert.ToString(reader["add_date"]);
                }
            }
            return assessmentBiko;
        }

        /// <summary>
        /// Writes the object's current profile_id, assessment_count, type, biko and add_date as a
        /// new row; s_profile_id is not stored in trn_biko.
        /// </summary>
        public void insert(SQLiteConnection conn)
        {
            using (SQLiteCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText =
                @"insert into trn_biko 
                (
                    profile_id,  assessment_count, type, biko, add_date 
                ) 
                values 
                (
                   @profile_id,  @assessment_count, @type, @biko, @add_date
                )";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("assessment_count", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("type", DbType.String));
                cmd.Parameters.Add(new SQLiteParameter("biko", DbType.String));
                cmd.Parameters.Add(new SQLiteParameter("add_date", DbType.String));

                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["assessment_count"].Value = assessment_count;
                cmd.Parameters["type"].Value = type;
                cmd.Parameters["biko"].Value = biko;
                cmd.Parameters["add_date"].Value = add_date;

                // Prepare
                cmd.Prepare();

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Changes only biko and add_date on the row matching profile_id, assessment_count and
        /// type; if no row matches, the statement affects nothing and no error is raised.
        /// </summary>
        public void update(SQLiteConnection conn)
        {
            using (SQLiteCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText =
                @"
                    update 
                        trn_biko 
                    set 
                        biko = @biko, 
                        add_date = @add_date
                    where
                        profile_id = @profile_id and
                        assessment_count = @assessment_count and 
                        type = @type 
                ";
                cmd.Parameters.Add(new SQLiteParameter("biko", DbType.String));
                cmd.Parameters.Add(new SQLiteParameter("add_date", DbType.String));
                cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("assessment_count", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("type", DbType.String));

                cmd.Parameters["biko"].Value = biko;
                cmd.Parameters["add_date"].Value = add_date;
                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["assessment_count"].Value = assessment_count;
                cmd.Parameters["type"].Value = type;

                // Prepare
                cmd.Prepare();

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Removes every row whose profile_id, assessment_count and type equal this object's
        /// fields; biko and add_date play no part in the match.
        /// </summary>
        public void delete(SQLiteConnection conn)
        {
            using (SQLiteCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = "delete from trn_biko where profile_id=@profile_id and assessment_count = @assessment_count and type=@type";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("assessment_count", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("type", DbType.String));

                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["assessment_count"].Value = assessment_count;
                cmd.Parameters["type"].Value = type;

                // Prepare
                cmd.Prepare();

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Delete must run before insert so that the key ends with a single row holding the new
        /// values, whatever existed before. The two statements run one after the other; if insert
        /// throws, the old row stays deleted unless a transaction opened by the caller is rolled
        /// back.
        /// </summary>
        public void deleteInsert(SQLiteConnection conn)
        {
            delete(conn);
            insert(conn);
        }

        /// <summary>
        /// Returns true as soon as an item of list1 has no partner in list2 or has a partner with a
        /// different add_date. The check is one-way: extra items present only in list2 never cause
        /// true. Example: list1 holds (s_profile_id 5, count 3, type "A", date d1) and list2 holds
        /// the same key with date d2, so the result is true; with equal dates and no other items it
        /// is false.
        /// </summary>
        public static bool checkDiff(List<AssessmentBiko> assessmentBikoList1, List<AssessmentBiko> assessmentBikoList2)
        {
            // List1 にあって、List2に無い場合
            foreach (AssessmentBiko ab1 in assessmentBikoList1)
            {

                bool isFind = false; // 対象があったかをチェック

                foreach (AssessmentBiko ab2 in assessmentBikoList2)
                {
                    // Items are matched on s_profile_id rather than profile_id; lists built by the
                    // select overloads other than selectWithProfile leave s_profile_id at 0, so
                    // for them the match rests on assessment_count and type alone.
                    if (ab1.s_profile_id == ab2.s_profile_id && ab1.assessment_count == ab2.assessment_count && ab1.type.Equals(ab2.type))
                    {
                        // 更新日時が違っていたら、差分ありと判定
                        if (!ab1.add_date.Equals(ab2.add_date))
                        {
                            // 内容が異なるのでtrue
                            return true;
                        }

                        // Only the first list2 item with a matching key is compared; duplicates
                        // further along are not examined.
                        isFind = true;
                        break;
                    }
                }

                // 対象が無かったらtrueを返却
                if (!isFind)
                {
                    // 削除されているのでtrue
                    return true;
                }
            }

            // Reached when list1 is empty or every item of it found a partner with the same
            // add_date.
            return false;
        }

        // 見立て月数の変更があったときの、見立て月数の変更のみメソッド
        public static void changeAssessmentCount(SQLiteConnection conn, int profile_id, int old_assessment_count, int new_assessment_count)
        {
            using (SQLiteCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText =
                @"UPDATE trn_biko 
                SET 
                    assessment_count = @new_assessment_count
                WHERE 
                    profile_id = @profile_id AND assessment_count = @old_assessment_count";

                cmd.Parameters.Add(new SQLiteParameter("new_assessment_count", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("old_assessment_count", DbType.Int32));

                cmd.Parameters["new_assessment_count"].Value = new_assessment_count;
                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["old_assessment_count"].Value = old_assessment_count;

                cmd.Prepare();

                cmd.ExecuteNonQuery();
            }
        }

        // プロフィールIDの変更があったときのみメソッド
        public static void changeProfileId(SQLiteConnection conn, int profile_id, int s_profile_id)
        {
            using (SQLiteCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText =
                @"UPDATE trn_biko 
                SET 
                    profile_id = @s_profile_id
                WHERE 
                    profile_id = @profile_id";

                cmd.Parameters.Add(new SQLiteParameter("s_profile_id", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));

                cmd.Parameters["s_profile_id"].Value = s_profile_id;
                cmd.Parameters["profile_id"].Value = profile_id;


                cmd.Prepare();

                cmd.ExecuteNonQuery();
            }
        }

    }
}
