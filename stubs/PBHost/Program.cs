// Stand-in for the PowerBuilder till that loads the PB libraries; it does the host's part and no more.
//   PBHost.exe browser            runs 094's own start (Program.Main: BootUp.Open for shop 60006318,
//                                 branch 0101, table 0101), the scan-code order window, on the cloud
//                                 address of this host's settings (WCT3BaseUrl)
//   PBHost.exe voice TEXT...      hands each text to 098 (VoiceManagerForPB.PlaySounds) and waits until
//                                 all are spoken
using System;
using System.Reflection;
using System.Threading;
using WCT3.PBWebBrowser;

namespace PBHost
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            if (args.Length > 0 && args[0] == "voice")
            {
                var voice = new VoiceManagerForPB.VoiceManagerForPB();
                for (int i = 1; i < args.Length; i++)
                {
                    voice.PlaySounds(args[i]);
                }
                while (!VoiceManagerForPB.VoiceManagerForPB.autoSoundQueue.IsEmpty)
                {
                    Thread.Sleep(200);
                }
                Thread.Sleep(500); // the last text is spoken after it leaves the queue
                return;
            }
            // 094's start is internal to the library: the host runs it as the PB till's test start does
            typeof(BootUp).Assembly.GetType("WCT3.PBWebBrowser.Program")
                .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }
    }
}
