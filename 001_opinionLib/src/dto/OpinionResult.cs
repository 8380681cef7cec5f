/*
 * Top-level output: the profile, the detail for the main result, a list of details for comparison,
 * and remarks keyed by type, of the kind getBikoDict builds. profile has no initializer and stays
 * null until it is assigned.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using opinion.Lib.dto.opinion;

namespace opinion.Lib.dto
{
    [DataContract]
    public class OpinionResult
    {
        [DataMember(Name = "profile")]
        public Profile profile;
        [DataMember(Name = "opinionResultDetail")]
        public OpinionResultDetail opinionResultDetail = new OpinionResultDetail();
        [DataMember(Name = "diffResultDetail")]
        public List<OpinionResultDetail> diffResultDetail = new List<OpinionResultDetail>();
        [DataMember(Name = "bikoDict")]
        public Dictionary<string, string> bikoDict = new Dictionary<string, string>();
    }
}
