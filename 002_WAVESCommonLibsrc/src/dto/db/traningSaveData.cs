/*
 * Tracks a run of training answers and decides the next level from them. addProgress keeps at most
 * three recent entries and clears them when the answer result changes. It moves the level one step
 * only after three equal results at one level. Once at least two earlier entries exist, it limits
 * the result to -2 through 50 and skips 0. The flags report whether the latest call raised the
 * level and whether it passed the top.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WAVESCommonLib.src.common.constants;
using WAVESCommonLib.src.common.ExtensionMethods;

namespace WAVESCommonLib.src.dto.db
{
    [Serializable]
    public class TraningSaveData
    {
        public int nextLevel = 0;
        private List<TraningProgress> progressList = new List<TraningProgress>();
        public DateTime traningStartDateTime { set; get; }
        public DateTime traningEndDateTime { set; get; }
        public bool isLevelUp = false;
        public bool isLevelUpMaxOver = false;

        public int addProgress(TraningProgress progress)
        {
            // Both flags describe only the current call.
            this.isLevelUpMaxOver = false;
            this.isLevelUp = false;
            //今回の解答の登録を行う
            int nowLevel = progress.level;
            int nowAnswer = progress.isPerfect;

            // The newest entry sits at index Count-1. A result that differs from it clears the
            // list, so the list only holds a streak of equal results.
            int cCount = this.progressList.Count;

            if (cCount == 1)
            {
                if(progressList[0].isPerfect != nowAnswer)
                {
                    progressList.Clear();
                }
            }
            else if(cCount == 2)
            {
                if (progressList[1].isPerfect != nowAnswer)
                {
                    progressList.Clear();
                }
            }
            else if (cCount == 3)
            {
                if (progressList[2].isPerfect != nowAnswer)
                {
                    progressList.Clear();
                }
            }

            //登録件数が3になったら古いデータから削除
            if (progressList.Count == 3)
            {
                // Dropping the oldest of three leaves two, so together with the new answer three
                // entries are compared.
                progressList.RemoveAt(0);
            }
            else if (progressList.Count < 2)
            {
                // With fewer than two earlier entries no decision is made. The level is returned
                // as given, and the limits below are not applied.
                progressList.Add(new TraningProgress(nowLevel, nowAnswer));
                nextLevel = nowLevel;
                return nowLevel;
            }

            // For example, three perfect answers at level 5 return 5, 5, then 6. At level 6 the
            // next two answers return 6 because level-5 entries remain, and the third returns 7.
            if (nowLevel == progressList[0].level && nowLevel == progressList[1].level)
            {
                if (progressList[0].isPerfect == TraningConstants.PERFECT && progressList[1].isPerfect == TraningConstants.PERFECT && nowAnswer == TraningConstants.PERFECT)
                {
                    //連続正解だった場合、講師をあげる
                    nextLevel = nowLevel + 1;
                    isLevelUp = true;
                }
                else if (progressList[0].isPerfect == TraningConstants.BAD && progressList[1].isPerfect == TraningConstants.BAD && nowAnswer == TraningConstants.BAD)
                {
                    //連続不正解だった場合、講師をさげる
                    nextLevel = nowLevel - 1;
                }
                else
                {
                    //正解と不正解が混ざっていた場合は講師のレベルを変えない
                    nextLevel = nowLevel;
                }

                //進捗情報に今回のデータを1つ追加する
                progressList.Add(new TraningProgress(nowLevel, nowAnswer));
            }
            else
            {
                //講師が混ざっていたので、講師のレベルを変更しない
                nextLevel = nowLevel;
                //進捗情報に今回のデータを1つ追加する
                progressList.Add(new TraningProgress(nowLevel, nowAnswer));
            }

            // Level 0 is skipped, so one step down from 1 or up from -1 both give 1.
            if (nextLevel == 0)
            {
                nextLevel = 1;
            }

            if (nextLevel <= -3)
            {
                nextLevel = -2; //2択の読みタスクからレベルを戻せば平仮名のドリルを体験できるので
            }
            else if(nextLevel > 50)
            {
                // Reaching 51 from 50 returns 50 with both isLevelUp and isLevelUpMaxOver set.
                nextLevel = 50;
                isLevelUpMaxOver = true;
            }

            return nextLevel;
        }

        public List<TraningProgress> getProgressList()
        {
            // Returns the live list, not a copy, so changes to it affect later addProgress calls.
            return progressList;
        }
    }
}
