/*
 * Per-student progress record on BaseDto that repeats the student fields of Profile with 0 rather
 * than -1 as the numeric default. It holds a list of ProgressDetail entries under the
 * progress_detail key.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace opinion.Lib.dto {
    [DataContract]
    public class Progress : BaseDto {
        /// <summary>
        /// Has no DataMember, so it stays out of serialized data.
        /// </summary>
        public int profile_id {get; set; } = 0;
        [DataMember(Name="assessment_count")]
        public int assessment_count { get; set; } = 0;
        [DataMember(Name="start_date")]
        public string start_date { get; set; } = "";


        [DataMember(Name="student_id")]
        public string student_id { get; set; } = "";        
        [DataMember(Name="student_nick_name")]
        public string  student_nick_name { get; set; } = "";
        [DataMember(Name="student_birthday_year")]
        public string student_birthday_year { get; set; } = "";
        [DataMember(Name="student_birthday_month")]
        public string student_birthday_month { get; set; } = "";
        [DataMember(Name="student_birthday_day")]
        public string student_birthday_day { get; set; } = "";
        [DataMember(Name="student_sex")]
        public int student_sex { get; set; } = 0;
        [DataMember(Name="student_grade")]
        public int student_grade { get; set; } = 0;
        [DataMember(Name="student_class")]
        public string student_class { get; set; } = "";
        [DataMember(Name="student_attendance_number")]
        public int student_attendance_number { get; set; } = 0;




        /// <summary>
        /// Starts as an empty list, so an object made with new can take Add calls without a null
        /// check. The property name progressDetail differs from its key.
        /// </summary>
        [DataMember(Name="progress_detail")]
        public List<ProgressDetail> progressDetail { get; set; } = new List<ProgressDetail>();
    }

}
