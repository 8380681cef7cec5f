/*
 * Declares a single flat data contract for one output table, with every value held as a string and
 * written under its DataMember name. It carries the four fields of OpinionOutputTableValuesBase
 * and the eleven B and C fields under the same JSON names. It adds difference, score and count
 * fields, plus four per-item lists with matching totals. None of these extra fields appear in the
 * subclasses, and the class does not inherit from the base.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace opinion.Lib.dto.opinion {

    [DataContract]
    public class OpinionOutputTableValues {

        /// <summary>
        /// Every string field starts as "", so a value never set is written as an empty string
        /// rather than null.
        /// </summary>
        [DataMember(Name = "soten")]
        public string soten = "";

        [DataMember(Name = "hyokaten")]
        public string hyokaten = "";

        [DataMember(Name = "parcentile")]
        public string parcentile = "";

        [DataMember(Name = "testAge")]
        public string testAge = "";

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

        /// <summary>
        /// Three numbered difference values share one appearance-rate field.
        /// </summary>
        [DataMember(Name = "hyokatenDiff1")]
        public string hyokatenDiff1 = "";

        [DataMember(Name = "hyokatenDiff2")]
        public string hyokatenDiff2 = "";

        [DataMember(Name = "hyokatenDiff3")]
        public string hyokatenDiff3 = "";

        [DataMember(Name = "hyokatenDiffAppearanceRate")]
        public string hyokatenDiffAppearanceRate = "";

        [DataMember(Name = "score")]
        public string score = "";

        [DataMember(Name = "correctNum")]
        public string correctNum = "";

        [DataMember(Name = "overNum")]
        public string overNum = "";

        /// <summary>
        /// The lists start empty rather than null, so callers can Add to them at once.
        /// </summary>
        [DataMember(Name = "correctList")]
        public List<string> correctList = new List<string>();

        [DataMember(Name = "passedTimeList")]
        public List<string> passedTimeList = new List<string>();

        [DataMember(Name = "lineNumList")]
        public List<string> lineNumList = new List<string>();

        [DataMember(Name = "eraserNumList")]
        public List<string> eraserNumList = new List<string>();

        /// <summary>
        /// The four totals share their prefixes with the four lists above, correctList to
        /// correctTotal and so on.
        /// </summary>
        [DataMember(Name = "correctTotal")]
        public string correctTotal = "";

        [DataMember(Name = "passedTimeTotal")]
        public string passedTimeTotal = "";

        [DataMember(Name = "lineNumTotal")]
        public string lineNumTotal = "";

        [DataMember(Name = "eraserNumTotal")]
        public string eraserNumTotal = "";

    }
}
