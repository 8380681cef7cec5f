/*
 * A serializable object carries a training level and an int isPerfect value.
 */
namespace WAVESCommonLib.src.dto.db
{
    [System.Serializable]
    public class TraningAnswer : CommonDBDto
    {
        public int level { get; set; }
        public int isPerfect { get; set; }

    }
}
