/*
 * Stores one attempt with a list of times, the question values and the chosen answers. toList
 * flattens it into five columns: time, level, questions joined by "/", answers joined by "/", and
 * correctness. If answerList is empty, all five columns are empty strings even when the other
 * fields hold data. outputData prints the columns with labels in DEBUG builds only.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

namespace WAVESCommonLib.src.dto.db
{
    [Serializable]
    public class AnswerMasu : TraningAnswer
    {
        public List<TimeSpan> passedTime { get; set; } = new List<TimeSpan>();
        public List<int> questionList { get; set; } = new List<int>();
        public List<string> answerList { get; set; } = new List<string>();
        public bool correctAnswer { get; set; } = false;

        public override List<string> toList(bool isOutput = false)
        {
            List<string> retList = new List<string>();

            // Whether any answer was recorded is the only test here; passedTime, questionList and
            // correctAnswer are not checked.
            if (this.answerList.Count == 0)
            {
                retList.Add("");
                retList.Add("");
                retList.Add("");
                retList.Add("");
                retList.Add("");
            }
            else
            {
                retList.Add(converTimespanToString(this.passedTime));
                retList.Add(level.ToString());
                retList.Add(converAnswerResultToString(this.questionList));
                retList.Add(converAnswerResult(this.answerList));
                // bool.ToString gives "True" or "False", unlike the "1"/"0" flag that
                // AnswerLineConnect emits for the same kind of column.
                retList.Add(this.correctAnswer.ToString());
            }

            // The Conditional("DEBUG") attribute on outputData removes this call in release
            // builds.
            if (isOutput) outputData(retList);
            return retList;
        }

        /// <summary>
        /// Joins ints with "/", so [3,1,4] gives "3/1/4", and an empty list gives "".
        /// </summary>
        private string converAnswerResultToString(List<int> list)
        {
            StringBuilder str = new StringBuilder();
            for (int i = 0; i < list.Count; i++)
            {
                if (i != 0)
                    str.Append("/");
                str.Append(list[i]);
            }
            return str.ToString();
        }

        [Conditional("DEBUG")]
        static void outputData(List<string> list)
        {
            string[] itemArray = { "経過時間", "レベル", "マスすべての内容", "選択した回答", "正誤" };
            for (int i = 0; i < list.Count; i++)
                Console.WriteLine(itemArray[i] + ":" + list[i]);
        }

        /// <summary>
        /// The same "/" join for strings: ["A","B"] gives "A/B".
        /// </summary>
        private string converAnswerResult(List<string> list)
        {
            StringBuilder str = new StringBuilder();
            for (int i = 0; i < list.Count; i++)
            {
                if (i != 0)
                    str.Append("/");
                str.Append(list[i]);
            }
            return str.ToString();
        }
    }
}
