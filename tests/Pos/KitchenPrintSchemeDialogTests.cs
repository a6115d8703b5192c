using System.Reflection;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.KitchenPrint;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.KitchenPrintNew.Detail.Child.LeftArea;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.KitchenPrintNew.Detail;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.PrintKitchen;
using Xunit;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// 018's kitchen-print scheme dialog (FrmEditt_KitchenPrint, opened from the kitchen-print
    /// page's grid): confirming writes the groups back into the scheme the page holds; a network
    /// printer whose address is no IP keeps the dialog open and the scheme as it was. The
    /// kitchen ticket preview lays its lines out across the page width it is given.
    /// </summary>
    public class KitchenPrintSchemeDialogTests
    {
        private static KitPrintSchemesData Scheme(string _ip)
        {
            return new KitPrintSchemesData
            {
                KitPrintSchemeNo = "1",
                KitPrintSchemeName = "热菜",
                IsEnableKitPrint = 1,
                KitPrinterType = PrinterTypeEnum.TCP,
                KitPrinterIP = _ip,
                KitPrinterPort = "9100",
                KitPrintCopies = 2,
            };
        }

        private static void Confirm(Form _frm)
        {
            Control button = _frm.Controls.Find("btnConfirm", true)[0];
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(button, new object[] { System.EventArgs.Empty });
        }

        [Fact]
        public void ConfirmWritesTheGroupsIntoTheScheme()
        {
            var scheme = Scheme("192.168.1.50");
            using (var frm = new FrmEditt_KitchenPrint { KitchenPrintSchemes = scheme })
            {
                frm.Show();
                Confirm(frm);
                Assert.Equal(DialogResult.Cancel, frm.DialogResult);
                Assert.Equal("192.168.1.50", scheme.KitPrinterIP);
                Assert.Equal(2, scheme.KitPrintCopies);
                Assert.Equal("热菜", scheme.KitData1.KitPrintSchemeName);
            }
        }

        [Fact]
        public void AnAddressThatIsNoIpIsRefused()
        {
            var scheme = Scheme("300.1.1.1");
            using (var frm = new FrmEditt_KitchenPrint { KitchenPrintSchemes = scheme })
            {
                frm.Show();
                Confirm(frm);
                Assert.Equal("IP地址不正确", frm.Controls.Find("lblNotise", true)[0].Text);
                Assert.Null(scheme.KitData1);
            }
        }

        [Fact]
        public void ThePreviewWrapsLinesAtThePageWidth()
        {
            var content = new PrintContentData { Width = 200 };
            var line = new PrintLineData();
            line.PrintBlockDataList.Add(new PrintBlockData { Text = "测试打印" });
            content.printLineDataList.Add(line);
            using (var frm = new Form())
            {
                var preview = new PrintPreView();
                frm.Controls.Add(preview);
                frm.Show();
                preview.ReLoad(content);
                preview.Refresh();
                Application.DoEvents();
                Assert.Equal(200f, content.RealWidth);
                Assert.Equal(200f, line.LineWidth);
            }
        }
    }
}
