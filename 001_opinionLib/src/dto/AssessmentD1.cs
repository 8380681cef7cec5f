/*
 * Holds one per-question record of the D1 assessment and reduces the whole D1 list to a single
 * summary object. createOpinionResult reads the list for the JSON key and delegates the scoring to
 * OpinionUtil.createC4AndD1Result, the same routine used for C4. It then copies the score,
 * evaluation value, percentile, test age and the three counts across. saveOpinionResult stores
 * that object on an OpinionResultDetail, and getConversion maps it into conversion values.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.Runtime.Serialization;
using opinion.Lib.dto.opinion;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using opinion.Lib.util;

namespace opinion.Lib.dto
{
    [System.Serializable()]
    [global::System.Runtime.Serialization.DataContract()]
    public class AssessmentD1 : AssessmentBaseDto
    {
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

        //VPSIのアセスメント結果のjsonキーを返す
        public static string getJsonKey(string assessment_type)
        {
            // The type argument does not affect the result; D1 always uses one fixed key.
            return "assessment_d1_result";
        }

        /// <summary>
        /// Every listed JSON key must be present and convertible, otherwise reading the row throws.
        /// </summary>
        public void setJsonValue(int profile_id, int assessment_count, string assessment_type, JObject res)
        {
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
         * VPSIアセスメント結果の見解出力一時情報を作成
         * @param assessment_type
         * @param json_key
         * @param assessmentResultDic
         * @return
         */
        public static OpinionOutputTableValuesD1
            createOpinionResult(string assessmentType, string jsonKey, Dictionary<string, ArrayList> assessmentResultDic)
        {

            OpinionOutputTableValuesD1 opinionResult = new OpinionOutputTableValuesD1();
            // Throws KeyNotFoundException if the key was not loaded.
            ArrayList resultList = assessmentResultDic[jsonKey];

            //各検査の施行結果リストが0
            if (resultList.Count == 0)
            {
                // An empty list returns a default-constructed object instead of calling the shared
                // scoring routine.
                return opinionResult;
            }

            // The whole list goes to the shared routine, and only its score, evaluation value,
            // percentile, test age and the counts of answered, no-reaction and wrong rows are
            // copied across.
            OpinionOutputTableValuesCDBase cdValues = OpinionUtil.createC4AndD1Result(assessmentType, resultList);

            opinionResult.soten = cdValues.soten;
            opinionResult.hyokaten = cdValues.hyokaten;
            opinionResult.parcentile = cdValues.parcentile;
            opinionResult.testAge = cdValues.testAge;
            opinionResult.countNum = cdValues.countNum;
            opinionResult.noReaction = cdValues.noReaction;
            opinionResult.falseNum = cdValues.falseNum;

            return opinionResult;

        }

        /**
         * VPSIアセスメント結果の見解出力用の変換テーブルを作成
         * @param resultDetail
         * @param result
         * @param assessment
         * @param currentProfile
         */
        public static void saveOpinionResult(String key, OpinionOutputTableValuesD1 result, OpinionResultDetail opinionResultDetail)
        {
            // This replaces any D1 summary already on the detail; the key argument is not
            // involved.
            opinionResultDetail.assessmentD1 = result;
        }

        /**
         * 分析情報ワークシートのVPSIの見解出力の数値を返す
         * @param assessmentD1Result
         * @return
         */
        public static OpinionOutputConversionValues getConversion(OpinionOutputTableValuesD1 opinionOutputTableValuesD1)
        {
            // The argument is dereferenced directly, so it must not be null.
            OpinionOutputConversionValues conversion = new OpinionOutputConversionValues();
            conversion.soten = opinionOutputTableValuesD1.soten;
            conversion.hyokaten = opinionOutputTableValuesD1.hyokaten;
            // The same evaluation value is copied into both hyokaten and vaai.
            conversion.vaai = opinionOutputTableValuesD1.hyokaten;      //VAAI
            conversion.parcentile = opinionOutputTableValuesD1.parcentile;
            conversion.testAge = opinionOutputTableValuesD1.testAge;
            return conversion;
        }
    }
}
