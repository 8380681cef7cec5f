/*
 * Tests Reward's sticker rows, kept per pupil profile id and training number, on a fresh database
 * each time. compReword grants a finished game's stickers, changeReword sets stickers up to a
 * chosen level, and the deletes remove rows by training or by pupil. selectRewardData and the
 * isNew flag mark earned stickers as unseen until a row is updated.
 */
using System.Collections.Generic;
using System.Linq;
using WAVESCommonLib.src.dto.db;
using Xunit;

namespace Tests
{
    public class RewardTest
    {
        /// <summary>
        /// Keeps one training's definition ids and sorts them, so the assertions do not depend on
        /// row order.
        /// </summary>
        static int[] levels(List<Reward> rewards, int trainningNo)
        {
            return rewards.Where(r => r.trainning_no == trainningNo).Select(r => r.reward_definition_id).OrderBy(l => l).ToArray();
        }

        [Fact]
        public void compReword_recordsTheGamesStickersOnce()
        {
            TestSetup.freshDatabase();
            TestSetup.withConnection(conn =>
            {
                Reward.compReword(conn, 1, 7);
                // Calling it a second time must add no duplicate rows, so training 7 still has
                // only levels 5 and 10.
                Reward.compReword(conn, 1, 7);
                Assert.Equal(new[] { 5, 10 }, levels(Reward.select(conn, 1), 7));
                Reward.compReword(conn, 1, 1);
                // Training 1 grants ten stickers.
                Assert.Equal(10, levels(Reward.select(conn, 1), 1).Length);
                Reward.compReword(conn, 1, 9);
                Assert.Equal(30, levels(Reward.select(conn, 1), 9).Max());
            });
        }

        [Fact]
        public void stickers_markedEarnedAndNew_untilUpdated()
        {
            TestSetup.freshDatabase();
            TestSetup.withConnection(conn =>
            {
                // Choosing level 12 gives the stickers at levels 5 and 10, which are at or below
                // it.
                Reward.changeReword(conn, 1, 2, 12);
                Assert.Equal(new[] { 5, 10 }, levels(Reward.select(conn, 1), 2));

                List<RewardData> data = Reward.selectRewardData(conn, 1);
                // Only earned stickers have isGet set, and these are the two rows just granted.
                Assert.Equal(new[] { 5, 10 }, data.Where(d => d.isGet).Select(d => d.level));
                Assert.All(data.Where(d => d.isGet), d => { Assert.Equal(2, d.trainningNo); Assert.True(d.isNew); });

                Reward seen = Reward.selectRewardByKey(conn, 1, 2, 10);
                // isNew is an int on the row but a bool in RewardData; writing 0 through update
                // marks this one sticker as seen.
                seen.isNew = 0;
                seen.update(conn);
                Assert.Equal(0, Reward.selectRewardByKey(conn, 1, 2, 10).isNew);
                Assert.False(Reward.selectRewardData(conn, 1).Single(d => d.trainningNo == 2 && d.level == 10).isNew);
                Assert.True(Reward.selectRewardData(conn, 1).Single(d => d.trainningNo == 2 && d.level == 5).isNew);

                // A lower level chosen later leaves only the stickers up to it.
                Reward.changeReword(conn, 1, 2, 5);
                Assert.Equal(new[] { 5 }, levels(Reward.select(conn, 1), 2));
            });
        }

        [Fact]
        public void deletes_removeOnlyTheirRows()
        {
            TestSetup.freshDatabase();
            TestSetup.withConnection(conn =>
            {
                Reward.compReword(conn, 1, 7);
                Reward.compReword(conn, 1, 8);
                Reward.compReword(conn, 2, 7);
                Reward.deleteByTrainningNo(conn, 1, 7);
                Assert.Empty(levels(Reward.select(conn, 1), 7));
                // Training 8 grants four stickers and keeps them after training 7 is deleted.
                Assert.Equal(4, levels(Reward.select(conn, 1), 8).Length);
                Reward.deleteByProfileId(conn, 1);
                Assert.Empty(Reward.select(conn, 1));
                // Pupil 2's two training-7 rows survive the delete of pupil 1.
                Assert.Equal(2, Reward.select(conn, 2).Count);
            });
        }
    }
}
