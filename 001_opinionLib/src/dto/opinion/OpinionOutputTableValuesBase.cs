/*
 * Holds the four string fields shared by every per-assessment table class. Each defaults to "".
 * Under DataContractSerializer, these base members are written before a subclass's own members.
 */
using System.Runtime.Serialization;

namespace opinion.Lib.dto.opinion
{
    [DataContract]
    public class OpinionOutputTableValuesBase
    {

        [DataMember(Name = "soten")]
        public string soten = "";

        [DataMember(Name = "hyokaten")]
        public string hyokaten = "";

        [DataMember(Name = "parcentile")]
        public string parcentile = "";

        [DataMember(Name = "testAge")]
        public string testAge = "";

    }
}
