using EVMETOR.Renbenor.BLL;
using Global = EVMETOR.Renbenor.Common.Global;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.Template;
using EVMETOR.Renbenor.Client.UControls;
namespace EVMETOR.Renbenor.Client.Modules.Mivotor
{
    public partial class FrmSheetQB : FrmSheet
    {
        private QBSheetMasterBll _qBSheetMasterBll = new QBSheetMasterBll();
        private BDSupcustInfoBll _supcustInfoBll = new BDSupcustInfoBll();
        private Hashtable _htSysVar = new Hashtable();
        private string supcust_no = "";
        private bool _managerQI;
        private bool _managerQO;
        private bool _managerQS;

        public FrmSheetQB()
            : base()
        {
            InitializeComponent();
            _transNo = SheetTransNo.QB;
            _domainModel = new t_rm_gift_sheet_master();
            _baseSheetBll = _qBSheetMasterBll;

            // Each key gets a default first; the three gift_manager flags below read whatever the
            // table holds after GetSysParm has run.
            _htSysVar.Add("must_order", "0");
            _htSysVar.Add("ss_qoute_one", "0");
            _htSysVar.Add("so_qtylimit_byorder", "0");
            _htSysVar.Add("show_customername", "0");
            _htSysVar.Add("show_message_cust", "11111");
            _htSysVar.Add("stock_sale_min_price", "0");
            _htSysVar.Add("branch_order_disp_item_subno", "0");
            _htSysVar.Add("ro_auto_calc_prices", "0");
            _htSysVar.Add("gift_manager_qi", "0");   //优惠券购买 业管控制参数 1:管理;0:不管理
            _htSysVar.Add("gift_manager_qo", "0");   //优惠券退货 业管控制参数 1:管理;0:不管理
            _htSysVar.Add("gift_manager_qs", "0"); //优惠券销售 业管控制参数 1:管理;0:不管理

            GCommonBll.GetSysParm("000", this._htSysVar);

            // A flag is on only when its value is exactly "1". Any other text counts as off.
            _managerQI = (SIString.TryStr(_htSysVar["gift_manager_qi"]) == "1");
            _managerQO = (SIString.TryStr(_htSysVar["gift_manager_qo"]) == "1");
            _managerQS = (SIString.TryStr(_htSysVar["gift_manager_qs"]) == "1");
        }

        public FrmSheetQB(string sheetNo)
            : this()
        {
            this._sheetNo = sheetNo;
        }

        protected override void InitMasterComponent()
        {
            // Detaching before attaching keeps exactly one handler even if InitMasterComponent
            // runs more than once. Otherwise each click would run the lookup twice.
            ucunSupcut.ButtonClick -= new UCSearchCodeName.ControlClick(ucCustom_ButtonClick);
            ucunSupcut.ButtonClick += new UCSearchCodeName.ControlClick(ucCustom_ButtonClick);

            ucBranchNO.ButtonClick -= new UCSearchCodeName.ControlClick(ucBranchNO_ButtonClick);
            ucBranchNO.ButtonClick += new UCSearchCodeName.ControlClick(ucBranchNO_ButtonClick);

            ucOrder.ButtonClick -= new UCSearchCodeName.ControlClick(ucOrder_ButtonClick);
            ucOrder.ButtonClick += new UCSearchCodeName.ControlClick(ucOrder_ButtonClick);
        }

        /// <summary>
        /// 销售单点击按钮事件带出对应数据
        /// </summary>
        private void ucOrder_ButtonClick(object sender, EventArgs e)
        {
            // With no sale number entered, nothing is loaded and the form is left as it is.
            if (string.IsNullOrEmpty(ucOrder.Value))
                return;
            //先查找出第一条记录
            t_rm_gift_sheet_master jxcSale = _qBSheetMasterBll.GetEntity(ucOrder.Value) as t_rm_gift_sheet_master;
            if (jxcSale != null)
            {
                ucunSupcut.Value = jxcSale.cust_no;
                this.ucBranchNO.Value = jxcSale.branch_no;
                this.ucOpertor.RealValue = jxcSale.order_man;
                this.ucPayway.RealValue = jxcSale.pay_way;
                this.txtMemo.Text = jxcSale.memo;
                #region 查询优惠券信息
                // The grid source is replaced, so any coupon lines already entered are dropped.
                dgvDetail.DataSource = _qBSheetMasterBll.GetDataBySheetNo(jxcSale.sheet_no.Trim());
                #endregion
                // The refund is the sum of discount_amt over all lines. For example, lines of
                // 45.00 and 30.50 show "75.50".
                this.txtSheetAmt.Text = SIString.TryDec(dgvDetail.DtSource.Compute("Sum(discount_amt)", string.Empty)).ToString("0.00");
            }
        }

