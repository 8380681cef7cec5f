/*
 * Checks the license and sign-in helpers: License's input checks, which return the message of the
 * first failing rule or an empty string, the license name picked from the setting flags,
 * Login.licenseOutCheck's codes, the setting file round trip with certificationCheck, and
 * MakeKey.getHash. The certificationCheck test writes the real setting file in the save-data
 * folder and deletes it in finally, so the file is gone even when an assertion fails.
 */
using System;
using System.IO;
using WAVESCommonLib.src.common.util;
using WAVESCommonLib.src.dto.page;
using WAVESCommonLib.src.page;
using Xunit;

namespace Tests
{
    public class LicenseTest
    {
        [Fact]
        public void inputCheckLicense_rulesInOrder()
        {
            // Rules run in order: empty, then characters other than half-width alphanumerics, then
            // length; six characters fail the length rule and twelve pass.
            Assert.Equal("ライセンスコードを入力してください。", License.inputCheckLicense(""));
            Assert.Equal("半角英数字を入力してください。", License.inputCheckLicense("あいう"));
            Assert.Equal("ライセンスコードバイトの文字列を入力してください。", License.inputCheckLicense("ABC123"));
            Assert.Equal("", License.inputCheckLicense("ABCDEF123456"));
        }

        [Fact]
        public void inputCheckUserRegist_firstFailingRuleWins()
        {
            // Each case makes one more rule pass: the hyphen fails the character rule, 'abc' fails
            // the id length rule, the password then meets the same three checks, and last the
            // confirmation must match.
            Assert.Equal("先生IDを入力してください。", License.inputCheckUserRegist("", "", ""));
            Assert.Equal("半角英数字を入力してください。", License.inputCheckUserRegist("teacher-1", "", ""));
            Assert.Equal("先生ID文字を超えています。", License.inputCheckUserRegist("abc", "", ""));
            Assert.Equal("パスワードを入力してください。", License.inputCheckUserRegist("teacher1", "", ""));
            Assert.Equal("半角英数字を入力してください。", License.inputCheckUserRegist("teacher1", "pass word", ""));
            Assert.Equal("パスワード文字を超えています。", License.inputCheckUserRegist("teacher1", "p1", ""));
            Assert.Equal("パスワードが一致しません。", License.inputCheckUserRegist("teacher1", "password1", "password2"));
            Assert.Equal("", License.inputCheckUserRegist("teacher1", "password1", "password1"));
        }

        [Fact]
        public void inputCheckUserLogin_andPassword()
        {
            // 21 characters fail the length rule for the id and for the password, and a null
            // password counts as empty.
            Assert.Equal("先生ID文字を超えています。", License.inputCheckUserLogin(new string('a', 21), "password1"));
            Assert.Equal("パスワード文字を超えています。", License.inputCheckUserLogin("teacher1", new string('a', 21)));
            Assert.Equal("", License.inputCheckUserLogin("teacher1", "password1"));
            Assert.Equal("パスワードを入力してください。", License.inputCheckPasswod(null));
            Assert.Equal("半角英数字を入力してください。", License.inputCheckPasswod("パスワード"));
            Assert.Equal("", License.inputCheckPasswod("abcdef"));
        }

        [Fact]
        public void getlicenseName_schoolFirst_thenUseKbn_thenAppKbn()
        {
            // school_kbn 1 decides the name whatever the other flags; otherwise use_kbn 0 gives
            // one name, and with use_kbn 1 app_kbn 1 or 0 picks one of two, while 2 gives an empty
            // name.
            Assert.Equal("校内フリーライセンス", License.getlicenseName(new SettingFileDto { school_kbn = 1, use_kbn = 0, app_kbn = 1 }));
            Assert.Equal("シングルライセンス（クラウド付き）", License.getlicenseName(new SettingFileDto { school_kbn = 0, use_kbn = 0, app_kbn = 1 }));
            Assert.Equal("スタンドアローンライセンス（トレーニング）", License.getlicenseName(new SettingFileDto { school_kbn = 0, use_kbn = 1, app_kbn = 1 }));
            Assert.Equal("スタンドアローンライセンス（検査・トレーニング）", License.getlicenseName(new SettingFileDto { school_kbn = 0, use_kbn = 1, app_kbn = 0 }));
            Assert.Equal("", License.getlicenseName(new SettingFileDto { school_kbn = 0, use_kbn = 1, app_kbn = 2 }));
        }

