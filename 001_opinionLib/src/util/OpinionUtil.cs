/*
 * Converts raw test measures into report values by looking them up in the JSON tables held in
 * opinionLib's static fields. getOpinionDocumentData picks a table file by kind and, when an age
 * is given, by age band folder. The other helpers read those tables: raw score to evaluation point
 * and test age, evaluation point to percentile, a rate or reaction-time spread to the nearest
 * lower entry, an ability estimate to the nearest key, and a difference of evaluation points to
 * its entry. The set and create helpers chain these lookups to fill one output row, computing the
 * evaluation point before the percentile that depends on it.
 */
using Newtonsoft.Json.Linq;
using opinion.Lib.constants;
using opinion.Lib.dto;
using opinion.Lib.dto.opinion;
using System;
using System.Collections;
using System.Collections.Generic;

namespace opinion.Lib.util
{
    public class OpinionUtil
    {
        //判定結果に必要なJSONを取得
        public static JObject getOpinionDocumentData(string basePath, int documentKbn, int nenreiInt = 0)
        {
            // 年齢別の標準偏差、平均値、平均変換値、変換値の平均、変換値の標準偏差、項目得点比率
            string jsonStr = "";
            // Selects the file name from documentKbn, reads that file either from basePath
            // directly or from an age band folder under basePath, and parses the text as one JSON
            // object. An unknown documentKbn leaves the file name empty.
            string fileName = "";
            
            if (documentKbn == Constants.OPINION_DOCUMENT_KBN_SOTEN)
            {
                // 粗点
                fileName = Constants.OPINION_DOCUMENT_SOTEN_FILE;
            }
            else if (documentKbn == Constants.OPINION_DOCUMENT_KBN_HYOUKA)
            {
                // 評価点
                fileName = Constants.OPINION_DOCUMENT_HYOUKA_FILE;
            }
            else if (documentKbn == Constants.OPINION_DOCUMENT_KBN_APPEARANCE_RATE)
            {
                // 正答率
                fileName = Constants.OPINION_DOCUMENT_APPEARANCE_RATE_FILE;
            }
            else if (documentKbn == Constants.OPINION_DOCUMENT_KBN_REACTION_APPEARANCE_RATE)
            {
                // 反応時間
                fileName = Constants.OPINION_DOCUMENT_REACTION_APPEARANCE_RATE_FILE;
            }
            else if (documentKbn == Constants.OPINION_DOCUMENT_KBN_DIFF_APPEARANCE_RATE)
            {
                // 水準間差
                fileName = Constants.OPINION_DOCUMENT_DIFF_APPEARANCE_RATE_FILE;
            }
            else if (documentKbn == Constants.OPINION_DOCUMENT_KBN_ABILITY)
            {
                // 知的能力水準
                fileName = Constants.OPINION_DOCUMENT_ABILITYHYOUKA_FILE;
            }
            else if (documentKbn == Constants.OPINION_DOCUMENT_KBN_EXPONENT)
            {
                // パーセンタイル
                fileName = Constants.OPINION_DOCUMENT_EXPONENT_FILE;
            }

            // An age of zero means no age band applies, so the file is read from basePath itself.
            if (nenreiInt == 0)
            {
                // 一致情報なし
                jsonStr = FileUtil.readUtf8<string>(basePath + fileName);
                return JObject.Parse(jsonStr);
            }
            else
            {
                string hitDir = "";
                // The bounds are tested in the listed order, and the first one greater than the
                // age wins. Each branch picks the folder named after the band just below its
                // bound. For example, an age equal to AGE0800_NUM fails the first three tests and
                // lands in the AGE0800 folder.
                if (Constants.OPINION_DOCUMENT_AGE0700_NUM > nenreiInt)
                {
                    // 年齢が７年未満
                    hitDir = Constants.OPINION_DOCUMENT_AGE0611;
                }
                else if (Constants.OPINION_DOCUMENT_AGE0706_NUM > nenreiInt)
                {
                    // 年齢が7年と同じもしくは、７年５月未満
                    hitDir = Constants.OPINION_DOCUMENT_AGE0700;
                }
                else if (Constants.OPINION_DOCUMENT_AGE0800_NUM > nenreiInt)
                {
                    // 年齢が７年５月と同じもしくは、８年未満
                    hitDir = Constants.OPINION_DOCUMENT_AGE0706;
                }
                else if (Constants.OPINION_DOCUMENT_AGE0806_NUM > nenreiInt)
                {
                    // 年齢が8年と同じもしくは、８年５月未満
                    hitDir = Constants.OPINION_DOCUMENT_AGE0800;
                }
                else if (Constants.OPINION_DOCUMENT_AGE0900_NUM > nenreiInt)
                {
                    // 年齢が８年５月と同じもしくは、９年未満
                    hitDir = Constants.OPINION_DOCUMENT_AGE0806;
                }
                else if (Constants.OPINION_DOCUMENT_AGE0906_NUM > nenreiInt)
                {
                    // 年齢が9年と同じもしくは、９年５月未満
                    hitDir = Constants.OPINION_DOCUMENT_AGE0900;
                }
                else if (Constants.OPINION_DOCUMENT_AGE1000_NUM > nenreiInt)
                {
                    // 年齢が９年５月と同じもしくは、１０年未満
                    hitDir = Constants.OPINION_DOCUMENT_AGE0906;
                }
                else if (Constants.OPINION_DOCUMENT_AGE1006_NUM > nenreiInt)
                {
                    // 年齢が10年と同じもしくは、１０年５月未満
                    hitDir = Constants.OPINION_DOCUMENT_AGE1000;
                }
                else if (Constants.OPINION_DOCUMENT_AGE1100_NUM > nenreiInt)
                {
                    // 年齢が１０年５月と同じもしくは、１１年未満
                    hitDir = Constants.OPINION_DOCUMENT_AGE1006;
                }
                else if (Constants.OPINION_DOCUMENT_AGE1106_NUM > nenreiInt)
                {
                    // 年齢が11年と同じもしくは、１１年５月未満
                    hitDir = Constants.OPINION_DOCUMENT_AGE1100;
                }
                else if (Constants.OPINION_DOCUMENT_AGE1200_NUM > nenreiInt)
                {
                    // 年齢が１１年５月と同じもしくは、１２年未満
                    hitDir = Constants.OPINION_DOCUMENT_AGE1106;
                }
                else if (Constants.OPINION_DOCUMENT_AGE1206_NUM > nenreiInt)
                {
                    // 年齢が12年と同じもしくは、１２年５月未満
                    hitDir = Constants.OPINION_DOCUMENT_AGE1200;
                }
                else if (Constants.OPINION_DOCUMENT_AGE1206_NUM <= nenreiInt)
                {
                    // 年齢が１２年５月と同じもしくは、以上
                    hitDir = Constants.OPINION_DOCUMENT_AGE1206;
                }

                // Folder and file names are concatenated without separators, so basePath and the
                // folder constants must carry their own. JObject.Parse throws if the text is not a
                // single JSON object.
                jsonStr = FileUtil.readUtf8<string>(basePath + hitDir + fileName);
                return JObject.Parse(jsonStr);
            }

         
        }

