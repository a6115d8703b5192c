using System;
using System.IO;
using System.Text;
using Evmetor.Client.WinApps.POS.DCB.Serivce;
using Xunit;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// 002's DCB service: the handheld host drops T{n}.TXT beside the till and the service answers
    /// in R{n}.TXT. A table command from a handheld with no operator logged in is refused.
    /// </summary>
    public class DcbServiceTests
    {
        [Fact]
        public void TableCommandWithoutLoginAsksForLogin()
        {
            string txtPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"\TXT";
            if (txtPath.Contains("\\") && !Directory.Exists(txtPath)) Directory.CreateDirectory(txtPath);
            File.WriteAllText(string.Format("{0}\\T{1}.TXT", txtPath, 7), "KT  09\r\n0012 04 00001\r\n", Encoding.Default);
            try
            {
                DCBService.Instance.Receive(7);
            }
            catch (DllNotFoundException)
            {
                // the message to the handheld host's window (user32) has no window system here
            }
            catch (EntryPointNotFoundException)
            {
            }
            string reply = File.ReadAllText(string.Format("{0}\\R{1}.TXT", txtPath, 7), Encoding.Default);
            Assert.StartsWith("KT  09", reply);
            Assert.Contains("请先登录工号", reply);
        }
    }
}
