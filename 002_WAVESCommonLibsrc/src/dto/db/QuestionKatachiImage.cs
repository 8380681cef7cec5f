using System;
using System.Data.SQLite;
using System.Windows;

namespace WAVESCommonLib.src.dto.db
{
    /// <summary>
    /// One shape image and its placement; tureOrFalse says which group it belongs to.
    /// </summary>
    public class QuestionKatachiImage : CommonDBDto
    {
        /// <summary>
        /// 写真正解か、そうでない
        /// </summary>
        public int tureOrFalse { get; set; } = 0;//null 全体配置 1 target 2anaji
        /// <summary>
        /// 写真の名前
        /// </summary>
        public string cName { get; set; } = "";//写真の名前
        /// <summary>
        /// 写真path
        /// </summary>
        public Uri imagePath { get; set; } = null;//写真path

        /// <summary>
        /// 写真位置
        /// </summary>
        public Point point { get; set; } = new Point(0, 0);//写真位置
        /// <summary>
        /// 点のRGB
        /// </summary>
        public int[] colorRGB { get; set; } = new int[3];//点のRGB

        /// <summary>
        /// 終わり
        /// </summary>
        public bool isEnd { get; set; } = false;

        //2021/02/26追加
        public QuestionKatachiImage Clone()
        {
            // Copies every field except isEnd, which therefore resets to false on the copy.
            QuestionKatachiImage image = new QuestionKatachiImage();

            image.tureOrFalse = this.tureOrFalse;
            image.cName = this.cName;
            image.imagePath = this.imagePath;
            image.point = this.point;
            // The RGB array is shared by reference, so changing an element through the copy also
            // changes the source.
            image.colorRGB = this.colorRGB;
            return image;
        }
    }
}
