/*
 * Abstract serializable base with a default toList that returns an empty list, and a helper that
 * formats elapsed times as seconds.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using System;
using WAVESCommonLib.src.dto.db;

namespace WAVESCommonLib.src.dto.db {
  [Serializable]
  public abstract class CommonDBDto {
    #region Method(Member)
    public virtual List<string> toList(bool isOutput = false) {
      return new List<string>();
    }

    /// <summary>
    /// Each span becomes seconds with one decimal place, joined by "/" in list order. For example,
    /// 2.5 s and 0.3 s give "2.5/0.3", and an empty list gives "". The current culture decides the
    /// decimal separator.
    /// </summary>
    protected string converTimespanToString(List<TimeSpan> passedTime) {
      var ret = new StringBuilder();
      for (int i = 0; i < passedTime.Count; i++) {
        if (i != 0) ret.Append("/");
        var diff = (passedTime[i].TotalMilliseconds / 1000).ToString("0.0");
        ret.Append(diff);
      }
      return ret.ToString();
    }
    #endregion Method(Member)
  }
}
