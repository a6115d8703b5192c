/*
 * A Windows Forms editor for a branch fee sheet: one t_fm_cash_master header plus a grid of fee
 * lines that are saved as t_fm_cash_detail rows, built on the FrmSheet base by overriding its
 * hooks. InitSheetMaster loads the sheet by _sheetNo, derives _sheetState, and that state decides
 * whether the header and grid can be edited, which entity GetMasterEntityData fills and how
 * printing labels the sheet. The fee-code table dt is filled when SetDetailSheetColumns runs and
 * is reused by dgvDetail_CellEndEdit to reject unknown codes. GetDetailEntityData takes the master
 * entity, so each detail row's sheet_no comes from whatever master entity is passed in.
 */
namespace EVMETOR.FOOD.Client.Modules
{
    using System;
    using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
    using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
    using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
    using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
    using LabelEx = EVMETOR.Win.Controls.LabelEx;
    using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
    using System.ComponentModel;
    using System.Drawing;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Data;
    using EVMETOR.FOOD.Base;
    using EVMETOR.FOOD.BLL;
    using EVMETOR.FOOD.Common;
    using EVMETOR.FOOD.Client.Template;
    using EVMETOR.FOOD.Client.FormBase;
    using EVMETOR.Renbenor.ExControls;
    using EVMETOR.FOOD.Model;
    using IEntity = EVMETOR.Renbenor.Model.IEntity;
    using EVMETOR.Renbenor.Util;


    /// <summary>
    /// 费用单
    /// </summary>
    public class FrmSheetBO : FrmSheet
    {
        #region Global Var

        /// <summary>
        /// The same instance is handed to the base class as _baseSheetBll in the constructor, so
        /// the base and this form load and save through one BLL object.
        /// </summary>
        FMCashMasterBll _fmSheetMasterBll = new FMCashMasterBll();
        BDPaymentInfoBll _payInfoBll = new BDPaymentInfoBll();
        BDBaseCodeBll _baseInfoBLL = new BDBaseCodeBll();
        /// <summary>
        /// Fee-code table shared by the grid's combo column and the cell-edit check; it stays null
        /// until SetDetailSheetColumns runs, and the check is skipped while it is null or has no
        /// rows.
        /// </summary>
        DataTable dt;
        Hashtable _htSysVar = new Hashtable();

        #endregion

        #region 页面 构造函数


