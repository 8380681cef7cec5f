/*
 * Tests the opinion report chain from a pupil's result file to its JSON report and PDF. runReport
 * passes the norm table folder, a result file and an output path to opinionLib.opinionExecute and
 * parses the report it writes. The first test traces sample scores through the tables, and the
 * others check age bands, edge lookups, file helpers and PDF drawing. Every report goes to the
 * same temp report.json, so the PDF test runs runReport first and then reads that file. The lookup
 * test assigns opinionLib's static tables directly, and those tables are shared by every caller in
 * the process.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Newtonsoft.Json.Linq;
using opinion.Lib;
using opinion.Lib.dto;
using opinion.Lib.util;
using PdfSharp;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using WAVES.src.common.opinion;
using Xunit;

namespace Tests
{
    public class ReportTest
    {
        /// <summary>
        /// Creates the folder on every call because CreateDirectory does nothing when it already
        /// exists, and a clean machine has no folder yet. A given name always maps to the same
        /// path, so repeated runs overwrite earlier files.
        /// </summary>
        static string tempFile(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "waves-tests");
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }

        static JObject runReport(string resultFile)
        {
            string report = tempFile("report.json");
            // opinionExecute reports success as an empty string, and any other text fails here
            // before the report file is read.
            Assert.Equal("", opinionLib.opinionExecute(TestSetup.dataDir + "tables/", resultFile, report));
            return JObject.Parse(File.ReadAllText(report));
        }

        [Fact]
        public void opinionExecute_scoresTheRoundAgainstTheNormTables()
        {
            JObject report = runReport(TestSetup.dataDir + "assessmentResult.json");
            JToken d = report["opinionResultDetail"];

            // The age comes from the birthday and the round's start date 20230301100000:
            // 2023/03/01 falls before the 15th, so nine years becomes 8 years 11 months.
            Assert.Equal("8歳11ヶ月", (string)report["profile"]["nenrei"]);
            Assert.Equal("2014/03/15", (string)report["profile"]["student_birthday"]);
            // A1: points 2+1+2 of 6; soten table "5" gives 評価点 8, hyouka table gives パーセンタイル 25.
            Assert.Equal(new[] { "5", "8", "25" }, new[] { (string)d["assessmentA"]["A1合格"]["soten"], (string)d["assessmentA"]["A1合格"]["hyokaten"], (string)d["assessmentA"]["A1合格"]["parcentile"] });
            // The ratio is 5 of 6 points, 0.833, shown to two places.
            Assert.Equal("0.83", (string)d["assessmentA"]["A1比率"]["soten"]);
            // B1: 2 of 3 correct (a practice row is not counted), premium 2+1; rate 0.67 floors to key 0.5.
            Assert.Equal("3", (string)d["assessmentB"]["B1割増あり"]["soten"]);
            // One wrong answer among the three counted rows.
            Assert.Equal("1", (string)d["assessmentB"]["B1割増なし"]["falseNum"]);
            Assert.Equal("30", (string)d["assessmentB"]["B1割増なし"]["appearanceRate"]);
            // Reaction times are those of the correct answers alone: 8 s and 12 s, not the wrong 9 s.
            Assert.Equal(new[] { "10.00", "0.20" }, new[] { (string)d["assessmentB"]["B1割増なし"]["reactionAve"], (string)d["assessmentB"]["B1割増なし"]["reactionCV"] });
            // The CV 0.20 above is the population standard deviation 2 of 8 s and 12 s divided by
            // their mean 10 s.
            Assert.Equal("50", (string)d["assessmentB"]["B1割増なし"]["reactionAppearanceRate"]);
            Assert.Equal("40", (string)d["assessmentC"]["C120問"]["appearanceRate"]);
            Assert.Equal("15.00", (string)d["assessmentC"]["C120問"]["reactionMax"]);
            // C4 and D1: the last question's estimated ability less 1.5 and 0.5, looked up in the ability table.
            Assert.Equal("1.70", (string)d["assessmentC"]["C4"]["soten"]);
            // A C4 raw score of 1.70 puts the last estimated ability at 3.20, so D1 looks up 3.20
            // less 0.5, which is 2.70.
            Assert.Equal("9", (string)d["assessmentC"]["C4"]["hyokaten"]);
            Assert.Equal("10", (string)d["assessmentD1"]["hyokaten"]);
            Assert.Equal("5", (string)d["assessmentD2"]["soten"]);
            Assert.Equal("1", (string)d["assessmentD2"]["totalFalseNum"]);
            Assert.Equal("5", (string)d["assessmentE"]["sotenWA"]);
            Assert.Equal("2", (string)d["assessmentE"]["e_q1_3"]);
            Assert.Equal("1", (string)d["assessmentE"]["e_q1_4"]);
            // Indexes: sums of rating points, then the hyouka and exponent tables.
            Assert.Equal(new[] { "17", "95", "37" }, new[] { (string)d["exponent"]["ECGI"]["hyokaten"], (string)d["exponent"]["ECGI"]["exponent"], (string)d["exponent"]["ECGI"]["parcentile"] });
            Assert.Equal("42", (string)d["exponent"]["VAAI"]["hyokaten"]);
            // The conversion total repeats the ECGI rating-point sum of 17 from the exponent
            // block.
            Assert.Equal("17", (string)d["conversion"]["評価点合計"]["ecgi"]);
            // Differences: B1 10-9 is in the table; B1-B3 10-5 lies beyond its keys and takes the edge.
            Assert.Equal("［10］－［9］＝［1］", (string)d["assessmentDiff"]["b_r1_1"]);
            // The B1 difference of 1 takes percentile 80 from the difference table.
            Assert.Equal("80", (string)d["assessmentDiff"]["b_r1_2"]);
            Assert.Equal("99", (string)d["assessmentDiff"]["b_r6_2"]);
            // A1 has a 6 and a 7 (borderline twice), B3 a 5; nothing of C, D, E is below 8.
            Assert.True((bool)d["recommendTraining"]["iraira"]);
            Assert.True((bool)d["recommendTraining"]["masu"]);
            Assert.False((bool)d["recommendTraining"]["katati"]);
            // The earlier round is scored on its own; the missing second round is empty.
            Assert.Equal("7", (string)report["diffResultDetail"][0]["assessmentA"]["A1合格"]["hyokaten"]);
            // The second slot exists but holds an empty object, so callers index it without a null
            // check.
            Assert.Empty((JObject)report["diffResultDetail"][1]["assessmentA"]);
            // The last note of a type wins.
            Assert.Equal("集中して取り組めた", (string)report["bikoDict"]["A1"]);
        }

        [Fact]
        public void age_takesAMonthOffWhenTheTestDayIsBeforeTheBirthDay()
        {
            // The test day 1 comes before birth day 15, so 9 years 0 months loses a month; the
            // four-digit form puts years and months in two digits each.
            Assert.Equal("8歳11ヶ月", AssessmentResultJson.getAge("2014/03/15", new DateTime(2023, 3, 1)));
            Assert.Equal("0811", AssessmentResultJson.getAge4Keta("2014/03/15", new DateTime(2023, 3, 1)));
            // From 2014/03/15 to 2014/05/01 is two months, less one because day 1 is before day
            // 15, which gives 0001.
            Assert.Equal("0001", AssessmentResultJson.getAge4Keta("2014/03/15", new DateTime(2014, 5, 1)));
            Assert.Equal("9歳0ヶ月", AssessmentResultJson.getAge("2014/03/15", new DateTime(2023, 3, 20)));

            // On the birth day or after it, the band is 0900, whose tables the sample does not have.
            string result = tempFile("laterResult.json");
            // Moving the round's start date to the 20th puts the test day after the birth day,
            // which raises the age band.
            File.WriteAllText(result, File.ReadAllText(TestSetup.dataDir + "assessmentResult.json").Replace("20230301100000", "20230320100000"));
            // The tables load by age-band file name, so a band without files throws instead of
            // returning a message.
            var e = Assert.Throws<FileNotFoundException>(() => runReport(result));
            Assert.EndsWith("0900opinionDocumentSoten.json", e.FileName);
        }

        [Fact]
        public void lookups_takeTheEdgeOutsideTheirKeys()
        {
            opinionLib.documentAppearanceRate = JObject.Parse("{'B1': {'0.5': '30', '0.9': '70'}}");
            // 0.2 lies below the first key and takes its value; 0.6 falls back to the key 0.5
            // below it.
            Assert.Equal("30", OpinionUtil.getAppearanceRate("B1", 0.2));
            Assert.Equal("30", OpinionUtil.getAppearanceRate("B1", 0.6));
            // 1.0 lies above the last key 0.9 and takes its value.
            Assert.Equal("70", OpinionUtil.getAppearanceRate("B1", 1.0));

            opinionLib.documentAbility = JObject.Parse("{'1.00': {'C4': {'評価点': '5', 'テスト年齢': '7歳'}}, '2.00': {'C4': {'評価点': '9', 'テスト年齢': '9歳'}}}");
            // Ability 3.50 lies above the top key 2.00, so the rating point and test age come from
            // that key.
            Assert.Equal("9", OpinionUtil.getHyoukaTenByAbility("C4", "3.50"));
            Assert.Equal("9歳", OpinionUtil.getTestAgeByAbility("C4", "3.50"));
            Assert.Equal("5", OpinionUtil.getHyoukaTenByAbility("C4", "1.00"));
            // 0.50 lies below the lowest key 1.00 and takes that key's values.
            Assert.Equal("5", OpinionUtil.getHyoukaTenByAbility("C4", "0.50"));

            // An empty time is skipped and not counted: the mean of 1 s and 3 s is 2 s.
            opinionLib.documentReactionAppearanceRate = JObject.Parse("{'B1': {'0': '80', '0.5': '20'}}");
            // Times are in milliseconds, and index 2 of the returned list is the mean in seconds
            // to two places.
            Assert.Equal("2.00", OpinionUtil.setReactionValues(new List<string> { "1000", "", "3000" }, "B1")[2]);

            opinionLib.documentDiffAppearanceRate = JObject.Parse("{'E': {'-2': '5', '0': '50', '2': '95'}}");
            // 9 minus 2 is 7, beyond the top key 2, so it takes 95; 2 minus 9 is -7, which takes
            // the bottom key's 5.
            Assert.Equal("95", OpinionUtil.setHyokaDiffPercentile("9", "2", "E"));
            Assert.Equal("5", OpinionUtil.setHyokaDiffPercentile("2", "9", "E"));
            Assert.Equal("50", OpinionUtil.setHyokaDiffPercentile("5", "5", "E"));
            // An empty rating point gives an empty percentile and no lookup.
            Assert.Equal("", OpinionUtil.setHyokaDiffPercentile("", "5", "E"));
        }

        [Fact]
        public void fileUtil_keepsJapaneseText_andBuildsTheSaveNames()
        {
            string utf8 = tempFile("utf8.txt");
            FileUtil.saveTextUtf8File(utf8, "判定結果");
            // The UTF-8 writer adds a line break, which the reader returns.
            Assert.Equal("判定結果" + Environment.NewLine, FileUtil.readUtf8<string>(utf8));

            string sjis = tempFile("sjis.csv");
            FileUtil.saveTextFile(sjis, "児童ID,表示名");
            // saveTextFile writes another encoding than the UTF-8 writer, so the first two raw
            // bytes are checked, and readCsv must decode them back to the same text with a line
            // break.
            Assert.Equal(new byte[] { 0x8E, 0x99 }, new[] { File.ReadAllBytes(sjis)[0], File.ReadAllBytes(sjis)[1] });
            Assert.Equal("児童ID,表示名" + Environment.NewLine, FileUtil.readCsv<string>(sjis));

            string data = tempFile("biko.json");
            FileUtil.saveFile(data, new AssessmentBiko { type = "A1", biko = "メモ" });
            Assert.Equal("メモ", FileUtil.readFile<AssessmentBiko>(data).biko);
            // readFile returns null for a missing file instead of throwing.
            Assert.Null(FileUtil.readFile<AssessmentBiko>(tempFile("missing.json")));

            // The save path is the folder, then the id and the three numbers joined by
            // underscores, then an underscore and the file name.
            Assert.Equal("out/S1_2_0_1_r.json", FileUtil.getSavePath("out/", "r.json", "S1", 2, 0, 1));
            // The PDF name is prefix_id_numbers with the .pdf extension.
            Assert.Equal("report_S1_2_0_1.pdf", FileUtil.getSaveOpinionPdfFileName("report", "S1", 2, 0, 1));
        }

        [Fact]
        public void createPDF_drawsTheReportOnFivePages()
        {
            // The resolver reads the font beside the running executable, here the test host.
            string font = TestSetup.hostDir() + "Resources/font/GenShinGothic-Regular.ttf";
            Directory.CreateDirectory(Path.GetDirectoryName(font));
            File.Copy(TestSetup.testDir + "Resources/font/GenShinGothic-Regular.ttf", font, true);
            // The font resolver is a process-wide setting, so it is set only when no earlier test
            // has set it.
            if (GlobalFontSettings.FontResolver == null) GlobalFontSettings.FontResolver = new JapaneseFontResolver();

            // This writes the report.json that createPDF reads below.
            runReport(TestSetup.dataDir + "assessmentResult.json");
            var template = new PdfDocument();
            // The template is five blank A4 pages, and createPDF draws onto them.
            for (int i = 0; i < 5; i++) template.AddPage().Size = PageSize.A4;
            string pdf = tempFile("report.pdf");

            // createPDF returns "OK" on success.
            Assert.Equal("OK", new OutputPdf().createPDF(tempFile("report.json"), pdf, template, false));

            Assert.Equal(5, PdfReader.Open(pdf, PdfDocumentOpenMode.Import).PageCount);
            // Runs the external pdftotext tool, which must be on the PATH; "-" sends the text to
            // standard output, and that output is read in full before waiting for exit.
            var p = Process.Start(new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false });
            string text = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            // The pupil's display name and the last A1 note must both appear in the drawn text.
            Assert.Contains("たろう", text);
            Assert.Contains("集中して取り組めた", text);
        }
    }
}
