/*
 * A serializable holder keeps elapsed play time during a training. startTime starts at DateTime
 * tick 0, savePath starts as null and totalTime starts at 0.
 */
using System;

namespace WAVESCommonLib.src.dto.db
{
    /// <summary>
    /// トレーニングのプレイ中に、その間の経過時間を一時的に保存しておくためのDTO
    /// </summary>
    [System.Serializable]
    public class TrainingTimeData
    {
        public DateTime startTime = new DateTime(0);
        public string savePath = null;
        public int totalTime = 0;
    }
}