        private void ucBranchNO_ButtonClick(object sender, EventArgs e)
        {
        }

        private void ucCustom_ButtonClick(object sender, EventArgs e)
        {
            // This receives the number of an unapproved sheet found for the customer, for use in
            // the message.
            string _sheetNo4 = "";
            //如果输入的是客户代码;
            if (!string.IsNullOrEmpty(ucunSupcut.Value))
            {
                //当前客户
                t_bd_supcust_info jxcCustom = _supcustInfoBll.GetEntity("C", ucunSupcut.Value.Trim()) as t_bd_supcust_info;
                if (jxcCustom == null)
                {
                    MsgBox.Show("找不到当前客户！");
                    return;
                }
                else if (jxcCustom != null && (jxcCustom.pay_flag.Equals("1")))
                {
                    MsgBox.Show("客户[" + ucunSupcut.ObjName.Trim() + "]已被冻结账款,请确认！");
                    ucunSupcut.RealValue = string.Empty;
                    return;
                }
            }

            //新增或者修改，要判断相同客户是否有未审核单据.
            if (string.IsNullOrEmpty(SIString.TryStr(uctlSheetNo.Value)))
            {
                if (_qBSheetMasterBll.ExistsNotApproveSheet(ucunSupcut.Value, out _sheetNo4))
                {
                    MsgBox.Show(string.Format("客户[" + ucunSupcut.Value + "]存在单号为[" + _sheetNo4 + "]的未审核单据，请先审核此单据！"));
                    // This puts back the customer loaded with the sheet, which is empty for a new
                    // sheet.
                    ucunSupcut.RealValue = supcust_no;
                }
            }
        }

        protected override List<DataColumnParm> SetDetailSheetColumns()
        {
            List<DataColumnParm> columns = new List<DataColumnParm>();
            DataColumnParm column = null;
            //券号码
            column = new DataColumnParm("giftcert_no", "券号码", 150, AlignmentMethod.Left, false, GlobalFormatType.None, PriceGrantType.None, true, true);
            columns.Add(column);
            //券类型
            column = new DataColumnParm("gift_type", "券类型", 150, AlignmentMethod.Center, false, GlobalFormatType.None, PriceGrantType.None, true, true);
            columns.Add(column);
            //类型名称
            column = new DataColumnParm("gift_type_name", "券名称", 150, AlignmentMethod.Center, false, GlobalFormatType.None, PriceGrantType.None, true, true);
            columns.Add(column);
            //面值金额
            column = new DataColumnParm("face_amt", "面值金额", 150, AlignmentMethod.Center, true, GlobalFormatType.Price, PriceGrantType.None, true, true);
            columns.Add(column);
            //折扣
            column = new DataColumnParm("discount", "折扣", 150, AlignmentMethod.Center, false, GlobalFormatType.None, PriceGrantType.None, true, true);
            columns.Add(column);
            //折扣金额
            column = new DataColumnParm("discount_amt", "折后金额", 150, AlignmentMethod.Center, true, GlobalFormatType.Price, PriceGrantType.None, true, true);
            columns.Add(column);
            //操作日期
            column = new DataColumnParm("oper_date", "操作日期", 150, AlignmentMethod.Center, false, GlobalFormatType.DateTime, PriceGrantType.None, true, true);
            columns.Add(column);

            return columns;
        }

