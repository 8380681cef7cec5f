/*
 * Data contract for one F-assessment record. It carries the same answer fields as the E record,
 * plus a string type and an int answer_result, and has no parsing or scoring methods of its own.
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using opinion.Lib.dto.opinion;
using opinion.Lib.util;

namespace opinion.Lib.dto
{
	[DataContract]
	[System.SerializableAttribute()]
	public class AssessmentF : AssessmentBaseDto
	{
		/// <summary>
		/// 認知機能検査の結果に記録される識別タイプを記入します。
		/// </summary>
		[DataMember(Name = "type")]
		public string type { get; set; } = "";

		[DataMember(Name = "answer_type")]
		public int answer_type { get; set; } = 0;

		[DataMember(Name = "question_no")]
		public int question_no { get; set; } = 0;

		[DataMember(Name = "answer_no")]
		public int answer_no { get; set; } = 0;

		[DataMember(Name = "currect_result")]
		public int currect_result { get; set; } = 0;

		[DataMember(Name = "answer_result")]
		public int answer_result { get; set; } = 0;

		/// <summary>
		/// 回答時間
		/// </summary>
		[DataMember(Name = "passed_time")]
		public string passed_time { get; set; } = "";

	}
}
