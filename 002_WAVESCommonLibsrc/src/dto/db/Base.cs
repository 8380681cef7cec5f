/*
 * Data-contract base holding only profile_id, which is serialized under that name and defaults to
 * 0.
 */
using System.Runtime.Serialization;

namespace WAVESCommonLib.src.dto.db
{
  [DataContract]
  public class Base {
    #region Property(Serialized)
    [DataMember(Name = "profile_id")]
    public int profile_id { get; set; } = 0;
    #endregion property(Serialized)
  }
}
