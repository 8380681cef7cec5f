/*
 * Checks two helpers: the toList export of answer records, which writes each field as one text
 * column, and PagerUtil.getPageList, which cuts a record list into one page and numbers the page
 * links around it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WAVESCommonLib.src.common.util;
using WAVESCommonLib.src.dto.db;
using WAVESCommonLib.src.dto.page;
using Xunit;

namespace Tests
{
    public class ExportAndPagingTest
    {
        [Fact]
        public void answerColumns_inTheirOrder()
        {
            var masu = new AnswerMasu
            {
                level = 3,
                passedTime = new List<TimeSpan> { TimeSpan.FromMilliseconds(1500), TimeSpan.FromMilliseconds(250) },
                questionList = new List<int> { 3, 1, 2 },
                answerList = new List<string> { "a", "b" },
                correctAnswer = true
            };
            // Times are seconds with one decimal, 1500 ms giving 1.5 and 250 ms giving 0.3, and
            // lists are joined with '/'; a record with only a level gives five empty columns.
            Assert.Equal(new[] { "1.5/0.3", "3", "3/1/2", "a/b", "True" }, masu.toList());
            Assert.Equal(new[] { "", "", "", "", "" }, new AnswerMasu { level = 3 }.toList());

            var line = new AnswerLineConnect
            {
                level = 2,
                passedTime = TimeSpan.FromMilliseconds(12345),
                question1 = new List<int[]> { new[] { 1, 2 }, new[] { 3, 4 } },
                question2 = null,
                currectResult = false,
                answerResult1 = new List<int[]> { new[] { 1, 2 } },
                answerResult2 = new List<int[]>()
            };
            // 12345 ms becomes 12.3, int pairs are written as 'a-b' joined by '/', a null or empty
            // list gives an empty column and false becomes 0.
            Assert.Equal(new[] { "12.3", "2", "1-2/3-4", "", "0", "1-2", "" }, line.toList(true));
        }

        static List<object> records(int count)
        {
            return Enumerable.Range(1, count).Cast<object>().ToList();
        }

        [Fact]
        public void getPageList_slicesAndNumbersThePages()
        {
            // Page 4 of size 10 skips (4-1)*10 = 30 records and holds 31 to 40; the five links are
            // centred on 4 and 80 / 10 gives 8 pages.
            PageControlDto middle = PagerUtil.getPageList(4, 10, records(80));
            Assert.Equal(new[] { 2, 3, 4, 5, 6 }, middle.pageList);
            Assert.Equal(new object[] { 31, 32, 33, 34, 35, 36, 37, 38, 39, 40 }, middle.pageDataList);
            Assert.Equal(8, middle.maxPageCount);

            // Only three records remain on the last page, and from/to give their range.
            PageControlDto last = PagerUtil.getPageList(3, 10, records(23));
            Assert.Equal(new[] { 1, 2, 3 }, last.pageList);
            Assert.Equal(new object[] { 21, 22, 23 }, last.pageDataList);
            Assert.Equal(new[] { 21, 23 }, new[] { last.fromListCount, last.toListCount });

            PageControlDto empty = PagerUtil.getPageList(1, 10, records(0));
            Assert.Equal(new[] { 1 }, empty.pageList);
            Assert.Empty(empty.pageDataList);
            Assert.Equal(0, empty.maxPageCount);
        }
    }
}
