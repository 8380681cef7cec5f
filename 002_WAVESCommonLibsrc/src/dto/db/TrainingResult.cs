/*
 * An abstract data-contract base for training results adds level, result and app_version to the
 * add_date and ser inherited from TrainingBase. Each subclass must write itself to SQLite through
 * insert.
 */
using System.Data.SQLite;
using System.Runtime.Serialization;

namespace WAVESCommonLib.src.dto.db
{
    [DataContract]
    public abstract class TrainingResult : TrainingBase
    {
        [DataMember(Name = "level")]
        public int level { get; set; } = 0;
        [DataMember(Name = "result")]
        public int result { get; set; } = 0;
        [DataMember(Name = "app_version")]
        public string app_version { get; set; } = "";

        public abstract void insert(SQLiteConnection conn);
    }
}
