/*
 * Turns the progress records of an assessment into a scored result. getOpinionProfile and the two
 * age helpers derive profile fields and an age code from the test start date and the birthday.
 * getOpinionResultDetail uses that code to load reference tables into shared fields on opinionLib.
 * It then scores each subtest through the Assessment classes and derives difference values,
 * exponents, conversions and training flags into one OpinionResultDetail.
 * getOpinionResultDetailList runs that twice for a comparison pair, and getBikoDict flattens
 * remarks into a dictionary. Because the tables are shared state, each detail is scored against
 * whatever the latest call with a start date loaded.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using opinion.Lib.constants;
using opinion.Lib.dto.opinion;
using opinion.Lib.util;

namespace opinion.Lib.dto
{
    /// <summary>
    /// Data contract for one assessment result: a profile, the current progress, progress records
    /// for comparison (getOpinionResultDetailList reads at most the first two of diffProgressList),
    /// and free-text remarks.
    /// </summary>
    [DataContract]
    public class AssessmentResultJson : BaseDto
    {
        [DataMember(Name = "profile")]
        public Profile profile = new Profile();
        [DataMember(Name = "progress")]
        public Progress progress { get; set; } = new Progress() { };
        [DataMember(Name = "diffProgressList")]
        public List<Progress> diffProgressList { get; set; } = new List<Progress>() { };
        [DataMember(Name = "assessmentBikoList")]
        public List<AssessmentBiko> assessmentBikoList = new List<AssessmentBiko>();
        
        /// <summary>
        /// Copies the student fields from progress onto the given profile and returns that same
        /// object. It reformats start_date from yyyyMMddHHmmss to yyyy/MM/dd and rebuilds the
        /// birthday with a zero-padded month and day. ParseExact throws FormatException when
        /// start_date does not match that exact pattern, and int.Parse throws on a non-numeric
        /// birthday month or day.
        /// </summary>
        public Profile getOpinionProfile(Profile profile, Progress progress)
        {
            Profile ret = profile;

            ret.student_id = progress.student_id;
            ret.student_nick_name = progress.student_nick_name;
            ret.student_sex = progress.student_sex;

            DateTime dt = DateTime.ParseExact(progress.start_date, "yyyyMMddHHmmss", System.Globalization.DateTimeFormatInfo.InvariantInfo, System.Globalization.DateTimeStyles.None);
            ret.start_date = dt.ToString("yyyy/MM/dd");
            ret.student_grade = progress.student_grade;
            ret.student_class = progress.student_class;
            string year = progress.student_birthday_year;
            // Month and day are padded so the string fits the yyyy/MM/dd pattern the age helpers
            // parse; for example month "3" and day "7" become 03 and 07. The year is passed
            // through unchanged.
            string month = int.Parse(progress.student_birthday_month).ToString("00");
            string day = int.Parse(progress.student_birthday_day).ToString("00");
            ret.student_birthday = year + "/" + month + "/" + day;
            // Both age forms are measured at the test start date dt, not at the current date.
            ret.nenrei = getAge(year + "/" + month + "/" + day, dt);
            ret.nenrei4Keta = getAge4Keta(year + "/" + month + "/" + day, dt);

            return ret;
        }

        /// <summary>
        /// 現年齢取得
        /// </summary>
        /// <param name="birthDate"></param>
        /// <param name="startDate"></param>
        /// <returns></returns>
        public static string getAge(string birthDate, DateTime startDate)
        {
            DateTime birthdayDt = DateTime.ParseExact(birthDate, "yyyy/MM/dd", System.Globalization.DateTimeFormatInfo.InvariantInfo, System.Globalization.DateTimeStyles.None);

            // （「測定日」の年） - （「受験者生年月日」の年）
            int yearAge = startDate.Year - birthdayDt.Year;

            // Whole years drop by one when the test date falls before this year's birthday. For
            // example, born 2016/10/01 and tested 2022/03/01 gives 2022 - 2016 = 6, and March
            // comes before October, so the result is 5.
            if (startDate.Month < birthdayDt.Month || (startDate.Month == birthdayDt.Month && startDate.Day < birthdayDt.Day))
            {
                yearAge--;
            }

            // A month is taken off when the test day comes before the birth day, so born 09/20
            // and tested 09/10 gives 5歳11ヶ月.
            int monthAge = startDate.Month - birthdayDt.Month;
            if (startDate.Month < birthdayDt.Month)
            {
                // Wraps across the year end, e.g. born 10/01, tested 03/01: 12 - 10 + 3 =
                // 5 months.
                monthAge = 12 - birthdayDt.Month + startDate.Month;
            }
            // After the month step the count is 1 to 11 unless the two months are equal, where it
            // is 0. The decrement can therefore only go negative in that equal-month case (0 - 1),
            // and the reset to 11 covers exactly it. Born 10/15 and tested 03/01 gives 5 from the
            // wrap, then 4.
            if (startDate.Day < birthdayDt.Day)
            {
                monthAge--;
                if (monthAge < 0) monthAge = 11;
            }

            // The result has the form 5歳11ヶ月, with both numbers unpadded.
            return yearAge.ToString() + "歳" + monthAge.ToString() + "ヶ月"; ;
        }

        /// <summary>
        /// Uses the same year-and-month calculation as getAge, but joins both parts as two-digit
        /// numbers. For example, 5 years 11 months becomes "0511" and 12 years 3 months becomes
        /// "1203". getOpinionResultDetail parses this into an int such as 511 to pick age-specific
        /// reference data. In every shown call, today is the test start date.
        /// </summary>
        public static string getAge4Keta(string birthDate, DateTime today)
        {
            DateTime birthdayDt = DateTime.ParseExact(birthDate, "yyyy/MM/dd", System.Globalization.DateTimeFormatInfo.InvariantInfo, System.Globalization.DateTimeStyles.None);

            // （「測定日」の年） - （「受験者生年月日」の年）
            int yearAge = today.Year - birthdayDt.Year;

            if (today.Month < birthdayDt.Month || (today.Month == birthdayDt.Month && today.Day < birthdayDt.Day))
            {
                yearAge--;
            }

            int monthAge = today.Month - birthdayDt.Month;
            if (today.Month < birthdayDt.Month)
            {
                monthAge = 12 - birthdayDt.Month + today.Month;
            }
            if (today.Day < birthdayDt.Day)
            {
                monthAge--;
                if (monthAge < 0) monthAge = 11;
            }

            return yearAge.ToString("00") + monthAge.ToString("00"); ;
        }

        /// <summary>
        /// Maps each remark's type to its text. When two entries share a type, the later one in the
        /// list wins, because the indexer overwrites where Add would throw. An empty list gives an
        /// empty dictionary.
        /// </summary>
        public Dictionary<string, string> getBikoDict(List<AssessmentBiko> bikoList)
        {
            Dictionary<string, string> bikoDict = new Dictionary<string, string>();
            foreach (AssessmentBiko biko in bikoList)
            {
                bikoDict[biko.type] = biko.biko;
            }

            return bikoDict;
        }
        
        /// <summary>
        /// Scores one progress record. The order of steps matters. The reference tables are stored
        /// before any subtest is scored. The subtest tables in ret are filled before their scores
        /// are read back. The difference rows, exponents and conversions are all built from those
        /// read-back scores.
        /// </summary>
        public OpinionResultDetail getOpinionResultDetail(string basePath, Progress progress)
        {
            OpinionResultDetail ret;
            // When start_date is empty, no tables are loaded, so whatever opinionLib already holds
            // from an earlier call stays in use.
            if ( !string.IsNullOrEmpty(progress.start_date) )
            {
                DateTime dt = DateTime.ParseExact(progress.start_date, "yyyyMMddHHmmss", System.Globalization.DateTimeFormatInfo.InvariantInfo, System.Globalization.DateTimeStyles.None);
                string start_date = dt.ToString("yyyy/MM/dd");
                string year = progress.student_birthday_year;
                string month = int.Parse(progress.student_birthday_month).ToString("00");
                string day = int.Parse(progress.student_birthday_day).ToString("00");
                string nenrei4Keta = AssessmentResultJson.getAge4Keta(year + "/" + month + "/" + day, dt);
                // For example, 7 years 4 months gives "0704" and then 704, which goes to the
                // age-dependent tables. The HYOUKA, DIFF_APPEARANCE_RATE and EXPONENT kinds are
                // loaded with 0 instead of an age.
                int _nenrei4Keta = int.Parse(nenrei4Keta);

                //アセスメント結果を得点に変換するためのデータを追加
                opinionLib.documentSoten = OpinionUtil.getOpinionDocumentData(basePath, Constants.OPINION_DOCUMENT_KBN_SOTEN, _nenrei4Keta);
                opinionLib.documentHyouka = OpinionUtil.getOpinionDocumentData(basePath, Constants.OPINION_DOCUMENT_KBN_HYOUKA, 0);
                opinionLib.documentAbility = OpinionUtil.getOpinionDocumentData(basePath, Constants.OPINION_DOCUMENT_KBN_ABILITY, _nenrei4Keta);
                opinionLib.documentAppearanceRate = OpinionUtil.getOpinionDocumentData(basePath, Constants.OPINION_DOCUMENT_KBN_APPEARANCE_RATE, _nenrei4Keta);
                opinionLib.documentReactionAppearanceRate = OpinionUtil.getOpinionDocumentData(basePath, Constants.OPINION_DOCUMENT_KBN_REACTION_APPEARANCE_RATE, _nenrei4Keta);
                opinionLib.documentDiffAppearanceRate = OpinionUtil.getOpinionDocumentData(basePath, Constants.OPINION_DOCUMENT_KBN_DIFF_APPEARANCE_RATE, 0);
                opinionLib.documentExponentParcentile = OpinionUtil.getOpinionDocumentData(basePath, Constants.OPINION_DOCUMENT_KBN_EXPONENT, 0);
            }


            ret = new OpinionResultDetail();
            foreach (ProgressDetail pd in progress.progressDetail)
            {
                string assessment_type = pd.assessment_type;

                // Every detail's progress is recorded under its type, including types that none of
                // the branches below handle. Dictionary.Add throws ArgumentException if the same
                // assessment_type appears twice.
                ret.assessmentComp.Add(assessment_type, pd.progress.ToString());

                // Scoring for A, B and C returns keyed dictionaries, while D1, D2 and E each
                // return a single table. Each branch first maps the type to a JSON key and then
                // hands the result and ret to the matching saveOpinionResult.
                if ("A1".Equals(assessment_type) || "A2".Equals(assessment_type))
                {
                    //A1,A2 の評価点を求める
                    string jsonKey = AssessmentA.getJsonKey(assessment_type);
                    Dictionary<string, OpinionOutputTableValuesA> opinionResult = AssessmentA.createOpinionResult(assessment_type, jsonKey, pd.result);
                    AssessmentA.saveOpinionResult(opinionResult, ret);
                }
                else if ("B".Equals(assessment_type) || "B3".Equals(assessment_type) || "B4".Equals(assessment_type))
                {
                    //B の評価点を求める
                    string jsonKey = AssessmentB.getJsonKey(assessment_type);
                    Dictionary<string, OpinionOutputTableValuesB> opinionResult = AssessmentB.createOpinionResult(assessment_type, jsonKey, pd.result);
                    AssessmentB.saveOpinionResult(opinionResult, ret);
                }
                else if ("C1".Equals(assessment_type) || "C2".Equals(assessment_type) || "C3".Equals(assessment_type) || "C4".Equals(assessment_type))
                {
                    //C の評価点を求める
                    string jsonKey = AssessmentC.getJsonKey(assessment_type);
                    Dictionary<string, OpinionOutputTableValuesC> opinionResult = AssessmentC.createOpinionResult(assessment_type, jsonKey, pd.result);
                    AssessmentC.saveOpinionResult(opinionResult, ret);
                }
                else if ("D1".Equals(assessment_type))
                {
                    //D1 の評価点を求める
                    string jsonKey = AssessmentD1.getJsonKey(assessment_type);
                    OpinionOutputTableValuesD1 opinionResult = AssessmentD1.createOpinionResult(assessment_type, jsonKey, pd.result);
                    AssessmentD1.saveOpinionResult(jsonKey, opinionResult, ret);
                }
                else if ("D2".Equals(assessment_type))
                {
                    //D2 の評価点を求める
                    string jsonKey = AssessmentD2.getJsonKey(assessment_type);
                    OpinionOutputTableValuesD2 opinionResult = AssessmentD2.createOpinionResult(assessment_type, jsonKey, pd.result);
                    AssessmentD2.saveOpinionResult(jsonKey, opinionResult, ret);
                }
                else if ("E".Equals(assessment_type))
                {
                    //E の評価点を求める
                    string jsonKey = AssessmentE.getJsonKey(assessment_type);
                    OpinionOutputTableValuesE opinionResult = AssessmentE.createOpinionResult(assessment_type, jsonKey, pd.result);
                    AssessmentE.saveOpinionResult(jsonKey, opinionResult, ret);
                }
            }

            // Scores are read back from ret as strings. The checks below treat a null or empty
            // score as a subtest that was not taken.
            string key0 = OpinionUtil.getHyoukaTen(ret.assessmentA, "A1合格");
            string key1 = OpinionUtil.getHyoukaTen(ret.assessmentA, "A1比率");
            string key2 = OpinionUtil.getHyoukaTen(ret.assessmentA, "A2合格");
            string key3 = OpinionUtil.getHyoukaTen(ret.assessmentA, "A2比率");

            // Each B subtest is read in two variants, 割増なし and 割増あり. Only the 割増あり scores feed the
            // comparisons between B subtests, the training flags and the VAI exponent.
            string key9 = OpinionUtil.getHyoukaTen(ret.assessmentB, "B1割増なし");
            string key11 = OpinionUtil.getHyoukaTen(ret.assessmentB, "B2割増なし");
            string key13 = OpinionUtil.getHyoukaTen(ret.assessmentB, "B3割増なし");
            string key15 = OpinionUtil.getHyoukaTen(ret.assessmentB, "B4割増なし");
            string key9WA = OpinionUtil.getHyoukaTen(ret.assessmentB, "B1割増あり");
            string key11WA = OpinionUtil.getHyoukaTen(ret.assessmentB, "B2割増あり");
            string key13WA = OpinionUtil.getHyoukaTen(ret.assessmentB, "B3割増あり");
            string key15WA = OpinionUtil.getHyoukaTen(ret.assessmentB, "B4割増あり");

            string key17 = OpinionUtil.getHyoukaTen(ret.assessmentC, "C11分間合格");
            string key18 = OpinionUtil.getHyoukaTen(ret.assessmentC, "C21分間合格");
            string key19 = OpinionUtil.getHyoukaTen(ret.assessmentC, "C31分間合格");

            string key21 = OpinionUtil.getHyoukaTen(ret.assessmentC, "C4");

            // D1 and D2 each carry a single score, while E supplies two. key33 takes hyokatenWA,
            // and it is key33 that goes into the training flags and VAAI.
            string key31 = ret.assessmentD1.hyokaten;
            string key32 = ret.assessmentD2.hyokaten;

            string key33 = ret.assessmentE.hyokatenWA;
            string key34 = ret.assessmentE.hyokaten;

            // 成績差分画面評価点（割増あり、割増無し）
            ret.assessmentDiff.b_r1_1 = OpinionUtil.getConcatenateDiffHyouka(key9WA, key9);
            ret.assessmentDiff.b_r1_2 = OpinionUtil.setHyokaDiffPercentile(key9WA, key9, "B1");
            ret.assessmentDiff.b_r2_1 = OpinionUtil.getConcatenateDiffHyouka(key11WA, key11);
            ret.assessmentDiff.b_r2_2 = OpinionUtil.setHyokaDiffPercentile(key11WA, key11, "B2");
            ret.assessmentDiff.b_r3_1 = OpinionUtil.getConcatenateDiffHyouka(key13WA, key13);
            ret.assessmentDiff.b_r3_2 = OpinionUtil.setHyokaDiffPercentile(key13WA, key13, "B3");
            ret.assessmentDiff.b_r4_1 = OpinionUtil.getConcatenateDiffHyouka(key15WA, key15);
            ret.assessmentDiff.b_r4_2 = OpinionUtil.setHyokaDiffPercentile(key15WA, key15, "B4");

            // 成績差分画面評価点（B1-B2）~（B1-B4）

            ret.assessmentDiff.b_r5_1 = OpinionUtil.getConcatenateDiffHyouka(key9WA, key11WA);
            ret.assessmentDiff.b_r5_2 = OpinionUtil.setHyokaDiffPercentile(key9WA, key11WA, "B1-B2");
            ret.assessmentDiff.b_r6_1 = OpinionUtil.getConcatenateDiffHyouka(key9WA, key13WA);
            ret.assessmentDiff.b_r6_2 = OpinionUtil.setHyokaDiffPercentile(key9WA, key13WA, "B1-B3");
            ret.assessmentDiff.b_r7_1 = OpinionUtil.getConcatenateDiffHyouka(key9WA, key15WA);
            ret.assessmentDiff.b_r7_2 = OpinionUtil.setHyokaDiffPercentile(key9WA, key15WA, "B1-B4");

            // 成績差分画面評価点（C1-C2）（C1-C3）
            ret.assessmentDiff.c_r1_1 = OpinionUtil.getConcatenateDiffHyouka(key17, key18);
            ret.assessmentDiff.c_r1_2 = OpinionUtil.setHyokaDiffPercentile(key17, key18, "C1-C2");
            ret.assessmentDiff.c_r2_1 = OpinionUtil.getConcatenateDiffHyouka(key17, key19);
            ret.assessmentDiff.c_r2_2 = OpinionUtil.setHyokaDiffPercentile(key17, key19, "C1-C3");

            // 成績差分画面評価点（D1-D2）
            ret.assessmentDiff.d_r1_1 = OpinionUtil.getConcatenateDiffHyouka(key31, key32);
            ret.assessmentDiff.d_r1_2 = OpinionUtil.setHyokaDiffPercentile(key31, key32, "D1-D2");

            // 成績差分画面評価点（E）
            ret.assessmentDiff.e_r1_1 = OpinionUtil.getConcatenateDiffHyouka(key33, key34);
            ret.assessmentDiff.e_r1_2 = OpinionUtil.setHyokaDiffPercentile(key33, key34, "E");

            // おすすめトレーニング判定
            ret.recommendTraining = recommendTraining(key0, key1, key2, key3, key9WA, key11WA, key13WA, key15WA, key17, key18, key19, key21, key31, key32, key33);

            /* 
             * 指数
             */
            OpinionOutputExponentValues exponentECGI;
            OpinionOutputExponentValues exponentECAI;
            OpinionOutputExponentValues exponentVAAI;
            OpinionOutputExponentValues exponentVPSI;
            OpinionOutputExponentValues exponentVAI;

            // Each exponent starts empty and is filled only when every score it sums is present. A
            // missing subtest therefore leaves that exponent at its defaults rather than holding a
            // partial sum.
            exponentECGI = new OpinionOutputExponentValues();
            exponentECAI = new OpinionOutputExponentValues();
            exponentVAAI = new OpinionOutputExponentValues();
            exponentVPSI = new OpinionOutputExponentValues();
            exponentVAI = new OpinionOutputExponentValues();

            if (!string.IsNullOrEmpty(key0) && !string.IsNullOrEmpty(key2))
            {
                // For example, A1合格 8 and A2合格 9 give hyokaten "17". That value goes to
                // getExponent with the ECGI label, and its result goes to getExponentParcentile.
                // int.Parse throws if a score is not numeric.
                exponentECGI.hyokaten = (int.Parse(key0) + int.Parse(key2)).ToString();
                exponentECGI.exponent = OpinionUtil.getExponent(exponentECGI.hyokaten, "ECGI");
                exponentECGI.parcentile = OpinionUtil.getExponentParcentile(exponentECGI.exponent);
            }
            if (!string.IsNullOrEmpty(key1) && !string.IsNullOrEmpty(key3))
            {
                exponentECAI.hyokaten = (int.Parse(key1) + int.Parse(key3)).ToString();
                exponentECAI.exponent = OpinionUtil.getExponent(exponentECAI.hyokaten, "ECAI");
                exponentECAI.parcentile = OpinionUtil.getExponentParcentile(exponentECAI.exponent);
            }
            if (!string.IsNullOrEmpty(key9WA) && !string.IsNullOrEmpty(key11WA))
            {
                // VAI sums only B1 and B2 (割増あり). B3 and B4 do not enter any exponent.
                exponentVAI.hyokaten = (int.Parse(key9WA) + int.Parse(key11WA)).ToString();
                exponentVAI.exponent = OpinionUtil.getExponent(exponentVAI.hyokaten, "VAI");
                exponentVAI.parcentile = OpinionUtil.getExponentParcentile(exponentVAI.exponent);
            }
            if (!string.IsNullOrEmpty(key17) && !string.IsNullOrEmpty(key18) && !string.IsNullOrEmpty(key19))
            {
                exponentVPSI.hyokaten = (int.Parse(key17) + int.Parse(key18) + int.Parse(key19)).ToString();
                exponentVPSI.exponent = OpinionUtil.getExponent(exponentVPSI.hyokaten, "VPSI");
                exponentVPSI.parcentile = OpinionUtil.getExponentParcentile(exponentVPSI.exponent);
            }

            if (!string.IsNullOrEmpty(key21) && !string.IsNullOrEmpty(key31) && !string.IsNullOrEmpty(key32) && !string.IsNullOrEmpty(key33))
            {
                exponentVAAI.hyokaten = (int.Parse(key21) + int.Parse(key31) + int.Parse(key32) + int.Parse(key33)).ToString();
                exponentVAAI.exponent = OpinionUtil.getExponent(exponentVAAI.hyokaten, "VAAI");
                exponentVAAI.parcentile = OpinionUtil.getExponentParcentile(exponentVAAI.exponent);
            }

            // All five keys are always added, whether filled or still at their defaults.
            ret.exponent.Add("ECGI", exponentECGI);
            ret.exponent.Add("ECAI", exponentECAI);
            ret.exponent.Add("VAI", exponentVAI);
            ret.exponent.Add("VPSI", exponentVPSI);
            ret.exponent.Add("VAAI", exponentVAAI);

            /* 
             * 評価点換算
             */
            Dictionary<string, OpinionOutputConversionValues> conversion = ret.conversion;
            // Each A and C conversion is given the exponent label its score was summed into above:
            // 合格 with ECGI, 比率 with ECAI, C1 to C3 with VPSI, and C4 with VAAI. Of the B subtests,
            // only B1 and B2 get an entry.
            conversion.Add("A1合格", AssessmentA.getConversion(ret.assessmentA, "A1合格", "ECGI"));
            conversion.Add("A1比率", AssessmentA.getConversion(ret.assessmentA, "A1比率", "ECAI"));
            conversion.Add("A2合格", AssessmentA.getConversion(ret.assessmentA, "A2合格", "ECGI"));
            conversion.Add("A2比率", AssessmentA.getConversion(ret.assessmentA, "A2比率", "ECAI"));
            conversion.Add("B1", AssessmentB.getConversion(ret.assessmentB, "B1割増あり")); // B1割増ありから取得しないといけない
            conversion.Add("B2", AssessmentB.getConversion(ret.assessmentB, "B2割増あり")); // B2割増ありから取得しないといけない

            conversion.Add("C1", AssessmentC.getConversion(ret.assessmentC, "C11分間合格", "VPSI"));
            conversion.Add("C2", AssessmentC.getConversion(ret.assessmentC, "C21分間合格", "VPSI"));
            conversion.Add("C3", AssessmentC.getConversion(ret.assessmentC, "C31分間合格", "VPSI"));
            conversion.Add("C4", AssessmentC.getConversion(ret.assessmentC, "C4", "VAAI"));
            conversion.Add("D1", AssessmentD1.getConversion(ret.assessmentD1));
            conversion.Add("D2", AssessmentD2.getConversion(ret.assessmentD2));
            conversion.Add("E", AssessmentE.getConversion(ret.assessmentE));
            // The total is given the whole conversion dictionary, so it must stay the last entry
            // added.
            conversion.Add("評価点合計", OpinionOutputConversionValues.getConversion(conversion));

            return ret;
        }

        /// <summary>
        /// Always returns exactly two details, scored from diffProgressList[0] and [1]. With one
        /// entry, the second detail is scored from a newly constructed Progress. With zero entries
        /// or more than two, both are, and entries past the second are never read. Each call
        /// reloads opinionLib's tables when its start date is set, so each record is scored against
        /// tables for its own age.
        /// </summary>
        public List<OpinionResultDetail> getOpinionResultDetailList(string basePath, List<Progress> diffProgressList)
        {   
            Progress progress = new Progress();
            Progress diffProgress = new Progress();
            List<OpinionResultDetail> ret = new List<OpinionResultDetail>();
            
            if (1 == diffProgressList.Count) 
            {
                progress = diffProgressList[0];
            } 
            else if ( 2 == diffProgressList.Count)
            {
                progress = diffProgressList[0];
                diffProgress = diffProgressList[1];
            }

            ret.Add(getOpinionResultDetail(basePath, progress));
            ret.Add(getOpinionResultDetail(basePath, diffProgress));

            return ret;
        }


        /// <summary>
        /// Sets three pairs of training flags, one group at a time: iraira and pencil from the four
        /// A scores, masu and mikurabe from the four B scores, and katati and poipoi from C1 to C4,
        /// D1, D2 and E. Within a group, any score of 5 or less sets the pair at once, and two or
        /// more scores of 6 or 7 set it too. Scores of 8 and above, and null or empty strings,
        /// count for nothing. Flags are only ever set to true here.
        /// </summary>
        public RecommendTraining recommendTraining(
            string a1GoukakuHyouka, string a1HirituHyouka, string a2GoukakuHyouka, string a2HirituHyouka,
            string b1HyoukaWA, string b2HyoukaWA, string b3HyoukaWA, string b4HyoukaWA,
            string c1Hyouka, string c2Hyouka, string c3Hyouka, string c4Hyouka,
            string d1Hyouka, string d2Hyouka, string e1Hyouka)
        {

            RecommendTraining ret = new RecommendTraining();

            {
                // Example: A1合格 7, A1比率 9, A2合格 6 and an empty A2比率 give a count of 2, so iraira
                // and pencil are set. With A2合格 8 instead, the count is 1 and nothing is set.
                int count = 0;
                if (!string.IsNullOrEmpty(a1GoukakuHyouka))
                {
                    // int.Parse throws FormatException for a non-numeric score. Zero and negative
                    // values fall into the 5-or-less case.
                    int _value = int.Parse(a1GoukakuHyouka);
                    if (_value <= 5)
                    {
                        ret.iraira = true; ret.pencil = true;
                    } 
                    else if (6 == _value || 7 == _value)
                    {
                        count++;
                    }
                }
                if (!string.IsNullOrEmpty(a1HirituHyouka))
                {
                    int _value = int.Parse(a1HirituHyouka);
                    if (_value <= 5)
                    {
                        ret.iraira = true; ret.pencil = true;
                    }
                    else if (6 == _value || 7 == _value)
                    {
                        count++;
                    }
                }
                if (!string.IsNullOrEmpty(a2GoukakuHyouka))
                {
                    int _value = int.Parse(a2GoukakuHyouka);
                    if (_value <= 5)
                    {
                        ret.iraira = true; ret.pencil = true;
                    }
                    else if (6 == _value || 7 == _value)
                    {
                        count++;
                    }
                }
                if (!string.IsNullOrEmpty(a2HirituHyouka))
                {
                    int _value = int.Parse(a2HirituHyouka);
                    if (_value <= 5)
                    {
                        ret.iraira = true; ret.pencil = true;
                    }
                    else if (6 == _value || 7 == _value)
                    {
                        count++;
                    }
                }
                if (2 <= count)
                {
                    ret.iraira = true; ret.pencil = true;
                }
            }

            {
                // The B scores arrive as passed by getOpinionResultDetail, which are the 割増あり
                // variants.
                int count = 0;
                if (!string.IsNullOrEmpty(b1HyoukaWA))
                {
                    int _value = int.Parse(b1HyoukaWA);
                    if (_value <= 5)
                    {
                        ret.masu = true; ret.mikurabe = true;
                    }
                    else if (6 == _value || 7 == _value)
                    {
                        count++;
                    }
                }
                if (!string.IsNullOrEmpty(b2HyoukaWA))
                {
                    int _value = int.Parse(b2HyoukaWA);
                    if (_value <= 5)
                    {
                        ret.masu = true; ret.mikurabe = true;
                    }
                    else if (6 == _value || 7 == _value)
                    {
                        count++;
                    }
                }
                if (!string.IsNullOrEmpty(b3HyoukaWA))
                {
                    int _value = int.Parse(b3HyoukaWA);
                    if (_value <= 5)
                    {
                        ret.masu = true; ret.mikurabe = true;
                    }
                    else if (6 == _value || 7 == _value)
                    {
                        count++;
                    }
                }
                if (!string.IsNullOrEmpty(b4HyoukaWA))
                {
                    int _value = int.Parse(b4HyoukaWA);
                    if (_value <= 5)
                    {
                        ret.masu = true; ret.mikurabe = true;
                    }
                    else if (6 == _value || 7 == _value)
                    {
                        count++;
                    }
                }
                if (2 <= count)
                {
                    ret.masu = true; ret.mikurabe = true;
                }
            }

            {
                // This group weighs seven scores together. A single 6 or 7 in D2 plus another in E
                // is therefore enough to set katati and poipoi, even when every C score is high.
                int count = 0;
                if (!string.IsNullOrEmpty(c1Hyouka))
                {
                    int _value = int.Parse(c1Hyouka);
                    if (_value <= 5)
                    {
                        ret.katati = true; ret.poipoi = true;
                    }
                    else if (6 == _value || 7 == _value)
                    {
                        count++;
                    }
                }
                if (!string.IsNullOrEmpty(c2Hyouka))
                {
                    int _value = int.Parse(c2Hyouka);
                    if (_value <= 5)
                    {
                        ret.katati = true; ret.poipoi = true;
                    }
                    else if (6 == _value || 7 == _value)
                    {
                        count++;
                    }
                }
                if (!string.IsNullOrEmpty(c3Hyouka))
                {
                    int _value = int.Parse(c3Hyouka);
                    if (_value <= 5)
                    {
                        ret.katati = true; ret.poipoi = true;
                    }
                    else if (6 == _value || 7 == _value)
                    {
                        count++;
                    }
                }
                if (!string.IsNullOrEmpty(c4Hyouka))
                {
                    int _value = int.Parse(c4Hyouka);
                    if (_value <= 5)
                    {
                        ret.katati = true; ret.poipoi = true;
                    }
                    else if (6 == _value || 7 == _value)
                    {
                        count++;
                    }
                }
                if (!string.IsNullOrEmpty(d1Hyouka))
                {
                    int _value = int.Parse(d1Hyouka);
                    if (_value <= 5)
                    {
                        ret.katati = true; ret.poipoi = true;
                    }
                    else if (6 == _value || 7 == _value)
                    {
                        count++;
                    }
                }
                if (!string.IsNullOrEmpty(d2Hyouka))
                {
                    int _value = int.Parse(d2Hyouka);
                    if (_value <= 5)
                    {
                        ret.katati = true; ret.poipoi = true;
                    }
                    else if (6 == _value || 7 == _value)
                    {
                        count++;
                    }
                }
                if (!string.IsNullOrEmpty(e1Hyouka))
                {
                    int _value = int.Parse(e1Hyouka);
                    if (_value <= 5)
                    {
                        ret.katati = true; ret.poipoi = true;
                    }
                    else if (6 == _value || 7 == _value)
                    {
                        count++;
                    }
                }
                if (2 <= count)
                {
                    ret.katati = true; ret.poipoi = true;
                }
            }

            return ret;
        }
    }
}
