/*
 * An abstract data-contract base for training answers: it inherits add_date and ser, and each
 * subclass must write itself through a SQLite connection.
 */
using System.Data.SQLite;
using System.Runtime.Serialization;
using System.Windows.Annotations;

namespace WAVESCommonLib.src.dto.db
{
    [DataContract]
    public abstract class TrainingAnswer : TrainingBase
    {
        public abstract void insert(SQLiteConnection conn);
    }
}
