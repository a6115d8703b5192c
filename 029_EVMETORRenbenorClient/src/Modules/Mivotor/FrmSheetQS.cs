/*
 * A gift-certificate sales sheet form built on FrmSheet. The constructor reads system parameters,
 * and InitSheetMaster loads the sheet named by _sheetNo or starts a new one, sets _sheetState and
 * binds master fields and detail rows. Certificates reach the detail grid in two ways: a number
 * typed into the grid is looked up in dgvDetail_CellEndEdit, or rows picked in FrmGiftSelect are
 * copied in tlDetailList_SelectGiftCallback. Both paths refill txtSheetAmt with the sum of
 * discount_amt. On save, GetMasterEntityData runs before GetDetailEntityData because it commits
 * pending grid edits that the detail builder then reads. tlMain_Print hands the grid table and
 * header values to the printer.
 */
using System;
using Global = EVMETOR.Renbenor.Common.Global;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.DAL.EF;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Client.Properties;
using EVMETOR.Renbenor.Client.Template;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.FormCommon;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;

namespace EVMETOR.Renbenor.Client.Modules.Mivotor
{
    /// <summary>
    /// 券销售 
    /// </summary>
    public partial class FrmSheetQS : FrmSheet
    {
        #region 需要用到的BLL
        /// <summary>
        /// Set as _baseSheetBll in the constructor, so inherited load and save code works through
        /// this sales-sheet master BLL.
        /// </summary>
        private QSSheetMasterBll _qSSheetMasterBll = new QSSheetMasterBll();
        private BDItemInfoBll _itemInfoBll = new BDItemInfoBll();
        private BDSupcustInfoBll _supcustInfoBll = new BDSupcustInfoBll();
        private FMRecpayFlowBll _fmRecpayFlowBll = new FMRecpayFlowBll();
        protected IRepository<t_rm_gift_sheet_detail> _giftRepository = new EfRepository<t_rm_gift_sheet_detail>(EvmetorObjectContext.Instance);
        /// <summary>
        /// Maps system parameter names to their string values; the constructor seeds it with keys
        /// and defaults before asking GCommonBll for the values.
        /// </summary>
        private Hashtable _htSysVar = new Hashtable();
        private CertificateBll _certificateBll = new CertificateBll();
        #endregion

        /// <summary>
        /// Looks up a single certificate by number when one is typed into the giftcert_no cell.
        /// </summary>
        BDGiftClsBll _bdGiftClsBll = new BDGiftClsBll();
        
        #region 属性
        private bool _stockCheck;
        private bool _stockCtrl;
        private bool _payAtonce;
        private bool _managerQI;
        /// <summary>
        /// _managerQI and _managerQO are passed to GetGiftByCls, so they affect which certificates
        /// a typed number can match.
        /// </summary>
        private bool _managerQO;
        private bool _managerQS;
        private decimal _paid_amt;
        /// <summary>
        /// Customer code bound when the sheet was loaded, empty for a new sheet;
        /// ucCustom_ButtonClick puts it back when the chosen customer is rejected.
        /// </summary>
        private string supcust_no = "";
        #endregion

        private string renbenorUcunSupcut;
        private string _wmPrice;

        #region 初始化

        /// <summary>
        /// 无参构造函数
        /// </summary>
        public FrmSheetQS()
        {
            // Runs first so every control exists before the fields below are set and before any
            // inherited code reads them.
            InitializeComponent();
            // These three assignments tie the base FrmSheet to this sheet type: its transaction
            // number, an empty master entity and the BLL used for load and save.
            _transNo = SheetTransNo.QS;
            _domainModel = new t_rm_gift_sheet_master();
            _baseSheetBll = _qSSheetMasterBll;

            // Each key gets a default before GetSysParm is called, so every later lookup by these
            // names finds an entry.
            _htSysVar.Add("must_order", "0");
            _htSysVar.Add("ss_qoute_one", "0");
            _htSysVar.Add("so_qtylimit_byorder", "0");
            _htSysVar.Add("show_customername", "0");
            _htSysVar.Add("show_message_cust", "11111");
            _htSysVar.Add("stock_sale_min_price", "0");
            _htSysVar.Add("stock_check", "0");
            _htSysVar.Add("stock_base_ctrl", "0");
            _htSysVar.Add("pay_atonce", "0");
            _htSysVar.Add("branch_order_disp_item_subno", "0");
            _htSysVar.Add("ro_auto_calc_prices", "0");
            _htSysVar.Add("bi_wm_price_h", "0");

            //券处理模式
            _htSysVar.Add("gift_manager_qi", "0");
            _htSysVar.Add("gift_manager_qo", "0");
            _htSysVar.Add("gift_manager_qs", "0");

            // A flag below is true only when its parameter value is exactly the string "1"; "0",
            // an empty string or any other value gives false.
            GCommonBll.GetSysParm("000", _htSysVar);
            _managerQI = SIString.TryStr(_htSysVar["gift_manager_qi"]) == "1"; //入口券管理方式
            _managerQO = SIString.TryStr(_htSysVar["gift_manager_qo"]) == "1"; //出口券管理方式
            _managerQS = SIString.TryStr(_htSysVar["gift_manager_qs"]) == "1"; //销售券管理方式

            _stockCheck = SIString.TryStr(_htSysVar["stock_check"]) == "1";    //检查现有库存是否已经订完,如果订完不能销货
            _stockCtrl = SIString.TryStr(_htSysVar["stock_base_ctrl"]) == "1";    //销售时提示库存不足异常
            _payAtonce = SIString.TryStr(_htSysVar["pay_atonce"]) == "1";       //销售单是否需要立即收款
            _wmPrice = SIString.TryStr(_htSysVar["bi_wm_price_h"]);     //批发单优先取批发价
        }

