using System.Runtime.Serialization;

namespace opinion.Lib.dto.opinion
{
    /// <summary>
    /// Adds eight result fields to the three count fields inherited from
    /// OpinionOutputTableValuesCDBase, giving eleven besides the base four. That matches
    /// OpinionOutputTableValuesB's JSON keys name for name, and each field defaults to an empty
    /// string.
    /// </summary>
    [DataContract]
    public class OpinionOutputTableValuesC : OpinionOutputTableValuesCDBase
    {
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
