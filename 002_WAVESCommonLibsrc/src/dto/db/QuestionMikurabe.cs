using System.Collections.Generic;
using System.Data.SQLite;

namespace WAVESCommonLib.src.dto.db
{
    /// <summary>
    /// Settings for the comparison puzzle at one level. answers always holds exactly one entry per
    /// line once the object is built.
    /// </summary>
    public class QuestionMikurabe : CommonDBDto
    {
        /// <summary>
        /// レベル
        /// </summary>
        public int level { get; set; } = 0;
        /// <summary>
        /// 方向　　１横方向　　２上下方向
        /// </summary>
        public int direction { get; set; } = 0;
        /// <summary>
        /// 条数
        /// </summary>
        public int line { get; set; } = 0;
        /// <summary>
        /// ターゲット列　１．たて　２．ななめ　３．よこ
        /// </summary>
        public int target { get; set; } = 0;
        /// <summary>
        /// ターゲット難易度　0　指定無し　1　できるだけ列でまとめる　2　ぜんぶバラバラにする
        /// </summary>
        public int difficulty{ get; set; } = 0;
        /// <summary>
        /// ターゲット数　タップで切り替え 
        /// </summary>
        public int targetNum { get; set; } = 1;
        /// <summary>
        /// 歯車の色　0　これで実際の商品に合っている。 1 商品と違う。問題次第,  2 3 空白 
        /// </summary>
        public int targetColor { get; set; } = 0;
        /// <summary>
        /// アニメーションを流すか 0　流す　1　流さない
        /// </summary>
        public int isAnimetion { get; set; } = 0;
        /// <summary>
        /// アニメーションの間隔　0　ターゲットの上に3秒　裏面に那当てはめ３秒　足りない秒数を衝撃データの上に　裏面にあてはめ
        /// </summary>
        public int interval { get; set; } = 0;
        /// <summary>
        /// 歯車のアニメーションの速さ　0　早い　1　遅い　タッチ数を少なくする　速さの整備を５段階にする係々　状況によって、遅速ことで歯車の横字のでき方を難しくしてレベル上げ
        /// </summary>
        public int speed { get; set; } = 1;
        /// <summary>
        /// 正解配列
        /// </summary>
        public List< AnswerMikurabe> answers { get; set; } = new List<AnswerMikurabe>();
        /// <summary>
        /// 使用グループ数  例如 ２　使用１グループ、４，５使用２グルー、７，８使用3グループ
        /// </summary>
        public int useGroupNum { get; set; } = 0;

        /// <summary>
        /// The argument order must match the property list. useGroupNum comes last.
        /// </summary>
        public QuestionMikurabe(int level,int direction,int line,int target,int difficulty,int targetNum,int targetColor,int isAnimetion,int interval,int speed, int useGroupNum
            )
        {
            this.level = level; this.direction = direction; this.line = line; this.target = target;this.difficulty = difficulty; this.targetNum = targetNum; this.targetColor = targetColor;
            this.isAnimetion = isAnimetion;this.interval = interval; this.speed = speed; this.useGroupNum = useGroupNum; 
            // Builds one blank AnswerMikurabe for each line. If line is 0 or negative, answers
            // ends up as an empty list.
            var list = new List<AnswerMikurabe>();
            for(int i = 0; i < line; i++)
            {
                list.Add(new AnswerMikurabe());
            }
            this.answers = list;
        }
    }
}
