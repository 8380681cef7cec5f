/*
 * String helpers: fixed-width zero padding, joining int lists and time lists with separators, and
 * re-formatting date text. The join methods build into a StringBuilder and return "" for null or
 * empty input, except the TimeSpan one, which reads passedTime without a null check. Date
 * conversion returns the input unchanged when it cannot be parsed.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Text;

namespace WAVESCommonLib.src.common.util
{
    public class StringUtil
    {
        /// <summary>
        /// パディング
        /// </summary>
        /// <param name="targetText"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public static string getZeroPaddingText(string targetText, int size)
        {
            // Prepends size zeros, then keeps the last size characters: ("7", 2) gives "007" then
            // "07". Longer input is truncated, so ("2024", 2) gives "24", and null acts as empty,
            // giving "00".
            StringBuilder innerText = new StringBuilder("");

            for (int i = 0; i < size; i++)
            {
                innerText.Append("0");
            }

            string paddingText = innerText.ToString() + targetText;
            return paddingText.Substring(paddingText.Length - size);
        }

        /// <summary>
        /// intリスト配を指定の区切り文字でつなげてStringを作成する。
        /// </summary>
        /// <param name="intArrayList"></param>
        /// <param name="listSepStr"></param>
        /// <param name="intArraySepStr"></param>
        /// <returns></returns>
        public static string converIntArrayListToString(List<int[]> intArrayList, String listSepStr, String intArraySepStr)
        {
            StringBuilder strBuilder = new StringBuilder();

            if (intArrayList != null)
            {
                for (int i = 0; i < intArrayList.Count; i++)
                {
                    // [[1,2],[3]] with ";" and "," gives "1,2;3"; an empty inner array adds
                    // nothing between the separators.
                    if (i != 0) strBuilder.Append(listSepStr);

                    for (int j = 0; j < intArrayList[i].Length; j++)
                    {
                        if (j != 0) strBuilder.Append(intArraySepStr);
                        strBuilder.Append(intArrayList[i][j].ToString());
                    }
                }
            }

            return strBuilder.ToString();
        }

        /// <summary>
        /// intリストを指定の区切り文字でつなげてStringを作成する。
        /// </summary>
        /// <param name="list"></param>
        /// <param name="listSepStr"></param>
        /// <returns></returns>
        public static string converIntListToString(List<int> list, String listSepStr)
        {
            StringBuilder strBuilder = new StringBuilder();

            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (i != 0) strBuilder.Append(listSepStr);
                    // [4,5,6] with "," gives "4,5,6"; a null or empty list gives "".
                    strBuilder.Append(list[i].ToString());
                }
            }

            return strBuilder.ToString();
        }

        /// <summary>
        /// タイムリストを秒区切りでつなげてStringを作成する。
        /// </summary>
        /// <param name="passedTime"></param>
        /// <returns></returns>
        public static string converTimespanToString(List<TimeSpan> passedTime)
        {
            StringBuilder strBuilder = new StringBuilder();

            for (int i = 0; i < passedTime.Count; i++)
            {
                if (i != 0) strBuilder.Append("/");

                // 1234 ms becomes "1.2"; the decimal mark follows the current culture.
                string passSecond = (passedTime[i].TotalMilliseconds / 1000d).ToString("0.0");
                strBuilder.Append(passSecond);
            }

            return strBuilder.ToString();
        }

        /// <summary>
        /// 日付フォーマット変更
        /// </summary>
        /// <param name="targetText"></param>
        /// <param name="beforeFormat"></param>
        /// <param name="afterFormat"></param>
        /// <returns></returns>
        public static String convertTextDateFormat(String targetText, String beforeFormat, String afterFormat)
        {
            String format = "";
            try
            {
                // Parsed with the invariant culture: "20100407" from "yyyyMMdd" to "yyyy年MM月dd日"
                // gives "2010年04月07日".
                format = DateTime.ParseExact(targetText, beforeFormat, System.Globalization.CultureInfo.InvariantCulture).ToString(afterFormat);
            }
            catch (Exception)
            {
                // On failure, the input is returned as-is, so callers cannot tell converted text
                // from unconverted text.
                format = targetText;
            }

            return format;
        }

    }
}
