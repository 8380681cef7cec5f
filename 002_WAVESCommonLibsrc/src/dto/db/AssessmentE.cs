/*
 * Stores, reloads and formats rows of the trn_assessment_e_result table, each keyed by a
 * profile_id and an assessment_count. Instances are filled from a JObject by setJsonValue or
 * rebuilt row by row by the query methods, and insert writes an instance's fields back as a new
 * row. For output, getPracticeToList picks one answer_type 0 row for a question, and toList turns
 * it into three strings: the result value, a segment string built from matching
 * trn_assessment_e_answer rows, and the text returned by converPassedTimeToSecond. Static helpers
 * delete rows, move them to another profile_id or give them a new assessment_count.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace WAVESCommonLib.src.dto.db {
    /// <summary>
    /// One result row. answer_type splits the rows into two groups: getPracticeToList reads only
    /// answer_type 0 and getResultData reads only answer_type 1.
    /// </summary>
    [DataContract()]
    [Serializable()]
    public class AssessmentE : AssessmentBaseDto {
        [DataMember(Name = "answer_type")] public int answer_type { get; set; } = 0;
        [DataMember(Name = "question_no")] public int question_no { get; set; } = 0;
        /// <summary>
        /// answer_no starts at 1, while the other integer fields start at 0.
        /// </summary>
        [DataMember(Name = "answer_no")] public int answer_no { get; set; } = 1;
        [DataMember(Name = "currect_result")] public int currect_result { get; set; } = 0;
        /// <summary>
        /// Kept as a string. Both insert overloads call passed_time.ToString(), so this must not be
        /// null when insert runs.
        /// </summary>
        [DataMember(Name = "passed_time")] public string passed_time { get; set; } = "";

        /// <summary>
        /// This list has no DataMember attribute, so the data contract serializer skips it. No
        /// method here fills it; answer segments are read straight from trn_assessment_e_answer by
        /// getAnswerResultToList.
        /// </summary>
        public List<AssessmentEAnswer> answer_result { get; set; } = new List<AssessmentEAnswer>();

        /// <summary>
        /// The assessment_type argument is ignored. Each int cast throws if its key is missing or
        /// not convertible. The string cast yields null for a missing passed_time, which later
        /// breaks insert.
        /// </summary>
        public override void setJsonValue(int profile_id, int assessment_count, string assessment_type, JObject res) {
            this.profile_id = profile_id;
            this.assessment_count = assessment_count;
            answer_type = (int)res["answer_type"];
            question_no = (int)res["question_no"];
            answer_no = (int)res["answer_no"];
            currect_result = (int)res["currect_result"];
            passed_time = (string)res["passed_time"];
        }

        /// <summary>
        /// The key columns come from this instance's own profile_id and assessment_count. execDb
        /// from the base class runs the prepared command.
        /// </summary>
        public override void insert(SQLiteConnection conn) {
            using (SQLiteCommand cmd = conn.CreateCommand()) {
                cmd.CommandText = @"insert into trn_assessment_e_result 
                ( profile_id,  assessment_count,  answer_type,  question_no,  answer_no,  currect_result,  passed_time) values 
                (@profile_id, @assessment_count, @answer_type, @question_no, @answer_no, @currect_result, @passed_time)";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("assessment_count", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("answer_type", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("question_no", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("answer_no", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("currect_result", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("passed_time", System.Data.DbType.String));

                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["assessment_count"].Value = assessment_count;
                cmd.Parameters["answer_type"].Value = answer_type;
                cmd.Parameters["question_no"].Value = question_no;
                cmd.Parameters["answer_no"].Value = answer_no;
                cmd.Parameters["currect_result"].Value = currect_result;
                cmd.Parameters["passed_time"].Value = passed_time.ToString();

                cmd.Prepare();
                execDb(cmd);
            }
        }

        /// <summary>
        /// Same insert, except profile_id and assessment_count come from testRunData. The
        /// instance's own key fields are neither read nor updated, so they can differ from the row
        /// that was written.
        /// </summary>
        public override void insert(SQLiteConnection conn, TestRunData testRunData) {
            using (SQLiteCommand cmd = conn.CreateCommand()) {
                cmd.CommandText = @"insert into trn_assessment_e_result 
                ( profile_id,  assessment_count,  answer_type,  question_no,  answer_no, currect_result,  passed_time) values 
                (@profile_id, @assessment_count, @answer_type, @question_no, @answer_no, @currect_result, @passed_time)";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("assessment_count", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("answer_type", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("question_no", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("answer_no", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("currect_result", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("passed_time", System.Data.DbType.String));

                cmd.Parameters["profile_id"].Value = testRunData.profile.getProfileId();
                cmd.Parameters["assessment_count"].Value = testRunData.runCnt;
                cmd.Parameters["answer_type"].Value = answer_type;
                cmd.Parameters["question_no"].Value = question_no;
                cmd.Parameters["answer_no"].Value = answer_no;
                cmd.Parameters["currect_result"].Value = currect_result;
                cmd.Parameters["passed_time"].Value = passed_time.ToString();

                cmd.Prepare();
                execDb(cmd);
            }
        }

        /// <summary>
        /// Returns the same key for every assessment_type.
        /// </summary>
        public static string getJsonKey(string assessment_type) {
            return "assessment_e_result";
        }

        /// <summary>
        /// Returns every row for the pair, of both answer types. With no ORDER BY, rows come back
        /// in whatever order SQLite yields. The assessment_type argument is not used in the query.
        /// The list is untyped, so callers must cast each item to AssessmentE.
        /// </summary>
        public static ArrayList select(SQLiteConnection conn, int profile_id, int assessment_count, string assessment_type) {
            ArrayList l = new ArrayList();

            using (SQLiteCommand cmd = conn.CreateCommand()) {
                cmd.CommandText = "SELECT * FROM trn_assessment_e_result WHERE profile_id = @profile_id AND assessment_count = @assessment_count";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("assessment_count", System.Data.DbType.Int32));
                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["assessment_count"].Value = assessment_count;
                cmd.Prepare();

                using (SQLiteDataReader res = cmd.ExecuteReader())
                while (res.Read()) {
                    AssessmentE a = new AssessmentE();
                    a.profile_id = Convert.ToInt32(res["profile_id"]);
                    a.assessment_count = Convert.ToInt32(res["assessment_count"]);
                    // assessment_type is set to the constant "E" rather than read from the row.
                    a.assessment_type = "E";
                    a.answer_type = Convert.ToInt32(res["answer_type"]);
                    a.question_no = Convert.ToInt32(res["question_no"]);
                    a.answer_no = Convert.ToInt32(res["answer_no"]);
                    a.currect_result = Convert.ToInt32(res["currect_result"]);
                    a.passed_time = Convert.ToString(res["passed_time"]);

                    l.Add(a);
                }
            }

            return l;
        }

        /// <summary>
        /// Removes all rows for the pair, both answer types. Rows in trn_assessment_e_answer with
        /// the same keys are not touched here.
        /// </summary>
        public static void delete(SQLiteConnection conn, int profile_id, int assessment_count, string assessment_type) {
            using (SQLiteCommand cmd = conn.CreateCommand()) {
                cmd.CommandText = "DELETE FROM trn_assessment_e_result WHERE profile_id = @profile_id AND assessment_count = @assessment_count";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("assessment_count", System.Data.DbType.Int32));
                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["assessment_count"].Value = assessment_count;
                cmd.Prepare();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Moves every row of profile_id, across all assessment_count values, to s_profile_id. If
        /// s_profile_id already has rows with the same counts, both sets then share those keys, and
        /// select or delete treat them as one run.
        /// </summary>
        public static void changeProfileId(SQLiteConnection conn, int profile_id, int s_profile_id) {
            using (SQLiteCommand cmd = conn.CreateCommand()) {
                cmd.CommandText = @"UPDATE trn_assessment_e_result 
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
        /// index is zero-based and maps to question_no index + 1, so index 0 reads question 1. The
        /// type argument is ignored. The result always holds exactly three strings, whichever
        /// branch runs below.
        /// </summary>
        public override List<string> getPracticeToList(SQLiteConnection conn, int profile_id, int assessment_count, string type, int index) {
            List<string> res = new List<string>();
            List<AssessmentE> l = new List<AssessmentE>();

            using (SQLiteCommand cmd = conn.CreateCommand()) {
                cmd.CommandText = @"SELECT * FROM trn_assessment_e_result 
                    WHERE profile_id = @profile_id AND assessment_count = @assessment_count AND answer_type = 0 AND question_no = @question_no order by answer_no";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("assessment_count", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("question_no", System.Data.DbType.Int32));
                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["assessment_count"].Value = assessment_count;
                cmd.Parameters["question_no"].Value = (index + 1);
                cmd.Prepare();

                using (SQLiteDataReader res2 = cmd.ExecuteReader())
                while (res2.Read()) {
                    AssessmentE a = new AssessmentE();
                    a.profile_id = Convert.ToInt32(res2["profile_id"]);
                    a.assessment_count = Convert.ToInt32(res2["assessment_count"]);
                    a.assessment_type = "E";
                    a.answer_type = Convert.ToInt32(res2["answer_type"]);
                    a.question_no = Convert.ToInt32(res2["question_no"]);
                    a.answer_no = Convert.ToInt32(res2["answer_no"]);
                    a.currect_result = Convert.ToInt32(res2["currect_result"]);
                    a.passed_time = Convert.ToString(res2["passed_time"]);

                    l.Add(a);
                }
            }

            // With no rows, this instance's toList(conn, true) supplies three empty placeholders,
            // so callers keep a fixed column count. Otherwise both branches format l[Count - 1],
            // which is the highest answer_no. Example: rows with answer_no 1, 2 and 3 give len 2,
            // and the row with answer_no 3 is formatted.
            if (l.Count == 0) {
                res.AddRange(toList(conn, true));
            } else if (l.Count == 1) {
                // toList runs on the loaded row rather than on this, so its answer lookup uses
                // that row's keys.
                res.AddRange(l[0].toList(conn));
            } else {
                int len = l.Count - 1;
                res.AddRange(l[len].toList(conn));
            }

            return res;
        }

        /// <summary>
        /// Reads only answer_type 1 rows, ordered by question_no and then answer_no, as base-type
        /// items. The type argument is ignored.
        /// </summary>
        public override List<AssessmentBaseDto> getResultData(SQLiteConnection conn, int profile_id, int assessment_count, string type) {
            List<AssessmentBaseDto> l = new List<AssessmentBaseDto>();

            using (SQLiteCommand cmd = conn.CreateCommand()) {
                cmd.CommandText = @"SELECT * FROM trn_assessment_e_result 
                    WHERE profile_id = @profile_id AND assessment_count = @assessment_count AND answer_type = 1 order by question_no, answer_no";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("assessment_count", System.Data.DbType.Int32));
                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["assessment_count"].Value = assessment_count;
                cmd.Prepare();

                using (SQLiteDataReader res = cmd.ExecuteReader())
                while (res.Read()) {
                    AssessmentE a = new AssessmentE();
                    a.profile_id = Convert.ToInt32(res["profile_id"]);
                    a.assessment_count = Convert.ToInt32(res["assessment_count"]);
                    a.assessment_type = "E";
                    a.answer_type = Convert.ToInt32(res["answer_type"]);
                    a.question_no = Convert.ToInt32(res["question_no"]);
                    a.answer_no = Convert.ToInt32(res["answer_no"]);
                    a.currect_result = Convert.ToInt32(res["currect_result"]);
                    a.passed_time = Convert.ToString(res["passed_time"]);

                    l.Add(a);
                }
            }

            return l;
        }

        /// <summary>
        /// Always three entries in fixed order: currect_result, the answer segment string, then
        /// passed time in the form returned by converPassedTimeToSecond. With empty set, all three
        /// are "" and no fields or queries are used.
        /// </summary>
        public override List<string> toList(SQLiteConnection conn, bool empty = false) {
            List<string> res = new List<string>();

            if (empty) {
                res.Add("");
                res.Add("");
                res.Add("");
            } else {
                res.Add(currect_result.ToString());
                // Runs one extra query against trn_assessment_e_answer per call, keyed by this
                // instance's five key fields.
                res.Add(getAnswerResultToList(conn));
                res.Add(converPassedTimeToSecond(passed_time));
            }

            return res;
        }

        /// <summary>
        /// Builds one string from all answer rows that match this instance's five keys, ordered by
        /// ser. Each row becomes "low-high". Every row after the first gets a "/" prefix, or
        /// "/DEL-" when line_or_eraser_flg is 1. Example: rows (from 5, to 2, flag 0), (3, 7, 1)
        /// and (1, 4, 0) give "2-5/DEL-3-7/1-4". With no rows, the result is "".
        /// </summary>
        private string getAnswerResultToList(SQLiteConnection conn) {
            string res = "";
            int cnt = 0;

            using (SQLiteCommand cmd = conn.CreateCommand()) {
                cmd.CommandText = @"
                    SELECT 
                        *
                    FROM
                        trn_assessment_e_answer AS ans
                    WHERE
                        ans.profile_id = @profile_id AND 
                        ans.assessment_count = @assessment_count AND 
                        ans.answer_type = @answer_type AND 
                        ans.question_no = @question_no AND 
                        ans.answer_no = @answer_no
                    order by ans.ser";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("assessment_count", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("answer_type", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("question_no", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("answer_no", System.Data.DbType.Int32));

                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["assessment_count"].Value = assessment_count;
                cmd.Parameters["answer_type"].Value = answer_type;
                cmd.Parameters["question_no"].Value = question_no;
                cmd.Parameters["answer_no"].Value = answer_no;
                cmd.Prepare();

                using (SQLiteDataReader res2 = cmd.ExecuteReader())
                while (res2.Read()) {
                    int from = Convert.ToInt32(res2["answer_result_from"]);
                    int to = Convert.ToInt32(res2["answer_result_to"]);
                    int flg = Convert.ToInt32(res2["line_or_eraser_flg"]);
                    int from2 = 0;
                    int to2 = 0;

                    // Puts the smaller endpoint first, so a segment reads the same whichever
                    // direction it was stored in. Example: from 9, to 4 gives "4-9". Equal
                    // endpoints pass through unchanged.
                    if (from > to) {
                        from2 = to;
                        to2 = from;
                    } else {
                        from2 = from;
                        to2 = to;
                    }

                    // The first segment gets no prefix, and its line_or_eraser_flg is never
                    // checked, so a first row with flag 1 prints without "DEL".
                    if (cnt == 0) {
                        res = from2.ToString() + "-" + to2.ToString();
                    } else {
                        if (flg == 1) {
                            res = res + "/DEL-" + from2.ToString() + "-" + to2.ToString();
                        } else {
                            res = res + "/" + from2.ToString() + "-" + to2.ToString();
                        }
                    }

                    cnt++;
                }
            }

            return res;
        }

        /// <summary>
        /// Renumbers one run of one profile, both answer types, in this table only. If rows with
        /// new_assessment_count already exist for the profile, the two runs share one key
        /// afterwards.
        /// </summary>
        public static void changeAssessmentCount(SQLiteConnection conn, int profile_id, int old_assessment_count, int new_assessment_count) {
            using (SQLiteCommand cmd = conn.CreateCommand()) {
                cmd.CommandText = @"UPDATE trn_assessment_e_result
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
    }
}
