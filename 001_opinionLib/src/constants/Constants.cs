/*
 * Gathers the library's shared fixed values. These are a map from assessment code to the DTO type
 * that carries its data, assessment and document-age codes with numeric twins, and document
 * category numbers paired with JSON file names. It also holds Japanese lookup keys, date formats,
 * paths and output file names. All members are static on an abstract class, so callers read them
 * as Constants.NAME.
 */
using opinion.Lib.dto;
using System;
using System.Collections.Generic;

namespace opinion.Lib.constants
{
    public abstract class Constants
    {

        /// <summary>
        /// Practice 0 and Honban 1 equal ASSESSMENT_TYPE_PRACTICE and ASSESSMENT_TYPE_HONBAN, so
        /// casting between the enum and those ints keeps its meaning only while both pairs change
        /// together.
        /// </summary>
        public enum TestType
        {
            Practice = 0,
            Honban = 1,
        }

        public const string STR_EMPTY = "";

        /// <summary>
        /// Gives the DTO type for an assessment code, e.g. "C3" yields typeof(AssessmentC) and "D2"
        /// yields typeof(AssessmentD2). B1, B2 and F1 to F4 have no entry, so the indexer throws
        /// KeyNotFoundException for them and TryGetValue returns false. The initializer may use the
        /// consts declared below because consts are compile-time values. A duplicate key would
        /// throw on first use of the class. Only the reference is readonly, so entries can still be
        /// added or removed at run time.
        /// </summary>
        public static readonly Dictionary<string, Type> ASSESSMENT_TYPE_CLASS_LIST = new Dictionary<string, Type>()
        {
            {ASSESSMENT_A1,typeof(AssessmentA)},
            {ASSESSMENT_A2, typeof(AssessmentA)},
            {ASSESSMENT_B, typeof(AssessmentB)},
            {ASSESSMENT_B3, typeof(AssessmentB)},
            {ASSESSMENT_B4, typeof(AssessmentB)},
            {ASSESSMENT_C1, typeof(AssessmentC)},
            {ASSESSMENT_C2, typeof(AssessmentC)},
            {ASSESSMENT_C3, typeof(AssessmentC)},
            {ASSESSMENT_C4, typeof(AssessmentC)},
            {ASSESSMENT_C5, typeof(AssessmentC)},
            {ASSESSMENT_D1, typeof(AssessmentD1)},
            {ASSESSMENT_D2, typeof(AssessmentD2)},
            {ASSESSMENT_E, typeof(AssessmentE)}
        };

        /// <summary>
        /// B stands alone beside B1 to B4; only B, B3 and B4 appear in the type map above.
        /// </summary>
        public const string ASSESSMENT_A1 = "A1";
        public const string ASSESSMENT_A2 = "A2";
        public const string ASSESSMENT_B = "B";
        public const string ASSESSMENT_B1 = "B1";
        public const string ASSESSMENT_B2 = "B2";
        public const string ASSESSMENT_B3 = "B3";
        public const string ASSESSMENT_B4 = "B4";
        public const string ASSESSMENT_C1 = "C1";
        public const string ASSESSMENT_C2 = "C2";
        public const string ASSESSMENT_C3 = "C3";
        public const string ASSESSMENT_C4 = "C4";
        public const string ASSESSMENT_C5 = "C5";
        public const string ASSESSMENT_D1 = "D1";
        public const string ASSESSMENT_D2 = "D2";
        public const string ASSESSMENT_E = "E";

        public const string ASSESSMENT_F1 = "F1";
        public const string ASSESSMENT_F2 = "F2";
        public const string ASSESSMENT_F3 = "F3";
        public const string ASSESSMENT_F4 = "F4";

        public const int ASSESSMENT_TYPE_PRACTICE = 0;
        public const int ASSESSMENT_TYPE_HONBAN = 1;

        /// <summary>
        /// Gives 14 characters with a 24-hour HH field, so strings in this format sort in time
        /// order as plain text.
        /// </summary>
        public const string ASSESSMENT_DATE_FORMAT = "yyyyMMddHHmmss";
        public const string DATE_DISP_FORMAT_YYYYMMDD_SEP_JP = "yyyy年MM月dd日";
        public const string DATE_DISP_FORMAT_YYYYMMDD = "yyyyMMdd";

