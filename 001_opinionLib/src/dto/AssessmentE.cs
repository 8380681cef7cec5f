/*
 * Turns E-assessment result records into the doctor's table values and a summary of converted
 * values. createOpinionResult takes the E result list and the E answer list from one dictionary
 * and skips records whose answer_type is 0. For each question it stores correctness and elapsed
 * time, plus stroke and eraser counts from AssessmentEAnswer.getStrokeDeleteCount. It builds a
 * time-weighted score and a plain count of correct answers, and passes each through OpinionUtil to
 * get an evaluation score, a percentile and a test age. saveOpinionResult places the table on an
 * OpinionResultDetail. getConversion copies only the time-weighted values.
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using opinion.Lib.dto.opinion;
using opinion.Lib.util;
using System.Collections;
using System.Collections.Generic;

namespace opinion.Lib.dto
{

	/// <summary>
	/// Eアセスメント
	/// 結果DTO
	/// </summary>
	[DataContract]
	[System.SerializableAttribute()]
	public class AssessmentE : AssessmentBaseDto
	{
		/// <summary>
		/// 医師意見書用ハッシュキー取得
		/// </summary>
		/// <returns>医師意見書用ハッシュキー</returns>
		public static string getJsonKey(string assessment_type)
		{
			return "assessment_e_result";
		}

		/// <summary>
		/// json値を格納する
		/// </summary>
		/// <param name="res">JObject</param>
		public void setJsonValue(JObject res)
		{
			// The int fields are required: a missing key or a value that cannot be converted to
			// int makes the cast throw.
			this.answer_type = (int)res["answer_type"];
			this.question_no = (int)res["question_no"];
			this.answer_no = (int)res["answer_no"];
			this.currect_result = (int)res["currect_result"];
			// The string cast yields null for an absent key, which then makes double.Parse in
			// createOpinionResult throw.
			this.passed_time = (string)res["passed_time"]; 
		}

		/// <summary>
		/// 医師用テーブル作成
		/// </summary>
		/// <param name="jsonKey">resultDataにセットするkey</param>
		/// <param name="assessmentResultDic">アセスメント結果リスト押し込みディクショナリ</param>
		public static OpinionOutputTableValuesE createOpinionResult(string assessmentType, string jsonKey, Dictionary<string, ArrayList> assessmentResultDic)
		{
			OpinionOutputTableValuesE ret = new OpinionOutputTableValuesE();
			// Both keys must be present in assessmentResultDic or the indexer throws
			// KeyNotFoundException. The answer-list lookup runs before the empty check, so it is
			// needed even when there are no results.
			ArrayList list = assessmentResultDic[jsonKey];
			ArrayList answerList = assessmentResultDic[AssessmentEAnswer.getJsonKey()];
			// With no result records, every field of ret keeps its default from
			// OpinionOutputTableValuesE instead of the "-1" strings written below.
			if (list.Count == 0)
			{
				return ret;
			}
			int score = 0;
			int seikai = 0;
			// There are 15 slots, indexed by question_no minus 1. A slot left at -1 marks a
			// question with no counted record. A question_no outside 1 to 15 throws
			// IndexOutOfRangeException.
			int[] correct = { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 };
			double[] passTime = { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 };
			int[] lineCount = { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 };
			int[] deleteCount = { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 };
			int scoreCorrectCount = 0;
			double totalPassedTime = 0;
			int lineCountTotal = 0;
			int deleteCountTotal = 0;

			foreach (JObject json in list)
			{
				AssessmentE res = new AssessmentE();
				res.setJsonValue(json);
				if (res.answer_type == 0)
				{
					continue;
				}
				// The value is treated as milliseconds: it is compared with 50000 and later
				// divided by 1000. double.Parse uses the current culture, so the decimal separator
				// it accepts depends on that culture.
				double passedTime = double.Parse(res.passed_time);
				// A correct answer adds 3 points under 50 s, 2 under 65 s, otherwise 1; for
				// example, correct answers at 40 s and 70 s give 4 points, while seikai counts them
				// as 2.
				if (res.currect_result == 1)
				{
					seikai++;
					if (passedTime < 50000.0)
                    {
						score = score + 3;
					} else if (passedTime < 65000.0)
					{
						score = score + 2;
					}
					else
					{
						score++;
					}
				}
				// If a question has more than one counted record, the later record overwrites that
				// question's correctness, time, line and delete slots. score, seikai and the
				// totals still add up every record.
				correct[res.question_no-1] = res.currect_result;
                
				// This uses the same condition as seikai, so scoreCorrectCount ends equal to
				// seikai.
				if (res.currect_result == 1)
				{
					scoreCorrectCount++;
				}
				passTime[res.question_no-1] = passedTime;
				// Rounds to tenths of a second. Math.Round uses round-half-to-even by default, so
				// 12345 ms gives 123.45, then 123, then 12.3, and 12250 ms gives 122.5, then 122,
				// then 12.2.
				double cutOffTime = Math.Round(passedTime / 1000 * 10) / 10;
				totalPassedTime = totalPassedTime + cutOffTime;
				// Each call scans the whole answer list for this question_no, once per counted
				// result record.
				int[] lineAndEraser = AssessmentEAnswer.getStrokeDeleteCount(res.question_no, answerList);
                lineCount[res.question_no - 1] = lineAndEraser[0];
				lineCountTotal = lineCountTotal + lineAndEraser[0];
				deleteCount[res.question_no - 1] = lineAndEraser[1];
				deleteCountTotal = deleteCountTotal + lineAndEraser[1];
			}
			// The first group feeds the time-weighted score into OpinionUtil with "割増あり". The
			// second group feeds the plain correct count with "割増なし", so each group of four fields
			// is derived from its own raw score.
			ret.sotenWA = score.ToString();
			ret.hyokatenWA = OpinionUtil.getHyoukaTen(assessmentType, "割増あり", ret.sotenWA);
			ret.parcentileWA = OpinionUtil.getParcentile(ret.hyokatenWA);
			ret.testAgeWA = OpinionUtil.getTestAge(assessmentType, "割増あり", ret.sotenWA);
			ret.soten = seikai.ToString();
			ret.hyokaten = OpinionUtil.getHyoukaTen(assessmentType, "割増なし", ret.soten);
			ret.parcentile = OpinionUtil.getParcentile(ret.hyokaten);
			ret.testAge = OpinionUtil.getTestAge(assessmentType, "割増なし", ret.soten);
			ret.e_q1_1 = correct[0].ToString();
			ret.e_q2_1 = correct[1].ToString();
			ret.e_q3_1 = correct[2].ToString();
			ret.e_q4_1 = correct[3].ToString();
			ret.e_q5_1 = correct[4].ToString();
			ret.e_q6_1 = correct[5].ToString();
			ret.e_q7_1 = correct[6].ToString();
			ret.e_q8_1 = correct[7].ToString();
			ret.e_q9_1 = correct[8].ToString();
			ret.e_q10_1 = correct[9].ToString();
			ret.e_q11_1 = correct[10].ToString();
			ret.e_q12_1 = correct[11].ToString();
			ret.e_q13_1 = correct[12].ToString();
			ret.e_q14_1 = correct[13].ToString();
			ret.e_q15_1 = correct[14].ToString();
			// A -1 slot is written back as "-1". Otherwise the time gets the same
			// tenth-of-a-second rounding as totalPassedTime and is formatted with one decimal, so
			// 12345 becomes "12.3".
			ret.e_q1_2 = passTime[0] == -1 ? "-1" : (Math.Round(passTime[0] / 1000 * 10) / 10).ToString("F1");
			ret.e_q2_2 = passTime[1] == -1 ? "-1" : (Math.Round(passTime[1] / 1000 * 10) / 10).ToString("F1");
			ret.e_q3_2 = passTime[2] == -1 ? "-1" : (Math.Round(passTime[2] / 1000 * 10) / 10).ToString("F1");
			ret.e_q4_2 = passTime[3] == -1 ? "-1" : (Math.Round(passTime[3] / 1000 * 10) / 10).ToString("F1");
			ret.e_q5_2 = passTime[4] == -1 ? "-1" : (Math.Round(passTime[4] / 1000 * 10) / 10).ToString("F1");
			ret.e_q6_2 = passTime[5] == -1 ? "-1" : (Math.Round(passTime[5] / 1000 * 10) / 10).ToString("F1");
			ret.e_q7_2 = passTime[6] == -1 ? "-1" : (Math.Round(passTime[6] / 1000 * 10) / 10).ToString("F1");
			ret.e_q8_2 = passTime[7] == -1 ? "-1" : (Math.Round(passTime[7] / 1000 * 10) / 10).ToString("F1");
			ret.e_q9_2 = passTime[8] == -1 ? "-1" : (Math.Round(passTime[8] / 1000 * 10) / 10).ToString("F1");
			ret.e_q10_2 = passTime[9] == -1 ? "-1" : (Math.Round(passTime[9] / 1000 * 10) / 10).ToString("F1");
			ret.e_q11_2 = passTime[10] == -1 ? "-1" : (Math.Round(passTime[10] / 1000 * 10) / 10).ToString("F1");
			ret.e_q12_2 = passTime[11] == -1 ? "-1" : (Math.Round(passTime[11] / 1000 * 10) / 10).ToString("F1");
			ret.e_q13_2 = passTime[12] == -1 ? "-1" : (Math.Round(passTime[12] / 1000 * 10) / 10).ToString("F1");
			ret.e_q14_2 = passTime[13] == -1 ? "-1" : (Math.Round(passTime[13] / 1000 * 10) / 10).ToString("F1");
			ret.e_q15_2 = passTime[14] == -1 ? "-1" : (Math.Round(passTime[14] / 1000 * 10) / 10).ToString("F1");
			ret.e_q1_3 = lineCount[0].ToString();
			ret.e_q2_3 = lineCount[1].ToString();
			ret.e_q3_3 = lineCount[2].ToString();
			ret.e_q4_3 = lineCount[3].ToString();
			ret.e_q5_3 = lineCount[4].ToString();
			ret.e_q6_3 = lineCount[5].ToString();
			ret.e_q7_3 = lineCount[6].ToString();
			ret.e_q8_3 = lineCount[7].ToString();
			ret.e_q9_3 = lineCount[8].ToString();
			ret.e_q10_3 = lineCount[9].ToString();
			ret.e_q11_3 = lineCount[10].ToString();
			ret.e_q12_3 = lineCount[11].ToString();
			ret.e_q13_3 = lineCount[12].ToString();
			ret.e_q14_3 = lineCount[13].ToString();
			ret.e_q15_3 = lineCount[14].ToString();
			ret.e_q1_4 = deleteCount[0].ToString();
			ret.e_q2_4 = deleteCount[1].ToString();
			ret.e_q3_4 = deleteCount[2].ToString();
			ret.e_q4_4 = deleteCount[3].ToString();
			ret.e_q5_4 = deleteCount[4].ToString();
			ret.e_q6_4 = deleteCount[5].ToString();
			ret.e_q7_4 = deleteCount[6].ToString();
			ret.e_q8_4 = deleteCount[7].ToString();
			ret.e_q9_4 = deleteCount[8].ToString();
			ret.e_q10_4 = deleteCount[9].ToString();
			ret.e_q11_4 = deleteCount[10].ToString();
			ret.e_q12_4 = deleteCount[11].ToString();
			ret.e_q13_4 = deleteCount[12].ToString();
			ret.e_q14_4 = deleteCount[13].ToString();
			ret.e_q15_4 = deleteCount[14].ToString();
			// The q16 fields carry the totals: the correct count, the summed rounded seconds, and
			// the total numbers of lines and erasures.
			ret.e_q16_1 = scoreCorrectCount.ToString();
			// Unlike the per-question times, this sum has no F1 format, so a total of exactly 20
			// prints as "20".
			ret.e_q16_2 = totalPassedTime.ToString();
			ret.e_q16_3 = lineCountTotal.ToString();
			ret.e_q16_4 = deleteCountTotal.ToString();
			return ret;
		}

		/// <summary>
		/// 結果セット
		/// </summary>
		/// <param name="key">医師用ハッシュキー</param>
		/// <param name="result">医師用結果</param>
		/// <param name="opinionResultDetail">医師用結果格納</param>
		public static void saveOpinionResult(string key, OpinionOutputTableValuesE result, OpinionResultDetail opinionResultDetail)
		{
			// Assigns the table to the detail object and replaces any E table already stored
			// there.
			opinionResultDetail.assessmentE = result;
		}

		/// <summary>
		/// 意見書用換算結果取得
		/// </summary>
		/// <param name="opinionOutputTableValuesE"></param>
		/// <returns>意見書用換算結果</returns>
		public static OpinionOutputConversionValues getConversion(OpinionOutputTableValuesE opinionOutputTableValuesE)
		{
			// Only the time-weighted fields are copied, and vaai receives the same time-weighted
			// evaluation score as hyokaten.
			OpinionOutputConversionValues ret = new OpinionOutputConversionValues();
			ret.soten = opinionOutputTableValuesE.sotenWA;
			ret.hyokaten = opinionOutputTableValuesE.hyokatenWA;
			ret.vaai = opinionOutputTableValuesE.hyokatenWA;
			ret.parcentile = opinionOutputTableValuesE.parcentileWA;
			ret.testAge = opinionOutputTableValuesE.testAgeWA;
			return ret;
		}

		[DataMember(Name = "answer_type")]
		public int answer_type { get; set; } = 0;

		[DataMember(Name = "question_no")]
		public int question_no { get; set; } = 0;

		[DataMember(Name = "answer_no")]
		public int answer_no { get; set; } = 1;

		[DataMember(Name = "currect_result")]
		public int currect_result { get; set; } = 0;

		/// <summary>
		/// 回答時間
		/// </summary>
		[DataMember(Name = "passed_time")]
		public string passed_time { get; set; } = "";

	}
}
