/*
 * Parses E-assessment answer records and counts, for one question, how many are line entries and
 * how many are eraser entries. AssessmentE.createOpinionResult calls getStrokeDeleteCount once for
 * each counted result record and stores the two counts in that question's slots and in the totals.
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections;

namespace opinion.Lib.dto
{

	/// <summary>
	/// Eアセスメント
	/// 回答DTO
	/// </summary>
	[DataContract]
	[System.SerializableAttribute()]
	public class AssessmentEAnswer : AssessmentBaseDto
	{
		/// <summary>
		/// 医師意見書用ハッシュキー取得
		/// </summary>
		/// <returns>医師意見書用ハッシュキー</returns>
		public static string getJsonKey()
		{
			return "assessment_e_answer_result";
		}

		/// <summary>
		/// json値を格納する
		/// </summary>
		/// <param name="res">JObject</param>
		public void setJsonValue(JObject res)
		{
			// Every key is required: a missing key or a value that cannot be converted to int
			// makes the cast throw.
			this.answer_type = (int)res["answer_type"];
			this.question_no = (int)res["question_no"];
			this.answer_no = (int)res["answer_no"];
			this.ser = (int)res["ser"];
			this.answer_result_from = (int)res["answer_result_from"];
			this.answer_result_to = (int)res["answer_result_to"];
			this.line_or_eraser_flg = (int)res["line_or_eraser_flg"];
		}

		/// <summary>
		/// 線・消しゴムの数を取得
		/// </summary>
		/// <param name="question_no">設問番号</param>
		/// <param name="resultAnswerList">回答リスト</param>
		/// <returns>[0]：線の数、[1]：消しゴムの数</returns>
		public static int[] getStrokeDeleteCount(int question_no, ArrayList resultAnswerList)
		{
			// Index 0 counts records with line_or_eraser_flg 0 and index 1 counts those with flag
			// 1. Any other flag is ignored, and both counts stay 0 when nothing matches.
			int[] ret = new int[2];

			// Every element is parsed before the question filter is applied, so a malformed record
			// for any question throws, even when a different question is being counted.
			foreach (JObject json in resultAnswerList)
			{
				AssessmentEAnswer res = new AssessmentEAnswer();
				res.setJsonValue(json);
				if (res.question_no != question_no)
				{
					continue;
				}
				if (res.answer_type == 0)
				{
					continue;
				}
				if (res.line_or_eraser_flg == 0)
				{
					ret[0]++;
				} else if (res.line_or_eraser_flg == 1)
				{
					ret[1]++;
                }
			}

			return ret;
		}


		[DataMember(Name = "answer_type")]
		public int answer_type { get; set; } = 0;

		[DataMember(Name = "question_no")]
		public int question_no { get; set; } = 0;

		[DataMember(Name = "answer_no")]
		public int answer_no { get; set; } = 0;

		[DataMember(Name = "ser")]
		public int ser { get; set; } = 0;

		[DataMember(Name = "answer_result_from")]
		public int answer_result_from { get; set; } = 0;

		[DataMember(Name = "answer_result_to")]
		public int answer_result_to { get; set; } = 0;

		[DataMember(Name = "line_or_eraser_flg")]
		public int line_or_eraser_flg { get; set; } = 0;

	}
}
