/*
 * Parses D2 answer-history records from JObjects and works out, for questions 1 to 4, which button
 * numbers count as correctly selected. getSelectedAnswer turns each history record into an
 * instance and skips records whose answer_type is 0. For the rest it tallies, per question and per
 * button, how often the button was recorded with selected 1 and how often with selected 0.
 * checkSelected then turns each pair of tallies into a list of buttons, and the four lists are
 * returned in question order.
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections;
using System.Collections.Generic;

namespace opinion.Lib.dto
{

	/// <summary>
	/// D2アセスメント
	/// 結果DTO
	/// 回答履歴結果
	/// </summary>
	[DataContract]
	[System.SerializableAttribute()]
	public class AssessmentD2History : AssessmentBaseDto
	{
		/// <summary>
		/// 医師意見書用ハッシュキー取得
		/// </summary>
		/// <returns>医師意見書用ハッシュキー</returns>
		public static string getJsonKey()
		{
            return "assessment_d2_result_history";
		}

		/// <summary>
		/// json値を格納する
		/// </summary>
		/// <param name="res">JObject</param>
		public void setJsonValue(JObject res)
		{
			// Every key read here is required: a missing key, or a value that cannot be converted
			// to int, makes the cast throw, and getSelectedAnswer does not catch it.
			this.answer_type = (int)res["answer_type"];
			this.question_no = (int)res["question_no"];
			this.answer_no = (int)res["answer_no"];
			this.ser = (int)res["ser"];
			this.button_no = (int)res["button_no"];
			this.selected = (int)res["selected"];
			// The JObject indexer returns null for an absent key, so a record without passed_time
			// throws NullReferenceException here rather than a cast error.
			this.passed_time = res["passed_time"].ToString();
		}

		/// <summary>
		/// 正しく選択したボタン番号を取得する
		/// </summary>
		/// <param name="resultHistoryList">回答履歴リスト</param>
		/// <param name="resultList">回答結果リスト</param>
		public static List<List<int>> getSelectedAnswer(ArrayList resultHistoryList, ArrayList resultList)
		{
			List<List<int>> retList = new List<List<int>>();
			// Each dictionary maps a button number to a count of qualifying records: the correct
			// ones count selected 1 and the incorrect ones count selected 0, with one pair per
			// question.
			Dictionary<int, int> correctButtonQ1 = new Dictionary<int, int>();
			Dictionary<int, int> correctButtonQ2 = new Dictionary<int, int>();
			Dictionary<int, int> correctButtonQ3 = new Dictionary<int, int>();
			Dictionary<int, int> correctButtonQ4 = new Dictionary<int, int>();

			Dictionary<int, int> incorrectButtonQ1 = new Dictionary<int, int>();
			Dictionary<int, int> incorrectButtonQ2 = new Dictionary<int, int>();
			Dictionary<int, int> incorrectButtonQ3 = new Dictionary<int, int>();
			Dictionary<int, int> incorrectButtonQ4 = new Dictionary<int, int>();
			// foreach casts each ArrayList element to JObject, so a non-JObject element throws
			// InvalidCastException.
			foreach (JObject json in resultHistoryList)
			{
				AssessmentD2History res = new AssessmentD2History();
				res.setJsonValue(json);
				if (res.answer_type == 0)
				{
					continue;
				}
				// Records with a question_no outside 1 to 4, or a selected value other than 0 or
				// 1, are read but leave every tally unchanged.
				if (res.question_no == 1)
				{
					if (res.selected == 0)
					{
						setCount(incorrectButtonQ1, res.button_no);
					} else if (res.selected == 1)
					{
						setCount(correctButtonQ1, res.button_no);
					}
				} else if (res.question_no == 2)
				{
					if (res.selected == 0)
					{
						setCount(incorrectButtonQ2, res.button_no);
					}
					else if (res.selected == 1)
					{
						setCount(correctButtonQ2, res.button_no);
					}
				}
				else if (res.question_no == 3)
				{
					if (res.selected == 0)
					{
						setCount(incorrectButtonQ3, res.button_no);
					}
					else if (res.selected == 1)
					{
						setCount(correctButtonQ3, res.button_no);
					}
				}
				else if (res.question_no == 4)
				{
					if (res.selected == 0)
					{
						setCount(incorrectButtonQ4, res.button_no);
					}
					else if (res.selected == 1)
					{
						setCount(correctButtonQ4, res.button_no);
					}
				}
			}
			// Example: if button 5 of question 1 has three selected-1 records and one selected-0
			// record, it is kept. At one and one it is dropped. A button seen only with selected 0
			// never appears.
			List < int > q1 = checkSelected(correctButtonQ1, incorrectButtonQ1);
			List<int> q2 = checkSelected(correctButtonQ2, incorrectButtonQ2);
			List<int> q3 = checkSelected(correctButtonQ3, incorrectButtonQ3);
			List<int> q4 = checkSelected(correctButtonQ4, incorrectButtonQ4);
			foreach (JObject json in resultList)
			{
				AssessmentD2 res = new AssessmentD2();
				res.setJsonValue(json);
				if (res.answer_type == 0)
				{
					continue;
				}
			}
			// The caller gets q1 to q4 at indexes 0 to 3, and an entry is an empty list when that
			// question had no qualifying selected-1 record.
			retList.Add(q1);
			retList.Add(q2);
			retList.Add(q3);
			retList.Add(q4);

			return retList;
		}

		/// <summary>
		/// Mutates the given dictionary in place, so callers can ignore the returned reference,
		/// which is the same instance.
		/// </summary>
		private static Dictionary<int, int> setCount(Dictionary<int, int> dic, int buttonNo)
		{
			if (dic.ContainsKey(buttonNo))
			{
				dic[buttonNo] = dic[buttonNo] + 1;
            }
			else
			{
				dic.Add(buttonNo, 1);
            }
			return dic;
        }

		/// <summary>
		/// Only keys of selectDic are scanned, so removeDic affects the result only when it reduces
		/// or outweighs an existing key. The order of the list follows the dictionary's enumeration
		/// order.
		/// </summary>
		private static List<int> checkSelected(Dictionary<int, int> selectDic, Dictionary<int, int> removeDic)
		{
			List<int> correctList = new List<int>();
			foreach (KeyValuePair<int, int> item in selectDic)
			{
				int key = item.Key;
				if (removeDic.ContainsKey(key))
				{
					if (selectDic[key] > removeDic[key])
					{
						//正解
						correctList.Add(key);
					}
				}
				else
				{
					correctList.Add(key);
                }
			}
			return correctList;
		}

		[DataMember(Name = "answer_type")]
		public int answer_type { get; set; } = 0;

		[DataMember(Name = "question_no")]
		public int question_no { get; set; } = 0;

		[DataMember(Name = "answer_no")]
		public int answer_no { get; set; } = 0;

		[DataMember(Name = "ser")]
		public int ser { get; set; } = 0;

		[DataMember(Name = "button_no")]
		public int button_no { get; set; } = 0;

		[DataMember(Name = "selected")]
		public int selected { get; set; } = 0;

		[DataMember(Name = "passed_time")]
		public string passed_time { get; set; } = "";

	}
}
