/*
 * Derives from CommonDBDto and adds a uuid string and an integer childrenSeq, both with defaults
 * and without DataMember attributes.
 */
using System;
using WAVESCommonLib.src.dto.db;

namespace WAVESCommonLib.src.dto.db {
  [Serializable]
  public class Control : CommonDBDto {
    #region Property
    public string uuid { get; set; } = "";
    public int childrenSeq { get; set; } = 0;
    #endregion Property
  }
}
