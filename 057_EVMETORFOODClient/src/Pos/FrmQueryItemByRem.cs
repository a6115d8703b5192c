/*
 * Shows the items whose mnemonic code matches itemRem for the current store and lets the user pick
 * one, which the caller then reads from RetItemNo. On load the grid is set to single full-row
 * selection, its columns are built from GetSelectItemColums and QueryData binds the results. A
 * double-click on a row, F5, Enter or the OK button takes that row's item_no and closes the form.
 * Escape goes to btnEsc_Click, and toggling chkLimit runs the query again.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Pos
{
    public partial class FrmQueryItemByRem : FrmChild
    {

        //设置回传值
        public string RetItemNo
        {
            get { return _retItemNo; }
        }
        /// <summary>
        /// Set only when a row with a non-blank item_no is chosen, so an empty value means the form
        /// closed without a selection.
        /// </summary>
        private string _retItemNo = string.Empty;
        /// <summary>
        /// The mnemonic filter sent to the query; the single-argument constructor stores its
        /// argument here.
        /// </summary>
        public string itemRem = "";
        private ItemBll _itemBll = new ItemBll();
        public FrmQueryItemByRem()
        {
            InitializeComponent();
        }
        public FrmQueryItemByRem(string itemNo)
        {
            InitializeComponent();
            this.itemRem = itemNo;
        }
        private void FrmQueryItem_Load(object sender, EventArgs e)
        {
            // The grid's columns are set up before QueryData binds data, because both selection
            // paths read the bound item_no column by name.
            dgvItem.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvItem.MultiSelect = false;
            dgvItem.CellDoubleClick += new DataGridViewCellEventHandler(dgvItem_CellDoubleClick);
            dgvItem.ShowCellToolTips = false;
            dgvItem.ListColumn = GetSelectItemColums();
            dgvItem.SetDataGridViewColumns();
         
            QueryData();

        }

        void FrmQueryItem_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter and F5 both confirm through btnOK_Click, so every keyboard confirmation goes
            // through GetData.
            switch (e.KeyCode)
            {
                case Keys.F5:
                    btnOK_Click(null, null);
                    break;
                case Keys.Enter:
                    btnOK_Click(null, null);
                    break;
                case Keys.Escape:
                    btnEsc_Click(null,null);
                    break;
            }
            
        }
        private void QueryData()
        {
            // chkLimit.Checked is passed as the limit flag; the checkbox text says it caps results
            // at the first 100 rows.
            dgvItem.DtSource = _itemBll.GetItemQureyDataByRem(GSale.StoreNo, this.itemRem, GParam.IsZjmSaleLike, chkLimit.Checked);
            dgvItem.DataBind();
        }
        void dgvItem_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative RowIndex is the column header row, which has no item to return.
            if (e.RowIndex < 0) return;
            // A blank item_no leaves the form open and RetItemNo unchanged.
            string item_no = dgvItem["item_no", e.RowIndex].Value.TryStr().Trim();
            if (item_no == string.Empty)
            {
                return;
            }
            _retItemNo = item_no;
            this.Close();
        }
        protected override void btnOK_Click(object sender, EventArgs e)
        {
            GetData();
        }
        public List<object> GetSelectItemColums()
        {
            List<object> listcolumn = new List<object>();

            listcolumn.Add(new DataColumnParm("item_no", "货号", 120));
            listcolumn.Add(new DataColumnParm("item_name", "品名", 150));
            listcolumn.Add(new DataColumnParm("item_size", "规格", 60));
            listcolumn.Add(new DataColumnParm("item_subno", "自编码"));
            listcolumn.Add(new DataColumnParm("sale_price", "零售价", 60, AlignmentMethod.Right, PriceGrantType.SaleOut));
            listcolumn.Add(new DataColumnParm("vip_price", "会员价", 60, AlignmentMethod.Right, PriceGrantType.VipPaytype));
            // The stock column is added only while connected to the server.
            if (GConn.IsConnectServer)
            {
                listcolumn.Add(new DataColumnParm("stock_qty", "库存", 60, AlignmentMethod.Right,GlobalFormatType.Amount_03, PriceGrantType.No));
            }
            listcolumn.Add(new DataColumnParm("item_rem", "助记码", 100));
            listcolumn.Add(new DataColumnParm("item_brand", "品牌编码", 60));
            listcolumn.Add(new DataColumnParm("item_brandname", "品牌"));
            listcolumn.Add(new DataColumnParm("item_clsno", "类别编码", 60));
            listcolumn.Add(new DataColumnParm("item_clsname", "类别"));
            listcolumn.Add(new DataColumnParm("unit_no", "单位", 60));
            // Colour and size columns also need server settings sys_version_no "2" and
            // sys_manage_color "1"; a missing key defaults to "0", which hides them.
            if (GConn.IsConnectServer && GFunc.GetDicValue(GParam.HqSysParm, "sys_version_no", "0") == "2" && GFunc.GetDicValue(GParam.HqSysParm, "sys_manage_color", "0") == "1")
            {
                listcolumn.Add(new DataColumnParm("pro_code1", "花色", 60));
                listcolumn.Add(new DataColumnParm("pro_code2", "尺码", 60));
            }

            return listcolumn;
        }
        private void GetData()
        {
            // With no current row the user gets a prompt, while a row with a blank item_no returns
            // without any message.
            if (dgvItem.CurrentRow == null)
            {
                MsgBox.Show("您好，请选择所需商品！");
                return;
            }
            string item_no = dgvItem.CurrentRow.Cells["item_no"].Value.TryStr().Trim();
            if (item_no == string.Empty)
            {
                return;
            }
            _retItemNo = item_no;
            this.Close();
        }

        /// <summary>
        /// Both checking and unchecking re-query, so the grid always matches the current limit
        /// setting.
        /// </summary>
        private void chkLimit_CheckedChanged(object sender, EventArgs e)
        {
            QueryData();
        }
    }
}