        /// <summary>
        /// Sets the transaction type, a blank master model and the BLL before InitializeComponent.
        /// On a small primary screen it then re-applies the layout with narrower sizes: the memo
        /// box shrinks from 635 to 470 wide and the right-hand column moves from x 743 to x 589.
        /// </summary>
        public FrmSheetBO()
        {
            _transNo = SheetTransNo.BO;
            _domainModel = new t_fm_cash_master();
            _baseSheetBll = _fmSheetMasterBll;  
            InitializeComponent();

            // The test uses "or", so a 1024x600 screen also gets the compact layout because its
            // height is 600.
            Rectangle r = Screen.PrimaryScreen.Bounds;
            if (r.Width <= 800 || r.Height <= 600)
            {
                this.txtMemo.Anchor = AnchorStyles.Left; //备注
                this.txtMemo.ByteCount = 100;
                this.txtMemo.ImeMode = ImeMode.NoControl;
                this.txtMemo.Location = new System.Drawing.Point(73, 111);
                this.txtMemo.MaxLength = 50;
                this.txtMemo.Name = "txtMemo";
                this.txtMemo.Size = new System.Drawing.Size(470, 21);
                this.txtMemo.TabIndex = 105;

                this.lbmeno.Anchor = AnchorStyles.Left; //备注
                this.lbmeno.AutoSize = true;
                this.lbmeno.BackColor = Color.Transparent;
                this.lbmeno.Location = new System.Drawing.Point(12, 118);
                this.lbmeno.Name = "lbmeno";
                this.lbmeno.Size = new System.Drawing.Size(59, 12);
                this.lbmeno.TabIndex = 106;
                this.lbmeno.Text = "备    注:";
                this.lbmeno.UserProperty = "";

                this.lbSheetNo.Anchor = AnchorStyles.Left; //单号
                this.lbSheetNo.AutoSize = true;
                this.lbSheetNo.BackColor = Color.Transparent;
                this.lbSheetNo.Font = new System.Drawing.Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
                this.lbSheetNo.Location = new System.Drawing.Point(19, 35);
                this.lbSheetNo.Name = "lbSheetNo";
                this.lbSheetNo.Size = new System.Drawing.Size(52, 12);
                this.lbSheetNo.TabIndex = 104;
                this.lbSheetNo.Text = "单  号:";
                this.lbSheetNo.UserProperty = "";

                this.uctvWorkDate.Anchor = AnchorStyles.Left; //审核日期
                this.uctvWorkDate.ByteCount = 20000;
                this.uctvWorkDate.CtlWidth = 120;
                this.uctvWorkDate.isReadOnly = true;
                this.uctvWorkDate.Location = new System.Drawing.Point(589, 108);
                this.uctvWorkDate.Name = "uctvWorkDate";
                this.uctvWorkDate.PasswordChar = '\0';
                this.uctvWorkDate.Size = new System.Drawing.Size(188, 22);
                this.uctvWorkDate.TabIndex = 102;
                this.uctvWorkDate.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
                this.uctvWorkDate.Title = "审核日期:";
                this.uctvWorkDate.txtEnabled = true;
                this.uctvWorkDate.Value = "";

                this.uctvConfirmMan.Anchor = AnchorStyles.Left; //审核人
                this.uctvConfirmMan.ByteCount = 20000;
                this.uctvConfirmMan.CtlWidth = 120;
                this.uctvConfirmMan.isReadOnly = true;
                this.uctvConfirmMan.Location = new System.Drawing.Point(589, 81);
                this.uctvConfirmMan.Name = "uctvConfirmMan";
                this.uctvConfirmMan.PasswordChar = '\0';
                this.uctvConfirmMan.Size = new System.Drawing.Size(188, 21);
                this.uctvConfirmMan.TabIndex = 101;
                this.uctvConfirmMan.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
                this.uctvConfirmMan.Title = "审 核 人:";
                this.uctvConfirmMan.txtEnabled = true;
                this.uctvConfirmMan.Value = "";

                this.uctvOperDate.Anchor = AnchorStyles.Left; //制单日期
                this.uctvOperDate.ByteCount = 20000;
                this.uctvOperDate.CtlWidth = 120;
                this.uctvOperDate.isReadOnly = true;
                this.uctvOperDate.Location = new System.Drawing.Point(589, 55);
                this.uctvOperDate.Name = "uctvOperDate";
                this.uctvOperDate.PasswordChar = '\0';
                this.uctvOperDate.Size = new System.Drawing.Size(189, 22);
                this.uctvOperDate.TabIndex = 100;
                this.uctvOperDate.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
                this.uctvOperDate.Title = "制单日期:";
                this.uctvOperDate.txtEnabled = true;
                this.uctvOperDate.Value = "";

                this.uctvOperId.Anchor = AnchorStyles.Left; //制单人
                this.uctvOperId.ByteCount = 20000;
                this.uctvOperId.CtlWidth = 120;
                this.uctvOperId.isReadOnly = true;
                this.uctvOperId.Location = new System.Drawing.Point(589, 29);
                this.uctvOperId.Name = "uctvOperId";
                this.uctvOperId.PasswordChar = '\0';
                this.uctvOperId.Size = new System.Drawing.Size(188, 22);
                this.uctvOperId.TabIndex = 99;
                this.uctvOperId.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
                this.uctvOperId.Title = "制 单 人:";
                this.uctvOperId.txtEnabled = true;
                this.uctvOperId.Value = "";

                this.ucInBranch.Ctl1Width = 60;
                this.ucInBranch.Ctl2Width = 100;
                this.ucInBranch.isButtonEnable = false;
                this.ucInBranch.isEnable = false;
                this.ucInBranch.IsValidate = false;
                this.ucInBranch.Location = new System.Drawing.Point(10, 55);
                this.ucInBranch.Name = "ucInBranch";
                this.ucInBranch.ObjName = "";
                this.ucInBranch.SearchFlag = SearchCodeFlag.Shop;
                this.ucInBranch.Size = new System.Drawing.Size(267, 23);
                this.ucInBranch.TabIndex = 98;
                this.ucInBranch.Title = "本 机 构:";
                this.ucInBranch.Value = "";

                this.uctlSheetNo.Anchor = AnchorStyles.Left;
                this.uctlSheetNo.CtlWidth = 475;
                this.uctlSheetNo.isReadOnly = true;
                this.uctlSheetNo.Location = new System.Drawing.Point(68, 28);
                this.uctlSheetNo.Name = "uctlSheetNo";
                this.uctlSheetNo.Size = new System.Drawing.Size(480, 22);
                this.uctlSheetNo.TabIndex = 97;
                this.uctlSheetNo.TextFont = new System.Drawing.Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
                this.uctlSheetNo.Value = "";

                this.ucConsigner.Ctl1Width = 60;
                this.ucConsigner.Ctl2Width = 100;
                this.ucConsigner.isButtonEnable = true;
                this.ucConsigner.isEnable = true;
                this.ucConsigner.IsValidate = true;
                this.ucConsigner.Location = new System.Drawing.Point(10, 82);
                this.ucConsigner.Name = "ucConsigner";
                this.ucConsigner.ObjName = "";
                this.ucConsigner.SearchFlag = SearchCodeFlag.EmpAll;
                this.ucConsigner.Size = new System.Drawing.Size(265, 23);
                this.ucConsigner.TabIndex = 110;
                this.ucConsigner.Title = "业 务 员:";
                this.ucConsigner.Value = "";
                this.ucPayWay.Ctl1Width = 60;
                this.ucPayWay.Ctl2Width = 100;
                this.ucPayWay.isButtonEnable = true;
                this.ucPayWay.isEnable = true;
                this.ucPayWay.IsValidate = true;
                this.ucPayWay.Location = new System.Drawing.Point(281, 83);
                this.ucPayWay.Name = "ucPayWay";
                this.ucPayWay.ObjName = "";
                this.ucPayWay.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.PaymentInfo; // 费用代码
                this.ucPayWay.Size = new System.Drawing.Size(264, 23);
                this.ucPayWay.TabIndex = 111;
                this.ucPayWay.Title = "付款方式:";
                this.ucPayWay.Value = "";
                this.ucPayWay.Visible = false;
            }
        }

