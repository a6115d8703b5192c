/*
 * Builds the designer layout of the POS settings form: a six-node tree beside a nine-page tab
 * control, where most inputs carry a Tag string naming the setting they edit.
 */
namespace EVMETOR.FOOD.Client.Modules
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using EVMETOR.FOOD.Base;
    using EVMETOR.FOOD.BLL;
    using EVMETOR.FOOD.Client.Common;
    using EVMETOR.FOOD.Client.FormBase;
    using EVMETOR.FOOD.Device;
    using EVMETOR.Renbenor.ExControls;
    using EVMETOR.Renbenor.Model.Pos;
    using EVMETOR.FOOD.Model;
    using EVMETOR.FOOD.Transfer;
    using EVMETOR.Renbenor.Util;

    #endregion

    /// <summary>
    ///     POS参数设置
    /// </summary>
    public partial class FrmMivotorSettingForPOS : FrmSetting
    {
        #region Methods

        /// <summary>
        /// Layout is suspended and numeric/grid inits begun before any property is set, and resumed
        /// or ended only at the end, so each control is laid out once.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMivotorSettingForPOS));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("收银参数设置");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("自定义功能键");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("自定义收银键");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("畅销商品设置");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("销售类别设置");
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("客户自定义付款方式");
            this.tcnMain = new EVMETOR.Renbenor.ExControls.TabControlNav();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.chk_auto_print_after_recharge = new System.Windows.Forms.CheckBox();
            this.chk_only_show_plukey = new System.Windows.Forms.CheckBox();
            this.chk_ws_relate_vipInfo = new System.Windows.Forms.CheckBox();
            this.chk_pos_dct_realPay = new System.Windows.Forms.CheckBox();
            this.label23 = new System.Windows.Forms.Label();
            this.cbb_item_sort = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.chk_nocash_noopen = new System.Windows.Forms.CheckBox();
            this.chk_pos_PrintAmt = new System.Windows.Forms.CheckBox();
            this.chk_item_nodispcf = new System.Windows.Forms.CheckBox();
            this.chk_item_displayunit = new System.Windows.Forms.CheckBox();
            this.chk_item_displayprice = new System.Windows.Forms.CheckBox();
            this.chk_pos_zjm_like = new System.Windows.Forms.CheckBox();
            this.chk_last_saleman = new System.Windows.Forms.CheckBox();
            this.chk_pos_enter_rmb = new System.Windows.Forms.CheckBox();
            this.chk_rec_saleman = new System.Windows.Forms.CheckBox();
            this.chk_sales_more = new System.Windows.Forms.CheckBox();
            this.chk_pos_notmod_acctime = new System.Windows.Forms.CheckBox();
            this.chk_pos_norec_acctime = new System.Windows.Forms.CheckBox();
            this.chk_pos_getnum_gwj = new System.Windows.Forms.CheckBox();
            this.chk_pos_check_gwj = new System.Windows.Forms.CheckBox();
            this.chk_sales_ctrl = new System.Windows.Forms.CheckBox();
            this.chk_pos_sm_keyinput = new System.Windows.Forms.CheckBox();
            this.label30 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cbb_pos_dct_max = new System.Windows.Forms.ComboBox();
            this.chk_pos_ret_num = new System.Windows.Forms.CheckBox();
            this.chk_pos_zhl_limit = new System.Windows.Forms.CheckBox();
            this.chk_pos_gsh_detail = new System.Windows.Forms.CheckBox();
            this.chk_pos_non_stock_sale = new System.Windows.Forms.CheckBox();
            this.chk_pos_non_stock_alert = new System.Windows.Forms.CheckBox();
            this.chk_pos_neg_prc_alert = new System.Windows.Forms.CheckBox();
            this.chk_pos_prc_zero_sale = new System.Windows.Forms.CheckBox();
            this.chk_pos_zjm = new System.Windows.Forms.CheckBox();
            this.chk_button_showQuick = new System.Windows.Forms.CheckBox();
            this.chk_itemRalvibex_groupItem = new System.Windows.Forms.CheckBox();
            this.tpHigh = new System.Windows.Forms.TabPage();
            this.panelEx3 = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.chk_isReturnVipSaleFace = new System.Windows.Forms.CheckBox();
            this.chk_pos_ri_open_must = new System.Windows.Forms.CheckBox();
            this.chk_pos_ri_open_select = new System.Windows.Forms.CheckBox();
            this.chk_ret_control = new System.Windows.Forms.CheckBox();
            this.chk_ret_payway = new System.Windows.Forms.CheckBox();
            this.chk_ret_more = new System.Windows.Forms.CheckBox();
            this.panelEx2 = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.chk_isCheck_original_password = new System.Windows.Forms.CheckBox();
            this.chk_isShow_save_amt = new System.Windows.Forms.CheckBox();
            this.chk_vip_recharge = new System.Windows.Forms.CheckBox();
            this.chk_vip_islike = new System.Windows.Forms.CheckBox();
            this.chk_isTotVip = new System.Windows.Forms.CheckBox();
            this.chk_clue_gift_change = new System.Windows.Forms.CheckBox();
            this.chk_vip_must_fisrt = new System.Windows.Forms.CheckBox();
            this.chk_vip_must = new System.Windows.Forms.CheckBox();
            this.chk_pos_key_input_sav = new System.Windows.Forms.CheckBox();
            this.chk_pos_key_input = new System.Windows.Forms.CheckBox();
            this.panelEx1 = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.chk_pos_js_nsnz = new System.Windows.Forms.CheckBox();
            this.chkAutoTransfer = new System.Windows.Forms.CheckBox();
            this.chkAutoDownload = new System.Windows.Forms.CheckBox();
            this.nudAutoTransfer = new System.Windows.Forms.NumericUpDown();
            this.nudAutoDownload = new System.Windows.Forms.NumericUpDown();
            this.label25 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.nud_pos_deal_max_amt = new System.Windows.Forms.NumericUpDown();
            this.chk_pos_vip_dct_item = new System.Windows.Forms.CheckBox();
            this.chk_pos_prc_item = new System.Windows.Forms.CheckBox();
            this.chk_pos_vip_dct = new System.Windows.Forms.CheckBox();
            this.chk_pos_zb_dct_spcitem = new System.Windows.Forms.CheckBox();
            this.chk_pos_cx_ma_sepcitem = new System.Windows.Forms.CheckBox();
            this.chk_pos_zd_dct_not_prc = new System.Windows.Forms.CheckBox();
            this.chk_pos_cx_ma_source = new System.Windows.Forms.CheckBox();
            this.chk_pos_db_dct_spcitem = new System.Windows.Forms.CheckBox();
            this.tpLog = new System.Windows.Forms.TabPage();
            this.chk_pos_items_log = new System.Windows.Forms.CheckBox();
            this.chk_isVipCardRechargeLog = new System.Windows.Forms.CheckBox();
            this.cbb_pos_day_record = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.chk_pos_local_print_log = new System.Windows.Forms.CheckBox();
            this.chk_pos_local_flow_log = new System.Windows.Forms.CheckBox();
            this.chk_pos_local_log = new System.Windows.Forms.CheckBox();
            this.tpOther = new System.Windows.Forms.TabPage();
            this.panelEx6 = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.cbbWeighRoundingType = new System.Windows.Forms.ComboBox();
            this.chkWeighRounding = new System.Windows.Forms.CheckBox();
            this.label34 = new System.Windows.Forms.Label();
            this.chkQtyToKg = new System.Windows.Forms.CheckBox();
            this.chkEAN13Check = new System.Windows.Forms.CheckBox();
            this.chkPosNoAddWeight = new System.Windows.Forms.CheckBox();
            this.chkPosScalqtyModify = new System.Windows.Forms.CheckBox();
            this.panelEx5 = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.nudScreenForItemAmt = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.nudScreenForItemQty = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.chkDisplayItemName = new System.Windows.Forms.CheckBox();
            this.nudScreenForItemPrice = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.panelEx4 = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.cbb_wdd_num = new System.Windows.Forms.ComboBox();
            this.label33 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.chkRemainAmtEmpty = new System.Windows.Forms.CheckBox();
            this.nudFontSize = new System.Windows.Forms.NumericUpDown();
            this.nudY = new System.Windows.Forms.NumericUpDown();
            this.nud_wdd_num = new System.Windows.Forms.NumericUpDown();
            this.nudX = new System.Windows.Forms.NumericUpDown();
            this.cxbItemPosCheck = new System.Windows.Forms.CheckBox();
            this.chkDefaultZjm = new System.Windows.Forms.CheckBox();
            this.chkShowFreshItem = new System.Windows.Forms.CheckBox();
            this.chkPrintFreshAftPay = new System.Windows.Forms.CheckBox();
            this.chkAddZero = new System.Windows.Forms.CheckBox();
            this.chkRdmNum = new System.Windows.Forms.CheckBox();
            this.chkDelItemByPlu = new System.Windows.Forms.CheckBox();
            this.nudScreenWaitTime = new System.Windows.Forms.NumericUpDown();
            this.nudScreenSaveTime = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.chkEnableStudyMode = new System.Windows.Forms.CheckBox();
            this.label17 = new System.Windows.Forms.Label();
            this.chkOpenDrawerAftPay = new System.Windows.Forms.CheckBox();
            this.chkSaleNumAdd = new System.Windows.Forms.CheckBox();
            this.chkBanExitWithHungBill = new System.Windows.Forms.CheckBox();
            this.nudMaxHungBills = new System.Windows.Forms.NumericUpDown();
            this.chkCusPlayShowAmt = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tpFuncKey = new System.Windows.Forms.TabPage();
            this.buttonEx1 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.label18 = new System.Windows.Forms.Label();
            this.buttonEx4 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.label24 = new System.Windows.Forms.Label();
            this.buttonEx2 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.label16 = new System.Windows.Forms.Label();
            this.buttonEx3 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnswe = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.label21 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.btnwdd = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.label12 = new System.Windows.Forms.Label();
            this.btnKey = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.label7 = new System.Windows.Forms.Label();
            this.btnGsh = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnTot = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnHhj = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnGdj = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnGiv = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnNum = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnDsh = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnOpd = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnOrd = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnVip = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnDct = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnCan = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnPrilevo = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnDjf = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnWgt = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnRet = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnDou = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnPrc = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnPlu = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.lblTips = new System.Windows.Forms.Label();
            this.label82 = new System.Windows.Forms.Label();
            this.label81 = new System.Windows.Forms.Label();
            this.label80 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.label56 = new System.Windows.Forms.Label();
            this.tpFuncKey2 = new System.Windows.Forms.TabPage();
            this.btnwxz = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.label20 = new System.Windows.Forms.Label();
            this.btnzfb = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.label14 = new System.Windows.Forms.Label();
            this.lblTips2 = new System.Windows.Forms.Label();
            this.btnallprc = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.label94 = new System.Windows.Forms.Label();
            this.btnallcan = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.label93 = new System.Windows.Forms.Label();
            this.btnalldis = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.label92 = new System.Windows.Forms.Label();
            this.btnorder = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.label91 = new System.Windows.Forms.Label();
            this.btngwq = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnsav = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnpayother = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btncek = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btngua = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btncdt = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.label90 = new System.Windows.Forms.Label();
            this.btnjf = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnRmb = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.label89 = new System.Windows.Forms.Label();
            this.label88 = new System.Windows.Forms.Label();
            this.label87 = new System.Windows.Forms.Label();
            this.label86 = new System.Windows.Forms.Label();
            this.label84 = new System.Windows.Forms.Label();
            this.label83 = new System.Windows.Forms.Label();
            this.label79 = new System.Windows.Forms.Label();
            this.tpPluKey = new System.Windows.Forms.TabPage();
            this.label11 = new System.Windows.Forms.Label();
            this.nudTopNum = new EVMETOR.Renbenor.ExControls.NumericUpDownEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.dtpEndDate = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.dtpBeginDate = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.btnTopGood = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnKeyDelete = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnKeySelect = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.dgvItem = new EVMETOR.ExControls.DataGridViewEx();
            this.tpCusPayHotKey = new System.Windows.Forms.TabPage();
            this.lblCusPayTIP = new System.Windows.Forms.Label();
            this.btnCusPayHotKey = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.lblCusPayHotKey = new System.Windows.Forms.Label();
            this.tpSaleCls = new System.Windows.Forms.TabPage();
            this.btnSCDel = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnClsChoose = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnSCAdd = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.dgvSaleCls = new EVMETOR.ExControls.DataGridViewEx();
            this.tvMain = new System.Windows.Forms.TreeView();
            this.pnlMain.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.tcnMain.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.tpHigh.SuspendLayout();
            this.panelEx3.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAutoTransfer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAutoDownload)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_pos_deal_max_amt)).BeginInit();
            this.tpLog.SuspendLayout();
            this.tpOther.SuspendLayout();
            this.panelEx6.SuspendLayout();
            this.panelEx5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudScreenForItemAmt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScreenForItemQty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScreenForItemPrice)).BeginInit();
            this.panelEx4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFontSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_wdd_num)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScreenWaitTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScreenSaveTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxHungBills)).BeginInit();
            this.tpFuncKey.SuspendLayout();
            this.tpFuncKey2.SuspendLayout();
            this.tpPluKey.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTopNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).BeginInit();
            this.tpCusPayHotKey.SuspendLayout();
            this.tpSaleCls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSaleCls)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.tcnMain);
            this.pnlMain.Controls.Add(this.tvMain);
            this.pnlMain.Size = new System.Drawing.Size(758, 463);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(669, 14);
            this.btnClose.Visible = true;
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(758, 49);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(583, 14);
            // 
            // btnDefault
            // 
            this.btnDefault.Location = new System.Drawing.Point(495, 14);
            // 
            // label8
            // 
            this.label8.Size = new System.Drawing.Size(251, 12);
            this.label8.Text = "注：默认参数取的是选择的分店收银参数信息!";
            this.label8.Visible = true;
            // 
            // pnlFooter
            // 
            this.pnlFooter.Location = new System.Drawing.Point(0, 512);
            this.pnlFooter.Size = new System.Drawing.Size(758, 49);
            // 
            // tcnMain
            // 
            this.tcnMain.Controls.Add(this.tpGeneral);
            this.tcnMain.Controls.Add(this.tpHigh);
            this.tcnMain.Controls.Add(this.tpLog);
            this.tcnMain.Controls.Add(this.tpOther);
            this.tcnMain.Controls.Add(this.tpFuncKey);
            this.tcnMain.Controls.Add(this.tpFuncKey2);
            this.tcnMain.Controls.Add(this.tpPluKey);
            this.tcnMain.Controls.Add(this.tpCusPayHotKey);
            this.tcnMain.Controls.Add(this.tpSaleCls);
            this.tcnMain.DisplayStyle = EVMETOR.Renbenor.ExControls.TabStyle.Default;
            this.tcnMain.DisplayStyleProvider.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.tcnMain.DisplayStyleProvider.BorderColorHot = System.Drawing.SystemColors.ControlDark;
            this.tcnMain.DisplayStyleProvider.BorderColorSelected = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.tcnMain.DisplayStyleProvider.CloserColor = System.Drawing.Color.DarkGray;
            this.tcnMain.DisplayStyleProvider.FocusTrack = false;
            this.tcnMain.DisplayStyleProvider.HotTrack = true;
            this.tcnMain.DisplayStyleProvider.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tcnMain.DisplayStyleProvider.Opacity = 1F;
            this.tcnMain.DisplayStyleProvider.Overlap = 7;
            this.tcnMain.DisplayStyleProvider.Padding = new System.Drawing.Point(14, 1);
            this.tcnMain.DisplayStyleProvider.ShowTabCloser = false;
            this.tcnMain.DisplayStyleProvider.TextColor = System.Drawing.SystemColors.ControlText;
            this.tcnMain.DisplayStyleProvider.TextColorDisabled = System.Drawing.SystemColors.ControlDark;
            this.tcnMain.DisplayStyleProvider.TextColorSelected = System.Drawing.SystemColors.ControlText;
            this.tcnMain.HotTrack = true;
            this.tcnMain.ItemSize = new System.Drawing.Size(72, 21);
            this.tcnMain.Location = new System.Drawing.Point(149, 9);
            this.tcnMain.Name = "tcnMain";
            this.tcnMain.SelectedIndex = 0;
            this.tcnMain.Size = new System.Drawing.Size(600, 451);
            this.tcnMain.TabIndex = 4;
            // 
            // tpGeneral
            // 
            this.tpGeneral.BackColor = System.Drawing.Color.White;
            this.tpGeneral.Controls.Add(this.chk_auto_print_after_recharge);
            this.tpGeneral.Controls.Add(this.chk_only_show_plukey);
            this.tpGeneral.Controls.Add(this.chk_ws_relate_vipInfo);
            this.tpGeneral.Controls.Add(this.chk_pos_dct_realPay);
            this.tpGeneral.Controls.Add(this.label23);
            this.tpGeneral.Controls.Add(this.cbb_item_sort);
            this.tpGeneral.Controls.Add(this.label22);
            this.tpGeneral.Controls.Add(this.chk_nocash_noopen);
            this.tpGeneral.Controls.Add(this.chk_pos_PrintAmt);
            this.tpGeneral.Controls.Add(this.chk_item_nodispcf);
            this.tpGeneral.Controls.Add(this.chk_item_displayunit);
            this.tpGeneral.Controls.Add(this.chk_item_displayprice);
            this.tpGeneral.Controls.Add(this.chk_pos_zjm_like);
            this.tpGeneral.Controls.Add(this.chk_last_saleman);
            this.tpGeneral.Controls.Add(this.chk_pos_enter_rmb);
            this.tpGeneral.Controls.Add(this.chk_rec_saleman);
            this.tpGeneral.Controls.Add(this.chk_sales_more);
            this.tpGeneral.Controls.Add(this.chk_pos_notmod_acctime);
            this.tpGeneral.Controls.Add(this.chk_pos_norec_acctime);
            this.tpGeneral.Controls.Add(this.chk_pos_getnum_gwj);
            this.tpGeneral.Controls.Add(this.chk_pos_check_gwj);
            this.tpGeneral.Controls.Add(this.chk_sales_ctrl);
            this.tpGeneral.Controls.Add(this.chk_pos_sm_keyinput);
            this.tpGeneral.Controls.Add(this.label30);
            this.tpGeneral.Controls.Add(this.label28);
            this.tpGeneral.Controls.Add(this.label1);
            this.tpGeneral.Controls.Add(this.cbb_pos_dct_max);
            this.tpGeneral.Controls.Add(this.chk_pos_ret_num);
            this.tpGeneral.Controls.Add(this.chk_pos_zhl_limit);
            this.tpGeneral.Controls.Add(this.chk_pos_gsh_detail);
            this.tpGeneral.Controls.Add(this.chk_pos_non_stock_sale);
            this.tpGeneral.Controls.Add(this.chk_pos_non_stock_alert);
            this.tpGeneral.Controls.Add(this.chk_pos_neg_prc_alert);
            this.tpGeneral.Controls.Add(this.chk_pos_prc_zero_sale);
            this.tpGeneral.Controls.Add(this.chk_pos_zjm);
            this.tpGeneral.Controls.Add(this.chk_button_showQuick);
            this.tpGeneral.Controls.Add(this.chk_itemRalvibex_groupItem);
            this.tpGeneral.Location = new System.Drawing.Point(4, 26);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(592, 421);
            this.tpGeneral.TabIndex = 2;
            this.tpGeneral.Text = "常规";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // chk_auto_print_after_recharge
            // 
            this.chk_auto_print_after_recharge.AutoSize = true;
            this.chk_auto_print_after_recharge.BackColor = System.Drawing.Color.Transparent;
            this.chk_auto_print_after_recharge.Location = new System.Drawing.Point(21, 372);
            this.chk_auto_print_after_recharge.Name = "chk_auto_print_after_recharge";
            this.chk_auto_print_after_recharge.Size = new System.Drawing.Size(192, 16);
            this.chk_auto_print_after_recharge.TabIndex = 54;
            this.chk_auto_print_after_recharge.Tag = "pos_auto_print_after_recharge";
            this.chk_auto_print_after_recharge.Text = "储值卡充值完成后直接打印小票";
            this.chk_auto_print_after_recharge.UseVisualStyleBackColor = true;
            // 
            // chk_only_show_plukey
            // 
            this.chk_only_show_plukey.AutoSize = true;
            this.chk_only_show_plukey.BackColor = System.Drawing.Color.Transparent;
            this.chk_only_show_plukey.Location = new System.Drawing.Point(311, 328);
            this.chk_only_show_plukey.Name = "chk_only_show_plukey";
            this.chk_only_show_plukey.Size = new System.Drawing.Size(132, 16);
            this.chk_only_show_plukey.TabIndex = 53;
            this.chk_only_show_plukey.Tag = "pos_only_show_plukey";
            this.chk_only_show_plukey.Text = "前台只显示畅销商品";
            this.chk_only_show_plukey.UseVisualStyleBackColor = false;
            // 
            // chk_ws_relate_vipInfo
            // 
            this.chk_ws_relate_vipInfo.AutoSize = true;
            this.chk_ws_relate_vipInfo.Location = new System.Drawing.Point(21, 350);
            this.chk_ws_relate_vipInfo.Name = "chk_ws_relate_vipInfo";
            this.chk_ws_relate_vipInfo.Size = new System.Drawing.Size(372, 16);
            this.chk_ws_relate_vipInfo.TabIndex = 52;
            this.chk_ws_relate_vipInfo.Tag = "ws_relate_vipInfo";
            this.chk_ws_relate_vipInfo.Text = "收银界面存在会员信息时选择外送，自动带出会员信息到客户信息";
            this.chk_ws_relate_vipInfo.UseVisualStyleBackColor = true;
            // 
            // chk_pos_dct_realPay
            // 
            this.chk_pos_dct_realPay.AutoSize = true;
            this.chk_pos_dct_realPay.Location = new System.Drawing.Point(21, 64);
            this.chk_pos_dct_realPay.Name = "chk_pos_dct_realPay";
            this.chk_pos_dct_realPay.Size = new System.Drawing.Size(432, 16);
            this.chk_pos_dct_realPay.TabIndex = 51;
            this.chk_pos_dct_realPay.Tag = "pos_dct_realPay";
            this.chk_pos_dct_realPay.Text = "前台结算以下付款方式全额付款时实款实收：微信、支付宝、储值卡、银行卡";
            this.chk_pos_dct_realPay.UseVisualStyleBackColor = true;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(478, 264);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(29, 12);
            this.label23.TabIndex = 50;
            this.label23.Text = "排序";
            // 
            // cbb_item_sort
            // 
            this.cbb_item_sort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_item_sort.FormattingEnabled = true;
            this.cbb_item_sort.Items.AddRange(new object[] {
            "货号",
            "名称",
            "价格"});
            this.cbb_item_sort.Location = new System.Drawing.Point(416, 260);
            this.cbb_item_sort.Name = "cbb_item_sort";
            this.cbb_item_sort.Size = new System.Drawing.Size(58, 20);
            this.cbb_item_sort.TabIndex = 49;
            this.cbb_item_sort.Tag = "pos_item_sort";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(327, 263);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(89, 12);
            this.label22.TabIndex = 48;
            this.label22.Text = "前台商品选择按";
            // 
            // chk_nocash_noopen
            // 
            this.chk_nocash_noopen.AutoSize = true;
            this.chk_nocash_noopen.BackColor = System.Drawing.Color.Transparent;
            this.chk_nocash_noopen.Location = new System.Drawing.Point(21, 284);
            this.chk_nocash_noopen.Name = "chk_nocash_noopen";
            this.chk_nocash_noopen.Size = new System.Drawing.Size(156, 16);
            this.chk_nocash_noopen.TabIndex = 47;
            this.chk_nocash_noopen.Tag = "nocash_noopen";
            this.chk_nocash_noopen.Text = "非现金付款时不弹出钱箱";
            this.chk_nocash_noopen.UseVisualStyleBackColor = false;
            // 
            // chk_pos_PrintAmt
            // 
            this.chk_pos_PrintAmt.AutoSize = true;
            this.chk_pos_PrintAmt.BackColor = System.Drawing.Color.Transparent;
            this.chk_pos_PrintAmt.Location = new System.Drawing.Point(21, 262);
            this.chk_pos_PrintAmt.Name = "chk_pos_PrintAmt";
            this.chk_pos_PrintAmt.Size = new System.Drawing.Size(174, 16);
            this.chk_pos_PrintAmt.TabIndex = 46;
            this.chk_pos_PrintAmt.Tag = "pos_PrintAmt";
            this.chk_pos_PrintAmt.Text = "前台收银对账用***替代金额";
            this.chk_pos_PrintAmt.UseVisualStyleBackColor = false;
            // 
            // chk_item_nodispcf
            // 
            this.chk_item_nodispcf.AutoSize = true;
            this.chk_item_nodispcf.BackColor = System.Drawing.Color.Transparent;
            this.chk_item_nodispcf.Location = new System.Drawing.Point(21, 306);
            this.chk_item_nodispcf.Name = "chk_item_nodispcf";
            this.chk_item_nodispcf.Size = new System.Drawing.Size(204, 16);
            this.chk_item_nodispcf.TabIndex = 45;
            this.chk_item_nodispcf.Tag = "pos_item_nodispcf";
            this.chk_item_nodispcf.Text = "前台商品选择不显示混售商品成分";
            this.chk_item_nodispcf.UseVisualStyleBackColor = false;
            // 
            // chk_item_displayunit
            // 
            this.chk_item_displayunit.AutoSize = true;
            this.chk_item_displayunit.BackColor = System.Drawing.Color.Transparent;
            this.chk_item_displayunit.Location = new System.Drawing.Point(311, 284);
            this.chk_item_displayunit.Name = "chk_item_displayunit";
            this.chk_item_displayunit.Size = new System.Drawing.Size(168, 16);
            this.chk_item_displayunit.TabIndex = 44;
            this.chk_item_displayunit.Tag = "pos_item_displayunit";
            this.chk_item_displayunit.Text = "前台商品选择显示单位信息";
            this.chk_item_displayunit.UseVisualStyleBackColor = false;
            // 
            // chk_item_displayprice
            // 
            this.chk_item_displayprice.AutoSize = true;
            this.chk_item_displayprice.BackColor = System.Drawing.Color.Transparent;
            this.chk_item_displayprice.Location = new System.Drawing.Point(311, 240);
            this.chk_item_displayprice.Name = "chk_item_displayprice";
            this.chk_item_displayprice.Size = new System.Drawing.Size(264, 16);
            this.chk_item_displayprice.TabIndex = 42;
            this.chk_item_displayprice.Tag = "pos_item_displayprice";
            this.chk_item_displayprice.Text = "前台商品选择显示价格+名称(否则货号+名称)";
            this.chk_item_displayprice.UseVisualStyleBackColor = false;
            // 
            // chk_pos_zjm_like
            // 
            this.chk_pos_zjm_like.AutoSize = true;
            this.chk_pos_zjm_like.BackColor = System.Drawing.Color.Transparent;
            this.chk_pos_zjm_like.Location = new System.Drawing.Point(21, 196);
            this.chk_pos_zjm_like.Name = "chk_pos_zjm_like";
            this.chk_pos_zjm_like.Size = new System.Drawing.Size(252, 16);
            this.chk_pos_zjm_like.TabIndex = 41;
            this.chk_pos_zjm_like.Tag = "pos_zjm_like";
            this.chk_pos_zjm_like.Text = "条码输入框助记码销售支持全模糊匹配查询";
            this.chk_pos_zjm_like.UseVisualStyleBackColor = false;
            // 
            // chk_last_saleman
            // 
            this.chk_last_saleman.AutoSize = true;
            this.chk_last_saleman.BackColor = System.Drawing.Color.Transparent;
            this.chk_last_saleman.Location = new System.Drawing.Point(311, 218);
            this.chk_last_saleman.Name = "chk_last_saleman";
            this.chk_last_saleman.Size = new System.Drawing.Size(180, 16);
            this.chk_last_saleman.TabIndex = 37;
            this.chk_last_saleman.Tag = "pos_last_saleman";
            this.chk_last_saleman.Text = "前台销售自动取上一单营业员";
            this.chk_last_saleman.UseVisualStyleBackColor = false;
            // 
            // chk_pos_enter_rmb
            // 
            this.chk_pos_enter_rmb.AutoSize = true;
            this.chk_pos_enter_rmb.BackColor = System.Drawing.Color.Transparent;
            this.chk_pos_enter_rmb.Location = new System.Drawing.Point(310, 372);
            this.chk_pos_enter_rmb.Name = "chk_pos_enter_rmb";
            this.chk_pos_enter_rmb.Size = new System.Drawing.Size(216, 16);
            this.chk_pos_enter_rmb.TabIndex = 36;
            this.chk_pos_enter_rmb.Tag = "pos_enter_rmb";
            this.chk_pos_enter_rmb.Text = "按回车默认付款方式人民币现金付款";
            this.chk_pos_enter_rmb.UseVisualStyleBackColor = false;
            // 
            // chk_rec_saleman
            // 
            this.chk_rec_saleman.AutoSize = true;
            this.chk_rec_saleman.BackColor = System.Drawing.Color.Transparent;
            this.chk_rec_saleman.Location = new System.Drawing.Point(310, 394);
            this.chk_rec_saleman.Name = "chk_rec_saleman";
            this.chk_rec_saleman.Size = new System.Drawing.Size(156, 16);
            this.chk_rec_saleman.TabIndex = 36;
            this.chk_rec_saleman.Tag = "pos_rec_saleman";
            this.chk_rec_saleman.Text = "充值项目记录营业员提成";
            this.chk_rec_saleman.UseVisualStyleBackColor = false;
            this.chk_rec_saleman.Visible = false;
            // 
            // chk_sales_more
            // 
            this.chk_sales_more.AutoSize = true;
            this.chk_sales_more.BackColor = System.Drawing.Color.Transparent;
            this.chk_sales_more.Location = new System.Drawing.Point(310, 196);
            this.chk_sales_more.Name = "chk_sales_more";
            this.chk_sales_more.Size = new System.Drawing.Size(96, 16);
            this.chk_sales_more.TabIndex = 35;
            this.chk_sales_more.Tag = "sales_more";
            this.chk_sales_more.Text = "一单多营业员";
            this.chk_sales_more.UseVisualStyleBackColor = false;
            // 
            // chk_pos_notmod_acctime
            // 
            this.chk_pos_notmod_acctime.AutoSize = true;
            this.chk_pos_notmod_acctime.BackColor = System.Drawing.Color.Transparent;
            this.chk_pos_notmod_acctime.Location = new System.Drawing.Point(310, 130);
            this.chk_pos_notmod_acctime.Name = "chk_pos_notmod_acctime";
            this.chk_pos_notmod_acctime.Size = new System.Drawing.Size(180, 16);
            this.chk_pos_notmod_acctime.TabIndex = 34;
            this.chk_pos_notmod_acctime.Tag = "pos_notmod_acctime";
            this.chk_pos_notmod_acctime.Text = "前台对账不允许修改对帐时间";
            this.chk_pos_notmod_acctime.UseVisualStyleBackColor = false;
            // 
            // chk_pos_norec_acctime
            // 
            this.chk_pos_norec_acctime.AutoSize = true;
            this.chk_pos_norec_acctime.BackColor = System.Drawing.Color.Transparent;
            this.chk_pos_norec_acctime.Location = new System.Drawing.Point(21, 284);
            this.chk_pos_norec_acctime.Name = "chk_pos_norec_acctime";
            this.chk_pos_norec_acctime.Size = new System.Drawing.Size(156, 16);
            this.chk_pos_norec_acctime.TabIndex = 33;
            this.chk_pos_norec_acctime.Tag = "pos_norec_acctime";
            this.chk_pos_norec_acctime.Text = "前台对账不记录对账记录";
            this.chk_pos_norec_acctime.UseVisualStyleBackColor = false;
            this.chk_pos_norec_acctime.Visible = false;
            this.chk_pos_norec_acctime.CheckedChanged += new System.EventHandler(this.chk_pos_norec_acctime_CheckedChanged);
            // 
            // chk_pos_getnum_gwj
            // 
            this.chk_pos_getnum_gwj.AutoSize = true;
            this.chk_pos_getnum_gwj.BackColor = System.Drawing.Color.Transparent;
            this.chk_pos_getnum_gwj.Location = new System.Drawing.Point(310, 108);
            this.chk_pos_getnum_gwj.Name = "chk_pos_getnum_gwj";
            this.chk_pos_getnum_gwj.Size = new System.Drawing.Size(132, 16);
            this.chk_pos_getnum_gwj.TabIndex = 32;
            this.chk_pos_getnum_gwj.Tag = "pos_getnum_gwj";
            this.chk_pos_getnum_gwj.Text = "前台礼券付款找现金";
            this.chk_pos_getnum_gwj.UseVisualStyleBackColor = false;
            // 
            // chk_pos_check_gwj
            // 
            this.chk_pos_check_gwj.AutoSize = true;
            this.chk_pos_check_gwj.BackColor = System.Drawing.Color.Transparent;
            this.chk_pos_check_gwj.Location = new System.Drawing.Point(310, 86);
            this.chk_pos_check_gwj.Name = "chk_pos_check_gwj";
            this.chk_pos_check_gwj.Size = new System.Drawing.Size(156, 16);
            this.chk_pos_check_gwj.TabIndex = 31;
            this.chk_pos_check_gwj.Tag = "pos_check_gwj";
            this.chk_pos_check_gwj.Text = "前台礼券必须检测有效性";
            this.chk_pos_check_gwj.UseVisualStyleBackColor = false;
            // 
            // chk_sales_ctrl
            // 
            this.chk_sales_ctrl.AutoSize = true;
            this.chk_sales_ctrl.BackColor = System.Drawing.Color.Transparent;
            this.chk_sales_ctrl.Location = new System.Drawing.Point(310, 174);
            this.chk_sales_ctrl.Name = "chk_sales_ctrl";
            this.chk_sales_ctrl.Size = new System.Drawing.Size(144, 16);
            this.chk_sales_ctrl.TabIndex = 30;
            this.chk_sales_ctrl.Tag = "sales_ctrl";
            this.chk_sales_ctrl.Text = "每单都必须输入营业员";
            this.chk_sales_ctrl.UseVisualStyleBackColor = false;
            // 
            // chk_pos_sm_keyinput
            // 
            this.chk_pos_sm_keyinput.AutoSize = true;
            this.chk_pos_sm_keyinput.BackColor = System.Drawing.Color.Transparent;
            this.chk_pos_sm_keyinput.Location = new System.Drawing.Point(310, 152);
            this.chk_pos_sm_keyinput.Name = "chk_pos_sm_keyinput";
            this.chk_pos_sm_keyinput.Size = new System.Drawing.Size(156, 16);
            this.chk_pos_sm_keyinput.TabIndex = 29;
            this.chk_pos_sm_keyinput.Tag = "pos_sm_keyinput";
            this.chk_pos_sm_keyinput.Text = "营业员不能使用键盘输入";
            this.chk_pos_sm_keyinput.UseVisualStyleBackColor = false;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.ForeColor = System.Drawing.Color.Red;
            this.label30.Location = new System.Drawing.Point(209, 152);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(95, 12);
            this.label30.TabIndex = 27;
            this.label30.Text = "(WCF模式不生效)";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.ForeColor = System.Drawing.Color.Red;
            this.label28.Location = new System.Drawing.Point(209, 131);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(95, 12);
            this.label28.TabIndex = 27;
            this.label28.Text = "(WCF模式不生效)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(107, 12);
            this.label1.TabIndex = 27;
            this.label1.Text = "金额尾数处理方式:";
            // 
            // cbb_pos_dct_max
            // 
            this.cbb_pos_dct_max.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_pos_dct_max.FormattingEnabled = true;
            this.cbb_pos_dct_max.Items.AddRange(new object[] {
            "实款实收(默认) ",
            "抹掉元以下的金额",
            "抹掉角以下的金额 ",
            "元以下的金额四舍五入",
            "角以下的金额四舍五入"});
            this.cbb_pos_dct_max.Location = new System.Drawing.Point(137, 34);
            this.cbb_pos_dct_max.Name = "cbb_pos_dct_max";
            this.cbb_pos_dct_max.Size = new System.Drawing.Size(265, 20);
            this.cbb_pos_dct_max.TabIndex = 24;
            this.cbb_pos_dct_max.Tag = "pos_dct_max";
            this.cbb_pos_dct_max.SelectedIndexChanged += new System.EventHandler(this.cbb_pos_dct_max_SelectedIndexChanged);
            // 
            // chk_pos_ret_num
            // 
            this.chk_pos_ret_num.AutoSize = true;
            this.chk_pos_ret_num.BackColor = System.Drawing.Color.Transparent;
            this.chk_pos_ret_num.Location = new System.Drawing.Point(21, 394);
            this.chk_pos_ret_num.Name = "chk_pos_ret_num";
            this.chk_pos_ret_num.Size = new System.Drawing.Size(156, 16);
            this.chk_pos_ret_num.TabIndex = 23;
            this.chk_pos_ret_num.Tag = "pos_ret_num";
            this.chk_pos_ret_num.Text = "充值项目按单退货退次数";
            this.chk_pos_ret_num.UseVisualStyleBackColor = false;
            this.chk_pos_ret_num.Visible = false;
            // 
            // chk_pos_zhl_limit
            // 
            this.chk_pos_zhl_limit.AutoSize = true;
            this.chk_pos_zhl_limit.BackColor = System.Drawing.Color.Transparent;
            this.chk_pos_zhl_limit.Location = new System.Drawing.Point(21, 218);
            this.chk_pos_zhl_limit.Name = "chk_pos_zhl_limit";
            this.chk_pos_zhl_limit.Size = new System.Drawing.Size(168, 16);
            this.chk_pos_zhl_limit.TabIndex = 19;
            this.chk_pos_zhl_limit.Tag = "pos_zhl_limit";
            this.chk_pos_zhl_limit.Text = "找零金额不允许超过一百元";
            this.chk_pos_zhl_limit.UseVisualStyleBackColor = false;
            // 
            // chk_pos_gsh_detail
            // 
            this.chk_pos_gsh_detail.AutoSize = true;
            this.chk_pos_gsh_detail.BackColor = System.Drawing.Color.Transparent;
            this.chk_pos_gsh_detail.Location = new System.Drawing.Point(21, 240);
            this.chk_pos_gsh_detail.Name = "chk_pos_gsh_detail";
            this.chk_pos_gsh_detail.Size = new System.Drawing.Size(144, 16);
            this.chk_pos_gsh_detail.TabIndex = 18;
            this.chk_pos_gsh_detail.Tag = "pos_gsh_detail";
            this.chk_pos_gsh_detail.Text = "挂账回款显示商品明细";
            this.chk_pos_gsh_detail.UseVisualStyleBackColor = false;
            // 
            // chk_pos_non_stock_sale
            // 
            this.chk_pos_non_stock_sale.AutoSize = true;
            this.chk_pos_non_stock_sale.BackColor = System.Drawing.Color.Transparent;
            this.chk_pos_non_stock_sale.Location = new System.Drawing.Point(21, 152);
            this.chk_pos_non_stock_sale.Name = "chk_pos_non_stock_sale";
            this.chk_pos_non_stock_sale.Size = new System.Drawing.Size(180, 16);
            this.chk_pos_non_stock_sale.TabIndex = 16;
            this.chk_pos_non_stock_sale.Tag = "pos_non_stock_sale";
            this.chk_pos_non_stock_sale.Text = "前台允许销售零(负)库存商品";
            this.chk_pos_non_stock_sale.UseVisualStyleBackColor = false;
            // 
            // chk_pos_non_stock_alert
            // 
            this.chk_pos_non_stock_alert.AutoSize = true;
            this.chk_pos_non_stock_alert.BackColor = System.Drawing.Color.Transparent;
            this.chk_pos_non_stock_alert.Location = new System.Drawing.Point(21, 130);
            this.chk_pos_non_stock_alert.Name = "chk_pos_non_stock_alert";
            this.chk_pos_non_stock_alert.Size = new System.Drawing.Size(192, 16);
            this.chk_pos_non_stock_alert.TabIndex = 15;
            this.chk_pos_non_stock_alert.Tag = "pos_non_stock_alert";
            this.chk_pos_non_stock_alert.Text = "前台销售零(负)库存商品时提示";
            this.chk_pos_non_stock_alert.UseVisualStyleBackColor = false;
            // 
            // chk_pos_neg_prc_alert
            // 
            this.chk_pos_neg_prc_alert.AutoSize = true;
            this.chk_pos_neg_prc_alert.BackColor = System.Drawing.Color.Transparent;
            this.chk_pos_neg_prc_alert.Location = new System.Drawing.Point(21, 108);
            this.chk_pos_neg_prc_alert.Name = "chk_pos_neg_prc_alert";
            this.chk_pos_neg_prc_alert.Size = new System.Drawing.Size(192, 16);
            this.chk_pos_neg_prc_alert.TabIndex = 14;
            this.chk_pos_neg_prc_alert.Tag = "pos_neg_prc_alert";
            this.chk_pos_neg_prc_alert.Text = "前台议价后单价低于进价时提示";
            this.chk_pos_neg_prc_alert.UseVisualStyleBackColor = false;
            // 
            // chk_pos_prc_zero_sale
            // 
            this.chk_pos_prc_zero_sale.AutoSize = true;
            this.chk_pos_prc_zero_sale.BackColor = System.Drawing.Color.Transparent;
            this.chk_pos_prc_zero_sale.Location = new System.Drawing.Point(21, 86);
            this.chk_pos_prc_zero_sale.Name = "chk_pos_prc_zero_sale";
            this.chk_pos_prc_zero_sale.Size = new System.Drawing.Size(180, 16);
            this.chk_pos_prc_zero_sale.TabIndex = 13;
            this.chk_pos_prc_zero_sale.Tag = "pos_prc_zero_sale";
            this.chk_pos_prc_zero_sale.Text = "前台允许销售售价为零的商品";
            this.chk_pos_prc_zero_sale.UseVisualStyleBackColor = false;
            // 
            // chk_pos_zjm
            // 
            this.chk_pos_zjm.AutoSize = true;
            this.chk_pos_zjm.BackColor = System.Drawing.Color.Transparent;
            this.chk_pos_zjm.Location = new System.Drawing.Point(21, 174);
            this.chk_pos_zjm.Name = "chk_pos_zjm";
            this.chk_pos_zjm.Size = new System.Drawing.Size(192, 16);
            this.chk_pos_zjm.TabIndex = 8;
            this.chk_pos_zjm.Tag = "pos_zjm";
            this.chk_pos_zjm.Text = "前台条码输入框支持助记码销售";
            this.chk_pos_zjm.UseVisualStyleBackColor = false;
            this.chk_pos_zjm.CheckedChanged += new System.EventHandler(this.chk_pos_zjm_CheckedChanged);
            // 
            // chk_button_showQuick
            // 
            this.chk_button_showQuick.AutoSize = true;
            this.chk_button_showQuick.BackColor = System.Drawing.Color.Transparent;
            this.chk_button_showQuick.Location = new System.Drawing.Point(311, 306);
            this.chk_button_showQuick.Name = "chk_button_showQuick";
            this.chk_button_showQuick.Size = new System.Drawing.Size(204, 16);
            this.chk_button_showQuick.TabIndex = 45;
            this.chk_button_showQuick.Tag = "pos_button_showquick";
            this.chk_button_showQuick.Text = "前台功能按钮显示相应快捷键信息";
            this.chk_button_showQuick.UseVisualStyleBackColor = false;
            // 
            // chk_itemRalvibex_groupItem
            // 
            this.chk_itemRalvibex_groupItem.AutoSize = true;
            this.chk_itemRalvibex_groupItem.BackColor = System.Drawing.Color.Transparent;
            this.chk_itemRalvibex_groupItem.Location = new System.Drawing.Point(21, 328);
            this.chk_itemRalvibex_groupItem.Name = "chk_itemRalvibex_groupItem";
            this.chk_itemRalvibex_groupItem.Size = new System.Drawing.Size(216, 16);
            this.chk_itemRalvibex_groupItem.TabIndex = 45;
            this.chk_itemRalvibex_groupItem.Tag = "pos_itemRalvibex_groupItem";
            this.chk_itemRalvibex_groupItem.Text = "商品对账中售价不同的商品合并显示";
            this.chk_itemRalvibex_groupItem.UseVisualStyleBackColor = false;
            // 
            // tpHigh
            // 
            this.tpHigh.BackColor = System.Drawing.Color.White;
            this.tpHigh.Controls.Add(this.panelEx3);
            this.tpHigh.Controls.Add(this.panelEx2);
            this.tpHigh.Controls.Add(this.panelEx1);
            this.tpHigh.Location = new System.Drawing.Point(4, 26);
            this.tpHigh.Name = "tpHigh";
            this.tpHigh.Padding = new System.Windows.Forms.Padding(3);
            this.tpHigh.Size = new System.Drawing.Size(592, 421);
            this.tpHigh.TabIndex = 3;
            this.tpHigh.Text = "高级";
            this.tpHigh.UseVisualStyleBackColor = true;
            // 
            // panelEx3
            // 
            this.panelEx3.BorderColor = System.Drawing.Color.Black;
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelEx3.Controls.Add(this.chk_isReturnVipSaleFace);
            this.panelEx3.Controls.Add(this.chk_pos_ri_open_must);
            this.panelEx3.Controls.Add(this.chk_pos_ri_open_select);
            this.panelEx3.Controls.Add(this.chk_ret_control);
            this.panelEx3.Controls.Add(this.chk_ret_payway);
            this.panelEx3.Controls.Add(this.chk_ret_more);
            this.panelEx3.Location = new System.Drawing.Point(332, 223);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(240, 190);
            this.panelEx3.TabIndex = 35;
            // 
            // chk_isReturnVipSaleFace
            // 
            this.chk_isReturnVipSaleFace.AutoSize = true;
            this.chk_isReturnVipSaleFace.Location = new System.Drawing.Point(17, 101);
            this.chk_isReturnVipSaleFace.Name = "chk_isReturnVipSaleFace";
            this.chk_isReturnVipSaleFace.Size = new System.Drawing.Size(168, 16);
            this.chk_isReturnVipSaleFace.TabIndex = 33;
            this.chk_isReturnVipSaleFace.Tag = "isReturnVipSaleFace";
            this.chk_isReturnVipSaleFace.Text = "按单退货储值卡金额退原卡";
            this.chk_isReturnVipSaleFace.UseVisualStyleBackColor = true;
            // 
            // chk_pos_ri_open_must
            // 
            this.chk_pos_ri_open_must.AutoSize = true;
            this.chk_pos_ri_open_must.Location = new System.Drawing.Point(17, 9);
            this.chk_pos_ri_open_must.Name = "chk_pos_ri_open_must";
            this.chk_pos_ri_open_must.Size = new System.Drawing.Size(96, 16);
            this.chk_pos_ri_open_must.TabIndex = 29;
            this.chk_pos_ri_open_must.Tag = "pos_ri_open_must";
            this.chk_pos_ri_open_must.Text = "必须按单退货";
            this.chk_pos_ri_open_must.UseVisualStyleBackColor = true;
            // 
            // chk_pos_ri_open_select
            // 
            this.chk_pos_ri_open_select.AutoSize = true;
            this.chk_pos_ri_open_select.Location = new System.Drawing.Point(17, 32);
            this.chk_pos_ri_open_select.Name = "chk_pos_ri_open_select";
            this.chk_pos_ri_open_select.Size = new System.Drawing.Size(192, 16);
            this.chk_pos_ri_open_select.TabIndex = 29;
            this.chk_pos_ri_open_select.Tag = "pos_ri_open_select";
            this.chk_pos_ri_open_select.Text = "按单退货时，弹出选择商品窗口";
            this.chk_pos_ri_open_select.UseVisualStyleBackColor = true;
            // 
            // chk_ret_control
            // 
            this.chk_ret_control.AutoSize = true;
            this.chk_ret_control.Location = new System.Drawing.Point(17, 55);
            this.chk_ret_control.Name = "chk_ret_control";
            this.chk_ret_control.Size = new System.Drawing.Size(180, 16);
            this.chk_ret_control.TabIndex = 30;
            this.chk_ret_control.Tag = "ret_control";
            this.chk_ret_control.Text = "按单退货时，只能退该单商品";
            this.chk_ret_control.UseVisualStyleBackColor = true;
            this.chk_ret_control.CheckedChanged += new System.EventHandler(this.chk_ret_control_CheckedChanged);
            // 
            // chk_ret_payway
            // 
            this.chk_ret_payway.AutoSize = true;
            this.chk_ret_payway.Location = new System.Drawing.Point(17, 101);
            this.chk_ret_payway.Name = "chk_ret_payway";
            this.chk_ret_payway.Size = new System.Drawing.Size(192, 16);
            this.chk_ret_payway.TabIndex = 32;
            this.chk_ret_payway.Tag = "ret_payway";
            this.chk_ret_payway.Text = "退货时选择付款方式(暂时屏蔽)";
            this.chk_ret_payway.UseVisualStyleBackColor = true;
            this.chk_ret_payway.Visible = false;
            // 
            // chk_ret_more
            // 
            this.chk_ret_more.AutoSize = true;
            this.chk_ret_more.Location = new System.Drawing.Point(17, 78);
            this.chk_ret_more.Name = "chk_ret_more";
            this.chk_ret_more.Size = new System.Drawing.Size(192, 16);
            this.chk_ret_more.TabIndex = 31;
            this.chk_ret_more.Tag = "ret_more";
            this.chk_ret_more.Text = "按单退货时，一单允许多次退货";
            this.chk_ret_more.UseVisualStyleBackColor = true;
            // 
            // panelEx2
            // 
            this.panelEx2.BorderColor = System.Drawing.Color.Black;
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelEx2.Controls.Add(this.chk_isCheck_original_password);
            this.panelEx2.Controls.Add(this.chk_isShow_save_amt);
            this.panelEx2.Controls.Add(this.chk_vip_recharge);
            this.panelEx2.Controls.Add(this.chk_vip_islike);
            this.panelEx2.Controls.Add(this.chk_isTotVip);
            this.panelEx2.Controls.Add(this.chk_clue_gift_change);
            this.panelEx2.Controls.Add(this.chk_vip_must_fisrt);
            this.panelEx2.Controls.Add(this.chk_vip_must);
            this.panelEx2.Controls.Add(this.chk_pos_key_input_sav);
            this.panelEx2.Controls.Add(this.chk_pos_key_input);
            this.panelEx2.Location = new System.Drawing.Point(23, 223);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(303, 190);
            this.panelEx2.TabIndex = 34;
            // 
            // chk_isCheck_original_password
            // 
            this.chk_isCheck_original_password.AutoSize = true;
            this.chk_isCheck_original_password.Location = new System.Drawing.Point(21, 169);
            this.chk_isCheck_original_password.Name = "chk_isCheck_original_password";
            this.chk_isCheck_original_password.Size = new System.Drawing.Size(276, 16);
            this.chk_isCheck_original_password.TabIndex = 44;
            this.chk_isCheck_original_password.Tag = "isCheck_original_password";
            this.chk_isCheck_original_password.Text = "前台会员维护修改会员密码时需要校验原始密码";
            this.chk_isCheck_original_password.UseVisualStyleBackColor = true;
            // 
            // chk_isShow_save_amt
            // 
            this.chk_isShow_save_amt.AutoSize = true;
            this.chk_isShow_save_amt.Location = new System.Drawing.Point(21, 149);
            this.chk_isShow_save_amt.Name = "chk_isShow_save_amt";
            this.chk_isShow_save_amt.Size = new System.Drawing.Size(204, 16);
            this.chk_isShow_save_amt.TabIndex = 43;
            this.chk_isShow_save_amt.Tag = "isShow_save_amt";
            this.chk_isShow_save_amt.Text = "前台销售界面刷会员卡后显示余额";
            this.chk_isShow_save_amt.UseVisualStyleBackColor = true;
            // 
            // chk_vip_recharge
            // 
            this.chk_vip_recharge.AutoSize = true;
            this.chk_vip_recharge.Location = new System.Drawing.Point(21, 129);
            this.chk_vip_recharge.Name = "chk_vip_recharge";
            this.chk_vip_recharge.Size = new System.Drawing.Size(144, 16);
            this.chk_vip_recharge.TabIndex = 42;
            this.chk_vip_recharge.Tag = "vip_recharge";
            this.chk_vip_recharge.Text = "前台发卡完毕直接充值";
            this.chk_vip_recharge.UseVisualStyleBackColor = true;
            // 
            // chk_vip_islike
            // 
            this.chk_vip_islike.AutoSize = true;
            this.chk_vip_islike.Location = new System.Drawing.Point(21, 89);
            this.chk_vip_islike.Name = "chk_vip_islike";
            this.chk_vip_islike.Size = new System.Drawing.Size(168, 16);
            this.chk_vip_islike.TabIndex = 41;
            this.chk_vip_islike.Tag = "vip_islike";
            this.chk_vip_islike.Text = "前台会员销售支持模糊查询";
            this.chk_vip_islike.UseVisualStyleBackColor = true;
            // 
            // chk_isTotVip
            // 
            this.chk_isTotVip.AutoSize = true;
            this.chk_isTotVip.Location = new System.Drawing.Point(21, 149);
            this.chk_isTotVip.Name = "chk_isTotVip";
            this.chk_isTotVip.Size = new System.Drawing.Size(228, 16);
            this.chk_isTotVip.TabIndex = 40;
            this.chk_isTotVip.Tag = "isTotVip";
            this.chk_isTotVip.Text = "前台允许结算时输入会员卡优惠(隐藏)";
            this.chk_isTotVip.UseVisualStyleBackColor = true;
            this.chk_isTotVip.Visible = false;
            // 
            // chk_clue_gift_change
            // 
            this.chk_clue_gift_change.AutoSize = true;
            this.chk_clue_gift_change.Location = new System.Drawing.Point(21, 69);
            this.chk_clue_gift_change.Name = "chk_clue_gift_change";
            this.chk_clue_gift_change.Size = new System.Drawing.Size(180, 16);
            this.chk_clue_gift_change.TabIndex = 39;
            this.chk_clue_gift_change.Tag = "clue_gift_change";
            this.chk_clue_gift_change.Text = "前台提示会员有可兑换的礼品";
            this.chk_clue_gift_change.UseVisualStyleBackColor = true;
            // 
            // chk_vip_must_fisrt
            // 
            this.chk_vip_must_fisrt.AutoSize = true;
            this.chk_vip_must_fisrt.Location = new System.Drawing.Point(21, 109);
            this.chk_vip_must_fisrt.Name = "chk_vip_must_fisrt";
            this.chk_vip_must_fisrt.Size = new System.Drawing.Size(192, 16);
            this.chk_vip_must_fisrt.TabIndex = 38;
            this.chk_vip_must_fisrt.Tag = "vip_must_fisrt";
            this.chk_vip_must_fisrt.Text = "前台销售自动弹出刷会员卡窗口";
            this.chk_vip_must_fisrt.UseVisualStyleBackColor = true;
            // 
            // chk_vip_must
            // 
            this.chk_vip_must.AutoSize = true;
            this.chk_vip_must.Location = new System.Drawing.Point(21, 49);
            this.chk_vip_must.Name = "chk_vip_must";
            this.chk_vip_must.Size = new System.Drawing.Size(156, 16);
            this.chk_vip_must.TabIndex = 37;
            this.chk_vip_must.Tag = "vip_must";
            this.chk_vip_must.Text = "每单销售必须输入会员卡";
            this.chk_vip_must.UseVisualStyleBackColor = true;
            // 
            // chk_pos_key_input_sav
            // 
            this.chk_pos_key_input_sav.AutoSize = true;
            this.chk_pos_key_input_sav.Location = new System.Drawing.Point(21, 29);
            this.chk_pos_key_input_sav.Name = "chk_pos_key_input_sav";
            this.chk_pos_key_input_sav.Size = new System.Drawing.Size(156, 16);
            this.chk_pos_key_input_sav.TabIndex = 36;
            this.chk_pos_key_input_sav.Tag = "pos_key_input_sav";
            this.chk_pos_key_input_sav.Text = "储值卡号不能用键盘输入";
            this.chk_pos_key_input_sav.UseVisualStyleBackColor = true;
            // 
            // chk_pos_key_input
            // 
            this.chk_pos_key_input.AutoSize = true;
            this.chk_pos_key_input.Location = new System.Drawing.Point(21, 9);
            this.chk_pos_key_input.Name = "chk_pos_key_input";
            this.chk_pos_key_input.Size = new System.Drawing.Size(156, 16);
            this.chk_pos_key_input.TabIndex = 35;
            this.chk_pos_key_input.Tag = "pos_key_input";
            this.chk_pos_key_input.Text = "会员卡号不能用键盘输入";
            this.chk_pos_key_input.UseVisualStyleBackColor = true;
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.Black;
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Controls.Add(this.chk_pos_js_nsnz);
            this.panelEx1.Controls.Add(this.chkAutoTransfer);
            this.panelEx1.Controls.Add(this.chkAutoDownload);
            this.panelEx1.Controls.Add(this.nudAutoTransfer);
            this.panelEx1.Controls.Add(this.nudAutoDownload);
            this.panelEx1.Controls.Add(this.label25);
            this.panelEx1.Controls.Add(this.label19);
            this.panelEx1.Controls.Add(this.label27);
            this.panelEx1.Controls.Add(this.label26);
            this.panelEx1.Controls.Add(this.label13);
            this.panelEx1.Controls.Add(this.nud_pos_deal_max_amt);
            this.panelEx1.Controls.Add(this.chk_pos_vip_dct_item);
            this.panelEx1.Controls.Add(this.chk_pos_prc_item);
            this.panelEx1.Controls.Add(this.chk_pos_vip_dct);
            this.panelEx1.Controls.Add(this.chk_pos_zb_dct_spcitem);
            this.panelEx1.Controls.Add(this.chk_pos_cx_ma_sepcitem);
            this.panelEx1.Controls.Add(this.chk_pos_zd_dct_not_prc);
            this.panelEx1.Controls.Add(this.chk_pos_cx_ma_source);
            this.panelEx1.Controls.Add(this.chk_pos_db_dct_spcitem);
            this.panelEx1.Location = new System.Drawing.Point(23, 13);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(549, 204);
            this.panelEx1.TabIndex = 33;
            // 
            // chk_pos_js_nsnz
            // 
            this.chk_pos_js_nsnz.AutoSize = true;
            this.chk_pos_js_nsnz.Location = new System.Drawing.Point(21, 138);
            this.chk_pos_js_nsnz.Name = "chk_pos_js_nsnz";
            this.chk_pos_js_nsnz.Size = new System.Drawing.Size(366, 16);
            this.chk_pos_js_nsnz.TabIndex = 13;
            this.chk_pos_js_nsnz.Tag = "pos_js_nsnz";
            this.chk_pos_js_nsnz.Text = "件数折按照N数N折计算（如第一件9折，第二件8折，第三件7折）";
            this.chk_pos_js_nsnz.UseVisualStyleBackColor = true;
            this.chk_pos_js_nsnz.CheckedChanged += new System.EventHandler(this.chkAutoDownload_CheckedChanged);
            // 
            // chkAutoTransfer
            // 
            this.chkAutoTransfer.AutoSize = true;
            this.chkAutoTransfer.ForeColor = System.Drawing.Color.Blue;
            this.chkAutoTransfer.Location = new System.Drawing.Point(21, 180);
            this.chkAutoTransfer.Name = "chkAutoTransfer";
            this.chkAutoTransfer.Size = new System.Drawing.Size(180, 16);
            this.chkAutoTransfer.TabIndex = 13;
            this.chkAutoTransfer.Tag = "pos_auto_transfer";
            this.chkAutoTransfer.Text = "自动同步基础数据和销售数据";
            this.chkAutoTransfer.UseVisualStyleBackColor = true;
            this.chkAutoTransfer.CheckedChanged += new System.EventHandler(this.chkAutoDownload_CheckedChanged);
            // 
            // chkAutoDownload
            // 
            this.chkAutoDownload.AutoSize = true;
            this.chkAutoDownload.ForeColor = System.Drawing.Color.Blue;
            this.chkAutoDownload.Location = new System.Drawing.Point(21, 158);
            this.chkAutoDownload.Name = "chkAutoDownload";
            this.chkAutoDownload.Size = new System.Drawing.Size(120, 16);
            this.chkAutoDownload.TabIndex = 13;
            this.chkAutoDownload.Tag = "pos_auto_down";
            this.chkAutoDownload.Text = "自动下载基础信息\r\n";
            this.chkAutoDownload.UseVisualStyleBackColor = true;
            this.chkAutoDownload.CheckedChanged += new System.EventHandler(this.chkAutoDownload_CheckedChanged);
            // 
            // nudAutoTransfer
            // 
            this.nudAutoTransfer.Location = new System.Drawing.Point(304, 179);
            this.nudAutoTransfer.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.nudAutoTransfer.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudAutoTransfer.Name = "nudAutoTransfer";
            this.nudAutoTransfer.Size = new System.Drawing.Size(45, 21);
            this.nudAutoTransfer.TabIndex = 12;
            this.nudAutoTransfer.Tag = "pos_auto_transfer_time";
            this.nudAutoTransfer.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // nudAutoDownload
            // 
            this.nudAutoDownload.Enabled = false;
            this.nudAutoDownload.Location = new System.Drawing.Point(304, 155);
            this.nudAutoDownload.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.nudAutoDownload.Name = "nudAutoDownload";
            this.nudAutoDownload.Size = new System.Drawing.Size(45, 21);
            this.nudAutoDownload.TabIndex = 12;
            this.nudAutoDownload.Tag = "pos_auto_down_time";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.ForeColor = System.Drawing.Color.Blue;
            this.label25.Location = new System.Drawing.Point(207, 180);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(101, 12);
            this.label25.TabIndex = 11;
            this.label25.Text = "间隔时间(分钟)：";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.ForeColor = System.Drawing.Color.Blue;
            this.label19.Location = new System.Drawing.Point(207, 159);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(101, 12);
            this.label19.TabIndex = 11;
            this.label19.Text = "间隔时间(分钟)：";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.ForeColor = System.Drawing.Color.Red;
            this.label27.Location = new System.Drawing.Point(351, 160);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(167, 12);
            this.label27.TabIndex = 10;
            this.label27.Text = "(注意：未启用WCF模式时生效)";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.ForeColor = System.Drawing.Color.Red;
            this.label26.Location = new System.Drawing.Point(351, 181);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(155, 12);
            this.label26.TabIndex = 10;
            this.label26.Text = "(注意：启用WCF模式时生效)";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(297, 53);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(89, 12);
            this.label13.TabIndex = 10;
            this.label13.Text = "结算最大金额：";
            // 
            // nud_pos_deal_max_amt
            // 
            this.nud_pos_deal_max_amt.Location = new System.Drawing.Point(387, 51);
            this.nud_pos_deal_max_amt.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.nud_pos_deal_max_amt.Name = "nud_pos_deal_max_amt";
            this.nud_pos_deal_max_amt.Size = new System.Drawing.Size(110, 21);
            this.nud_pos_deal_max_amt.TabIndex = 9;
            this.nud_pos_deal_max_amt.Tag = "pos_deal_max_amt";
            this.nud_pos_deal_max_amt.Value = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            // 
            // chk_pos_vip_dct_item
            // 
            this.chk_pos_vip_dct_item.AutoSize = true;
            this.chk_pos_vip_dct_item.Location = new System.Drawing.Point(21, 8);
            this.chk_pos_vip_dct_item.Name = "chk_pos_vip_dct_item";
            this.chk_pos_vip_dct_item.Size = new System.Drawing.Size(168, 16);
            this.chk_pos_vip_dct_item.TabIndex = 2;
            this.chk_pos_vip_dct_item.Tag = "pos_vip_dct_item";
            this.chk_pos_vip_dct_item.Text = "禁止折扣的商品可整笔折扣";
            this.chk_pos_vip_dct_item.UseVisualStyleBackColor = true;
            // 
            // chk_pos_prc_item
            // 
            this.chk_pos_prc_item.AutoSize = true;
            this.chk_pos_prc_item.Location = new System.Drawing.Point(299, 8);
            this.chk_pos_prc_item.Name = "chk_pos_prc_item";
            this.chk_pos_prc_item.Size = new System.Drawing.Size(168, 16);
            this.chk_pos_prc_item.TabIndex = 2;
            this.chk_pos_prc_item.Tag = "pos_prc_item";
            this.chk_pos_prc_item.Text = "禁止议价的商品可整笔议价";
            this.chk_pos_prc_item.UseVisualStyleBackColor = true;
            // 
            // chk_pos_vip_dct
            // 
            this.chk_pos_vip_dct.AutoSize = true;
            this.chk_pos_vip_dct.Location = new System.Drawing.Point(21, 52);
            this.chk_pos_vip_dct.Name = "chk_pos_vip_dct";
            this.chk_pos_vip_dct.Size = new System.Drawing.Size(180, 16);
            this.chk_pos_vip_dct.TabIndex = 2;
            this.chk_pos_vip_dct.Tag = "pos_vip_dct";
            this.chk_pos_vip_dct.Text = "禁止折扣的商品可按会员折扣";
            this.chk_pos_vip_dct.UseVisualStyleBackColor = true;
            // 
            // chk_pos_zb_dct_spcitem
            // 
            this.chk_pos_zb_dct_spcitem.AutoSize = true;
            this.chk_pos_zb_dct_spcitem.Location = new System.Drawing.Point(21, 30);
            this.chk_pos_zb_dct_spcitem.Name = "chk_pos_zb_dct_spcitem";
            this.chk_pos_zb_dct_spcitem.Size = new System.Drawing.Size(198, 16);
            this.chk_pos_zb_dct_spcitem.TabIndex = 3;
            this.chk_pos_zb_dct_spcitem.Tag = "pos_zb_dct_spcitem";
            this.chk_pos_zb_dct_spcitem.Text = "优惠过的商品允许整笔折扣/议价";
            this.chk_pos_zb_dct_spcitem.UseVisualStyleBackColor = true;
            // 
            // chk_pos_cx_ma_sepcitem
            // 
            this.chk_pos_cx_ma_sepcitem.AutoSize = true;
            this.chk_pos_cx_ma_sepcitem.Location = new System.Drawing.Point(21, 118);
            this.chk_pos_cx_ma_sepcitem.Name = "chk_pos_cx_ma_sepcitem";
            this.chk_pos_cx_ma_sepcitem.Size = new System.Drawing.Size(300, 16);
            this.chk_pos_cx_ma_sepcitem.TabIndex = 8;
            this.chk_pos_cx_ma_sepcitem.Tag = "pos_cx_ma_sepcitem";
            this.chk_pos_cx_ma_sepcitem.Text = "优惠过的商品参与买满促销(按结算键时执行的促销)";
            this.chk_pos_cx_ma_sepcitem.UseVisualStyleBackColor = true;
            // 
            // chk_pos_zd_dct_not_prc
            // 
            this.chk_pos_zd_dct_not_prc.AutoSize = true;
            this.chk_pos_zd_dct_not_prc.Location = new System.Drawing.Point(21, 74);
            this.chk_pos_zd_dct_not_prc.Name = "chk_pos_zd_dct_not_prc";
            this.chk_pos_zd_dct_not_prc.Size = new System.Drawing.Size(282, 16);
            this.chk_pos_zd_dct_not_prc.TabIndex = 5;
            this.chk_pos_zd_dct_not_prc.Tag = "pos_zd_dct_not_prc";
            this.chk_pos_zd_dct_not_prc.Text = "前台整单折让/议价时，不对已议价商品进行扣减";
            this.chk_pos_zd_dct_not_prc.UseVisualStyleBackColor = true;
            // 
            // chk_pos_cx_ma_source
            // 
            this.chk_pos_cx_ma_source.AutoSize = true;
            this.chk_pos_cx_ma_source.Location = new System.Drawing.Point(21, 96);
            this.chk_pos_cx_ma_source.Name = "chk_pos_cx_ma_source";
            this.chk_pos_cx_ma_source.Size = new System.Drawing.Size(324, 16);
            this.chk_pos_cx_ma_source.TabIndex = 7;
            this.chk_pos_cx_ma_source.Tag = "pos_cx_ma_source";
            this.chk_pos_cx_ma_source.Text = "买满促销的买满金额按原价计算(按结算键时执行的促销)";
            this.chk_pos_cx_ma_source.UseVisualStyleBackColor = true;
            // 
            // chk_pos_db_dct_spcitem
            // 
            this.chk_pos_db_dct_spcitem.AutoSize = true;
            this.chk_pos_db_dct_spcitem.Location = new System.Drawing.Point(299, 30);
            this.chk_pos_db_dct_spcitem.Name = "chk_pos_db_dct_spcitem";
            this.chk_pos_db_dct_spcitem.Size = new System.Drawing.Size(198, 16);
            this.chk_pos_db_dct_spcitem.TabIndex = 6;
            this.chk_pos_db_dct_spcitem.Tag = "pos_db_dct_spcitem";
            this.chk_pos_db_dct_spcitem.Text = "优惠过的商品允许单笔折扣/议价";
            this.chk_pos_db_dct_spcitem.UseVisualStyleBackColor = true;
            // 
            // tpLog
            // 
            this.tpLog.BackColor = System.Drawing.Color.White;
            this.tpLog.Controls.Add(this.chk_pos_items_log);
            this.tpLog.Controls.Add(this.chk_isVipCardRechargeLog);
            this.tpLog.Controls.Add(this.cbb_pos_day_record);
            this.tpLog.Controls.Add(this.label3);
            this.tpLog.Controls.Add(this.chk_pos_local_print_log);
            this.tpLog.Controls.Add(this.chk_pos_local_flow_log);
            this.tpLog.Controls.Add(this.chk_pos_local_log);
            this.tpLog.Location = new System.Drawing.Point(4, 26);
            this.tpLog.Name = "tpLog";
            this.tpLog.Padding = new System.Windows.Forms.Padding(3);
            this.tpLog.Size = new System.Drawing.Size(592, 421);
            this.tpLog.TabIndex = 2;
            this.tpLog.Text = "日志";
            this.tpLog.UseVisualStyleBackColor = true;
            // 
            // chk_pos_items_log
            // 
            this.chk_pos_items_log.AutoSize = true;
            this.chk_pos_items_log.BackColor = System.Drawing.Color.Transparent;
            this.chk_pos_items_log.Location = new System.Drawing.Point(36, 137);
            this.chk_pos_items_log.Name = "chk_pos_items_log";
            this.chk_pos_items_log.Size = new System.Drawing.Size(120, 16);
            this.chk_pos_items_log.TabIndex = 36;
            this.chk_pos_items_log.Tag = "pos_items_log";
            this.chk_pos_items_log.Text = "是否开启调试日志";
            this.chk_pos_items_log.UseVisualStyleBackColor = false;
            // 
            // chk_isVipCardRechargeLog
            // 
            this.chk_isVipCardRechargeLog.AutoSize = true;
            this.chk_isVipCardRechargeLog.BackColor = System.Drawing.Color.Transparent;
            this.chk_isVipCardRechargeLog.Location = new System.Drawing.Point(36, 111);
            this.chk_isVipCardRechargeLog.Name = "chk_isVipCardRechargeLog";
            this.chk_isVipCardRechargeLog.Size = new System.Drawing.Size(120, 16);
            this.chk_isVipCardRechargeLog.TabIndex = 36;
            this.chk_isVipCardRechargeLog.Tag = "isVipCardRechargeLog";
            this.chk_isVipCardRechargeLog.Text = "记录充值记录日志";
            this.chk_isVipCardRechargeLog.UseVisualStyleBackColor = false;
            // 
            // cbb_pos_day_record
            // 
            this.cbb_pos_day_record.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_pos_day_record.FormattingEnabled = true;
            this.cbb_pos_day_record.Items.AddRange(new object[] {
            "不记录收银日志",
            "记录特殊业务日志",
            "记录所有业务日志"});
            this.cbb_pos_day_record.Location = new System.Drawing.Point(142, 25);
            this.cbb_pos_day_record.Name = "cbb_pos_day_record";
            this.cbb_pos_day_record.Size = new System.Drawing.Size(149, 20);
            this.cbb_pos_day_record.TabIndex = 35;
            this.cbb_pos_day_record.Tag = "pos_day_record";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(34, 30);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(107, 12);
            this.label3.TabIndex = 34;
            this.label3.Text = "前台记录日志方式:";
            // 
            // chk_pos_local_print_log
            // 
            this.chk_pos_local_print_log.AutoSize = true;
            this.chk_pos_local_print_log.BackColor = System.Drawing.Color.Transparent;
            this.chk_pos_local_print_log.Location = new System.Drawing.Point(36, 85);
            this.chk_pos_local_print_log.Name = "chk_pos_local_print_log";
            this.chk_pos_local_print_log.Size = new System.Drawing.Size(120, 16);
            this.chk_pos_local_print_log.TabIndex = 26;
            this.chk_pos_local_print_log.Tag = "pos_local_print_log";
            this.chk_pos_local_print_log.Text = "记录小票打印日志";
            this.chk_pos_local_print_log.UseVisualStyleBackColor = false;
            // 
            // chk_pos_local_flow_log
            // 
            this.chk_pos_local_flow_log.AutoSize = true;
            this.chk_pos_local_flow_log.BackColor = System.Drawing.Color.Transparent;
            this.chk_pos_local_flow_log.Location = new System.Drawing.Point(36, 111);
            this.chk_pos_local_flow_log.Name = "chk_pos_local_flow_log";
            this.chk_pos_local_flow_log.Size = new System.Drawing.Size(120, 16);
            this.chk_pos_local_flow_log.TabIndex = 27;
            this.chk_pos_local_flow_log.Tag = "pos_local_flow_log";
            this.chk_pos_local_flow_log.Text = "记录小票流水日志";
            this.chk_pos_local_flow_log.UseVisualStyleBackColor = false;
            this.chk_pos_local_flow_log.Visible = false;
            // 
            // chk_pos_local_log
            // 
            this.chk_pos_local_log.AutoSize = true;
            this.chk_pos_local_log.BackColor = System.Drawing.Color.Transparent;
            this.chk_pos_local_log.Location = new System.Drawing.Point(36, 59);
            this.chk_pos_local_log.Name = "chk_pos_local_log";
            this.chk_pos_local_log.Size = new System.Drawing.Size(132, 16);
            this.chk_pos_local_log.TabIndex = 25;
            this.chk_pos_local_log.Tag = "pos_local_log";
            this.chk_pos_local_log.Text = "在本地记录收银日志";
            this.chk_pos_local_log.UseVisualStyleBackColor = false;
            // 
            // tpOther
            // 
            this.tpOther.BackColor = System.Drawing.Color.White;
            this.tpOther.Controls.Add(this.panelEx6);
            this.tpOther.Controls.Add(this.panelEx5);
            this.tpOther.Controls.Add(this.panelEx4);
            this.tpOther.Location = new System.Drawing.Point(4, 26);
            this.tpOther.Name = "tpOther";
            this.tpOther.Padding = new System.Windows.Forms.Padding(3);
            this.tpOther.Size = new System.Drawing.Size(592, 421);
            this.tpOther.TabIndex = 3;
            this.tpOther.Text = "其它";
            this.tpOther.UseVisualStyleBackColor = true;
            // 
            // panelEx6
            // 
            this.panelEx6.BorderColor = System.Drawing.Color.Black;
            this.panelEx6.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelEx6.Controls.Add(this.cbbWeighRoundingType);
            this.panelEx6.Controls.Add(this.chkWeighRounding);
            this.panelEx6.Controls.Add(this.label34);
            this.panelEx6.Controls.Add(this.chkQtyToKg);
            this.panelEx6.Controls.Add(this.chkEAN13Check);
            this.panelEx6.Controls.Add(this.chkPosNoAddWeight);
            this.panelEx6.Controls.Add(this.chkPosScalqtyModify);
            this.panelEx6.Location = new System.Drawing.Point(304, 263);
            this.panelEx6.Name = "panelEx6";
            this.panelEx6.Size = new System.Drawing.Size(282, 155);
            this.panelEx6.TabIndex = 155;
            // 
            // cbbWeighRoundingType
            // 
            this.cbbWeighRoundingType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbWeighRoundingType.Enabled = false;
            this.cbbWeighRoundingType.FormattingEnabled = true;
            this.cbbWeighRoundingType.Items.AddRange(new object[] {
            "未指定",
            "四舍五入取整",
            "向上取整",
            "向下取整"});
            this.cbbWeighRoundingType.Location = new System.Drawing.Point(180, 123);
            this.cbbWeighRoundingType.Name = "cbbWeighRoundingType";
            this.cbbWeighRoundingType.Size = new System.Drawing.Size(99, 20);
            this.cbbWeighRoundingType.TabIndex = 164;
            this.cbbWeighRoundingType.Tag = "pos_weigh_roundType";
            // 
            // chkWeighRounding
            // 
            this.chkWeighRounding.AutoSize = true;
            this.chkWeighRounding.Location = new System.Drawing.Point(17, 103);
            this.chkWeighRounding.Name = "chkWeighRounding";
            this.chkWeighRounding.Size = new System.Drawing.Size(96, 16);
            this.chkWeighRounding.TabIndex = 143;
            this.chkWeighRounding.Tag = "pos_weigh_rounding";
            this.chkWeighRounding.Text = "开启称重凑整";
            this.chkWeighRounding.UseVisualStyleBackColor = true;
            this.chkWeighRounding.CheckedChanged += new System.EventHandler(this.chkWeighRounding_CheckedChanged);
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(15, 126);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(173, 12);
            this.label34.TabIndex = 165;
            this.label34.Text = "称重商品凑整位尾数处理方式：";
            // 
            // chkQtyToKg
            // 
            this.chkQtyToKg.AutoSize = true;
            this.chkQtyToKg.Location = new System.Drawing.Point(17, 80);
            this.chkQtyToKg.Name = "chkQtyToKg";
            this.chkQtyToKg.Size = new System.Drawing.Size(192, 16);
            this.chkQtyToKg.TabIndex = 143;
            this.chkQtyToKg.Text = "电子称商品数量单位公斤转市斤";
            this.chkQtyToKg.UseVisualStyleBackColor = true;
            // 
            // chkEAN13Check
            // 
            this.chkEAN13Check.AutoSize = true;
            this.chkEAN13Check.Location = new System.Drawing.Point(17, 57);
            this.chkEAN13Check.Name = "chkEAN13Check";
            this.chkEAN13Check.Size = new System.Drawing.Size(162, 16);
            this.chkEAN13Check.TabIndex = 142;
            this.chkEAN13Check.Text = "电子秤条码做EAN13码校验";
            this.chkEAN13Check.UseVisualStyleBackColor = true;
            // 
            // chkPosNoAddWeight
            // 
            this.chkPosNoAddWeight.AutoSize = true;
            this.chkPosNoAddWeight.Location = new System.Drawing.Point(17, 11);
            this.chkPosNoAddWeight.Name = "chkPosNoAddWeight";
            this.chkPosNoAddWeight.Size = new System.Drawing.Size(204, 16);
            this.chkPosNoAddWeight.TabIndex = 141;
            this.chkPosNoAddWeight.Tag = "pos_no_add_weight";
            this.chkPosNoAddWeight.Text = "累加商品模式下不累加电子称商品";
            this.chkPosNoAddWeight.UseVisualStyleBackColor = true;
            // 
            // chkPosScalqtyModify
            // 
            this.chkPosScalqtyModify.AutoSize = true;
            this.chkPosScalqtyModify.Location = new System.Drawing.Point(17, 34);
            this.chkPosScalqtyModify.Name = "chkPosScalqtyModify";
            this.chkPosScalqtyModify.Size = new System.Drawing.Size(156, 16);
            this.chkPosScalqtyModify.TabIndex = 140;
            this.chkPosScalqtyModify.Tag = "pos_scalqty_modify";
            this.chkPosScalqtyModify.Text = "电子称商品不允许改数量";
            this.chkPosScalqtyModify.UseVisualStyleBackColor = true;
            // 
            // panelEx5
            // 
            this.panelEx5.BorderColor = System.Drawing.Color.Black;
            this.panelEx5.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelEx5.Controls.Add(this.nudScreenForItemAmt);
            this.panelEx5.Controls.Add(this.label6);
            this.panelEx5.Controls.Add(this.nudScreenForItemQty);
            this.panelEx5.Controls.Add(this.label5);
            this.panelEx5.Controls.Add(this.chkDisplayItemName);
            this.panelEx5.Controls.Add(this.nudScreenForItemPrice);
            this.panelEx5.Controls.Add(this.label4);
            this.panelEx5.Location = new System.Drawing.Point(6, 263);
            this.panelEx5.Name = "panelEx5";
            this.panelEx5.Size = new System.Drawing.Size(292, 155);
            this.panelEx5.TabIndex = 154;
            // 
            // nudScreenForItemAmt
            // 
            this.nudScreenForItemAmt.Location = new System.Drawing.Point(152, 101);
            this.nudScreenForItemAmt.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nudScreenForItemAmt.Name = "nudScreenForItemAmt";
            this.nudScreenForItemAmt.Size = new System.Drawing.Size(38, 21);
            this.nudScreenForItemAmt.TabIndex = 156;
            this.nudScreenForItemAmt.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(11, 106);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(137, 12);
            this.label6.TabIndex = 155;
            this.label6.Text = "界面金额显示小数位数：";
            // 
            // nudScreenForItemQty
            // 
            this.nudScreenForItemQty.Location = new System.Drawing.Point(152, 76);
            this.nudScreenForItemQty.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.nudScreenForItemQty.Name = "nudScreenForItemQty";
            this.nudScreenForItemQty.Size = new System.Drawing.Size(38, 21);
            this.nudScreenForItemQty.TabIndex = 154;
            this.nudScreenForItemQty.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(11, 80);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(137, 12);
            this.label5.TabIndex = 153;
            this.label5.Text = "界面数量显示小数位数：";
            // 
            // chkDisplayItemName
            // 
            this.chkDisplayItemName.AutoSize = true;
            this.chkDisplayItemName.Location = new System.Drawing.Point(13, 23);
            this.chkDisplayItemName.Name = "chkDisplayItemName";
            this.chkDisplayItemName.Size = new System.Drawing.Size(144, 16);
            this.chkDisplayItemName.TabIndex = 140;
            this.chkDisplayItemName.Text = "销售界面显示商品全称";
            this.chkDisplayItemName.UseVisualStyleBackColor = true;
            // 
            // nudScreenForItemPrice
            // 
            this.nudScreenForItemPrice.Location = new System.Drawing.Point(152, 50);
            this.nudScreenForItemPrice.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.nudScreenForItemPrice.Name = "nudScreenForItemPrice";
            this.nudScreenForItemPrice.Size = new System.Drawing.Size(38, 21);
            this.nudScreenForItemPrice.TabIndex = 152;
            this.nudScreenForItemPrice.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 53);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(137, 12);
            this.label4.TabIndex = 151;
            this.label4.Text = "界面价格显示小数位数：";
            // 
            // panelEx4
            // 
            this.panelEx4.BorderColor = System.Drawing.Color.Black;
            this.panelEx4.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelEx4.Controls.Add(this.cbb_wdd_num);
            this.panelEx4.Controls.Add(this.label33);
            this.panelEx4.Controls.Add(this.label35);
            this.panelEx4.Controls.Add(this.chkRemainAmtEmpty);
            this.panelEx4.Controls.Add(this.nudFontSize);
            this.panelEx4.Controls.Add(this.nudY);
            this.panelEx4.Controls.Add(this.nud_wdd_num);
            this.panelEx4.Controls.Add(this.nudX);
            this.panelEx4.Controls.Add(this.cxbItemPosCheck);
            this.panelEx4.Controls.Add(this.chkDefaultZjm);
            this.panelEx4.Controls.Add(this.chkShowFreshItem);
            this.panelEx4.Controls.Add(this.chkPrintFreshAftPay);
            this.panelEx4.Controls.Add(this.chkAddZero);
            this.panelEx4.Controls.Add(this.chkRdmNum);
            this.panelEx4.Controls.Add(this.chkDelItemByPlu);
            this.panelEx4.Controls.Add(this.nudScreenWaitTime);
            this.panelEx4.Controls.Add(this.nudScreenSaveTime);
            this.panelEx4.Controls.Add(this.label9);
            this.panelEx4.Controls.Add(this.chkEnableStudyMode);
            this.panelEx4.Controls.Add(this.label17);
            this.panelEx4.Controls.Add(this.chkOpenDrawerAftPay);
            this.panelEx4.Controls.Add(this.chkSaleNumAdd);
            this.panelEx4.Controls.Add(this.chkBanExitWithHungBill);
            this.panelEx4.Controls.Add(this.nudMaxHungBills);
            this.panelEx4.Controls.Add(this.chkCusPlayShowAmt);
            this.panelEx4.Controls.Add(this.label2);
            this.panelEx4.Location = new System.Drawing.Point(6, 20);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(580, 237);
            this.panelEx4.TabIndex = 153;
            // 
            // cbb_wdd_num
            // 
            this.cbb_wdd_num.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_wdd_num.FormattingEnabled = true;
            this.cbb_wdd_num.Items.AddRange(new object[] {
            "本门店",
            "全部门店",
            "不显示"});
            this.cbb_wdd_num.Location = new System.Drawing.Point(430, 191);
            this.cbb_wdd_num.Name = "cbb_wdd_num";
            this.cbb_wdd_num.Size = new System.Drawing.Size(137, 20);
            this.cbb_wdd_num.TabIndex = 164;
            this.cbb_wdd_num.Tag = "pos_wdd_num";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(299, 194);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(125, 12);
            this.label33.TabIndex = 165;
            this.label33.Text = "微订单提示数量合计：";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(11, 194);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(215, 12);
            this.label35.TabIndex = 166;
            this.label35.Text = "前台微订单数量刷新周期(单位:分钟)：";
            // 
            // chkRemainAmtEmpty
            // 
            this.chkRemainAmtEmpty.AutoSize = true;
            this.chkRemainAmtEmpty.Location = new System.Drawing.Point(13, 215);
            this.chkRemainAmtEmpty.Name = "chkRemainAmtEmpty";
            this.chkRemainAmtEmpty.Size = new System.Drawing.Size(192, 16);
            this.chkRemainAmtEmpty.TabIndex = 162;
            this.chkRemainAmtEmpty.Tag = "pos_remainamt_empty";
            this.chkRemainAmtEmpty.Text = "付款时付款界面不默认付款金额";
            this.chkRemainAmtEmpty.UseVisualStyleBackColor = true;
            // 
            // nudFontSize
            // 
            this.nudFontSize.Location = new System.Drawing.Point(384, 168);
            this.nudFontSize.Name = "nudFontSize";
            this.nudFontSize.Size = new System.Drawing.Size(38, 21);
            this.nudFontSize.TabIndex = 161;
            // 
            // nudY
            // 
            this.nudY.Location = new System.Drawing.Point(250, 168);
            this.nudY.Name = "nudY";
            this.nudY.Size = new System.Drawing.Size(38, 21);
            this.nudY.TabIndex = 160;
            // 
            // nud_wdd_num
            // 
            this.nud_wdd_num.InterceptArrowKeys = false;
            this.nud_wdd_num.Location = new System.Drawing.Point(232, 191);
            this.nud_wdd_num.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nud_wdd_num.Name = "nud_wdd_num";
            this.nud_wdd_num.Size = new System.Drawing.Size(38, 21);
            this.nud_wdd_num.TabIndex = 159;
            this.nud_wdd_num.Tag = "pos_wdd_timer";
            this.nud_wdd_num.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // nudX
            // 
            this.nudX.InterceptArrowKeys = false;
            this.nudX.Location = new System.Drawing.Point(156, 168);
            this.nudX.Name = "nudX";
            this.nudX.Size = new System.Drawing.Size(38, 21);
            this.nudX.TabIndex = 159;
            // 
            // cxbItemPosCheck
            // 
            this.cxbItemPosCheck.AutoSize = true;
            this.cxbItemPosCheck.Location = new System.Drawing.Point(13, 171);
            this.cxbItemPosCheck.Name = "cxbItemPosCheck";
            this.cxbItemPosCheck.Size = new System.Drawing.Size(462, 16);
            this.cxbItemPosCheck.TabIndex = 156;
            this.cxbItemPosCheck.Tag = "pos_itemset_check";
            this.cxbItemPosCheck.Text = "触摸屏商品数量，每行        个，每列        个，字体设置为         号大小";
            this.cxbItemPosCheck.UseVisualStyleBackColor = true;
            this.cxbItemPosCheck.CheckedChanged += new System.EventHandler(this.cxbItemPosCheck_CheckedChanged);
            // 
            // chkDefaultZjm
            // 
            this.chkDefaultZjm.AutoSize = true;
            this.chkDefaultZjm.Location = new System.Drawing.Point(13, 102);
            this.chkDefaultZjm.Name = "chkDefaultZjm";
            this.chkDefaultZjm.Size = new System.Drawing.Size(162, 16);
            this.chkDefaultZjm.TabIndex = 155;
            this.chkDefaultZjm.Text = "POS进入时默认开启助记码";
            this.chkDefaultZjm.UseVisualStyleBackColor = true;
            // 
            // chkShowFreshItem
            // 
            this.chkShowFreshItem.AutoSize = true;
            this.chkShowFreshItem.Location = new System.Drawing.Point(301, 125);
            this.chkShowFreshItem.Name = "chkShowFreshItem";
            this.chkShowFreshItem.Size = new System.Drawing.Size(96, 16);
            this.chkShowFreshItem.TabIndex = 154;
            this.chkShowFreshItem.Text = "显示鲜榨商品";
            this.chkShowFreshItem.UseVisualStyleBackColor = true;
            // 
            // chkPrintFreshAftPay
            // 
            this.chkPrintFreshAftPay.AutoSize = true;
            this.chkPrintFreshAftPay.Location = new System.Drawing.Point(315, 149);
            this.chkPrintFreshAftPay.Name = "chkPrintFreshAftPay";
            this.chkPrintFreshAftPay.Size = new System.Drawing.Size(144, 16);
            this.chkPrintFreshAftPay.TabIndex = 154;
            this.chkPrintFreshAftPay.Text = "结算完成打印鲜榨标签";
            this.chkPrintFreshAftPay.UseVisualStyleBackColor = true;
            // 
            // chkAddZero
            // 
            this.chkAddZero.AutoSize = true;
            this.chkAddZero.Location = new System.Drawing.Point(301, 101);
            this.chkAddZero.Name = "chkAddZero";
            this.chkAddZero.Size = new System.Drawing.Size(258, 16);
            this.chkAddZero.TabIndex = 154;
            this.chkAddZero.Text = "未设置计价秤或重量为0时允许销售称重商品";
            this.chkAddZero.UseVisualStyleBackColor = true;
            this.chkAddZero.CheckedChanged += new System.EventHandler(this.chkAddZero_CheckedChanged);
            // 
            // chkRdmNum
            // 
            this.chkRdmNum.AutoSize = true;
            this.chkRdmNum.Location = new System.Drawing.Point(301, 58);
            this.chkRdmNum.Name = "chkRdmNum";
            this.chkRdmNum.Size = new System.Drawing.Size(108, 16);
            this.chkRdmNum.TabIndex = 153;
            this.chkRdmNum.Text = "启用随机小票号";
            this.chkRdmNum.UseVisualStyleBackColor = true;
            // 
            // chkDelItemByPlu
            // 
            this.chkDelItemByPlu.AutoSize = true;
            this.chkDelItemByPlu.Location = new System.Drawing.Point(13, 14);
            this.chkDelItemByPlu.Name = "chkDelItemByPlu";
            this.chkDelItemByPlu.Size = new System.Drawing.Size(192, 16);
            this.chkDelItemByPlu.TabIndex = 140;
            this.chkDelItemByPlu.Text = "按货号删除商品(否则按行删除)";
            this.chkDelItemByPlu.UseVisualStyleBackColor = true;
            // 
            // nudScreenWaitTime
            // 
            this.nudScreenWaitTime.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.nudScreenWaitTime.Location = new System.Drawing.Point(262, 145);
            this.nudScreenWaitTime.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.nudScreenWaitTime.Name = "nudScreenWaitTime";
            this.nudScreenWaitTime.Size = new System.Drawing.Size(38, 21);
            this.nudScreenWaitTime.TabIndex = 152;
            // 
            // nudScreenSaveTime
            // 
            this.nudScreenSaveTime.Location = new System.Drawing.Point(238, 121);
            this.nudScreenSaveTime.Name = "nudScreenSaveTime";
            this.nudScreenSaveTime.Size = new System.Drawing.Size(38, 21);
            this.nudScreenSaveTime.TabIndex = 152;
            this.nudScreenSaveTime.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(11, 150);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(245, 12);
            this.label9.TabIndex = 151;
            this.label9.Text = "结算窗口停留时间(单位:秒钟)，0则不设置：";
            // 
            // chkEnableStudyMode
            // 
            this.chkEnableStudyMode.AutoSize = true;
            this.chkEnableStudyMode.Location = new System.Drawing.Point(13, 80);
            this.chkEnableStudyMode.Name = "chkEnableStudyMode";
            this.chkEnableStudyMode.Size = new System.Drawing.Size(162, 16);
            this.chkEnableStudyMode.TabIndex = 146;
            this.chkEnableStudyMode.Text = "POS可选择进入\"培训\"状态";
            this.chkEnableStudyMode.UseVisualStyleBackColor = true;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(11, 126);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(221, 12);
            this.label17.TabIndex = 151;
            this.label17.Text = "屏幕保护时间(单位:分钟)，0则不设置：";
            // 
            // chkOpenDrawerAftPay
            // 
            this.chkOpenDrawerAftPay.AutoSize = true;
            this.chkOpenDrawerAftPay.Location = new System.Drawing.Point(301, 14);
            this.chkOpenDrawerAftPay.Name = "chkOpenDrawerAftPay";
            this.chkOpenDrawerAftPay.Size = new System.Drawing.Size(132, 16);
            this.chkOpenDrawerAftPay.TabIndex = 145;
            this.chkOpenDrawerAftPay.Text = "付款完毕后才开钱箱";
            this.chkOpenDrawerAftPay.UseVisualStyleBackColor = true;
            // 
            // chkSaleNumAdd
            // 
            this.chkSaleNumAdd.AutoSize = true;
            this.chkSaleNumAdd.Location = new System.Drawing.Point(301, 36);
            this.chkSaleNumAdd.Name = "chkSaleNumAdd";
            this.chkSaleNumAdd.Size = new System.Drawing.Size(132, 16);
            this.chkSaleNumAdd.TabIndex = 149;
            this.chkSaleNumAdd.Text = "累加相同的销售商品";
            this.chkSaleNumAdd.UseVisualStyleBackColor = true;
            // 
            // chkBanExitWithHungBill
            // 
            this.chkBanExitWithHungBill.AutoSize = true;
            this.chkBanExitWithHungBill.Location = new System.Drawing.Point(13, 58);
            this.chkBanExitWithHungBill.Name = "chkBanExitWithHungBill";
            this.chkBanExitWithHungBill.Size = new System.Drawing.Size(120, 16);
            this.chkBanExitWithHungBill.TabIndex = 143;
            this.chkBanExitWithHungBill.Text = "有挂单不允许退出";
            this.chkBanExitWithHungBill.UseVisualStyleBackColor = true;
            // 
            // nudMaxHungBills
            // 
            this.nudMaxHungBills.Location = new System.Drawing.Point(384, 79);
            this.nudMaxHungBills.Name = "nudMaxHungBills";
            this.nudMaxHungBills.Size = new System.Drawing.Size(49, 21);
            this.nudMaxHungBills.TabIndex = 147;
            this.nudMaxHungBills.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // chkCusPlayShowAmt
            // 
            this.chkCusPlayShowAmt.AutoSize = true;
            this.chkCusPlayShowAmt.Location = new System.Drawing.Point(13, 36);
            this.chkCusPlayShowAmt.Name = "chkCusPlayShowAmt";
            this.chkCusPlayShowAmt.Size = new System.Drawing.Size(144, 16);
            this.chkCusPlayShowAmt.TabIndex = 142;
            this.chkCusPlayShowAmt.Text = "客显显示单笔合计金额";
            this.chkCusPlayShowAmt.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(299, 81);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 12);
            this.label2.TabIndex = 139;
            this.label2.Text = "最大挂单单数：";
            // 
            // tpFuncKey
            // 
            this.tpFuncKey.BackColor = System.Drawing.Color.White;
            this.tpFuncKey.Controls.Add(this.buttonEx1);
            this.tpFuncKey.Controls.Add(this.label18);
            this.tpFuncKey.Controls.Add(this.buttonEx4);
            this.tpFuncKey.Controls.Add(this.label24);
            this.tpFuncKey.Controls.Add(this.buttonEx2);
            this.tpFuncKey.Controls.Add(this.label16);
            this.tpFuncKey.Controls.Add(this.buttonEx3);
            this.tpFuncKey.Controls.Add(this.btnswe);
            this.tpFuncKey.Controls.Add(this.label21);
            this.tpFuncKey.Controls.Add(this.label15);
            this.tpFuncKey.Controls.Add(this.btnwdd);
            this.tpFuncKey.Controls.Add(this.label12);
            this.tpFuncKey.Controls.Add(this.btnKey);
            this.tpFuncKey.Controls.Add(this.label7);
            this.tpFuncKey.Controls.Add(this.btnGsh);
            this.tpFuncKey.Controls.Add(this.btnTot);
            this.tpFuncKey.Controls.Add(this.btnHhj);
            this.tpFuncKey.Controls.Add(this.btnGdj);
            this.tpFuncKey.Controls.Add(this.btnGiv);
            this.tpFuncKey.Controls.Add(this.btnNum);
            this.tpFuncKey.Controls.Add(this.btnDsh);
            this.tpFuncKey.Controls.Add(this.btnOpd);
            this.tpFuncKey.Controls.Add(this.btnOrd);
            this.tpFuncKey.Controls.Add(this.btnVip);
            this.tpFuncKey.Controls.Add(this.btnDct);
            this.tpFuncKey.Controls.Add(this.btnCan);
            this.tpFuncKey.Controls.Add(this.btnPrilevo);
            this.tpFuncKey.Controls.Add(this.btnDjf);
            this.tpFuncKey.Controls.Add(this.btnWgt);
            this.tpFuncKey.Controls.Add(this.btnRet);
            this.tpFuncKey.Controls.Add(this.btnDou);
            this.tpFuncKey.Controls.Add(this.btnPrc);
            this.tpFuncKey.Controls.Add(this.btnPlu);
            this.tpFuncKey.Controls.Add(this.lblTips);
            this.tpFuncKey.Controls.Add(this.label82);
            this.tpFuncKey.Controls.Add(this.label81);
            this.tpFuncKey.Controls.Add(this.label80);
            this.tpFuncKey.Controls.Add(this.label10);
            this.tpFuncKey.Controls.Add(this.label57);
            this.tpFuncKey.Controls.Add(this.label29);
            this.tpFuncKey.Controls.Add(this.label38);
            this.tpFuncKey.Controls.Add(this.label39);
            this.tpFuncKey.Controls.Add(this.label40);
            this.tpFuncKey.Controls.Add(this.label31);
            this.tpFuncKey.Controls.Add(this.label32);
            this.tpFuncKey.Controls.Add(this.label44);
            this.tpFuncKey.Controls.Add(this.label46);
            this.tpFuncKey.Controls.Add(this.label47);
            this.tpFuncKey.Controls.Add(this.label51);
            this.tpFuncKey.Controls.Add(this.label52);
            this.tpFuncKey.Controls.Add(this.label53);
            this.tpFuncKey.Controls.Add(this.label54);
            this.tpFuncKey.Controls.Add(this.label56);
            this.tpFuncKey.Location = new System.Drawing.Point(4, 26);
            this.tpFuncKey.Name = "tpFuncKey";
            this.tpFuncKey.Padding = new System.Windows.Forms.Padding(3);
            this.tpFuncKey.Size = new System.Drawing.Size(592, 421);
            this.tpFuncKey.TabIndex = 4;
            this.tpFuncKey.Text = "自定义功能键 ";
            this.tpFuncKey.UseVisualStyleBackColor = true;
            // 
            // buttonEx1
            // 
            this.buttonEx1.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx1.Location = new System.Drawing.Point(477, 219);
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Size = new System.Drawing.Size(75, 23);
            this.buttonEx1.TabIndex = 156;
            this.buttonEx1.Tag = "rechg 充值";
            this.buttonEx1.Text = "c";
            this.buttonEx1.UseVisualStyleBackColor = true;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(434, 224);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(41, 12);
            this.label18.TabIndex = 160;
            this.label18.Text = "充值：";
            // 
            // buttonEx4
            // 
            this.buttonEx4.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx4.Location = new System.Drawing.Point(293, 248);
            this.buttonEx4.Name = "buttonEx4";
            this.buttonEx4.Size = new System.Drawing.Size(75, 23);
            this.buttonEx4.TabIndex = 155;
            this.buttonEx4.Tag = "zjm 助记码";
            this.buttonEx4.Text = "j";
            this.buttonEx4.UseVisualStyleBackColor = true;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(238, 253);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(53, 12);
            this.label24.TabIndex = 158;
            this.label24.Text = "助记码：";
            // 
            // buttonEx2
            // 
            this.buttonEx2.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx2.Location = new System.Drawing.Point(293, 219);
            this.buttonEx2.Name = "buttonEx2";
            this.buttonEx2.Size = new System.Drawing.Size(75, 23);
            this.buttonEx2.TabIndex = 155;
            this.buttonEx2.Tag = "prepackage 预包装";
            this.buttonEx2.Text = "e";
            this.buttonEx2.UseVisualStyleBackColor = true;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(238, 224);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(53, 12);
            this.label16.TabIndex = 158;
            this.label16.Text = "预包装：";
            // 
            // buttonEx3
            // 
            this.buttonEx3.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx3.Location = new System.Drawing.Point(104, 248);
            this.buttonEx3.Name = "buttonEx3";
            this.buttonEx3.Size = new System.Drawing.Size(75, 23);
            this.buttonEx3.TabIndex = 154;
            this.buttonEx3.Tag = "kzvip 客至会员";
            this.buttonEx3.Text = "未设置";
            this.buttonEx3.UseVisualStyleBackColor = true;
            // 
            // btnswe
            // 
            this.btnswe.ForeColor = System.Drawing.Color.Transparent;
            this.btnswe.Location = new System.Drawing.Point(104, 219);
            this.btnswe.Name = "btnswe";
            this.btnswe.Size = new System.Drawing.Size(75, 23);
            this.btnswe.TabIndex = 154;
            this.btnswe.Tag = "swe 连称";
            this.btnswe.Text = "n";
            this.btnswe.UseVisualStyleBackColor = true;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(37, 253);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(65, 12);
            this.label21.TabIndex = 156;
            this.label21.Text = "客至会员：";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(61, 224);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(41, 12);
            this.label15.TabIndex = 156;
            this.label15.Text = "连称：";
            // 
            // btnwdd
            // 
            this.btnwdd.ForeColor = System.Drawing.Color.Transparent;
            this.btnwdd.Location = new System.Drawing.Point(477, 190);
            this.btnwdd.Name = "btnwdd";
            this.btnwdd.Size = new System.Drawing.Size(75, 23);
            this.btnwdd.TabIndex = 153;
            this.btnwdd.Tag = "Wdd 微订单";
            this.btnwdd.Text = "b";
            this.btnwdd.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(422, 195);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(53, 12);
            this.label12.TabIndex = 154;
            this.label12.Text = "微订单：";
            // 
            // btnKey
            // 
            this.btnKey.ForeColor = System.Drawing.Color.Transparent;
            this.btnKey.Location = new System.Drawing.Point(293, 190);
            this.btnKey.Name = "btnKey";
            this.btnKey.Size = new System.Drawing.Size(75, 23);
            this.btnKey.TabIndex = 152;
            this.btnKey.Tag = "key 切换键盘";
            this.btnKey.Text = "q";
            this.btnKey.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(226, 195);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 152;
            this.label7.Text = "切换键盘：";
            // 
            // btnGsh
            // 
            this.btnGsh.ForeColor = System.Drawing.Color.Transparent;
            this.btnGsh.Location = new System.Drawing.Point(477, 161);
            this.btnGsh.Name = "btnGsh";
            this.btnGsh.Size = new System.Drawing.Size(75, 23);
            this.btnGsh.TabIndex = 150;
            this.btnGsh.Tag = "gsh 挂账回款";
            this.btnGsh.Text = "g";
            this.btnGsh.UseVisualStyleBackColor = true;
            // 
            // btnTot
            // 
            this.btnTot.ForeColor = System.Drawing.Color.Transparent;
            this.btnTot.Location = new System.Drawing.Point(477, 132);
            this.btnTot.Name = "btnTot";
            this.btnTot.Size = new System.Drawing.Size(75, 23);
            this.btnTot.TabIndex = 147;
            this.btnTot.Tag = "tot 结算";
            this.btnTot.Text = "+";
            this.btnTot.UseVisualStyleBackColor = true;
            // 
            // btnHhj
            // 
            this.btnHhj.ForeColor = System.Drawing.Color.Transparent;
            this.btnHhj.Location = new System.Drawing.Point(477, 103);
            this.btnHhj.Name = "btnHhj";
            this.btnHhj.Size = new System.Drawing.Size(75, 23);
            this.btnHhj.TabIndex = 144;
            this.btnHhj.Tag = "hhj 换货";
            this.btnHhj.Text = "h";
            this.btnHhj.UseVisualStyleBackColor = true;
            // 
            // btnGdj
            // 
            this.btnGdj.ForeColor = System.Drawing.Color.Transparent;
            this.btnGdj.Location = new System.Drawing.Point(477, 74);
            this.btnGdj.Name = "btnGdj";
            this.btnGdj.Size = new System.Drawing.Size(75, 23);
            this.btnGdj.TabIndex = 141;
            this.btnGdj.Tag = "gdj 挂单";
            this.btnGdj.Text = "p";
            this.btnGdj.UseVisualStyleBackColor = true;
            // 
            // btnGiv
            // 
            this.btnGiv.ForeColor = System.Drawing.Color.Transparent;
            this.btnGiv.Location = new System.Drawing.Point(477, 45);
            this.btnGiv.Name = "btnGiv";
            this.btnGiv.Size = new System.Drawing.Size(75, 23);
            this.btnGiv.TabIndex = 138;
            this.btnGiv.Tag = "giv 赠送";
            this.btnGiv.Text = "s";
            this.btnGiv.UseVisualStyleBackColor = true;
            // 
            // btnNum
            // 
            this.btnNum.ForeColor = System.Drawing.Color.Transparent;
            this.btnNum.Location = new System.Drawing.Point(477, 16);
            this.btnNum.Name = "btnNum";
            this.btnNum.Size = new System.Drawing.Size(75, 23);
            this.btnNum.TabIndex = 135;
            this.btnNum.Tag = "num 数量";
            this.btnNum.Text = "*";
            this.btnNum.UseVisualStyleBackColor = true;
            // 
            // btnDsh
            // 
            this.btnDsh.ForeColor = System.Drawing.Color.Transparent;
            this.btnDsh.Location = new System.Drawing.Point(293, 161);
            this.btnDsh.Name = "btnDsh";
            this.btnDsh.Size = new System.Drawing.Size(75, 23);
            this.btnDsh.TabIndex = 149;
            this.btnDsh.Tag = "dsh 订金收取";
            this.btnDsh.Text = "d";
            this.btnDsh.UseVisualStyleBackColor = true;
            // 
            // btnOpd
            // 
            this.btnOpd.ForeColor = System.Drawing.Color.Transparent;
            this.btnOpd.Location = new System.Drawing.Point(293, 132);
            this.btnOpd.Name = "btnOpd";
            this.btnOpd.Size = new System.Drawing.Size(75, 23);
            this.btnOpd.TabIndex = 146;
            this.btnOpd.Tag = "opd 开钱箱";
            this.btnOpd.Text = "x";
            this.btnOpd.UseVisualStyleBackColor = true;
            // 
            // btnOrd
            // 
            this.btnOrd.ForeColor = System.Drawing.Color.Transparent;
            this.btnOrd.Location = new System.Drawing.Point(293, 103);
            this.btnOrd.Name = "btnOrd";
            this.btnOrd.Size = new System.Drawing.Size(75, 23);
            this.btnOrd.TabIndex = 143;
            this.btnOrd.Tag = "ord 订货";
            this.btnOrd.Text = "z";
            this.btnOrd.UseVisualStyleBackColor = true;
            // 
            // btnVip
            // 
            this.btnVip.ForeColor = System.Drawing.Color.Transparent;
            this.btnVip.Location = new System.Drawing.Point(293, 74);
            this.btnVip.Name = "btnVip";
            this.btnVip.Size = new System.Drawing.Size(75, 23);
            this.btnVip.TabIndex = 140;
            this.btnVip.Tag = "vip 会员";
            this.btnVip.Text = "m";
            this.btnVip.UseVisualStyleBackColor = true;
            // 
            // btnDct
            // 
            this.btnDct.ForeColor = System.Drawing.Color.Transparent;
            this.btnDct.Location = new System.Drawing.Point(293, 45);
            this.btnDct.Name = "btnDct";
            this.btnDct.Size = new System.Drawing.Size(75, 23);
            this.btnDct.TabIndex = 137;
            this.btnDct.Tag = "dct 折扣";
            this.btnDct.Text = "o";
            this.btnDct.UseVisualStyleBackColor = true;
            // 
            // btnCan
            // 
            this.btnCan.ForeColor = System.Drawing.Color.Transparent;
            this.btnCan.Location = new System.Drawing.Point(293, 16);
            this.btnCan.Name = "btnCan";
            this.btnCan.Size = new System.Drawing.Size(75, 23);
            this.btnCan.TabIndex = 134;
            this.btnCan.Tag = "can 删除";
            this.btnCan.Text = "u";
            this.btnCan.UseVisualStyleBackColor = true;
            // 
            // btnPrilevo
            // 
            this.btnPrilevo.ForeColor = System.Drawing.Color.Transparent;
            this.btnPrilevo.Location = new System.Drawing.Point(104, 190);
            this.btnPrilevo.Name = "btnPrilevo";
            this.btnPrilevo.Size = new System.Drawing.Size(75, 23);
            this.btnPrilevo.TabIndex = 151;
            this.btnPrilevo.Tag = "prilevo 非交易收益";
            this.btnPrilevo.Text = "t";
            this.btnPrilevo.UseVisualStyleBackColor = true;
            // 
            // btnDjf
            // 
            this.btnDjf.ForeColor = System.Drawing.Color.Transparent;
            this.btnDjf.Location = new System.Drawing.Point(104, 161);
            this.btnDjf.Name = "btnDjf";
            this.btnDjf.Size = new System.Drawing.Size(75, 23);
            this.btnDjf.TabIndex = 148;
            this.btnDjf.Tag = "djf 订金返还";
            this.btnDjf.Text = "k";
            this.btnDjf.UseVisualStyleBackColor = true;
            // 
            // btnWgt
            // 
            this.btnWgt.ForeColor = System.Drawing.Color.Transparent;
            this.btnWgt.Location = new System.Drawing.Point(104, 132);
            this.btnWgt.Name = "btnWgt";
            this.btnWgt.Size = new System.Drawing.Size(75, 23);
            this.btnWgt.TabIndex = 145;
            this.btnWgt.Tag = "wgt 重量";
            this.btnWgt.Text = "/";
            this.btnWgt.UseVisualStyleBackColor = true;
            // 
            // btnRet
            // 
            this.btnRet.ForeColor = System.Drawing.Color.Transparent;
            this.btnRet.Location = new System.Drawing.Point(104, 103);
            this.btnRet.Name = "btnRet";
            this.btnRet.Size = new System.Drawing.Size(75, 23);
            this.btnRet.TabIndex = 142;
            this.btnRet.Tag = "ret 退货";
            this.btnRet.Text = "a";
            this.btnRet.UseVisualStyleBackColor = true;
            // 
            // btnDou
            // 
            this.btnDou.ForeColor = System.Drawing.Color.Transparent;
            this.btnDou.Location = new System.Drawing.Point(104, 74);
            this.btnDou.Name = "btnDou";
            this.btnDou.Size = new System.Drawing.Size(75, 23);
            this.btnDou.TabIndex = 139;
            this.btnDou.Tag = "dou 营业员";
            this.btnDou.Text = "l";
            this.btnDou.UseVisualStyleBackColor = true;
            // 
            // btnPrc
            // 
            this.btnPrc.ForeColor = System.Drawing.Color.Transparent;
            this.btnPrc.Location = new System.Drawing.Point(104, 45);
            this.btnPrc.Name = "btnPrc";
            this.btnPrc.Size = new System.Drawing.Size(75, 23);
            this.btnPrc.TabIndex = 136;
            this.btnPrc.Tag = "prc 单价";
            this.btnPrc.Text = "w";
            this.btnPrc.UseVisualStyleBackColor = true;
            // 
            // btnPlu
            // 
            this.btnPlu.ForeColor = System.Drawing.Color.Transparent;
            this.btnPlu.Location = new System.Drawing.Point(104, 16);
            this.btnPlu.Name = "btnPlu";
            this.btnPlu.Size = new System.Drawing.Size(75, 23);
            this.btnPlu.TabIndex = 133;
            this.btnPlu.Tag = "plu PLU";
            this.btnPlu.Text = "enter";
            this.btnPlu.UseVisualStyleBackColor = true;
            // 
            // lblTips
            // 
            this.lblTips.BackColor = System.Drawing.Color.Transparent;
            this.lblTips.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTips.Location = new System.Drawing.Point(6, 361);
            this.lblTips.Name = "lblTips";
            this.lblTips.Size = new System.Drawing.Size(509, 36);
            this.lblTips.TabIndex = 132;
            this.lblTips.Text = "提示信息：按方向键选择功能！\r\n         按空格键取消功能键设置！";
            // 
            // label82
            // 
            this.label82.AutoSize = true;
            this.label82.BackColor = System.Drawing.Color.Transparent;
            this.label82.Location = new System.Drawing.Point(25, 195);
            this.label82.Name = "label82";
            this.label82.Size = new System.Drawing.Size(77, 12);
            this.label82.TabIndex = 131;
            this.label82.Text = "非交易收入：";
            // 
            // label81
            // 
            this.label81.AutoSize = true;
            this.label81.BackColor = System.Drawing.Color.Transparent;
            this.label81.Location = new System.Drawing.Point(61, 137);
            this.label81.Name = "label81";
            this.label81.Size = new System.Drawing.Size(41, 12);
            this.label81.TabIndex = 130;
            this.label81.Text = "重量：";
            // 
            // label80
            // 
            this.label80.AutoSize = true;
            this.label80.BackColor = System.Drawing.Color.Transparent;
            this.label80.Location = new System.Drawing.Point(250, 108);
            this.label80.Name = "label80";
            this.label80.Size = new System.Drawing.Size(41, 12);
            this.label80.TabIndex = 129;
            this.label80.Text = "订货：";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Location = new System.Drawing.Point(434, 108);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(41, 12);
            this.label10.TabIndex = 128;
            this.label10.Text = "换货：";
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.BackColor = System.Drawing.Color.Transparent;
            this.label57.Location = new System.Drawing.Point(410, 166);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(65, 12);
            this.label57.TabIndex = 127;
            this.label57.Text = "挂账回款：";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.BackColor = System.Drawing.Color.Transparent;
            this.label29.Location = new System.Drawing.Point(226, 166);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(65, 12);
            this.label29.TabIndex = 112;
            this.label29.Text = "订金收取：";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.BackColor = System.Drawing.Color.Transparent;
            this.label38.Location = new System.Drawing.Point(250, 79);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(41, 12);
            this.label38.TabIndex = 124;
            this.label38.Text = "会员：";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.BackColor = System.Drawing.Color.Transparent;
            this.label39.Location = new System.Drawing.Point(434, 137);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(41, 12);
            this.label39.TabIndex = 123;
            this.label39.Text = "结算：";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.BackColor = System.Drawing.Color.Transparent;
            this.label40.Location = new System.Drawing.Point(37, 166);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(65, 12);
            this.label40.TabIndex = 122;
            this.label40.Text = "订金返还：";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.BackColor = System.Drawing.Color.Transparent;
            this.label31.Location = new System.Drawing.Point(61, 108);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(41, 12);
            this.label31.TabIndex = 121;
            this.label31.Text = "退货：";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.BackColor = System.Drawing.Color.Transparent;
            this.label32.Location = new System.Drawing.Point(61, 50);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(41, 12);
            this.label32.TabIndex = 120;
            this.label32.Text = "单价：";
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.BackColor = System.Drawing.Color.Transparent;
            this.label44.Location = new System.Drawing.Point(67, 22);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(35, 12);
            this.label44.TabIndex = 119;
            this.label44.Text = "PLU：";
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.BackColor = System.Drawing.Color.Transparent;
            this.label46.Location = new System.Drawing.Point(238, 137);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(53, 12);
            this.label46.TabIndex = 118;
            this.label46.Text = "开钱箱：";
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.BackColor = System.Drawing.Color.Transparent;
            this.label47.Location = new System.Drawing.Point(434, 22);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(41, 12);
            this.label47.TabIndex = 117;
            this.label47.Text = "数量：";
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.BackColor = System.Drawing.Color.Transparent;
            this.label51.Location = new System.Drawing.Point(434, 50);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(41, 12);
            this.label51.TabIndex = 114;
            this.label51.Text = "赠送：";
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.BackColor = System.Drawing.Color.Transparent;
            this.label52.Location = new System.Drawing.Point(434, 79);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(41, 12);
            this.label52.TabIndex = 113;
            this.label52.Text = "挂单：";
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.BackColor = System.Drawing.Color.Transparent;
            this.label53.Location = new System.Drawing.Point(49, 79);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(53, 12);
            this.label53.TabIndex = 111;
            this.label53.Text = "营业员：";
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.BackColor = System.Drawing.Color.Transparent;
            this.label54.Location = new System.Drawing.Point(250, 50);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(41, 12);
            this.label54.TabIndex = 110;
            this.label54.Text = "折扣：";
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.BackColor = System.Drawing.Color.Transparent;
            this.label56.Location = new System.Drawing.Point(250, 22);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(41, 12);
            this.label56.TabIndex = 108;
            this.label56.Text = "删除：";
            // 
            // tpFuncKey2
            // 
            this.tpFuncKey2.BackColor = System.Drawing.Color.White;
            this.tpFuncKey2.Controls.Add(this.btnwxz);
            this.tpFuncKey2.Controls.Add(this.label20);
            this.tpFuncKey2.Controls.Add(this.btnzfb);
            this.tpFuncKey2.Controls.Add(this.label14);
            this.tpFuncKey2.Controls.Add(this.lblTips2);
            this.tpFuncKey2.Controls.Add(this.btnallprc);
            this.tpFuncKey2.Controls.Add(this.label94);
            this.tpFuncKey2.Controls.Add(this.btnallcan);
            this.tpFuncKey2.Controls.Add(this.label93);
            this.tpFuncKey2.Controls.Add(this.btnalldis);
            this.tpFuncKey2.Controls.Add(this.label92);
            this.tpFuncKey2.Controls.Add(this.btnorder);
            this.tpFuncKey2.Controls.Add(this.label91);
            this.tpFuncKey2.Controls.Add(this.btngwq);
            this.tpFuncKey2.Controls.Add(this.btnsav);
            this.tpFuncKey2.Controls.Add(this.btnpayother);
            this.tpFuncKey2.Controls.Add(this.btncek);
            this.tpFuncKey2.Controls.Add(this.btngua);
            this.tpFuncKey2.Controls.Add(this.btncdt);
            this.tpFuncKey2.Controls.Add(this.label90);
            this.tpFuncKey2.Controls.Add(this.btnjf);
            this.tpFuncKey2.Controls.Add(this.btnRmb);
            this.tpFuncKey2.Controls.Add(this.label89);
            this.tpFuncKey2.Controls.Add(this.label88);
            this.tpFuncKey2.Controls.Add(this.label87);
            this.tpFuncKey2.Controls.Add(this.label86);
            this.tpFuncKey2.Controls.Add(this.label84);
            this.tpFuncKey2.Controls.Add(this.label83);
            this.tpFuncKey2.Controls.Add(this.label79);
            this.tpFuncKey2.Location = new System.Drawing.Point(4, 26);
            this.tpFuncKey2.Name = "tpFuncKey2";
            this.tpFuncKey2.Padding = new System.Windows.Forms.Padding(3);
            this.tpFuncKey2.Size = new System.Drawing.Size(592, 421);
            this.tpFuncKey2.TabIndex = 6;
            this.tpFuncKey2.Text = "自定义收银键";
            this.tpFuncKey2.UseVisualStyleBackColor = true;
            // 
            // btnwxz
            // 
            this.btnwxz.ForeColor = System.Drawing.Color.Transparent;
            this.btnwxz.Location = new System.Drawing.Point(286, 170);
            this.btnwxz.Name = "btnwxz";
            this.btnwxz.Size = new System.Drawing.Size(75, 23);
            this.btnwxz.TabIndex = 228;
            this.btnwxz.Tag = "wxz  微信支付";
            this.btnwxz.Text = "w";
            this.btnwxz.UseVisualStyleBackColor = true;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.BackColor = System.Drawing.Color.Transparent;
            this.label20.Location = new System.Drawing.Point(218, 175);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(65, 12);
            this.label20.TabIndex = 229;
            this.label20.Text = "微信支付：";
            // 
            // btnzfb
            // 
            this.btnzfb.ForeColor = System.Drawing.Color.Transparent;
            this.btnzfb.Location = new System.Drawing.Point(97, 170);
            this.btnzfb.Name = "btnzfb";
            this.btnzfb.Size = new System.Drawing.Size(75, 23);
            this.btnzfb.TabIndex = 221;
            this.btnzfb.Tag = "zfb";
            this.btnzfb.Text = "b";
            this.btnzfb.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.Location = new System.Drawing.Point(41, 175);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(53, 12);
            this.label14.TabIndex = 227;
            this.label14.Text = "支付宝：";
            // 
            // lblTips2
            // 
            this.lblTips2.BackColor = System.Drawing.Color.Transparent;
            this.lblTips2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTips2.Location = new System.Drawing.Point(7, 360);
            this.lblTips2.Name = "lblTips2";
            this.lblTips2.Size = new System.Drawing.Size(509, 36);
            this.lblTips2.TabIndex = 226;
            this.lblTips2.Text = "提示信息：按方向键选择功能！\r\n         按空格键取消收银键设置！";
            // 
            // btnallprc
            // 
            this.btnallprc.ForeColor = System.Drawing.Color.Transparent;
            this.btnallprc.Location = new System.Drawing.Point(97, 141);
            this.btnallprc.Name = "btnallprc";
            this.btnallprc.Size = new System.Drawing.Size(75, 23);
            this.btnallprc.TabIndex = 218;
            this.btnallprc.Tag = "allprc";
            this.btnallprc.Text = "c";
            this.btnallprc.UseVisualStyleBackColor = true;
            // 
            // label94
            // 
            this.label94.AutoSize = true;
            this.label94.BackColor = System.Drawing.Color.Transparent;
            this.label94.Location = new System.Drawing.Point(29, 146);
            this.label94.Name = "label94";
            this.label94.Size = new System.Drawing.Size(65, 12);
            this.label94.TabIndex = 224;
            this.label94.Text = "整单议价：";
            // 
            // btnallcan
            // 
            this.btnallcan.ForeColor = System.Drawing.Color.Transparent;
            this.btnallcan.Location = new System.Drawing.Point(470, 141);
            this.btnallcan.Name = "btnallcan";
            this.btnallcan.Size = new System.Drawing.Size(75, 23);
            this.btnallcan.TabIndex = 220;
            this.btnallcan.Tag = "allcan";
            this.btnallcan.Text = "x";
            this.btnallcan.UseVisualStyleBackColor = true;
            // 
            // label93
            // 
            this.label93.AutoSize = true;
            this.label93.BackColor = System.Drawing.Color.Transparent;
            this.label93.Location = new System.Drawing.Point(402, 146);
            this.label93.Name = "label93";
            this.label93.Size = new System.Drawing.Size(65, 12);
            this.label93.TabIndex = 222;
            this.label93.Text = "整单取消：";
            // 
            // btnalldis
            // 
            this.btnalldis.ForeColor = System.Drawing.Color.Transparent;
            this.btnalldis.Location = new System.Drawing.Point(286, 141);
            this.btnalldis.Name = "btnalldis";
            this.btnalldis.Size = new System.Drawing.Size(75, 23);
            this.btnalldis.TabIndex = 219;
            this.btnalldis.Tag = "alldis";
            this.btnalldis.Text = "z";
            this.btnalldis.UseVisualStyleBackColor = true;
            // 
            // label92
            // 
            this.label92.AutoSize = true;
            this.label92.BackColor = System.Drawing.Color.Transparent;
            this.label92.Location = new System.Drawing.Point(218, 146);
            this.label92.Name = "label92";
            this.label92.Size = new System.Drawing.Size(65, 12);
            this.label92.TabIndex = 220;
            this.label92.Text = "整单折扣：";
            // 
            // btnorder
            // 
            this.btnorder.ForeColor = System.Drawing.Color.Transparent;
            this.btnorder.Location = new System.Drawing.Point(286, 112);
            this.btnorder.Name = "btnorder";
            this.btnorder.Size = new System.Drawing.Size(75, 23);
            this.btnorder.TabIndex = 216;
            this.btnorder.Tag = "order";
            this.btnorder.Text = "h";
            this.btnorder.UseVisualStyleBackColor = true;
            // 
            // label91
            // 
            this.label91.AutoSize = true;
            this.label91.BackColor = System.Drawing.Color.Transparent;
            this.label91.Location = new System.Drawing.Point(242, 117);
            this.label91.Name = "label91";
            this.label91.Size = new System.Drawing.Size(41, 12);
            this.label91.TabIndex = 218;
            this.label91.Text = "订金：";
            // 
            // btngwq
            // 
            this.btngwq.ForeColor = System.Drawing.Color.Transparent;
            this.btngwq.Location = new System.Drawing.Point(470, 83);
            this.btngwq.Name = "btngwq";
            this.btngwq.Size = new System.Drawing.Size(75, 23);
            this.btngwq.TabIndex = 214;
            this.btngwq.Tag = "gwq";
            this.btngwq.Text = "e";
            this.btngwq.UseVisualStyleBackColor = true;
            // 
            // btnsav
            // 
            this.btnsav.ForeColor = System.Drawing.Color.Transparent;
            this.btnsav.Location = new System.Drawing.Point(470, 54);
            this.btnsav.Name = "btnsav";
            this.btnsav.Size = new System.Drawing.Size(75, 23);
            this.btnsav.TabIndex = 211;
            this.btnsav.Tag = "sav";
            this.btnsav.Text = "f";
            this.btnsav.UseVisualStyleBackColor = true;
            // 
            // btnpayother
            // 
            this.btnpayother.ForeColor = System.Drawing.Color.Transparent;
            this.btnpayother.Location = new System.Drawing.Point(470, 112);
            this.btnpayother.Name = "btnpayother";
            this.btnpayother.Size = new System.Drawing.Size(75, 23);
            this.btnpayother.TabIndex = 217;
            this.btnpayother.Tag = "payother";
            this.btnpayother.Text = ",";
            this.btnpayother.UseVisualStyleBackColor = true;
            // 
            // btncek
            // 
            this.btncek.ForeColor = System.Drawing.Color.Transparent;
            this.btncek.Location = new System.Drawing.Point(286, 83);
            this.btncek.Name = "btncek";
            this.btncek.Size = new System.Drawing.Size(75, 23);
            this.btncek.TabIndex = 213;
            this.btncek.Tag = "cek";
            this.btncek.Text = "v";
            this.btncek.UseVisualStyleBackColor = true;
            // 
            // btngua
            // 
            this.btngua.ForeColor = System.Drawing.Color.Transparent;
            this.btngua.Location = new System.Drawing.Point(97, 112);
            this.btngua.Name = "btngua";
            this.btngua.Size = new System.Drawing.Size(75, 23);
            this.btngua.TabIndex = 215;
            this.btngua.Tag = "gua";
            this.btngua.Text = "i";
            this.btngua.UseVisualStyleBackColor = true;
            // 
            // btncdt
            // 
            this.btncdt.ForeColor = System.Drawing.Color.Transparent;
            this.btncdt.Location = new System.Drawing.Point(97, 83);
            this.btncdt.Name = "btncdt";
            this.btncdt.Size = new System.Drawing.Size(75, 23);
            this.btncdt.TabIndex = 212;
            this.btncdt.Tag = "cdt";
            this.btncdt.Text = "y";
            this.btncdt.UseVisualStyleBackColor = true;
            // 
            // label90
            // 
            this.label90.AutoSize = true;
            this.label90.BackColor = System.Drawing.Color.Transparent;
            this.label90.Location = new System.Drawing.Point(53, 117);
            this.label90.Name = "label90";
            this.label90.Size = new System.Drawing.Size(41, 12);
            this.label90.TabIndex = 211;
            this.label90.Text = "挂账：";
            // 
            // btnjf
            // 
            this.btnjf.ForeColor = System.Drawing.Color.Transparent;
            this.btnjf.Location = new System.Drawing.Point(286, 54);
            this.btnjf.Name = "btnjf";
            this.btnjf.Size = new System.Drawing.Size(75, 23);
            this.btnjf.TabIndex = 210;
            this.btnjf.Tag = "jf";
            this.btnjf.Text = "j";
            this.btnjf.UseVisualStyleBackColor = true;
            // 
            // btnRmb
            // 
            this.btnRmb.ForeColor = System.Drawing.Color.Transparent;
            this.btnRmb.Location = new System.Drawing.Point(97, 54);
            this.btnRmb.Name = "btnRmb";
            this.btnRmb.Size = new System.Drawing.Size(75, 23);
            this.btnRmb.TabIndex = 209;
            this.btnRmb.Tag = "rmb";
            this.btnRmb.Text = "-";
            this.btnRmb.UseVisualStyleBackColor = true;
            // 
            // label89
            // 
            this.label89.AutoSize = true;
            this.label89.BackColor = System.Drawing.Color.Transparent;
            this.label89.Location = new System.Drawing.Point(414, 88);
            this.label89.Name = "label89";
            this.label89.Size = new System.Drawing.Size(53, 12);
            this.label89.TabIndex = 208;
            this.label89.Text = "购物券：";
            // 
            // label88
            // 
            this.label88.AutoSize = true;
            this.label88.BackColor = System.Drawing.Color.Transparent;
            this.label88.Location = new System.Drawing.Point(390, 59);
            this.label88.Name = "label88";
            this.label88.Size = new System.Drawing.Size(77, 12);
            this.label88.TabIndex = 207;
            this.label88.Text = "储值卡付款：";
            // 
            // label87
            // 
            this.label87.AutoSize = true;
            this.label87.BackColor = System.Drawing.Color.Transparent;
            this.label87.Location = new System.Drawing.Point(402, 117);
            this.label87.Name = "label87";
            this.label87.Size = new System.Drawing.Size(65, 12);
            this.label87.TabIndex = 206;
            this.label87.Text = "付款方式：";
            // 
            // label86
            // 
            this.label86.AutoSize = true;
            this.label86.BackColor = System.Drawing.Color.Transparent;
            this.label86.Location = new System.Drawing.Point(242, 88);
            this.label86.Name = "label86";
            this.label86.Size = new System.Drawing.Size(41, 12);
            this.label86.TabIndex = 205;
            this.label86.Text = "支票：";
            // 
            // label84
            // 
            this.label84.AutoSize = true;
            this.label84.BackColor = System.Drawing.Color.Transparent;
            this.label84.Location = new System.Drawing.Point(218, 59);
            this.label84.Name = "label84";
            this.label84.Size = new System.Drawing.Size(65, 12);
            this.label84.TabIndex = 204;
            this.label84.Text = "积分付款：";
            // 
            // label83
            // 
            this.label83.AutoSize = true;
            this.label83.BackColor = System.Drawing.Color.Transparent;
            this.label83.Location = new System.Drawing.Point(41, 88);
            this.label83.Name = "label83";
            this.label83.Size = new System.Drawing.Size(53, 12);
            this.label83.TabIndex = 203;
            this.label83.Text = "银行卡：";
            // 
            // label79
            // 
            this.label79.AutoSize = true;
            this.label79.BackColor = System.Drawing.Color.Transparent;
            this.label79.Location = new System.Drawing.Point(41, 59);
            this.label79.Name = "label79";
            this.label79.Size = new System.Drawing.Size(53, 12);
            this.label79.TabIndex = 202;
            this.label79.Text = "人民币：";
            // 
            // tpPluKey
            // 
            this.tpPluKey.BackColor = System.Drawing.Color.White;
            this.tpPluKey.Controls.Add(this.label11);
            this.tpPluKey.Controls.Add(this.nudTopNum);
            this.tpPluKey.Controls.Add(this.labelEx1);
            this.tpPluKey.Controls.Add(this.dtpEndDate);
            this.tpPluKey.Controls.Add(this.dtpBeginDate);
            this.tpPluKey.Controls.Add(this.btnTopGood);
            this.tpPluKey.Controls.Add(this.btnKeyDelete);
            this.tpPluKey.Controls.Add(this.btnKeySelect);
            this.tpPluKey.Controls.Add(this.dgvItem);
            this.tpPluKey.Location = new System.Drawing.Point(4, 26);
            this.tpPluKey.Name = "tpPluKey";
            this.tpPluKey.Padding = new System.Windows.Forms.Padding(3);
            this.tpPluKey.Size = new System.Drawing.Size(592, 421);
            this.tpPluKey.TabIndex = 5;
            this.tpPluKey.Text = "畅销商品  ";
            this.tpPluKey.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label11.Location = new System.Drawing.Point(6, 375);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(327, 20);
            this.label11.TabIndex = 133;
            this.label11.Text = "根据开始日期、结束日期以及Top条数获取畅销商品";
            // 
            // nudTopNum
            // 
            this.nudTopNum.Location = new System.Drawing.Point(502, 344);
            this.nudTopNum.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.nudTopNum.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudTopNum.Name = "nudTopNum";
            this.nudTopNum.Size = new System.Drawing.Size(70, 21);
            this.nudTopNum.TabIndex = 11;
            this.nudTopNum.Tag = "pos_top_num";
            this.nudTopNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudTopNum.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(449, 349);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(47, 12);
            this.labelEx1.TabIndex = 10;
            this.labelEx1.Text = "取Top前";
            this.labelEx1.UserProperty = "";
            // 
            // dtpEndDate
            // 
            this.dtpEndDate.BackColor = System.Drawing.Color.Transparent;
            this.dtpEndDate.CtlWidth = 135;
            this.dtpEndDate.CustomFormat = "yyyy-MM-dd";
            this.dtpEndDate.DateValue = new System.DateTime(2013, 11, 18, 16, 2, 0, 406);
            this.dtpEndDate.EndDate = false;
            this.dtpEndDate.Format = DateTimePickerFormat.Custom;
            this.dtpEndDate.IsEnable = true;
            this.dtpEndDate.Location = new System.Drawing.Point(231, 345);
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.Size = new System.Drawing.Size(200, 22);
            this.dtpEndDate.TabIndex = 9;
            this.dtpEndDate.Tag = "pos_top_enddate";
            this.dtpEndDate.Title = "结束日期:";
            // 
            // dtpBeginDate
            // 
            this.dtpBeginDate.BackColor = System.Drawing.Color.Transparent;
            this.dtpBeginDate.CtlWidth = 135;
            this.dtpBeginDate.CustomFormat = "yyyy-MM-dd";
            this.dtpBeginDate.DateValue = new System.DateTime(2013, 11, 18, 16, 1, 9, 687);
            this.dtpBeginDate.EndDate = false;
            this.dtpBeginDate.Format = DateTimePickerFormat.Custom;
            this.dtpBeginDate.IsEnable = true;
            this.dtpBeginDate.Location = new System.Drawing.Point(9, 345);
            this.dtpBeginDate.Name = "dtpBeginDate";
            this.dtpBeginDate.Size = new System.Drawing.Size(203, 22);
            this.dtpBeginDate.TabIndex = 8;
            this.dtpBeginDate.Tag = "pos_top_begindate";
            this.dtpBeginDate.Title = "开始日期:";
            // 
            // btnTopGood
            // 
            this.btnTopGood.ForeColor = System.Drawing.Color.Transparent;
            this.btnTopGood.Location = new System.Drawing.Point(332, 372);
            this.btnTopGood.Name = "btnTopGood";
            this.btnTopGood.Size = new System.Drawing.Size(85, 23);
            this.btnTopGood.TabIndex = 3;
            this.btnTopGood.Text = "畅销商品(&F)";
            this.btnTopGood.UseVisualStyleBackColor = true;
            this.btnTopGood.Click += new System.EventHandler(this.btnTopGood_Click);
            // 
            // btnKeyDelete
            // 
            this.btnKeyDelete.ForeColor = System.Drawing.Color.Transparent;
            this.btnKeyDelete.Location = new System.Drawing.Point(511, 372);
            this.btnKeyDelete.Name = "btnKeyDelete";
            this.btnKeyDelete.Size = new System.Drawing.Size(75, 23);
            this.btnKeyDelete.TabIndex = 2;
            this.btnKeyDelete.Text = "删除(&D)";
            this.btnKeyDelete.UseVisualStyleBackColor = true;
            this.btnKeyDelete.Click += new System.EventHandler(this.btnKeyDelete_Click);
            // 
            // btnKeySelect
            // 
            this.btnKeySelect.ForeColor = System.Drawing.Color.Transparent;
            this.btnKeySelect.Location = new System.Drawing.Point(422, 372);
            this.btnKeySelect.Name = "btnKeySelect";
            this.btnKeySelect.Size = new System.Drawing.Size(85, 23);
            this.btnKeySelect.TabIndex = 1;
            this.btnKeySelect.Text = "商品选择(&E)";
            this.btnKeySelect.UseVisualStyleBackColor = true;
            this.btnKeySelect.Click += new System.EventHandler(this.btnKeySelect_Click);
            // 
            // dgvItem
            // 
            this.dgvItem.AllowPaging = false;
            this.dgvItem.AllowUserToAddRows = false;
            this.dgvItem.AllowUserToDeleteRows = false;
            this.dgvItem.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dgvItem.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvItem.BackgroundColor = System.Drawing.Color.White;
            this.dgvItem.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvItem.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvItem.ColumnHeadersHeight = 20;
            this.dgvItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvItem.Direction = null;
            this.dgvItem.DtSource = null;
            this.dgvItem.Editcolor = System.Drawing.Color.Snow;
            this.dgvItem.EnableHeadersVisualStyles = false;
            this.dgvItem.FooterVisible = false;
            this.dgvItem.IsDataLoading = false;
            this.dgvItem.ListColumn = ((System.Collections.Generic.List<object>)(resources.GetObject("dgvItem.ListColumn")));
            this.dgvItem.Location = new System.Drawing.Point(6, 6);
            this.dgvItem.Name = "dgvItem";
            this.dgvItem.PageCount = 0;
            this.dgvItem.PageIndex = 1;
            this.dgvItem.PageSize = 20;
            this.dgvItem.RowHeadersVisible = false;
            this.dgvItem.RowNoVisible = true;
            this.dgvItem.RowTemplate.Height = 23;
            this.dgvItem.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvItem.Size = new System.Drawing.Size(580, 329);
            this.dgvItem.SortName = null;
            this.dgvItem.SummaryRowSpace = 0;
            this.dgvItem.TabIndex = 0;
            this.dgvItem.TotalCount = 0;
            this.dgvItem.UserKeyDowns = false;
            this.dgvItem.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvItem_CellEndEdit);
            // 
            // tpCusPayHotKey
            // 
            this.tpCusPayHotKey.Controls.Add(this.lblCusPayTIP);
            this.tpCusPayHotKey.Controls.Add(this.btnCusPayHotKey);
            this.tpCusPayHotKey.Controls.Add(this.lblCusPayHotKey);
            this.tpCusPayHotKey.Location = new System.Drawing.Point(4, 26);
            this.tpCusPayHotKey.Name = "tpCusPayHotKey";
            this.tpCusPayHotKey.Padding = new System.Windows.Forms.Padding(3);
            this.tpCusPayHotKey.Size = new System.Drawing.Size(592, 421);
            this.tpCusPayHotKey.TabIndex = 7;
            this.tpCusPayHotKey.Text = "客户自定义付款方式";
            this.tpCusPayHotKey.UseVisualStyleBackColor = true;
            // 
            // lblCusPayTIP
            // 
            this.lblCusPayTIP.BackColor = System.Drawing.Color.Transparent;
            this.lblCusPayTIP.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCusPayTIP.Location = new System.Drawing.Point(33, 391);
            this.lblCusPayTIP.Name = "lblCusPayTIP";
            this.lblCusPayTIP.Size = new System.Drawing.Size(509, 36);
            this.lblCusPayTIP.TabIndex = 227;
            this.lblCusPayTIP.Text = "提示信息：按方向键选择功能！空格键清除快捷键。";
            // 
            // btnCusPayHotKey
            // 
            this.btnCusPayHotKey.ForeColor = System.Drawing.Color.Transparent;
            this.btnCusPayHotKey.Location = new System.Drawing.Point(109, 28);
            this.btnCusPayHotKey.Name = "btnCusPayHotKey";
            this.btnCusPayHotKey.Size = new System.Drawing.Size(75, 23);
            this.btnCusPayHotKey.TabIndex = 211;
            this.btnCusPayHotKey.Tag = "";
            this.btnCusPayHotKey.Text = "未设置";
            this.btnCusPayHotKey.UseVisualStyleBackColor = true;
            // 
            // lblCusPayHotKey
            // 
            this.lblCusPayHotKey.BackColor = System.Drawing.Color.Transparent;
            this.lblCusPayHotKey.Location = new System.Drawing.Point(33, 33);
            this.lblCusPayHotKey.Name = "lblCusPayHotKey";
            this.lblCusPayHotKey.Size = new System.Drawing.Size(77, 12);
            this.lblCusPayHotKey.TabIndex = 210;
            this.lblCusPayHotKey.Text = "zz：";
            // 
            // tpSaleCls
            // 
            this.tpSaleCls.Controls.Add(this.btnSCDel);
            this.tpSaleCls.Controls.Add(this.btnClsChoose);
            this.tpSaleCls.Controls.Add(this.btnSCAdd);
            this.tpSaleCls.Controls.Add(this.dgvSaleCls);
            this.tpSaleCls.Location = new System.Drawing.Point(4, 26);
            this.tpSaleCls.Name = "tpSaleCls";
            this.tpSaleCls.Padding = new System.Windows.Forms.Padding(3);
            this.tpSaleCls.Size = new System.Drawing.Size(592, 421);
            this.tpSaleCls.TabIndex = 7;
            this.tpSaleCls.Text = "销售类别  ";
            this.tpSaleCls.UseVisualStyleBackColor = true;
            // 
            // btnSCDel
            // 
            this.btnSCDel.ForeColor = System.Drawing.Color.Transparent;
            this.btnSCDel.Location = new System.Drawing.Point(411, 378);
            this.btnSCDel.Name = "btnSCDel";
            this.btnSCDel.Size = new System.Drawing.Size(75, 23);
            this.btnSCDel.TabIndex = 3;
            this.btnSCDel.Text = "删除(&D)";
            this.btnSCDel.UseVisualStyleBackColor = true;
            this.btnSCDel.Click += new System.EventHandler(this.btnSCDel_Click);
            // 
            // btnClsChoose
            // 
            this.btnClsChoose.ForeColor = System.Drawing.Color.Transparent;
            this.btnClsChoose.Location = new System.Drawing.Point(312, 378);
            this.btnClsChoose.Name = "btnClsChoose";
            this.btnClsChoose.Size = new System.Drawing.Size(82, 23);
            this.btnClsChoose.TabIndex = 2;
            this.btnClsChoose.Text = "类别选择(&C)";
            this.btnClsChoose.UseVisualStyleBackColor = true;
            this.btnClsChoose.Click += new System.EventHandler(this.btnClsChoose_Click);
            // 
            // btnSCAdd
            // 
            this.btnSCAdd.ForeColor = System.Drawing.Color.Transparent;
            this.btnSCAdd.Location = new System.Drawing.Point(222, 378);
            this.btnSCAdd.Name = "btnSCAdd";
            this.btnSCAdd.Size = new System.Drawing.Size(75, 23);
            this.btnSCAdd.TabIndex = 1;
            this.btnSCAdd.Text = "增加(&E)";
            this.btnSCAdd.UseVisualStyleBackColor = true;
            this.btnSCAdd.Click += new System.EventHandler(this.btnSCAdd_Click);
            // 
            // dgvSaleCls
            // 
            this.dgvSaleCls.AllowPaging = false;
            this.dgvSaleCls.AllowUserToAddRows = false;
            this.dgvSaleCls.AllowUserToDeleteRows = false;
            this.dgvSaleCls.AllowUserToResizeRows = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dgvSaleCls.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvSaleCls.BackgroundColor = System.Drawing.Color.White;
            this.dgvSaleCls.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSaleCls.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvSaleCls.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSaleCls.Direction = null;
            this.dgvSaleCls.DtSource = null;
            this.dgvSaleCls.Editcolor = System.Drawing.Color.Snow;
            this.dgvSaleCls.EnableHeadersVisualStyles = false;
            this.dgvSaleCls.FooterVisible = false;
            this.dgvSaleCls.IsDataLoading = false;
            this.dgvSaleCls.ListColumn = ((System.Collections.Generic.List<object>)(resources.GetObject("dgvSaleCls.ListColumn")));
            this.dgvSaleCls.Location = new System.Drawing.Point(4, 9);
            this.dgvSaleCls.Name = "dgvSaleCls";
            this.dgvSaleCls.PageCount = 0;
            this.dgvSaleCls.PageIndex = 1;
            this.dgvSaleCls.PageSize = 20;
            this.dgvSaleCls.RowHeadersVisible = false;
            this.dgvSaleCls.RowNoVisible = true;
            this.dgvSaleCls.RowTemplate.Height = 23;
            this.dgvSaleCls.Size = new System.Drawing.Size(585, 353);
            this.dgvSaleCls.SortName = null;
            this.dgvSaleCls.SummaryRowSpace = 0;
            this.dgvSaleCls.TabIndex = 0;
            this.dgvSaleCls.TotalCount = 0;
            this.dgvSaleCls.UserKeyDowns = false;
            this.dgvSaleCls.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSaleCls_CellEndEdit);
            // 
            // tvMain
            // 
            this.tvMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvMain.Cursor = System.Windows.Forms.Cursors.Default;
            this.tvMain.FullRowSelect = true;
            this.tvMain.HideSelection = false;
            this.tvMain.HotTracking = true;
            this.tvMain.ItemHeight = 20;
            this.tvMain.Location = new System.Drawing.Point(12, 9);
            this.tvMain.Name = "tvMain";
            treeNode1.Name = "tvSale";
            treeNode1.Text = "收银参数设置";
            treeNode2.Name = "tvFuncKey";
            treeNode2.Text = "自定义功能键";
            treeNode3.Name = "tvFuncKey2";
            treeNode3.Text = "自定义收银键";
            treeNode4.Name = "tvPluKey";
            treeNode4.Text = "畅销商品设置";
            treeNode5.Name = "tvSaleCls";
            treeNode5.Text = "销售类别设置";
            treeNode6.Name = "tvCusPayHotKey";
            treeNode6.Text = "客户自定义付款方式";
            this.tvMain.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4,
            treeNode5,
            treeNode6});
            this.tvMain.ShowLines = false;
            this.tvMain.Size = new System.Drawing.Size(130, 448);
            this.tvMain.TabIndex = 3;
            this.tvMain.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvMain_AfterSelect);
            // 
            // FrmMivotorSettingForPOS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(758, 561);
            this.Name = "FrmMivotorSettingForPOS";
            this.Text = "收银参数设置";
            this.pnlMain.ResumeLayout(false);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.tcnMain.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.tpHigh.ResumeLayout(false);
            this.panelEx3.ResumeLayout(false);
            this.panelEx3.PerformLayout();
            this.panelEx2.ResumeLayout(false);
            this.panelEx2.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAutoTransfer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAutoDownload)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_pos_deal_max_amt)).EndInit();
            this.tpLog.ResumeLayout(false);
            this.tpLog.PerformLayout();
            this.tpOther.ResumeLayout(false);
            this.panelEx6.ResumeLayout(false);
            this.panelEx6.PerformLayout();
            this.panelEx5.ResumeLayout(false);
            this.panelEx5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudScreenForItemAmt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScreenForItemQty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScreenForItemPrice)).EndInit();
            this.panelEx4.ResumeLayout(false);
            this.panelEx4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFontSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_wdd_num)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScreenWaitTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScreenSaveTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxHungBills)).EndInit();
            this.tpFuncKey.ResumeLayout(false);
            this.tpFuncKey.PerformLayout();
            this.tpFuncKey2.ResumeLayout(false);
            this.tpFuncKey2.PerformLayout();
            this.tpPluKey.ResumeLayout(false);
            this.tpPluKey.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTopNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).EndInit();
            this.tpCusPayHotKey.ResumeLayout(false);
            this.tpSaleCls.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSaleCls)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