        /// <summary>
        /// The state comes from the stored sheet. No record gives NotEdit, an approve_flag of "1"
        /// gives Approve, and anything else gives Save.
        /// </summary>
        protected override void InitSheetMaster()
        {
            t_rm_gift_sheet_master currentSheet = _qBSheetMasterBll.GetEntity(_sheetNo) as t_rm_gift_sheet_master;
            
            if (currentSheet == null)
            {
                #region 单据不存在
                this._sheetState = SheetState.NotEdit;
                #endregion
            }
            else
            {
                #region 单据已存在
                this._sheetNo = currentSheet.sheet_no;

                #region 赋单据状态
                // Only the exact text "1" counts as approved.
                if (currentSheet.approve_flag == "1")  //已审核
                    this._sheetState = SheetState.Approve;
                else
                    this._sheetState = SheetState.Save;//已保存
                #endregion

                this._domainModel = currentSheet;
                #endregion
            }

            switch (this._sheetState)
            {
                case SheetState.NotEdit:
                    {
                        #region 初始化数据
                        // A new sheet starts with the current operator, the current time, an empty
                        // number and the current store as branch.
                        currentSheet = new t_rm_gift_sheet_master();
                        currentSheet.trans_no = this._transNo.ToString();
                        currentSheet.oper_date = System.DateTime.Now;
                        currentSheet.oper_id = Global.GOper.OperId;//赋值操作员
                        currentSheet.sheet_no = string.Empty;
                        currentSheet.confirm_man = "";
                        currentSheet.work_date = null;
                        //赋值分店
                        currentSheet.branch_no = Global.GVar.StockNo;
                        this.ucunSupcut.isButtonEnable = true;
                        this.ucunSupcut.isEnable = true;
                        this.ucBranchNO.isButtonEnable = true;
                        this.ucunSupcut.isEnable = true;
                        #endregion
                        break;
                    }
                case SheetState.Save:    //已保存
                    {
                        #region 设置可编辑状态
                        //设置DataGridView为可读写状态
                        dgvDetail.ReadOnly = false;
                        //设置单元格选中模式
                        dgvDetail.SelectionMode = DataGridViewSelectionMode.CellSelect;
                        this.ucunSupcut.isButtonEnable = true;
                        this.ucunSupcut.isEnable = true;
                        this.ucBranchNO.isButtonEnable = true;
                        this.ucunSupcut.isEnable = true;
                        #endregion
                        break;
                    }
                case SheetState.Approve:    //已审核
                    {
                        #region 设置只读状态
                        ((ToolStrip)tlMain).Items["tliSave"].Enabled = false;//保存按钮不可用
                        ((ToolStrip)tlMain).Items["tliApprove"].Enabled = false;//审核按钮不可用
                        ((ToolStrip)tlMain).Items["tliDel"].Enabled = false;//删除按钮不可用
                        ((ToolStrip)tlMain).Items["tliPosPrint"].Enabled = false;

                        //设置DataGridView为只读
                        dgvDetail.ReadOnly = true;
                        //Panel所有控件都设置为只读
                        this.pnlMasterInfo.Enabled = false;
                        //设置选中整行
                        dgvDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                        //工具栏不可用
                        this.tlDetailList.Enabled = false;
                        #endregion
                        break;
                    }
            }
            // This runs after the state-specific settings above, so its hiding and disabling of
            // toolbar items overrides them.
            SetSheetControlsState();
            // Empty values are set to string.Empty before binding, because sheet_no and cust_no
            // are trimmed and shown below.
            if (string.IsNullOrEmpty(currentSheet.sheet_no))
            {
                currentSheet.sheet_no = string.Empty;
            }
            if (string.IsNullOrEmpty(currentSheet.branch_no))
            {
                currentSheet.voucher_no = string.Empty;
            }
            if (string.IsNullOrEmpty(currentSheet.cust_no))
            {
                currentSheet.cust_no = string.Empty;
            }
            // supcust_no keeps the customer the sheet was loaded with, so the customer can be
            // restored when a new customer is refused.
            uctlSheetNo.Value = currentSheet.sheet_no;
            this.supcust_no = currentSheet.cust_no;
            this.ucBranchNO.RealValue = currentSheet.branch_no;
            this.ucunSupcut.RealValue = currentSheet.cust_no;
            this.ucPayway.RealValue = currentSheet.pay_way;
            this.ucOpertor.RealValue = currentSheet.order_man;
            this.ucOrder.RealValue = currentSheet.voucher_no;//销售单单据号赋值
            this.txtMemo.Text = currentSheet.memo;
            uctvOperId.Value = currentSheet.oper_id.Trim();
            uctvOperDate.Value = currentSheet.oper_date.ToString();
            uctvConfirmMan.Value = currentSheet.confirm_man.Trim();
            uctvWorkDate.Value = currentSheet.work_date.ToString();

            #region 加载明细
            // A new sheet has an empty number here, so an empty detail set is expected to come
            // back.
            dgvDetail.DataSource = this._baseSheetBll.GetDataBySheetNo(currentSheet.sheet_no.Trim());
            this.txtSheetAmt.Text = SIString.TryDec(dgvDetail.DtSource.Compute("Sum(discount_amt)", string.Empty)).ToString("0.00");
            #endregion

            // A new sheet gets one blank line so coupons can be typed in straight away.
            if (_sheetState == SheetState.NotEdit)      //确保单据明细至少有一行
            {
                AddNewRow();
            }
        }

