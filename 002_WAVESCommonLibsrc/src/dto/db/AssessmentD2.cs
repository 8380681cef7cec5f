/*
 * Maps one answer row of trn_assessment_d2_result. The class fills itself from a JSON object or
 * from database rows, writes itself back with parameterized inserts, and offers static helpers
 * that select, delete and re-key rows by profile and assessment count. getPracticeToList and
 * toList turn a row into four strings for a single question. Two of those strings are rebuilt from
 * trn_assessment_d2_result_history: one holds the buttons left selected at the end, the other
 * holds every click in order with its time. Key fields, execDb and converPassedTimeToSecond come
 * from AssessmentBaseDto.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Runtime.Serialization;

namespace WAVESCommonLib.src.dto.db
{
    /// <summary>
    /// Each instance is one answer row, and the DataMember names match the table's column names.
    /// Rows built from the database always get assessment_type "D2", whatever the stored data
    /// holds.
    /// </summary>
    [Serializable]
    [DataContract]
    public class AssessmentD2 : AssessmentBaseDto
    {
        /// <summary>
        /// The queries here split rows by this value: getPracticeToList reads only rows with 0, and
        /// getResultData reads only rows with 1.
        /// </summary>
        [DataMember(Name = "answer_type")]
        public int answer_type { set; get; } = 0;
        [DataMember(Name = "question_no")]
        public int question_no { set; get; } = 0;
        [DataMember(Name = "answer_no")]
        public int answer_no { set; get; } = 0;
        [DataMember(Name = "currect_result")]
        public int currect_result { set; get; } = 0;
        /// <summary>
        /// Kept as a string in whatever form the JSON or the table gives it; toList passes it
        /// through converPassedTimeToSecond for output.
        /// </summary>
        [DataMember(Name = "passed_time")]
        public string passed_time { set; get; } = "";

        /// <summary>
        /// Copies the three key values from the arguments and the five answer fields from res. All
        /// five keys must be present: a missing integer key makes its cast fail, and a missing
        /// passed_time makes ToString fail.
        /// </summary>
        public override void setJsonValue(int profile_id, int assessment_count, string assessment_type, JObject res)
        {
            this.profile_id = profile_id;
            this.assessment_count = assessment_count;
            this.assessment_type = assessment_type;
            this.answer_type = (int) res["answer_type"];
            this.question_no = (int)res["question_no"];
            this.answer_no = (int)res["answer_no"];
            this.currect_result = (int)res["currect_result"];
            this.passed_time = res["passed_time"].ToString();
        }

        /// <summary>
        /// Inserts this object as one row, taking profile_id and assessment_count from its own
        /// fields. The parameters are declared with types first and given values afterwards; the
        /// command is prepared and then run through the base class's execDb.
        /// </summary>
        public override void insert(SQLiteConnection conn)
        {
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = @"insert into trn_assessment_d2_result 
                ( profile_id,  assessment_count,  answer_type,  question_no,  answer_no,  currect_result,  passed_time) values 
                (@profile_id, @assessment_count, @answer_type, @question_no, @answer_no, @currect_result, @passed_time)";

                cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("assessment_count", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("answer_type", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("question_no", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("answer_no", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("currect_result", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("passed_time", DbType.String));

                cmd.Parameters["profile_id"].Value = this.profile_id;
                cmd.Parameters["assessment_count"].Value = this.assessment_count;
                cmd.Parameters["answer_type"].Value = this.answer_type;
                cmd.Parameters["question_no"].Value = this.question_no;
                cmd.Parameters["answer_no"].Value = this.answer_no;
                cmd.Parameters["currect_result"].Value = this.currect_result;
                cmd.Parameters["passed_time"].Value = this.passed_time.ToString();
                cmd.Prepare();
                base.execDb(cmd);
            }
        }

        /// <summary>
        /// Same insert, except profile_id comes from testRunData.profile.getProfileId() and
        /// assessment_count from testRunData.runCnt. The instance's own key fields are neither used
        /// nor updated, so after this call the object may not match the row it wrote.
        /// </summary>
        public override void insert(SQLiteConnection conn, TestRunData testRunData)
        {
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = @"insert into trn_assessment_d2_result 
                ( profile_id,  assessment_count,  answer_type,  question_no,  answer_no,   currect_result,  passed_time) values 
                (@profile_id, @assessment_count, @answer_type, @question_no, @answer_no,  @currect_result, @passed_time)";

                cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("assessment_count", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("answer_type", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("question_no", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("answer_no", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("currect_result", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("passed_time", DbType.String));
                
                cmd.Parameters["profile_id"].Value = testRunData.profile.getProfileId();
                cmd.Parameters["assessment_count"].Value = testRunData.runCnt;
                cmd.Parameters["answer_type"].Value = this.answer_type;
                cmd.Parameters["question_no"].Value = this.question_no;
                cmd.Parameters["answer_no"].Value = this.answer_no;
                cmd.Parameters["currect_result"].Value = this.currect_result;
                cmd.Parameters["passed_time"].Value = this.passed_time.ToString();
                cmd.Prepare();
                base.execDb(cmd);
            }
        }

        /// <summary>
        /// Returns the same JSON key whatever assessment_type is passed.
        /// </summary>
        public static string getJsonKey(string assessment_type)
        {
            return "assessment_d2_result";
        }

        /// <summary>
        /// データベースから値を取得します。
        /// </summary>
        public static ArrayList select(SQLiteConnection conn, int profile_id, int assessment_count, string assessment_type)
        {
            // Returns every row for the profile and count, with both answer types mixed together.
            // There is no ORDER BY, so rows come back in whatever order SQLite yields them. Only
            // profile_id and assessment_count filter the rows. No matching rows gives an empty
            // list rather than null.
            ArrayList list = new ArrayList();
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = @"SELECT * FROM trn_assessment_d2_result WHERE profile_id = @profile_id AND assessment_count = @assessment_count";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("assessment_count", DbType.Int32));
                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["assessment_count"].Value = assessment_count;
                cmd.Prepare();

                // The reader is disposed when the loop ends, and the command is disposed after
                // that by the outer using.
                using (SQLiteDataReader rdr = cmd.ExecuteReader())
                while (rdr.Read())
                {
                    AssessmentD2 dto = new AssessmentD2();
                    dto.profile_id = Convert.ToInt32(rdr["profile_id"]);
                    dto.assessment_count = Convert.ToInt32(rdr["assessment_count"]);
                    dto.assessment_type = "D2";
                    dto.answer_type = Convert.ToInt32(rdr["answer_type"]);
                    dto.question_no = Convert.ToInt32(rdr["question_no"]);
                    dto.answer_no = Convert.ToInt32(rdr["answer_no"]);
                    dto.currect_result = Convert.ToInt32(rdr["currect_result"]);
                    dto.passed_time = Convert.ToString(rdr["passed_time"]);
                    list.Add(dto);
                }
            }
            return list;
        }


        /// <summary>
        /// Removes every row for this profile and count, of both answer types. The history table
        /// read by toList is not touched here.
        /// </summary>
        public static void delete(SQLiteConnection conn, int profile_id, int assessment_count, string assessment_type)
        {
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = @"DELETE FROM trn_assessment_d2_result WHERE profile_id = @profile_id AND assessment_count = @assessment_count";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("assessment_count", DbType.Int32));
                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["assessment_count"].Value = assessment_count;
                cmd.Prepare();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Moves every row of profile_id to s_profile_id, across all assessment counts. Only
        /// trn_assessment_d2_result is updated.
        /// </summary>
        public static void changeProfileId(SQLiteConnection conn, int profile_id, int s_profile_id)
        {
            using (SQLiteCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText =
                    @"UPDATE trn_assessment_d2_result 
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

        /// <summary>
        /// Renumbers a single run of one profile. If rows with new_assessment_count already exist,
        /// both sets of rows end up sharing that count, and select or delete will then treat them
        /// as one run.
        /// </summary>
        public static void changeAssessmentCount(SQLiteConnection conn, int profile_id, int old_assessment_count, int new_assessment_count)
        {
            using (SQLiteCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText =
                    @"UPDATE trn_assessment_d2_result 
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

        /// <summary>
        /// Builds the four output strings for a single question, using answer_type 0 rows. index is
        /// zero-based while question_no is one-based, so index 0 reads question 1.
        /// </summary>
        public override List<string> getPracticeToList(SQLiteConnection conn, int profile_id, int assessment_count, string type, int index)
        {
            List<string> stList = new List<string>();
            List<AssessmentD2> list = new List<AssessmentD2>();
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = @"SELECT * FROM trn_assessment_d2_result 
                    WHERE profile_id = @profile_id AND assessment_count = @assessment_count AND answer_type = 0 AND question_no = @question_no order by answer_no";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("assessment_count", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("question_no", DbType.Int32));
                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["assessment_count"].Value = assessment_count;
                // The +1 shift is what lines the zero-based index up with the stored question
                // numbers; dropping it would read the next question.
                cmd.Parameters["question_no"].Value = index + 1;
                cmd.Prepare();

                using (SQLiteDataReader rdr = cmd.ExecuteReader())
                while (rdr.Read())
                {
                    AssessmentD2 dto = new AssessmentD2();
                    dto.profile_id = Convert.ToInt32(rdr["profile_id"]);
                    dto.assessment_count = Convert.ToInt32(rdr["assessment_count"]);
                    dto.assessment_type = "D2";
                    dto.answer_type = Convert.ToInt32(rdr["answer_type"]);
                    dto.question_no = Convert.ToInt32(rdr["question_no"]);
                    dto.answer_no = Convert.ToInt32(rdr["answer_no"]);
                    dto.currect_result = Convert.ToInt32(rdr["currect_result"]);
                    dto.passed_time = Convert.ToString(rdr["passed_time"]);
                    list.Add(dto);
                }
            }
            // Exactly four strings are always returned. With no rows, this object's toList(conn,
            // true) supplies four empty strings. With one row, that row is used. With several
            // rows, the last one is used, which is the highest answer_no because of the ORDER BY.
            if (list.Count == 0)
                stList.AddRange(this.toList(conn, true));
            else if (list.Count == 1)
                stList.AddRange(list[0].toList(conn, false));
            else
            {
                // For example, rows with answer_no 1, 2 and 3 give Count 3, so idx is 2 and
                // answer_no 3 is chosen.
                int idx = list.Count - 1;
                stList.AddRange(list[idx].toList(conn, false));
            }
            return stList;
        }


        /// <summary>
        /// Returns the answer_type 1 rows for the run, sorted by question_no and then answer_no, as
        /// base-typed DTOs so callers can handle every assessment type the same way.
        /// </summary>
        public override List<AssessmentBaseDto> getResultData(SQLiteConnection conn, int profile_id, int assessment_count, string type)
        {
            List<AssessmentBaseDto> list = new List<AssessmentBaseDto>();
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = @"SELECT * FROM trn_assessment_d2_result 
                    WHERE profile_id = @profile_id AND assessment_count = @assessment_count AND answer_type = 1 order by question_no, answer_no";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("assessment_count", DbType.Int32));
                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["assessment_count"].Value = assessment_count;
                cmd.Prepare();

                using (SQLiteDataReader rdr = cmd.ExecuteReader())
                while (rdr.Read())
                {
                    AssessmentD2 dto = new AssessmentD2();
                    dto.profile_id = Convert.ToInt32(rdr["profile_id"]);
                    dto.assessment_count = Convert.ToInt32(rdr["assessment_count"]);
                    dto.assessment_type = "D2";
                    dto.answer_type = Convert.ToInt32(rdr["answer_type"]);
                    dto.question_no = Convert.ToInt32(rdr["question_no"]);
                    dto.answer_no = Convert.ToInt32(rdr["answer_no"]);
                    dto.currect_result = Convert.ToInt32(rdr["currect_result"]);
                    dto.passed_time = Convert.ToString(rdr["passed_time"]);
                    list.Add(dto);
                }
            }
            return list;
        }

        /// <summary>
        /// Produces the columns in a fixed order: currect_result, final selected buttons, click
        /// sequence, and time in seconds. When empty is true it adds four empty strings and runs no
        /// queries, which keeps the column count the same for questions with no data.
        /// </summary>
        public override List<string> toList(SQLiteConnection conn, bool empty = false)
        {
            List<string> instList = new List<string>();
            if (empty)
            {
                instList.Add("");
                instList.Add("");
                instList.Add("");
                instList.Add("");
            }
            else
            {
                instList.Add(this.currect_result.ToString());
                // Both history lookups match on all five of this row's key fields, so the row's
                // profile_id, assessment_count, answer_type, question_no and answer_no must be set
                // before this is called.
                instList.Add(this.getAnswerResultToList(conn));
                instList.Add(this.getAnswerResultSelectedToList(conn));
                instList.Add(this.converPassedTimeToSecond(this.passed_time));
            }
            return instList;
        }
        /// <summary>
        /// Returns the buttons still selected at the end, joined by "/". For example, grouped rows
        /// (3,1), (5,1), (3,0), in order of latest click, leave the dictionary at {3:0, 5:1}, so
        /// the result is "5".
        /// </summary>
        private string getAnswerResultToList(SQLiteConnection conn)
        {
            string ret = "";
            int ct = 0;
            Dictionary<int, int> bcDict = new Dictionary<int, int>();

            // 時間以外の項目を取得する
            using (var cmd = conn.CreateCommand())
            {
                // Grouping by button_no and selected leaves one row per distinct button and state
                // pair, ordered by that pair's latest click. The loop below keeps, for each button,
                // the selected value of the last row it reads, which is its final state.
                cmd.CommandText = @"
                    SELECT 
                        *
                    FROM
                        trn_assessment_d2_result_history AS hs
                    WHERE
                        hs.profile_id = @profile_id AND 
                        hs.assessment_count = @assessment_count AND 
                        hs.answer_type = @answer_type AND 
                        hs.question_no = @question_no AND 
                        hs.answer_no = @answer_no
                    group by hs.button_no, hs.selected
                    order by max(hs.ser)";

                cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("assessment_count", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("answer_type", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("question_no", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("answer_no", DbType.Int32));

                cmd.Parameters["profile_id"].Value = this.profile_id;
                cmd.Parameters["assessment_count"].Value = this.assessment_count;
                cmd.Parameters["answer_type"].Value = this.answer_type;
                cmd.Parameters["question_no"].Value = this.question_no;
                cmd.Parameters["answer_no"].Value = this.answer_no;
                cmd.Prepare();

                // Starts from an empty dictionary, so a button with no history rows never shows up
                // in the result.
                bcDict = new Dictionary<int, int>();
                using (SQLiteDataReader rdr = cmd.ExecuteReader())
                while (rdr.Read())
                {
                    // A button can appear twice, once with each selected value. Overwriting the
                    // entry means the later row wins, and because of the ORDER BY the later row is
                    // the more recent state.
                    int bc = Convert.ToInt32(rdr["button_no"]);
                    if (bcDict.ContainsKey(bc))
                    {
                        bcDict[bc] = Convert.ToInt32(rdr["selected"]);
                    }
                    else
                    {
                        bcDict.Add(bc, Convert.ToInt32(rdr["selected"]));
                    }
                }
            }

            // 選択解除されているものを除外してから文字列に結合させる
            foreach (KeyValuePair<int, int> kvp in bcDict)
            {
                // A final value of 0 means the button ended up deselected, so it is left out of
                // the result.
                if (kvp.Value == 0)
                    continue;
                // ct counts the buttons written so far, so only the first one is added without a
                // leading "/". For example, buttons 2, 5 and 7 give "2/5/7".
                if (ct == 0)
                {
                    ret = kvp.Key.ToString();
                }
                else
                {
                    ret = ret + "/" + kvp.Key.ToString();
                }
                ct++;
            }

            // When no button ends up selected, or there is no history, the result is an empty
            // string.
            return ret;
        }

        /// <summary>
        /// Lists every history click for this answer in ser order, including clicks that deselected
        /// a button, with nothing grouped or removed. Each click is written as "[button:time]",
        /// where time is passed_time converted to seconds, and the clicks are joined by "/".
        /// </summary>
        private string getAnswerResultSelectedToList(SQLiteConnection conn)
        {
            string ret = "";
            int ct = 0;

            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = @"
                    SELECT 
                        *
                    FROM
                        trn_assessment_d2_result_history AS hs
                    WHERE
                        hs.profile_id = @profile_id AND 
                        hs.assessment_count = @assessment_count AND 
                        hs.answer_type = @answer_type AND 
                        hs.question_no = @question_no AND 
                        hs.answer_no = @answer_no
                    order by hs.ser";

                cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("assessment_count", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("answer_type", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("question_no", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("answer_no", DbType.Int32));

                cmd.Parameters["profile_id"].Value = this.profile_id;
                cmd.Parameters["assessment_count"].Value = this.assessment_count;
                cmd.Parameters["answer_type"].Value = this.answer_type;
                cmd.Parameters["question_no"].Value = this.question_no;
                cmd.Parameters["answer_no"].Value = this.answer_no;
                cmd.Prepare();

                using (SQLiteDataReader rdr = cmd.ExecuteReader())
                while (rdr.Read())
                {
                    // Only the first click is written without a leading "/". For example, clicks
                    // on buttons 3, 5 and 3 give "[3:t1]/[5:t2]/[3:t3]".
                    if (ct == 0)
                    {
                        ret = "[" + Convert.ToInt32(rdr["button_no"]).ToString() + ":" + this.converPassedTimeToSecond(Convert.ToString(rdr["passed_time"])) + "]";
                    }
                    else
                    {
                        ret = ret + "/[" + Convert.ToInt32(rdr["button_no"]).ToString() + ":" + this.converPassedTimeToSecond(Convert.ToString(rdr["passed_time"])) + "]";
                    }
                    ct++;
                }
            }
            // With no history rows the result is an empty string.
            return ret;
        }
    }
}
