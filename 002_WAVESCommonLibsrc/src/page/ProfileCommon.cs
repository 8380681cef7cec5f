/*
 * Moves child profile records between the SQLite database, the list screens and a CSV upload. The
 * list methods open a connection per call, fetch Profile rows and convert each to ProfileExt once
 * the connection is released. The CSV path runs in order: uploadCsvCheck splits one line into a
 * ProfileForPackage, checkCSVProfileInput clears its error flags field by field,
 * createSaveProfileList turns entries into Profile objects, and registCsvProfiles inserts them in
 * one transaction. csvDownload hands out the blank template, and registProfile saves a single new
 * or edited profile.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Windows;
using Microsoft.Win32;
using WAVESCommonLib.src.common.aop;
using WAVESCommonLib.src.common.constants;
using WAVESCommonLib.src.common.util;
using WAVESCommonLib.src.data.db;
using WAVESCommonLib.src.dto.db;

namespace WAVESCommonLib.src.page
{
    public class ProfileCommon
    {
        /// <summary>
        /// 児童一覧を取得する
        /// </summary>
        [AutoLogging]
        public static List<ProfileExt> getStudentDataSort(string searchId, string searchGrade, string  searchSchoolClass, int sortKey, int assessmentOrTraining)
        {
            List<ProfileExt> resultList = new List<ProfileExt>();
            List<Profile> dataList = new List<Profile>();
            using (SQLiteConnection conn = Dao.getConnection())
            {
                conn.Open();
                // A value of 1 selects searchProfile; every other value, not only 0, takes the
                // last-training query.
                if (assessmentOrTraining == 1)
                {
                    dataList = Profile.searchProfile(conn, searchId, searchGrade, searchSchoolClass, sortKey);
                }
                else
                {
                    dataList = Profile.selectWithLastTrainingDateTime(conn, searchId, searchGrade, searchSchoolClass, sortKey);
                }
                conn.Close();
            }
            // Conversion runs after the using block, so the connection is already released while
            // ProfileExt objects are built.
            foreach (Profile profile in dataList)
            {
                resultList.Add(ProfileExt.convertExt(profile));
            }

            return resultList;
        }

        /// <summary>
        /// 一覧の取得 最新検査日付づき
        /// </summary>
        [AutoLogging]
        public static List<ProfileExt> getStudentDataSortMaxDate(string searchId, string searchGrade, string searchSchoolClass, int sortKey, int assessmentOrTraining)
        {
            List<ProfileExt> resultList = new List<ProfileExt>();
            List<Profile> dataList = new List<Profile>();
            using (SQLiteConnection conn = Dao.getConnection())
            {
                conn.Open();
                // Same as getStudentDataSort except that the value 1 uses
                // searchProfileMaxTestDate, so the list carries the latest test date.
                if (assessmentOrTraining == 1)
                {
                    dataList = Profile.searchProfileMaxTestDate(conn, searchId, searchGrade, searchSchoolClass, sortKey);
                }
                else
                {
                    dataList = Profile.selectWithLastTrainingDateTime(conn, searchId, searchGrade, searchSchoolClass, sortKey);
                }
                conn.Close();
            }
            foreach (Profile profile in dataList)
            {
                resultList.Add(ProfileExt.convertExt(profile));
            }

            return resultList;
        }

        /// <summary>
        /// 保存されている設定に合わせて０～９の並び替え値を変更する。
        /// </summary>
        /// <param name="serchKey">保存されている設定の値</param>
        public static string getChangeSerchKey(int serchKey)
        {
            // Swaps each pair of sort values: 1 and 2 trade places, as do 3 and 4, 5 and 6, 7 and
            // 8, while 0 becomes "9". For example 3 returns "4"; 9 and above, and negatives, give
            // "0".
            string result = "0";
            switch (serchKey)
            {
                case 0:
                    result = "9";
                    break;
                case 1:
                    result = "2";
                    break;
                case 2:
                    result = "1";
                    break;
                case 3:
                    result = "4";
                    break;
                case 4:
                    result = "3";
                    break;
                case 5:
                    result = "6";
                    break;
                case 6:
                    result = "5";
                    break;
                case 7:
                    result = "8";
                    break;
                case 8:
                    result = "7";
                    break;
                default:
                    result = "0";
                    break;
            }
            return result;
        }

        [AutoLogging]
        public static void registProfile(Profile profile)
        {
            using (SQLiteConnection conn = Dao.getConnection())
            {
                conn.Open();

                using (SQLiteTransaction tran = conn.BeginTransaction())
                {
                    // A profile_id of 0 marks a new record: s_profile_id and both flags are reset
                    // to 0 before insert, and profile_id itself is left as given. Any other id
                    // updates the existing row.
                    if (profile.profile_id == 0)
                    {
                        profile.s_profile_id = 0;
                        profile.del_flg = 0;
                        profile.demo_flg = 0;
                        profile.insert(conn);
                    }
                    else
                    {
                        profile.update(conn);
                    }
                    // If insert or update throws, Commit is skipped and disposing the transaction
                    // rolls it back, so nothing partial is kept.
                    tran.Commit();
                }
                conn.Close();
            }
        }


        /// <summary>
        /// 児童の新規登録CSVのダウンロード
        /// </summary>
        [AutoLogging]
        public static void csvDownload()
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();

            //初期ファイル名
            saveFileDialog.FileName = "uploadfile.csv";

            // ダイアログのタイトル
            saveFileDialog.Title = "保存先のファイルを選択してください";

            //ダイアログを閉じる前に元のフォルダを復元する
            saveFileDialog.RestoreDirectory = true;

            //既存のファイルを上書きするときは確認を表示する
            saveFileDialog.OverwritePrompt = true;

            //指定したパスが存在しない場合は、警告を表示する
            saveFileDialog.CheckPathExists = true;

            // ファイルブラウザを開く
            bool? flagDouwondSaveFile = saveFileDialog.ShowDialog();

            // 「保存」ボタンが押された場合は
            if (flagDouwondSaveFile == true)
            {
                int data;
                // Relative path, so it resolves against the process's current directory; a missing
                // template throws when the stream opens.
                string resourcefileFullName = "Resources/template/uploadfile.csv";
                using (FileStream fs = new FileStream(resourcefileFullName, FileMode.Open, FileAccess.Read))
                using (FileStream DLfs = new FileStream(saveFileDialog.FileName, FileMode.Create, FileAccess.Write))
                {
                    // Copies one byte at a time until ReadByte returns -1 at end of stream; the
                    // target was opened with FileMode.Create, so an existing file is truncated
                    // first, after the dialog's overwrite prompt.
                    while ((data = fs.ReadByte()) != -1)
                    {
                        DLfs.WriteByte((byte)data);
                    }
                    fs.Close();
                    DLfs.Close();
                }
            }
        }

        /// <summary>
        /// CSVの1行分の項目から児童情報を作成して返す
        /// </summary>
        /// <param name="strLineItemArray">CSVの1行分の項目</param>
        /// <param name="lineNo">行番号</param>
        /// <returns>CSVから作成した児童情報。</returns>
        [AutoLogging]
        public static ProfileForPackage uploadCsvCheck(string[] strLineItemArray, int lineNo)
        {
            ProfileForPackage profile = new ProfileForPackage();
            // With fewer than 9 items the returned object has no CSV fields set, not even csvNo;
            // items past the ninth are ignored.
            if (strLineItemArray.Length < 9)
            {
                //項目数が足りない、データなし
                return profile;
            }
            // The order of these reads fixes the column order: ID, nickname, birth year, month,
            // day, sex, grade, class, attendance number.
            int itemCounter = 0;
            profile.csvNo = lineNo.ToString();
            profile.csvStudentId = strLineItemArray[itemCounter++];
            profile.csvStudentNickName = strLineItemArray[itemCounter++];
            profile.csvStudentBirthdayYear = strLineItemArray[itemCounter++];
            profile.csvStudentBirthdayMonth = strLineItemArray[itemCounter++];
            profile.csvStudentBirthdayDay = strLineItemArray[itemCounter++];
            profile.csvStudentSex = strLineItemArray[itemCounter++];
            profile.csvStudentGrade = strLineItemArray[itemCounter++];
            profile.csvStudentScoolClass = strLineItemArray[itemCounter++];
            profile.csvStudentAttendanceNumber = strLineItemArray[itemCounter++];

            //年、月、日を0埋めを行い、以下の形式にする。
            // 表示用データ：　YYYY年MM月DD日
            string disp_student_birthday = StringUtil.getZeroPaddingText(profile.csvStudentBirthdayYear, 4) + "年" + StringUtil.getZeroPaddingText(profile.csvStudentBirthdayMonth, 2) + "月" + StringUtil.getZeroPaddingText(profile.csvStudentBirthdayDay, 2) + "日";
            // Year, month and day go through getZeroPaddingText with widths 4, 2 and 2 and are
            // joined with 年, 月 and 日 for display only; the raw parts stay unpadded in their own
            // fields.
            profile.csvDispStudentBirthday = disp_student_birthday;



            //性別の表示用データを作成する
            int int_csvStudentSex = 0;

            // TryParse keeps bad input from throwing here; a non-number or a code other than male
            // or female gives an empty display value.
            bool bConvertInt_csvStudentSex = int.TryParse(profile.csvStudentSex, out int_csvStudentSex);
            if (!bConvertInt_csvStudentSex)
            {
                profile.csvDispStudentSex = "";
            }
            else if (int_csvStudentSex == CodeConstants.CODE_SEX_MALE)
                profile.csvDispStudentSex = "男";
            else if (int_csvStudentSex == CodeConstants.CODE_SEX_FEMALE)
                profile.csvDispStudentSex = "女";
            else
                profile.csvDispStudentSex = "";

            // Plain concatenation, e.g. grade "3", class "2" and number "15" give "3年2組15番".
            profile.csvDispStudentClass = profile.csvStudentGrade + "年" + profile.csvStudentScoolClass + "組" + profile.csvStudentAttendanceNumber + "番";

            return profile;
        }

        [AutoLogging]
        public static Boolean checkCSVProfileInput(ProfileForPackage profile)
        {

            // Each block below can only clear its error flag when its field passes; no block sets
            // a flag to true, so the result depends on the flags' values on entry.
            Boolean checkCSVProfileInputResult = true;

            //  児童ID のチェックを行う
            string stridText = profile.csvStudentId;
            // The ID must be non-empty, numeric and 1 to 20 characters, and must also not be found
            // by selectByStudentId; an ID already in the database keeps its error flag.
            if (!string.IsNullOrEmpty(stridText) && InputCheckUtil.checkNumberText(stridText) && InputCheckUtil.checkTextSize(stridText, 1, 20))
            {
                Profile resultProfile = null;
                using (SQLiteConnection conn = Dao.getConnection())
                {
                    conn.Open();
                    resultProfile = Profile.selectByStudentId(conn, stridText);
                    conn.Close();
                }
                if (resultProfile == null)
                {
                    profile.IsCsvStudentIdError = false;
                }
            }

            // 児童の表示名のチェックを行う
            string strStudentNickName = profile.csvStudentNickName;
            // The nickname only needs 1 to 30 characters; it has no character-type check.
            if (!string.IsNullOrEmpty(strStudentNickName) && InputCheckUtil.checkTextSize(strStudentNickName, 1, 30))
            {
                profile.IsCsvStudentNickNameError = false;
            }

            // 生年月日のチェックを行う
            string csvStudentBirthdayYear_text = profile.csvStudentBirthdayYear;
            string csvStudentBirthdayMonth_text = profile.csvStudentBirthdayMonth;
            string csvStudentBirthdayDay_text = profile.csvStudentBirthdayDay;
            Boolean bstudent_birthday_Blank = false;
            Boolean bstudent_birthday_NotNumeric = false;
            Boolean bstudent_birthday_InvalidDate = false;
            // All three birthday tests run independently and are combined afterwards; the flag
            // clears only when the parts are present, numeric and accepted together by
            // checkDateText.
            if ((!string.IsNullOrEmpty(csvStudentBirthdayYear_text)) && (!string.IsNullOrEmpty(csvStudentBirthdayMonth_text)) && (!string.IsNullOrEmpty(csvStudentBirthdayDay_text)))
            {
                bstudent_birthday_Blank = false;
            }
            else
            {
                bstudent_birthday_Blank = true;
            }
            if ((InputCheckUtil.checkNumberText(csvStudentBirthdayYear_text)) && (InputCheckUtil.checkNumberText(csvStudentBirthdayMonth_text)) && (InputCheckUtil.checkNumberText(csvStudentBirthdayDay_text)))
            {
                bstudent_birthday_NotNumeric = false;
            }
            else
            {
                bstudent_birthday_NotNumeric = true;
            }

            if (InputCheckUtil.checkDateText(csvStudentBirthdayYear_text, csvStudentBirthdayMonth_text, csvStudentBirthdayDay_text))
            {
                bstudent_birthday_InvalidDate = false;
            }
            else
            {
                bstudent_birthday_InvalidDate = true;
            }
            if (!(bstudent_birthday_Blank || bstudent_birthday_NotNumeric || bstudent_birthday_InvalidDate))
            {
                profile.IsCsvStudentBirthdayError = false;
            }

            // 性別のチェックを行う
            string strStudentSex = profile.csvStudentSex;
            if (!string.IsNullOrEmpty(strStudentSex) && InputCheckUtil.checkNumberText(strStudentSex) && InputCheckUtil.checkTextSize(strStudentSex, 1, 1))
            {
                // int.Parse is reached only after the numeric and one-character checks pass, and
                // the value must then equal the male or the female code.
                int nStudentSex = int.Parse(strStudentSex);
                if ((nStudentSex == CodeConstants.CODE_SEX_MALE) || (nStudentSex == CodeConstants.CODE_SEX_FEMALE))
                {
                    profile.IsCsvStudentSexError = false;
                }
            }

            // 学年、組、出席番号のチェック
            Boolean bstudent_grade_class_number_Grade_Other_than_Numeric = true;
            // These three flags start true and each is cleared by its own test below; the combined
            // flag clears only if all three pass.
            Boolean bstudent_grade_class_number_int_class_out_of_range = true;
            Boolean bstudent_grade_class_number_AttendanceNumber_Other_than_Numeric = true;
            string strStudentGrade = profile.csvStudentGrade;
            // Grade is a single numeric character, so "10" fails the length check.
            if (!string.IsNullOrEmpty(strStudentGrade) && InputCheckUtil.checkTextSize(strStudentGrade, 1, 1) && InputCheckUtil.checkNumberText(strStudentGrade))
            {
                bstudent_grade_class_number_Grade_Other_than_Numeric = false;
            }

            string strStudentScoolClass = profile.csvStudentScoolClass;
            // Class is any 1 to 5 characters; unlike grade and attendance number it is not
            // required to be numeric.
            if (!string.IsNullOrEmpty(strStudentScoolClass) && InputCheckUtil.checkTextSize(strStudentScoolClass, 1, 5))
            {
                bstudent_grade_class_number_int_class_out_of_range = false;
            }

            string strStudentAttendanceNumber = profile.csvStudentAttendanceNumber;
            // Attendance number is 1 or 2 numeric characters, so "15" passes and "100" does not.
            if (!string.IsNullOrEmpty(strStudentAttendanceNumber) && InputCheckUtil.checkTextSize(strStudentAttendanceNumber, 1, 2) && InputCheckUtil.checkNumberText(strStudentAttendanceNumber))
            {
                bstudent_grade_class_number_AttendanceNumber_Other_than_Numeric = false;
            }
            if (!(bstudent_grade_class_number_Grade_Other_than_Numeric || bstudent_grade_class_number_int_class_out_of_range || bstudent_grade_class_number_AttendanceNumber_Other_than_Numeric))
            {
                profile.IsCsvStudentGradeClassNumberError = false;
            }

            // 必須項目チェック
            if (profile.IsCsvStudentIdError || profile.IsCsvStudentNickNameError || profile.IsCsvStudentBirthdayError || profile.IsCsvStudentSexError || profile.IsCsvStudentGradeClassNumberError)
            {
                checkCSVProfileInputResult = false;
            }
            return checkCSVProfileInputResult;
        }


        [AutoLogging]
        public static List<Profile> createSaveProfileList(List<ProfileForPackage> newProfileList)
        {
            List<Profile> profileList = new List<Profile>();
            foreach(ProfileForPackage newProfile in newProfileList)
            {
                // Only a CSV ID equal to the empty string is skipped; a null ID passes this test.
                // The int.Parse calls below throw FormatException on non-numeric sex, grade or
                // attendance number, ending the whole conversion.
                if ("".Equals(newProfile.csvStudentId))
                {
                    continue;
                }

                Profile profile = new Profile();
                profile.s_profile_id = 0;
                profile.student_id = newProfile.csvStudentId;
                profile.student_nick_name = newProfile.csvStudentNickName;
                profile.student_birthday_year = newProfile.csvStudentBirthdayYear;
                // Month and day are padded to two characters, while the year is stored exactly as
                // it was typed.
                profile.student_birthday_month = StringUtil.getZeroPaddingText(newProfile.csvStudentBirthdayMonth, 2);
                profile.student_birthday_day = StringUtil.getZeroPaddingText(newProfile.csvStudentBirthdayDay, 2);
                profile.student_sex = int.Parse(newProfile.csvStudentSex);
                profile.student_grade = int.Parse(newProfile.csvStudentGrade);
                profile.student_class = newProfile.csvStudentScoolClass;
                profile.student_attendance_number = int.Parse(newProfile.csvStudentAttendanceNumber);
                // Each profile gets a yyyyMMddHHmmss timestamp taken as it is built; profile_id is
                // not set here but by registCsvProfiles.
                profile.add_date = DateTime.Now.ToString("yyyyMMddHHmmss");
                profile.del_flg = 0;
                profile.demo_flg = 0;
                profileList.Add(profile);
            }
                return profileList;
        }

        /// <summary>
        /// 児童を登録する
        /// </summary>
        [AutoLogging]
        public static void registCsvProfiles(List<Profile> saveProfileList)
        {
            using (SQLiteConnection conn = Dao.getConnection())
            {
                conn.Open();

                using (SQLiteTransaction tran = conn.BeginTransaction())
                {
                    foreach (Profile profile in saveProfileList)
                    {
                        // The id is requested on the same connection inside the transaction just
                        // before each insert, so ids are assigned in list order; a failure on any
                        // row skips Commit and disposing the transaction rolls back every insert.
                        profile.profile_id = Profile.getNextProfileId(conn);
                        profile.insert(conn);
                    }
                    tran.Commit();
                }
                conn.Close();
            }
        }

    }
}
