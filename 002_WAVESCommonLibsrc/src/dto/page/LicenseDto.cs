/*
 * Carries license data to and from the license server and into the local settings file. Only
 * members marked DataMember go into the JSON built by Json.NET, which honours the DataContract
 * opt-in, so error_msg stays local. The int fields start at -1 to mark that no value has been set.
 * convertSettingFile maps a license onto a SettingFileDto, and createSettingFile writes that
 * mapping to the settings file.
 */
namespace WAVESCommonLib.src.dto.page
{
    using System.Runtime.Serialization;
    using WAVESCommonLib.src.common.util;

    /// <summary>
    ///
    /// サーバ側通信用と、ライセンス情報管理画面で使う。
    /// 
    /// </summary>
    [DataContract]
    public class LicenseDto
    {
        // サーバ通信で使う項目
        [DataMember(Name = "status")]
        public int status { get; set; } = -1; // 偽の値が入る
        /// <summary>
        /// This has no DataMember attribute, so it is neither sent nor filled from server JSON. The
        /// request methods set it, and an empty value after a call means the call succeeded.
        /// </summary>
        public string error_msg { get; set; } = "";
        [DataMember(Name = "license_cd")]
        public string license_cd { get; set; } = "";
        [DataMember(Name = "user_id")]
        public string user_id { get; set; } = "";
        [DataMember(Name = "password")]
        public string password { get; set; } = "";
        [DataMember(Name = "app_kbn")]
        public int app_kbn { get; set; } = -1;    // 偽の値が入る
        [DataMember(Name = "use_kbn")]
        public int use_kbn { get; set; } = -1;    // 偽の値が入る
        [DataMember(Name = "school_kbn")]
        public int school_kbn { get; set; } = -1; // 偽の値が入る
        [DataMember(Name = "cpu_id")]
        public string cpu_id { get; set; } = "";
        [DataMember(Name = "top_cpu_id")]
        public string top_cpu_id { get; set; } = "";
        [DataMember(Name = "to_date")]
        public string to_date { get; set; } = ""; // ライセンス有効期限
        [DataMember(Name = "old_license_cd")]
        public string old_license_cd { get; set; } = "";

        /// <summary>
        /// 設定ファイル格納用に変換
        /// </summary>
        /// <param name="licenseDto">ライセンスDto</param>
        /// <returns>設定ファイル格納用データ</returns>
        public SettingFileDto convertSettingFile(LicenseDto licenseDto)
        {
            // Values are read from the argument, not from this instance. Nine fields are copied;
            // status, error_msg and old_license_cd are not carried into the settings.
            SettingFileDto dto = new SettingFileDto();

            dto.license_cd = licenseDto.license_cd;
            dto.app_kbn = licenseDto.app_kbn;
            dto.cpu_id = licenseDto.cpu_id;
            dto.password = licenseDto.password;
            dto.top_cpu_id = licenseDto.top_cpu_id;
            dto.to_date = licenseDto.to_date;
            dto.user_id = licenseDto.user_id;
            dto.use_kbn = licenseDto.use_kbn;
            dto.school_kbn = licenseDto.school_kbn;

            return dto;
        }

        /// <summary>
        /// 設定ファイルを格納する処理
        /// </summary>
        /// <param name="licenseDto">ライセンスDto</param>
        public void createSettingFile(LicenseDto licenseDto)
        {
            // 設定ファイル格納用データ
            SettingFileDto settingFiledto = convertSettingFile(licenseDto);

            // 設定ファイルパス
            string settingFilePath = FileUtil.getSaveDataPath() + "waves.setting";

            // 設定ファイル保存
            FileUtil.saveFile<SettingFileDto>(settingFilePath, settingFiledto);
        }
    }
}
