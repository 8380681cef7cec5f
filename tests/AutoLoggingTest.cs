/*
 * Checks what the [AutoLogging] interception writes for a ContextBoundObject: START and END lines
 * around marked methods, nothing for unmarked ones, and an error line for a failing method whose
 * exception still reaches the caller. A static MemoryAppender is attached once to the test
 * assembly's log4net repository in the static constructor. lines() drains it after each call, so
 * each assertion sees only the messages of the call before it.
 */
using System;
using System.Linq;
using log4net;
using log4net.Appender;
using log4net.Config;
using WAVESCommonLib.src.common.aop;
using Xunit;

namespace Tests
{
    /// <summary>The caller's part: a ContextBoundObject class marked [AutoLogging].</summary>
    [AutoLogging]
    public class LoggedWork : ContextBoundObject
    {
        [AutoLogging]
        public int marked(int x) { return x * 2; }

        public int unmarked(int x) { return x + 1; }

        [AutoLogging]
        public void fails() { throw new InvalidOperationException("boom"); }
    }

    public class AutoLoggingTest
    {
        static readonly MemoryAppender appender = new MemoryAppender();

        static AutoLoggingTest()
        {
            BasicConfigurator.Configure(LogManager.GetRepository(typeof(AutoLoggingTest).Assembly), appender);
        }

        static string[] lines()
        {
            var ret = appender.GetEvents().Select(e => e.RenderedMessage).ToArray();
            appender.Clear();
            return ret;
        }

        [Fact]
        public void markedMethodsLogStartAndEnd_unmarkedNothing_errorsLoggedAndRethrown()
        {
            var work = new LoggedWork();
            // Drains whatever was logged while LoggedWork was built, so the next check sees only
            // the two lines of marked(3).
            lines();

            Assert.Equal(6, work.marked(3));
            Assert.Equal(new[] {
                "---------------Tests.LoggedWork.marked START ---------------",
                "---------------Tests.LoggedWork.marked END ---------------" }, lines());

            Assert.Equal(4, work.unmarked(3));
            Assert.Empty(lines());

            var e = Assert.Throws<InvalidOperationException>(() => work.fails());
            Assert.Equal("boom", e.Message);
            var logged = lines();
            // END is expected even though the body threw, and the error line carries the
            // exception's type and message.
            Assert.Equal("---------------Tests.LoggedWork.fails START ---------------", logged[0]);
            Assert.Equal("---------------Tests.LoggedWork.fails END ---------------", logged[1]);
            Assert.Contains("予期せぬエラーが発生しました。\n (System.InvalidOperationException boom)", logged);
        }
    }
}
