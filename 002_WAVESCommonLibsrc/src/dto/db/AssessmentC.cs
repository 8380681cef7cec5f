/*
 * Stores and reads answer records of table trn_assessment_c_result, one row per answer, through a
 * data class derived from AssessmentBaseDto. A record is filled from a JSON object by setJsonValue
 * or from database rows by select, getResultData and getPracticeToList. It is written back by one
 * of two insert overloads: one takes the key columns profile_id, assessment_count and type from
 * its own fields, the other from a TestRunData. Static helpers delete rows or re-key them by
 * profile or by assessment count. toList and getPracticeToList flatten records into a fixed
 * nine-column list of strings, joining several answers to one question with "/".
 */
using System;
using System.Data.SQLite;
using System.Runtime.Serialization;
using Newtonsoft.Json.Linq;
using System.Collections;
using System.Collections.Generic;

namespace WAVESCommonLib.src.dto.db
{
    /// <summary>
    /// 差分診断の結果を保存するテーブル
    /// </summary>
    [Serializable]
    [DataContract()]
    public class AssessmentC : AssessmentBaseDto
    {
        // 差分診断の種別 C1,C2,C3,C4,C5
        [DataMember(Name = "type")]
        public string type { get; set; } = "";
        // 解答種別
        [DataMember(Name = "answer_type")]
        public int answer_type { get; set; } = 0;
        // 問題No
        [DataMember(Name = "question_no")]
        public int question_no { get; set; } = 0;
        // 解答No
        [DataMember(Name = "answer_no")]
        public int answer_no { get; set; } = 0;
        // 正解結果
        [DataMember(Name = "currect_result")]
        public int currect_result { get; set; } = 0;
        // 解答結果
        [DataMember(Name = "answer_result")]
        public int answer_result { get; set; } = 0;
        // 経過時間
        [DataMember(Name = "passed_time")]
        public string passed_time { get; set; } = "";
        /// 能力値
        [DataMember(Name = "ability")]
        public double ability { get; set; } = 0;
        /// 識別能力値
        [DataMember(Name = "discernment")]
        public double discernment { get; set; } = 0;
        /// 困難度
        [DataMember(Name = "difficulty")]
        public double difficulty { get; set; } = 0;
        /// 尤度
        [DataMember(Name = "likelihood")]
        public double likelihood { get; set; } = 0;
        // 課題のID
        [DataMember(Name = "task_id")]
        public string task_id { get; set; } = "";
        /// 能力推定値
        [DataMember(Name = "estimated_ability")]
        public double estimated_ability { get; set; } = 0;
        /// <summary>
        /// JSONから取得したデータをセットする
        /// </summary>
        /// <param name="profile_id"></param>
        /// <param name="assessment_count"></param>
        /// <param name="assessment_type"></param>
        /// <param name="res"></param>
        public override void setJsonValue(int profile_id, int assessment_count, string assessment_type, JObject res)
        {
            // The three key values come from the arguments rather than from res, so the caller
            // decides which profile, run and C-type the record belongs to; every other value is
            // read from res under the same key as its column name.
            this.profile_id = profile_id;
            this.assessment_count = assessment_count;
            this.type = assessment_type;
            // answer_type decides which reader later sees the row: getPracticeToList only reads
            // rows with answer_type 0, and getResultData only reads rows with answer_type 1.
            this.answer_type = (int)res["answer_type"];
            this.question_no = (int)res["question_no"];
            this.answer_no = (int)res["answer_no"];
            this.currect_result = (int)res["currect_result"];
            this.answer_result = (int)res["answer_result"];
            // passed_time is kept as the raw JSON text and only converted to seconds when listed
            // via converPassedTimeToSecond; a missing "passed_time" or "task_id" key gives a null
            // token, so the ToString call throws.
            this.passed_time = res["passed_time"].ToString();
            this.ability = (double)res["ability"];
            this.discernment = (double)res["discernment"];
            this.difficulty = (double)res["difficulty"];
            this.likelihood = (double)res["likelihood"];
            this.task_id = res["task_id"].ToString();
            this.estimated_ability = (double)res["estimated_ability"];
        }

