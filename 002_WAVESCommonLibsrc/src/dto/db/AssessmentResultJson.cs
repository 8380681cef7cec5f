/*
 * Serializable container that groups a profile, its progress, a diffProgressList of Progress
 * entries and a list of AssessmentBiko entries. Every member starts non-null, so an empty result
 * still serializes with objects and lists.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using WAVESCommonLib.src.dto.db;

namespace WAVESCommonLib.src.dto.db {
  [DataContract]
  public class AssessmentResultJson : BaseDto {
    #region Constractor
    public AssessmentResultJson() { }
    #endregion Constractor

    #region Property(Serialized)
    /// <summary>
    /// profile and assessmentBikoList are public fields rather than properties; DataMember
    /// serializes both kinds the same way.
    /// </summary>
    [DataMember(Name = "profile")]
    public Profile profile = new Profile();
    [DataMember(Name = "progress")]
    public Progress progress { get; set; } = new Progress();
    [DataMember(Name = "diffProgressList")]
    public List<Progress> diffProgressList { get; set; } = new List<Progress>();
    [DataMember(Name = "assessmentBikoList")]
    public List<AssessmentBiko> assessmentBikoList = new List<AssessmentBiko>();
    #endregion property(Serialized)
  }
}
