/*
 * Plays WAV files from the Resources/sound folder next to the executable through one shared
 * SoundPlayer, so starting any sound stops the one before. All public methods are static and use
 * the private singleton. A stop counter lets stop cancel a play that is still waiting out its
 * delay.
 */
using System.Media;
using System;

namespace WAVESCommonLib.src.common.util
{
    public sealed class SoundPlayerWav
    {
        /// <summary>
        /// Invoked only by playSync, after the sound finishes.
        /// </summary>
        public delegate void CompleteCallBack();

        /// <summary>
        /// SoundPlayer
        /// </summary>
        private SoundPlayer player = new SoundPlayer();

        /// <summary>
        /// staticでさまざまな画面から参照出来るように
        /// </summary>
        private static SoundPlayerWav instance = new SoundPlayerWav();

        /// <summary>
        /// stop の回数。遅延中に stop された再生は始めない
        /// </summary>
        private int stopCount = 0;

        /// <summary>
        /// Private so the static instance is the only one.
        /// </summary>
        private SoundPlayerWav() { }

        /// <summary>
        /// 停止
        /// </summary>
        public static void stop()
        {
            // Counted before stopping so that delayed plays can tell a stop occurred.
            instance.stopCount++;
            instance.player.Stop();
        }

        /// <summary>
        /// 再生
        /// </summary>
        /// <param name="soundFile"></param>
        public static async void play(string soundFile, CompleteCallBack callBack = null, int delay = 0)
        {
            instance.player.Stop();
            // A stop issued during this delay cancels the pending play.
            int stopCount = instance.stopCount;
            await System.Threading.Tasks.Task.Delay(delay);
            // Play with delay 500 and stop at 200: the counts differ, so nothing plays. Another
            // play call does not change the count, so only stop cancels a pending play.
            if (stopCount != instance.stopCount) return;

            // The path comes from the executable's folder, not the working directory.
            string exePath = Environment.GetCommandLineArgs()[0];
            string exeFullPath = System.IO.Path.GetFullPath(exePath);
            string startupPath = System.IO.Path.GetDirectoryName(exeFullPath);

            instance.player.SoundLocation = startupPath + "/Resources/sound/" + soundFile;
            instance.player.Play();
        }

        /// <summary>
        /// 再生(同期)
        /// </summary>
        /// <param name="soundFile"></param>
        public static async void playSync(string soundFile, CompleteCallBack callBack = null, int delay = 0)
        {
            instance.player.Stop();
            int stopCount = instance.stopCount;
            await System.Threading.Tasks.Task.Delay(delay);
            if (stopCount != instance.stopCount) return;

            string exePath = Environment.GetCommandLineArgs()[0];
            string exeFullPath = System.IO.Path.GetFullPath(exePath);
            string startupPath = System.IO.Path.GetDirectoryName(exeFullPath);

            instance.player.SoundLocation = startupPath + "/Resources/sound/" + soundFile;
            // PlaySync blocks the thread running this continuation until the sound ends; only then
            // does the callback run.
            instance.player.PlaySync();
            callBack?.Invoke();
        }

        /// <summary>
        /// 繰り返し再生
        /// </summary>
        /// <param name="soundFile"></param>
        public static async void repeat(string soundFile, CompleteCallBack callBack = null, int delay = 0)
        {
            instance.player.Stop();
            int stopCount = instance.stopCount;
            await System.Threading.Tasks.Task.Delay(delay);
            if (stopCount != instance.stopCount) return;

            string exePath = Environment.GetCommandLineArgs()[0];
            string exeFullPath = System.IO.Path.GetFullPath(exePath);
            string startupPath = System.IO.Path.GetDirectoryName(exeFullPath);

            instance.player.SoundLocation = startupPath + "/Resources/sound/" + soundFile;
            // Loops until stop or another play call stops the shared player.
            instance.player.PlayLooping();
        }
    }
}
