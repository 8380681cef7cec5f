/*
 * Holds line-drawing state: a flag that is 1 while a line is being drawn, two answer points and
 * two indexes.
 */
namespace WAVESCommonLib.src.dto.page
{
    using System.Windows;

    public class AssessmentELineDto
    {
        public int line_or_eraser_flg { get; set; } = 0;       // 1：線描画中

        public Point[] answerPoint { get; set; } = new Point[2];         // 回答座標

        public int[] answerIndexes { get; set; } = new int[2];

    }
}
