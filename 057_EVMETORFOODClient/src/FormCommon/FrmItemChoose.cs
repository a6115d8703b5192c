/*
 * A popup that lists items matching a search text and a transaction value, lets the user pick one
 * row and exposes that row's item number through Item_No. The two-argument constructor sets up the
 * grid columns and single full-row selection, then stores the query values. Load then runs
 * QueryData, which fills the grid through BDItemInfoBll for the current branch and selects the
 * first row. The button, the Enter key and a double-click all lead to Confirm, which copies the
 * trimmed item_no of the selected row into Item_No and closes the form.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.Client.FormCommon
{
    /// <summary>
    /// 商品选择通用界面
    /// </summary>
    public partial class FrmItemChoose : FrmPopup
    {
        public string Item_No
        {
            get { return _item_No; }
            set { _item_No = value; }
        }
        /// <summary>
        /// Stays "" when the form is closed without confirming, so callers can treat empty as
        /// nothing chosen.
        /// </summary>
        private string _item_No = "";

        private string _query_data;
        private string _trans_no;
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public FrmItemChoose()
        {
            // With this constructor the grid columns are not set up and both query values remain
            // null.
            InitializeComponent();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmItemChoose(string query_data, string trans_no)
        {
            InitializeComponent();
            dgvItem.ListColumn = GetSelectItemColums();
            SetDataGridViewColumns(dgvItem, this.Name, 1);
            dgvItem.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvItem.MultiSelect = false;
            // Removing the handler before adding it leaves exactly one subscription, so a
            // double-click runs Confirm only once.
            dgvItem.CellDoubleClick -= new DataGridViewCellEventHandler(dgvItem_CellDoubleClick);
            dgvItem.CellDoubleClick += new DataGridViewCellEventHandler(dgvItem_CellDoubleClick);
            dgvItem.ShowCellToolTips = false;
            _query_data = query_data;
            _trans_no = trans_no;
        }

        private void FrmItemChoose_Load(object sender, EventArgs e)
        {
            this.Text = "商品选择";
            QueryData();
        }

        /// <summary>
        /// KeyPreview is set in the designer, so this handler sees keys before the grid does. Up
        /// and Down select the neighbouring row based on CurrentRow and stop at the first and last
        /// rows; for example, Up on row 0 changes nothing. Enter confirms the current selection.
        /// </summary>
        private void FrmItemChoose_KeyDown(object sender, KeyEventArgs e)
        {
            if (dgvItem.CurrentRow == null)
                return;

            int rowIndex = dgvItem.CurrentRow.Index;
            switch (e.KeyCode)
            {
                case Keys.Right:
                    break;
                case Keys.Up:
                    if (dgvItem.CurrentRow.Index > 0)
                        dgvItem.Rows[--rowIndex].Selected = true;
                    break;
                case Keys.Down:
                    if (dgvItem.CurrentRow.Index < dgvItem.Rows.Count - 1)
                        dgvItem.Rows[++rowIndex].Selected = true;
                    break;
                case Keys.Enter:
                    Confirm();
                    break;
            }
        }

        /// <summary>
        /// 设置商品选择显示的字段信息
        /// </summary>
        /// <returns></returns>
        public List<object> GetSelectItemColums()
        {
            // Field names must match the columns returned by GetItemListByLike, and Confirm reads
            // the "item_no" cell by name.
            List<object> colums = new List<object>();
            colums.Add(new DataColumnParm("item_no", "货号", 120));
            colums.Add(new DataColumnParm("item_subno", "自编码", 120));
            colums.Add(new DataColumnParm("item_name", "品名", 180));
            colums.Add(new DataColumnParm("unit_no", "单位", 50));
            colums.Add(new DataColumnParm("item_size", "规格", 70));
            colums.Add(new DataColumnParm("item_rem", "助记码", 70));
            colums.Add(new DataColumnParm("stock_qty", "当前库存", 70, AlignmentMethod.Right, false, GlobalFormatType.Quantity3));

            return colums;
        }

        /// <summary>
        /// 查询商品信息
        /// </summary>
        public void QueryData()
        {
            DataTable dtSource = null;
            BDItemInfoBll bll = new BDItemInfoBll();
            // The stored search text and transaction value are passed on together with the current
            // branch number.
            dtSource = bll.GetItemListByLike(_query_data, _trans_no, GVar.BranchNo);
            this.dgvItem.DtSource = dtSource;
            this.dgvItem.DataBind();
            // Selecting the first row lets Enter confirm at once. On an empty result nothing is
            // selected, and Confirm then shows the selection prompt.
            if (dgvItem.RowCount > 0)
            {
                dgvItem.Rows[0].Selected = true;
            }
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            Confirm();
        }

        private void Confirm()
        {
            try
            {
                if (dgvItem.SelectedRows == null || dgvItem.SelectedRows.Count == 0)
                {
                    MessageBox.Show("请选择商品！", AppInfo.AppName);
                    return;
                }
                // A DBNull cell converts to an empty string. Any exception here, such as a missing
                // item_no column, is shown by the catch below and the form stays open.
                _item_No = dgvItem.SelectedRows[0].Cells["item_no"].Value.ToString();
                if (string.IsNullOrEmpty(_item_No))
                    _item_No = "";
                _item_No = _item_No.Trim();
                // The form closes only after Item_No has been set.
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, AppInfo.AppName);
            }
        }

        private void dgvItem_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            Confirm();
        }
    }
}
