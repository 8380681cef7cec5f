/*
 * Plays one sound at a time through a Windows Media Player COM object reached by late binding and
 * held by a single static instance. play first calls stop, which detaches the previous
 * PlayStateChange handler and clears the callback. It then stores the new callback, attaches a new
 * handler and starts the file. The handler calls the callback only when the state becomes media
 * ended.
 */
using System;

namespace WAVESCommonLib.src.common.util
{
    public sealed class BtSoundPlayer
    {
        public delegate void CompleteCallBack();
        private static readonly BtSoundPlayer instance = new BtSoundPlayer();
        /// <summary>
        /// Kept so that stop can remove the same delegate that play added.
        /// </summary>
        private WMPLib._WMPOCXEvents_PlayStateChangeEventHandler handler;
        private CompleteCallBack callBack;
        /// <summary>
        /// Created once with the static instance and reused for every sound.
        /// </summary>
        private readonly Object player = Activator.CreateInstance(Type.GetTypeFromProgID("WMPlayer.OCX.7"));

        private BtSoundPlayer() { }

        /// <summary>
        /// 再生。再生が終わるとcallBackを呼びます。
        /// </summary>
        /// <param name="soundFile"></param>
        public static void play(string soundFile, CompleteCallBack callBack = null)
        {
            // Without this call, a previous handler would stay attached and could run the new
            // callback a second time.
            stop();
            instance.callBack = callBack;
            instance.handler = new WMPLib._WMPOCXEvents_PlayStateChangeEventHandler(instance.playStateChange);
            dynamic player = instance.player;
            player.PlayStateChange += instance.handler;

            // Sound files are resolved relative to the executable's folder, as in SoundPlayerWav.
            string exePath = Environment.GetCommandLineArgs()[0];
            string exeFullPath = System.IO.Path.GetFullPath(exePath);
            string startupPath = System.IO.Path.GetDirectoryName(exeFullPath);

            player.URL = startupPath + "/Resources/sound/" + soundFile;
            player.controls.play();
        }

        public static void stop()
        {
            if (instance.handler != null)
            {
                dynamic plr = instance.player;
                plr.PlayStateChange -= instance.handler;
                instance.handler = null;
            }
            instance.callBack = null;
            dynamic player = instance.player;
            player.settings.setMode("loop", false);
            player.controls.stop();
        }

        private void playStateChange(int NewState)
        {
            if (NewState == (int)WMPLib.WMPPlayState.wmppsMediaEnded)
                if (callBack != null) callBack();
        }

    }
}
