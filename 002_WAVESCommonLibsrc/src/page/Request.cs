/*
 * Static helpers for calls to a web API and a license server, plus a rewrite of a profile id
 * across the local SQLite tables. Each network method first checks connectivity with
 * internetConnected, serializes a DTO to indented JSON and POSTs it. The reply is an envelope
 * whose status token is "1" on error, with an error text, and otherwise holds the payload in a res
 * token. Failures come back as user-facing resource strings instead of exceptions. The license
 * wrappers build a LicenseDto, pass it to licenseRequest and copy their inputs back onto the
 * result.
 */
namespace WAVESCommonLib.src.page
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.Data.SQLite;
    using System.Net.Http;
    using System.Runtime.InteropServices;
    using System.Threading.Tasks;
    using WAVESCommonLib.src.common.constants;
    using WAVESCommonLib.src.dto.db;
    using WAVESCommonLib.src.dto.page;

    public class Request
    {
        /* ============================================================================
         *
         *                          ログイン処理
         *
         * ============================================================================ */
        #region

        #region WEBログインチェック処理

        // インターネット未接続かチェックするメソッド
        [DllImport("wininet.dll")]
        private extern static bool InternetGetConnectedState(out int lpdwFlags, int dwReserved);

        // HTTP通信でパラメーター（UserDto）を送信して、サーバー側でログイン認証する処理
        public static async Task<string> loginAsync(string apiUrl, HttpClient client, UserDto user)
        {
            // 返却値用
            string errorStr = "";

            try
            {
                // When offline, no request is sent and ERROR_API_INTERNETCONNECTED is returned
                // without logging.
                if (true == internetConnected())
                {
                    // 接続先
                    Uri theUri = new Uri(apiUrl + "logincheck/");

                    // Jsonデータ
                    string jsonText = JsonConvert.SerializeObject(user, Formatting.Indented);

                    // The user goes as a UTF-8 JSON body to apiUrl plus "logincheck/", so apiUrl
                    // must already end with a slash.
                    var content = new StringContent(jsonText, System.Text.Encoding.UTF8, "application/json");

                    try
                    {
                        // A timeout of the caller-owned HttpClient surfaces as
                        // TaskCanceledException, which the catch below reports as
                        // ERROR_API_TIMEOVER.
                        var response = await client.PostAsync(theUri, content);

                        // 接続成功
                        if (response.IsSuccessStatusCode == true)
                        {
                            var resJson = await response.Content.ReadAsStringAsync();
                            // A status of "1" marks a rejected login; any other status value
                            // counts as success.
                            var status = JObject.Parse(resJson).SelectToken("status");
                            // 検索結果がエラーだった場合
                            if (status.ToString().Equals("1"))
                            {
                                // The server's error text is returned as is and also logged.
                                errorStr = JObject.Parse(resJson).SelectToken("error").ToString();
                                // ログクラス
                                log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
                                log.Error(errorStr);
                            }
                            else
                            {
                                // レスポンスjsonデータ
                                string res = JObject.Parse(resJson).SelectToken("res").ToString();
                                // 返却データ
                                UserDto resUser = JsonConvert.DeserializeObject<UserDto>(res);
                            }

                        }
                        // 接続失敗
                        else
                        {
                            // Any non-success HTTP status code gives ERROR_API_CONNECT.
                            errorStr = Properties.Resources.ERROR_API_CONNECT;
                            // ログクラス
                            log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
                            log.Error(errorStr);
                        }
                    }
                    catch (TaskCanceledException e)
                    {
                        errorStr = Properties.Resources.ERROR_API_TIMEOVER;
                        // ログクラス
                        log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
                        log.Error(errorStr + e.StackTrace);
                    }
                }
                else
                {
                    errorStr = Properties.Resources.ERROR_API_INTERNETCONNECTED;
                }
            }
            catch (Exception e)
            {
                // This catch handles what the inner one does not: HttpRequestException,
                // unparseable JSON, and a missing status or error token. For a missing token,
                // SelectToken returns null and the ToString call then throws.
                errorStr = Properties.Resources.ERROR_API_ERROR;
                // ログクラス
                log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
                log.Error(errorStr + e.StackTrace);
            }

            // An empty string means the login passed; otherwise the text is a resource message or
            // the server's error.
            return errorStr;
        }

        #endregion

        #region プロフィールを変更するメソッド

        // プロフィールテーブルを変更するメソッド
        public static void changeProfileIdAll(SQLiteConnection conn, int oldProfId, int nextProfId)
        {
            // プロフィールを変える

            // 変更点１：プロフィール
            Profile.changeProfileId(conn, oldProfId, nextProfId);

            // 変更点２：進捗データ変更
            Progress.changeProfileId(conn, oldProfId, nextProfId);
            // Every step gets the same connection and id pair and runs in order. Nothing here
            // catches, so an exception propagates and the remaining steps do not run.
            ProgressDetail.changeProfileId(conn, oldProfId, nextProfId);

            // 変更点３：アセスメント各種
            // CLASSで、グルーピング
            foreach (KeyValuePair<string, List<Type>> item in Constants.ASSESSMENT_TYPE_CLASS_LIST)
            {
                // Each listed type is created through Activator, so it needs a public
                // parameterless constructor. Its changeProfileId method is looked up by name on
                // every pass.
                List<Type> typeList = item.Value;

                foreach (Type db in typeList)
                {
                    // インスタンス生成
                    object obj = Activator.CreateInstance(db);

                    // GetMethod returns null when no public method has this name, which leads to a
                    // NullReferenceException, and it throws AmbiguousMatchException if the name is
                    // overloaded. An exception raised inside the invoked method arrives wrapped in
                    // TargetInvocationException.
                    db.GetMethod("changeProfileId").Invoke(obj, new object[]
                    {
                        conn, oldProfId, nextProfId
                    });
                }
            }

            // 変更点４：アセスメントメモ
            AssessmentBiko.changeProfileId(conn, oldProfId, nextProfId);

            // 変更点５：みくらべアセスメント
            Mikurabe.changeProfileId(conn, oldProfId, nextProfId);

            // 変更点６：ぽいぽいアセスメント
            Poipoi.changeProfileId(conn, oldProfId, nextProfId);
            // Each assessment that has an answer, history or detail table changes its main table
            // first and then the companion tables, all with the same id pair.
            PoipoiAnswer.changeProfileId(conn, oldProfId, nextProfId);

            // 変更点７：かたちあてアセスメント
            Katachi.changeProfileId(conn, oldProfId, nextProfId);
            KatachiAnswer.changeProfileId(conn, oldProfId, nextProfId);

            // 変更点８：マスコピー
            Masucopy.changeProfileId(conn, oldProfId, nextProfId);
            MasucopyAnswer.changeProfileId(conn, oldProfId, nextProfId);

            // 変更点９：いらいらアセスメント
            Iraira.changeProfileId(conn, oldProfId, nextProfId);
            IrairaHistory.changeProfileId(conn, oldProfId, nextProfId);

            // 変更点１０：えんぴつアセスメント
            Pencil.changeProfileId(conn, oldProfId, nextProfId);
            // The pencil assessment spans four tables, and each one is moved from oldProfId to
            // nextProfId.
            PencilKakomi.changeProfileId(conn, oldProfId, nextProfId);
            PencilNuri.changeProfileId(conn, oldProfId, nextProfId);
            PencilOufuku.changeProfileId(conn, oldProfId, nextProfId);

            // 変更点１１：ごほうび
            Reward.changeProfileId(conn, oldProfId, nextProfId);
        }

        #endregion

        #region インターネット未接続かどうかチェック

        /// <summary>
        /// Returns whether a connection is reported. On Windows this asks wininet; on other
        /// platforms it falls back to the .NET network check.
        /// </summary>
        public static bool internetConnected()
        {
            // Receives the connection flags from wininet, but only the call's return value decides
            // the result.
            int dwConnectionState;
            // wininet.dll exists only on Windows.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                // GetIsNetworkAvailable is true when any network interface is up, which does not
                // show that the server can be reached.
                return System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();
            }
            // The boolean from wininet is passed straight through; the reserved argument must be
            // 0.
            if (InternetGetConnectedState(out dwConnectionState, 0))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion

        #endregion

        #region Webサービスとの通信で使うメソッド

        #region 初回起動チェック

        /// <summary>
        /// LicenseDtoの内容で、サーバに送信する
        /// </summary>
        /// <param name="url">URL</param>
        /// <param name="licenseDto">LicenseDto</param>
        /// <returns></returns>
        public static async Task<LicenseDto> licenseRequest(HttpClient client, string url, LicenseDto licenseDto)
        {
            // This is the fallback result, with error_msg empty and status -1. Callers treat a
            // non-empty error_msg as a failure.
            LicenseDto ret = new LicenseDto();

            try
            {
                // When offline, only error_msg is set and no request is sent.
                if (true == internetConnected())
                {
                    // 接続先
                    Uri theUri = new Uri(url);

                    // Jsonデータ
                    string jsonText = JsonConvert.SerializeObject(licenseDto, Formatting.Indented);

                    // The whole LicenseDto is serialized, but only its DataMember fields appear in
                    // the JSON, so error_msg is never sent.
                    var content = new StringContent(jsonText, System.Text.Encoding.UTF8, "application/json");

                    try
                    {
                        // Timeouts and request failures both map to ERROR_API_CONNECT here,
                        // whereas loginAsync reports timeouts with their own message.
                        var response = await client.PostAsync(theUri, content);

                        // 接続成功
                        if (response.IsSuccessStatusCode == true)
                        {
                            var resJson = await response.Content.ReadAsStringAsync();
                            // On success, ret is replaced by a new object deserialized from res.
                            // Any request field that the server does not echo therefore comes back
                            // as "" or -1, and the wrappers below write their inputs back
                            // afterwards.
                            var status = JObject.Parse(resJson).SelectToken("status");
                            // 検索結果がエラーだった場合
                            if (status.ToString().Equals("1"))
                            {
                                // Only the message is set; every other field keeps its default.
                                ret.error_msg = JObject.Parse(resJson).SelectToken("error").ToString();
                            }
                            else
                            {
                                // レスポンスjsonデータ
                                string res = JObject.Parse(resJson).SelectToken("res").ToString();
                                // 返却データ
                                ret = JsonConvert.DeserializeObject<LicenseDto>(res);
                            }

                        }
                        // 接続失敗
                        else
                        {
                            // A non-success HTTP status code gives ERROR_API_CONNECT, with nothing
                            // logged.
                            ret.error_msg = Properties.Resources.ERROR_API_CONNECT;
                        }
                    }
                    catch (TaskCanceledException e)
                    {
                        ret.error_msg = Properties.Resources.ERROR_API_CONNECT;
                        // ログクラス
                        log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
                        log.Error(Properties.Resources.ERROR_API_CONNECT + e.StackTrace);
                    }
                    catch (HttpRequestException e)
                    {
                        ret.error_msg = Properties.Resources.ERROR_API_CONNECT;
                        // ログクラス
                        log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
                        log.Error(Properties.Resources.ERROR_API_CONNECT + e.StackTrace);
                    }

                }
                else
                {
                    ret.error_msg = Properties.Resources.ERROR_API_INTERNETCONNECTED;
                }
            }
            catch (Exception e)
            {
                // This covers a url that the Uri constructor rejects, unparseable JSON and missing
                // tokens. Only the stack trace is logged.
                ret.error_msg = Properties.Resources.ERROR_SYSTEM_ERROR;
                // ログクラス
                log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
                log.Error(e.StackTrace);
            }

            return ret;
        }

        /// <summary>
        /// 初回起動チェック
        /// </summary>
        /// <param name="client">http</param>
        /// <param name="license_cd">ライセンスコード</param>
        /// <param name="cpu_id">cpuid</param>
        /// <returns></returns>
        public async static Task<LicenseDto> licenseFirstTime(HttpClient client, string license_cd, string cpu_id)
        {
            // 返却値用
            LicenseDto licenseDto = new LicenseDto();

            // Fields set before the call go out in the request body.
            licenseDto.license_cd = license_cd;
            licenseDto.cpu_id = cpu_id;

            // The returned object replaces licenseDto, so license_cd and cpu_id are written again
            // below. The result then carries the caller's values whatever the server sent.
            licenseDto = await licenseRequest(client, "https://waves-license.example/api/license/firstTime/", licenseDto);
            licenseDto.license_cd = license_cd;
            licenseDto.cpu_id = cpu_id;

            return licenseDto;
        }

        /// <summary>
        /// ユーザー登録
        /// </summary>
        /// <param name="client">http</param>
        /// <param name="license_cd">ライセンスコード</param>
        /// <param name="cpu_id">cpuid</param>
        /// <param name="user_id">メールアドレス</param>
        /// <param name="password">パスワード</param>
        /// <returns></returns>
        public async static Task<LicenseDto> licenseUserRegist(HttpClient client
                                                              , string license_cd, string cpu_id
                                                              , string user_id, string password)
        {
            // 返却値用
            LicenseDto licenseDto = new LicenseDto();

            licenseDto.license_cd = license_cd;
            licenseDto.cpu_id = cpu_id;
            licenseDto.user_id = user_id;
            licenseDto.password = password;

            licenseDto = await licenseRequest(client, "https://waves-license.example/api/license/userRegist/", licenseDto);
            // Example: if res holds only status and to_date, the result still ends up with the
            // caller's license_cd, cpu_id, user_id and password after these assignments.
            licenseDto.license_cd = license_cd;
            licenseDto.cpu_id = cpu_id;
            licenseDto.user_id = user_id;
            licenseDto.password = password;

            return licenseDto;
        }

        /// <summary>
        /// ユーザーログイン処理
        /// </summary>
        /// <param name="client">http</param>
        /// <param name="license_cd">ライセンスコード</param>
        /// <param name="cpu_id">cpuid</param>
        /// <param name="user_id">メールアドレス</param>
        /// <param name="password">パスワード</param>
        /// <returns></returns>
        public async static Task<LicenseDto> licenseUserLogin(HttpClient client
                                                              , string license_cd, string cpu_id
                                                              , string user_id, string password)
        {
            // 返却値用
            LicenseDto licenseDto = new LicenseDto();

            licenseDto.license_cd = license_cd;
            licenseDto.cpu_id = cpu_id;
            licenseDto.user_id = user_id;
            licenseDto.password = password;

            // This follows the same pattern as registration: four fields are sent, and the same
            // four are restored on whatever licenseRequest returns.
            licenseDto = await licenseRequest(client, "https://waves-license.example/api/license/userLogin/", licenseDto);
            licenseDto.license_cd = license_cd;
            licenseDto.cpu_id = cpu_id;
            licenseDto.user_id = user_id;
            licenseDto.password = password;

            return licenseDto;
        }

        /// <summary>
        /// 旧ライセンスコードから、新規ライセンスへ変更
        /// </summary>
        /// <param name="client">http</param>
        /// <param name="license_cd">ライセンスコード</param>
        /// <param name="cpu_id">cpuid</param>
        /// <param name="user_id">メールアドレス</param>
        /// <param name="password">パスワード</param>
        /// <param name="old_license_cd">移行前旧ライセンスコード</param>
        /// <returns></returns>
        public async static Task<LicenseDto> licenseUpdate(HttpClient client
                                                              , string license_cd, string cpu_id
                                                              , string user_id, string password
                                                              , string old_license_cd)
        {
            // 返却値用
            LicenseDto licenseDto = new LicenseDto();

            licenseDto.license_cd = license_cd;
            licenseDto.cpu_id = cpu_id;
            licenseDto.user_id = user_id;
            licenseDto.password = password;
            // old_license_cd is sent, but it is not restored after the call, so the result holds
            // whatever the server returned for it, or "" if nothing was returned.
            licenseDto.old_license_cd = old_license_cd;

            licenseDto = await licenseRequest(client, "https://waves-license.example/api/license/updateLicense/", licenseDto);
            licenseDto.license_cd = license_cd;
            licenseDto.cpu_id = cpu_id;
            licenseDto.user_id = user_id;
            licenseDto.password = password;

            return licenseDto;
        }

        /// <summary>
        /// クラウド版 旧ライセンスコードから、新規ライセンスへ変更
        /// </summary>
        /// <param name="client">http</param>
        /// <param name="license_cd">旧ライセンスコード</param>
        /// <param name="cpu_id">cpuid</param>
        /// <returns></returns>
        public async static Task<LicenseDto> licenseUpdateCloud(HttpClient client
                                                              , string license_cd, string cpu_id)
        {
            // 返却値用
            LicenseDto licenseDto = new LicenseDto();

            licenseDto.license_cd = license_cd;
            licenseDto.cpu_id = cpu_id;

            // Only license_cd and cpu_id are sent, and both are copied back onto the result
            // afterwards.
            licenseDto = await licenseRequest(client, "https://waves-license.example/api/license/updateCloud/", licenseDto);
            licenseDto.license_cd = license_cd;
            licenseDto.cpu_id = cpu_id;

            return licenseDto;
        }

        /// <summary>
        /// ライセンス有効期限チェック
        /// </summary>
        /// <param name="client">http</param>
        /// <param name="user_id">メールアドレス</param>
        /// <returns></returns>
        public async static Task<LicenseDto> licenseCheckToDate(HttpClient client
                                                              , string user_id)
        {
            // 返却値用
            LicenseDto licenseDto = new LicenseDto();

            licenseDto.user_id = user_id;

            // Only user_id is sent, and the result is returned without copying user_id back, so it
            // holds just what licenseRequest produced.
            licenseDto = await licenseRequest(client, "https://waves-license.example/api/license/checkToDate/", licenseDto);

            return licenseDto;
        }
        #endregion

        #endregion
    }
}
