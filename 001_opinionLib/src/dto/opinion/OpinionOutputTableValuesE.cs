/*
 * Adds a second set of the four base values, suffixed WA, plus a grid of sixty-four per-question
 * strings to the base four. Grid names take the form e_q, a first index from 1 to 16, an
 * underscore and a second index from 1 to 4. Every field defaults to "", and each JSON key is
 * spelled exactly as its field. Changing a Name value renames the key for readers while the field
 * name can change freely. Filling a row means setting all four fields e_qN_1 to e_qN_4 for
 * question N.
 */
using System.Runtime.Serialization;

namespace opinion.Lib.dto.opinion
{
    [DataContract]
    public class OpinionOutputTableValuesE : OpinionOutputTableValuesBase
    {

        /// <summary>
        /// These four mirror soten, hyokaten, parcentile and testAge from the base under a WA
        /// suffix, so one instance carries both sets of the four values side by side.
        /// </summary>
        [DataMember(Name = "sotenWA")]
        public string sotenWA = "";

        [DataMember(Name = "hyokatenWA")]
        public string hyokatenWA = "";

        [DataMember(Name = "parcentileWA")]
        public string parcentileWA = "";

        [DataMember(Name = "testAgeWA")]
        public string testAgeWA = "";

        /// <summary>
        /// Sixteen rows of four make 64 fields. Under DataContractSerializer, members without an
        /// Order are written alphabetically by ordinal name. Since '0' sorts before '_', e_q10_1 is
        /// written before e_q1_1, and rows 10 to 16 come out ahead of row 1. Readers that depend on
        /// key order rather than key names would see that order.
        /// </summary>
        [DataMember(Name = "e_q1_1")]
        public string e_q1_1 = "";

        [DataMember(Name = "e_q1_2")]
        public string e_q1_2 = "";

        [DataMember(Name = "e_q1_3")]
        public string e_q1_3 = "";

        [DataMember(Name = "e_q1_4")]
        public string e_q1_4 = "";

        [DataMember(Name = "e_q2_1")]
        public string e_q2_1 = "";

        [DataMember(Name = "e_q2_2")]
        public string e_q2_2 = "";

        [DataMember(Name = "e_q2_3")]
        public string e_q2_3 = "";

        [DataMember(Name = "e_q2_4")]
        public string e_q2_4 = "";

        [DataMember(Name = "e_q3_1")]
        public string e_q3_1 = "";

        [DataMember(Name = "e_q3_2")]
        public string e_q3_2 = "";

        [DataMember(Name = "e_q3_3")]
        public string e_q3_3 = "";

        [DataMember(Name = "e_q3_4")]
        public string e_q3_4 = "";

        [DataMember(Name = "e_q4_1")]
        public string e_q4_1 = "";

        [DataMember(Name = "e_q4_2")]
        public string e_q4_2 = "";

        [DataMember(Name = "e_q4_3")]
        public string e_q4_3 = "";

        [DataMember(Name = "e_q4_4")]
        public string e_q4_4 = "";

        [DataMember(Name = "e_q5_1")]
        public string e_q5_1 = "";

        [DataMember(Name = "e_q5_2")]
        public string e_q5_2 = "";

        [DataMember(Name = "e_q5_3")]
        public string e_q5_3 = "";

        [DataMember(Name = "e_q5_4")]
        public string e_q5_4 = "";

        [DataMember(Name = "e_q6_1")]
        public string e_q6_1 = "";

        [DataMember(Name = "e_q6_2")]
        public string e_q6_2 = "";

        [DataMember(Name = "e_q6_3")]
        public string e_q6_3 = "";

        [DataMember(Name = "e_q6_4")]
        public string e_q6_4 = "";

        [DataMember(Name = "e_q7_1")]
        public string e_q7_1 = "";

        [DataMember(Name = "e_q7_2")]
        public string e_q7_2 = "";

        [DataMember(Name = "e_q7_3")]
        public string e_q7_3 = "";

        [DataMember(Name = "e_q7_4")]
        public string e_q7_4 = "";

        [DataMember(Name = "e_q8_1")]
        public string e_q8_1 = "";

        [DataMember(Name = "e_q8_2")]
        public string e_q8_2 = "";

        [DataMember(Name = "e_q8_3")]
        public string e_q8_3 = "";

        [DataMember(Name = "e_q8_4")]
        public string e_q8_4 = "";

        [DataMember(Name = "e_q9_1")]
        public string e_q9_1 = "";

        [DataMember(Name = "e_q9_2")]
        public string e_q9_2 = "";

        [DataMember(Name = "e_q9_3")]
        public string e_q9_3 = "";

        [DataMember(Name = "e_q9_4")]
        public string e_q9_4 = "";

        [DataMember(Name = "e_q10_1")]
        public string e_q10_1 = "";

        [DataMember(Name = "e_q10_2")]
        public string e_q10_2 = "";

        [DataMember(Name = "e_q10_3")]
        public string e_q10_3 = "";

        [DataMember(Name = "e_q10_4")]
        public string e_q10_4 = "";

        [DataMember(Name = "e_q11_1")]
        public string e_q11_1 = "";

        [DataMember(Name = "e_q11_2")]
        public string e_q11_2 = "";

        [DataMember(Name = "e_q11_3")]
        public string e_q11_3 = "";

        [DataMember(Name = "e_q11_4")]
        public string e_q11_4 = "";

        [DataMember(Name = "e_q12_1")]
        public string e_q12_1 = "";

        [DataMember(Name = "e_q12_2")]
        public string e_q12_2 = "";

        [DataMember(Name = "e_q12_3")]
        public string e_q12_3 = "";

        [DataMember(Name = "e_q12_4")]
        public string e_q12_4 = "";

        [DataMember(Name = "e_q13_1")]
        public string e_q13_1 = "";

        [DataMember(Name = "e_q13_2")]
        public string e_q13_2 = "";

        [DataMember(Name = "e_q13_3")]
        public string e_q13_3 = "";

        [DataMember(Name = "e_q13_4")]
        public string e_q13_4 = "";

        [DataMember(Name = "e_q14_1")]
        public string e_q14_1 = "";

        [DataMember(Name = "e_q14_2")]
        public string e_q14_2 = "";

        [DataMember(Name = "e_q14_3")]
        public string e_q14_3 = "";

        [DataMember(Name = "e_q14_4")]
        public string e_q14_4 = "";

        [DataMember(Name = "e_q15_1")]
        public string e_q15_1 = "";

        [DataMember(Name = "e_q15_2")]
        public string e_q15_2 = "";

        [DataMember(Name = "e_q15_3")]
        public string e_q15_3 = "";

        [DataMember(Name = "e_q15_4")]
        public string e_q15_4 = "";

        [DataMember(Name = "e_q16_1")]
        public string e_q16_1 = "";

        [DataMember(Name = "e_q16_2")]
        public string e_q16_2 = "";

        [DataMember(Name = "e_q16_3")]
        public string e_q16_3 = "";

        [DataMember(Name = "e_q16_4")]
        public string e_q16_4 = "";

    }
}
