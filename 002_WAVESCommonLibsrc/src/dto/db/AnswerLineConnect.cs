/*
 * Stores one line-connect attempt, and toList flattens it into seven string columns: elapsed
 * seconds, level, two question pair lists, a "1"/"0" correctness flag and two answer pair lists.
 * converAnswerResultToString encodes the pair lists. An empty list becomes an empty column, so the
 * column count stays fixed. Passing isOutput prints the columns with their labels, but only in
 * DEBUG builds.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

namespace WAVESCommonLib.src.dto.db
{
    [Serializable]
    public class AnswerLineConnect : TraningAnswer
    {
        public TimeSpan passedTime { get; set; } = new TimeSpan();

        /// <summary>
        /// Each int[] is read as a pair, and only elements 0 and 1 are used when it is encoded.
        /// </summary>
        public List<int[]> question1 { get; set; } = new List<int[]>();
        public List<int[]> question2 { get; set; } = new List<int[]>();
        public bool currectResult { get; set; } = false;
        public List<int[]> answerResult1 { get; set; } = new List<int[]>();
        public List<int[]> answerResult2 { get; set; } = new List<int[]>();


        public override List<string> toList(bool isOutput = false)
        {

            List<string> retList = new List<string>();

            // Written as seconds with one decimal: 1234 ms becomes 1.234 and is written as "1.2".
            retList.Add(converTimespanToString(this.passedTime));

            retList.Add(level.ToString());
            if (this.question1.Count == 0)
            {
                retList.Add("");
            }
            else
            {
                retList.Add(converAnswerResultToString(this.question1));
            }
            // question2 and answerResult2 may be null as well as empty, and either case gives an
            // empty column.
            if (this.question2 == null || this.question2.Count == 0)
            {
                retList.Add("");
            }
            else
            {
                retList.Add(converAnswerResultToString(this.question2));
            }

            retList.Add(this.currectResult ? "1" : "0");

            if (this.answerResult1.Count == 0)
            {
                retList.Add("");
            }
            else
            {
                retList.Add(converAnswerResultToString(this.answerResult1));
            }
            if (this.answerResult2 == null || this.answerResult2.Count == 0)
            {
                retList.Add("");
            }
            else
            {
                retList.Add(converAnswerResultToString(this.answerResult2));
            }

            // outputData carries [Conditional("DEBUG")], so release builds drop this call and
            // isOutput has no effect there.
            if (isOutput) outputData(retList);

            return retList;
        }

        protected string converTimespanToString(TimeSpan passedTime)
        {
            StringBuilder builder = new StringBuilder();
            string result = (passedTime.TotalMilliseconds/1000).ToString("0.0");
            builder.Append(result);

            return builder.ToString();
        }

        /// <summary>
        /// Joins pairs as "a-b" with "/" between them, so [[1,2],[3,4]] gives "1-2/3-4". An array
        /// with fewer than two elements throws IndexOutOfRangeException, and elements after the
        /// second are ignored.
        /// </summary>
        private string converAnswerResultToString(List<int[]> list)
        {
            StringBuilder str = new StringBuilder();
            for (int i = 0; i < list.Count; i++)
            {
                if (i != 0)
                    str.Append("/");
                int[] numbers = list[i];
                str.Append(numbers[0]);
                str.Append("-");
                str.Append(numbers[1]);
            }
            return str.ToString();
        }

        [Conditional("DEBUG")]
        static void outputData(List<string> list)
        {
            // The labels follow the seven columns toList emits, in the same order.
            string[] itemArray = { "経過時間", "レベル", "問題1", "問題2", "正誤", "回答1", "回答2" };
            for (int i = 0; i < list.Count; i++)
                Console.WriteLine(itemArray[i] + ":" + list[i]);
        }
    }
}
