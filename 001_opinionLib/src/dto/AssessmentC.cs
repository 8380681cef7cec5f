/*
 * Turns the per-question results of the C1 to C5 assessments into summary rows for the opinion
 * output. createOpinionResult takes the list stored under a JSON key, skips unperformed rows, and
 * builds two subsets: rows whose running passed time stays within 60000, and rows with question_no
 * of 20 or less. For C4, the whole list goes to OpinionUtil.createC4AndD1Result and yields one
 * entry named by the type. For every other type, createOpinionResult1Min and
 * createOpinionResult20Q add entries suffixed 1分間達成, 1分間合格 and 20問 to one shared dictionary.
 * saveOpinionResult and getConversion then move those entries into an OpinionResultDetail and out
 * again as conversion values.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.Runtime.Serialization;
using opinion.Lib.dto.opinion;
using Newtonsoft.Json.Linq;
using opinion.Lib.util;
using opinion.Lib.constants;

namespace opinion.Lib.dto
{
    [System.Serializable()]
    [global::System.Runtime.Serialization.DataContract()]
    public class AssessmentC : AssessmentBaseDto
    {
        [global::System.Runtime.Serialization.DataMember(Name = "type")]
        public string type { get; set; } = "";
        [global::System.Runtime.Serialization.DataMember(Name = "answer_type")]
        public int answer_type { get; set; } = 0;
        [global::System.Runtime.Serialization.DataMember(Name = "question_no")]
        public int question_no { get; set; } = 0;
        [global::System.Runtime.Serialization.DataMember(Name = "answer_no")]
        public int answer_no { get; set; } = 0;
        [global::System.Runtime.Serialization.DataMember(Name = "currect_result")]
        public int currect_result { get; set; } = 0;
        [global::System.Runtime.Serialization.DataMember(Name = "answer_result")]
        public int answer_result { get; set; } = 0;
        [global::System.Runtime.Serialization.DataMember(Name = "passed_time")]
        public string passed_time { get; set; } = "";
        [global::System.Runtime.Serialization.DataMember(Name = "ability")]
        public double ability { get; set; } = 0;
        [global::System.Runtime.Serialization.DataMember(Name = "discernment")]
        public double discernment { get; set; } = 0;
        [global::System.Runtime.Serialization.DataMember(Name = "difficulty")]
        public double difficulty { get; set; } = 0;
        [global::System.Runtime.Serialization.DataMember(Name = "likelihood")]
        public double likelihood { get; set; } = 0;
        [global::System.Runtime.Serialization.DataMember(Name = "task_id")]
        public string task_id { get; set; } = "";
        [global::System.Runtime.Serialization.DataMember(Name = "estimated_ability")]
        public double estimated_ability { get; set; } = 0;

        //記銘のアセスメント結果のjsonキーを返す
        public static string getJsonKey(string assessment_type)
        {
            // Only the exact strings C1 to C5 map to a key; anything else yields an empty string.
            if (assessment_type.Equals("C1")) return "assessment_c1_result";
            if (assessment_type.Equals("C2")) return "assessment_c2_result";
            if (assessment_type.Equals("C3")) return "assessment_c3_result";
            if (assessment_type.Equals("C4")) return "assessment_c4_result";
            if (assessment_type.Equals("C5")) return "assessment_c5_result";
            return "";
        }

        /// <summary>
        /// Every key, including ability, discernment, difficulty, likelihood, task_id and
        /// estimated_ability, must be present and convertible, otherwise reading the row throws.
        /// </summary>
        public void setJsonValue(JObject res)
        {
            type = res["type"].ToString();
            answer_type = (int)res["answer_type"];
            question_no = (int)res["question_no"];
            answer_no = (int)res["answer_no"];
            currect_result = (int)res["currect_result"];
            answer_result = (int)res["answer_result"];
            passed_time = res["passed_time"].ToString();
            ability = (double)res["ability"];
            discernment = (double)res["discernment"];
            difficulty = (double)res["difficulty"];
            likelihood = (double)res["likelihood"];
            task_id = res["task_id"].ToString();
            estimated_ability = (double)res["estimated_ability"];
        }

        /**
         * 記銘アセスメント結果の見解出力一時情報を作成
         * @param assessment_type
         * @param json_key
         * @param assessmentResultDic
         * @return
         */
        public static Dictionary<string, OpinionOutputTableValuesC>
            createOpinionResult(string assessmentType, string jsonKey, Dictionary<string, ArrayList> assessmentResultDic)
        {

            Dictionary<string, OpinionOutputTableValuesC> opinionResult = new Dictionary<string, OpinionOutputTableValuesC>();
            // Throws KeyNotFoundException if the JSON key was not loaded into the dictionary.
            ArrayList resultList = assessmentResultDic[jsonKey];
            // These two lists collect the same JObject references as resultList. A row can land in
            // both of them.
            ArrayList min1Result = new ArrayList();
            ArrayList q20Result = new ArrayList();

            //各検査の施行結果リストが0の場合
            if (resultList.Count == 0)
            {
                // An empty list still produces placeholder entries with the same names the full
                // path would add: one entry for C4, three for the other types.
                if ("C4".Equals(assessmentType))
                {
                    opinionResult.Add(assessmentType, new OpinionOutputTableValuesC());
                }
                else
                {
                    opinionResult.Add(assessmentType + "1分間達成", new OpinionOutputTableValuesC());
                    opinionResult.Add(assessmentType + "1分間合格", new OpinionOutputTableValuesC());
                    opinionResult.Add(assessmentType + "20問", new OpinionOutputTableValuesC());
                }
                return opinionResult;
            }

            //タイマー情報作成
            double passedTimeTotal = 0;
            foreach (JObject res in resultList)
            {
                // passed_time and question_no are parsed before the unperformed check, so even a
                // skipped row must hold numeric values there.
                string answerType = res["answer_type"].ToString();
                double passedTime = double.Parse(res["passed_time"].ToString());
                int questionNo = int.Parse(res["question_no"].ToString());

                //未実施を除く
                if (answerType.Equals("0")) continue;
                // The total only grows, so once it passes 60000 no later row joins the one-minute
                // list. Example: times 20000, 25000 and 20000 give totals of 20000, 45000 and
                // 65000, so only the first two rows are kept.
                passedTimeTotal += passedTime;

                //1分間情報
                if (60000 >= passedTimeTotal)
                {
                    min1Result.Add(res);
                }

                //20問情報
                if (20 >= questionNo)
                {
                    // This cut depends only on the question number, not on elapsed time.
                    q20Result.Add(res);
                }
            }
            // The C4 branch passes the full resultList, unperformed rows included, to the shared
            // C4/D1 routine, and copies seven of its values into a single entry.
            if ("C4".Equals(assessmentType))
            {
                OpinionOutputTableValuesC c4Values = new OpinionOutputTableValuesC();
                OpinionOutputTableValuesCDBase cdValues = OpinionUtil.createC4AndD1Result(assessmentType, resultList);
                c4Values.soten = cdValues.soten;
                c4Values.hyokaten = cdValues.hyokaten;
                c4Values.parcentile = cdValues.parcentile;
                c4Values.testAge = cdValues.testAge;
                c4Values.countNum = cdValues.countNum;
                c4Values.noReaction = cdValues.noReaction;
                c4Values.falseNum = cdValues.falseNum;
                opinionResult.Add(assessmentType, c4Values);
            }
            else
            {
                // Both calls add to the same dictionary and their names do not overlap, so the
                // order between them does not affect the result.
                opinionResult = createOpinionResult1Min(assessmentType, min1Result, opinionResult);
                opinionResult = createOpinionResult20Q(assessmentType, q20Result, opinionResult);
            }
            return opinionResult;
        }

        /**
         * 記銘アセスメント結果の見解出力一時情報を作成
         * @param assessment_type
         * @param resultList
         * @param opinionResult
         * @return
         */
        public static Dictionary<string, OpinionOutputTableValuesC>
            createOpinionResult1Min(string assessmentType, ArrayList resultList, Dictionary<string, OpinionOutputTableValuesC> opinionResult)
        {
            // Builds two entries from the rows answered within the first minute: an achievement
            // entry scored by how many rows were reached, and a pass entry scored by correct
            // answers that also carries counts and reaction statistics.
            OpinionOutputTableValuesC opinionResult1min = new OpinionOutputTableValuesC();
            OpinionOutputTableValuesC opinionResultSeikai = new OpinionOutputTableValuesC();
            //結果がnullの場合
            if (resultList.Count == 0)
            {
                // An empty one-minute list still adds both names with default values.
                opinionResult.Add(assessmentType + "1分間達成", opinionResult1min);
                opinionResult.Add(assessmentType + "1分間合格", opinionResultSeikai);
                return opinionResult;
            }

            int tasseiSoten = 0;
            int seikai = 0;
            int countNum = 0;
            int noReaction = 0;
            int falseNum = 0;
            List<string> seikaiPassedTimeList = new List<string>();
            foreach (JObject res in resultList)
            {
                AssessmentC assessmentC = new AssessmentC();
                assessmentC.setJsonValue(res);

                // Every row in the one-minute list counts here, whether it was right, wrong or
                // unanswered.
                tasseiSoten++;

                if (assessmentC.currect_result == 1)
                {
                    seikai++;
                }

                if (assessmentC.answer_result == 0)
                {//答反無
                    noReaction++;
                }
                else
                {//答反有
                    countNum++;

                    if (assessmentC.currect_result == 0)
                    {//誤答
                        falseNum++;
                    }
                }
                //合格時の回答時間
                if (assessmentC.currect_result == 1) seikaiPassedTimeList.Add(assessmentC.passed_time);
            }
            opinionResult1min = OpinionUtil.setBaseValues(tasseiSoten, assessmentType, "1分達成", opinionResult1min);
            opinionResultSeikai = OpinionUtil.setBaseValues(seikai, assessmentType, "1分正答", opinionResultSeikai);
            // countNum is replaced by the total row count before it is stored and used. Example:
            // with 5 rows, 3 correct, 1 wrong with a reaction and 1 without, the loop gives
            // countNum 4. The stored countNum and the rate input become 5, alongside seikai 3,
            // noReaction 1 and falseNum 1.
            countNum = tasseiSoten;
            opinionResultSeikai.countNum = countNum.ToString();
            opinionResultSeikai.noReaction = noReaction.ToString();
            opinionResultSeikai.falseNum = falseNum.ToString();
            List<string> correctPercentRate = OpinionUtil.setCorrectPercentRate(seikai, countNum, noReaction, assessmentType, "1分間");
            opinionResultSeikai.correctPercent = correctPercentRate[0];
            opinionResultSeikai.appearanceRate = correctPercentRate[1];
            // The reaction statistics come only from the passed times of correct rows, read back
            // by the same six positions as the other sections.
            List<string> reactionValues = OpinionUtil.setReactionValues(seikaiPassedTimeList, assessmentType, "1分間");
            opinionResultSeikai.reactionMax = reactionValues[0];
            opinionResultSeikai.reactionMin = reactionValues[1];
            opinionResultSeikai.reactionAve = reactionValues[2];
            opinionResultSeikai.reactionSE = reactionValues[3];
            opinionResultSeikai.reactionCV = reactionValues[4];
            opinionResultSeikai.reactionAppearanceRate = reactionValues[5];

            opinionResult.Add(assessmentType + "1分間達成", opinionResult1min);
            opinionResult.Add(assessmentType + "1分間合格", opinionResultSeikai);
            return opinionResult;
        }

        /**
         * 記銘アセスメント結果の見解出力一時情報を作成
         * @param assessment_type
         * @param resultList
         * @param opinionResult
         * @return
         */
        public static Dictionary<string, OpinionOutputTableValuesC>
            createOpinionResult20Q(string assessmentType, ArrayList resultList, Dictionary<string, OpinionOutputTableValuesC> opinionResult)
        {

            // Builds the single 20-question entry. Unlike the one-minute entries, it does not go
            // through setBaseValues.
            OpinionOutputTableValuesC opinionResultSeikai = new OpinionOutputTableValuesC();
            //結果がnullの場合
            if (resultList.Count == 0)
            {
                opinionResult.Add(assessmentType + "20問", opinionResultSeikai);
                return opinionResult;
            }

            int seikai = 0;
            int countNum = 0;
            int noReaction = 0;
            int falseNum = 0;
            List<string> seikaiPassedTimeList = new List<string>();
            foreach (JObject res in resultList)
            {
                AssessmentC assessmentC = new AssessmentC();
                assessmentC.setJsonValue(res);

                // Example: 20 rows with 15 correct, 3 wrong with a reaction and 2 without give
                // seikai 15, countNum 18, falseNum 3 and noReaction 2.
                if (assessmentC.currect_result == 1)
                {
                    seikai++;
                }

                if (assessmentC.answer_result == 0)
                {//答反無
                    noReaction++;
                }
                else
                {//答反有
                    countNum++;

                    if (assessmentC.currect_result == 0)
                    {//誤答
                        falseNum++;
                    }
                }
                //合格時の回答時間
                if (assessmentC.currect_result == 1) seikaiPassedTimeList.Add(assessmentC.passed_time);
            }
            // soten is set straight from the correct count, so the evaluation value, percentile
            // and test age of this entry keep their defaults.
            opinionResultSeikai.soten = seikai.ToString();
            opinionResultSeikai.countNum = countNum.ToString();
            opinionResultSeikai.noReaction = noReaction.ToString();
            opinionResultSeikai.falseNum = falseNum.ToString();
            List<string> correctPercentRate = OpinionUtil.setCorrectPercentRate(seikai, countNum, noReaction, assessmentType, "20問");
            opinionResultSeikai.correctPercent = correctPercentRate[0];
            opinionResultSeikai.appearanceRate = correctPercentRate[1];
            List<String> reactionValues = OpinionUtil.setReactionValues(seikaiPassedTimeList, assessmentType, "20問");
            opinionResultSeikai.reactionMax = reactionValues[0];
            opinionResultSeikai.reactionMin = reactionValues[1];
            opinionResultSeikai.reactionAve = reactionValues[2];
            opinionResultSeikai.reactionSE = reactionValues[3];
            opinionResultSeikai.reactionCV = reactionValues[4];
            opinionResultSeikai.reactionAppearanceRate = reactionValues[5];

            opinionResult.Add(assessmentType + "20問", opinionResultSeikai);
            return opinionResult;
        }

        /**
         * 記銘アセスメント結果の見解出力用の変換テーブルを作成
         * @param resultDetail
         * @param result
         * @param assessment
         * @param currentProfile
         */
        public static void saveOpinionResult(Dictionary<string, OpinionOutputTableValuesC> result, OpinionResultDetail opinionResultDetail)
        {
            // Each entry is added under its own name into the detail's assessmentC collection.
            foreach (KeyValuePair<string, OpinionOutputTableValuesC> pair in result)
            {
                opinionResultDetail.assessmentC.Add(pair.Key, pair.Value);
            }
        }
        /**
         * 分析情報ワークシートの記銘の見解出力の数値を返す
         * @param dic
         * @param dicKey
         * @param exponent
         * @return
         */
        public static OpinionOutputConversionValues getConversion(Dictionary<string, OpinionOutputTableValuesC> dic, String dicKey, String exponent)
        {
            OpinionOutputConversionValues conversion = new OpinionOutputConversionValues();
            // A missing key returns a conversion object with default values.
            if (dic.ContainsKey(dicKey))
            {
                conversion.soten = dic[dicKey].soten;
                conversion.hyokaten = dic[dicKey].hyokaten;
                // exponent chooses which index field also receives the evaluation value. It must
                // be exactly VPSI or VAAI; any other value fills neither.
                if ("VPSI".Equals(exponent))
                {
                    conversion.vpsi = dic[dicKey].hyokaten;   //VPSI
                }
                else if ("VAAI".Equals(exponent))
                {
                    conversion.vaai = dic[dicKey].hyokaten;   //VAAI
                }
                conversion.parcentile = dic[dicKey].parcentile;
                conversion.testAge = dic[dicKey].testAge;
            }
            return conversion;
        }
    }
}
