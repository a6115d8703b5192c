/*
 * Edits one customer record in a popup window, on a basic-info tab plus grid tabs for agreed item
 * prices, class or brand discounts and group-buy staff. The constructor calls ControlInit to fill
 * the combo lists, then DataInit to load or create `_model`, SetDataToControl to show it and
 * ScreenInit to set the buttons. ControlInit must run before SetDataToControl, because selecting a
 * value needs the items in place. GetDataFromControl copies the controls back into `_model`, and
 * CheckChange compares the two to decide when to ask about saving. The item and discount grids
 * save on their own buttons, and each requires a customer code.
 */
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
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
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.FormCommon;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.ExControls.DataGrid;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.ExControls;
using static EVMETOR.Client.Common.ChinesePinYinHelper;

namespace EVMETOR.Renbenor.Client.Modules
{
    public partial class FrmWsmCustomerInput : Client.FormBase.FrmPopup
    {
        #region Fields 字段
        /// <summary>
        /// 客户类型
        /// </summary>
        private string _custType = string.Empty;
        /// <summary>
        /// 新增标志
        /// </summary>
        private Boolean _isNew = false;
        /// <summary>
        /// 是否新增成功
        /// </summary>
        private Boolean _isNewOK = false;
        /// <summary>
        /// 数据实体
        /// </summary>
        private t_bd_supcust_info _model;
        /// <summary>
        /// 是否有数据更新
        /// </summary>
        private Boolean _isUpdateData = false;
        /// <summary>
        /// 系统
        /// </summary>
        private Hashtable _htSysVar = new Hashtable();
        /// <summary>
        /// 区域BLL
        /// </summary>
        private BDSupcustAreaBll _bDSupcustAreaBll = new BDSupcustAreaBll();
        /// <summary>
        /// 客户BLL
        /// </summary>
        private BDSupcustInfoBll _bDSupcustInfoBll = new BDSupcustInfoBll();
        /// <summary>
        /// 客户商品信息BLL
        /// </summary>
        private BDSupcustItemBll _supcustItemBll = new BDSupcustItemBll();
        /// <summary>
        /// 客户优惠信息BLL
        /// </summary>
        private BDSupcustClsBll _supcustClsBll = new BDSupcustClsBll();
        /// <summary>
        /// 商品信息BLL
        /// </summary>
        private BDItemInfoBll _itemInfoBll = new BDItemInfoBll();
        /// <summary>
        /// 类别信息BLL
        /// </summary>
        private BDItemClsBll _clsInfoBll = new BDItemClsBll();
        /// <summary>
        /// 品牌信息BLL
        /// </summary>
        private BDItemBrandBll _ppInfoBll = new BDItemBrandBll();
        #endregion

        #region Properties 属性
        /// <summary>
        /// Becomes true only when SaveData inserts a record. Nothing in this class sets it back to
        /// false, so it stays true after later saves on other records.
        /// </summary>
        public Boolean IsNewOK
        {
            get { return _isNewOK; }
        }
        /// <summary>
        /// SaveData sets this after a successful save. btnNew_Click sets it as soon as a blank
        /// record is started, even if nothing is saved.
        /// </summary>
        public Boolean IsUpdateData
        {
            get { return _isUpdateData; }
        }
        #endregion

        #region Constructors 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmWsmCustomerInput(string custType, string customerId, Client.FormBase.FuncMode muMode)
        {
            InitializeComponent();
            this._custType = custType;
            _isUpdateData = false;

            // A null or empty id opens the form in new-record mode. Any other id is loaded by
            // DataInit.
            if (string.IsNullOrEmpty(customerId))
                _isNew = true;
            else
                _isNew = false;

            // The order matters. The combo items must exist before SetDataToControl selects
            // values, and `_model` must be loaded before ScreenInit reads its branch_no.
            ControlInit();
            DataInit(customerId);
            SetDataToControl();
            ScreenInit();

            // Rights are applied after ScreenInit has set visibility. Without GrantEdit, New and
            // Save stay visible but disabled, and SaveData also refuses on its own.
            MenuModel = muMode;
            btnNew.Enabled = MenuModel.GrantEdit;
            btnSave.Enabled = MenuModel.GrantEdit;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void FrmVipInfo_Load(object sender, EventArgs e)
        {
            //初始化增加页签
            this.tblCust.TabPages.Remove(this.tabPage2);
            // Only the basic-info and item tabs stay. tblCust_SelectedIndexChanged reaches its
            // index 2 and 3 branches only if these pages are put back into TabPages.
            this.tblCust.TabPages.Remove(this.tabPage3);

            ////绑定数据列
            this.dgvItem.ListColumn = this.SetDgvItemColumns();
            this.SetDataGridViewColumns(this.dgvItem, this.Name, 1);

            this.dgvItem.FooterVisible = false;
            // Removing a handler before adding it keeps it attached exactly once. Removing a
            // delegate that isn't attached has no effect.
            this.dgvItem.CellBeginEdit -= new DataGridViewCellCancelEventHandler(this.dgvItem_CellBeginEdit);
            this.dgvItem.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.dgvItem_CellBeginEdit);
            this.dgvItem.CellEndEdit -= new DataGridViewCellEventHandler(this.dgvItem_CellEndEdit);
            this.dgvItem.CellEndEdit += new DataGridViewCellEventHandler(this.dgvItem_CellEndEdit);

            //绑定数据列
            this.dgvGrouponCust.ListColumn = this.SetDgvGrouponColumns();
            // The group-buy grid gets its columns from SetDgvGrouponColumns. Its data is only
            // cleared, by InitDgvGrouponColumns.
            this.dgvGrouponCust.SetDataGridViewColumns();

            //读取参数
            this._htSysVar.Add("bi_cust_repeat_set", "1");
            // The default "1" is added first, so CheckData finds the key even if GetSysParm
            // supplies no value for it. CheckData compares the stored object with Equals("1"), so
            // any other value turns off the duplicate-name check for new customers.
            GCommonBll.GetSysParm("000", _htSysVar);
        }
        #endregion

