/*
 * Runs the payment-in (缴款单) sheet form by filling the base sheet form's hooks. The constructor
 * sets the transaction type, the entity and the business object in base fields and loads system
 * parameters into _htSysVar. InitSheetMaster loads the sheet by _sheetNo or starts a new one, and
 * it sets _sheetState. That state then controls whether the grid can be edited and rows deleted,
 * whether GetMasterEntityData reuses _domainModel, and the status text printed. Each detail row
 * pairs a cashier with a payment method; CellEndEdit and DetailDataValiad reject duplicate pairs,
 * and the RMB amounts are summed into the master's sheet_amt.
 */
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using Newtonsoft.Json;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.Template;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Common.Global;

namespace EVMETOR.Renbenor.Client.Modules
{
    /// <summary>
    /// 缴款单
    /// </summary>
    public partial class FrmSheetJK : EVMETOR.Renbenor.Client.FormBase.FrmSheet
    {
        #region 变量及构造函数
        public FrmSheetJK()
        {
            // These base fields are set before InitializeComponent. _jkSheetMasterBll is already
            // built at this point because field initializers run before the constructor body.
            this._transNo = SheetTransNo.JK;
            this._domainModel = new t_rm_payin_master();
            this._baseSheetBll = _jkSheetMasterBll;
            InitializeComponent();
            // Defaults go into the table before GetSysParm receives it, so each key is present. Of
            // these keys, only pay_in_negative is read here, by DetailDataValiad, where "0"
            // rejects negative amounts.
            _htSysVar.Add("pospayin_mesg1", "3"); //pospayin_mesg1 查询标志 前几位生效 3.缴款方式 
            _htSysVar.Add("pospayin_minmoney", "0"); //pospayin_minmoney 缴款下限
            _htSysVar.Add("pospayin_mesg2", "3"); //pospayin_mesg2 查询标志 前几位生效
            _htSysVar.Add("pospayin_maxmoney", "0"); //pospayin_maxmoney 缴款上限
            _htSysVar.Add("pay_in_negative", "0"); //pay_in_negative 负缴收入是否允许录入 1.允许 0.不允许
            GCommonBll.GetSysParm("000", _htSysVar);
        }

        /// <summary>
        /// 根据单号打开一张单据
        /// </summary>
        /// <param name="sheetNo">待打开的单据的单号</param>
        public FrmSheetJK(String sheetNo)
            : this()
        {
            // this() has already run the full setup; the stored number is what InitSheetMaster
            // passes to GetEntity.
            _sheetNo = sheetNo;
        } 
        #endregion
        /// <summary>
        /// 提供需要明细信息表格的列头数据  
        /// </summary>
        /// <returns>返回List<DataColumnParm>数据对象的表格列头信息</returns>
        protected override List<DataColumnParm> SetDetailSheetColumns()
        {
            List<DataColumnParm> list = new List<DataColumnParm>();
            // The cashiers of the current branch fill the casher_id combo box, and the payment
            // records for the quoted code list fill the pay_way combo box.
            DataTable dtCash = _operatorBll.GetCash(GVar.BranchNo);//获取该机构所有的收银员 
            DataTable dtPayInfo = _payInfoBll.GetPayment("'DJF','VIP','SAV','ORD','GZH','CHG','LEP','LEV'");
            list.Add(new DataColumnParm("casher_id", "收银员", 150, ColumnType.ComboBox, dtCash, false));
            list.Add(new DataColumnParm("casher_name", "收银员名称", 120, false));
            list.Add(new DataColumnParm("pay_way", "缴款方式", 150, ColumnType.ComboBox, dtPayInfo, false));
            list.Add(new DataColumnParm("pay_name", "缴款名称", 100, false));
            // par_value and rmb_value are right-aligned number columns; CellEndEdit keeps
            // rmb_value equal to rate times par_value.
            list.Add(new DataColumnParm("par_value", "缴款金额", 150, AlignmentMethod.Right, true, GlobalFormatType.NumberFormat, PriceGrantType.Manual, true ,false,true));
            list.Add(new DataColumnParm("rate", "汇率", 60));
            list.Add(new DataColumnParm("rmb_value", "人民币金额", 100, AlignmentMethod.Right,true,GlobalFormatType.NumberFormat,PriceGrantType.Manual,true,true));
            list.Add(new DataColumnParm("memo", "备注", 150, AlignmentMethod.Left,false,GlobalFormatType.String, PriceGrantType.Manual, true, false,true));

            // These limits cap how many characters can be typed into each named column's text box.
            Dictionary<string, int> dic = new Dictionary<string, int>();
            dic.Add("item_no", 20);
            dic.Add("par_value", 12);
            dic.Add("memo", 20);
            this.dgvDetail.InputTextBoxColumnMaxLength = dic;

            return list;
        }

