using System;
using System.Collections;
using System.Windows.Forms;
using Microsoft.WinControls.Default.DataGrid;

namespace Microsoft.WinControls.Default.SelectControl
{
    /// <summary>
    /// 单选下拉列表：WinSelect 在 SelectMode.One 时弹出；多选的是 FrmDropDownListMutil。
    /// </summary>
    public class FrmDropDownListOne : SelectDialogBase
    {
        private FrmDropDownListOneProcessor processor = null;

        /// <summary>
        /// 匹配结果列表（列由 InitFaceHandler 设置）
        /// </summary>
        public DataGridViewEx dg;

        public FrmDropDownListOne()
        {
            dg = new DataGridViewEx();
            dg.Dock = DockStyle.Fill;
            dg.ReadOnly = true;
            dg.RowHeadersVisible = false;
            dg.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dg.CellDoubleClick += dg_cellDoubleClick;
            dg.KeyDown += dg_keyDown;
            this.Controls.Add(dg);
            processor = new FrmDropDownListOneProcessor(this);
            this.Load += frmList_load;
        }

        /// <summary>
        /// Lists the matches. With _isConfirmOne and exactly one match (a scanned code) that item
        /// is taken at once; without matches the NoFoundPrompt is shown as the window's text.
        /// </summary>
        public void ShowData(IList _list, bool _isConfirmOne)
        {
            dg.DataSource = _list;
            this.Text = (_list == null || _list.Count == 0) ? NoFoundPrompt : "";
            if (_isConfirmOne && _list != null && _list.Count == 1)
            {
                ConfirmItem(_list[0]);
            }
        }

        /// <summary>The item of the current row, or null.</summary>
        public object CurrentItem
        {
            get { return dg.CurrentRow == null ? null : dg.CurrentRow.DataBoundItem; }
        }

        private void ConfirmItem(object _item)
        {
            if (_item == null) return;
            this.ReturnObject = _item;
            this.Visible = false;
            if (this.AfterConfirm != null) this.AfterConfirm(this, _item);
        }

        private void dg_cellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0) ConfirmItem(CurrentItem);
        }

        private void dg_keyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                ConfirmItem(CurrentItem);
            }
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
            if (this.InitFaceHandler != null) this.InitFaceHandler(this, dg);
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
