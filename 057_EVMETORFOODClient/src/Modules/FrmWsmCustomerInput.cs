/*
 * Edits one customer record: it builds the basic-info tab from a t_bd_supcust_info model and keeps
 * two grids for the customer's item prices and discount rows. The constructor runs ControlInit,
 * DataInit, SetDataToControl and ScreenInit in that order: fill the lists, load or create _model,
 * copy it to the controls, then set which buttons show and whether the tabs can be edited. Saving
 * runs CheckData, then GetDataFromControl, then Insert or Update, chosen by _isNew. The grid tabs
 * load when their tab is selected and are saved by their own buttons, each handing the whole row
 * list to a BLL insert call. Both grids share _backUpData: CellBeginEdit stores the old value
 * there, and CellEndEdit restores it when a typed code is rejected. Previous/next navigation asks
 * the opener for a customer number through the SetDataEvent delegate.
 */
using System;
using FrmPopup = EVMETOR.FOOD.Client.FormBase.FrmPopup;
using SIPinYinHelper = EVMETOR.Client.Common.ChinesePinYinHelper;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;

using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.Client.FormCommon;

using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.BLL;
using EVMETOR.Renbenor.Util;
using SelectClsPpEventArgs = EVMETOR.Renbenor.Client.FormCommon.SelectClsPpEventArgs;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 客户资料新增修改
    /// </summary>
    public partial class FrmWsmCustomerInput : FrmPopup
    {
        /// <summary>
        /// 设置上下条数据行
        /// </summary>
        /// <param name="next">true:下一条,false:上一条</param>
        /// <returns></returns>
        public delegate string NextOrPreDataRow(bool next);
        /// <summary>
        /// Set by whoever opens the form; btnPre_Click passes false and btnNext_Click passes true,
        /// then load the customer number it returns. While it is null, both navigation buttons do
        /// nothing.
        /// </summary>
        public NextOrPreDataRow SetDataEvent;

        /// <summary>
        /// 是否更新资料
        /// </summary>
        public bool IsUpdateData
        {
            // Becomes true once SaveData succeeds or btnNew_Click starts a blank record; only the
            // constructor sets it back to false, so it stays true for the rest of the form's life.
            get { return _isUpdateData; }
        }

        #region private variables

        /// <summary>
        /// 是否新增
        /// </summary>
        private bool _isNew;

        /// <summary>
        /// 当前客户资料
        /// </summary>
        private t_bd_supcust_info _model;

        /// <summary>
        /// 是否更新资料
        /// </summary>
        private bool _isUpdateData;

        /// <summary>
        /// 区域
        /// </summary>
        private string _regionNo = string.Empty;

        //备份数据
        protected object _backUpData;

        /// <summary>
        /// Filled by reference from FindSameItem or FindSameItemYh when a duplicate row is found,
        /// and shown by the CellEndEdit handlers in the branch where that search reported a
        /// duplicate.
        /// </summary>
        private string _Msg;

        /// <summary>
        /// 客户资料-区域
        /// </summary>
        private BDSupcustAreaBll _bDSupcustAreaBll = new BDSupcustAreaBll();

        /// <summary>
        /// 客户资料-客户信息
        /// </summary>
        private BDSupcustInfoBll _bDSupcustInfoBll = new BDSupcustInfoBll();
        /// <summary>
        /// Writes the item-price grid: dgvItem_Save hands it the full list of non-blank rows
        /// together with the customer number.
        /// </summary>
        private BDSupcustItemBll _supcustItemBll = new BDSupcustItemBll();
        /// <summary>
        /// Writes the discount grid: dgvYh_Save hands it the rows together with the customer number
        /// and the current cmbUseWay index.
        /// </summary>
        private BDSupcustClsBll _supcustClsBll = new BDSupcustClsBll();
        /// <summary>
        /// Used three ways: the item-number lookup in dgvItem_CellEndEdit, and the loaders that
        /// fill both grids (GetSupcustItemInfo and GetSupcustYhInfo).
        /// </summary>
        private BDItemInfoBll _itemInfoBll = new BDItemInfoBll();
        /// <summary>
        /// GetClsOrPpInfo queries this BLL by item_clsno when cmbUseWay is at index 0.
        /// </summary>
        private BDItemClsBll _clsInfoBll = new BDItemClsBll();
        /// <summary>
        /// GetClsOrPpInfo queries this BLL by item_brandno when cmbUseWay is at any other index.
        /// </summary>
        private BDItemBrandBll _ppInfoBll = new BDItemBrandBll();
        #endregion

        #region 初始化

        /// <summary>
        /// 客户管理
        /// </summary>
        /// <param name="regionNo">区域</param>
        /// <param name="customerId">客户编码</param>
        public FrmWsmCustomerInput(string regionNo, string customerId, FuncMode muMode)
        {
            // Must run first, because every step below reads or fills controls that it creates.
            InitializeComponent();
            // Kept for later, because both DataInit and btnNew_Click put this region on each blank
            // record they create.
            _regionNo = regionNo;

            _isUpdateData = false;

            //客户编码为空则为新增,否则为修改
            if (string.IsNullOrEmpty(customerId))
            {
                _isNew = true;
            }
            else
            {
                _isNew = false;
            }

            // The order matters. The lists must be filled before SetDataToControl selects items in
            // them, DataInit must create _model before it is copied to the screen, and ScreenInit
            // comes last because it reads _model.mbranch_no and, for a new record, copies the
            // finished controls back into _model.
            ControlInit();

            DataInit(customerId);

            SetDataToControl();

            ScreenInit();

            // ScreenInit has already set Visible on these buttons; the grant only sets Enabled, so
            // a button can be shown but disabled for users without edit rights.
            this.MenuModel = muMode;
            btnNew.Enabled = MenuModel.GrantEdit;
            btnSave.Enabled = MenuModel.GrantEdit;
        }

        /// <summary>The menu's customer file (FrmMenu creates its forms without arguments): a new customer.</summary>
        public FrmWsmCustomerInput()
            : this(string.Empty, string.Empty, new FuncMode())
        {
        }

        /// <summary>
        /// Handles the form's Load event (wired in the designer under this name).
        /// </summary>
        private void FrmVipInfo_Load(object sender, EventArgs e)
        {
            // FrmMenu hands its grants in through MenuModel after the constructor.
            btnNew.Enabled = MenuModel.GrantEdit;
            btnSave.Enabled = MenuModel.GrantEdit;
            // The item grid's columns are fixed, so they are set once here. The discount grid's
            // columns depend on cmbUseWay and are rebuilt each time its tab is selected.
            dgvItem.ListColumn = SetDgvItemColumns();
            this.SetDataGridViewColumns(dgvItem, this.Name, 1);
            dgvItem.FooterVisible = false;
            // Removing each handler before adding it keeps exactly one subscription, even if this
            // code runs more than once.
            this.dgvItem.CellBeginEdit -= this.dgvItem_CellBeginEdit;
            this.dgvItem.CellBeginEdit += this.dgvItem_CellBeginEdit;
            this.dgvItem.CellEndEdit -= this.dgvItem_CellEndEdit;
            this.dgvItem.CellEndEdit += this.dgvItem_CellEndEdit;
        }

        /// <summary>
        /// 控件初始化
        /// </summary>
        private void ControlInit()
        {
            //区域绑定
            cmbRegionNo.DataSource = _bDSupcustAreaBll.Select(null);
            // These member names must match the columns returned by the area query, because
            // SetDataToControl picks the region by SelectedValue and GetDataFromControl reads
            // region_no back the same way.
            cmbRegionNo.ValueMember = "supcust_clsno";
            cmbRegionNo.DisplayMember = "supcust_clsname";
            
            //付款注明
            cmbPayflag.Items.Clear();
            // Each ListItem pairs a stored ID with the text shown. GetDataFromControl and
            // CheckChange cast SelectedItem to ListItem for this combo without a null check, so an
            // item must be selected even though the designer hides this combo.
            cmbPayflag.Items.Add(new ListItem("0", "正常"));
            cmbPayflag.Items.Add(new ListItem("1", "冻结"));

            //是否允许订货
            cmbOrderFlag.Items.Clear();
            // Like cmbPayflag, this combo is read with an unchecked ListItem cast, so it needs a
            // selection at all times.
            cmbOrderFlag.Items.Add(new ListItem("0", "正常"));
            cmbOrderFlag.Items.Add(new ListItem("1", "冻结"));

            //客户类别
            BDBaseCodeBll basecodeBll = new BDBaseCodeBll();
            // Customer types come from the base-code table, filtered so that type_no equals the
            // given code; the combo value is code_id and the text shown is code_name.
            ListParams lsParams = new ListParams();
            lsParams.Clear();
            lsParams.Add("type_no", ComparOperators.Equal, ParamDataType.String, "CT");
            cmbSupType.DataSource = basecodeBll.Select(lsParams);
            cmbSupType.ValueMember = "code_id";
            cmbSupType.DisplayMember = "code_name";

            //结算方式
            cmbCheckOutFlag.Items.Clear();
            // CheckData ties two of these IDs to fields: "1" requires txtCheckOutDay and "2"
            // requires txtCheckOutDate.
            cmbCheckOutFlag.Items.Add(new ListItem("0", "临时指定"));
            cmbCheckOutFlag.Items.Add(new ListItem("1", "指定账期"));
            cmbCheckOutFlag.Items.Add(new ListItem("2", "指定日期"));
            cmbCheckOutFlag.Items.Add(new ListItem("3", "货到付款"));

            //优惠方式
            cmbUseWay.Items.Clear();
            // The discount tab reads this combo by SelectedIndex, not by ID. Index 0 takes the
            // category path and index 1 the brand path, and the index is saved as use_way; for
            // example, choosing the second item saves "1". Reordering these two items would change
            // the saved values.
            cmbUseWay.Items.Add(new ListItem("0", "类别"));
            cmbUseWay.Items.Add(new ListItem("1", "品牌"));

            //取价标记
            cmbRalvibexFlag.Items.Clear();
            // The IDs are not in index order: index 3 holds "A" and index 4 holds "9". Select
            // items here by ID through SetValue, not by position, except for the documented
            // default at index 1.
            cmbRalvibexFlag.Items.Add(new ListItem("0", "进货价"));
            cmbRalvibexFlag.Items.Add(new ListItem("1", "批发价"));
            cmbRalvibexFlag.Items.Add(new ListItem("2", "零售价"));
            cmbRalvibexFlag.Items.Add(new ListItem("A", "会员价1"));
            cmbRalvibexFlag.Items.Add(new ListItem("9", "配送价"));
            cmbRalvibexFlag.Items.Add(new ListItem("3", "当前成本价"));
            cmbRalvibexFlag.Items.Add(new ListItem("4", "最近进货价"));
            cmbRalvibexFlag.Items.Add(new ListItem("5", "最近售价"));
            cmbRalvibexFlag.Items.Add(new ListItem("8", "价格为零"));

            cmbRalvibexFlag.Items.Add(new ListItem("B", "会员价2"));
            cmbRalvibexFlag.Items.Add(new ListItem("C", "会员价3"));
            cmbRalvibexFlag.Items.Add(new ListItem("D", "会员价4"));
            cmbRalvibexFlag.Items.Add(new ListItem("E", "会员价5"));
            cmbRalvibexFlag.Items.Add(new ListItem("F", "批发价1"));
            cmbRalvibexFlag.Items.Add(new ListItem("G", "批发价2"));
            cmbRalvibexFlag.Items.Add(new ListItem("H", "批发价3"));
            cmbRalvibexFlag.Items.Add(new ListItem("I", "批发价4"));
            cmbRalvibexFlag.Items.Add(new ListItem("J", "批发价5"));
            cmbRalvibexFlag.Items.Add(new ListItem("K", "批发价6"));
            cmbRalvibexFlag.Items.Add(new ListItem("L", "批发价7"));
            cmbRalvibexFlag.Items.Add(new ListItem("M", "批发价8"));
            cmbRalvibexFlag.Items.Add(new ListItem("7", "无"));

            // Defaults are chosen only for new records; for existing ones SetDataToControl selects
            // the items from _model. Because every list is cleared and refilled above, calling
            // ControlInit again from btnNew_Click or the navigation buttons rebuilds the lists
            // without duplicating them.
            if (_isNew)
            {
                //区域
                if (cmbRegionNo.Items.Count > 0)
                {
                    // The count check matters for the two data-bound combos, whose tables can come
                    // back empty; setting index 0 on an empty list would throw.
                    cmbRegionNo.SelectedIndex = 0;
                }

                //付款标记
                if (cmbPayflag.Items.Count > 0)
                {
                    cmbPayflag.SelectedIndex = 0;
                }

                //是否允许订货
                if (cmbOrderFlag.Items.Count > 0)
                {
                    cmbOrderFlag.SelectedIndex = 0;
                }

                //客户类别
                if (cmbSupType.Items.Count > 0)
                {
                    cmbSupType.SelectedIndex = 0;
                }

                //结算方式
                if (cmbCheckOutFlag.Items.Count > 0)
                {
                    cmbCheckOutFlag.SelectedIndex = 0;
                }

                //取价标记
                if (cmbRalvibexFlag.Items.Count > 0)
                {
                    // Index 1 is the item with id "1", matching the ralvibex_level default of "1" set
                    // in DataInit; the two must be changed together.
                    cmbRalvibexFlag.SelectedIndex = 1;
                }

                //优惠方式
                if (cmbUseWay.Items.Count > 0)
                {
                    cmbUseWay.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// 控件初始化
        /// </summary>
        private void ScreenInit()
        {
            if (_isNew)
            {
                // A record that has not been saved has no place in the opener's list, so previous
                // and next are hidden.
                this.btnPre.Visible = false;
                this.btnNext.Visible = false;

                this.btnNew.Visible = true;
                this.btnSave.Visible = true;
                this.txtSupcustNo.ReadOnly = false;
                this.tblCust.Enabled = true;
                this.txtSupcustNo.Focus();
                // Copies the freshly initialised controls into _model, so CheckChange reports no
                // change until the user edits something. Without this, closing an untouched new
                // form would prompt to save.
                GetDataFromControl();
            }
            else
            {
                this.btnPre.Visible = true;
                this.btnNext.Visible = true;

                this.btnNew.Visible = true;
                this.txtSupcustNo.ReadOnly = true;

                // An existing record whose mbranch_no is "000" or null is shown read-only.
                // Disabling tblCust disables the controls on all three tabs, and the new and save
                // buttons are hidden.
                if (_model.mbranch_no == "000" || _model.mbranch_no == null)
                {
                    this.tblCust.Enabled = false;
                    this.btnNew.Visible = false;
                    this.btnSave.Visible = false;
                }
                else
                {
                    this.tblCust.Enabled = true;
                    this.btnNew.Visible = true;
                    this.btnSave.Visible = true;
                }
            }
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="customerId"></param>
        private void DataInit(string customerId)
        {

            //如果客户编码为空，则为新增
            if (SIString.TryStr(customerId).Trim() == string.Empty)
            {
                // Defaults for a new record: the region passed to the constructor, the current
                // branch, "0" for the pay and order flags (the first item in each list), and a
                // discount of 1.0.
                _model = new t_bd_supcust_info();
                _model.region_no = _regionNo;
                _model.mbranch_no = GVar.BranchNo;
                _model.pay_flag  = "0";
                _model.order_flag = "0";
                // The default price level is "1", which selects the second cmbRalvibexFlag item; this
                // agrees with SelectedIndex = 1 set in ControlInit for new records.
                _model.ralvibex_level = "1";
                _model.discount = 1.0M;
            }
            else
            {
                // The "C" argument matches the supcust_flag that GetDataFromControl writes. The
                // as-cast yields null if the result is not a t_bd_supcust_info, and that case is
                // handled below.
                _model = _bDSupcustInfoBll.GetEntity("C", customerId) as t_bd_supcust_info;
            }

            if (_model == null)
            {
                // A customer number that is not found gives an empty model without the new-record
                // defaults; ScreenInit then sees a null mbranch_no and locks the form.
                _model = new t_bd_supcust_info();
            }
        }

        /// <summary>
        /// 数据与界面绑定
        /// </summary>
        private void SetDataToControl()
        {
            if (_model == null)
            {
                // DataInit never leaves _model null, so this return is reached only if
                // SetDataToControl is called before DataInit.
                return;
            }

            // txtSupName is set before txtSubNo on purpose: its TextChanged handler overwrites
            // txtSubNo with a code derived from the name, and the stored sub_no set next replaces
            // it.
            this.txtSupcustNo.Text = SIString.TryStr(_model.supcust_no);       //客户编码
            this.txtSupName.Text = SIString.TryStr(_model.sup_name);       //客户名称
            this.txtSubNo.Text = SIString.TryStr(_model.sub_no);       //助记码

            this.txtSupMan.Text = SIString.TryStr(_model.sup_man);       //联系人
            this.txtMobile.Text = SIString.TryStr(_model.mobile);       //移动电话
            this.txtSupTel.Text = SIString.TryStr(_model.sup_tel);       //电话
            this.txtSupAddr.Text = SIString.TryStr(_model.sup_addr);       //地址
            this.txtSupFax.Text = SIString.TryStr(_model.sup_fax);       //传真
            this.txtZip.Text = SIString.TryStr(_model.zip);       //邮政编码
            this.txtSupEmail.Text = SIString.TryStr(_model.sup_email);       //Email地址



            // Numbers are formatted for display, but CheckChange compares parsed decimals, so a
            // display such as "1.00" against a stored 1.0M does not count as a change.
            this.txtDiscount.Text = SIString.TryDec(_model.discount).ToString(GVar.NumberFormat);  //折扣比率
            this.ucOperId.Value = SIString.TryStr(_model.oper_id);   //业务员

            // The data-bound combos are selected through SelectedValue, and the ListItem combos
            // through the SetValue extension of ComboBoxEx.
            this.cmbRegionNo.SelectedValue = SIString.TryStr(_model.region_no);       //区域
            this.cmbPayflag.SetValue(SIString.TryStr(_model.pay_flag));       //冻结账款
            this.cmbSupType.SelectedValue = SIString.TryStr(_model.sup_type);       //客户类别
            this.cmbOrderFlag.SetValue(SIString.TryStr(_model.order_flag));       //是否冻结业务
            this.cmbCheckOutFlag.SetValue(SIString.TryStr(_model.check_out_flag));       //结算方式
            this.txtSupAcctBank.Text = SIString.TryStr(_model.sup_acct_back);       //开户行
            this.cmbRalvibexFlag.SetValue(SIString.TryStr(_model.ralvibex_level));       //取价标记
            this.txtSupAcctNo.Text = SIString.TryStr(_model.sup_acct_no);       //账号
            this.txtCheckOutDay.Text = SIString.TryDec(_model.check_out_day).ToString(GVar.NumberFormat);  //结账周期
            this.txtShopCard.Text = SIString.TryStr(_model.shopcard);       //营业执照
            this.txtCheckOutDate.Text = SIString.TryStr(_model.check_out_date);       //月结日期
            this.txtSupTaxNo.Text = SIString.TryStr(_model.sup_tax_no);       //税务登记号
            this.txtCreditAmt.Text = SIString.TryDec(_model.credit_amt).ToString(GVar.AmountFormat);   //信誉额度
            this.cmbUseWay.SetValue(SIString.TryStr(_model.use_way));       //优惠方式
            this.txtMemo.Text = SIString.TryStr(_model.memo);       //备注

            // Only "000" gets the fixed head-office label; any other value shows GVar.BranchName,
            // the name of the current branch, not a name looked up from mbranch_no.
            if (_model.mbranch_no=="000")
            {
                this.txtBranch.Text="总部";
            }
            else
            {
                this.txtBranch.Text=GVar.BranchName;
            }
        }

        #endregion

        #region 内部方法

        /// <summary>
        /// 界面内容与数据绑定
        /// </summary>
        private void GetDataFromControl()
        {
            // Overwrites every editable field of _model from the screen, including the fixed
            // supcust_flag "C" and mbranch_no, so it must run after CheckData and before Insert or
            // Update.
            _model.supcust_no = this.txtSupcustNo.Text.Trim();       //客户编码
            _model.supcust_flag = "C";       //客户标记
            _model.sup_name = this.txtSupName.Text.Trim();       //客户名称
            _model.sub_no = this.txtSubNo.Text.Trim();       //助记码

            _model.sup_man = this.txtSupMan.Text.Trim();       //联系人
            _model.mobile = this.txtMobile.Text.Trim();       //移动电话
            _model.sup_tel = this.txtSupTel.Text.Trim();       //电话
            _model.sup_addr = this.txtSupAddr.Text.Trim();       //地址
            _model.sup_fax = this.txtSupFax.Text.Trim();       //传真
            _model.zip = this.txtZip.Text.Trim();       //邮政编码
            _model.sup_email = this.txtSupEmail.Text.Trim();       //Email地址

            // Text is parsed with SIString.TryDec here, the same parse CheckChange uses, so the
            // two methods agree on what counts as unchanged.
            _model.discount = SIString.TryDec(this.txtDiscount.Text.Trim());       //折扣比率
            _model.oper_id = this.ucOperId.Value.Trim();       //业务员

            _model.region_no = SIString.TryStr(cmbRegionNo.SelectedValue);              //区域
            // The pay, order and use-way combos are cast without a null check; the check-out and
            // price combos below are guarded and keep their previous model value when nothing is
            // selected.
            _model.pay_flag = ((ListItem)cmbPayflag.SelectedItem).ID;              //付款标记
            _model.sup_type = SIString.TryStr(cmbSupType.SelectedValue);              //客户类别
            _model.order_flag = ((ListItem)cmbOrderFlag.SelectedItem).ID;              //是否允许订货
            if (cmbCheckOutFlag.SelectedItem != null) _model.check_out_flag = ((ListItem)cmbCheckOutFlag.SelectedItem).ID;              //结算方式
            _model.sup_acct_back = this.txtSupAcctBank.Text.Trim();    //开户行
            if (cmbRalvibexFlag.SelectedItem != null) _model.ralvibex_level = ((ListItem)cmbRalvibexFlag.SelectedItem).ID;              //取价标记
            _model.sup_acct_no = this.txtSupAcctNo.Text.Trim();    //账号
            _model.check_out_day = SIString.TryDec(this.txtCheckOutDay.Text.Trim());       //结账周期
            _model.shopcard = this.txtShopCard.Text.Trim();       //工商执照号
            _model.check_out_date = SIString.TryDec(this.txtCheckOutDate.Text.Trim());       //月结日期
            _model.sup_tax_no = this.txtSupTaxNo.Text.Trim();       //税务登记号
            _model.credit_amt = SIString.TryDec(this.txtCreditAmt.Text.Trim());       //信誉额度
            _model.use_way = ((ListItem)cmbUseWay.SelectedItem).ID;              //优惠方式
            _model.memo = this.txtMemo.Text.Trim();       //备注
            // The record is stamped with the current branch on every save, so saving an existing
            // record also moves it to this branch.
            _model.mbranch_no = GVar.BranchNo;       //操作机构
        }

        /// <summary>
        /// 检查用户是否修改过数据
        /// </summary>
        /// <param name="model">数据模型</param>
        /// <returns></returns>
        private bool CheckChange(t_bd_supcust_info model)
        {
            // Any field that differs from the model after trimming counts as a change; string
            // fields that are null in the model count as empty text.
            if (SIString.TryStr(model.supcust_no) != (this.txtSupcustNo.Text.Trim()))
            {
                return true;
            }

            if (SIString.TryStr(model.sup_name) != (this.txtSupName.Text.Trim()))
            {
                return true;
            }

            if (SIString.TryStr(model.sub_no) != (this.txtSubNo.Text.Trim()))
            {
                return true;
            }

            if (SIString.TryStr(model.sup_man) != (this.txtSupMan.Text.Trim()))
            {
                return true;
            }

            if (SIString.TryStr(model.mobile) != (this.txtMobile.Text.Trim()))
            {
                return true;
            }

            if (SIString.TryStr(model.sup_tel) != (this.txtSupTel.Text.Trim()))
            {
                return true;
            }

            if (SIString.TryStr(model.sup_addr) != (this.txtSupAddr.Text.Trim()))
            {
                return true;
            }

            if (SIString.TryStr(model.sup_fax) != (this.txtSupFax.Text.Trim()))
            {
                return true;
            }

            if (SIString.TryStr(model.zip) != (this.txtZip.Text.Trim()))
            {
                return true;
            }

            if (SIString.TryStr(model.sup_email) != (this.txtSupEmail.Text.Trim()))
            {
                return true;
            }
            // Decimal fields compare the stored value with the parsed text, so "1" and "1.0" are
            // equal; the string fields above compare trimmed text.
            if (model.discount != SIString.TryDec(this.txtDiscount.Text.Trim()))
            {
                return true;
            }

            if (SIString.TryStr(model.oper_id) != (this.ucOperId.Value.Trim()))
            {
                return true;
            }

            if (SIString.TryStr(model.region_no) != (SIString.TryStr(cmbRegionNo.SelectedValue)))
            {
                return true;
            }

            // The same unchecked ListItem casts as in GetDataFromControl, so CheckChange also
            // needs these combos to have a selection.
            if (SIString.TryStr(model.pay_flag) != (((ListItem)cmbPayflag.SelectedItem).ID))
            {
                return true;
            }

            if (SIString.TryStr(model.sup_type) != (SIString.TryStr(cmbSupType.SelectedValue)))
            {
                return true;
            }

            if (SIString.TryStr(model.order_flag) != (((ListItem)cmbOrderFlag.SelectedItem).ID))
            {
                return true;
            }

            // When no check-out item is selected, this field is not treated as a change, which
            // matches GetDataFromControl leaving the model value as it is in that case.
            if (cmbCheckOutFlag.SelectedItem != null && SIString.TryStr(model.check_out_flag) != (((ListItem)cmbCheckOutFlag.SelectedItem).ID))
            {
                return true;
            }

            if (SIString.TryStr(model.sup_acct_back) != (this.txtSupAcctBank.Text.Trim()))
            {
                return true;
            }

            if (cmbRalvibexFlag.SelectedItem != null && SIString.TryStr(model.ralvibex_level) != (((ListItem)cmbRalvibexFlag.SelectedItem).ID))
            {
                return true;
            }

            if (SIString.TryStr(model.sup_acct_no) != (this.txtSupAcctNo.Text.Trim()))
            {
                return true;
            }

            if (model.check_out_day!=SIString.TryDec(this.txtCheckOutDay.Text.Trim()))
            {
                return true;
            }

            if (SIString.TryStr(model.shopcard) != (this.txtShopCard.Text.Trim()))
            {
                return true;
            }

            if (model.check_out_date != (SIString.TryDec(this.txtCheckOutDate.Text.Trim())))
            {
                return true;
            }

            if (SIString.TryStr(model.sup_tax_no) != (this.txtSupTaxNo.Text.Trim()))
            {
                return true;
            }

            if (model.credit_amt != (SIString.TryDec(this.txtCreditAmt.Text.Trim())))
            {
                return true;
            }

            if (SIString.TryStr(model.use_way) != (((ListItem)cmbUseWay.SelectedItem).ID))
            {
                return true;
            }

            if (SIString.TryStr(model.memo) != (this.txtMemo.Text.Trim()))
            {
                return true;
            }

            // Reached only when every compared field matches; the fields in the two grids are
            // never compared here.
            return false;

        }

        /// <summary>
        /// 检测输入数据的合法性
        /// </summary>
        /// <returns></returns>
        private bool CheckData()
        {
            // Checks run in a fixed order, and the first failure shows its message, moves focus to
            // that field and returns false, so only one problem is reported per attempt.
            if (string.IsNullOrEmpty(this.txtSupcustNo.Text))
            {
                MsgBox.Show("客户编码不允许为空!");
                this.txtSupcustNo.Focus();
                return false;
            }

            if (string.IsNullOrEmpty(this.txtSupName.Text))
            {
                MsgBox.Show("客户名称不允许为空!");
                this.txtSupName.Focus();
                return false;
            }

            // The region combo's text is empty when the area table has no rows, so an empty area
            // list blocks every save.
            if (string.IsNullOrEmpty(this.cmbRegionNo.Text))
            {
                MsgBox.Show("区域不允许为空！");
                this.cmbRegionNo.Focus();
                return false;
            }

            if (!string.IsNullOrEmpty(this.txtMobile.Text))
            {
                // A non-empty mobile number must be 11 or 12 characters long; for example, 10
                // digits is rejected and 11 digits passes.
                if (SIString.TryStr(this.txtMobile.Text).Length != 11 &&
                    SIString.TryStr(this.txtMobile.Text).Length != 12)
                {
                    MsgBox.Show("您输入的手机号码位数不对！");
                    this.txtMobile.Focus();
                    return false;
                }
            }

            // This check also changes a field: an empty mnemonic code is filled from the name
            // through SIPinYinHelper.ChineseCap. Because this happens before the check-out checks,
            // it stays filled even if a later check fails.
            if (string.IsNullOrEmpty(this.txtSubNo.Text) && !string.IsNullOrEmpty(this.txtSupName.Text))
            {
                this.txtSubNo.Text = SIPinYinHelper.ChineseCap(this.txtSupName.Text.Trim());
            }

            // The check-out combo decides which follow-up field is required: ID "1" needs
            // txtCheckOutDay and ID "2" needs txtCheckOutDate; the other IDs need neither.
            if (cmbCheckOutFlag.SelectedItem != null && ((ListItem)cmbCheckOutFlag.SelectedItem).ID == "1" && string.IsNullOrEmpty(this.txtCheckOutDay.Text.Trim()))
            {
                MsgBox.Show("指定账期下，结账周期不允许为空!");
                this.txtCheckOutDay.Focus();
                return false;
            }

            if (cmbCheckOutFlag.SelectedItem != null && ((ListItem)cmbCheckOutFlag.SelectedItem).ID == "2" && string.IsNullOrEmpty(this.txtCheckOutDate.Text.Trim()))
            {
                MsgBox.Show("指定日期下，月结日期不允许为空!");
                this.txtCheckOutDate.Focus();
                return false;
            }

            //检测客户编码冲突
            if (_isNew)
            {
                // The duplicate check runs only for new records, because an existing record's
                // number is read-only in ScreenInit. Exists is given a model with only supcust_no
                // set.
                if (_bDSupcustInfoBll.Exists(new t_bd_supcust_info() { supcust_no = this.txtSupcustNo.Text.Trim() }))
                {
                    MsgBox.Show("客户编号[" + this.txtSupcustNo.Text.Trim() + "]已经存在，请重新输入！");
                    this.txtSupcustNo.Focus();
                    return false;
                }
            }


            return true;
        }

        /// <summary>
        /// 当前数据保存
        /// </summary>
        /// <returns></returns>
        private bool SaveData()
        {
            // A failed check returns before GetDataFromControl, so _model keeps its last saved
            // values and CheckChange still sees the screen edits.
            if (!CheckData())
            {
                return false;
            }
            GetDataFromControl();

            // _isNew picks Insert or Update. It is cleared after a successful save, so pressing
            // save again on the same record updates it.
            if (_isNew)
            {
                _bDSupcustInfoBll.Insert((t_bd_supcust_info)_model);
            }
            else
            {
                _bDSupcustInfoBll.Update((t_bd_supcust_info)_model);
            }

            MsgBox.Show("保存成功！");
            _isUpdateData = true;
            _isNew = false;

            return true;
        }

        #endregion

        #region partial controls event

        /// <summary>
        /// 保存按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // The result is not used; a failed check has already shown its message inside
            // CheckData.
            SaveData();
        }

        /// <summary>
        /// 关闭按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // The save prompt appears only when a MenuModel exists, it grants edit rights, and
            // CheckChange finds an edit. Users without edit rights close straight away, and any
            // edits are discarded.
            if (this.MenuModel != null && this.MenuModel.GrantEdit && CheckChange(_model))
            {
                if (MsgBox.ShowYesNo("存在修改数据,是否保存？") == DialogResult.Yes)
                {
                    // The form stays open when the save fails validation, so those edits are kept.
                    if (!SaveData())
                    {
                        return;
                    }
                }
            }

            Close();
        }

        /// <summary>
        /// 新增按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNew_Click(object sender, EventArgs e)
        {
            // With unsaved edits, "Yes" runs SaveData because of the short-circuit &&. Only a
            // failed save returns; answering "No", or a successful save, both go on to start a
            // blank record, and "No" discards the edits.
            if (CheckChange(_model))
            {
                if (MsgBox.ShowYesNo("存在修改数据,是否保存？") == DialogResult.Yes && !SaveData())
                {
                    // If the save fails, the form stays on the current record and no new blank
                    // record is started.
                    return;
                }
                else
                {
                    // A new entry is set up with only region_no and ralvibex_level; mbranch_no is left
                    // unset here and is filled by GetDataFromControl below.
                    _isNew = true;
                    // IsUpdateData turns true here even though nothing has been saved.
                    _isUpdateData = true;

                    _model = new t_bd_supcust_info();
                    _model.region_no = _regionNo;//分区
                    _model.ralvibex_level = "1";

                    // ControlInit must run while _isNew is true so the default items are selected.
                    // SetDataToControl then pushes the sparse model to the screen, and
                    // GetDataFromControl copies the screen back so _model matches what CheckChange
                    // will compare. Selecting tab 0 returns to the basic-info page.
                    ControlInit();
                    SetDataToControl();
                    GetDataFromControl();
                    ScreenInit();
                    tblCust.SelectedIndex = 0;
                }
            }
            else
            {
                // Same blank-record start as the branch above, used when there were no edits to
                // ask about.
                _isNew = true;
                _isUpdateData = true;

                _model = new t_bd_supcust_info();
                _model.region_no = _regionNo;//分区
                _model.ralvibex_level = "1";

                ControlInit();
                SetDataToControl();
                GetDataFromControl();
                ScreenInit();
                tblCust.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 上一条
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPre_Click(object sender, EventArgs e)
        {
            if (SetDataEvent != null)
            {
                // The current entries are validated before moving but not saved; on the next
                // record the form shows that record's stored data.
                if (CheckData())
                {
                    string supcust_no = SetDataEvent(false);

                    // When the opener returns the number already shown, the form stays as it is
                    // and nothing is reloaded.
                    if (_model.supcust_no == supcust_no)
                    {
                        return;
                    }

                    // The reload repeats the constructor's order: lists, then model, then
                    // controls. ControlInit may still see _isNew as true and select defaults, but
                    // SetDataToControl then replaces them with the loaded values.
                    ControlInit();

                    DataInit(supcust_no);

                    SetDataToControl();

                    // Must be cleared before ScreenInit so it takes the existing-record branch,
                    // which shows navigation and applies the branch lock.
                    _isNew = false;
                    ScreenInit();
                    tblCust.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// 下一条按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (SetDataEvent != null)
            {
                if (CheckData())
                {
                    // Same path as btnPre_Click, except that true asks the opener for the next
                    // customer instead of the previous one.
                    string supcust_no = SetDataEvent(true);

                    if (_model.supcust_no == supcust_no)
                    {
                        return;
                    }

                    ControlInit();

                    DataInit(supcust_no);

                    SetDataToControl();

                    _isNew = false;
                    ScreenInit();
                    tblCust.SelectedIndex = 0;
                }
            }
        }

        #endregion

        private void txtSupName_TextChanged(object sender, EventArgs e)
        {
            // Runs on every change to the name, including while SetDataToControl loads a record,
            // and replaces any mnemonic code typed by hand.
            this.txtSubNo.Text = SIPinYinHelper.ChineseCap(this.txtSupName.Text.Trim());
        }


        /// <summary>
        /// 控制回车当作tab并且不响应回车事件；TAB
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmWsmCustomerInput_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in the designer, so the form sees Enter before the focused
            // control. KeyData must equal Keys.Enter exactly, so Shift+Enter or Ctrl+Enter are not
            // turned into Tab.
            if (e.KeyData == Keys.Enter)
            {
                SendKeys.Send("{TAB}");
            }
        }

        #region 客户-商品行Tab页

        /// <summary>
        /// 数据字段列表
        /// </summary>
        /// <returns></returns>
        private List<object> SetDgvItemColumns()
        {
            // These column names must match the table returned by GetSupcustItemInfo and the
            // fields that dgvItem_CellEndEdit writes; item_clsname is written to the row but is
            // not listed as a column here.
            List<object> dataParam = new List<object>()
            {
                new DataColumnParm("item_no", "货号", 100, AlignmentMethod.MiddleLeft,false,GlobalFormatType.字符型,PriceGrantType.License,true,false),
                new DataColumnParm("item_subno", "自定义码"),
                new DataColumnParm("item_name", "品名", 100, AlignmentMethod.MiddleLeft),
                new DataColumnParm("appointed_price", "约定价格", 80, AlignmentMethod.MiddleRight
                    ,false,GlobalFormatType.金额,PriceGrantType.心理价权限,true,false),
                new DataColumnParm("last_price", "最近价", 70, AlignmentMethod.MiddleRight,false,GlobalFormatType.金额,PriceGrantType.心理价权限,true,true),
                new DataColumnParm("top_price", "最高价", 70, AlignmentMethod.MiddleRight,false,GlobalFormatType.金额,PriceGrantType.心理价权限,true,true),
                new DataColumnParm("bottom_price", "最低价", 70, AlignmentMethod.MiddleRight,false,GlobalFormatType.金额,PriceGrantType.心理价权限,true,true),  
                new DataColumnParm("memo", "备注", 40, AlignmentMethod.MiddleLeft,false,GlobalFormatType.字符型,PriceGrantType.License,true,false)
            };

            return dataParam;
        }

        /// <summary>
        /// 备份单元格变更前的数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void dgvItem_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (dgvItem.CurrentCell != null)
            {
                // Saves the value from before the edit into the shared _backUpData, which
                // dgvItem_CellEndEdit writes back when it rejects a typed item number.
                _backUpData = dgvItem.CurrentCell.Value;
            }
        }

        /// <summary>
        /// 单元格编辑结束时校验数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void dgvItem_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Events from the header row have a negative index and would fail the DefaultView
            // lookup below.
            if (e.RowIndex < 0)//表头无效
            {
                return;
            }

            DataGridViewColumn thisCol = ((DataGridView)sender).Columns[e.ColumnIndex];
            // The grid row index is used directly as an index into DefaultView, so grid rows and
            // view rows must stay in the same order.
            DataRowView currentRow = (DataRowView)((DataTable)((DataGridView)sender).DataSource).DefaultView[e.RowIndex];

            // Only the item_no column is checked; edits in any other column are just committed by
            // the EndEdit at the end.
            switch (thisCol.Name)
            {
                case "item_no":
                    string item_no = SIString.TryStr(currentRow[thisCol.Name]);
                    // Clearing the item number empties the whole row and zeroes its four prices
                    // instead of rejecting the edit.
                    if (item_no == String.Empty)
                    {
                        currentRow["item_no"] = string.Empty;
                        currentRow["item_subno"] = string.Empty;
                        currentRow["item_name"] = string.Empty;
                        currentRow["item_clsname"] = string.Empty;
                        currentRow["appointed_price"] = 0;
                        currentRow["last_price"] = 0;
                        currentRow["top_price"] = 0;
                        currentRow["bottom_price"] = 0;
                        currentRow["memo"] = string.Empty;
                        currentRow.EndEdit();
                        return;
                    }
                    else
                    {
                        // The lookup can return several rows. The loop keeps only the row whose
                        // item_no equals the typed text after trimming; for example, typing "100"
                        // when the results hold "1001" and "100" picks "100".
                        DataTable dtItem = _itemInfoBll.GetItemInfoLikeItemNo(GVar.BranchNo, item_no);
                        if (dtItem.Rows.Count > 0)
                        {
                            DataRow dr = null;
                            foreach (DataRow item in dtItem.Rows)
                            {
                                if (item_no.Trim() == item["item_no"].ToString().Trim())
                                {
                                    dr = item;
                                    break;
                                }
                            }

                            if (dr != null)
                            {
                                // Any sale_flag other than "0" is rejected with the
                                // discontinued-item message, and the cell gets its pre-edit value
                                // back.
                                if (SIString.TryStr(dr["sale_flag"]) != "0")
                                {
                                    dgvItem[e.ColumnIndex, e.RowIndex].Value = _backUpData.ToString().Trim();
                                    dgvItem.CurrentCell = dgvItem[e.ColumnIndex, e.RowIndex];
                                    MsgBox.Show("商品[" + item_no + "]为淘汰或停售商品,不允许销售!");

                                    return;
                                }

                                // A combine_sta of "A" is rejected the same way, with the
                                // counter-sale-only message.
                                if (SIString.TryStr(dr["combine_sta"]) == "A")
                                {
                                    dgvItem[e.ColumnIndex, e.RowIndex].Value = _backUpData.ToString().Trim();
                                    dgvItem.CurrentCell = dgvItem[e.ColumnIndex, e.RowIndex];
                                    MsgBox.Show("商品[" + item_no + "]为混售商品,只能前台销售!");

                                    return;
                                }

                                // A true result means no other row has this number. The row is
                                // then filled from the lookup, with the prices reset to zero.
                                if (FindSameItem(item_no, e.RowIndex, ref _Msg))
                                {
                                    currentRow["item_no"] = item_no;
                                    currentRow["item_subno"] = dr["item_subno"];
                                    currentRow["item_name"] = dr["item_name"];
                                    currentRow["item_clsname"] = dr["item_clsname"];
                                    currentRow["appointed_price"] = 0;
                                    currentRow["last_price"] = 0;
                                    currentRow["top_price"] = 0;
                                    currentRow["bottom_price"] = 0;
                                    currentRow["memo"] = string.Empty;
                                    currentRow.EndEdit();


                                    // Editing the last row appends a blank row, so typing can
                                    // continue down the grid.
                                    if (e.RowIndex == dgvItem.RowCount - 1)
                                    {
                                        AddNewRow();
                                    }
                                }
                                else
                                {
                                    // A duplicate restores the old value and shows the row number
                                    // that FindSameItem put into _Msg.
                                    currentRow[thisCol.Name] = _backUpData.ToString();

                                    if (!string.IsNullOrEmpty(_Msg))
                                    {
                                        MsgBox.Show(_Msg);
                                    }
                                }
                            }
                            else
                            {
                                // An empty result, or one with no exact match, both restore the
                                // old value and report the item as missing.
                                dgvItem[e.ColumnIndex, e.RowIndex].Value = _backUpData.ToString().Trim();
                                MsgBox.Show("该商品不存在!");
                            }
                        }
                        else
                        {
                            dgvItem[e.ColumnIndex, e.RowIndex].Value = _backUpData.ToString().Trim();

                            MsgBox.Show("该商品不存在!");
                        }
                    }
                    break;
            }
            currentRow.EndEdit();
        }

        /// <summary>
        /// 查找重复商品是否存在
        /// </summary>
        /// <param name="itemNo"></param>
        /// <param name="curRow"></param>
        /// <param name="retMsg"></param>
        /// <returns></returns>
        private bool FindSameItem(string itemNo, int curRow, ref string retMsg)
        {
            int rowId = 0;
            // Searches the whole view except the row being edited. The message uses a 1-based row
            // number: a duplicate at view index 2 is reported as row 3.
            if (FindItemNoFromList(dgvItem.DtSource.DefaultView, itemNo.Trim(), curRow, ref rowId))
            {
                retMsg = "第" + (rowId + 1) + "行存在相同项[" + itemNo.Trim() + "]，请重新输入！";
                return false;
            }

            return true;
        }

        /// <summary>
        /// 查找列表中是否有指定的货号
        /// </summary>
        /// <param name="TBindingData"></param>
        /// <param name="itemNo"></param>
        /// <param name="curRow"></param>
        /// <param name="rowId"></param>
        /// <returns></returns>
        private bool FindItemNoFromList(DataView TBindingData, string itemNo, int curRow, ref int rowId)
        {
            // An empty number never counts as a duplicate, so several blank rows can exist at
            // once.
            if (string.IsNullOrEmpty(itemNo))
            {
                return false;
            }

            string colValue;

            for (int j = 0; j < TBindingData.Count; j++)
            {
                colValue = TBindingData[j]["item_no"].ToString().Trim();
                if (string.IsNullOrEmpty(colValue))
                {
                    colValue = string.Empty;
                }

                // The comparison ignores case and skips the caller's own row; for example, "ab01"
                // in row 0 matches "AB01" typed in row 3, and rowId becomes 0.
                if ((colValue.ToUpper() == itemNo.ToUpper()) && (curRow != j))
                {
                    rowId = j;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 新增一行
        /// </summary>
        protected void AddNewRow()
        {
            // AddNew followed by EndEdit commits a blank row to DtSource right away; unlike
            // AddNewRowYh, it sets no defaults.
            DataRowView drvNew = dgvItem.DtSource.DefaultView.AddNew();

            drvNew.EndEdit();
        }

        /// <summary>
        /// 行新增
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNew2_Click(object sender, EventArgs e)
        {
            AddNewRow();
        }

        /// <summary>
        /// 行删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDel2_Click(object sender, EventArgs e)
        {
            if (!this.dgvItem.Focused)
            {
                // Gives the grid focus first so that CurrentCell and CurrentRow refer to this
                // grid's selection.
                this.dgvItem.Focus();
            }

            if (this.dgvItem.CurrentCell != null)
            {
                // The grid row index is used as an index into DtSource.Rows, so this relies on the
                // grid showing the rows in table order. AcceptChanges then clears change tracking
                // for the table.
                this.dgvItem.DtSource.Rows.RemoveAt(this.dgvItem.CurrentRow.Index);
                this.dgvItem.DtSource.AcceptChanges();
            }

            if (this.dgvItem.RowCount > 1)
            {
                // Moves the current cell to the last row's item_no cell; with one row or none it
                // is left alone.
                this.dgvItem.CurrentCell = this.dgvItem["item_no", this.dgvItem.RowCount - 1];
            }
        }

        /// <summary>
        /// 选择商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnChoose2_Click(object sender, EventArgs e)
        {
            // The picker is modal; its callback adds the chosen rows to dgvItem before ShowDialog
            // returns, and the form is disposed once it closes.
            FrmItemSelect frm = new FrmItemSelect(SheetTransNo.None, null, FilterMode.None, string.Empty, false);
            frm.SelectItemsCallback += new FrmItemSelect.SelectItemsCallbackHandler(this.tlDetailList_SelectItemsCallback);
            frm.ShowDialog();
            frm.Dispose();
        }

        /// <summary>
        /// 保存客户-商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave2_Click(object sender, EventArgs e)
        {
            dgvItem_Save();
        }

        private void tlDetailList_SelectItemsCallback(object sender, SelectItemEventArgs e)
        {
            if (e.DataGridViewRows.Count <= 0)
            {
                return;
            }

            // A trailing blank row is removed first, so picked items are not added below an empty
            // line.
            if (dgvItem.Rows.Count > 0 && dgvItem.DtSource.Rows[dgvItem.Rows.Count - 1]["item_no"].ToString() == "")
            {
                dgvItem.DtSource.Rows.RemoveAt(dgvItem.Rows.Count - 1);
                dgvItem.DtSource.AcceptChanges();
            }

            string strItemNo = string.Empty;
            // Picked rows are walked in reverse. A number already in DtSource is skipped silently;
            // single quotes are doubled so the number is valid inside the Select filter
            // expression.
            for (int rowIdx = e.DataGridViewRows.Count - 1; rowIdx >= 0; rowIdx--)
            {
                strItemNo = SIString.TryStr(e.DataGridViewRows[rowIdx].Cells["item_no"].Value);
                if (dgvItem.DtSource.Select(string.Format(" item_no = '{0}'", strItemNo.Replace("'", "''"))).Length <= 0)
                {
                    // Discontinued items are reported one message at a time and left out, while
                    // the rest of the selection is still added.
                    if (SIString.TryStr(e.DataGridViewRows[rowIdx].Cells["sale_flag"].Value) != "0")
                    {
                        MsgBox.Show("商品[" + strItemNo + "]为淘汰或停售商品,不允许销售!");
                        continue;
                    }

                    DataRow newRow = dgvItem.DtSource.NewRow();


                    newRow["item_no"] = SIString.TryStr(e.DataGridViewRows[rowIdx].Cells["item_no"].Value).Trim();
                    newRow["item_subno"] = SIString.TryStr(e.DataGridViewRows[rowIdx].Cells["item_subno"].Value).Trim();
                    newRow["item_name"] = SIString.TryStr(e.DataGridViewRows[rowIdx].Cells["item_name"].Value).Trim();
                    newRow["item_clsname"] = SIString.TryStr(e.DataGridViewRows[rowIdx].Cells["item_clsname"].Value).Trim();
                    newRow["appointed_price"] = 0;
                    newRow["last_price"] = 0;
                    newRow["last_price"] = 0;
                    newRow["top_price"] = 0;
                    newRow["bottom_price"] = 0;
                    newRow["memo"] = string.Empty;

                    dgvItem.DtSource.Rows.Add(newRow);
                }
            }


            // The new rows are committed and the grid is rebound, so they appear at once.
            dgvItem.DtSource.AcceptChanges();

            dgvItem.DataBind();
        }

        /// <summary>
        /// 保存客户-商品表
        /// </summary>
        private void dgvItem_Save()
        {

            // Returns without a message when _model has no customer number. _model.supcust_no is
            // filled only by GetDataFromControl, so this happens, for example, for a new record
            // whose basic info has not been saved.
            if (string.IsNullOrEmpty(this._model.supcust_no))
            {
                return;
            }

            // Rows with a blank item number are left out. Every saved row gets use_way "2", and
            // the whole list goes to the BLL in one call.
            List<IEntity> dgvItemList = new List<IEntity>();

            t_bd_supcust_item model;
            for (int rowIdx = 0; rowIdx < dgvItem.DtSource.Rows.Count; rowIdx++)
            {
                if (!string.IsNullOrEmpty(dgvItem.DtSource.Rows[rowIdx]["item_no"].ToString()))
                {
                    model = new t_bd_supcust_item();
                    model.supcust_no = this._model.supcust_no;
                    model.item_no = dgvItem.DtSource.Rows[rowIdx]["item_no"].ToString().Trim();
                    model.appointed_price  = SIString.TryDec(dgvItem.DtSource.Rows[rowIdx]["appointed_price"]);
                    model.last_price = SIString.TryDec(dgvItem.DtSource.Rows[rowIdx]["last_price"]);
                    model.top_price = SIString.TryDec(dgvItem.DtSource.Rows[rowIdx]["top_price"]);
                    model.bottom_price = SIString.TryDec(dgvItem.DtSource.Rows[rowIdx]["bottom_price"]);
                    model.memo = dgvItem.DtSource.Rows[rowIdx]["memo"].ToString().Trim();
                    model.use_way = "2";
                    dgvItemList.Add(model);
                }
            }

            _supcustItemBll.insert(this._model.supcust_no, dgvItemList);

            MsgBox.Show("保存客户-商品信息成功！");
        }

        #endregion

        #region 客户-优惠行Tab页

        /// <summary>
        /// 数据字段列表
        /// </summary>
        /// <returns></returns>
        private List<object> SetDgvYhColumnsCls()
        {
            // Columns for the category path (cmbUseWay index 0): item_no holds the category code,
            // and the use-way column is a combo filled from GPubClass.GetComboTableData.
            List<object> dataParam = new List<object>()
            {
                new DataColumnParm("item_no", "类别编码", 80, AlignmentMethod.MiddleLeft,false,GlobalFormatType.字符型,PriceGrantType.License,true,false),
                new DataColumnParm("item_clsname", "类别名称", 80, AlignmentMethod.MiddleLeft),
                new DataColumnParm("use_way", "优惠方式", 100, ColumnControl.Combo, GPubClass.GetComboTableData("t_bd_supcust_cls", "use_way"),true),
                new DataColumnParm("rate", "折扣", 100, AlignmentMethod.MiddleRight
                    ,false,GlobalFormatType.金额,PriceGrantType.License,true,false),
                new DataColumnParm("memo", "备注", 120, AlignmentMethod.MiddleLeft,false,GlobalFormatType.字符型,PriceGrantType.License,true,false)
            };

            return dataParam;
        }

        /// <summary>
        /// Columns for the brand path (any other cmbUseWay index); it differs from the category
        /// layout only in the item_brandname name column and a narrower rate column.
        /// </summary>
        private List<object> SetDgvYhColumnsPp()
        {
            List<object> dataParam = new List<object>()
            {
                new DataColumnParm("item_no", "品牌编码", 80, AlignmentMethod.MiddleLeft,false,GlobalFormatType.字符型,PriceGrantType.License,true,false),
                new DataColumnParm("item_brandname", "品牌名称", 80, AlignmentMethod.MiddleLeft),
                new DataColumnParm("use_way", "优惠方式", 100, ColumnControl.Combo, GPubClass.GetComboTableData("t_bd_supcust_cls", "use_way"),true),
                new DataColumnParm("rate", "折扣", 80, AlignmentMethod.MiddleRight
                    ,false,GlobalFormatType.金额,PriceGrantType.License,true,false),
                new DataColumnParm("memo", "备注", 120, AlignmentMethod.MiddleLeft,false,GlobalFormatType.字符型,PriceGrantType.License,true,false)
            };

            return dataParam;
        }

        /// <summary>
        /// 备份单元格变更前的数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void dgvYh_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (dgvYh.CurrentCell != null)
            {
                // Shares _backUpData with the item grid; this is safe only because one cell is
                // edited at a time.
                _backUpData = dgvYh.CurrentCell.Value;
            }
        }

        /// <summary>
        /// 获取类别或者品牌信息
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        private DataTable GetClsOrPpInfo(string itemNo)
        {
            ListParams objParam = new ListParams();
            // The path follows cmbUseWay.SelectedIndex, the same test used by the column set, the
            // picker and the save. dgvYh_CellEndEdit then looks for an exact match in an item_no
            // column of the result.
            if (cmbUseWay.SelectedIndex == 0)
            {
                objParam.Add("item_clsno", ComparOperators.Equal, ParamDataType.String, itemNo);
                return _clsInfoBll.Select(objParam);
            }
            else
            {
                objParam.Add("item_brandno", ComparOperators.Equal, ParamDataType.String, itemNo);
                return _ppInfoBll.Select(objParam);
            }
        
        }

        /// <summary>
        /// 单元格编辑结束时校验数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void dgvYh_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)//表头无效
            {
                return;
            }

            DataGridViewColumn thisCol = ((DataGridView)sender).Columns[e.ColumnIndex];
            DataRowView currentRow = (DataRowView)((DataTable)((DataGridView)sender).DataSource).DefaultView[e.RowIndex];

            switch (thisCol.Name)
            {
                case "item_no":
                    string item_no = SIString.TryStr(currentRow[thisCol.Name]);
                    // Clearing the code resets the row to the current use-way index and a rate of
                    // 1.0; only the name column of the active path is blanked.
                    if (item_no == String.Empty)
                    {
                        currentRow["item_no"] = string.Empty;
                        currentRow["use_way"] = cmbUseWay.SelectedIndex.ToString();
                        if (cmbUseWay.SelectedIndex == 0)
                        {
                            currentRow["item_clsname"] = string.Empty;
                        }
                        else
                        {
                            currentRow["item_brandname"] = string.Empty;
                        }
                        currentRow["rate"] = 1.0M;
                        currentRow["memo"] = string.Empty;
                        currentRow.EndEdit();
                        return;
                    }
                    else
                    {
                        // As in the item grid, a lookup that returns rows but no exact match is
                        // treated as not found.
                        DataTable dtItem = GetClsOrPpInfo(item_no);
                        if (dtItem.Rows.Count > 0)
                        {
                            DataRow dr = null;
                            foreach (DataRow dr2 in dtItem.Rows)
                            {
                                if (item_no.Trim() == dr2["item_no"].ToString().Trim())
                                {
                                    dr = dr2;
                                    break;
                                }
                            }

                            if (dr != null)
                            {


                                // A true result means no other discount row has this code; the row
                                // then gets the looked-up name, the current use-way index and a
                                // rate of 1.0.
                                if (FindSameItemYh(item_no, e.RowIndex, ref _Msg))
                                {
                                    currentRow["item_no"] = item_no;
                                    if (cmbUseWay.SelectedIndex == 0)
                                    {
                                        currentRow["item_clsname"] = dr["item_clsname"];
                                    }
                                    else
                                    {
                                        currentRow["item_brandname"] = dr["item_brandname"];
                                    }
                                    currentRow["use_way"] = cmbUseWay.SelectedIndex.ToString();
                                    currentRow["rate"] = 1.0M;
                                    currentRow["memo"] = string.Empty;
                                    currentRow.EndEdit();


                                    // Editing the last row appends a pre-filled blank row through
                                    // AddNewRowYh.
                                    if (e.RowIndex == dgvYh.RowCount - 1)
                                    {
                                        AddNewRowYh();
                                    }
                                }
                                else
                                {
                                    currentRow[thisCol.Name] = _backUpData.ToString();

                                    if (!string.IsNullOrEmpty(_Msg))
                                    {
                                        MsgBox.Show(_Msg);
                                    }
                                }
                            }
                            else
                            {
                                dgvYh[e.ColumnIndex, e.RowIndex].Value = _backUpData.ToString().Trim();
                                // The message starts with the current cmbUseWay text, so it names
                                // a category or a brand to match the lookup path.
                                MsgBox.Show(cmbUseWay.Text.Trim() + "[" + item_no + "]不存在!");
                            }
                        }
                        else
                        {
                            dgvYh[e.ColumnIndex, e.RowIndex].Value = _backUpData.ToString().Trim();

                            MsgBox.Show(cmbUseWay.Text.Trim() + "[" + item_no + "]不存在!");
                        }
                    }
                    break;
            }
            currentRow.EndEdit();
        }

        /// <summary>
        /// 查找重复商品是否存在
        /// </summary>
        /// <param name="itemNo"></param>
        /// <param name="curRow"></param>
        /// <param name="retMsg"></param>
        /// <returns></returns>
        private bool FindSameItemYh(string itemNo, int curRow, ref string retMsg)
        {
            int rowId = 0;
            // Same duplicate search as FindSameItem, run over dgvYh's view instead of dgvItem's.
            if (FindItemNoFromList(dgvYh.DtSource.DefaultView, itemNo.Trim(), curRow, ref rowId))
            {
                retMsg = "第" + (rowId + 1) + "行存在相同项[" + itemNo.Trim() + "]，请重新输入！";
                return false;
            }

            return true;
        }

        /// <summary>
        /// 新增一行
        /// </summary>
        protected void AddNewRowYh()
        {
            // New discount rows start with the current use-way index and a rate of 1.0, the same
            // values the CellEndEdit handler and the picker callback use.
            DataRowView drvNew = dgvYh.DtSource.DefaultView.AddNew();
            drvNew["use_way"] = cmbUseWay.SelectedIndex.ToString();
            drvNew["rate"] = 1.0M;
            drvNew.EndEdit();
        }

        /// <summary>
        /// 行新增
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNew3_Click(object sender, EventArgs e)
        {
            AddNewRowYh();
        }

        /// <summary>
        /// 行删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDel3_Click(object sender, EventArgs e)
        {
            if (!this.dgvYh.Focused)
            {
                // Mirrors btnDel2_Click for the discount grid, including the assumption that grid
                // order matches table order.
                this.dgvYh.Focus();
            }

            if (this.dgvYh.CurrentCell != null)
            {
                this.dgvYh.DtSource.Rows.RemoveAt(this.dgvYh.CurrentRow.Index);
                this.dgvYh.DtSource.AcceptChanges();
            }

            if (this.dgvYh.RowCount > 1)
            {
                this.dgvYh.CurrentCell = this.dgvYh["item_no", this.dgvYh.RowCount - 1];
            }
        }

        /// <summary>
        /// 选择品牌,类别
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnChoose3_Click(object sender, EventArgs e)
        {
            SearchCodeFlag flag = SearchCodeFlag.None;
            string title = string.Empty;
            // Index 0 opens the category picker and any other index the brand picker, so the codes
            // picked always match the columns currently shown.
            if (cmbUseWay.SelectedIndex == 0)
            {
                title = "选择类别";
                flag = SearchCodeFlag.Item_Cls_Info;
            }
            else
            {
                title = "选择品牌";
                flag = SearchCodeFlag.Item_Pp_Info;
            }

            FrmSearchCodeNew frm = new FrmSearchCodeNew(flag, title);
            // The picker's callback adds the picked rows to dgvYh while the dialog is still open.
            frm.SelectClsCallback += new FrmSearchCodeNew.SelectClsCallbackHandler(this.dgvYh_SelectItemsCallback);
            frm.ShowDialog();
        }

        /// <summary>
        /// 保存客户-优惠
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave3_Click(object sender, EventArgs e)
        {
            dgvYh_Save();
        }

        /// <summary>
        /// 带回数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvYh_SelectItemsCallback(object sender, SelectClsPpEventArgs e)
        {
            if (e.DataGridViewRows.Count <= 0)
            {
                return;
            }

            if (dgvYh.Rows.Count > 0 && dgvYh.DtSource.Rows[dgvYh.Rows.Count - 1]["item_no"].ToString() == "")
            {
                dgvYh.DtSource.Rows.RemoveAt(dgvYh.Rows.Count - 1);
                dgvYh.DtSource.AcceptChanges();
            }

            string strItemNo = string.Empty;
            for (int rowIdx = e.DataGridViewRows.Count - 1; rowIdx >= 0; rowIdx--)
            {
                // The code is read from item_clsno or item_brandno in the picked rows, depending
                // on the current path, and stored in the grid's item_no column.
                if (cmbUseWay.SelectedIndex == 0)
                {
                    strItemNo = SIString.TryStr(e.DataGridViewRows[rowIdx].Cells["item_clsno"].Value);
                }
                else
                {
                    strItemNo = SIString.TryStr(e.DataGridViewRows[rowIdx].Cells["item_brandno"].Value);
                }
                // Codes already in the grid are skipped, with quotes doubled for the filter
                // expression, as in the item picker callback.
                if (dgvYh.DtSource.Select(string.Format(" item_no = '{0}'", strItemNo.Replace("'", "''"))).Length <= 0)
                {
                    DataRow newRow = dgvYh.DtSource.NewRow();

                    newRow["item_no"] = strItemNo.Trim();
                    if (cmbUseWay.SelectedIndex == 0)
                    {
                        newRow["item_clsname"] = SIString.TryStr(e.DataGridViewRows[rowIdx].Cells["item_clsname"].Value).Trim();
                    }
                    else
                    {
                        newRow["item_brandname"] = SIString.TryStr(e.DataGridViewRows[rowIdx].Cells["item_brandname"].Value).Trim();
                    }
                    newRow["use_way"] = cmbUseWay.SelectedIndex.ToString();
                    newRow["rate"] = 1.0M;
                    newRow["memo"] = string.Empty;

                    dgvYh.DtSource.Rows.Add(newRow);
                }
            }


            dgvYh.DtSource.AcceptChanges();

            dgvYh.DataBind();
        }

        /// <summary>
        /// 保存客户-优惠表
        /// </summary>
        private void dgvYh_Save()
        {

            // Same guard as dgvItem_Save: nothing is saved and nothing is shown until _model holds
            // a customer number.
            if (string.IsNullOrEmpty(this._model.supcust_no))
            {
                return;
            }

            List<IEntity> dgvItemList = new List<IEntity>();

            t_bd_supcust_cls model;
            for (int rowIdx = 0; rowIdx < dgvYh.DtSource.Rows.Count; rowIdx++)
            {
                if (!string.IsNullOrEmpty(dgvYh.DtSource.Rows[rowIdx]["item_no"].ToString()))
                {
                    model = new t_bd_supcust_cls();
                    model.supcust_no = this._model.supcust_no;
                    model.item_no = dgvYh.DtSource.Rows[rowIdx]["item_no"].ToString().Trim();
                    // use_way comes from cmbUseWay.SelectedIndex for every row; the per-row
                    // use_way column shown in the grid is not read here.
                    model.use_way = cmbUseWay.SelectedIndex.ToString();
                    model.rate = SIString.TryDec(dgvYh.DtSource.Rows[rowIdx]["rate"]);
                    model.memo = dgvYh.DtSource.Rows[rowIdx]["memo"].ToString().Trim();
                    dgvItemList.Add(model);
                }
            }

            // The use-way index is passed alongside the rows, so the BLL receives which path the
            // list belongs to.
            _supcustClsBll.insert(this._model.supcust_no, cmbUseWay.SelectedIndex.ToString(),dgvItemList);

            MsgBox.Show("保存客户-优惠信息成功！");
        }

        #endregion

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            InitDgvItemData();
            InitDgvYhData();
        }

        /// <summary>
        /// 初始化商品行数据
        /// </summary>
        private void InitDgvItemData()
        {
            // Loads by the number on screen, not by _model.supcust_no, so it follows txtSupcustNo
            // even before a save.
            dgvItem.DtSource = this._itemInfoBll.GetSupcustItemInfo(this.txtSupcustNo.Text.Trim());
            dgvItem.DataBind();
        }

        /// <summary>
        /// 初始化优惠行数据
        /// </summary>
        private void InitDgvYhData()
        {
            // The current use-way index is passed, so the rows loaded match the column set chosen
            // in tblCust_SelectedIndexChanged.
            dgvYh.DtSource = this._itemInfoBll.GetSupcustYhInfo(this.txtSupcustNo.Text.Trim(), this.cmbUseWay.SelectedIndex);
            dgvYh.DataBind();
        }

        /// <summary>
        /// 切换Tab页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tblCust_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each visit to the item tab reloads it from the database, which discards grid edits
            // that were not saved with btnSave2.
            if (tblCust.SelectedIndex == 1)     //客户-商品
            {
                InitDgvItemData();
            }
            else if (tblCust.SelectedIndex == 2)      //客户-优惠
            {
                // Columns are rebuilt on every visit, because cmbUseWay may have changed on the
                // basic tab since the last one.
                if (cmbUseWay.SelectedIndex == 0)
                {
                    dgvYh.ListColumn = SetDgvYhColumnsCls();
                }
                else
                {
                    dgvYh.ListColumn = SetDgvYhColumnsPp();
                }
                this.SetDataGridViewColumns(dgvYh, this.Name, 1);
                dgvYh.FooterVisible = false;
                // Re-attaching each handler after removing it keeps exactly one subscription
                // across repeated tab visits.
                this.dgvYh.CellBeginEdit -= this.dgvYh_CellBeginEdit;
                this.dgvYh.CellBeginEdit += this.dgvYh_CellBeginEdit;
                this.dgvYh.CellEndEdit -= this.dgvYh_CellEndEdit;
                this.dgvYh.CellEndEdit += this.dgvYh_CellEndEdit;
                // Loaded after the columns are set, so the data binds to the column set that
                // matches the current path.
                InitDgvYhData();
            }
        }
    }
}