        /// <summary>
        /// 带单号的构造方法
        /// </summary>
        /// <param name="sheetNo">单号</param>
        public FrmSheetQS(string sheetNo)
            : this()
        {
            // Runs after this(), so the controls and parameters are already set up;
            // InitSheetMaster later reads _sheetNo to decide whether to load an existing sheet.
            _sheetNo = sheetNo;
        }
        #endregion

        #region 重载父类方法

        /// <summary>
        /// Removing each handler before adding it keeps one subscription per button if this method
        /// runs more than once.
        /// </summary>
        protected override void InitMasterComponent()
        {
            ucunSupcut.ButtonClick -= ucCustom_ButtonClick;
            ucunSupcut.ButtonClick += ucCustom_ButtonClick;

            ucBranchNO.ButtonClick -= ucBranchNO_ButtonClick;
            ucBranchNO.ButtonClick += ucBranchNO_ButtonClick;
        }

        private void ucBranchNO_ButtonClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Checks the customer just picked. A customer that cannot be found, or whose order_flag is
        /// "1", is rejected, and the order_flag case also clears the field.
        /// </summary>
        private void ucCustom_ButtonClick(object sender, EventArgs e)
        {
            // Filled by ExistsNotApproveSheet with the number of the customer's unapproved sheet,
            // for use in the message.
            string sheet_no = "";
            if (!string.IsNullOrEmpty(ucunSupcut.Value))
            {
                var item = _supcustInfoBll.GetEntity("C",ucunSupcut.Value.Trim()) as t_bd_supcust_info;
                if (item==null)
                {
                    MsgBox.Show("找不到当前客户！");return;
                }
                if (item!=null && item.order_flag.Equals("1"))
                {
                    MsgBox.Show("客户[" + ucunSupcut.ObjName.Trim() + "]已被冻结业务,请确认！"); ucunSupcut.RealValue = string.Empty;
                    return;
                }
            }

            // Applies only while the sheet has no number yet, which means it is new. A customer
            // who already has an unapproved sheet is swapped back to supcust_no.
            if (string.IsNullOrEmpty(SIString.TryStr(uctlSheetNo.Value)) && _qSSheetMasterBll.ExistsNotApproveSheet(ucunSupcut.Value, out sheet_no))
            {
                MsgBox.Show(string.Format("客户[" + ucunSupcut.Value + "]存在单号为[" + sheet_no + "]的未审核单据，请先审核此单据！"));
                ucunSupcut.RealValue = supcust_no;               
            }
        }

        /// <summary>
        /// Only these seven columns are configured here. gift_from, gift_to and gift_num are also
        /// filled in code but are not listed.
        /// </summary>
        protected override List<DataColumnParm> SetDetailSheetColumns()
        {
            var columns = new List<DataColumnParm>
            {
                new DataColumnParm("giftcert_no", "券号码", 150, AlignmentMethod.Center, false,
                    GlobalFormatType.IsToString, PriceGrantType.None,true,false),
                new DataColumnParm("gift_type", "券类型", 150, AlignmentMethod.Left, false, GlobalFormatType.IsToString,
                    PriceGrantType.None,true,true),
                new DataColumnParm("gift_type_name", "券名称", 150, AlignmentMethod.Left, false,
                    GlobalFormatType.IsToString, PriceGrantType.None,true,true),
                new DataColumnParm("face_amt", "面值金额", 150, AlignmentMethod.Left,  true,
                    GlobalFormatType.IsPriceAmount, PriceGrantType.None,true,true),
                new DataColumnParm("discount", "折扣", 150, AlignmentMethod.Left, false,
                    GlobalFormatType.IsToString, PriceGrantType.None,true,false),
                new DataColumnParm("discount_amt", "折后金额", 150, AlignmentMethod.Left, true,
                    GlobalFormatType.IsPriceAmount, PriceGrantType.None,true,true),
                new DataColumnParm("oper_date", "操作日期", 150, AlignmentMethod.Left, false, GlobalFormatType.IsDate,
                    PriceGrantType.None,true,true)
            };
            return columns;
        }