        /// <summary>
        /// Only stores the number; InitSheetMaster looks it up later, and when the lookup returns
        /// null the form opens as a new sheet.
        /// </summary>
        public FrmSheetBO(string sheetNo)
            : this()
        {
            _sheetNo = sheetNo;
        }
        #endregion
        #region FrmSheet 基类 方法、事件、属性重载
        /// <summary>
        /// Loads dt as a side effect, then defines three grid columns: a combo of fee codes bound
        /// to dt, a right-aligned amount whose footer shows a sum, and a free-text memo.
        /// </summary>
        protected override List<object> SetDetailSheetColumns()
        {
            dt = _payInfoBll.GetData((int)TransType.FeeInfo); // 费用单
            return new List<object>
            {
                new DataColumnParm("pay_way", "费用", 150, ColumnControl.Combox, dt),     // 付款方式
	            new DataColumnParm("fee_amount", "金额", 100,AlignmentMethod.Right, true, GlobalFormatType.Sum, PriceGrantType.None, true, false), //金额                                                                 
                new DataColumnParm("memo", "备注", 150)					                 // 备注
            };
        }

        /// <summary>
        /// State is derived from the loaded record: no record gives None, approve_flag "1" gives
        /// Approved, and any other flag gives Saved. For None a fresh master is built from the
        /// current operator and branch globals, but only as a local used to fill the controls;
        /// _domainModel keeps the instance set in the constructor.
        /// </summary>
        protected override void InitSheetMaster()
        {
            t_fm_cash_master sheetMaster = _fmSheetMasterBll.GetEntity(_sheetNo) as t_fm_cash_master;
            if (sheetMaster == null)
            {
                _sheetState = SheetState.None;
            }
            else
            {
                _sheetNo = sheetMaster.sheet_no;
                _sheetState = (sheetMaster.approve_flag == "1") ? SheetState.Approved : SheetState.Saved;
                _domainModel = sheetMaster;
            }
            switch (_sheetState)
            {
                case SheetState.None:
                    sheetMaster = new t_fm_cash_master();
                    sheetMaster.trans_no = _transNo.ToString();
                    sheetMaster.oper_date = DateTime.Now;
                    sheetMaster.oper_id = GOper.OperId;
                    sheetMaster.sheet_no = string.Empty;
                    sheetMaster.confirm_man = "";
                    sheetMaster.work_date = null;
                    sheetMaster.branch_no = GVar.BranchNo;
                    sheetMaster.branch_name = GVar.BranchName;
                    sheetMaster.oper_branch = GVar.StockNo;
                    break;
                case SheetState.Saved:
                    this.dgvDetail.ReadOnly = false; //明细单显示可变的
                    this.dgvDetail.SelectionMode = DataGridViewSelectionMode.CellSelect;
                    break;
                case SheetState.Approved:
                    this.pnlMasterInfo.Enabled = false; //单头信息不可变的
                    this.dgvDetail.ReadOnly = true; //明细单显示不可变的
                    this.dgvDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    break;
            }
            // Called after _sheetState is final so the toolbar reflects the state just chosen.
            this.SetSheetControlsState();

            // Hides the third detail toolbar item by position, so reordering that toolbar changes
            // which button disappears.
            this.tlDetailList.Items[2].Visible = false; ;
            // Turns a null sheet number into an empty string so the Trim used when loading detail
            // rows always has a string to work on.
            if (string.IsNullOrEmpty(sheetMaster.sheet_no))
            {
                sheetMaster.sheet_no = string.Empty;
            }
            if (string.IsNullOrEmpty(sheetMaster.branch_no))
            {
                sheetMaster.branch_no = string.Empty;
            }
            this.uctlSheetNo.Value = sheetMaster.sheet_no;
            if (_sheetState == SheetState.Approved)
            {
                // Approved sheets get a salesman lookup with the combined Emp, Consigner and User
                // flags instead of the EmpAll flag used for editing.
                ucConsigner.SearchFlag = SearchCodeFlag.Emp | SearchCodeFlag.Consigner | SearchCodeFlag.User;
            }
            ucPayWay.RealValue = SIString.TryStr(sheetMaster.pay_way);
            this.ucInBranch.RealValue = sheetMaster.branch_no;
            this.ucConsigner.RealValue = sheetMaster.order_man;
            this.txtMemo.Text = sheetMaster.memo;
            this.uctvOperId.Value = sheetMaster.oper_id.Trim();
            this.uctvOperDate.Value = sheetMaster.oper_date.ToString();
            this.uctvConfirmMan.Value = sheetMaster.confirm_man.Trim();
            this.uctvWorkDate.Value = sheetMaster.work_date.ToString();
            // A new sheet passes an empty sheet number here; the result is bound as the grid
            // source and the footer totals are built from it.
            this.dgvDetail.DtSource = _baseSheetBll.GetDataBySheetNo(sheetMaster.sheet_no.Trim());
            this.dgvDetail.DataBind();
            // A new sheet starts with one blank row so the user can enter the first fee
            // immediately.
            if (_sheetState == SheetState.None)
            {
                AddNewRow();
            }
        }

