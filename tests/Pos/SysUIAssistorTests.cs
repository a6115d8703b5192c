using System.Linq;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
using Xunit;

namespace Enterprise.Tests.Pos
{
    public class SysUIAssistorTests
    {
        private static DialogResult ShowAndClick(System.Func<DialogResult> _show, System.Func<FrmConfirmDialog, Button> _button)
        {
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                FrmConfirmDialog dialog = Application.OpenForms.OfType<FrmConfirmDialog>().FirstOrDefault(d => d.Visible);
                if (dialog != null && dialog.Visible)
                {
                    timer.Stop();
                    _button(dialog).PerformClick();
                }
            };
            timer.Start();
            try { return _show(); }
            finally { timer.Dispose(); }
        }

        /// <summary>
        /// The booking-table confirm tells "取消预订" (Abort) apart from the confirm button and the
        /// Yes/No confirm answers OK on its "是Enter" button.
        /// </summary>
        [Fact]
        public void ConfirmDialogsAnswerWithTheButtonPressed()
        {
            Assert.Equal(DialogResult.Abort, ShowAndClick(() => SysUIAssistor.ShowDeskSubConfirm("开台?"), d => d.btnCancel));
            Assert.Equal(DialogResult.OK, ShowAndClick(() => SysUIAssistor.ShowDeskSubConfirm("开台?"), d => d.btnConfirm));
            Assert.Equal(DialogResult.OK, ShowAndClick(() => SysUIAssistor.ShowYesNo((Control)null, "删除?"), d => d.btnConfirm));
        }
    }
}
