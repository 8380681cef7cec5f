/*
 * Reads the saved waves.setting file to decide whether this machine is registered and whether its
 * license period has lapsed. certificationCheck ties the file to the machine by comparing the
 * stored cpu_id with the current one. licenseOutCheck turns the loaded settings into a status code
 * for the caller.
 */
using log4net;
using System;
using System.Windows;
using WAVESCommonLib.src.common.aop;
using WAVESCommonLib.src.common.util;
using WAVESCommonLib.src.dto.db;
using WAVESCommonLib.src.dto.page;

namespace WAVESCommonLib.src.page
{
    public class Login
    {

        /// <summary>
        /// 設定ファイルが有効化か
        /// </summary>
        /// <returns>設定ファイルが存在のときTRUE、存在しないときFALSE</returns>
        public static Boolean isSavedSettingFile()
        {
            string path =FileUtil.getSaveDataPath();
            // The name is joined by plain concatenation, so it is appended directly to whatever
            // getSaveDataPath returns.
            string fileName = path + "waves.setting";

            return FileUtil.existsFile(fileName);
        }



        /// <summary>
        /// 認証チェック
        /// </summary>
        /// <returns>認証OKの場合はTrue</returns>
        [AutoLogging]
        public static Boolean certificationCheck()
        {
            string path = FileUtil.getSaveDataPath() + "waves.setting";

            if (FileUtil.existsFile(path))
            {
                SettingFileDto loadSetting = FileUtil.readFile<SettingFileDto>(path);
                string cpuId = MakeKey.GetCpuID();
                // A missing file and a different CPU ID both give false, so a settings file copied
                // from another machine fails the check.
                if (cpuId.Equals(loadSetting.cpu_id))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// ライセンスアウトチェック
        /// </summary>
        /// <returns>0:通常　1:期限間近　2:期限切れ（トップマシン）　3：期限切れ（トップ以外）</returns>
        public static int licenseOutCheck(SettingFileDto settingFile)
        {
            int intlicenseOut = 0;

            // Only use_kbn 0 has a period check; any other value returns 0. DateTime.Parse throws
            // FormatException if to_date can't be read.
            if (settingFile.use_kbn == 0)
            {
                //利用期間をチェック
                DateTime dt = DateTime.Parse(settingFile.to_date);
                if (DateTime.Now > dt)
                {
                    if (settingFile.school_kbn == 1)
                    {
                        intlicenseOut = 3;
                    }
                    else
                    {
                        //ファイルに書かれたトップIDと現在のIDと比較
                        if (settingFile.top_cpu_id.Equals(settingFile.cpu_id))
                        {
                            //トップだったら認証ページへ遷移
                            intlicenseOut = 2;
                        }
                        else
                        {
                            intlicenseOut = 3;
                        }
                    }

                }
                else if (DateTime.Now.AddMonths(4) > dt)
                {
                    // Reached when not yet expired but to_date falls within four months of now:
                    // with to_date one month ahead, Now plus four months is past it and the result
                    // is 1, unless school_kbn is 1, which stays 0.
                    if (settingFile.school_kbn != 1)
                    {
                        intlicenseOut = 1;
                    }
                }
            }
            return intlicenseOut;
        }


    }


}
