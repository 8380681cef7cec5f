/*
 * Maps D2 answer-history records between JSON, objects and the SQLite table
 * trn_assessment_d2_result_history. A record enters through setJsonValue and is written by one of
 * the two insert overloads, which build a parameterized INSERT and pass it to the base class's
 * execDb. select rebuilds objects from the rows of one profile and assessment count, and delete,
 * changeProfileId and changeAssessmentCount edit those rows in the table directly. The three
 * list-producing overrides at the end return empty lists, so this type yields no output lines or
 * result data through them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using log4net;

using WAVESCommonLib.src.common;


namespace WAVESCommonLib.src.dto.db
{
    /// <summary>
    /// Each instance stands for one history row. The DataMember names equal both the JSON keys read
    /// in setJsonValue and the table's column names. profile_id, assessment_count and
    /// assessment_type are inherited from AssessmentBaseDto.
    /// </summary>
    [Serializable()]
    [DataContract]
    public class AssessmentD2History : AssessmentBaseDto
    {
        // -----------------------------------------------------------------------
        // D2 process history 結果データ                                      Start
        // -----------------------------------------------------------------------
        [DataMember(Name = "answer_type")]
        public int answer_type { get; set; } = 0;

        [DataMember(Name = "question_no")]
        public int question_no { get; set; } = 0;

        [DataMember(Name = "answer_no")]
        public int answer_no { get; set; } = 0;

        [DataMember(Name = "ser")]
        public int ser { get; set; } = 0;

        [DataMember(Name = "button_no")]
        public int button_no { get; set; } = 0;

        [DataMember(Name = "selected")]
        public int selected { get; set; } = 0;

        /// <summary>
        /// Kept as text rather than parsed: setJsonValue takes the JSON token's string form and
        /// select reads the column back with Convert.ToString, so the format is whatever the source
        /// supplied.
        /// </summary>
        [DataMember(Name = "passed_time")]
        public string passed_time { get; set; } = "";

        // -----------------------------------------------------------------------
        // D2 process history 結果データ                                        End
        // -----------------------------------------------------------------------


        public override void setJsonValue(int profile_id, int assessment_count, string assessment_type, JObject res)
        {
            // The identifying values come from the caller's arguments, not from the JSON object,
            // so res only has to carry the seven answer fields.
            this.profile_id = profile_id;
            this.assessment_count = assessment_count;
            this.assessment_type = assessment_type;

            // The explicit int casts on JToken throw if a key is missing or its value cannot be
            // converted. No field falls back to its default of 0.
            this.answer_type = (int)res["answer_type"];
            this.question_no = (int)res["question_no"];
            this.answer_no = (int)res["answer_no"];
            this.ser = (int)res["ser"];
            this.button_no = (int)res["button_no"];
            this.selected = (int)res["selected"];
            // A missing "passed_time" key makes the indexer return null, and ToString on it then
            // throws.
            this.passed_time = res["passed_time"].ToString();
        }

        /// <summary>
        /// Writes the object's own profile_id and assessment_count, as set by setJsonValue or
        /// select. assessment_type has no column and is not stored.
        /// </summary>
        public override void insert(SQLiteConnection conn)
        {
            using (SQLiteCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = @"insert into trn_assessment_d2_result_history 
                ( profile_id,  assessment_count,  answer_type,  question_no,  answer_no,  ser,  button_no,  selected,  passed_time) values 
                (@profile_id, @assessment_count, @answer_type, @question_no, @answer_no, @ser, @button_no, @selected, @passed_time)";


                cmd.Parameters.Add("profile_id", DbType.Int32);
                cmd.Parameters.Add("assessment_count", DbType.Int32);
                cmd.Parameters.Add("answer_type", DbType.Int32);
                cmd.Parameters.Add("question_no", DbType.Int32);
                cmd.Parameters.Add("answer_no", DbType.Int32);
                cmd.Parameters.Add("ser", DbType.Int32);
                cmd.Parameters.Add("button_no", DbType.Int32);
                cmd.Parameters.Add("selected", DbType.Int32);
                cmd.Parameters.Add("passed_time", DbType.String);


                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["assessment_count"].Value = assessment_count;
                cmd.Parameters["answer_type"].Value = answer_type;
                cmd.Parameters["question_no"].Value = question_no;
                cmd.Parameters["answer_no"].Value = answer_no;
                cmd.Parameters["ser"].Value = ser;
                cmd.Parameters["button_no"].Value = button_no;
                cmd.Parameters["selected"].Value = selected;
                // If passed_time has been set to null, this line throws before the statement is
                // prepared or run.
                cmd.Parameters["passed_time"].Value = passed_time.ToString();
                cmd.Prepare();

                // Execution goes through the base class's execDb, whereas delete and the change
                // methods below call ExecuteNonQuery themselves.
                execDb(cmd);
            }
        }

        /// <summary>
        /// The SQL and parameters match the single-argument overload. The only difference is that
        /// profile id and assessment count come from testRunData rather than from this object's
        /// fields.
        /// </summary>
        public override void insert(SQLiteConnection conn, TestRunData testRunData)
        {
            using (SQLiteCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = @"insert into trn_assessment_d2_result_history 
                ( profile_id,  assessment_count,  answer_type,  question_no,  answer_no,  ser,  button_no,  selected,  passed_time) values 
                (@profile_id, @assessment_count, @answer_type, @question_no, @answer_no, @ser, @button_no, @selected, @passed_time)";


                cmd.Parameters.Add("profile_id", DbType.Int32);
                cmd.Parameters.Add("assessment_count", DbType.Int32);
                cmd.Parameters.Add("answer_type", DbType.Int32);
                cmd.Parameters.Add("question_no", DbType.Int32);
                cmd.Parameters.Add("answer_no", DbType.Int32);
                cmd.Parameters.Add("ser", DbType.Int32);
                cmd.Parameters.Add("button_no", DbType.Int32);
                cmd.Parameters.Add("selected", DbType.Int32);
                cmd.Parameters.Add("passed_time", DbType.String);

                // The object's profile_id and assessment_count are ignored here. Example: an
                // object loaded with profile 5, count 2 is written as profile 7, count 4 if
                // testRunData holds profile 7 and runCnt 4.
                cmd.Parameters["profile_id"].Value = testRunData.profile.getProfileId();
                cmd.Parameters["assessment_count"].Value = testRunData.runCnt;
                cmd.Parameters["answer_type"].Value = answer_type;
                cmd.Parameters["question_no"].Value = question_no;
                cmd.Parameters["answer_no"].Value = answer_no;
                cmd.Parameters["ser"].Value = ser;
                cmd.Parameters["button_no"].Value = button_no;
                cmd.Parameters["selected"].Value = selected;
                cmd.Parameters["passed_time"].Value = passed_time.ToString();
                cmd.Prepare();

                execDb(cmd);
            }
        }

        /// <summary>
        /// The argument is ignored, and the same key is returned for every assessment_type.
        /// </summary>
        public static string getJsonKey(string assessment_type)
        {
            return "assessment_d2_result_history";
        }

        /// <summary>
        /// assessment_d2_result_history 情報を取得する
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="profile_id"></param>
        /// <param name="assessment_count"></param>
        /// <param name="assessment_type"></param>
        /// <returns></returns>
        public static ArrayList select(SQLiteConnection conn, int profile_id, int assessment_count, string assessment_type)
        {
            // Returns an empty ArrayList when no rows match. Callers must cast each element to
            // AssessmentD2History.
            ArrayList arr = new ArrayList();

            using (SQLiteCommand cmd = conn.CreateCommand())
            {
                // The filter uses only profile_id and assessment_count. The assessment_type
                // argument takes no part in the query.
                cmd.CommandText = "SELECT * FROM trn_assessment_d2_result_history WHERE profile_id = @profile_id AND assessment_count = @assessment_count";
                cmd.Parameters.Add("profile_id", DbType.Int32);
                cmd.Parameters.Add("assessment_count", DbType.Int32);

                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["assessment_count"].Value = assessment_count;
                cmd.Prepare();

                // The reader is disposed when the loop ends, before the command that owns it is
                // disposed.
                using (SQLiteDataReader sdr = cmd.ExecuteReader())
                while (sdr.Read())
                {
                    AssessmentD2History d2Res = new AssessmentD2History();
                    // Convert.ToInt32 throws on a NULL column value, which arrives as DBNull.
                    // Convert.ToString instead turns DBNull into an empty string for passed_time.
                    d2Res.profile_id = Convert.ToInt32(sdr["profile_id"]);
                    d2Res.assessment_count = Convert.ToInt32(sdr["assessment_count"]);
                    // The table has no assessment_type column, so every object read back is
                    // labelled "D2" whatever the caller passed.
                    d2Res.assessment_type = "D2"; // 固定値

                    d2Res.answer_type = Convert.ToInt32(sdr["answer_type"]);
                    d2Res.question_no = Convert.ToInt32(sdr["question_no"]);
                    d2Res.answer_no = Convert.ToInt32(sdr["answer_no"]);
                    d2Res.ser = Convert.ToInt32(sdr["ser"]);
                    d2Res.button_no = Convert.ToInt32(sdr["button_no"]);
                    d2Res.selected = Convert.ToInt32(sdr["selected"]);
                    d2Res.passed_time = Convert.ToString(sdr["passed_time"]);

                    arr.Add(d2Res);
                }
            }

            return arr;
        }

        /// <summary>
        /// assessment_d2_result_history 情報について指定位置を削除
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="profile_id"></param>
        /// <param name="assessment_count"></param>
        /// <returns></returns>
        public static void delete(SQLiteConnection conn, int profile_id, int assessment_count, string assessment_type)
        {
            using (SQLiteCommand cmd = conn.CreateCommand())
            {
                // Deletes every history row of that profile and count in one statement.
                // assessment_type is unused, and deleting when nothing matches is not an error.
                cmd.CommandText = "DELETE FROM trn_assessment_d2_result_history WHERE profile_id = @profile_id AND assessment_count = @assessment_count";
                cmd.Parameters.Add("profile_id", DbType.Int32);
                cmd.Parameters.Add("assessment_count", DbType.Int32);

                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["assessment_count"].Value = assessment_count;
                cmd.Prepare();

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 指定位置のProfileIdの変更
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="profile_id"></param>
        /// <param name="s_profile_id"></param>
        public static void changeProfileId(SQLiteConnection conn, int profile_id, int s_profile_id)
        {
            using (SQLiteCommand cmd = conn.CreateCommand())
            {
                // Moves all rows of profile_id to s_profile_id across every assessment count.
                // Example: profile 5 with counts 1 and 2 becomes profile 9 with counts 1 and 2.
                // Any rows profile 9 already had for those counts stay, so both sets then share
                // the same keys.
                cmd.CommandText = @"UPDATE trn_assessment_d2_result_history 
                SET 
                    profile_id = @s_profile_id
                WHERE 
                    profile_id = @profile_id";

                cmd.Parameters.Add("s_profile_id", DbType.Int32);
                cmd.Parameters.Add("profile_id", DbType.Int32);

                cmd.Parameters["s_profile_id"].Value = s_profile_id;
                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Prepare();

                cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// 指定位置のassessment_countの変更
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="profile_id"></param>
        /// <param name="old_assessment_count"></param>
        /// <param name="new_assessment_count"></param>
        public static void changeAssessmentCount(SQLiteConnection conn, int profile_id, int old_assessment_count, int new_assessment_count)
        {
            using (SQLiteCommand cmd = conn.CreateCommand())
            {
                // Renumbers a single run of one profile. Example: profile 5, old count 3, new
                // count 4 relabels run 3 as run 4. Existing count-4 rows are left in place, so the
                // two runs' rows become indistinguishable.
                cmd.CommandText = @"UPDATE trn_assessment_d2_result_history 
                SET 
                    assessment_count = @new_assessment_count
                WHERE 
                    profile_id = @profile_id AND assessment_count = @old_assessment_count";

                cmd.Parameters.Add("new_assessment_count", DbType.Int32);
                cmd.Parameters.Add("profile_id", DbType.Int32);
                cmd.Parameters.Add("old_assessment_count", DbType.Int32);

                // Parameter values are bound by name, so the order in which they are added and set
                // does not have to follow their order in the SQL.
                cmd.Parameters["new_assessment_count"].Value = new_assessment_count;
                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["old_assessment_count"].Value = old_assessment_count;
                cmd.Prepare();

                cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Always returns an empty list, whatever the arguments. No query is run and the connection
        /// is not used.
        /// </summary>
        public override List<string> getPracticeToList(SQLiteConnection conn, int profile_id, int assessment_count, string type, int index)
        {
            List<string> lines = new List<string>();

            return lines;
        }

        /// <summary>
        /// Always returns an empty list, so this type supplies no result data through the
        /// base-class interface. select is the only way to read rows back.
        /// </summary>
        public override List<AssessmentBaseDto> getResultData(SQLiteConnection conn, int profile_id, int assessment_count, string type)
        {
            List<AssessmentBaseDto> arr = new List<AssessmentBaseDto>();

            return arr;
        }

        /// <summary>
        /// Returns an empty list whether or not empty is true, so these records add no lines where
        /// toList output is gathered.
        /// </summary>
        public override List<string> toList(SQLiteConnection conn, bool empty = false)
        {
            List<string> lines = new List<string>();

            return lines;
        }
    }
}
