/*
 * Holds the settings for one level of the obstacle-maze exercise and turns some coded settings
 * into concrete values as it is built. The constructor copies its arguments, converts blockFlg to
 * a bool, and copies mustYoko and mustTate into yokoNum and tateNum. It then calls three private
 * helpers. One replaces a direction of 0 with a random 1 or 2, and the other two map codes 1 to 5
 * onto animation times. setDirection reads the direction field, so it must run after that field is
 * assigned.
 */
using System.Collections.Generic;
using WAVESCommonLib.src.common.ExtensionMethods;

namespace WAVESCommonLib.src.dto.db
{
    //企業そろばん練習-障害迷路（問題セット構造体）
    public class QuestionIrairaMeiro : CommonDBDto
    {
        public int level { get; set; } = 0;
        public double sizePercent { get; set; } = 1;
        public int masuNum { get; set; } = 0;
        public int mustTate { get; set; } = 0;
        public int mustYoko { get; set; } = 0;
        public int screenMode { get; set; } = 0;
        public int graphicDifficultyLine1 { get; set; } = 0;
        public int graphicDifficultyLine2 { get; set; } = 0;
        /// <summary>
        /// Not set by the constructor and stays 0 until assigned. Only the numbered Line1, Line2,
        /// Curve1 and Curve2 values are copied in.
        /// </summary>
        public int graphicDifficultyLine { get; set; } = 0;
        public int graphicDifficultyCurve1 { get; set; } = 0;
        public int graphicDifficultyCurve2 { get; set; } = 0;
        public int graphicDifficultyCurve { get; set; } = 0;
        public int direction { get; set; } = 0;
        public int chaseFlg { get; set; } = 0;
        public int chaseAnimationTimeFlg { get; set; } = 0;
        /// <summary>
        /// Derived from chaseAnimationTimeFlg by setChaseAnimationTimeFlg rather than passed in.
        /// </summary>
        public int chaseAnimationTime { get; set; } = 0;
        public int wallFlg { get; set; } = 0;
        public int wallMasuNum { get; set; } = 0;
        public bool blockFlg { get; set; } = false;
        public int blockNum { get; set; } = 0;
        public int blockSpeedFlg { get; set; } = 0;
        /// <summary>
        /// Derived from blockSpeedFlg by setBlockSpeedFlg rather than passed in.
        /// </summary>
        public int blockAnimationTime { get; set; } = 0;

        public int yokoNum { get; set; } = 0;
        public int tateNum { get; set; } = 0;