        public override void dgvDetail_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Header row events carry a negative row index and are ignored.
            if (e.RowIndex < 0)
                return;
            
            DataGridViewColumn column = dgvDetail.Columns[e.ColumnIndex];
            // The row is read through DefaultView, so the index follows the grid's current sort
            // and filter.
            DataRowView row = ((DataTable)((DataGridView)sender).DataSource).DefaultView[e.RowIndex];

            _Msg = string.Empty;
            //验证明细
            if (!this.MasterDataValiad())
            {
                // If validation fails, the cell gets back the value saved before the edit, and no
                // total is recalculated.
                dgvDetail[e.ColumnIndex, e.RowIndex].Value = this._backUpData;
                return;
            }
            // This marks the sheet as changed so the base form knows there are unsaved edits.
            this._isChange = true;
            
            this.dgvDetail.RecalculateSummary();
            dgvDetail.Refresh();
            //当明细发生变化，应退金额要重新计算
            this.txtSheetAmt.Text = SIString.TryDec(dgvDetail.DtSource.Compute("Sum(discount_amt)", string.Empty)).ToString("0.00");
        }

        protected override void dgvDetail_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // An approved sheet ignores cell clicks.
            if (_sheetState == SheetState.Approve)
                return;

            if (e.RowIndex < 0)
                return;          
            // EndEdit commits the value being edited before the sum is taken. Without it, the
            // total would miss that value.
            dgvDetail.EndEdit();
                                                                                              
