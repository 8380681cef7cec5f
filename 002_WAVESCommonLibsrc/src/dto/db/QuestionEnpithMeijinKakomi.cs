/*
 * Holds the fixed settings of one difficulty level for the enclosed-figure exercise, where only
 * index and the image lists stay open to change after construction. It also has a small settable
 * record for one figure with its image and two fill ratios.
 */
using System;
using System.Collections.Generic;
using WAVESCommonLib.src.dto.db;

namespace WAVESCommonLib.src.dto.db
{
    //企業そろばん練習-囲み図形（問題セット構造体）
    public class QuestionEnpithMeijinKakomi
    {
        //難易度設定レベル
        public int level { get; }
        //構造体の配列のindex
        public int index { get; set; }
        //内側
        public double inSize { get; }
        //外側
        public double outSize { get; }
        //問題数
        public int questionQty { get; }
        //回転フラグ
        public bool rotation { get; }
        //難易度反映先問題番号
        public int[] difficulty { get; }

        //図形画像
        //1つの問題で複数の図形を配置する可能性があることを考慮した構造を採用
        public List<List<Uri>> sourceList;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="level">難易度設定レベル</param>
        /// <param name="questionQty">問題数</param>
        /// <param name="inSize">内側塗りつぶし率</param>
        /// <param name="outSize">外側塗りつぶし率</param>
        /// <param name="rotation">回転有無</param>
        /// <param name="difficulty">問題番号リスト</param>
        public QuestionEnpithMeijinKakomi(int level, int questionQty, double inSize,
            double outSize, bool rotation, int[] difficulty)
        {
            // level, questionQty, the two sizes, rotation and difficulty are get-only, so this
            // constructor is the only place they are set. difficulty keeps the caller's array
            // itself.
            this.level = level;
            this.questionQty = questionQty;
            this.inSize = inSize;
            this.outSize = outSize;
            this.rotation = rotation;
            this.difficulty = difficulty;
            // sourceList starts empty and is a public field, so callers fill it after
            // construction. index is not set here and stays 0 until assigned.
            this.sourceList = new List<List<Uri>>();
        }
    }

    /// <summary>
    /// 企業そろばん囲み図形の問題詳細
    /// </summary>
    public class QuestionEnpithMeijinKakomiDetail : CommonDBDto
    {
        /// <summary>
        /// source defaults to null until it is assigned.
        /// </summary>
        public Uri source { get; set; } = null;
        public double outSize { get; set; } = 0;
        public double inSize { get; set; } = 0;
    }
}
