/*
 * Fixed code values for sex, test status, assessment sub-types and progress, held as constants and
 * static fields of an abstract class that is never instantiated. Assessment types A, C and F each
 * number their sub-types from 1, so a value only has meaning together with its group.
 */
namespace WAVESCommonLib.src.common.constants
{
    public abstract class CodeConstants
    {
        #region 性別コード
        /// <summary>
        /// These must stay const: ProfileUtil uses them as switch case labels, which require
        /// constant expressions.
        /// </summary>
        public const int CODE_SEX_MALE = 1;
        public const int CODE_SEX_FEMALE = 2;

        public const string CODE_NAME_SEX_MALE = "男";
        public const string CODE_NAME_SEX_FEMALE = "女";
        #endregion

        #region テスト実施状況コード
        /// <summary>
        /// Status codes are two-digit strings, so compare them as text ("01"), not as numbers.
        /// </summary>
        public const string CODE_TEST_STATUS_UNEXECUTED = "01";
        public static string CODE_TEST_STATUS_UNDERWAY = "02";
        #endregion

        #region アセスメントタイプ_A(自己資源力評価)
        public static int CODE_ASSESSMENT_TYPE_A1 = 1;
        public static int CODE_ASSESSMENT_TYPE_A2 = 2;
        #endregion

        #region アセスメントタイプ_C(友人満足度評価)
        public static int CODE_ASSESSMENT_TYPE_C1 = 1;
        public static int CODE_ASSESSMENT_TYPE_C2 = 2;
        public static int CODE_ASSESSMENT_TYPE_C3 = 3;
        public static int CODE_ASSESSMENT_TYPE_C4 = 4;
        public static int CODE_ASSESSMENT_TYPE_C5 = 5;
        #endregion

        #region アセスメントタイプ_F(家族満足度評価)
        public static int CODE_ASSESSMENT_TYPE_F1 = 1;
        public static int CODE_ASSESSMENT_TYPE_F2 = 2;
        public static int CODE_ASSESSMENT_TYPE_F3 = 3;
        public static int CODE_ASSESSMENT_TYPE_F4 = 4;
        #endregion

        #region 進捗状況コード
        /// <summary>
        /// Completion is 9, not 3, so the values do not form an unbroken sequence.
        /// </summary>
        public const int PROGRESS_NONE = 0;     //登録済
        public const int PROGRESS_SELECTED = 1; //回答中
        public const int PROGRESS_MARK = 2;     //採点中
        public const int PROGRESS_COMPLETE = 9; //採点完了
        #endregion
    }
}