        //重写 单元格编辑型完成后的事件
        public override void dgvDetail_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index means the edit event was not for a data row, so nothing is
            // validated.
            if (e.RowIndex < 0)
            {
                return;
            }

            DataGridViewColumn col = dgvDetail.Columns[e.ColumnIndex];
            // The row is read through DefaultView by the grid index, which keeps sorted or
            // filtered grid rows mapped to the right data row.
            DataRowView r = ((DataTable)((DataGridView)sender).DataSource).DefaultView[e.RowIndex];

            DataRow[] drs = null;
            // Runs only for a non-empty pay_way edit. Single quotes are doubled for the Select
            // filter, so a code O'B is searched as pay_way='O''B'. A code not in dt is cleared and
            // the method returns before _isChange is set.
            if (dt != null && dt.Rows.Count > 0 && col.Name == "pay_way" && !string.IsNullOrEmpty(r["pay_way"].ToString()))
            {
                drs = dt.Select(string.Format("pay_way='{0}'", r["pay_way"].ToString().Replace("'", "''")));
                if (drs.Length < 1)
                {
                    r["pay_way"] = "";
                    return;
                }
            }

            // Cleared before master validation so a message from an earlier check is not reused.
            _Msg = string.Empty;
            // 主数据合法性检查
            if (!MasterDataValiad())
            {
                // When the header is invalid, the edited cell gets back the value held in
                // _backUpData, so detail edits cannot be kept without a valid header.
                this.dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData;
                return;
            }
            switch (col.Name)
            {
                case "pay_way":
                    // After a fee code is chosen, the amount is rewritten through SIString.TryDec
                    // so the footer sum works on a decimal and not on a blank cell.
                    r["fee_amount"] = SIString.TryDec(r["fee_amount"]);
                    break;
                // Memo text is cut with SIString.GetString using a limit of 100 before it is
                // written back to the cell.
                case "memo": // 备注
                    ((DataGridView)dgvDetail)[e.ColumnIndex, e.RowIndex].Value = SIString.GetString(SIString.TryStr(r["memo"]), 100);
                    break;
            }

