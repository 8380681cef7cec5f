/*
 * Carries the same eleven extra fields as OpinionOutputTableValuesC under the same JSON names, so
 * both produce the same keys. It derives from the base directly rather than from
 * OpinionOutputTableValuesCDBase, so it cannot be passed where a CDBase is expected. Field names
 * must stay in step with C by hand.
 */
using System.Runtime.Serialization;

namespace opinion.Lib.dto.opinion
{

    [DataContract]
    public class OpinionOutputTableValuesB : OpinionOutputTableValuesBase
    {

        [DataMember(Name = "countNum")]
        public string countNum = "";

        [DataMember(Name = "noReaction")]
        public string noReaction = "";

        [DataMember(Name = "falseNum")]
        public string falseNum = "";

        [DataMember(Name = "correctPercent")]
        public string correctPercent = "";

        [DataMember(Name = "appearanceRate")]
        public string appearanceRate = "";

        [DataMember(Name = "reactionMax")]
        public string reactionMax = "";

        [DataMember(Name = "reactionMin")]
        public string reactionMin = "";

        [DataMember(Name = "reactionAve")]
        public string reactionAve = "";

        [DataMember(Name = "reactionSE")]
        public string reactionSE = "";

        [DataMember(Name = "reactionCV")]
        public string reactionCV = "";

        [DataMember(Name = "reactionAppearanceRate")]
        public string reactionAppearanceRate = "";

    }
}
