/*
 * Maps rows of the SQLite table trn_progress, one per profile and assessment count, each holding a
 * start date and a copy of student fields taken from a profile. Each read also loads the matching
 * ProgressDetail list by calling ProgressDetail.select with the same profile_id and
 * assessment_count, so one extra query runs per row. setProfile fills the student copy, insert
 * writes an instance, and the static methods read, renumber, reassign or delete rows by profile_id
 * and assessment_count. Every method uses the connection the caller passes in and creates and
 * disposes its own command; none of them opens or closes the connection or starts a transaction.
 * profile_id has no DataMember, so data-contract serialization leaves it out while the other
 * members go out under their column names.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Runtime.Serialization;
using System.Windows.Controls;

namespace WAVESCommonLib.src.dto.db
{
	/// <summary>
	/// 経過ＤＴＯ
	/// </summary>
	[DataContract]
	public class Progress : BaseDto
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public Progress() { }


		/// <summary>プロファイルID</summary>
		public int profile_id { get; set; } = 0;
		/// <summary>アセスメント回数</summary>
		[DataMember(Name = "assessment_count")]
		public int assessment_count { get; set; } = 0;
		/// <summary>アセスメント日時</summary>
		[DataMember(Name = "start_date")]
		public string start_date { get; set; } = "";
		/// <summary>生徒のID</summary>
		[DataMember(Name = "student_id")]
		public string student_id { get; set; } = "";
		/// <summary>ニックネーム</summary>
		[DataMember(Name = "student_nick_name")]
		public string student_nick_name { get; set; } = "";
		/// <summary>生年月日(年)</summary>
		[DataMember(Name = "student_birthday_year")]
		public string student_birthday_year { get; set; } = "";
		/// <summary>生年月日(月)</summary>
		[DataMember(Name = "student_birthday_month")]
		public string student_birthday_month { get; set; } = "";
		/// <summary>生年月日(日)</summary>
		[DataMember(Name = "student_birthday_day")]
		public string student_birthday_day { get; set; } = "";
		/// <summary>性別</summary>
		[DataMember(Name = "student_sex")]
		public int student_sex { get; set; } = 0;
		/// <summary>学年</summary>
		[DataMember(Name = "student_grade")]
		public int student_grade { get; set; } = 0;
		/// <summary>クラス</summary>
		[DataMember(Name = "student_class")]
		public string student_class { get; set; } = "";
		/// <summary>生徒の出席番号</summary>
		[DataMember(Name = "student_attendance_number")]
		public int student_attendance_number { get; set; } = 0;
		/// <summary>経過のリスト</summary>
		[DataMember(Name = "progress_detail")]
		public List<ProgressDetail> progressDetail { get; set; } = new List<ProgressDetail>();

		/// <summary>
		/// プロファイルセット
		/// </summary>
		/// <param name="prof">プロファイル</param>
		public void setProfile(Profile prof)
		{
			// The profile id comes from getProfileId while the student fields are read directly.
			// assessment_count, start_date and progressDetail are left untouched, so a caller must
			// set them itself before calling insert.
			this.profile_id = prof.getProfileId();
			this.student_attendance_number = prof.student_attendance_number;
			this.student_birthday_day = prof.student_birthday_day;
			this.student_birthday_month = prof.student_birthday_month;
			this.student_birthday_year = prof.student_birthday_year;
			this.student_class = prof.student_class;
			this.student_grade = prof.student_grade;
			this.student_id = prof.student_id;
			this.student_nick_name = prof.student_nick_name;
			this.student_sex = prof.student_sex;
		}

		/// <summary>
		/// 経過ＤＴＯの読み込み
		/// </summary>
		/// <param name="conn">コネクション</param>
		/// <param name="profile_id">プロファイルID</param>
		/// <param name="assessment_count">アセスメントの回数</param>
		/// <returns></returns>
		public static List<Progress> select(SQLiteConnection conn, int profile_id, int assessment_count)
		{
			// The list is returned empty, not null, when no row matches.
			List<Progress> result = new List<Progress>();

			string sql = @"SELECT * FROM trn_progress WHERE profile_id = @profile_id AND assessment_count = @assessment_count";
			using (SQLiteCommand cmd = conn.CreateCommand())
			{
				cmd.CommandText = sql;
				cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
				cmd.Parameters.Add(new SQLiteParameter("assessment_count", System.Data.DbType.Int32));
				cmd.Parameters["profile_id"].Value = profile_id;
				cmd.Parameters["assessment_count"].Value = assessment_count;
				cmd.Prepare();

				// The reader stays open while ProgressDetail.select runs a second query on the
				// same connection for each row; the reader is disposed only after the loop ends.
				using (SQLiteDataReader _r = cmd.ExecuteReader())
				while (_r.Read())
				{
					Progress progress = new Progress();
					// This is taken from the argument rather than the row; the WHERE clause
					// guarantees the two are equal.
					progress.profile_id = profile_id;
					// Convert.ToInt32 throws on a NULL column (DBNull), while Convert.ToString
					// turns a NULL text column into an empty string. A NULL in any integer column
					// therefore aborts the whole read.
					progress.assessment_count = Convert.ToInt32(_r["assessment_count"]);
					progress.start_date = Convert.ToString(_r["start_date"]);
					progress.student_id = Convert.ToString(_r["student_id"]);
					progress.student_nick_name = Convert.ToString(_r["student_nick_name"]);
					progress.student_birthday_year = Convert.ToString(_r["student_birthday_year"]);
					progress.student_birthday_month = Convert.ToString(_r["student_birthday_month"]);
					progress.student_birthday_day = Convert.ToString(_r["student_birthday_day"]);
					progress.student_sex = Convert.ToInt32(_r["student_sex"]);
					progress.student_grade = Convert.ToInt32(_r["student_grade"]);
					progress.student_class = Convert.ToString(_r["student_class"]);
					progress.student_attendance_number = Convert.ToInt32(_r["student_attendance_number"]);
					// This replaces the empty list set by the constructor. If no detail rows
					// exist, the result is whatever ProgressDetail.select returns for no rows.
					progress.progressDetail = ProgressDetail.select(conn, profile_id, progress.assessment_count);
					result.Add(progress);
				}
			}

			return result;
		}

		/// <summary>
		/// 経過ＤＴＯの読み込み
		/// </summary>
		/// <param name="conn">コネクション</param>
		/// <param name="profile_id">プロファイルID</param>
		/// <returns></returns>
		public static List<Progress> selectByProfileId(SQLiteConnection conn, int profile_id)
		{
			List<Progress> result = new List<Progress>();

			// The query has no ORDER BY, so the order of the assessments in the returned list is
			// not guaranteed to follow assessment_count.
			string sql = @"SELECT * FROM trn_progress WHERE profile_id = @profile_id";
			using (SQLiteCommand cmd = conn.CreateCommand())
			{
				cmd.CommandText = sql;
				cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
				cmd.Parameters["profile_id"].Value = profile_id;
				cmd.Prepare();

				using (SQLiteDataReader _r = cmd.ExecuteReader())
				while (_r.Read())
				{
					Progress progress = new Progress();
					progress.profile_id = profile_id;
					progress.assessment_count = Convert.ToInt32(_r["assessment_count"]);
					progress.start_date = Convert.ToString(_r["start_date"]);
					progress.student_id = Convert.ToString(_r["student_id"]);
					progress.student_nick_name = Convert.ToString(_r["student_nick_name"]);
					progress.student_birthday_year = Convert.ToString(_r["student_birthday_year"]);
					progress.student_birthday_month = Convert.ToString(_r["student_birthday_month"]);
					progress.student_birthday_day = Convert.ToString(_r["student_birthday_day"]);
					progress.student_sex = Convert.ToInt32(_r["student_sex"]);
					progress.student_grade = Convert.ToInt32(_r["student_grade"]);
					progress.student_class = Convert.ToString(_r["student_class"]);
					progress.student_attendance_number = Convert.ToInt32(_r["student_attendance_number"]);
					// The cost is one detail query per assessment. For example, a profile with 4
					// progress rows runs 1 + 4 queries.
					progress.progressDetail = ProgressDetail.select(conn, profile_id, progress.assessment_count);
					result.Add(progress);
				}
			}

			return result;
		}

		/// <summary>
		/// アセスメントの回数最大値の取得
		/// </summary>
		/// <param name="conn">コネクション</param>
		/// <param name="profile_id">プロファイルID</param>
		/// <returns></returns>
		public static int getAssessmentCountMax(SQLiteConnection conn, int profile_id)
		{
			// An aggregate without GROUP BY always returns exactly one row, even when no row
			// matches. For a profile with no rows, MAX gives NULL, the DBNull check below skips
			// it, and 0 is returned. For counts 1, 2 and 3, the result is 3.
			int result = 0;
			//アセスメント履歴にデータがあるかどうか
			//なかったら、アセスメントの回数に0を設定する
			//あったら、アセスメントの回数に最大値を設定する
			string sql = @"SELECT MAX(assessment_count) AS max FROM trn_progress WHERE profile_id = @profile_id";
			using (SQLiteCommand cmd = conn.CreateCommand())
			{
				cmd.CommandText = sql;
				cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
				cmd.Parameters["profile_id"].Value = profile_id;
				cmd.Prepare();

				using (SQLiteDataReader _r = cmd.ExecuteReader())
				while (_r.Read())
				{
					// The alias max from the SQL is looked up by name, so renaming the alias in
					// the query breaks this lookup.
					if (!_r.IsDBNull(_r.GetOrdinal("max")))
						result = Convert.ToInt32(_r["max"]);
				}
			}

			return result;
		}
		/// <summary>
		/// プロファイルのIDを変更する
		/// </summary>
		/// <param name="conn">コネクション</param>
		/// <param name="profile_id">プロファイルのID</param>
		/// <param name="s_profile_id">変更するプロファイルのID</param>
		public static void changeProfileId(SQLiteConnection conn, int profile_id, int s_profile_id)
		{
			// Every progress row of profile_id is moved to s_profile_id in a single statement.
			// Only trn_progress is changed; ProgressDetail rows keyed by the old id are not
			// touched by this method.
			string sql = @"UPDATE trn_progress 
                SET 
                    profile_id = @s_profile_id
                WHERE 
                    profile_id = @profile_id";
			using (SQLiteCommand cmd = conn.CreateCommand())
			{
				cmd.CommandText = sql;
				cmd.Parameters.Add(new SQLiteParameter("s_profile_id", System.Data.DbType.Int32));
				cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
				cmd.Parameters["s_profile_id"].Value = s_profile_id;
				cmd.Parameters["profile_id"].Value = profile_id;
				cmd.Prepare();

				// The affected-row count is discarded, so an id with no rows completes silently
				// without an error.
				cmd.ExecuteNonQuery();
			}
		}
		/// <summary>
		/// アセスメントの回数を変更する
		/// </summary>
		/// <param name="conn">コネクション</param>
		/// <param name="profile_id">プロファイルのID</param>
		/// <param name="old_assessment_count">変更前のアセスメントの回数</param>
		/// <param name="new_assessment_count">変更後のアセスメントの回数</param>
		public static void changeAssessmentCount(SQLiteConnection conn, int profile_id, int old_assessment_count, int new_assessment_count)
		{
			// Renumbers a single assessment. For example, profile 5 with old 3 and new 2 turns row
			// (5, 3) into (5, 2). Only trn_progress changes, so details keyed by the old count
			// stay under the old count unless they are changed separately.
			string sql = @"UPDATE trn_progress 
                SET 
                    assessment_count = @new_assessment_count
                WHERE 
                    profile_id = @profile_id AND assessment_count = @old_assessment_count";
			using (SQLiteCommand cmd = conn.CreateCommand())
			{
				cmd.CommandText = sql;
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
		/// 経過履歴の削除
		/// </summary>
		/// <param name="conn">コネクション</param>
		/// <param name="profile_id">プロファイルのID</param>
		/// <param name="assessment_count">アセスメントの回数</param>
		public static void delete(SQLiteConnection conn, int profile_id, int assessment_count)
		{
			// Only the progress row is removed. Detail rows for the same profile and count are not
			// deleted here.
			string sql = @"DELETE FROM trn_progress WHERE profile_id = @profile_id AND assessment_count = @assessment_count";

			using (SQLiteCommand cmd = conn.CreateCommand())
			{
				cmd.CommandText = sql;
				cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
				cmd.Parameters.Add(new SQLiteParameter("assessment_count", System.Data.DbType.Int32));
				cmd.Parameters["profile_id"].Value = profile_id;
				cmd.Parameters["assessment_count"].Value = assessment_count;
				cmd.Prepare();

				cmd.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// 経過履歴の新規登録
		/// </summary>
		/// <param name="conn">コネクション</param>
		public void insert(SQLiteConnection conn)
		{
			// Every column is written except progressDetail. The detail list is not saved by this
			// method, so its rows must be inserted separately.
			string sql = @"
                    INSERT INTO trn_progress 
                    (
                        profile_id,
                        assessment_count,
                        start_date,
                        student_id,
                        student_nick_name,
                        student_birthday_year,
                        student_birthday_month,
                        student_birthday_day,
                        student_sex,
                        student_grade,
                        student_class,
                        student_attendance_number
                    ) VALUES (
                        @profile_id,
                        @assessment_count,
                        @start_date,
                        @student_id,
                        @student_nick_name,
                        @student_birthday_year,
                        @student_birthday_month,
                        @student_birthday_day,
                        @student_sex,
                        @student_grade,
                        @student_class,
                        @student_attendance_number
                    )";

			using (SQLiteCommand cmd = conn.CreateCommand())
			{
				cmd.CommandText = sql;
				cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
				cmd.Parameters.Add(new SQLiteParameter("assessment_count", System.Data.DbType.Int32));
				cmd.Parameters.Add(new SQLiteParameter("start_date", System.Data.DbType.String));
				cmd.Parameters.Add(new SQLiteParameter("student_id", System.Data.DbType.String));
				cmd.Parameters.Add(new SQLiteParameter("student_nick_name", System.Data.DbType.String));
				cmd.Parameters.Add(new SQLiteParameter("student_birthday_year", System.Data.DbType.String));
				cmd.Parameters.Add(new SQLiteParameter("student_birthday_month", System.Data.DbType.String));
				cmd.Parameters.Add(new SQLiteParameter("student_birthday_day", System.Data.DbType.String));
				cmd.Parameters.Add(new SQLiteParameter("student_sex", System.Data.DbType.Int32));
				cmd.Parameters.Add(new SQLiteParameter("student_grade", System.Data.DbType.Int32));
				cmd.Parameters.Add(new SQLiteParameter("student_class", System.Data.DbType.String));
				cmd.Parameters.Add(new SQLiteParameter("student_attendance_number", System.Data.DbType.Int32));

				// All values come from the instance's properties. The string properties default to
				// empty strings, so an instance that was never filled writes empty text and zeros
				// rather than NULL.
				cmd.Parameters["profile_id"].Value = profile_id;
				cmd.Parameters["assessment_count"].Value = assessment_count;
				cmd.Parameters["start_date"].Value = start_date;
				cmd.Parameters["student_id"].Value = student_id;
				cmd.Parameters["student_nick_name"].Value = student_nick_name;
				cmd.Parameters["student_birthday_year"].Value = student_birthday_year;
				cmd.Parameters["student_birthday_month"].Value = student_birthday_month;
				cmd.Parameters["student_birthday_day"].Value = student_birthday_day;
				cmd.Parameters["student_sex"].Value = student_sex;
				cmd.Parameters["student_grade"].Value = student_grade;
				cmd.Parameters["student_class"].Value = student_class;
				cmd.Parameters["student_attendance_number"].Value = student_attendance_number;
				cmd.Prepare();

				cmd.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// アセスメントの回数が最大値の経過を取得する
		/// </summary>
		/// <param name="conn">コネクション</param>
		/// <param name="profile_id">プロファイルID</param>
		/// <returns></returns>
		public static Progress getMaxAssessmentCountProgress(SQLiteConnection conn, int profile_id)
		{
			// null is returned when the profile is missing from trn_profile or has no progress
			// rows.
			Progress result = null;
			// The subquery finds the highest assessment_count for each profile in trn_progress.
			// The inner join with trn_profile means the profile row must also exist there. The
			// final join picks the progress row at that maximum. For example, a profile with
			// counts 1, 2 and 4 yields the row with count 4.
			string sql = @"
                    select 
	                    p.profile_id,
                        g.* 
                    from
	                    trn_profile as p
	                    inner join 
	                    (
		                    select
			                    spg.profile_id,
			                    MAX(spg.assessment_count) as max
		                    from 
			                    trn_progress spg
		                    group by spg.profile_id
	                    ) AS pg	on (p.profile_id = pg.profile_id)
                        inner join trn_progress as g on (p.profile_id = g.profile_id and pg.max = g.assessment_count)
                    where
	                    p.profile_id = @profile_id";
			using (SQLiteCommand cmd = conn.CreateCommand())
			{
				cmd.CommandText = sql;
				cmd.Parameters.Add(new SQLiteParameter("profile_id", System.Data.DbType.Int32));
				cmd.Parameters["profile_id"].Value = profile_id;
				cmd.Prepare();

				// If more than one row comes back, such as duplicate rows at the maximum count,
				// each one overwrites result and only the last row read is kept.
				using (SQLiteDataReader _r = cmd.ExecuteReader())
				while (_r.Read())
				{
					result = new Progress();
					// Both p.profile_id and g.profile_id appear in the result set. The join makes
					// them equal, so the lookup by name yields the same number whichever column it
					// picks.
					result.profile_id = Convert.ToInt32(_r["profile_id"]);
					result.assessment_count = Convert.ToInt32(_r["assessment_count"]);
					result.start_date = Convert.ToString(_r["start_date"]);
					result.student_id = Convert.ToString(_r["student_id"]);
					result.student_nick_name = Convert.ToString(_r["student_nick_name"]);
					result.student_birthday_year = Convert.ToString(_r["student_birthday_year"]);
					result.student_birthday_month = Convert.ToString(_r["student_birthday_month"]);
					result.student_birthday_day = Convert.ToString(_r["student_birthday_day"]);
					result.student_sex = Convert.ToInt32(_r["student_sex"]);
					result.student_grade = Convert.ToInt32(_r["student_grade"]);
					result.student_class = Convert.ToString(_r["student_class"]);
					result.student_attendance_number = Convert.ToInt32(_r["student_attendance_number"]);
					// The argument profile_id equals the row's id here because of the WHERE
					// clause, so the details are fetched for the same profile and for the maximum
					// count just read.
					result.progressDetail = ProgressDetail.select(conn, profile_id, result.assessment_count);
				}
			}
			return result;
		}
	}
}
