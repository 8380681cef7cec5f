/*
 * Holds six boolean flags, each false by default, written under JSON names equal to the field
 * names. A new instance therefore serializes with every flag false until a caller sets one.
 */
using System.Runtime.Serialization;

namespace opinion.Lib.dto.opinion
{
    [DataContract]
    public class RecommendTraining
    {
        [DataMember(Name = "pencil")]
        public bool pencil = false;

        [DataMember(Name = "iraira")]
        public bool iraira = false;

        [DataMember(Name = "masu")]
        public bool masu = false;

        [DataMember(Name = "mikurabe")]
        public bool mikurabe = false;

        [DataMember(Name = "katati")]
        public bool katati = false;

        [DataMember(Name = "poipoi")]
        public bool poipoi = false;
    }
}
