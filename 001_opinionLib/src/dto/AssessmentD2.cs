/*
 * Scores the D2 assessment by comparing the answers picked for each of four questions against
 * fixed correct sets in Constants. createOpinionResult reads the answer list and the D2 history
 * list, and gets the selected numbers per question from AssessmentD2History.getSelectedAnswer. It
 * then runs getQuestionData once per question to obtain correct, over, score and wrong counts.
 * These fill the q1 to q4 fields and the totals, and the summed score is converted through
 * OpinionUtil into an evaluation value, percentile and test age. saveOpinionResult and
 * getConversion store and expose the result the same way as the D1 class.
 */
using Newtonsoft.Json.Linq;
using opinion.Lib.constants;
using opinion.Lib.dto.opinion;
using opinion.Lib.util;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace opinion.Lib.dto
{
    [System.Serializable()]
    [global::System.Runtime.Serialization.DataContract()]
    public class AssessmentD2 : AssessmentBaseDto
    {
        [global::System.Runtime.Serialization.DataMember(Name = "answer_type")]
        public int answer_type { get; set; } = 0;
        [global::System.Runtime.Serialization.DataMember(Name = "question_no")]
        public int question_no { get; set; } = 0;
        [global::System.Runtime.Serialization.DataMember(Name = "answer_no")]
        public int answer_no { get; set; } = 0;
        [global::System.Runtime.Serialization.DataMember(Name = "currect_result")]
        public int currect_result { get; set; } = 0;
        [global::System.Runtime.Serialization.DataMember(Name = "passed_time")]
        public string passed_time { get; set; } = "";

        //VPSIのアセスメント結果のjsonキーを返す
        public static string getJsonKey(string assessment_type)
        {
            return "assessment_d2_result";
        }

        public void setJsonValue(JObject res)
        {
            // Every listed key must be present and convertible, otherwise reading the row throws.
            answer_type = (int)res["answer_type"];
            question_no = (int)res["question_no"];
            answer_no = (int)res["answer_no"];
            currect_result = (int)res["currect_result"];
            passed_time = res["passed_time"].ToString();
        }


        /**
         * VPSIアセスメント結果の見解出力一時情報を作成
         * @param assessment_type
         * @param json_key
         * @param assessmentResultDic
         * @param assessmentResultDic
         * @return
         */
        public static OpinionOutputTableValuesD2
            createOpinionResult(string assessmentType, string jsonKey, Dictionary<string, ArrayList> assessmentResultDic)
        {

            OpinionOutputTableValuesD2 opinionResult = new OpinionOutputTableValuesD2();
            ArrayList resultList = assessmentResultDic[jsonKey];
            // The history list is looked up before the empty check, so both keys must exist in the
            // dictionary even when there are no answers.
            ArrayList d2_history = assessmentResultDic[AssessmentD2History.getJsonKey()];

            //各検査の施行結果リストが0
            if (resultList.Count == 0) return opinionResult;

            // Each list ends up with four elements, one per question, in question order.
            List<int> correctSoten = new List<int>();
            List<int> correctOver = new List<int>();
            List<int> correctAns = new List<int>();
            List<int> correctFal = new List<int>();
            List<List<int>> selectedQuestionList = new List<List<int>>();
            //各設問の選択番号を設定
            selectedQuestionList = AssessmentD2History.getSelectedAnswer(d2_history, resultList);

            //選択番号ごとの正誤判定
            List<int> questionDetail = new List<int>();
            //1
            questionDetail = getQuestionData(selectedQuestionList[0], Constants.D2_CORRECT1);
            // getSelectedAnswer must return at least four lists, otherwise the indexing here
            // throws.
            correctAns.Add(questionDetail[0]);
            correctOver.Add(questionDetail[1]);
            correctSoten.Add(questionDetail[2]);
            correctFal.Add(questionDetail[3]);
            //2
            questionDetail = getQuestionData(selectedQuestionList[1], Constants.D2_CORRECT2);
            correctAns.Add(questionDetail[0]);
            correctOver.Add(questionDetail[1]);
            correctSoten.Add(questionDetail[2]);
            correctFal.Add(questionDetail[3]);
            //3
            questionDetail = getQuestionData(selectedQuestionList[2], Constants.D2_CORRECT3);
            correctAns.Add(questionDetail[0]);
            correctOver.Add(questionDetail[1]);
            correctSoten.Add(questionDetail[2]);
            correctFal.Add(questionDetail[3]);
            //4
            questionDetail = getQuestionData(selectedQuestionList[3], Constants.D2_CORRECT4);
            correctAns.Add(questionDetail[0]);
            correctOver.Add(questionDetail[1]);
            correctSoten.Add(questionDetail[2]);
            correctFal.Add(questionDetail[3]);

            opinionResult.q1_1 = correctSoten[0].ToString();
            opinionResult.q1_2 = correctAns[0].ToString();
            // The third field holds correct plus wrong, which is the number of selections counted
            // for the question.
            opinionResult.q1_3 = (correctAns[0] + correctFal[0]).ToString();
            opinionResult.q1_4 = correctOver[0].ToString();

            opinionResult.q2_1 = correctSoten[1].ToString();
            opinionResult.q2_2 = correctAns[1].ToString();
            opinionResult.q2_3 = (correctAns[1] + correctFal[1]).ToString();
            opinionResult.q2_4 = correctOver[1].ToString();

            opinionResult.q3_1 = correctSoten[2].ToString();
            opinionResult.q3_2 = correctAns[2].ToString();
            opinionResult.q3_3 = (correctAns[2] + correctFal[2]).ToString();
            opinionResult.q3_4 = correctOver[2].ToString();

            opinionResult.q4_1 = correctSoten[3].ToString();
            opinionResult.q4_2 = correctAns[3].ToString();
            opinionResult.q4_3 = (correctAns[3] + correctFal[3]).ToString();
            opinionResult.q4_4 = correctOver[3].ToString();

            // The total is the sum of the four per-question scores, each already floored at zero.
            int soten = correctSoten[0] + correctSoten[1] + correctSoten[2] + correctSoten[3];
            opinionResult.soten = soten.ToString();
            // The evaluation value and test age are looked up from the total score under the 合計
            // label, and the percentile is derived from the evaluation value.
            opinionResult.hyokaten = OpinionUtil.getHyoukaTen(assessmentType, "合計", opinionResult.soten);
            opinionResult.parcentile = OpinionUtil.getParcentile(opinionResult.hyokaten);
            opinionResult.testAge = OpinionUtil.getTestAge(assessmentType, "合計", opinionResult.soten);
            opinionResult.totalCorrectNum = (correctAns[0] + correctAns[1] + correctAns[2] + correctAns[3]).ToString();
            opinionResult.totalOverNum = (correctOver[0] + correctOver[1] + correctOver[2] + correctOver[3]).ToString();
            opinionResult.totalFalseNum = (correctFal[0] + correctFal[1] + correctFal[2] + correctFal[3]).ToString();
            // This equals the sum of the four q*_3 values.
            opinionResult.totalSelectNum = (correctAns[0] + correctAns[1] + correctAns[2] + correctAns[3] + correctFal[0] + correctFal[1] + correctFal[2] + correctFal[3]).ToString();
            return opinionResult;
        }

        /**
         * D2の正誤判定
         * @param selectedList
         * @param correctList
         * @return
         */
        public static List<int> getQuestionData(List<int> selectedList, List<int> correctList)
        {
            // The slots of the returned list are: 0 correct count, 1 over count, 2 score and 3
            // wrong count.
            List<int> quest = new List<int>() { 0, 0, 0, 0 };
            //正答数と誤答数
            foreach (int selected in selectedList)
            {
                // Each selection is counted separately, so a number selected twice counts twice.
                if (correctList.Contains(selected))
                {
                    quest[0]++;
                }
                else
                {
                    quest[3]++;
                }
            }
            //オーバー数　配列の数-正答数
            quest[1] = selectedList.Count - correctList.Count;
            // Example: with correct set {2,5,7} and selections {2,5,9,11}, the counts are 2
            // correct and 2 wrong. The over count is 4 − 3 = 1, so the score is 2 − 1 = 1. With
            // only two selections, over would be −1 and is raised to 0 here.
            if (quest[1] < 0)
            {
                quest[1] = 0;
            }

            //得点　正答数-オーバー数
            quest[2] = quest[0] - quest[1];

            // The score is floored at zero, so many extra selections cannot push the total below
            // zero.
            if (0 > quest[2])
            {
                quest[2] = 0;
            }
            return quest;
        }

        /**
       * VPSIアセスメント結果の見解出力用の変換テーブルを作成
       * @param run_id
       * @param portlet_id
       * @param profile_id
       * @param assessment_count
       * @param assessmentResultDic
       * @param resultList
       * @param result
       */
        public static void saveOpinionResult(String key, OpinionOutputTableValuesD2 result, OpinionResultDetail opinionResultDetail)
        {
            // This replaces any D2 summary already on the detail.
            opinionResultDetail.assessmentD2 = result;
        }

        /**
         * 分析情報ワークシートのVPSIの見解出力の数値を返す
         * @param assessmentD1Result
         * @return
         */
        public static OpinionOutputConversionValues getConversion(OpinionOutputTableValuesD2 opinionOutputTableValuesD2)
        {
            // The argument is dereferenced directly and must not be null.
            OpinionOutputConversionValues conversion = new OpinionOutputConversionValues();
            conversion.soten = opinionOutputTableValuesD2.soten;
            conversion.hyokaten = opinionOutputTableValuesD2.hyokaten;
            conversion.vaai = opinionOutputTableValuesD2.hyokaten;      //VAAI
            conversion.parcentile = opinionOutputTableValuesD2.parcentile;
            conversion.testAge = opinionOutputTableValuesD2.testAge;
            return conversion;
        }
    }
}
