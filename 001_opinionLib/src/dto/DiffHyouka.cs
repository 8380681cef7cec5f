/*
 * Holds four integers for a score comparison, each serialized under its own name and defaulting to
 * 0 when created with new.
 */
using System.Runtime.Serialization;

namespace opinion.Lib.dto
{
    public class DiffHyouka
    {
        [DataMember(Name = "diff_hyoukaten1")]
        public int diff_hyoukaten1 { get; set; } = 0;
        [DataMember(Name = "diff_hyoukaten2")]
        public int diff_hyoukaten2 { get; set; } = 0;
        [DataMember(Name = "diff_num")]
        public int diff_num { get; set; } = 0;
        [DataMember(Name = "diff_appearance_rate")]
        public int diff_appearance_rate { get; set; } = 0;
    }
}
