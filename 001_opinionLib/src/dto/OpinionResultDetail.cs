/*
 * Holds everything getOpinionResultDetail computes for one progress record. A, B and C scores are
 * keyed by labels such as A1合格 or B1割増あり, while D1, D2 and E each have a single table. It also
 * holds the paired difference values, the five exponents, the conversion entries and the training
 * flags.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using opinion.Lib.dto.opinion;

namespace opinion.Lib.dto
{
    [DataContract]
    public class OpinionResultDetail
    {
        [DataMember(Name = "assessmentA")]
        public Dictionary<string, OpinionOutputTableValuesA> assessmentA = new Dictionary<string, OpinionOutputTableValuesA>();
        [DataMember(Name = "assessmentB")]
        public Dictionary<string, OpinionOutputTableValuesB> assessmentB = new Dictionary<string, OpinionOutputTableValuesB>();
        [DataMember(Name = "assessmentC")]
        public Dictionary<string, OpinionOutputTableValuesC> assessmentC = new Dictionary<string, OpinionOutputTableValuesC>();
        [DataMember(Name = "assessmentD1")]
        public OpinionOutputTableValuesD1 assessmentD1 = new OpinionOutputTableValuesD1();
        [DataMember(Name = "assessmentD2")]
        public OpinionOutputTableValuesD2 assessmentD2 = new OpinionOutputTableValuesD2();
        [DataMember(Name = "assessmentE")]
        public OpinionOutputTableValuesE assessmentE = new OpinionOutputTableValuesE();
        [DataMember(Name = "assessmentDiff")]
        public OpinionOutputHyokaDiffValues assessmentDiff = new OpinionOutputHyokaDiffValues();
        /// <summary>
        /// Exponents are keyed ECGI, ECAI, VAI, VPSI and VAAI, and all five keys are present after
        /// scoring.
        /// </summary>
        [DataMember(Name = "exponent")]
        public Dictionary<string, OpinionOutputExponentValues> exponent = new Dictionary<string, OpinionOutputExponentValues>();
        /// <summary>
        /// Conversions are keyed by subtest labels, with 評価点合計 added last as the total.
        /// </summary>
        [DataMember(Name = "conversion")]
        public Dictionary<string, OpinionOutputConversionValues> conversion = new Dictionary<string, OpinionOutputConversionValues>();
        /// <summary>
        /// Maps each assessment_type seen in the progress details to its progress value as a
        /// string, including types that are not scored.
        /// </summary>
        [DataMember(Name = "assessmentComp")]
        public Dictionary<string, string> assessmentComp = new Dictionary<string, string>();
        [DataMember(Name = "recommendTraining")]
        public RecommendTraining recommendTraining = new RecommendTraining();
    }
}
