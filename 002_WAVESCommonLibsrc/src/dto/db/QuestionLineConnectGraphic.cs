/*
 * Describes the constraints on one line-connect figure: two line counts, how many lines are
 * horizontal, vertical or slanting, a required length, a right-angle count, and the dent, corner,
 * isosceles and special flags. The constructor copies all thirteen arguments as given. questionDot
 * and questionPoints are not set by it, so they stay null until a caller assigns point data, and
 * anything that reads them must check for null first.
 */
using System.Collections.Generic;
using System.Data.SQLite;

namespace WAVESCommonLib.src.dto.db
{
    public class QuestionLineConnectGraphic : CommonDBDto
    {
        public bool isAuto { get; set; } = false;
        /// <summary>
        /// 線の数１
        /// </summary>
        public int lineNum1 { get; set; } = 0;
        /// <summary>
        /// 線の数２
        /// </summary>
        public int lineNum2 { get; set; } = 0;
        /// <summary>
        /// 水平線垂直線数
        /// </summary>
        public int horizontalOrVerticalLineNum { get; set; } = 0;
        /// <summary>
        /// 水平線数
        /// </summary>
        public int horizontalNum { get; set; } = 0;
        /// <summary>
        /// 垂直線数
        /// </summary>
        public int verticalNum { get; set; } = 0;
        /// <summary>
        /// 斜め線数
        /// </summary>
        public int slantingNum { get; set; } = 0;
        /// <summary>
        /// 必要長さ
        /// </summary>
        public int requireLength { get; set; } = 0;
        /// <summary>
        /// 直角数
        /// </summary>
        public int rightAngleNum { get; set; } = 0;
        /// <summary>
        /// 凹有無フラグ
        /// </summary>
        public bool isDent { get; set; } = false;
        /// <summary>
        /// コーナーフラグ
        /// </summary>
        public int cornerFlg { get; set; } = 0;
        /// <summary>
        /// 二等辺三角形
        /// </summary>
        public int isosceles { get; set; } = 0;
        /// <summary>
        /// 特殊な無限列ように
        /// </summary>
        public int specialFlg { get; set; } = 0;
        /// <summary>
        /// 描画中の点
        /// </summary>
        public List<int[]> questionDot { get; set; } = null;
        /// <summary>
        /// 描画中の線
        /// </summary>
        public List<int[]> questionPoints { get; set; } = null;

        /// <summary>
        /// Each argument maps onto the property of the same name, in declaration order. Eleven of
        /// them are ints, so swapping two positional arguments still compiles and quietly builds a
        /// different figure.
        /// </summary>
        public QuestionLineConnectGraphic(bool isAuto, int lineNum1, int lineNum2, int horizontalOrVerticalLineNum, int horizontalNum
            , int verticalNum, int slantingNum, int requireLength, int rightAngleNum, bool isDent, int cornerFlg, int isosceles, int specialFlg)
        {
            // No argument is range checked. Zero or negative counts are stored exactly as passed.
            this.isAuto = isAuto;
            this.lineNum1 = lineNum1;
            this.lineNum2 = lineNum2;
            this.horizontalOrVerticalLineNum = horizontalOrVerticalLineNum;
            this.horizontalNum = horizontalNum;
            this.verticalNum = verticalNum;
            this.slantingNum = slantingNum;
            this.requireLength = requireLength;
            this.rightAngleNum = rightAngleNum;
            this.isDent = isDent;
            this.cornerFlg = cornerFlg;
            this.isosceles = isosceles;
            this.specialFlg = specialFlg;
        }
    }
}
