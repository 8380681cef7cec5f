/*
 * Random picks and shuffles over arrays and lists, with every random draw coming from one static
 * Random. The getRandomValueByList overloads pick an index with Random.Next(count) and return the
 * element there, except that some overloads return the index itself. The sortListRandom overloads
 * move items one at a time from the input into a new list at random, so the caller's list is empty
 * afterwards. Two Uri overloads shuffle again while the result matches a rejected order.
 * sortListRandom2 uses no randomness and builds an alternating pattern from two values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using WAVESCommonLib.src.dto.db;

namespace WAVESCommonLib.src.common.ExtensionMethods
{
    public static class RandomExtensions
    {
        /// <summary>
        /// One instance is created when the class is first used and is kept for every draw.
        /// </summary>
        private static Random cRandom = new Random();

        /// <summary>
        /// 指定数未満の乱数を取得する
        /// </summary>
        /// <param name="listCount"></param>
        /// <returns></returns>
        public static int getRand(int listCount)
        {
            // Random.Next(n) returns 0 to n-1. It returns 0 for n of 0 and throws
            // ArgumentOutOfRangeException for a negative n.
            return cRandom.Next(listCount);
        }

        /// <summary>
        /// double型配列
        /// </summary>
        /// <param name="selector"></param>
        /// <returns></returns>
        public static double getRandomValueByList(this double[] selector)
        {
            // For three items the index is 0, 1 or 2 with equal chance. With an empty array
            // getRand returns 0, and the indexing below throws IndexOutOfRangeException.
            int count = getRand(selector.Count());

            return selector[count];
        }

        /// <summary>
        /// int型配列
        /// </summary>
        /// <param name="selector"></param>
        /// <returns></returns>
        public static int getRandomValueByList(this int[] selector)
        {
            int count = getRand(selector.Count());
            
            return selector[count];
        }

        /// <summary>
        /// int型リスト
        /// </summary>
        /// <param name="selector"></param>
        /// <returns></returns>
        public static int getRandomValueByList(this List<int> selector)
        {
            // With an empty list the index is 0, and List indexing throws
            // ArgumentOutOfRangeException.
            int count = getRand(selector.Count());
            return selector[count];
        }

        /// <summary>
        /// Returns the position 0 to Count-1 rather than the element at it.
        /// </summary>
        public static int getRandomIndexByList(this List<int> selector)
        {
            return getRand(selector.Count());
        }
        
        public static Uri getRandomValueByList(this List<Uri> selector)
        {
            int count = selector.Count();
            int randomVal = cRandom.Next(count);
            return selector[randomVal];
        }

        public static QuestionKatachiImage getRandomValueByList(this List<QuestionKatachiImage> selector)
        {
            int count = selector.Count();
            int randomVal = cRandom.Next(count);
            return selector[randomVal];
        }


        public static string getRandomValueByList(this List<string> selector)
        {
            int count = selector.Count();
            int randomVal = cRandom.Next(count);
            return selector[randomVal];
        }

        /// <summary>
        /// The result is a random position in the outer list, not a Uri or an inner list.
        /// </summary>
        public static int getRandomValueByList(this List<List<Uri>> selector)
        {
            int selectorCount = selector.Count();
            int randomVal = cRandom.Next(selectorCount);
            return randomVal;
        }

        /// <summary>
        /// As with the overload above, only a random position 0 to Count-1 is returned.
        /// </summary>
        public static int getRandomValueByList(this List<int[]> selector)
        {
            int selectorCount = selector.Count();
            int randomVal = cRandom.Next(selectorCount);
            return randomVal;
        }

        /// <summary>
        /// Each pass picks one of the items still in selector, appends it and removes it, so each
        /// of the n! orders has equal chance. For [1,2,3], the first pick is from three items, the
        /// next from the two left, and the last is forced.
        /// </summary>
        public static List<int> sortListRandom(this List<int> selector)
        {
            List<int> randomList = new List<int>();

            // Count is read once because selector shrinks by one each pass, and the loop must
            // still run once per original item.
            int selectorCount = selector.Count();
            for (int i = 0; i < selectorCount; i++)
            {
                int remainingCount = selector.Count();
                int randomVal = cRandom.Next(remainingCount);
                randomList.Add(selector[randomVal]);
                // RemoveAt shifts later items down, so the range of remainingCount shrinks with
                // the list and no item is picked twice.
                selector.RemoveAt(randomVal);
            }

            return randomList;
        }

        /// <summary>
        /// This is the same draining shuffle as the int overload, and it leaves selector empty.
        /// </summary>
        public static List<string> sortListRandom(this List<string> selector)
        {
            List<string> randomList = new List<string>();

            int selectorCount = selector.Count();
            for (int i = 0; i < selectorCount; i++)
            {
                int remainingCount = selector.Count();
                int randomVal = cRandom.Next(remainingCount);
                randomList.Add(selector[randomVal]);
                selector.RemoveAt(randomVal);
            }

            return randomList;
        }

        public static List<string> sortListRandom2(this List<string> selector)
        {
            List<string> randomList = new List<string>();
            // Distinct keeps first-appearance order, so typeList[0] is the first value seen and
            // typeList[1] is the second different value.
            List<string> typeList = selector.Distinct().ToList();

            int firstCount = 0;
            int lastCount = 0;
            string firstStr = "";
            string lastStr = "";
            // Only the first two distinct values are counted. Any third distinct value is neither
            // counted nor placed in the result.
            foreach(string s in selector)
            {
                if (s.Equals(typeList[0]))
                {
                    firstCount++;
                    firstStr = s;
                }
                else if(s.Equals(typeList[1]))
                {
                    lastCount++;
                    lastStr = s;
                }
            }

            // The more frequent value fills the even positions and the other value fills the odd
            // ones, and on a tie the second value leads. For example, [a,b,a] gives a,b,a, while
            // [a,b] gives b,a.
            if (firstCount > lastCount)
            {
                // The result has selector.Count items, and selector itself is not modified.
                for (int i = 0; i < selector.Count; i++)
                {
                    if (i == 0)
                    {
                        randomList.Add(firstStr);
                    }
                    else if(i % 2 == 0)
                    {
                        randomList.Add(firstStr);
                    }
                    else
                    {
                        randomList.Add(lastStr);
                    }
                }
            }
            else
            {
                for (int i = 0; i < selector.Count; i++)
                {
                    if (i == 0)
                    {
                        randomList.Add(lastStr);
                    }
                    else if (i % 2 == 0)
                    {
                        randomList.Add(lastStr);
                    }
                    else
                    {
                        randomList.Add(firstStr);
                    }
                }
            }

            return randomList;
        }

        /// <summary>
        /// 2次元目をシャッフルして返す
        /// </summary>
        /// <param name="selector"></param>
        /// <returns></returns>
        public static List<List<Uri>> sortListRandom(this List<List<Uri>> selector)
        {
            // Only the order of the inner lists changes. Items inside each inner list keep their
            // order, and selector ends empty.
            List<List<Uri>> randomList = new List<List<Uri>>();

            int selectorCount = selector.Count();
            for (int i = 0; i < selectorCount; i++)
            {
                int remainingCount = selector.Count();
                int randomVal = cRandom.Next(remainingCount);
                randomList.Add(selector[randomVal]);
                selector.RemoveAt(randomVal);
            }

            return randomList;
        }

        public static List<Uri> sortListRandom(this List<Uri> selector)
        {
            List<Uri> randomList = new List<Uri>();

            int selectorCount = selector.Count();
            for (int i = 0; i < selectorCount; i++)
            {
                int remainingCount = selector.Count();
                int randomVal = cRandom.Next(remainingCount);
                randomList.Add(selector[randomVal]);
                selector.RemoveAt(randomVal);
            }

            return randomList;
        }

        /// <summary>
        /// Returns a shuffled order, as the overloads above do, unless it equals ngList element by
        /// element, in which case it shuffles again.
        /// </summary>
        public static List<Uri> sortListRandom(this List<Uri> selector,List<Uri> ngList)
        {
            List<Uri> randomList = new List<Uri>();

            int selectorCount = selector.Count();
            for (int i = 0; i < selectorCount; i++)
            {
                int remainingCount = selector.Count();
                int randomVal = cRandom.Next(remainingCount);
                randomList.Add(selector[randomVal]);
                selector.RemoveAt(randomVal);
            }

            // By the time of the retry, selector is empty, so the retry reshuffles randomList
            // itself. Items that can take no other order, such as a single item, keep theirs.
            if (randomList.Distinct().Count() > 1 && randomList.SequenceEqual(ngList))
            {
                // Each retry is a new uniform shuffle. With three distinct items, another match
                // with ngList has a chance of 1 in 6.
                randomList = randomList.sortListRandom(ngList);
            }

            return randomList;
        }

        /// <summary>
        /// ngList holds several rejected orders, and the result must differ from all of them.
        /// </summary>
        public static List<Uri> sortListRandom(this List<Uri> selector, List<List<Uri>> ngList)
        {
            List<Uri> randomList = new List<Uri>();

            int selectorCount = selector.Count();
            for (int i = 0; i < selectorCount; i++)
            {
                int remainingCount = selector.Count();
                int randomVal = cRandom.Next(remainingCount);
                randomList.Add(selector[randomVal]);
                selector.RemoveAt(randomVal);
            }

            bool isSeaquence = false;
            // SequenceEqual compares with Uri.Equals in order, so an ngList entry of a different
            // length never matches.
            foreach(List<Uri> nls in ngList)
            {
                if (randomList.SequenceEqual(nls))
                {
                    isSeaquence = true;
                    break;
                }
            }

            // The number of different orders of the items: n! over k! for each item repeated k times.
            double orders = 1;
            // For [a,a,b]: i=1 gives 1*1/1=1, i=2 gives 1*2/2=1 because a has appeared twice, and
            // i=3 gives 1*3/1=3. Those are the three orders aab, aba and baa. An empty list gives
            // 1.
            for (int i = 1; i <= randomList.Count; i++)
            {
                orders = orders * i / randomList.Take(i).Count(u => u.Equals(randomList[i - 1]));
            }
            // Counts the ngList entries that hold the same items as randomList, compared after
            // sorting by ToString text, and counts repeated entries once by their space-joined
            // text. For [a,a,b], an ngList of aab, aba, aab gives 2, which is below 3, so a retry
            // can still succeed.
            int ngOrders = ngList.Where(nls => nls.OrderBy(u => u.ToString()).SequenceEqual(randomList.OrderBy(u => u.ToString()))).Select(nls => string.Join(" ", nls)).Distinct().Count();

            // Reshuffles until the order matches no entry in ngList. When ngList holds every
            // order of the items, none is left and this order is kept.
            if (isSeaquence && ngOrders < orders)
            {
                randomList = randomList.sortListRandom(ngList);
            }

            return randomList;
        }
        /// <summary>
        /// Only the positions of the arrays change. The same array references are moved into the
        /// new list unchanged.
        /// </summary>
        public static List<int[]> sortListRandom(this List<int[]> selector)
        {
            List<int[]> randomList = new List<int[]>();

            int selectorCount = selector.Count();
            for (int i = 0; i < selectorCount; i++)
            {
                int remainingCount = selector.Count();
                int randomVal = cRandom.Next(remainingCount);
                randomList.Add(selector[randomVal]);
                selector.RemoveAt(randomVal);
            }

            return randomList;
        }

        /// <summary>
        /// This is the same draining shuffle for System.Windows.Point values.
        /// </summary>
        public static List<Point> sortListRandom(this List<Point> selector)
        {
            List<Point> randomList = new List<Point>();

            int selectorCount = selector.Count();
            for (int i = 0; i < selectorCount; i++)
            {
                int remainingCount = selector.Count();
                int randomVal = cRandom.Next(remainingCount);
                randomList.Add(selector[randomVal]);
                selector.RemoveAt(randomVal);
            }

            return randomList;
        }

        public static int getRandomValue(this int selector)
        {
            // Returns 0 to selector-1. For 0 it returns 0, and a negative value throws.
            int randomVal = cRandom.Next(selector);
            return randomVal;
        }

        public static float getRandomValue(this float[] selector)
        {
            int selectorCount = selector.Count();
            // An empty array gives index 0, and the indexing below throws
            // IndexOutOfRangeException.
            int randomVal = cRandom.Next(selectorCount);
            return selector[randomVal];
        }
    }
}
