/*
 * Maps one answer row of the B assessment family between a JSON result object, the
 * trn_assessment_b_result SQLite table and lists of display strings. setJsonValue fills an
 * instance from JSON, and either insert overload then writes it through the base class's execDb,
 * which logs before executing. The static select, delete and update helpers act on whole groups of
 * rows keyed by profile id and assessment count. Type "B" is special in select and delete: it
 * matches the rows stored with type "B1" or "B2", while any other type matches only itself.
 * getPracticeToList and toList turn rows into three display columns (result, answer, seconds), and
 * getResultData returns rows as objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Runtime.Serialization;
using Newtonsoft.Json.Linq;

namespace WAVESCommonLib.src.dto.db
{
    /// <summary>
    /// Each DataMember name is identical to its property name, so JSON keys and table column names
    /// line up one to one. The profile_id, assessment_count and assessment_type members come from
    /// the base class without DataMember, so a DataContract serializer writes only the seven
    /// members declared here.
    /// </summary>
    [DataContract]
    public class AssessmentB : AssessmentBaseDto
    {
        /// <summary>
        /// Sub-type stored in the type column, such as "B1" or "B2", which select and delete match
        /// when asked for "B"; defaults to an empty string, not null.
        /// </summary>
        [DataMember(Name = "type")]
        public string type { get; set; } = "";
        /// <summary>
        /// Row kind: getPracticeToList reads only rows with value 0 and getResultData only rows
        /// with value 1.
        /// </summary>
        [DataMember(Name = "answer_type")]
        public int answer_type { get; set; } = 0;
        /// <summary>
        /// One-based question number; getPracticeToList looks it up as index + 1.
        /// </summary>
        [DataMember(Name = "question_no")]
        public int question_no { get; set; } = 0;
        [DataMember(Name = "answer_no")]
        public int answer_no { get; set; } = 0;
        [DataMember(Name = "currect_result")]
        public int currect_result { get; set; } = 0;
        [DataMember(Name = "answer_result")]
        public int answer_result { get; set; } = 0;
        /// <summary>
        /// Kept as text, yet every display path parses it as a float number of milliseconds, so a
        /// non-numeric value makes toList and getPracticeToList throw.
        /// </summary>
        [DataMember(Name = "passed_time")]
        public string passed_time { get; set; } = "";

        /// <summary>
        /// The three key arguments come from the caller, and the remaining fields come from res. A
        /// missing key throws rather than leaving the default, because ToString and the int cast
        /// are applied straight to the indexer result.
        /// </summary>
        public override void setJsonValue(int profile_id, int assessment_count, string assessment_type, JObject res)
        {
            this.profile_id = profile_id;
            this.assessment_count = assessment_count;
            this.assessment_type = assessment_type;

            type = res["type"].ToString();
            answer_type = (int)res["answer_type"];
            question_no = (int)res["question_no"];
            answer_no = (int)res["answer_no"];
            currect_result = (int)res["currect_result"];
            answer_result = (int)res["answer_result"];
            passed_time = res["passed_time"].ToString();
        }

        /// <summary>
        /// Writes this instance's own fields as one new row; the values must already be set,
        /// usually by setJsonValue.
        /// </summary>
        public override void insert(SQLiteConnection conn)
        {
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = @"insert into trn_assessment_b_result 
                ( profile_id,  assessment_count,  type,  answer_type,  question_no,  answer_no,  currect_result,  answer_result,  passed_time) values 
                (@profile_id, @assessment_count, @type, @answer_type, @question_no, @answer_no, @currect_result, @answer_result, @passed_time)";

                cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("assessment_count", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("type", System.Data.DbType.String));
                cmd.Parameters.Add(new SQLiteParameter("answer_type", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("question_no", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("answer_no", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("currect_result", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("answer_result", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("passed_time", System.Data.DbType.String));

                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["assessment_count"].Value = assessment_count;
                cmd.Parameters["type"].Value = type;
                cmd.Parameters["answer_type"].Value = answer_type;
                cmd.Parameters["question_no"].Value = question_no;
                cmd.Parameters["answer_no"].Value = answer_no;
                cmd.Parameters["currect_result"].Value = currect_result;
                cmd.Parameters["answer_result"].Value = answer_result;
                // passed_time is already a string, so ToString returns it unchanged.
                cmd.Parameters["passed_time"].Value = passed_time.ToString();

                cmd.Prepare();
                // execDb logs the SQL and every bound value before running the insert, so each
                // parameter must hold a non-null value here.
                execDb(cmd);
            }
        }
        /// <summary>
        /// Same insert, but profile_id, assessment_count and the type column come from testRunData
        /// instead of this object's fields. The answer columns still come from this instance.
        /// </summary>
        public override void insert(SQLiteConnection conn, TestRunData testRunData)
        {
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = @"insert into trn_assessment_b_result 
                ( profile_id,  assessment_count,  type,  answer_type,  question_no,  answer_no,  currect_result,  answer_result,  passed_time) values 
                (@profile_id, @assessment_count, @type, @answer_type, @question_no, @answer_no, @currect_result, @answer_result, @passed_time)";

                cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("assessment_count", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("type", System.Data.DbType.String));
                cmd.Parameters.Add(new SQLiteParameter("answer_type", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("question_no", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("answer_no", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("currect_result", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("answer_result", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("passed_time", System.Data.DbType.String));

                cmd.Parameters["profile_id"].Value = testRunData.profile.getProfileId();
                cmd.Parameters["assessment_count"].Value = testRunData.runCnt;
                // The type column gets the run's assessment type, not this.type, so rows written
                // this way are found only by queries for that value.
                cmd.Parameters["type"].Value = testRunData.getAssessmentType();
                cmd.Parameters["answer_type"].Value = answer_type;
                cmd.Parameters["question_no"].Value = question_no;
                cmd.Parameters["answer_no"].Value = answer_no;
                cmd.Parameters["currect_result"].Value = currect_result;
                cmd.Parameters["answer_result"].Value = answer_result;
                cmd.Parameters["passed_time"].Value = passed_time.ToString();

                cmd.Prepare();
                execDb(cmd);
            }
        }
        /// <summary>
        /// Chooses the JSON key holding B results: "B3" and "B4" get their own keys, and "B" or any
        /// other string falls back to the plain B key. A null argument throws, because Equals is
        /// called on it.
        /// </summary>
        public static string getJsonKey(string assessment_type)
        {
            if (assessment_type.Equals("B"))
                return "assessment_b_result";
            else if (assessment_type.Equals("B3"))
                return "assessment_b3_result";
            else if (assessment_type.Equals("B4"))
                return "assessment_b4_result";
            else
                return "assessment_b_result";
        }

        /// <summary>
        /// Returns an ArrayList of AssessmentB for one profile and assessment count; the list is
        /// empty when no rows match.
        /// </summary>
        public static ArrayList select(SQLiteConnection conn, int profile_id, int assessment_count, string assessment_type)
        {
            ArrayList list = new ArrayList();
            using (var cmd = conn.CreateCommand())
            {
                // "B" is never stored as a type itself; it is expanded to its two stored
                // sub-types, B1 and B2.
                if (assessment_type.Equals("B"))
                {
                    cmd.CommandText = "SELECT * FROM trn_assessment_b_result WHERE profile_id = @profile_id AND assessment_count = @assessment_count AND (type = @assessment_type1 OR type = @assessment_type2)";
                    cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
                    cmd.Parameters.Add(new SQLiteParameter("assessment_count", System.Data.DbType.Int32));
                    cmd.Parameters.Add(new SQLiteParameter("assessment_type1", System.Data.DbType.String));
                    cmd.Parameters.Add(new SQLiteParameter("assessment_type2", System.Data.DbType.String));

                    cmd.Parameters["profile_id"].Value = profile_id;
                    cmd.Parameters["assessment_count"].Value = assessment_count;
                    cmd.Parameters["assessment_type1"].Value = "B1";
                    cmd.Parameters["assessment_type2"].Value = "B2";

                    cmd.Prepare();
                    using (SQLiteDataReader reader = cmd.ExecuteReader())
                    while (reader.Read())
                    {
                        AssessmentB data = new AssessmentB();
                        data.profile_id = Convert.ToInt32(reader["profile_id"]);
                        data.assessment_count = Convert.ToInt32(reader["assessment_count"]);
                        // Set to "B" on every object, whatever type was queried; the stored
                        // sub-type stays in data.type.
                        data.assessment_type = "B";
                        data.type = Convert.ToString(reader["type"]);
                        data.answer_type = Convert.ToInt32(reader["answer_type"]);
                        data.question_no = Convert.ToInt32(reader["question_no"]);
                        data.answer_no = Convert.ToInt32(reader["answer_no"]);
                        data.currect_result = Convert.ToInt32(reader["currect_result"]);
                        data.answer_result = Convert.ToInt32(reader["answer_result"]);
                        data.passed_time = Convert.ToString(reader["passed_time"]);

                        list.Add(data);
                    }
                }
                else
                {
                    // Any other type, for example "B3", matches only rows whose type column equals
                    // it exactly.
                    cmd.CommandText = "SELECT * FROM trn_assessment_b_result WHERE profile_id = @profile_id AND assessment_count = @assessment_count AND type = @assessment_type";
                    cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
                    cmd.Parameters.Add(new SQLiteParameter("assessment_count", System.Data.DbType.Int32));
                    cmd.Parameters.Add(new SQLiteParameter("assessment_type", System.Data.DbType.String));

                    cmd.Parameters["profile_id"].Value = profile_id;
                    cmd.Parameters["assessment_count"].Value = assessment_count;
                    cmd.Parameters["assessment_type"].Value = assessment_type;

                    cmd.Prepare();
                    using (SQLiteDataReader reader = cmd.ExecuteReader())
                    while (reader.Read())
                    {
                        AssessmentB data = new AssessmentB();
                        data.profile_id = Convert.ToInt32(reader["profile_id"]);
                        data.assessment_count = Convert.ToInt32(reader["assessment_count"]);
                        // Same as the "B" branch: "B3" rows also come back with assessment_type
                        // "B".
                        data.assessment_type = "B";
                        data.type = Convert.ToString(reader["type"]);
                        data.answer_type = Convert.ToInt32(reader["answer_type"]);
                        data.question_no = Convert.ToInt32(reader["question_no"]);
                        data.answer_no = Convert.ToInt32(reader["answer_no"]);
                        data.currect_result = Convert.ToInt32(reader["currect_result"]);
                        data.answer_result = Convert.ToInt32(reader["answer_result"]);
                        data.passed_time = Convert.ToString(reader["passed_time"]);

                        list.Add(data);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Removes the rows select would return for the same arguments, with the same "B" to B1/B2
        /// expansion. Zero matching rows is not an error.
        /// </summary>
        public static void delete(SQLiteConnection conn, int profile_id, int assessment_count, string assessment_type)
        {
            using (var cmd = conn.CreateCommand())
            {
                if (assessment_type.Equals("B"))
                {
                    cmd.CommandText = "DELETE FROM trn_assessment_b_result WHERE profile_id = @profile_id AND assessment_count = @assessment_count AND (type = @assessment_type1 OR type = @assessment_type2)";
                    cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
                    cmd.Parameters.Add(new SQLiteParameter("assessment_count", System.Data.DbType.Int32));
                    cmd.Parameters.Add(new SQLiteParameter("assessment_type1", System.Data.DbType.String));
                    cmd.Parameters.Add(new SQLiteParameter("assessment_type2", System.Data.DbType.String));

                    cmd.Parameters["profile_id"].Value = profile_id;
                    cmd.Parameters["assessment_count"].Value = assessment_count;
                    cmd.Parameters["assessment_type1"].Value = "B1";
                    cmd.Parameters["assessment_type2"].Value = "B2";

                    cmd.Prepare();
                    // Runs directly, not through execDb, so deletes are not logged.
                    cmd.ExecuteNonQuery();
                }
                else
                {
                    cmd.CommandText = "DELETE FROM trn_assessment_b_result WHERE profile_id = @profile_id AND assessment_count = @assessment_count AND type = @assessment_type";
                    cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
                    cmd.Parameters.Add(new SQLiteParameter("assessment_count", System.Data.DbType.Int32));
                    cmd.Parameters.Add(new SQLiteParameter("assessment_type", System.Data.DbType.String));

                    cmd.Parameters["profile_id"].Value = profile_id;
                    cmd.Parameters["assessment_count"].Value = assessment_count;
                    cmd.Parameters["assessment_type"].Value = assessment_type;

                    cmd.Prepare();
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Moves every row of profile_id to s_profile_id, across all assessment counts and types.
        /// If s_profile_id already has rows, the rows are merged, because nothing is checked first.
        /// </summary>
        public static void changeProfileId(SQLiteConnection conn, int profile_id, int s_profile_id)
        {
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = @"UPDATE trn_assessment_b_result 
                SET 
                    profile_id = @s_profile_id
                WHERE 
                    profile_id = @profile_id";

                cmd.Parameters.Add(new SQLiteParameter("s_profile_id", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));

                cmd.Parameters["s_profile_id"].Value = s_profile_id;
                cmd.Parameters["profile_id"].Value = profile_id;

                cmd.Prepare();
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Renumbers one assessment run of a profile, for every type at once. Rows already stored
        /// under new_assessment_count stay, and the renumbered rows join them.
        /// </summary>
        public static void changeAssessmentCount(SQLiteConnection conn, int profile_id, int old_assessment_count, int new_assessment_count)
        {
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = @"UPDATE trn_assessment_b_result 
                SET 
                    assessment_count = @new_assessment_count
                WHERE 
                    profile_id = @profile_id AND assessment_count = @old_assessment_count";

                cmd.Parameters.Add(new SQLiteParameter("new_assessment_count", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("old_assessment_count", System.Data.DbType.Int32));

                cmd.Parameters["new_assessment_count"].Value = new_assessment_count;
                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["old_assessment_count"].Value = old_assessment_count;

                cmd.Prepare();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Builds the three display strings for one practice question. index is zero-based and
        /// question_no is one-based, so index 0 reads question 1. Only answer_type 0 rows are read,
        /// ordered by answer_no so the joined values keep answer order.
        /// </summary>
        public override List<string> getPracticeToList(SQLiteConnection conn, int profile_id, int assessment_count, string type, int index)
        {
            List<string> list = new List<string>();
            List<AssessmentB> tlist = new List<AssessmentB>();
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = @"SELECT * FROM trn_assessment_b_result 
                    WHERE profile_id = @profile_id AND assessment_count = @assessment_count AND type = @type AND answer_type = 0 AND question_no = @question_no order by answer_no";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("assessment_count", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("type", System.Data.DbType.String));
                cmd.Parameters.Add(new SQLiteParameter("question_no", System.Data.DbType.Int32));

                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["assessment_count"].Value = assessment_count;
                cmd.Parameters["type"].Value = type;
                // Converts the zero-based index to the stored one-based question number.
                cmd.Parameters["question_no"].Value = index + 1;

                cmd.Prepare();
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                while (reader.Read())
                {
                    AssessmentB data = new AssessmentB();
                    data.profile_id = Convert.ToInt32(reader["profile_id"]);
                    data.assessment_count = Convert.ToInt32(reader["assessment_count"]);
                    // assessment_type is left at its default empty string on these temporary
                    // objects; only the answer columns are used below.
                    data.type = Convert.ToString(reader["type"]);
                    data.answer_type = Convert.ToInt32(reader["answer_type"]);
                    data.question_no = Convert.ToInt32(reader["question_no"]);
                    data.answer_no = Convert.ToInt32(reader["answer_no"]);
                    data.currect_result = Convert.ToInt32(reader["currect_result"]);
                    data.answer_result = Convert.ToInt32(reader["answer_result"]);
                    data.passed_time = Convert.ToString(reader["passed_time"]);

                    tlist.Add(data);
                }
            }

            // No answers for the question: three empty strings keep the column count fixed, so the
            // caller's layout does not shift.
            if (tlist.Count == 0)
            {
                list.AddRange(toList(conn, true));
            }
            else if (tlist.Count == 1)
            {
                // A single answer gives plain values with no separators.
                list.AddRange(tlist[0].toList(conn));
            }
            else
            {
                int i = 0;
                foreach (AssessmentB data in tlist)
                {
                    // The first row creates the three entries at indexes 0, 1 and 2, which the
                    // later rows append to.
                    if (i == 0)
                    {
                        list.Add(data.currect_result.ToString());
                        list.Add(data.answer_result.ToString());
                        list.Add(converPassedTimeToSecond(data.passed_time));
                    }
                    else
                    {
                        list[0] += "/" + data.currect_result.ToString();
                        list[1] += "/" + data.answer_result.ToString();
                        list[2] += "/" + converPassedTimeToSecond(data.passed_time);
                    }
                    i++;
                }
            }

            return list;
        }
        /// <summary>
        /// Returns the answer_type 1 rows of one run and type, ordered by question and then answer,
        /// as base-class objects; the list is empty when nothing matches.
        /// </summary>
        public override List<AssessmentBaseDto> getResultData(SQLiteConnection conn, int profile_id, int assessment_count, string type)
        {
            List<AssessmentBaseDto> list = new List<AssessmentBaseDto>();
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = @"SELECT * FROM trn_assessment_b_result 
                    WHERE profile_id = @profile_id AND assessment_count = @assessment_count AND type = @type AND answer_type = 1 order by question_no, answer_no";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("assessment_count", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("type", System.Data.DbType.String));

                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["assessment_count"].Value = assessment_count;
                cmd.Parameters["type"].Value = type;

                cmd.Prepare();
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                while (reader.Read())
                {
                    AssessmentB data = new AssessmentB();
                    data.profile_id = Convert.ToInt32(reader["profile_id"]);
                    data.assessment_count = Convert.ToInt32(reader["assessment_count"]);
                    // As in getPracticeToList, assessment_type is not filled here and stays an
                    // empty string.
                    data.type = Convert.ToString(reader["type"]);
                    data.answer_type = Convert.ToInt32(reader["answer_type"]);
                    data.question_no = Convert.ToInt32(reader["question_no"]);
                    data.answer_no = Convert.ToInt32(reader["answer_no"]);
                    data.currect_result = Convert.ToInt32(reader["currect_result"]);
                    data.answer_result = Convert.ToInt32(reader["answer_result"]);
                    data.passed_time = Convert.ToString(reader["passed_time"]);

                    list.Add(data);
                }
            }
            return list;
        }
        /// <summary>
        /// Returns exactly three strings, in the column order getPracticeToList also uses: result,
        /// answer and time in seconds. conn is not used.
        /// </summary>
        public override List<string> toList(SQLiteConnection conn, bool empty = false)
        {
            List<string> list = new List<string>();

            // The empty form lets a caller fill a missing question's columns without needing any
            // data in this instance.
            if (empty)
            {
                list.Add("");
                list.Add("");
                list.Add("");
            }
            else
            {
                list.Add(currect_result.ToString());
                list.Add(answer_result.ToString());
                // Milliseconds become seconds with one decimal, for example "1480" gives "1.5".
                list.Add(converPassedTimeToSecond(passed_time));
            }
           
            return list;
        }
    }
}
