using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Enterprise.Tests.Middleware;
using Microsoft.WinControls.Common;
using Evmetor.Client.WinApps.POS.Service.Device;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Report.Common;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.DoubleScreen;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.Print;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.ShortcutKey;
using Xunit;
using SettingMain = Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Index.FrmMain;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// 设置: the pages opened from the settings home store what the user enters there — the
    /// receipt's head title (小票打印), the cash box port and command (钱箱), the second screen
    /// (双屏) and a function's shortcut key (快捷键) — where the till reads them.
    /// </summary>
    public class SettingPagesTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public SettingPagesTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
        }

        private static T Page<T>(SettingMain _setting, string _button, string _text) where T : Form
        {
            TillModuleSession.Call(_setting, "ShowChild", new ButtonItem { Name = _button, ItemText = _text });
            TillModuleSession.Pump(300);
            return _setting.Controls.OfType<T>().Last();
        }

        private static void SavePages(SettingMain _setting, List<string> _seen)
        {
            // The settings screen loads its pages from the exe beside it (the run path), here the test runner's.
            string exe = Path.Combine(AppTool.GetRunPath(), "Evmetor.Client.WinApps.POS.SmartPos.exe");
            bool placed = !File.Exists(exe);
            if (placed)
                File.Copy(typeof(SettingMain).Assembly.Location, exe);
            try
            {
                SavePageSettings(_setting, _seen);
            }
            finally
            {
                if (placed)
                    File.Delete(exe);
            }
        }

        private static void SavePageSettings(SettingMain _setting, List<string> _seen)
        {
            var ticket = Page<FrmSet_PrintTicket>(_setting, "btnPrintTicket", "小票打印");
            // The panel the user sees and edits.
            var head = ((Panel)TillModuleSession.Field(ticket, "tabsBody")).Controls.OfType<FrmSet_PrintTicket_HeadAndTail>().First();
            head.txtReceiptHeadTitle.Text = "一号店";
            TillModuleSession.Call(ticket, "SaveData");
            _seen.Add("ticket " + new PrintTicketProxy().ReceiptHeadModel.BillHeadTitle);

            var cashBox = Page<FrmSet_CashBox>(_setting, "btnCashBox", "钱箱");
            cashBox.cmbPort.SelectedItem = "COM2";
            cashBox.txtInstruction.Text = "27,112,0,50,50";
            cashBox.btnSave.PerformClick();
            var box = new CashBoxProxy();
            _seen.Add("cash box " + box.CashPort + " " + box.CashInit);

            var screen = Page<FrmSet_DoubleScreen>(_setting, "btnScreen", "双屏");
            screen.ckEnable.Checked = true;
            screen.rbFullScreen.Checked = true;
            screen.txtRemarks.Text = "欢迎光临";
            screen.btnSave.PerformClick();
            var second = new DoubleScreenProxy();
            _seen.Add("screen " + second.Enable + " " + (second.Model == DoubleScreenModel.FullScreenModel ? "全屏" : "列表") + " " + second.Remarks);

            var keys = Page<FrmSet_ShortcutKey>(_setting, "btnShortcutKey", "快捷键");
            var row = keys.dgKeys.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == "开钱箱");
            row.Cells[1].Value = "f6";
            keys.btnSave.PerformClick();
            _seen.Add("key " + new ShortcutKeyProxy(true).ShortcutKeyDatas.First(k => k.Name == "开钱箱").Keys);
        }

        [Fact]
        public void PagesStoreWhatIsEntered()
        {
            var seen = TillModuleSession.Start(fixture, "setting", typeof(SettingPagesTests), nameof(SavePages));
            Assert.Equal(new[] { "ticket 一号店", "cash box COM2 27,112,0,50,50", "screen True 全屏 欢迎光临", "key F6" }, seen.Where(s => !s.StartsWith("prompt")));
        }
    }
}
