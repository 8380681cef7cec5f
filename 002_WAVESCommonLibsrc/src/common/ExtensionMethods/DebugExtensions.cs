/*
 * Extension methods that print every element of an int, string or Uri list to the console, one
 * element per line, in list order. The three overloads differ only in element type.
 */
using System;
using System.Collections.Generic;

namespace WAVESCommonLib.src.common.ExtensionMethods
{
    public static class DebugExtensions
    {
        /// <summary>
        /// デバッグリスト
        /// </summary>
        /// <param name="list"></param>
        public static void debugList(this List<int> list)
        {
            // An empty list prints nothing.
            foreach (int i in list)
            {
                Console.WriteLine(i);
            }
        }

        /// <summary>
        /// デバッグ用リスト(string)
        /// </summary>
        /// <param name="list"></param>
        public static void debugList(this List<string> list)
        {
            foreach (string s in list)
            {
                Console.WriteLine(s);
            }
        }

        /// <summary>
        /// デバッグ用リスト(Uri)
        /// </summary>
        /// <param name="list"></param>
        public static void debugList(this List<Uri> list)
        {
            foreach (Uri s in list)
            {
                // A Uri is printed as its ToString() text.
                Console.WriteLine(s);
            }
        }

    }
}