        //師範結果出力用の評価点の取得
        public static string getHyoukaTen(string assessmentType, string item, string soten)
        {
            // Walks documentSoten by the raw score string, then the assessment type, then the 評価点
            // branch, then the item. The score must match a table key exactly as text, so 3 and
            // 3.0 are different keys. A missing level gives null, and the next index step then
            // throws a NullReferenceException.
            JObject assessTypeData = (JObject)opinionLib.documentSoten[soten];
            JObject itemObj = (JObject)assessTypeData[assessmentType];
            JObject hyoukaTenObj = (JObject)(itemObj["評価点"]);
            JValue res = (JValue)hyoukaTenObj[item];
            return res.Value.ToString();
        }

        //師範結果出力用の評価点の取得_知的能力
        public static string getHyoukaTenByAbility(string assessmentType, string ability)
        {
            // Converts the whole ability table to nested dictionaries on every call only to read
            // its keys, which needs every entry to be an object of objects of strings. The chosen
            // key then indexes the original JObject.
            JObject assessTypeData = opinionLib.documentAbility;
            var abilityHyouka = assessTypeData.ToObject<Dictionary<string, Dictionary<string, Dictionary<string, string>>>>();

            var targetValue = double.Parse(ability);
            var abilityKey = getAbilityKey(targetValue, abilityHyouka);
            
            JObject itemObj = (JObject)opinionLib.documentAbility[abilityKey];
            JObject core = (JObject)itemObj[assessmentType];

            JValue res = (JValue)core["評価点"];
            return res.Value.ToString();
        }

