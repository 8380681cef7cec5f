/*
 * Turns the stored A1 and A2 answer records into three summary rows for the report. Each record's
 * point is summed, and a divisor grows by one per scored item when the assessment type is A2 and
 * by two otherwise; the ratio of the two is then formatted. Each row is filled by looking up its
 * value in the shared tables held on opinionLib: first the evaluation point, then a percentile
 * found from that point, then a test age. The finished rows can be copied into a result detail or
 * read back one at a time as conversion values.
 */
using Newtonsoft.Json.Linq;
using opinion.Lib.dto.opinion;
using opinion.Lib.util;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace opinion.Lib.dto
{
    /// <summary>
    /// Serializable record of one answer item, also used by createOpinionResult as a scratch object
    /// that is refilled for every JSON record it reads.
    /// </summary>
    [DataContract]
    public class AssessmentA : AssessmentBaseDto
    {
        /**
     * arrayListのKEYを取得する
     * @param assessment_type
     * @return
     */

        public static string getJsonKey(string assessment_type)
        {
            // Maps the type code to the array key under which its records are stored. Any other
            // code yields an empty string, and a null code throws on Equals.
            if (assessment_type.Equals("A1"))
                return "assessment_a1_result";
            else if (assessment_type.Equals("A2"))
                return "assessment_a2_result";
            else
                return "";
        }
        [DataMember(Name= "type")]
        public string type { get; set; } = "";

        [DataMember(Name = "answer_type")]
        public int answer_type { get; set; } = 0;

        [DataMember(Name = "question_no")]
        public int question_no { get; set; } = 0;

        /// <summary>
        /// The -1 default marks an item with no score; createOpinionResult skips such items.
        /// </summary>
        [DataMember(Name = "point") ]
        public int point {  get; set; } = -1;

        public void setJsonValue(JObject res)
        {
            // Overwrites type, question_no and point from the record but leaves answer_type alone,
            // so a reused instance keeps its earlier value for that field.
            this.type = res["type"].ToString();
            this.question_no = (int)res["question_no"];
            this.point = (int)res["point"];
        }

        /**
         * 判定レポートの実施結果作成
         * @param assessmentType
         * @param resultList
         * @return
         */
        public static Dictionary<string, OpinionOutputTableValuesA> createOpinionResult(string assessmentType, string key, Dictionary<string, ArrayList> assessmentResultDic)
        {
            OpinionOutputTableValuesA assessResultTotalAchievement = new OpinionOutputTableValuesA();
            OpinionOutputTableValuesA assessResultTotalMet = new OpinionOutputTableValuesA();
            OpinionOutputTableValuesA assessResultTotalRate = new OpinionOutputTableValuesA();

            var result = new Dictionary<string, OpinionOutputTableValuesA>();

           ArrayList resultList = assessmentResultDic[key];
            // With no records, the three rows are returned under the same keys as the normal path,
            // but with their default values and no table lookups.
            if (resultList.Count == 0)
            {
                result.Add(assessmentType + "達成", assessResultTotalAchievement);
                result.Add(assessmentType + "合格", assessResultTotalMet);
                result.Add(assessmentType + "比率", assessResultTotalRate);
                return result;
            }

            // 変換値
            int assessmentCount = 0;
            // 粗点（評価点の基となる値）
            int soten = 0;

            AssessmentA assessmentA = new AssessmentA();
            foreach (JObject resultData in resultList)
            {
                assessmentA.setJsonValue(resultData);

                // 点数がない場合はスキップ
                if (assessmentA.point == -1)
                {
                    continue;
                }

                // assessment_type のA2は最高得点が５点,A1は１０点となる
                if ("A2".Equals(assessmentType))
                {
                    assessmentCount += 1;
                }
                else
                {
                    assessmentCount += 2;
                }
                soten += assessmentA.point;
            }

            string tasseiDoStr = "";
            string tasseiPercentStr = "";
            // Both zero cases skip the division; assessmentCount stays zero when every item was
            // skipped for a -1 point.
            if (soten == 0 || assessmentCount == 0)
            {
                tasseiDoStr = "0.00";
                tasseiPercentStr = "0";
            }
            else
            {
                // 実施結果表出力_達成度
                double tasseiDo = (double)soten / assessmentCount;
                // Example for A1 with points 2, 1 and -1: the -1 item is skipped, soten is 3 and
                // assessmentCount is 4, so tasseiDo is 0.75, the ratio string is 0.75 and the
                // percent string is 75.
                tasseiDoStr = OpinionUtil.roundStr(tasseiDo, 100, "F2");
                tasseiPercentStr = System.Math.Round(tasseiDo * 100).ToString();
            }


            // 実施結果表出力値
            assessResultTotalMet.soten = soten.ToString();
            // The row with the 達成 suffix carries the divisor, the row with the 合格 suffix carries
            // the summed points, and the ratio row carries the two-decimal ratio.
            assessResultTotalAchievement.soten = assessmentCount.ToString();
            assessResultTotalRate.soten = tasseiDoStr;

            // Each lookup uses the value's string form as the table key, so the soten table must
            // hold keys such as 3 or 75 in that exact text. The evaluation point must be set
            // before the percentile lookup below reads it.
            assessResultTotalMet.hyokaten = OpinionUtil.getHyoukaTen(assessmentType, "合格", soten.ToString());
            assessResultTotalAchievement.hyokaten = OpinionUtil.getHyoukaTen(assessmentType, "達成", assessmentCount.ToString());
            assessResultTotalRate.hyokaten = OpinionUtil.getHyoukaTen(assessmentType, "比率", tasseiPercentStr);

            assessResultTotalMet.parcentile = OpinionUtil.getParcentile(assessResultTotalMet.hyokaten);
            assessResultTotalAchievement.parcentile = OpinionUtil.getParcentile(assessResultTotalAchievement.hyokaten);
            assessResultTotalRate.parcentile = OpinionUtil.getParcentile(assessResultTotalRate.hyokaten);

            assessResultTotalMet.testAge = OpinionUtil.getTestAge(assessmentType, "合格", soten.ToString());
            assessResultTotalAchievement.testAge = OpinionUtil.getTestAge(assessmentType, "達成", assessmentCount.ToString());
            assessResultTotalRate.testAge = OpinionUtil.getTestAge(assessmentType, "比率", tasseiPercentStr);

            result.Add(assessmentType + "達成", assessResultTotalAchievement);
            result.Add(assessmentType + "合格", assessResultTotalMet);
            result.Add(assessmentType + "比率", assessResultTotalRate);

            return result;
        }
        /**
* 師範結果の実施結果表出力
* 
* @param result
* @param opinionResultDetail
*/
        public static void saveOpinionResult(Dictionary<string, OpinionOutputTableValuesA> result, OpinionResultDetail opinionResultDetail)
        {
            // Dictionary.Add throws on a key already present, so copying the same assessment type
            // into one detail twice fails.
            foreach (var res in result)
            {
                opinionResultDetail.assessmentA.Add(res.Key, res.Value);
            }
        }
        public static OpinionOutputConversionValues getConversion(Dictionary<string, OpinionOutputTableValuesA> dic, string dicKey, string exponent)
        {
            // When the key is absent, the returned object keeps its default values.
            OpinionOutputConversionValues res = new OpinionOutputConversionValues();

            if (dic.ContainsKey(dicKey))
            {
                res.soten = dic[dicKey].soten;
                res.hyokaten = dic[dicKey].hyokaten;
                // The evaluation point is copied into ecai or ecgi only when the exponent matches
                // that exact name; any other name fills neither.
                if (exponent.Equals("ECAI"))
                {
                    res.ecai = dic[dicKey].hyokaten;
                }

                if (exponent.Equals("ECGI"))
                {
                    res.ecgi = dic[dicKey].hyokaten;
                }

                res.parcentile = dic[dicKey].parcentile;
                res.testAge = dic[dicKey].testAge;
            }
            return res;
        }
    }
}
