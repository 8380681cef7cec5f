/*
 * Holds fixed values shared by the training features: level limits, training-type numbers and
 * their image-ID prefixes, date formats, result codes, direction and flag values, and string keys
 * for JSON data. Four lookups are built from these constants. TRAINNING_JSON_KEY_LIST maps a
 * training key to the JSON keys it uses, and TRAINNING_CLASS_TYPE_LIST maps each of those JSON
 * keys to a DTO type. TRAINNING_NO_DIC maps a training-type number to a sub-number and DTO type,
 * and TRAINNING_NO_NAME_DIC gives that number's display name. TRAINNING_NO_DIC reads
 * TRAINNING_CLASS_TYPE_LIST while it is being initialized, so it must stay declared after it. Two
 * result scales exist: PERFECT/BAD use 1/0, while RESULT_PERFECT/RESULT_CLEAR/RESULT_BAD use
 * 1/2/3, so the two scales do not mix.
 */
using System;
using System.Collections.Generic;
using WAVESCommonLib.src.dto.db;

namespace WAVESCommonLib.src.common.constants
{
    /// <summary>
    /// トレーニング定数クラス
    /// </summary>
    public abstract class TraningConstants
    {
        /// <summary>
        /// 最大レベル
        /// </summary>
        public const int MAX_LEVEL = 50;

        /// <summary>
        /// 最大レベル線つなぎレベル1回答ライン数
        /// </summary>
        public const int MAX_LEVEL_LINE_CONNECT1 = 10;

        /// <summary>
        /// 最大レベル線つなぎレベル2回答ライン数
        /// </summary>
        public const int MAX_LEVEL_LINE_CONNECT2 = 20;

        /// <summary>
        /// 最大レベル線つなぎレベル3回答ライン数
        /// </summary>
        public const int MAX_LEVEL_LINE_CONNECT3 = 30;

        /// <summary>
        /// 問題種類：みくらべ
        /// </summary>
        public const int TRANING_MIKURABE_NO = 1;

        /// <summary>
        /// 全画像のIDプレフィックス：みくらべ
        /// </summary>
        public const string TRANING_MIKURABE = "Mikurabe_";

        /// <summary>
        /// 問題種類：ぽいぽい
        /// </summary>
        public const int TRANING_POIPOI_NO = 2;

        /// <summary>
        /// 全画像のIDプレフィックス：ぽいぽい
        /// </summary>
        public const string TRANING_POIPOI = "Katati_";

        /// <summary>
        /// 問題種類：線つなぎ1
        /// </summary>
        public const int TRANING_LINECONNECT_NO = 3;

        /// <summary>
        /// 全画像のIDプレフィックス：線つなぎ1
        /// </summary>
        public const string TRANING_LINECONNECT = "LineConnect_";

        /// <summary>
        /// 問題種類：マスコピー
        /// </summary>
        public const int TRANING_MASUCOPY_NO = 4;

        /// <summary>
        /// 全画像のIDプレフィックス：マスコピー
        /// </summary>
        public const string TRANING_MASUCOPY = "MasuCopy_";

        /// <summary>
        /// 問題種類：いらいらめいろ
        /// </summary>
        public const int TRANING_IRAIRAMEIRO_NO = 5;

        /// <summary>
        /// 全画像のIDプレフィックス：いらいらめいろ
        /// </summary>
        public const string TRANING_IRAIRAMEIRO = "IrairaMeiro_";

        /// <summary>
        /// 問題種類：えんぴつめいじん
        /// </summary>
        public const int TRANING_ENPITUMEIJIN_NO = 6;

        /// <summary>
        /// 全画像のIDプレフィックス：えんぴつめいじん
        /// </summary>
        public const string TRANING_ENPITUMEIJIN = "EnpituMeijin_";

        /// <summary>
        /// 問題種類：線つなぎ1
        /// </summary>
        public const int TRANING_LINECONNECT_G1_NO = 7;

        /// <summary>
        /// 全画像のIDプレフィックス：線つなぎ1
        /// </summary>
        public const string TRANING_LINECONNECT_G1 = "LineConnectG1_";

        /// <summary>
        /// 問題種類：線つなぎ2
        /// </summary>
        public const int TRANING_LINECONNECT_G2_NO = 8;

