using System;
using System.IO;
using System.Linq;
using System.Threading;
using EasyConfig;
using EasyConfig.Model;
using Evmetor.Client.WinApps.POS.SmartLog;
using Xunit;

namespace Enterprise.Tests.SharedLibs
{
    [Collection("Cy.config")]
    public class ConfigAndLogTests
    {
        private static string ConfigFile
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\'), "Cy.config"); }
        }

        [Fact]
        public void EasyConfigCyCreatesCyConfigAndReadsBackASavedValue()
        {
            Config config = EasyConfigCy.Instance.Config;
            Assert.True(File.Exists(ConfigFile));
            Assert.Contains("全局配置", File.ReadAllText(ConfigFile));
            double saveDays = config.logConfig.SaveDays;
            try
            {
                config.logConfig.SaveDays = 3;
                EasyConfigCy.Instance.Config = config;
                Assert.Equal(3, EasyConfigCy.Instance.Config.logConfig.SaveDays);
            }
            finally
            {
                config.logConfig.SaveDays = saveDays;
                EasyConfigCy.Instance.Config = config;
            }
        }

        [Fact]
        public void GLogWritesALineToTheFileOfItsKind()
        {
            string marker = "issue4 click " + Guid.NewGuid().ToString("N");
            string dir = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase.TrimEnd('/', '\\'), "Log");
            string file = Path.Combine(dir, "ClickLog" + DateTime.Now.ToString("yyyyMMdd") + ".txt");
            // A write that finds the file held by another test's write is dropped (GLogFile opens it
            // unshared and swallows the error), so the line is written again every few seconds.
            int tries = 0;
            Assert.True(WaitFor(() =>
            {
                if (tries++ % 50 == 0) GLog.Instance.WriteLog(marker, GLogEnum.ClickLog);
                return File.Exists(file) && ReadShared(file).Contains(marker);
            }), "no line in " + file);
        }

        private static string ReadShared(string file)
        {
            using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader reader = new StreamReader(fs))
            {
                return reader.ReadToEnd();
            }
        }

        // GLog writes on the thread pool, which the tests run before this one may keep busy for a while.
        private static bool WaitFor(Func<bool> done)
        {
            for (int i = 0; i < 600; i++)
            {
                try
                {
                    if (done()) return true;
                }
                catch (IOException)
                {
                }
                Thread.Sleep(100);
            }
            return false;
        }
    }
}
