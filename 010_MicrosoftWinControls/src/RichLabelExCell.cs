using System.Windows.Forms;

namespace Microsoft.WinControls
{
    /// <summary>
    /// 富文本表格单元格
    /// </summary>
    public class RichLabelExCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public RichLabelExCell()
        {

        }
    }
}
