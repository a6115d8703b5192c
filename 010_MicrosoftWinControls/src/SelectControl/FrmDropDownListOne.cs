using System;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.SelectControl
{
    /// <summary>
    /// 单选下拉列表：WinSelect 在 SelectMode.One 时弹出；多选的是 FrmDropDownListMutil。
    /// </summary>
    public class FrmDropDownListOne : SelectDialogBase
    {
        private FrmDropDownListOneProcessor processor = null;

        public FrmDropDownListOne()
        {
            processor = new FrmDropDownListOneProcessor(this);
            this.Load += frmList_load;
        }

        /// <summary>
        /// 没有找到数据时的提示
        /// </summary>
        public string NoFoundPrompt { get; set; }

        /// <summary>
        /// Manual start position lets the caller place the window under its editor before it is shown.
        /// </summary>
        private void frmList_load(object sender, EventArgs e)
        {
            this.StartPosition = FormStartPosition.Manual;
        }
    }

    /// <summary>
    /// 单选下拉列表的数据
    /// </summary>
    public class FrmDropDownListOneBean
    {
    }

    /// <summary>
    /// Pairs the multi-select drop-down form with its processor, as FrmDropDownListOneProcessor
    /// does for the single-select one.
    /// </summary>
    public class FrmDropDownListMutilProcessor
    {
        public FrmDropDownListMutilProcessor(FrmDropDownListMutil _face)
        {
            this.Face = _face;
        }

        public FrmDropDownListMutil Face { get; set; }
    }
}
