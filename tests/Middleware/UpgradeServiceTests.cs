using System;
using System.IO;
using EVMETOR.UpgradeService;
using Xunit;

namespace Enterprise.Tests.Middleware
{
    public class UpgradeServiceTests
    {
        // The main till answers which patch is the newest among the packages in its upgrade folder.
        [Fact]
        public void CheckLastVersionPicksTheNewestPackage()
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, UpgradeServiceController.UpgradeServiceWorkingDir);
            Directory.CreateDirectory(dir);
            string[] packages = { "testpos9.0.20260101.3.zip", "testpos9.0.20260301.1.zip", "testpos9.0.20260301.2.zip", "other9.0.20270101.1.zip" };
            try
            {
                foreach (string p in packages) File.WriteAllText(Path.Combine(dir, p), "");
                UpgradeServiceController.Default.ClientTpye = "1";

                using (var reader = new StreamReader(new UpgradeService().CheckLastVersion("testpos")))
                {
                    Assert.Equal("9.0.20260301.2", reader.ReadToEnd());
                }
            }
            finally
            {
                foreach (string p in packages) File.Delete(Path.Combine(dir, p));
            }
        }
    }
}
