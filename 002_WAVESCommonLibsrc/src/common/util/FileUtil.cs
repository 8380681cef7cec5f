/*
 * File helpers built around a shared data folder under CommonApplicationData. They serialize
 * objects to XML with DataContractSerializer, append Shift_JIS text lines, and create folders open
 * to every user. They also copy JSON resources packed in the application into the "opinion"
 * subfolder. setOpinionFile depends on createCommonDirectry creating that folder before it copies
 * files in, and its copies use WPF resource lookup, so they need a running WPF application.
 */
using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Collections.Generic;
using WAVESCommonLib.src.common.exception;
using System.Runtime.Serialization;
using log4net;
using System.Windows;

namespace WAVESCommonLib.src.common.util
{
    public class FileUtil
    {
        /// <summary>
        /// 共通の各データを保存するパスを返します
        /// </summary>
        /// <returns></returns>
        public static String getSaveDataPath()
        {
            // The result ends with a backslash, so callers append file or folder names directly.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "WAVES\\");
        }

        public static void saveFile<T>(string path, T data)
        {
            // FileMode.Create truncates an existing file, so each save replaces the whole file.
            using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                DataContractSerializer serializer = new DataContractSerializer(typeof(T));
                serializer.WriteObject(fs, data);

                fs.Close();
            }
        }

        public static void saveTextFile(string path, string data)
        {
            // Shift_JIS is looked up by name, and every line this method writes uses that
            // encoding.
            Encoding enc = Encoding.GetEncoding("Shift_JIS");

            // StreamWriterクラスのインスタンスを作成
            var writer = new StreamWriter(path, true, enc);
            // コンソールアプリで日本語を出力するパターン
            writer.WriteLine(data);

            // ファイルを閉じる
            writer.Close();
        }

        public static T readFile<T>(string path)
        {
            // When the file is absent, no exception is raised and default(T) is returned, which is
            // null for reference types.
            T target = default(T);
            try
            {
                // ファイルの存在確認
                if (File.Exists(path))
                {
                    using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                    {
                        DataContractSerializer serializer = new DataContractSerializer(typeof(T));
                        target = (T)serializer.ReadObject(fs);

                        fs.Close();
                    }
                }
            }
            catch
            {
                // Every failure, including an open or deserialize error, is replaced by this
                // exception, and the original cause is not attached.
                throw new WavesSystemException("システム例外");
            }
            return target;
        }
        /// <summary>
        /// 指定パスにファイルが存在するかをチェックする。
        /// </summary>
        /// <param name="pathName"></param>
        public static bool existsFile(String pathName)
        {
            return File.Exists(pathName);
        }

        /// <summary>
        /// ファイルの存在チェック(ディレクトリ含む)
        /// </summary>
        /// <param name="Directry"></param>
        /// <param name="pathName"></param>
        public static bool existsKeyFile(String Directry, String pathName)
        {
            if (!Directory.Exists(Directry))
            {
                return false;
            }
            // The two parts are joined with no separator, so Directry must end with one, e.g.
            // "C:\\keys\\" + "a.key".
            return File.Exists(Directry + pathName);
        }

        /// <summary>
        /// ディレクトリ作成
        /// </summary>
        /// <param name="filePath">ディレクトリパス</param>
        public static void createCommonDirectry(string filePath)
        {
            // CreateDirectory does nothing if the folder exists, so repeat calls are harmless and
            // only reapply the rule.
            Directory.CreateDirectory(filePath);
            // Access rules exist only on Windows; elsewhere the folder is just created.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT) return;
            //すべてのユーザのアクセスを許可（フルアクセス）
            FileSystemAccessRule everyone = new FileSystemAccessRule(new NTAccount("everyone"),
                FileSystemRights.FullControl,
                InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                PropagationFlags.None,
                AccessControlType.Allow);

            // Reads the current ACL, adds the rule, and writes it back; SetAccessRule replaces any
            // existing allow rule for the same account.
            DirectorySecurity bds = Directory.GetAccessControl(filePath);
            bds.SetAccessRule(everyone);
            Directory.SetAccessControl(filePath, bds);
        }

        /// <summary>
        /// 簡易解析データのファイルを生成する
        /// </summary>
        public static void setOpinionFile()
        {
            // The folder must exist before File.Create runs in setOpinionFileCopy, so it is
            // created first.
            createCommonDirectry(getSaveDataPath() + "opinion\\");

            string resourcesPath = "pack://application:,,,/Resources/json/";
            // Each of these 13 codes is prefixed to four base names, e.g. "0611" gives
            // "0611opinionDocumentSoten.json". That makes 52 files, plus the three fixed files
            // below, for 55 in all.
            string[] gradeStrings = { "0611", "0700", "0706", "0800", "0806", "0900", "0906", "1000", "1006", "1100", "1106", "1200", "1206" };

            for (var i = 0; i < gradeStrings.Length; i++)
            {
                var fileName = gradeStrings[i] + "opinionDocumentSoten.json";
                setOpinionFileCopy(resourcesPath, fileName, getSaveDataPath() + "opinion\\");
            }
            for (var i = 0; i < gradeStrings.Length; i++)
            {
                var fileName = gradeStrings[i] + "appearanceRate.json";
                setOpinionFileCopy(resourcesPath, fileName, getSaveDataPath() + "opinion\\");
            }
            for (var i = 0; i < gradeStrings.Length; i++)
            {
                var fileName = gradeStrings[i] + "reactionAppearanceRate.json";
                setOpinionFileCopy(resourcesPath, fileName, getSaveDataPath() + "opinion\\");
            }
            for (var i = 0; i < gradeStrings.Length; i++)
            {
                var fileName = gradeStrings[i] + "abilityHyouka.json";
                setOpinionFileCopy(resourcesPath, fileName, getSaveDataPath() + "opinion\\");
            }

            setOpinionFileCopy(resourcesPath, "diffAppearanceRate.json", getSaveDataPath() + "opinion\\");

            setOpinionFileCopy(resourcesPath, "exponentParcentile.json", getSaveDataPath() + "opinion\\");

            setOpinionFileCopy(resourcesPath, "opinionDocumentHyouka.json", getSaveDataPath() + "opinion\\");
        }

        private static void setOpinionFileCopy(string resourcesPath, string fileName, string saveFilePath)
        {
            Uri uri = new Uri(resourcesPath + fileName);
            using (var resourceStream = System.Windows.Application.GetResourceStream(uri).Stream)
            using (var streamWriter = File.Create(saveFilePath + fileName))
            {
                // Rewinds to the start so CopyTo copies the whole resource.
                resourceStream.Seek(0, System.IO.SeekOrigin.Begin);
                resourceStream.CopyTo(streamWriter);
            }
        }

        /// <summary>
        /// PDFの保存先パスを生成する
        /// </summary>
        /// <returns></returns>
        public static string getOpinionPdfSavePath(string user_id)
        {
            // Relative path, so it resolves against the current working directory, not
            // getSaveDataPath.
            var path = "opinion\\" + user_id + "\\";
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
