/*
 * Serializable result of one attempt: a list of elapsed times, a list of int results and a mistake
 * count, starting empty or at zero.
 */
using System;
using System.Collections.Generic;

namespace WAVESCommonLib.src.dto.db
{

    [Serializable]
    public class AnswerKatachi : TraningAnswer
    {
        public List<TimeSpan> passedTime { get; set; } = new List<TimeSpan>();
        public List<int> correctList { get; set; } = new List<int>();
        public int mistakeNum { get; set; } = 0;
    }
}
