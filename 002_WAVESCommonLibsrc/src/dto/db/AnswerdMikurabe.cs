/*
 * Serializable result of one attempt: elapsed time, a list of int answer results, and mistake and
 * unanswered counts that start at zero.
 */
using System;
using System.Collections.Generic;

namespace WAVESCommonLib.src.dto.db
{
    [Serializable]
    public class AnswerdMikurabe : TraningAnswer
    {
        public TimeSpan passedTime { get; set; } = new TimeSpan();

        public List<int> answerResultList { get; set; } = new List<int>();
        public int mistakeNum { get; set; } = 0;
        public int unAnsweredNum { get; set; } = 0;


    }
}