        [Fact]
        public void licenseOutCheck_cases()
        {
            // The end dates are relative to now and written as 'yyyy/MM/dd HH:mm:ss', so the cases
            // give the same result on any day.
            string past = DateTime.Now.AddDays(-1).ToString("yyyy/MM/dd HH:mm:ss");
            string soon = DateTime.Now.AddMonths(2).ToString("yyyy/MM/dd HH:mm:ss");
            string far = DateTime.Now.AddYears(2).ToString("yyyy/MM/dd HH:mm:ss");
            // use_kbn 1 gives 0 even when expired; unexpired gives 0, or 1 when the end is two
            // months ahead and school_kbn is 0; expired gives 2 only when cpu_id equals top_cpu_id
            // and school_kbn is 0, otherwise 3.
            Assert.Equal(0, Login.licenseOutCheck(new SettingFileDto { use_kbn = 1, to_date = past }));
            Assert.Equal(0, Login.licenseOutCheck(new SettingFileDto { use_kbn = 0, school_kbn = 0, to_date = far }));
            Assert.Equal(1, Login.licenseOutCheck(new SettingFileDto { use_kbn = 0, school_kbn = 0, to_date = soon }));
            Assert.Equal(0, Login.licenseOutCheck(new SettingFileDto { use_kbn = 0, school_kbn = 1, to_date = soon }));
            Assert.Equal(2, Login.licenseOutCheck(new SettingFileDto { use_kbn = 0, school_kbn = 0, to_date = past, cpu_id = "A", top_cpu_id = "A" }));
            Assert.Equal(3, Login.licenseOutCheck(new SettingFileDto { use_kbn = 0, school_kbn = 0, to_date = past, cpu_id = "B", top_cpu_id = "A" }));
            Assert.Equal(3, Login.licenseOutCheck(new SettingFileDto { use_kbn = 0, school_kbn = 1, to_date = past, cpu_id = "A", top_cpu_id = "A" }));
        }

        [Fact]
        public void certificationCheck_falseWithoutSettingFile_andWithAnotherMachinesId()
        {
            string settingFile = FileUtil.getSaveDataPath() + "waves.setting";
            // Deleting the file first makes isSavedSettingFile and certificationCheck see no
            // setting file.
            if (File.Exists(settingFile)) File.Delete(settingFile);
            Assert.False(Login.isSavedSettingFile());
            Assert.False(Login.certificationCheck());

            // A fixed id that differs from this machine's MakeKey.GetCpuID, so certificationCheck
            // must fail even though the file reads back.
            string otherMachine = "0123456789abcdef0123456789abcdef";
            Assert.NotEqual(otherMachine, MakeKey.GetCpuID());
            var license = new LicenseDto { license_cd = "ABCDEF123456", cpu_id = otherMachine, use_kbn = 1, school_kbn = 0, app_kbn = 0, to_date = "2030/01/01" };
            try
            {
                license.createSettingFile(license);
                Assert.True(Login.isSavedSettingFile());
                Assert.False(Login.certificationCheck());
                SettingFileDto read = SettingFileDto.getSettingFileValues();
                Assert.Equal("ABCDEF123456", read.license_cd);
                Assert.Equal(otherMachine, read.cpu_id);
                Assert.Equal("2030/01/01", read.to_date);
            }
            finally
            {
                File.Delete(settingFile);
            }
        }

        [Fact]
        public void getHash_isSha512InUpperHex()
        {
            // The expected value is the SHA-512 digest of 'abc' in upper-case hexadecimal.
            Assert.Equal("DDAF35A193617ABACC417349AE20413112E6FA4E89A97EA20A9EEEE64B55D39A2192992A274FC1A836BA3C23A3FEEBBD454D4423643CE80E2A9AC94FA54CA49F", MakeKey.getHash("abc"));
        }
    }
}