        /// <summary>
        /// Starts empty, and the constructor adds nothing to it.
        /// </summary>
        public List<QuestionIrairaMeiroMasu> questionMasuList = new List<QuestionIrairaMeiroMasu>();


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="level">難易度設定レベル</param>
        /// <param name="sizePercent">倍率</param>
        /// <param name="masuNum">問題枚数</param>
        /// <param name="mustTate">必須タテ</param>
        /// <param name="mustYoko">必須ヨコ</param>
        /// <param name="screenMode">画面構成</param>
        /// <param name="graphicDifficultyLine1">グラフィック難易度（直線１）</param>
        /// <param name="graphicDifficultyLine2">グラフィック難易度（直線２）</param>
        /// <param name="graphicDifficultyCurve1">グラフィック難易度（曲線１）</param>
        /// <param name="graphicDifficultyCurve2">グラフィック難易度（曲線２）</param>
        /// <param name="direction">方向設定</param>
        /// <param name="chaseFlg">追いかける機能</param>
        /// <param name="chaseAnimationTimeFlg">追いかけ機能（追いかけタイミング）</param>
        /// <param name="wallFlg">壁出現機能</param>
        /// <param name="wallMasuNum">壁出現機能（1回の出現マス数）</param>
        /// <param name="blockFlg">ブロック出現機能</param>
        /// <param name="blockNum">ブロック出現機能（出現する最大枚数）</param>
        /// <param name="blockSpeedFlg">ブロック出現機能（最低速度）</param>
        public QuestionIrairaMeiro(int level, double sizePercent, int masuNum, int mustTate, int mustYoko,
            int screenMode, int graphicDifficultyLine1, int graphicDifficultyLine2,
            int graphicDifficultyCurve1, int graphicDifficultyCurve2, int direction, int chaseFlg,
            int chaseAnimationTimeFlg, int wallFlg, int wallMasuNum, int blockFlg, int blockNum, int blockSpeedFlg)
        {
            this.level = level;
            this.sizePercent = sizePercent;
            this.masuNum = masuNum;
            this.mustTate = mustTate;
            this.mustYoko = mustYoko;
            this.screenMode = screenMode;
            this.graphicDifficultyLine1 = graphicDifficultyLine1;
            this.graphicDifficultyLine2 = graphicDifficultyLine2;
            this.graphicDifficultyCurve1 = graphicDifficultyCurve1;
            this.graphicDifficultyCurve2 = graphicDifficultyCurve2;
            this.direction = direction;
            this.chaseFlg = chaseFlg;
            this.chaseAnimationTimeFlg = chaseAnimationTimeFlg;
            this.wallFlg = wallFlg;
            this.wallMasuNum = wallMasuNum;
            // Only 1 turns blockFlg on. A value of 0, 2 or any other number leaves it at its
            // default of false.
            if (blockFlg == 1)
            {
                this.blockFlg = true;
            }
            this.blockNum = blockNum;
            this.blockSpeedFlg = blockSpeedFlg;

            // yokoNum and tateNum start equal to mustYoko and mustTate. They are settable
            // properties, so they can differ later.
            this.yokoNum = mustYoko;
            this.tateNum = mustTate;
            // setDirection reads this.direction, so it has to come after the assignment above.
            this.setDirection();
            this.setChaseAnimationTimeFlg(chaseAnimationTimeFlg);
            this.setBlockSpeedFlg(blockSpeedFlg);
        }

        /// <summary>
        /// Keeps any nonzero direction, including values other than 1 and 2. Only 0 is replaced,
        /// with a value drawn from {1, 2} through the getRandomValueByList extension, so two
        /// instances built with direction 0 may end up different.
        /// </summary>
        private void setDirection()
        {
            if (this.direction == 0)
            {
                var idlist = new int[] { 1, 2 };
                this.direction = idlist.getRandomValueByList();
            }
        }

        /// <summary>
        /// Codes 1 to 5 give 10000 down to 2000 in steps of 2000, so code 3 gives 6000. Any other
        /// code, including 0, falls back to 10000, the same as code 1.
        /// </summary>
        private void setChaseAnimationTimeFlg(int chaseAnimationTimeFlg)
        {
            switch (chaseAnimationTimeFlg)
            {
                case 1:
                    this.chaseAnimationTime = 10000;
                    break;

                case 2:
                    this.chaseAnimationTime = 8000;
                    break;

                case 3:
                    this.chaseAnimationTime = 6000;
                    break;

                case 4:
                    this.chaseAnimationTime = 4000;
                    break;

                case 5:
                    this.chaseAnimationTime = 2000;
                    break;

                default:
                    this.chaseAnimationTime = 10000;
                    break;
            }
        }

        /// <summary>
        /// Codes 1 to 5 give 10 down to 2 in steps of 2, so code 4 gives 4. Any other code gives 1,
        /// which is lower than every listed value rather than equal to the value for code 1.
        /// </summary>
        private void setBlockSpeedFlg(int blockSpeedFlg)
        {
            switch (blockSpeedFlg)
            {
                case 1:
                    this.blockAnimationTime = 10;
                    break;

                case 2:
                    this.blockAnimationTime = 8;
                    break;

                case 3:
                    this.blockAnimationTime = 6;
                    break;

                case 4:
                    this.blockAnimationTime = 4;
                    break;

                case 5:
                    this.blockAnimationTime = 2;
                    break;

                default:
                    this.blockAnimationTime = 1;
                    break;
            }
        }
    }
}
