/*
 * Gathers the program's shared fixed values in an abstract class that holds only const and static
 * readonly members, read through the type name. Const strings, such as the license API addresses,
 * folder and file names and screen content IDs, are compile-time values copied into each
 * referencing assembly, so changing one means rebuilding those assemblies. Four static readonly
 * collections are built once at type initialization: read-only ordered lists of assessment codes
 * and of screen content IDs, a map from code to types in the db dto namespace, and a map from
 * content ID to code. Consts declared further down can feed these collections because consts do
 * not depend on textual order.
 */
using System;
using System.Collections.Generic;
using WAVESCommonLib.src.dto.db;

namespace WAVESCommonLib.src.common.constants
{
    /// <summary>
    /// 定数クラス
    /// </summary>
    public abstract class Constants
    {

        /// <summary>
        /// 学校情報有無（true:有り）
        /// </summary>
        public const bool IS_SCHOOL = false;
        /// <summary>アセスメントモード</summary>
        public const int IS_ASSESSMENT = 1;
        /// <summary>問題練習モード</summary>
        public const int IS_TRAINING = 1;

        /// <summary>  API  -LICENSE</summary>
        public const String API_LICENSE_DOMAIN = "https://license.example/";
        /// <summary>
        /// Joins API_LICENSE_DOMAIN with a relative path. Both operands are const, so the compiler
        /// folds them into one string, and this line and the five endpoints after it all change
        /// together when the base changes. The base ends with a slash, and each path starts without
        /// one and ends with one, so every seam has exactly one slash. A path that began with a
        /// slash would leave a doubled slash in the result.
        /// </summary>
        public const String API_LICENSE_FIRST_TIME = API_LICENSE_DOMAIN + "api/license/firstTime/";
        /// <summary>
        /// Uses the same base-plus-path layout. The segment userRegist is used exactly as written,
        /// so renaming it here changes the request address for every assembly that embeds this
        /// value.
        /// </summary>
        public const String API_LICENSE_USER_REGIST = API_LICENSE_DOMAIN + "api/license/userRegist/";
        /// <summary>
        /// Keeps the shared 'api/license/' prefix. Only the final segment, userLogin, differs from
        /// the lines around it.
        /// </summary>
        public const String API_LICENSE_USER_LOGIN = API_LICENSE_DOMAIN + "api/license/userLogin/";
        /// <summary>
        /// The final segment is updateLicense, while the field name ends only in UPDATE. To match a
        /// request address to its field, search by the string value, not by the name.
        /// </summary>
        public const String API_LICENSE_UPDATE = API_LICENSE_DOMAIN + "api/license/updateLicense/";
        /// <summary>
        /// Ends in updateCloud after the shared prefix. As a const it has no run-time setting, so
        /// using a different address for this endpoint requires a rebuild.
        /// </summary>
        public const String API_LICENSE_UPDATE_CLOUD = API_LICENSE_DOMAIN + "api/license/updateCloud/";
        /// <summary>
        /// Ends in checkToDate. The folded value is API_LICENSE_DOMAIN's text followed directly by
        /// 'api/license/checkToDate/'; the concatenation adds no separator of its own.
        /// </summary>
        public const String API_LICENSE_CHECK_TO_DATE = API_LICENSE_DOMAIN + "api/license/checkToDate/";

        /// <summary>空文字</summary>
        public const string STR_EMPTY = "";
        /// <summary>アプリケーション格納データフォルダ名</summary>
        public const string APP_DATA_DIR = "data/";
        /// <summary>アプリケーション格納ファイル拡張子</summary>
        public const string APP_DATA_FILE_EXTENSION = ".wvdf";
        /// <summary>アプリケーション格納データフォルダ名</summary>
        public const string APP_TRANSACT_DATA_DIR = "transaction/";
        /// <summary>アプリケーション共通データフォルダ名</summary>
        public const string APP_COMMON_DIR = "common/";
        /// <summary>アプリケーション制御ファイル名</summary>
        public const string APP_CONTROL_FILE_NAME = APP_COMMON_DIR + "control";
        /// <summary>子どもフォルダ名(プレフィックス)</summary>
        public const string APP_CHILD_DIR_PREFIX = "child";
        /// <summary>テスト結果ファイル名</summary>
        public const string APP_TEST_RESULT_FILE_NAME = "result";