        /// <summary>
        /// ​设置主单信息方法，不同的单据根据需要重写此方法
        /// </summary>
        protected override void InitSheetMaster()
        {
            // The cast with "as" yields null both when no sheet is found and when the result is
            // another type, and either case is treated as a new sheet.
            t_rm_payin_master postionInList = _jkSheetMasterBll.GetEntity(_sheetNo) as t_rm_payin_master;
            if (postionInList == null)
            {
                _sheetState = SheetState.None;
            }
            else
            {
                _sheetNo = postionInList.sheet_no;
                // Only approve_flag "1" counts as approved; any other value, including null, means
                // a saved but editable sheet.
                _sheetState = postionInList.approve_flag == "1" ? SheetState.Approved : SheetState.Save;
                _domainModel = postionInList;
            }

            switch (_sheetState)
            {
                case SheetState.None:
                    // A new sheet gets a fresh entity with the current operator, time and branch.
                    // It is not stored in _domainModel because GetMasterEntityData builds its own
                    // new entity when the state is None.
                    postionInList = new t_rm_payin_master();
                    postionInList.trans_no = this._transNo.ToString();
                    postionInList.oper_date = DateTime.Now;
                    postionInList.oper_id = GOper.OperId;
                    postionInList.sheet_no = String.Empty;
                    postionInList.confirm_man = "";
                    postionInList.work_date = null;
                    postionInList.branch_no = GVar.BranchNo;
                    break;
                case SheetState.Save:
                    this.dgvDetail.ReadOnly = false;
                    this.dgvDetail.SelectionMode = DataGridViewSelectionMode.CellSelect;
                    break;
                case SheetState.Approved:
                    // An approved sheet locks the master panel and the grid, and uses whole-row
                    // selection for viewing.
                    this.pnlMasterInfo.Enabled = false;
                    this.dgvDetail.ReadOnly = true;
                    this.dgvDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    break;
            }
            // This runs after _sheetState is set, so the base toolbar logic sees the state just
            // decided.
            SetSheetControlsState();
            (this.tlDetailList.Items[2]).Visible = false;//导入
            (this.tlDetailList.Items[3]).Visible = false;//导出
            // Null sheet and branch numbers become empty strings, so the Trim call when loading
            // details below has a string to work on.
            if (String.IsNullOrEmpty(postionInList.sheet_no))
            {
                postionInList.sheet_no = String.Empty;
            }

            if (String.IsNullOrEmpty(postionInList.branch_no))
            {
                postionInList.branch_no = String.Empty;
            }
            this.uctlSheetNo.Value = postionInList.sheet_no;
            this.ucInBranch.RealValue = postionInList.branch_no;
            // A missing payment or sale date shows today's date instead.
            if (postionInList.payin_date.HasValue)
            {
                this.ucJKTime.DateValue = (DateTime)postionInList.payin_date;
            }
            else
            {
                this.ucJKTime.DateValue = DateTime.Now;
            }
            if (postionInList.selldate.HasValue)
            {
                this.ucSellDate.DateValue = (DateTime)postionInList.selldate;
            }
            else
            {
                this.ucSellDate.DateValue = DateTime.Now;
            }
            this.txtMemo.Text = postionInList.memo;
            uctvOperId.Value = postionInList.oper_id.Trim();
            uctvOperDate.Value = postionInList.oper_date.ToString();
            uctvConfirmMan.Value = SIString.TryStr(postionInList.confirm_man).Trim();
            // A null work_date gives an empty string here, because an empty nullable's ToString
            // returns "".
            uctvWorkDate.Value = postionInList.work_date.ToString();
            // For a new sheet the sheet number is empty, so the detail data is requested with "".
            this.dgvDetail.DataSource = this._baseSheetBll.GetDataBySheetNo(postionInList.sheet_no.Trim());
            if (_sheetState == SheetState.None)
            {
                // A new sheet starts with one blank detail row to type into.
                this.AddNewRow();
            }

        }

