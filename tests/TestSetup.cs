using System;
using System.IO;
using WAVESCommonLib.src.common.util;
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

        /// <summary>The folder of the running executable (the test host), where the libraries look for Resources/.</summary>
        public static string hostDir()
        {
            return Path.GetDirectoryName(Path.GetFullPath(Environment.GetCommandLineArgs()[0])) + "/";
        }

        /// <summary>The tests' output folder.</summary>
        public static string testDir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/";

        /// <summary>The sample data of examples/ReportExample, copied beside the tests.</summary>
        public static string dataDir = testDir + "data/";
    }
}