        /// <summary>CSVファイル拡張子</summary>
        public const string APP_CSV_FILE_EXTENSION = ".csv";

        /// <summary>テストセット 空名称</summary>
        public const string TEST_SET_EMPTY_NAME = "未登録";

        /// <summary>アプリケーション子どもフォルダゼロサプレス桁数</summary>
        public const int APP_CHILD_DIR_PAD_LENGTH = 7;

        /// <summary>アプリケーション画面横幅</summary>
        public const double WINDOW_WIDTH_REFERENCE_VALUE = 1920;
        /// <summary>アプリケーション画面縦幅</summary>
        public const double WINDOW_HEIGHT_REFERENCE_VALUE = 1280;
        /// <summary>テストセットリストボタン数</summary>
        public const int TEST_SET_LIST_COUNT = 6;

        /// <summary>端末セーブデータフォルダ名</summary>
        public const string SAVE_DATA_DIR = @"WAVES\";
        /// <summary>校内LANセーブデータフォルダ名</summary>
        public const string SCHOOL_SAVE_DATA_DIR = @"WAVES_data\";
        /// <summary>設定ファイル名</summary>
        public const string SETTING_FILE_NAME = "waves.setting";
        /// <summary>データベースファイル名</summary>
        public const string DB_FILE_NAME = "waves.db";
        /// <summary>データベースパスワード</summary>
        public const string DB_PASSWORD = @"wavesPass";

        #region アセスメント種別
        /// <summary>アセスメント種別大分類 - A1</summary>
        public const string ASSESSMENT_A1 = "A1";
        /// <summary>アセスメント種別大分類 - A2</summary>
        public const string ASSESSMENT_A2 = "A2";
        /// <summary>アセスメント種別大分類 - B</summary>
        public const string ASSESSMENT_B = "B";
        /// <summary>アセスメント種別大分類 - C1</summary>
        public const string ASSESSMENT_C1 = "C1";
        /// <summary>アセスメント種別大分類 - C2</summary>
        public const string ASSESSMENT_C2 = "C2";
        /// <summary>アセスメント種別大分類 - C3</summary>
        public const string ASSESSMENT_C3 = "C3";
        /// <summary>アセスメント種別大分類 - C4</summary>
        public const string ASSESSMENT_C4 = "C4";
        /// <summary>アセスメント種別大分類 - C5</summary>
        public const string ASSESSMENT_C5 = "C5";
        /// <summary>アセスメント種別大分類 - D1</summary>
        public const string ASSESSMENT_D1 = "D1";
        /// <summary>アセスメント種別大分類 - D2</summary>
        public const string ASSESSMENT_D2 = "D2";
        /// <summary>アセスメント種別大分類 - E</summary>
        public const string ASSESSMENT_E = "E";
        /// <summary>アセスメント種別大分類 - F1</summary>
        public const string ASSESSMENT_F1 = "F1";
        /// <summary>アセスメント種別大分類 - F2</summary>
        public const string ASSESSMENT_F2 = "F2";
        /// <summary>アセスメント種別大分類 - F3</summary>
        public const string ASSESSMENT_F3 = "F3";
        /// <summary>アセスメント種別大分類 - F4</summary>
        public const string ASSESSMENT_F4 = "F4";

