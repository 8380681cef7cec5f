/*
 * Stores the rows of the trn_assessment_e_answer table and moves them between answer input, JSON
 * and a SQLite connection. Each row holds one from/to index pair and a line-or-eraser flag, keyed
 * by profile, assessment count, answer type, question number, answer number and a sequence number.
 * Rows are built in three ways: convertDtoByAnswer expands drawn lines into numbered rows,
 * setJsonValue fills one row from a JSON object, and select reads rows back. The insert overloads
 * write one row at a time, while delete, changeProfileId and changeAssessmentCount act on every
 * row that matches a profile, and a count where one is given.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Runtime.Serialization;
using System.Windows.Controls;
using WAVESCommonLib.src.dto.page;

namespace WAVESCommonLib.src.dto.db
{
    /// <summary>
    /// Each DataMember name matches both the JSON key that setJsonValue reads and the column name
    /// that insert and select use, so renaming one means renaming all three.
    /// </summary>
    [Serializable]
    [DataContract]
    public class AssessmentEAnswer : AssessmentBaseDto
    {
        [DataMember(Name = "answer_type")]
        public int answer_type { get; set; } = 0;
        [DataMember(Name = "question_no")]
        public int question_no { get; set; } = 0;
        [DataMember(Name = "answer_no")]
        public int answer_no { get; set; } = 0;
        /// <summary>
        /// Sequence number within one answer. convertDtoByAnswer numbers it from 1 in the order of
        /// the input list.
        /// </summary>
        [DataMember(Name = "ser")]
        public int ser { get; set; } = 0;
        /// <summary>
        /// answer_result_from and answer_result_to hold the first and second entries of a line's
        /// answerIndexes.
        /// </summary>
        [DataMember(Name = "answer_result_from")]
        public int answer_result_from { get; set; } = 0;
        [DataMember(Name = "answer_result_to")]
        public int answer_result_to { get; set; } = 0;
        [DataMember(Name = "line_or_eraser_flg")]
        public int line_or_eraser_flg { get; set; } = 0;

        /// <summary>
        /// Turns each line in answerList into one row that shares the five key values passed in.
        /// For example, three lines give three rows with ser 1, 2 and 3. An empty list returns an
        /// empty list. Any answerIndexes with fewer than two entries throws on the index access.
        /// </summary>
        public static List<AssessmentEAnswer> convertDtoByAnswer(int profile_id, int assessment_count, int answer_type, int question_no, int answer_no, 
                                                                 List<AssessmentELineDto> answerList) 
        {
            List<AssessmentEAnswer> rtn = new List<AssessmentEAnswer>();


            // The counter starts at 1, so ser is 1-based and has no gaps within a single call.
            int count = 1;
            foreach (var answerInfo in answerList)
            {
                //配列データ生成
                AssessmentEAnswer dto = new AssessmentEAnswer();
                dto.profile_id = profile_id;
                dto.assessment_count = assessment_count;
                dto.answer_type = answer_type;
                dto.question_no = question_no;
                dto.answer_no = answer_no;

                //結果リストにセット
                dto.ser = count;
                // Only the first two entries of answerIndexes are read. Any further entries are
                // ignored.
                dto.answer_result_from = answerInfo.answerIndexes[0];
                dto.answer_result_to = answerInfo.answerIndexes[1];
                dto.line_or_eraser_flg = answerInfo.line_or_eraser_flg;

                count++;
                rtn.Add(dto);
            }

            return rtn;
        }

        /// <summary>
        /// Takes profile_id and assessment_count from the arguments and the remaining seven fields
        /// from res. Each value is cast straight to int, so a missing key or a non-numeric value
        /// throws instead of leaving the default 0. This method does not set assessment_type.
        /// </summary>
        public override void setJsonValue(int profile_id, int assessment_count, string assessment_type, JObject res)
        {
            this.profile_id = profile_id;
            this.assessment_count = assessment_count;

            //回答種別
            this.answer_type = (int)res["answer_type"];

            //問題番号
            this.question_no = (int)res["question_no"];

            //回答番号
            this.answer_no = (int)res["answer_no"];

            //順番号
            this.ser = (int)res["ser"];

            //回答結果(自)
            this.answer_result_from = (int)res["answer_result_from"];

            //回答結果(至)
            this.answer_result_to = (int)res["answer_result_to"];

            //線/消しゴム区分
            this.line_or_eraser_flg = (int)res["line_or_eraser_flg"];
        }

        /// <summary>
        /// Writes this object's own nine fields as one row. Every parameter is declared Int32 and
        /// then looked up by name to bind its value, so the names in CommandText, Parameters.Add
        /// and the indexer must match exactly. The prepared command is handed to the base class's
        /// execDb.
        /// </summary>
        public override void insert(SQLiteConnection conn)
        {

            using (var cmd = conn.CreateCommand())
            {
                //コマンド文
                cmd.CommandText = @"insert into trn_assessment_e_answer 
                ( profile_id,  assessment_count,  answer_type,  question_no,  answer_no,  ser,  answer_result_from,  answer_result_to,  line_or_eraser_flg) values 
                (@profile_id, @assessment_count, @answer_type, @question_no, @answer_no, @ser, @answer_result_from, @answer_result_to, @line_or_eraser_flg)";

                //プレパレート文
                cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("assessment_count", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("answer_type", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("question_no", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("answer_no", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("ser", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("answer_result_from", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("answer_result_to", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("line_or_eraser_flg", DbType.Int32));

                //値のセット
                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["assessment_count"].Value = assessment_count;
                cmd.Parameters["answer_type"].Value = answer_type;
                cmd.Parameters["question_no"].Value = question_no;
                cmd.Parameters["answer_no"].Value = answer_no;
                cmd.Parameters["ser"].Value = ser;
                cmd.Parameters["answer_result_from"].Value = answer_result_from;
                cmd.Parameters["answer_result_to"].Value = answer_result_to;
                cmd.Parameters["line_or_eraser_flg"].Value = line_or_eraser_flg;

                // The command is prepared after its parameters are bound and before it is run.
                cmd.Prepare();

                execDb(cmd);
            }
        }

        /// <summary>
        /// Same insert as above, except that profile_id comes from
        /// testRunData.profile.getProfileId() and assessment_count comes from testRunData.runCnt.
        /// The stored row therefore belongs to that run whatever this object holds, and this
        /// object's own profile_id and assessment_count are not updated to match.
        /// </summary>
        public override void insert(SQLiteConnection conn, TestRunData testRunData)
        {

            using (var cmd = conn.CreateCommand())
            {
                //コマンド文
                cmd.CommandText = @"insert into trn_assessment_e_answer 
                ( profile_id,  assessment_count,  answer_type,  question_no,  answer_no,  ser,  answer_result_from,  answer_result_to,  line_or_eraser_flg) values 
                (@profile_id, @assessment_count, @answer_type, @question_no, @answer_no, @ser, @answer_result_from, @answer_result_to, @line_or_eraser_flg)";

                //プレパレート文
                cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("assessment_count", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("answer_type", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("question_no", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("answer_no", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("ser", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("answer_result_from", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("answer_result_to", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("line_or_eraser_flg", DbType.Int32));

                //値のセット
                cmd.Parameters["profile_id"].Value = testRunData.profile.getProfileId();
                cmd.Parameters["assessment_count"].Value = testRunData.runCnt;
                cmd.Parameters["answer_type"].Value = answer_type;
                cmd.Parameters["question_no"].Value = question_no;
                cmd.Parameters["answer_no"].Value = answer_no;
                cmd.Parameters["ser"].Value = ser;
                cmd.Parameters["answer_result_from"].Value = answer_result_from;
                cmd.Parameters["answer_result_to"].Value = answer_result_to;
                cmd.Parameters["line_or_eraser_flg"].Value = line_or_eraser_flg;

                cmd.Prepare();

                execDb(cmd);
            }
        }

        /// <summary>
        /// Returns the same key for any assessment_type argument, because this table holds only one
        /// kind of answer.
        /// </summary>
        public static string getJsonKey(string assessment_type)
        {
            return "assessment_e_answer_result";
        }

        /// <summary>
        /// Returns an ArrayList of AssessmentEAnswer for one profile and assessment count, with
        /// every question and answer number included. If nothing matches, the list is empty. The
        /// query has no ORDER BY, so the order of the rows is whatever SQLite returns.
        /// </summary>
        public static ArrayList select(SQLiteConnection conn, int profile_id, int assessment_count, string assessment_type)
        {
            ArrayList aList = new ArrayList();

            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = @"SELECT * FROM trn_assessment_e_answer WHERE profile_id = @profile_id AND assessment_count = @assessment_count";

                //プレパレート文
                cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("assessment_count", DbType.Int32));
                //値のセット
                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["assessment_count"].Value = assessment_count;

                cmd.Prepare();

                // The reader is disposed once the while loop has finished, because the loop is the
                // body of the using statement.
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                //取得したデータを配列にセット
                while (reader.Read())
                {
                    var dto = new AssessmentEAnswer();
                    // Convert.ToInt32 throws on a DBNull column value, so a NULL in any of these
                    // columns stops the read.
                    dto.profile_id = System.Convert.ToInt32(reader["profile_id"]);
                    dto.assessment_count = System.Convert.ToInt32(reader["assessment_count"]);
                    // assessment_type is not a column here, so it is set to "E" on every row that
                    // is read.
                    dto.assessment_type = "E";
                    dto.answer_type = System.Convert.ToInt32(reader["answer_type"]);
                    dto.question_no = System.Convert.ToInt32(reader["question_no"]);
                    dto.answer_no = System.Convert.ToInt32(reader["answer_no"]);
                    dto.ser = System.Convert.ToInt32(reader["ser"]);
                    dto.answer_result_from = System.Convert.ToInt32(reader["answer_result_from"]);
                    dto.answer_result_to = System.Convert.ToInt32(reader["answer_result_to"]);
                    dto.line_or_eraser_flg = System.Convert.ToInt32(reader["line_or_eraser_flg"]);

                    aList.Add(dto);
                }
            }

            return aList;
        }

        /// <summary>
        /// Removes every row for the given profile and assessment count, whatever its answer type,
        /// question or answer number. If no rows match, nothing changes.
        /// </summary>
        public static void delete(SQLiteConnection conn, int profile_id, int assessment_count, string assessment_type)
        {
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = @"DELETE FROM trn_assessment_e_answer WHERE profile_id = @profile_id AND assessment_count = @assessment_count";

                //プレパレート文
                cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("assessment_count", DbType.Int32));

                //値のセット
                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["assessment_count"].Value = assessment_count;

                cmd.Prepare();

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Reassigns every row of profile_id to s_profile_id across all assessment counts. For
        /// example, a call with (5, 9) moves all of profile 5's rows to profile 9.
        /// </summary>
        public static void changeProfileId(SQLiteConnection conn, int profile_id, int s_profile_id)
        {
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = @"UPDATE trn_assessment_e_answer 
                SET 
                    profile_id = @s_profile_id
                WHERE 
                    profile_id = @profile_id";

                //プレパレート文
                cmd.Parameters.Add(new SQLiteParameter("s_profile_id", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));

                //値のセット
                cmd.Parameters["s_profile_id"].Value = s_profile_id;
                cmd.Parameters["profile_id"].Value = profile_id;

                cmd.Prepare();

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 受検回数変更
        /// </summary>
        public static void changeAssessmentCount(SQLiteConnection conn, int profile_id, int old_assessment_count, int new_assessment_count)
        {
            using (var cmd = conn.CreateCommand())
            {
                // Only rows of this profile whose count equals old_assessment_count are
                // renumbered. For example, old 3 and new 2 moves every row of run 3 to run 2 and
                // leaves rows already at count 2 untouched.
                cmd.CommandText = @"UPDATE trn_assessment_e_answer 
                SET 
                    assessment_count = @new_assessment_count
                WHERE 
                    profile_id = @profile_id AND assessment_count = @old_assessment_count";

                //プレパレート文
                cmd.Parameters.Add(new SQLiteParameter("new_assessment_count", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("old_assessment_count", DbType.Int32));

                //値のセット
                cmd.Parameters["new_assessment_count"].Value = new_assessment_count;
                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["old_assessment_count"].Value = old_assessment_count;

                cmd.Prepare();

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Always returns a new empty list and does not read its arguments.
        /// </summary>
        public override List<string> getPracticeToList(SQLiteConnection conn, int profile_id, int assessment_count, string type, int index)
        {
            List<string> rtnVal = new List<string>();
            return rtnVal;
        }

        /// <summary>
        /// Always returns a new empty list, so callers receive no result rows from this table
        /// through this method.
        /// </summary>
        public override List<AssessmentBaseDto> getResultData(SQLiteConnection conn, int profile_id, int assessment_count, string type)
        {
            List<AssessmentBaseDto> dto = new List<AssessmentBaseDto>();
            return dto;
        }

        /// <summary>
        /// Always returns a new empty list, whatever the empty flag is set to.
        /// </summary>
        public override List<string> toList(SQLiteConnection conn, bool empty = false)
        {
            List<string> rtnVal = new List<string>();
            return rtnVal;
        }
    }
}
