namespace WAVESCommonLib.src.dto.db
{
    /// <summary>
    /// A plain settings record. Unlike QuestionMasu, it does not derive from CommonDBDto.
    /// </summary>
    public class QuestionMasuSetting
    {
        public int level { get; set; } = 0;
        /// <summary>
        /// 問題方向　0:横　1:縦
        /// </summary>
        public int questionDirection { get; set; } = 0;
        /// <summary>
        /// 問題行数
        /// </summary>
        public int questionRowNum { get; set; } = 0;
        /// <summary>
        /// 問題列数
        /// </summary>
        public int questionColNum { get; set; } = 0;
        /// <summary>
        /// フィーガイド　0:非表示　1:表示
        /// </summary>
        public int fingerGuide { get; set; } = 0;
        /// <summary>
        /// 背景ガイド　0:非表示　1:表示
        /// </summary>
        public int backGroundGuide { get; set; } = 0;
        /// <summary>
        /// 色ガイド　0:非表示　1:表示
        /// </summary>
        public int colorGuide { get; set; } = 0;
        /// <summary>
        /// 問題画像タイプ　0:色　1:形
        /// </summary>
        public int questionImageType { get; set; } = 0;
        /// <summary>
        /// 空欄数Left
        /// </summary>
        public int blankNumLeft { get; set; } = 0;
        /// <summary>
        /// 空欄数Right
        /// </summary>
        public int blankNumRight { get; set; } = 0;
        /// <summary>
        /// 移動フラグ　0:非表示　1:表示
        /// </summary>
        public int isMove { get; set; } = 0;
        /// <summary>
        /// 点滅フラグ　0:非表示　1:表示
        /// </summary>
        public int isFlash { get; set; } = 0;

        /// <summary>
        /// fingerGuide, backGroundGuide and colorGuide are not constructor arguments, so they keep
        /// their default of 0 (hidden) unless they are assigned later.
        /// </summary>
        public QuestionMasuSetting(int level, int questionDirection, int questionRowNum, int questionColNum, int questionImageType, int blankNumLeft, int blankNumRight, int isMove, int isFlash)
        {
            this.level = level;
            this.questionDirection = questionDirection;
            this.questionRowNum = questionRowNum;
            this.questionColNum = questionColNum;
            this.questionImageType = questionImageType;
            this.blankNumLeft = blankNumLeft;
            this.blankNumRight = blankNumRight;
            this.isMove = isMove;
            this.isFlash = isFlash;
        }
    }
}