        /// <summary>アセスメント種別リスト</summary>
        public static readonly IReadOnlyCollection<string> ASSESSMENT_TYPE_LIST =
            Array.AsReadOnly(new string[] { ASSESSMENT_A1, ASSESSMENT_A2, ASSESSMENT_B, ASSESSMENT_B3, ASSESSMENT_B4, ASSESSMENT_C1, ASSESSMENT_C2, ASSESSMENT_C3, ASSESSMENT_C4, ASSESSMENT_C5, ASSESSMENT_D1, ASSESSMENT_D2, ASSESSMENT_E, ASSESSMENT_F1, ASSESSMENT_F2, ASSESSMENT_F3, ASSESSMENT_F4 });

        /// <summary>アセスメント種別リスト</summary>
        public static readonly Dictionary<string, List<Type>> ASSESSMENT_TYPE_CLASS_LIST
            = new Dictionary<string, List<Type>>
            {
                { ASSESSMENT_A1, new List<Type> { typeof(AssessmentA) } },
                { ASSESSMENT_A2, new List<Type> { typeof(AssessmentA) } },
                { ASSESSMENT_B, new List<Type> { typeof(AssessmentB) } },
                { ASSESSMENT_B3, new List<Type> { typeof(AssessmentB) } },
                { ASSESSMENT_B4, new List<Type> { typeof(AssessmentB) } },
                { ASSESSMENT_C1, new List<Type> { typeof(AssessmentC) } },
                { ASSESSMENT_C2, new List<Type> { typeof(AssessmentC) } },
                { ASSESSMENT_C3, new List<Type> { typeof(AssessmentC) } },
                { ASSESSMENT_C4, new List<Type> { typeof(AssessmentC) } },
                { ASSESSMENT_C5, new List<Type> { typeof(AssessmentC) } },
                { ASSESSMENT_D1, new List<Type> { typeof(AssessmentD1) } },
                { ASSESSMENT_D2, new List<Type> { typeof(AssessmentD2), typeof(AssessmentD2History) } },
                { ASSESSMENT_E, new List<Type> { typeof(AssessmentE), typeof(AssessmentEAnswer) } },
                { ASSESSMENT_F1, new List<Type> { typeof(AssessmentF) } },
                { ASSESSMENT_F2, new List<Type> { typeof(AssessmentF) } },
                { ASSESSMENT_F3, new List<Type> { typeof(AssessmentF) } },
                { ASSESSMENT_F4, new List<Type> { typeof(AssessmentF) } }
            };

        /// <summary>アセスメント種別（A1, A2, B1, B2, B3, C1, C2, C3, C4, D1, D2, E, F1, F2, F3, F)</summary>
        public static readonly IReadOnlyCollection<string> TEST_CONTETNS_ID_LIST =
            Array.AsReadOnly(new string[] {
                SCREEN_CONTENTS_ID_WVP11101,
                SCREEN_CONTENTS_ID_WVP12501,
                SCREEN_CONTENTS_ID_WVP11201,
                SCREEN_CONTENTS_ID_WVP11206,
                SCREEN_CONTENTS_ID_WVP11210,
                SCREEN_CONTENTS_ID_WVP11401,
                SCREEN_CONTENTS_ID_WVP11501,
                SCREEN_CONTENTS_ID_WVP11601,
                SCREEN_CONTENTS_ID_WVP11701,
                SCREEN_CONTENTS_ID_WVP12701,
                SCREEN_CONTENTS_ID_WVP11801,
                SCREEN_CONTENTS_ID_WVP11901,
                SCREEN_CONTENTS_ID_WVP12001,
                SCREEN_CONTENTS_ID_WVP12101,
                SCREEN_CONTENTS_ID_WVP12201,
                SCREEN_CONTENTS_ID_WVP12301 });