            // Marks the sheet dirty and recomputes the footer so the amount total follows every
            // accepted edit.
            _isChange = true;
            this.dgvDetail.FooterDataRefresh(this.dgvDetail.DtSource.DefaultView);
            dgvDetail.Refresh();
        }
        /// <summary>
        /// The branch is required. The result of ucConsigner.CheckData is not used, so the salesman
        /// does not block saving here. The pay-way control is hidden, so an empty value is filled
        /// with the fixed code RPA and that code is what gets saved.
        /// </summary>
        protected override bool MasterDataValiad()
        {
            ucConsigner.CheckData();

            if (String.IsNullOrEmpty(ucInBranch.Value))
            {
                MsgBox.Show("请选择本机构！");
                return false;
            }
            if (String.IsNullOrEmpty(ucPayWay.Value))
            {
                ucPayWay.RealValue ="RPA";
            }

            return true;
        }

        /// <summary>
        /// Passes when at least one row has a fee code. With three rows of which only one is coded,
        /// it returns true, and the two uncoded rows are later dropped by GetDetailEntityData.
        /// </summary>
        protected override bool DetailDataValiad()
        {
            bool isSingle = false;
            for (int i = 0; i < this.dgvDetail.DtSource.Rows.Count; i++)
            {
                if (!string.IsNullOrEmpty(this.dgvDetail.DtSource.Rows[i]["pay_way"].ToString()))
                {
                    isSingle = true;
                }
            }
            if (!isSingle)
            {
                MsgBox.Show("请选择一条记录");
            }

            return isSingle;
        }
        
        protected override IEntity GetMasterEntityData()
        {
            // EndEdit commits a cell still being edited. AcceptChanges then removes rows deleted
            // through the view from Rows, so the index loops in GetDetailEntityData only see live
            // rows.
            dgvDetail.EndEdit(); // 提交正在编辑的行

            dgvDetail.DtSource.AcceptChanges();

            t_fm_cash_master entity;
            // A new sheet gets a fresh entity. A loaded sheet reuses _domainModel, so fields not
            // set below, such as sheet_no and approve_flag, carry over.
            if (_sheetState == SheetState.None)
            {
                entity = new t_fm_cash_master();
            }
            else
            {
                entity = (t_fm_cash_master)(IEntity)_domainModel;
            }
            // account_no is cleared on every save, including re-saves of a loaded sheet.
            entity.account_no = ""; // 折款(应付)单号
            entity.trans_no = _transNo.ToString();
            entity.branch_no = ucInBranch.Value;    // 机构代码
            entity.pay_way = SIString.TryStr(ucPayWay.Value);   // 付款方式
            entity.order_man = ucConsigner.Value;
            entity.memo = this.txtMemo.Text.Trim();

            // Compute sums fee_amount over every row in the table, including rows without a fee
            // code; amounts 10 and 5 give a sheet_amount of 15.
            entity.sheet_amount = SIString.TryDec(dgvDetail.DtSource.Compute("Sum(fee_amount)", ""));

            // Only an entity without a flag gets "0", so a reused loaded entity keeps its
            // approve_flag.
            if (string.IsNullOrEmpty(entity.approve_flag))
            {
                entity.approve_flag = "0";
            }
            // The operator, time and operator branch are overwritten on each save, so an edited
            // sheet shows whoever saved it last.
            entity.oper_id = GOper.OperId;
            entity.oper_date = DateTime.Now;
            entity.oper_branch = GVar.StockNo;
            return entity;
        }

