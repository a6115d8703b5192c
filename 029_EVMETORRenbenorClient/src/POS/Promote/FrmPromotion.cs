/*
 * Lists the promotion plans handed in, one grid row per plan with a checkbox, and lets the cashier
 * tick the ones to apply. The constructor builds the grid rows and a list of cloned plans from the
 * same input in the same order, so grid row i and _lstRetPlan[i] refer to the same plan.
 * btnOK_Click depends on that match: it flags the ticked entries, drops the rest and closes
 * through the base OK handler. Row descriptions come from GetDescribe, which combines the rule
 * code, the range flag and the amounts with names looked up through ItemBll or PromoteBll.
 * Clicking a checkbox, F3 or Space toggles a row, and F4 or Enter confirms.
 */
using System;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Util;
using ColumnType = EVMETOR.ExControls.ColumnControl;
namespace EVMETOR.Renbenor.Client.POS.Promote
{
    public partial class FrmPromotion : EVMETOR.FOOD.Base.FrmChild
    {
        #region ***私有成员操作区域***

        /// <summary>
        /// 商品資料邏輯
        /// </summary>
        private ItemBll _itemBll = new ItemBll();
        /// <summary>
        /// 返回方案列表
        /// </summary>
        private List<t_rm_plan_master> _lstRetPlan = new List<t_rm_plan_master>();
        /// <summary>
        /// 返回方案列表
        /// </summary>
        public List<t_rm_plan_master> lstRetPlan
        {
            // Read this once the dialog has closed with OK; by then btnOK_Click has cut it down to
            // the ticked plans.
            get { return _lstRetPlan; }
        }
        /// <summary>
        /// 促销逻辑
        /// </summary>
        private PromoteBll _promoteBll = new PromoteBll();

        #endregion