        /// <summary>テスト番号 - テスト種別 対応表</summary>
        public static readonly Dictionary<string, string> ASSESSMENT_TYPE_DIC = new Dictionary<string, string>()
        {
            {SCREEN_CONTENTS_ID_WVP11101, ASSESSMENT_A1},
            {SCREEN_CONTENTS_ID_WVP11102, ASSESSMENT_A1},
            {SCREEN_CONTENTS_ID_WVP11103, ASSESSMENT_A1},
            {SCREEN_CONTENTS_ID_WVP11104, ASSESSMENT_A1},
            {SCREEN_CONTENTS_ID_WVP11105, ASSESSMENT_A1},

            {SCREEN_CONTENTS_ID_WVP12501, ASSESSMENT_A2},
            {SCREEN_CONTENTS_ID_WVP12502, ASSESSMENT_A2},
            {SCREEN_CONTENTS_ID_WVP12503, ASSESSMENT_A2},
            {SCREEN_CONTENTS_ID_WVP12504, ASSESSMENT_A2},
            {SCREEN_CONTENTS_ID_WVP12505, ASSESSMENT_A2},

            {SCREEN_CONTENTS_ID_WVP11201, ASSESSMENT_B},
            {SCREEN_CONTENTS_ID_WVP11202, ASSESSMENT_B1},
            {SCREEN_CONTENTS_ID_WVP11203, ASSESSMENT_B1},
            {SCREEN_CONTENTS_ID_WVP11204, ASSESSMENT_B1},
            {SCREEN_CONTENTS_ID_WVP11205, ASSESSMENT_B1},
            {SCREEN_CONTENTS_ID_WVP11208, ASSESSMENT_B2},
            {SCREEN_CONTENTS_ID_WVP11209, ASSESSMENT_B2},
            {SCREEN_CONTENTS_ID_WVP11206, ASSESSMENT_B3},
            {SCREEN_CONTENTS_ID_WVP11207, ASSESSMENT_B3},
            {SCREEN_CONTENTS_ID_WVP11210, ASSESSMENT_B4},
            {SCREEN_CONTENTS_ID_WVP11211, ASSESSMENT_B4},

            {SCREEN_CONTENTS_ID_WVP11401, ASSESSMENT_C1},
            {SCREEN_CONTENTS_ID_WVP11402, ASSESSMENT_C1},
            {SCREEN_CONTENTS_ID_WVP11403, ASSESSMENT_C1},
            {SCREEN_CONTENTS_ID_WVP11501, ASSESSMENT_C2},
            {SCREEN_CONTENTS_ID_WVP11502, ASSESSMENT_C2},
            {SCREEN_CONTENTS_ID_WVP11503, ASSESSMENT_C2},
            {SCREEN_CONTENTS_ID_WVP11601, ASSESSMENT_C3},
            {SCREEN_CONTENTS_ID_WVP11602, ASSESSMENT_C3},
            {SCREEN_CONTENTS_ID_WVP11603, ASSESSMENT_C3},
            {SCREEN_CONTENTS_ID_WVP11701, ASSESSMENT_C4},
            {SCREEN_CONTENTS_ID_WVP11702, ASSESSMENT_C4},
            {SCREEN_CONTENTS_ID_WVP11703, ASSESSMENT_C4},

            {SCREEN_CONTENTS_ID_WVP12701, ASSESSMENT_D1},
            {SCREEN_CONTENTS_ID_WVP12702, ASSESSMENT_D1},
            {SCREEN_CONTENTS_ID_WVP12703, ASSESSMENT_D1},
            {SCREEN_CONTENTS_ID_WVP11801, ASSESSMENT_D2},
            {SCREEN_CONTENTS_ID_WVP11802, ASSESSMENT_D2},
            {SCREEN_CONTENTS_ID_WVP11803, ASSESSMENT_D2},

            {SCREEN_CONTENTS_ID_WVP11901, ASSESSMENT_E},
            {SCREEN_CONTENTS_ID_WVP11902, ASSESSMENT_E},
            {SCREEN_CONTENTS_ID_WVP11903, ASSESSMENT_E},

            {SCREEN_CONTENTS_ID_WVP12001, ASSESSMENT_F1},
            {SCREEN_CONTENTS_ID_WVP12002, ASSESSMENT_F1},
            {SCREEN_CONTENTS_ID_WVP12003, ASSESSMENT_F1},
            {SCREEN_CONTENTS_ID_WVP12101, ASSESSMENT_F2},
            {SCREEN_CONTENTS_ID_WVP12102, ASSESSMENT_F2},
            {SCREEN_CONTENTS_ID_WVP12103, ASSESSMENT_F2},
            {SCREEN_CONTENTS_ID_WVP12201, ASSESSMENT_F3},
            {SCREEN_CONTENTS_ID_WVP12202, ASSESSMENT_F3},
            {SCREEN_CONTENTS_ID_WVP12203, ASSESSMENT_F3},
            {SCREEN_CONTENTS_ID_WVP12301, ASSESSMENT_F4},
            {SCREEN_CONTENTS_ID_WVP12302, ASSESSMENT_F4},
            {SCREEN_CONTENTS_ID_WVP12303, ASSESSMENT_F4}
        };

