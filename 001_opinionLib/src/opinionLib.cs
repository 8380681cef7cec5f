/*
 * Builds the report for one run. The assessment result file is read as UTF-8 and deserialized, and
 * its own methods turn it into profile, result, retest and remarks sections. The assembled object
 * is then written as indented JSON to the output path.
 */
using opinion.Lib.dto;
using opinion.Lib.util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace opinion.Lib
{
    public class opinionLib
    {
        /// <summary>
        /// Shared lookup tables read by the OpinionUtil helpers. They must hold the loaded
        /// documents before any score conversion runs, because a missing key makes those helpers
        /// index a null value.
        /// </summary>
        public static JObject documentSoten = new JObject();
        public static JObject documentHyouka = new JObject();
        public static JObject documentAppearanceRate = new JObject();
        public static JObject documentReactionAppearanceRate = new JObject();
        public static JObject documentDiffAppearanceRate = new JObject();
        public static JObject documentAbility = new JObject();
        public static JObject documentExponentParcentile = new JObject();

        public static string opinionExecute(string basePath, string assessmentResultFile, string opinionResultFile)
        {
            //  判定結果オブジェクト
            var opinionResult = new OpinionResult();

            // 判定結果をjsonファイルからクラスに読込
            string readResult = FileUtil.readUtf8<string>(assessmentResultFile);
            AssessmentResultJson assessmentResultJson = JsonConvert.DeserializeObject<AssessmentResultJson>(readResult);

            // 共通事項
            opinionResult.profile = assessmentResultJson.getOpinionProfile(assessmentResultJson.profile, assessmentResultJson.progress);

            // 師範結果
            opinionResult.opinionResultDetail = assessmentResultJson.getOpinionResultDetail(basePath, assessmentResultJson.progress);

            // 師範結果（再検査）
            opinionResult.diffResultDetail = assessmentResultJson.getOpinionResultDetailList(basePath, assessmentResultJson.diffProgressList);

            // 師範備考セクション
            opinionResult.bikoDict = assessmentResultJson.getBikoDict(assessmentResultJson.assessmentBikoList);

            // 出力結果をファイルに保存
            var opinionResultJsonStr = Newtonsoft.Json.JsonConvert.SerializeObject(opinionResult, Formatting.Indented);
            FileUtil.saveTextUtf8File(opinionResultFile, opinionResultJsonStr);
            // An empty string is returned on completion; errors from reading, parsing or writing
            // surface as exceptions.
            return "";
        }
    }
}
