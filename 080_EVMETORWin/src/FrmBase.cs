using System.Windows.Forms;

namespace EVMETOR.Win
{
    /// <summary>
    /// 本库窗体的基类
    /// </summary>
    public class FrmBase : Form
    {
    }
}
