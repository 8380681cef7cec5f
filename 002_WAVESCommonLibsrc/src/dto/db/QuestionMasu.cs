/*
 * Holds the layout of one grid question: direction, row and column counts, the finger, background
 * and colour guide flags, image type, blank count, left-right and up-down move values, flash and
 * hide counts with their hide sizes, and plus and mainasu. It also carries the list of
 * QuestionMasuImage entries, one per square. The constructor sets every property except
 * blankNumLeft and blankNumRight, which stay 0.
 */
using System.Collections.Generic;
using System.Data.SQLite;

namespace WAVESCommonLib.src.dto.db
{
    public class QuestionMasu : CommonDBDto
    {
        public int level { get; set; } = 0;
        public int questionDirection { get; set; } = 0;

        public int questionRowNum { get; set; } = 0;

        public int questionColNum { get; set; } = 0;
        public int fingerGuide { get; set; } = 0;

        public int backGroundGuide { get; set; } = 0;

        public int colorGuide { get; set; } = 0;

        public int questionImageType { get; set; } = 0;

        public int blankNum { get; set; } = 0;
        public int blankNumLeft { get; set; } = 0;
        public int blankNumRight { get; set; } = 0;

        public int leftAndRightMove { get; set; } = 0;

        public int upAndDownMove { get; set; } = 0;
        public int flashNum { get; set; } = 0;
        public int hideNum { get; set; } = 0;
        /// <summary>
        /// The constructor replaces this default with the caller's own list rather than a copy.
        /// Later changes the caller makes to that list show up here, and passing null leaves this
        /// property null.
        /// </summary>
        public List<int> hideSize { get; set; } = new List<int>();
        public int plus { get; set; } = 0;
        public int mainasu { get; set; } = 0;

        /// <summary>
        /// Starts empty, and the constructor does not fill it.
        /// </summary>
        public List<QuestionMasuImage> questionMasuImageList = new List<QuestionMasuImage>();
        public QuestionMasu(int level, int questionDirection, int questionRowNum, int questionColNum, int fingerGuide, int backGroundGuide, int colorGuide
            , int questionImageType, int blankNum, int leftAndRightMove
            , int upAndDownMove, int flashNum, int hideNum, List<int> hideSize, int plus = 0, int mainasu = 0)
        {
            this.level = level; this.questionDirection = questionDirection; this.questionRowNum = questionRowNum; this.questionColNum = questionColNum;
            this.fingerGuide = fingerGuide; this.backGroundGuide = backGroundGuide; this.colorGuide = colorGuide;
            this.questionImageType = questionImageType; this.blankNum = blankNum; this.leftAndRightMove = leftAndRightMove;
            this.upAndDownMove = upAndDownMove; this.flashNum = flashNum; this.hideNum = hideNum; this.hideSize = hideSize;
            this.plus = plus;
            this.mainasu = mainasu;
        }

    }
}
