/*
 * Flat record of integer results that the data-contract attributes serialize under snake_case
 * keys. It holds no logic, so every value comes from whoever fills or deserializes it. Every
 * member is an int that starts at 0, so a zero cannot tell an unset value from a real zero.
 */
using System.Runtime.Serialization;

namespace opinion.Lib.dto {
    [DataContract]
    public class OpinionResultDetailRowData {
        [DataMember(Name="soten")]
        public int soten { get; set; } = 0;        
        [DataMember(Name="hyoukaten")]
        public int hyoukaten { get; set; } = 0;
        [DataMember(Name="percentile")]
        public int percentile { get; set; } = 0; 
		[DataMember(Name="test_age")]
        public int test_age { get; set; } = 0;	
		[DataMember(Name="answer_num")]
        public int answer_num { get; set; } = 0;	
		[DataMember(Name="no_reaction")]
        public int no_reaction { get; set; } = 0;	
		[DataMember(Name="false_num")]
        public int false_num { get; set; } = 0;	
		/// <summary>
		/// The property name differs from its wire key: code reads correct_percent, while the
		/// serialized key is correct_rate. Renaming the property keeps the format, but renaming the
		/// key changes it.
		/// </summary>
		[DataMember(Name="correct_rate")]
        public int correct_percent { get; set; } = 0;
        /// <summary>
        /// The same split applies here: the property is appearance_rate and the key is
        /// correct_appearance_rate, so a search for the key will not find the property.
        /// </summary>
        [DataMember(Name="correct_appearance_rate")]
        public int appearance_rate { get; set; } = 0;
        [DataMember(Name="reaction_max_time")]
        public int reaction_max_time { get; set; } = 0;
        [DataMember(Name="reaction_min_time")]
        public int reaction_min_time { get; set; } = 0;
        [DataMember(Name="reaction_ave_time")]
        public int reaction_ave_time { get; set; } = 0;
        [DataMember(Name="reaction_standard_deviation")]
        public int reaction_standard_deviation { get; set; } = 0;
        [DataMember(Name="reaction_coefficient_of_variation")]
        public int reaction_coefficient_of_variation { get; set; } = 0;
        [DataMember(Name="reaction_appearance_rate")]
        public int reaction_appearance_rate { get; set; } = 0;
		/// <summary>
		/// From here the keys repeat earlier names under a plus_ prefix, and the diff fields add a
		/// 1 and 2 pair plus a count and a rate.
		/// </summary>
		[DataMember(Name="plus_soten")]
        public int plus_soten { get; set; } = 0;
		[DataMember(Name="plus_hyoukaten")]
        public int plus_hyoukaten { get; set; } = 0;
		[DataMember(Name="plus_percentile")]
        public int plus_percentile { get; set; } = 0;
		[DataMember(Name="plus_test_age")]
        public int plus_test_age { get; set; } = 0;
		[DataMember(Name="plus_diff_hyoukaten1")]
        public int plus_diff_hyoukaten1 { get; set; } = 0;
		[DataMember(Name="plus_diff_hyoukaten2")]
        public int plus_diff_hyoukaten2 { get; set; } = 0;
		[DataMember(Name="plus_diff_num")]
        public int plus_diff_num { get; set; } = 0;
		[DataMember(Name="plus_diff_appearance_rate")]
        public int plus_diff_appearance_rate { get; set; } = 0;
		/// <summary>
		/// The q20_ group repeats six earlier key names under that prefix. As with every member,
		/// each key string must stay exactly as written for the payload to round-trip.
		/// </summary>
		[DataMember(Name="q20_soten")]
        public int q20_soten { get; set; } = 0;
		[DataMember(Name="q20_appearance_rate")]
        public int q20_appearance_rate { get; set; } = 0;
		[DataMember(Name="q20_reaction_ave_time")]
        public int q20_reaction_ave_time { get; set; } = 0;
		[DataMember(Name="q20_reaction_standard_deviation")]
        public int q20_reaction_standard_deviation { get; set; } = 0;
		[DataMember(Name="q20_reaction_coefficient_of_variation")]
        public int q20_reaction_coefficient_of_variation { get; set; } = 0;
		[DataMember(Name="q20_reaction_appearance_rate")]
        public int q20_reaction_appearance_rate { get; set; } = 0;
    }
}
