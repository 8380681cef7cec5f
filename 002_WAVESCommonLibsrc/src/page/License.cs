/*
 * Validates text typed for a license code, a teacher ID and a password, and maps a loaded setting
 * file to a license display name. Each inputCheck method walks an if/else-if chain and stops at
 * the first failing rule, returning that one formatted resource message. An empty string means
 * every rule passed. The teacher ID and password rules are repeated in the registration, login and
 * password-only methods, so a change to a length limit must be made in each of them.
 */
using System;
using System.Windows;
using WAVESCommonLib.src.common.util;
using WAVESCommonLib.src.dto.db;
using WAVESCommonLib.src.dto.page;

namespace WAVESCommonLib.src.page
{
    /// <summary>
    /// ライセンスヘルパークラス
    /// </summary>
    public class License
    {

        /// <summary>
        /// ライセンスコード入力チェック
        /// </summary>
        /// <param name="license_cd">ライセンスコード</param>
        /// <returns>入力チェックエラーメッセージ</returns>
        public static string inputCheckLicense(string license_cd)
        {
            // The empty starting value doubles as the success result, so callers test the returned
            // string for emptiness rather than a separate flag.
            string errMes = "";
            // Null or empty is tested first so the ASCII and length helpers are only reached with
            // real text.
            if (string.IsNullOrEmpty(license_cd))
            {
                errMes = string.Format(Properties.Resources.ERROR_REQUIRE, "ライセンスコード");
            }
            else if (!InputCheckUtil.checkAsciiText(license_cd))
            {
                errMes = string.Format(Properties.Resources.ERROR_ASCII, "ライセンスコード");
            }
            else if (!InputCheckUtil.checkTextSize(license_cd, 12))
            {
                // This uses the one-limit overload of checkTextSize with 12, and the same 12 is
                // passed into the message so the limit and the text stay in step.
                errMes = string.Format(Properties.Resources.ERROR_KETA_SIZE, "ライセンスコード", 12);
            }

            return errMes;
        }

        /// <summary>
        /// ユーザー登録入力チェック
        /// </summary>
        /// <param name="user_id">ユーザーID</param>
        /// <param name="password">パスワード</param>
        /// <param name="passwordkakunin">パスワード（確認）</param>
        /// <returns>入力チェックエラーメッセージ</returns>
        public static string inputCheckUserRegist(string user_id, string password, string passwordkakunin)
        {
            string errMes = "";
            if (string.IsNullOrEmpty(user_id))
            {
                errMes = string.Format(Properties.Resources.ERROR_REQUIRE, "先生ID");
            }
            else if (!InputCheckUtil.checkAsciiText(user_id))
            {
                errMes = string.Format(Properties.Resources.ERROR_ASCII, "先生ID");
            }
            else if (!InputCheckUtil.checkTextSize(user_id,6,20))
            {
                errMes = string.Format(Properties.Resources.ERROR_TEXTSIZE, "先生ID",6,20);
            }
            else if (string.IsNullOrEmpty(password))
            {
                errMes = string.Format(Properties.Resources.ERROR_REQUIRE, "パスワード");
            }
            else if (!InputCheckUtil.checkAsciiText(password))
            {
                errMes = string.Format(Properties.Resources.ERROR_ASCII, "パスワード");
            }
            else if (!InputCheckUtil.checkTextSize(password, 6, 20))
            {
                errMes = string.Format(Properties.Resources.ERROR_TEXTSIZE, "パスワード", 6, 20);
            }
            else if (!password.Equals(passwordkakunin))
            {
                errMes = string.Format(Properties.Resources.ERROR_MISMATCH, "パスワード", "パスワード（確認）");
            }


            return errMes;
        }


        /// <summary>
        /// ログイン入力チェック
        /// </summary>
        /// <param name="user_id">ユーザーID</param>
        /// <param name="password">パスワード</param>
        /// <returns>入力チェックエラーメッセージ</returns>
        public static string inputCheckUserLogin(string user_id, string password)
        {
            string errMes = "";
            if (string.IsNullOrEmpty(user_id))
            {
                errMes = string.Format(Properties.Resources.ERROR_REQUIRE, "先生ID");
            }
            else if (!InputCheckUtil.checkAsciiText(user_id))
            {
                errMes = string.Format(Properties.Resources.ERROR_ASCII, "先生ID");
            }
            else if (!InputCheckUtil.checkTextSize(user_id, 6, 20))
            {
                errMes = string.Format(Properties.Resources.ERROR_TEXTSIZE, "先生ID", 6, 20);
            }
            else if (string.IsNullOrEmpty(password))
            {
                errMes = string.Format(Properties.Resources.ERROR_REQUIRE, "パスワード");
            }
            else if (!InputCheckUtil.checkAsciiText(password))
            {
                errMes = string.Format(Properties.Resources.ERROR_ASCII, "パスワード");
            }
            else if (!InputCheckUtil.checkTextSize(password, 6, 20))
            {
                errMes = string.Format(Properties.Resources.ERROR_TEXTSIZE, "パスワード", 6, 20);
            }

            return errMes;
        }

        /// <summary>
        /// Applies only the password rules of the two methods above: required, ASCII, then 6 to 20
        /// characters, returning the first failure or an empty string.
        /// </summary>
        public static string inputCheckPasswod(string password)
        {
            string errMes = "";
            if (string.IsNullOrEmpty(password))
            {
                errMes = string.Format(Properties.Resources.ERROR_REQUIRE, "パスワード");
            }
            else if (!InputCheckUtil.checkAsciiText(password))
            {
                errMes = string.Format(Properties.Resources.ERROR_ASCII, "パスワード");
            }
            else if (!InputCheckUtil.checkTextSize(password, 6, 20))
            {
                errMes = string.Format(Properties.Resources.ERROR_TEXTSIZE, "パスワード", 6, 20);
            }
            return errMes;
        }


        /// <summary>
        /// Conditions are tested in priority order, so school_kbn of 1 wins over the others; for
        /// example school_kbn 1 with use_kbn 0 still yields the first name. If none match, for
        /// instance app_kbn 2 with use_kbn not 0, the result is an empty string, and a null
        /// settingFileDto throws NullReferenceException.
        /// </summary>
        public static string  getlicenseName(SettingFileDto settingFileDto)
        {
            string licenseName = "";

            if (settingFileDto.school_kbn == 1)
            {
                licenseName = "校内フリーライセンス";
            }
            else if (settingFileDto.use_kbn == 0)
            {
                licenseName = "シングルライセンス（クラウド付き）";
            }
            else if (settingFileDto.app_kbn == 1)
            {
                licenseName = "スタンドアローンライセンス（トレーニング）";
            }
            else if (settingFileDto.app_kbn == 0)
            {
                licenseName = "スタンドアローンライセンス（検査・トレーニング）";
            }
            return licenseName;
        }
    }

}
