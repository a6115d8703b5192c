/*
 * Shows one promotion plan read-only in a popup. The constructor fills the mode, range and item
 * lists and stores the plan number; the Load handler reads the plan's master row, fills the text
 * boxes and weekday boxes, and picks list entries from the row's rule and range codes. Those three
 * codes then decide which columns InitMainColumns builds and which rows LoadDgMain fetches. Only
 * for rules FI and FG does a second grid show gift rows for the selected main row: init_index and
 * sel_index, set by LoadDgMain, turn a row key into the gift row id and stop repeated loads for
 * the same row. For other rules the detail panel is hidden.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.ExControls.DataGrid;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmPromotePlan : FrmPopup
    {
        /// <summary>
        /// The plan number given to the constructor; every query in the form uses it, either
        /// directly or through txtPlanNo, which Load fills with it.
        /// </summary>
        public string plan_no
        {
            get { return _plan_no; }
        }

        /// <summary>
        /// Key of the main-grid row whose gift rows were last loaded; LoadDgDetail() compares the
        /// current row's key against it to skip reloading the same row.
        /// </summary>
        public long sel_index
        {
            get { return _sel_index; }
        }

        /// <summary>
        /// Key of the first row returned by LoadDgMain; LoadDgDetail() subtracts it to turn a row
        /// key into the gift lookup row id.
        /// </summary>
        public long init_index
        {
            get { return _init_index; }
        }

        private string _plan_no = string.Empty;
        /// <summary>
        /// Both keys start at 0 and stay 0 when the main query returns no rows.
        /// </summary>
        private long _sel_index = 0;
        private long _init_index = 0;
        /// <summary>
        /// One query object serves the master, detail and gift lookups.
        /// </summary>
        private RptQueryBll bll = new RptQueryBll();

        public FrmPromotePlan(string planNo)
        {
            InitializeComponent();

            // Each list is bound with ValueMember set here, so that Load can later choose an entry
            // by SelectedValue using the codes from the plan row.
            cmbModel.DataSource = GCommonBll.GetCombData("PlanModel");
            cmbModel.ValueMember = "value";
            cmbModel.DisplayMember = "text";
            cmbModel.SelectedIndex = 0;

            cmbRange.DataSource = GCommonBll.GetCombData("PlanRange");
            cmbRange.ValueMember = "value";
            cmbRange.DisplayMember = "text";
            cmbRange.SelectedIndex = 0;

            cmbItem.DataSource = GCommonBll.GetCombData("PlanItem");
            cmbItem.ValueMember = "value";
            cmbItem.DisplayMember = "text";
            cmbItem.SelectedIndex = 0;

            _plan_no = planNo;
            this.btnClose.Visible = true;
            this.btnClose.Location = new Point(583, 14);
        }

        private void FrmPromotePlan_Load(object sender, EventArgs e)
        {
            // When the plan has no master row nothing is filled: the fields stay empty and no grid
            // columns are built.
            DataTable dt = bll.GetPlanMaster(plan_no);
            if (dt != null && dt.Rows.Count > 0)
            {
                txtPlanNo.Text = plan_no;
                txtPlanName.Text = SIString.TryStr(dt.Rows[0]["plan_name"]);
                txtMemo.Text = SIString.TryStr(dt.Rows[0]["plan_memo"]);

                // Only the date part is shown, formatted as yyyy-MM-dd.
                txtStartDate.Text = SIString.TryDateTime(dt.Rows[0]["begin_date"]).Value.ToString("yyyy-MM-dd");
                txtEndDate.Text = SIString.TryDateTime(dt.Rows[0]["end_date"]).Value.ToString("yyyy-MM-dd");
                // The week string is kept in the panel's Tag so that InitControl can tick the
                // weekday boxes from it.
                plDate.Tag = SIString.TryStr(dt.Rows[0]["week"]);
                InitControl(plDate);

                txtVipType.Text = SIString.TryStr(dt.Rows[0]["vip_type"]);

                // The mode is the first letter of the rule code, so a rule of FI selects mode F
                // while the item list gets the full code FI.
                cmbModel.SelectedValue = SIString.TryStr(dt.Rows[0]["rule_no"]).Substring(0, 1);
                cmbRange.SelectedValue = SIString.TryStr(dt.Rows[0]["range_flag"]);
                cmbItem.SelectedValue = SIString.TryStr(dt.Rows[0]["rule_no"]);

                txtOperName.Text = SIString.TryStr(dt.Rows[0]["oper_name"]);
                // The operator, confirmation and stop dates are written only when they parse;
                // otherwise their boxes stay empty.
                if (SIString.TryDateTime(dt.Rows[0]["oper_date"]) != null)
                {
                    txtOperDate.Text = SIString.TryDateTime(dt.Rows[0]["oper_date"]).Value.ToString("yyyy-MM-dd");
                }
                txtConfirmName.Text = SIString.TryStr(dt.Rows[0]["confirm_name"]);
                if (SIString.TryDateTime(dt.Rows[0]["confirm_date"]) != null)
                {
                    txtConfirmDate.Text = SIString.TryDateTime(dt.Rows[0]["confirm_date"]).Value.ToString("yyyy-MM-dd");
                }
                txtStopName.Text = SIString.TryStr(dt.Rows[0]["stop_name"]);
                if (SIString.TryDateTime(dt.Rows[0]["stop_date"]) != null)
                {
                    txtStopDate.Text = SIString.TryDateTime(dt.Rows[0]["stop_date"]).Value.ToString("yyyy-MM-dd");
                }

                // The three codes are read back from the lists and drive both the column layout
                // and the detail query.
                string type = cmbModel.SelectedValue.ToString();
                string ruleNo = cmbItem.SelectedValue.ToString();
                string rangeFlag = cmbRange.SelectedValue.ToString();
                string planNo = txtPlanNo.Text;

                // Columns are set up before LoadDgMain binds the data, and LoadDgMain also sets
                // init_index and sel_index, which the row handlers rely on.
                InitMainColumns(type, ruleNo, rangeFlag);

                LoadDgMain(type, ruleNo, rangeFlag, planNo);

                // For FI and FG the first row's gifts are loaded with row id 1, the same id the
                // formula in LoadDgDetail() gives for the first row's key.
                if (ruleNo.Equals("FI") || ruleNo.Equals("FG"))
                {
                    int rowId = 1;
                    LoadDgDetail(planNo, rowId);
                }
                else
                {
                    // Otherwise the detail panel is hidden, and the 60/40 row split is replaced by
                    // a single row taking the whole height.
                    plDetail.Visible = false;
                    this.tbPanel.RowStyles.Clear();
                    this.tbPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
                }
            }
        }

        private void InitControl(Control conPl)
        {
            // The string is padded to seven characters, and a "1" at a position ticks that
            // weekday; for example "1010" becomes "1010000", which ticks boxes 1 and 3 only.
            string selDates = conPl.Tag.ToString().PadRight(7, '0');
            foreach (Control conCheck in conPl.Controls)
            {
                CheckBox box = conCheck as CheckBox;
                // Each box's Tag holds its weekday number from 1 to 7, used here as a one-based
                // position in the string.
                int dayNum = Convert.ToInt16(box.Tag);
                box.Checked = selDates.Substring(dayNum - 1, 1) == "1";
            }
        }

        #region 初始化dataGridView结构

        private void InitMainColumns(string type, string ruleNo, string rangeFlag)
        {
            // The key column goes first with width 0; LoadDgMain later reads keyId from the data
            // table.
            List<DataColumnParm> ListColumn = new List<DataColumnParm>();
            ListColumn.Add(new DataColumnParm("keyId", "关键字", 0, false));

            if (!rangeFlag.Equals("A"))
            {
                if (rangeFlag.Equals("B"))
                {
                    ListColumn.Add(new DataColumnParm("item_brandno", "品牌编码", 100));
                    ListColumn.Add(new DataColumnParm("item_brandname", "品牌名称", 140));
                }
                else if (rangeFlag.Equals("C"))
                {
                    ListColumn.Add(new DataColumnParm("item_clsno", "类别编码", 100));
                    ListColumn.Add(new DataColumnParm("item_clsname", "类别名称", 140));
                }
                else if (rangeFlag.Equals("I"))
                {
                    if (ruleNo.Equals("PG"))
                    {
                        ListColumn.Add(new DataColumnParm("group_no", "组号", 60, AlignmentMethod.Right));
                    }

                    ListColumn.Add(new DataColumnParm("item_no", "货号", 100));
                    ListColumn.Add(new DataColumnParm("item_name", "品名", 140));
                    ListColumn.Add(new DataColumnParm("sale_price", "零售价", 80, AlignmentMethod.Right, GlobalFormatType.PriceShow, PriceGrantType.Sale));
                }
            }

            if (type.Equals("P"))
            {
                if (ruleNo.Equals("PS"))
                {
                    //限定商品
                    ListColumn.Add(new DataColumnParm("limit", "每单限量", 80, AlignmentMethod.Right, GlobalFormatType.IntShow, PriceGrantType.Non));
                    ListColumn.Add(new DataColumnParm("limit_vip", "会员限量", 80, AlignmentMethod.Right, GlobalFormatType.IntShow, PriceGrantType.Non));
                }
                else if (ruleNo.Equals("PQ"))
                {
                    //买满数量
                    ListColumn.Add(new DataColumnParm("buy_qty", "买满数量", 80, AlignmentMethod.Right, GlobalFormatType.IntShow, PriceGrantType.Non));
                }
                else if (ruleNo.Equals("PT"))
                {
                    //时段
                    ListColumn.Add(new DataColumnParm("begin_time", "开始时间", 100));
                    ListColumn.Add(new DataColumnParm("end_time", "结束时间", 100));
                }
                else if (ruleNo.Equals("PG"))
                {
                    //组合特价
                    ListColumn.Add(new DataColumnParm("sale_qty", "数量", 80, AlignmentMethod.Right, GlobalFormatType.IntShow, PriceGrantType.Non));
                }
            }
            else
            {
                // For types other than P, rules DQ and FG show the threshold as a quantity, DD
                // shows none, and any other rule shows it as an amount.
                if (ruleNo.Equals("DQ") || ruleNo.Equals("FG"))
                {
                    ListColumn.Add(new DataColumnParm("buy_qty_money", "买满数量", 80, AlignmentMethod.Right, GlobalFormatType.IntShow, PriceGrantType.Non));
                }
                else if (!ruleNo.Equals("DD"))
                {
                    ListColumn.Add(new DataColumnParm("buy_qty_money", "买满金额", 80, AlignmentMethod.Right, GlobalFormatType.AmountShow, PriceGrantType.Non));
                }

                if (ruleNo.Equals("FI"))
                {
                    ListColumn.Add(new DataColumnParm("add_qty_money", "增加金额", 80, AlignmentMethod.Right, GlobalFormatType.IntShow, PriceGrantType.Non));
                }
            }

            // The result column depends on the type. FI and FG show no result column here and set
            // up the gift grid instead.
            if (type.Equals("D"))
            {
                ListColumn.Add(new DataColumnParm("result_value", "折扣", 80, AlignmentMethod.Right, GlobalFormatType.IntShow, PriceGrantType.Non));
            }
            else if (type.Equals("F"))
            {
                if (ruleNo.Equals("FS") || ruleNo.Equals("FL"))
                {
                    ListColumn.Add(new DataColumnParm("result_value", "赠送金额", 80, AlignmentMethod.Right, GlobalFormatType.AmountShow, PriceGrantType.Non));
                }
                else if (ruleNo.Equals("FR"))
                {
                    ListColumn.Add(new DataColumnParm("result_value", "减少金额", 80, AlignmentMethod.Right, GlobalFormatType.AmountShow, PriceGrantType.Non));
                }
                else if (ruleNo.Equals("FI") || ruleNo.Equals("FG"))
                {
                    InitDetailColumns();
                }
            }
            else if (type.Equals("P"))
            {
                ListColumn.Add(new DataColumnParm("result_value", "特价", 80, AlignmentMethod.Right, GlobalFormatType.PriceShow, PriceGrantType.Sale));
            }

            // Cost price, unit and size are added only for the item range.
            if (rangeFlag.Equals("I"))
            {
                ListColumn.Add(new DataColumnParm("price", "进价", 80, AlignmentMethod.Right, GlobalFormatType.PriceShow, PriceGrantType.Cost));
                ListColumn.Add(new DataColumnParm("unit_no", "单位", 60));
                ListColumn.Add(new DataColumnParm("item_size", "规格", 80));
            }

            dgvMain.ListColumn = ListColumn;
            base.SetDataGridViewColumns(dgvMain, this.Name, 1);
        }

        private void InitDetailColumns()
        {
            // The gift grid has a fixed set of item columns, whatever the plan's range.
            List<DataColumnParm> ListColumn = new List<DataColumnParm>();
            ListColumn.Add(new DataColumnParm("item_no", "货号", 100));
            ListColumn.Add(new DataColumnParm("item_name", "品名", 140));
            ListColumn.Add(new DataColumnParm("unit_no", "单位", 60));
            ListColumn.Add(new DataColumnParm("sale_qty", "数量", 80, AlignmentMethod.Right, GlobalFormatType.IntShow, PriceGrantType.Non));
            ListColumn.Add(new DataColumnParm("sale_price", "售价", 80, AlignmentMethod.Right, GlobalFormatType.PriceShow, PriceGrantType.Sale));
            ListColumn.Add(new DataColumnParm("price", "进价", 80, AlignmentMethod.Right, GlobalFormatType.PriceShow, PriceGrantType.Cost));
            ListColumn.Add(new DataColumnParm("item_size", "规格", 80));
            dgvDetail.ListColumn = ListColumn;

            base.SetDataGridViewColumns(dgvDetail, this.Name, 1);
        }

        #endregion

        #region 加载dataGridView数据

        private void LoadDgMain(string type, string ruleNo, string rangeFlag, string planNo)
        {
            // The result is bound even when it has no rows, which leaves the grid without rows.
            DataTable dt = bll.GetPromotePlanDetail(type, ruleNo, rangeFlag, planNo);
            dgvMain.DataSource = dt;

            if (dt != null && dt.Rows.Count > 0)
            {
                // The first row's key becomes both init_index and sel_index, and row 0 is
                // selected, so the first row already counts as loaded.
                _init_index = SIString.TryLong(dt.Rows[0]["keyId"].ToString());
                _sel_index = _init_index;
                dgvMain.Rows[0].Selected = true;
            }
        }

        private void LoadDgDetail(string planNo, int rowId)
        {
            DataTable dt = bll.GetSendGift(planNo, rowId);
            dgvDetail.DataSource = dt;
        }

        #endregion

        private void dgvMain_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyUp arrives after an arrow key has moved the current row, so the gifts for the new
            // row are loaded; Return is handled the same way.
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Return)
            {
                LoadDgDetail();
            }
        }

        private void dgvMain_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks have row index -1 and are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }

            LoadDgDetail();
        }

        private void dgvMain_Sorted(object sender, EventArgs e)
        {
            // Sorting can change the current row, so the gift grid is refreshed for it.
            LoadDgDetail();
        }

        private void LoadDgDetail()
        {
            // Rules other than FI and FG have no gift grid, so nothing is done for them.
            string ruleNo = cmbItem.SelectedValue.ToString();
            if (ruleNo.Equals("FI") || ruleNo.Equals("FG"))
            {
                string planNo = txtPlanNo.Text;
                if (dgvMain.CurrentRow == null)
                {
                    return;
                }
                // The key is taken from the current row's cell at index 1.
                long rowId = SIString.TryLong(dgvMain.CurrentRow.Cells[1].Value);
                // Repeated clicks or key presses on the same row skip the query.
                if (sel_index != rowId)
                {
                    _sel_index = rowId;
                    // The gift lookup row id is the row key minus init_index, plus one. For
                    // example, with init_index 5 a key of 7 gives 7 - 5 + 1 = 3, and the first
                    // row's key 5 gives 1.
                    int newRowId = (int)((rowId - init_index) + 1);
                    LoadDgDetail(planNo, newRowId);
                }
            }
        }
    }
}
