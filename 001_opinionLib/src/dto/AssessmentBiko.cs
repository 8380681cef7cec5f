/*
 * Serializable free-text note (biko) attached to one assessment run. The record is identified by
 * profile_id, assessment_count and type, and add_date is stored as a string.
 */
using System.Runtime.Serialization;

namespace opinion.Lib.dto
{
    [global::System.Runtime.Serialization.DataContract()]
    public class AssessmentBiko : BaseDto
    {
        [global::System.Runtime.Serialization.DataMember(Name = "profile_id")]
        public int profile_id { get; set; } = 0;
        /// <summary>
        /// Unlike the other members this is a public field, not a property, but it is still
        /// serialized under its DataMember name.
        /// </summary>
        [global::System.Runtime.Serialization.DataMember(Name = "assessment_count")]
        public int assessment_count = 0;
        [global::System.Runtime.Serialization.DataMember(Name = "type")]
        public string type { get; set; } = "";
        [global::System.Runtime.Serialization.DataMember(Name = "biko")]
        public string biko { get; set; } = "";
        [global::System.Runtime.Serialization.DataMember(Name = "add_date")]
        public string add_date { get; set; } = "";

    }
}
