/*
 * Holds three strings serialized as hyokaten, exponent and parcentile, all starting empty; the
 * keys are spelled exactly as shown.
 */
using System.Runtime.Serialization;

namespace opinion.Lib.dto.opinion {
    [DataContract]
    public class OpinionOutputExponentValues {

        [DataMember(Name="hyokaten")]
        public string hyokaten = "";

        [DataMember(Name="exponent")]
        public string exponent = "";

        [DataMember(Name="parcentile")]
        public string parcentile = "";

    }
}
