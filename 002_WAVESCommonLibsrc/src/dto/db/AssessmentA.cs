/*
 * Maps rows of the SQLite table trn_assessment_a_result, one row per question, to and from this
 * DTO. Values arrive from a JSON object through setJsonValue or from a test run, and insert writes
 * them. select or selectDto reads them back, and getResultToList turns the rows into five display
 * columns. delete, changeProfileId and changeAssessmentCount act on whole groups of rows by
 * profile, count and type rather than on a single question. The three overrides at the end return
 * empty lists, so this class supplies no practice rows or generic result data.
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
    [DataContract]
    public class AssessmentA : AssessmentBaseDto
    {
        /// <summary>
        /// The DataMember names equal the property names, so DataContract serialization uses the
        /// same keys as the table columns read in select.
        /// </summary>
        [DataMember(Name = "type")]
        public string type { get; set; } = "";
        /// <summary>
        /// answer_type is not set by setJsonValue, not written by insert and not read by select, so
        /// it stays 0 through a store-and-load round trip.
        /// </summary>
        [DataMember(Name = "answer_type")]
        public int answer_type { get; set; } = 0;
        [DataMember(Name = "question_no")]
        public int question_no { get; set; } = 0;
        /// <summary>
        /// -1 is the default and means no score in getResultToList: it still appears in the joined
        /// point string but adds nothing to the earned or possible totals.
        /// </summary>
        [DataMember(Name = "point")]
        public int point { get; set; } = -1;

        /// <summary>
        /// Fills this row from one JSON object. Profile and count come from the caller, the
        /// assessment type becomes type, and only question_no and point are read from res, through
        /// explicit int conversions of those tokens. answer_type is left as it was.
        /// </summary>
        public override void setJsonValue(int profile_id, int assessment_count, string assessment_type, JObject res)
        {
            this.profile_id = profile_id;
            this.assessment_count = assessment_count;
            this.type = assessment_type;
            this.question_no = (int)res["question_no"];
            this.point = (int)res["point"];
        }

        /// <summary>
        /// Writes this object's own five fields as one new row. The command runs on the caller's
        /// connection and opens no transaction of its own.
        /// </summary>
        public override void insert(SQLiteConnection conn)
        {
            using (SQLiteCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = @"insert into trn_assessment_a_result 
                ( profile_id,  assessment_count,  type,  question_no,  point) values 
                (@profile_id, @assessment_count, @type, @question_no, @point)";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("assessment_count", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("type", DbType.String));
                cmd.Parameters.Add(new SQLiteParameter("question_no", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("point", DbType.Int32));

                cmd.Parameters["profile_id"].Value = this.profile_id;
                cmd.Parameters["assessment_count"].Value = this.assessment_count;
                cmd.Parameters["type"].Value = this.type;
                cmd.Parameters["question_no"].Value = this.question_no;
                cmd.Parameters["point"].Value = this.point;

                cmd.Prepare();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Same insert as the one-argument overload, but profile id, run count and type come from
        /// testRunData. Only question_no and point come from this object, and its own profile_id,
        /// assessment_count and type are not updated.
        /// </summary>
        public override void insert(SQLiteConnection conn, TestRunData testRunData)
        {
            using (SQLiteCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = @"insert into trn_assessment_a_result 
                ( profile_id,  assessment_count,  type,  question_no,  point) values 
                (@profile_id, @assessment_count, @type, @question_no, @point)";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("assessment_count", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("type", DbType.String));
                cmd.Parameters.Add(new SQLiteParameter("question_no", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("point", DbType.Int32));

                cmd.Parameters["profile_id"].Value = testRunData.profile.getProfileId();
                cmd.Parameters["assessment_count"].Value = testRunData.runCnt;
                cmd.Parameters["type"].Value = testRunData.getAssessmentType();
                cmd.Parameters["question_no"].Value = this.question_no;
                cmd.Parameters["point"].Value = this.point;

                cmd.Prepare();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Maps "A1" and "A2" to their result keys and any other code to "", so callers must treat
        /// an empty result as no key. A null argument throws NullReferenceException because Equals
        /// is called on it.
        /// </summary>
        public static string getJsonKey(string assessment_type)
        {
            if (assessment_type.Equals("A1")) return "assessment_a1_result";
            else if (assessment_type.Equals("A2")) return "assessment_a2_result";
            else return "";
        }

        /// <summary>
        /// Returns every row for one profile, count and type as AssessmentA objects in an untyped
        /// ArrayList. The query has no ORDER BY, so row order is whatever SQLite returns.
        /// </summary>
        public static ArrayList select(SQLiteConnection conn, int profile_id, int assessment_count, string type)
        {
            ArrayList ar = new ArrayList();

            using (SQLiteCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = "SELECT * FROM trn_assessment_a_result WHERE profile_id = @profile_id AND assessment_count = @assessment_count AND type = @type";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("assessment_count", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("type", DbType.String));

                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["assessment_count"].Value = assessment_count;
                cmd.Parameters["type"].Value = type;

                cmd.Prepare();
                // The using statement covers the whole while loop, so the reader is closed only
                // after every row has been read.
                using (SQLiteDataReader sdr = cmd.ExecuteReader())
                while (sdr.Read())
                {
                    AssessmentA a = new AssessmentA();
                    a.profile_id = Convert.ToInt32(sdr["profile_id"]);
                    a.assessment_count = Convert.ToInt32(sdr["assessment_count"]);
                    a.type = Convert.ToString(sdr["type"]);
                    a.question_no = Convert.ToInt32(sdr["question_no"]);
                    a.point = Convert.ToInt32(sdr["point"]);
                    ar.Add(a);
                }
            }
            return ar;
        }

        /// <summary>
        /// Typed twin of select with the same filter and column mapping. getResultToList relies on
        /// it, and an empty list means no rows are stored for that profile, count and type.
        /// </summary>
        public static List<AssessmentA> selectDto(SQLiteConnection conn, int profile_id, int assessment_count, string type)
        {
            List<AssessmentA> list = new List<AssessmentA>();

            using (SQLiteCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = "SELECT * FROM trn_assessment_a_result WHERE profile_id = @profile_id AND assessment_count = @assessment_count AND type = @type";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("assessment_count", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("type", DbType.String));

                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["assessment_count"].Value = assessment_count;
                cmd.Parameters["type"].Value = type;

                cmd.Prepare();
                using (SQLiteDataReader sdr = cmd.ExecuteReader())
                while (sdr.Read())
                {
                    AssessmentA a = new AssessmentA();
                    a.profile_id = Convert.ToInt32(sdr["profile_id"]);
                    a.assessment_count = Convert.ToInt32(sdr["assessment_count"]);
                    a.type = Convert.ToString(sdr["type"]);
                    a.question_no = Convert.ToInt32(sdr["question_no"]);
                    a.point = Convert.ToInt32(sdr["point"]);
                    list.Add(a);
                }
            }
            return list;
        }

        /// <summary>
        /// Builds five display strings: a fixed "60.0", the points joined with "/", the earned
        /// total, the possible total at 2 per scored question, and their ratio with two decimals.
        /// For example, points 2, -1 and 1 give "2/-1/1", earned 3, possible 4 and "0.75". With no
        /// rows, all five columns are empty strings.
        /// </summary>
        public static List<string> getResultToList(SQLiteConnection conn, int profile_id, int assessment_count, string type)
        {
            List<string> ar = new List<string>();
            List<AssessmentA> selectResult = selectDto(conn, profile_id, assessment_count, type);
            if(selectResult.Count == 0)
            {
                ar.Add("");
                ar.Add("");
                ar.Add("");
                ar.Add("");
                ar.Add("");
            } else
            {
                // This first column is a constant and is not computed from the rows.
                ar.Add("60.0");
                string pointStr = "";
                int getPoint = 0;
                int totalPoint = 0;
                int index = 0;
                foreach (AssessmentA ast in selectResult)
                {
                    // The first point is written without a leading "/", and every later one is
                    // prefixed with "/". The order follows the row order from selectDto.
                    if (index == 0)
                    {
                        pointStr = ast.point.ToString();
                    }
                    else
                    {
                        pointStr = pointStr + "/" + ast.point.ToString();
                    }
                    // Only points other than -1 count, and each adds 2 to the possible total, so a
                    // question left at -1 changes neither the earned nor the possible score.
                    if (ast.point != -1)
                    {
                        getPoint = getPoint + ast.point;
                        totalPoint = totalPoint + 2;
                    }
                    index++;
                }
                ar.Add(pointStr);
                ar.Add(getPoint.ToString());
                ar.Add(totalPoint.ToString());
                float correctRate = 0;
                // If every point is -1, the possible total is 0, and this branch yields "0.00"
                // instead of dividing by zero. An earned total of 0 also gives 0.
                if(getPoint == 0 || totalPoint == 0)
                {
                    correctRate = 0;
                } else
                {
                    correctRate = (float)getPoint / totalPoint;
                }
                // F2 formats with the current culture, so the decimal separator may differ from
                // the period in the fixed "60.0".
                ar.Add(correctRate.ToString("F2"));
            }

            return ar;
        }

        /// <summary>
        /// Removes every question row for the given profile, count and type at once. Other counts
        /// and types of the same profile stay.
        /// </summary>
        public static void delete(SQLiteConnection conn, int profile_id, int assessment_count, string type)
        {
            using (SQLiteCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = "DELETE FROM trn_assessment_a_result WHERE profile_id = @profile_id AND assessment_count = @assessment_count AND type = @type";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("assessment_count", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("type", DbType.String));

                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["assessment_count"].Value = assessment_count;
                cmd.Parameters["type"].Value = type;

                cmd.Prepare();
                cmd.ExecuteNonQuery();
            }

        }
        /// <summary>
        /// 回答保持テーブルのprofile_idを変更する
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="profile_id"></param>
        /// <param name="s_profile_id"></param>
        public static void changeProfileId(SQLiteConnection conn, int profile_id, int s_profile_id)
        {
            // Moves every row of profile_id, across all counts and types, to s_profile_id. Rows
            // already stored under s_profile_id stay, so afterwards both sets are read together.
            using (SQLiteCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = @"UPDATE trn_assessment_a_result 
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
        /// データ移行　交換済みのみ
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="profile_id"></param>
        /// <param name="old_assessment_count"></param>
        /// <param name="new_assessment_count"></param>
        public static void changeAssessmentCount(SQLiteConnection conn, int profile_id, int old_assessment_count, int new_assessment_count)
        {
            // Renumbers one profile's rows of every type from the old count to the new one. If
            // rows already exist under the new count, later selects for it return both sets
            // together.
            using (SQLiteCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = @"UPDATE trn_assessment_a_result 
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
        /// Ignores all arguments and returns an empty list.
        /// </summary>
        public override List<string> getPracticeToList(SQLiteConnection conn, int profile_id, int assessment_count, string type, int index)
        {
            List<string> retList = new List<string>();
            return retList;
        }

        /// <summary>
        /// Ignores all arguments and returns an empty list. Per-question rows of this type are read
        /// through select or selectDto.
        /// </summary>
        public override List<AssessmentBaseDto> getResultData(SQLiteConnection conn, int profile_id, int assessment_count, string type)
        {
            List<AssessmentBaseDto> retList = new List<AssessmentBaseDto>();
            return retList;
        }

        /// <summary>
        /// Ignores the connection and the empty flag and returns an empty list.
        /// </summary>
        public override List<string> toList(SQLiteConnection conn, bool empty = false)
        {
            List<string> retList = new List<string>();
            return retList;
        }
    }
}
