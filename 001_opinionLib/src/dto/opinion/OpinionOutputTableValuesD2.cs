/*
 * Adds four total-count strings and a sixteen-field grid to the four base fields. The grid fields
 * are named q followed by two indices, each running from 1 to 4. Every field defaults to "", and
 * the JSON key equals the field name, so renaming a Name value changes what readers of the output
 * see.
 */
using System.Runtime.Serialization;

namespace opinion.Lib.dto.opinion
{
    [DataContract]
    public class OpinionOutputTableValuesD2 : OpinionOutputTableValuesBase
    {

        [DataMember(Name = "totalCorrectNum")]
        public string totalCorrectNum = "";

        [DataMember(Name = "totalOverNum")]
        public string totalOverNum = "";

        [DataMember(Name = "totalFalseNum")]
        public string totalFalseNum = "";

        [DataMember(Name = "totalSelectNum")]
        public string totalSelectNum = "";

        /// <summary>
        /// The grid runs q1_1 to q1_4, then q2_1 and onward to q4_4. Under DataContractSerializer,
        /// members without an Order are written alphabetically by name, so the grid comes out in
        /// q1_1, q1_2 order.
        /// </summary>
        [DataMember(Name = "q1_1")]
        public string q1_1 = "";
        
        [DataMember(Name = "q1_2")]
        public string q1_2 = "";

        [DataMember(Name = "q1_3")]
        public string q1_3 = "";

        [DataMember(Name = "q1_4")]
        public string q1_4 = "";

        [DataMember(Name = "q2_1")]
        public string q2_1 = "";

        [DataMember(Name = "q2_2")]
        public string q2_2 = "";

        [DataMember(Name = "q2_3")]
        public string q2_3 = "";

        [DataMember(Name = "q2_4")]
        public string q2_4 = "";

        [DataMember(Name = "q3_1")]
        public string q3_1 = "";

        [DataMember(Name = "q3_2")]
        public string q3_2 = "";

        [DataMember(Name = "q3_3")]
        public string q3_3 = "";

        [DataMember(Name = "q3_4")]
        public string q3_4 = "";

        [DataMember(Name = "q4_1")]
        public string q4_1 = "";

        [DataMember(Name = "q4_2")]
        public string q4_2 = "";

        [DataMember(Name = "q4_3")]
        public string q4_3 = "";

        [DataMember(Name = "q4_4")]
        public string q4_4 = "";

    }
}