        /// <summary>
        /// Builds one detail entity for each row whose pay_way is non-empty, storing that column as
        /// fee_code and taking sheet_no from the master entity passed in.
        /// </summary>
        protected override List<IEntity> GetDetailEntityData(IEntity masterEntity)
        {
            t_fm_cash_master entity = (t_fm_cash_master)masterEntity;
            List<IEntity> entityList = new List<IEntity>();
            t_fm_cash_detail detailEntity;
            for (int i = 0; i < this.dgvDetail.DtSource.Rows.Count; i++)
            {
                if (!string.IsNullOrEmpty(this.dgvDetail.DtSource.Rows[i]["pay_way"].ToString()))
                {
                    detailEntity = new t_fm_cash_detail()
                    {
                        sheet_no = entity.sheet_no,
                        fee_code = this.dgvDetail.DtSource.Rows[i]["pay_way"].ToString(),
                        fee_amount = SIString.TryDec(this.dgvDetail.DtSource.Rows[i]["fee_amount"].ToString()),// 金额
                        memo = SIString.TryStr(dgvDetail.DtSource.Rows[i]["memo"])
                    };
                    entityList.Add(detailEntity);
                }
            }
            return entityList;
        }

        /// <summary>
        /// Does nothing for approved sheets or while the current cell is being edited. It deletes
        /// the current row through DefaultView by its grid index, then moves the cursor to the
        /// pay_way cell of the last row when more than one row remains.
        /// </summary>
        protected override void tlDetailList_DelRow(object sender, EventArgs e)
        {
            if (_sheetState == SheetState.Approved)
            {
                return;
            }

            // Focus is set first so CurrentCell and CurrentRow refer to this grid before the
            // delete uses them.
            if (!dgvDetail.Focused)
            {
                dgvDetail.Focus();
            }
            if (dgvDetail.CurrentCell != null)
            {
                if (this.dgvDetail.CurrentCell.IsInEditMode)
                {
                    return;
                }
                this.dgvDetail.DtSource.DefaultView.Delete(dgvDetail.CurrentRow.Index);
            }
            if (dgvDetail.RowCount > 1
                && dgvDetail.Columns.Contains("pay_way")
                && dgvDetail.Columns["pay_way"].Visible)
            {
                dgvDetail.CurrentCell = dgvDetail["pay_way", dgvDetail.RowCount - 1];
            }

            // The footer is recomputed from the view after the delete so the amount total drops
            // the removed row.
            this.dgvDetail.FooterDataRefresh(this.dgvDetail.DtSource.DefaultView);
            _isChange = true;
        }

