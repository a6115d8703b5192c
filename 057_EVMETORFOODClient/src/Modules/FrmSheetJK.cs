/*
 * Edits a cashier payment-in sheet: header fields on the form plus a grid with one detail row per
 * cashier and payment way, each holding an entered amount, a rate and the amount multiplied by
 * that rate. The inherited sheet form drives the overrides, with InitSheetMaster loading or
 * creating the header and binding the rows, and dgvDetail_CellEndEdit keeping rate and rmb_value
 * in step while rejecting repeated cashier and payment-way pairs. Before saving, MasterDataValiad
 * and DetailDataValiad check the header and every row, and DetailDataValiad compares each amount
 * with the cashier's day total under the settings in _htSysVar. GetMasterEntityData and
 * GetDetailEntityData then turn the form and grid into entities. _sheetState, _domainModel and
 * _sheetNo are shared across these steps and decide whether the sheet is treated as new, saved or
 * confirmed.
 */
using EVMETOR.FOOD.Base;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using LabelEx = EVMETOR.Win.Controls.LabelEx;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// Inherits the sheet form; the constructor fills the inherited fields _transNo, _domainModel
    /// and _baseSheetBll before the designer controls are created.
    /// </summary>
    public class FrmSheetJK : EVMETOR.FOOD.Client.FormBase.FrmSheet
    {
        private System.ComponentModel.IContainer components = null;
        private TextBoxEx txtMemo;
        private LabelEx lbmeno;
        private LabelEx lbSheetNo;
        private UCTextView uctvWorkDate;
        private UCTextView uctvConfirmMan;
        private UCTextView uctvOperDate;
        private UCTextView uctvOperId;
        private UCSearchCodeName ucInBranch;
        private EVMETOR.Renbenor.Client.UControls.UCTextLine uctlSheetNo;
        private UCDateTime ucJKTime;
        private UCDateTime ucSellDate;

        /// <summary>
        /// Used both as the generic _baseSheetBll and directly for the cashier day totals checked
        /// in DetailDataValiad.
        /// </summary>
        JKSheetMasterBll _jkSheetMasterBll = new JKSheetMasterBll();
        BDPaymentInfoBll _payInfoBll = new BDPaymentInfoBll();     //支付方式控制定义

        /// <summary>
        /// Settings read in DetailDataValiad; every value is compared as a string, with "1" meaning
        /// no prompt, "3" meaning block, and pay_in_negative "0" meaning negative amounts are
        /// refused.
        /// </summary>
        Hashtable _htSysVar = new Hashtable();

        public FrmSheetJK()
        {
            _transNo = SheetTransNo.JK;
            _domainModel = new t_rm_payin_master();

            _baseSheetBll = _jkSheetMasterBll;

            InitializeComponent();
            //缴款单提示相关参数
            _htSysVar.Add("pospayin_mesg1", "1");
            _htSysVar.Add("pospayin_minmoney", "0");
            _htSysVar.Add("pospayin_mesg2", "1");
            _htSysVar.Add("pospayin_maxmoney", "0");
            _htSysVar.Add("pay_in_negative", "0");
            GCommonBll.GetSysParm("000", _htSysVar);
        }

        /// <summary>
        /// this() runs first, so _sheetNo is set after the controls exist and before
        /// InitSheetMaster uses it to load the sheet.
        /// </summary>
        public FrmSheetJK(string sheetNo)
            : this()
        {
            _sheetNo = sheetNo;
        }
       
        /// <summary>
        /// Source of the cashier list for the casher_id combo column.
        /// </summary>
        private SYSOperatorBll _operatorBll = new SYSOperatorBll();
        /// <summary>
        /// 设置明细清单的列名
        /// </summary>
        protected override List<object> SetDetailSheetColumns()
        {
            // Column order matters: ChangePayMent replaces the entry at index 2, which is the
            // pay_way column built here.
            List<object> dgvCols = new List<object>();

            DataTable dtCasher = _operatorBll.GetCash(GVar.StockNo);
            DataTable dtPayWay = _payInfoBll.GetPayment();

            // The cashier combo is filled from the cashiers of GVar.StockNo; the payment-way combo
            // is filled from GetPayment without a date filter.
            dgvCols.Add(new DataColumnParm("casher_id", "收银员", 150, ColumnControl.ComboBox, dtCasher, false));
            dgvCols.Add(new DataColumnParm("casher_name", "收银员名称", 120, false));
            dgvCols.Add(new DataColumnParm("pay_way", "缴款方式", 150, ColumnControl.ComboBox, dtPayWay, false));
            dgvCols.Add(new DataColumnParm("pay_name", "缴款名称", 100, false));
            dgvCols.Add(new DataColumnParm("par_value", "缴款金额", 150, AlignmentMethod.Right, false,
                                          GlobalFormatType.Decimal, PriceGrantType.Sales, true, false, true));
            dgvCols.Add(new DataColumnParm("rate", "汇率", 60));
            dgvCols.Add(new DataColumnParm("rmb_value", "人民币金额", 100, AlignmentMethod.Right, false,
                                         GlobalFormatType.Decimal, PriceGrantType.Sales, true, true));
            dgvCols.Add(new DataColumnParm("memo", "备注", 150, AlignmentMethod.Left, false,
                                          GlobalFormatType.Text, PriceGrantType.Sales, true, false, true));

            return dgvCols;
        }

        /// <summary>
        /// 初始化单头
        /// </summary>
        protected override void InitSheetMaster()
        {
            // A null result means no stored sheet for _sheetNo, so the form opens as new; an
            // approve_flag of "1" opens it confirmed, any other value opens it as saved.
            t_rm_payin_master mm = (_jkSheetMasterBll.GetEntity(_sheetNo) as t_rm_payin_master);
            if (mm == null)
            {
                _sheetState = SheetState.New;
            }
            else
            {
                _sheetNo = mm.sheet_no;

                _sheetState = mm.approve_flag == "1" ? SheetState.Confirm : SheetState.Save;
                _domainModel = mm;
            }

            switch (_sheetState)
            {

                //新建单
                case SheetState.New:
                    {
                        // This fresh header is only used to fill the controls; _domainModel keeps
                        // the constructor's instance, and GetMasterEntityData builds yet another
                        // object for a new sheet.
                        mm = new t_rm_payin_master();  //value对象
                        mm.trans_no = _transNo.ToString();
                        mm.oper_date = DateTime.Now;
                        mm.oper_id = GOper.OperId;
                        mm.sheet_no = string.Empty;
                        mm.confirm_man = "";
                        mm.work_date = null;
                        mm.branch_no = GVar.BranchNo;
                    }
                    break;

                //已保存单据
                case SheetState.Save:
                    // Saved sheets stay editable cell by cell, while confirmed sheets lock the
                    // header panel and the grid and select whole rows.
                    dgvDetail.ReadOnly = false;
                    dgvDetail.SelectionMode = DataGridViewSelectionMode.CellSelect;
                    break;

                //已审核
                case SheetState.Confirm:
                    pnlMasterInfo.Enabled = false;
                    dgvDetail.ReadOnly = true;
                    dgvDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    break;
            }

            // Runs after _sheetState is set so the base toolbar logic sees the final state; detail
            // toolbar items 2 and 3 are then hidden by position rather than by key.
            this.SetSheetControlsState();
            ((((tlDetailList).Items[2]))).Visible = false;
            ((((tlDetailList).Items[3]))).Visible = false;

            #region 赋值

            // Null sheet and branch numbers become empty strings so the Trim call and the control
            // assignments below never see null.
            if (string.IsNullOrEmpty(mm.sheet_no))
            {
                mm.sheet_no = string.Empty;
            }
            if (string.IsNullOrEmpty(mm.branch_no))
            {
                mm.branch_no = string.Empty;
            }

            this.uctlSheetNo.Value = mm.sheet_no;
            ucInBranch.RealValue = mm.branch_no;
            // A missing stored pay-in date or sell date falls back to the current time.
            if (mm.payin_date != null)
                this.ucJKTime.DateValue = (DateTime)mm.payin_date;
            else
                this.ucJKTime.DateValue = System.DateTime.Now;

            if (mm.selldate != null)
                this.ucSellDate.DateValue = (DateTime)mm.selldate;
            else
                this.ucSellDate.DateValue = System.DateTime.Now;
            this.txtMemo.Text = mm.memo;

            uctvOperId.Value = mm.oper_id.Trim();
            uctvOperDate.Value = mm.oper_date.ToString();
            uctvConfirmMan.Value = SIString.TryStr(mm.confirm_man).Trim();
            uctvWorkDate.Value = mm.work_date.ToString();

            // For a new sheet the number is empty, so the grid is bound to whatever
            // GetDataBySheetNo returns for an empty key before a starter row is added.
            dgvDetail.DtSource = _baseSheetBll.GetDataBySheetNo(mm.sheet_no.Trim());

            dgvDetail.DataBind();

            // A new sheet starts with one row whose cashier is the logged-in operator.
            if (_sheetState == SheetState.New)
            {
                AddNewRow();
            }
            #endregion

        }

        //日期改变方法调用
        private void dtpDateTime_ValueChanged(object sender, EventArgs e)
        {
            // Reloads the payment-way choices for the date chosen in the picker that raised the
            // event.
            ChangePayMent((sender as DateTimePicker).Value);
        }


        public override void dgvDetail_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Header-row and other negative indexes carry no data row.
            if (e.RowIndex < 0) return;

            DataGridViewColumn dgcol = dgvDetail.Columns[e.ColumnIndex];
            DataRowView drv = ((DataTable)dgvDetail.DataSource).DefaultView[e.RowIndex];

            _Msg = string.Empty;
            // Header checks run on every cell edit; if they fail the edited cell is set back to
            // _backUpData and nothing is recalculated.
            if (!this.MasterDataValiad())
            {
                dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData;
                return;
            }

            switch (dgcol.Name)
            {
                //添加缴款同时收银员和缴款方式的数据重复性校验



                case "casher_id":

                    string cashiervalue = string.Empty;

                    cashiervalue = SIString.TryStr(drv[dgcol.Name]);


                    // A null backup is turned into an empty string so the ToString calls used when
                    // reverting cannot fail.
                    if (_backUpData == null) _backUpData = string.Empty;
                    string paywayName1 = SIString.TryStr(drv["pay_way"]);
                    // The check runs against the whole table, which already includes the edited
                    // row, so a clash means the pair appears at least twice.
                    if (!FindSamePro(dgvDetail.DataSource as DataTable, cashiervalue, paywayName1, ref _Msg))
                    {
                        // Reverts the cashier; when a message exists the method returns early, so
                        // _isChange and the footer totals are not updated for this edit.
                        drv[dgcol.Name] = _backUpData.ToString();
                        if (!string.IsNullOrEmpty(_Msg))
                        {
                            MsgBox.Show(_Msg);
                            return;
                        }
                    }
                    break;

                case "pay_way":

                    string paywayValue = string.Empty;

                    paywayValue = SIString.TryStr(drv[dgcol.Name]);

                    if (_backUpData == null) _backUpData = string.Empty;
                    string cashierName1 = SIString.TryStr(drv["casher_id"]);

                    if (!FindSamePro(dgvDetail.DataSource as DataTable, cashierName1, paywayValue, ref _Msg))
                    {
                        drv[dgcol.Name] = _backUpData.ToString();
                        // Re-reads the payment way after reverting, so the rate below comes from
                        // the restored way and not the rejected one.
                        paywayValue = SIString.TryStr(drv[dgcol.Name]);
                        if (!string.IsNullOrEmpty(_Msg))
                            MsgBox.Show(_Msg);
                    }

                    // The rate is looked up with an empty first argument; rmb_value is rate times
                    // par_value, so a rate of 6.5 and an amount of 100 give 650.
                    decimal rate = _payInfoBll.GetPayRate(string.Empty, paywayValue);
                    drv["rate"] = rate;
                    drv["rmb_value"] = rate * SIString.TryDec(drv["par_value"]);

                    drv.EndEdit();

                    break;
                case "par_value":
                    // Stores the amount back as a decimal and recomputes the converted value from
                    // the row's current rate.
                    drv["par_value"] = SIString.TryDec(drv[dgcol.Name]);
                    drv["rmb_value"] = SIString.TryDec(drv["rate"]) * SIString.TryDec(drv["par_value"]);
                    break;
                case "memo":
                    drv["memo"] = SIString.TryStr(drv[dgcol.Name]);
                    break;

                default:
                    break;

            }
            // Every edit that reaches here marks the sheet changed and refreshes the footer totals
            // from the current view.
            _isChange = true;
            dgvDetail.FooterDataRefresh(dgvDetail.DtSource.DefaultView);
            dgvDetail.Refresh();
        }


        //表格校验
        private bool FindSamePro(DataTable dt, string cashier, string pay_way, ref string msg)
        {
            // A row missing either the cashier or the payment way is not checked, so partly filled
            // rows pass here and are handled by DetailDataValiad.
            if (string.IsNullOrEmpty(cashier.Trim()) || string.IsNullOrEmpty(pay_way.Trim()))
            {
                return true;
            }
            // Single quotes are doubled because the values are placed inside a DataTable.Select
            // filter string; a cashier O'Neil becomes O''Neil.
            DataRow[] drs = dt.Select(string.Format(" casher_id='{0}' and pay_way='{1}' ", cashier.Replace("'", "''"), pay_way.Replace("'", "''")));
            // Two or more matches are needed because the row being edited is one of them; a single
            // match is the row itself.
            if (drs != null && drs.Length >= 2)
            {
                msg = "该行的收银员对应的缴款方式已存在，请重新输入！";
                return false;
            }

            return true;
        }


        protected override bool MasterDataValiad()
        {
            // A branch must be selected before any cell edit or save goes through.
            if (string.IsNullOrEmpty(ucInBranch.Value))
            {
                MsgBox.Show("请选择本机构！");
                return false;
            }
            DateTime dt = ucJKTime.DateValue;
            // Only the date parts are compared, so any time today passes and any time yesterday
            // fails; this message uses the standard MessageBox with the application name instead
            // of MsgBox.
            if (dt.Date < System.DateTime.Now.Date)
            {
                System.Windows.Forms.MessageBox.Show("缴款款日期不能小于当前日期！", AppInfo.AppName);
                return false;
            }
            return true;
        }

        protected override bool DetailDataValiad()
        {
            if (dgvDetail.DtSource != null)
            {
                // Rows with neither cashier nor payment way are skipped as blank; a row with only
                // one of the two stops the save.
                for (int i = 0; i < dgvDetail.Rows.Count; i++)
                {
                    if (SIString.TryStr(dgvDetail.Rows[i].Cells["casher_id"].Value) == string.Empty && SIString.TryStr(dgvDetail.Rows[i].Cells["pay_way"].Value) == string.Empty)
                    {
                        continue;
                    }

                    if (SIString.TryStr(dgvDetail.Rows[i].Cells["casher_id"].Value) == string.Empty)
                    {
                        MsgBox.Show("收银员不能为空！");
                        return false;
                    }

                    if (SIString.TryStr(dgvDetail.Rows[i].Cells["pay_way"].Value) == string.Empty)
                    {
                        MsgBox.Show("缴款方式不能为空！");
                        return false;
                    }
                    // Compares each row with every later row and reports both positions numbered
                    // from 1, so a repeat of rows 0 and 2 shows as rows 1 and 3.
                    for (int j = i + 1; j < dgvDetail.Rows.Count; j++)
                    {
                        if (SIString.TryStr(dgvDetail.Rows[i].Cells["casher_id"].Value) == SIString.TryStr(dgvDetail.Rows[j].Cells["casher_id"].Value) && SIString.TryStr(dgvDetail.Rows[i].Cells["pay_way"].Value) == SIString.TryStr(dgvDetail.Rows[j].Cells["pay_way"].Value))
                        {
                            MsgBox.Show(string.Format("第{0}行和第{1}行不允许录入相同的缴款方式！", i + 1, j + 1));
                            return false;
                        }
                    }

                    #region
                    // Zero is always rejected; negative amounts are rejected only while
                    // pay_in_negative is "0".
                    if (SIString.TryDec(dgvDetail.Rows[i].Cells["par_value"].Value) == 0)
                    {
                        MsgBox.Show("缴款款金额不能为0或为空！");
                        return false;
                    }
                    if (SIString.TryStr(_htSysVar["pay_in_negative"]) == "0" && SIString.TryDec(dgvDetail.Rows[i].Cells["par_value"].Value) < 0)
                    {
                        MsgBox.Show("收银缴款不允许负缴款录入！");
                        return false;
                    }

                    // The expected-amount comparison runs when at least one of the two message
                    // flags differs from "1".
                    if (!(SIString.TryStr(_htSysVar["pospayin_mesg1"]) == "1" && SIString.TryStr(_htSysVar["pospayin_mesg2"]) == "1"))
                    {
                        decimal cashier_day_sum = _jkSheetMasterBll.GetCashierDaySum(this.ucSellDate.DateValue, SIString.TryStr(dgvDetail.Rows[i].Cells["casher_id"].Value), this.ucInBranch.Value, SIString.TryStr(dgvDetail.Rows[i].Cells["pay_way"].Value));
                        decimal payin_sum = _jkSheetMasterBll.GetPayInSum(this.ucSellDate.DateValue, SIString.TryStr(dgvDetail.Rows[i].Cells["casher_id"].Value), this.ucInBranch.Value, SIString.TryStr(dgvDetail.Rows[i].Cells["pay_way"].Value));
                        decimal payin_par_value = SIString.TryDec(dgvDetail.Rows[i].Cells["par_value"].Value);

                        // Expected equals the cashier's day total for this sell date, branch and
                        // payment way minus earlier pay-ins; with a total of 1000, prior pay-ins
                        // of 300 and an entry of 650, expected is 700 and the difference is 50.
                        decimal payin_amount = cashier_day_sum - payin_sum;
                        decimal diff_amount = payin_amount - payin_par_value;

                        if (diff_amount != (decimal)0)//差额不为0
                        {
                            // A positive difference is a shortfall: with pospayin_minmoney at 20,
                            // a difference of 50 exceeds it, so mesg1 "3" blocks the save and any
                            // other value other than "1" asks yes or no.
                            if (diff_amount > 0)
                            {
                                decimal cashier_low_money = Math.Abs(SIString.TryDec(_htSysVar["pospayin_minmoney"]));
                                if (SIString.TryStr(_htSysVar["pospayin_mesg1"]) != "1" && diff_amount > cashier_low_money)
                                {
                                    string Msg = string.Format("第{0}行，缴款金额：{1} 低于应缴金额：{2} 差额合计：{3} ,", i + 1, payin_par_value, payin_amount.ToString(GVar.PriceFormat), diff_amount.ToString(GVar.PriceFormat));
                                    if (SIString.TryStr(_htSysVar["pospayin_mesg1"]) == "3")
                                    {
                                        MsgBox.Show(Msg + "不能保存！");
                                        return false;
                                    }

                                    if (MsgBox.ShowYesNo(Msg + "是否保存？") == DialogResult.No)
                                    {
                                        return false;
                                    }
                                }
                            }
                            else
                            {
                                // An entry above the expected amount gives a negative difference,
                                // so its absolute value is compared with the absolute maxmoney
                                // setting; entering 750 against 700 compares 50.
                                decimal cashier_hei_money = Math.Abs(SIString.TryDec(_htSysVar["pospayin_maxmoney"]));
                                diff_amount = Math.Abs(diff_amount);
                                if (SIString.TryStr(_htSysVar["pospayin_mesg2"]) != "1" && diff_amount > cashier_hei_money)
                                {
                                    string Msg = string.Format("第{0}行，缴款金额：{1} 高于应缴金额：{2} 差额合计：{3} ,", i + 1, payin_par_value, payin_amount.ToString(GVar.PriceFormat), diff_amount.ToString(GVar.PriceFormat));

                                    if (SIString.TryStr(_htSysVar["pospayin_mesg2"]) == "3")
                                    {
                                        MsgBox.Show(Msg + "不能保存！");
                                        return false;
                                    }

                                    if (MsgBox.ShowYesNo(Msg + "是否保存？") == DialogResult.No)
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                    }

                    #endregion
                }
            }
            return true;
        }
        protected override IEntity GetMasterEntityData()
        {
            // Ends any pending cell edit and accepts table changes before reading, which also
            // drops rows deleted from the view out of the table rows used by GetDetailEntityData.
            dgvDetail.EndEdit();
            dgvDetail.DtSource.AcceptChanges();

            t_rm_payin_master mm;
            if (_sheetState == SheetState.New)
            {
                mm = new t_rm_payin_master();
            }
            else
            {
                mm = _domainModel as t_rm_payin_master;
            }

            mm.trans_no = _transNo.ToString();
            mm.branch_no = ucInBranch.Value;
            // An existing approve_flag, such as "1", is kept; only an empty flag is set to "0".
            if (string.IsNullOrEmpty(mm.approve_flag))
                mm.approve_flag = "0";
            mm.oper_id = GOper.OperId;
            mm.oper_date = DateTime.Now;
            mm.payin_date = ucJKTime.DateValue;
            mm.selldate = ucSellDate.DateValue;

            // The sheet total is the sum of rmb_value across the table rows, not of the entered
            // amounts.
            mm.sheet_amt = SIString.TryDec(dgvDetail.DtSource.Compute("Sum(rmb_value)", ""));

            mm.memo = this.txtMemo.Text.Trim();
            return mm; ;
        }

        protected override System.Collections.Generic.List<IEntity> GetDetailEntityData(IEntity masterEntity)
        {
            t_rm_payin_master mm = masterEntity as t_rm_payin_master;

            List<IEntity> li_item = new List<IEntity>();

            t_rm_payin_detail item;
            for (int i = 0; i < dgvDetail.DtSource.Rows.Count; i++)
            {
                // Rows without a cashier are not saved; the detail takes the header's sheet_no,
                // which is still empty for a new sheet at this point.
                if (string.IsNullOrEmpty(dgvDetail.DtSource.Rows[i]["casher_id"].ToString()))
                {
                    continue;
                }
                item = new t_rm_payin_detail();

                item.sheet_no = mm.sheet_no;
                item.casher_id = SIString.TryStr(dgvDetail.DtSource.Rows[i]["casher_id"].ToString());
                item.pay_way = dgvDetail.DtSource.Rows[i]["pay_way"].ToString();
                // Each detail is stored with a fixed amount of 1; rmb_value is not copied, only
                // par_value and rate.
                item.amount = 1;
                item.par_value = SIString.TryDec(dgvDetail.DtSource.Rows[i]["par_value"].ToString());
                item.rate = SIString.TryDec(dgvDetail.DtSource.Rows[i]["rate"].ToString());
                item.memo = SIString.TryStr(dgvDetail.DtSource.Rows[i]["memo"].ToString());

                li_item.Add(item);
            }

            return li_item;


        }

        /// <summary>
        /// 添加一行
        /// </summary>
        protected override void tlDetailList_AddNewRow(object sender, EventArgs e)
        {
            AddNewRow();
        }
        /// <summary>
        /// 添加一行
        /// </summary>
        protected override void AddNewRow()
        {
            // When the grid is sorted ascending, the view is switched to descending on SortName
            // before the new row is added.
            if (dgvDetail.SortedColumn != null && dgvDetail.SortOrder == SortOrder.Ascending)
            {
                dgvDetail.DtSource.DefaultView.Sort = dgvDetail.SortName + " DESC";
            }

            // Adds through the default view, prefills the cashier with the logged-in operator and
            // commits the row with EndEdit.
            DataRowView row = dgvDetail.DtSource.DefaultView.AddNew();
            row["casher_id"] = GOper.OperId;
            row.EndEdit();

        }

        /// <summary>
        /// 删除一行
        /// </summary>
        protected override void tlDetailList_DelRow(object sender, EventArgs e)
        {
            // Confirmed sheets cannot lose rows.
            if (_sheetState == SheetState.Confirm)
            {
                return;
            }

            if (!dgvDetail.Focused)
            {
                dgvDetail.Focus();
            }

            if (dgvDetail.CurrentCell != null)
            {
                // Does nothing while the current cell is being edited, so an unfinished edit is
                // not deleted under the user.
                if (dgvDetail.CurrentCell.IsInEditMode)
                {
                    return;
                }

                // The grid's current row index is used directly as the position in the default
                // view.
                dgvDetail.DtSource.DefaultView.Delete(dgvDetail.CurrentRow.Index);


            }
            // With more than one row left, focus moves to the payment-way cell of the last row.
            if (dgvDetail.RowCount > 1 && dgvDetail.Columns.Contains("pay_way") && dgvDetail.Columns["pay_way"].Visible)
            {
                dgvDetail.CurrentCell = dgvDetail["pay_way", dgvDetail.RowCount - 1];
            }

            dgvDetail.FooterDataRefresh(dgvDetail.DtSource.DefaultView);
            this._isChange = true;
        }

        protected override void tlMain_Print(object sender, EventArgs e)
        {
            _printInitData.PrintSheetType = EVMETOR.FOOD.Client.Template.PrintSheetTypeEnum.FrmSheetJK;
            _printInitData.PrintReportName = "缴款单";
            _printInitData.DgvCols = dgvDetail.ListColumn;

            _printInitData.ParamterValues = new Dictionary<string, object>();
            _printInitData.ParamterValues.Add("sheet_no", uctlSheetNo.Value);
            _printInitData.ParamterValues.Add("oper_date", uctvOperDate.Value);
            _printInitData.ParamterValues.Add("work_date", uctvWorkDate.Value);
            _printInitData.ParamterValues.Add("print_title", _printInitData.PrintReportName);
            _printInitData.ParamterValues.Add("memo", txtMemo.Text);
            // Any state other than saved is printed with the confirmed label, including a new
            // sheet.
            _printInitData.ParamterValues.Add("sheet_status", _sheetState == SheetState.Save ? "已保存" : "已审核");
            _printInitData.ParamterValues.Add("payin_date", ucJKTime.DateValue.ToString("yyyy-MM-dd"));
            _printInitData.ParamterValues.Add("sell_date", ucSellDate.DateValue.ToString("yyyy-MM-dd"));

            _printInitData.ParamterValues.Add("oper_id", string.Format("{0} {1}", GOper.OperId, GOper.OperName));
            _printInitData.ParamterValues.Add("branch_name", string.Format("{0} {1}", ucInBranch.Value, ucInBranch.ObjName));

            OperatorBll bll = new EVMETOR.FOOD.Base.OperatorBll();
            EVMETOR.FOOD.Base.t_sys_operator oper = new EVMETOR.FOOD.Base.t_sys_operator();

            // Looks up the maker and the approver; when a lookup returns null the raw id from the
            // form is printed instead.
            oper = bll.GetOperatorInfo(uctvOperId.Value);
            _printInitData.ParamterValues.Add("operatorName", oper == null ? uctvOperId.Value : string.Format("{0} {1}", oper.oper_id, oper.oper_name));

            oper = bll.GetOperatorInfo(uctvConfirmMan.Value);
            _printInitData.ParamterValues.Add("confirm_man", oper == null ? uctvConfirmMan.Value : string.Format("{0} {1}", oper.oper_id, oper.oper_name));

            PrintSheet2.PrintSheet(_printInitData);

        }

        protected override void SetSheetControlsState()
        {
            // Base visibility is applied first, then these toolbar items are hidden by key
            // regardless of sheet state.
            base.SetSheetControlsState();

            tlMain.Items["tliPosPrint"].Visible = false; ;
            tlDetailList.Items["detail_scan"].Visible = false;
            tlDetailList.Items["detail_copy"].Visible = false;
            tlDetailList.Items["detail_getin"].Visible = false;
            tlDetailList.Items["detail_getout"].Visible = false;
        }


        protected void ChangePayMent(DateTime payDate)//支付方式的改变
        {
            // Initialises the server data layer before PayBll queries the payment ways valid on
            // payDate.
            EVMETOR.FOOD.Base.GConn.InitServDal();
            EVMETOR.FOOD.Base.PayBll payBll = new EVMETOR.FOOD.Base.PayBll();
            DataTable dtPayWay = payBll.GetPayMentByDate(payDate);
            (dgvDetail.ListColumn as System.Collections.IList).RemoveAt(2);
            (dgvDetail.ListColumn as System.Collections.IList).Insert(2, new DataColumnParm("pay_way", "缴款方式", 150, ColumnControl.ComboBox, dtPayWay, false));
            this.SetDataGridViewColumns(dgvDetail, Name, 1);
        }

        protected override void Dispose(bool disposing)
        {
            // Releases designer components only on explicit disposal, then lets the base form
            // release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the header controls inside the inherited pnlMasterInfo; field names
        /// here must match the declarations used by the rest of the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSheetJK));
            this.txtMemo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lbmeno = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lbSheetNo = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.uctvWorkDate = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.uctvConfirmMan = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.uctvOperDate = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.uctvOperId = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.ucInBranch = new EVMETOR.FOOD.Client.UControls.UCSearchCodeName();
            this.uctlSheetNo = new EVMETOR.Renbenor.Client.UControls.UCTextLine();
            this.ucJKTime = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucSellDate = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.pnlContent.SuspendLayout();
            this.pnlMasterInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMasterInfo
            // 
            this.pnlMasterInfo.Controls.Add(this.ucSellDate);
            this.pnlMasterInfo.Controls.Add(this.ucJKTime);
            this.pnlMasterInfo.Controls.Add(this.txtMemo);
            this.pnlMasterInfo.Controls.Add(this.lbmeno);
            this.pnlMasterInfo.Controls.Add(this.lbSheetNo);
            this.pnlMasterInfo.Controls.Add(this.uctvWorkDate);
            this.pnlMasterInfo.Controls.Add(this.uctvConfirmMan);
            this.pnlMasterInfo.Controls.Add(this.uctvOperDate);
            this.pnlMasterInfo.Controls.Add(this.uctvOperId);
            this.pnlMasterInfo.Controls.Add(this.ucInBranch);
            this.pnlMasterInfo.Controls.Add(this.uctlSheetNo);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctlSheetNo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucInBranch, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvOperId, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvOperDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvConfirmMan, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvWorkDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.lbSheetNo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.lbmeno, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtMemo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucJKTime, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucSellDate, 0);
            // 
            // txtMemo
            // 
            this.txtMemo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtMemo.ByteCount = 100;
            this.txtMemo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtMemo.Location = new System.Drawing.Point(73, 111);
            this.txtMemo.MaxLength = 50;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(400, 21);
            this.txtMemo.TabIndex = 109;
            // 
            // lbmeno
            // 
            this.lbmeno.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbmeno.AutoSize = true;
            this.lbmeno.BackColor = System.Drawing.Color.Transparent;
            this.lbmeno.Location = new System.Drawing.Point(12, 118);
            this.lbmeno.Name = "lbmeno";
            this.lbmeno.Size = new System.Drawing.Size(59, 12);
            this.lbmeno.TabIndex = 106;
            this.lbmeno.Text = "备    注:";
            this.lbmeno.UserProperty = "";
            // 
            // lbSheetNo
            // 
            this.lbSheetNo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbSheetNo.AutoSize = true;
            this.lbSheetNo.BackColor = System.Drawing.Color.Transparent;
            this.lbSheetNo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSheetNo.Location = new System.Drawing.Point(19, 35);
            this.lbSheetNo.Name = "lbSheetNo";
            this.lbSheetNo.Size = new System.Drawing.Size(52, 12);
            this.lbSheetNo.TabIndex = 104;
            this.lbSheetNo.Text = "单  号:";
            this.lbSheetNo.UserProperty = "";
            // 
            // uctvWorkDate
            // 
            this.uctvWorkDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctvWorkDate.ByteCount = 20000;
            this.uctvWorkDate.CtlWidth = 120;
            this.uctvWorkDate.isReadOnly = true;
            this.uctvWorkDate.Location = new System.Drawing.Point(496, 108);
            this.uctvWorkDate.Name = "uctvWorkDate";
            this.uctvWorkDate.PasswordChar = '\0';
            this.uctvWorkDate.Size = new System.Drawing.Size(200, 26);
            this.uctvWorkDate.TabIndex = 102;
            this.uctvWorkDate.TabStop = false;
            this.uctvWorkDate.TextType = 5;
            this.uctvWorkDate.Title = "审核日期:";
            this.uctvWorkDate.txtEnabled = true;
            this.uctvWorkDate.Value = "";
            // 
            // uctvConfirmMan
            // 
            this.uctvConfirmMan.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctvConfirmMan.ByteCount = 20000;
            this.uctvConfirmMan.CtlWidth = 120;
            this.uctvConfirmMan.isReadOnly = true;
            this.uctvConfirmMan.Location = new System.Drawing.Point(496, 81);
            this.uctvConfirmMan.Name = "uctvConfirmMan";
            this.uctvConfirmMan.PasswordChar = '\0';
            this.uctvConfirmMan.Size = new System.Drawing.Size(200, 30);
            this.uctvConfirmMan.TabIndex = 101;
            this.uctvConfirmMan.TabStop = false;
            this.uctvConfirmMan.TextType = 5;
            this.uctvConfirmMan.Title = "审 核 人:";
            this.uctvConfirmMan.txtEnabled = true;
            this.uctvConfirmMan.Value = "";
            // 
            // uctvOperDate
            // 
            this.uctvOperDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctvOperDate.ByteCount = 20000;
            this.uctvOperDate.CtlWidth = 120;
            this.uctvOperDate.isReadOnly = true;
            this.uctvOperDate.Location = new System.Drawing.Point(496, 55);
            this.uctvOperDate.Name = "uctvOperDate";
            this.uctvOperDate.PasswordChar = '\0';
            this.uctvOperDate.Size = new System.Drawing.Size(200, 30);
            this.uctvOperDate.TabIndex = 100;
            this.uctvOperDate.TabStop = false;
            this.uctvOperDate.TextType = 5;
            this.uctvOperDate.Title = "制单日期:";
            this.uctvOperDate.txtEnabled = true;
            this.uctvOperDate.Value = "";
            // 
            // uctvOperId
            // 
            this.uctvOperId.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctvOperId.ByteCount = 20000;
            this.uctvOperId.CtlWidth = 120;
            this.uctvOperId.isReadOnly = true;
            this.uctvOperId.Location = new System.Drawing.Point(496, 29);
            this.uctvOperId.Name = "uctvOperId";
            this.uctvOperId.PasswordChar = '\0';
            this.uctvOperId.Size = new System.Drawing.Size(200, 30);
            this.uctvOperId.TabIndex = 99;
            this.uctvOperId.TabStop = false;
            this.uctvOperId.TextType = 5;
            this.uctvOperId.Title = "制 单 人:";
            this.uctvOperId.txtEnabled = true;
            this.uctvOperId.Value = "";
            // 
            // ucInBranch
            // 
            this.ucInBranch.Ctl1Width = 80;
            this.ucInBranch.Ctl2Width = 150;
            this.ucInBranch.isButtonEnable = false;
            this.ucInBranch.isEnable = false;
            this.ucInBranch.IsValidate = false;
            this.ucInBranch.Location = new System.Drawing.Point(10, 55);
            this.ucInBranch.Name = "ucInBranch";
            this.ucInBranch.ObjName = "";
            this.ucInBranch.Result = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("ucInBranch.Result")));
            this.ucInBranch.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Branch;
            this.ucInBranch.Size = new System.Drawing.Size(350, 23);
            this.ucInBranch.TabIndex = 98;
            this.ucInBranch.TabStop = false;
            this.ucInBranch.Title = "分    店:";
            this.ucInBranch.Value = "";
            // 
            // uctlSheetNo
            // 
            this.uctlSheetNo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctlSheetNo.CtlWidth = 400;
            this.uctlSheetNo.isReadOnly = true;
            this.uctlSheetNo.Location = new System.Drawing.Point(68, 28);
            this.uctlSheetNo.Name = "uctlSheetNo";
            this.uctlSheetNo.Size = new System.Drawing.Size(400, 22);
            this.uctlSheetNo.TabIndex = 97;
            this.uctlSheetNo.TabStop = false;
            this.uctlSheetNo.TextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uctlSheetNo.Value = "";
            // 
            // ucJKTime
            // 
            this.ucJKTime.CtlWidth = 135;
            this.ucJKTime.CustomFormat = "yyyy-MM-dd";
            this.ucJKTime.DateValue = new System.DateTime(2013, 10, 15, 10, 7, 22, 26);
            this.ucJKTime.EndDate = false;
            this.ucJKTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucJKTime.IsEnable = true;
            this.ucJKTime.Location = new System.Drawing.Point(8, 83);
            this.ucJKTime.Name = "ucJKTime";
            this.ucJKTime.Size = new System.Drawing.Size(200, 22);
            this.ucJKTime.TabIndex = 107;
            this.ucJKTime.Title = "缴款日期:";
            // 
            // ucSellDate
            // 
            this.ucSellDate.CtlWidth = 135;
            this.ucSellDate.CustomFormat = "yyyy-MM-dd";
            this.ucSellDate.DateValue = new System.DateTime(2013, 10, 15, 10, 7, 22, 26);
            this.ucSellDate.EndDate = false;
            this.ucSellDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucSellDate.IsEnable = true;
            this.ucSellDate.Location = new System.Drawing.Point(221, 83);
            this.ucSellDate.Name = "ucSellDate";
            this.ucSellDate.Size = new System.Drawing.Size(200, 22);
            this.ucSellDate.TabIndex = 108;
            this.ucSellDate.Title = "销售日期:";
            // 
            // FrmSheetJK
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 720);
            this.Name = "FrmSheetJK";
            this.Text = "缴款单";
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.pnlMasterInfo.ResumeLayout(false);
            this.pnlMasterInfo.PerformLayout();
            this.ResumeLayout(false);
        }
         
    }

}
