/*
 * Pairs a level and a graphic count with up to two QuestionLineConnectGraphic figures. Graphic2
 * defaults to null, so a caller that passes only one figure leaves it null, and readers must check
 * it before use.
 */
using System.Data.SQLite;

namespace WAVESCommonLib.src.dto.db
{
    public class QuestionLineConnect : CommonDBDto
    {
        public int level { get; set; } = 0;
        public int graphicNum { get; set; } = 0;

        public QuestionLineConnectGraphic Graphic1;
        public QuestionLineConnectGraphic Graphic2;

        /// <summary>
        /// レベル５必須
        /// </summary>
        /// <param name="level"></param>
        /// <param name="graphicNum"></param>
        /// <param name="Graphic1"></param> 
        /// <param name="Graphic2"></param>
        public QuestionLineConnect(int level, int graphicNum, QuestionLineConnectGraphic Graphic1, QuestionLineConnectGraphic Graphic2 = null)
        {
            this.level = level;
            this.graphicNum = graphicNum;
            this.Graphic1 = Graphic1;
            this.Graphic2 = Graphic2;
        }
    }
}
