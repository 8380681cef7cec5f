/*
 * Maps the answer rows of the F assessment between a JSON result object, the
 * trn_assessment_f_result SQLite table and short string lists for display. setJsonValue fills an
 * instance from a JObject, and then insert writes it, with the key columns taken either from the
 * instance itself or from a TestRunData. select, getResultData and getPracticeToList read rows
 * back into new AssessmentF objects. Rows are keyed by profile_id, assessment_count and type, and
 * answer_type splits them: getPracticeToList reads only answer_type 0 and getResultData reads only
 * answer_type 1. The profile_id, assessment_count and assessment_type members are inherited from
 * AssessmentBaseDto and are not declared here.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Runtime.Serialization;
using WAVESCommonLib.src.dto.db;

namespace WAVESCommonLib.src.dto.db {
  [Serializable, DataContract]
  public class AssessmentF : AssessmentBaseDto {
    #region Property
    #endregion Property

    #region Constractor
    public AssessmentF() {
    }
    #endregion Constractor

    #region Method(Member)
    /// <summary>
    /// The three key values come from the caller and the answer fields come from res. The explicit
    /// (int) casts on a JToken throw when a key is missing or its value can't be converted.
    /// currect_result instead goes through Convert.ToInt32, so a missing key there yields 0 rather
    /// than an exception.
    /// </summary>
    public override void setJsonValue(int profile_id, int assessment_count, string assessment_type, JObject res) {
      this.profile_id = profile_id;
      this.assessment_count = assessment_count;
      this.assessment_type = assessment_type;
      // The key is copied into type as well as assessment_type because every SQL statement in this
      // class reads and writes the type column through the type property.
      type = assessment_type;
      answer_type = (int)res["answer_type"];
      question_no = (int)res["question_no"];
      answer_no = (int)res["answer_no"];
      currect_result = System.Convert.ToInt32(res["currect_result"]);
      answer_result = (int)res["answer_result"];
      passed_time = res["passed_time"].ToString();
    }

    /// <summary>
    /// Binds every column from this instance's own fields, so setJsonValue or a select must have
    /// filled them first. The prepared command is then handed to the inherited execDb rather than
    /// executed here.
    /// </summary>
    public override void insert(SQLiteConnection conn) {
      using (SQLiteCommand cmd = conn.CreateCommand()) {
        cmd.CommandText =
        @"insert into trn_assessment_f_result 
                ( profile_id,  assessment_count,  type,  answer_type,  question_no,  answer_no,  currect_result,  answer_result,  passed_time) values 
                (@profile_id, @assessment_count, @type, @answer_type, @question_no, @answer_no, @currect_result, @answer_result, @passed_time)";
        cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
        cmd.Parameters.Add(new SQLiteParameter("assessment_count", DbType.Int32));
        cmd.Parameters.Add(new SQLiteParameter("type", DbType.String));
        cmd.Parameters.Add(new SQLiteParameter("answer_type", DbType.Int32));
        cmd.Parameters.Add(new SQLiteParameter("question_no", DbType.Int32));
        cmd.Parameters.Add(new SQLiteParameter("answer_no", DbType.Int32));
        cmd.Parameters.Add(new SQLiteParameter("currect_result", DbType.Int32));
        cmd.Parameters.Add(new SQLiteParameter("answer_result", DbType.Int32));
        cmd.Parameters.Add(new SQLiteParameter("passed_time", DbType.String));

        cmd.Parameters["profile_id"].Value = profile_id;
        cmd.Parameters["assessment_count"].Value = assessment_count;
        cmd.Parameters["type"].Value = type;
        cmd.Parameters["answer_type"].Value = answer_type;
        cmd.Parameters["question_no"].Value = question_no;
        cmd.Parameters["answer_no"].Value = answer_no;
        cmd.Parameters["currect_result"].Value = currect_result;
        cmd.Parameters["answer_result"].Value = answer_result;
        // passed_time is stored as text exactly as it was received; converting it to seconds
        // happens only when the rows are read back for display.
        cmd.Parameters["passed_time"].Value = passed_time.ToString();
        cmd.Prepare();
        execDb(cmd);
      }
    }

    /// <summary>
    /// Only the three key columns differ from the other insert: they come from testRunData (the
    /// profile's id, runCnt and getAssessmentType()), while the answer columns still come from this
    /// instance. This lets an answer built without its keys be stored under the current run.
    /// </summary>
    public override void insert(SQLiteConnection conn, TestRunData testRunData) {
      using (SQLiteCommand cmd = conn.CreateCommand()) {
        cmd.CommandText =
        @"insert into trn_assessment_f_result 
                ( profile_id,  assessment_count,  type,  answer_type,  question_no,  answer_no,  currect_result,  answer_result,  passed_time) values 
                (@profile_id, @assessment_count, @type, @answer_type, @question_no, @answer_no, @currect_result, @answer_result, @passed_time)";
        cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
        cmd.Parameters.Add(new SQLiteParameter("assessment_count", DbType.Int32));
        cmd.Parameters.Add(new SQLiteParameter("type", DbType.String));
        cmd.Parameters.Add(new SQLiteParameter("answer_type", DbType.Int32));
        cmd.Parameters.Add(new SQLiteParameter("question_no", DbType.Int32));
        cmd.Parameters.Add(new SQLiteParameter("answer_no", DbType.Int32));
        cmd.Parameters.Add(new SQLiteParameter("currect_result", DbType.Int32));
        cmd.Parameters.Add(new SQLiteParameter("answer_result", DbType.Int32));
        cmd.Parameters.Add(new SQLiteParameter("passed_time", DbType.String));

        cmd.Parameters["profile_id"].Value = testRunData.profile.getProfileId();
        cmd.Parameters["assessment_count"].Value = testRunData.runCnt;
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
    /// The comparison is exact and case-sensitive, so "F3" returns "assessment_f3_result" but "f3"
    /// or any other value returns an empty string. A null argument throws, because Equals is called
    /// on it.
    /// </summary>
    public static string getJsonKey(string assessment_type) {
      if (assessment_type.Equals("F1")) {
        return "assessment_f1_result";
      } else if (assessment_type.Equals("F2")) {
        return "assessment_f2_result";
      } else if (assessment_type.Equals("F3")) {
        return "assessment_f3_result";
      } else if (assessment_type.Equals("F4")) {
        return "assessment_f4_result";
      }
      return "";
    }

    /// <summary>
    /// Returns an untyped ArrayList of AssessmentF that covers both answer types. The query has no
    /// ORDER BY, so rows come back in whatever order SQLite yields them, and an empty list means no
    /// matching rows.
    /// </summary>
    public static System.Collections.ArrayList select(SQLiteConnection conn, int profile_id, int assessment_count, string type) {
      System.Collections.ArrayList items = new System.Collections.ArrayList();
      using (SQLiteCommand cmd = conn.CreateCommand()) {
        cmd.CommandText =
        @"SELECT * FROM trn_assessment_f_result WHERE profile_id = @profile_id AND assessment_count = @assessment_count AND type = @type";
        cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
        cmd.Parameters.Add(new SQLiteParameter("assessment_count", DbType.Int32));
        cmd.Parameters.Add(new SQLiteParameter("type", DbType.String));
        cmd.Parameters["profile_id"].Value = profile_id;
        cmd.Parameters["assessment_count"].Value = assessment_count;
        cmd.Parameters["type"].Value = type;
        cmd.Prepare();
        // The using wraps the whole while loop, so the reader is disposed only after the last row
        // has been copied.
        using (SQLiteDataReader reader = cmd.ExecuteReader())
        while (reader.Read()) {
          AssessmentF con = new AssessmentF();
          con.profile_id = System.Convert.ToInt32(reader["profile_id"]);
          con.assessment_count = System.Convert.ToInt32(reader["assessment_count"]);
          con.type = System.Convert.ToString(reader["type"]);
          con.answer_type = System.Convert.ToInt32(reader["answer_type"]);
          con.question_no = System.Convert.ToInt32(reader["question_no"]);
          con.answer_no = System.Convert.ToInt32(reader["answer_no"]);
          con.currect_result = System.Convert.ToInt32(reader["currect_result"]);
          con.answer_result = System.Convert.ToInt32(reader["answer_result"]);
          con.passed_time = System.Convert.ToString(reader["passed_time"]);
          items.Add(con);
        }
      }
      return items;
    }

    /// <summary>
    /// Removes every row for the given profile, count and type, including rows of both answer
    /// types.
    /// </summary>
    public static void delete(SQLiteConnection conn, int profile_id, int assessment_count, string assessment_type) {
      using (SQLiteCommand cmd = conn.CreateCommand()) {
        cmd.CommandText =
        @"DELETE FROM trn_assessment_f_result WHERE profile_id = @profile_id AND assessment_count = @assessment_count AND type = @type";
        cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
        cmd.Parameters.Add(new SQLiteParameter("assessment_count", DbType.Int32));
        cmd.Parameters.Add(new SQLiteParameter("type", DbType.String));
        cmd.Parameters["profile_id"].Value = profile_id;
        cmd.Parameters["assessment_count"].Value = assessment_count;
        cmd.Parameters["type"].Value = assessment_type;
        cmd.Prepare();
        cmd.ExecuteNonQuery();
      }
    }

    /// <summary>
    /// Moves all rows of profile_id to s_profile_id across every assessment count and type. Any
    /// rows that s_profile_id already had are left in place and merge with the moved ones.
    /// </summary>
    public static void changeProfileId(SQLiteConnection conn, int profile_id, int s_profile_id) {
      using (SQLiteCommand cmd = conn.CreateCommand()) {
        cmd.CommandText =
          @"UPDATE trn_assessment_f_result 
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
    /// Renumbers a single run of one profile for every type at once. If rows already exist under
    /// new_assessment_count, they end up sharing that count with the renumbered rows.
    /// </summary>
    public static void changeAssessmentCount(SQLiteConnection conn, int profile_id, int old_assessment_count, int new_assessment_count) {
      using (SQLiteCommand cmd = conn.CreateCommand()) {
        cmd.CommandText =
          @"UPDATE trn_assessment_f_result 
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
    /// Always returns three strings: the currect_result values, the answer_result values and the
    /// passed times converted to seconds. They are built from the answer_type 0 rows of one
    /// question, ordered by answer_no.
    /// </summary>
    public override List<string> getPracticeToList(SQLiteConnection conn, int profile_id, int assessment_count, string type, int index) {
      var lst = new List<string>();
      var items = new List<AssessmentF>();
      using (SQLiteCommand cmd = conn.CreateCommand()) {
        cmd.CommandText =
        @"SELECT * FROM trn_assessment_f_result WHERE profile_id = @profile_id AND assessment_count = @assessment_count AND type = @type AND answer_type = 0 AND question_no = @question_no order by answer_no";
        cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
        cmd.Parameters.Add(new SQLiteParameter("assessment_count", DbType.Int32));
        cmd.Parameters.Add(new SQLiteParameter("type", DbType.String));
        cmd.Parameters.Add(new SQLiteParameter("question_no", DbType.Int32));
        cmd.Parameters["profile_id"].Value = profile_id;
        cmd.Parameters["assessment_count"].Value = assessment_count;
        cmd.Parameters["type"].Value = type;
        // index is zero-based while question_no is one-based, so index 0 reads question 1.
        cmd.Parameters["question_no"].Value = index + 1;
        cmd.Prepare();
        using (SQLiteDataReader reader = cmd.ExecuteReader())
        while (reader.Read()) {
          AssessmentF con = new AssessmentF();
          con.profile_id = System.Convert.ToInt32(reader["profile_id"]);
          con.assessment_count = System.Convert.ToInt32(reader["assessment_count"]);
          con.type = System.Convert.ToString(reader["type"]);
          con.answer_type = System.Convert.ToInt32(reader["answer_type"]);
          con.question_no = System.Convert.ToInt32(reader["question_no"]);
          con.answer_no = System.Convert.ToInt32(reader["answer_no"]);
          con.currect_result = System.Convert.ToInt32(reader["currect_result"]);
          con.answer_result = System.Convert.ToInt32(reader["answer_result"]);
          con.passed_time = System.Convert.ToString(reader["passed_time"]);
          items.Add(con);
        }
      }
      // With no rows, toList(conn, true) is called on this instance and yields three empty
      // strings, so callers still receive three columns.
      if (items.Count == 0) {
        lst.AddRange(toList(conn, true));
      } else if (items.Count == 1) {
        lst.AddRange(items[0].toList(conn, false));
      } else {
        var cnt = 0;
        foreach (AssessmentF item in items) {
          if (cnt == 0) {
            lst.Add(item.currect_result.ToString());
            lst.Add(item.answer_result.ToString());
            lst.Add(converPassedTimeToSecond(item.passed_time));
          } else {
            lst[0] += "/" + item.currect_result.ToString();
            lst[1] += "/" + item.answer_result.ToString();
            lst[2] += "/" + converPassedTimeToSecond(item.passed_time);
          }
          cnt++;
        }
      }
      return lst;
    }

    /// <summary>
    /// Returns the answer_type 1 rows sorted by question_no and then by answer_no, typed as the
    /// base DTO so that callers can treat every assessment kind alike.
    /// </summary>
    public override List<AssessmentBaseDto> getResultData(SQLiteConnection conn, int profile_id, int assessment_count, string type) {
      List<AssessmentBaseDto> items = new List<AssessmentBaseDto>();
      using (SQLiteCommand cmd = conn.CreateCommand()) {
        cmd.CommandText =
        @"SELECT * FROM trn_assessment_f_result 
                    WHERE profile_id = @profile_id AND assessment_count = @assessment_count AND type = @type AND answer_type = 1 order by question_no, answer_no";
        cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
        cmd.Parameters.Add(new SQLiteParameter("assessment_count", DbType.Int32));
        cmd.Parameters.Add(new SQLiteParameter("type", DbType.String));
        cmd.Parameters["profile_id"].Value = profile_id;
        cmd.Parameters["assessment_count"].Value = assessment_count;
        cmd.Parameters["type"].Value = type;
        cmd.Prepare();
        using (SQLiteDataReader reader = cmd.ExecuteReader())
        while (reader.Read()) {
          AssessmentF con = new AssessmentF();
          con.profile_id = System.Convert.ToInt32(reader["profile_id"]);
          con.assessment_count = System.Convert.ToInt32(reader["assessment_count"]);
          con.type = System.Convert.ToString(reader["type"]);
          con.answer_type = System.Convert.ToInt32(reader["answer_type"]);
          con.question_no = System.Convert.ToInt32(reader["question_no"]);
          con.answer_no = System.Convert.ToInt32(reader["answer_no"]);
          con.currect_result = System.Convert.ToInt32(reader["currect_result"]);
          con.answer_result = System.Convert.ToInt32(reader["answer_result"]);
          con.passed_time = System.Convert.ToString(reader["passed_time"]);
          items.Add(con);
        }
      }
      return items;
    }

    /// <summary>
    /// Passing empty = true gives three blank strings in the same layout as the filled case.
    /// Otherwise the list holds currect_result, answer_result and passed_time as converted by the
    /// inherited converPassedTimeToSecond.
    /// </summary>
    public override List<string> toList(SQLiteConnection conn, bool empty = false) {
      var lst = new List<string>();
      if (empty) {
        lst.Add("");
        lst.Add("");
        lst.Add("");
      } else {
        lst.Add(currect_result.ToString());
        lst.Add(answer_result.ToString());
        lst.Add(converPassedTimeToSecond(passed_time));
      }
      return lst;
    }
    #endregion Method(Member)

    #region Property(Serialized)
    /// <summary>
    /// These DataMember names match both the column names and the JObject keys used in
    /// setJsonValue. Renaming one, including the currect_result spelling, breaks the mapping in the
    /// others.
    /// </summary>
    [DataMember(Name = "type")]
    public string type { get; set; } = "";
    [DataMember(Name = "answer_type")]
    public int answer_type { get; set; } = 0;
    [DataMember(Name = "question_no")]
    public int question_no { get; set; } = 0;
    [DataMember(Name = "answer_no")]
    public int answer_no { get; set; } = 0;
    [DataMember(Name = "currect_result")]
    public int currect_result { get; set; } = 0;
    [DataMember(Name = "answer_result")]
    public int answer_result { get; set; } = 0;
    [DataMember(Name = "passed_time")]
    public string passed_time { get; set; } = "";
    #endregion Property(Serialized)
  }
}
