/*
 * Serializable result of one attempt: elapsed time, two int history lists with a list of double
 * timings, NG counters and a limit that start at zero, and a chase flag. All lists start empty.
 */
using System;
using System.Collections.Generic;

namespace WAVESCommonLib.src.dto.db
{
    [Serializable]
    public class AnswerIrairaMeiro : TraningAnswer
    {
        public TimeSpan passedTime { get; set; } = new TimeSpan();

        public List<int> masuHistory { get; set; } = new List<int>();
        public List<int> paletteHistory { get; set; } = new List<int>();
        public List<double> paletteTime { get; set; } = new List<double>();
        public int ngCount { get; set; } = 0;
        public int limit { get; set; } = 0;
        public bool isChase { get; set; } = false;
        public int blockNgCount { get; set; } = 0;

    }
}