        /// <summary>
        /// 初始化单据句柄
        /// </summary>
        protected override void InitSheetMaster()
        {
            // A null result means no sheet has this number, and that includes an empty number; the
            // form then starts a new sheet.
            var model = _baseSheetBll.GetEntity(_sheetNo) as t_rm_gift_sheet_master;
            if (model == null)
            {
                _sheetState = SheetState.Add;
            }
            else
            {
                _sheetNo = model.sheet_no;
                // approve_flag "1" in any letter case marks the sheet as approved and read-only.
                // Any other value, including null, leaves it saved and editable.
                _sheetState = string.Equals(model.approve_flag, "1",
                    StringComparison.OrdinalIgnoreCase)
                    ? SheetState.Approved
                    : SheetState.Save;

                // Only a loaded sheet replaces _domainModel. In the Add case below, the new model
                // is used only to fill the controls.
                _domainModel = model;
            }
            switch (_sheetState)
            {
                case SheetState.Add:
                    // Defaults for a new sheet: the current operator and time, an empty number, no
                    // approver and the global stock number as branch.
                    model = new t_rm_gift_sheet_master();
                    model.trans_no = _transNo.ToString();
                    model.oper_date= DateTime.Now;
                    model.oper_id = Global.GOper.OperId;
                    model.sheet_no = string.Empty;
                    model.confirm_man = "";
                    model.work_date = null;
                    model.branch_no = Global.GVar.StockNo;   

                    ucunSupcut.isButtonEnable = true;
                    ucunSupcut.isEnable = true;

                    //分店仓库
                    ucBranchNO.isButtonEnable = true;
                    ucunSupcut.isEnable = true;

                    break;
                case SheetState.Save:
                    dgvDetail.ReadOnly = false;
                    dgvDetail.SelectionMode = DataGridViewSelectionMode.CellSelect;

                    ucunSupcut.isButtonEnable = true;
                    ucunSupcut.isEnable = true;

                    //分店仓库
                    ucBranchNO.isButtonEnable = true;
                    ucunSupcut.isEnable = true;
                    break;
                // An approved sheet cannot be saved, approved, deleted or POS-printed again. Its
                // master panel and detail toolbar are disabled and the grid becomes read-only.
                case SheetState.Approved:
                    tlMain.Items["tliSave"].Enabled = false;
                    tlMain.Items["tliApprove"].Enabled = false;
                    tlMain.Items["tliDel"].Enabled = false;
                    tlMain.Items["tliPosPrint"].Enabled = false; // POS打印

                    dgvDetail.ReadOnly = true;
                    pnlMasterInfo.Enabled = false;
                    dgvDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    tlDetailList.Enabled = false;
                    break;
            }

            // Runs after _sheetState is set, because SetSheetControlsState switches on it to
            // enable or disable the detail toolbar.
            SetSheetControlsState();

            //处理空值情况
            if (String.IsNullOrEmpty(model.sheet_no))
            {
                model.sheet_no = string.Empty;
            }
            if (string.IsNullOrEmpty(model.branch_no))
            {
                model.voucher_no = string.Empty;
            }
            if (string.IsNullOrEmpty(model.cust_no))
            {
                model.cust_no = string.Empty;
            }

            //绑定数据
            uctlSheetNo.Value = model.sheet_no;
            supcust_no = model.cust_no;
            ucBranchNO.RealValue = model.branch_no;
            ucunSupcut.RealValue = model.cust_no;
            ucPayway.RealValue = model.pay_way;
            ucOpertor.RealValue = model.order_man;
            txtMemo.Text = model.memo;
            // oper_id and confirm_man are trimmed directly, so a null in either would throw here.
            uctvOperId.Value = model.oper_id.Trim();
            uctvOperDate.Value = model.oper_date.ToString();
            uctvConfirmMan.Value = model.confirm_man.Trim();
            // work_date is nullable, so an unset date shows as an empty string; tlMain_Print
            // relies on that empty string.
            uctvWorkDate.Value = model.work_date.ToString();
            // A new sheet has an empty number, so the grid is bound to whatever GetDataBySheetNo
            // returns for that empty number.
            dgvDetail.DataSource = _baseSheetBll.GetDataBySheetNo(model.sheet_no.Trim());
            // The header total is the sum of discount_amt over all detail rows, formatted to two
            // decimals; rows of 80 and 50 show "130.00".
            txtSheetAmt.Text = SIString.TryDec(dgvDetail.DtSource.Compute("Sum(discount_amt)", string.Empty)).ToString("0.00");           
            
            if (_sheetState == SheetState.Add)          //如果是新增单据，默认增加一行
            {
                // A new sheet starts with one blank row for typing a certificate number.
                // tlDetailList_SelectGiftCallback removes it again when it is still blank.
                AddNewRow();
            }
        }
        #endregion

        #region 表格事件

