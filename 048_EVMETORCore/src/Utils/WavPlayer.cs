using System.Media;

namespace EVMETOR.Core.Utils
{
    /// <summary>
    /// 播放提示音(wav 文件)
    /// </summary>
    public static class WavPlayer
    {
        public static void sndPlay(string path)
        {
            using (var player = new SoundPlayer(path))
            {
                player.Play();
            }
        }
    }
}
