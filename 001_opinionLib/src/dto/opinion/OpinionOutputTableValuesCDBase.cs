/*
 * Adds the three count fields shared by the C and D1 tables on top of the four base fields.
 */
using System.Runtime.Serialization;

namespace opinion.Lib.dto.opinion
{
    [DataContract]
    public class OpinionOutputTableValuesCDBase : OpinionOutputTableValuesBase
    {
        [DataMember(Name = "countNum")]
        public string countNum = "";

        [DataMember(Name = "noReaction")]
        public string noReaction = "";

        [DataMember(Name = "falseNum")]
        public string falseNum = "";
    }
}
