/*
 * Small static helpers for reading and writing files: JSON objects through Newtonsoft's
 * serializer, plain text as UTF-8 or Shift_JIS, existence checks, and builders that form result
 * and PDF file names from a student id and three counters.
 */
using opinion.Lib.dto;
using System.IO;
using System.Text;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace opinion.Lib.util
{
    public class FileUtil
    {
        //データの保存
        public static void saveFile<T>(string path, T data)
        {

            // FileMode.Create truncates an existing file, and the UTF-8 encoding is built without
            // a byte order mark. Closing the writer also closes the stream.
            var fileStream = new System.IO.FileStream(path, FileMode.Create, FileAccess.Write);
            var converter = new JsonSerializer();
            var writer = new StreamWriter(fileStream, new UTF8Encoding(false));

            converter.Serialize(writer, data);
            writer.Close();
        }

        //textの保存
        public static void saveTextFile(string path, string data)
        {

            // Writes with the same Shift_JIS encoding that readCsv uses for reading; WriteLine
            // adds a trailing newline after the data.
            System.Text.Encoding enc = System.Text.Encoding.GetEncoding("Shift_JIS");
            var sw = new System.IO.StreamWriter(path, false, enc);
            sw.WriteLine(data);
            sw.Close();
        }

        //UTF8テキストの保存
        public static void saveTextUtf8File(string path, string data)
        {
            // Passing false overwrites any existing file, and this StreamWriter constructor writes
            // UTF-8 without a byte order mark.
            var sw = new System.IO.StreamWriter(path, false);
            sw.WriteLine(data);
            sw.Close();
        }

        //データの読込
        public static T readFile<T>(string path)
        {
            T value;
            value = default(T);
            // A missing file returns default(T), which is null for reference types, rather than
            // throwing.
            if (System.IO.File.Exists(path))
            {
                var fileStream = new System.IO.FileStream(path, FileMode.Open, FileAccess.Read);
                var converter = new JsonSerializer();
                using (var reader = new StreamReader(fileStream))
                {
                    value = converter.Deserialize<T>(new JsonTextReader(reader));
                    reader.Close();
                }
            }
            return value;
        }

        //csvの読み込み
        public static string readCsv<T>(string path)
        {

            return System.IO.File.ReadAllText(path, System.Text.Encoding.GetEncoding("Shift_JIS"));
        }

        //UTF8テキストの読み込み
        public static string readUtf8<T>(string path)
        {

            return System.IO.File.ReadAllText(path, System.Text.Encoding.GetEncoding("UTF-8"));
        }

        //ファイルが存在するかチェック
        public static bool existsFile(string pathName)
        {

            return System.IO.File.Exists(pathName);
        }

        public static bool existsKeyFile(string Directry, string pathName)
        {

            if (!System.IO.Directory.Exists(Directry))
            {
                return false;

            }

            // The two parts are joined with no separator, so Directry must end with one.
            return System.IO.File.Exists(Directry + pathName);
        }

        // ファイルパスを取得する
        public static string getSavePath(string savePath, string fileName, string student_id, int runCnt, int diff1AssessmentCount, int diff2AssessmentCount)
        {
            // Example: savePath out/, fileName r.json, id s1 and counts 2, 0 and 1 give
            // out/s1_2_0_1_r.json.
            return savePath + student_id + "_" + runCnt + "_" + diff1AssessmentCount + "_" + diff2AssessmentCount + "_" + fileName;
        }

        // 判定レポートpdfファイル名を取得する
        public static string getSaveOpinionPdfFileName(string prefix, string student_id, int runCnt, int diff1AssessmentCount, int diff2AssessmentCount)
        {
            // With the same values and the prefix rep, this yields rep_s1_2_0_1.pdf, with no
            // folder part.
            return prefix + "_" + student_id + "_" + runCnt + "_" + diff1AssessmentCount + "_" + diff2AssessmentCount + ".pdf";
        }

    }
}
