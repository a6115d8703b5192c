using System.Windows.Forms;

namespace EVMETOR.AutoOrder.Forms
{
    /// <summary>
    /// 提示对话框
    /// </summary>
    public class FrmDialog : EVMETOR.Win.FrmBase
    {
        private FrmDialog(string msg, string caption)
        {
            var body = KioskDialog.Setup(this, caption, new System.Drawing.Size(520, 300));
            KioskDialog.AddLine(body, msg).MaximumSize = new System.Drawing.Size(470, 0);
            KioskDialog.AddButton(this, "确定", (s, e) => { DialogResult = DialogResult.OK; Close(); });
        }

        /// <summary>
        /// 在owner上显示提示msg
        /// </summary>
        public static DialogResult ShowDialog(IWin32Window owner, string msg, string caption)
        {
            using (var frm = new FrmDialog(msg, caption))
            {
                return frm.ShowDialog(owner);
            }
        }
    }
}
