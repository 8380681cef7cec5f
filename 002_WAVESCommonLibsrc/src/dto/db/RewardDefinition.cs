/*
 * Holds how one reward is presented: level, type, thumbnail and file names, label, text and sound
 * name. All are public fields that the constructor sets once from its arguments.
 */
using System.Data.SQLite;

namespace WAVESCommonLib.src.dto.db
{
    public class RewardDefinition : CommonDBDto
    {
        public int level = 0;
        public int type = 0;
        public string thumName = "";
        public string fileName = "";
        public string label = "";
        public string text = "";
        public string soundName = "";
        public RewardDefinition(int level, int type, string thumName, string fileName, string label, string text, string soundName)
        {
            this.level = level;
            this.type = type;
            this.thumName = thumName;
            this.fileName = fileName;
            this.label = label;
            this.text = text;
            this.soundName = soundName;
        }

    }
}
