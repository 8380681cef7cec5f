/*
 * Serializable result of one attempt: elapsed time, three lists of level and isPerfect entries,
 * and a timeout flag. The lists start empty rather than null, so callers can add entries without
 * creating them first.
 */
using System;
using System.Collections.Generic;

namespace WAVESCommonLib.src.dto.db
{
    [Serializable]
    public class AnswerEnpituMeijin: TraningAnswer
    {
        public TimeSpan passedTime { get; set; } = new TimeSpan();

        public List<AnswerEnpituMeijinData> nuriResult { get; set; } = new List<AnswerEnpituMeijinData>();
        public List<AnswerEnpituMeijinData> kakomiResult { get; set; } = new List<AnswerEnpituMeijinData>();
        public List<AnswerEnpituMeijinData> ouhukuResult { get; set; } = new List<AnswerEnpituMeijinData>();
        public bool isTimeOut { get; set; } = false;

    }

    [Serializable]
    public class AnswerEnpituMeijinData
    {
        public int level { get; set; } 
        public int isPerfect { get; set; }             
    }
}
