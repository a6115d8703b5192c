using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using WCT3.PBWebBrowser;
using WCT3CloudStandIn;
using Xunit;

namespace Enterprise.Tests.SharedLibs
{
    /// <summary>What the PB till's examples (stubs/PBHost) show of the PB libraries 094 and 098.</summary>
    public class PBHostExampleTests
    {
        // 094's scan-code order window on the cloud stand-in: the order a guest left for the table
        // is listed with its dishes.
        [Fact]
        public void ScanCodeOrderWindowListsTheTablesPendingOrder()
        {
            using (var socket = new SocketServer(0))
            using (var cloud = new CloudServer(Ordering.WctCloudTests.FreePort(), null, socket))
            {
                cloud.Start();
                string url = "http://127.0.0.1:" + cloud.Port + "/";
                using (var client = new WebClient { Encoding = System.Text.Encoding.UTF8 })
                {
                    client.UploadString(url + "api/order/CacheConfimOrder?evmetor_mno=60006318&evmetor_sno=101&evmetor_tno=0101",
                        "{\"orderno\":\"W001\",\"tableno\":\"0101\",\"personnum\":2,\"total_cost\":36,\"Details\":[{\"item_name\":\"宫保鸡丁\",\"ordernum\":1,\"saleprice\":28},{\"item_name\":\"米饭\",\"ordernum\":2,\"saleprice\":4}]}");
                }
                Content.baseUrl = url;
                Content.websocketurl = url;
                Content.shopid = "60006318";
                Content.branchno = "0101";
                Content.tableno = "0101";
                Content.empno = "0000";
                using (var form = new Form2())
                {
                    form.Show();
                    ListView list = form.Controls.OfType<ListView>().Single();
                    Assert.Equal(new[] { "宫保鸡丁", "米饭" }, list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
                    form.Close();
                }
            }
        }

        // 098 speaks the texts the host hands it, in turn, numbers digit by digit.
        [Fact]
        public void VoiceManagerSpeaksTheTwoTextsItIsGiven()
        {
            TextWriter saved = Console.Out;
            var spoken = new StringWriter();
            Console.SetOut(spoken);
            try
            {
                var voice = new VoiceManagerForPB.VoiceManagerForPB();
                voice.PlaySounds("请105号取餐");
                voice.PlaySounds("欢迎光临");
                DateTime end = DateTime.Now.AddSeconds(15);
                while (!VoiceManagerForPB.VoiceManagerForPB.autoSoundQueue.IsEmpty && DateTime.Now < end)
                {
                    Thread.Sleep(100);
                }
                Thread.Sleep(500);
            }
            finally
            {
                VoiceManagerForPB.VoiceManagerForPB._jobTimer.Change(Timeout.Infinite, Timeout.Infinite);
                Console.SetOut(saved);
            }
            Assert.Equal(new[] { "请一零五号取餐", "欢迎光临" }, spoken.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
        }
    }
}