        /// <summary>
        /// 编辑单元格的事件处理
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">传递的事件参数</param>
        public override void dgvDetail_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index is the header row, which has no data to process.
            if (e.RowIndex < 0)
            {
                return;
            }
            DataGridViewColumn column = this.dgvDetail.Columns[e.ColumnIndex];
            // The row is read through DefaultView, so the grid's row index matches the view's
            // order even when sorted.
            DataRowView drv = (this.dgvDetail.DataSource as DataTable).DefaultView[e.RowIndex];
            _Msg = string.Empty;
            // No cell edit is kept until a branch is chosen. The cell is put back to the value
            // held in _backUpData.
            if (!this.MasterDataValiad())
            {
                this.dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData;
                return;
            }
            switch (column.Name)
            {
                case "casher_id":
                    string cashier = string.Empty;
                    cashier = SIString.TryStr(drv[column.Name]);
                    // A null backup becomes "" so the ToString calls that restore it cannot fail.
                    if (_backUpData == null)
                    {
                        _backUpData = string.Empty;
                    }
                    string pay_way = SIString.TryStr(drv["pay_way"]);
                    // A duplicate cashier and payment method pair puts back the old cashier and
                    // stops, because FindSamePro always sets _Msg when it returns false.
                    if (FindSamePro(this.dgvDetail.DataSource as DataTable, cashier, pay_way, ref _Msg) == false)
                    {
                        drv[column.Name] = _backUpData.ToString();
                        if (!string.IsNullOrEmpty(_Msg))
                        {
                            MsgBox.Show(_Msg);
                            return;
                        }
                    }
                    // A cashier whose status is "无效" is reverted, even if the pair is unique.
                    if (_operatorBll.GetOperStatus(cashier).Equals("无效"))
                    {
                        drv[column.Name] = _backUpData.ToString();
                        MsgBox.Show("当前收银员的状态为无效状态！");
                        return;
                    }
                    break;
                case "pay_way":
                    string pay_name = string.Empty;
                    pay_name = SIString.TryStr(drv[column.Name]);
                    if (_backUpData == null)
                    {
                        _backUpData = string.Empty;
                    }
                    string cashier_id = SIString.TryStr(drv["casher_id"]);
                    // A duplicate cashier and payment method pair puts the old method back, and
                    // the rate lookup below runs for the old method.
                    if (FindSamePro(this.dgvDetail.DataSource as DataTable, cashier_id, pay_name, ref _Msg) == false)
                    {
                        drv[column.Name] = _backUpData.ToString();
                        pay_name = SIString.TryStr(drv[column.Name]);
                        if (!string.IsNullOrEmpty(_Msg))
                        {
                            // Unlike the cashier case, there is no return here, so the rate and
                            // RMB amount are still recomputed.
                            MsgBox.Show(_Msg);
                        }
                    }
                    //汇率
                    decimal rate = _payInfoBll.GetPayRate("", pay_name);
                    drv["rate"] = rate;
                    // For example, rate 6.5 and par_value 100 give rmb_value 650.
                    drv["rmb_value"] = rate * SIString.TryDec(drv["par_value"]);
                    // This commits the row so the grid and the summary see the new rate and
                    // amount.
                    drv.EndEdit();
                    break;
                case "par_value":
                    // The value is stored back as a decimal, so the product and the later sum work
                    // on numbers, not text.
                    drv["par_value"] = SIString.TryDec(drv[column.Name]);
                    drv["rmb_value"] = SIString.TryDec(drv["rate"]) * SIString.TryDec(drv["par_value"]);
                    break;
                case "memo":
                    drv["memo"] = SIString.TryStr(drv[column.Name]);
                    break;
            }
            // Each edit that reaches this point marks the sheet as changed, commits the grid edit
            // and refreshes the totals.
            this._isChange = true;
            this.dgvDetail.EndEdit();
            this.dgvDetail.RecalculateSummary();
            this.dgvDetail.Refresh();

        }

