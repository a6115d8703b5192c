using System.Windows.Forms;

namespace EVMETOR.Renbenor.ExControls
{
    /// <summary>
    /// 数值输入框（设置界面、批量修改的数字栏位）
    /// </summary>
    public class NumericUpDownEx : NumericUpDown
    {
        public NumericUpDownEx()
        {
        }

        public NumericUpDownEx(System.ComponentModel.IContainer container)
        {
            container.Add(this);
        }
    }
}
