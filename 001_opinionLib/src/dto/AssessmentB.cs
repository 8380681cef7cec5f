/*
 * Aggregates the per-question results of the B, B3 and B4 assessments into summary rows for the
 * opinion output. createOpinionResult takes the list stored under a JSON key and splits the plain
 * B list into B1 and B2 rows by type. It hands each group to createOpinionResultDetail, which
 * reads every JObject through setJsonValue, tallies scores and reaction counts, and adds a pair of
 * entries named after the group and suffixed 割増あり or 割増なし. getWarimasiSoten supplies the
 * time-weighted score. saveOpinionResult copies the finished entries into an OpinionResultDetail,
 * and getConversion later reads a single entry back out as conversion values.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.Runtime.Serialization;
using opinion.Lib.dto.opinion;
using Newtonsoft.Json.Linq;
using opinion.Lib.util;

namespace opinion.Lib.dto
{
    /// <summary>
    /// One per-question answer record. The instance fields are filled only through setJsonValue;
    /// the static methods create a fresh instance for each JObject they score.
    /// </summary>
    [global::System.Runtime.Serialization.DataContract()]
    public class AssessmentB : AssessmentBaseDto
    {
        [global::System.Runtime.Serialization.DataMember(Name = "type")]
        public string type { get; set; } = "";
        [global::System.Runtime.Serialization.DataMember(Name = "answer_type")]
        public int answer_type { get; set; } = 0;
        [global::System.Runtime.Serialization.DataMember(Name = "question_no")]
        public int question_no { get; set; } = 0;
        [global::System.Runtime.Serialization.DataMember(Name = "answer_no")]
        public int answer_no { get; set; } = 0;
        /// <summary>
        /// In the scoring below, 1 counts as a correct answer and 0 as a wrong one; answer_result 0
        /// separately marks a question with no reaction.
        /// </summary>
        [global::System.Runtime.Serialization.DataMember(Name = "currect_result")]
        public int currect_result { get; set; } = 0;
        [global::System.Runtime.Serialization.DataMember(Name = "answer_result")]
        public int answer_result { get; set; } = 0;
        [global::System.Runtime.Serialization.DataMember(Name = "passed_time")]
        public string passed_time { get; set; } = "";

        //暗復のアセスメント結果のjsonキーを返す
        public static string getJsonKey(string assessment_type)
        {
            // Any type other than B3 or B4, including an unknown one, falls back to the plain B
            // key, so this never returns an empty key. The comparisons are case-sensitive.
            if (assessment_type.Equals("B")) return "assessment_b_result";
            if (assessment_type.Equals("B3")) return "assessment_b3_result";
            if (assessment_type.Equals("B4")) return "assessment_b4_result";
            return "assessment_b_result";
        }

        /// <summary>
        /// Copies one JSON row into the properties. Every key must be present and the numeric ones
        /// must convert to int, otherwise the conversion throws and the whole aggregation stops.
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
        }

        /**
         * 暗復アセスメント結果の見解出力一時情報を作成
         * @param assessment_type
         * @param key
         * @param assessmentResultDic
         * @return
         */
        public static Dictionary<string, OpinionOutputTableValuesB>
            createOpinionResult(string assessmentType, string key, Dictionary<string, ArrayList> assessmentResultDic)
        {

            Dictionary<string, OpinionOutputTableValuesB> opinionResult = new Dictionary<string, OpinionOutputTableValuesB>();
            // Indexing the dictionary throws KeyNotFoundException when the key is absent, so
            // callers must pass a key that was loaded.
            ArrayList resultList = assessmentResultDic[key];

            // The plain B list mixes two sub-tests. Rows are routed by their type field, and rows
            // whose type is neither B1 nor B2 are dropped. The finished dictionary then holds four
            // entries: B1割増あり, B1割増なし, B2割増あり and B2割増なし.
            if ("assessment_b_result".Equals(key))
            {
                ArrayList b1_result = new ArrayList();
                ArrayList b2_result = new ArrayList();
                foreach (JObject res in resultList)
                {
                    string type = res["type"].ToString();
                    if ("B1".Equals(type))
                    {
                        b1_result.Add(res);
                    }
                    else if ("B2".Equals(type))
                    {
                        b2_result.Add(res);
                    }
                }
                //B1
                opinionResult = createOpinionResultDetail("B1", b1_result, opinionResult);
                //B2
                opinionResult = createOpinionResultDetail("B2", b2_result, opinionResult);

            }
            else if ("assessment_b3_result".Equals(key))
            {
                opinionResult = createOpinionResultDetail("B3", resultList, opinionResult);

            }
            else if ("assessment_b4_result".Equals(key))
            {
                opinionResult = createOpinionResultDetail("B4", resultList, opinionResult);
            }
            // The B3 and B4 keys give two entries each. Any other key gives an empty dictionary.
            return opinionResult;
        }

        /**
         * 暗復アセスメント結果の見解出力一時情報を作成
         * @param key
         * @param resultList
         * @param opinionResult
         * @return
         */
        public static Dictionary<string, OpinionOutputTableValuesB>
            createOpinionResultDetail(string key, ArrayList resultList, Dictionary<string, OpinionOutputTableValuesB> opinionResult)
        {
            // Each call adds exactly two entries, named key+割増あり and key+割増なし, to the dictionary
            // it receives. Dictionary.Add throws on a duplicate key, so each key may be processed
            // only once per dictionary.
            OpinionOutputTableValuesB opinionResultWarimasi = new OpinionOutputTableValuesB();
            OpinionOutputTableValuesB opinionResultWarimasinasi = new OpinionOutputTableValuesB();
            //結果がnullの場合
            if (resultList.Count == 0)
            {
                // An empty group still gets both entries, holding default-constructed values, so
                // later lookups by these names find something.
                opinionResult.Add(key + "割増あり", opinionResultWarimasi);
                opinionResult.Add(key + "割増なし", opinionResultWarimasinasi);
                return opinionResult;
            }

            int warimasiSoten = 0;
            int warimasiNasiSoten = 0;
            int countNum = 0;
            int noReaction = 0;
            int falseNum = 0;
            List<string> seikaiPassedTimeList = new List<string>();
            foreach (JObject res in resultList)
            {
                AssessmentB assessmentB = new AssessmentB();
                assessmentB.setJsonValue(res);

                //未施行はカウントしない
                if (assessmentB.answer_type == 0) continue;

                // A worked trace of the loop uses three performed rows. The first is (correct 1,
                // reaction 1, time 8000), the second (correct 0, reaction 1, time 15000) and the
                // third (correct 0, reaction 0). The result is warimasiSoten 2, warimasiNasiSoten
                // 1, countNum 2, noReaction 1, falseNum 1 and a time list of ["8000"]. A correct
                // row adds to both scores whether or not answer_result marks a reaction.
                if (assessmentB.currect_result == 1)
                {
                    warimasiSoten += getWarimasiSoten(assessmentB);
                    warimasiNasiSoten++;
                }

                if (assessmentB.answer_result == 0)
                {//答反無
                    noReaction++;
                }
                else
                {//答反有
                    countNum++;

                    if (assessmentB.currect_result == 0)
                    {//誤答
                        falseNum++;
                    }
                }
                //合格時の回答時間
                if (assessmentB.currect_result == 1) seikaiPassedTimeList.Add(assessmentB.passed_time);
            }
            // Only the 割増なし entry receives the counts, percentages and reaction statistics; the
            // 割増あり entry carries just what setBaseValues returns for the weighted score.
            opinionResultWarimasi = OpinionUtil.setBaseValues(warimasiSoten, key, "割増あり", opinionResultWarimasi);
            opinionResultWarimasinasi = OpinionUtil.setBaseValues(warimasiNasiSoten, key, "割増なし", opinionResultWarimasinasi);
            opinionResultWarimasinasi.countNum = countNum.ToString();
            opinionResultWarimasinasi.noReaction = noReaction.ToString();
            opinionResultWarimasinasi.falseNum = falseNum.ToString();
            // The returned list is read by position: index 0 is the correct percentage and index 1
            // is the appearance rate.
            List<string> correctPercentRate = OpinionUtil.setCorrectPercentRate(warimasiNasiSoten, countNum, noReaction, key, null);
            opinionResultWarimasinasi.correctPercent = correctPercentRate[0];
            opinionResultWarimasinasi.appearanceRate = correctPercentRate[1];
            // These statistics come from the passed times of correct rows only. Indices 0 to 5
            // hold max, min, average, SE, CV and appearance rate.
            List<string> reactionValues = OpinionUtil.setReactionValues(seikaiPassedTimeList, key, null);
            opinionResultWarimasinasi.reactionMax = reactionValues[0];
            opinionResultWarimasinasi.reactionMin = reactionValues[1];
            opinionResultWarimasinasi.reactionAve = reactionValues[2];
            opinionResultWarimasinasi.reactionSE = reactionValues[3];
            opinionResultWarimasinasi.reactionCV = reactionValues[4];
            opinionResultWarimasinasi.reactionAppearanceRate = reactionValues[5];

            opinionResult.Add(key + "割増あり", opinionResultWarimasi);
            opinionResult.Add(key + "割増なし", opinionResultWarimasinasi);
            return opinionResult;
        }

        /**
         * 割増在り得点（+1/+2）
         * @param ass
         * @return
         */
        private static int getWarimasiSoten(AssessmentB ass)
        {
            // Example: a passed_time of "8500" or exactly "10000" earns 2 points, while "12000"
            // earns 1. A non-numeric time makes double.Parse throw.
            double passedTime = double.Parse(ass.passed_time);
            if (10000 >= passedTime) return 2;
            return 1;
        }

        /**
         * 暗復アセスメント結果の見解出力用の変換テーブルを作成
         * @param resultDetail
         * @param result
         * @param assessment
         * @param currentProfile
         */
        public static void saveOpinionResult(Dictionary<string, OpinionOutputTableValuesB> result, OpinionResultDetail opinionResultDetail)
        {
            // Adds every entry into the detail's assessmentB collection one key at a time, so a
            // key already present there is not overwritten silently.
            foreach (KeyValuePair<string, OpinionOutputTableValuesB> pair in result)
            {
                opinionResultDetail.assessmentB.Add(pair.Key, pair.Value);
            }
        }

        /**
         * 分析情報ワークシートの暗復の見解出力の数値を返す
         * @param assessmentBDic
         * @param dicKey
         * @return
         */
        public static OpinionOutputConversionValues getConversion(Dictionary<string, OpinionOutputTableValuesB> dic, String dicKey)
        {
            OpinionOutputConversionValues conversion = new OpinionOutputConversionValues();
            // When the key is missing, the caller gets a conversion object with default values
            // instead of an exception.
            if (dic.ContainsKey(dicKey))
            {
                conversion.soten = dic[dicKey].soten;
                conversion.hyokaten = dic[dicKey].hyokaten;
                // vai receives the same evaluation value as hyokaten.
                conversion.vai = dic[dicKey].hyokaten;
                conversion.parcentile = dic[dicKey].parcentile;
                conversion.testAge = dic[dicKey].testAge;
            }
            return conversion;
        }
    }
}
