using System;
using System.IO;
using System.Threading;
using WAVESCommonLib.src.common.util;
using Xunit;

namespace Tests
{
    public class SoundTest
    {
        /// <summary>Writes a 0.1 s silent 8 kHz mono WAV where SoundPlayerWav looks for sounds.</summary>
        static string writeWav(string name)
        {
            string dir = TestSetup.hostDir() + "Resources/sound/";
            Directory.CreateDirectory(dir);
            int samples = 800;
            using (var w = new BinaryWriter(File.Create(dir + name)))
            {
                w.Write("RIFF".ToCharArray()); w.Write(36 + samples * 2); w.Write("WAVE".ToCharArray());
                w.Write("fmt ".ToCharArray()); w.Write(16); w.Write((short)1); w.Write((short)1);
                w.Write(8000); w.Write(16000); w.Write((short)2); w.Write((short)16);
                w.Write("data".ToCharArray()); w.Write(samples * 2); w.Write(new byte[samples * 2]);
            }
            return name;
        }

        [Fact]
        public void playSync_returns_andPlayOrRepeatThenStopReturns()
        {
            string wav = writeWav("test.wav");
            // playSync is async void: it has played the whole file once the thread is done with it.
            var done = new ManualResetEventSlim();
            bool called = false;
            ThreadPool.QueueUserWorkItem(_ => { SoundPlayerWav.playSync(wav, () => called = true); done.Set(); });
            Assert.True(done.Wait(TimeSpan.FromSeconds(20)));
            // The callback runs once the sound has ended.
            Assert.True(called);

            SoundPlayerWav.play(wav);
            Thread.Sleep(300);
            SoundPlayerWav.stop();

            SoundPlayerWav.repeat(wav);
            Thread.Sleep(300);
            SoundPlayerWav.stop();
        }
    }
}
