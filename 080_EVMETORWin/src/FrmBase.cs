using System.Windows.Forms;

namespace EVMETOR.Win
{
    /// <summary>
    /// 本库窗体的基类
    /// </summary>
    public class FrmBase : Form
    {
        /// <summary>
        /// 父窗体(调用方在打开本窗体前显示的半透明遮罩),本窗体关闭时隐藏它
        /// </summary>
        public Form _pForm;

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (_pForm != null) _pForm.Hide();
        }
    }
}
