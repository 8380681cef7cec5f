/*
 * Empty serializable base with a parameterless constructor; it holds no state of its own.
 */
using System;

namespace WAVESCommonLib.src.dto.db {
  [Serializable]
  public class BaseDto {
    #region Constractor
    public BaseDto() { }
    #endregion Constractor
  }
}
