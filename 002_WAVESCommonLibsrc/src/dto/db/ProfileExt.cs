/*
 * Turns a Profile into a ProfileExt by copying its fields and adding display strings for birthday,
 * sex and class, all built from the copied values. The extra comp_date property is not filled here
 * and keeps its empty default.
 */
using System;
using System.Runtime.Serialization.Json;
using WAVESCommonLib.src.common.constants;

namespace WAVESCommonLib.src.dto.db
{
    [Serializable]
    public class ProfileExt : Profile
    {
        /// <summary>
        /// プロフィール情報(拡張)クラス
        /// プロフィール情報クラスのDataMemberが機能しないため拡張クラスへ変換を行う
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static ProfileExt convertExt(Profile p)
        {
            ProfileExt ext = new ProfileExt();
            ext.s_profile_id = p.s_profile_id;
            ext.profile_id = p.profile_id;
            ext.student_id = p.student_id;
            ext.student_nick_name = p.student_nick_name;
            ext.student_birthday_year = p.student_birthday_year;
            ext.student_birthday_month = p.student_birthday_month;
            ext.student_birthday_day = p.student_birthday_day;
            ext.student_sex = p.student_sex;
            ext.student_grade = p.student_grade;
            ext.student_class = p.student_class;
            ext.student_attendance_number = p.student_attendance_number;
            // Values are joined as they print, with no padding added, so 2010, 4 and 1 give
            // 2010/4/1. This must come after the field copies above.
            ext.dispStudentBirthday = ext.student_birthday_year + "/" + ext.student_birthday_month + "/" + ext.student_birthday_day;
            // Any sex code other than the male and female constants gives an empty string.
            if (ext.student_sex == CodeConstants.CODE_SEX_MALE)
                ext.dispStudentSex = "男";
            else if (ext.student_sex == CodeConstants.CODE_SEX_FEMALE)
                ext.dispStudentSex = "女";
            else
                ext.dispStudentSex = "";
            // For example, grade 3, class 2 and number 15 give 3年2組15番.
            ext.dispStudentClass = ext.student_grade + "年" + ext.student_class + "組" + ext.student_attendance_number + "番";
            ext.add_date = p.add_date;
            ext.del_flg = p.del_flg;
            ext.demo_flg = p.demo_flg;

            ext.LastTrainingDateTime = p.LastTrainingDateTime;

            return ext;
        }
        /// <summary>
        /// Defaults to empty, so a ProfileExt built without convertExt has no null display text.
        /// </summary>
        public string dispStudentSex { get; set; } = "";
        public string dispStudentBirthday { get; set; } = "";
        public string dispStudentClass { get; set; } = "";

        public string comp_date { get; set; } = "";
    }

}