        /// <summary>
        /// 全画像のIDプレフィックス：線つなぎ2
        /// </summary>
        public const string TRANING_LINECONNECT_G2 = "LineConnectG2_";

        /// <summary>
        /// 問題種類：線つなぎ3
        /// </summary>
        public const int TRANING_LINECONNECT_G3_NO = 9;

        /// <summary>
        /// 全画像のIDプレフィックス：線つなぎ3
        /// </summary>
        public const string TRANING_LINECONNECT_G3 = "LineConnectG3_";

        /// <summary>
        /// 問題種類：線つなぎ1
        /// </summary>
        public const int TRANING_LINECONNECT_T1_NO = 10;

        /// <summary>
        /// 全画像のIDプレフィックス：線つなぎ1
        /// </summary>
        public const string TRANING_LINECONNECT_T1 = "LineConnectT1_";

        /// <summary>
        /// 問題種類：線つなぎ2
        /// </summary>
        public const int TRANING_LINECONNECT_T2_NO = 11;

        /// <summary>
        /// 全画像のIDプレフィックス：線つなぎ2
        /// </summary>
        public const string TRANING_LINECONNECT_T2 = "LineConnectT2_";

        /// <summary>
        /// 問題種類：線つなぎ3
        /// </summary>
        public const int TRANING_LINECONNECT_T3_NO = 12;

        /// <summary>
        /// 全画像のIDプレフィックス：線つなぎ3
        /// </summary>
        public const string TRANING_LINECONNECT_T3 = "LineConnectT3_";

        /// <summary>
        /// 問題種類：線つなぎ4
        /// </summary>
        public const int TRANING_LINECONNECT_T4_NO = 13;

        /// <summary>
        /// 全画像のIDプレフィックス：線つなぎ4
        /// </summary>
        public const string TRANING_LINECONNECT_T4 = "LineConnectT4_";

        /// <summary>
        /// 問題種類：線つなぎ5
        /// </summary>
        public const int TRANING_LINECONNECT_T5_NO = 14;

        /// <summary>
        /// 全画像のIDプレフィックス：線つなぎ5
        /// </summary>
        public const string TRANING_LINECONNECT_T5 = "LineConnectT5_";

        /// <summary>
        /// 問題種類：えんぴつめいじんせつめい②ぬりえ
        /// </summary>
        public const int TRANING_ENPITUMEIJIN_NURI_NO = 15;

        /// <summary>
        /// 問題種類：えんぴつめいじんせつめい③かこみ
        /// </summary>
        public const int TRANING_ENPITUMEIJIN_KAKOMI_NO = 16;

        /// <summary>
        /// 問題種類：えんぴつめいじんせつめい④おうふく
        /// </summary>
        public const int TRANING_ENPITUMEIJIN_OUHUKU_NO = 17;

        /// <summary>
        /// 問題種類：DateFormat
        /// </summary>
        public const string TRANING_DATEFORMAT = "yyyyMMddHHmmss";


        /// <summary>
        /// This format gives eight digits, year then month then day, with no time part.
        /// TRANING_DATEFORMAT above adds HHmmss, for fourteen digits in all.
        /// </summary>
        public const string TRANING_TIME_DATEFORMAT = "yyyyMMdd";
        /// <summary>
        /// Gives the same date written with the 年, 月 and 日 characters; month and day are
        /// zero-padded to two digits.
        /// </summary>
        public const string TRANING_TIME_JP_DATEFORMAT = "yyyy年MM月dd日";

        /// <summary>
        /// 問題種類：TimerOrientation
        /// </summary>
        public const Int32 TIMER_ORIENTATION = 2000;

        /// <summary>
        /// 問題結果：Perfect
        /// </summary>
        public const Int32 PERFECT = 1;

        /// <summary>
        /// 問題結果：Bad
        /// </summary>
        public const Int32 BAD = 0;

        /// <summary>
        /// 問題結果：Perfect
        /// </summary>
        public const Int32 RESULT_PERFECT = 1;

        /// <summary>
        /// 問題結果：Clear
        /// </summary>
        public const Int32 RESULT_CLEAR = 2;

        /// <summary>
        /// 問題結果：Bad
        /// </summary>
        public const Int32 RESULT_BAD = 3;