        //打印
        protected override void tlMain_Print(object sender, EventArgs e)
        {
            // Fills the print parameters from the on-screen controls and hands them to PrintSheet2
            // together with the grid column list.
            _printInitData.PrintSheetType = PrintSheetTypeEnum.FrmSheetBO;
            _printInitData.PrintReportName = "分店费用单";
            _printInitData.DgvCols = this.dgvDetail.ListColumn;
            _printInitData.ParamterValues = new Dictionary<string, object>();
            _printInitData.ParamterValues.Add("sheet_no", this.uctlSheetNo.Value); // 单号
            _printInitData.ParamterValues.Add("print_title", _printInitData.PrintReportName);//标题
            _printInitData.ParamterValues.Add("oper_date", this.uctvOperDate.Value); // 制单日期
            _printInitData.ParamterValues.Add("work_date", this.uctvWorkDate.Value); // 审核日期
            _printInitData.ParamterValues.Add("memo", this.txtMemo.Text); // 备注
            // Only Saved maps to the first label; Approved and a new unsaved sheet (None) both
            // print the second label.
            _printInitData.ParamterValues.Add("sheet_status", _sheetState == SheetState.Saved ? "已保存" : "已审核");
            // oper_id is the currently logged-in operator, whereas operatorName below resolves the
            // sheet's creator from the operator box.
            _printInitData.ParamterValues.Add("oper_id", GOper.OperId + " " + GOper.OperName);
            _printInitData.ParamterValues.Add("branch_name", string.Format("{0} {1}", this.ucInBranch.Value, this.ucInBranch.ObjName));
            _printInitData.ParamterValues.Add("order_name", string.Format("{0} {1}", this.ucConsigner.Value, this.ucConsigner.ObjName));

            OperatorBll opBll = new OperatorBll();
            t_sys_operator perModle = new t_sys_operator();
            // Each operator lookup falls back to the raw code shown in the box when no operator
            // record is returned.
            perModle = opBll.GetOperatorInfo(uctvOperId.Value);
            _printInitData.ParamterValues.Add("operatorName", perModle == null ? uctvOperId.Value : (perModle.oper_id + " " + perModle.oper_name));

            perModle = opBll.GetOperatorInfo(uctvConfirmMan.Value);
            _printInitData.ParamterValues.Add("confirm_man", perModle == null ? uctvConfirmMan.Value : (perModle.oper_id + " " + perModle.oper_name));

            PrintSheet2.PrintSheet(_printInitData);
        }
        //hide print buttton
        protected override void SetSheetControlsState()
        {
            // Runs the base state logic first, then hides the POS print and detail scan, copy,
            // get-in and get-out buttons by key, so the base cannot show them again in this call.
            base.SetSheetControlsState();
            this.tlMain.Items["tliPosPrint"].Visible = false;
            this.tlDetailList.Items["detail_scan"].Visible = false;
            this.tlDetailList.Items["detail_copy"].Visible = false;
            this.tlDetailList.Items["detail_getin"].Visible = false;
            this.tlDetailList.Items["detail_getout"].Visible = false;
        }

        /// <summary>
        /// 释放资源 
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container that owns the memo box and labels, then lets the
            // base dispose the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components;
        private TextBoxEx txtMemo;
        private LabelEx lbmeno;
        private LabelEx lbSheetNo;
        private UControls.UCTextView uctvWorkDate;
        private UControls.UCTextView uctvConfirmMan;
        private UControls.UCTextView uctvOperDate;
        private UControls.UCTextView uctvOperId;
        private UControls.UCSearchCodeName ucInBranch;
        private EVMETOR.Renbenor.Client.UControls.UCTextLine uctlSheetNo;
        private UControls.UCSearchCodeName ucConsigner;
        /// <summary>
        /// Hidden in both layouts; its value comes only from a loaded sheet or from the default
        /// filled in by MasterDataValiad.
        /// </summary>
        private UControls.UCSearchCodeName ucPayWay;

        #endregion