        /// <summary>
        /// 明细表(主界面)某一格编辑完成之后引发的事件
        /// 主要用于检验数据合法性，金额计算等等
        /// </summary>
        /// <param name="e"></param>
        public override void dgvDetail_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index means a header cell, which has no data row to check.
            if (e.RowIndex < 0)
            {
                return;
            }
            DataGridViewColumn col = this.dgvDetail.Columns[e.ColumnIndex];
            DataRowView dr = ((DataTable)((DataGridView)sender).DataSource).DefaultView[e.RowIndex];
            _Msg = string.Empty;
            // Every detail edit first needs a valid customer and payment method. If the check
            // fails, the cell goes back to _backUpData and nothing else is recalculated.
            if (!MasterDataValiad())
            {
                this.dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData;
                return;
            }
            switch (col.Name)
            {
                case "giftcert_no":
                    var giftcert_no = SIString.TryStr(dr[col.Name]);
                    // Clearing the number resets the whole row to blank defaults: one certificate,
                    // discount 1, amounts 0 and the current time.
                    if (string.IsNullOrEmpty(giftcert_no))
                    {
                        dr["giftcert_no"] = string.Empty;
                        dr["gift_from"] = string.Empty;
                        dr["gift_to"] = string.Empty;
                        dr["face_amt"] = 0.00M;
                        dr["gift_num"] = 1;
                        dr["gift_type"] = string.Empty;
                        dr["gift_type_name"] = string.Empty;
                        dr["discount"] = 1.00M;
                        dr["discount_amt"] = 0.00M;
                        dr["oper_date"] = DateTime.Now;
                        dr.EndEdit();
                        break;
                    }
                    // The lookup uses the branch code, an empty second argument, the two
                    // certificate-management flags and the typed number. It uses only the first
                    // row of the result.
                    var giftTable = _bdGiftClsBll.GetGiftByCls(ucBranchNO.Value,"", _managerQI, _managerQO, giftcert_no);
                    if (giftTable == null || giftTable.Rows.Count < 1)
                    {
                        // An unknown number puts back the previous cell value and leaves the rest
                        // of the row as it was.
                        dr[col.Name] = this._backUpData.ToString();
                        MsgBox.Show("当前输入的卷号不存在！");
                        return;
                    }
                    // Counts rows that already hold this number and have gift_from set, which only
                    // a lookup or the selection dialog does; bare typed rows do not count. Quotes
                    // are doubled, so A'1 becomes 'A''1' in the filter.
                    var same = this.dgvDetail.DtSource.Select(string.Format("giftcert_no='{0}' and gift_from <> '' and gift_from is not null  ",
                                                              giftcert_no.Replace("'", "''"))).Length;
                    // Answering No keeps the previous number. Yes lets the same certificate appear
                    // on more than one row.
                    if (same > 0 && MsgBox.ShowYesNo(string.Format("编码为{0}的券号已存在，是否允许重复输入？", giftcert_no)) == DialogResult.No)
                    {
                        dr[col.Name] = this._backUpData.ToString();
                        return;
                    }
                    // Each row holds exactly one certificate, so gift_from and gift_to both get
                    // its number and gift_num is 1. The discount starts at 1, so discount_amt
                    // equals the face value.
                    dr["giftcert_no"] = SIString.TryStr(giftTable.Rows[0]["giftcert_no"]);
                    dr["gift_from"] = SIString.TryStr(giftTable.Rows[0]["giftcert_no"]);
                    dr["gift_to"] = SIString.TryStr(giftTable.Rows[0]["giftcert_no"]);
                    dr["face_amt"] = SIString.TryDec(giftTable.Rows[0]["gift_money"]);
                    dr["gift_num"] = 1;
                    dr["gift_type"] = SIString.TryStr(giftTable.Rows[0]["gift_type"]);
                    dr["gift_type_name"] = SIString.TryStr(giftTable.Rows[0]["gift_type_name"]);
                    dr["discount"] = 1.00M;
                    dr["discount_amt"] = SIString.TryDec(giftTable.Rows[0]["gift_money"]) * 1.00M;
                    dr["oper_date"] = SIString.TryDateTime(SIString.TryStr(giftTable.Rows[0]["oper_date"]));
                    dr.EndEdit();
                    break;
                case "discount":
                    var discount = SIString.TryDec(dr["discount"]);
                    // The discount is a fraction from 0 to 1. A value of 1.5 is reported and reset
                    // to 1, so a face value of 100 gives discount_amt 100.
                    if (discount < 0 || discount > 1)
                    {
                        MsgBox.Show("折扣度必须介于0至1之间！");
                        dr["discount"] = 1;
                    }
                    // discount_amt is face_amt times discount; a face value of 100 with discount
                    // 0.8 gives 80.
                    dr["discount_amt"] = SIString.TryDec(dr["face_amt"]) * SIString.TryDec(dr["discount"]);
                    dr.EndEdit();
                    break;
            }

            // Runs after either column edit, so the grid summary and the header total always
            // follow the latest change.
            this.dgvDetail.RecalculateSummary();
            this.dgvDetail.Refresh();
            this.txtSheetAmt.Text = SIString.TryDec(dgvDetail.DtSource.Compute("Sum(discount_amt)", string.Empty)).ToString("0.00");
        }
        #endregion

        #region 保存与审核逻辑