        /// <summary>
        /// 方向の種類
        /// </summary>
        public const Int32 TATE = 1;
        /// <summary>
        /// Horizontal direction, the next value after TATE, which is 1.
        /// </summary>
        public const Int32 YOKO = 2;
        /// <summary>
        /// Diagonal direction; the three direction values 1 to 3 are distinct, so a direction is
        /// compared by number.
        /// </summary>
        public const Int32 NANAME = 3;

        /// <summary>
        /// 履歴テーブルの削除フラグの値
        /// </summary>
        public const Int32 IS_NEW_CHECK = 0;
        /// <summary>
        /// Pairs with IS_NEW_CHECK under the summary above. Only 0 and 1 are defined for this flag.
        /// </summary>
        public const Int32 IS_NEW_UNCHECK = 1;

        /// <summary>
        /// 訓練の種類
        /// </summary>
        public const string TRAINNING_KEY_MIKURABE = "mikurabe";
        /// <summary>
        /// Unlike mikurabe, which is its own single JSON key and also maps straight to Mikurabe,
        /// this key is only a group key. In TRAINNING_JSON_KEY_LIST it expands to poipoi_result and
        /// poipoi_answer. It has no entry of its own in TRAINNING_CLASS_TYPE_LIST, so an indexer
        /// lookup of it there throws KeyNotFoundException.
        /// </summary>
        public const string TRAINNING_KEY_POIPOI = "poipoi";
        /// <summary>
        /// Maps to Poipoi in TRAINNING_CLASS_TYPE_LIST. It is also the DTO type that
        /// TRAINNING_NO_DIC gives training number 2, under sub-key 0.
        /// </summary>
        public const string TRAINNING_KEY_POIPOI_RESULT = "poipoi_result";
        /// <summary>
        /// The second JSON key under poipoi; it maps to PoipoiAnswer.
        /// </summary>
        public const string TRAINNING_KEY_POIPOI_ANSWER = "poipoi_answer";
        /// <summary>
        /// Group key expanding to katachi_result and katachi_answer. Each of the eight LineConnect
        /// G and T numbers, 7 to 14, uses Katachi through katachi_result in TRAINNING_NO_DIC. Their
        /// sub-keys run 1 to 8 in step with the names かたちめいじん1 to 8. For example, number 10 gives
        /// sub-key 4 and the name かたちめいじん4.
        /// </summary>
        public const string TRAINNING_KEY_KATACHI = "katachi";
        /// <summary>
        /// Maps to Katachi, which is the one DTO type shared by all eight LineConnect training
        /// numbers.
        /// </summary>
        public const string TRAINNING_KEY_KATACHI_RESULT = "katachi_result";
        /// <summary>
        /// The second JSON key under katachi; it maps to KatachiAnswer.
        /// </summary>
        public const string TRAINNING_KEY_KATACHI_ANSWER = "katachi_answer";
        /// <summary>
        /// Group key expanding to masucopy_result and masucopy_answer. It has no entry of its own
        /// in the class-type lookup.
        /// </summary>
        public const string TRAINNING_KEY_MASUCOPY = "masucopy";
        /// <summary>
        /// Maps to Masucopy, which is also the type for training number 4 in TRAINNING_NO_DIC.
        /// </summary>
        public const string TRAINNING_KEY_MASUCOPY_RESULT = "masucopy_result";
        /// <summary>
        /// The second JSON key under masucopy; it maps to MasucopyAnswer.
        /// </summary>
        public const string TRAINNING_KEY_MASUCOPY_ANSWER = "masucopy_answer";
        /// <summary>
        /// Group key expanding to iraira_result and iraira_history, in that order.
        /// </summary>
        public const string TRAINNING_KEY_IRAIRA = "iraira";
        /// <summary>
        /// Maps to Iraira, which is also the type for training number 5 in TRAINNING_NO_DIC.
        /// </summary>
        public const string TRAINNING_KEY_IRAIRA_RESULT = "iraira_result";
        /// <summary>
        /// The second key under iraira is a history key, not an answer key; it maps to
        /// IrairaHistory.
        /// </summary>
        public const string TRAINNING_KEY_IRAIRA_HISTORY = "iraira_history";
        /// <summary>
        /// This is the only group key with four JSON keys, in this order: pencil_result,
        /// pencil_nuri_result, pencil_kakomi_result, pencil_oufuku_result. TRAINNING_NO_DIC uses
        /// only pencil_result, for training number 6.
        /// </summary>
        public const string TRAINNING_KEY_PENCIL = "pencil";
        /// <summary>
        /// Maps to Pencil, the type that TRAINNING_NO_DIC gives training number 6 under sub-key 0.
        /// </summary>
        public const string TRAINNING_KEY_PENCIL_RESULT = "pencil_result";
        /// <summary>
        /// Maps to PencilNuri. Training number 15 has no entry in TRAINNING_NO_DIC or
        /// TRAINNING_NO_NAME_DIC.
        /// </summary>
        public const string TRAINNING_KEY_PENCIL_NURI_RESULT = "pencil_nuri_result";
        /// <summary>
        /// Maps to PencilKakomi. Training number 16 has no entry in either number-keyed lookup.
        /// </summary>
        public const string TRAINNING_KEY_PENCIL_KAKOMI_RESULT = "pencil_kakomi_result";
        /// <summary>
        /// Maps to PencilOufuku. This key is spelled oufuku, while the matching number constant
        /// TRANING_ENPITUMEIJIN_OUHUKU_NO, 17, is spelled OUHUKU. Number 17 is also absent from
        /// both number-keyed lookups.
        /// </summary>
        public const string TRAINNING_KEY_PENCIL_OUFUKU_RESULT = "pencil_oufuku_result";

