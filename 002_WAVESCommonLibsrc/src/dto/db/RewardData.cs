/*
 * One catalog reward: its training number and level milestone, and whether the profile has earned
 * it and still sees it as new.
 */
using System;

namespace WAVESCommonLib.src.dto.db
{

    [Serializable]
    public class RewardData: CommonDBDto
    {
        public int trainningNo { get; set; }
        public int level { get; set; }
        public bool isGet { get; set; }
        public bool isNew { get; set; }

        public RewardData(int trainningNo, int level, bool isGet, bool isNew)
        {
            this.trainningNo = trainningNo;
            this.level = level;
            this.isGet = isGet;
            this.isNew = isNew;
        }
    }
}
