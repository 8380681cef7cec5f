/*
 * Exercises ProfileCommon and ProfileUtil against a fresh database: registering pupils singly and
 * from CSV rows, the filtered and sorted lists of both list modes, the duplicate-id check and the
 * display columns. registerThree stores three pupils in two grades and classes, getting
 * profile_ids 1 to 3 in registration order, and most tests start from it. The ProfileCommon calls
 * open and close their own connection, which the handle count at the end of the first test
 * confirms.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using WAVESCommonLib.src.common.util;
using WAVESCommonLib.src.data.db;
using WAVESCommonLib.src.dto.db;
using WAVESCommonLib.src.page;
using Xunit;

namespace Tests
{
    public class ProfileTest
    {
        static void registerThree()
        {
            TestSetup.freshDatabase();
            // The fifth argument sets the sex, 2 showing as 女, and the sixth a 14-digit timestamp,
            // so the three pupils differ in every sort key used below.
            ProfileCommon.registProfile(TestSetup.pupil("1001", "たろう", 3, "1", 1, "20230401090000"));
            ProfileCommon.registProfile(TestSetup.pupil("1002", "はなこ", 3, "2", 2, "20230402090000"));
            ProfileCommon.registProfile(TestSetup.pupil("2001", "じろう", 4, "1", 1, "20230403090000"));
        }

        static string[] ids(List<ProfileExt> list) { return list.Select(p => p.student_id).ToArray(); }

        [Fact]
        public void registProfile_insertsANewPupil_andUpdatesAKnownOne()
        {
            registerThree();
            // Empty id, grade and class filters return every pupil, and the class column joins
            // grade, class and number.
            List<ProfileExt> all = ProfileCommon.getStudentDataSort("", "", "", 1, 1);
            Assert.Equal(new[] { "1001", "1002", "2001" }, ids(all));
            Assert.Equal(new[] { 1, 2, 3 }, all.Select(p => p.profile_id).ToArray());
            Assert.Equal("3年1組5番", all[0].dispStudentClass);
            Assert.Equal("女", all[1].dispStudentSex);

            // Registering a pupil that already has a profile_id updates its row, so the count
            // stays three.
            Profile taro = all[0];
            taro.student_nick_name = "たろうくん";
            ProfileCommon.registProfile(taro);
            List<ProfileExt> after = ProfileCommon.getStudentDataSort("1001", "", "", 1, 1);
            Assert.Single(after);
            Assert.Equal("たろうくん", after[0].student_nick_name);
            Assert.Equal(3, ProfileCommon.getStudentDataSort("", "", "", 1, 1).Count);
            // Each call has closed the database file again.
            Assert.Equal(0, TestSetup.openDatabaseHandles());
        }

        [Fact]
        public void studentLists_filterByIdGradeAndClass_inBothModes()
        {
            registerThree();
            foreach (int mode in new[] { 1, 2 })
            {
                // The id filter '100' keeps 1001 and 1002 in both modes, grade and class narrow
                // the list further, and getStudentDataSortMaxDate takes the same filters.
                Assert.Equal(new[] { "1001", "1002" }, ids(ProfileCommon.getStudentDataSort("100", "", "", 1, mode)));
                Assert.Equal(new[] { "1001", "1002" }, ids(ProfileCommon.getStudentDataSort("", "3", "", 1, mode)));
                Assert.Equal(new[] { "1001" }, ids(ProfileCommon.getStudentDataSort("", "3", "1", 1, mode)));
                Assert.Equal(new[] { "1001", "1002" }, ids(ProfileCommon.getStudentDataSortMaxDate("100", "", "", 1, mode)));
                Assert.Equal(new[] { "2001" }, ids(ProfileCommon.getStudentDataSortMaxDate("", "4", "1", 1, mode)));
            }
            // The training list also finds a pupil by nickname.
            Assert.Equal(new[] { "1002" }, ids(ProfileCommon.getStudentDataSort("はな", "", "", 1, 2)));
        }

        [Fact]
        public void sortKeys_orderTheList()
        {
            registerThree();
            // Keys 0, 2 and 8 give reverse registration order, 1 and 9 registration order, and 5
            // puts 1002, the only pupil in class 2, last.
            Assert.Equal(new[] { "2001", "1002", "1001" }, ids(ProfileCommon.getStudentDataSort("", "", "", 0, 1)));
            Assert.Equal(new[] { "2001", "1002", "1001" }, ids(ProfileCommon.getStudentDataSort("", "", "", 2, 1)));
            Assert.Equal(new[] { "1001", "2001", "1002" }, ids(ProfileCommon.getStudentDataSort("", "", "", 5, 1)));
            Assert.Equal(new[] { "2001", "1002", "1001" }, ids(ProfileCommon.getStudentDataSort("", "", "", 8, 1)));
            Assert.Equal(new[] { "1001", "1002", "2001" }, ids(ProfileCommon.getStudentDataSort("", "", "", 9, 1)));
            Assert.Equal(new[] { "2001", "1002", "1001" }, ids(ProfileCommon.getStudentDataSortMaxDate("", "", "", 8, 1)));
            Assert.Equal(new[] { "2001", "1002", "1001" }, ids(ProfileCommon.getStudentDataSortMaxDate("", "", "", 2, 2)));
        }

        [Fact]
        public void checkDuplicateStudentId_findsTheSameIdUnderAnotherServerId()
        {
            registerThree();
            TestSetup.withConnection(conn =>
            {
                // With server id 0 no duplicate is reported; with 500 the local pupil holding that
                // id is returned, and an unknown id gives null.
                Assert.Null(Profile.checkDuplicateStudentId(conn, "1001", 0));
                Assert.Equal(1, Profile.checkDuplicateStudentId(conn, "1001", 500).profile_id);
                Assert.Null(Profile.checkDuplicateStudentId(conn, "9999", 500));
            });
        }

        [Fact]
        public void profileUtil_convertExt_formatsTheListColumns()
        {
            Profile p = TestSetup.pupil("1001", "たろう", 3, "1", 2);
            p.student_birthday_month = "3";
            ProfileExt ext = ProfileUtil.convertExt(p);
            // The birthday is shown with a two-digit month and day, even from a one-digit month.
            Assert.Equal("2014年03月15日", ext.dispStudentBirthday);
            Assert.Equal("女", ext.dispStudentSex);
            Assert.Equal("3年1組5番", ext.dispStudentClass);
            // A date that does not exist is shown as its digits.
            p.student_birthday_day = "31";
            p.student_birthday_month = "2";
            Assert.Equal("20140231", ProfileUtil.convertExt(p).dispStudentBirthday);
            Assert.True(Directory.Exists(ProfileUtil.getCsvDir()));
        }

        [Fact]
        public void getChangeSerchKey_swapsNeighbours()
        {
            // Keys 1 to 8 swap with their neighbour in pairs (1 and 2, 3 and 4, and so on), 0 maps
            // to 9, and 9 and 10 both map to 0.
            string[] expected = { "9", "2", "1", "4", "3", "6", "5", "8", "7", "0", "0" };
            for (int key = 0; key <= 10; key++)
            {
                Assert.Equal(expected[key], ProfileCommon.getChangeSerchKey(key));
            }
        }

        static string[] csvLine(string id, string year = "2014", string month = "4", string day = "5", string sex = "1")
        {
            // Columns are id, name, birth year, month, day, sex, grade, class and number, so grade
            // 3, class 2, number 7 shows as 3年2組7番.
            return new[] { id, "なまえ" + id, year, month, day, sex, "3", "2", "7" };
        }

        [Fact]
        public void csvImport_registersGoodRows()
        {
            TestSetup.freshDatabase();
            var rows = new List<ProfileForPackage>();
            foreach (var line in new[] { csvLine("3001"), csvLine("3002", sex: "2") })
            {
                // uploadCsvCheck turns one CSV line and its row number into a row with display
                // strings and error flags; checkCSVProfileInput tells whether every check passed.
                ProfileForPackage row = ProfileCommon.uploadCsvCheck(line, rows.Count + 1);
                Assert.True(ProfileCommon.checkCSVProfileInput(row));
                rows.Add(row);
            }
            Assert.Equal("2014年04月05日", rows[0].csvDispStudentBirthday);
            Assert.Equal("3年2組7番", rows[0].csvDispStudentClass);

            // The saved month comes back padded to two digits, '4' being stored as '04'.
            ProfileCommon.registCsvProfiles(ProfileCommon.createSaveProfileList(rows));

            List<ProfileExt> saved = ProfileCommon.getStudentDataSort("", "", "", 1, 1);
            Assert.Equal(new[] { "3001", "3002" }, ids(saved));
            Assert.Equal(new[] { 1, 2 }, saved.Select(p => p.profile_id).ToArray());
            Assert.Equal("04", saved[0].student_birthday_month);
            Assert.Equal(2, saved[1].student_sex);
        }

        [Fact]
        public void csvImport_rejectsBadRows()
        {
            TestSetup.freshDatabase();
            ProfileCommon.registProfile(TestSetup.pupil("1001", "たろう", 3, "1"));

            // A line with too few columns gives a row whose csvNo is empty.
            Assert.Equal("", ProfileCommon.uploadCsvCheck(new[] { "3001", "なまえ" }, 1).csvNo);

            // An id already stored sets only the id error, an impossible date sets the birthday
            // error alone, and sex 3 has no label and sets the sex error.
            ProfileForPackage duplicate = ProfileCommon.uploadCsvCheck(csvLine("1001"), 1);
            Assert.False(ProfileCommon.checkCSVProfileInput(duplicate));
            Assert.True(duplicate.IsCsvStudentIdError);

            ProfileForPackage badDate = ProfileCommon.uploadCsvCheck(csvLine("3001", month: "2", day: "30"), 2);
            Assert.False(ProfileCommon.checkCSVProfileInput(badDate));
            Assert.True(badDate.IsCsvStudentBirthdayError);
            Assert.False(badDate.IsCsvStudentIdError);

            ProfileForPackage sex3 = ProfileCommon.uploadCsvCheck(csvLine("3002", sex: "3"), 3);
            Assert.Equal("", sex3.csvDispStudentSex);
            Assert.False(ProfileCommon.checkCSVProfileInput(sex3));
            Assert.True(sex3.IsCsvStudentSexError);

            // The template's header line is read as a row and fails every check.
            string header = File.ReadAllText(TestSetup.testDir + "Resources/template/uploadfile.csv", System.Text.Encoding.GetEncoding("Shift_JIS")).TrimEnd();
            ProfileForPackage headerRow = ProfileCommon.uploadCsvCheck(header.Split(','), 0);
            Assert.Equal("児童ID", headerRow.csvStudentId);
            Assert.False(ProfileCommon.checkCSVProfileInput(headerRow));
            Assert.True(headerRow.IsCsvStudentIdError && headerRow.IsCsvStudentBirthdayError && headerRow.IsCsvStudentSexError && headerRow.IsCsvStudentGradeClassNumberError);
        }
    }
}