        /// <summary>
        /// 訓練種類にあったJSONキー連携データ
        /// </summary>
        public static readonly Dictionary<string, List<string>> TRAINNING_JSON_KEY_LIST = new Dictionary<string, List<string>>()
        {
            {TRAINNING_KEY_MIKURABE, new List<string>(){TRAINNING_KEY_MIKURABE} },
            {TRAINNING_KEY_POIPOI, new List<string>(){TRAINNING_KEY_POIPOI_RESULT, TRAINNING_KEY_POIPOI_ANSWER} },
            {TRAINNING_KEY_KATACHI, new List<string>(){TRAINNING_KEY_KATACHI_RESULT, TRAINNING_KEY_KATACHI_ANSWER} },
            {TRAINNING_KEY_MASUCOPY, new List<string>(){TRAINNING_KEY_MASUCOPY_RESULT, TRAINNING_KEY_MASUCOPY_ANSWER} },
            {TRAINNING_KEY_IRAIRA, new List<string>(){TRAINNING_KEY_IRAIRA_RESULT, TRAINNING_KEY_IRAIRA_HISTORY} },
            {TRAINNING_KEY_PENCIL, new List<string>(){TRAINNING_KEY_PENCIL_RESULT, TRAINNING_KEY_PENCIL_NURI_RESULT, TRAINNING_KEY_PENCIL_KAKOMI_RESULT, TRAINNING_KEY_PENCIL_OUFUKU_RESULT} },
        };

        /// <summary>
        /// JSON連携用のクラスタイプ連携データ
        /// </summary>
        public static readonly Dictionary<string, Type> TRAINNING_CLASS_TYPE_LIST = new Dictionary<string, Type>()
        {
            {TRAINNING_KEY_MIKURABE, typeof(Mikurabe)},
            {TRAINNING_KEY_POIPOI_RESULT, typeof(Poipoi)},
            {TRAINNING_KEY_POIPOI_ANSWER, typeof(PoipoiAnswer)},
            {TRAINNING_KEY_KATACHI_RESULT, typeof(Katachi)},
            {TRAINNING_KEY_KATACHI_ANSWER, typeof(KatachiAnswer)},
            {TRAINNING_KEY_MASUCOPY_RESULT, typeof(Masucopy)},
            {TRAINNING_KEY_MASUCOPY_ANSWER, typeof(MasucopyAnswer)},
            {TRAINNING_KEY_IRAIRA_RESULT, typeof(Iraira)},
            {TRAINNING_KEY_IRAIRA_HISTORY, typeof(IrairaHistory)},
            {TRAINNING_KEY_PENCIL_RESULT, typeof(Pencil)},
            {TRAINNING_KEY_PENCIL_NURI_RESULT, typeof(PencilNuri)},
            {TRAINNING_KEY_PENCIL_KAKOMI_RESULT, typeof(PencilKakomi)},
            {TRAINNING_KEY_PENCIL_OUFUKU_RESULT, typeof(PencilOufuku)}
        };

