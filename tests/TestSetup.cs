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
    }
}
