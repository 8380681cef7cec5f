/*
 * Holds the settings for a painting question (level, question count, size rates for the correct
 * area and the gray zone, allowed shape difficulties, and the rotation and time-limit flags) plus
 * per-question state: image URIs, rotations and the current question index. The constructor fills
 * in the settings, and the per-question lists start empty. The two pack URI field initializers
 * need the pack scheme to be registered, as it is inside a running WPF application; otherwise
 * constructing this object throws UriFormatException.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;

namespace WAVESCommonLib.src.dto.db
{
    public class QuestionNuritsubushi : CommonDBDto
    {
        /// <summary>
        /// レベル
        /// </summary>
        public int level { get; set; } = 0;
        /// <summary>
        /// 問題数
        /// </summary>
        public int questionNum { get; set; }
        /// <summary>
        /// 正解範囲の大きさ
        /// </summary>
        public double shapeSizeRate { get; set; } = 1;
        /// <summary>
        /// グレーゾーンの大きさ
        /// </summary>
        public double grayZoneSizeRate { get; set; } = 1;
        /// <summary>
        /// 書き込み面積割合
        /// </summary>
        public double writeRate { get; set; } = 1;
        /// <summary>
        /// 形の難易度
        /// 難しい順に　１２３４５
        /// </summary>
        public   ShapeDifficulty[] shapeDifficulty { get; set; } = null;
        /// <summary>
        /// 回転するかどうか
        /// </summary>
        public bool isRotate { get; set; }
        public bool isTimer { get; set; }

        /// <summary>
        /// Members carry the explicit values 1 to 5, so casting a stored int back to this enum
        /// gives the matching level. A 0 or any other number still casts without error but matches
        /// no member.
        /// </summary>
        public enum ShapeDifficulty
        {
            level_1 = 1,
            level_2 = 2,
            level_3 = 3,
            level_4 = 4,
            level_5 = 5
        }
        /// <summary>
        /// 正解エリア画像
        /// </summary>
        public Uri questionTargetImagePath = new Uri("pack://application:,,,/TRAINING;component/Resources/img/traning/enpitumeijin/paint/paint_in_1.png");

        /// <summary>
        /// グレーゾーン画像
        /// </summary>
        public Uri questionGrayZoneImagePath = new Uri("pack://application:,,,/TRAINING;component/Resources/img/traning/enpitumeijin/paint/paint_out_1.png");
        public int currentQuestionIndex { get; set; } = 0;
        /// <summary>
        /// These two lists and rotateList start empty, and the constructor does not fill them.
        /// currentQuestionIndex is only a stored number; nothing here checks it against the lengths
        /// of these lists.
        /// </summary>
        public List<Uri> questionTargetImagePathList = new List<Uri>();
        public List<Uri> questionGrayZoneImagePathList = new List<Uri>();
        /// <summary>
        /// 時間制限フラグ
        /// </summary>
        public int timeLimitFlg { get; set; } = 0;

        /// <summary>
        /// imageの回転
        /// </summary>
        public System.Drawing.RotateFlipType rotate { get; set; } = System.Drawing.RotateFlipType.RotateNoneFlipNone;
        /// <summary>
        /// Holds GDI+ RotateFlipType values, so every rotation is a multiple of 90 degrees,
        /// optionally combined with a flip.
        /// </summary>
        public List< System.Drawing.RotateFlipType> rotateList = new List< System.Drawing.RotateFlipType>();
        public QuestionNuritsubushi(int level, int questionNum, double shapeSizeRate, double grayZoneSizeRate,double writeRate,
            ShapeDifficulty[] shapeDifficulty,  bool isRotate, int timeLimitFlg)
        {
            this.level = level; this.questionNum = questionNum; this.shapeSizeRate = shapeSizeRate; this.grayZoneSizeRate = grayZoneSizeRate;
            this.writeRate = 0.98;
            // The array is stored by reference, not copied, so later changes the caller makes to
            // it show up here.
            this.shapeDifficulty = shapeDifficulty;
            this.isRotate = isRotate;
            this.timeLimitFlg = timeLimitFlg;
        }
    }
}
