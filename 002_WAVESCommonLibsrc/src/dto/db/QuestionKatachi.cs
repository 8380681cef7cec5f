/*
 * Groups one shape question's images into three lists: correct shapes, distractor shapes and the
 * question-face layout. All three start empty, and callers fill them.
 */
using System.Collections.Generic;
using System.Data.SQLite;

namespace WAVESCommonLib.src.dto.db
{
    public class QuestionKatachi : CommonDBDto
    {
        /// <summary>
        /// 正解形
        /// </summary>
        public List<QuestionKatachiImage> targetImages = new List<QuestionKatachiImage>();
        /// <summary>
        /// おじゃま形
        /// </summary>
        public List<QuestionKatachiImage> anaImages = new List<QuestionKatachiImage>();

        /// <summary>
        /// 表面問題形
        /// </summary>
        public List<QuestionKatachiImage> questionImages = new List<QuestionKatachiImage>();
    }
}
