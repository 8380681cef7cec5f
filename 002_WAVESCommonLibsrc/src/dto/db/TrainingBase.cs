/*
 * A data-contract base for training records adds add_date, which starts empty, and ser, which
 * starts at 0, serialized under those names.
 */
using System.Runtime.Serialization;

namespace WAVESCommonLib.src.dto.db
{
    [DataContract]
    public class TrainingBase : Base
    {
        [DataMember(Name = "add_date")]
        public string add_date { get; set; } = "";
        [DataMember(Name = "ser")]
        public int ser { get; set; } = 0;

    }
}
