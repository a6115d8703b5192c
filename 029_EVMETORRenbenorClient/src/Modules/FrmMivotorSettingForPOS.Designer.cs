namespace EVMETOR.Renbenor.Client.Modules
{
    public partial class FrmMivotorSettingForPOS : EVMETOR.Renbenor.Client.FormBase.FrmSetting
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMivotorSettingForPOS));
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("收银参数设置");
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("自定义功能键");
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("自定义收银键");
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("畅销商品设置");
            this.tcnMain = new EVMETOR.Renbenor.ExControls.TabControlNav();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.chk_nocash_noopen = new System.Windows.Forms.CheckBox();
            this.chk_orderpricezero = new System.Windows.Forms.CheckBox();
            this.chk_pos_dct_spec_prc = new System.Windows.Forms.CheckBox();
            this.chk_pos_sale_filter = new System.Windows.Forms.CheckBox();
            this.chk_maf_price = new System.Windows.Forms.CheckBox();
            this.chk_pos_key_promotion = new System.Windows.Forms.CheckBox();
            this.chk_pos_check_gwj_xj = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.chk_pos_gwj_amout = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.chk_auto_comb_sale = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelEx4 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.chk_pos_cx_ma_NoMultiple = new System.Windows.Forms.CheckBox();
            this.chk_pos_cx_ma_NoMultiplePlan = new System.Windows.Forms.CheckBox();
            this.updownGift = new EVMETOR.Renbenor.ExControls.NumericUpDownEx(this.components);
            this.labelEx2 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.chk_item_sortbyname = new System.Windows.Forms.CheckBox();
            this.chk_pos_gsh_detail = new System.Windows.Forms.CheckBox();
            this.chk_pos_ret_num = new System.Windows.Forms.CheckBox();
            this.chk_sales_more = new System.Windows.Forms.CheckBox();
            this.chk_rec_saleman = new System.Windows.Forms.CheckBox();
            this.chk_pos_sm_keyinput = new System.Windows.Forms.CheckBox();
            this.chk_item_price_order = new System.Windows.Forms.CheckBox();
            this.chk_pos_norec_acctime = new System.Windows.Forms.CheckBox();
            this.chk_pos_daysum_amtbycode = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.chk_pos_zjm_equal = new System.Windows.Forms.CheckBox();
            this.chk_pos_zjm_like = new System.Windows.Forms.CheckBox();
            this.chk_show_saleprice = new System.Windows.Forms.CheckBox();
            this.chk_last_saleman = new System.Windows.Forms.CheckBox();
            this.chk_pos_notmod_acctime = new System.Windows.Forms.CheckBox();
            this.chk_pos_getnum_gwj = new System.Windows.Forms.CheckBox();
            this.chk_pos_check_gwj = new System.Windows.Forms.CheckBox();
            this.chk_sales_ctrl = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbb_pos_dct_max = new System.Windows.Forms.ComboBox();
            this.chk_pos_zhl_limit = new System.Windows.Forms.CheckBox();
            this.chk_pos_non_stock_sale = new System.Windows.Forms.CheckBox();
            this.chk_pos_non_stock_alert = new System.Windows.Forms.CheckBox();
            this.chk_pos_neg_prc_alert = new System.Windows.Forms.CheckBox();
            this.chk_pos_prc_zero_sale = new System.Windows.Forms.CheckBox();
            this.chk_pos_zjm = new System.Windows.Forms.CheckBox();
            this.tpHigh = new System.Windows.Forms.TabPage();
            this.pnlReturn = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.groupBoxEx2 = new EVMETOR.Renbenor.ExControls.GroupBoxEx(this.components);
            this.chk_pos_ri_open_select = new System.Windows.Forms.CheckBox();
            this.chk_ret_control = new System.Windows.Forms.CheckBox();
            this.chk_print_itemno = new System.Windows.Forms.CheckBox();
            this.chk_ret_old = new System.Windows.Forms.CheckBox();
            this.cbxMustReturnByOrder = new System.Windows.Forms.CheckBox();
            this.chk_ret_more = new System.Windows.Forms.CheckBox();
            this.chk_jbdz_ctr = new System.Windows.Forms.CheckBox();
            this.pnlVip = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.chk_pos_pay_multTGQ = new System.Windows.Forms.CheckBox();
            this.chk_pos_vip_recharge_ifprint = new System.Windows.Forms.CheckBox();
            this.chk_vip = new System.Windows.Forms.CheckBox();
            this.chk_vipno_input_unsharp = new System.Windows.Forms.CheckBox();
            this.chk_pos_key_input_sav = new System.Windows.Forms.CheckBox();
            this.chk_pos_key_input = new System.Windows.Forms.CheckBox();
            this.pnlPrice = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.chk_pos_sav_prnflow = new System.Windows.Forms.CheckBox();
            this.groupBoxEx1 = new EVMETOR.Renbenor.ExControls.GroupBoxEx(this.components);
            this.label15 = new System.Windows.Forms.Label();
            this.nud_sp_vaild_Day = new System.Windows.Forms.NumericUpDown();
            this.nud_pos_order_modify = new System.Windows.Forms.NumericUpDown();
            this.label22 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.nud_pos_order_destroy = new System.Windows.Forms.NumericUpDown();
            this.label21 = new System.Windows.Forms.Label();
            this.chk_Pos_RankingNo = new System.Windows.Forms.CheckBox();
            this.chk_IsKeepTaskbar = new System.Windows.Forms.CheckBox();
            this.chk_pos_cx_rate = new System.Windows.Forms.CheckBox();
            this.chk_pos_gift_item = new System.Windows.Forms.CheckBox();
            this.chk_rebate_no_sav_prom = new System.Windows.Forms.CheckBox();
            this.chk_pos_key_present = new System.Windows.Forms.CheckBox();
            this.chk_pd_format = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.chk_isTotVip = new System.Windows.Forms.CheckBox();
            this.chk_pos_zd_dct_not_prc = new System.Windows.Forms.CheckBox();
            this.chk_ret_payway = new System.Windows.Forms.CheckBox();
            this.nud_pos_deal_max_amt = new System.Windows.Forms.NumericUpDown();
            this.chk_clue_gift_change = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.chk_pos_zb_BanDiscount = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.chk_vip_must = new System.Windows.Forms.CheckBox();
            this.chk_pos_Js_NsNz = new System.Windows.Forms.CheckBox();
            this.chk_pos_cx_ma_source = new System.Windows.Forms.CheckBox();
            this.chk_pos_prc_item = new System.Windows.Forms.CheckBox();
            this.chk_pos_source_cx = new System.Windows.Forms.CheckBox();
            this.chk_pos_cx_ma_sepcitem = new System.Windows.Forms.CheckBox();
            this.chk_pos_db_dct_spcitem = new System.Windows.Forms.CheckBox();
            this.chk_pos_vip_dct_item = new System.Windows.Forms.CheckBox();
            this.chk_pos_vip_dct = new System.Windows.Forms.CheckBox();
            this.chk_pos_zb_dct_spcitem = new System.Windows.Forms.CheckBox();
            this.tpLog = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chk_pos_local_flow_log = new System.Windows.Forms.CheckBox();
            this.cbb_pos_day_record = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.chk_billprintlog = new System.Windows.Forms.CheckBox();
            this.chk_syslog = new System.Windows.Forms.CheckBox();
            this.tpOther = new System.Windows.Forms.TabPage();
            this.pnlWeight = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.chk_pos_qty_to_kg = new System.Windows.Forms.CheckBox();
            this.chk_check_ean13 = new System.Windows.Forms.CheckBox();
            this.chk_pos_no_add_weight = new System.Windows.Forms.CheckBox();
            this.chk_pos_scalqty_modify = new System.Windows.Forms.CheckBox();
            this.pnlFormat = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.nud_show_item_amt = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.nud_show_item_qty = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.chk_show_item_all = new System.Windows.Forms.CheckBox();
            this.nud_show_item_price = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.pnlPos = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.chk_pos_auto_getwgt = new System.Windows.Forms.CheckBox();
            this.chk_deaflut_payamount = new System.Windows.Forms.CheckBox();
            this.chk_start_pos = new System.Windows.Forms.CheckBox();
            this.chk_rmb_sk = new System.Windows.Forms.CheckBox();
            this.chk_int_quantity = new System.Windows.Forms.CheckBox();
            this.chk_item_nofound_prompt = new System.Windows.Forms.CheckBox();
            this.chk_pos_retvip = new System.Windows.Forms.CheckBox();
            this.cbx_stock_no = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cbx_pos_screen_size = new System.Windows.Forms.ComboBox();
            this.chk_no_jbdz_tiem = new System.Windows.Forms.CheckBox();
            this.label18 = new System.Windows.Forms.Label();
            this.chkRdmNum = new System.Windows.Forms.CheckBox();
            this.chkWgtMsg = new System.Windows.Forms.CheckBox();
            this.chk_iteminfo_novisble = new System.Windows.Forms.CheckBox();
            this.cbxBottleQtyLimit = new System.Windows.Forms.CheckBox();
            this.chkDisStock = new System.Windows.Forms.CheckBox();
            this.txtBottleItemNo = new System.Windows.Forms.TextBox();
            this.txtBottleDeposit = new System.Windows.Forms.TextBox();
            this.lblBottleDepositFront = new System.Windows.Forms.Label();
            this.lblBottleDeposit = new System.Windows.Forms.Label();
            this.chk_display_cx_item = new System.Windows.Forms.CheckBox();
            this.chk_pos_del_item_type = new System.Windows.Forms.CheckBox();
            this.nud_screenwait = new System.Windows.Forms.NumericUpDown();
            this.nud_screensave = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.chk_study = new System.Windows.Forms.CheckBox();
            this.label17 = new System.Windows.Forms.Label();
            this.chk_open_drawer_pay = new System.Windows.Forms.CheckBox();
            this.chk_sum_item = new System.Windows.Forms.CheckBox();
            this.chk_pos_gd_exit = new System.Windows.Forms.CheckBox();
            this.nud_gd_maxnumber = new System.Windows.Forms.NumericUpDown();
            this.chk_money_descri = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.labelEx3 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.tpFuncKey = new System.Windows.Forms.TabPage();
            this.btnZjm = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.label27 = new System.Windows.Forms.Label();
            this.btnSprt = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.label26 = new System.Windows.Forms.Label();
            this.btnRno = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.label25 = new System.Windows.Forms.Label();
            this.btnExp = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.label24 = new System.Windows.Forms.Label();
            this.btnMake = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.label23 = new System.Windows.Forms.Label();
            this.btnWdd = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.label13 = new System.Windows.Forms.Label();
            this.btnRec = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.label12 = new System.Windows.Forms.Label();
            this.btnKey = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.label7 = new System.Windows.Forms.Label();
            this.btnGsh = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.btnTot = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.btnHhj = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.btnGdj = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.btnGiv = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.btnNum = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.btnDsh = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.btnOpd = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.btnOrd = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.btnVip = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.btnDct = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.btnCan = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.btnPrilevo = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.btnDjf = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.btnWgt = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.btnRet = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.btnDou = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.btnPrc = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.btnPlu = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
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
            this.btnWXZ = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.label30 = new System.Windows.Forms.Label();
            this.btnprt = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.label28 = new System.Windows.Forms.Label();
            this.btnZFB = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.label14 = new System.Windows.Forms.Label();
            this.lblTips2 = new System.Windows.Forms.Label();
            this.btnallprc = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.label94 = new System.Windows.Forms.Label();
            this.btnallcan = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.label93 = new System.Windows.Forms.Label();
            this.btnalldis = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.label92 = new System.Windows.Forms.Label();
            this.btnorder = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.label91 = new System.Windows.Forms.Label();
            this.btngwq = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.btnsav = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.btnpayother = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.btncek = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.btngua = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.btncdt = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.label90 = new System.Windows.Forms.Label();
            this.btnjf = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.btnRmb = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.label89 = new System.Windows.Forms.Label();
            this.label88 = new System.Windows.Forms.Label();
            this.label87 = new System.Windows.Forms.Label();
            this.label86 = new System.Windows.Forms.Label();
            this.label84 = new System.Windows.Forms.Label();
            this.label83 = new System.Windows.Forms.Label();
            this.label79 = new System.Windows.Forms.Label();
            this.tpPluKey = new System.Windows.Forms.TabPage();
            this.btnAdd = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.upTop = new EVMETOR.Renbenor.ExControls.NumericUpDownEx(this.components);
            this.txtDays = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.btnKeyAdd = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.btnKeyDelete = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.btnKeySelect = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.dgvItem = new EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx();
            this.tvMain = new System.Windows.Forms.TreeView();
            this.lblDfltWh = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.cbbDfltWh = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.pnlMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.tcnMain.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updownGift)).BeginInit();
            this.tpHigh.SuspendLayout();
            this.pnlReturn.SuspendLayout();
            this.groupBoxEx2.SuspendLayout();
            this.pnlVip.SuspendLayout();
            this.pnlPrice.SuspendLayout();
            this.groupBoxEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_sp_vaild_Day)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_pos_order_modify)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_pos_order_destroy)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_pos_deal_max_amt)).BeginInit();
            this.tpLog.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tpOther.SuspendLayout();
            this.pnlWeight.SuspendLayout();
            this.pnlFormat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_show_item_amt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_show_item_qty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_show_item_price)).BeginInit();
            this.pnlPos.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_screenwait)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_screensave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_gd_maxnumber)).BeginInit();
            this.tpFuncKey.SuspendLayout();
            this.tpFuncKey2.SuspendLayout();
            this.tpPluKey.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.tcnMain);
            this.pnlMain.Controls.Add(this.tvMain);
            this.pnlMain.Size = new System.Drawing.Size(757, 451);
            // 
            // pnlFooter
            // 
            this.pnlFooter.Location = new System.Drawing.Point(0, 500);
            this.pnlFooter.Size = new System.Drawing.Size(757, 49);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(669, 14);
            this.btnClose.Visible = true;
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(757, 49);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(569, 14);
            // 
            // btnDefault
            // 
            this.btnDefault.Location = new System.Drawing.Point(469, 14);
            this.btnDefault.Text = "复制(F1)";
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
            this.tcnMain.DisplayStyle = EVMETOR.Renbenor.ExControls.TabStyle.VS2005;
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
            this.tcnMain.Size = new System.Drawing.Size(600, 433);
            this.tcnMain.TabIndex = 4;
            // 
            // tpGeneral
            // 
            this.tpGeneral.BackColor = System.Drawing.Color.White;
            this.tpGeneral.Controls.Add(this.chk_nocash_noopen);
            this.tpGeneral.Controls.Add(this.chk_orderpricezero);
            this.tpGeneral.Controls.Add(this.chk_pos_dct_spec_prc);
            this.tpGeneral.Controls.Add(this.chk_pos_sale_filter);
            this.tpGeneral.Controls.Add(this.chk_maf_price);
            this.tpGeneral.Controls.Add(this.chk_pos_key_promotion);
            this.tpGeneral.Controls.Add(this.chk_pos_check_gwj_xj);
            this.tpGeneral.Controls.Add(this.chk_pos_gwj_amout);
            this.tpGeneral.Controls.Add(this.chk_auto_comb_sale);
            this.tpGeneral.Controls.Add(this.groupBox1);
            this.tpGeneral.Controls.Add(this.chk_item_price_order);
            this.tpGeneral.Controls.Add(this.chk_pos_norec_acctime);
            this.tpGeneral.Controls.Add(this.chk_pos_daysum_amtbycode);
            this.tpGeneral.Controls.Add(this.chk_pos_zjm_equal);
            this.tpGeneral.Controls.Add(this.chk_pos_zjm_like);
            this.tpGeneral.Controls.Add(this.chk_show_saleprice);
            this.tpGeneral.Controls.Add(this.chk_last_saleman);
            this.tpGeneral.Controls.Add(this.chk_pos_notmod_acctime);
            this.tpGeneral.Controls.Add(this.chk_pos_getnum_gwj);
            this.tpGeneral.Controls.Add(this.chk_pos_check_gwj);
            this.tpGeneral.Controls.Add(this.chk_sales_ctrl);
            this.tpGeneral.Controls.Add(this.label1);
            this.tpGeneral.Controls.Add(this.cbb_pos_dct_max);
            this.tpGeneral.Controls.Add(this.chk_pos_zhl_limit);
            this.tpGeneral.Controls.Add(this.chk_pos_non_stock_sale);
            this.tpGeneral.Controls.Add(this.chk_pos_non_stock_alert);
            this.tpGeneral.Controls.Add(this.chk_pos_neg_prc_alert);
            this.tpGeneral.Controls.Add(this.chk_pos_prc_zero_sale);
            this.tpGeneral.Controls.Add(this.chk_pos_zjm);
            this.tpGeneral.Location = new System.Drawing.Point(4, 26);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(592, 403);
            this.tpGeneral.TabIndex = 2;
            this.tpGeneral.Text = "常规";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // chk_nocash_noopen
            // 
            this.chk_nocash_noopen.AutoSize = true;
            this.chk_nocash_noopen.BackColor = System.Drawing.Color.Transparent;
            this.chk_nocash_noopen.Checked = true;
            this.chk_nocash_noopen.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_nocash_noopen.Location = new System.Drawing.Point(32, 360);
            this.chk_nocash_noopen.Name = "chk_nocash_noopen";
            this.chk_nocash_noopen.Size = new System.Drawing.Size(132, 16);
            this.chk_nocash_noopen.TabIndex = 59;
            this.chk_nocash_noopen.Tag = "nocash_noopen";
            this.chk_nocash_noopen.Text = "非现金交易不开钱箱";
            this.chk_nocash_noopen.UseVisualStyleBackColor = false;
            // 
            // chk_orderpricezero
            // 
            this.chk_orderpricezero.AutoSize = true;
            this.chk_orderpricezero.BackColor = System.Drawing.Color.Transparent;
            this.chk_orderpricezero.Location = new System.Drawing.Point(301, 334);
            this.chk_orderpricezero.Name = "chk_orderpricezero";
            this.chk_orderpricezero.Size = new System.Drawing.Size(144, 16);
            this.chk_orderpricezero.TabIndex = 58;
            this.chk_orderpricezero.Tag = "pos_orderpricezero";
            this.chk_orderpricezero.Text = "前台订货允许订金为零";
            this.chk_orderpricezero.UseVisualStyleBackColor = false;
            // 
            // chk_pos_dct_spec_prc
            // 
            this.chk_pos_dct_spec_prc.AutoSize = true;
            this.chk_pos_dct_spec_prc.BackColor = System.Drawing.Color.Transparent;
            this.chk_pos_dct_spec_prc.Location = new System.Drawing.Point(301, 308);
            this.chk_pos_dct_spec_prc.Name = "chk_pos_dct_spec_prc";
            this.chk_pos_dct_spec_prc.Size = new System.Drawing.Size(204, 16);
            this.chk_pos_dct_spec_prc.TabIndex = 57;
            this.chk_pos_dct_spec_prc.Tag = "pos_dct_spec_prc";
            this.chk_pos_dct_spec_prc.Text = "前台商品享受特价后允许单品打折";
            this.chk_pos_dct_spec_prc.UseVisualStyleBackColor = false;
            // 
            // chk_pos_sale_filter
            // 
            this.chk_pos_sale_filter.AutoSize = true;
            this.chk_pos_sale_filter.BackColor = System.Drawing.Color.Transparent;
            this.chk_pos_sale_filter.Location = new System.Drawing.Point(301, 257);
            this.chk_pos_sale_filter.Name = "chk_pos_sale_filter";
            this.chk_pos_sale_filter.Size = new System.Drawing.Size(264, 16);
            this.chk_pos_sale_filter.TabIndex = 56;
            this.chk_pos_sale_filter.Tag = "pos_sale_filter";
            this.chk_pos_sale_filter.Text = "在前台商品查询中对半成品和原材料进行过滤";
            this.chk_pos_sale_filter.UseVisualStyleBackColor = false;
            // 
            // chk_maf_price
            // 
            this.chk_maf_price.AutoSize = true;
            this.chk_maf_price.BackColor = System.Drawing.Color.Transparent;
            this.chk_maf_price.Location = new System.Drawing.Point(301, 282);
            this.chk_maf_price.Name = "chk_maf_price";
            this.chk_maf_price.Size = new System.Drawing.Size(180, 16);
            this.chk_maf_price.TabIndex = 55;
            this.chk_maf_price.Tag = "maf_price";
            this.chk_maf_price.Text = "前台选择做法时是否允许加价";
            this.chk_maf_price.UseVisualStyleBackColor = false;
            // 
            // chk_pos_key_promotion
            // 
            this.chk_pos_key_promotion.AutoSize = true;
            this.chk_pos_key_promotion.BackColor = System.Drawing.Color.Transparent;
            this.chk_pos_key_promotion.Location = new System.Drawing.Point(301, 232);
            this.chk_pos_key_promotion.Name = "chk_pos_key_promotion";
            this.chk_pos_key_promotion.Size = new System.Drawing.Size(156, 16);
            this.chk_pos_key_promotion.TabIndex = 53;
            this.chk_pos_key_promotion.Tag = "pos_key_promotion";
            this.chk_pos_key_promotion.Text = "前台不允许重复手工促销";
            this.chk_pos_key_promotion.UseVisualStyleBackColor = false;
            // 
            // chk_pos_check_gwj_xj
            // 
            this.chk_pos_check_gwj_xj.AutoSize = true;
            this.chk_pos_check_gwj_xj.BackColor = System.Drawing.Color.Transparent;
            this.chk_pos_check_gwj_xj.Location = new System.Drawing.Point(302, 369);
            this.chk_pos_check_gwj_xj.Name = "chk_pos_check_gwj_xj";
            this.chk_pos_check_gwj_xj.Size = new System.Drawing.Size(252, 16);
            this.chk_pos_check_gwj_xj.TabIndex = 52;
            this.chk_pos_check_gwj_xj.Tag = "pos_check_gwj_xj";
            this.chk_pos_check_gwj_xj.Text = "领用券不领用指定商品时，可以当现金券用";
            this.chk_pos_check_gwj_xj.UseVisualStyleBackColor = true;
            this.chk_pos_check_gwj_xj.Visible = false;
            // 
            // chk_pos_gwj_amout
            // 
            this.chk_pos_gwj_amout.AutoSize = true;
            this.chk_pos_gwj_amout.BackColor = System.Drawing.Color.Transparent;
            this.chk_pos_gwj_amout.Location = new System.Drawing.Point(301, 91);
            this.chk_pos_gwj_amout.Name = "chk_pos_gwj_amout";
            this.chk_pos_gwj_amout.Size = new System.Drawing.Size(276, 16);
            this.chk_pos_gwj_amout.TabIndex = 51;
            this.chk_pos_gwj_amout.Tag = "pos_gwj_amout";
            this.chk_pos_gwj_amout.Text = "不按券号管理时，前台礼券付款可更改付款金额";
            this.chk_pos_gwj_amout.UseVisualStyleBackColor = true;
            this.chk_pos_gwj_amout.CheckedChanged += new System.EventHandler(this.chk_pos_gwj_amout_CheckedChanged);
            // 
            // chk_auto_comb_sale
            // 
            this.chk_auto_comb_sale.AutoSize = true;
            this.chk_auto_comb_sale.BackColor = System.Drawing.Color.Transparent;
            this.chk_auto_comb_sale.Location = new System.Drawing.Point(32, 384);
            this.chk_auto_comb_sale.Name = "chk_auto_comb_sale";
            this.chk_auto_comb_sale.Size = new System.Drawing.Size(264, 16);
            this.chk_auto_comb_sale.TabIndex = 50;
            this.chk_auto_comb_sale.Tag = "auto_comb_sale";
            this.chk_auto_comb_sale.Text = "启用商品自动捆绑销售(不支持即扫即打模式)";
            this.chk_auto_comb_sale.UseVisualStyleBackColor = true;
            this.chk_auto_comb_sale.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labelEx4);
            this.groupBox1.Controls.Add(this.chk_pos_cx_ma_NoMultiple);
            this.groupBox1.Controls.Add(this.chk_pos_cx_ma_NoMultiplePlan);
            this.groupBox1.Controls.Add(this.updownGift);
            this.groupBox1.Controls.Add(this.labelEx2);
            this.groupBox1.Controls.Add(this.chk_item_sortbyname);
            this.groupBox1.Controls.Add(this.chk_pos_gsh_detail);
            this.groupBox1.Controls.Add(this.chk_pos_ret_num);
            this.groupBox1.Controls.Add(this.chk_sales_more);
            this.groupBox1.Controls.Add(this.chk_rec_saleman);
            this.groupBox1.Controls.Add(this.chk_pos_sm_keyinput);
            this.groupBox1.Location = new System.Drawing.Point(421, 11);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(162, 32);
            this.groupBox1.TabIndex = 49;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "存放已取消的一些参数,需要请从中拖出改Visible使用";
            this.groupBox1.Visible = false;
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.ForeColor = System.Drawing.Color.Red;
            this.labelEx4.Location = new System.Drawing.Point(183, 39);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(143, 12);
            this.labelEx4.TabIndex = 46;
            this.labelEx4.Text = "(0表示可选择无限项赠品)";
            this.labelEx4.UserProperty = "";
            this.labelEx4.Visible = false;
            // 
            // chk_pos_cx_ma_NoMultiple
            // 
            this.chk_pos_cx_ma_NoMultiple.AutoSize = true;
            this.chk_pos_cx_ma_NoMultiple.BackColor = System.Drawing.Color.Transparent;
            this.chk_pos_cx_ma_NoMultiple.Location = new System.Drawing.Point(8, 20);
            this.chk_pos_cx_ma_NoMultiple.Name = "chk_pos_cx_ma_NoMultiple";
            this.chk_pos_cx_ma_NoMultiple.Size = new System.Drawing.Size(204, 16);
            this.chk_pos_cx_ma_NoMultiple.TabIndex = 43;
            this.chk_pos_cx_ma_NoMultiple.Tag = "pos_cx_ma_NoMultiple";
            this.chk_pos_cx_ma_NoMultiple.Text = "买满送促销不允许多选赠品(取消)";
            this.chk_pos_cx_ma_NoMultiple.UseVisualStyleBackColor = false;
            this.chk_pos_cx_ma_NoMultiple.Visible = false;
            this.chk_pos_cx_ma_NoMultiple.CheckedChanged += new System.EventHandler(this.chk_pos_cx_ma_NoMultiple_CheckedChanged);
            // 
            // chk_pos_cx_ma_NoMultiplePlan
            // 
            this.chk_pos_cx_ma_NoMultiplePlan.AutoSize = true;
            this.chk_pos_cx_ma_NoMultiplePlan.BackColor = System.Drawing.Color.Transparent;
            this.chk_pos_cx_ma_NoMultiplePlan.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chk_pos_cx_ma_NoMultiplePlan.Location = new System.Drawing.Point(8, 154);
            this.chk_pos_cx_ma_NoMultiplePlan.Name = "chk_pos_cx_ma_NoMultiplePlan";
            this.chk_pos_cx_ma_NoMultiplePlan.Size = new System.Drawing.Size(228, 16);
            this.chk_pos_cx_ma_NoMultiplePlan.TabIndex = 47;
            this.chk_pos_cx_ma_NoMultiplePlan.Tag = "pos_cx_ma_NoMultiplePlan";
            this.chk_pos_cx_ma_NoMultiplePlan.Text = "买满送促销不允许多选促销方案(取消)";
            this.chk_pos_cx_ma_NoMultiplePlan.UseVisualStyleBackColor = false;
            this.chk_pos_cx_ma_NoMultiplePlan.Visible = false;
            // 
            // updownGift
            // 
            this.updownGift.Location = new System.Drawing.Point(266, 15);
            this.updownGift.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.updownGift.Name = "updownGift";
            this.updownGift.ReadOnly = true;
            this.updownGift.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.updownGift.Size = new System.Drawing.Size(45, 21);
            this.updownGift.TabIndex = 44;
            this.updownGift.Tag = "gift_num";
            this.updownGift.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.updownGift.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.updownGift.Visible = false;
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.Location = new System.Drawing.Point(212, 20);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(53, 12);
            this.labelEx2.TabIndex = 45;
            this.labelEx2.Text = "赠品项数";
            this.labelEx2.UserProperty = "";
            this.labelEx2.Visible = false;
            // 
            // chk_item_sortbyname
            // 
            this.chk_item_sortbyname.AutoSize = true;
            this.chk_item_sortbyname.BackColor = System.Drawing.Color.Transparent;
            this.chk_item_sortbyname.Location = new System.Drawing.Point(8, 132);
            this.chk_item_sortbyname.Name = "chk_item_sortbyname";
            this.chk_item_sortbyname.Size = new System.Drawing.Size(276, 16);
            this.chk_item_sortbyname.TabIndex = 39;
            this.chk_item_sortbyname.Tag = "pos__item_sortbyname";
            this.chk_item_sortbyname.Text = "前台商品选择按名称排序（否则按货号）(取消)";
            this.chk_item_sortbyname.UseVisualStyleBackColor = false;
            this.chk_item_sortbyname.Visible = false;
            // 
            // chk_pos_gsh_detail
            // 
            this.chk_pos_gsh_detail.AutoSize = true;
            this.chk_pos_gsh_detail.BackColor = System.Drawing.Color.Transparent;
            this.chk_pos_gsh_detail.Location = new System.Drawing.Point(8, 42);
            this.chk_pos_gsh_detail.Name = "chk_pos_gsh_detail";
            this.chk_pos_gsh_detail.Size = new System.Drawing.Size(180, 16);
            this.chk_pos_gsh_detail.TabIndex = 18;
            this.chk_pos_gsh_detail.Tag = "pos_gsh_detail";
            this.chk_pos_gsh_detail.Text = "挂账回款显示商品明细(取消)";
            this.chk_pos_gsh_detail.UseVisualStyleBackColor = false;
            this.chk_pos_gsh_detail.Visible = false;
            // 
            // chk_pos_ret_num
            // 
            this.chk_pos_ret_num.AutoSize = true;
            this.chk_pos_ret_num.BackColor = System.Drawing.Color.Transparent;
            this.chk_pos_ret_num.Location = new System.Drawing.Point(8, 64);
            this.chk_pos_ret_num.Name = "chk_pos_ret_num";
            this.chk_pos_ret_num.Size = new System.Drawing.Size(192, 16);
            this.chk_pos_ret_num.TabIndex = 23;
            this.chk_pos_ret_num.Tag = "pos_ret_num";
            this.chk_pos_ret_num.Text = "充值项目按单退货退次数(取消)";
            this.chk_pos_ret_num.UseVisualStyleBackColor = false;
            this.chk_pos_ret_num.Visible = false;
            // 
            // chk_sales_more
            // 
            this.chk_sales_more.AutoSize = true;
            this.chk_sales_more.BackColor = System.Drawing.Color.Transparent;
            this.chk_sales_more.Location = new System.Drawing.Point(206, 54);
            this.chk_sales_more.Name = "chk_sales_more";
            this.chk_sales_more.Size = new System.Drawing.Size(132, 16);
            this.chk_sales_more.TabIndex = 35;
            this.chk_sales_more.Tag = "sales_more";
            this.chk_sales_more.Text = "一单多营业员(取消)";
            this.chk_sales_more.UseVisualStyleBackColor = false;
            this.chk_sales_more.Visible = false;
            // 
            // chk_rec_saleman
            // 
            this.chk_rec_saleman.AutoSize = true;
            this.chk_rec_saleman.BackColor = System.Drawing.Color.Transparent;
            this.chk_rec_saleman.Location = new System.Drawing.Point(8, 110);
            this.chk_rec_saleman.Name = "chk_rec_saleman";
            this.chk_rec_saleman.Size = new System.Drawing.Size(216, 16);
            this.chk_rec_saleman.TabIndex = 36;
            this.chk_rec_saleman.Tag = "pos_rec_saleman";
            this.chk_rec_saleman.Text = "销售储值项目记录营业员提成(取消)";
            this.chk_rec_saleman.UseVisualStyleBackColor = false;
            this.chk_rec_saleman.Visible = false;
            // 
            // chk_pos_sm_keyinput
            // 
            this.chk_pos_sm_keyinput.AutoSize = true;
            this.chk_pos_sm_keyinput.BackColor = System.Drawing.Color.Transparent;
            this.chk_pos_sm_keyinput.Location = new System.Drawing.Point(8, 176);
            this.chk_pos_sm_keyinput.Name = "chk_pos_sm_keyinput";
            this.chk_pos_sm_keyinput.Size = new System.Drawing.Size(192, 16);
            this.chk_pos_sm_keyinput.TabIndex = 29;
            this.chk_pos_sm_keyinput.Tag = "pos_sm_keyinput";
            this.chk_pos_sm_keyinput.Text = "营业员不能使用键盘输入(取消)";
            this.chk_pos_sm_keyinput.UseVisualStyleBackColor = false;
            this.chk_pos_sm_keyinput.Visible = false;
            // 
            // chk_item_price_order
            // 
            this.chk_item_price_order.AutoSize = true;
            this.chk_item_price_order.BackColor = System.Drawing.Color.Transparent;
            this.chk_item_price_order.Location = new System.Drawing.Point(301, 207);
            this.chk_item_price_order.Name = "chk_item_price_order";
            this.chk_item_price_order.Size = new System.Drawing.Size(258, 16);
            this.chk_item_price_order.TabIndex = 48;
            this.chk_item_price_order.Tag = "item_price_order";
            this.chk_item_price_order.Text = "前台商品按价格排序(显示价格+名称时生效)";
            this.chk_item_price_order.UseVisualStyleBackColor = false;
            this.chk_item_price_order.CheckedChanged += new System.EventHandler(this.chk_item_price_order_CheckedChanged);
            // 
            // chk_pos_norec_acctime
            // 
            this.chk_pos_norec_acctime.AutoSize = true;
            this.chk_pos_norec_acctime.BackColor = System.Drawing.Color.Transparent;
            this.chk_pos_norec_acctime.Location = new System.Drawing.Point(32, 334);
            this.chk_pos_norec_acctime.Name = "chk_pos_norec_acctime";
            this.chk_pos_norec_acctime.Size = new System.Drawing.Size(156, 16);
            this.chk_pos_norec_acctime.TabIndex = 33;
            this.chk_pos_norec_acctime.Tag = "pos_norec_acctime";
            this.chk_pos_norec_acctime.Text = "前台对账不记录对账记录";
            this.chk_pos_norec_acctime.UseVisualStyleBackColor = false;
            this.chk_pos_norec_acctime.CheckedChanged += new System.EventHandler(this.chk_pos_norec_acctime_CheckedChanged);
            // 
            // chk_pos_daysum_amtbycode
            // 
            this.chk_pos_daysum_amtbycode.AutoSize = true;
            this.chk_pos_daysum_amtbycode.BackColor = System.Drawing.Color.Transparent;
            this.chk_pos_daysum_amtbycode.Location = new System.Drawing.Point(32, 282);
            this.chk_pos_daysum_amtbycode.Name = "chk_pos_daysum_amtbycode";
            this.chk_pos_daysum_amtbycode.Size = new System.Drawing.Size(186, 16);
            this.chk_pos_daysum_amtbycode.TabIndex = 42;
            this.chk_pos_daysum_amtbycode.Tag = "pos_daysum_amtbycode";
            this.chk_pos_daysum_amtbycode.Text = "前台收银对账用***号替代金额";
            this.chk_pos_daysum_amtbycode.UseVisualStyleBackColor = true;
            // 
            // chk_pos_zjm_equal
            // 
            this.chk_pos_zjm_equal.AutoSize = true;
            this.chk_pos_zjm_equal.BackColor = System.Drawing.Color.Transparent;
            this.chk_pos_zjm_equal.Location = new System.Drawing.Point(32, 207);
            this.chk_pos_zjm_equal.Name = "chk_pos_zjm_equal";
            this.chk_pos_zjm_equal.Size = new System.Drawing.Size(192, 16);
            this.chk_pos_zjm_equal.TabIndex = 41;
            this.chk_pos_zjm_equal.Tag = "pos_zjm_Equal_first";
            this.chk_pos_zjm_equal.Text = "助记码销售优先以精确匹配查询";
            this.chk_pos_zjm_equal.UseVisualStyleBackColor = false;
            // 
            // chk_pos_zjm_like
            // 
            this.chk_pos_zjm_like.AutoSize = true;
            this.chk_pos_zjm_like.BackColor = System.Drawing.Color.Transparent;
            this.chk_pos_zjm_like.Location = new System.Drawing.Point(32, 232);
            this.chk_pos_zjm_like.Name = "chk_pos_zjm_like";
            this.chk_pos_zjm_like.Size = new System.Drawing.Size(192, 16);
            this.chk_pos_zjm_like.TabIndex = 40;
            this.chk_pos_zjm_like.Tag = "pos_zjm_like";
            this.chk_pos_zjm_like.Text = "助记码销售支持全模糊匹配查询";
            this.chk_pos_zjm_like.UseVisualStyleBackColor = false;
            // 
            // chk_show_saleprice
            // 
            this.chk_show_saleprice.AutoSize = true;
            this.chk_show_saleprice.BackColor = System.Drawing.Color.Transparent;
            this.chk_show_saleprice.Location = new System.Drawing.Point(301, 178);
            this.chk_show_saleprice.Name = "chk_show_saleprice";
            this.chk_show_saleprice.Size = new System.Drawing.Size(288, 16);
            this.chk_show_saleprice.TabIndex = 38;
            this.chk_show_saleprice.Tag = "show_saleprice";
            this.chk_show_saleprice.Text = "前台商品选择显示价格+名称(否则显示货号+名称)";
            this.chk_show_saleprice.UseVisualStyleBackColor = false;
            // 
            // chk_last_saleman
            // 
            this.chk_last_saleman.AutoSize = true;
            this.chk_last_saleman.BackColor = System.Drawing.Color.Transparent;
            this.chk_last_saleman.Location = new System.Drawing.Point(301, 149);
            this.chk_last_saleman.Name = "chk_last_saleman";
            this.chk_last_saleman.Size = new System.Drawing.Size(180, 16);
            this.chk_last_saleman.TabIndex = 37;
            this.chk_last_saleman.Tag = "pos_last_saleman";
            this.chk_last_saleman.Text = "前台销售自动取上一单营业员";
            this.chk_last_saleman.UseVisualStyleBackColor = false;
            // 
            // chk_pos_notmod_acctime
            // 
            this.chk_pos_notmod_acctime.AutoSize = true;
            this.chk_pos_notmod_acctime.BackColor = System.Drawing.Color.Transparent;
            this.chk_pos_notmod_acctime.Location = new System.Drawing.Point(32, 308);
            this.chk_pos_notmod_acctime.Name = "chk_pos_notmod_acctime";
            this.chk_pos_notmod_acctime.Size = new System.Drawing.Size(180, 16);
            this.chk_pos_notmod_acctime.TabIndex = 34;
            this.chk_pos_notmod_acctime.Tag = "pos_notmod_acctime";
            this.chk_pos_notmod_acctime.Text = "前台对账不允许修改对账时间";
            this.chk_pos_notmod_acctime.UseVisualStyleBackColor = false;
            // 
            // chk_pos_getnum_gwj
            // 
            this.chk_pos_getnum_gwj.AutoSize = true;
            this.chk_pos_getnum_gwj.BackColor = System.Drawing.Color.Transparent;
            this.chk_pos_getnum_gwj.Location = new System.Drawing.Point(385, 381);
            this.chk_pos_getnum_gwj.Name = "chk_pos_getnum_gwj";
            this.chk_pos_getnum_gwj.Size = new System.Drawing.Size(120, 16);
            this.chk_pos_getnum_gwj.TabIndex = 32;
            this.chk_pos_getnum_gwj.Tag = "pos_getnum_gwj";
            this.chk_pos_getnum_gwj.Text = "前台礼券付款找零";
            this.chk_pos_getnum_gwj.UseVisualStyleBackColor = false;
            this.chk_pos_getnum_gwj.Visible = false;
            // 
            // chk_pos_check_gwj
            // 
            this.chk_pos_check_gwj.AutoSize = true;
            this.chk_pos_check_gwj.BackColor = System.Drawing.Color.Transparent;
            this.chk_pos_check_gwj.Checked = true;
            this.chk_pos_check_gwj.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_pos_check_gwj.Location = new System.Drawing.Point(301, 62);
            this.chk_pos_check_gwj.Name = "chk_pos_check_gwj";
            this.chk_pos_check_gwj.Size = new System.Drawing.Size(234, 16);
            this.chk_pos_check_gwj.TabIndex = 31;
            this.chk_pos_check_gwj.Tag = "pos_check_gwj";
            this.chk_pos_check_gwj.Text = "卷号统一管理/前台礼券必须检测有效性";
            this.chk_pos_check_gwj.UseVisualStyleBackColor = false;
            this.chk_pos_check_gwj.CheckedChanged += new System.EventHandler(this.chk_pos_check_gwj_CheckedChanged);
            // 
            // chk_sales_ctrl
            // 
            this.chk_sales_ctrl.AutoSize = true;
            this.chk_sales_ctrl.BackColor = System.Drawing.Color.Transparent;
            this.chk_sales_ctrl.Location = new System.Drawing.Point(301, 120);
            this.chk_sales_ctrl.Name = "chk_sales_ctrl";
            this.chk_sales_ctrl.Size = new System.Drawing.Size(144, 16);
            this.chk_sales_ctrl.TabIndex = 30;
            this.chk_sales_ctrl.Tag = "sales_ctrl";
            this.chk_sales_ctrl.Text = "每单都必须输入营业员";
            this.chk_sales_ctrl.UseVisualStyleBackColor = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(30, 26);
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
            this.cbb_pos_dct_max.Location = new System.Drawing.Point(143, 23);
            this.cbb_pos_dct_max.Name = "cbb_pos_dct_max";
            this.cbb_pos_dct_max.Size = new System.Drawing.Size(265, 20);
            this.cbb_pos_dct_max.TabIndex = 24;
            this.cbb_pos_dct_max.Tag = "pos_dct_max";
            // 
            // chk_pos_zhl_limit
            // 
            this.chk_pos_zhl_limit.AutoSize = true;
            this.chk_pos_zhl_limit.BackColor = System.Drawing.Color.Transparent;
            this.chk_pos_zhl_limit.Location = new System.Drawing.Point(32, 257);
            this.chk_pos_zhl_limit.Name = "chk_pos_zhl_limit";
            this.chk_pos_zhl_limit.Size = new System.Drawing.Size(168, 16);
            this.chk_pos_zhl_limit.TabIndex = 19;
            this.chk_pos_zhl_limit.Tag = "pos_zhl_limit";
            this.chk_pos_zhl_limit.Text = "找零金额不允许超过一百元";
            this.chk_pos_zhl_limit.UseVisualStyleBackColor = false;
            // 
            // chk_pos_non_stock_sale
            // 
            this.chk_pos_non_stock_sale.AutoSize = true;
            this.chk_pos_non_stock_sale.BackColor = System.Drawing.Color.Transparent;
            this.chk_pos_non_stock_sale.Location = new System.Drawing.Point(32, 149);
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
            this.chk_pos_non_stock_alert.Location = new System.Drawing.Point(32, 120);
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
            this.chk_pos_neg_prc_alert.Location = new System.Drawing.Point(32, 91);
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
            this.chk_pos_prc_zero_sale.Location = new System.Drawing.Point(32, 62);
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
            this.chk_pos_zjm.Location = new System.Drawing.Point(32, 178);
            this.chk_pos_zjm.Name = "chk_pos_zjm";
            this.chk_pos_zjm.Size = new System.Drawing.Size(132, 16);
            this.chk_pos_zjm.TabIndex = 8;
            this.chk_pos_zjm.Tag = "pos_zjm";
            this.chk_pos_zjm.Text = "前台支持助记码销售";
            this.chk_pos_zjm.UseVisualStyleBackColor = false;
            this.chk_pos_zjm.CheckedChanged += new System.EventHandler(this.chk_pos_zjm_CheckedChanged);
            // 
            // tpHigh
            // 
            this.tpHigh.BackColor = System.Drawing.Color.White;
            this.tpHigh.Controls.Add(this.pnlReturn);
            this.tpHigh.Controls.Add(this.pnlVip);
            this.tpHigh.Controls.Add(this.pnlPrice);
            this.tpHigh.Location = new System.Drawing.Point(4, 26);
            this.tpHigh.Name = "tpHigh";
            this.tpHigh.Padding = new System.Windows.Forms.Padding(3);
            this.tpHigh.Size = new System.Drawing.Size(592, 403);
            this.tpHigh.TabIndex = 3;
            this.tpHigh.Text = "高级";
            this.tpHigh.UseVisualStyleBackColor = true;
            // 
            // pnlReturn
            // 
            this.pnlReturn.BorderColor = System.Drawing.Color.Black;
            this.pnlReturn.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlReturn.Controls.Add(this.groupBoxEx2);
            this.pnlReturn.Controls.Add(this.chk_print_itemno);
            this.pnlReturn.Controls.Add(this.chk_ret_old);
            this.pnlReturn.Controls.Add(this.cbxMustReturnByOrder);
            this.pnlReturn.Controls.Add(this.chk_ret_more);
            this.pnlReturn.Controls.Add(this.chk_jbdz_ctr);
            this.pnlReturn.Location = new System.Drawing.Point(302, 191);
            this.pnlReturn.Name = "pnlReturn";
            this.pnlReturn.Size = new System.Drawing.Size(281, 197);
            this.pnlReturn.TabIndex = 35;
            // 
            // groupBoxEx2
            // 
            this.groupBoxEx2.Controls.Add(this.chk_pos_ri_open_select);
            this.groupBoxEx2.Controls.Add(this.chk_ret_control);
            this.groupBoxEx2.Location = new System.Drawing.Point(176, 154);
            this.groupBoxEx2.Name = "groupBoxEx2";
            this.groupBoxEx2.Size = new System.Drawing.Size(63, 29);
            this.groupBoxEx2.TabIndex = 157;
            this.groupBoxEx2.TabStop = false;
            this.groupBoxEx2.Text = "groupBoxEx2";
            this.groupBoxEx2.Visible = false;
            // 
            // chk_pos_ri_open_select
            // 
            this.chk_pos_ri_open_select.AutoSize = true;
            this.chk_pos_ri_open_select.Location = new System.Drawing.Point(7, 37);
            this.chk_pos_ri_open_select.Name = "chk_pos_ri_open_select";
            this.chk_pos_ri_open_select.Size = new System.Drawing.Size(192, 16);
            this.chk_pos_ri_open_select.TabIndex = 29;
            this.chk_pos_ri_open_select.Tag = "pos_ri_open_select";
            this.chk_pos_ri_open_select.Text = "按单退货时，弹出选择商品窗口";
            this.chk_pos_ri_open_select.UseVisualStyleBackColor = true;
            this.chk_pos_ri_open_select.Visible = false;
            // 
            // chk_ret_control
            // 
            this.chk_ret_control.AutoSize = true;
            this.chk_ret_control.Location = new System.Drawing.Point(7, 62);
            this.chk_ret_control.Name = "chk_ret_control";
            this.chk_ret_control.Size = new System.Drawing.Size(180, 16);
            this.chk_ret_control.TabIndex = 30;
            this.chk_ret_control.Tag = "ret_control";
            this.chk_ret_control.Text = "按单退货时，只能退该单商品";
            this.chk_ret_control.UseVisualStyleBackColor = true;
            this.chk_ret_control.Visible = false;
            this.chk_ret_control.CheckedChanged += new System.EventHandler(this.chk_ret_control_CheckedChanged);
            // 
            // chk_print_itemno
            // 
            this.chk_print_itemno.AutoSize = true;
            this.chk_print_itemno.Location = new System.Drawing.Point(14, 105);
            this.chk_print_itemno.Name = "chk_print_itemno";
            this.chk_print_itemno.Size = new System.Drawing.Size(132, 16);
            this.chk_print_itemno.TabIndex = 156;
            this.chk_print_itemno.Tag = "print_itemno";
            this.chk_print_itemno.Text = "前台盘点不显示货号";
            this.chk_print_itemno.UseVisualStyleBackColor = true;
            this.chk_print_itemno.Visible = false;
            // 
            // chk_ret_old
            // 
            this.chk_ret_old.AutoSize = true;
            this.chk_ret_old.Location = new System.Drawing.Point(14, 56);
            this.chk_ret_old.Name = "chk_ret_old";
            this.chk_ret_old.Size = new System.Drawing.Size(192, 16);
            this.chk_ret_old.TabIndex = 35;
            this.chk_ret_old.Tag = "ret_old";
            this.chk_ret_old.Text = "按单退货储值卡金额只能退原卡";
            this.chk_ret_old.UseVisualStyleBackColor = true;
            // 
            // cbxMustReturnByOrder
            // 
            this.cbxMustReturnByOrder.AutoSize = true;
            this.cbxMustReturnByOrder.Location = new System.Drawing.Point(14, 9);
            this.cbxMustReturnByOrder.Name = "cbxMustReturnByOrder";
            this.cbxMustReturnByOrder.Size = new System.Drawing.Size(96, 16);
            this.cbxMustReturnByOrder.TabIndex = 34;
            this.cbxMustReturnByOrder.Tag = "MustReturnByOrder";
            this.cbxMustReturnByOrder.Text = "必须按单退货";
            this.cbxMustReturnByOrder.UseVisualStyleBackColor = true;
            // 
            // chk_ret_more
            // 
            this.chk_ret_more.AutoSize = true;
            this.chk_ret_more.Location = new System.Drawing.Point(14, 34);
            this.chk_ret_more.Name = "chk_ret_more";
            this.chk_ret_more.Size = new System.Drawing.Size(192, 16);
            this.chk_ret_more.TabIndex = 31;
            this.chk_ret_more.Tag = "ret_more";
            this.chk_ret_more.Text = "按单退货时，一单允许多次退货";
            this.chk_ret_more.UseVisualStyleBackColor = true;
            // 
            // chk_jbdz_ctr
            // 
            this.chk_jbdz_ctr.AutoSize = true;
            this.chk_jbdz_ctr.Location = new System.Drawing.Point(14, 80);
            this.chk_jbdz_ctr.Name = "chk_jbdz_ctr";
            this.chk_jbdz_ctr.Size = new System.Drawing.Size(204, 16);
            this.chk_jbdz_ctr.TabIndex = 154;
            this.chk_jbdz_ctr.Tag = "jbdz_ctr";
            this.chk_jbdz_ctr.Text = "交班对账打印成品半成品普通商品";
            this.chk_jbdz_ctr.UseVisualStyleBackColor = true;
            // 
            // pnlVip
            // 
            this.pnlVip.BorderColor = System.Drawing.Color.Black;
            this.pnlVip.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlVip.Controls.Add(this.chk_pos_pay_multTGQ);
            this.pnlVip.Controls.Add(this.chk_pos_vip_recharge_ifprint);
            this.pnlVip.Controls.Add(this.chk_vip);
            this.pnlVip.Controls.Add(this.chk_vipno_input_unsharp);
            this.pnlVip.Controls.Add(this.chk_pos_key_input_sav);
            this.pnlVip.Controls.Add(this.chk_pos_key_input);
            this.pnlVip.Location = new System.Drawing.Point(23, 191);
            this.pnlVip.Name = "pnlVip";
            this.pnlVip.Size = new System.Drawing.Size(273, 197);
            this.pnlVip.TabIndex = 34;
            // 
            // chk_pos_pay_multTGQ
            // 
            this.chk_pos_pay_multTGQ.AutoSize = true;
            this.chk_pos_pay_multTGQ.Location = new System.Drawing.Point(21, 129);
            this.chk_pos_pay_multTGQ.Name = "chk_pos_pay_multTGQ";
            this.chk_pos_pay_multTGQ.Size = new System.Drawing.Size(180, 16);
            this.chk_pos_pay_multTGQ.TabIndex = 43;
            this.chk_pos_pay_multTGQ.Tag = "pos_pay_multTGQ";
            this.chk_pos_pay_multTGQ.Text = "团购券结算支持多个券号付款";
            this.chk_pos_pay_multTGQ.UseVisualStyleBackColor = true;
            // 
            // chk_pos_vip_recharge_ifprint
            // 
            this.chk_pos_vip_recharge_ifprint.AutoSize = true;
            this.chk_pos_vip_recharge_ifprint.Location = new System.Drawing.Point(21, 106);
            this.chk_pos_vip_recharge_ifprint.Name = "chk_pos_vip_recharge_ifprint";
            this.chk_pos_vip_recharge_ifprint.Size = new System.Drawing.Size(168, 16);
            this.chk_pos_vip_recharge_ifprint.TabIndex = 42;
            this.chk_pos_vip_recharge_ifprint.Tag = "pos_vip_recharge_ifprint";
            this.chk_pos_vip_recharge_ifprint.Text = "前台充值是否打印小票信息";
            this.chk_pos_vip_recharge_ifprint.UseVisualStyleBackColor = true;
            // 
            // chk_vip
            // 
            this.chk_vip.AutoSize = true;
            this.chk_vip.Location = new System.Drawing.Point(21, 59);
            this.chk_vip.Name = "chk_vip";
            this.chk_vip.Size = new System.Drawing.Size(192, 16);
            this.chk_vip.TabIndex = 38;
            this.chk_vip.Tag = "vip";
            this.chk_vip.Text = "前台销售自动弹出刷会员卡窗口";
            this.chk_vip.UseVisualStyleBackColor = true;
            // 
            // chk_vipno_input_unsharp
            // 
            this.chk_vipno_input_unsharp.AutoSize = true;
            this.chk_vipno_input_unsharp.Location = new System.Drawing.Point(21, 83);
            this.chk_vipno_input_unsharp.Name = "chk_vipno_input_unsharp";
            this.chk_vipno_input_unsharp.Size = new System.Drawing.Size(168, 16);
            this.chk_vipno_input_unsharp.TabIndex = 41;
            this.chk_vipno_input_unsharp.Tag = "vipno_input_unsharp";
            this.chk_vipno_input_unsharp.Text = "前台会员销售支持模糊查询";
            this.chk_vipno_input_unsharp.UseVisualStyleBackColor = true;
            // 
            // chk_pos_key_input_sav
            // 
            this.chk_pos_key_input_sav.AutoSize = true;
            this.chk_pos_key_input_sav.Location = new System.Drawing.Point(21, 34);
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
            // pnlPrice
            // 
            this.pnlPrice.BorderColor = System.Drawing.Color.Black;
            this.pnlPrice.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlPrice.Controls.Add(this.chk_pos_sav_prnflow);
            this.pnlPrice.Controls.Add(this.groupBoxEx1);
            this.pnlPrice.Controls.Add(this.chk_Pos_RankingNo);
            this.pnlPrice.Controls.Add(this.chk_IsKeepTaskbar);
            this.pnlPrice.Controls.Add(this.chk_pos_cx_rate);
            this.pnlPrice.Controls.Add(this.chk_pos_gift_item);
            this.pnlPrice.Controls.Add(this.chk_rebate_no_sav_prom);
            this.pnlPrice.Controls.Add(this.chk_pos_key_present);
            this.pnlPrice.Controls.Add(this.chk_pd_format);
            this.pnlPrice.Controls.Add(this.groupBox3);
            this.pnlPrice.Controls.Add(this.chk_pos_vip_dct_item);
            this.pnlPrice.Controls.Add(this.chk_pos_vip_dct);
            this.pnlPrice.Controls.Add(this.chk_pos_zb_dct_spcitem);
            this.pnlPrice.Location = new System.Drawing.Point(23, 6);
            this.pnlPrice.Name = "pnlPrice";
            this.pnlPrice.Size = new System.Drawing.Size(563, 179);
            this.pnlPrice.TabIndex = 33;
            // 
            // chk_pos_sav_prnflow
            // 
            this.chk_pos_sav_prnflow.AutoSize = true;
            this.chk_pos_sav_prnflow.Location = new System.Drawing.Point(21, 157);
            this.chk_pos_sav_prnflow.Name = "chk_pos_sav_prnflow";
            this.chk_pos_sav_prnflow.Size = new System.Drawing.Size(156, 16);
            this.chk_pos_sav_prnflow.TabIndex = 181;
            this.chk_pos_sav_prnflow.Tag = "pos_sav_prnflow";
            this.chk_pos_sav_prnflow.Text = "前台储值卡消费打印卡号";
            this.chk_pos_sav_prnflow.UseVisualStyleBackColor = true;
            // 
            // groupBoxEx1
            // 
            this.groupBoxEx1.Controls.Add(this.label15);
            this.groupBoxEx1.Controls.Add(this.nud_sp_vaild_Day);
            this.groupBoxEx1.Controls.Add(this.nud_pos_order_modify);
            this.groupBoxEx1.Controls.Add(this.label22);
            this.groupBoxEx1.Controls.Add(this.label20);
            this.groupBoxEx1.Controls.Add(this.label19);
            this.groupBoxEx1.Controls.Add(this.nud_pos_order_destroy);
            this.groupBoxEx1.Controls.Add(this.label21);
            this.groupBoxEx1.Location = new System.Drawing.Point(500, 56);
            this.groupBoxEx1.Name = "groupBoxEx1";
            this.groupBoxEx1.Size = new System.Drawing.Size(31, 52);
            this.groupBoxEx1.TabIndex = 180;
            this.groupBoxEx1.TabStop = false;
            this.groupBoxEx1.Text = "隐藏的设置";
            this.groupBoxEx1.Visible = false;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(16, 14);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(125, 12);
            this.label15.TabIndex = 148;
            this.label15.Text = "促销单有效日期跨度：";
            this.label15.Visible = false;
            // 
            // nud_sp_vaild_Day
            // 
            this.nud_sp_vaild_Day.Location = new System.Drawing.Point(147, 11);
            this.nud_sp_vaild_Day.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nud_sp_vaild_Day.Name = "nud_sp_vaild_Day";
            this.nud_sp_vaild_Day.Size = new System.Drawing.Size(49, 21);
            this.nud_sp_vaild_Day.TabIndex = 149;
            this.nud_sp_vaild_Day.Tag = "sp_vaild_Day";
            this.nud_sp_vaild_Day.Visible = false;
            // 
            // nud_pos_order_modify
            // 
            this.nud_pos_order_modify.Location = new System.Drawing.Point(147, 37);
            this.nud_pos_order_modify.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.nud_pos_order_modify.Name = "nud_pos_order_modify";
            this.nud_pos_order_modify.Size = new System.Drawing.Size(49, 21);
            this.nud_pos_order_modify.TabIndex = 157;
            this.nud_pos_order_modify.Tag = "pos_order_modify";
            this.nud_pos_order_modify.Visible = false;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(201, 67);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(95, 12);
            this.label22.TabIndex = 161;
            this.label22.Text = "天(0代表不启用)";
            this.label22.Visible = false;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(16, 67);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(125, 12);
            this.label20.TabIndex = 158;
            this.label20.Text = "取消期限，提货日期后";
            this.label20.Visible = false;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(16, 42);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(125, 12);
            this.label19.TabIndex = 156;
            this.label19.Text = "修改期限，提货日期前";
            this.label19.Visible = false;
            // 
            // nud_pos_order_destroy
            // 
            this.nud_pos_order_destroy.Location = new System.Drawing.Point(147, 64);
            this.nud_pos_order_destroy.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.nud_pos_order_destroy.Name = "nud_pos_order_destroy";
            this.nud_pos_order_destroy.Size = new System.Drawing.Size(49, 21);
            this.nud_pos_order_destroy.TabIndex = 159;
            this.nud_pos_order_destroy.Tag = "pos_order_destroy";
            this.nud_pos_order_destroy.Visible = false;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(201, 43);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(95, 12);
            this.label21.TabIndex = 160;
            this.label21.Text = "天(0代表不启用)";
            this.label21.Visible = false;
            // 
            // chk_Pos_RankingNo
            // 
            this.chk_Pos_RankingNo.AutoSize = true;
            this.chk_Pos_RankingNo.Location = new System.Drawing.Point(251, 3);
            this.chk_Pos_RankingNo.Name = "chk_Pos_RankingNo";
            this.chk_Pos_RankingNo.Size = new System.Drawing.Size(144, 16);
            this.chk_Pos_RankingNo.TabIndex = 179;
            this.chk_Pos_RankingNo.Tag = "Pos_RankingNo";
            this.chk_Pos_RankingNo.Text = "前台启用牌号管理功能";
            this.chk_Pos_RankingNo.UseVisualStyleBackColor = true;
            // 
            // chk_IsKeepTaskbar
            // 
            this.chk_IsKeepTaskbar.AutoSize = true;
            this.chk_IsKeepTaskbar.Location = new System.Drawing.Point(251, 22);
            this.chk_IsKeepTaskbar.Name = "chk_IsKeepTaskbar";
            this.chk_IsKeepTaskbar.Size = new System.Drawing.Size(156, 16);
            this.chk_IsKeepTaskbar.TabIndex = 33;
            this.chk_IsKeepTaskbar.Tag = "IsKeepTaskbar";
            this.chk_IsKeepTaskbar.Text = "前台销售界面保留任务栏";
            this.chk_IsKeepTaskbar.UseVisualStyleBackColor = true;
            // 
            // chk_pos_cx_rate
            // 
            this.chk_pos_cx_rate.AutoSize = true;
            this.chk_pos_cx_rate.Location = new System.Drawing.Point(21, 113);
            this.chk_pos_cx_rate.Name = "chk_pos_cx_rate";
            this.chk_pos_cx_rate.Size = new System.Drawing.Size(324, 16);
            this.chk_pos_cx_rate.TabIndex = 155;
            this.chk_pos_cx_rate.Tag = "pos_cx_rate";
            this.chk_pos_cx_rate.Text = "多种促销同时生效时，以低扣率为准(否则以高扣率为准)";
            this.chk_pos_cx_rate.UseVisualStyleBackColor = true;
            // 
            // chk_pos_gift_item
            // 
            this.chk_pos_gift_item.AutoSize = true;
            this.chk_pos_gift_item.Location = new System.Drawing.Point(21, 92);
            this.chk_pos_gift_item.Name = "chk_pos_gift_item";
            this.chk_pos_gift_item.Size = new System.Drawing.Size(132, 16);
            this.chk_pos_gift_item.TabIndex = 153;
            this.chk_pos_gift_item.Tag = "pos_gift_item";
            this.chk_pos_gift_item.Text = "前台刷券时引入商品";
            this.chk_pos_gift_item.UseVisualStyleBackColor = true;
            // 
            // chk_rebate_no_sav_prom
            // 
            this.chk_rebate_no_sav_prom.AutoSize = true;
            this.chk_rebate_no_sav_prom.Location = new System.Drawing.Point(21, 135);
            this.chk_rebate_no_sav_prom.Name = "chk_rebate_no_sav_prom";
            this.chk_rebate_no_sav_prom.Size = new System.Drawing.Size(324, 16);
            this.chk_rebate_no_sav_prom.TabIndex = 152;
            this.chk_rebate_no_sav_prom.Tag = "rebate_no_sav_prom";
            this.chk_rebate_no_sav_prom.Text = "前台单据已有打折商品时，不允许使用储值卡和礼券付款";
            this.chk_rebate_no_sav_prom.UseVisualStyleBackColor = true;
            // 
            // chk_pos_key_present
            // 
            this.chk_pos_key_present.AutoSize = true;
            this.chk_pos_key_present.Location = new System.Drawing.Point(21, 70);
            this.chk_pos_key_present.Name = "chk_pos_key_present";
            this.chk_pos_key_present.Size = new System.Drawing.Size(216, 16);
            this.chk_pos_key_present.TabIndex = 151;
            this.chk_pos_key_present.Tag = "pos_key_present";
            this.chk_pos_key_present.Text = "在做会员销售的时候不允许赠送商品";
            this.chk_pos_key_present.UseVisualStyleBackColor = true;
            // 
            // chk_pd_format
            // 
            this.chk_pd_format.AutoSize = true;
            this.chk_pd_format.Location = new System.Drawing.Point(21, 181);
            this.chk_pd_format.Name = "chk_pd_format";
            this.chk_pd_format.Size = new System.Drawing.Size(516, 16);
            this.chk_pd_format.TabIndex = 150;
            this.chk_pd_format.Tag = "pd_format";
            this.chk_pd_format.Text = "前台盘点格式为:编码/品名、零售价、库存、金额小计、盘点(否则:编码/品名、库存、盘点)";
            this.chk_pd_format.UseVisualStyleBackColor = true;
            this.chk_pd_format.Visible = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chk_isTotVip);
            this.groupBox3.Controls.Add(this.chk_pos_zd_dct_not_prc);
            this.groupBox3.Controls.Add(this.chk_ret_payway);
            this.groupBox3.Controls.Add(this.nud_pos_deal_max_amt);
            this.groupBox3.Controls.Add(this.chk_clue_gift_change);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.chk_pos_zb_BanDiscount);
            this.groupBox3.Controls.Add(this.chk_vip_must);
            this.groupBox3.Controls.Add(this.chk_pos_Js_NsNz);
            this.groupBox3.Controls.Add(this.chk_pos_cx_ma_source);
            this.groupBox3.Controls.Add(this.chk_pos_prc_item);
            this.groupBox3.Controls.Add(this.chk_pos_source_cx);
            this.groupBox3.Controls.Add(this.chk_pos_cx_ma_sepcitem);
            this.groupBox3.Controls.Add(this.chk_pos_db_dct_spcitem);
            this.groupBox3.Location = new System.Drawing.Point(500, 9);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(57, 39);
            this.groupBox3.TabIndex = 14;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "存放已取消的一些参数,需要请从中拖出改Visible使用";
            this.groupBox3.Visible = false;
            // 
            // chk_isTotVip
            // 
            this.chk_isTotVip.AutoSize = true;
            this.chk_isTotVip.Location = new System.Drawing.Point(99, 20);
            this.chk_isTotVip.Name = "chk_isTotVip";
            this.chk_isTotVip.Size = new System.Drawing.Size(228, 16);
            this.chk_isTotVip.TabIndex = 40;
            this.chk_isTotVip.Tag = "isTotVip";
            this.chk_isTotVip.Text = "前台允许结算时输入会员卡优惠(隐藏)";
            this.chk_isTotVip.UseVisualStyleBackColor = true;
            this.chk_isTotVip.Visible = false;
            // 
            // chk_pos_zd_dct_not_prc
            // 
            this.chk_pos_zd_dct_not_prc.AutoSize = true;
            this.chk_pos_zd_dct_not_prc.Location = new System.Drawing.Point(10, 20);
            this.chk_pos_zd_dct_not_prc.Name = "chk_pos_zd_dct_not_prc";
            this.chk_pos_zd_dct_not_prc.Size = new System.Drawing.Size(282, 16);
            this.chk_pos_zd_dct_not_prc.TabIndex = 5;
            this.chk_pos_zd_dct_not_prc.Tag = "pos_zd_dct_not_prc";
            this.chk_pos_zd_dct_not_prc.Text = "前台整单折让/议价时，不对已议价商品进行扣减";
            this.chk_pos_zd_dct_not_prc.UseVisualStyleBackColor = true;
            this.chk_pos_zd_dct_not_prc.Visible = false;
            // 
            // chk_ret_payway
            // 
            this.chk_ret_payway.AutoSize = true;
            this.chk_ret_payway.Location = new System.Drawing.Point(163, 42);
            this.chk_ret_payway.Name = "chk_ret_payway";
            this.chk_ret_payway.Size = new System.Drawing.Size(192, 16);
            this.chk_ret_payway.TabIndex = 32;
            this.chk_ret_payway.Tag = "ret_payway";
            this.chk_ret_payway.Text = "退货时选择付款方式(暂时屏蔽)";
            this.chk_ret_payway.UseVisualStyleBackColor = true;
            this.chk_ret_payway.Visible = false;
            // 
            // nud_pos_deal_max_amt
            // 
            this.nud_pos_deal_max_amt.Location = new System.Drawing.Point(235, 127);
            this.nud_pos_deal_max_amt.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.nud_pos_deal_max_amt.Name = "nud_pos_deal_max_amt";
            this.nud_pos_deal_max_amt.Size = new System.Drawing.Size(110, 21);
            this.nud_pos_deal_max_amt.TabIndex = 10;
            this.nud_pos_deal_max_amt.Tag = "pos_deal_max_amt";
            this.nud_pos_deal_max_amt.Value = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.nud_pos_deal_max_amt.Visible = false;
            // 
            // chk_clue_gift_change
            // 
            this.chk_clue_gift_change.AutoSize = true;
            this.chk_clue_gift_change.Location = new System.Drawing.Point(124, 64);
            this.chk_clue_gift_change.Name = "chk_clue_gift_change";
            this.chk_clue_gift_change.Size = new System.Drawing.Size(180, 16);
            this.chk_clue_gift_change.TabIndex = 39;
            this.chk_clue_gift_change.Tag = "clue_gift_change";
            this.chk_clue_gift_change.Text = "前台提示会员有可兑换的礼品";
            this.chk_clue_gift_change.UseVisualStyleBackColor = true;
            this.chk_clue_gift_change.Visible = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(152, 136);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(77, 12);
            this.label11.TabIndex = 9;
            this.label11.Text = "结算最大金额";
            this.label11.Visible = false;
            // 
            // chk_pos_zb_BanDiscount
            // 
            this.chk_pos_zb_BanDiscount.AutoSize = true;
            this.chk_pos_zb_BanDiscount.BackColor = System.Drawing.Color.Transparent;
            this.chk_pos_zb_BanDiscount.Location = new System.Drawing.Point(9, 132);
            this.chk_pos_zb_BanDiscount.Name = "chk_pos_zb_BanDiscount";
            this.chk_pos_zb_BanDiscount.Size = new System.Drawing.Size(126, 16);
            this.chk_pos_zb_BanDiscount.TabIndex = 11;
            this.chk_pos_zb_BanDiscount.Tag = "chk_pos_zb_BanDiscount";
            this.chk_pos_zb_BanDiscount.Text = "禁止整笔议价/折扣";
            this.chk_pos_zb_BanDiscount.UseVisualStyleBackColor = false;
            this.chk_pos_zb_BanDiscount.Visible = false;
            // 
            // chk_vip_must
            // 
            this.chk_vip_must.AutoSize = true;
            this.chk_vip_must.Location = new System.Drawing.Point(136, 42);
            this.chk_vip_must.Name = "chk_vip_must";
            this.chk_vip_must.Size = new System.Drawing.Size(156, 16);
            this.chk_vip_must.TabIndex = 37;
            this.chk_vip_must.Tag = "vip_must";
            this.chk_vip_must.Text = "每单销售必须输入会员卡";
            this.chk_vip_must.UseVisualStyleBackColor = true;
            this.chk_vip_must.Visible = false;
            // 
            // chk_pos_Js_NsNz
            // 
            this.chk_pos_Js_NsNz.AutoSize = true;
            this.chk_pos_Js_NsNz.Location = new System.Drawing.Point(9, 110);
            this.chk_pos_Js_NsNz.Name = "chk_pos_Js_NsNz";
            this.chk_pos_Js_NsNz.Size = new System.Drawing.Size(366, 16);
            this.chk_pos_Js_NsNz.TabIndex = 13;
            this.chk_pos_Js_NsNz.Tag = "pos_Js_NsNz";
            this.chk_pos_Js_NsNz.Text = "件数折按照N数N折计算（如第一件9折，第二件8折，第三件7折）";
            this.chk_pos_Js_NsNz.UseVisualStyleBackColor = true;
            this.chk_pos_Js_NsNz.Visible = false;
            // 
            // chk_pos_cx_ma_source
            // 
            this.chk_pos_cx_ma_source.AutoSize = true;
            this.chk_pos_cx_ma_source.Location = new System.Drawing.Point(6, 41);
            this.chk_pos_cx_ma_source.Name = "chk_pos_cx_ma_source";
            this.chk_pos_cx_ma_source.Size = new System.Drawing.Size(336, 16);
            this.chk_pos_cx_ma_source.TabIndex = 7;
            this.chk_pos_cx_ma_source.Tag = "pos_cx_ma_source";
            this.chk_pos_cx_ma_source.Text = "买满促销按原价金额计算买满条件(按结算键时执行的促销)";
            this.chk_pos_cx_ma_source.UseVisualStyleBackColor = true;
            this.chk_pos_cx_ma_source.Visible = false;
            // 
            // chk_pos_prc_item
            // 
            this.chk_pos_prc_item.AutoSize = true;
            this.chk_pos_prc_item.Location = new System.Drawing.Point(10, 172);
            this.chk_pos_prc_item.Name = "chk_pos_prc_item";
            this.chk_pos_prc_item.Size = new System.Drawing.Size(168, 16);
            this.chk_pos_prc_item.TabIndex = 2;
            this.chk_pos_prc_item.Tag = "pos_prc_item";
            this.chk_pos_prc_item.Text = "禁止议价的商品可整笔议价";
            this.chk_pos_prc_item.UseVisualStyleBackColor = true;
            this.chk_pos_prc_item.Visible = false;
            // 
            // chk_pos_source_cx
            // 
            this.chk_pos_source_cx.AutoSize = true;
            this.chk_pos_source_cx.Location = new System.Drawing.Point(9, 88);
            this.chk_pos_source_cx.Name = "chk_pos_source_cx";
            this.chk_pos_source_cx.Size = new System.Drawing.Size(336, 16);
            this.chk_pos_source_cx.TabIndex = 12;
            this.chk_pos_source_cx.Tag = "pos_source_cx";
            this.chk_pos_source_cx.Text = "买满促销按原价金额计算促销优惠(按结算键时执行的促销)";
            this.chk_pos_source_cx.UseVisualStyleBackColor = true;
            this.chk_pos_source_cx.Visible = false;
            // 
            // chk_pos_cx_ma_sepcitem
            // 
            this.chk_pos_cx_ma_sepcitem.AutoSize = true;
            this.chk_pos_cx_ma_sepcitem.Location = new System.Drawing.Point(9, 66);
            this.chk_pos_cx_ma_sepcitem.Name = "chk_pos_cx_ma_sepcitem";
            this.chk_pos_cx_ma_sepcitem.Size = new System.Drawing.Size(300, 16);
            this.chk_pos_cx_ma_sepcitem.TabIndex = 8;
            this.chk_pos_cx_ma_sepcitem.Tag = "pos_cx_ma_sepcitem";
            this.chk_pos_cx_ma_sepcitem.Text = "优惠过的商品参与买满促销(按结算键时执行的促销)";
            this.chk_pos_cx_ma_sepcitem.UseVisualStyleBackColor = true;
            this.chk_pos_cx_ma_sepcitem.Visible = false;
            // 
            // chk_pos_db_dct_spcitem
            // 
            this.chk_pos_db_dct_spcitem.AutoSize = true;
            this.chk_pos_db_dct_spcitem.Location = new System.Drawing.Point(10, 153);
            this.chk_pos_db_dct_spcitem.Name = "chk_pos_db_dct_spcitem";
            this.chk_pos_db_dct_spcitem.Size = new System.Drawing.Size(198, 16);
            this.chk_pos_db_dct_spcitem.TabIndex = 6;
            this.chk_pos_db_dct_spcitem.Tag = "pos_db_dct_spcitem";
            this.chk_pos_db_dct_spcitem.Text = "优惠过的商品允许单笔折扣/议价";
            this.chk_pos_db_dct_spcitem.UseVisualStyleBackColor = true;
            this.chk_pos_db_dct_spcitem.Visible = false;
            // 
            // chk_pos_vip_dct_item
            // 
            this.chk_pos_vip_dct_item.AutoSize = true;
            this.chk_pos_vip_dct_item.Location = new System.Drawing.Point(21, 3);
            this.chk_pos_vip_dct_item.Name = "chk_pos_vip_dct_item";
            this.chk_pos_vip_dct_item.Size = new System.Drawing.Size(168, 16);
            this.chk_pos_vip_dct_item.TabIndex = 2;
            this.chk_pos_vip_dct_item.Tag = "pos_vip_dct_item";
            this.chk_pos_vip_dct_item.Text = "禁止折扣的商品可整笔折扣";
            this.chk_pos_vip_dct_item.UseVisualStyleBackColor = true;
            // 
            // chk_pos_vip_dct
            // 
            this.chk_pos_vip_dct.AutoSize = true;
            this.chk_pos_vip_dct.Location = new System.Drawing.Point(21, 48);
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
            this.chk_pos_zb_dct_spcitem.Location = new System.Drawing.Point(21, 25);
            this.chk_pos_zb_dct_spcitem.Name = "chk_pos_zb_dct_spcitem";
            this.chk_pos_zb_dct_spcitem.Size = new System.Drawing.Size(198, 16);
            this.chk_pos_zb_dct_spcitem.TabIndex = 3;
            this.chk_pos_zb_dct_spcitem.Tag = "pos_zb_dct_spcitem";
            this.chk_pos_zb_dct_spcitem.Text = "优惠过的商品允许整笔折扣/议价";
            this.chk_pos_zb_dct_spcitem.UseVisualStyleBackColor = true;
            // 
            // tpLog
            // 
            this.tpLog.BackColor = System.Drawing.Color.White;
            this.tpLog.Controls.Add(this.groupBox2);
            this.tpLog.Controls.Add(this.cbb_pos_day_record);
            this.tpLog.Controls.Add(this.label3);
            this.tpLog.Controls.Add(this.chk_billprintlog);
            this.tpLog.Controls.Add(this.chk_syslog);
            this.tpLog.Location = new System.Drawing.Point(4, 26);
            this.tpLog.Name = "tpLog";
            this.tpLog.Padding = new System.Windows.Forms.Padding(3);
            this.tpLog.Size = new System.Drawing.Size(592, 403);
            this.tpLog.TabIndex = 2;
            this.tpLog.Text = "日志";
            this.tpLog.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chk_pos_local_flow_log);
            this.groupBox2.Location = new System.Drawing.Point(36, 161);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(455, 100);
            this.groupBox2.TabIndex = 36;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "存放已取消的一些参数,需要请从中拖出改Visible使用";
            this.groupBox2.Visible = false;
            // 
            // chk_pos_local_flow_log
            // 
            this.chk_pos_local_flow_log.AutoSize = true;
            this.chk_pos_local_flow_log.BackColor = System.Drawing.Color.Transparent;
            this.chk_pos_local_flow_log.Checked = true;
            this.chk_pos_local_flow_log.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_pos_local_flow_log.Location = new System.Drawing.Point(20, 34);
            this.chk_pos_local_flow_log.Name = "chk_pos_local_flow_log";
            this.chk_pos_local_flow_log.Size = new System.Drawing.Size(120, 16);
            this.chk_pos_local_flow_log.TabIndex = 27;
            this.chk_pos_local_flow_log.Tag = "pos_local_flow_log";
            this.chk_pos_local_flow_log.Text = "记录小票流水日志";
            this.chk_pos_local_flow_log.UseVisualStyleBackColor = false;
            this.chk_pos_local_flow_log.Visible = false;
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
            // chk_billprintlog
            // 
            this.chk_billprintlog.AutoSize = true;
            this.chk_billprintlog.BackColor = System.Drawing.Color.Transparent;
            this.chk_billprintlog.Location = new System.Drawing.Point(36, 85);
            this.chk_billprintlog.Name = "chk_billprintlog";
            this.chk_billprintlog.Size = new System.Drawing.Size(120, 16);
            this.chk_billprintlog.TabIndex = 26;
            this.chk_billprintlog.Tag = "billprintlog";
            this.chk_billprintlog.Text = "记录小票打印日志";
            this.chk_billprintlog.UseVisualStyleBackColor = false;
            // 
            // chk_syslog
            // 
            this.chk_syslog.AutoSize = true;
            this.chk_syslog.BackColor = System.Drawing.Color.Transparent;
            this.chk_syslog.Location = new System.Drawing.Point(36, 59);
            this.chk_syslog.Name = "chk_syslog";
            this.chk_syslog.Size = new System.Drawing.Size(132, 16);
            this.chk_syslog.TabIndex = 25;
            this.chk_syslog.Tag = "syslog";
            this.chk_syslog.Text = "在本地记录收银日志";
            this.chk_syslog.UseVisualStyleBackColor = false;
            // 
            // tpOther
            // 
            this.tpOther.BackColor = System.Drawing.Color.White;
            this.tpOther.Controls.Add(this.pnlWeight);
            this.tpOther.Controls.Add(this.pnlFormat);
            this.tpOther.Controls.Add(this.pnlPos);
            this.tpOther.Location = new System.Drawing.Point(4, 26);
            this.tpOther.Name = "tpOther";
            this.tpOther.Padding = new System.Windows.Forms.Padding(3);
            this.tpOther.Size = new System.Drawing.Size(592, 403);
            this.tpOther.TabIndex = 3;
            this.tpOther.Text = "其它";
            this.tpOther.UseVisualStyleBackColor = true;
            // 
            // pnlWeight
            // 
            this.pnlWeight.BorderColor = System.Drawing.Color.Black;
            this.pnlWeight.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlWeight.Controls.Add(this.chk_pos_qty_to_kg);
            this.pnlWeight.Controls.Add(this.chk_check_ean13);
            this.pnlWeight.Controls.Add(this.chk_pos_no_add_weight);
            this.pnlWeight.Controls.Add(this.chk_pos_scalqty_modify);
            this.pnlWeight.Location = new System.Drawing.Point(304, 261);
            this.pnlWeight.Name = "pnlWeight";
            this.pnlWeight.Size = new System.Drawing.Size(251, 135);
            this.pnlWeight.TabIndex = 155;
            // 
            // chk_pos_qty_to_kg
            // 
            this.chk_pos_qty_to_kg.AutoSize = true;
            this.chk_pos_qty_to_kg.Location = new System.Drawing.Point(17, 107);
            this.chk_pos_qty_to_kg.Name = "chk_pos_qty_to_kg";
            this.chk_pos_qty_to_kg.Size = new System.Drawing.Size(192, 16);
            this.chk_pos_qty_to_kg.TabIndex = 143;
            this.chk_pos_qty_to_kg.Tag = "pos_qty_to_kg";
            this.chk_pos_qty_to_kg.Text = "电子称商品数量单位公斤转市斤";
            this.chk_pos_qty_to_kg.UseVisualStyleBackColor = true;
            // 
            // chk_check_ean13
            // 
            this.chk_check_ean13.AutoSize = true;
            this.chk_check_ean13.Location = new System.Drawing.Point(17, 79);
            this.chk_check_ean13.Name = "chk_check_ean13";
            this.chk_check_ean13.Size = new System.Drawing.Size(162, 16);
            this.chk_check_ean13.TabIndex = 142;
            this.chk_check_ean13.Tag = "check_ean13";
            this.chk_check_ean13.Text = "电子秤条码做EAN13码校验";
            this.chk_check_ean13.UseVisualStyleBackColor = true;
            // 
            // chk_pos_no_add_weight
            // 
            this.chk_pos_no_add_weight.AutoSize = true;
            this.chk_pos_no_add_weight.Location = new System.Drawing.Point(17, 23);
            this.chk_pos_no_add_weight.Name = "chk_pos_no_add_weight";
            this.chk_pos_no_add_weight.Size = new System.Drawing.Size(204, 16);
            this.chk_pos_no_add_weight.TabIndex = 141;
            this.chk_pos_no_add_weight.Tag = "pos_no_add_weight";
            this.chk_pos_no_add_weight.Text = "累加商品模式下不累加电子称商品";
            this.chk_pos_no_add_weight.UseVisualStyleBackColor = true;
            // 
            // chk_pos_scalqty_modify
            // 
            this.chk_pos_scalqty_modify.AutoSize = true;
            this.chk_pos_scalqty_modify.Location = new System.Drawing.Point(17, 51);
            this.chk_pos_scalqty_modify.Name = "chk_pos_scalqty_modify";
            this.chk_pos_scalqty_modify.Size = new System.Drawing.Size(156, 16);
            this.chk_pos_scalqty_modify.TabIndex = 140;
            this.chk_pos_scalqty_modify.Tag = "pos_scalqty_modify";
            this.chk_pos_scalqty_modify.Text = "电子称商品不允许改数量";
            this.chk_pos_scalqty_modify.UseVisualStyleBackColor = true;
            // 
            // pnlFormat
            // 
            this.pnlFormat.BorderColor = System.Drawing.Color.Black;
            this.pnlFormat.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlFormat.Controls.Add(this.nud_show_item_amt);
            this.pnlFormat.Controls.Add(this.label6);
            this.pnlFormat.Controls.Add(this.nud_show_item_qty);
            this.pnlFormat.Controls.Add(this.label5);
            this.pnlFormat.Controls.Add(this.chk_show_item_all);
            this.pnlFormat.Controls.Add(this.nud_show_item_price);
            this.pnlFormat.Controls.Add(this.label4);
            this.pnlFormat.Location = new System.Drawing.Point(36, 261);
            this.pnlFormat.Name = "pnlFormat";
            this.pnlFormat.Size = new System.Drawing.Size(262, 136);
            this.pnlFormat.TabIndex = 154;
            // 
            // nud_show_item_amt
            // 
            this.nud_show_item_amt.Location = new System.Drawing.Point(152, 101);
            this.nud_show_item_amt.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.nud_show_item_amt.Name = "nud_show_item_amt";
            this.nud_show_item_amt.Size = new System.Drawing.Size(38, 21);
            this.nud_show_item_amt.TabIndex = 156;
            this.nud_show_item_amt.Tag = "show_item_amt";
            this.nud_show_item_amt.Value = new decimal(new int[] {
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
            // nud_show_item_qty
            // 
            this.nud_show_item_qty.Location = new System.Drawing.Point(152, 76);
            this.nud_show_item_qty.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.nud_show_item_qty.Name = "nud_show_item_qty";
            this.nud_show_item_qty.Size = new System.Drawing.Size(38, 21);
            this.nud_show_item_qty.TabIndex = 154;
            this.nud_show_item_qty.Tag = "show_item_qty";
            this.nud_show_item_qty.Value = new decimal(new int[] {
            2,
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
            this.label5.Text = "界面数量价格显示位数：";
            // 
            // chk_show_item_all
            // 
            this.chk_show_item_all.AutoSize = true;
            this.chk_show_item_all.Location = new System.Drawing.Point(13, 23);
            this.chk_show_item_all.Name = "chk_show_item_all";
            this.chk_show_item_all.Size = new System.Drawing.Size(144, 16);
            this.chk_show_item_all.TabIndex = 140;
            this.chk_show_item_all.Tag = "show_item_all";
            this.chk_show_item_all.Text = "销售界面显示商品全称";
            this.chk_show_item_all.UseVisualStyleBackColor = true;
            // 
            // nud_show_item_price
            // 
            this.nud_show_item_price.Location = new System.Drawing.Point(152, 50);
            this.nud_show_item_price.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.nud_show_item_price.Name = "nud_show_item_price";
            this.nud_show_item_price.Size = new System.Drawing.Size(38, 21);
            this.nud_show_item_price.TabIndex = 152;
            this.nud_show_item_price.Tag = "show_item_price";
            this.nud_show_item_price.Value = new decimal(new int[] {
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
            // pnlPos
            // 
            this.pnlPos.BorderColor = System.Drawing.Color.Black;
            this.pnlPos.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlPos.Controls.Add(this.cbbDfltWh);
            this.pnlPos.Controls.Add(this.lblDfltWh);
            this.pnlPos.Controls.Add(this.chk_pos_auto_getwgt);
            this.pnlPos.Controls.Add(this.chk_deaflut_payamount);
            this.pnlPos.Controls.Add(this.chk_start_pos);
            this.pnlPos.Controls.Add(this.chk_rmb_sk);
            this.pnlPos.Controls.Add(this.chk_int_quantity);
            this.pnlPos.Controls.Add(this.chk_item_nofound_prompt);
            this.pnlPos.Controls.Add(this.chk_pos_retvip);
            this.pnlPos.Controls.Add(this.cbx_stock_no);
            this.pnlPos.Controls.Add(this.label16);
            this.pnlPos.Controls.Add(this.groupBox4);
            this.pnlPos.Controls.Add(this.chk_display_cx_item);
            this.pnlPos.Controls.Add(this.chk_pos_del_item_type);
            this.pnlPos.Controls.Add(this.nud_screenwait);
            this.pnlPos.Controls.Add(this.nud_screensave);
            this.pnlPos.Controls.Add(this.label9);
            this.pnlPos.Controls.Add(this.chk_study);
            this.pnlPos.Controls.Add(this.label17);
            this.pnlPos.Controls.Add(this.chk_open_drawer_pay);
            this.pnlPos.Controls.Add(this.chk_sum_item);
            this.pnlPos.Controls.Add(this.chk_pos_gd_exit);
            this.pnlPos.Controls.Add(this.nud_gd_maxnumber);
            this.pnlPos.Controls.Add(this.chk_money_descri);
            this.pnlPos.Controls.Add(this.label2);
            this.pnlPos.Controls.Add(this.labelEx3);
            this.pnlPos.Location = new System.Drawing.Point(36, 6);
            this.pnlPos.Name = "pnlPos";
            this.pnlPos.Size = new System.Drawing.Size(519, 249);
            this.pnlPos.TabIndex = 153;
            // 
            // chk_pos_auto_getwgt
            // 
            this.chk_pos_auto_getwgt.AutoSize = true;
            this.chk_pos_auto_getwgt.Location = new System.Drawing.Point(232, 81);
            this.chk_pos_auto_getwgt.Name = "chk_pos_auto_getwgt";
            this.chk_pos_auto_getwgt.Size = new System.Drawing.Size(192, 16);
            this.chk_pos_auto_getwgt.TabIndex = 177;
            this.chk_pos_auto_getwgt.Tag = "pos_auto_getwgt";
            this.chk_pos_auto_getwgt.Text = "前台按数量键计重商品直接取重";
            this.chk_pos_auto_getwgt.UseVisualStyleBackColor = true;
            // 
            // chk_deaflut_payamount
            // 
            this.chk_deaflut_payamount.AutoSize = true;
            this.chk_deaflut_payamount.Location = new System.Drawing.Point(232, 59);
            this.chk_deaflut_payamount.Name = "chk_deaflut_payamount";
            this.chk_deaflut_payamount.Size = new System.Drawing.Size(192, 16);
            this.chk_deaflut_payamount.TabIndex = 175;
            this.chk_deaflut_payamount.Tag = "deaflut_payamount";
            this.chk_deaflut_payamount.Text = "付款时付款界面不默认付款金额";
            this.chk_deaflut_payamount.UseVisualStyleBackColor = true;
            // 
            // chk_start_pos
            // 
            this.chk_start_pos.AutoSize = true;
            this.chk_start_pos.Location = new System.Drawing.Point(10, 171);
            this.chk_start_pos.Name = "chk_start_pos";
            this.chk_start_pos.Size = new System.Drawing.Size(174, 16);
            this.chk_start_pos.TabIndex = 174;
            this.chk_start_pos.Tag = "start_pos";
            this.chk_start_pos.Text = "系统启动时直接启动POS销售";
            this.chk_start_pos.UseVisualStyleBackColor = true;
            // 
            // chk_rmb_sk
            // 
            this.chk_rmb_sk.AutoSize = true;
            this.chk_rmb_sk.Location = new System.Drawing.Point(10, 149);
            this.chk_rmb_sk.Name = "chk_rmb_sk";
            this.chk_rmb_sk.Size = new System.Drawing.Size(192, 16);
            this.chk_rmb_sk.TabIndex = 172;
            this.chk_rmb_sk.Tag = "rmb_sk";
            this.chk_rmb_sk.Text = "结算窗口中回车键默认收人民币";
            this.chk_rmb_sk.UseVisualStyleBackColor = true;
            // 
            // chk_int_quantity
            // 
            this.chk_int_quantity.AutoSize = true;
            this.chk_int_quantity.Location = new System.Drawing.Point(10, 127);
            this.chk_int_quantity.Name = "chk_int_quantity";
            this.chk_int_quantity.Size = new System.Drawing.Size(120, 16);
            this.chk_int_quantity.TabIndex = 171;
            this.chk_int_quantity.Tag = "int_quantity";
            this.chk_int_quantity.Text = "禁止输入小数数量";
            this.chk_int_quantity.UseVisualStyleBackColor = true;
            // 
            // chk_item_nofound_prompt
            // 
            this.chk_item_nofound_prompt.AutoSize = true;
            this.chk_item_nofound_prompt.Location = new System.Drawing.Point(10, 105);
            this.chk_item_nofound_prompt.Name = "chk_item_nofound_prompt";
            this.chk_item_nofound_prompt.Size = new System.Drawing.Size(180, 16);
            this.chk_item_nofound_prompt.TabIndex = 170;
            this.chk_item_nofound_prompt.Tag = "item_nofound_prompt";
            this.chk_item_nofound_prompt.Text = "扫描商品不存在时需用户确认";
            this.chk_item_nofound_prompt.UseVisualStyleBackColor = true;
            // 
            // chk_pos_retvip
            // 
            this.chk_pos_retvip.AutoSize = true;
            this.chk_pos_retvip.Location = new System.Drawing.Point(320, 221);
            this.chk_pos_retvip.Name = "chk_pos_retvip";
            this.chk_pos_retvip.Size = new System.Drawing.Size(180, 16);
            this.chk_pos_retvip.TabIndex = 169;
            this.chk_pos_retvip.Tag = "pos_retvip";
            this.chk_pos_retvip.Text = "退货付款前可选按会员价退款";
            this.chk_pos_retvip.UseVisualStyleBackColor = true;
            this.chk_pos_retvip.Visible = false;
            // 
            // cbx_stock_no
            // 
            this.cbx_stock_no.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbx_stock_no.FormattingEnabled = true;
            this.cbx_stock_no.Location = new System.Drawing.Point(320, 101);
            this.cbx_stock_no.Name = "cbx_stock_no";
            this.cbx_stock_no.Size = new System.Drawing.Size(121, 20);
            this.cbx_stock_no.TabIndex = 168;
            this.cbx_stock_no.Tag = "stock_no";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(230, 107);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(89, 12);
            this.label16.TabIndex = 167;
            this.label16.Text = "销售出货仓库：";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.cbx_pos_screen_size);
            this.groupBox4.Controls.Add(this.chk_no_jbdz_tiem);
            this.groupBox4.Controls.Add(this.label18);
            this.groupBox4.Controls.Add(this.chkRdmNum);
            this.groupBox4.Controls.Add(this.chkWgtMsg);
            this.groupBox4.Controls.Add(this.chk_iteminfo_novisble);
            this.groupBox4.Controls.Add(this.cbxBottleQtyLimit);
            this.groupBox4.Controls.Add(this.chkDisStock);
            this.groupBox4.Controls.Add(this.txtBottleItemNo);
            this.groupBox4.Controls.Add(this.txtBottleDeposit);
            this.groupBox4.Controls.Add(this.lblBottleDepositFront);
            this.groupBox4.Controls.Add(this.lblBottleDeposit);
            this.groupBox4.Location = new System.Drawing.Point(430, 29);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(64, 24);
            this.groupBox4.TabIndex = 166;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "存放已取消的一些参数,需要请从中拖出改Visible使用";
            this.groupBox4.Visible = false;
            // 
            // cbx_pos_screen_size
            // 
            this.cbx_pos_screen_size.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbx_pos_screen_size.FormattingEnabled = true;
            this.cbx_pos_screen_size.Items.AddRange(new object[] {
            "1024×768",
            "800×600"});
            this.cbx_pos_screen_size.Location = new System.Drawing.Point(187, 66);
            this.cbx_pos_screen_size.Name = "cbx_pos_screen_size";
            this.cbx_pos_screen_size.Size = new System.Drawing.Size(121, 20);
            this.cbx_pos_screen_size.TabIndex = 179;
            this.cbx_pos_screen_size.Tag = "pos_screen_size";
            // 
            // chk_no_jbdz_tiem
            // 
            this.chk_no_jbdz_tiem.AutoSize = true;
            this.chk_no_jbdz_tiem.Location = new System.Drawing.Point(117, 10);
            this.chk_no_jbdz_tiem.Name = "chk_no_jbdz_tiem";
            this.chk_no_jbdz_tiem.Size = new System.Drawing.Size(216, 16);
            this.chk_no_jbdz_tiem.TabIndex = 176;
            this.chk_no_jbdz_tiem.Tag = "no_jbdz_tiem";
            this.chk_no_jbdz_tiem.Text = "禁止交班对账设置查询时间(已取消)";
            this.chk_no_jbdz_tiem.UseVisualStyleBackColor = true;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(96, 68);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(89, 12);
            this.label18.TabIndex = 178;
            this.label18.Text = "销售窗口大小：";
            // 
            // chkRdmNum
            // 
            this.chkRdmNum.AutoSize = true;
            this.chkRdmNum.Location = new System.Drawing.Point(10, 29);
            this.chkRdmNum.Name = "chkRdmNum";
            this.chkRdmNum.Size = new System.Drawing.Size(144, 16);
            this.chkRdmNum.TabIndex = 158;
            this.chkRdmNum.Tag = "random_num";
            this.chkRdmNum.Text = "启用随机小票号(取消)";
            this.chkRdmNum.UseVisualStyleBackColor = true;
            this.chkRdmNum.Visible = false;
            // 
            // chkWgtMsg
            // 
            this.chkWgtMsg.AutoSize = true;
            this.chkWgtMsg.Location = new System.Drawing.Point(10, 82);
            this.chkWgtMsg.Name = "chkWgtMsg";
            this.chkWgtMsg.Size = new System.Drawing.Size(180, 16);
            this.chkWgtMsg.TabIndex = 159;
            this.chkWgtMsg.Tag = "wgt_non_pmt";
            this.chkWgtMsg.Text = "称重商品不启用称重重量提示";
            this.chkWgtMsg.UseVisualStyleBackColor = true;
            this.chkWgtMsg.Visible = false;
            // 
            // chk_iteminfo_novisble
            // 
            this.chk_iteminfo_novisble.AutoSize = true;
            this.chk_iteminfo_novisble.Location = new System.Drawing.Point(6, 23);
            this.chk_iteminfo_novisble.Name = "chk_iteminfo_novisble";
            this.chk_iteminfo_novisble.Size = new System.Drawing.Size(252, 16);
            this.chk_iteminfo_novisble.TabIndex = 173;
            this.chk_iteminfo_novisble.Tag = "iteminfo_novisble";
            this.chk_iteminfo_novisble.Text = "商品资料窗口不显示议价与折扣属性(取消)";
            this.chk_iteminfo_novisble.UseVisualStyleBackColor = true;
            // 
            // cbxBottleQtyLimit
            // 
            this.cbxBottleQtyLimit.AutoSize = true;
            this.cbxBottleQtyLimit.Location = new System.Drawing.Point(163, 48);
            this.cbxBottleQtyLimit.Name = "cbxBottleQtyLimit";
            this.cbxBottleQtyLimit.Size = new System.Drawing.Size(168, 16);
            this.cbxBottleQtyLimit.TabIndex = 165;
            this.cbxBottleQtyLimit.Text = "瓶数不能超过商品中含瓶数";
            this.cbxBottleQtyLimit.UseVisualStyleBackColor = true;
            this.cbxBottleQtyLimit.Visible = false;
            // 
            // chkDisStock
            // 
            this.chkDisStock.AutoSize = true;
            this.chkDisStock.Location = new System.Drawing.Point(10, 72);
            this.chkDisStock.Name = "chkDisStock";
            this.chkDisStock.Size = new System.Drawing.Size(156, 16);
            this.chkDisStock.TabIndex = 156;
            this.chkDisStock.Text = "商品信息不显示库存数量";
            this.chkDisStock.UseVisualStyleBackColor = true;
            this.chkDisStock.Visible = false;
            // 
            // txtBottleItemNo
            // 
            this.txtBottleItemNo.Location = new System.Drawing.Point(211, 24);
            this.txtBottleItemNo.Name = "txtBottleItemNo";
            this.txtBottleItemNo.Size = new System.Drawing.Size(100, 21);
            this.txtBottleItemNo.TabIndex = 161;
            this.txtBottleItemNo.Visible = false;
            // 
            // txtBottleDeposit
            // 
            this.txtBottleDeposit.Location = new System.Drawing.Point(109, 45);
            this.txtBottleDeposit.MaxLength = 3;
            this.txtBottleDeposit.Name = "txtBottleDeposit";
            this.txtBottleDeposit.Size = new System.Drawing.Size(34, 21);
            this.txtBottleDeposit.TabIndex = 164;
            this.txtBottleDeposit.Visible = false;
            // 
            // lblBottleDepositFront
            // 
            this.lblBottleDepositFront.AutoSize = true;
            this.lblBottleDepositFront.Location = new System.Drawing.Point(152, 29);
            this.lblBottleDepositFront.Name = "lblBottleDepositFront";
            this.lblBottleDepositFront.Size = new System.Drawing.Size(53, 12);
            this.lblBottleDepositFront.TabIndex = 160;
            this.lblBottleDepositFront.Text = "瓶子货号";
            this.lblBottleDepositFront.Visible = false;
            // 
            // lblBottleDeposit
            // 
            this.lblBottleDeposit.AutoSize = true;
            this.lblBottleDeposit.Location = new System.Drawing.Point(8, 54);
            this.lblBottleDeposit.Name = "lblBottleDeposit";
            this.lblBottleDeposit.Size = new System.Drawing.Size(95, 12);
            this.lblBottleDeposit.TabIndex = 163;
            this.lblBottleDeposit.Text = "瓶子押金(元/个)";
            this.lblBottleDeposit.Visible = false;
            // 
            // chk_display_cx_item
            // 
            this.chk_display_cx_item.AutoSize = true;
            this.chk_display_cx_item.Location = new System.Drawing.Point(232, 37);
            this.chk_display_cx_item.Name = "chk_display_cx_item";
            this.chk_display_cx_item.Size = new System.Drawing.Size(168, 16);
            this.chk_display_cx_item.TabIndex = 153;
            this.chk_display_cx_item.Tag = "display_cx_item";
            this.chk_display_cx_item.Text = "类别触屏界面显示畅销商品";
            this.chk_display_cx_item.UseVisualStyleBackColor = true;
            // 
            // chk_pos_del_item_type
            // 
            this.chk_pos_del_item_type.AutoSize = true;
            this.chk_pos_del_item_type.Location = new System.Drawing.Point(13, 14);
            this.chk_pos_del_item_type.Name = "chk_pos_del_item_type";
            this.chk_pos_del_item_type.Size = new System.Drawing.Size(192, 16);
            this.chk_pos_del_item_type.TabIndex = 140;
            this.chk_pos_del_item_type.Tag = "pos_del_item_type";
            this.chk_pos_del_item_type.Text = "按货号删除商品(否则按行删除)";
            this.chk_pos_del_item_type.UseVisualStyleBackColor = true;
            // 
            // nud_screenwait
            // 
            this.nud_screenwait.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.nud_screenwait.Location = new System.Drawing.Point(469, 149);
            this.nud_screenwait.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.nud_screenwait.Name = "nud_screenwait";
            this.nud_screenwait.Size = new System.Drawing.Size(38, 21);
            this.nud_screenwait.TabIndex = 152;
            this.nud_screenwait.Tag = "screenwait";
            this.nud_screenwait.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // nud_screensave
            // 
            this.nud_screensave.Location = new System.Drawing.Point(448, 120);
            this.nud_screensave.Name = "nud_screensave";
            this.nud_screensave.Size = new System.Drawing.Size(38, 21);
            this.nud_screensave.TabIndex = 152;
            this.nud_screensave.Tag = "screensave";
            this.nud_screensave.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nud_screensave.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(230, 155);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(245, 12);
            this.label9.TabIndex = 151;
            this.label9.Text = "结算窗口停留时间(单位:秒钟)，0则不设置：";
            // 
            // chk_study
            // 
            this.chk_study.AutoSize = true;
            this.chk_study.Location = new System.Drawing.Point(13, 59);
            this.chk_study.Name = "chk_study";
            this.chk_study.Size = new System.Drawing.Size(162, 16);
            this.chk_study.TabIndex = 146;
            this.chk_study.Tag = "study";
            this.chk_study.Text = "POS可选择进入\"培训\"状态";
            this.chk_study.UseVisualStyleBackColor = true;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(230, 129);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(221, 12);
            this.label17.TabIndex = 151;
            this.label17.Text = "屏幕保护时间(单位:分钟)，0则不设置：";
            // 
            // chk_open_drawer_pay
            // 
            this.chk_open_drawer_pay.AutoSize = true;
            this.chk_open_drawer_pay.Location = new System.Drawing.Point(13, 81);
            this.chk_open_drawer_pay.Name = "chk_open_drawer_pay";
            this.chk_open_drawer_pay.Size = new System.Drawing.Size(132, 16);
            this.chk_open_drawer_pay.TabIndex = 145;
            this.chk_open_drawer_pay.Tag = "open_drawer_pay";
            this.chk_open_drawer_pay.Text = "付款完毕后才开钱箱";
            this.chk_open_drawer_pay.UseVisualStyleBackColor = true;
            // 
            // chk_sum_item
            // 
            this.chk_sum_item.AutoSize = true;
            this.chk_sum_item.Location = new System.Drawing.Point(232, 14);
            this.chk_sum_item.Name = "chk_sum_item";
            this.chk_sum_item.Size = new System.Drawing.Size(132, 16);
            this.chk_sum_item.TabIndex = 149;
            this.chk_sum_item.Tag = "sum_item";
            this.chk_sum_item.Text = "累加相同的销售商品";
            this.chk_sum_item.UseVisualStyleBackColor = true;
            // 
            // chk_pos_gd_exit
            // 
            this.chk_pos_gd_exit.AutoSize = true;
            this.chk_pos_gd_exit.Location = new System.Drawing.Point(10, 193);
            this.chk_pos_gd_exit.Name = "chk_pos_gd_exit";
            this.chk_pos_gd_exit.Size = new System.Drawing.Size(120, 16);
            this.chk_pos_gd_exit.TabIndex = 143;
            this.chk_pos_gd_exit.Tag = "pos_gd_exit";
            this.chk_pos_gd_exit.Text = "有挂单不允许退出";
            this.chk_pos_gd_exit.UseVisualStyleBackColor = true;
            // 
            // nud_gd_maxnumber
            // 
            this.nud_gd_maxnumber.Location = new System.Drawing.Point(232, 191);
            this.nud_gd_maxnumber.Name = "nud_gd_maxnumber";
            this.nud_gd_maxnumber.Size = new System.Drawing.Size(49, 21);
            this.nud_gd_maxnumber.TabIndex = 147;
            this.nud_gd_maxnumber.Tag = "gd_maxnumber";
            this.nud_gd_maxnumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nud_gd_maxnumber.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // chk_money_descri
            // 
            this.chk_money_descri.AutoSize = true;
            this.chk_money_descri.Location = new System.Drawing.Point(13, 37);
            this.chk_money_descri.Name = "chk_money_descri";
            this.chk_money_descri.Size = new System.Drawing.Size(144, 16);
            this.chk_money_descri.TabIndex = 142;
            this.chk_money_descri.Tag = "money_descri";
            this.chk_money_descri.Text = "客显显示单笔合计金额";
            this.chk_money_descri.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(135, 195);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 12);
            this.label2.TabIndex = 139;
            this.label2.Text = "最大挂单单数：";
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.ForeColor = System.Drawing.Color.Red;
            this.labelEx3.Location = new System.Drawing.Point(359, 14);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(137, 12);
            this.labelEx3.TabIndex = 155;
            this.labelEx3.Text = "(偶数特价在结算时生效)";
            this.labelEx3.UserProperty = "";
            // 
            // tpFuncKey
            // 
            this.tpFuncKey.BackColor = System.Drawing.Color.White;
            this.tpFuncKey.Controls.Add(this.btnZjm);
            this.tpFuncKey.Controls.Add(this.label27);
            this.tpFuncKey.Controls.Add(this.btnSprt);
            this.tpFuncKey.Controls.Add(this.label26);
            this.tpFuncKey.Controls.Add(this.btnRno);
            this.tpFuncKey.Controls.Add(this.label25);
            this.tpFuncKey.Controls.Add(this.btnExp);
            this.tpFuncKey.Controls.Add(this.label24);
            this.tpFuncKey.Controls.Add(this.btnMake);
            this.tpFuncKey.Controls.Add(this.label23);
            this.tpFuncKey.Controls.Add(this.btnWdd);
            this.tpFuncKey.Controls.Add(this.label13);
            this.tpFuncKey.Controls.Add(this.btnRec);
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
            this.tpFuncKey.Size = new System.Drawing.Size(592, 403);
            this.tpFuncKey.TabIndex = 4;
            this.tpFuncKey.Text = "自定义功能键 ";
            this.tpFuncKey.UseVisualStyleBackColor = true;
            // 
            // btnZjm
            // 
            this.btnZjm.ForeColor = System.Drawing.Color.Transparent;
            this.btnZjm.Location = new System.Drawing.Point(476, 280);
            this.btnZjm.Name = "btnZjm";
            this.btnZjm.Size = new System.Drawing.Size(75, 23);
            this.btnZjm.TabIndex = 159;
            this.btnZjm.Tag = "zjm";
            this.btnZjm.Text = "j";
            this.btnZjm.UseVisualStyleBackColor = true;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.BackColor = System.Drawing.Color.Transparent;
            this.label27.Location = new System.Drawing.Point(421, 286);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(53, 12);
            this.label27.TabIndex = 166;
            this.label27.Text = "助记码：";
            // 
            // btnSprt
            // 
            this.btnSprt.ForeColor = System.Drawing.Color.Transparent;
            this.btnSprt.Location = new System.Drawing.Point(104, 280);
            this.btnSprt.Name = "btnSprt";
            this.btnSprt.Size = new System.Drawing.Size(75, 23);
            this.btnSprt.TabIndex = 141;
            this.btnSprt.Tag = "sprt";
            this.btnSprt.Text = "f";
            this.btnSprt.UseVisualStyleBackColor = true;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.BackColor = System.Drawing.Color.Transparent;
            this.label26.Location = new System.Drawing.Point(37, 286);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(65, 12);
            this.label26.TabIndex = 164;
            this.label26.Text = "单品促销：";
            // 
            // btnRno
            // 
            this.btnRno.ForeColor = System.Drawing.Color.Transparent;
            this.btnRno.Location = new System.Drawing.Point(476, 214);
            this.btnRno.Name = "btnRno";
            this.btnRno.Size = new System.Drawing.Size(75, 23);
            this.btnRno.TabIndex = 157;
            this.btnRno.Tag = "rno";
            this.btnRno.Text = "n";
            this.btnRno.UseVisualStyleBackColor = true;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.BackColor = System.Drawing.Color.Transparent;
            this.label25.Location = new System.Drawing.Point(433, 220);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(41, 12);
            this.label25.TabIndex = 162;
            this.label25.Text = "牌号：";
            // 
            // btnExp
            // 
            this.btnExp.ForeColor = System.Drawing.Color.Transparent;
            this.btnExp.Location = new System.Drawing.Point(104, 82);
            this.btnExp.Name = "btnExp";
            this.btnExp.Size = new System.Drawing.Size(75, 23);
            this.btnExp.TabIndex = 135;
            this.btnExp.Tag = "exp";
            this.btnExp.Text = "e";
            this.btnExp.UseVisualStyleBackColor = true;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.BackColor = System.Drawing.Color.Transparent;
            this.label24.Location = new System.Drawing.Point(61, 88);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(41, 12);
            this.label24.TabIndex = 160;
            this.label24.Text = "外送：";
            // 
            // btnMake
            // 
            this.btnMake.ForeColor = System.Drawing.Color.Transparent;
            this.btnMake.Location = new System.Drawing.Point(290, 148);
            this.btnMake.Name = "btnMake";
            this.btnMake.Size = new System.Drawing.Size(75, 23);
            this.btnMake.TabIndex = 146;
            this.btnMake.Tag = "make";
            this.btnMake.Text = "c";
            this.btnMake.UseVisualStyleBackColor = true;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.Location = new System.Drawing.Point(247, 154);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(41, 12);
            this.label23.TabIndex = 158;
            this.label23.Text = "做法：";
            // 
            // btnWdd
            // 
            this.btnWdd.ForeColor = System.Drawing.Color.Transparent;
            this.btnWdd.Location = new System.Drawing.Point(104, 247);
            this.btnWdd.Name = "btnWdd";
            this.btnWdd.Size = new System.Drawing.Size(75, 23);
            this.btnWdd.TabIndex = 140;
            this.btnWdd.Tag = "wdd";
            this.btnWdd.Text = "b";
            this.btnWdd.UseVisualStyleBackColor = true;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.Location = new System.Drawing.Point(49, 253);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 12);
            this.label13.TabIndex = 156;
            this.label13.Text = "微订单：";
            // 
            // btnRec
            // 
            this.btnRec.ForeColor = System.Drawing.Color.Transparent;
            this.btnRec.Location = new System.Drawing.Point(104, 214);
            this.btnRec.Name = "btnRec";
            this.btnRec.Size = new System.Drawing.Size(75, 23);
            this.btnRec.TabIndex = 139;
            this.btnRec.Tag = "Rec";
            this.btnRec.Text = "r";
            this.btnRec.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Location = new System.Drawing.Point(37, 220);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(65, 12);
            this.label12.TabIndex = 154;
            this.label12.Text = "会员充值：";
            // 
            // btnKey
            // 
            this.btnKey.ForeColor = System.Drawing.Color.Transparent;
            this.btnKey.Location = new System.Drawing.Point(104, 148);
            this.btnKey.Name = "btnKey";
            this.btnKey.Size = new System.Drawing.Size(75, 23);
            this.btnKey.TabIndex = 137;
            this.btnKey.Tag = "key";
            this.btnKey.Text = "q";
            this.btnKey.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(37, 154);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 152;
            this.label7.Text = "切换键盘：";
            // 
            // btnGsh
            // 
            this.btnGsh.ForeColor = System.Drawing.Color.Transparent;
            this.btnGsh.Location = new System.Drawing.Point(290, 115);
            this.btnGsh.Name = "btnGsh";
            this.btnGsh.Size = new System.Drawing.Size(75, 23);
            this.btnGsh.TabIndex = 145;
            this.btnGsh.Tag = "gsh";
            this.btnGsh.Text = "g";
            this.btnGsh.UseVisualStyleBackColor = true;
            // 
            // btnTot
            // 
            this.btnTot.ForeColor = System.Drawing.Color.Transparent;
            this.btnTot.Location = new System.Drawing.Point(290, 247);
            this.btnTot.Name = "btnTot";
            this.btnTot.Size = new System.Drawing.Size(75, 23);
            this.btnTot.TabIndex = 149;
            this.btnTot.Tag = "tot";
            this.btnTot.Text = "+";
            this.btnTot.UseVisualStyleBackColor = true;
            // 
            // btnHhj
            // 
            this.btnHhj.ForeColor = System.Drawing.Color.Transparent;
            this.btnHhj.Location = new System.Drawing.Point(476, 115);
            this.btnHhj.Name = "btnHhj";
            this.btnHhj.Size = new System.Drawing.Size(75, 23);
            this.btnHhj.TabIndex = 154;
            this.btnHhj.Tag = "hhj";
            this.btnHhj.Text = "h";
            this.btnHhj.UseVisualStyleBackColor = true;
            // 
            // btnGdj
            // 
            this.btnGdj.ForeColor = System.Drawing.Color.Transparent;
            this.btnGdj.Location = new System.Drawing.Point(476, 82);
            this.btnGdj.Name = "btnGdj";
            this.btnGdj.Size = new System.Drawing.Size(75, 23);
            this.btnGdj.TabIndex = 153;
            this.btnGdj.Tag = "gdj";
            this.btnGdj.Text = "p";
            this.btnGdj.UseVisualStyleBackColor = true;
            // 
            // btnGiv
            // 
            this.btnGiv.ForeColor = System.Drawing.Color.Transparent;
            this.btnGiv.Location = new System.Drawing.Point(104, 115);
            this.btnGiv.Name = "btnGiv";
            this.btnGiv.Size = new System.Drawing.Size(75, 23);
            this.btnGiv.TabIndex = 136;
            this.btnGiv.Tag = "giv";
            this.btnGiv.Text = "s";
            this.btnGiv.UseVisualStyleBackColor = true;
            // 
            // btnNum
            // 
            this.btnNum.ForeColor = System.Drawing.Color.Transparent;
            this.btnNum.Location = new System.Drawing.Point(476, 148);
            this.btnNum.Name = "btnNum";
            this.btnNum.Size = new System.Drawing.Size(75, 23);
            this.btnNum.TabIndex = 155;
            this.btnNum.Tag = "num";
            this.btnNum.Text = "*";
            this.btnNum.UseVisualStyleBackColor = true;
            // 
            // btnDsh
            // 
            this.btnDsh.ForeColor = System.Drawing.Color.Transparent;
            this.btnDsh.Location = new System.Drawing.Point(476, 49);
            this.btnDsh.Name = "btnDsh";
            this.btnDsh.Size = new System.Drawing.Size(75, 23);
            this.btnDsh.TabIndex = 152;
            this.btnDsh.Tag = "dsh";
            this.btnDsh.Text = "d";
            this.btnDsh.UseVisualStyleBackColor = true;
            // 
            // btnOpd
            // 
            this.btnOpd.ForeColor = System.Drawing.Color.Transparent;
            this.btnOpd.Location = new System.Drawing.Point(104, 181);
            this.btnOpd.Name = "btnOpd";
            this.btnOpd.Size = new System.Drawing.Size(75, 23);
            this.btnOpd.TabIndex = 138;
            this.btnOpd.Tag = "opd";
            this.btnOpd.Text = "x";
            this.btnOpd.UseVisualStyleBackColor = true;
            // 
            // btnOrd
            // 
            this.btnOrd.ForeColor = System.Drawing.Color.Transparent;
            this.btnOrd.Location = new System.Drawing.Point(290, 181);
            this.btnOrd.Name = "btnOrd";
            this.btnOrd.Size = new System.Drawing.Size(75, 23);
            this.btnOrd.TabIndex = 147;
            this.btnOrd.Tag = "ord";
            this.btnOrd.Text = "z";
            this.btnOrd.UseVisualStyleBackColor = true;
            // 
            // btnVip
            // 
            this.btnVip.ForeColor = System.Drawing.Color.Transparent;
            this.btnVip.Location = new System.Drawing.Point(476, 247);
            this.btnVip.Name = "btnVip";
            this.btnVip.Size = new System.Drawing.Size(75, 23);
            this.btnVip.TabIndex = 158;
            this.btnVip.Tag = "vip";
            this.btnVip.Text = "m";
            this.btnVip.UseVisualStyleBackColor = true;
            // 
            // btnDct
            // 
            this.btnDct.ForeColor = System.Drawing.Color.Transparent;
            this.btnDct.Location = new System.Drawing.Point(476, 16);
            this.btnDct.Name = "btnDct";
            this.btnDct.Size = new System.Drawing.Size(75, 23);
            this.btnDct.TabIndex = 151;
            this.btnDct.Tag = "dct";
            this.btnDct.Text = "o";
            this.btnDct.UseVisualStyleBackColor = true;
            // 
            // btnCan
            // 
            this.btnCan.ForeColor = System.Drawing.Color.Transparent;
            this.btnCan.Location = new System.Drawing.Point(290, 16);
            this.btnCan.Name = "btnCan";
            this.btnCan.Size = new System.Drawing.Size(75, 23);
            this.btnCan.TabIndex = 142;
            this.btnCan.Tag = "can";
            this.btnCan.Text = "u";
            this.btnCan.UseVisualStyleBackColor = true;
            // 
            // btnPrilevo
            // 
            this.btnPrilevo.ForeColor = System.Drawing.Color.Transparent;
            this.btnPrilevo.Location = new System.Drawing.Point(290, 82);
            this.btnPrilevo.Name = "btnPrilevo";
            this.btnPrilevo.Size = new System.Drawing.Size(75, 23);
            this.btnPrilevo.TabIndex = 144;
            this.btnPrilevo.Tag = "prilevo";
            this.btnPrilevo.Text = "t";
            this.btnPrilevo.UseVisualStyleBackColor = true;
            // 
            // btnDjf
            // 
            this.btnDjf.ForeColor = System.Drawing.Color.Transparent;
            this.btnDjf.Location = new System.Drawing.Point(104, 49);
            this.btnDjf.Name = "btnDjf";
            this.btnDjf.Size = new System.Drawing.Size(75, 23);
            this.btnDjf.TabIndex = 134;
            this.btnDjf.Tag = "djf";
            this.btnDjf.Text = "k";
            this.btnDjf.UseVisualStyleBackColor = true;
            // 
            // btnWgt
            // 
            this.btnWgt.ForeColor = System.Drawing.Color.Transparent;
            this.btnWgt.Location = new System.Drawing.Point(290, 280);
            this.btnWgt.Name = "btnWgt";
            this.btnWgt.Size = new System.Drawing.Size(75, 23);
            this.btnWgt.TabIndex = 150;
            this.btnWgt.Tag = "wgt";
            this.btnWgt.Text = "/";
            this.btnWgt.UseVisualStyleBackColor = true;
            // 
            // btnRet
            // 
            this.btnRet.ForeColor = System.Drawing.Color.Transparent;
            this.btnRet.Location = new System.Drawing.Point(290, 214);
            this.btnRet.Name = "btnRet";
            this.btnRet.Size = new System.Drawing.Size(75, 23);
            this.btnRet.TabIndex = 148;
            this.btnRet.Tag = "ret";
            this.btnRet.Text = "a";
            this.btnRet.UseVisualStyleBackColor = true;
            // 
            // btnDou
            // 
            this.btnDou.ForeColor = System.Drawing.Color.Transparent;
            this.btnDou.Location = new System.Drawing.Point(290, 49);
            this.btnDou.Name = "btnDou";
            this.btnDou.Size = new System.Drawing.Size(75, 23);
            this.btnDou.TabIndex = 143;
            this.btnDou.Tag = "dou";
            this.btnDou.Text = "l";
            this.btnDou.UseVisualStyleBackColor = true;
            // 
            // btnPrc
            // 
            this.btnPrc.ForeColor = System.Drawing.Color.Transparent;
            this.btnPrc.Location = new System.Drawing.Point(476, 181);
            this.btnPrc.Name = "btnPrc";
            this.btnPrc.Size = new System.Drawing.Size(75, 23);
            this.btnPrc.TabIndex = 156;
            this.btnPrc.Tag = "prc";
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
            this.btnPlu.Tag = "plu";
            this.btnPlu.Text = "enter";
            this.btnPlu.UseVisualStyleBackColor = true;
            // 
            // lblTips
            // 
            this.lblTips.BackColor = System.Drawing.Color.Transparent;
            this.lblTips.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTips.Location = new System.Drawing.Point(21, 364);
            this.lblTips.Name = "lblTips";
            this.lblTips.Size = new System.Drawing.Size(509, 36);
            this.lblTips.TabIndex = 132;
            this.lblTips.Text = "提示信息：按方向键选择功能！";
            // 
            // label82
            // 
            this.label82.AutoSize = true;
            this.label82.BackColor = System.Drawing.Color.Transparent;
            this.label82.Location = new System.Drawing.Point(211, 88);
            this.label82.Name = "label82";
            this.label82.Size = new System.Drawing.Size(77, 12);
            this.label82.TabIndex = 131;
            this.label82.Text = "非交易收入：";
            // 
            // label81
            // 
            this.label81.AutoSize = true;
            this.label81.BackColor = System.Drawing.Color.Transparent;
            this.label81.Location = new System.Drawing.Point(247, 286);
            this.label81.Name = "label81";
            this.label81.Size = new System.Drawing.Size(41, 12);
            this.label81.TabIndex = 130;
            this.label81.Text = "重量：";
            // 
            // label80
            // 
            this.label80.AutoSize = true;
            this.label80.BackColor = System.Drawing.Color.Transparent;
            this.label80.Location = new System.Drawing.Point(247, 187);
            this.label80.Name = "label80";
            this.label80.Size = new System.Drawing.Size(41, 12);
            this.label80.TabIndex = 129;
            this.label80.Text = "订货：";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Location = new System.Drawing.Point(433, 121);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(41, 12);
            this.label10.TabIndex = 128;
            this.label10.Text = "换货：";
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.BackColor = System.Drawing.Color.Transparent;
            this.label57.Location = new System.Drawing.Point(223, 121);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(65, 12);
            this.label57.TabIndex = 127;
            this.label57.Text = "挂账回款：";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.BackColor = System.Drawing.Color.Transparent;
            this.label29.Location = new System.Drawing.Point(409, 55);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(65, 12);
            this.label29.TabIndex = 112;
            this.label29.Text = "订金收取：";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.BackColor = System.Drawing.Color.Transparent;
            this.label38.Location = new System.Drawing.Point(433, 253);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(41, 12);
            this.label38.TabIndex = 124;
            this.label38.Text = "会员：";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.BackColor = System.Drawing.Color.Transparent;
            this.label39.Location = new System.Drawing.Point(247, 253);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(41, 12);
            this.label39.TabIndex = 123;
            this.label39.Text = "结算：";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.BackColor = System.Drawing.Color.Transparent;
            this.label40.Location = new System.Drawing.Point(37, 55);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(65, 12);
            this.label40.TabIndex = 122;
            this.label40.Text = "订金返还：";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.BackColor = System.Drawing.Color.Transparent;
            this.label31.Location = new System.Drawing.Point(247, 220);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(41, 12);
            this.label31.TabIndex = 121;
            this.label31.Text = "退货：";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.BackColor = System.Drawing.Color.Transparent;
            this.label32.Location = new System.Drawing.Point(433, 187);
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
            this.label46.Location = new System.Drawing.Point(49, 187);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(53, 12);
            this.label46.TabIndex = 118;
            this.label46.Text = "开钱箱：";
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.BackColor = System.Drawing.Color.Transparent;
            this.label47.Location = new System.Drawing.Point(433, 154);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(41, 12);
            this.label47.TabIndex = 117;
            this.label47.Text = "数量：";
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.BackColor = System.Drawing.Color.Transparent;
            this.label51.Location = new System.Drawing.Point(61, 121);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(41, 12);
            this.label51.TabIndex = 114;
            this.label51.Text = "赠送：";
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.BackColor = System.Drawing.Color.Transparent;
            this.label52.Location = new System.Drawing.Point(433, 88);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(41, 12);
            this.label52.TabIndex = 113;
            this.label52.Text = "挂单：";
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.BackColor = System.Drawing.Color.Transparent;
            this.label53.Location = new System.Drawing.Point(235, 55);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(53, 12);
            this.label53.TabIndex = 111;
            this.label53.Text = "营业员：";
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.BackColor = System.Drawing.Color.Transparent;
            this.label54.Location = new System.Drawing.Point(433, 22);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(41, 12);
            this.label54.TabIndex = 110;
            this.label54.Text = "折扣：";
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.BackColor = System.Drawing.Color.Transparent;
            this.label56.Location = new System.Drawing.Point(247, 22);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(41, 12);
            this.label56.TabIndex = 108;
            this.label56.Text = "删除：";
            // 
            // tpFuncKey2
            // 
            this.tpFuncKey2.BackColor = System.Drawing.Color.White;
            this.tpFuncKey2.Controls.Add(this.btnWXZ);
            this.tpFuncKey2.Controls.Add(this.label30);
            this.tpFuncKey2.Controls.Add(this.btnprt);
            this.tpFuncKey2.Controls.Add(this.label28);
            this.tpFuncKey2.Controls.Add(this.btnZFB);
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
            this.tpFuncKey2.Size = new System.Drawing.Size(592, 403);
            this.tpFuncKey2.TabIndex = 6;
            this.tpFuncKey2.Text = "自定义收银键";
            this.tpFuncKey2.UseVisualStyleBackColor = true;
            // 
            // btnWXZ
            // 
            this.btnWXZ.ForeColor = System.Drawing.Color.Transparent;
            this.btnWXZ.Location = new System.Drawing.Point(477, 186);
            this.btnWXZ.Name = "btnWXZ";
            this.btnWXZ.Size = new System.Drawing.Size(75, 23);
            this.btnWXZ.TabIndex = 230;
            this.btnWXZ.Tag = "wxz";
            this.btnWXZ.Text = "w";
            this.btnWXZ.UseVisualStyleBackColor = true;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.BackColor = System.Drawing.Color.Transparent;
            this.label30.Location = new System.Drawing.Point(409, 192);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(65, 12);
            this.label30.TabIndex = 231;
            this.label30.Text = "微信支付：";
            // 
            // btnprt
            // 
            this.btnprt.ForeColor = System.Drawing.Color.Transparent;
            this.btnprt.Location = new System.Drawing.Point(104, 186);
            this.btnprt.Name = "btnprt";
            this.btnprt.Size = new System.Drawing.Size(75, 23);
            this.btnprt.TabIndex = 213;
            this.btnprt.Tag = "prt";
            this.btnprt.Text = "p";
            this.btnprt.UseVisualStyleBackColor = true;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.BackColor = System.Drawing.Color.Transparent;
            this.label28.Location = new System.Drawing.Point(37, 192);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(65, 12);
            this.label28.TabIndex = 229;
            this.label28.Text = "整单促销：";
            // 
            // btnZFB
            // 
            this.btnZFB.ForeColor = System.Drawing.Color.Transparent;
            this.btnZFB.Location = new System.Drawing.Point(286, 186);
            this.btnZFB.Name = "btnZFB";
            this.btnZFB.Size = new System.Drawing.Size(75, 23);
            this.btnZFB.TabIndex = 218;
            this.btnZFB.Tag = "zfb";
            this.btnZFB.Text = "b";
            this.btnZFB.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.Location = new System.Drawing.Point(231, 192);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(53, 12);
            this.label14.TabIndex = 227;
            this.label14.Text = "支付宝：";
            // 
            // lblTips2
            // 
            this.lblTips2.BackColor = System.Drawing.Color.Transparent;
            this.lblTips2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTips2.Location = new System.Drawing.Point(35, 333);
            this.lblTips2.Name = "lblTips2";
            this.lblTips2.Size = new System.Drawing.Size(509, 36);
            this.lblTips2.TabIndex = 226;
            this.lblTips2.Text = "提示信息：按方向键选择功能！";
            // 
            // btnallprc
            // 
            this.btnallprc.ForeColor = System.Drawing.Color.Transparent;
            this.btnallprc.Location = new System.Drawing.Point(104, 153);
            this.btnallprc.Name = "btnallprc";
            this.btnallprc.Size = new System.Drawing.Size(75, 23);
            this.btnallprc.TabIndex = 212;
            this.btnallprc.Tag = "allprc";
            this.btnallprc.Text = "c";
            this.btnallprc.UseVisualStyleBackColor = true;
            // 
            // label94
            // 
            this.label94.AutoSize = true;
            this.label94.BackColor = System.Drawing.Color.Transparent;
            this.label94.Location = new System.Drawing.Point(37, 159);
            this.label94.Name = "label94";
            this.label94.Size = new System.Drawing.Size(65, 12);
            this.label94.TabIndex = 224;
            this.label94.Text = "整单议价：";
            // 
            // btnallcan
            // 
            this.btnallcan.ForeColor = System.Drawing.Color.Transparent;
            this.btnallcan.Location = new System.Drawing.Point(476, 153);
            this.btnallcan.Name = "btnallcan";
            this.btnallcan.Size = new System.Drawing.Size(75, 23);
            this.btnallcan.TabIndex = 222;
            this.btnallcan.Tag = "allcan";
            this.btnallcan.Text = "x";
            this.btnallcan.UseVisualStyleBackColor = true;
            // 
            // label93
            // 
            this.label93.AutoSize = true;
            this.label93.BackColor = System.Drawing.Color.Transparent;
            this.label93.Location = new System.Drawing.Point(409, 159);
            this.label93.Name = "label93";
            this.label93.Size = new System.Drawing.Size(65, 12);
            this.label93.TabIndex = 222;
            this.label93.Text = "整单取消：";
            // 
            // btnalldis
            // 
            this.btnalldis.ForeColor = System.Drawing.Color.Transparent;
            this.btnalldis.Location = new System.Drawing.Point(286, 153);
            this.btnalldis.Name = "btnalldis";
            this.btnalldis.Size = new System.Drawing.Size(75, 23);
            this.btnalldis.TabIndex = 217;
            this.btnalldis.Tag = "alldis";
            this.btnalldis.Text = "z";
            this.btnalldis.UseVisualStyleBackColor = true;
            // 
            // label92
            // 
            this.label92.AutoSize = true;
            this.label92.BackColor = System.Drawing.Color.Transparent;
            this.label92.Location = new System.Drawing.Point(219, 159);
            this.label92.Name = "label92";
            this.label92.Size = new System.Drawing.Size(65, 12);
            this.label92.TabIndex = 220;
            this.label92.Text = "整单折扣：";
            // 
            // btnorder
            // 
            this.btnorder.ForeColor = System.Drawing.Color.Transparent;
            this.btnorder.Location = new System.Drawing.Point(286, 120);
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
            this.label91.Location = new System.Drawing.Point(243, 126);
            this.label91.Name = "label91";
            this.label91.Size = new System.Drawing.Size(41, 12);
            this.label91.TabIndex = 218;
            this.label91.Text = "订金：";
            // 
            // btngwq
            // 
            this.btngwq.ForeColor = System.Drawing.Color.Transparent;
            this.btngwq.Location = new System.Drawing.Point(476, 87);
            this.btngwq.Name = "btngwq";
            this.btngwq.Size = new System.Drawing.Size(75, 23);
            this.btngwq.TabIndex = 220;
            this.btngwq.Tag = "gwq";
            this.btngwq.Text = "e";
            this.btngwq.UseVisualStyleBackColor = true;
            // 
            // btnsav
            // 
            this.btnsav.ForeColor = System.Drawing.Color.Transparent;
            this.btnsav.Location = new System.Drawing.Point(476, 54);
            this.btnsav.Name = "btnsav";
            this.btnsav.Size = new System.Drawing.Size(75, 23);
            this.btnsav.TabIndex = 219;
            this.btnsav.Tag = "sav";
            this.btnsav.Text = "f";
            this.btnsav.UseVisualStyleBackColor = true;
            // 
            // btnpayother
            // 
            this.btnpayother.ForeColor = System.Drawing.Color.Transparent;
            this.btnpayother.Location = new System.Drawing.Point(476, 120);
            this.btnpayother.Name = "btnpayother";
            this.btnpayother.Size = new System.Drawing.Size(75, 23);
            this.btnpayother.TabIndex = 221;
            this.btnpayother.Tag = "payother";
            this.btnpayother.Text = ",";
            this.btnpayother.UseVisualStyleBackColor = true;
            // 
            // btncek
            // 
            this.btncek.ForeColor = System.Drawing.Color.Transparent;
            this.btncek.Location = new System.Drawing.Point(286, 87);
            this.btncek.Name = "btncek";
            this.btncek.Size = new System.Drawing.Size(75, 23);
            this.btncek.TabIndex = 215;
            this.btncek.Tag = "cek";
            this.btncek.Text = "v";
            this.btncek.UseVisualStyleBackColor = true;
            // 
            // btngua
            // 
            this.btngua.ForeColor = System.Drawing.Color.Transparent;
            this.btngua.Location = new System.Drawing.Point(104, 120);
            this.btngua.Name = "btngua";
            this.btngua.Size = new System.Drawing.Size(75, 23);
            this.btngua.TabIndex = 211;
            this.btngua.Tag = "gua";
            this.btngua.Text = "i";
            this.btngua.UseVisualStyleBackColor = true;
            // 
            // btncdt
            // 
            this.btncdt.ForeColor = System.Drawing.Color.Transparent;
            this.btncdt.Location = new System.Drawing.Point(104, 87);
            this.btncdt.Name = "btncdt";
            this.btncdt.Size = new System.Drawing.Size(75, 23);
            this.btncdt.TabIndex = 210;
            this.btncdt.Tag = "cdt";
            this.btncdt.Text = "y";
            this.btncdt.UseVisualStyleBackColor = true;
            // 
            // label90
            // 
            this.label90.AutoSize = true;
            this.label90.BackColor = System.Drawing.Color.Transparent;
            this.label90.Location = new System.Drawing.Point(61, 126);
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
            this.btnjf.TabIndex = 214;
            this.btnjf.Tag = "jf";
            this.btnjf.Text = "j";
            this.btnjf.UseVisualStyleBackColor = true;
            // 
            // btnRmb
            // 
            this.btnRmb.ForeColor = System.Drawing.Color.Transparent;
            this.btnRmb.Location = new System.Drawing.Point(104, 54);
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
            this.label89.Location = new System.Drawing.Point(421, 93);
            this.label89.Name = "label89";
            this.label89.Size = new System.Drawing.Size(53, 12);
            this.label89.TabIndex = 208;
            this.label89.Text = "购物券：";
            // 
            // label88
            // 
            this.label88.AutoSize = true;
            this.label88.BackColor = System.Drawing.Color.Transparent;
            this.label88.Location = new System.Drawing.Point(397, 60);
            this.label88.Name = "label88";
            this.label88.Size = new System.Drawing.Size(77, 12);
            this.label88.TabIndex = 207;
            this.label88.Text = "储值卡付款：";
            // 
            // label87
            // 
            this.label87.AutoSize = true;
            this.label87.BackColor = System.Drawing.Color.Transparent;
            this.label87.Location = new System.Drawing.Point(409, 126);
            this.label87.Name = "label87";
            this.label87.Size = new System.Drawing.Size(65, 12);
            this.label87.TabIndex = 206;
            this.label87.Text = "付款方式：";
            // 
            // label86
            // 
            this.label86.AutoSize = true;
            this.label86.BackColor = System.Drawing.Color.Transparent;
            this.label86.Location = new System.Drawing.Point(243, 93);
            this.label86.Name = "label86";
            this.label86.Size = new System.Drawing.Size(41, 12);
            this.label86.TabIndex = 205;
            this.label86.Text = "支票：";
            // 
            // label84
            // 
            this.label84.AutoSize = true;
            this.label84.BackColor = System.Drawing.Color.Transparent;
            this.label84.Location = new System.Drawing.Point(219, 60);
            this.label84.Name = "label84";
            this.label84.Size = new System.Drawing.Size(65, 12);
            this.label84.TabIndex = 204;
            this.label84.Text = "积分付款：";
            // 
            // label83
            // 
            this.label83.AutoSize = true;
            this.label83.BackColor = System.Drawing.Color.Transparent;
            this.label83.Location = new System.Drawing.Point(49, 93);
            this.label83.Name = "label83";
            this.label83.Size = new System.Drawing.Size(53, 12);
            this.label83.TabIndex = 203;
            this.label83.Text = "银行卡：";
            // 
            // label79
            // 
            this.label79.AutoSize = true;
            this.label79.BackColor = System.Drawing.Color.Transparent;
            this.label79.Location = new System.Drawing.Point(49, 60);
            this.label79.Name = "label79";
            this.label79.Size = new System.Drawing.Size(53, 12);
            this.label79.TabIndex = 202;
            this.label79.Text = "人民币：";
            // 
            // tpPluKey
            // 
            this.tpPluKey.BackColor = System.Drawing.Color.White;
            this.tpPluKey.Controls.Add(this.btnAdd);
            this.tpPluKey.Controls.Add(this.upTop);
            this.tpPluKey.Controls.Add(this.txtDays);
            this.tpPluKey.Controls.Add(this.labelEx1);
            this.tpPluKey.Controls.Add(this.btnKeyAdd);
            this.tpPluKey.Controls.Add(this.btnKeyDelete);
            this.tpPluKey.Controls.Add(this.btnKeySelect);
            this.tpPluKey.Controls.Add(this.dgvItem);
            this.tpPluKey.ForeColor = System.Drawing.Color.Black;
            this.tpPluKey.Location = new System.Drawing.Point(4, 26);
            this.tpPluKey.Name = "tpPluKey";
            this.tpPluKey.Padding = new System.Windows.Forms.Padding(3);
            this.tpPluKey.Size = new System.Drawing.Size(592, 403);
            this.tpPluKey.TabIndex = 5;
            this.tpPluKey.Text = "畅销商品  ";
            this.tpPluKey.UseVisualStyleBackColor = true;
            // 
            // btnAdd
            // 
            this.btnAdd.ForeColor = System.Drawing.Color.Transparent;
            this.btnAdd.Location = new System.Drawing.Point(361, 371);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(65, 23);
            this.btnAdd.TabIndex = 7;
            this.btnAdd.Text = "增加(&A)";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // upTop
            // 
            this.upTop.AllowDrop = true;
            this.upTop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.upTop.ForeColor = System.Drawing.Color.Red;
            this.upTop.Location = new System.Drawing.Point(164, 373);
            this.upTop.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.upTop.Name = "upTop";
            this.upTop.Size = new System.Drawing.Size(39, 21);
            this.upTop.TabIndex = 6;
            this.upTop.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // txtDays
            // 
            this.txtDays.ForeColor = System.Drawing.Color.Red;
            this.txtDays.Location = new System.Drawing.Point(68, 373);
            this.txtDays.MaxLength = 3;
            this.txtDays.Name = "txtDays";
            this.txtDays.Size = new System.Drawing.Size(34, 21);
            this.txtDays.TabIndex = 5;
            this.txtDays.Text = "30";
            this.txtDays.TextType = EVMETOR.Renbenor.ExControls.InputType.IntegerNumber;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.ForeColor = System.Drawing.Color.Red;
            this.labelEx1.Location = new System.Drawing.Point(6, 376);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(263, 12);
            this.labelEx1.TabIndex = 4;
            this.labelEx1.Text = "畅销商品为      天内销量前       的商品信息";
            this.labelEx1.UserProperty = "";
            // 
            // btnKeyAdd
            // 
            this.btnKeyAdd.ForeColor = System.Drawing.Color.Transparent;
            this.btnKeyAdd.Location = new System.Drawing.Point(274, 371);
            this.btnKeyAdd.Name = "btnKeyAdd";
            this.btnKeyAdd.Size = new System.Drawing.Size(85, 23);
            this.btnKeyAdd.TabIndex = 3;
            this.btnKeyAdd.Text = "畅销商品(&C)";
            this.btnKeyAdd.UseVisualStyleBackColor = true;
            this.btnKeyAdd.Click += new System.EventHandler(this.btnKeyAdd_Click);
            // 
            // btnKeyDelete
            // 
            this.btnKeyDelete.ForeColor = System.Drawing.Color.Transparent;
            this.btnKeyDelete.Location = new System.Drawing.Point(515, 371);
            this.btnKeyDelete.Name = "btnKeyDelete";
            this.btnKeyDelete.Size = new System.Drawing.Size(69, 23);
            this.btnKeyDelete.TabIndex = 2;
            this.btnKeyDelete.Text = "删除(&D)";
            this.btnKeyDelete.UseVisualStyleBackColor = true;
            this.btnKeyDelete.Click += new System.EventHandler(this.btnKeyDelete_Click);
            // 
            // btnKeySelect
            // 
            this.btnKeySelect.ForeColor = System.Drawing.Color.Transparent;
            this.btnKeySelect.Location = new System.Drawing.Point(428, 371);
            this.btnKeySelect.Name = "btnKeySelect";
            this.btnKeySelect.Size = new System.Drawing.Size(85, 23);
            this.btnKeySelect.TabIndex = 1;
            this.btnKeySelect.Text = "商品选择(&E)";
            this.btnKeySelect.UseVisualStyleBackColor = true;
            this.btnKeySelect.Click += new System.EventHandler(this.btnKeySelect_Click);
            // 
            // dgvItem
            // 
            this.dgvItem.AllowUserToAddRows = false;
            this.dgvItem.AllowUserToDeleteRows = false;
            this.dgvItem.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dgvItem.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvItem.BackFocusIfCheckFail = false;
            this.dgvItem.BackgroundColor = System.Drawing.Color.White;
            this.dgvItem.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvItem.CellEnterMode = EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewRowCellEnterMode.Inner;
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
            this.dgvItem.EnableHeadersVisualStyles = false;
            this.dgvItem.FooterVisible = false;
            this.dgvItem.InputTextBoxColumnMaxLength = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("dgvItem.InputTextBoxColumnMaxLength")));
            this.dgvItem.IsDataLoading = false;
            this.dgvItem.Location = new System.Drawing.Point(6, 6);
            this.dgvItem.Name = "dgvItem";
            this.dgvItem.RowHeadersVisible = false;
            this.dgvItem.RowNoVisible = true;
            this.dgvItem.RowTemplate.Height = 23;
            this.dgvItem.Size = new System.Drawing.Size(580, 352);
            this.dgvItem.SortName = null;
            this.dgvItem.TabIndex = 0;
            this.dgvItem.VirtualMode = true;
            this.dgvItem.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvItem_CellEndEdit);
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
            treeNode5.Name = "tvSale";
            treeNode5.Text = "收银参数设置";
            treeNode6.Name = "tvFuncKey";
            treeNode6.Text = "自定义功能键";
            treeNode7.Name = "tvFuncKey2";
            treeNode7.Text = "自定义收银键";
            treeNode8.Name = "tvPluKey";
            treeNode8.Text = "畅销商品设置";
            this.tvMain.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode5,
            treeNode6,
            treeNode7,
            treeNode8});
            this.tvMain.ShowLines = false;
            this.tvMain.Size = new System.Drawing.Size(130, 429);
            this.tvMain.TabIndex = 3;
            this.tvMain.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvMain_AfterSelect);
            // 
            // lblDfltWh
            // 
            this.lblDfltWh.AutoSize = true;
            this.lblDfltWh.BackColor = System.Drawing.Color.Transparent;
            this.lblDfltWh.Location = new System.Drawing.Point(11, 221);
            this.lblDfltWh.Name = "lblDfltWh";
            this.lblDfltWh.Size = new System.Drawing.Size(101, 12);
            this.lblDfltWh.TabIndex = 178;
            this.lblDfltWh.Text = "默认源材料仓库：\r\n";
            this.lblDfltWh.UserProperty = "";
            // 
            // cbbDfltWh
            // 
            this.cbbDfltWh.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbDfltWh.FormattingEnabled = true;
            this.cbbDfltWh.Location = new System.Drawing.Point(118, 217);
            this.cbbDfltWh.Name = "cbbDfltWh";
            this.cbbDfltWh.Size = new System.Drawing.Size(121, 20);
            this.cbbDfltWh.TabIndex = 179;
            this.cbbDfltWh.Tag = "default_raw_branch";
            // 
            // FrmMivotorSettingForPOS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(757, 549);
            this.Name = "FrmMivotorSettingForPOS";
            this.Text = "收银参数设置";
            this.Load += new System.EventHandler(this.FrmMivotorSettingForPOS_Load);
            this.pnlMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.tcnMain.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updownGift)).EndInit();
            this.tpHigh.ResumeLayout(false);
            this.pnlReturn.ResumeLayout(false);
            this.pnlReturn.PerformLayout();
            this.groupBoxEx2.ResumeLayout(false);
            this.groupBoxEx2.PerformLayout();
            this.pnlVip.ResumeLayout(false);
            this.pnlVip.PerformLayout();
            this.pnlPrice.ResumeLayout(false);
            this.pnlPrice.PerformLayout();
            this.groupBoxEx1.ResumeLayout(false);
            this.groupBoxEx1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_sp_vaild_Day)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_pos_order_modify)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_pos_order_destroy)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_pos_deal_max_amt)).EndInit();
            this.tpLog.ResumeLayout(false);
            this.tpLog.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tpOther.ResumeLayout(false);
            this.pnlWeight.ResumeLayout(false);
            this.pnlWeight.PerformLayout();
            this.pnlFormat.ResumeLayout(false);
            this.pnlFormat.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_show_item_amt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_show_item_qty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_show_item_price)).EndInit();
            this.pnlPos.ResumeLayout(false);
            this.pnlPos.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_screenwait)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_screensave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_gd_maxnumber)).EndInit();
            this.tpFuncKey.ResumeLayout(false);
            this.tpFuncKey.PerformLayout();
            this.tpFuncKey2.ResumeLayout(false);
            this.tpFuncKey2.PerformLayout();
            this.tpPluKey.ResumeLayout(false);
            this.tpPluKey.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
