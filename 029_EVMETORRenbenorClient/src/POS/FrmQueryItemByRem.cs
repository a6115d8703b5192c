/*
 * Lets the user pick one item from a list found by the help code (itemRem) given to the
 * constructor, and exposes the chosen item number through RetItemNo once the form closes. On load
 * the grid is set to single full-row selection, its columns are built by GetSelectItemColums and
 * then passed to FrmPos.SetGridColumns, and QueryData fills it from ItemBll. A double-click on a
 * row, or F5 or Enter through btnOK_Click and GetData, stores that row's item_no and closes the
 * form. Escape goes to the base cancel handler, and toggling chkLimit runs the query again.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.POS
{
    public partial class FrmQueryItemByRem : EVMETOR.FOOD.Base.FrmChild
    {
        #region 属性
        /// <summary>
        /// Stays empty until a row with a non-blank item_no is chosen, so closing by Escape or with
        /// a blank row leaves it empty.
        /// </summary>
        private string _retItemNo = string.Empty;
        /// <summary>
        /// 选中货号
        /// </summary>
        public string RetItemNo
        {
            get
            {
                return _retItemNo;
            }
        }
        /// <summary>
        /// Help code used as the query filter; the one-argument constructor sets it, and the
        /// parameterless constructor leaves it as an empty string.
        /// </summary>
        public string itemRem = "";
        #endregion

        #region 成员变量
        /// <summary>
        /// Built when the form is created, with both flags read from GParam at that moment.
        /// </summary>
        ItemBll _itemBll = new ItemBll(GParam.IsItemQLocal, GParam.IsShowColorSize);
        #endregion

        #region 构造方法
        public FrmQueryItemByRem()
        {
            InitializeComponent();
        }

        public FrmQueryItemByRem(string itemNo)
        {
            InitializeComponent();
            this.itemRem = itemNo;
        }
        #endregion

        #region 窗体事件
        private void FrmQueryItem_Load(object sender, EventArgs e)
        {
            this.dgvItem.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvItem.MultiSelect = false;
            this.dgvItem.CellDoubleClick += new DataGridViewCellEventHandler(dgvItem_CellDoubleClick);
            this.dgvItem.ShowCellToolTips = false;
            // ListColumn is assigned before FrmPos.SetGridColumns is called with this form's name,
            // and both happen before QueryData binds any data.
            this.dgvItem.ListColumn = GetSelectItemColums();
            global::EVMETOR.Renbenor.Client.POS.FrmBase.FrmPos.SetGridColumns(dgvItem, "FrmQueryItemByRem", 0);
            QueryData();
        }

        private void dgvItem_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on the column header gives RowIndex -1, so it is ignored.
            if (e.RowIndex < 0)
            {
                return;
            }
            // A null or blank item_no becomes an empty string after TryStr and Trim, and in that
            // case the form stays open.
            string itemNo = SIString.TryStr(this.dgvItem["item_no", e.RowIndex].Value).Trim();
            if (itemNo == string.Empty)
            {
                return;
            }
            _retItemNo = itemNo;
            this.Close();
        }

        private void FrmQueryItem_KeyDown(object sender, KeyEventArgs e)
        {
            // F5 and Enter both end in GetData, which uses the current row, while Escape goes to
            // the inherited cancel handler.
            switch (e.KeyCode)
            {
                case Keys.F5:
                    this.btnOK_Click(null, null);
                    return;
                case Keys.Enter:
                    this.btnOK_Click(null, null);
                    return;
                case Keys.Escape:
                    base.btnEsc_Click(null, null);
                    return;
            }
        }
        #endregion

        #region 数据查询
        private void QueryData()
        {
            // Each call replaces the whole DataSource; chkLimit.Checked is passed last, and the
            // checkbox is labelled as showing only the first 100 results.
            this.dgvItem.DataSource = _itemBll.GetItemQureyDataByRem(GSale.BranchNo, itemRem, GParam.IsZjmSaleEqualFirst, GParam.IsZjmSaleLike, this.chkLimit.Checked);
        }
        #endregion

        #region 按钮事件override
        protected override void btnOK_Click(object sender, EventArgs e)
        {
            GetData();
        }
        #endregion

        #region 获得表格列配置
        public List<DataColumnParm> GetSelectItemColums()
        {

            List<DataColumnParm> ls = new List<DataColumnParm>();

            ls.Add(new DataColumnParm("item_no", "货号", 120));
            ls.Add(new DataColumnParm("item_name", "品名", 150));
            ls.Add(new DataColumnParm("item_size", "规格", 60));
            ls.Add(new DataColumnParm("item_subno", "自编码"));
            // Both price columns carry a PriceGrantType, unlike the plain text columns.
            ls.Add(new DataColumnParm("sale_price", "零售价", 60, AlignmentMethod.RightCenter, PriceGrantType.Sale));
            ls.Add(new DataColumnParm("vip_price", "会员价", 60, AlignmentMethod.RightCenter, PriceGrantType.Vip));

            // The stock column is added only while GConn.IsConnectServer is true.
            if (GConn.IsConnectServer)
            {
                ls.Add(new DataColumnParm("stock_qty", "库存", 60, AlignmentMethod.RightCenter, GlobalFormatType.Stock, PriceGrantType.None));
            }

            ls.Add(new DataColumnParm("item_rem", "助记码", 100));
            ls.Add(new DataColumnParm("item_brand", "品牌编码", 60));
            ls.Add(new DataColumnParm("item_brandname", "品牌"));
            ls.Add(new DataColumnParm("item_clsno", "类别编码", 60));
            ls.Add(new DataColumnParm("item_clsname", "类别"));
            ls.Add(new DataColumnParm("unit_no", "单位", 60));

            //添加商品花色尺码
            if (GConn.IsConnectServer
                && GFunc.GetDicValue(GParam.HqSysParm, "sys_version_no", "0") == "2" //单体服务器版本2
                && GFunc.GetDicValue(GParam.HqSysParm, "sys_manage_color", "0") == "1"
                )
            {
                // Colour and size columns need a server connection, sys_version_no "2" and
                // sys_manage_color "1" in HqSysParm; a missing key counts as "0", so these columns
                // are not added.
                ls.Add(new DataColumnParm("pro_code1", "花色", 60));
                ls.Add(new DataColumnParm("pro_code2", "尺码", 60));
            }

            return ls;

        }
        #endregion

        #region 选择商品
        private void GetData()
        {
            // CurrentRow is null when the grid has no rows, for example when the query found
            // nothing.
            if (this.dgvItem.CurrentRow == null)
            {
                MsgBox.Show("您好，请选择所需商品！");
                return;
            }

            string itemNo = SIString.TryStr(this.dgvItem.CurrentRow.Cells["item_no"].Value).Trim();
            if (itemNo == string.Empty)
            {
                return;
            }
            _retItemNo = itemNo;
            this.Close();
        }
        #endregion

        private void chkLimit_CheckedChanged(object sender, EventArgs e)
        {
            // Runs the query again at once, so switching the limit on or off reloads the grid.
            QueryData();
        }
    }
}
