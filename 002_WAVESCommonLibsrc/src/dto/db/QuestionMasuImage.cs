/*
 * Holds one square's state: blank and flash flags stored as ints, an image path and index, and its
 * Button, which stays null until assigned.
 */
using System.Data.SQLite;
using System.Windows.Controls;
using System.Windows;

namespace WAVESCommonLib.src.dto.db
{
    public class QuestionMasuImage : CommonDBDto
    {
        public int isBlank { get; set; } = 0;
        public int isFlash { get; set; } = 0;
        public string imagePath { get; set; } = "";
        public int imageIndex { get; set; } = 0;
        public Button questionButton = null;
    }
}
