/*
 * A serializable object describes one test slot, identified by contentsId, with flags for
 * selected, run and marked plus a run date. toList turns it into a single display cell, and an
 * empty contentsId marks a blank placeholder slot.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Security.Policy;
using System.Windows;
using System.Windows.Controls;
using WAVESCommonLib.src.common.aop;
using WAVESCommonLib.src.common.constants;
using WAVESCommonLib.src.common.util;

namespace WAVESCommonLib.src.dto.db
{
    /// <summary>
    /// 検査のDTO
    /// </summary>
    [System.Serializable]
    public class Test : CommonDBDto
    {
        /// <summary>
        /// An empty string here marks a blank slot, and toList checks for that.
        /// </summary>
        public string contentsId { get; set; } = "";

        public bool isSelect { get; set; } = false;
        public bool isRun { get; set; } = false;
        public string runDate { get; set; } = "";
        public bool isMarked { get; set; } = false;

        /// <summary>
        /// 名前より取れて便利なので
        /// </summary>
        /// <param name="contentsId"></param>
        public Test(string contentsId)
        {
            this.contentsId = contentsId;
        }

        /// <summary>
        /// 日付が入っているものはそれを出し、空はブランク
        /// </summary>
        /// <returns></returns>
        public List<string> toList()
        {
            List<string> ret = new List<string>();
            // Example: Test("") always gives [""], even when runDate has a value; any other id
            // gives [runDate], which may itself be "".
            if("".Equals(contentsId))
            {
                ret.Add("");
            }
            else
            {
                ret.Add(runDate);
            }
            return ret;
        }

    }
}