        // 知的能力の近似値を探す
        private static string getAbilityKey(double ability, Dictionary<string, Dictionary<string, Dictionary<string, string>>> dictObj)
        {
            // Returns the ability key as two-decimal text: an exact match if there is one, else
            // the smallest key for a value below every key, else the largest key for a value above
            // every key. A value inside the range that equals no key leaves the result empty. With
            // keys 0.50, 1.00 and 1.50, an ability of 1.0 gives 1.00, 2.3 gives 1.50 and 0.2 gives
            // 0.50.
            string targetKey = "";

            // キーの最大最小値
            double minValue = double.MaxValue;
            // The minimum and maximum start beyond every key, so the first key read sets both.
            double maxValue = double.MinValue;

            // 近似値をキーとしてもつ
            foreach (var d in dictObj)
            {
                var keyValue = double.Parse(d.Key);

                // 最大値、最小値の更新
                if (maxValue < keyValue)
                {
                    maxValue = keyValue;
                }
                if (minValue > keyValue)
                {
                    minValue = keyValue;
                }

                // 一致するキーがある場合
                if (keyValue == ability)
                {
                    // The key is reformatted rather than returned as written, so the table's keys
                    // must be stored with exactly two decimals for the later lookup by this string
                    // to find them.
                    targetKey = keyValue.ToString("F2");
                    // Stopping here leaves the minimum and maximum incomplete, which does not
                    // matter because they are only read when no match was found.
                    break;
                }
            }

            // 一致するキーが無い場合
            if ("".Equals(targetKey))
            {
                if (minValue > ability)
                {
                    // 最小値より小さい場合、最小値を取得する
                    targetKey = minValue.ToString("F2");
                }
                else if (maxValue < ability)
                {
                    // 最大値より大きい場合、最大値を取得する
                    targetKey = maxValue.ToString("F2");
                }
            }

            return targetKey;
        }

        // 指数パーセンタイルの取得
        public static string getParcentile(string hyoukaTen)
        {
            // Reads the percentile from documentHyouka by the evaluation point string, which must
            // match a table key exactly as text.
            JObject assessTypeData = (JObject)opinionLib.documentHyouka[hyoukaTen];
            JValue res = (JValue)assessTypeData["パーセンタイル"];
            return res.Value.ToString();
        }

        // 判定結果出力用のECAI、ECGIの取得
        public static string getExponent(string hyoukaTen, string key)
        {
            // Reads from the same table as getParcentile, but the caller supplies the field name.
            JObject assessTypeData = (JObject)opinionLib.documentHyouka[hyoukaTen];
            JValue res = (JValue)assessTypeData[key];
            return res.Value.ToString();
        }

        // ECAI、ECGIのパーセンタイルの取得
        public static string getExponentParcentile(string exponent)
        {
            // Reads from documentExponentParcentile, a separate table keyed by the exponent
            // value's text.
            JObject assessTypeData = (JObject)opinionLib.documentExponentParcentile[exponent];
            JValue res = (JValue)assessTypeData["パーセンタイル"];
            return res.Value.ToString();
        }

        //師範結果出力用のテスト年齢の取得
        public static string getTestAge(string assessmentType, string item, string soten)
        {
            // Follows the same path as getHyoukaTen, with the テスト年齢 branch in place of 評価点, so
            // both lookups need the same score key to exist.
            JObject assessTypeData = (JObject)opinionLib.documentSoten[soten];
            JObject itemObj = (JObject)assessTypeData[assessmentType];
            JObject testAgeObj = (JObject)itemObj["テスト年齢"];
            JValue res = (JValue)testAgeObj[item];
            return res.Value.ToString();
        }

        //師範結果出力用のテスト年齢の取得_知的能力
        public static string getTestAgeByAbility(string assessmentType, string ability)
        {
            // Mirrors getHyoukaTenByAbility: it resolves the key the same way and reads テスト年齢
            // instead of 評価点.
            JObject assessTypeData = opinionLib.documentAbility;
            var abilityHyouka = assessTypeData.ToObject<Dictionary<string, Dictionary<string, Dictionary<string, string>>>>();

            var targetValue = double.Parse(ability);
            var abilityKey = getAbilityKey(targetValue, abilityHyouka);

            JObject itemObj = (JObject)opinionLib.documentAbility[abilityKey];
            JObject core = (JObject)itemObj[assessmentType];

            JValue res = (JValue)core["テスト年齢"];
            return res.Value.ToString();
        }