        #region Private Methods 私有方法
        /// <summary>
        /// 控件初始化
        /// </summary>
        private void ControlInit()
        {
            // Runs from the constructor, btnNew_Click and both navigation buttons. The lists are
            // rebuilt from the database each time, and `Items.Clear()` keeps repeated calls from
            // adding items twice.
            BDBaseCodeBll bdBaseCodeBll = new BDBaseCodeBll();
            ListParams p = new ListParams();

            // 区域
            p.Clear();
            // Regions are the base codes whose type_no is "RG". code_id is the value that
            // GetDataFromControl stores in region_no.
            p.Add("type_no", ComparOperators.Equal, ParamDataType.String, "RG");
            this.cmbRegionNo.DataSource = bdBaseCodeBll.Select(p);
            this.cmbRegionNo.ValueMember = "code_id";
            this.cmbRegionNo.DisplayMember = "code_name";

            // 冻结账款
            this.cmbPayflag.Items.Clear();
            // Fixed lists hold ListItem(id, text) pairs. GetDataFromControl and CheckChange read
            // `((ListItem)SelectedItem).ID`, so these ids, such as "0" and "1", are the values
            // stored in the model.
            this.cmbPayflag.Items.Add(new ListItem("0", "正常"));
            this.cmbPayflag.Items.Add(new ListItem("1", "冻结"));

            //冻结业务
            this.cmbOrderFlag.Items.Clear();
            this.cmbOrderFlag.Items.Add(new ListItem("0", "正常"));
            this.cmbOrderFlag.Items.Add(new ListItem("1", "冻结"));

            //客户类别
            this.cmbSupCls.DataSource = this._bDSupcustAreaBll.Select(null);
            // The customer class comes from BDSupcustAreaBll.Select(null) with type_id as the
            // value. SetDataToControl and GetDataFromControl map it to `_model.cust_type`.
            this.cmbSupCls.ValueMember = "type_id";
            this.cmbSupCls.DisplayMember = "type_name";

            // 结算方式
            this.cmbCheckOutFlag.Items.Clear();
            this.cmbCheckOutFlag.Items.Add(new ListItem("0", "临时指定"));
            this.cmbCheckOutFlag.Items.Add(new ListItem("1", "指定账期"));
            this.cmbCheckOutFlag.Items.Add(new ListItem("2", "指定日期"));
            this.cmbCheckOutFlag.Items.Add(new ListItem("3", "货到付款"));

            //优惠方式
            this.cmbUseWay.Items.Clear();
            this.cmbUseWay.Items.Add(new ListItem("0", "类别"));
            this.cmbUseWay.Items.Add(new ListItem("1", "品牌"));

            //默认价格
            this.cmbRalvibexFlag.Items.Clear();
            // There are twelve price choices, with ids "0" to "9" and then "a" and "b". The chosen
            // id is written to `_model.price_type`.
            this.cmbRalvibexFlag.Items.Add(new ListItem("0", "批发价"));
            this.cmbRalvibexFlag.Items.Add(new ListItem("1", "批发价1"));
            this.cmbRalvibexFlag.Items.Add(new ListItem("2", "批发价2"));
            this.cmbRalvibexFlag.Items.Add(new ListItem("3", "批发价3"));
            this.cmbRalvibexFlag.Items.Add(new ListItem("4", "批发价4"));
            this.cmbRalvibexFlag.Items.Add(new ListItem("5", "批发价5"));
            this.cmbRalvibexFlag.Items.Add(new ListItem("6", "批发价6"));
            this.cmbRalvibexFlag.Items.Add(new ListItem("7", "批发价7"));
            this.cmbRalvibexFlag.Items.Add(new ListItem("8", "批发价8"));
            this.cmbRalvibexFlag.Items.Add(new ListItem("9", "零售价"));
            this.cmbRalvibexFlag.Items.Add(new ListItem("a", "约定价"));
            this.cmbRalvibexFlag.Items.Add(new ListItem("b", "最近批发价"));

            // Default selections are made only for new records. For loaded records
            // SetDataToControl picks the values. The default price takes index 1, which is id "1"
            // (批发价1), while the other lists take index 0. The bound region and class lists may be
            // empty, so each is guarded by its item count.
            if (this._isNew)
            {
                //区域
                if (this.cmbRegionNo.Items.Count > 0)
                    this.cmbRegionNo.SelectedIndex = 0;
                //冻结账款项
                if (this.cmbPayflag.Items.Count > 0)
                    this.cmbPayflag.SelectedIndex = 0;
                //冻结业务项
                if (this.cmbOrderFlag.Items.Count > 0)
                    this.cmbOrderFlag.SelectedIndex = 0;
                //客户类别 
                if (this.cmbSupCls.Items.Count > 0)
                    this.cmbSupCls.SelectedIndex = 0;
                //结算方式                 
                if (this.cmbCheckOutFlag.Items.Count > 0)
                    this.cmbCheckOutFlag.SelectedIndex = 0;
                //默认价格
                if (this.cmbRalvibexFlag.Items.Count > 0)
                    this.cmbRalvibexFlag.SelectedIndex = 1;
                //优惠方式
                if (this.cmbUseWay.Items.Count > 0)
                    this.cmbUseWay.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 根据屏幕状态设置功能按钮的显示状态
        /// </summary>
        private void ScreenInit()
        {
            // New-record layout: record navigation is hidden and the customer code can be typed.
            if (this._isNew)
            {
                this.btnPre.Visible = false;
                this.btnNext.Visible = false;
                this.btnNew.Visible = true;
                this.btnSave.Visible = true;
                this.txtSupcustNo.ReadOnly = false;
                this.tblCust.Enabled = true;
                this.txtSupcustNo.Focus();
                // Copying the freshly set controls into `_model` makes CheckChange start out
                // equal. A new form closed without typing therefore asks nothing. The copy also
                // sets the fixed flag "C" and the current GVar.BranchNo.
                this.GetDataFromControl();
            }
            else
            {
                this.btnPre.Visible = true;
                this.btnNext.Visible = true;
                this.btnNew.Visible = true;
                // An existing record keeps its code read-only. DataInit, both grid saves and
                // CheckIsOk all look the customer up by that code.
                this.txtSupcustNo.ReadOnly = true;

                //判断部门客户
                if (this._model.branch_no == "000" || this._model.branch_no == null)
                {
                    // A branch_no of "000" or null makes the record view-only here: all tabs are
                    // disabled and New and Save are hidden. The empty model that DataInit falls
                    // back to has a null branch_no, so it also lands here.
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
        /// 数据初始化
        /// </summary>
        private void DataInit(string customerId)
        {
            // A blank or whitespace id starts a new model with defaults: the type given to the
            // constructor, the current branch, pay and order flags "0", ralvibex_level "1" and
            // discount 1.
            if (customerId.TryStr().Trim() == string.Empty)
            {
                _model = new t_bd_supcust_info();
                _model.cust_type = _custType;
                _model.branch_no = GVar.BranchNo;
                _model.pay_flag = "0";
                _model.order_flag = "0";
                _model.ralvibex_level = "1";
                _model.discount = 1;
            }
            else
            {
                // Loads the customer with flag "C". Because of `as`, a result of another type
                // becomes null.
                _model = _bDSupcustInfoBll.GetEntity("C", customerId) as t_bd_supcust_info;
            }
            // If nothing was found, an empty model keeps the later calls from dereferencing null.
            if (_model == null) _model = new t_bd_supcust_info();
        }

        /// <summary>
        /// 设置数据到控件
        /// </summary>
        private void SetDataToControl()
        {
            // Fills the controls in field order. Name is set before sub_no on purpose: setting
            // txtSupName fires txtSupName_TextChanged, which overwrites txtSubNo, and the next
            // line then puts the stored sub_no back.
            if (_model == null) return;

            this.txtSupcustNo.Text = _model.supcust_no.TryStr();
            this.txtSupName.Text = _model.sup_name.TryStr();
            this.txtSubNo.Text = _model.sub_no.TryStr();
            this.txtSupMan.Text = _model.sup_man.TryStr();
            this.txtMobile.Text = _model.mobile.TryStr();
            this.txtSupTel.Text = _model.sup_tel.TryStr();
            this.txtSupAddr.Text = _model.sup_addr.TryStr();
            this.txtSupFax.Text = _model.sup_fax.TryStr();
            this.txtZip.Text = _model.zip.TryStr();
            this.txtSupEmail.Text = _model.sup_email.TryStr();
            // Numbers are shown formatted: discount with GVar.NumberFormat, check_out_day with
            // "N0" (whole number) and credit_amt with GVar.AmountFormat. CheckChange parses these
            // texts back into numbers before comparing.
            this.txtDiscount.Text = _model.discount.TryDec().ToString(GVar.NumberFormat);
            this.ucOperId.Value = _model.oper_id.TryStr();
            // The region and class combos are bound lists set through SelectedValue. The fixed
            // ListItem combos are set through SetValue.
            this.cmbRegionNo.SelectedValue = _model.region_no.TryStr();
            this.cmbPayflag.SetValue(_model.pay_flag.TryStr());
            this.cmbSupCls.SelectedValue = _model.cust_type.TryStr();
            this.cmbOrderFlag.SetValue(_model.order_flag.TryStr());
            this.cmbCheckOutFlag.SetValue(_model.check_out_flag.TryStr());
            this.txtSupAcctBank.Text = _model.sup_acct_back.TryStr();
            // The price combo shows price_type. ralvibex_level, which DataInit and btnNew_Click
            // set, is not shown in any control.
            this.cmbRalvibexFlag.SetValue(_model.price_type.TryStr());
            this.txtSupAcctNo.Text = _model.sup_acct_no.TryStr();
            this.txtCheckOutDay.Text = _model.check_out_day.TryDec().ToString("N0");
            this.txtShopCard.Text = _model.shopcard.TryStr();
            this.txtCheckOutDate.Text = _model.check_out_date.TryStr();
            this.txtSupTaxNo.Text = _model.sup_tax_no.TryStr();
            this.txtCreditAmt.Text = _model.credit_amt.TryDec().ToString(GVar.AmountFormat);
            // Only "000" is shown as 总部 (headquarters). Any other branch_no shows the logged-in
            // branch's GVar.BranchName, whatever branch the record holds.
            if (_model.branch_no == "000")
                this.txtBranch.Text = "总部";
            else
                this.txtBranch.Text = GVar.BranchName;
        }

        /// <summary>
        /// 从控件获取数据
        /// </summary>
        private void GetDataFromControl()
        {
            // Text boxes are trimmed before they are stored. This matches the trimming in
            // CheckChange, so a saved record compares equal afterwards.
            this._model.supcust_no = this.txtSupcustNo.Text.Trim();
            // The flag is always "C", the same flag DataInit uses to load customers.
            this._model.supcust_flag = "C";
            this._model.sup_name = this.txtSupName.Text.Trim();
            this._model.sub_no = this.txtSubNo.Text.Trim();
            this._model.sup_man = this.txtSupMan.Text.Trim();
            this._model.mobile = this.txtMobile.Text.Trim();
            this._model.sup_tel = this.txtSupTel.Text.Trim();
            this._model.sup_addr = this.txtSupAddr.Text.Trim();
            this._model.sup_fax = this.txtSupFax.Text.Trim();
            this._model.zip = this.txtZip.Text.Trim();
            this._model.sup_email = this.txtSupEmail.Text.Trim();
            this._model.discount = this.txtDiscount.Text.Trim().TryDec();
            this._model.oper_id = this.ucOperId.Value.Trim();
            this._model.region_no = this.cmbRegionNo.SelectedValue.TryStr();
            // A combo with no selected item leaves the model's value as it is. ControlInit selects
            // them for new records, and SetValue does so for loaded ones.
            if (this.cmbPayflag.SelectedItem != null) this._model.pay_flag = ((ListItem)this.cmbPayflag.SelectedItem).ID;
            this._model.cust_type = this.cmbSupCls.SelectedValue.TryStr();
            if (this.cmbOrderFlag.SelectedItem != null) this._model.order_flag = ((ListItem)this.cmbOrderFlag.SelectedItem).ID;
            if (this.cmbCheckOutFlag.SelectedItem != null) this._model.check_out_flag = ((ListItem)this.cmbCheckOutFlag.SelectedItem).ID;
            this._model.sup_acct_back = this.txtSupAcctBank.Text.Trim();
            if (this.cmbRalvibexFlag.SelectedItem != null) this._model.price_type = ((ListItem)this.cmbRalvibexFlag.SelectedItem).ID;
            this._model.sup_acct_no = this.txtSupAcctNo.Text.Trim();
            this._model.check_out_day = this.txtCheckOutDay.Text.Trim().TryDec();
            this._model.shopcard = this.txtShopCard.Text.Trim();
            this._model.check_out_date = this.txtCheckOutDate.Text.Trim().TryDec();
            this._model.sup_tax_no = this.txtSupTaxNo.Text.Trim();
            this._model.credit_amt = this.txtCreditAmt.Text.Trim().TryDec();
            // branch_no is always replaced with the current branch. Saving a loaded record
            // therefore assigns it to the branch that is logged in.
            this._model.branch_no = GVar.BranchNo;
        }

        /// <summary>
        /// Compares the model with the controls, field by field, and returns true at the first
        /// difference. Text boxes are trimmed before comparing. A null string field in the model
        /// counts as an empty box.
        /// </summary>
        private bool CheckChange(t_bd_supcust_info model)
        {
            // Only the basic-info controls are compared. Unsaved edits in the grid tabs never
            // trigger the save prompts in btnClose_Click or btnNew_Click.
            if (model.supcust_no.TryStr() != this.txtSupcustNo.Text.Trim())
                return true;

            if (model.sup_name.TryStr() != this.txtSupName.Text.Trim())
                return true;

            if (model.sub_no.TryStr() != this.txtSubNo.Text.Trim())
                return true;

            if (model.sup_man.TryStr() != this.txtSupMan.Text.Trim())
                return true;

            if (model.mobile.TryStr() != this.txtMobile.Text.Trim())
                return true;

            if (model.sup_tel.TryStr() != this.txtSupTel.Text.Trim())
                return true;

            if (model.sup_addr.TryStr() != this.txtSupAddr.Text.Trim())
                return true;

            if (model.sup_fax.TryStr() != this.txtSupFax.Text.Trim())
                return true;

            if (model.zip.TryStr() != this.txtZip.Text.Trim())
                return true;

            if (model.sup_email.TryStr() != this.txtSupEmail.Text.Trim())
                return true;

            // Discount is compared as a number. A model value of 1 and a box showing "1.00" count
            // as unchanged.
            if (model.discount != this.txtDiscount.Text.Trim().TryDec())
                return true;

            if (model.oper_id.TryStr() != this.ucOperId.Value.Trim())
                return true;

            if (model.region_no.TryStr() != this.cmbRegionNo.SelectedValue.TryStr())
                return true;

            // A combo with no selection is skipped, matching GetDataFromControl, which leaves
            // those model fields untouched.
            if (this.cmbPayflag.SelectedItem != null && model.pay_flag.TryStr() != ((ListItem)this.cmbPayflag.SelectedItem).ID)
                return true;

            if (model.cust_type.TryStr() != this.cmbSupCls.SelectedValue.TryStr())
                return true;

            if (this.cmbOrderFlag.SelectedItem != null && model.order_flag.TryStr() != ((ListItem)this.cmbOrderFlag.SelectedItem).ID)
                return true;

            if (this.cmbCheckOutFlag.SelectedItem != null && model.check_out_flag.TryStr() != ((ListItem)this.cmbCheckOutFlag.SelectedItem).ID)
                return true;

            if (model.sup_acct_back.TryStr() != this.txtSupAcctBank.Text.Trim())
                return true;

            if (this.cmbRalvibexFlag.SelectedItem != null)
            {
                if (model.price_type.TryStr() != ((ListItem)this.cmbRalvibexFlag.SelectedItem).ID)
                    return true;
            }

            if (model.sup_acct_no.TryStr() != this.txtSupAcctNo.Text.Trim())
                return true;

            // The nullable numeric fields are compared with the parsed box text. A day count of 30
            // shown as "30" counts as unchanged.
            decimal? checkOutDay = model.check_out_day;
            if (checkOutDay != this.txtCheckOutDay.Text.Trim().TryDec())
                return true;

            if (model.shopcard.TryStr() != this.txtShopCard.Text.Trim())
                return true;

            decimal? checkOutDate = model.check_out_date;

            if (checkOutDate != this.txtCheckOutDate.Text.Trim().TryDec())
                return true;

            if (model.sup_tax_no.TryStr() != this.txtSupTaxNo.Text.Trim())
                return true;

            decimal? creditAmt = model.credit_amt;
            if (creditAmt != this.txtCreditAmt.Text.Trim().TryDec())
                return true;

            return false;
        }

        /// <summary>
        /// 检查数据
        /// </summary>
        private bool CheckData()
        {
            // Checks run in order. The first failure shows its message, moves focus to the field
            // and returns false, so later rules are not checked.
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
            if (string.IsNullOrEmpty(this.cmbRegionNo.Text))
            {
                MsgBox.Show("区域不允许为空！");
                this.cmbRegionNo.Focus();
                return false;
            }
            if (string.IsNullOrEmpty(this.cmbSupCls.Text))
            {
                MsgBox.Show("类型不允许为空！");
                this.cmbSupCls.Focus();
                return false;
            }
            // A mobile number is optional, but if given it must be 11 or 12 characters. For
            // example, a 10-character entry is rejected.
            if (!string.IsNullOrEmpty(this.txtMobile.Text) && this.txtMobile.Text.TryStr().Length != 11 && this.txtMobile.Text.TryStr().Length != 12)
            {
                MsgBox.Show("您输入的手机号码位数不对！");
                this.txtMobile.Focus();
                return false;
            }
            // 分端
            if (string.IsNullOrEmpty(this.txtSubNo.Text) && !string.IsNullOrEmpty(this.txtSupName.Text))
            {
                // Validation also fills an empty sub_no from ChineseCap of the name. SaveData
                // calls GetDataFromControl only after CheckData, so this filled value is saved.
                this.txtSubNo.Text = this.txtSupName.Text.Trim().ChineseCap();
            }
            // Settlement id "1" (指定账期) requires a billing cycle, and id "2" (指定日期) requires a
            // monthly date. Ids "0" and "3" need neither field.
            if (this.cmbCheckOutFlag.SelectedItem != null && ((ListItem)this.cmbCheckOutFlag.SelectedItem).ID == "1" && string.IsNullOrEmpty(this.txtCheckOutDay.Text.Trim()))
            {
                MsgBox.Show("指定账期下，结账周期不允许为空!");
                this.txtCheckOutDay.Focus();
                return false;
            }
            if (this.cmbCheckOutFlag.SelectedItem != null && ((ListItem)this.cmbCheckOutFlag.SelectedItem).ID == "2" && string.IsNullOrEmpty(this.txtCheckOutDate.Text.Trim()))
            {
                MsgBox.Show("指定日期下，月结日期不允许为空!");
                this.txtCheckOutDate.Focus();
                return false;
            }
            // Duplicate checks run only for new records, because a loaded record's code is
            // read-only. A code that already exists is always refused. A duplicate name is refused
            // only when bi_cust_repeat_set is "1", and that message doesn't move focus.
            if (_isNew)
            {
                if (_bDSupcustInfoBll.Exists(new t_bd_supcust_info() { supcust_no = this.txtSupcustNo.Text.Trim() }))
                {
                    MsgBox.Show("客户编号[" + this.txtSupcustNo.Text.Trim() + "]已经存在，请重新输入！");
                    this.txtSupcustNo.Focus();
                    return false;
                }
                if (_htSysVar["bi_cust_repeat_set"].Equals("1") && _bDSupcustInfoBll.Exists(this.txtSupName.Text.Trim(), "sup_name"))
                {
                    MsgBox.Show("客户名称[" + this.txtSupName.Text.Trim() + "]已经存在，请重新输入！");
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 保存数据
        /// </summary>
        private Boolean SaveData()
        {
            // Without edit rights it returns false and shows no message.
            if (!MenuModel.GrantEdit) return false;
            if (!this.CheckData()) return false;
            // Copying after CheckData lets the sub_no filled in during validation reach the model.
            this.GetDataFromControl();
            if (this._isNew)
            {
                // Insert is used while `_isNew` is set. Setting `_isNew` false below makes the
                // next save of the same record an Update.
                this._bDSupcustInfoBll.Insert(_model);
                this._isNewOK = true;
            }
            else
            {
                this._bDSupcustInfoBll.Update(_model);
            }
            // The message and the flags below follow the Insert or Update call directly. No result
            // from those calls is checked here.
            MsgBox.Show("保存成功！");
            this._isUpdateData = true;
            this._isNew = false;
            return true;
        }

        /// <summary>
        /// 保存
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // The return value is ignored, because SaveData and CheckData show their own messages.
            this.SaveData();
        }

        /// <summary>
        /// The prompt appears only with edit rights and a detected change. Answering No closes the
        /// form and drops the edits. Without rights the form closes with no prompt.
        /// </summary>
        protected override void btnClose_Click(object sender, EventArgs e)
        {
            // 数据被修改后，关闭时提示是否保存
            if (MenuModel != null && MenuModel.GrantEdit && CheckChange(_model) &&
                MsgBox.ShowYesNo("存在修改数据,是否保存？") == DialogResult.Yes)
            {
                // The form stays open when the save fails validation, so those edits are kept.
                if (!SaveData())
                {
                    return;
                }
            }
            // The base class performs the actual close.
            base.btnClose_Click(sender, e);
        }
        /// <summary>
        /// New
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            // Unsaved changes trigger a prompt. A failed save stays on the current record;
            // otherwise, or having no changes, a blank new record is started.
            if (CheckChange(_model))
            {
                // Because of short-circuit evaluation, SaveData runs only after Yes. Answering No
                // goes to the else branch and discards the changes.
                if (MsgBox.ShowYesNo("存在修改数据,是否保存？") == DialogResult.Yes && !this.SaveData())
                {
                    return;
                }
                else
                {
                    this._isNew = true;
                    this._isUpdateData = true;
                    // The new model gets only cust_type and ralvibex_level here. The other
                    // defaults come from the controls: ControlInit runs while `_isNew` is true, so
                    // it selects the new-record defaults, and GetDataFromControl then copies them
                    // into the model, including GVar.BranchNo.
                    this._model = new t_bd_supcust_info();
                    this._model.cust_type = _custType;
                    this._model.ralvibex_level = "1";
                    this.ControlInit();
                    this.SetDataToControl();
                    // The copy makes CheckChange start equal for the blank record, as in
                    // ScreenInit.
                    this.GetDataFromControl();
                    this.ScreenInit();
                    // Returns to the basic-info tab so the blank record is visible.
                    this.tblCust.SelectedIndex = 0;
                }
            }
            else
            {
                // Same reset as above, used when nothing has changed.
                this._isNew = true;
                this._isUpdateData = true;
                this._model = new t_bd_supcust_info();
                this._model.cust_type = _custType;
                this._model.ralvibex_level = "1";
                this.ControlInit();
                this.SetDataToControl();
                this.GetDataFromControl();
                this.ScreenInit();
                this.tblCust.SelectedIndex = 0;
            }

        }

        /// <summary>
        /// 上一条
        /// </summary>
        private void btnPre_Click(object sender, EventArgs e)
        {
            // Navigation needs a caller-supplied SetDataEvent and a current form that passes
            // CheckData. Passing false asks the caller for the previous id, and btnNext_Click
            // passes true. The current record's edits are not saved before it is replaced.
            if (this.SetDataEvent != null && CheckData())
            {
                string custId = this.SetDataEvent(false);
                // If the caller returns the code already shown, nothing is reloaded.
                if (this._model.supcust_no == custId)
                    return;

                this.ControlInit();
                this.DataInit(custId);
                this.SetDataToControl();
                // `_isNew` is cleared before ScreenInit so the loaded record gets the
                // existing-record layout.
                this._isNew = false;
                this.ScreenInit();
                this.tblCust.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 下一条
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            // Mirror of btnPre_Click, but passes true to the caller's delegate.
            if (this.SetDataEvent != null && CheckData())
            {
                string custId = this.SetDataEvent(true);
                if (this._model.supcust_no == custId)
                    return;

                // Same reload sequence as btnPre_Click.
                this.ControlInit();
                this.DataInit(custId);
                this.SetDataToControl();
                this._isNew = false;
                this.ScreenInit();
                this.tblCust.SelectedIndex = 0;
            }
        }

        private void txtSupName_TextChanged(object sender, EventArgs e)
        {
            // Every change to the name replaces sub_no, including changes made while a record is
            // loading. SetDataToControl sets sub_no right after the name to undo that.
            this.txtSubNo.Text = this.txtSupName.Text.Trim().ChineseCap();
        }

        // 回车切换到下一个控件
        private void FrmWsmCustomerInput_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
            {
                // Enter is turned into a Tab keystroke, so it moves focus to the next control in
                // tab order.
                SendKeys.Send("{TAB}");
            }
        }
        #endregion

        #region 商品信息 Methods
        /// <summary>
        /// 设置dgvGD列
        /// </summary>
        /// <returns>返回相应的设置列的List<DataColumnParm></returns>
        private List<DataColumnParm> SetDgvItemColumns()
        {
            // Column names must match the grid's DataTable columns used by dgvItem_CellEndEdit,
            // tlDetailList_SelectItemsCallback and dgvItem_Save. item_clsname is filled in those
            // rows but has no column here.
            List<DataColumnParm> cols = new List<DataColumnParm>();
            cols.Add(new DataColumnParm("item_no", "货号", 100, AlignmentMethod.Right, false, GlobalFormatType.General, PriceGrantType.None, true, false));
            cols.Add(new DataColumnParm("item_subno", "自定义码"));
            cols.Add(new DataColumnParm("item_name", "品名", 100, AlignmentMethod.Right));
            cols.Add(new DataColumnParm("appointed_price", "约定价格", 80, AlignmentMethod.Center, false, GlobalFormatType.Amt, PriceGrantType.OP8, true, false));
            cols.Add(new DataColumnParm("last_price", "最近价", 70, AlignmentMethod.Center, false, GlobalFormatType.Amt, PriceGrantType.OP8, true, true));
            cols.Add(new DataColumnParm("top_price", "最高价", 70, AlignmentMethod.Center, false, GlobalFormatType.Amt, PriceGrantType.OP8, true, true));
            cols.Add(new DataColumnParm("bottom_price", "最低价", 70, AlignmentMethod.Center, false, GlobalFormatType.Amt, PriceGrantType.OP8, true, true));
            cols.Add(new DataColumnParm("memo", "备注", 40, AlignmentMethod.Right, false, GlobalFormatType.General, PriceGrantType.None, true, false));
            cols.Add(new DataColumnParm("cust_type", "客户类别", 40, AlignmentMethod.Right, false, GlobalFormatType.General, PriceGrantType.None, false, true));
            cols.Add(new DataColumnParm("price", "进货价", 40, AlignmentMethod.Right, false, GlobalFormatType.General, PriceGrantType.None, false, true));
            cols.Add(new DataColumnParm("sale_price", "零售价", 40, AlignmentMethod.Right, false, GlobalFormatType.General, PriceGrantType.None, false, true));
            cols.Add(new DataColumnParm("base_price", "批发价", 40, AlignmentMethod.Right, false, GlobalFormatType.General, PriceGrantType.None, false, true));
            cols.Add(new DataColumnParm("vip_price", "会员价", 40, AlignmentMethod.Right, false, GlobalFormatType.General, PriceGrantType.None, false, true));
            cols.Add(new DataColumnParm("scheme_price", "配送价", 40, AlignmentMethod.Right, false, GlobalFormatType.General, PriceGrantType.None, false, true));
            // Input lengths are keyed by column name, for example 20 characters for item_no and 12
            // for each price. The dictionary is assigned directly to dgvItem, replacing the one
            // the designer loaded from resources.
            Dictionary<string, int> maxLength = new Dictionary<string, int>();
            maxLength.Add("item_no", 20);
            maxLength.Add("appointed_price", 12);
            maxLength.Add("last_price", 12);
            maxLength.Add("top_price", 12);
            maxLength.Add("bottom_price", 12);
            maxLength.Add("memo", 10);
            this.dgvItem.InputTextBoxColumnMaxLength = maxLength;
            return cols;
        }

        #region 商品-商品信息 Methods
        /// <summary>
        /// Keeps the cell's value from before the edit so CellEndEdit can put it back when the
        /// input is refused. `_backUpData` is shared with the discount grid's handler.
        /// </summary>
        public void dgvItem_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (this.dgvItem.CurrentCell != null)
            {
                this._backUpData = this.dgvItem.CurrentCell.Value;
            }
        }

        public void dgvItem_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Header-row events are ignored.
            if (e.RowIndex < 0)
                return;

            DataGridViewColumn currCol = this.dgvItem.Columns[e.ColumnIndex];
            // The grid's DataSource must be a DataTable, and grid row i is read as DefaultView row
            // i.
            DataRowView rowView = ((DataTable)((DataGridView)sender).DataSource).DefaultView[e.RowIndex];

            // Only the item_no column is checked. Edits in other columns are just committed by the
            // EndEdit at the end.
            switch (currCol.Name)
            {
                case "item_no":
                    string itemNo = rowView[currCol.Name].TryStr();
                    // Clearing the code resets the whole row to blanks and zero prices.
                    if (itemNo == string.Empty)
                    {
                        rowView["item_no"] = string.Empty;
                        rowView["item_subno"] = string.Empty;
                        rowView["item_name"] = string.Empty;
                        rowView["item_clsname"] = string.Empty;
                        rowView["appointed_price"] = 0;
                        rowView["last_price"] = 0;
                        rowView["top_price"] = 0;
                        rowView["bottom_price"] = 0;
                        rowView["memo"] = string.Empty;
                        rowView.EndEdit();
                        return;
                    }
                    // The lookup is a LIKE search within the current branch, so typing "100" may
                    // also return "1001". The loop below keeps only the exact, trimmed match, and
                    // that comparison is case-sensitive.
                    DataTable dtItemInfo = this._itemInfoBll.GetItemInfoLikeItemNo(GVar.BranchNo, itemNo);
                    if (dtItemInfo.Rows.Count > 0)
                    {
                        DataRow findRow = null;
                        foreach (DataRow r in dtItemInfo.Rows)
                        {
                            if (itemNo.Trim() == r["item_no"].ToString().Trim())
                            {
                                findRow = r;
                                break;
                            }
                        }
                        if (findRow != null)
                        {
                            // 判断该货号是否为淘汰或停售
                            if (findRow["sale_flag"].TryStr() != "0")
                            {
                                // A sale_flag other than "0" refuses the item. The old value is
                                // restored and the same cell stays current.
                                this.dgvItem[e.ColumnIndex, e.RowIndex].Value = this._backUpData.ToString().Trim();
                                this.dgvItem.CurrentCell = this.dgvItem[e.ColumnIndex, e.RowIndex];
                                MsgBox.Show("商品[" + itemNo + "]为淘汰或停售商品,不允许销售!");
                                return;
                            }

                            string retMsg = null;
                            // FindSameItem returns true when no other row has this code. Only then
                            // is the row filled from the item record, with all prices reset to 0.
                            if (this.FindSameItem(itemNo, e.RowIndex, ref retMsg))
                            {
                                rowView["item_no"] = itemNo;
                                rowView["item_subno"] = findRow["item_subno"];
                                rowView["item_name"] = findRow["item_name"];
                                rowView["item_clsname"] = findRow["item_clsname"];
                                rowView["appointed_price"] = 0;
                                rowView["last_price"] = 0;
                                rowView["top_price"] = 0;
                                rowView["bottom_price"] = 0;
                                rowView["memo"] = string.Empty;
                                rowView.EndEdit();
                                // Filling the last row appends a blank row, so the user can keep
                                // typing codes.
                                if (e.RowIndex == this.dgvItem.RowCount - 1)
                                    this.AddNewRow();
                            }
                            else
                            {
                                // Duplicate code: the previous value comes back and the message
                                // names the other row.
                                rowView[currCol.Name] = this._backUpData.ToString();
                                if (!string.IsNullOrEmpty(retMsg))
                                    MsgBox.Show(retMsg);
                            }
                        }
                        else
                        {
                            // There were results from the LIKE search, but none matched exactly.
                            this.dgvItem[e.ColumnIndex, e.RowIndex].Value = this._backUpData.ToString().Trim();
                            MsgBox.Show("该商品不存在!");
                        }
                    }
                    else
                    {
                        this.dgvItem[e.ColumnIndex, e.RowIndex].Value = this._backUpData.ToString().Trim();
                        MsgBox.Show("该商品不存在!");
                    }

                    break;
            }
            // Commits the row for every column, including those not checked above.
            rowView.EndEdit();
        }

        /// <summary>
        /// Wraps FindItemNoFromList and turns a match into a message. For example, a match at view
        /// index 2 gives "第3行存在相同项[...]" and returns false.
        /// </summary>
        private Boolean FindSameItem(string itemNo, int curRow, ref string retMsg)
        {
            int findRow = 0;
            if (this.FindItemNoFromList(this.dgvItem.DtSource.DefaultView, itemNo.Trim(), curRow, ref findRow))
            {
                retMsg = "第" + (findRow + 1).ToString() + "行存在相同项[" + itemNo.Trim() + "]，请重新输入！";
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取当前料表数据中条码是否存在
        /// </summary>
        /// <param name="TBindingData"></param>
        /// <param name="itemNo">当前查找条码</param>
        /// <param name="curRow">当前行</param>
        /// <param name="rowId">返回找到条码位置</param>
        /// <returns></returns>
        private Boolean FindItemNoFromList(DataView TBindingData, string itemNo, int curRow, ref int rowId)
        {

            // Codes are compared trimmed and upper-cased, and the row being edited is skipped. The
            // index of the first match goes to rowId, which is left unchanged when there is no
            // match. An empty code never matches.
            if (string.IsNullOrEmpty(itemNo))
                return false;

            for (int i = 0; i < TBindingData.Count; i++)
            {
                string currItemNo = TBindingData[i]["item_no"].ToString().Trim();
                if (string.IsNullOrEmpty(currItemNo))
                    currItemNo = string.Empty;

                if (currItemNo.ToUpper() == itemNo.ToUpper() && curRow != i)
                {
                    rowId = i;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 增加新行
        /// </summary>
        protected void AddNewRow()
        {
            // AddNew followed by EndEdit commits a blank row to DtSource. dgvItem_Save later skips
            // rows whose item_no is empty.
            DataRowView rowView = this.dgvItem.DtSource.DefaultView.AddNew();
            rowView.EndEdit();
        }
        #endregion

        #region 商品-商品信息 Event
        private void btnNew2_Click(object sender, EventArgs e)
        {
            this.AddNewRow();
        }

        private void btnDel2_Click(object sender, EventArgs e)
        {
            // Focus is set first so the current row is settled before it is removed.
            if (!this.dgvItem.Focused)
                this.dgvItem.Focus();

            if (this.dgvItem.CurrentCell != null)
            {
                // CurrentRow.Index is used as the DataTable row index. AcceptChanges drops the
                // Deleted state, which is harmless because dgvItem_Save sends the full list each
                // time.
                this.dgvItem.DtSource.Rows.RemoveAt(this.dgvItem.CurrentRow.Index);
                this.dgvItem.DtSource.AcceptChanges();
            }

            // Afterwards the item_no cell of the last row becomes current.
            if (this.dgvItem.RowCount > 1)
                this.dgvItem.CurrentCell = this.dgvItem["item_no", this.dgvItem.RowCount - 1];
        }

        private void btnChoose2_Click(object sender, EventArgs e)
        {
            // The picker is modal. tlDetailList_SelectItemsCallback adds its selections while the
            // dialog is open, and the dialog is disposed once it closes.
            FrmItemSelect frmItemSelet = new FrmItemSelect(SheetTransNo.WSM_SearchCode, null, FilterMode.None, string.Empty, false);
            frmItemSelet.SelectItemsCallback += new FrmItemSelect.SelectItemsCallbackHandler(tlDetailList_SelectItemsCallback);
            frmItemSelet.ShowDialog();
            frmItemSelet.Dispose();
        }

        private void btnSave2_Click(object sender, EventArgs e)
        {
            // Saving needs a code and a customer that already exists in the database, which
            // CheckIsOk checks with the detail check off. The grid is reloaded from the database
            // after saving. dgvItem_Save itself keys the rows by `_model.supcust_no`.
            string sheetCode = this.txtSupcustNo.Text.Trim();
            if (!string.IsNullOrEmpty(sheetCode) && this.CheckIsOk(false, sheetCode, string.Empty))
            {
                this.dgvItem_Save();
                this.InitDgvItemData();
                MessageBox.Show("保存成功！");
            }
        }

        private void tlDetailList_SelectItemsCallback(object sender, SelectItemEventArgs e)
        {
            if (e.DataGridViewRows.Count <= 0)
            {
                return;
            }

            // 最后一行数据为空白，删除空白数据行 
            if (this.dgvItem.Rows.Count > 0 && this.dgvItem.DtSource.Rows[this.dgvItem.Rows.Count - 1]["item_no"].ToString() == "")
            {
                // A trailing blank row is removed first so the picked items are not appended after
                // an empty line. The grid's row count is used as the DataTable index.
                this.dgvItem.DtSource.Rows.RemoveAt(this.dgvItem.Rows.Count - 1);
                this.dgvItem.DtSource.AcceptChanges();
            }

            string itemNo = string.Empty;
            // The selection is walked backwards. Codes already in the table are skipped. The
            // filter doubles single quotes, so O'K is searched as 'O''K'.
            for (int i = e.DataGridViewRows.Count - 1; i >= 0; i--)
            {
                itemNo = e.DataGridViewRows[i].Cells["item_no"].Value.TryStr();
                if (this.dgvItem.DtSource.Select(string.Format(" item_no = '{0}'", itemNo.Replace("'", "''"))).Length <= 0)
                {
                    // 判断该货号是否为淘汰或停售
                    if (e.DataGridViewRows[i].Cells["sale_flag"].Value.TryStr() != "0")
                    {
                        // Items whose sale_flag is not "0" are reported and skipped. The rest of
                        // the selection still goes in.
                        MsgBox.Show("商品[" + itemNo + "]为淘汰或停售商品,不允许销售!");
                        continue;
                    }

                    DataRow row = this.dgvItem.DtSource.NewRow();
                    row["item_no"] = e.DataGridViewRows[i].Cells["item_no"].Value.TryStr().Trim();
                    row["item_subno"] = e.DataGridViewRows[i].Cells["item_subno"].Value.TryStr().Trim();
                    row["item_name"] = e.DataGridViewRows[i].Cells["item_name"].Value.TryStr().Trim();
                    row["item_clsname"] = e.DataGridViewRows[i].Cells["item_clsname"].Value.TryStr().Trim();

                    // A picked item starts with its retail sale_price as the agreed price. A typed
                    // code in dgvItem_CellEndEdit starts at 0.
                    row["appointed_price"] = (decimal)e.DataGridViewRows[i].Cells["sale_price"].Value.TryDec();
                    row["last_price"] = (decimal)0;
                    row["last_price"] = (decimal)0;
                    row["top_price"] = (decimal)0;
                    row["bottom_price"] = (decimal)0;
                    row["memo"] = string.Empty;

                    this.dgvItem.DtSource.Rows.Add(row);
                }
            }
            // Commits all the added rows at once.
            this.dgvItem.DtSource.AcceptChanges();
        }
        #endregion

        #region 商品信息DataGridView的保存方法
        /// <summary>
        /// 商品信息DataGridView的保存方法
        /// </summary>
        private void dgvItem_Save()
        {
            // Without a customer code nothing is saved, and no message is shown.
            if (string.IsNullOrEmpty(this._model.supcust_no))
                return;

            // Every row with a code is sent, whatever its row state, and each is given use_way
            // "2". The whole list goes to insert together with the customer code.
            List<IEntity> datas = new List<IEntity>();
            for (int i = 0; i < this.dgvItem.DtSource.Rows.Count; i++)
            {
                if (!string.IsNullOrEmpty(this.dgvItem.DtSource.Rows[i]["item_no"].ToString()))
                {
                    t_bd_supcust_item model = new t_bd_supcust_item()
                    {
                        supcust_no = this._model.supcust_no,
                        item_no = this.dgvItem.DtSource.Rows[i]["item_no"].ToString().Trim(),
                        appointed_price = this.dgvItem.DtSource.Rows[i]["appointed_price"].TryDec(),
                        last_price = this.dgvItem.DtSource.Rows[i]["last_price"].TryDec(),
                        top_price = this.dgvItem.DtSource.Rows[i]["top_price"].TryDec(),
                        bottom_price = this.dgvItem.DtSource.Rows[i]["bottom_price"].TryDec(),
                        memo = this.dgvItem.DtSource.Rows[i]["memo"].ToString().Trim(),
                        use_way = "2"
                    };
                    datas.Add(model);

                }
            }
            this._supcustItemBll.insert(this._model.supcust_no, datas);
        }
        #endregion

        #endregion


        #region 优惠方式 Methods
        /// <summary>
        /// 优惠明细信息列(类别)
        /// </summary>
        /// <returns>返回相应的优惠明细信息列的List<DataColumnParm></returns>
        private List<DataColumnParm> SetDgvYhColumnsCls()
        {
            // Discount columns for class mode, where item_no holds a class code. The use_way
            // choices come from GPubClass.GetComboTableData for t_bd_supcust_cls.
            return new List<DataColumnParm>()
            { 
                new DataColumnParm("item_no", "类别编码",80,AlignmentMethod.Right, false,  GlobalFormatType.General, PriceGrantType.None, true, false),
                new DataColumnParm("item_clsname", "类别名称",80,AlignmentMethod.Right),
                new DataColumnParm("use_way", "优惠方式", 100, ColumnType.Combo, GPubClass.GetComboTableData("t_bd_supcust_cls", "use_way"), true),
                new DataColumnParm("rate", "折扣",100,AlignmentMethod.Center,false, GlobalFormatType.Amt, PriceGrantType.None, true, false),
                new DataColumnParm("memo", "备注",120,AlignmentMethod.Right,false,  GlobalFormatType.General, PriceGrantType.None, true, false)};
        }

        /// <summary>
        /// Brand-mode version of the columns, with item_brandname. tblCust_SelectedIndexChanged
        /// chooses between the two from cmbUseWay.
        /// </summary>
        private List<DataColumnParm> SetDgvYhColumnsPp()
        {
            return new List<DataColumnParm>()
            { 
                new DataColumnParm("item_no", "品牌编码",80,AlignmentMethod.Right, false,  GlobalFormatType.General, PriceGrantType.None, true, false),
                new DataColumnParm("item_brandname", "品牌名称",80,AlignmentMethod.Right),
                new DataColumnParm("use_way", "优惠方式", 100, ColumnType.Combo, GPubClass.GetComboTableData("t_bd_supcust_cls", "use_way"), true),
                new DataColumnParm("rate", "折扣",80,AlignmentMethod.Center,false, GlobalFormatType.Amt, PriceGrantType.None, true, false),
                new DataColumnParm("memo", "备注",120,AlignmentMethod.Right,false,  GlobalFormatType.General, PriceGrantType.None, true, false)
            };
        }

        #region 优惠方式DataGridView Methods
        /// <summary>
        /// Saves the pre-edit value for dgvYh_CellEndEdit. It is the same `_backUpData` field that
        /// the item grid uses.
        /// </summary>
        public void dgvYh_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (this.dgvYh.CurrentCell != null)
            {
                this._backUpData = this.dgvYh.CurrentCell.Value;
            }
        }

        private DataTable GetClsOrPpInfo(string itemNo)
        {
            ListParams p = new ListParams();
            // Index 0 of cmbUseWay means class: the code is looked up by item_clsno. Any other
            // index means brand, looked up by item_brandno.
            if (this.cmbUseWay.SelectedIndex == 0)
            {
                p.Add("item_clsno", ComparOperators.Equal, ParamDataType.String, itemNo);
                return _clsInfoBll.Select(p);
            }
            else
            {
                p.Add("item_brandno", ComparOperators.Equal, ParamDataType.String, itemNo);
                return _ppInfoBll.Select(p);
            }
        }

        public void dgvYh_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Works like dgvItem_CellEndEdit, but looks up a class or brand and has no sale-flag
            // check.
            if (e.RowIndex < 0)
                return;

            DataGridViewColumn currCol = this.dgvYh.Columns[e.ColumnIndex];
            DataRowView rowView = ((DataTable)((DataGridView)sender).DataSource).DefaultView[e.RowIndex];

            switch (currCol.Name)
            {
                case "item_no":
                    string itemNo = rowView[currCol.Name].TryStr();
                    // Clearing the code resets the row: use_way becomes the current mode index as
                    // a string, rate becomes 1 and the name column for the mode is blanked.
                    if (itemNo == string.Empty)
                    {
                        rowView["item_no"] = string.Empty;
                        rowView["use_way"] = this.cmbUseWay.SelectedIndex.ToString();
                        if (this.cmbUseWay.SelectedIndex == 0)
                            rowView["item_clsname"] = string.Empty;
                        else
                            rowView["item_brandname"] = string.Empty;
                        rowView["rate"] = 1;
                        rowView["memo"] = string.Empty;
                        rowView.EndEdit();
                        return;
                    }
                    // Rows are filled only when a result's item_no matches the typed code exactly
                    // after trimming.
                    DataTable dtItemInfo = this.GetClsOrPpInfo(itemNo);
                    if (dtItemInfo.Rows.Count > 0)
                    {
                        DataRow findRow = null;
                        foreach (DataRow r in dtItemInfo.Rows)
                        {
                            if (itemNo.Trim() == r["item_no"].ToString().Trim())
                            {
                                findRow = r;
                                break;
                            }
                        }

                        if (findRow != null)
                        {
                            string retMsg = null;
                            // FindSameItemYh returns true when the code is not on another row.
                            if (this.FindSameItemYh(itemNo, e.RowIndex, ref retMsg))
                            {
                                rowView["item_no"] = itemNo;
                                if (this.cmbUseWay.SelectedIndex == 0)
                                    rowView["item_clsname"] = findRow["item_clsname"];
                                else
                                    rowView["item_brandname"] = findRow["item_brandname"];
                                // Each filled row takes the current mode as use_way and a rate of
                                // 1.
                                rowView["use_way"] = this.cmbUseWay.SelectedIndex.ToString();
                                rowView["rate"] = 1;
                                rowView["memo"] = string.Empty;
                                rowView.EndEdit();
                                // Filling the last row appends a blank row, as in the item grid.
                                if (e.RowIndex == this.dgvYh.RowCount - 1)
                                    this.AddNewRowYh();
                            }
                            else
                            {
                                rowView[currCol.Name] = this._backUpData.ToString();
                                if (!string.IsNullOrEmpty(retMsg))
                                    MsgBox.Show(retMsg);
                            }
                        }
                        else
                        {
                            this.dgvYh[e.ColumnIndex, e.RowIndex].Value = this._backUpData.ToString().Trim();
                            // The message uses the combo text, for example "类别[05]不存在!".
                            MsgBox.Show(this.cmbUseWay.Text.Trim() + "[" + itemNo + "]不存在!");
                        }
                    }
                    else
                    {
                        this.dgvYh[e.ColumnIndex, e.RowIndex].Value = this._backUpData.ToString().Trim();
                        MsgBox.Show(this.cmbUseWay.Text.Trim() + "[" + itemNo + "]不存在!");
                    }
                    break;
            }

            // Commits edits to the other columns.
            rowView.EndEdit();
        }

        /// <summary>
        /// Same duplicate check and message as FindSameItem, run against dgvYh's view.
        /// </summary>
        private Boolean FindSameItemYh(string itemNo, int curRow, ref string retMsg)
        {
            int findRow = 0;
            if (this.FindItemNoFromList(this.dgvYh.DtSource.DefaultView, itemNo.Trim(), curRow, ref findRow))
            {
                retMsg = "第" + (findRow + 1).ToString() + "行存在相同项[" + itemNo.Trim() + "]，请重新输入！";
                return false;
            }
            return true;
        }

        /// <summary>
        /// 增加新行
        /// </summary>
        protected void AddNewRowYh()
        {
            // Unlike AddNewRow, the blank row starts with the current use_way and a rate of 1.
            DataRowView rowView = this.dgvYh.DtSource.DefaultView.AddNew();
            rowView["use_way"] = this.cmbUseWay.SelectedIndex.ToString();
            rowView["rate"] = 1;
            rowView.EndEdit();
        }
        #endregion

        #region 优惠方式DataGridView Event
        private void btnNew3_Click(object sender, EventArgs e)
        {
            this.AddNewRowYh();
        }

        /// <summary>
        /// Mirror of btnDel2_Click for the discount grid.
        /// </summary>
        private void btnDel3_Click(object sender, EventArgs e)
        {
            if (!this.dgvYh.Focused)
                this.dgvYh.Focus();

            if (this.dgvYh.CurrentCell != null)
            {
                this.dgvYh.DtSource.Rows.RemoveAt(this.dgvYh.CurrentRow.Index);
                this.dgvYh.DtSource.AcceptChanges();
            }

            if (this.dgvYh.RowCount > 1)
                this.dgvYh.CurrentCell = this.dgvYh["item_no", this.dgvYh.RowCount - 1];
        }

        private void btnChoose3_Click(object sender, EventArgs e)
        {
            // The search dialog is opened for classes or brands according to cmbUseWay. Its
            // results arrive through dgvYh_SelectItemsCallback.
            SearchCodeFlag codeFlag = SearchCodeFlag.Default;
            string codeTitle = string.Empty;
            if (this.cmbUseWay.SelectedIndex == 0)
            {
                codeTitle = "选择类别";
                codeFlag = SearchCodeFlag.ClsCode;
            }
            else
            {
                codeTitle = "选择品牌";
                codeFlag = SearchCodeFlag.PpCode;
            }

            FrmSearchCodeNew frm = new FrmSearchCodeNew(codeFlag, codeTitle);
            frm.SelectClsCallback += new FrmSearchCodeNew.SelectClsCallbackHandler(dgvYh_SelectItemsCallback);
            frm.ShowDialog();
        }

        private void btnSave3_Click(object sender, EventArgs e)
        {
            // There is no existence check here. dgvYh_Save only requires that `_model` has a code.
            this.dgvYh_Save();
        }

        private void dgvYh_SelectItemsCallback(object sender, SelectClsPpEventArgs e)
        {
            // Works like tlDetailList_SelectItemsCallback. The code is read from item_clsno or
            // item_brandno according to the mode, and each new row gets a rate of 1.
            if (e.DataGridViewRows.Count <= 0)
            {
                return;
            }

            // 最后一行数据为空白，删除空白数据行 
            if (this.dgvYh.Rows.Count > 0 && this.dgvYh.DtSource.Rows[this.dgvYh.Rows.Count - 1]["item_no"].ToString() == "")
            {
                this.dgvYh.DtSource.Rows.RemoveAt(this.dgvYh.Rows.Count - 1);
                this.dgvYh.DtSource.AcceptChanges();
            }

            string itemNo = string.Empty;
            for (int i = e.DataGridViewRows.Count - 1; i >= 0; i--)
            {
                if (this.cmbUseWay.SelectedIndex == 0)
                    itemNo = e.DataGridViewRows[i].Cells["item_clsno"].Value.TryStr();
                else
                    itemNo = e.DataGridViewRows[i].Cells["item_brandno"].Value.TryStr();

                // Codes already present are skipped. Quotes are doubled for the filter expression.
                if (this.dgvYh.DtSource.Select(string.Format(" item_no = '{0}'", itemNo.Replace("'", "''"))).Length <= 0)
                {
                    DataRow row = this.dgvYh.DtSource.NewRow();
                    row["item_no"] = itemNo.Trim();
                    if (this.cmbUseWay.SelectedIndex == 0)
                        row["item_clsname"] = e.DataGridViewRows[i].Cells["item_clsname"].Value.TryStr().Trim();
                    else
                        row["item_brandname"] = e.DataGridViewRows[i].Cells["item_brandname"].Value.TryStr().Trim();
                    row["use_way"] = this.cmbUseWay.SelectedIndex.ToString();
                    row["rate"] = (decimal)1;
                    row["memo"] = string.Empty;

                    this.dgvYh.DtSource.Rows.Add(row);
                }
            }
            // Commits the added rows together.
            this.dgvYh.DtSource.AcceptChanges();
        }
        #endregion

        #region 优惠方式DataGridView的保存方法
        /// <summary>
        /// 优惠方式DataGridView的保存方法
        /// </summary>
        private void dgvYh_Save()
        {
            // Stops without a message when `_model` has no code.
            if (string.IsNullOrEmpty(this._model.supcust_no))
                return;

            // use_way comes from the current combo index, not from each row's use_way cell. The
            // same index is passed to insert along with the customer code and the complete list.
            List<IEntity> datas = new List<IEntity>();
            for (int i = 0; i < this.dgvYh.DtSource.Rows.Count; i++)
            {
                if (!string.IsNullOrEmpty(this.dgvYh.DtSource.Rows[i]["item_no"].ToString()))
                {
                    t_bd_supcust_cls model = new t_bd_supcust_cls()
                    {
                        supcust_no = this._model.supcust_no,
                        item_no = this.dgvYh.DtSource.Rows[i]["item_no"].ToString().Trim(),
                        use_way = this.cmbUseWay.SelectedIndex.ToString(),
                        rate = this.dgvYh.DtSource.Rows[i]["rate"].TryDec(),
                        memo = this.dgvYh.DtSource.Rows[i]["memo"].ToString().Trim()
                    };
                    datas.Add(model);
                }
            }
            this._supcustClsBll.insert(this._model.supcust_no, this.cmbUseWay.SelectedIndex.ToString(), datas);
            // Shown only after insert returns. The early return above shows no message.
            MsgBox.Show("保存客户-优惠信息成功！");
        }
        #endregion
        #endregion

        #region 团购客户 Methods

        /// <summary>
        /// Columns for the group-buy staff grid. Only tel gets the full argument list, with
        /// GlobalFormatType.Mobile.
        /// </summary>
        private List<DataColumnParm> SetDgvGrouponColumns()
        {
            return new List<DataColumnParm>()
            {
                new DataColumnParm("supcust_no", "客户编码",80,false),
                new DataColumnParm("emp_id", "标识Id",80,false),
                new DataColumnParm("emp_name", "职工姓名",80,AlignmentMethod.Right,true),
                new DataColumnParm("born_date", "职工生日",120,AlignmentMethod.Right,true),
                new DataColumnParm("bth_flag", "生日类型",80,AlignmentMethod.Right,true),
                new DataColumnParm("memo", "备注",120,AlignmentMethod.Right,true),
                new DataColumnParm("tel", "联系方式",120,AlignmentMethod.Center,false, GlobalFormatType.Mobile, PriceGrantType.None, true, false),
                new DataColumnParm("address", "地址",120,AlignmentMethod.Right,true),
                new DataColumnParm("memo2", "备注2",120,AlignmentMethod.Right,true)
            };
        }
        #endregion

        #region Methods InitDgv...Data/Columns

        private void InitDgvItemData()
        {
            // Replaces the grid's data with what is stored for the code currently in the box. Grid
            // edits not yet saved are lost whenever tab 1 is entered.
            this.dgvItem.DataSource = this._itemInfoBll.GetSupcustItemInfo(this.txtSupcustNo.Text.Trim());
        }

        private void InitDgvYhData()
        {
            // Loads by code and by the mode index, so switching cmbUseWay changes which set is
            // loaded.
            this.dgvYh.DataSource = this._itemInfoBll.GetSupcustYhInfo(this.txtSupcustNo.Text.Trim(), this.cmbUseWay.SelectedIndex);
        }

        private void InitDgvGrouponColumns()
        {
            // Empties the group-buy grid.
            this.dgvGrouponCust.DataSource = null;
        }
        #endregion

        private void tblCust_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Record navigation is shown by default and hidden only on the item tab. The indices
            // are positions in TabPages, so once Load has removed two pages, only 0 and 1 exist.
            this.btnPre.Visible = true;
            this.btnNext.Visible = true;

            if (this.tblCust.SelectedIndex == 1)
            {
                this.btnPre.Visible = false;
                this.btnNext.Visible = false;
                this.InitDgvItemData();
            }
            else if (this.tblCust.SelectedIndex == 2)
            {
                // The columns are rebuilt from the current mode on every visit to this tab. The
                // handlers are removed and added again so each stays attached once.
                if (this.cmbUseWay.SelectedIndex == 0)
                    this.dgvYh.ListColumn = this.SetDgvYhColumnsCls();
                else
                    this.dgvYh.ListColumn = this.SetDgvYhColumnsPp() ;
                this.SetDataGridViewColumns(this.dgvYh, this.Name, 1);
                this.dgvYh.FooterVisible = false;
                this.dgvYh.CellBeginEdit -= new DataGridViewCellCancelEventHandler(this.dgvYh_CellBeginEdit);
                this.dgvYh.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.dgvYh_CellBeginEdit);
                this.dgvYh.CellEndEdit -= new DataGridViewCellEventHandler(this.dgvYh_CellEndEdit);
                this.dgvYh.CellEndEdit += new DataGridViewCellEventHandler(this.dgvYh_CellEndEdit);

                // Data is loaded after the columns are in place.
                this.InitDgvYhData();
            }
            else if (this.tblCust.SelectedIndex == 3)
            {
                this.InitDgvGrouponColumns();
            }
        }

        private void btnNew4_Click(object sender, EventArgs e)
        {

        }

        private void btnIm4_Click(object sender, EventArgs e)
        {

        }

        private void btnEx4_Click(object sender, EventArgs e)
        {

        }

        private void buttonEx3_Click(object sender, EventArgs e)
        {

        }

        private void btnSave4_Click(object sender, EventArgs e)
        {

        }

        private void btnBatchUpdate_Click(object sender, EventArgs e)
        {
            StringBuilder strBuilder = new StringBuilder();
            string sheetNo = this.txtSupcustNo.Text.Trim();
            // The grid's DataTable is handed to the batch dialog, which works on it directly.
            DataTable ds = this.dgvItem.DataSource as DataTable;

            // The item codes become a quoted list for CheckIsOk. For example, rows "A1" and "B'2"
            // give 'A1','B''2'.
            if (ds != null) strBuilder = GetWhereStr(ds, "item_no", true);

            // CheckIsOk(true, …) needs the customer to exist and at least one stored item row
            // whose code is in the grid.
            if (this.CheckIsOk(true, sheetNo, strBuilder.ToString()) && !string.IsNullOrEmpty(sheetNo))
            {
                if (this.dgvItem.Rows.Count > 0)
                {
                    // On OK the grid is refreshed and the whole list is saved. Tag must hold a
                    // boxed int, or the cast below throws.
                    FrmBatchUpdate frmBatchUpdate = new FrmBatchUpdate(ds);
                    DialogResult result = frmBatchUpdate.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        this.dgvItem.Refresh();
                        this.dgvItem_Save();
                        int cntUpdated = (int)frmBatchUpdate.Tag;
                        // No message when no prices were changed.
                        if (cntUpdated != 0)
                        {
                            MsgBox.Show(string.Format("修改商品价格完成，有{0}个客户商品信息的约定价格被更新！", cntUpdated));
                        }
                    }
                }
                else
                {
                    // Shown when the customer and stored items check out but the grid has no rows.
                    MessageBox.Show("没有可批量修改约定价格的商品!");
                }
            }
        }

        // 批量更新约定价时，需要将商品数据转化为单据明细where字符串
        private StringBuilder GetWhereStr(DataTable tab, string colName, bool isAddQM)
        {
            // Empty values are skipped. Values are joined with commas, and with isAddQM each one
            // is wrapped in quotes with inner quotes doubled. Without isAddQM values are added
            // unchanged.
            StringBuilder tmpStr = new StringBuilder();
            if (tab != null)
            {
                foreach (DataRow row in tab.Rows)
                {
                    string value = row[colName].ToString();
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (tmpStr.Length > 0) tmpStr.Append(",");
                        string formatStr = isAddQM ? "'{0}'" : "{0}";
                        tmpStr.AppendFormat(formatStr, isAddQM ? value.Replace("'", "''") : value);
                    }
                }
            }
            return tmpStr;
        }

        /// <summary>
        /// First checks that the customer code is stored, and shows a message if it isn't.
        /// </summary>
        private Boolean CheckIsOk(bool isDetailChk, string sheetCode, string detailCodeStr)
        {
            bool isOk = true;
            bool isExists = _bDSupcustInfoBll.Exists(sheetCode, "supcust_no");
            if (!isExists)
            {
                isOk = false;
                MessageBox.Show("请保存客户基础信息，再进行下一步操作！");
            }

            // With isDetailChk it also requires stored item rows for the customer, limited to the
            // IN list when one is given. Finding none returns false without a message, for example
            // when the grid holds only unsaved items.
            if (isExists && isDetailChk)
            {
                ListParams p = new ListParams();
                p.Add("supcust_no", ComparOperators.Equal, ParamDataType.String, sheetCode);
                if (!string.IsNullOrEmpty(detailCodeStr))
                {
                    p.Add("item_no", ComparOperators.In, ParamDataType.String, detailCodeStr);
                }
                DataTable dtDetail = this._supcustItemBll.Select(p);
                if (dtDetail == null || dtDetail.Rows.Count == 0)
                {
                    isOk = false;
                }
            }
            return isOk;
        }

        /// <summary>
        /// Supplied by the caller. btnPre_Click passes false and btnNext_Click passes true, and the
        /// id returned is the customer to load.
        /// </summary>
        public delegate string NextOrPreDataRow(bool next);
        public NextOrPreDataRow SetDataEvent;
        /// <summary>
        /// The pre-edit cell value shared by both grids' BeginEdit and EndEdit handlers.
        /// </summary>
        protected object _backUpData;
        private string _Msg;
    }
}