        /// <summary>
        /// 訓練種類にあったJSONキー連携データ
        /// </summary>
        public static readonly Dictionary<Int32,Dictionary<Int32, Type>> TRAINNING_NO_DIC = new Dictionary<int, Dictionary<int, Type>>(){
            { TRANING_ENPITUMEIJIN_NO, new Dictionary<Int32, Type>(){ { 0, TRAINNING_CLASS_TYPE_LIST[TRAINNING_KEY_PENCIL_RESULT] } } },
            { TRANING_IRAIRAMEIRO_NO, new Dictionary<Int32, Type>(){ { 0, TRAINNING_CLASS_TYPE_LIST[TRAINNING_KEY_IRAIRA_RESULT] } } },
            { TRANING_POIPOI_NO, new Dictionary<Int32, Type>(){ { 0, TRAINNING_CLASS_TYPE_LIST[TRAINNING_KEY_POIPOI_RESULT] } } },
            { TRANING_MASUCOPY_NO, new Dictionary<Int32, Type>() { { 0, TRAINNING_CLASS_TYPE_LIST[TRAINNING_KEY_MASUCOPY_RESULT] } }},
            { TRANING_MIKURABE_NO, new Dictionary<Int32, Type>() { { 0, TRAINNING_CLASS_TYPE_LIST[TRAINNING_KEY_MIKURABE] } }},
            { TRANING_LINECONNECT_G1_NO, new Dictionary<Int32, Type>() { { 1, TRAINNING_CLASS_TYPE_LIST[TRAINNING_KEY_KATACHI_RESULT] } }},
            { TRANING_LINECONNECT_G2_NO, new Dictionary<Int32, Type>() { { 2, TRAINNING_CLASS_TYPE_LIST[TRAINNING_KEY_KATACHI_RESULT] } }},
            { TRANING_LINECONNECT_G3_NO, new Dictionary<Int32, Type>() { { 3, TRAINNING_CLASS_TYPE_LIST[TRAINNING_KEY_KATACHI_RESULT] } }},
            { TRANING_LINECONNECT_T1_NO, new Dictionary<Int32, Type>() { { 4, TRAINNING_CLASS_TYPE_LIST[TRAINNING_KEY_KATACHI_RESULT] } }},
            { TRANING_LINECONNECT_T2_NO, new Dictionary<Int32, Type>() { { 5, TRAINNING_CLASS_TYPE_LIST[TRAINNING_KEY_KATACHI_RESULT] } }},
            { TRANING_LINECONNECT_T3_NO, new Dictionary<Int32, Type>() { { 6, TRAINNING_CLASS_TYPE_LIST[TRAINNING_KEY_KATACHI_RESULT] } }},
            { TRANING_LINECONNECT_T4_NO, new Dictionary<Int32, Type>() { { 7, TRAINNING_CLASS_TYPE_LIST[TRAINNING_KEY_KATACHI_RESULT] } }},
            { TRANING_LINECONNECT_T5_NO, new Dictionary<Int32, Type>() { { 8, TRAINNING_CLASS_TYPE_LIST[TRAINNING_KEY_KATACHI_RESULT] } }}
        };

        /// <summary>
        /// 訓練種類にあったJSONキー連携データ
        /// </summary>
        public static readonly Dictionary<Int32, string> TRAINNING_NO_NAME_DIC = new Dictionary<int, string>()
        {
            { TRANING_ENPITUMEIJIN_NO, "えんぴつめいじん" },
            { TRANING_IRAIRAMEIRO_NO, "いらいらめいろ" },
            { TRANING_POIPOI_NO, "ぽいぽいレース" },
            { TRANING_MASUCOPY_NO, "マスコピー" },
            { TRANING_MIKURABE_NO, "みくらべ" },
            { TRANING_LINECONNECT_G1_NO, "かたちめいじん1" },
            { TRANING_LINECONNECT_G2_NO, "かたちめいじん2" },
            { TRANING_LINECONNECT_G3_NO, "かたちめいじん3" },
            { TRANING_LINECONNECT_T1_NO, "かたちめいじん4" },
            { TRANING_LINECONNECT_T2_NO, "かたちめいじん5" },
            { TRANING_LINECONNECT_T3_NO, "かたちめいじん6" },
            { TRANING_LINECONNECT_T4_NO, "かたちめいじん7" },
            { TRANING_LINECONNECT_T5_NO, "かたちめいじん8" }
        };
    }
}
