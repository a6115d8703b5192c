/*
 * Shows a dialog listing promotion rules in a grid with a check-box column, lets the cashier tick
 * one rule, and exposes the ticked rules through ResultProtionRuleList after confirmation. The
 * constructor builds the grid's DataTable from the passed list and also keeps clones of the same
 * rules in the same order. btnOK_Click reads grid row i back as element i of that clone list.
 * Ticking works by mouse click, or by F3 or Space on the grid. Each of these handlers clears the
 * tick on every other row, and F4 or Enter on the form runs the same confirmation path as the OK
 * button.
 */
using ColumnType = EVMETOR.ExControls.ColumnControl;
using System;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Client.POS.FrmBase;
using EVMETOR.Renbenor.ExControls.DataGrid;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.Renbenor.Client.POS.Promote
{
    public partial class FrmHandPromotion : EVMETOR.FOOD.Base.FrmChild
    {
        private ItemBll _itemBll = new ItemBll();
        private List<Model.Pos.t_rm_protion_rule> _listProtionRule = new List<Model.Pos.t_rm_protion_rule>();
        private List<Model.Pos.t_rm_protion_rule> _resultProtionRuleList = new List<Model.Pos.t_rm_protion_rule>();
        private PromoteBll _promoteBll = new PromoteBll(); 
       /// <summary>
       /// 实例化
       /// </summary>
        public FrmHandPromotion(List<Model.Pos.t_rm_protion_rule> listProtion, bool blValue)
        {
            InitializeComponent();
            // The column definitions from GetSelectItemColums are handed to the grid before
            // FrmPos.SetGridColumns is called with this form's name.
            dgvItem.ListColumn = GetSelectItemColums();
            global::EVMETOR.Renbenor.Client.POS.FrmBase.FrmPos.SetGridColumns(dgvItem, "FrmHandPromotion");
            foreach (DataGridViewColumn column in dgvItem.Columns)
            {
                // Sorting is turned off so grid rows stay in list order, which the index lookup in
                // btnOK_Click relies on.
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            // Every row starts unticked because GetDataSource writes "0" into select_flag.
            dgvItem.DataSource = GetDataSource(listProtion);
            dgvItem.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            #region 赋值单头元组
            _listProtionRule.Clear();

            Model.Pos.t_rm_protion_rule _model;
            foreach (Model.Pos.t_rm_protion_rule single in listProtion)
            {
                // The "as" cast turns a Clone result of another type into null, and such a result
                // is not added.
                _model = single.Clone() as Model.Pos.t_rm_protion_rule;
                if (_model != null)
                {
                    _listProtionRule.Add(_model);
                }
            }
            #endregion
        }

        /// <summary>
        /// 返回促销单头集
        /// </summary>
        public List<Model.Pos.t_rm_protion_rule> ResultProtionRuleList
        {
            // Stays empty until btnOK_Click finds at least one ticked row, and then holds the
            // clones of those rows.
            get { return _resultProtionRuleList; }
        }

        /// <summary>
        /// 获取数据源
        /// </summary>
        private DataTable GetDataSource(List<Model.Pos.t_rm_protion_rule> listProtion)
        {
            // These column names match the names in GetSelectItemColums, which lets each
            // DataColumnParm bind to its field.
            DataTable dt = new DataTable();
            dt.Columns.Add("select_flag", typeof(string));
            dt.Columns.Add("pro_des", typeof(string));
            dt.Columns.Add("discount", typeof(decimal));
            dt.Columns.Add("item_clsno", typeof(string));
            dt.Columns.Add("sheet_no", typeof(string));
            dt.Columns.Add("limit_amt", typeof(decimal));
            dt.Columns.Add("limit_qty", typeof(decimal));
            dt.Columns.Add("end_date", typeof(DateTime));
            dt.Columns.Add("special_type", typeof(string));
            string left;
            DataRow _row;
            foreach (Model.Pos.t_rm_protion_rule single in listProtion)
            {
                left = "";
                // Turns the rule code into a "code:label" text; for example "A3" becomes "A3:买满折",
                // while any code other than A1 to A7 leaves the cell empty.
                switch (single.special_type)
                {
                    case "A1":
                        left = single.special_type + ":折扣";
                        break;
                    case "A2":
                        left = single.special_type + ":直减";
                        break;
                    case "A3":
                        left = single.special_type + ":买满折";
                        break;
                    case "A4":
                        left = single.special_type + ":件数折";
                        break;
                    case "A5":
                        left = single.special_type + ":买满减";
                        break;
                    case "A6":
                        left = single.special_type + ":阶梯送";
                        break;
                    case "A7":
                        left = single.special_type + ":买满送";
                        break;
                }
                _row = dt.NewRow();
                // The tick state is kept as the string "0" or "1", and every handler compares it
                // through SIString.TryStr rather than as a bool.
                _row["select_flag"] = "0";
                _row["pro_des"] = single.pro_des;
                _row["discount"] = single.discount;
                _row["item_clsno"] = single.item_clsno;
                _row["sheet_no"] = single.sheet_no;
                _row["limit_amt"] = single.limit_amt;
                _row["limit_qty"] =single.limit_qty;
                _row["end_date"] = single.end_date;
                _row["special_type"] = left;
                dt.Rows.Add(_row);
            }

            return dt;
        }

        /// <summary>
        /// 设置选中商品栏位名称
        /// </summary>
        private List<DataColumnParm> GetSelectItemColums()
        {
            // The first entry makes select_flag a check-box column of width 50, and the discount
            // and limit_amt entries add FormatD4 formatting.
            return new List<DataColumnParm>()
            {
                new DataColumnParm("select_flag", "选择",50,ColumnType.CheckBoxColumn),
                new DataColumnParm("pro_des", "促销描述", 150, EVMETOR.ExControls.AlignmentMethod.MiddleLeft,true),
                new DataColumnParm("discount", "促销折扣/金额",80, EVMETOR.ExControls.AlignmentMethod.MiddleLeft,EVMETOR.ExControls.GlobalFormatType.FormatD4,true),
                new DataColumnParm("item_clsno", "类别品牌", 80, EVMETOR.ExControls.AlignmentMethod.MiddleLeft,true),
                new DataColumnParm("sheet_no", "促销单号", 80,  EVMETOR.ExControls.AlignmentMethod.MiddleLeft,true),
                new DataColumnParm("limit_amt", "买满金额", 80,  EVMETOR.ExControls.AlignmentMethod.MiddleLeft,EVMETOR.ExControls.GlobalFormatType.FormatD4,true),
                new DataColumnParm("limit_qty", "买满数量", 80,  EVMETOR.ExControls.AlignmentMethod.MiddleLeft,true),
                new DataColumnParm("end_date", "截止日期", 80,  EVMETOR.ExControls.AlignmentMethod.MiddleLeft,true),
                new DataColumnParm("special_type", "促销类型", 80,  EVMETOR.ExControls.AlignmentMethod.MiddleLeft,true)
            };
        }

        #region 事件
        /// <summary>
        /// 促销选择事件
        /// </summary>
        protected override void btnOK_Click(object sender, EventArgs e)
        {
            bool flag = false;
            // Row index i is used directly as an index into _listProtionRule, so grid rows and
            // clones must line up one to one.
            for (int i = 0; i < dgvItem.Rows.Count; i++)
            {
                if (EVMETOR.Renbenor.Util.SIString.TryStr(dgvItem.Rows[i].Cells["select_flag"].Value) == "1")
                {
                    flag = true;
                    _resultProtionRuleList.Add(_listProtionRule[i]);
                }
            }

            #region 判断是否有选择
            // With nothing ticked the user is asked whether to quit; Yes closes through the base
            // cancel handler, and No leaves the dialog open for another choice.
            if (!flag)
            {
                if (EVMETOR.Renbenor.Common.MsgBox.ShowYesNo("没有选择促销，是否退出？") == System.Windows.Forms.DialogResult.Yes)
                {
                    base.btnEsc_Click(sender, e);
                    return;
                }
                else
                {
                    return;
                }
            }
            else
            {
                // Reached only when at least one row was ticked and its clone was added to the
                // result list.
                base.btnOK_Click(sender, e);
            }
            #endregion            
        }

        /// <summary>
        /// 点击选中列
        /// </summary>
        private void dgvItem_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks come with RowIndex -1 and are ignored.
            if (e.RowIndex < 0)
                return;

            // The name is compared in lower case, so only the select_flag column toggles.
            if (!dgvItem.Columns[e.ColumnIndex].Name.ToLower().Equals("select_flag"))
            {
                return;
            }

            // Flips the clicked cell between "1" and "0"; for example a cell holding "0" or an
            // empty value becomes "1".
            if (EVMETOR.Renbenor.Util.SIString.TryStr(dgvItem[e.ColumnIndex, e.RowIndex].Value) == "1")
            {
                dgvItem[e.ColumnIndex, e.RowIndex].Value = "0";
            }
            else
            {
                dgvItem[e.ColumnIndex, e.RowIndex].Value = "1";
            }

            object aa = dgvItem.CurrentRow.Cells["select_flag"].Value;

            // Resets select_flag to "0" on every other row whose cell is a check-box cell, so at
            // most one row stays ticked after a click.
            dgvItem.Rows.OfType<DataGridViewRow>().ToList().ForEach(r =>
            {
                DataGridViewCell ckbCell = r.Cells["select_flag"];
                if (ckbCell is DataGridViewCheckBoxCell && ckbCell.RowIndex != e.RowIndex)
                {
                    ckbCell.Value = "0";
                }
            });

            // Commits the new cell value so the grid stops editing before it shows the change.
            this.dgvItem.EndEdit();
        }

        /// <summary>
        /// 键盘事件
        /// </summary>
        private void dgvItem_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space || e.KeyCode == Keys.F3)
            {
                // Guards against a grid with no current cell or no rows before CurrentRow is read
                // below.
                if (dgvItem.CurrentCell == null || dgvItem.Rows.Count == 0)
                    return;
                // Space pressed while the current cell is in select_flag does not toggle here;
                // only the clearing of the other rows below runs.
                if (dgvItem.CurrentCell.OwningColumn.Name == "select_flag" && e.KeyCode == Keys.Space)
                {

                }
                else
                {
                    // Toggles the current row's tick, whichever column the current cell is in.
                    if (EVMETOR.Renbenor.Util.SIString.TryStr(dgvItem.CurrentRow.Cells["select_flag"].Value) == "1")
                    {
                        dgvItem.CurrentRow.Cells["select_flag"].Value = "0";
                    }
                    else
                    {
                        dgvItem.CurrentRow.Cells["select_flag"].Value = "1";
                    }
                }

                object aa = dgvItem.CurrentRow.Cells["select_flag"].Value;
                dgvItem.Rows.OfType<DataGridViewRow>().ToList().ForEach(r =>
                {
                    DataGridViewCell ckbCell = r.Cells["select_flag"];
                    // Other rows are compared against the current cell's row, so the current row
                    // keeps its new state while the others are set to "0".
                    if (ckbCell is DataGridViewCheckBoxCell && ckbCell.RowIndex != dgvItem.CurrentCell.RowIndex)
                    {
                        ckbCell.Value = "0";
                    }
                });
            }
            else
            {
                return;
            }
        }

        /// <summary>
        /// F4或回车确定
        /// </summary>
        private void FrmPromotion_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F4 || e.KeyCode == Keys.Enter)
            {
                // Passes null for sender and args, and btnOK_Click only forwards them to the base
                // handlers.
                btnOK_Click(null, null);
            }
        }
        #endregion
    }
}