        //正答率から出現率の取得
        public static string getAppearanceRate(string assessmentType, double rate)
        {
            // Floor lookup: returns the value of the largest key not above the rate, and falls
            // back to the smallest key's value only when the rate lies below every key. With keys
            // 0.5, 0.8 and 1.0, a rate of 0.85 returns the 0.8 entry and a rate of 0.3 returns the
            // 0.5 entry. An empty table returns an empty string.
            double maxRate = 0;
            string maxRateStr = "";

            double minRate = -1;
            string minRateStr = "";


            JObject assessType = (JObject)opinionLib.documentAppearanceRate[assessmentType];
            var appearanceRate = assessType.ToObject<Dictionary<string, string>>();
            foreach (var d in appearanceRate)
            {
                double currRate = Double.Parse(d.Key);
                if (currRate <= rate)
                {
                    // maxRate starts at 0, so only keys of 0 or more can be chosen here, and the
                    // <= test lets a key of exactly 0 be taken.
                    if (maxRate <= currRate)
                    {
                        maxRate = currRate;
                        maxRateStr = d.Value;
                    }
                }

                // 0の場合は、キーが全て対象外なので、初回のみ実施するように仕様追加
                if (minRate == -1 || minRate > currRate)
                {
                    minRate = currRate;
                    minRateStr = d.Value;
                }
            }
            if (String.IsNullOrEmpty(maxRateStr))
            {
                if (minRate >  rate)
                {
                    maxRateStr = minRateStr;
                }
            }
            return maxRateStr;
        }

        //正答率から出現率の取得
        public static string getAppearanceRateSubKey(string assessmentType, string subKey, double rate)
        {
            // Same floor lookup as getAppearanceRate, one level deeper: the assessment type's
            // object must contain the subKey object, whose keys are the rates.
            double maxRate = 0;
            string maxRateStr = "";

            double minRate = -1;
            string minRateStr = "";

            JObject assessType = (JObject)opinionLib.documentAppearanceRate[assessmentType];
            JObject assessSubKeyType = (JObject)assessType[subKey];
            var appearanceRate = assessSubKeyType.ToObject<Dictionary<string, string>>();
            foreach (var d in appearanceRate)
            {
                double currRate = Double.Parse(d.Key);
                if (currRate <= rate)
                {
                    if (maxRate <= currRate)
                    {
                        maxRate = currRate;
                        maxRateStr = d.Value;
                    }
                }

                // 0の場合は、キーが全て対象外なので、初回のみ実施するように仕様追加
                if (minRate == -1 || minRate > currRate)
                {
                    minRate = currRate;
                    minRateStr = d.Value;
                }
            }

            if (String.IsNullOrEmpty(maxRateStr))
            {
                if (minRate > rate)
                {
                    maxRateStr = minRateStr;
                }
            }

            return maxRateStr;

        }

        //反応時間から出現率の取得（総反応）
        public static string getReactionAppearanceRateAppearanceRate(string assessmentType, double rate)
        {
            // Same floor lookup as getAppearanceRate, but over documentReactionAppearanceRate.
            // setReactionValues passes the coefficient of variation, already rounded to two
            // decimals, as the rate.
            double maxRate = 0;
            string maxRateStr = "";

            double minRate = -1;
            string minRateStr = "";


            JObject assessType = (JObject)opinionLib.documentReactionAppearanceRate[assessmentType];
            var appearanceRate = assessType.ToObject<Dictionary<string, string>>();
            foreach (var d in appearanceRate)
            {
                double currRate = Double.Parse(d.Key);
                if (currRate <= rate)
                {
                    if (maxRate <= currRate)
                    {
                        maxRate = currRate;
                        maxRateStr = d.Value;
                    }
                }
                // 0の場合は、キーが全て対象外なので、初回のみ実施するように仕様追加
                if (minRate == -1 || minRate > currRate)
                {
                    minRate = currRate;
                    minRateStr = d.Value;
                }
            }
            if (String.IsNullOrEmpty(maxRateStr))
            {
                if (minRate > rate)
                {
                    maxRateStr = minRateStr;
                }
            }


            return maxRateStr;
        }

        //反応時間から出現率の取得（総反応）
        public static string getReactionAppearanceRateAppearanceRateBySubKey(string assessmentType,string subKey,  double rate)
        {
            // Sub-key variant of the reaction lookup, reading
            // documentReactionAppearanceRate[assessmentType][subKey].
            double maxRate = 0;
            string maxRateStr = "";

            double minRate = -1;
            string minRateStr = "";


            JObject assessType = (JObject)opinionLib.documentReactionAppearanceRate[assessmentType];
            JObject assessSubKeyType=  (JObject)assessType[subKey];
            var appearanceRate = assessSubKeyType.ToObject<Dictionary<string, string>>();
            foreach (var d in appearanceRate)
            {
                double currRate = Double.Parse(d.Key);
                if (currRate <= rate)
                {
                    if (maxRate <= currRate)
                    {
                        maxRate = currRate;
                        maxRateStr = d.Value;
                    }
                }
                // 0の場合は、キーが全て対象外なので、初回のみ実施するように仕様追加
                if (minRate == -1 || minRate > currRate)
                {
                    minRate = currRate;
                    minRateStr = d.Value;
                }
            }
            if (String.IsNullOrEmpty(maxRateStr))
            {
                if (minRate > rate)
                {
                    maxRateStr = minRateStr;
                }
            }
           return maxRateStr;
        }