        #region ***窗体事件操作区域***

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="listMaster">促销方案列表</param>
        public FrmPromotion(List<t_rm_plan_master> listMaster,bool blValue)
        {
            InitializeComponent();
            // Defines the columns before SetDataGridViewColumns creates them; the column names
            // must match the DataTable columns built in GetDataSource.
            dgvItem.ListColumn = GetSelectItemColums();
            dgvItem.SetDataGridViewColumns();
            foreach (DataGridViewColumn splitColumn in dgvItem.Columns)
            {
                // Sorting is turned off so the row order cannot change, because row indexes are
                // used to address _lstRetPlan.
                splitColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
   
            dgvItem.DataSource = GetDataSource(listMaster);

            // Filled in the same order as the grid rows. Removals in btnOK_Click act on this
            // separate list, and the caller's list keeps all its entries.
            _lstRetPlan.Clear();
            foreach (t_rm_plan_master master in listMaster)
            {
                t_rm_plan_master tmp = master.Clone() as t_rm_plan_master;
                _lstRetPlan.Add(tmp);
            }
        }
        private DataTable GetDataSource(List<t_rm_plan_master> listMaster)
        {
            DataTable dtSource = new DataTable();
            // The selection flag is held as a string, "0" or "1", and the handlers below compare
            // it with "1" as text.
            dtSource.Columns.Add("select_flag", typeof(string));
            dtSource.Columns.Add("rule_name", typeof(string));
            dtSource.Columns.Add("plan_name", typeof(string));
            dtSource.Columns.Add("describle", typeof(string));

            DataRow row;
            foreach (t_rm_plan_master master in listMaster)
            {
                row = dtSource.NewRow();
                row["select_flag"] = "0";
                row["rule_name"] = master.rule_describe;
                row["plan_name"] = master.plan_name;
                row["describle"] = GetDescribe(master);
                dtSource.Rows.Add(row);
            }

            return dtSource;
        }

        /// <summary>
        /// 取列信息
        /// </summary>
        /// <returns>數據列</returns>
        private List<DataColumnParm> GetSelectItemColums()
        {
            List<DataColumnParm> listParm = new List<DataColumnParm>();

            // A checkbox column bound to select_flag; the three text columns that follow are left
            // aligned.
            listParm.Add(new DataColumnParm(
                            "select_flag", 
                            "选择", 
                            50, 
                            ColumnType.CheckBox,
                            null));
            listParm.Add(new DataColumnParm(
                            "rule_name",
                            "促销规则", 
                            150, 
                            AlignmentMethod.Left, 
                            true));
            listParm.Add(new DataColumnParm(
                            "plan_name", 
                            "方案名称", 
                            150, 
                            AlignmentMethod.Left,
                            true));
            listParm.Add(new DataColumnParm(
                            "describle",
                            "促销描述",
                            450,
                            AlignmentMethod.Left,
                            true));

            return listParm;
        }

        /// <summary>
        /// 取優惠范圍
        /// </summary>
        private string GetRangeName(string ruleRange)
        {
            // Any flag other than B, C or I, including null, falls back to "全场".
            string rangeName = "全场";
            switch (ruleRange)
            {
                case "B":
                    rangeName = "品牌";
                    break;
                case "C":
                    rangeName = "类别";
                    break;
                case "I":
                    rangeName = "商品";
                    break;
            }
            return rangeName;
        }
        /// <summary>
        /// 取优惠商品名称
        /// </summary>
        private string GetItemName(string ruleRange,string itemNo)
        {
            // Returns an empty string for any flag other than B, C or I. For example, "I" with an
            // item number gives that item's name from ItemBll in square brackets.
            string itemName = string.Empty;

            switch (ruleRange)
            {
                case "B":
                    itemName = "[" + _itemBll.GetItemBrandName(itemNo) + "]";
                    break;
                case "C":
                    itemName = "[" + _itemBll.GetItemClsName(itemNo) + "]";
                    break;
                case "I":
                    itemName = "[" + _itemBll.GetItemName(itemNo) + "]";
                    break; 
            }
            return itemName;
        }
        /// <summary>
        /// 取促销描述
        /// </summary>
        /// <param name="master">促销对象</param>
        /// <returns>促销描述</returns>
        private string GetDescribe(t_rm_plan_master master)
        {
            string describe = string.Empty;
            string rangeName =GetRangeName(master.range_flag);
            string itemName = string.Empty;
            // The M-prefixed rules can cover several classes or brands, so their names come from
            // PromoteBll rather than from Buy_Item.
            if (master.rule_no=="MG"||master.rule_no=="MI"||master.rule_no=="ML"
                || master.rule_no == "MR"||master.rule_no=="MS")
            {
                DataTable dtResult = _promoteBll.GetMClsBrand(master.plan_no,master.range_flag);
                if (dtResult != null && dtResult.Rows.Count > 0)
                {
                    string strTmp = string.Empty;
                    foreach (DataRow row in dtResult.Rows)
                    {
                        strTmp = SIString.TryStr(row["clsBrandName"]);
                        if (!string.IsNullOrEmpty(strTmp))
                        {
                            if (string.IsNullOrEmpty(itemName))
                            {
                                itemName = strTmp;
                            }
                            else
                            {
                                itemName = string.Format("{0},{1}", itemName, strTmp);
                            }
                        }
                    }
                    itemName = string.Format("[{0}]混合", itemName);
                }
            }
            else
            {
                itemName = GetItemName(master.range_flag, master.Buy_Item);
            }
            // Each F code shares its text with its M code and differs only in the name part. For
            // example, DA with range "C", class name "饮料", Buy_Qty_Money 100 and Result_Price 8
            // gives "类别[饮料]买满金额100打8折". A code not listed here leaves the description empty.
            switch (master.rule_no.ToUpper())
            {
                case "DA":
                    describe = string.Format("{0}{1}买满金额{2}打{3}折",
                        rangeName, itemName,  
                        master.Buy_Qty_Money, 
                        master.Result_Price);
                    break;
                case "FG":
                case "MG":
                    describe = string.Format("{0}{1}买满数量{2}送赠品", rangeName,
                        itemName,
                        master.Buy_Qty_Money);
                    break;
                case "FI":
                case "MI":
                    describe = string.Format("{0}{1}买满{2}元加{3}元送商品",
                        rangeName, itemName,
                        master.Buy_Qty_Money, master.Add_Qty_Money);
                    break;
                case "FR":
                case "MR":
                    describe = string.Format("{0}{1}买满{2}元减{3}元", 
                        rangeName, itemName,
                        master.Buy_Qty_Money, master.Result_Price);
                    break;
                case "FS":
                case "MS":
                    describe =
                        string.Format("{0}{1}买满{2}元送{3}元，倍数送。", 
                        rangeName, itemName,
                        master.Buy_Qty_Money,
                        master.Result_Price);
                    break;
                case "FL":
                case "ML":
                    describe =
                        string.Format("{0}{1}买满{2}元送购物券，面值{3}元，倍数送。",
                        rangeName, itemName,
                        master.Buy_Qty_Money,
                        master.Result_Price);
                    break;
            }

            return describe;
        }
        /// <summary>
        /// 确定事件
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件参数</param>
        protected override void btnOK_Click(object sender, EventArgs e)
        {
            bool blValue = false;
            // Relies on row i matching _lstRetPlan[i] and sets the flag only on the ticked
            // entries.
            for (int i = 0; i < dgvItem.Rows.Count; i++)
            {
                if (SIString.TryStr(dgvItem.Rows[i].Cells["select_flag"].Value) == "1")
                {
                    _lstRetPlan[i].select_flag = true;
                    blValue = true;
                }
            }
            if (!blValue)
            {
                // When nothing is ticked, Yes leaves through the base Esc handler; No keeps the
                // dialog open so the cashier can still make a choice.
                if (MsgBox.ShowYesNo("没有选择促销，是否退出？") == DialogResult.Yes)
                {
                    base.btnEsc_Click(sender, e);
                }
            }
            else
            {
                // Keeps only the entries flagged above, so after OK lstRetPlan holds just the
                // chosen plans.
                _lstRetPlan.RemoveAll(delegate(t_rm_plan_master a)
                {
                    return a.select_flag == false;
                });
                base.btnOK_Click(sender, e);
            }
        }
        private void dgvItem_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index means the header was clicked, and there is no value to toggle.
            if (e.RowIndex<0)
            {
                return;
            }
            if (!dgvItem.Columns[e.ColumnIndex].Name.ToLower().Equals("select_flag"))
            {
                return;
            }
            // Writes "0" or "1" as text, so the stored flag keeps the format that btnOK_Click
            // compares against.
            if (SIString.TryStr(dgvItem[e.ColumnIndex, e.RowIndex].Value) == "1")
            {
                dgvItem[e.ColumnIndex, e.RowIndex].Value = "0";
            }
            else
            {
                dgvItem[e.ColumnIndex, e.RowIndex].Value = "1";
            }
        }
        #endregion

        private void dgvItem_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space || e.KeyCode == Keys.F3)
            {
                if (dgvItem.Rows.Count == 0)
                {
                    return;
                }
                // Space on the checkbox column is left to the grid; F3 anywhere, or Space on
                // another column, toggles the current row here.
                if (dgvItem.CurrentCell.OwningColumn.Name == "select_flag" && e.KeyCode == Keys.Space)
                {
                    //do nothing
                }
                else
                {
                    if (SIString.TryStr(dgvItem.CurrentRow.Cells["select_flag"].Value) == "1")
                    {
                        dgvItem.CurrentRow.Cells["select_flag"].Value = "0";
                    }
                    else
                    {
                        dgvItem.CurrentRow.Cells["select_flag"].Value = "1";
                    }
                }
            }
        }

        private void FrmPromotion_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F4 || e.KeyCode == Keys.Enter)
            {
                // Passes null for the sender and the event arguments; btnOK_Click only forwards
                // them to the base handlers.
                btnOK_Click(null,null);
            }
        }
    }
}