        /// <summary>
        /// Creates the header controls, adds them to pnlMasterInfo and applies the wide-screen
        /// layout; the constructor overrides sizes afterwards on small screens. Each SetChildIndex
        /// call moves a control to index 0, so the last one called, ucConsigner, ends up at the
        /// front of the z-order.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtMemo = new TextBoxEx(this.components);
            this.lbmeno = new LabelEx(this.components);
            this.lbSheetNo = new LabelEx(this.components);
            this.uctvWorkDate = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.uctvConfirmMan = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.uctvOperDate = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.uctvOperId = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.ucInBranch = new EVMETOR.FOOD.Client.UControls.UCSearchCodeName();
            this.uctlSheetNo = new EVMETOR.Renbenor.Client.UControls.UCTextLine();
            this.ucConsigner = new EVMETOR.FOOD.Client.UControls.UCSearchCodeName();
            this.ucPayWay = new EVMETOR.FOOD.Client.UControls.UCSearchCodeName();
            this.pnlContent.SuspendLayout();
            this.pnlMasterInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMasterInfo
            // 
            this.pnlMasterInfo.Controls.Add(this.ucConsigner);
            this.pnlMasterInfo.Controls.Add(this.ucPayWay);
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
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucPayWay, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucConsigner, 0);
            // 
            // txtMemo
            // 
            this.txtMemo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtMemo.ByteCount = 100;
            this.txtMemo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtMemo.Location = new System.Drawing.Point(73, 111);
            this.txtMemo.MaxLength = 50;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(635, 21);
            this.txtMemo.TabIndex = 105;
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
            this.uctvWorkDate.Location = new System.Drawing.Point(743, 108);
            this.uctvWorkDate.Name = "uctvWorkDate";
            this.uctvWorkDate.PasswordChar = '\0';
            this.uctvWorkDate.Size = new System.Drawing.Size(200, 26);
            this.uctvWorkDate.TabIndex = 102;
            this.uctvWorkDate.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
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
            this.uctvConfirmMan.Location = new System.Drawing.Point(743, 81);
            this.uctvConfirmMan.Name = "uctvConfirmMan";
            this.uctvConfirmMan.PasswordChar = '\0';
            this.uctvConfirmMan.Size = new System.Drawing.Size(200, 30);
            this.uctvConfirmMan.TabIndex = 101;
            this.uctvConfirmMan.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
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
            this.uctvOperDate.Location = new System.Drawing.Point(743, 55);
            this.uctvOperDate.Name = "uctvOperDate";
            this.uctvOperDate.PasswordChar = '\0';
            this.uctvOperDate.Size = new System.Drawing.Size(200, 30);
            this.uctvOperDate.TabIndex = 100;
            this.uctvOperDate.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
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
            this.uctvOperId.Location = new System.Drawing.Point(743, 29);
            this.uctvOperId.Name = "uctvOperId";
            this.uctvOperId.PasswordChar = '\0';
            this.uctvOperId.Size = new System.Drawing.Size(200, 30);
            this.uctvOperId.TabIndex = 99;
            this.uctvOperId.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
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
            this.ucInBranch.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Shop;
            this.ucInBranch.Size = new System.Drawing.Size(350, 23);
            this.ucInBranch.TabIndex = 98;
            this.ucInBranch.Title = "本 机 构:";
            this.ucInBranch.Value = "";
            // 
            // uctlSheetNo
            // 
            this.uctlSheetNo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctlSheetNo.CtlWidth = 635;
            this.uctlSheetNo.isReadOnly = true;
            this.uctlSheetNo.Location = new System.Drawing.Point(68, 28);
            this.uctlSheetNo.Name = "uctlSheetNo";
            this.uctlSheetNo.Size = new System.Drawing.Size(641, 22);
            this.uctlSheetNo.TabIndex = 97;
            this.uctlSheetNo.TextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uctlSheetNo.Value = "";
            // 
            // ucConsigner
            // 
            this.ucConsigner.Ctl1Width = 80;
            this.ucConsigner.Ctl2Width = 150;
            this.ucConsigner.isButtonEnable = true;
            this.ucConsigner.isEnable = true;
            this.ucConsigner.IsValidate = true;
            this.ucConsigner.Location = new System.Drawing.Point(10, 82);
            this.ucConsigner.Name = "ucConsigner";
            this.ucConsigner.ObjName = "";
            this.ucConsigner.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.EmpAll;
            this.ucConsigner.Size = new System.Drawing.Size(350, 23);
            this.ucConsigner.TabIndex = 110;
            this.ucConsigner.Title = "业 务 员:";
            this.ucConsigner.Value = "";
            // 
            // ucPayWay
            // 
            this.ucPayWay.Ctl1Width = 80;
            this.ucPayWay.Ctl2Width = 150;
            this.ucPayWay.isButtonEnable = true;
            this.ucPayWay.isEnable = true;
            this.ucPayWay.IsValidate = true;
            this.ucPayWay.Location = new System.Drawing.Point(358, 83);
            this.ucPayWay.Name = "ucPayWay";
            this.ucPayWay.ObjName = "";
            this.ucPayWay.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.PaymentInfo;  // 费用代码
            this.ucPayWay.Size = new System.Drawing.Size(350, 23);
            this.ucPayWay.TabIndex = 111;
            this.ucPayWay.Title = "付款方式:";
            this.ucPayWay.Value = "";
            this.ucPayWay.Visible = false;
            // 
            // FrmSheetBO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 720);
            this.Name = "FrmSheetBO";
            this.Text = "分店费用单";
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.pnlMasterInfo.ResumeLayout(false);
            this.pnlMasterInfo.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