        // 四捨五入して文字列化
        public static string roundStr(double val, int kakeru, string format)
        {
            // Scales, rounds half away from zero, scales back, then formats; kakeru 100 pairs with
            // F2. Example: 0.125 becomes 12.5, rounds to 13 and prints as 0.13, where the default
            // half-to-even rounding would give 0.12.
            return (Math.Round(val * kakeru, MidpointRounding.AwayFromZero) / kakeru).ToString(format);
        }

        //師範結果出力用の形式への変換_A   共有
        public static T setBaseValues<T>(double soten, string key, string subKey, T opinionObj) where T : OpinionOutputTableValuesBase
        {
            // Fills one output row in dependency order: the score text keys both the evaluation
            // point and test age lookups, and the evaluation point keys the percentile. A whole
            // double prints without a decimal part, so 3.0 becomes the key 3. The same object is
            // returned.
            opinionObj.soten = soten.ToString();
            opinionObj.hyokaten = OpinionUtil.getHyoukaTen(key, subKey, opinionObj.soten);
            opinionObj.parcentile = OpinionUtil.getParcentile(opinionObj.hyokaten);
            opinionObj.testAge = OpinionUtil.getTestAge(key, subKey, opinionObj.soten);
           
            return opinionObj;
        }

        //正答率と出現率の取得
        public static List<string> setCorrectPercentRate(double soten, int countNum, int noReaction, string key, string subKey = null)
        {
            List<string> result = new List<string>();

            // soten is a double, so this is floating division even though the counts are ints.
            // With both counts zero it yields infinity or NaN instead of throwing. Example: soten
            // 8, countNum 9 and noReaction 1 give 0.8.
            var rate = soten / (countNum + noReaction);

            result.Add(OpinionUtil.roundStr(rate, 100, "F2"));

            // The displayed rate is rounded, but the appearance lookup receives the unrounded
            // rate. A null subKey selects the table without the extra level.
            if (subKey == null)
            {
                result.Add(OpinionUtil.getAppearanceRate(key, rate));
            }
            else
            {
                result.Add(OpinionUtil.getAppearanceRateSubKey(key, subKey, rate));
            }

            return result;
        }

        //反応時間と出現率の取得
        public static List<string> setReactionValues(List<string> passedTimeList, string key, string subKey = null)
        {
            // Returns six strings in this order: the maximum, minimum, mean, standard deviation
            // and coefficient of variation of the times in seconds, each to two decimals, then the
            // appearance rate looked up from that rounded coefficient.
            List<string> result = new List<string>();
            List<double> calcElemetList = new List<double>();

            double max = 0;
            double min = 0;
            double total = 0;
            double totalPow = 0;
            // Empty entries are skipped, so only the times read are counted.
            int count = 0;

            // 反応時間をmc秒から秒に変換して算出
            foreach (var d in passedTimeList)
            {
                if (String.IsNullOrEmpty(d))
                {
                    continue;
                }
                // Each entry is text in milliseconds, parsed and divided by 1000, so 1500 becomes
                // 1.5 seconds.
                var elemTime = double.Parse(d) / 1000;
                if (max < elemTime)
                {
                    max = elemTime;
                }
                if (min == 0 || min > elemTime)
                {
                    min = elemTime;
                }
                total += elemTime;
                totalPow += elemTime * elemTime;
                count++;
            }

            // 平均
            var avg = total / count;
            // 分散
            var hensa = (totalPow / count) - (avg * avg);
            // 標準偏差
            var hyojunhensa = Math.Sqrt(hensa);

            // Variance is the population form: the mean of squares minus the square of the mean.
            // Example: 1000, 2000 and 3000 give 1, 2 and 3 seconds, with mean 2, variance 14/3 - 4
            // = 0.667, deviation 0.816 and coefficient 0.408, so the strings are 3.00, 1.00, 2.00,
            // 0.82 and 0.41. With no usable entries, count is zero and the mean is NaN.
            calcElemetList.Add(max);
            calcElemetList.Add(min);
            calcElemetList.Add(avg);
            calcElemetList.Add(hyojunhensa);
            calcElemetList.Add(hyojunhensa / avg);

            result.Add(OpinionUtil.roundStr(calcElemetList[0], 100, "F2"));
            result.Add(OpinionUtil.roundStr(calcElemetList[1], 100, "F2"));
            result.Add(OpinionUtil.roundStr(calcElemetList[2], 100, "F2"));
            result.Add(OpinionUtil.roundStr(calcElemetList[3], 100, "F2"));
            string roundCV = OpinionUtil.roundStr(calcElemetList[4], 100, "F2");
            result.Add(roundCV);

            if (subKey == null)
            {
                // The rounded coefficient is parsed back, so the lookup sees the same value that
                // is displayed, 0.41 in the example above.
                result.Add(OpinionUtil.getReactionAppearanceRateAppearanceRate(key, double.Parse(roundCV)));
            }
            else
            {
                result.Add(OpinionUtil.getReactionAppearanceRateAppearanceRateBySubKey(key, subKey, double.Parse(roundCV)));
            }

            return result;
        }

