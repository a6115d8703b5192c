/*
 * Lets the user pick a customer and date range, loads that customer's delivery records into
 * dgvMaster through SHDSheetMasterBll.TempChangeQuery, ticks rows, swaps the item on a single
 * ticked row for one of equal price, and submits the table through TempChangeConfirm. The
 * FrmSheetList base drives the flow: CheckBeforeQuery gates QueryData, and the override hooks
 * supply the grid setup, columns and toolbar. A hidden DateTimePicker is laid over any current
 * "stop_date" cell and writes its date back into the row, recomputing stop_day; editing stop_day
 * recomputes stop_date the other way. Ticks are stored as the strings "1" and "0", and both the
 * toolbar handlers and the DataTable.Select filters depend on that.
 */
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.FormCommon;
using EVMETOR.Renbenor.Client.Properties;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules
{
    public partial class FrmSH_TempChange : FrmSheetList
    {
        /// <summary>
        /// One picker shared by every row; it is moved onto whichever stop_date cell is current. It
        /// is added to dgvMaster.Controls, so its Top and Left are in the same grid coordinates
        /// that GetCellDisplayRectangle returns.
        /// </summary>
        private DateTimePicker dTimePicker = new DateTimePicker();

        /// <summary>
        /// Used both to load rows (TempChangeQuery) and to submit changes (TempChangeConfirm).
        /// </summary>
        private SHDSheetMasterBll _shdMasterBll = new SHDSheetMasterBll();

        public FrmSH_TempChange()
        {
            InitializeComponent();
            Text = "上户临时变更";

            dTimePicker.Visible = false;
            // The custom "yyyy-MM-dd" format makes the picker's Text the exact date string that
            // the TextChanged handler copies into the cell.
            dTimePicker.Format = DateTimePickerFormat.Custom;
            dTimePicker.CustomFormat = "yyyy-MM-dd";
            dTimePicker.TextChanged += new EventHandler(dTimePicker_TextChanged);
            dgvMaster.Controls.Add(dTimePicker);
            dgvMaster.CurrentCellChanged += new EventHandler(dgvMaster_CurrentCellChanged);
            dgvMaster.Scroll += new ScrollEventHandler(dgvMaster_Scroll);
            dgvMaster.CellEndEdit += new DataGridViewCellEventHandler(dgvMaster_CellEndEdit);
        }

        /// <summary>
        /// The picker's position comes from the cell rectangle at the moment the cell became
        /// current, so after a scroll it would sit over the wrong cell; it is hidden until the
        /// current cell changes again.
        /// </summary>
        private void dgvMaster_Scroll(object sender, ScrollEventArgs e)
        {
            dTimePicker.Visible = false;
        }

        private void dgvMaster_CurrentCellChanged(object sender, EventArgs e)
        {
            if (dgvMaster.Rows.Count == 0)
            {
                dTimePicker.Visible = false;
                return;
            }
            DataGridViewCell cell = dgvMaster.CurrentCell;

            // passing true to GetCellDisplayRectangle returns only the visible part of the cell,
            // so a partly scrolled-out cell gets a smaller picker.
            if (cell != null && cell.OwningColumn.Name == "stop_date")
            {
                Rectangle rectangle = dgvMaster.GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, true);

                dTimePicker.Visible = true;
                dTimePicker.Top = rectangle.Top;
                dTimePicker.Left = rectangle.Left;
                dTimePicker.Height = rectangle.Height;
                dTimePicker.Width = rectangle.Width;
                // Setting Text raises dTimePicker_TextChanged, so just moving onto a stop_date
                // cell can rewrite the row, including clamping an early date to the minimum.
                dTimePicker.Text = dgvMaster.Rows[cell.RowIndex].Cells[cell.ColumnIndex].Value.ToString();
            }
            else
            {
                dTimePicker.Visible = false;
            }
        }

        private void dTimePicker_TextChanged(object sender, EventArgs e)
        {
            // The picker text is copied into the current cell before the row check, then the bound
            // row is adjusted.
            dgvMaster.CurrentCell.Value = this.dTimePicker.Text;
            if (dgvMaster.CurrentCell.RowIndex < 0)
            {
                return;
            }
            DataGridViewColumn col = dgvMaster.Columns[dgvMaster.CurrentCell.ColumnIndex];
            // The grid row index is used as an index into the table's DefaultView to reach the
            // bound DataRowView.
            DataRowView dr = ((DataTable)dgvMaster.DataSource).DefaultView[dgvMaster.CurrentCell.RowIndex];
            if (col.Name == "stop_date")
            {
                // The earliest allowed stop date is two days from now; for example, on the 10th
                // any date before the 12th is replaced by the 12th.
                DateTime minStopDate = DateTime.Now.AddDays(2);
                if (SIString.TryDateTime(dr["stop_date"]).Value.Date < minStopDate.Date)
                {
                    dr["stop_date"] = minStopDate.ToString("yyyy-MM-dd");
                }
                // TimeSpan.Days truncates, and the stop date carries no time of day: a stop date
                // of the 12th at 00:00 with the clock at 15:00 on the 10th gives 33 hours, so
                // stop_day = 1.
                TimeSpan ts = SIString.TryDateTime(dr["stop_date"]).Value.Subtract(DateTime.Now);
                dr["stop_day"] = ts.Days;

            }


        }

        private void FrmGiftManage_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 初始化单据组件
        /// </summary>
        protected override void InitSheetComponent()
        {
            // Cell selection with ReadOnly off lets single cells such as chk, stop_day and the
            // combo columns be edited. The begin date defaults to one month back.
            dgvMaster.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgvMaster.ReadOnly = false;
            dtpBegin.Value = DateTime.Now.AddMonths(-1);

        }

        /// <summary>
        /// 加载工具栏按钮
        /// </summary>
        protected override void LoadToolBar()
        {
            ToolStripItem tsi;

            tsi = tlMain.Items.Add("全选(&A)", Resources.sheet_detail_select, tlMain_SelectAll);
            // Three buttons share the name "tliConfirm", and the grant checks below disable each
            // of them.
            tsi.Name = "tliConfirm";

            tsi = tlMain.Items.Add("反选(&D)", Resources.sheet_detail_select2, tlMain_UnSelectAll);
            tsi.Name = "tliConfirm";

            tsi = tlMain.Items.Add("变更(&C)", Resources.sheet_detail_item, tlMain_Confirm);
            tsi.Name = "tliConfirm";

            tsi = tlMain.Items.Add("选择商品(&F)", Resources.sheet_detail_item, tlMain_SelectItem);
            tsi.Name = "tliSelectItem";
            // The item-selection button has a different name, so it stays enabled when the grant
            // check fails.
            if (!MenuModel.GrantOpen || !MenuModel.GrantEdit)
                foreach (ToolStripItem item in tlMain.Items)
                    if (item.Name == "tliConfirm")
                        item.Enabled = false;
        }

        protected override List<DataColumnParm> SetMasterSheetColumns()
        {
            // Each entry gives the field name, header text and width. The combo columns take their
            // lookup tables from GPubClass.GetComboTableData under the "about_sh" key. The check
            // column "chk" is the column that every handler below reads as "1".
            return new List<DataColumnParm>()
            {
                new DataColumnParm("chk","选择",60,ColumnType.CHECK),
                new DataColumnParm("supcust_no","客户编码",80),
                new DataColumnParm("sup_name","客户名称",80),
                new DataColumnParm("delivery_date","上户日期",130,AlignmentMethod.Right,false,GlobalFormatType.DATE,PriceGrantType.None,true,true,true),
                new DataColumnParm("del_time","上户时间",80,ColumnType.COMBO,GPubClass.GetComboTableData("about_sh","del_time"),true),
                new DataColumnParm("item_no","货号",100),
                new DataColumnParm("item_name","品名",100),
                new DataColumnParm("del_day_num","每天配送数量",100,AlignmentMethod.Center,true,GlobalFormatType.QUANTITY,PriceGrantType.None,true,true),
                new DataColumnParm("sup_addr","客户地址",120),
                new DataColumnParm("sup_tel","电话",80),
                new DataColumnParm("mobile","手机",80),
                new DataColumnParm("delivery_flag","上户状态",80,ColumnType.COMBO,GPubClass.GetComboTableData("about_sh","delivery_flag"),true),
                new DataColumnParm("del_subno_flag","是否瓶奶",100,ColumnType.COMBO,GPubClass.GetComboTableData("about_sh","del_subno_flag"),true),
                new DataColumnParm("voucher_no","上户单号",120),
                new DataColumnParm("branch_no","分店编码",80),
                new DataColumnParm("branch_name","分店名称",80)

            };
        }

        /// <summary>
        /// Every ticked row must have an item_no that differs from its org_item_no, compared
        /// trimmed and case-insensitively. The first unchanged row stops the whole submission and
        /// reports its voucher number. After the user confirms, the whole table is sent, and a
        /// successful submit reloads the grid by clicking btnQuery.
        /// </summary>
        protected void tlMain_Confirm(object sender, EventArgs e)
        {
            if (dgvMaster.Rows.Count == 0)
            {
                return;
            }
            // Moving focus off the grid and calling EndEdit commits a pending edit, such as a
            // checkbox just clicked, into DtSource before its rows are read.
            lblConditionTitle.Focus();
            dgvMaster.EndEdit();
            bool bChoose = false;

            foreach (DataRow dr in dgvMaster.DtSource.Rows)
            {
                if (dr["chk"].ToString().Trim() == "1")
                {
                    // org_item_no is read from the bound table even though it is not one of the
                    // grid columns.
                    string old_item = dr["org_item_no"].ToString();
                    string new_item = dr["item_no"].ToString();
                    if (old_item.Trim().ToUpper() == new_item.Trim().ToUpper())
                    {
                        string msg = string.Format("单号[{0}]货号[{1}]没有发生货号变化！", dr["voucher_no"].ToString().Trim(), new_item.Trim());
                        MsgBox.Show(msg);
                        return;
                    }
                    bChoose = true;
                }

            }
            if (!bChoose)
            {
                MsgBox.Show("没有选择任何项！");
                return;
            }
            if (MsgBox.ShowYesNo("确定要变更吗？") == DialogResult.No)
            {
                return;
            }
            // The whole DtSource is passed, unticked rows included, together with the current
            // operator id.
            if (!_shdMasterBll.TempChangeConfirm(dgvMaster.DtSource, GOper.OperId))
            {
                MsgBox.Show("变更失败！");
                return;
            }
            MsgBox.Show("变更成功！");
            btnQuery.PerformClick();

        }

        protected void tlMain_SelectAll(object sender, EventArgs e)
        {
            if (dgvMaster.Rows.Count == 0)
            {
                return;
            }
            // Focus moves to the customer box first, which takes it off the grid so an open cell
            // edit ends before the chk cells are overwritten.
            ucDel.Focus();
            foreach (DataGridViewRow row in dgvMaster.Rows)
            {
                row.Cells["chk"].Value = "1";

            }
        }
        protected void tlMain_UnSelectAll(object sender, EventArgs e)
        {
            if (dgvMaster.Rows.Count == 0)
            {
                return;
            }
            ucDel.Focus();
            foreach (DataGridViewRow row in dgvMaster.Rows)
            {
                // The "反选" button is wired here, and it clears every tick.
                row.Cells["chk"].Value = "0";

            }
        }
        protected void tlMain_SelectItem(object sender, EventArgs e)
        {
            if (dgvMaster.Rows.Count == 0)
            {
                return;
            }
            lblConditionTitle.Focus();
            dgvMaster.EndEdit();
            // Exactly one row must be ticked, because the callback writes the chosen item into
            // that row.
            int count = dgvMaster.DtSource.Select(" chk='1' ").Length;
            if (count == 0)
            {
                MsgBox.Show("没有选择任何项！");
                return;
            }
            if (count != 1)
            {
                MsgBox.Show("只能选择一项！");
                return;
            }
            FrmItemSelect frmItemSelect = null;

            // The master object carries only the customer code, which also serves as the dialog's
            // filter value.
            t_shd_sheet_master oldMaster = new t_shd_sheet_master();
            oldMaster.supcust_no = ucDel.Value;
            // Sets the inherited _transNo field, which is then passed to the dialog.
            _transNo = SheetTransNo.SheetShdChangeQuery;
            frmItemSelect = new FrmItemSelect(_transNo, oldMaster, FilterMode.Cls, oldMaster.supcust_no, false);
            // The dialog is set to single selection and shown modally; chosen items come back
            // through SelectItemsCallback.
            frmItemSelect.GridViewMultiSelect(false);
            frmItemSelect.SelectItemsCallback += new FrmItemSelect.SelectItemsCallbackHandler(tlDetailList_SelectItemsCallback);
            frmItemSelect.ShowDialog();
        }

        /// <summary>
        /// Picked rows are walked from last to first. A row is skipped with a message when its
        /// sale_flag is not "0" or its parent item is marked ItemSaleFlag.NO. A price mismatch
        /// aborts the rest. Each accepted row overwrites the same ticked row, so when several are
        /// accepted, the one at index 0 ends up in the grid.
        /// </summary>
        protected void tlDetailList_SelectItemsCallback(object sender, SelectItemEventArgs e)
        {
            dtpBegin.Focus();
            if (e.DataGridViewRows.Count > 0)
            {
                string item_no = string.Empty;
                for (int i = e.DataGridViewRows.Count - 1; i >= 0; i--)
                {
                    item_no = SIString.TryStr(e.DataGridViewRows[i].Cells["item_no"].Value);
                    if (SIString.TryStr(e.DataGridViewRows[i].Cells["sale_flag"].Value) != "0")
                    {
                        MsgBox.Show("商品[" + item_no + "]为淘汰或停售商品,不允许销售!");
                        continue;
                    }

                    string saleFlag = string.Empty;
                    string parentItem = GCommonBll.GetAutoItemNo(item_no, out saleFlag);
                    if (!string.IsNullOrEmpty(parentItem) && saleFlag.Trim() == ((int)ItemSaleFlag.NO).ToString())
                    {
                        MsgBox.Show(string.Format("编码为[{0}]的商品对应的的主商品[{1}]已淘汰，禁止发生业务！", item_no, parentItem));
                        continue;
                    }

                    // A missing valid_price counts as 0. Decimal equality ignores scale, so 3.50
                    // and 3.5 match.
                    decimal curValidPrice = SIString.TryDec(e.DataGridViewRows[i].Cells["valid_price"].Value, 0);
                    // Reselects the ticked row on each pass. The count check in tlMain_SelectItem
                    // guarantees it existed when the dialog opened.
                    DataRow[] drs = dgvMaster.DtSource.Select(" chk='1' ");
                    decimal oldValidPrice = SIString.TryDec(drs[0]["valid_price"]);
                    string  oldItemNo=SIString.TryStr(drs[0]["item_no"]);

                    if (curValidPrice!=oldValidPrice)
                    {
                        string msg = string.Format("新商品[{0},价格:{1}]与原商品[{2},价格:{3}]的价格不一致，不能替换", item_no, curValidPrice.ToString("N2"), oldItemNo,oldValidPrice.ToString("N2"));
                        MsgBox.Show(msg);
                        return;
                    }
                    drs[0]["item_no"] = item_no;
                    drs[0]["item_name"] = e.DataGridViewRows[i].Cells["item_name"].Value;


                }
            }

        }

        /// <summary>
        /// Only the customer is required; the dates are passed as they are.
        /// </summary>
        protected override bool CheckBeforeQuery()
        {
            if (string.IsNullOrEmpty(ucDel.Value))
            {
                MsgBox.Show("请选择客户！");
                return false;
            }

            return true;
        }


        /// <summary>
        /// For stop_day: a blank value is left alone, values below 1 are reset to 1 with a message,
        /// and any other value is rewritten as an integer. stop_date then becomes today plus
        /// stop_day + 1 at midnight. For example, stop_day 1 on the 10th gives the 12th, which
        /// matches the two-day minimum in the picker handler.
        /// </summary>
        private void dgvMaster_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            DataGridViewColumn col = dgvMaster.Columns[e.ColumnIndex];
            DataRowView dr = ((DataTable)((DataGridView)sender).DataSource).DefaultView[e.RowIndex];

            if (col.Name == "stop_day")
            {
                if (string.IsNullOrEmpty(SIString.TryStr(dr["stop_day"])))
                {
                    return;
                }
                if (SIString.TryInt(dr["stop_day"]) < 1)
                {
                    MsgBox.Show("天数不能小于1！");
                    dr["stop_day"] = 1;
                }
                else
                {
                    dr["stop_day"] = SIString.TryInt(dr["stop_day"]);
                }
                dr["stop_date"] = DateTime.Now.AddDays(SIString.TryInt(dr["stop_day"]) + 1).ToString("yyyy-MM-dd 00:00:00");

            }
            // Commits the DataRowView edit so that the changed values reach the table.
            dr.EndEdit();

        }

        /// <summary>
        /// Returns a parameter object with nothing set; QueryData reads its filters straight from
        /// the controls.
        /// </summary>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity param = new SheetQueryParamsEntity();

           
            return param;
        }

        protected override void QueryData()
        {
            if (!DesignMode)
            {
                Stopwatch spWatch = new Stopwatch();
                spWatch.Start();
                this.Cursor = Cursors.WaitCursor;


                // The result is bound directly, with the logged-in branch GVar.BranchNo as a
                // filter. The elapsed milliseconds are shown in the list title.
                dgvMaster.DataSource = _shdMasterBll.TempChangeQuery(ucDel.Value, dtpBegin.Value, dtpEnd.Value, GVar.BranchNo);
                if (dgvMaster.RowCount > 0)
                {
                    dgvMaster.Rows[0].Selected = true;
                }
                this.Cursor = Cursors.Default;
                spWatch.Stop();
                lblSheetListTitle.Text = "查询结果[耗时:" + spWatch.ElapsedMilliseconds.ToString() + "毫秒]";
            }

        }
    } //end class
} //end namespace
