namespace EVMETOR.FOOD.Client
{
    partial class FrmMenu
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMenu));
            this.tplMain = new EVMETOR.Renbenor.ExControls.TableLayoutPanelEx(this.components);
            this.tlphead = new EVMETOR.Renbenor.ExControls.TableLayoutPanelEx(this.components);
            this.plMenuHead = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.plLogo = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.tlpMain = new EVMETOR.Renbenor.ExControls.TableLayoutPanelEx(this.components);
            this.tlpLeft = new EVMETOR.Renbenor.ExControls.TableLayoutPanelEx(this.components);
            this.picUp = new EVMETOR.Renbenor.ExControls.PictureBoxEx(this.components);
            this.plMainMenu = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.tlpfoot = new EVMETOR.Renbenor.ExControls.TableLayoutPanelEx(this.components);
            this.picClose = new EVMETOR.Renbenor.ExControls.PictureBoxEx(this.components);
            this.tlpMainMenu = new EVMETOR.Renbenor.ExControls.TableLayoutPanelEx(this.components);
            this.tableLayoutPanelEx1 = new EVMETOR.Renbenor.ExControls.TableLayoutPanelEx(this.components);
            this.btnPOSSys = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnSYSsys = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnDCMSys = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnPOSSale = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnVIPSys = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnSTMSys = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnWSSys = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnOLnSys = new EVMETOR.Win.Controls.ButtonForPos();
            this.pnlFunc = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.tblRightMenu = new EVMETOR.Renbenor.ExControls.TableLayoutPanelEx(this.components);
            this.buttonForPos8 = new EVMETOR.Win.Controls.ButtonForPos();
            this.panelEx1 = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.buttonForPos7 = new EVMETOR.Win.Controls.ButtonForPos();
            this.buttonForPos1 = new EVMETOR.Win.Controls.ButtonForPos();
            this.buttonForPos6 = new EVMETOR.Win.Controls.ButtonForPos();
            this.buttonForPos2 = new EVMETOR.Win.Controls.ButtonForPos();
            this.buttonForPos5 = new EVMETOR.Win.Controls.ButtonForPos();
            this.buttonForPos3 = new EVMETOR.Win.Controls.ButtonForPos();
            this.buttonForPos4 = new EVMETOR.Win.Controls.ButtonForPos();
            this.panelEx2 = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.panelEx4 = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.panelEx5 = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.panelEx6 = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.panelEx7 = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.panelEx8 = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.panelEx9 = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.panelEx10 = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.panelEx11 = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.panelEx12 = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.panelEx13 = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.panelEx14 = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.panelEx15 = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.panelEx3 = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.tlpSubMenu = new EVMETOR.Renbenor.ExControls.TableLayoutPanelEx(this.components);
            this.btnRtnMenu = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnSubMenu14 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnSubMenu13 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnSubMenu12 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnSubMenu11 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnSubMenu10 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnSubMenu9 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnSubMenu8 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnSubMenu7 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnSubMenu6 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnSubMenu5 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnSubMenu4 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnSubMenu3 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnSubMenu2 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnSubMenu1 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnSubMenu0 = new EVMETOR.Win.Controls.ButtonForPos();
            this.lbType = new System.Windows.Forms.Label();
            this.tplMain.SuspendLayout();
            this.tlphead.SuspendLayout();
            this.plMenuHead.SuspendLayout();
            this.tlpMain.SuspendLayout();
            this.tlpLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picUp)).BeginInit();
            this.tlpfoot.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).BeginInit();
            this.tlpMainMenu.SuspendLayout();
            this.tableLayoutPanelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPOSSys)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSYSsys)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDCMSys)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPOSSale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVIPSys)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSTMSys)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnWSSys)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOLnSys)).BeginInit();
            this.pnlFunc.SuspendLayout();
            this.tblRightMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos4)).BeginInit();
            this.tlpSubMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnRtnMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSubMenu14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSubMenu13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSubMenu12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSubMenu11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSubMenu10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSubMenu9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSubMenu8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSubMenu7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSubMenu6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSubMenu5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSubMenu4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSubMenu3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSubMenu2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSubMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSubMenu0)).BeginInit();
            this.SuspendLayout();
            // 
            // tplMain
            // 
            this.tplMain.BackColor = System.Drawing.Color.Transparent;
            this.tplMain.ColumnCount = 1;
            this.tplMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tplMain.Controls.Add(this.tlphead, 0, 0);
            this.tplMain.Controls.Add(this.tlpMain, 0, 1);
            this.tplMain.Controls.Add(this.tlpfoot, 0, 2);
            this.tplMain.Location = new System.Drawing.Point(12, 12);
            this.tplMain.Name = "tplMain";
            this.tplMain.RowCount = 3;
            this.tplMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 19.7936F));
            this.tplMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 65.22465F));
            this.tplMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.98174F));
            this.tplMain.Size = new System.Drawing.Size(520, 532);
            this.tplMain.TabIndex = 0;
            // 
            // tlphead
            // 
            this.tlphead.ColumnCount = 4;
            this.tlphead.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tlphead.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.tlphead.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlphead.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tlphead.Controls.Add(this.plMenuHead, 1, 0);
            this.tlphead.Controls.Add(this.plLogo, 3, 0);
            this.tlphead.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlphead.Location = new System.Drawing.Point(3, 3);
            this.tlphead.Name = "tlphead";
            this.tlphead.RowCount = 1;
            this.tlphead.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlphead.Size = new System.Drawing.Size(514, 99);
            this.tlphead.TabIndex = 0;
            // 
            // plMenuHead
            // 
            this.plMenuHead.BackColor = System.Drawing.Color.Transparent;
            this.plMenuHead.BackgroundImage = global::EVMETOR.FOOD.Client.Properties.Resources.logo;
            this.plMenuHead.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.plMenuHead.BorderColor = System.Drawing.Color.Transparent;
            this.plMenuHead.BorderType = System.Windows.Forms.DockStyle.None;
            this.plMenuHead.Controls.Add(this.lbType);
            this.plMenuHead.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plMenuHead.Location = new System.Drawing.Point(113, 3);
            this.plMenuHead.Name = "plMenuHead";
            this.plMenuHead.Size = new System.Drawing.Size(135, 93);
            this.plMenuHead.TabIndex = 0;
            // 
            // plLogo
            // 
            this.plLogo.BackColor = System.Drawing.Color.Transparent;
            this.plLogo.BackgroundImage = global::EVMETOR.FOOD.Client.Properties.Resources.evmetor1;
            this.plLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.plLogo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.plLogo.BorderType = System.Windows.Forms.DockStyle.None;
            this.plLogo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plLogo.Location = new System.Drawing.Point(334, 3);
            this.plLogo.Name = "plLogo";
            this.plLogo.Size = new System.Drawing.Size(177, 93);
            this.plLogo.TabIndex = 0;
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 2;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 17.50973F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 82.49027F));
            this.tlpMain.Controls.Add(this.tlpLeft, 0, 0);
            this.tlpMain.Controls.Add(this.plMainMenu, 1, 0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(3, 108);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 1;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.Size = new System.Drawing.Size(514, 340);
            this.tlpMain.TabIndex = 3;
            // 
            // tlpLeft
            // 
            this.tlpLeft.ColumnCount = 1;
            this.tlpLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpLeft.Controls.Add(this.picUp, 0, 0);
            this.tlpLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpLeft.Location = new System.Drawing.Point(3, 3);
            this.tlpLeft.Name = "tlpLeft";
            this.tlpLeft.RowCount = 2;
            this.tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30.55556F));
            this.tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 69.44444F));
            this.tlpLeft.Size = new System.Drawing.Size(84, 334);
            this.tlpLeft.TabIndex = 1;
            // 
            // picUp
            // 
            this.picUp.BackColor = System.Drawing.Color.Transparent;
            this.picUp.Image = global::EVMETOR.FOOD.Client.Properties.Resources.up;
            this.picUp.Location = new System.Drawing.Point(3, 3);
            this.picUp.Name = "picUp";
            this.picUp.Size = new System.Drawing.Size(77, 81);
            this.picUp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picUp.TabIndex = 2;
            this.picUp.TabStop = false;
            this.picUp.Visible = false;
            this.picUp.Click += new System.EventHandler(this.picture_Click);
            // 
            // plMainMenu
            // 
            this.plMainMenu.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.plMainMenu.BorderType = System.Windows.Forms.DockStyle.None;
            this.plMainMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plMainMenu.Location = new System.Drawing.Point(93, 3);
            this.plMainMenu.Name = "plMainMenu";
            this.plMainMenu.Size = new System.Drawing.Size(418, 334);
            this.plMainMenu.TabIndex = 2;
            // 
            // tlpfoot
            // 
            this.tlpfoot.ColumnCount = 2;
            this.tlpfoot.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 77.01376F));
            this.tlpfoot.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.98625F));
            this.tlpfoot.Controls.Add(this.picClose, 1, 0);
            this.tlpfoot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpfoot.Location = new System.Drawing.Point(3, 454);
            this.tlpfoot.Name = "tlpfoot";
            this.tlpfoot.RowCount = 1;
            this.tlpfoot.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpfoot.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpfoot.Size = new System.Drawing.Size(514, 75);
            this.tlpfoot.TabIndex = 2;
            // 
            // picClose
            // 
            this.picClose.BackColor = System.Drawing.Color.Transparent;
            this.picClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picClose.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picClose.Image = global::EVMETOR.FOOD.Client.Properties.Resources.close;
            this.picClose.Location = new System.Drawing.Point(398, 3);
            this.picClose.Name = "picClose";
            this.picClose.Size = new System.Drawing.Size(113, 69);
            this.picClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picClose.TabIndex = 0;
            this.picClose.TabStop = false;
            this.picClose.Click += new System.EventHandler(this.picture_Click);
            // 
            // tlpMainMenu
            // 
            this.tlpMainMenu.BackColor = System.Drawing.Color.Transparent;
            this.tlpMainMenu.ColumnCount = 3;
            this.tlpMainMenu.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.tlpMainMenu.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 2F));
            this.tlpMainMenu.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 28F));
            this.tlpMainMenu.Controls.Add(this.tableLayoutPanelEx1, 0, 0);
            this.tlpMainMenu.Controls.Add(this.pnlFunc, 2, 0);
            this.tlpMainMenu.Location = new System.Drawing.Point(544, 220);
            this.tlpMainMenu.Name = "tlpMainMenu";
            this.tlpMainMenu.RowCount = 1;
            this.tlpMainMenu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMainMenu.Size = new System.Drawing.Size(449, 324);
            this.tlpMainMenu.TabIndex = 1;
            // 
            // tableLayoutPanelEx1
            // 
            this.tableLayoutPanelEx1.ColumnCount = 2;
            this.tableLayoutPanelEx1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelEx1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelEx1.Controls.Add(this.btnPOSSys, 1, 2);
            this.tableLayoutPanelEx1.Controls.Add(this.btnSYSsys, 0, 3);
            this.tableLayoutPanelEx1.Controls.Add(this.btnDCMSys, 0, 2);
            this.tableLayoutPanelEx1.Controls.Add(this.btnPOSSale, 0, 0);
            this.tableLayoutPanelEx1.Controls.Add(this.btnVIPSys, 1, 0);
            this.tableLayoutPanelEx1.Controls.Add(this.btnSTMSys, 0, 1);
            this.tableLayoutPanelEx1.Controls.Add(this.btnWSSys, 1, 1);
            this.tableLayoutPanelEx1.Controls.Add(this.btnOLnSys, 1, 3);
            this.tableLayoutPanelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelEx1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelEx1.Name = "tableLayoutPanelEx1";
            this.tableLayoutPanelEx1.RowCount = 4;
            this.tableLayoutPanelEx1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelEx1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelEx1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelEx1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelEx1.Size = new System.Drawing.Size(308, 318);
            this.tableLayoutPanelEx1.TabIndex = 2;
            // 
            // btnPOSSys
            // 
            this.btnPOSSys.BackColor = System.Drawing.Color.Transparent;
            this.btnPOSSys.BaseColor = System.Drawing.Color.Gray;
            this.btnPOSSys.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnPOSSys.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnPOSSys.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnPOSSys.Image = global::EVMETOR.FOOD.Client.Properties.Resources.brcManage1024;
            this.btnPOSSys.IsDirection = false;
            this.btnPOSSys.IsDrawBorder = true;
            this.btnPOSSys.IsGrass = false;
            this.btnPOSSys.Location = new System.Drawing.Point(157, 161);
            this.btnPOSSys.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnPOSSys.MyForeColor = System.Drawing.Color.Empty;
            this.btnPOSSys.MyText = "门店管理";
            this.btnPOSSys.Name = "btnPOSSys";
            this.btnPOSSys.Size = new System.Drawing.Size(148, 73);
            this.btnPOSSys.TabIndex = 5;
            this.btnPOSSys.TabStop = false;
            this.btnPOSSys.Tag = "POSSys";
            this.btnPOSSys.UpFont = new System.Drawing.Font("宋体", 10F);
            this.btnPOSSys.Click += new System.EventHandler(this.Menu_Click);
            // 
            // btnSYSsys
            // 
            this.btnSYSsys.BackColor = System.Drawing.Color.Transparent;
            this.btnSYSsys.BaseColor = System.Drawing.Color.Snow;
            this.btnSYSsys.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSYSsys.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnSYSsys.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnSYSsys.Image = global::EVMETOR.FOOD.Client.Properties.Resources.sysManage1024;
            this.btnSYSsys.IsDirection = false;
            this.btnSYSsys.IsDrawBorder = true;
            this.btnSYSsys.IsGrass = false;
            this.btnSYSsys.Location = new System.Drawing.Point(3, 240);
            this.btnSYSsys.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnSYSsys.MyForeColor = System.Drawing.Color.Empty;
            this.btnSYSsys.MyText = "系统管理";
            this.btnSYSsys.Name = "btnSYSsys";
            this.btnSYSsys.Size = new System.Drawing.Size(148, 75);
            this.btnSYSsys.TabIndex = 6;
            this.btnSYSsys.TabStop = false;
            this.btnSYSsys.Tag = "SYSsys";
            this.btnSYSsys.UpFont = new System.Drawing.Font("宋体", 10F);
            this.btnSYSsys.Click += new System.EventHandler(this.Menu_Click);
            // 
            // btnDCMSys
            // 
            this.btnDCMSys.BackColor = System.Drawing.Color.Transparent;
            this.btnDCMSys.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.btnDCMSys.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnDCMSys.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnDCMSys.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnDCMSys.Image = global::EVMETOR.FOOD.Client.Properties.Resources.dcmManage1024;
            this.btnDCMSys.IsDirection = false;
            this.btnDCMSys.IsDrawBorder = true;
            this.btnDCMSys.IsGrass = false;
            this.btnDCMSys.Location = new System.Drawing.Point(3, 161);
            this.btnDCMSys.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnDCMSys.MyForeColor = System.Drawing.Color.Empty;
            this.btnDCMSys.MyText = "连锁配送";
            this.btnDCMSys.Name = "btnDCMSys";
            this.btnDCMSys.Size = new System.Drawing.Size(148, 73);
            this.btnDCMSys.TabIndex = 4;
            this.btnDCMSys.TabStop = false;
            this.btnDCMSys.Tag = "DCMSys";
            this.btnDCMSys.UpFont = new System.Drawing.Font("宋体", 10F);
            this.btnDCMSys.Click += new System.EventHandler(this.Menu_Click);
            // 
            // btnPOSSale
            // 
            this.btnPOSSale.BackColor = System.Drawing.Color.Transparent;
            this.btnPOSSale.BaseColor = System.Drawing.Color.Transparent;
            this.btnPOSSale.BeginColor = System.Drawing.Color.Transparent;
            this.btnPOSSale.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnPOSSale.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnPOSSale.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnPOSSale.Image = global::EVMETOR.FOOD.Client.Properties.Resources.posSale1024;
            this.btnPOSSale.IsDirection = false;
            this.btnPOSSale.IsDrawBorder = false;
            this.btnPOSSale.IsGrass = false;
            this.btnPOSSale.Location = new System.Drawing.Point(3, 3);
            this.btnPOSSale.MyFont = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPOSSale.MyForeColor = System.Drawing.Color.Empty;
            this.btnPOSSale.MyText = "销售收银";
            this.btnPOSSale.Name = "btnPOSSale";
            this.btnPOSSale.Size = new System.Drawing.Size(148, 73);
            this.btnPOSSale.TabIndex = 0;
            this.btnPOSSale.TabStop = false;
            this.btnPOSSale.Tag = "POSSale";
            this.btnPOSSale.UpFont = new System.Drawing.Font("宋体", 10F);
            this.btnPOSSale.Click += new System.EventHandler(this.Menu_Click);
            // 
            // btnVIPSys
            // 
            this.btnVIPSys.BackColor = System.Drawing.Color.Transparent;
            this.btnVIPSys.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.btnVIPSys.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnVIPSys.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnVIPSys.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnVIPSys.Image = global::EVMETOR.FOOD.Client.Properties.Resources.vipManage1024;
            this.btnVIPSys.IsDirection = false;
            this.btnVIPSys.IsDrawBorder = true;
            this.btnVIPSys.IsGrass = false;
            this.btnVIPSys.Location = new System.Drawing.Point(157, 3);
            this.btnVIPSys.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnVIPSys.MyForeColor = System.Drawing.Color.Empty;
            this.btnVIPSys.MyText = "会员管理";
            this.btnVIPSys.Name = "btnVIPSys";
            this.btnVIPSys.Size = new System.Drawing.Size(148, 73);
            this.btnVIPSys.TabIndex = 1;
            this.btnVIPSys.TabStop = false;
            this.btnVIPSys.Tag = "VIPSys";
            this.btnVIPSys.UpFont = new System.Drawing.Font("宋体", 10F);
            this.btnVIPSys.Click += new System.EventHandler(this.Menu_Click);
            // 
            // btnSTMSys
            // 
            this.btnSTMSys.BackColor = System.Drawing.Color.Transparent;
            this.btnSTMSys.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnSTMSys.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSTMSys.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnSTMSys.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnSTMSys.Image = global::EVMETOR.FOOD.Client.Properties.Resources.stmManage1024;
            this.btnSTMSys.IsDirection = false;
            this.btnSTMSys.IsDrawBorder = true;
            this.btnSTMSys.IsGrass = false;
            this.btnSTMSys.Location = new System.Drawing.Point(3, 82);
            this.btnSTMSys.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnSTMSys.MyForeColor = System.Drawing.Color.Empty;
            this.btnSTMSys.MyText = "库存管理";
            this.btnSTMSys.Name = "btnSTMSys";
            this.btnSTMSys.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.btnSTMSys.Size = new System.Drawing.Size(148, 73);
            this.btnSTMSys.TabIndex = 2;
            this.btnSTMSys.TabStop = false;
            this.btnSTMSys.Tag = "STMSys";
            this.btnSTMSys.UpFont = new System.Drawing.Font("宋体", 10F);
            this.btnSTMSys.Click += new System.EventHandler(this.Menu_Click);
            // 
            // btnWSSys
            // 
            this.btnWSSys.BackColor = System.Drawing.Color.Transparent;
            this.btnWSSys.BaseColor = System.Drawing.Color.NavajoWhite;
            this.btnWSSys.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnWSSys.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnWSSys.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnWSSys.Image = global::EVMETOR.FOOD.Client.Properties.Resources.whsManage1024;
            this.btnWSSys.IsDirection = false;
            this.btnWSSys.IsDrawBorder = true;
            this.btnWSSys.IsGrass = false;
            this.btnWSSys.Location = new System.Drawing.Point(157, 82);
            this.btnWSSys.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnWSSys.MyForeColor = System.Drawing.Color.Empty;
            this.btnWSSys.MyText = "批发团购";
            this.btnWSSys.Name = "btnWSSys";
            this.btnWSSys.Size = new System.Drawing.Size(148, 73);
            this.btnWSSys.TabIndex = 3;
            this.btnWSSys.TabStop = false;
            this.btnWSSys.Tag = "WSSys";
            this.btnWSSys.UpFont = new System.Drawing.Font("宋体", 10F);
            this.btnWSSys.Click += new System.EventHandler(this.Menu_Click);
            // 
            // btnOLnSys
            // 
            this.btnOLnSys.BackColor = System.Drawing.Color.Transparent;
            this.btnOLnSys.BaseColor = System.Drawing.Color.DodgerBlue;
            this.btnOLnSys.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnOLnSys.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnOLnSys.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnOLnSys.Image = global::EVMETOR.FOOD.Client.Properties.Resources.onlManage1024;
            this.btnOLnSys.IsDirection = false;
            this.btnOLnSys.IsDrawBorder = true;
            this.btnOLnSys.IsGrass = false;
            this.btnOLnSys.Location = new System.Drawing.Point(157, 240);
            this.btnOLnSys.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnOLnSys.MyForeColor = System.Drawing.Color.Empty;
            this.btnOLnSys.MyText = "在线功能";
            this.btnOLnSys.Name = "btnOLnSys";
            this.btnOLnSys.Size = new System.Drawing.Size(148, 75);
            this.btnOLnSys.TabIndex = 7;
            this.btnOLnSys.TabStop = false;
            this.btnOLnSys.Tag = "OLnSys";
            this.btnOLnSys.UpFont = new System.Drawing.Font("宋体", 10F);
            this.btnOLnSys.Click += new System.EventHandler(this.Menu_Click);
            // 
            // pnlFunc
            // 
            this.pnlFunc.BackgroundImage = global::EVMETOR.FOOD.Client.Properties.Resources.Nornal1024;
            this.pnlFunc.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlFunc.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlFunc.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlFunc.Controls.Add(this.tblRightMenu);
            this.pnlFunc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFunc.Location = new System.Drawing.Point(325, 3);
            this.pnlFunc.Name = "pnlFunc";
            this.pnlFunc.Size = new System.Drawing.Size(121, 318);
            this.pnlFunc.TabIndex = 3;
            // 
            // tblRightMenu
            // 
            this.tblRightMenu.ColumnCount = 3;
            this.tblRightMenu.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblRightMenu.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tblRightMenu.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 90F));
            this.tblRightMenu.Controls.Add(this.buttonForPos8, 2, 14);
            this.tblRightMenu.Controls.Add(this.panelEx1, 1, 0);
            this.tblRightMenu.Controls.Add(this.buttonForPos7, 2, 12);
            this.tblRightMenu.Controls.Add(this.buttonForPos1, 2, 0);
            this.tblRightMenu.Controls.Add(this.buttonForPos6, 2, 10);
            this.tblRightMenu.Controls.Add(this.buttonForPos2, 2, 2);
            this.tblRightMenu.Controls.Add(this.buttonForPos5, 2, 8);
            this.tblRightMenu.Controls.Add(this.buttonForPos3, 2, 4);
            this.tblRightMenu.Controls.Add(this.buttonForPos4, 2, 6);
            this.tblRightMenu.Controls.Add(this.panelEx2, 1, 1);
            this.tblRightMenu.Controls.Add(this.panelEx4, 1, 3);
            this.tblRightMenu.Controls.Add(this.panelEx5, 1, 4);
            this.tblRightMenu.Controls.Add(this.panelEx6, 1, 5);
            this.tblRightMenu.Controls.Add(this.panelEx7, 1, 6);
            this.tblRightMenu.Controls.Add(this.panelEx8, 1, 7);
            this.tblRightMenu.Controls.Add(this.panelEx9, 1, 8);
            this.tblRightMenu.Controls.Add(this.panelEx10, 1, 9);
            this.tblRightMenu.Controls.Add(this.panelEx11, 1, 10);
            this.tblRightMenu.Controls.Add(this.panelEx12, 1, 11);
            this.tblRightMenu.Controls.Add(this.panelEx13, 1, 12);
            this.tblRightMenu.Controls.Add(this.panelEx14, 1, 13);
            this.tblRightMenu.Controls.Add(this.panelEx15, 1, 14);
            this.tblRightMenu.Controls.Add(this.panelEx3, 1, 2);
            this.tblRightMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblRightMenu.Location = new System.Drawing.Point(0, 0);
            this.tblRightMenu.Name = "tblRightMenu";
            this.tblRightMenu.RowCount = 15;
            this.tblRightMenu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tblRightMenu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tblRightMenu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tblRightMenu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tblRightMenu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tblRightMenu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tblRightMenu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tblRightMenu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tblRightMenu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tblRightMenu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tblRightMenu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tblRightMenu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tblRightMenu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tblRightMenu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tblRightMenu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tblRightMenu.Size = new System.Drawing.Size(121, 318);
            this.tblRightMenu.TabIndex = 1;
            // 
            // buttonForPos8
            // 
            this.buttonForPos8.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos8.DownFont = new System.Drawing.Font("宋体", 12F);
            this.buttonForPos8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos8.IsDirection = false;
            this.buttonForPos8.IsDrawBorder = true;
            this.buttonForPos8.IsGrass = false;
            this.buttonForPos8.Location = new System.Drawing.Point(46, 276);
            this.buttonForPos8.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.buttonForPos8.MyForeColor = System.Drawing.Color.Empty;
            this.buttonForPos8.Name = "buttonForPos8";
            this.buttonForPos8.Size = new System.Drawing.Size(72, 39);
            this.buttonForPos8.TabIndex = 7;
            this.buttonForPos8.TabStop = false;
            this.buttonForPos8.UpFont = new System.Drawing.Font("宋体", 10F);
            // 
            // panelEx1
            // 
            this.panelEx1.BackgroundImage = global::EVMETOR.FOOD.Client.Properties.Resources._1;
            this.panelEx1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(11, 3);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(29, 32);
            this.panelEx1.TabIndex = 2;
            // 
            // buttonForPos7
            // 
            this.buttonForPos7.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos7.DownFont = new System.Drawing.Font("宋体", 12F);
            this.buttonForPos7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos7.IsDirection = false;
            this.buttonForPos7.IsDrawBorder = true;
            this.buttonForPos7.IsGrass = false;
            this.buttonForPos7.Location = new System.Drawing.Point(46, 237);
            this.buttonForPos7.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.buttonForPos7.MyForeColor = System.Drawing.Color.Empty;
            this.buttonForPos7.Name = "buttonForPos7";
            this.buttonForPos7.Size = new System.Drawing.Size(72, 32);
            this.buttonForPos7.TabIndex = 6;
            this.buttonForPos7.TabStop = false;
            this.buttonForPos7.UpFont = new System.Drawing.Font("宋体", 10F);
            // 
            // buttonForPos1
            // 
            this.buttonForPos1.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonForPos1.BaseColor = System.Drawing.Color.Transparent;
            this.buttonForPos1.BeginColor = System.Drawing.Color.Transparent;
            this.buttonForPos1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonForPos1.DownFont = new System.Drawing.Font("宋体", 12F);
            this.buttonForPos1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos1.IsDirection = false;
            this.buttonForPos1.IsDrawBorder = false;
            this.buttonForPos1.IsGrass = false;
            this.buttonForPos1.IsTextLeftFlag = true;
            this.buttonForPos1.Location = new System.Drawing.Point(46, 3);
            this.buttonForPos1.MyFont = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonForPos1.MyForeColor = System.Drawing.Color.White;
            this.buttonForPos1.MyText = "采购收货单";
            this.buttonForPos1.Name = "buttonForPos1";
            this.buttonForPos1.Size = new System.Drawing.Size(72, 32);
            this.buttonForPos1.TabIndex = 0;
            this.buttonForPos1.TabStop = false;
            this.buttonForPos1.UpFont = new System.Drawing.Font("宋体", 10F);
            // 
            // buttonForPos6
            // 
            this.buttonForPos6.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos6.DownFont = new System.Drawing.Font("宋体", 12F);
            this.buttonForPos6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos6.IsDirection = false;
            this.buttonForPos6.IsDrawBorder = true;
            this.buttonForPos6.IsGrass = false;
            this.buttonForPos6.Location = new System.Drawing.Point(46, 198);
            this.buttonForPos6.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.buttonForPos6.MyForeColor = System.Drawing.Color.Empty;
            this.buttonForPos6.Name = "buttonForPos6";
            this.buttonForPos6.Size = new System.Drawing.Size(72, 32);
            this.buttonForPos6.TabIndex = 5;
            this.buttonForPos6.TabStop = false;
            this.buttonForPos6.UpFont = new System.Drawing.Font("宋体", 10F);
            // 
            // buttonForPos2
            // 
            this.buttonForPos2.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonForPos2.DownFont = new System.Drawing.Font("宋体", 12F);
            this.buttonForPos2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos2.IsDirection = false;
            this.buttonForPos2.IsDrawBorder = true;
            this.buttonForPos2.IsGrass = false;
            this.buttonForPos2.Location = new System.Drawing.Point(46, 42);
            this.buttonForPos2.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.buttonForPos2.MyForeColor = System.Drawing.Color.Empty;
            this.buttonForPos2.Name = "buttonForPos2";
            this.buttonForPos2.Size = new System.Drawing.Size(72, 32);
            this.buttonForPos2.TabIndex = 1;
            this.buttonForPos2.TabStop = false;
            this.buttonForPos2.UpFont = new System.Drawing.Font("宋体", 10F);
            // 
            // buttonForPos5
            // 
            this.buttonForPos5.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos5.DownFont = new System.Drawing.Font("宋体", 12F);
            this.buttonForPos5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos5.IsDirection = false;
            this.buttonForPos5.IsDrawBorder = true;
            this.buttonForPos5.IsGrass = false;
            this.buttonForPos5.Location = new System.Drawing.Point(46, 159);
            this.buttonForPos5.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.buttonForPos5.MyForeColor = System.Drawing.Color.Empty;
            this.buttonForPos5.Name = "buttonForPos5";
            this.buttonForPos5.Size = new System.Drawing.Size(72, 32);
            this.buttonForPos5.TabIndex = 4;
            this.buttonForPos5.TabStop = false;
            this.buttonForPos5.UpFont = new System.Drawing.Font("宋体", 10F);
            // 
            // buttonForPos3
            // 
            this.buttonForPos3.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos3.DownFont = new System.Drawing.Font("宋体", 12F);
            this.buttonForPos3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos3.IsDirection = false;
            this.buttonForPos3.IsDrawBorder = true;
            this.buttonForPos3.IsGrass = false;
            this.buttonForPos3.Location = new System.Drawing.Point(46, 81);
            this.buttonForPos3.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.buttonForPos3.MyForeColor = System.Drawing.Color.Empty;
            this.buttonForPos3.Name = "buttonForPos3";
            this.buttonForPos3.Size = new System.Drawing.Size(72, 32);
            this.buttonForPos3.TabIndex = 2;
            this.buttonForPos3.TabStop = false;
            this.buttonForPos3.UpFont = new System.Drawing.Font("宋体", 10F);
            // 
            // buttonForPos4
            // 
            this.buttonForPos4.BackColor = System.Drawing.Color.Transparent;
            this.buttonForPos4.DownFont = new System.Drawing.Font("宋体", 12F);
            this.buttonForPos4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.buttonForPos4.IsDirection = false;
            this.buttonForPos4.IsDrawBorder = true;
            this.buttonForPos4.IsGrass = false;
            this.buttonForPos4.Location = new System.Drawing.Point(46, 120);
            this.buttonForPos4.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.buttonForPos4.MyForeColor = System.Drawing.Color.Empty;
            this.buttonForPos4.Name = "buttonForPos4";
            this.buttonForPos4.Size = new System.Drawing.Size(72, 32);
            this.buttonForPos4.TabIndex = 3;
            this.buttonForPos4.TabStop = false;
            this.buttonForPos4.UpFont = new System.Drawing.Font("宋体", 10F);
            // 
            // panelEx2
            // 
            this.panelEx2.BackgroundImage = global::EVMETOR.FOOD.Client.Properties.Resources._9_;
            this.panelEx2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelEx2.BorderColor = System.Drawing.Color.Transparent;
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.tblRightMenu.SetColumnSpan(this.panelEx2, 2);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx2.Location = new System.Drawing.Point(11, 41);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(107, 1);
            this.panelEx2.TabIndex = 8;
            // 
            // panelEx4
            // 
            this.panelEx4.BackgroundImage = global::EVMETOR.FOOD.Client.Properties.Resources._9_;
            this.panelEx4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelEx4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.tblRightMenu.SetColumnSpan(this.panelEx4, 2);
            this.panelEx4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx4.Location = new System.Drawing.Point(11, 80);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(107, 1);
            this.panelEx4.TabIndex = 10;
            // 
            // panelEx5
            // 
            this.panelEx5.BackgroundImage = global::EVMETOR.FOOD.Client.Properties.Resources._3;
            this.panelEx5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelEx5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx5.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx5.Location = new System.Drawing.Point(11, 81);
            this.panelEx5.Name = "panelEx5";
            this.panelEx5.Size = new System.Drawing.Size(29, 32);
            this.panelEx5.TabIndex = 11;
            // 
            // panelEx6
            // 
            this.panelEx6.BackgroundImage = global::EVMETOR.FOOD.Client.Properties.Resources._9_;
            this.panelEx6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelEx6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx6.BorderType = System.Windows.Forms.DockStyle.None;
            this.tblRightMenu.SetColumnSpan(this.panelEx6, 2);
            this.panelEx6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx6.Location = new System.Drawing.Point(11, 119);
            this.panelEx6.Name = "panelEx6";
            this.panelEx6.Size = new System.Drawing.Size(107, 1);
            this.panelEx6.TabIndex = 12;
            // 
            // panelEx7
            // 
            this.panelEx7.BackgroundImage = global::EVMETOR.FOOD.Client.Properties.Resources._4;
            this.panelEx7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelEx7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx7.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx7.Location = new System.Drawing.Point(11, 120);
            this.panelEx7.Name = "panelEx7";
            this.panelEx7.Size = new System.Drawing.Size(29, 32);
            this.panelEx7.TabIndex = 13;
            // 
            // panelEx8
            // 
            this.panelEx8.BackgroundImage = global::EVMETOR.FOOD.Client.Properties.Resources._9_;
            this.panelEx8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelEx8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx8.BorderType = System.Windows.Forms.DockStyle.None;
            this.tblRightMenu.SetColumnSpan(this.panelEx8, 2);
            this.panelEx8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx8.Location = new System.Drawing.Point(11, 158);
            this.panelEx8.Name = "panelEx8";
            this.panelEx8.Size = new System.Drawing.Size(107, 1);
            this.panelEx8.TabIndex = 14;
            // 
            // panelEx9
            // 
            this.panelEx9.BackgroundImage = global::EVMETOR.FOOD.Client.Properties.Resources._5;
            this.panelEx9.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelEx9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx9.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx9.Location = new System.Drawing.Point(11, 159);
            this.panelEx9.Name = "panelEx9";
            this.panelEx9.Size = new System.Drawing.Size(29, 32);
            this.panelEx9.TabIndex = 15;
            // 
            // panelEx10
            // 
            this.panelEx10.BackgroundImage = global::EVMETOR.FOOD.Client.Properties.Resources._9_;
            this.panelEx10.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelEx10.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx10.BorderType = System.Windows.Forms.DockStyle.None;
            this.tblRightMenu.SetColumnSpan(this.panelEx10, 2);
            this.panelEx10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx10.Location = new System.Drawing.Point(11, 197);
            this.panelEx10.Name = "panelEx10";
            this.panelEx10.Size = new System.Drawing.Size(107, 1);
            this.panelEx10.TabIndex = 16;
            // 
            // panelEx11
            // 
            this.panelEx11.BackgroundImage = global::EVMETOR.FOOD.Client.Properties.Resources._6;
            this.panelEx11.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelEx11.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx11.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx11.Location = new System.Drawing.Point(11, 198);
            this.panelEx11.Name = "panelEx11";
            this.panelEx11.Size = new System.Drawing.Size(29, 32);
            this.panelEx11.TabIndex = 17;
            // 
            // panelEx12
            // 
            this.panelEx12.BackgroundImage = global::EVMETOR.FOOD.Client.Properties.Resources._9_;
            this.panelEx12.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelEx12.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx12.BorderType = System.Windows.Forms.DockStyle.None;
            this.tblRightMenu.SetColumnSpan(this.panelEx12, 2);
            this.panelEx12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx12.Location = new System.Drawing.Point(11, 236);
            this.panelEx12.Name = "panelEx12";
            this.panelEx12.Size = new System.Drawing.Size(107, 1);
            this.panelEx12.TabIndex = 18;
            // 
            // panelEx13
            // 
            this.panelEx13.BackgroundImage = global::EVMETOR.FOOD.Client.Properties.Resources._7;
            this.panelEx13.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelEx13.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx13.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx13.Location = new System.Drawing.Point(11, 237);
            this.panelEx13.Name = "panelEx13";
            this.panelEx13.Size = new System.Drawing.Size(29, 32);
            this.panelEx13.TabIndex = 19;
            // 
            // panelEx14
            // 
            this.panelEx14.BackgroundImage = global::EVMETOR.FOOD.Client.Properties.Resources._9_;
            this.panelEx14.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelEx14.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx14.BorderType = System.Windows.Forms.DockStyle.None;
            this.tblRightMenu.SetColumnSpan(this.panelEx14, 2);
            this.panelEx14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx14.Location = new System.Drawing.Point(11, 275);
            this.panelEx14.Name = "panelEx14";
            this.panelEx14.Size = new System.Drawing.Size(107, 1);
            this.panelEx14.TabIndex = 20;
            // 
            // panelEx15
            // 
            this.panelEx15.BackgroundImage = global::EVMETOR.FOOD.Client.Properties.Resources._8;
            this.panelEx15.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelEx15.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx15.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx15.Location = new System.Drawing.Point(11, 276);
            this.panelEx15.Name = "panelEx15";
            this.panelEx15.Size = new System.Drawing.Size(29, 39);
            this.panelEx15.TabIndex = 21;
            // 
            // panelEx3
            // 
            this.panelEx3.BackgroundImage = global::EVMETOR.FOOD.Client.Properties.Resources._2;
            this.panelEx3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelEx3.BorderColor = System.Drawing.Color.Transparent;
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx3.Location = new System.Drawing.Point(11, 42);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(29, 32);
            this.panelEx3.TabIndex = 9;
            // 
            // tlpSubMenu
            // 
            this.tlpSubMenu.ColumnCount = 4;
            this.tlpSubMenu.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpSubMenu.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpSubMenu.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpSubMenu.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpSubMenu.Controls.Add(this.btnRtnMenu, 3, 3);
            this.tlpSubMenu.Controls.Add(this.btnSubMenu14, 2, 3);
            this.tlpSubMenu.Controls.Add(this.btnSubMenu13, 1, 3);
            this.tlpSubMenu.Controls.Add(this.btnSubMenu12, 0, 3);
            this.tlpSubMenu.Controls.Add(this.btnSubMenu11, 3, 2);
            this.tlpSubMenu.Controls.Add(this.btnSubMenu10, 2, 2);
            this.tlpSubMenu.Controls.Add(this.btnSubMenu9, 1, 2);
            this.tlpSubMenu.Controls.Add(this.btnSubMenu8, 0, 2);
            this.tlpSubMenu.Controls.Add(this.btnSubMenu7, 3, 1);
            this.tlpSubMenu.Controls.Add(this.btnSubMenu6, 2, 1);
            this.tlpSubMenu.Controls.Add(this.btnSubMenu5, 1, 1);
            this.tlpSubMenu.Controls.Add(this.btnSubMenu4, 0, 1);
            this.tlpSubMenu.Controls.Add(this.btnSubMenu3, 3, 0);
            this.tlpSubMenu.Controls.Add(this.btnSubMenu2, 2, 0);
            this.tlpSubMenu.Controls.Add(this.btnSubMenu1, 1, 0);
            this.tlpSubMenu.Controls.Add(this.btnSubMenu0, 0, 0);
            this.tlpSubMenu.Location = new System.Drawing.Point(544, 12);
            this.tlpSubMenu.Name = "tlpSubMenu";
            this.tlpSubMenu.RowCount = 4;
            this.tlpSubMenu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpSubMenu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpSubMenu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpSubMenu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpSubMenu.Size = new System.Drawing.Size(369, 188);
            this.tlpSubMenu.TabIndex = 2;
            // 
            // btnRtnMenu
            // 
            this.btnRtnMenu.BackColor = System.Drawing.Color.Transparent;
            this.btnRtnMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnRtnMenu.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnRtnMenu.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnRtnMenu.IsDirection = false;
            this.btnRtnMenu.IsDrawBorder = true;
            this.btnRtnMenu.IsGrass = false;
            this.btnRtnMenu.Location = new System.Drawing.Point(279, 144);
            this.btnRtnMenu.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnRtnMenu.MyForeColor = System.Drawing.Color.Empty;
            this.btnRtnMenu.MyText = "返回";
            this.btnRtnMenu.Name = "btnRtnMenu";
            this.btnRtnMenu.Size = new System.Drawing.Size(87, 41);
            this.btnRtnMenu.TabIndex = 15;
            this.btnRtnMenu.TabStop = false;
            this.btnRtnMenu.UpFont = new System.Drawing.Font("宋体", 10F);
            // 
            // btnSubMenu14
            // 
            this.btnSubMenu14.BackColor = System.Drawing.Color.Transparent;
            this.btnSubMenu14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSubMenu14.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnSubMenu14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnSubMenu14.IsDirection = false;
            this.btnSubMenu14.IsDrawBorder = true;
            this.btnSubMenu14.IsGrass = false;
            this.btnSubMenu14.Location = new System.Drawing.Point(187, 144);
            this.btnSubMenu14.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnSubMenu14.MyForeColor = System.Drawing.Color.Empty;
            this.btnSubMenu14.Name = "btnSubMenu14";
            this.btnSubMenu14.Size = new System.Drawing.Size(86, 41);
            this.btnSubMenu14.TabIndex = 14;
            this.btnSubMenu14.TabStop = false;
            this.btnSubMenu14.UpFont = new System.Drawing.Font("宋体", 10F);
            // 
            // btnSubMenu13
            // 
            this.btnSubMenu13.BackColor = System.Drawing.Color.Transparent;
            this.btnSubMenu13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSubMenu13.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnSubMenu13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnSubMenu13.IsDirection = false;
            this.btnSubMenu13.IsDrawBorder = true;
            this.btnSubMenu13.IsGrass = false;
            this.btnSubMenu13.Location = new System.Drawing.Point(95, 144);
            this.btnSubMenu13.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnSubMenu13.MyForeColor = System.Drawing.Color.Empty;
            this.btnSubMenu13.Name = "btnSubMenu13";
            this.btnSubMenu13.Size = new System.Drawing.Size(86, 41);
            this.btnSubMenu13.TabIndex = 13;
            this.btnSubMenu13.TabStop = false;
            this.btnSubMenu13.UpFont = new System.Drawing.Font("宋体", 10F);
            // 
            // btnSubMenu12
            // 
            this.btnSubMenu12.BackColor = System.Drawing.Color.Transparent;
            this.btnSubMenu12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSubMenu12.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnSubMenu12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnSubMenu12.IsDirection = false;
            this.btnSubMenu12.IsDrawBorder = true;
            this.btnSubMenu12.IsGrass = false;
            this.btnSubMenu12.Location = new System.Drawing.Point(3, 144);
            this.btnSubMenu12.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnSubMenu12.MyForeColor = System.Drawing.Color.Empty;
            this.btnSubMenu12.Name = "btnSubMenu12";
            this.btnSubMenu12.Size = new System.Drawing.Size(86, 41);
            this.btnSubMenu12.TabIndex = 12;
            this.btnSubMenu12.TabStop = false;
            this.btnSubMenu12.UpFont = new System.Drawing.Font("宋体", 10F);
            // 
            // btnSubMenu11
            // 
            this.btnSubMenu11.BackColor = System.Drawing.Color.Transparent;
            this.btnSubMenu11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSubMenu11.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnSubMenu11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnSubMenu11.IsDirection = false;
            this.btnSubMenu11.IsDrawBorder = true;
            this.btnSubMenu11.IsGrass = false;
            this.btnSubMenu11.Location = new System.Drawing.Point(279, 97);
            this.btnSubMenu11.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnSubMenu11.MyForeColor = System.Drawing.Color.Empty;
            this.btnSubMenu11.Name = "btnSubMenu11";
            this.btnSubMenu11.Size = new System.Drawing.Size(87, 41);
            this.btnSubMenu11.TabIndex = 11;
            this.btnSubMenu11.TabStop = false;
            this.btnSubMenu11.UpFont = new System.Drawing.Font("宋体", 10F);
            // 
            // btnSubMenu10
            // 
            this.btnSubMenu10.BackColor = System.Drawing.Color.Transparent;
            this.btnSubMenu10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSubMenu10.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnSubMenu10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnSubMenu10.IsDirection = false;
            this.btnSubMenu10.IsDrawBorder = true;
            this.btnSubMenu10.IsGrass = false;
            this.btnSubMenu10.Location = new System.Drawing.Point(187, 97);
            this.btnSubMenu10.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnSubMenu10.MyForeColor = System.Drawing.Color.Empty;
            this.btnSubMenu10.Name = "btnSubMenu10";
            this.btnSubMenu10.Size = new System.Drawing.Size(86, 41);
            this.btnSubMenu10.TabIndex = 10;
            this.btnSubMenu10.TabStop = false;
            this.btnSubMenu10.UpFont = new System.Drawing.Font("宋体", 10F);
            // 
            // btnSubMenu9
            // 
            this.btnSubMenu9.BackColor = System.Drawing.Color.Transparent;
            this.btnSubMenu9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSubMenu9.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnSubMenu9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnSubMenu9.IsDirection = false;
            this.btnSubMenu9.IsDrawBorder = true;
            this.btnSubMenu9.IsGrass = false;
            this.btnSubMenu9.Location = new System.Drawing.Point(95, 97);
            this.btnSubMenu9.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnSubMenu9.MyForeColor = System.Drawing.Color.Empty;
            this.btnSubMenu9.Name = "btnSubMenu9";
            this.btnSubMenu9.Size = new System.Drawing.Size(86, 41);
            this.btnSubMenu9.TabIndex = 9;
            this.btnSubMenu9.TabStop = false;
            this.btnSubMenu9.UpFont = new System.Drawing.Font("宋体", 10F);
            // 
            // btnSubMenu8
            // 
            this.btnSubMenu8.BackColor = System.Drawing.Color.Transparent;
            this.btnSubMenu8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSubMenu8.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnSubMenu8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnSubMenu8.IsDirection = false;
            this.btnSubMenu8.IsDrawBorder = true;
            this.btnSubMenu8.IsGrass = false;
            this.btnSubMenu8.Location = new System.Drawing.Point(3, 97);
            this.btnSubMenu8.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnSubMenu8.MyForeColor = System.Drawing.Color.Empty;
            this.btnSubMenu8.Name = "btnSubMenu8";
            this.btnSubMenu8.Size = new System.Drawing.Size(86, 41);
            this.btnSubMenu8.TabIndex = 8;
            this.btnSubMenu8.TabStop = false;
            this.btnSubMenu8.UpFont = new System.Drawing.Font("宋体", 10F);
            // 
            // btnSubMenu7
            // 
            this.btnSubMenu7.BackColor = System.Drawing.Color.Transparent;
            this.btnSubMenu7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSubMenu7.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnSubMenu7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnSubMenu7.IsDirection = false;
            this.btnSubMenu7.IsDrawBorder = true;
            this.btnSubMenu7.IsGrass = false;
            this.btnSubMenu7.Location = new System.Drawing.Point(279, 50);
            this.btnSubMenu7.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnSubMenu7.MyForeColor = System.Drawing.Color.Empty;
            this.btnSubMenu7.Name = "btnSubMenu7";
            this.btnSubMenu7.Size = new System.Drawing.Size(87, 41);
            this.btnSubMenu7.TabIndex = 7;
            this.btnSubMenu7.TabStop = false;
            this.btnSubMenu7.UpFont = new System.Drawing.Font("宋体", 10F);
            // 
            // btnSubMenu6
            // 
            this.btnSubMenu6.BackColor = System.Drawing.Color.Transparent;
            this.btnSubMenu6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSubMenu6.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnSubMenu6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnSubMenu6.IsDirection = false;
            this.btnSubMenu6.IsDrawBorder = true;
            this.btnSubMenu6.IsGrass = false;
            this.btnSubMenu6.Location = new System.Drawing.Point(187, 50);
            this.btnSubMenu6.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnSubMenu6.MyForeColor = System.Drawing.Color.Empty;
            this.btnSubMenu6.Name = "btnSubMenu6";
            this.btnSubMenu6.Size = new System.Drawing.Size(86, 41);
            this.btnSubMenu6.TabIndex = 6;
            this.btnSubMenu6.TabStop = false;
            this.btnSubMenu6.UpFont = new System.Drawing.Font("宋体", 10F);
            // 
            // btnSubMenu5
            // 
            this.btnSubMenu5.BackColor = System.Drawing.Color.Transparent;
            this.btnSubMenu5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSubMenu5.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnSubMenu5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnSubMenu5.IsDirection = false;
            this.btnSubMenu5.IsDrawBorder = true;
            this.btnSubMenu5.IsGrass = false;
            this.btnSubMenu5.Location = new System.Drawing.Point(95, 50);
            this.btnSubMenu5.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnSubMenu5.MyForeColor = System.Drawing.Color.Empty;
            this.btnSubMenu5.Name = "btnSubMenu5";
            this.btnSubMenu5.Size = new System.Drawing.Size(86, 41);
            this.btnSubMenu5.TabIndex = 5;
            this.btnSubMenu5.TabStop = false;
            this.btnSubMenu5.UpFont = new System.Drawing.Font("宋体", 10F);
            // 
            // btnSubMenu4
            // 
            this.btnSubMenu4.BackColor = System.Drawing.Color.Transparent;
            this.btnSubMenu4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSubMenu4.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnSubMenu4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnSubMenu4.IsDirection = false;
            this.btnSubMenu4.IsDrawBorder = true;
            this.btnSubMenu4.IsGrass = false;
            this.btnSubMenu4.Location = new System.Drawing.Point(3, 50);
            this.btnSubMenu4.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnSubMenu4.MyForeColor = System.Drawing.Color.Empty;
            this.btnSubMenu4.Name = "btnSubMenu4";
            this.btnSubMenu4.Size = new System.Drawing.Size(86, 41);
            this.btnSubMenu4.TabIndex = 4;
            this.btnSubMenu4.TabStop = false;
            this.btnSubMenu4.UpFont = new System.Drawing.Font("宋体", 10F);
            // 
            // btnSubMenu3
            // 
            this.btnSubMenu3.BackColor = System.Drawing.Color.Transparent;
            this.btnSubMenu3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSubMenu3.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnSubMenu3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnSubMenu3.IsDirection = false;
            this.btnSubMenu3.IsDrawBorder = true;
            this.btnSubMenu3.IsGrass = false;
            this.btnSubMenu3.Location = new System.Drawing.Point(279, 3);
            this.btnSubMenu3.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnSubMenu3.MyForeColor = System.Drawing.Color.Empty;
            this.btnSubMenu3.Name = "btnSubMenu3";
            this.btnSubMenu3.Size = new System.Drawing.Size(87, 41);
            this.btnSubMenu3.TabIndex = 3;
            this.btnSubMenu3.TabStop = false;
            this.btnSubMenu3.UpFont = new System.Drawing.Font("宋体", 10F);
            // 
            // btnSubMenu2
            // 
            this.btnSubMenu2.BackColor = System.Drawing.Color.Transparent;
            this.btnSubMenu2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSubMenu2.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnSubMenu2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnSubMenu2.IsDirection = false;
            this.btnSubMenu2.IsDrawBorder = true;
            this.btnSubMenu2.IsGrass = false;
            this.btnSubMenu2.Location = new System.Drawing.Point(187, 3);
            this.btnSubMenu2.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnSubMenu2.MyForeColor = System.Drawing.Color.Empty;
            this.btnSubMenu2.Name = "btnSubMenu2";
            this.btnSubMenu2.Size = new System.Drawing.Size(86, 41);
            this.btnSubMenu2.TabIndex = 2;
            this.btnSubMenu2.TabStop = false;
            this.btnSubMenu2.UpFont = new System.Drawing.Font("宋体", 10F);
            // 
            // btnSubMenu1
            // 
            this.btnSubMenu1.BackColor = System.Drawing.Color.Transparent;
            this.btnSubMenu1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSubMenu1.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnSubMenu1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnSubMenu1.IsDirection = false;
            this.btnSubMenu1.IsDrawBorder = true;
            this.btnSubMenu1.IsGrass = false;
            this.btnSubMenu1.Location = new System.Drawing.Point(95, 3);
            this.btnSubMenu1.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnSubMenu1.MyForeColor = System.Drawing.Color.Empty;
            this.btnSubMenu1.Name = "btnSubMenu1";
            this.btnSubMenu1.Size = new System.Drawing.Size(86, 41);
            this.btnSubMenu1.TabIndex = 1;
            this.btnSubMenu1.TabStop = false;
            this.btnSubMenu1.UpFont = new System.Drawing.Font("宋体", 10F);
            // 
            // btnSubMenu0
            // 
            this.btnSubMenu0.BackColor = System.Drawing.Color.Transparent;
            this.btnSubMenu0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSubMenu0.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnSubMenu0.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnSubMenu0.IsDirection = false;
            this.btnSubMenu0.IsDrawBorder = true;
            this.btnSubMenu0.IsGrass = false;
            this.btnSubMenu0.Location = new System.Drawing.Point(3, 3);
            this.btnSubMenu0.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnSubMenu0.MyForeColor = System.Drawing.Color.Empty;
            this.btnSubMenu0.Name = "btnSubMenu0";
            this.btnSubMenu0.Size = new System.Drawing.Size(86, 41);
            this.btnSubMenu0.TabIndex = 0;
            this.btnSubMenu0.TabStop = false;
            this.btnSubMenu0.UpFont = new System.Drawing.Font("宋体", 10F);
            // 
            // lbType
            // 
            this.lbType.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.lbType.AutoSize = true;
            this.lbType.Font = new System.Drawing.Font("幼圆", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbType.ForeColor = System.Drawing.Color.White;
            this.lbType.Location = new System.Drawing.Point(3, 47);
            this.lbType.Name = "lbType";
            this.lbType.Size = new System.Drawing.Size(60, 24);
            this.lbType.TabIndex = 0;
            this.lbType.Text = "专版";
            // 
            // FrmMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(181)))), ((int)(((byte)(70)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1005, 583);
            this.Controls.Add(this.tplMain);
            this.Controls.Add(this.tlpMainMenu);
            this.Controls.Add(this.tlpSubMenu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmMenu";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Text = "FrmMenu";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmMenu_Load);
            this.tplMain.ResumeLayout(false);
            this.tlphead.ResumeLayout(false);
            this.plMenuHead.ResumeLayout(false);
            this.plMenuHead.PerformLayout();
            this.tlpMain.ResumeLayout(false);
            this.tlpLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picUp)).EndInit();
            this.tlpfoot.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).EndInit();
            this.tlpMainMenu.ResumeLayout(false);
            this.tableLayoutPanelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnPOSSys)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSYSsys)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDCMSys)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPOSSale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVIPSys)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSTMSys)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnWSSys)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOLnSys)).EndInit();
            this.pnlFunc.ResumeLayout(false);
            this.tblRightMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos4)).EndInit();
            this.tlpSubMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnRtnMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSubMenu14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSubMenu13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSubMenu12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSubMenu11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSubMenu10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSubMenu9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSubMenu8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSubMenu7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSubMenu6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSubMenu5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSubMenu4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSubMenu3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSubMenu2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSubMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSubMenu0)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private EVMETOR.Renbenor.ExControls.TableLayoutPanelEx tlphead;
        private EVMETOR.Renbenor.ExControls.PanelEx plMenuHead;
        private EVMETOR.Renbenor.ExControls.PanelEx plLogo;
        private EVMETOR.Renbenor.ExControls.TableLayoutPanelEx tlpLeft;
        private EVMETOR.Renbenor.ExControls.PictureBoxEx picUp;
        private EVMETOR.Renbenor.ExControls.TableLayoutPanelEx tlpfoot;
        private EVMETOR.Renbenor.ExControls.PictureBoxEx picClose;
        private EVMETOR.Renbenor.ExControls.TableLayoutPanelEx tlpMain;
        private EVMETOR.Renbenor.ExControls.PanelEx plMainMenu;
        private EVMETOR.Renbenor.ExControls.TableLayoutPanelEx tlpSubMenu;
        private EVMETOR.Renbenor.ExControls.TableLayoutPanelEx tlpMainMenu;
        private EVMETOR.Win.Controls.ButtonForPos btnPOSSale;
        private EVMETOR.Win.Controls.ButtonForPos btnVIPSys;
        private EVMETOR.Win.Controls.ButtonForPos btnSTMSys;
        private EVMETOR.Win.Controls.ButtonForPos btnWSSys;
        private EVMETOR.Win.Controls.ButtonForPos btnPOSSys;
        private EVMETOR.Win.Controls.ButtonForPos btnSYSsys;
        private EVMETOR.Win.Controls.ButtonForPos btnOLnSys;
        private EVMETOR.Win.Controls.ButtonForPos btnDCMSys;
        private EVMETOR.Renbenor.ExControls.TableLayoutPanelEx tblRightMenu;
        private EVMETOR.Win.Controls.ButtonForPos buttonForPos1;
        private EVMETOR.Win.Controls.ButtonForPos buttonForPos8;
        private EVMETOR.Win.Controls.ButtonForPos buttonForPos7;
        private EVMETOR.Win.Controls.ButtonForPos buttonForPos6;
        private EVMETOR.Win.Controls.ButtonForPos buttonForPos5;
        private EVMETOR.Win.Controls.ButtonForPos buttonForPos4;
        private EVMETOR.Win.Controls.ButtonForPos buttonForPos3;
        private EVMETOR.Win.Controls.ButtonForPos buttonForPos2;
        private EVMETOR.Win.Controls.ButtonForPos btnSubMenu0;
        private EVMETOR.Win.Controls.ButtonForPos btnRtnMenu;
        private EVMETOR.Win.Controls.ButtonForPos btnSubMenu14;
        private EVMETOR.Win.Controls.ButtonForPos btnSubMenu13;
        private EVMETOR.Win.Controls.ButtonForPos btnSubMenu12;
        private EVMETOR.Win.Controls.ButtonForPos btnSubMenu11;
        private EVMETOR.Win.Controls.ButtonForPos btnSubMenu10;
        private EVMETOR.Win.Controls.ButtonForPos btnSubMenu9;
        private EVMETOR.Win.Controls.ButtonForPos btnSubMenu8;
        private EVMETOR.Win.Controls.ButtonForPos btnSubMenu7;
        private EVMETOR.Win.Controls.ButtonForPos btnSubMenu6;
        private EVMETOR.Win.Controls.ButtonForPos btnSubMenu5;
        private EVMETOR.Win.Controls.ButtonForPos btnSubMenu4;
        private EVMETOR.Win.Controls.ButtonForPos btnSubMenu3;
        private EVMETOR.Win.Controls.ButtonForPos btnSubMenu2;
        private EVMETOR.Win.Controls.ButtonForPos btnSubMenu1;
        private EVMETOR.Renbenor.ExControls.TableLayoutPanelEx tplMain;
        private EVMETOR.Renbenor.ExControls.TableLayoutPanelEx tableLayoutPanelEx1;
        private EVMETOR.Renbenor.ExControls.PanelEx pnlFunc;
        private EVMETOR.Renbenor.ExControls.PanelEx panelEx1;
        private EVMETOR.Renbenor.ExControls.PanelEx panelEx2;
        private EVMETOR.Renbenor.ExControls.PanelEx panelEx3;
        private EVMETOR.Renbenor.ExControls.PanelEx panelEx4;
        private EVMETOR.Renbenor.ExControls.PanelEx panelEx5;
        private EVMETOR.Renbenor.ExControls.PanelEx panelEx6;
        private EVMETOR.Renbenor.ExControls.PanelEx panelEx7;
        private EVMETOR.Renbenor.ExControls.PanelEx panelEx8;
        private EVMETOR.Renbenor.ExControls.PanelEx panelEx9;
        private EVMETOR.Renbenor.ExControls.PanelEx panelEx10;
        private EVMETOR.Renbenor.ExControls.PanelEx panelEx11;
        private EVMETOR.Renbenor.ExControls.PanelEx panelEx12;
        private EVMETOR.Renbenor.ExControls.PanelEx panelEx13;
        private EVMETOR.Renbenor.ExControls.PanelEx panelEx14;
        private EVMETOR.Renbenor.ExControls.PanelEx panelEx15;
        private System.Windows.Forms.Label lbType;
    }
}