        /// <summary>
        /// Inserts one row with all fifteen columns taken from this object's own fields, including
        /// profile_id, assessment_count and type, so those must be set first (for example by
        /// setJsonValue).
        /// </summary>
        public override void insert(SQLiteConnection conn)
        {
            using (var cmd = conn.CreateCommand())
            {
                // The column list and the @ placeholder list must keep the same count and order;
                // each placeholder is bound by name to a parameter added below.
                cmd.CommandText = @"insert into trn_assessment_c_result 
                ( profile_id,  assessment_count,  type,  answer_type,  question_no,  answer_no,  currect_result,  answer_result,  passed_time,  ability,  discernment,  difficulty,  likelihood,  task_id,  estimated_ability) values 
                (@profile_id, @assessment_count, @type, @answer_type, @question_no, @answer_no, @currect_result, @answer_result, @passed_time, @ability, @discernment, @difficulty, @likelihood, @task_id, @estimated_ability)";
                // Parameter types follow the column kinds: Int32 for keys, counters and results,
                // String for type, passed_time and task_id, Double for the ability-model values.
                cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("assessment_count", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("type", System.Data.DbType.String));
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
                // Values are assigned after all parameters exist, because the indexer looks
                // parameters up by name and needs them already added.
                cmd.Parameters["profile_id"].Value = this.profile_id;
                cmd.Parameters["assessment_count"].Value = this.assessment_count;
                cmd.Parameters["type"].Value = this.type;
                cmd.Parameters["answer_type"].Value = this.answer_type;
                cmd.Parameters["question_no"].Value = this.question_no;
                cmd.Parameters["answer_no"].Value = this.answer_no;
                cmd.Parameters["currect_result"].Value = this.currect_result;
                cmd.Parameters["answer_result"].Value = this.answer_result;
                // passed_time is already a string; if it has been set to null, this ToString call
                // throws before anything is written.
                cmd.Parameters["passed_time"].Value = this.passed_time.ToString();
                cmd.Parameters["ability"].Value = this.ability;
                cmd.Parameters["discernment"].Value = this.discernment;
                cmd.Parameters["difficulty"].Value = this.difficulty;
                cmd.Parameters["likelihood"].Value = this.likelihood;
                cmd.Parameters["task_id"].Value = this.task_id;
                cmd.Parameters["estimated_ability"].Value = this.estimated_ability;
                // The statement is prepared with its bound values and then handed to execDb to
                // run.
                cmd.Prepare();
                this.execDb(cmd);
            }
        }

        /// <summary>
        /// Same insert as the single-argument overload, except profile_id, assessment_count and
        /// type are taken from testRunData, so this object's own values for those three fields are
        /// ignored and left unchanged.
        /// </summary>
        public override void insert(SQLiteConnection conn, TestRunData testRunData)
        {
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = @"insert into trn_assessment_c_result 
                ( profile_id,  assessment_count,  type,  answer_type,  question_no,  answer_no,  currect_result,  answer_result,  passed_time,  ability,  discernment,  difficulty,  likelihood,  task_id,  estimated_ability) values 
                (@profile_id, @assessment_count, @type, @answer_type, @question_no, @answer_no, @currect_result, @answer_result, @passed_time, @ability, @discernment, @difficulty, @likelihood, @task_id, @estimated_ability)";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("assessment_count", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("type", System.Data.DbType.String));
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
                // The profile id comes from the run's profile, assessment_count from runCnt, and
                // type from getAssessmentType(), so the row is filed under the current test run.
                cmd.Parameters["profile_id"].Value = testRunData.profile.getProfileId();
                cmd.Parameters["assessment_count"].Value = testRunData.runCnt;
                cmd.Parameters["type"].Value = testRunData.getAssessmentType();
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
                this.execDb(cmd);
            }
        }

        /// <summary>
        /// 種別からjsonキーを取得する
        /// </summary>
        /// <param name="assessment_type"></param>
        /// <returns></returns>
        public static string getJsonKey(string assessment_type)
        {
            // Maps an assessment type to its JSON key with case-sensitive Equals, for example "C3"
            // gives "assessment_c3_result"; any other value such as "c3" or "C6" falls through to
            // "", and a null argument throws NullReferenceException.
            if (assessment_type.Equals("C1")) return "assessment_c1_result";
            else if (assessment_type.Equals("C2")) return "assessment_c2_result";
            else if (assessment_type.Equals("C3")) return "assessment_c3_result";
            else if (assessment_type.Equals("C4")) return "assessment_c4_result";
            else if (assessment_type.Equals("C5")) return "assessment_c5_result";
            return "";
        }

