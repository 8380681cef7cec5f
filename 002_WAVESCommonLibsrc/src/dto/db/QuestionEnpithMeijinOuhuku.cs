/*
 * Holds the settings of one difficulty level for the back-and-forth exercise: counts, flags, fill
 * ratios, size values and a list of directions. Every property is public and settable. The
 * constructor only copies its arguments and derives nothing.
 */
using System.Collections.Generic;
using WAVESCommonLib.src.dto.db;

namespace WAVESCommonLib.src.dto.db
{ 
        //企業そろばん練習-往復（問題構造体）
        public class QuestionEnpithMeijinOuhuku
        {
            //難易度設定レベル
            public int level { get; set; } = 0;
            //構造体の配列のindex
            public int index { get; set; } = 0;
            //問題数
            public int questionNum { get; set; } = 0;
            //長さフラグ
            public int lengthFlg { get; set; } = 0;
            //グレーゾーンフラグ
            public int grayZoneFlg { get; set; } = 0;
            //内側
            public double inSize { get; set; } = 0;
            //外側
            public double outSize { get; set; } = 0;
            //方向
            public int directionFlg { get; set; } = 0;
            //制限時間
            public int timeLimitFlg { get; set; } = 0;

            //問題パターン
            public double lengthWidthValue { get; set; } = 0;
            public double lengthHeightValue { get; set; } = 0;
            /// <summary>
            /// Not set by the constructor, so it starts as an empty list for callers to fill.
            /// </summary>
            public List<int> directionValue { get; set; } = new List<int>();

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="level">難易度設定レベル</param>
            /// <param name="questionNum">問題数</param>
            /// <param name="lengthFlg">前の長さ設定</param>
            /// <param name="grayZoneFlg">グレーゾーンフラグ</param>
            /// <param name="inSize">内側塗りつぶし率</param>
            /// <param name="outSize">外側塗りつぶし率</param>
            /// <param name="lengthWidthValue">幅算出値</param>
            /// <param name="lengthHeightValue">高さ算出値</param>
            /// <param name="directionFlg">方向フラグ（1:縦、2:横）</param>
            /// <param name="timeLimitFlg">1回のアニメーションあたりの時間</param>
            public QuestionEnpithMeijinOuhuku(int level, int questionNum, int lengthFlg, int grayZoneFlg,
                double inSize, double outSize, double lengthWidthValue, double lengthHeightValue,
                int directionFlg, int timeLimitFlg)
            {
                // Copies each argument into the property of the same name, while index and
                // directionValue keep their defaults of 0 and an empty list. No value is
                // range-checked, so a directionFlg other than 1 or 2 is kept as given.
                this.level = level;
                this.questionNum = questionNum;
                this.lengthFlg = lengthFlg;
                this.grayZoneFlg = grayZoneFlg;
                this.inSize = inSize;
                this.outSize = outSize;
                this.lengthWidthValue = lengthWidthValue;
                this.lengthHeightValue = lengthHeightValue;
                this.directionFlg = directionFlg;
                this.timeLimitFlg = timeLimitFlg;
            }
        }
    }
