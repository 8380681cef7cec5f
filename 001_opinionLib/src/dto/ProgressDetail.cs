/*
 * One assessment's progress entry on BaseDto. Its profile_id is Int64 here, against int in Profile
 * and Progress, and it carries no DataMember.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace opinion.Lib.dto {
    [DataContract]
    public class ProgressDetail :BaseDto {
        public Int64 profile_id {get; set; }
        [DataMember(Name="assessment_count")]
        public int assessment_count { get; set; }
        [DataMember(Name="assessment_type")]
        public string assessment_type { get; set; }
        [DataMember(Name="comp_date")]
        public string comp_date {get; set; }
        [DataMember(Name="progress")]
        public int progress  {get; set; }
        [DataMember(Name="app_version")]
        public string app_version  {get; set; }


        /// <summary>
        /// Values are untyped ArrayLists, so readers must cast each element. The map starts empty
        /// rather than null.
        /// </summary>
        [DataMember(Name="result")]
        public Dictionary<string, System.Collections.ArrayList> result { get; set; } = new Dictionary<string, System.Collections.ArrayList>();
    
    }
}