        // 水準間差の取得
        public static string setHyokaDiffPercentile(string hyoukaFrom, string hyoukaTo, string key)
        {
            // Looks up the difference of two evaluation points in documentDiffAppearanceRate[key].
            // If either input is empty, as getHyoukaTen returns for a missing row, the result is
            // empty.
            String result = "";
            if (String.IsNullOrEmpty(hyoukaFrom) || String.IsNullOrEmpty(hyoukaTo))
            {
                return result;
            }

            var diff = int.Parse(hyoukaFrom) - int.Parse(hyoukaTo);

            // Both bounds start at 0, so maxDiff only moves for positive keys and minDiff only for
            // negative ones.
            int maxDiff = 0;
            int minDiff = 0;
            string maxDiffPercentile = "";
            string minDiffPercentile = "";

            JObject assessType = (JObject)opinionLib.documentDiffAppearanceRate[key];
            var diffPercentile = assessType.ToObject<Dictionary<string, string>>();
            foreach (var d in diffPercentile)
            {
                int currDiff = int.Parse(d.Key);
                if (currDiff < minDiff)
                {
                    minDiff = currDiff;
                    minDiffPercentile = d.Value;
                }
                if (currDiff > maxDiff)
                {
                    maxDiff = currDiff;
                    maxDiffPercentile = d.Value;
                }
                if (diff == currDiff)
                {
                    result = d.Value;
                    break;
                }
            }

            // Without an exact match, a difference beyond the largest key takes that key's value,
            // and one below the smallest key takes the smallest's value. A difference inside the
            // range with no key stays empty. Example: with keys -3 to 3, points 12 and 7 give 5,
            // which returns the value stored under 3.
            if (result == "")
            {
                if (maxDiff < diff)
                {
                    result = maxDiffPercentile;
                }
                else if (minDiff > diff)
                {
                    result = minDiffPercentile;
                }
            }

            return result;
        }
        
        // 師範結果のオブジェクトを作成(C4,D1)
        public static OpinionOutputTableValuesCDBase createC4AndD1Result(string assessmentType, ArrayList resultList)
        {
            // Builds the C4 or D1 row from item records. Practice items are ignored, unanswered
            // items count as no response, answered items count as questions, and answered items
            // with a wrong result also count as errors. The score is the ability estimate from the
            // item with the highest question number, shifted by a per-type constant.
            OpinionOutputTableValuesCDBase res = new OpinionOutputTableValuesCDBase();
            int countQuestion = 0;  //問題数
            int countNoResponse = 0;    //無反応数
            int countError = 0;     //誤答数

            // An empty list returns the row with its default values and no table lookups.
            if (resultList.Count == 0)
            {
                return res;
            }

            // 粗点として返却するval
            double soten = 0;

            int maxQuestionNo = 0;
            foreach (JObject elem in resultList)
            {
                var type = elem["answer_type"].ToString();
                var answerResult = int.Parse(elem["answer_result"].ToString());
                var currectResult = int.Parse(elem["currect_result"].ToString());

                // 練習問題は計算から除外
                if (type.Equals("0"))
                {
                    // Items with answer_type 0 are dropped before any counting and cannot supply
                    // the score.
                    continue;
                }

                if (answerResult == 0)
                {
                    // 無反応
                    countNoResponse += 1;
                }
                else
                {
                    // 問題数に無反応以外を計算
                    countQuestion += 1;

                    if (currectResult == 0)
                    {
                        // 誤答
                        countError += 1;
                    }
                }

                // This runs for unanswered items too, so the highest-numbered item can set the
                // score even without a response. maxQuestionNo starts at 0 and the test is strict,
                // so only items numbered above 0 count, and the first of equal numbers wins.
                var questionNo = int.Parse(elem["question_no"].ToString());
                if (maxQuestionNo < questionNo)
                {
                    maxQuestionNo = questionNo;
                    // C4 subtracts 1.5 and D1 subtracts 0.5; any other type leaves the score at 0.
                    // Example: for C4, an estimated_ability of 3.25 on the highest item gives
                    // 1.75.
                    if ("C4".Equals(assessmentType))
                    {
                        soten = double.Parse(elem["estimated_ability"].ToString()) - 1.5;
                    }
                    else if ("D1".Equals(assessmentType))
                    {
                        soten = double.Parse(elem["estimated_ability"].ToString()) - 0.5;
                    }
                }

            }
            
            // The score is rounded to two decimals before the ability lookups, matching the
            // two-decimal keys that getAbilityKey produces; with the example above this looks up
            // 1.75.
            res.soten = OpinionUtil.roundStr(soten, 100, "F2");
            res.hyokaten = OpinionUtil.getHyoukaTenByAbility(assessmentType, res.soten);
            res.parcentile = OpinionUtil.getParcentile(res.hyokaten);
            res.testAge = OpinionUtil.getTestAgeByAbility(assessmentType, res.soten);
            res.countNum = countQuestion.ToString();
            res.noReaction = countNoResponse.ToString();
            res.falseNum = countError.ToString();

            return res;
        }