        /// <summary>
        /// 主表数据验证
        /// </summary>
        /// <returns>验证是否通过</returns>
        protected override bool MasterDataValiad()
        {
            //客户信息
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

            if (!_supcustInfoBll.Exists(new t_bd_supcust_info() { supcust_no = ucunSupcut.Value }))
            {
                MsgBox.Show("客户不存在！");
                return false;
            }


            // The customer record is loaded with the "C" argument, the same call
            // ucCustom_ButtonClick uses. Here pay_flag "1" blocks the customer and clears the
            // field, while the button handler checks order_flag.
            if (!string.IsNullOrEmpty(ucunSupcut.Value))
            {
                var item = _supcustInfoBll.GetEntity("C", ucunSupcut.Value.Trim()) as t_bd_supcust_info;
                if (item==null)
                {
                    MsgBox.Show("找不到当前客户！");
                    return false;
                }
                if (item!=null && item.pay_flag.Equals("1"))
                {
                    MsgBox.Show("客户[" + ucunSupcut.ObjName.Trim() + "]已被冻结账款，请确认！");
                    ucunSupcut.RealValue = string.Empty;

                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 明细数据验证
        /// </summary>
        /// <returns>验证是否通过</returns>
        protected override bool DetailDataValiad()
        {
            // Fails when the grid has no table or no rows. A single blank row passes here;
            // GetDetailEntityData drops blank rows later.
            if (this.dgvDetail.DtSource == null || dgvDetail.Rows.Count < 1)
            {
                MsgBox.Show("明细不能为空！");
                return false;
            }

            return true;
        }

        /// <summary>
        /// 审核之前的准备工作，如果需要验证数据合法性，请重载：验证数据
        /// </summary>
        protected override bool BeforeApporve(object sender, EventArgs e)
        {
            return this.DetailDataValidCheck();
        }

        /// <summary>
        /// 明细数据验证
        /// </summary>
        /// <returns>验证是否通过</returns>
        private bool DetailDataValidCheck()
        {
            bool b = true;
            return b;
        }

        private StringBuilder GetSb(StringBuilder sB, string value)
        {
            if (sB.ToString().IndexOf(value.Trim()) == -1)
            {
                if (sB.Length > 0) sB.Append(",");
                sB.Append(value.Trim());
            }
            return sB;
        }

        /// <summary>
        /// 从主界面获取主表数据对象
        /// </summary>
        /// <returns>主表对象</returns>
        protected override IEntity GetMasterEntityData()
        {
            // Ends the cell edit and accepts changes first, so a value still being typed reaches
            // DtSource before GetDetailEntityData reads the rows.
            this.dgvDetail.EndEdit();
            this.dgvDetail.DtSource.AcceptChanges();
            t_rm_gift_sheet_master entity;           
            // A new sheet gets a fresh entity. A saved sheet reuses the loaded _domainModel, so
            // fields not set below, such as sheet_no, keep their stored values.
            if (_sheetState == SheetState.Add)
            {
                entity = new t_rm_gift_sheet_master();
            }
            else
            {
                entity = (t_rm_gift_sheet_master)_domainModel;
            }
            entity.trans_no = _transNo.ToString();
            entity.cust_no = ucunSupcut.Value;
            entity.pay_way = SIString.TryStr(ucPayway.Value);
            entity.order_man = ucOpertor.Value.Trim();
            // The branch always comes from the global stock number, not from ucBranchNO.
            entity.branch_no= Global.GVar.StockNo;
            entity.memo = this.txtMemo.Text.Trim();
            // A new entity has no approval flag yet and is marked unapproved; a loaded entity
            // keeps its flag.
            if (string.IsNullOrEmpty(entity.approve_flag))
            {
                entity.approve_flag = "0";
            }
            // The operator and operation time are reset to the current user and time on every
            // call, so each save records the latest editor.
            entity.oper_id = Global.GOper.OperId;
            entity.oper_date = DateTime.Now;
            return entity;
        }

        /// <summary>
        /// 获取明细表参数信息
        /// </summary>
        /// <param name="masterEntity">主表信息</param>
        /// <returns>获取明细表参数信息</returns>
        protected override List<IEntity> GetDetailEntityData(IEntity masterEntity)
        {
            var model = (t_rm_gift_sheet_master)masterEntity;
            List<IEntity> detailentity = new List<IEntity>();
            // One detail entity per grid row that has a certificate number; rows with an empty
            // number are skipped. gift_from and gift_to both take that number.
            for (int i = 0; i < dgvDetail.DtSource.Rows.Count; i++)
            {
                if(!string.IsNullOrEmpty(dgvDetail.DtSource.Rows[i]["giftcert_no"].ToString()))
                {
                    var item = new t_rm_gift_sheet_detail
                    {
                        sheet_no = model.sheet_no,
                        gift_from = dgvDetail.DtSource.Rows[i]["giftcert_no"].ToString(),
                        gift_to = dgvDetail.DtSource.Rows[i]["giftcert_no"].ToString(),
                        face_amt = SIString.TryDec(dgvDetail.DtSource.Rows[i]["face_amt"].ToString()),
                        memo = dgvDetail.DtSource.Rows[i]["memo"].ToString(),
                        gift_num = SIString.TryDec(dgvDetail.DtSource.Rows[i]["gift_num"]),
                        gift_type = dgvDetail.DtSource.Rows[i]["gift_type"].ToString(),
                        discount = SIString.TryDec(dgvDetail.DtSource.Rows[i]["discount"].ToString()),
                        discount_amt =
                            SIString.TryDec(dgvDetail.DtSource.Rows[i]["discount_amt"].ToString())
                    };
                    detailentity.Add(item);
                }
            }
           
            return detailentity;
        }
        #endregion

        #region 设置工具栏并权限处理

        /// <summary>
        /// 公共单据编辑按钮状态处理方法
        /// </summary>
        protected override void SetSheetControlsState()
        {
            // Runs after the base method so the items it shows can be hidden again for this sheet
            // type. Only the delete button and the gift-adding button stay in use.
            base.SetSheetControlsState();

            tlMain.Items["tliPosPrint"].Visible = false;
            tlDetailList.Items["detail_add"].Visible = false;
            tlDetailList.Items["detail_additem"].Visible = false;
            tlDetailList.Items["detail_separator1"].Visible = false;
            tlDetailList.Items["detail_separator2"].Visible = false;
            tlDetailList.Items["detail_scan"].Visible = false;
            tlDetailList.Items["detail_copy"].Visible = false;
            tlDetailList.Items["detail_getin"].Visible = false;
            tlDetailList.Items["detail_getout"].Visible = false;
            tlMain.Items["tliPosPrint"].Enabled = false; //pos打印
            // The gift-adding item is created only once, because this method runs again whenever
            // the sheet state changes.
            if (tlDetailList.Items["detail_addgift"] == null)
            {
                ToolStripItem item = tlDetailList.Items.Add("添加礼券(&B)", Resources.sheet_detail_item, tlDetailList_AddGifts);
                item.Name = "detail_addgift";
            }
            //唯一的指定删除
            tlDetailList.Items["detail_del"].Visible = true;

            // Detail editing is allowed for new and saved sheets and turned off once the sheet is
            // approved.
            switch (_sheetState)
            {
                case SheetState.Add:
                    tlDetailList.Enabled = true;
                    break;
                case SheetState.Save:
                    tlDetailList.Enabled = true;
                    break;
                case SheetState.Approved:
                    tlDetailList.Enabled = false;
                    break;
            }
        }
         
        /// <summary>
        /// "工具栏添加礼券"按钮触发程序
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">参数e</param>
        protected void tlDetailList_AddGifts(object sender, EventArgs e)
        {
            // A valid customer and payment method are needed before choosing certificates.
            // GetMasterEntityData also commits any grid edit still in progress.
            if (!MasterDataValiad()) return;
            var value = GetMasterEntityData();
            FrmGiftSelect frm = null;

            // The dialog is modal, and the rows chosen in it come back through
            // tlDetailList_SelectGiftCallback.
            frm = new FrmGiftSelect(_transNo, value, FilterMode.None, string.Empty, false);
            frm.SelectItemsCallback += tlDetailList_SelectGiftCallback;
            frm.ShowDialog();
        }

        void OntxtAmtEvent(object sender, object e)
        {
            if (e is System.Windows.Forms.KeyEventArgs) 
            {
                KeyEventArgs keyArgs = e as KeyEventArgs;
                if (keyArgs != null && keyArgs.KeyCode == Keys.Enter)
                {
                    if (String.IsNullOrEmpty(this.ucPayway.Value))
                    {
                        MsgBox.Show("请选择收款方式！"); return;
                    }

                    this.ReCalcuteDetailAmt();

                    dgvDetail.Refresh();
                }
            }
            else if(e is System.EventArgs) 
            {
                if (String.IsNullOrEmpty(this.ucPayway.Value))
                {
                    MsgBox.Show("请选择收款方式！"); return;
                }

                this.ReCalcuteDetailAmt();

                dgvDetail.Refresh();
            }
        }

        /// <summary>
        /// Passes the current grid rows to CalcDetailSheetAmt with zero for both notAmt and
        /// originalAmt. With an empty grid nothing is called.
        /// </summary>
        private void ReCalcuteDetailAmt()
        {
            decimal notAmt = 0;
            List<DataGridViewRow> detailRows = dgvDetail.Rows.OfType<DataGridViewRow>().ToList();
            if (detailRows.Count > 0)
            {
                CalcDetailSheetAmt(detailRows, notAmt, 0);
            }
        }

        private bool CheckPayStatus(decimal amt, out decimal notAmt)
        {
            bool b = true;
            decimal sumObligatorAmt = 0;
            decimal sumDebtorAmt = 0;
            List<DataGridViewRow> detailRows = null;
            if (dgvDetail.Rows.Count > 0)
            {
                detailRows = dgvDetail.Rows.OfType<DataGridViewRow>().ToList();
            }
            if (detailRows != null)
            {
                foreach (DataGridViewRow dr in detailRows)
                {
                    decimal sheet_amt = SIString.TryDec(dr.Cells["not_amt"].Value);
                    decimal other_amt = SIString.TryDec(dr.Cells["other_amt"].Value);
                    if (sheet_amt > 0)
                    {
                        //应收
                        sumObligatorAmt = sumObligatorAmt + sheet_amt - other_amt;
                    }
                    else
                    {
                        //应付
                        sumDebtorAmt = sumDebtorAmt + sheet_amt - other_amt;
                    }
                }
                sumDebtorAmt = Math.Abs(sumDebtorAmt);
            }
            else
            {
                b = false;
            }
            //应收 amt>0
            if (Math.Abs(amt) > (sumDebtorAmt - sumObligatorAmt) && amt < 0)
            {
                MsgBox.Show(string.Format("本期所有单据金额应向客户收款(输入的金额不能超过最大支出金额),请输入正确的金额！"));
                b = false;
            }
            else if (amt > 0 && sumDebtorAmt < sumObligatorAmt)
            {
                MsgBox.Show(string.Format("本期所有单据金额应向客户付款(输入的金额为负数),请输入正确的金额！"));
                b = true;
            }
            //保证金额不能超过应收金额
            else if (amt > (sumObligatorAmt - sumDebtorAmt) && amt > 0)
            {
                MsgBox.Show(string.Format("本期所有单据金额应向客户收款(输入的金额不能超过最大应收金额),请输入正确的金额！"));
                b = false;
            }
            //应收金额为负数，输入的金额只能是负数才能平衡
            else if (sumObligatorAmt > sumDebtorAmt && amt < 0)
            {
                MsgBox.Show(string.Format("本期所有单据金额应向客户收款(输入的金额为正数),请输入正确的金额！"));
                b = false;
            }
            //金额已经平衡，不再进行金额分配
            else if (sumObligatorAmt == sumDebtorAmt && amt != 0)
            {
                MsgBox.Show(string.Format("本期所有单据金额应向客户收款已平衡！"));
                b = false;
            }
            if (amt == 0)
            {
                if (b)
                {
                    b = false;
                    detailRows.ForEach(row =>
                    {
                        row.Cells["sheet_amt"].Value = 0M;
                    });
                }
            }
            notAmt = sumObligatorAmt - sumDebtorAmt;
            return b;
        }
        /// <summary>
        /// Splits an amount over rows by their not_amt minus other_amt. Rows on the opposite side
        /// are filled in full first, and the rest is handed out in order of not_amt. With notAmt
        /// zero neither branch runs and no cell changes.
        /// </summary>
        private void CalcDetailSheetAmt(List<DataGridViewRow> detailRows, decimal notAmt, decimal originalAmt)
        {
            if (notAmt > 0)//应收，最大负值的开始分配，累计，直至相加等于付款
            {
                // Example: rows with not_amt -30, 50 and 20 (other_amt 10 on the 50 row) and
                // originalAmt 40. has_money becomes -30, so tempAmt is 70.
                decimal has_money = 0;
                foreach (DataGridViewRow row in detailRows)
                {
                    decimal sheet_not_amt = SIString.TryDec(row.Cells["not_amt"].Value);

                    if (sheet_not_amt < 0)
                    {
                        decimal sheet_other_amt = SIString.TryDec(row.Cells["other_amt"].Value);
                        decimal amt = sheet_not_amt - sheet_other_amt;
                        has_money += amt;
                        row.Cells["sheet_amt"].Value = amt;
                    }
                }

                decimal tempAmt = originalAmt - has_money;

                // Keeps rows with a positive not_amt, sorted ascending. Continuing the example,
                // the 20 row takes 20, leaving 50; the 50 row's net of 40 is less than 50, so it
                // takes 40, leaving 10 unassigned.
                detailRows.Where(r =>
                {
                    decimal not_m = SIString.TryDec(r.Cells["not_amt"].Value);
                    if (not_m < 0)
                    {
                        decimal other_m = SIString.TryDec(r.Cells["other_amt"].Value);
                        r.Cells["sheet_amt"].Value = not_m - other_m;
                    }
                    return not_m > 0;
                }).ToList().OrderBy(r =>
                {
                    return r.Cells["not_amt"].Value;
                }).ToList().ForEach(r =>
                {
                    if (tempAmt == 0)
                    {
                        r.Cells["sheet_amt"].Value = 0; return;
                    }
                    decimal sheet_not_amt = SIString.TryDec(r.Cells["not_amt"].Value);
                    decimal sheet_other_amt = SIString.TryDec(r.Cells["other_amt"].Value);
                    if (tempAmt > (sheet_not_amt - sheet_other_amt))
                    {
                        r.Cells["sheet_amt"].Value = sheet_not_amt - sheet_other_amt;
                        tempAmt = tempAmt - (sheet_not_amt - sheet_other_amt);
                    }
                    else
                    {
                        r.Cells["sheet_amt"].Value = tempAmt;
                        tempAmt = 0;
                    }
                });
            }
            else if (notAmt < 0)//应付，最大正值开始分配，累计，直至相加等于付款
            {
                // The mirror case. Example: rows with not_amt 30, -20 and -50 and originalAmt -40.
                // The 30 row is filled first, so has_money is 30 and tempAmt is -70.
                decimal has_money = 0;
                foreach (DataGridViewRow dr in detailRows)
                {
                    decimal sheet_not_amt = SIString.TryDec(dr.Cells["not_amt"].Value);

                    if (sheet_not_amt > 0)
                    {
                        decimal sheet_other_amt = SIString.TryDec(dr.Cells["other_amt"].Value);
                        decimal amt = sheet_not_amt - sheet_other_amt;
                        has_money += amt;
                        dr.Cells["sheet_amt"].Value = amt;
                    }
                }
                decimal tempAmt = originalAmt - has_money;

                // Negative rows are taken from the one nearest zero. In the example, -70 < -20, so
                // that row takes -20, leaving -50; -50 is not less than -50, so the last row takes
                // -50 and tempAmt reaches 0.
                detailRows.Where(r =>
                {
                    decimal not_m = SIString.TryDec(r.Cells["not_amt"].Value);
                    return not_m < 0;
                }).ToList().OrderByDescending(r =>
                {
                    return r.Cells["not_amt"].Value;
                }).ToList().ForEach(r =>
                {
                    if (tempAmt == 0)
                    {
                        r.Cells["sheet_amt"].Value = 0;
                    }
                    decimal sheet_not_amt = SIString.TryDec(r.Cells["not_amt"].Value);
                    decimal sheet_other_amt = SIString.TryDec(r.Cells["other_amt"].Value);
                    if (tempAmt < (sheet_not_amt - sheet_other_amt))
                    {
                        r.Cells["sheet_amt"].Value = sheet_not_amt - sheet_other_amt;
                        tempAmt = tempAmt - (sheet_not_amt - sheet_other_amt);
                    }
                    else
                    {
                        r.Cells["sheet_amt"].Value = tempAmt;
                        tempAmt = 0;
                    }
                });
            }
        }
        protected void tlDetailList_SelectGiftCallback(object sender, SelectGiftEventArgs e)
        {
            // An empty selection returns at once and changes nothing in the grid.
            if (e.DataGridViewRows.Count <= 0)
            {
                return;
            }

            // A blank last row, such as the one added for a new sheet, is removed so the chosen
            // certificates do not follow an empty line.
            if (dgvDetail.Rows.Count > 0 && dgvDetail.DtSource.Rows[dgvDetail.Rows.Count - 1]["giftcert_no"].ToString() == "")
            {
                this.dgvDetail.DtSource.Rows.RemoveAt(this.dgvDetail.Rows.Count - 1);
            }
            AcceptChanges();
            string supcust_no = string.Empty;
            // Selected rows are read from last to first and each one is appended, so picking A
            // then B adds B before A in the grid.
            for (int i = e.DataGridViewRows.Count - 1; i >=0 ; i--)
            {
                supcust_no = SIString.TryStr(e.DataGridViewRows[i].Cells["giftcert_no"].Value);
                // Looks for the certificate among rows already in the grid, with quotes doubled
                // for the filter. Answering No skips just this certificate, and the loop goes on
                // with the rest.
                var row = dgvDetail.DtSource.Select(string.Format(" giftcert_no = '{0}'", (supcust_no ?? string.Empty).Replace("'", "''")));
                if (row.Length > 0)
                {
                    if (MsgBox.ShowYesNo(string.Format("编码为{0}的券号已存在第[{1}]行，是否允许重复输入？", supcust_no, FindSameItem(supcust_no,-1))) == DialogResult.No)
                    {
                        continue;
                    }
                }

                // Builds the row the same way a typed number does: one certificate, gift_from and
                // gift_to equal to its number, and discount 1 so discount_amt equals face_amt.
                DataRow item = dgvDetail.DtSource.NewRow();
                item["giftcert_no"] = e.DataGridViewRows[i].Cells["giftcert_no"].Value.ToString();
                item["gift_from"] = e.DataGridViewRows[i].Cells["giftcert_no"].Value.ToString();
                item["gift_to"] = e.DataGridViewRows[i].Cells["giftcert_no"].Value.ToString();
                item["face_amt"] =
                    SIString.TryDec(e.DataGridViewRows[i].Cells["gift_money"].Value.ToString());
                item["gift_num"] = 1;
                item["gift_type"] = e.DataGridViewRows[i].Cells["gift_type"].Value.ToString();
                item["gift_type_name"] = e.DataGridViewRows[i].Cells["gift_type_name"].Value.ToString();
                item["discount"] = 1.00M;
                item["discount_amt"] =
                    SIString.TryDec(e.DataGridViewRows[i].Cells["gift_money"].Value.ToString()) * 1.00M;
                item["oper_date"] = SIString.TryDateTime(e.DataGridViewRows[i].Cells["oper_date"].Value.ToString());
                
                // Marks the sheet as changed for each certificate that is added.
                _isChange = true;
                dgvDetail.DtSource.Rows.Add(item);
            }
            // Accepting changes before the total is recomputed means txtSheetAmt includes every
            // row just added.
            dgvDetail.DtSource.AcceptChanges();
            this.txtSheetAmt.Text = SIString.TryDec(dgvDetail.DtSource.Compute("Sum(discount_amt)", string.Empty)).ToString("0.00");
        }
        #endregion

        #region 打印

        /// <summary>
        /// 重写打印事件,设置打印参数初始化.
        /// </summary>
        protected override void tlMain_Print(object sender, EventArgs e)
        {
            // The printer gets the grid columns and table plus the header values collected below.
            _printInitData.DgvCols = dgvDetail.ListColumn;
            _printInitData.PrintReportFileName = "";
            _printInitData.PrintSheetType = PrintSheetTypeEnum.SheetQS;
            var paramterValue = new Dictionary<string, object>();
            paramterValue.Add("ItemTable", dgvDetail.DtSource);
            #region 表头信息
            paramterValue.Add("sheet_no", uctlSheetNo.Value);
            // Any state other than Save, including Add, prints the approved label.
            paramterValue.Add("sheet_status", _sheetState == SheetState.Save ? "已保存" : "已审核");
            paramterValue.Add("print_title", "券销售明细");

            paramterValue.Add("PayWayType", this.ucPayway.ObjName);
            paramterValue.Add("sheet_amt", txtSheetAmt.Text.Trim());
            paramterValue.Add("cusName", ucunSupcut.ObjName.Trim());
            paramterValue.Add("branch_name", ucBranchNO.ObjName.Trim());
            paramterValue.Add("memo", txtMemo.Text.Trim());
            paramterValue.Add("saleMan", ucOpertor.ObjName.Trim());
            paramterValue.Add("operatorName", uctvOperId.Value);
            // The operation date is parsed back from the text shown on screen and reprinted in a
            // fixed format.
            paramterValue.Add("oper_date", DateTime.Parse(uctvOperDate.Value).ToString("yyyy-MM-dd HH:mm:ss"));
            paramterValue.Add("confirm_man", uctvConfirmMan.Value);
            // An unset approval date shows as an empty string, and that case prints blank instead
            // of being parsed.
            paramterValue.Add("work_date", uctvWorkDate.Value == "" ? "" : DateTime.Parse(uctvWorkDate.Value).ToString("yyyy-MM-dd HH:mm:ss"));
            #endregion
            _printInitData.ParamterValues = paramterValue;
            PrintSheet2.PrintSheet(_printInitData);
        }
        #endregion
    }
}
