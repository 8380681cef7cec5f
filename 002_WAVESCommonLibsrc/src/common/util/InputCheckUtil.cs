/*
 * Static input validators for text entered on screens: ASCII letters and digits, length ranges or
 * exact lengths, and calendar dates. Each returns true or false; date checking pads month and day
 * with StringUtil before an exact parse.
 */
using log4net;
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace WAVESCommonLib.src.common.util
{
    public class InputCheckUtil
    {
        /// <summary>
        /// 半角英数チェック
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static bool checkAsciiText(String text)
        {
            // The + requires at least one character, so an empty string fails; only ASCII letters
            // and digits match.
            if (!Regex.Match(text, "^[a-zA-Z0-9]+$").Success)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 文字数チェック
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static bool checkTextSize(String text, int minSize, int maxSize)
        {
            // Null or empty is rejected before any bounds test, even when minSize is 0.
            if (String.IsNullOrEmpty(text))
            {
                return false;
            }
            else
            {
                // Both bounds are inclusive: with min 2 and max 4, "abc" (length 3) passes and
                // "abcde" fails.
                if (minSize > text.Length)
                {
                    return false;
                }
                else if (maxSize < text.Length)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// 文字数チェック(一致)
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static bool checkTextSize(String text, int Size)
        {
            if (String.IsNullOrEmpty(text))
            {
                return false;
            }
            else
            {
                // Exact length only: Size 4 accepts "1234" and rejects "123".
                if (Size != text.Length)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// 半角数字チェック
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static bool checkNumberText(String text)
        {
            // [0-9] matches ASCII digits only, so full-width digits fail.
            if (!Regex.Match(text, "^[0-9]+$").Success)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 日付テキストチェック
        /// </summary>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <param name="day"></param>
        /// <returns></returns>
        public static bool checkDateText(String year, String month, String day)
        {
            String targetDate = "";
            // Year "2020", month "2", day "9" becomes "2020/02/09"; a month longer than two digits
            // is cut to its last two.
            targetDate = year + "/" + StringUtil.getZeroPaddingText(month, 2) + "/" + StringUtil.getZeroPaddingText(day, 2);
            try
            {
                // Impossible dates such as "2021/02/29" throw here and give false, so this checks
                // the calendar, not just the format.
                DateTime.ParseExact(targetDate, "yyyy/MM/dd", DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
    }
}