        // 評価点の取得
        public static string getHyoukaTen(Dictionary<string, OpinionOutputTableValuesA> values, string key)
        {
            // Returns an empty string for a missing key, which setHyokaDiffPercentile and
            // getConcatenateDiffHyouka treat as no value.
            string res = "";
            if (values.ContainsKey(key))
            {
                res = values[key].hyokaten;
            }
            return res;
        }

        // 評価点の取得
        public static string getHyoukaTen(Dictionary<string, OpinionOutputTableValuesB> values, string key)
        {
            // Same as the A overload, for B rows.
            string res = "";
            if (values.ContainsKey(key))
            {
                res = values[key].hyokaten;
            }
            return res;
        }

        public static string getHyoukaTen(Dictionary<string, OpinionOutputTableValuesC> values, string key)
        {
            // Same as the A overload, for C rows.
            string res = "";
            if (values.ContainsKey(key))
            {
                res = values[key].hyokaten;
            }
            return res;
        }

        // 評価点の差の文字列を取得
        public static string getConcatenateDiffHyouka(string hyoukaFrom, string hyoukaTo)
        {
            // Formats the subtraction with full-width brackets and signs, so 12 and 9 give
            // ［12］－［9］＝［3］. Either input empty gives an empty string, and non-integer text throws
            // in int.Parse.
            string res = "";
            if (String.IsNullOrEmpty(hyoukaFrom) || String.IsNullOrEmpty(hyoukaTo))
            {
                return res;
            }

            var diff = (int.Parse(hyoukaFrom) - int.Parse(hyoukaTo)).ToString();

            return "［" + hyoukaFrom + "］－［" + hyoukaTo + "］＝［" + diff + "］";
        }
        