        /// <summary>
        /// MIN 10 stays below MAX 60; keep that order if either changes.
        /// </summary>
        public const int ASSESSMENT_IRT_MAX_COUNT = 60;
        public const int ASSESSMENT_IRT_MIN_COUNT = 10;
        public const double ASSESSMENT_IRT_CAT_CONVERGENCE = 0.05; // 収束期間
        /// <summary>
        /// The first path is relative with an escaped backslash, and the Linux one is absolute.
        /// Both end in a separator, so a file name can be appended directly, e.g. the Linux path
        /// plus ASSESSMENT_RESULT_JSON_FILE ends in data/assessmentResult.json.
        /// </summary>
        public const string ASSESSMENT_RESULT_JSON_PATH = "opinion\\";
        public const string ASSESSMENT_RESULT_JSON_PATH_LINUX = "/var/www/waves/opinion/data/";
        public const string ASSESSMENT_RESULT_JSON_FILE = "assessmentResult.json";
        public const string OPINION_RESULT_JSON_FILE = "opinionResult.json";

        //文章データファイル
        public const string OPINION_DOCUMENT_AGE0611 = "0611";
        public const string OPINION_DOCUMENT_AGE0700 = "0700";
        public const string OPINION_DOCUMENT_AGE0706 = "0706";
        public const string OPINION_DOCUMENT_AGE0800 = "0800";
        public const string OPINION_DOCUMENT_AGE0806 = "0806";
        public const string OPINION_DOCUMENT_AGE0900 = "0900";
        public const string OPINION_DOCUMENT_AGE0906 = "0906";
        public const string OPINION_DOCUMENT_AGE1000 = "1000";
        public const string OPINION_DOCUMENT_AGE1006 = "1006";
        public const string OPINION_DOCUMENT_AGE1100 = "1100";
        public const string OPINION_DOCUMENT_AGE1106 = "1106";
        public const string OPINION_DOCUMENT_AGE1200 = "1200";
        public const string OPINION_DOCUMENT_AGE1206 = "1206";

        public const int OPINION_DOCUMENT_AGE0611_NUM = 611;
        public const int OPINION_DOCUMENT_AGE0700_NUM = 700;
        public const int OPINION_DOCUMENT_AGE0706_NUM = 706;
        public const int OPINION_DOCUMENT_AGE0800_NUM = 800;
        public const int OPINION_DOCUMENT_AGE0806_NUM = 806;
        public const int OPINION_DOCUMENT_AGE0900_NUM = 900;
        public const int OPINION_DOCUMENT_AGE0906_NUM = 906;
        public const int OPINION_DOCUMENT_AGE1000_NUM = 1000;
        public const int OPINION_DOCUMENT_AGE1006_NUM = 1006;
        public const int OPINION_DOCUMENT_AGE1100_NUM = 1100;
        public const int OPINION_DOCUMENT_AGE1106_NUM = 1106;
        public const int OPINION_DOCUMENT_AGE1200_NUM = 1200;
        public const int OPINION_DOCUMENT_AGE1206_NUM = 1206;

        //KBNマスタ
        public const int OPINION_DOCUMENT_KBN_SOTEN = 1;
        public const int OPINION_DOCUMENT_KBN_HYOUKA = 2;
        public const int OPINION_DOCUMENT_KBN_APPEARANCE_RATE = 3;
        public const int OPINION_DOCUMENT_KBN_REACTION_APPEARANCE_RATE = 4;
        public const int OPINION_DOCUMENT_KBN_DIFF_APPEARANCE_RATE = 5;
        public const int OPINION_DOCUMENT_KBN_ABILITY = 6;
        public const int OPINION_DOCUMENT_KBN_EXPONENT = 7;

        public const string HYOUKA_KEY = "評価点";
        public const string TEST_AGE_KEY = "テスト年齢";
        public const string PARCENTILE_KEY = "パーセンタイル";
        public const string EXPONENT_KEY = "指数";

