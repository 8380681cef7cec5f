/*
 * Holds twenty-two string values, all starting empty, each named by a letter prefix, an r number
 * and a _1 or _2 suffix: b runs r1 to r7, c runs r1 to r2, and d and e have r1 only. The class has
 * no DataContract attribute, but every DataMember name equals its field name, so the serialized
 * keys match the field names whether or not a serializer honors those attributes.
 */
using System.Runtime.Serialization;

namespace opinion.Lib.dto.opinion {
    public class OpinionOutputHyokaDiffValues {

        [DataMember(Name="b_r1_1")]
        public string b_r1_1 = "";

        [DataMember(Name="b_r1_2")]
        public string b_r1_2 = "";

        [DataMember(Name="b_r2_1")]
        public string b_r2_1 = "";

        [DataMember(Name="b_r2_2")]
        public string b_r2_2 = "";

        [DataMember(Name="b_r3_1")]
        public string b_r3_1 = "";

        [DataMember(Name="b_r3_2")]
        public string b_r3_2 = "";

        [DataMember(Name="b_r4_1")]
        public string b_r4_1 = "";

        [DataMember(Name="b_r4_2")]
        public string b_r4_2 = "";

        [DataMember(Name="b_r5_1")]
        public string b_r5_1 = "";

        [DataMember(Name="b_r5_2")]
        public string b_r5_2 = "";

        [DataMember(Name="b_r6_1")]
        public string b_r6_1 = "";

        [DataMember(Name="b_r6_2")]
        public string b_r6_2 = "";

        [DataMember(Name="b_r7_1")]
        public string b_r7_1 = "";

        [DataMember(Name="b_r7_2")]
        public string b_r7_2 = "";

        /// <summary>
        /// Each r number comes as a _1 and _2 pair throughout.
        /// </summary>
        [DataMember(Name="c_r1_1")]
        public string c_r1_1 = "";

        [DataMember(Name="c_r1_2")]
        public string c_r1_2 = "";

        [DataMember(Name="c_r2_1")]
        public string c_r2_1 = "";

        [DataMember(Name="c_r2_2")]
        public string c_r2_2 = "";

        [DataMember(Name="d_r1_1")]
        public string d_r1_1 = "";

        [DataMember(Name="d_r1_2")]
        public string d_r1_2 = "";

        [DataMember(Name="e_r1_1")]
        public string e_r1_1 = "";

        [DataMember(Name="e_r1_2")]
        public string e_r1_2 = "";

    }
}