        /// <summary>テスト種別 - 練習</summary>
        public const int ASSESSMENT_TYPE_PRACTICE = 0;
        /// <summary>テスト種別 - 本番</summary>
        public const int ASSESSMENT_TYPE_HONBAN = 1;

        /// <summary>テスト種別</summary>
        public enum TestType
        {
            /// <summary>練習</summary>
            Practice = 0,
            /// <summary>本番</summary>
            Honban = 1
        }
        #endregion

        #region 種別
        /// <summary>B-1</summary>
        public const string ASSESSMENT_B1 = "B1";
        /// <summary>B-2</summary>
        public const string ASSESSMENT_B2 = "B2";
        /// <summary>B-3</summary>
        public const string ASSESSMENT_B3 = "B3";
        /// <summary>B-4</summary>
        public const string ASSESSMENT_B4 = "B4";
        #endregion

        #region 対話型評価テストIRT
        /// <summary>対話型評価テストIRT - 問題最大数</summary>
        public const int ASSESSMENT_IRT_MAX_COUNT = 60;
        /// <summary>対話型評価テストIRT - 問題最低数</summary>
        public const int ASSESSMENT_IRT_MIN_COUNT = 10;
        /// <summary>対話型評価テストIRT - CAT収束条件</summary>
        public const double ASSESSMENT_IRT_CAT_CONVERGENCE = 0.05;
        #endregion
        /// <summary>CSV保存フォルダ名</summary>
        public const string CSV_SAVE_DIR = "csv/";
        /// <summary>データベース保存フォルダ名</summary>
        public const string DB_DIR_NAME = @"waves\";
        /// <summary>ログインファイル名</summary>
        public const string LOGIN_FILE_NAME = "login";
        /// <summary>  KEYファイルの拡張子 </summary>
        public const string KEY_DATA_FILE_EXTENSION = ".conf";
        /// <summary> KEYファイルの格納フォルダ名 </summary>
        public const string KEY_DIR = @"KEY\";
        /// <summary> KEYファイル名 </summary>
        public const string KEY_FILE_NAME = "key" + KEY_DATA_FILE_EXTENSION;
        /// <summary> 登録日時フォーマット </summary>
        public const string REGIST_DATE_FORMAT = "yyyyMMddHHmmss";
        /// <summary> 表示日付文字列フォーマット（年月日区切り付き）</summary>
        public const string DATE_DISP_FORMAT_YYYYMMDD_SEP_JP = "yyyy年MM月dd日";
        /// <summary> 表示日付文字列フォーマット（年月日）</summary>
        public const string DATE_DISP_FORMAT_YYYYMMDD = "yyyyMMdd";
        #region 表示コンテンツID
        /// <summary>SCREEN_CONTENTS_ID(WVC00001UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVC00001 = "WVC00001UC";
        /// <summary>SCREEN_CONTENTS_ID(WVC00002UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP00002 = "WVC00002UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP00101UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP00101 = "WVP00101UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP00102UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP00102 = "WVP00102UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP00103UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP00103 = "WVP00103UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP00104UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP00104 = "WVP00104UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP00105UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP00105 = "WVP00105UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP00106UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP00106 = "WVP00106UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP00107UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP00107 = "WVP00107UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP00108UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP00108 = "WVP00108UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP00109UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP00109 = "WVP00109UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP00201UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP00201 = "WVP00201UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP00202UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP00202 = "WVP00202UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP10101UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP10101 = "WVP10101UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP10102UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP10102 = "WVP10102UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP10103UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP10103 = "WVP10103UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP10104UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP10104 = "WVP10104UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP10105UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP10105 = "WVP10105UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP10106UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP10106 = "WVP10106UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP10107UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP10107 = "WVP10107UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP10108UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP10108 = "WVP10108UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP10201UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP10201 = "WVP10201UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP20101UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP20101 = "WVP20101UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP20102UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP20102 = "WVP20102UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP20201UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP20201 = "WVP20201UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP20202UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP20202 = "WVP20202UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP20203UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP20203 = "WVP20203UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP11101UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP11101 = "WVP11101UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP11102UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP11102 = "WVP11102UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP11103UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP11103 = "WVP11103UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP11104UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP11104 = "WVP11104UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP11105UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP11105 = "WVP11105UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP12501UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP12501 = "WVP12501UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP12502UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP12502 = "WVP12502UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP12503UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP12503 = "WVP12503UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP12504UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP12504 = "WVP12504UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP12505UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP12505 = "WVP12505UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP11201UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP11201 = "WVP11201UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP11202UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP11202 = "WVP11202UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP11203UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP11203 = "WVP11203UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP11204UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP11204 = "WVP11204UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP11205UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP11205 = "WVP11205UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP11206UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP11206 = "WVP11206UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP11207UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP11207 = "WVP11207UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP11208UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP11208 = "WVP11208UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP11209UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP11209 = "WVP11209UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP11210UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP11210 = "WVP11210UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP11211UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP11211 = "WVP11211UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP11401UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP11401 = "WVP11401UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP11402UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP11402 = "WVP11402UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP11403UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP11403 = "WVP11403UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP11501UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP11501 = "WVP11501UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP11502UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP11502 = "WVP11502UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP11503UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP11503 = "WVP11503UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP11601UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP11601 = "WVP11601UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP11602UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP11602 = "WVP11602UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP11603UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP11603 = "WVP11603UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP11701UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP11701 = "WVP11701UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP11702UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP11702 = "WVP11702UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP11703UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP11703 = "WVP11703UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP12602UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP12602 = "WVP12602UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP12603UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP12603 = "WVP12603UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP12701UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP12701 = "WVP12701UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP12702UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP12702 = "WVP12702UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP12703UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP12703 = "WVP12703UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP11801UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP11801 = "WVP11801UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP11802UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP11802 = "WVP11802UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP11803UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP11803 = "WVP11803UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP11901UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP11901 = "WVP11901UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP11902UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP11902 = "WVP11902UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP11903UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP11903 = "WVP11903UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP11904UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP11904 = "WVP11904UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP12001UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP12001 = "WVP12001UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP12002UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP12002 = "WVP12002UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP12003UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP12003 = "WVP12003UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP12101UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP12101 = "WVP12101UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP12102UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP12102 = "WVP12102UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP12103UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP12103 = "WVP12103UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP12201UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP12201 = "WVP12201UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP12202UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP12202 = "WVP12202UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP12203UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP12203 = "WVP12203UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP12301UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP12301 = "WVP12301UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP12302UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP12302 = "WVP12302UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP12303UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP12303 = "WVP12303UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP12401UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP12401 = "WVP12401UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP30001UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP30001 = "WVP30001UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP30101UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP30101 = "WVP30101UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP30201UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP30201 = "WVP30201UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP30301UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP30301 = "WVP30301UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP30302UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP30302 = "WVP30302UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP30303UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP30303 = "WVP30303UC";
        /// <summary>SCREEN_CONTENTS_ID(WVP40001UC)</summary>
        public const string SCREEN_CONTENTS_ID_WVP40001 = "WVP40001UC";
        #endregion
    }
}