        public const string OPINION_DOCUMENT_SOTEN_FILE = "opinionDocumentSoten.json";
        public const string OPINION_DOCUMENT_HYOUKA_FILE = "opinionDocumentHyouka.json";
        public const string OPINION_DOCUMENT_APPEARANCE_RATE_FILE = "appearanceRate.json";
        public const string OPINION_DOCUMENT_REACTION_APPEARANCE_RATE_FILE = "reactionAppearanceRate.json";
        public const string OPINION_DOCUMENT_DIFF_APPEARANCE_RATE_FILE = "diffAppearanceRate.json";
        public const string OPINION_DOCUMENT_ABILITYHYOUKA_FILE = "abilityHyouka.json";
        public const string OPINION_DOCUMENT_EXPONENT_FILE = "exponentParcentile.json";

        /// <summary>
        /// KEY_TASSEI and KEY_GOUKAKU hold the same text as SUB_KEY_C_TASSEI and SUB_KEY_C_GOUKAKU,
        /// so either name matches the same key.
        /// </summary>
        public const string KEY_TASSEI = "達成";
        public const string KEY_GOUKAKU = "合格";
        public const string KEY_WA = "割増あり";
        public const string KEY_WN = "割増なし";

        /// <summary>
        /// Each B key joins a code B1 to B4 with the KEY_WN or KEY_WA text, e.g. B3 plus 割増あり gives
        /// MAIN_KEY_B3_WA.
        /// </summary>
        public const string MAIN_KEY_A_HIRITU = "比率";
        public const string MAIN_KEY_B1_WN = "B1割増なし";
        public const string MAIN_KEY_B2_WN = "B2割増なし";
        public const string MAIN_KEY_B3_WN = "B3割増なし";
        public const string MAIN_KEY_B4_WN = "B4割増なし";
        public const string MAIN_KEY_B1_WA = "B1割増あり";
        public const string MAIN_KEY_B2_WA = "B2割増あり";
        public const string MAIN_KEY_B3_WA = "B3割増あり";
        public const string MAIN_KEY_B4_WA = "B4割増あり";
        public const string MAIN_KEY_C_1MIN = "1分間";
        public const string MAIN_KEY_C_20Q = "20問";
        public const string SUB_KEY_C_TASSEI = "達成";
        public const string SUB_KEY_C_GOUKAKU = "合格";

        public const string MAIN_KEY_D2_Q1 = "問題別データ1";
        public const string MAIN_KEY_D2_Q2 = "問題別データ2";
        public const string MAIN_KEY_D2_Q3 = "問題別データ3";
        public const string MAIN_KEY_D2_Q4 = "問題別データ4";
        public const string MAIN_KEY_D2 = "合計";
        /// <summary>
        /// Each list holds five ascending numbers between 2 and 20. readonly fixes only the
        /// reference, so Add or Remove changes a list for every caller.
        /// </summary>
        public static readonly List<int> D2_CORRECT1 = new List<int>() { 2, 6, 8, 10, 15 };
        public static readonly List<int> D2_CORRECT2 = new List<int>() { 3, 9, 15, 16, 19 };
        public static readonly List<int> D2_CORRECT3 = new List<int>() { 6, 8, 13, 16, 20 };
        public static readonly List<int> D2_CORRECT4 = new List<int>() { 6, 12, 14, 15, 20 };

        public const string MAIN_KEY_E_RESULT = "問題別データ";
        public const string ECGI_KEY = "ECGI";
        public const string ECAI_KEY = "ECAI";
        public const string VAI_KEY = "VAI";
        public const string VPSI_KEY = "VPSI";
        public const string VAAI_KEY = "VAAI";

        public const string CONVERSION_TOTAL_KEY = "評価点合計";

        /// <summary>
        /// These are bare file names with no directory part.
        /// </summary>
        public const string TEMPLATE_PDF_FILE = "template.pdf";
        public const string SAVE_PDF_FILE = "result.pdf";
        public const string SAVE_PDF_LOCAL_FILE_PREFIX = "WAVES_opinion";
        public const string SAVE_PDF_PNG_FILE = "result.png";
        public const string RECOMMEND_FILE = "reccommend.png";



    }
}
