/*
 * Turns a stored Profile into a ProfileExt for the student list, copying every field and adding
 * display text for birthday, sex and class. It also returns the CSV output folder under the shared
 * data path, creating it when needed.
 */
using System;
using WAVESCommonLib.src.common.constants;
using WAVESCommonLib.src.dto.db;

namespace WAVESCommonLib.src.common.util
{
    public class ProfileUtil
    {
        /// <summary>
        /// 生徒一覧用拡張情報生成
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static ProfileExt convertExt(Profile p)
        {
            ProfileExt pe = new ProfileExt();
            pe.profile_id = p.profile_id;
            pe.s_profile_id = p.s_profile_id;
            pe.student_id = p.student_id;
            pe.student_nick_name = p.student_nick_name;
            pe.student_birthday_year = p.student_birthday_year;
            pe.student_birthday_month = p.student_birthday_month;
            pe.student_birthday_day = p.student_birthday_day;
            pe.student_sex = p.student_sex;
            pe.student_grade = p.student_grade;
            pe.student_class = p.student_class;
            pe.student_attendance_number = p.student_attendance_number;
            pe.testStatus = p.testStatus;
            pe.add_date = p.add_date;
            pe.del_flg = p.del_flg;
            pe.demo_flg = p.demo_flg;

            // Each part is zero-padded before joining: year "2010", month "4", day "7" gives
            // "20100407".
            string birthDate = StringUtil.getZeroPaddingText(pe.student_birthday_year, 4)
                + StringUtil.getZeroPaddingText(pe.student_birthday_month, 2)
                + StringUtil.getZeroPaddingText(pe.student_birthday_day, 2);
            // If the joined text is not a valid date, convertTextDateFormat returns it unchanged,
            // so the raw digits are shown.
            pe.dispStudentBirthday = StringUtil.convertTextDateFormat(birthDate, "yyyyMMdd", "yyyy年MM月dd日");

            // Any other code shows as empty.
            switch (pe.student_sex)
            {
                case CodeConstants.CODE_SEX_MALE:
                    pe.dispStudentSex = "男";
                    break;
                case CodeConstants.CODE_SEX_FEMALE:
                    pe.dispStudentSex = "女";
                    break;
                default:
                    pe.dispStudentSex = "";
                    break;
            }
            // Grade 3, class 2, number 15 gives "3年2組15番".
            pe.dispStudentClass = pe.student_grade + "年" + pe.student_class + "組" + pe.student_attendance_number + "番";

            return pe;
        }

        public static string getCsvDir()
        {
            // getSaveDataPath ends in a backslash and this part uses forward slashes; Windows
            // accepts the mix.
            String csvDir = FileUtil.getSaveDataPath() + "data/transaction/csv/";
            // File.Exists is false for a directory, so CreateDirectory runs each call; it does
            // nothing when the folder already exists.
            if (!System.IO.File.Exists(csvDir)) System.IO.Directory.CreateDirectory(csvDir);
            return csvDir;
        }

    }
}
