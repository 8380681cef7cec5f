/*
 * Student profile record built on BaseDto. Under the DataContract opt-in rule, only members marked
 * DataMember are written to or read from serialized data, and the others live in memory only. The
 * birthday is held both as three separate strings and as one combined string, and nothing here
 * keeps them in step.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace opinion.Lib.dto {
    [DataContract]
    public class Profile :BaseDto {
        /// <summary>
        /// Like s_profile_id, profile_id, demo_flg and nenrei4Keta, this has no DataMember, so it
        /// never appears in the serialized form.
        /// </summary>
        public string LastTrainingDateTime { get; set; }
        
        
        public int s_profile_id { get; set; } = 0;
        public int profile_id { get; set; } = 0;
        [DataMember(Name = "student_id")]
        public string student_id { get; set; } = "";        
        [DataMember(Name="student_nick_name")]
        public string student_nick_name { get; set; } = "";
        [DataMember(Name="student_birthday_year")]
        public string student_birthday_year { get; set; } = "";
        [DataMember(Name="student_birthday_month")]
        public string student_birthday_month { get; set; } = "";
        [DataMember(Name="student_birthday_day")]
        public string student_birthday_day { get; set; } = "";
        /// <summary>
        /// Sex, grade and attendance number default to -1 rather than 0, unlike the same fields in
        /// Progress.
        /// </summary>
        [DataMember(Name="student_sex")]
        public int student_sex { get; set; } = -1;
        [DataMember(Name="student_grade")]
        public int student_grade { get; set; } = -1;
        [DataMember(Name="student_class")]
        public string student_class { get; set; } = "";
        [DataMember(Name="student_attendance_number")]
        public int student_attendance_number { get; set; } = -1;
        [DataMember(Name="add_date")]
        public string add_date { get; set; } = "";
        [DataMember(Name="del_flg")]
        public int del_flg { get; set; } = 0;
        public int demo_flg { get; set; } = 0;
        
        [DataMember(Name="start_date")]
        public string start_date { get; set; } = "";
        [DataMember(Name="student_birthday")]
        public string student_birthday { get; set; } = "";
        [DataMember(Name="nenrei")]
        public string nenrei { get; set; } = "";
        public string nenrei4Keta { get; set; } = "";
    }
}
