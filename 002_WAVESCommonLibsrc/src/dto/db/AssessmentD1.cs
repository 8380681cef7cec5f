/*
 * Maps one answer record between JSON and the SQLite table trn_assessment_d1_result. setJsonValue
 * fills an instance from a JObject, the two insert overloads write it, and the static select,
 * delete and change methods read or rewrite rows keyed by profile_id and assessment_count. Rows
 * carry an answer_type: getPracticeToList reads answer_type 0 rows for one question, and
 * getResultData reads all answer_type 1 rows. getPracticeToList and toList produce the same
 * nine-string layout, from currect_result to estimated_ability, so a caller can place either
 * output in the same columns. Each method opens its own command on the caller's connection and
 * disposes it before returning; none opens, closes or transacts the connection.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using WAVESCommonLib.src.dto.db;
using System.Data.SQLite;
using System.Runtime.Serialization;

namespace WAVESCommonLib.src.dto.db {
    /// <summary>
    /// Each instance is one answer record. The DataMember names equal the property names and the
    /// column names, so JSON keys, SQL columns and properties line up one to one. Numeric fields
    /// default to 0 and strings to empty, so a freshly built instance holds no nulls unless a
    /// caller sets a string to null.
    /// </summary>
    [DataContract]
    [System.Serializable]
    public class AssessmentD1 : AssessmentBaseDto {

        /// <summary>
        /// 0 marks the rows getPracticeToList reads and 1 the rows getResultData reads; no other
        /// value gets special handling in this class.
        /// </summary>
        [DataMember(Name = "answer_type")]
        public int answer_type { get; set; } = 0;

        /// <summary>
        /// One-based; getPracticeToList turns its zero-based index into this number by adding 1.
        /// </summary>
        [DataMember(Name = "question_no")]
        public int question_no { get; set; } = 0;


        /// <summary>
        /// Orders several answers to the same question in getPracticeToList and in getResultData.
        /// </summary>
        [DataMember(Name = "answer_no")]
        public int answer_no { get; set; } = 0;

        [DataMember(Name = "currect_result")]
        public int currect_result { get; set; } = 0;

        [DataMember(Name = "answer_result")]
        public int answer_result { get; set; } = 0;

        /// <summary>
        /// Held as text. toList and getPracticeToList pass it through converPassedTimeToSecond
        /// before output, while insert and select store and read it unchanged.
        /// </summary>
        [DataMember(Name = "passed_time")]
        public string passed_time { get; set; } = "";

        [DataMember(Name = "ability")]
        public double ability { get; set; } = 0;

        [DataMember(Name = "discernment")]
        public double discernment { get; set; } = 0;

        [DataMember(Name = "difficulty")]
        public double difficulty { get; set; } = 0;

        [DataMember(Name = "likelihood")]
        public double likelihood { get; set; } = 0;

        /// <summary>
        /// Stored as text. In getPracticeToList and getResultData a NULL column becomes the string
        /// "0", not an empty string, because the fallback is the int 0 and Convert.ToString turns
        /// it into "0".
        /// </summary>
        [DataMember(Name = "task_id")]
        public string task_id { get; set; } = "";

        [DataMember(Name = "estimated_ability")]
        public double estimated_ability { get; set; } = 0;


        /// <summary>
        /// The three identifiers come from the arguments, not from the JSON. The twelve answer
        /// fields are read from res under the same key names as their DataMember names. Every key
        /// must be present: an absent key yields a null token, and the cast or ToString on it
        /// throws, which leaves the instance partly filled.
        /// </summary>
        public override void setJsonValue(
                                int profile_id,
                                int assessment_count,
                                string assessment_type,
                                Newtonsoft.Json.Linq.JObject res) {

            this.profile_id = profile_id;
            this.assessment_count = assessment_count;

            this.assessment_type = assessment_type;

            // The explicit JToken casts convert the token's value; a JSON null in an int or double
            // field throws rather than defaulting to 0.
            this.answer_type = (int)res["answer_type"];
            this.question_no = (int)res["question_no"];
            this.answer_no = (int)res["answer_no"];
            this.currect_result = (int)res["currect_result"];
            this.answer_result = (int)res["answer_result"];
            this.passed_time = res["passed_time"].ToString();
            this.ability = (double)res["ability"];
            this.discernment = (double)res["discernment"];
            this.difficulty = (double)res["difficulty"];
            this.likelihood = (double)res["likelihood"];
            this.task_id = res["task_id"].ToString();
            this.estimated_ability = (double)res["estimated_ability"];
        }
        /// <summary>
        /// Writes this instance as one new row under its own profile_id and assessment_count.
        /// setJsonValue or select must have set them first, or the row is stored under the defaults
        /// 0 and 0. The prepared command is handed to execDb rather than executed here.
        /// </summary>
        public override void insert(SQLiteConnection conn) {

            using (SQLiteCommand cmd = conn.CreateCommand()) {
                cmd.CommandText = @"insert into trn_assessment_d1_result 
                ( profile_id,  assessment_count,  answer_type,  question_no,  answer_no,  currect_result,  answer_result,  passed_time,  ability,  discernment,  difficulty,  likelihood,  task_id,  estimated_ability) values 
                (@profile_id, @assessment_count, @answer_type, @question_no, @answer_no, @currect_result, @answer_result, @passed_time, @ability, @discernment, @difficulty, @likelihood, @task_id, @estimated_ability)";

                // Parameters are declared by name without the @ prefix; the SQLite provider
                // matches them to the @-prefixed placeholders in the SQL text. Each one is
                // declared with its DbType before any value is set.
                cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("assessment_count", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("answer_type", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("question_no", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("answer_no", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("currect_result", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("answer_result", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("passed_time", System.Data.DbType.String));
                cmd.Parameters.Add(new SQLiteParameter("ability", System.Data.DbType.Double));
                cmd.Parameters.Add(new SQLiteParameter("discernment", System.Data.DbType.Double));
                cmd.Parameters.Add(new SQLiteParameter("difficulty", System.Data.DbType.Double));
                cmd.Parameters.Add(new SQLiteParameter("likelihood", System.Data.DbType.Double));
                cmd.Parameters.Add(new SQLiteParameter("task_id", System.Data.DbType.String));
                cmd.Parameters.Add(new SQLiteParameter("estimated_ability", System.Data.DbType.Double));


                cmd.Parameters["profile_id"].Value = this.profile_id;
                cmd.Parameters["assessment_count"].Value = this.assessment_count;
                cmd.Parameters["answer_type"].Value = this.answer_type;
                cmd.Parameters["question_no"].Value = this.question_no;
                cmd.Parameters["answer_no"].Value = this.answer_no;
                cmd.Parameters["currect_result"].Value = this.currect_result;
                cmd.Parameters["answer_result"].Value = this.answer_result;
                cmd.Parameters["passed_time"].Value = this.passed_time.ToString();
                cmd.Parameters["ability"].Value = this.ability;
                cmd.Parameters["discernment"].Value = this.discernment;
                cmd.Parameters["difficulty"].Value = this.difficulty;
                cmd.Parameters["likelihood"].Value = this.likelihood;
                cmd.Parameters["task_id"].Value = this.task_id;
                cmd.Parameters["estimated_ability"].Value = this.estimated_ability;
                // Prepare compiles the statement with its bound parameters before it runs.
                cmd.Prepare();
                execDb(cmd);
            }
        }
        /// <summary>
        /// Writes the same row layout as the other overload, but takes the key from testRunData:
        /// profile_id from its profile and assessment_count from runCnt. The profile_id and
        /// assessment_count held in this instance are not read, so an object can be stored under
        /// the current run without first setting its own identifiers.
        /// </summary>
        public override void insert(SQLiteConnection conn, TestRunData testRunData) {

            using (SQLiteCommand cmd = conn.CreateCommand()) {
                cmd.CommandText = @"insert into trn_assessment_d1_result 
                ( profile_id,  assessment_count,  answer_type,  question_no,  answer_no,  currect_result,  answer_result,  passed_time,  ability,  discernment,  difficulty,  likelihood,  task_id,  estimated_ability) values 
                (@profile_id, @assessment_count, @answer_type, @question_no, @answer_no, @currect_result, @answer_result, @passed_time, @ability, @discernment, @difficulty, @likelihood, @task_id, @estimated_ability)";

                cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("assessment_count", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("answer_type", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("question_no", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("answer_no", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("currect_result", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("answer_result", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("passed_time", System.Data.DbType.String));
                cmd.Parameters.Add(new SQLiteParameter("ability", System.Data.DbType.Double));
                cmd.Parameters.Add(new SQLiteParameter("discernment", System.Data.DbType.Double));
                cmd.Parameters.Add(new SQLiteParameter("difficulty", System.Data.DbType.Double));
                cmd.Parameters.Add(new SQLiteParameter("likelihood", System.Data.DbType.Double));
                cmd.Parameters.Add(new SQLiteParameter("task_id", System.Data.DbType.String));
                cmd.Parameters.Add(new SQLiteParameter("estimated_ability", System.Data.DbType.Double));

                // These two values are the only difference from the first overload.
                cmd.Parameters["profile_id"].Value = testRunData.profile.getProfileId();
                cmd.Parameters["assessment_count"].Value = testRunData.runCnt;
                cmd.Parameters["answer_type"].Value = this.answer_type;
                cmd.Parameters["question_no"].Value = this.question_no;
                cmd.Parameters["answer_no"].Value = this.answer_no;
                cmd.Parameters["currect_result"].Value = this.currect_result;
                cmd.Parameters["answer_result"].Value = this.answer_result;
                cmd.Parameters["passed_time"].Value = this.passed_time.ToString();
                cmd.Parameters["ability"].Value = this.ability;
                cmd.Parameters["discernment"].Value = this.discernment;
                cmd.Parameters["difficulty"].Value = this.difficulty;
                cmd.Parameters["likelihood"].Value = this.likelihood;
                cmd.Parameters["task_id"].Value = this.task_id;
                cmd.Parameters["estimated_ability"].Value = this.estimated_ability;
                cmd.Prepare();
                execDb(cmd);
            }
        }
        /// <summary>
        /// Returns a fixed JSON key; the value is the same for every assessment_type passed.
        /// </summary>
        public static string getJsonKey(string assessment_type) {
            return "assessment_d1_result";
        }
        public static ArrayList select(SQLiteConnection conn, int profile_id, int assessment_count, string assessment_type) {
            var list = new ArrayList();

            using (SQLiteCommand cmd = conn.CreateCommand()) {
                cmd.CommandText = @"SELECT * FROM trn_assessment_d1_result WHERE profile_id = @profile_id AND assessment_count = @assessment_count";

                cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("assessment_count", System.Data.DbType.Int32));

                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["assessment_count"].Value = assessment_count;
                cmd.Prepare();
                // The reader is disposed after the loop and inside the command's using block, so
                // the command outlives its reader.
                using (SQLiteDataReader rd = cmd.ExecuteReader())
                while (rd.Read()) {
                    var item = new AssessmentD1();
                    item.profile_id = Convert.ToInt32(rd["profile_id"]);
                    item.assessment_count = Convert.ToInt32(rd["assessment_count"]);
                    item.answer_type = Convert.ToInt32(rd["answer_type"]);
                    item.question_no = Convert.ToInt32(rd["question_no"]);
                    item.answer_no = Convert.ToInt32(rd["answer_no"]);
                    item.currect_result = Convert.ToInt32(rd["currect_result"]);
                    item.answer_result = Convert.ToInt32(rd["answer_result"]);
                    item.passed_time = Convert.ToString(rd["passed_time"]);
                    item.ability = Convert.ToDouble(rd["ability"]);
                    item.discernment = Convert.ToDouble(rd["discernment"]);
                    item.difficulty = Convert.ToDouble(rd["difficulty"]);
                    item.likelihood = Convert.ToDouble(rd["likelihood"]);
                    item.task_id = Convert.ToString(rd["task_id"]);
                    item.estimated_ability = Convert.ToDouble(rd["estimated_ability"]);
                    list.Add(item);
                }
            }
            return list;
        }
        /// <summary>
        /// Removes every row for the profile and run, whatever its answer_type; assessment_type
        /// plays no part in the filter. A pair with no rows is not an error, because
        /// ExecuteNonQuery simply affects zero rows.
        /// </summary>
        public static void delete(SQLiteConnection conn, int profile_id, int assessment_count, string assessment_type) {

            using (SQLiteCommand p_cmd = conn.CreateCommand()) {

                p_cmd.CommandText = @"DELETE FROM trn_assessment_d1_result WHERE profile_id = @profile_id AND assessment_count = @assessment_count";

                p_cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
                p_cmd.Parameters.Add(new SQLiteParameter("assessment_count", System.Data.DbType.Int32));

                p_cmd.Parameters["profile_id"].Value = profile_id;
                p_cmd.Parameters["assessment_count"].Value = assessment_count;
                p_cmd.Prepare();
                p_cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Moves all rows of profile_id, across every assessment_count, to s_profile_id. Example:
        /// profile_id 3 and s_profile_id 7 rewrite every row with profile_id 3 to 7. Rows already
        /// under 7 are left as they are, so both sets then share that profile.
        /// </summary>
        public static void changeProfileId(SQLiteConnection conn
                                            , int profile_id
                                            , int s_profile_id) {
            using (SQLiteCommand p_cmd = conn.CreateCommand()) {
                p_cmd.CommandText = @"UPDATE trn_assessment_d1_result 
                SET 
                    profile_id = @s_profile_id
                WHERE 
                    profile_id = @profile_id";

                p_cmd.Parameters.Add(new SQLiteParameter("s_profile_id", System.Data.DbType.Int32));
                p_cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));

                p_cmd.Parameters["s_profile_id"].Value = s_profile_id;
                p_cmd.Parameters["profile_id"].Value = profile_id;
                p_cmd.Prepare();
                p_cmd.ExecuteNonQuery();
            }
        }        
        /// <summary>
        /// Renumbers one run of one profile: only rows matching both profile_id and
        /// old_assessment_count change. Example: arguments (5, 2, 4) move the run 2 rows of profile
        /// 5 to run 4, and run 2 rows of other profiles are untouched.
        /// </summary>
        public static void changeAssessmentCount(SQLiteConnection conn
                                                    , int profile_id
                                                    , int old_assessment_count
                                                    , int new_assessment_count) {
            using (SQLiteCommand p_cmd = conn.CreateCommand()) {
                p_cmd.CommandText = @"UPDATE trn_assessment_d1_result 
                SET 
                    assessment_count = @new_assessment_count
                WHERE 
                    profile_id = @profile_id AND assessment_count = @old_assessment_count";

                p_cmd.Parameters.Add(new SQLiteParameter("new_assessment_count", System.Data.DbType.Int32));
                p_cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
                p_cmd.Parameters.Add(new SQLiteParameter("old_assessment_count", System.Data.DbType.Int32));

                p_cmd.Parameters["new_assessment_count"].Value = new_assessment_count;
                p_cmd.Parameters["profile_id"].Value = profile_id;
                p_cmd.Parameters["old_assessment_count"].Value = old_assessment_count;
                p_cmd.Prepare();
                p_cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Builds the nine output cells for one practice question. index is zero-based and
        /// question_no one-based, hence index + 1. Only answer_type 0 rows are read, ordered by
        /// answer_no so the joined values below keep the answer order. When the query succeeds the
        /// result has nine strings in every case: blanks, one row's values, or slash-joined values.
        /// </summary>
        public override List<string> getPracticeToList(
                                        SQLiteConnection conn,
                                        int profile_id,
                                        int assessment_count,
                                        string type,
                                        int index) {

            var ret = new List<string>();
            var target = new List<AssessmentD1>(); 
            using (SQLiteCommand cmd = conn.CreateCommand()) {
                cmd.CommandText = @"SELECT * FROM trn_assessment_d1_result 
                    WHERE profile_id = @profile_id AND assessment_count = @assessment_count AND answer_type = 0 AND question_no = @question_no order by answer_no";

                cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("assessment_count", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("question_no", System.Data.DbType.Int32));

                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["assessment_count"].Value = assessment_count;
                cmd.Parameters["question_no"].Value = index + 1;
                cmd.Prepare();
                using (SQLiteDataReader rd = cmd.ExecuteReader())
                while (rd.Read()) {
                    var item = new AssessmentD1();
                    item.profile_id = Convert.ToInt32(rd["profile_id"]);
                    item.assessment_count = Convert.ToInt32(rd["assessment_count"]);
                    item.answer_type = Convert.ToInt32(rd["answer_type"]);
                    item.question_no = Convert.ToInt32(rd["question_no"]);
                    item.answer_no = Convert.ToInt32(rd["answer_no"]);
                    item.currect_result = Convert.ToInt32(rd["currect_result"]);
                    item.answer_result = Convert.ToInt32(rd["answer_result"]);
                    item.passed_time = Convert.ToString(rd["passed_time"]);
                    item.ability = Convert.ToDouble(rd["ability"]);
                    // These columns fall back to 0 before conversion, so a NULL reads as 0, and as
                    // "0" for task_id. The integer columns and ability above have no fallback, and
                    // Convert throws on a NULL there.
                    item.discernment = Convert.ToDouble(rd["discernment"] == DBNull.Value ? 0 : rd["discernment"]);
                    item.difficulty = Convert.ToDouble(rd["difficulty"] == DBNull.Value ? 0 : rd["difficulty"]);
                    item.likelihood = Convert.ToDouble(rd["likelihood"] == DBNull.Value ? 0 : rd["likelihood"]);
                    item.task_id = Convert.ToString(rd["task_id"] == DBNull.Value ? 0 : rd["task_id"]);
                    item.estimated_ability = Convert.ToDouble(rd["estimated_ability"] == DBNull.Value ? 0 : rd["estimated_ability"]);
                    target.Add(item);
                }
            }

            // No row for this question: nine blank cells are built from this instance through
            // toList(conn, true), which keeps the caller's columns aligned.
            if (target.Count == 0) {
                ret.AddRange(toList(conn, true));
            } else if (target.Count == 1) {
                ret.AddRange(target[0].toList(conn));
            } else {

                // Several answers: the first row seeds the nine cells, and each later row appends
                // "/" plus its own value to the same cell. Example: two rows with currect_result 1
                // and 0 and ability 0.5 and 0.7 give cell 0 "1/0" and cell 3 "0.5/0.7", with the
                // decimal separator set by the current culture.
                int cnt = 0;
                foreach (AssessmentD1 ad1i in target) {
                    if (cnt == 0) {
                        ret.Add(ad1i.currect_result.ToString());
                        ret.Add(ad1i.answer_result.ToString());
                        ret.Add(converPassedTimeToSecond(ad1i.passed_time));
                        ret.Add(ad1i.ability.ToString());
                        ret.Add(ad1i.discernment.ToString());
                        ret.Add(ad1i.difficulty.ToString());
                        ret.Add(ad1i.likelihood.ToString());
                        ret.Add(ad1i.task_id.ToString());
                        ret.Add(ad1i.estimated_ability.ToString());
                    } else {
                        // Indexes 0 to 8 follow the order written when cnt was 0, which is also
                        // the order in toList; adding or moving a cell means changing all three
                        // places together.
                        ret[0] = ret[0] + "/" + ad1i.currect_result.ToString();
                        ret[1] = ret[1] + "/" + ad1i.answer_result.ToString();
                        ret[2] = ret[2] + "/" + converPassedTimeToSecond(ad1i.passed_time);
                        ret[3] = ret[3] + "/" + ad1i.ability.ToString();
                        ret[4] = ret[4] + "/" + ad1i.discernment.ToString();
                        ret[5] = ret[5] + "/" + ad1i.difficulty.ToString();
                        ret[6] = ret[6] + "/" + ad1i.likelihood.ToString();
                        ret[7] = ret[7] + "/" + ad1i.task_id.ToString();
                        ret[8] = ret[8] + "/" + ad1i.estimated_ability.ToString();
                    }
                    cnt++;
                }
            }

            return ret;
        }       
        /// <summary>
        /// Returns every answer_type 1 row of the run, across all questions, ordered by question_no
        /// and then answer_no, each upcast to AssessmentBaseDto. Conversion matches
        /// getPracticeToList, so the nullable columns read NULL as 0, or as "0" for task_id. No
        /// rows give an empty list.
        /// </summary>
        public override List<AssessmentBaseDto> getResultData(
                                        SQLiteConnection conn,
                                        int profile_id,
                                        int assessment_count,
                                        string type) {
            var ret = new List<AssessmentBaseDto>();
            using (SQLiteCommand cmd = conn.CreateCommand()) {
                cmd.CommandText = @"SELECT * FROM trn_assessment_d1_result 
                    WHERE profile_id = @profile_id AND assessment_count = @assessment_count AND answer_type = 1 order by question_no, answer_no";

                cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("assessment_count", System.Data.DbType.Int32));

                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["assessment_count"].Value = assessment_count;
                cmd.Prepare();
                using (SQLiteDataReader rd = cmd.ExecuteReader())
                while (rd.Read()) {
                    var item = new AssessmentD1();
                    item.profile_id = Convert.ToInt32(rd["profile_id"]);
                    item.assessment_count = Convert.ToInt32(rd["assessment_count"]);
                    item.answer_type = Convert.ToInt32(rd["answer_type"]);
                    item.question_no = Convert.ToInt32(rd["question_no"]);
                    item.answer_no = Convert.ToInt32(rd["answer_no"]);
                    item.currect_result = Convert.ToInt32(rd["currect_result"]);
                    item.answer_result = Convert.ToInt32(rd["answer_result"]);
                    item.passed_time = Convert.ToString(rd["passed_time"]);
                    item.ability = Convert.ToDouble(rd["ability"]);
                    item.discernment = Convert.ToDouble(rd["discernment"] == DBNull.Value ? 0 : rd["discernment"]);
                    item.difficulty = Convert.ToDouble(rd["difficulty"] == DBNull.Value ? 0 : rd["difficulty"]);
                    item.likelihood = Convert.ToDouble(rd["likelihood"] == DBNull.Value ? 0 : rd["likelihood"]);
                    item.task_id = Convert.ToString(rd["task_id"] == DBNull.Value ? 0 : rd["task_id"]);
                    item.estimated_ability = Convert.ToDouble(rd["estimated_ability"] == DBNull.Value ? 0 : rd["estimated_ability"]);
                    ret.Add((AssessmentBaseDto)item);
                }
            }

            return ret;
        }

        /// <summary>
        /// Renders this record as the nine cells shared with getPracticeToList: currect_result,
        /// answer_result, passed_time as returned by converPassedTimeToSecond, ability,
        /// discernment, difficulty, likelihood, task_id and estimated_ability. With empty set to
        /// true it returns nine blank strings instead, which is what getPracticeToList uses when no
        /// row exists. conn is not read here.
        /// </summary>
        public override List<string> toList(
                                        SQLiteConnection conn,
                                        bool empty = false) {
            var ret = new List<string>();
            if (empty) {
                ret.Add(""); // currect_result,
                ret.Add(""); // answer_result,
                ret.Add(""); // passed_time,
                ret.Add(""); // ability,
                ret.Add(""); // discernment,
                ret.Add(""); // difficulty,
                ret.Add(""); // likelihood,
                ret.Add(""); // task_id,
                ret.Add(""); // estimated_ability,
            } else {

                ret.Add(this.currect_result.ToString());
                ret.Add(this.answer_result.ToString());
                ret.Add(converPassedTimeToSecond(this.passed_time));
                // double.ToString uses the current culture, so the decimal separator can be a
                // comma on some systems.
                ret.Add(this.ability.ToString());
                ret.Add(this.discernment.ToString());
                ret.Add(this.difficulty.ToString());
                ret.Add(this.likelihood.ToString());
                ret.Add(this.task_id.ToString());
                ret.Add(this.estimated_ability.ToString());
            }

            return ret;
        }
    }
}
