using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Data.SQLite;
using WAVESCommonLib.src.common.util;
using WAVESCommonLib.src.dto.db;
using Xunit;

// The tests share the save folder (/usr/share/WAVES) and opinionLib's static tables.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    static class TestSetup
    {
        /// <summary>Removes the database so the next Dao call starts from an empty save folder.</summary>
        public static void removeDatabase()
        {
            string db = FileUtil.getSaveDataPath() + "waves.db";
            if (File.Exists(db)) File.Delete(db);
        }

        /// <summary>An empty database with all tables, as Dao makes it.</summary>
        public static void freshDatabase()
        {
            removeDatabase();
            Dao.createDbAndTables();
        }

        /// <summary>Runs work on an open connection to the database.</summary>
        public static T withConnection<T>(Func<SQLiteConnection, T> work)
        {
            using (SQLiteConnection conn = Dao.getConnection())
            {
                conn.Open();
                return work(conn);
            }
        }

        public static void withConnection(Action<SQLiteConnection> work)
        {
            withConnection(conn => { work(conn); return 0; });
        }

        /// <summary>A new pupil (profile_id 0) as a registration screen fills it.</summary>
        public static Profile pupil(string studentId, string nickName, int grade, string schoolClass, int sex = 1, string addDate = "20230401090000")
        {
            return new Profile
            {
                student_id = studentId, student_nick_name = nickName, student_birthday_year = "2014", student_birthday_month = "03",
                student_birthday_day = "15", student_sex = sex, student_grade = grade, student_class = schoolClass,
                student_attendance_number = 5, add_date = addDate
            };
        }

        /// <summary>The folder of the running executable (the test host), where the libraries look for Resources/.</summary>
        public static string hostDir()
        {
            return Path.GetDirectoryName(Path.GetFullPath(Environment.GetCommandLineArgs()[0])) + "/";
        }

        [DllImport("libc")]
        static extern long readlink(string path, byte[] buffer, long size);

        /// <summary>How many of this process's file handles are open on the database file (Linux: /proc/self/fd).</summary>
        public static int openDatabaseHandles()
        {
            var target = new byte[4096];
            return Directory.GetFiles("/proc/self/fd").Count(fd =>
            {
                long n = readlink(fd, target, target.Length);
                return n > 0 && Encoding.UTF8.GetString(target, 0, (int)n).EndsWith("/waves.db");
            });
        }

        /// <summary>The tests' output folder.</summary>
        public static string testDir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/";

        /// <summary>The sample data of examples/ReportExample, copied beside the tests.</summary>
        public static string dataDir = testDir + "data/";
    }
}