        //判定結果に必要なJSONのパスを取得
        public static string getOpinionDocumentPath(string basePath, int documentKbn, int nenreiInt = 0)
        {
            // Uses the same file and age band selection as getOpinionDocumentData; for a nonzero
            // age, the folder and file path is returned without opening the file.
            string jsonStr = "";
            string fileName = "";

            if (documentKbn == Constants.OPINION_DOCUMENT_KBN_SOTEN)
            {
                // 粗点
                fileName = Constants.OPINION_DOCUMENT_SOTEN_FILE;
            }
            else if (documentKbn == Constants.OPINION_DOCUMENT_KBN_HYOUKA)
            {
                // 評価点
                fileName = Constants.OPINION_DOCUMENT_HYOUKA_FILE;
            }
            else if (documentKbn == Constants.OPINION_DOCUMENT_KBN_APPEARANCE_RATE)
            {
                // 正答率
                fileName = Constants.OPINION_DOCUMENT_APPEARANCE_RATE_FILE;
            }
            else if (documentKbn == Constants.OPINION_DOCUMENT_KBN_REACTION_APPEARANCE_RATE)
            {
                // 反応時間
                fileName = Constants.OPINION_DOCUMENT_REACTION_APPEARANCE_RATE_FILE;
            }
            else if (documentKbn == Constants.OPINION_DOCUMENT_KBN_DIFF_APPEARANCE_RATE)
            {
                // 水準間差
                fileName = Constants.OPINION_DOCUMENT_DIFF_APPEARANCE_RATE_FILE;
            }
            else if (documentKbn == Constants.OPINION_DOCUMENT_KBN_ABILITY)
            {
                // 知的能力水準
                fileName = Constants.OPINION_DOCUMENT_ABILITYHYOUKA_FILE;
            }
            else if (documentKbn == Constants.OPINION_DOCUMENT_KBN_EXPONENT)
            {
                // パーセンタイル
                fileName = Constants.OPINION_DOCUMENT_EXPONENT_FILE;
            }

            if (nenreiInt == 0)
            {
                // 一致情報なし
                jsonStr = FileUtil.readUtf8<string>(basePath + fileName);
            }
            else
            {
                // The bounds are tested in the same order as in getOpinionDocumentData, so both
                // methods map an age to the same folder.
                if (Constants.OPINION_DOCUMENT_AGE0700_NUM > nenreiInt)
                {
                    // 年齢が７年未満
                    jsonStr = basePath + Constants.OPINION_DOCUMENT_AGE0611 + fileName;
                }
                else if (Constants.OPINION_DOCUMENT_AGE0706_NUM > nenreiInt)
                {
                    // 年齢が7年と同じもしくは、７年５月未満
                    jsonStr = basePath + Constants.OPINION_DOCUMENT_AGE0700 + fileName;
                }
                else if (Constants.OPINION_DOCUMENT_AGE0800_NUM > nenreiInt)
                {
                    // 年齢が７年５月と同じもしくは、８年未満
                    jsonStr = basePath + Constants.OPINION_DOCUMENT_AGE0706 + fileName;
                }
                else if (Constants.OPINION_DOCUMENT_AGE0806_NUM > nenreiInt)
                {
                    // 年齢が8年と同じもしくは、８年５月未満
                    jsonStr = basePath + Constants.OPINION_DOCUMENT_AGE0800 + fileName;
                }
                else if (Constants.OPINION_DOCUMENT_AGE0900_NUM > nenreiInt)
                {
                    // 年齢が８年５月と同じもしくは、９年未満
                    jsonStr = basePath + Constants.OPINION_DOCUMENT_AGE0806 + fileName;
                }
                else if (Constants.OPINION_DOCUMENT_AGE0906_NUM > nenreiInt)
                {
                    // 年齢が9年と同じもしくは、９年５月未満
                    jsonStr = basePath + Constants.OPINION_DOCUMENT_AGE0900 + fileName;
                }
                else if (Constants.OPINION_DOCUMENT_AGE1000_NUM > nenreiInt)
                {
                    // 年齢が９年５月と同じもしくは、１０年未満
                    jsonStr = basePath + Constants.OPINION_DOCUMENT_AGE0906 + fileName;
                }
                else if (Constants.OPINION_DOCUMENT_AGE1006_NUM > nenreiInt)
                {
                    // 年齢が10年と同じもしくは、１０年５月未満
                    jsonStr = basePath + Constants.OPINION_DOCUMENT_AGE1000 + fileName;
                }
                else if (Constants.OPINION_DOCUMENT_AGE1100_NUM > nenreiInt)
                {
                    // 年齢が１０年５月と同じもしくは、１１年未満
                    jsonStr = basePath + Constants.OPINION_DOCUMENT_AGE1006 + fileName;
                }
                else if (Constants.OPINION_DOCUMENT_AGE1106_NUM > nenreiInt)
                {
                    // 年齢が11年と同じもしくは、１１年５月未満
                    jsonStr = basePath + Constants.OPINION_DOCUMENT_AGE1100 + fileName;
                }
                else if (Constants.OPINION_DOCUMENT_AGE1200_NUM > nenreiInt)
                {
                    // 年齢が１１年５月と同じもしくは、１２年未満
                    jsonStr = basePath + Constants.OPINION_DOCUMENT_AGE1106 + fileName;
                }
                else if (Constants.OPINION_DOCUMENT_AGE1206_NUM > nenreiInt)
                {
                    // 年齢が12年と同じもしくは、１２年５月未満
                    jsonStr = basePath + Constants.OPINION_DOCUMENT_AGE1200 + fileName;
                }
                else if (Constants.OPINION_DOCUMENT_AGE1206_NUM <= nenreiInt)
                {
                    // 年齢が１２年５月と同じもしくは、以上
                    jsonStr = basePath + Constants.OPINION_DOCUMENT_AGE1206 + fileName;
                }
            }

            return jsonStr;
        }

    }
}