            this.txtSheetAmt.Text = SIString.TryDec(dgvDetail.DtSource.Compute("Sum(discount_amt)", string.Empty)).ToString("0.00");
        }
      
        /// <summary>
        /// The checks run in this order: customer chosen, payment method chosen, customer exists,
        /// customer not frozen. The first failure shows a message and stops.
        /// </summary>
        protected override bool MasterDataValiad()
        {
            if (string.IsNullOrEmpty(ucunSupcut.Value))
            {
                MsgBox.Show("请选择客户！");
                return false;
            }
            if (string.IsNullOrEmpty(ucPayway.Value))
            {
                MsgBox.Show("请选择收款方式！");
                return false;
            }
            //校验客户
            if (!_supcustInfoBll.Exists(new t_bd_supcust_info { supcust_no = ucunSupcut.Value }))
            {
                MsgBox.Show("客户不存在！");
                return false;
            }
            //当前客户
                if (!string.IsNullOrEmpty(ucunSupcut.Value))
            {
                t_bd_supcust_info jxcCustom = _supcustInfoBll.GetEntity("C", ucunSupcut.Value.Trim()) as t_bd_supcust_info;
                if (jxcCustom == null)
                {
                    MsgBox.Show("找不到当前客户！");
                    return false;
                }
                else if (jxcCustom != null && (jxcCustom.pay_flag.Equals("1")))
                {
                    MsgBox.Show("客户[" + ucunSupcut.ObjName.Trim() + "]已被冻结账款，请确认！");
                    // Clearing the frozen customer means the next save or edit fails at the first
                    // check until another customer is picked.
                    ucunSupcut.RealValue = string.Empty;
                    return false;
                }
            }
            return true;
        }

        protected override bool DetailDataValiad()
        {
            for (int i = 0; i < dgvDetail.DtSource.Rows.Count; i++)
            {

                if (string.IsNullOrEmpty(dgvDetail.DtSource.Rows[i]["giftcert_no"].ToString().Trim()))
                {
                    MsgBox.Show(string.Format("第[{0}]行券号不能为空，请重新输入！", i.ToString().Trim()));
                }
            }

            return true;
        }

        protected override bool BeforeApporve(object sender, EventArgs e)
        {
            return DetailDataValidCheck();
        }

        private bool DetailDataValidCheck()
        {
            bool isValid = true;

            return isValid;
        }

        /// <summary>
        /// A value is appended, comma-separated, only if it does not already occur in the builder.
        /// The test is a substring search, so "12" is skipped when "123" is present. For example,
        /// "A1" plus "B2" gives "A1,B2".
        /// </summary>
        private StringBuilder GetSb(StringBuilder sB, string value)
        {
            if (sB.ToString().IndexOf(value.Trim()) == -1)
            {
                if (sB.Length > 0)
                {
                    sB.Append(",");
                }
                sB.Append(value.Trim());
            }
            return sB;
        }

        protected override IEntity GetMasterEntityData()
        {
            // Pending grid edits are committed and row states accepted before values are read from
            // the table.
            dgvDetail.EndEdit();
            dgvDetail.DtSource.AcceptChanges();

            t_rm_gift_sheet_master masterEntity = null;
            // A new sheet gets a fresh entity. A saved sheet reuses the loaded one, which keeps
            // its sheet_no and approve_flag.
            if (_sheetState == SheetState.NotEdit)
                masterEntity = new t_rm_gift_sheet_master();
            else
                masterEntity = (t_rm_gift_sheet_master)this._domainModel;
            
            masterEntity.trans_no = this._transNo.ToString();
            masterEntity.cust_no = ucunSupcut.Value;
            masterEntity.pay_way = SIString.TryStr(ucPayway.Value);
            masterEntity.order_man = ucOpertor.Value.Trim();
            // The branch always comes from the current store, not from the branch box.
            masterEntity.branch_no = Global.GVar.StockNo;
            masterEntity.memo = this.txtMemo.Text.Trim();
            masterEntity.voucher_no = SIString.TryStr(ucOrder.Value);
            // An approve_flag that is still unset starts as "0", which means not approved.
            if (string.IsNullOrEmpty(masterEntity.approve_flag))
            {
                masterEntity.approve_flag = "0";
            }
            // Operator and time are overwritten on every save with the current user and the
            // current time.
            masterEntity.oper_id = Global.GOper.OperId;
            masterEntity.oper_date = System.DateTime.Now;

            return masterEntity;
        }

        protected override List<IEntity> GetDetailEntityData(IEntity masterEntity)
        {
            t_rm_gift_sheet_master tJxcsale = (t_rm_gift_sheet_master)masterEntity;

            List<IEntity> detailEntitys = new List<IEntity>(); t_rm_gift_sheet_detail jxcDetail;
            for (int i = 0; i < dgvDetail.DtSource.Rows.Count; i++)
            {
                // Lines without a coupon number are not saved.
                if (!string.IsNullOrEmpty(dgvDetail.DtSource.Rows[i]["giftcert_no"].ToString()))
                {
                    jxcDetail = new t_rm_gift_sheet_detail()
                    {
                        sheet_no = tJxcsale.sheet_no,
                        gift_from = dgvDetail.DtSource.Rows[i]["giftcert_no"].ToString(),
                        gift_to = dgvDetail.DtSource.Rows[i]["giftcert_no"].ToString(),
                        face_amt = SIString.TryDec(dgvDetail.DtSource.Rows[i]["face_amt"].ToString()),
                        memo = dgvDetail.DtSource.Rows[i]["memo"].ToString(),
                        gift_num = SIString.TryDec(dgvDetail.DtSource.Rows[i]["gift_num"]),
                        gift_type = dgvDetail.DtSource.Rows[i]["gift_type"].ToString(),
                        discount = SIString.TryDec(dgvDetail.DtSource.Rows[i]["discount"].ToString()),
                        discount_amt = SIString.TryDec(dgvDetail.DtSource.Rows[i]["discount_amt"].ToString()),
                    };
                    detailEntitys.Add(jxcDetail);
                }
            }

            return detailEntitys;
        }

        protected override void SetSheetControlsState()
        {
            base.SetSheetControlsState();
            ((ToolStrip)tlMain).Items["tliPosPrint"].Visible = false;
            ((ToolStrip)tlDetailList).Items["detail_add"].Visible = false;
            ((ToolStrip)tlDetailList).Items["detail_del"].Visible = true;
            ((ToolStrip)tlDetailList).Items["detail_additem"].Visible = false;
            ((ToolStrip)tlDetailList).Items["detail_separator1"].Visible = false;
            ((ToolStrip)tlDetailList).Items["detail_separator2"].Visible = false;
            ((ToolStrip)tlDetailList).Items["detail_scan"].Visible = false;
            ((ToolStrip)tlDetailList).Items["detail_copy"].Visible = false;

            ((ToolStrip)tlDetailList).Items["detail_getin"].Visible = false;
            ((ToolStrip)tlDetailList).Items["detail_getout"].Visible = false;
            ((ToolStrip)tlMain).Items["tliPosPrint"].Enabled = false;
         }

        /// <summary>
        /// An Enter key press, or any other event passed in, triggers a recalculation. A payment
        /// method must be chosen first.
        /// </summary>
        private void OntxtAmtEvent(object sender, object e)
        {
            if (e is KeyEventArgs)
            {
                KeyEventArgs ev = e as KeyEventArgs; 
                if (ev != null && ev.KeyCode == Keys.Return)
                {
                    if (string.IsNullOrEmpty(this.ucPayway.Value))
                    {
                        MsgBox.Show("请选择收款方式！");
                        return;
                    }
                    
                    ReCalcuteDetailAmt();
                    dgvDetail.Refresh();
                    
                    return;
                }
            }
            else if(e is EventArgs)
            {
                if (string.IsNullOrEmpty(this.ucPayway.Value))
                {
                    MsgBox.Show("请选择收款方式！");
                    return;
                }

                ReCalcuteDetailAmt();
                dgvDetail.Refresh();
            }
            }
            //根据结算金额计算退货金额
        private void ReCalcuteDetailAmt()
        {
            decimal notAmt = 0;
            // Every grid row is passed on, including rows that are not bound to data.
            List<DataGridViewRow> detailRows = dgvDetail.Rows.OfType<DataGridViewRow>().ToList();
            if (detailRows.Count > 0)
            {
               CalcDetailSheetAmt(detailRows, notAmt, 0);
            }
        }

        //验证当前付款方式下的客户收付款情况是否平衡
        private bool CheckPayStatus(decimal amt,out decimal notAmt)
        {
            bool isValid = true;

            var supMaxTotalAmt = 0m;  //客户最大可支出的总金额
            var supNotBalanceAmt = 0m;  //客户未平衡的总金额

            List<DataGridViewRow> detailRows = null;
            if (this.dgvDetail.Rows.Count > 0)
            {
                 detailRows =dgvDetail.Rows.OfType<DataGridViewRow>().ToList();
            }
            else
            {
                isValid = false;
            }
            
            //单据明细验证需将可平衡的总金额出来后，需要大于当前输入金额
            if (detailRows != null)
            {
                detailRows.ForEach((row) =>
                {
                    decimal notBalanceAmt = SIString.TryDec(row.Cells["not_amt"].Value);
                    decimal otherAmt = SIString.TryDec(row.Cells["other_amt"].Value);
                    if (notBalanceAmt > 0) //总收款尾数合计
                    {
                        supNotBalanceAmt += notBalanceAmt-otherAmt; 
                    }
                    else
                    {
                        supMaxTotalAmt += notBalanceAmt - otherAmt;
                    }
                });

                supMaxTotalAmt = Math.Abs(supMaxTotalAmt);  //单据应付总金额
            }

            //退款金额在-最大可支付金额内，需要平衡       
            if ((Math.Abs(amt) > (supMaxTotalAmt - supNotBalanceAmt)) && (amt < 0))
            {
                MsgBox.Show(string.Format("本期所有单据金额应向客户收款(输入的金额不能超过最大支出金额),请输入正确的金额！"));
                isValid = false;
            }
            else if (amt > 0 && supNotBalanceAmt < supMaxTotalAmt)
            {
                MsgBox.Show(string.Format("本期所有单据金额应向客户付款(输入的金额为负数),请输入正确的金额！"));
                isValid = true;
            }
            else if (amt > (supNotBalanceAmt - supMaxTotalAmt) && (amt > 0))
            {
                MsgBox.Show(string.Format("本期所有单据金额应向客户收款(输入的金额不能超过最大应收金额),请输入正确的金额！"));
                isValid = false;
            }
            else if (supNotBalanceAmt > supMaxTotalAmt && amt < 0)
            {
                MsgBox.Show(string.Format("本期所有单据金额应向客户收款(输入的金额为正数),请输入正确的金额！"));
                isValid = false;
            }
            else if (supNotBalanceAmt == supMaxTotalAmt && amt != 0)
            {
                MsgBox.Show(string.Format("本期所有单据金额应向客户收款已平衡！"));
                isValid = false;
            }

            // An amount of zero sets every row's sheet_amt to 0 and returns false.
            if (amt == 0)
            {
                if (isValid)
                {
                    isValid = false;
                    detailRows.ForEach((row) =>
                    {
                        row.Cells["sheet_amt"].Value = 0m;
                    });
                }
            }

            notAmt = supNotBalanceAmt - supMaxTotalAmt;
            return isValid;
        }
        //计算单据明细退货金额
        private void CalcDetailSheetAmt(List<DataGridViewRow> detailRows,decimal notAmt,decimal originalAmt)
        {
           decimal tempAmt = 0m;
            if (notAmt > 0)
            {
                decimal tempSupMaxTotalAmt = 0;
                foreach (DataGridViewRow row in detailRows)
                {
                    decimal rowNotBalanceAmt = SIString.TryDec(row.Cells["not_amt"].Value);
                    if (rowNotBalanceAmt < 0)
                    {
                        decimal rowOtherAmt = SIString.TryDec(row.Cells["other_amt"].Value);
                        decimal max=rowNotBalanceAmt - rowOtherAmt;
                        tempSupMaxTotalAmt += max;
                        row.Cells["sheet_amt"].Value = max;
                    }
                }
                // Subtracting the negative sum raises the amount left to spread.
                tempAmt = originalAmt - tempSupMaxTotalAmt;

                //剩余金额比较大，仍可从某单据退出
                detailRows.Where((DataGridViewRow r) =>
                {
                    decimal rowNotBalanceAmt = SIString.TryDec(r.Cells["not_amt"].Value);
                    if (rowNotBalanceAmt < 0)
                    {
                        decimal rowOtherAmt = SIString.TryDec(r.Cells["other_amt"].Value);
                        r.Cells["sheet_amt"].Value = rowNotBalanceAmt-rowOtherAmt;
                    }
                    return rowNotBalanceAmt > 0;
                }).ToList().OrderBy((row) => { return row.Cells["not_amt"].Value; }).ToList().ForEach((row) =>
                {   
                    //可用负收款金额(tempSupMax)  大于 剩余金额   的情况
                    if (tempAmt == 0)
                    {
                        row.Cells["sheet_amt"].Value = 0;
                        return;
                    }
                    decimal rowNotBalanceAmt = SIString.TryDec(row.Cells["not_amt"].Value);
                    decimal rowOtherAmt = SIString.TryDec(row.Cells["other_amt"].Value);
                    if (tempAmt > (rowNotBalanceAmt - rowOtherAmt))
                    {
                        row.Cells["sheet_amt"].Value = (rowNotBalanceAmt - rowOtherAmt);
                        tempAmt = tempAmt - (rowNotBalanceAmt - rowOtherAmt);
                    }
                    else
                    {
                        row.Cells["sheet_amt"].Value = tempAmt;
                        tempAmt = 0;
                    }
                });

            }
            else if (notAmt < 0)
            {
                decimal tempSupMinTotalAmt = 0;
                foreach (DataGridViewRow row in detailRows)
                {
                    decimal rowNotBalanceAmt = SIString.TryDec(row.Cells["not_amt"].Value);
                    if (rowNotBalanceAmt > 0)
                    {
                        decimal rowOtherAmt = SIString.TryDec(row.Cells["other_amt"].Value);
                        decimal max = rowNotBalanceAmt - rowOtherAmt;
                        tempSupMinTotalAmt += max;
                        row.Cells["sheet_amt"].Value = max;
                    }
                }
                tempAmt = originalAmt - tempSupMinTotalAmt;

                //剩余金额比较大，仍可从某单据退出
                detailRows.Where((DataGridViewRow r) =>
                {
                    decimal rowNotBalanceAmt = SIString.TryDec(r.Cells["not_amt"].Value);
                    return rowNotBalanceAmt < 0;
                }).OrderByDescending((row) => { return row.Cells["not_amt"].Value; }).ToList().ForEach((row) =>
                {
                    if (tempAmt == 0)
                    {
                        row.Cells["sheet_amt"].Value = 0;
                    }
                    decimal rowNotBalanceAmt = SIString.TryDec(row.Cells["not_amt"].Value);
                    decimal rowOtherAmt = SIString.TryDec(row.Cells["other_amt"].Value);
                    if (tempAmt < (rowNotBalanceAmt - rowOtherAmt))
                    {
                        row.Cells["sheet_amt"].Value = (rowNotBalanceAmt - rowOtherAmt);
                        tempAmt = tempAmt - (rowNotBalanceAmt - rowOtherAmt);
                    }
                    else
                    {
                        row.Cells["sheet_amt"].Value = tempAmt;
                        tempAmt = 0;
                    }
                });

            }
        }

        protected override void tlMain_Print(object sender, EventArgs e)
        {
            // Columns must be taken after the grid has been loaded.
            _printInitData.DgvCols = dgvDetail.ListColumn;//必须先要查询再赋值
            _printInitData.PrintReportFileName = "";
            _printInitData.PrintSheetType = PrintSheetTypeEnum.SheetQB;
            Dictionary<string, object> ParamterValues = new Dictionary<string, object>();
            ParamterValues.Add("ItemTable", this.dgvDetail.DtSource);
            ParamterValues.Add("sheet_no", this.uctlSheetNo.Value);
            // Only "Save" prints as saved. Every other state prints as approved.
            ParamterValues.Add("sheet_status", this._sheetState == SheetState.Save ? "已保存" : "已审核");
            ParamterValues.Add("print_title", "券退回明细");
            ParamterValues.Add("PayWayType", this.ucPayway.ObjName);
            ParamterValues.Add("sheet_amt", this.txtSheetAmt.Text.Trim());
            ParamterValues.Add("cusName", this.ucunSupcut.ObjName.Trim());
            ParamterValues.Add("branch_name", this.ucBranchNO.ObjName.Trim());
            ParamterValues.Add("order_no", SIString.TryStr(this.ucOrder.Value));
            ParamterValues.Add("memo", this.txtMemo.Text.Trim());
            ParamterValues.Add("saleMan", this.ucOpertor.ObjName.Trim());
            ParamterValues.Add("operatorName", this.uctvOperId.Value);
            // The operation date must hold a parsable date, or Parse throws.
            ParamterValues.Add("oper_date", DateTime.Parse(this.uctvOperDate.Value).ToString("yyyy-MM-dd HH:mm:ss"));
            ParamterValues.Add("confirm_man", this.uctvConfirmMan.Value);
            // An empty approval date prints as empty instead of being parsed.
            ParamterValues.Add("work_date", this.uctvWorkDate.Value == "" ? "" : DateTime.Parse(this.uctvWorkDate.Value).ToString("yyyy-MM-dd HH:mm:ss"));//审核日期不为空时赋值
            _printInitData.ParamterValues = ParamterValues;
            PrintSheet2.PrintSheet(_printInitData);
        }

    }
}