        /// <summary>
        /// 判断重复的数据，如果有重复的行，则不允许添加
        /// </summary>
        /// <param name="dt">数据源</param>
        /// <param name="cashier">收银员</param>
        /// <param name="pay_way">缴款方式</param>
        /// <param name="msg">提示信息</param>
        /// <returns>true 表示不重复，可以添加，false 表示有重复数据，不允许添加</returns>
        bool FindSamePro(DataTable dt, string cashier, string pay_way, ref string msg)
        {
            // A row with a blank cashier or blank method is never counted as a duplicate, so
            // half-filled rows pass here.
            if (string.IsNullOrEmpty(cashier.Trim()) || string.IsNullOrEmpty(pay_way.Trim()))
            {
                return true;
            }
            // Single quotes are doubled so that a quote in a value cannot break the DataTable
            // filter expression.
            var rows = dt.Select(string.Format(" casher_id='{0}' and pay_way='{1}' ", cashier.Replace("'", "''"), pay_way.Replace("'", "''")));
            // The row being checked is itself in the table, so one match is that row alone. Two
            // rows with the same cashier and method give 2 and fail.
            if (rows != null && rows.Length >= 2)
            {
                msg = "该行的收银员对应的缴款方式已存在，请重新输入！";
                return false;
            }
            return true;
        }

