/*
 * Gathers the fixed folder and file names used for building findings text in an abstract class of
 * public const strings, read through the type name. They cover a relative folder ending in a
 * backslash, thirteen four-digit age-keyed names with no extension, seven .json data file names
 * and a template PDF name. None of the file values carries a folder part.
 */
namespace WAVESCommonLib.src.common.constants
{
    /// <summary>
    /// 所見に関する定数クラス
    /// </summary>
    public abstract class OpinionConstants
    {
        /** 所見を作るための情報が入ったjsonデータが保管されている場所 */
        public const string ASSESSMENT_RESULT_JSON_PATH = @"opinion\";  // 所見の作成に使用するデータの場所

        /// <summary>月齢ごとの所見文言が入っているデータファイルの名称</summary>
        public const string OPINION_DOCUMENT_AGE0611 = @"0611";
        /// <summary>
        /// The summary above OPINION_DOCUMENT_AGE0611 documents only that field, so this and the
        /// eleven age constants after it have no doc comment of their own. Each value equals the
        /// digits in its name and has no extension, unlike the .json names below.
        /// </summary>
        public const string OPINION_DOCUMENT_AGE0700 = @"0700";
        public const string OPINION_DOCUMENT_AGE0706 = @"0706";
        public const string OPINION_DOCUMENT_AGE0800 = @"0800";
        public const string OPINION_DOCUMENT_AGE0806 = @"0806";
        public const string OPINION_DOCUMENT_AGE0900 = @"0900";
        public const string OPINION_DOCUMENT_AGE0906 = @"0906";
        public const string OPINION_DOCUMENT_AGE1000 = @"1000";
        public const string OPINION_DOCUMENT_AGE1006 = @"1006";
        public const string OPINION_DOCUMENT_AGE1100 = @"1100";
        public const string OPINION_DOCUMENT_AGE1106 = @"1106";
        public const string OPINION_DOCUMENT_AGE1200 = @"1200";
        public const string OPINION_DOCUMENT_AGE1206 = @"1206";

        /// <summary>総点の時間の所見文言が入っているデータファイル</summary>
        public const string OPINION_DOCUMENT_SOTEN_FILE = "opinionDocumentSoten.json";

        /// <summary>評価の所見文言が入っているデータファイル</summary>
        public const string OPINION_DOCUMENT_HYOUKA_FILE = "opinionDocumentHyouka.json";

        /// <summary>出現率の所見に使用する出現率が保存されているファイル</summary>
        public const string OPINION_DOCUMENT_APPEARANCE_RATE_FILE = "appearanceRate.json";
        
        /// <summary>出現率の所見に使用する出現率が保存されているファイル</summary>
        public const string OPINION_DOCUMENT_REACTION_APPEARANCE_RATE_FILE = "reactionAppearanceRate.json";

        /// <summary>A-1とA-2の差の所見に使用する差の基準が保存されているファイル</summary>
        public const string OPINION_DOCUMENT_DIFF_APPEARANCE_RATE_FILE = "diffAppearanceRate.json";

        /// <summary>能力評価の所見文言が入っているデータファイル</summary>
        public const string OPINION_DOCUMENT_ABILITYHYOUKA_FILE = "abilityHyouka.json";

        /// <summary>指数、パーセンタイルに使用するデータファイル</summary>
        public const string OPINION_DOCUMENT_EXPONENT_FILE = "exponentParcentile.json";

        /// <summary>TEMPLATE PDF FILE NAME</summary>
        public const string TEMPLATE_PDF_FILE = "template.pdf";

    }
}
