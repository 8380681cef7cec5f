/*
 * Holds the values read from the file waves.setting in the save-data folder: license code, user id
 * and password, three kbn codes that default to -1, CPU ids and a to_date string.
 */
using System;
using WAVESCommonLib.src.common.util;

namespace WAVESCommonLib.src.dto.page
{

    [Serializable]
    public class SettingFileDto
    {
        public string license_cd { get; set; } = "";
        public string user_id { get; set; } = "";
        public string password { get; set; } = "";
        public int app_kbn { get; set; } = -1;
        public int use_kbn { get; set; } = -1;
        public int school_kbn { get; set; } = -1;
        public string cpu_id { get; set; } = "";
        public string top_cpu_id { get; set; } = "";

        public string to_date { get; set; } = "";

        /// <summary>
        /// The path is the save-data path plus the file name joined by plain concatenation. The
        /// method returns exactly what FileUtil.readFile gives, and the instance created first is
        /// discarded.
        /// </summary>
        public static SettingFileDto getSettingFileValues()
        {
            SettingFileDto dto = new SettingFileDto();
            string filePath = FileUtil.getSaveDataPath() + "waves.setting";
            dto = FileUtil.readFile<SettingFileDto>(filePath);
            return dto;

        }

    }
}