        /// <summary>
        /// DBからSELECT文で取ってくる。
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="profile_id"></param>
        /// <param name="assessment_count"></param>
        /// <param name="assessment_type"></param>
        /// <returns></returns>
        public static ArrayList select(SQLiteConnection conn, int profile_id, int assessment_count, string assessment_type)
        {
            // Returns every row for one profile, run and type, of both answer types, as an
            // ArrayList of AssessmentC; there is no ORDER BY, so row order is whatever SQLite
            // returns, and no match gives an empty list.
            ArrayList list = new ArrayList();
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = "SELECT * FROM trn_assessment_c_result WHERE profile_id = @profile_id AND assessment_count = @assessment_count AND type = @type";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("assessment_count", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("type", System.Data.DbType.String));
                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["assessment_count"].Value = assessment_count;
                cmd.Parameters["type"].Value = assessment_type;
                cmd.Prepare();
                using (SQLiteDataReader dataReader = cmd.ExecuteReader())
                while (dataReader.Read())
                {
                    AssessmentC dto = new AssessmentC();
                    dto.profile_id = Convert.ToInt32(dataReader["profile_id"]);
                    dto.assessment_count = Convert.ToInt32(dataReader["assessment_count"]);
                    dto.type = Convert.ToString(dataReader["type"]);
                    dto.answer_type = Convert.ToInt32(dataReader["answer_type"]);
                    dto.question_no = Convert.ToInt32(dataReader["question_no"]);
                    dto.answer_no = Convert.ToInt32(dataReader["answer_no"]);
                    dto.currect_result = Convert.ToInt32(dataReader["currect_result"]);
                    dto.answer_result = Convert.ToInt32(dataReader["answer_result"]);
                    dto.passed_time = Convert.ToString(dataReader["passed_time"]);
                    dto.ability = Convert.ToDouble(dataReader["ability"]);
                    dto.discernment = Convert.ToDouble(dataReader["discernment"]);
                    dto.difficulty = Convert.ToDouble(dataReader["difficulty"]);
                    dto.likelihood = Convert.ToDouble(dataReader["likelihood"]);
                    dto.task_id = Convert.ToString(dataReader["task_id"]);
                    dto.estimated_ability = Convert.ToDouble(dataReader["estimated_ability"]);
                    list.Add(dto);
                }
            }
            return list;
        }

        /// <summary>
        /// テーブルデータを削除する。
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="profile_id"></param>
        /// <param name="assessment_count"></param>
        /// <param name="assessment_type"></param>
        public static void delete(SQLiteConnection conn, int profile_id, int assessment_count, string assessment_type)
        {
            // Removes all rows for the given profile, run and type, of both answer types; if
            // nothing matches, nothing changes and no error is raised.
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = "DELETE FROM trn_assessment_c_result WHERE profile_id = @profile_id AND assessment_count = @assessment_count AND type = @type";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("assessment_count", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("type", System.Data.DbType.String));
                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["assessment_count"].Value = assessment_count;
                cmd.Parameters["type"].Value = assessment_type;
                cmd.Prepare();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// profile_idを変更する。
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="profile_id"></param>
        /// <param name="s_profile_id"></param>
        public static void changeProfileId(SQLiteConnection conn, int profile_id, int s_profile_id)
        {
            // Moves every row of profile_id to s_profile_id across all runs and types; the
            // affected row count returned by ExecuteNonQuery is not used.
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = @"UPDATE trn_assessment_c_result 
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
        /// assessment_countを変更する。
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="profile_id"></param>
        /// <param name="old_assessment_count"></param>
        /// <param name="new_assessment_count"></param>
        public static void changeAssessmentCount(SQLiteConnection conn, int profile_id, int old_assessment_count, int new_assessment_count)
        {
            // Renumbers one run of one profile from old_assessment_count to new_assessment_count
            // for all types; rows already stored under the new count stay, so both sets then share
            // that count.
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = @"UPDATE trn_assessment_c_result 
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
        /// Builds the nine-column list for one question of the practice part. index is zero-based
        /// and maps to question_no index + 1, and only answer_type 0 rows are read, in answer_no
        /// order. No rows gives nine empty strings, one row gives that row's toList, and several
        /// rows give each column joined with "/".
        /// </summary>
        public override List<string> getPracticeToList(SQLiteConnection conn, int profile_id, int assessment_count, string type, int index)
        {
            List<string> res = new List<string>();
            List<AssessmentC> list = new List<AssessmentC>();
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = @"SELECT * FROM trn_assessment_c_result 
                    WHERE profile_id = @profile_id AND assessment_count = @assessment_count AND type = @type AND answer_type = 0 AND question_no = @question_no order by answer_no";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("assessment_count", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("type", System.Data.DbType.String));
                cmd.Parameters.Add(new SQLiteParameter("question_no", System.Data.DbType.Int32));
                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["assessment_count"].Value = assessment_count;
                cmd.Parameters["type"].Value = type;
                // Example: index 0 selects question_no 1, index 4 selects question_no 5.
                cmd.Parameters["question_no"].Value = index + 1;
                cmd.Prepare();
                using (SQLiteDataReader dataReader = cmd.ExecuteReader())
                while (dataReader.Read())
                {
                    AssessmentC dto = new AssessmentC();
                    dto.profile_id = Convert.ToInt32(dataReader["profile_id"]);
                    dto.assessment_count = Convert.ToInt32(dataReader["assessment_count"]);
                    dto.type = Convert.ToString(dataReader["type"]);
                    dto.answer_type = Convert.ToInt32(dataReader["answer_type"]);
                    dto.question_no = Convert.ToInt32(dataReader["question_no"]);
                    dto.answer_no = Convert.ToInt32(dataReader["answer_no"]);
                    dto.currect_result = Convert.ToInt32(dataReader["currect_result"]);
                    dto.answer_result = Convert.ToInt32(dataReader["answer_result"]);
                    dto.passed_time = Convert.ToString(dataReader["passed_time"]);
                    dto.ability = Convert.ToDouble(dataReader["ability"]);
                    // Columns that may be NULL are read as 0 so Convert does not throw; ability,
                    // passed_time and the integer columns have no such check.
                    dto.discernment = Convert.ToDouble(dataReader["discernment"] == System.DBNull.Value ? 0 : dataReader["discernment"]);
                    dto.difficulty = Convert.ToDouble(dataReader["difficulty"] == System.DBNull.Value ? 0 : dataReader["difficulty"]);
                    dto.likelihood = Convert.ToDouble(dataReader["likelihood"] == System.DBNull.Value ? 0 : dataReader["likelihood"]);
                    // A NULL task_id becomes the string "0", not "", because the substitute is the
                    // number 0 passed to Convert.ToString.
                    dto.task_id = Convert.ToString(dataReader["task_id"] == System.DBNull.Value ? 0 : dataReader["task_id"]);
                    dto.estimated_ability = Convert.ToDouble(dataReader["estimated_ability"] == System.DBNull.Value ? 0 : dataReader["estimated_ability"]);
                    list.Add(dto);
                }
            }
            // With no rows, toList is called on this instance with empty = true, so its own field
            // values play no part; only the nine blank entries are used.
            if (list.Count == 0) res.AddRange(this.toList(conn, true));
            else if (list.Count == 1) res.AddRange(list[0].toList(conn));
            else
            {
                // The first row seeds the nine entries in the same order toList uses:
                // currect_result, answer_result, seconds, ability, discernment, difficulty,
                // likelihood, task_id, estimated_ability.
                int cnt = 0;
                foreach (AssessmentC dto in list)
                {
                    if (cnt == 0)
                    {
                        res.Add(dto.currect_result.ToString());
                        res.Add(dto.answer_result.ToString());
                        res.Add(converPassedTimeToSecond(dto.passed_time));
                        res.Add(dto.ability.ToString());
                        res.Add(dto.discernment.ToString());
                        res.Add(dto.difficulty.ToString());
                        res.Add(dto.likelihood.ToString());
                        res.Add(dto.task_id.ToString());
                        res.Add(dto.estimated_ability.ToString());
                    }
                    else
                    {
                        // Each later row is appended to the same position with "/", e.g. answers
                        // with currect_result 1, 0, 1 give res[0] = "1/0/1", so every position
                        // ends up listing one value per answer.
                        res[0] = res[0] + "/" + dto.currect_result.ToString();
                        res[1] = res[1] + "/" + dto.answer_result.ToString();
                        res[2] = res[2] + "/" + converPassedTimeToSecond(dto.passed_time);
                        res[3] = res[3] + "/" + dto.ability.ToString();
                        res[4] = res[4] + "/" + dto.discernment.ToString();
                        res[5] = res[5] + "/" + dto.difficulty.ToString();
                        res[6] = res[6] + "/" + dto.likelihood.ToString();
                        res[7] = res[7] + "/" + dto.task_id.ToString();
                        res[8] = res[8] + "/" + dto.estimated_ability.ToString();
                    }
                    cnt++;
                }
            }
            return res;
        }

        /// <summary>
        /// テーブルのデータを取得する
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="profile_id"></param>
        /// <param name="assessment_count"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public override List<AssessmentBaseDto> getResultData(SQLiteConnection conn, int profile_id, int assessment_count, string type)
        {
            // Reads only answer_type 1 rows for one profile, run and type, sorted by question_no
            // then answer_no. They are returned as base-class references, so callers can treat
            // them like other assessment DTOs; no rows gives an empty list.
            List<AssessmentBaseDto> res = new List<AssessmentBaseDto>();
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = @"SELECT * FROM trn_assessment_c_result 
                    WHERE profile_id = @profile_id AND assessment_count = @assessment_count AND type = @type AND answer_type = 1 order by question_no, answer_no";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("assessment_count", System.Data.DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("type", System.Data.DbType.String));
                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["assessment_count"].Value = assessment_count;
                cmd.Parameters["type"].Value = type;
                cmd.Prepare();
                using (SQLiteDataReader dataReader = cmd.ExecuteReader())
                while (dataReader.Read())
                {
                    AssessmentC dto = new AssessmentC();
                    dto.profile_id = Convert.ToInt32(dataReader["profile_id"]);
                    dto.assessment_count = Convert.ToInt32(dataReader["assessment_count"]);
                    dto.type = Convert.ToString(dataReader["type"]);
                    dto.answer_type = Convert.ToInt32(dataReader["answer_type"]);
                    dto.question_no = Convert.ToInt32(dataReader["question_no"]);
                    dto.answer_no = Convert.ToInt32(dataReader["answer_no"]);
                    dto.currect_result = Convert.ToInt32(dataReader["currect_result"]);
                    dto.answer_result = Convert.ToInt32(dataReader["answer_result"]);
                    dto.passed_time = Convert.ToString(dataReader["passed_time"]);
                    dto.ability = Convert.ToDouble(dataReader["ability"]);
                    // Same NULL handling as getPracticeToList: nullable model columns become 0,
                    // and a NULL task_id becomes "0".
                    dto.discernment = Convert.ToDouble(dataReader["discernment"] == System.DBNull.Value ? 0 : dataReader["discernment"]);
                    dto.difficulty = Convert.ToDouble(dataReader["difficulty"] == System.DBNull.Value ? 0 : dataReader["difficulty"]);
                    dto.likelihood = Convert.ToDouble(dataReader["likelihood"] == System.DBNull.Value ? 0 : dataReader["likelihood"]);
                    dto.task_id = Convert.ToString(dataReader["task_id"] == System.DBNull.Value ? 0 : dataReader["task_id"]);
                    dto.estimated_ability = Convert.ToDouble(dataReader["estimated_ability"] == System.DBNull.Value ? 0 : dataReader["estimated_ability"]);
                    res.Add(dto);
                }
            }
            return res;
        }

        /// <summary>
        /// Returns exactly nine strings, so that callers can lay results out in fixed columns; the
        /// doubles use ToString() with the current culture, so the decimal separator depends on the
        /// system's settings.
        /// </summary>
        public override List<string> toList(SQLiteConnection conn, bool empty = false)
        {
            List<string> res = new List<string>();
            // Nine blank entries keep the column count the same as a filled record when there is
            // no data.
            if (empty)
            {
                res.Add("");
                res.Add("");
                res.Add("");
                res.Add("");
                res.Add("");
                res.Add("");
                res.Add("");
                res.Add("");
                res.Add("");
            }
            else
            {
                // This order must match the order used in getPracticeToList, which writes into and
                // appends to positions 0 to 8 by index.
                res.Add(this.currect_result.ToString());
                res.Add(this.answer_result.ToString());
                // passed_time is listed as the text returned by converPassedTimeToSecond, not the
                // stored value.
                res.Add(converPassedTimeToSecond(this.passed_time));
                res.Add(this.ability.ToString());
                res.Add(this.discernment.ToString());
                res.Add(this.difficulty.ToString());
                res.Add(this.likelihood.ToString());
                res.Add(this.task_id.ToString());
                res.Add(this.estimated_ability.ToString());

            }
            return res;
        }
    }
}