        /// <summary>
        /// 主单数据的有效性验证
        /// </summary>
        /// <returns>true:通过验证 false：未通过验证</returns>
        protected override bool MasterDataValiad()
        {
            // A branch is required before any detail edit is accepted or the master is validated.
            if (string.IsNullOrEmpty(this.ucInBranch.Value))
            {
                MsgBox.Show("请选择本机构！");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 明细数据的有效性验证
        /// </summary>
        /// <returns>true:通过验证 false：未通过验证</returns>
        protected override bool DetailDataValiad()
        {
            // A grid with no data source passes with nothing to check.
            if (dgvDetail.DtSource != null)
            {
                foreach (DataRow dr in dgvDetail.DtSource.Rows)
                {
                    // Rows with both cashier and method blank, such as the trailing input row, are
                    // skipped, not rejected.
                    if (SIString.TryStr(dr["casher_id"]) == string.Empty && SIString.TryStr(dr["pay_way"]) == string.Empty)
                    {
                        continue;
                    }
                    //判断输入的收银员的信息
                    DataTable dt1 = _operatorBll.GetOperInfo(SIString.TryStr(dr["casher_id"]));
                    // Checks run in this order for each row: cashier exists, cashier status,
                    // duplicate pair, blank cashier, blank method, zero amount, negative amount.
                    // The first failure shows a message and stops.
                    if (dt1 == null || dt1.Rows.Count < 1)
                    {
                        MsgBox.Show(string.Format("找不到当前收银员:[{0}]的信息！", SIString.TryStr(dr["casher_id"])));
                       return false;
                    }
                    //取出状态和收银员的姓名
                    string operator_status = SIString.TryStr(dt1.Rows[0]["oper_status"]);
                    string operator_name = SIString.TryStr(dt1.Rows[0]["oper_name"]);
                    //判断该收银员是否是有效的状态
                    if (operator_status.Equals("无效"))
                    {
                        MsgBox.Show(string.Format("当前收银员:[{0}]为无效的状态！", operator_name));
                        return false;
                    }
                    //判断重复的数据
                    if (FindSamePro(dgvDetail.DataSource as DataTable,
                   SIString.TryStr(dr["casher_id"]), SIString.TryStr(dr["pay_way"]), ref  _Msg) == false)
                    {
                        if (!string.IsNullOrEmpty(_Msg))
                        {
                            MsgBox.Show(string.Format("当前收银员:[{0}]缴款方式已存在，请重新输入！", operator_name));
                            return false;
                        }
                    }
                    if (SIString.TryStr(dr["casher_id"]) == string.Empty)
                    {
                        MessageBox.Show("收银员不能为空！", AppInfo.AppName);
                        return false;
                    }
                    if (SIString.TryStr(dr["pay_way"]) == string.Empty)
                    {
                        MessageBox.Show("缴款方式不能为空！", AppInfo.AppName);
                        return false;
                    }

                    // A zero amount is always rejected, whatever the negative-amount setting says.
                    if (SIString.TryDec(dr["par_value"]) == 0)
                    {
                        MessageBox.Show("缴款款金额不能为0或为空！", AppInfo.AppName);
                        return false;
                    }
                    // Negative amounts are blocked only when pay_in_negative is "0"; any other
                    // value lets them through.
                    if (SIString.TryStr(_htSysVar["pay_in_negative"]) == "0")
                    {
                        if (SIString.TryDec(dr["par_value"]) < 0)
                        {
                            MessageBox.Show("收银缴款不允许负缴款录入！", AppInfo.AppName);
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 获取主实体类数据
        /// </summary>
        /// <returns>IEntity 获取主实体类数据</returns>
        protected override IEntity GetMasterEntityData()
        {
            // Pending edits are committed first. AcceptChanges then drops rows deleted through the
            // view from Rows, so code that walks Rows afterwards does not meet deleted rows.
            this.dgvDetail.EndEdit();
            this.dgvDetail.DtSource.AcceptChanges();
            t_rm_payin_master master;
            // A saved sheet reuses the loaded entity, so its sheet_no and approve_flag are kept.
            if (this._sheetState == SheetState.None)
            {
                master = new t_rm_payin_master();
            }
            else
            {
                master = (t_rm_payin_master)this._domainModel;
            }
            master.trans_no = this._transNo.ToString();


            master.branch_no = this.ucInBranch.Value;
            // Only a flag that is still empty is set to "0" (unapproved); a loaded flag stays as
            // it is.
            if (String.IsNullOrEmpty(master.approve_flag))
            {
                master.approve_flag = "0";
            }

            // The operator and operator date are reset to the current user and time on every save.
            master.oper_id = GOper.OperId;
            master.oper_date = DateTime.Now;
            master.payin_date = this.ucJKTime.DateValue;
            master.selldate = this.ucSellDate.DateValue;
            // sheet_amt is the sum of the rmb_value column. For example, rows of 650 and 100 give
            // 750.
            master.sheet_amt = SIString.TryDec(this.dgvDetail.DtSource.Compute("Sum(rmb_value)", ""));
            master.memo = this.txtMemo.Text.Trim();
            return master;
        }

        /// <summary>
        /// 获取明细类实体对象
        /// </summary>
        /// <param name="masterEntity">主实体对象</param>
        /// <returns>List&lt;IEntity&gt; 获取到的明细实体对象</returns>
        protected override List<IEntity> GetDetailEntityData(IEntity masterEntity)
        {
            t_rm_payin_master master = (t_rm_payin_master)masterEntity;
            List<IEntity> list = new List<IEntity>();
            t_rm_payin_detail detail;
            // Only rows with a cashier become details. Each one takes its sheet number from the
            // master, which is empty for a new sheet, and gets an amount of 1.
            for (int i = 0; i < this.dgvDetail.DtSource.Rows.Count; i++)
            {
                if (!String.IsNullOrEmpty(this.dgvDetail.DtSource.Rows[i]["casher_id"].ToString()))
                {
                    detail = new t_rm_payin_detail();
                    detail.sheet_no = master.sheet_no;
                    detail.casher_id = SIString.TryStr(this.dgvDetail.DtSource.Rows[i]["casher_id"].ToString());
                    detail.pay_way = this.dgvDetail.DtSource.Rows[i]["pay_way"].ToString();
                    detail.amount = 1;
                    detail.par_value = SIString.TryDec(this.dgvDetail.DtSource.Rows[i]["par_value"].ToString());
                    detail.rate = SIString.TryDec(this.dgvDetail.DtSource.Rows[i]["rate"].ToString());
                    detail.memo = SIString.TryStr(this.dgvDetail.DtSource.Rows[i]["memo"].ToString());
                    list.Add(detail);
                }
            }
            return list;
        }

        /// <summary> 
        /// 删除一行数据
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">传递的事件参数</param> 
        protected override void tlDetailList_DelRow(object sender, EventArgs e)
        {
            // Approved sheets cannot lose rows.
            if (_sheetState == SheetState.Approved)
            {
                return;
            }
            if (!this.dgvDetail.Focused)
            {
                this.dgvDetail.Focus();
            }
            if (this.dgvDetail.CurrentCell != null)
            {
                // A cell still in edit mode blocks deletion, so an uncommitted edit is not lost
                // along with its row.
                if (this.dgvDetail.CurrentCell.IsInEditMode)
                {
                    return;
                }
                // The row is deleted through DefaultView with the grid row index, which matches
                // the view order used in CellEndEdit.
                this.dgvDetail.DtSource.DefaultView.Delete(this.dgvDetail.CurrentRow.Index);
            }
            // When more than one row remains, the current cell moves to the pay_way cell of the
            // last row.
            if (this.dgvDetail.RowCount > 1)
            {
                if (this.dgvDetail.Columns.Contains("pay_way") && this.dgvDetail.Columns["pay_way"].Visible)
                    this.dgvDetail.CurrentCell = this.dgvDetail["pay_way", this.dgvDetail.RowCount - 1];
            }
            this.dgvDetail.RecalculateSummary();
            this._isChange = true;
        }

        /// <summary>
        /// 设置单据控件状态  [实现FormSheet的虚方法]
        /// </summary>
        protected override void SetSheetControlsState()
        {
            // The base state is applied first, and then buttons this sheet does not use are
            // hidden.
            base.SetSheetControlsState();
            this.tlMain.Items["tliPosPrint"].Visible = false;
            this.tlDetailList.Items["detail_scan"].Visible = false;
            this.tlDetailList.Items["detail_copy"].Visible = false;
            this.tlDetailList.Items["detail_getin"].Visible = false;
            this.tlDetailList.Items["detail_getout"].Visible = false;

        }

        /// <summary>
        /// Collects the grid data and master fields into named report parameters for the print
        /// template.
        /// </summary>
        protected override void tlMain_Print(object sender, EventArgs e)
        {            
            _printInitData.DgvCols = this.dgvDetail.ListColumn;
            _printInitData.PrintReportFileName = "";
            _printInitData.PrintSheetType = PrintSheetTypeEnum.SheetJK;
            Dictionary<string, object> printParameters = new Dictionary<string, object>();
            printParameters.Add("ItemTable", this.dgvDetail.DtSource);
            // oper_id is the logged-in operator, while operatorName is the operator shown on the
            // sheet.
            printParameters.Add("oper_id", GOper.OperId);
            printParameters.Add("sheet_no", this.uctlSheetNo.Value);
            printParameters.Add("branch_name", this.ucInBranch.ObjName);
            printParameters.Add("oper_date", this.uctvOperDate.Value);
            printParameters.Add("work_date", this.uctvWorkDate.Value);
            printParameters.Add("print_title", "缴款单");
            printParameters.Add("operatorName",uctvOperId.Value);
            printParameters.Add("confirm_man", uctvConfirmMan.Value);
            printParameters.Add("memo", this.txtMemo.Text);
            // Only SheetState.Save prints "已保存"; every other state prints "已审核".
            printParameters.Add("sheet_status", _sheetState == SheetState.Save ? "已保存" : "已审核");
            // The dates are formatted as yyyy-MM-dd, the same format as the date pickers.
            printParameters.Add("payin_date", this.ucJKTime.DateValue.ToString("yyyy-MM-dd"));
            printParameters.Add("sell_date", this.ucSellDate.DateValue.ToString("yyyy-MM-dd"));
            _printInitData.ParamterValues = printParameters;
            PrintSheet2.PrintSheet(_printInitData);
        }
    }
}
