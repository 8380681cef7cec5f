/*
 * Models one square of a grid: its index, a correctness flag, left and right wall flags, start and
 * goal flags, a route number, start and end positions, an X and Y position, a rotation and a block
 * flag, together with the WPF Image and Ellipse placed on it and the ink strokes over it. The
 * constructor sets only number; every other member keeps its default until a caller assigns it.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Shapes;

namespace WAVESCommonLib.src.dto.db
{
    public class QuestionIrairaMeiroMasu : CommonDBDto
    {
        public int number { get; set; } = -1;
        public bool ng { get; set; } = false;//true:x false:○
        public bool isLeft { get; set; } = false;//左壁あり
        public bool isRight { get; set; } = false;//右壁あり
        public bool isStart { get; set; } = false;//スタートマスフラグ
        public bool isGoal { get; set; } = false;//ゴールマスフラグ
        public int routeNumber { get; set; } = -3;//ルート番号 、０は次マス、１はゴールルート、正解ルートを作る場合は2
        public  int startPosition { get; set; } = 0;//スタート位置
        public int endPosition { get; set; } = 0;//ゴール位置
        public int straightOrCorners = 0;
        public Uri imagePath { get; set; } = null;//マスに配置する画像
        /// <summary>
        /// Each instance creates its own Image, and the Ellipse below works the same way, so two
        /// squares never share one control.
        /// </summary>
        public Image imageControl { get; set; } = new Image();//マスに配置する画像Controller UIで画像とマス位置を決定しそれを保存
        public double X { get; set; } = 0;//X座標
        public double Y { get; set; } = 0;//Y座標
        public int rotation { get; set; } = 0;//回転数
        public bool isBlock { get; set; } = false;//ブロック処理遮蔽物があるかどうか
        public Ellipse ellipseControl { get; set; } = new Ellipse();//マスに配置するドットControl UIでドットとマス位置を決定しそれを保存
        public List<Stroke> strokeList = new List<Stroke>();//現在そのマスにある筆跡
        public QuestionIrairaMeiroMasu(int number)
        {
            this.number = number;
        }
    }
}
