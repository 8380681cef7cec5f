/*
 * Stores, for each assessment set id, one row per selected entry in trn_assessment_set_select.
 * selectById reads a set's rows, and convertTest turns them into Test objects flagged as selected.
 * Both insert overloads, delete and deleteAll write to the same table, and together they let a
 * set's selection be cleared and rewritten.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Runtime.Serialization;
using WAVESCommonLib.src.dto.db;

namespace WAVESCommonLib.src.dto.db {
  [DataContract]
  public class AssessmentSetSelect {
    #region Method(Static)
    /// <summary>
    /// A nonzero s_set_id takes precedence over set_id. For example, (5, 2) reads set 5 and (0, 2)
    /// reads set 2, so 0 acts as "not given" for s_set_id.
    /// </summary>
    public static List<AssessmentSetSelect> selectById(SQLiteConnection conn, int s_set_id, int set_id) {
      List<AssessmentSetSelect> items = new List<AssessmentSetSelect>();
      var lset_id = set_id;
      if (s_set_id != 0) {
        lset_id = s_set_id;
      }
      using (SQLiteCommand cmd = conn.CreateCommand()) {
        cmd.CommandText =
        @"SELECT * FROM trn_assessment_set_select WHERE assessment_set_id = @assessment_set_id";
        cmd.Parameters.Add(new SQLiteParameter("assessment_set_id", DbType.Int32));
        cmd.Parameters["assessment_set_id"].Value = lset_id;
        cmd.Prepare();
        cmd.ExecuteNonQuery();
        using (SQLiteDataReader reader = cmd.ExecuteReader())
        while (reader.Read()) {
          AssessmentSetSelect assessmentSetSelect = new AssessmentSetSelect();
          assessmentSetSelect.assessment_set_id = System.Convert.ToInt32(reader["assessment_set_id"]);
          // The column is read by its name "select". Each row becomes one item, and an unknown set
          // id returns an empty list.
          assessmentSetSelect.select = System.Convert.ToString(reader["select"]);
          items.Add(assessmentSetSelect);
        }
      }
      return items;
    }

    /// <summary>
    /// Produces one Test per row in the same order, built from its select string and with isSelect
    /// set to true. An empty input gives an empty list.
    /// </summary>
    public static List<Test> convertTest(List<AssessmentSetSelect> assessmentSetSelectList) {
      List<Test> items = new List<Test>();
      foreach (AssessmentSetSelect item in assessmentSetSelectList) {
        Test test = new Test(item.select);
        test.isSelect = true;
        items.Add(test);
      }
      return items;
    }

    /// <summary>
    /// Clears only the rows of one set, so a set can be rewritten by deleting its rows and
    /// inserting the new selection.
    /// </summary>
    public static void delete(SQLiteConnection conn, int assessment_set_id) {
      using (SQLiteCommand cmd = conn.CreateCommand()) {
        cmd.CommandText =
        @"DELETE FROM trn_assessment_set_select WHERE assessment_set_id = @assessment_set_id";
        cmd.Parameters.Add(new SQLiteParameter("assessment_set_id", DbType.Int32));
        cmd.Parameters["assessment_set_id"].Value = assessment_set_id;
        cmd.Prepare();
        cmd.ExecuteNonQuery();
      }
    }

    /// <summary>
    /// Empties the whole table for every set.
    /// </summary>
    public static void deleteAll(SQLiteConnection conn) {
      using (SQLiteCommand cmd = conn.CreateCommand()) {
        cmd.CommandText =
        @"DELETE FROM trn_assessment_set_select";
        cmd.Prepare();
        cmd.ExecuteNonQuery();
      }
    }

    /// <summary>
    /// Writes this instance's two properties. The static overload below runs the same SQL with
    /// values supplied by the caller.
    /// </summary>
    public void insert(SQLiteConnection conn) {
      using (SQLiteCommand cmd = conn.CreateCommand()) {
        // select is a SQL keyword, so the column name is quoted with backticks, a form SQLite
        // accepts as an identifier quote.
        cmd.CommandText =
        @"insert into trn_assessment_set_select (assessment_set_id, `select`) values (@assessment_set_id, @select)";
        cmd.Parameters.Add(new SQLiteParameter("assessment_set_id", DbType.Int32));
        cmd.Parameters.Add(new SQLiteParameter("select", DbType.String));
        cmd.Parameters["assessment_set_id"].Value = assessment_set_id;
        cmd.Parameters["select"].Value = select;
        cmd.Prepare();
        cmd.ExecuteNonQuery();
      }
    }

    public static void insert(SQLiteConnection conn, int assessment_set_id, string select) {
      using (SQLiteCommand cmd = conn.CreateCommand()) {
        cmd.CommandText =
        @"insert into trn_assessment_set_select (assessment_set_id, `select`) values (@assessment_set_id, @select)";
        cmd.Parameters.Add(new SQLiteParameter("assessment_set_id", DbType.Int32));
        cmd.Parameters.Add(new SQLiteParameter("select", DbType.String));
        cmd.Parameters["assessment_set_id"].Value = assessment_set_id;
        cmd.Parameters["select"].Value = select;
        cmd.Prepare();
        cmd.ExecuteNonQuery();
      }
    }
    #endregion Method(Static)

    #region Property(Static)

    #endregion Property(Static)

    #region Property
    #endregion Property

    #region Property(Static)

    #endregion Property(Static)

    #region Property(Serialized)
    /// <summary>
    /// Each row maps to these two properties, and the DataMember names match the column names.
    /// </summary>
    [DataMember(Name = "assessment_set_id")]
    public int assessment_set_id { get; set; } = 0;
    [DataMember(Name = "select")]
    public string select { get; set; } = "";
    #endregion Property(Serialized)
  }
}
