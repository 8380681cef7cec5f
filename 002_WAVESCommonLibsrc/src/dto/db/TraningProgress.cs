/*
 * A serializable pair of level and isPerfect, both set through the only constructor, so the type
 * has no parameterless constructor.
 */
namespace WAVESCommonLib.src.dto.db
{
    [System.Serializable]
    public class TraningProgress
    {
        public int level { get; set; }
        public int isPerfect { get; set; }
        public TraningProgress(int level, int isPerfect)
        {
            this.level = level;
            this.isPerfect = isPerfect;
        }

    }
}
