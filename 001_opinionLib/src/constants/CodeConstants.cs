/*
 * Fixed code values for sex, test status, task progress and assessment subtypes, kept as static
 * members of an abstract class that is read directly and never instantiated.
 */
namespace opinion.Lib.constants
{
    public abstract class CodeConstants
    {

        //性別
        public const int CODE_SEX_MALE = 1;
        public const int CODE_SEX_FEMALE = 2;
        public const string CODE_NAME_SEX_MALE = "男";
        public const string CODE_NAME_SEX_FEMALE = "女";

        //テスト状態
        public const string CODE_TEST_STATUS_UNEXECUTED = "01";

        /// <summary>
        /// Unlike its neighbour, this is a static field, not a const, so it is read at run time and
        /// cannot appear in a switch case label.
        /// </summary>
        public static string CODE_TEST_STATUS_UNDERWAY = "02";

        //課題
        public const int PROGRESS_NONE = 0;
        /// <summary>
        /// Progress values jump from 2 straight to 9 for complete.
        /// </summary>
        public const int PROGRESS_SELECTED = 1;
        public const int PROGRESS_MARK = 2;
        public const int PROGRESS_COMPLETE = 9;

        #region 分類
        /// <summary>
        /// The A, C and F numbers overlap, e.g. A1, C1 and F1 all equal 1, so the number only has
        /// meaning together with its group.
        /// </summary>
        public static int CODE_ASSESSMENT_TYPE_A1 = 1;
        public static int CODE_ASSESSMENT_TYPE_A2 = 2;

        public static int CODE_ASSESSMENT_TYPE_C1 = 1;
        public static int CODE_ASSESSMENT_TYPE_C2 = 2;
        public static int CODE_ASSESSMENT_TYPE_C3 = 3;
        public static int CODE_ASSESSMENT_TYPE_C4 = 4;
        public static int CODE_ASSESSMENT_TYPE_C5 = 5;

        public static int CODE_ASSESSMENT_TYPE_F1 = 1;
        public static int CODE_ASSESSMENT_TYPE_F2 = 2;
        public static int CODE_ASSESSMENT_TYPE_F3 = 3;
        public static int CODE_ASSESSMENT_TYPE_F4 = 4;
        #endregion

    }
}
