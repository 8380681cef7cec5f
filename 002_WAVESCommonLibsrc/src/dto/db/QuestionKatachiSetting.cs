/*
 * Bundles the parameters for building a shape question (level, target count, colour count,
 * difficulty, question count, group type and correct count) with the QuestionKatachi that the
 * built images go into.
 */
namespace WAVESCommonLib.src.dto.db
{
    public class QuestionKatachiSetting : CommonDBDto
    {
        public int level { get; set; } = 0;//画像数
                                           //下記四つlevel=3：2 4 3 1 ｜level=2：3 5 10 2 ｜level=1：3 8 15 3 ｜
        public int targetNum { get; set; } = 0;//形一種的数量
        public int colorNum { get; set; } = 0;//右側使用顔色数量
        public int difficulty { get; set; } = 0;//回転数や大きさが異なる数
        public int questionNum { get; set; } = 0;
        public int groupType { get; set; } = 0;
        public int correctNum { get; set; } = 0;
        /// <summary>
        /// Created fresh for each setting and never replaced by the constructor, so every setting
        /// starts with its own empty image lists.
        /// </summary>
        public QuestionKatachi questionKatachi = new QuestionKatachi();


        public QuestionKatachiSetting(int level, int targetNum, int colorNum, int difficulty, int questionNum, int groupType, int correctNum)
        {
            this.level = level;
            this.targetNum = targetNum;
            this.colorNum = colorNum;
            this.difficulty = difficulty;
            this.questionNum = questionNum;
            this.groupType = groupType;
            this.correctNum = correctNum;
        }
    }
}
