/*
 * Groups a profile with six subtest tables: A, B, C, D1, D2 and E. Each table maps a JSON key to
 * an untyped ArrayList, so the elements keep whatever types the deserializer produced. The JSON
 * names assessmentA to assessmentE map onto properties prefixed with dic. The initializers give
 * empty instances when the object is created with new.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace opinion.Lib.dto
{
    /// <summary>
    /// Raw per-subtest data as dictionaries of lists, keyed by the names in the JSON.
    /// </summary>
    [DataContract]
    public class OpinionJson
    {
        [DataMember(Name = "profile")]
        public Profile profile = new Profile();
        [DataMember(Name = "assessmentA")]
        public Dictionary<string, ArrayList> dicAssessmentA { get; set; } = new Dictionary<string, ArrayList>();
        [DataMember(Name = "assessmentB")]
        public Dictionary<string, ArrayList> dicAssessmentB { get; set; } = new Dictionary<string, ArrayList>();
        [DataMember(Name = "assessmentC")]
        public Dictionary<string, ArrayList> dicAssessmentC { get; set; } = new Dictionary<string, ArrayList>();
        [DataMember(Name = "assessmentD1")]
        public Dictionary<string, ArrayList> dicAssessmentD1 { get; set; } = new Dictionary<string, ArrayList>();
        [DataMember(Name = "assessmentD2")]
        public Dictionary<string, ArrayList> dicAssessmentD2 { get; set; } = new Dictionary<string, ArrayList>();
        [DataMember(Name = "assessmentE")]
        public Dictionary<string, ArrayList> dicAssessmentE { get; set; } = new Dictionary<string, ArrayList>();
    }
}
