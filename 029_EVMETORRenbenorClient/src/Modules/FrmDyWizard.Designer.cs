namespace EVMETOR.Renbenor.Client.Modules
{
    partial class FrmDyWizard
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDyWizard));
            this.btnUp = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnDown = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.panelFrameEx1 = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.ucscBrand = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.txtBrandValue = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.btnBrandShow = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.textBoxEx1 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.buttonEx1 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.ucSearchCodeCls = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.txtValue = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.btnShow = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.labelEx8 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.cbxBranch = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.labelEx5 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucSearchCodeD_branch_no = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.txtBranchValue = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.btnBranchShow = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.groupBoxEx1 = new EVMETOR.Renbenor.ExControls.GroupBoxEx(this.components);
            this.labelEx4 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx3 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx2 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.radManualRestock = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.radSafeStock = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.radAutoStock = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.panelFrameEx2 = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.dgItem = new EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx();
            this.btnSave = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnOut = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnIn = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnSelect = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnDel = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnAdd = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnClose2 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.panelFrameEx3 = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.DgvDy = new EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx();
            this.LabelTitle = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.pnlFooter.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.panelFrameEx1.SuspendLayout();
            this.ucscBrand.SuspendLayout();
            this.ucSearchCodeCls.SuspendLayout();
            this.ucSearchCodeD_branch_no.SuspendLayout();
            this.groupBoxEx1.SuspendLayout();
            this.panelFrameEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgItem)).BeginInit();
            this.panelFrameEx3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvDy)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.btnClose2);
            this.pnlFooter.Controls.Add(this.btnDown);
            this.pnlFooter.Controls.Add(this.btnUp);
            this.pnlFooter.Location = new System.Drawing.Point(0, 388);
            this.pnlFooter.Size = new System.Drawing.Size(684, 49);
            this.pnlFooter.Controls.SetChildIndex(this.btnUp, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnDown, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnClose2, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnClose, 0);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.panelFrameEx3);
            this.pnlMain.Controls.Add(this.panelFrameEx2);
            this.pnlMain.Controls.Add(this.panelFrameEx1);
            this.pnlMain.Size = new System.Drawing.Size(684, 339);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(3715, 14);
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.LabelTitle);
            this.pnlTitle.Size = new System.Drawing.Size(684, 49);
            // 
            // btnUp
            // 
            this.btnUp.ForeColor = System.Drawing.Color.Transparent;
            this.btnUp.Location = new System.Drawing.Point(390, 14);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(75, 23);
            this.btnUp.TabIndex = 1;
            this.btnUp.Text = "上一步(&P)";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.ForeColor = System.Drawing.Color.Transparent;
            this.btnDown.Location = new System.Drawing.Point(490, 14);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(75, 23);
            this.btnDown.TabIndex = 2;
            this.btnDown.Text = "下一步(&N)";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // panelFrameEx1
            // 
            this.panelFrameEx1.BackColor = System.Drawing.Color.White;
            this.panelFrameEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelFrameEx1.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
            this.panelFrameEx1.Controls.Add(this.ucscBrand);
            this.panelFrameEx1.Controls.Add(this.ucSearchCodeCls);
            this.panelFrameEx1.Controls.Add(this.labelEx8);
            this.panelFrameEx1.Controls.Add(this.cbxBranch);
            this.panelFrameEx1.Controls.Add(this.labelEx5);
            this.panelFrameEx1.Controls.Add(this.ucSearchCodeD_branch_no);
            this.panelFrameEx1.Controls.Add(this.groupBoxEx1);
            this.panelFrameEx1.Location = new System.Drawing.Point(0, 0);
            this.panelFrameEx1.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx1.Name = "panelFrameEx1";
            this.panelFrameEx1.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx1.ShowBorder = true;
            this.panelFrameEx1.Size = new System.Drawing.Size(683, 338);
            this.panelFrameEx1.TabIndex = 12;
            // 
            // ucscBrand
            // 
            this.ucscBrand.BackValue = null;
            this.ucscBrand.CodeName = null;
            this.ucscBrand.Controls.Add(this.txtBrandValue);
            this.ucscBrand.Controls.Add(this.btnBrandShow);
            this.ucscBrand.Controls.Add(this.textBoxEx1);
            this.ucscBrand.Controls.Add(this.buttonEx1);
            this.ucscBrand.CtlWidth = 100;
            this.ucscBrand.isButtonEnable = true;
            this.ucscBrand.isEnable = true;
            this.ucscBrand.Location = new System.Drawing.Point(221, 276);
            this.ucscBrand.MuteChoose = false;
            this.ucscBrand.Name = "ucscBrand";
            this.ucscBrand.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Brand;
            this.ucscBrand.ShowName = false;
            this.ucscBrand.Size = new System.Drawing.Size(200, 23);
            this.ucscBrand.TabIndex = 18;
            this.ucscBrand.Title = "品牌：";
            this.ucscBrand.TitleIsVisble = true;
            this.ucscBrand.Value = "";
            // 
            // txtBrandValue
            // 
            this.txtBrandValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtBrandValue.Location = new System.Drawing.Point(65, 0);
            this.txtBrandValue.Name = "txtBrandValue";
            this.txtBrandValue.Size = new System.Drawing.Size(100, 21);
            this.txtBrandValue.TabIndex = 4;
            // 
            // btnBrandShow
            // 
            this.btnBrandShow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrandShow.ForeColor = System.Drawing.Color.Transparent;
            this.btnBrandShow.Location = new System.Drawing.Point(169, 0);
            this.btnBrandShow.Name = "btnBrandShow";
            this.btnBrandShow.Size = new System.Drawing.Size(30, 22);
            this.btnBrandShow.TabIndex = 9;
            this.btnBrandShow.Text = "…";
            this.btnBrandShow.UseVisualStyleBackColor = true;
            // 
            // textBoxEx1
            // 
            this.textBoxEx1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textBoxEx1.Location = new System.Drawing.Point(65, 0);
            this.textBoxEx1.Name = "textBoxEx1";
            this.textBoxEx1.Size = new System.Drawing.Size(100, 21);
            this.textBoxEx1.TabIndex = 4;
            this.textBoxEx1.TextType = 5;
            // 
            // buttonEx1
            // 
            this.buttonEx1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEx1.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx1.Location = new System.Drawing.Point(169, 0);
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Size = new System.Drawing.Size(30, 22);
            this.buttonEx1.TabIndex = 9;
            this.buttonEx1.Text = "…";
            this.buttonEx1.UseVisualStyleBackColor = true;
            // 
            // ucSearchCodeCls
            // 
            this.ucSearchCodeCls.BackValue = null;
            this.ucSearchCodeCls.CodeName = null;
            this.ucSearchCodeCls.Controls.Add(this.txtValue);
            this.ucSearchCodeCls.Controls.Add(this.btnShow);
            this.ucSearchCodeCls.CtlWidth = 100;
            this.ucSearchCodeCls.isButtonEnable = true;
            this.ucSearchCodeCls.isEnable = true;
            this.ucSearchCodeCls.Location = new System.Drawing.Point(221, 252);
            this.ucSearchCodeCls.MuteChoose = false;
            this.ucSearchCodeCls.Name = "ucSearchCodeCls";
            this.ucSearchCodeCls.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.ItemCls;
            this.ucSearchCodeCls.ShowName = false;
            this.ucSearchCodeCls.Size = new System.Drawing.Size(200, 23);
            this.ucSearchCodeCls.TabIndex = 16;
            this.ucSearchCodeCls.Title = "类别：";
            this.ucSearchCodeCls.TitleIsVisble = true;
            this.ucSearchCodeCls.Value = "";
            // 
            // txtValue
            // 
            this.txtValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtValue.Location = new System.Drawing.Point(65, 0);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(100, 21);
            this.txtValue.TabIndex = 4;
            this.txtValue.TextType = 5;
            // 
            // btnShow
            // 
            this.btnShow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnShow.ForeColor = System.Drawing.Color.Transparent;
            this.btnShow.Location = new System.Drawing.Point(169, 0);
            this.btnShow.Name = "btnShow";
            this.btnShow.Size = new System.Drawing.Size(30, 22);
            this.btnShow.TabIndex = 9;
            this.btnShow.Text = "…";
            this.btnShow.UseVisualStyleBackColor = true;
            // 
            // labelEx8
            // 
            this.labelEx8.AutoSize = true;
            this.labelEx8.BackColor = System.Drawing.Color.Transparent;
            this.labelEx8.ForeColor = System.Drawing.Color.Blue;
            this.labelEx8.Location = new System.Drawing.Point(56, 315);
            this.labelEx8.Name = "labelEx8";
            this.labelEx8.Size = new System.Drawing.Size(281, 12);
            this.labelEx8.TabIndex = 15;
            this.labelEx8.Text = "注意：不管理库存、已淘汰的商品均不适用此功能。";
            this.labelEx8.UserProperty = "";
            // 
            // cbxBranch
            // 
            this.cbxBranch.Enabled = false;
            this.cbxBranch.FormattingEnabled = true;
            this.cbxBranch.Location = new System.Drawing.Point(95, 252);
            this.cbxBranch.Name = "cbxBranch";
            this.cbxBranch.Size = new System.Drawing.Size(120, 20);
            this.cbxBranch.TabIndex = 13;
            // 
            // labelEx5
            // 
            this.labelEx5.AutoSize = true;
            this.labelEx5.BackColor = System.Drawing.Color.Transparent;
            this.labelEx5.Location = new System.Drawing.Point(53, 256);
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.Size = new System.Drawing.Size(41, 12);
            this.labelEx5.TabIndex = 14;
            this.labelEx5.Text = "分店：";
            this.labelEx5.UserProperty = "";
            // 
            // ucSearchCodeD_branch_no
            // 
            this.ucSearchCodeD_branch_no.BackValue = null;
            this.ucSearchCodeD_branch_no.CodeName = null;
            this.ucSearchCodeD_branch_no.Controls.Add(this.txtBranchValue);
            this.ucSearchCodeD_branch_no.Controls.Add(this.btnBranchShow);
            this.ucSearchCodeD_branch_no.CtlWidth = 100;
            this.ucSearchCodeD_branch_no.isButtonEnable = true;
            this.ucSearchCodeD_branch_no.isEnable = false;
            this.ucSearchCodeD_branch_no.Location = new System.Drawing.Point(429, 252);
            this.ucSearchCodeD_branch_no.MuteChoose = false;
            this.ucSearchCodeD_branch_no.Name = "ucSearchCodeD_branch_no";
            this.ucSearchCodeD_branch_no.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.DBranch;
            this.ucSearchCodeD_branch_no.ShowName = false;
            this.ucSearchCodeD_branch_no.Size = new System.Drawing.Size(200, 23);
            this.ucSearchCodeD_branch_no.TabIndex = 17;
            this.ucSearchCodeD_branch_no.Title = "发货分店：";
            this.ucSearchCodeD_branch_no.TitleIsVisble = true;
            this.ucSearchCodeD_branch_no.Value = "";
            // 
            // txtBranchValue
            // 
            this.txtBranchValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtBranchValue.Location = new System.Drawing.Point(65, 0);
            this.txtBranchValue.Name = "txtBranchValue";
            this.txtBranchValue.Size = new System.Drawing.Size(100, 21);
            this.txtBranchValue.TabIndex = 4;
            this.txtBranchValue.TextType = 5;
            // 
            // btnBranchShow
            // 
            this.btnBranchShow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBranchShow.ForeColor = System.Drawing.Color.Transparent;
            this.btnBranchShow.Location = new System.Drawing.Point(169, 0);
            this.btnBranchShow.Name = "btnBranchShow";
            this.btnBranchShow.Size = new System.Drawing.Size(30, 22);
            this.btnBranchShow.TabIndex = 9;
            this.btnBranchShow.Text = "…";
            this.btnBranchShow.UseVisualStyleBackColor = true;
            // 
            // groupBoxEx1
            // 
            this.groupBoxEx1.Controls.Add(this.labelEx4);
            this.groupBoxEx1.Controls.Add(this.labelEx3);
            this.groupBoxEx1.Controls.Add(this.labelEx2);
            this.groupBoxEx1.Controls.Add(this.labelEx1);
            this.groupBoxEx1.Controls.Add(this.radManualRestock);
            this.groupBoxEx1.Controls.Add(this.radSafeStock);
            this.groupBoxEx1.Controls.Add(this.radAutoStock);
            this.groupBoxEx1.Location = new System.Drawing.Point(55, 28);
            this.groupBoxEx1.Name = "groupBoxEx1";
            this.groupBoxEx1.Size = new System.Drawing.Size(522, 208);
            this.groupBoxEx1.TabIndex = 12;
            this.groupBoxEx1.TabStop = false;
            this.groupBoxEx1.Text = "选项";
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.Location = new System.Drawing.Point(40, 175);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(401, 12);
            this.labelEx4.TabIndex = 8;
            this.labelEx4.Text = "人工录入需要补货的商品品种、数量，系统自动按发货分部生成调货申请单";
            this.labelEx4.UserProperty = "";
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.Location = new System.Drawing.Point(38, 118);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(221, 12);
            this.labelEx3.TabIndex = 7;
            this.labelEx3.Text = "使用该方法调货至少要有四周的销售数据";
            this.labelEx3.UserProperty = "";
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.Location = new System.Drawing.Point(40, 102);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(395, 12);
            this.labelEx2.TabIndex = 6;
            this.labelEx2.Text = "安全库存是一个动态指标，一般采用最近四周平均销量 * 采购周期得到。";
            this.labelEx2.UserProperty = "";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(40, 43);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(425, 36);
            this.labelEx1.TabIndex = 5;
            this.labelEx1.Text = "对当前库存量低于库存指标中设置的[订货点]的商品，按[满量库存]调货申请\r\n如果存在已审核的调货申请单,数量=[满库存量-当前库存]\r\n如果存在已审核但未处理调货申请单,数量=[满库存量-当前库存-调货申请数量]\r\n";
            this.labelEx1.UserProperty = "";
            // 
            // radManualRestock
            // 
            this.radManualRestock.AutoSize = true;
            this.radManualRestock.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radManualRestock.ForeColor = System.Drawing.Color.Blue;
            this.radManualRestock.Location = new System.Drawing.Point(40, 154);
            this.radManualRestock.Name = "radManualRestock";
            this.radManualRestock.Size = new System.Drawing.Size(127, 16);
            this.radManualRestock.TabIndex = 4;
            this.radManualRestock.TabStop = true;
            this.radManualRestock.Text = "手工输入补货商品";
            this.radManualRestock.UseVisualStyleBackColor = true;
            this.radManualRestock.CheckedChanged += new System.EventHandler(this.radioButtonEx3_CheckedChanged);
            // 
            // radSafeStock
            // 
            this.radSafeStock.AutoSize = true;
            this.radSafeStock.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radSafeStock.ForeColor = System.Drawing.Color.Blue;
            this.radSafeStock.Location = new System.Drawing.Point(40, 79);
            this.radSafeStock.Name = "radSafeStock";
            this.radSafeStock.Size = new System.Drawing.Size(140, 16);
            this.radSafeStock.TabIndex = 3;
            this.radSafeStock.TabStop = true;
            this.radSafeStock.Text = "按安全库存自动补货";
            this.radSafeStock.UseVisualStyleBackColor = true;
            // 
            // radAutoStock
            // 
            this.radAutoStock.AutoSize = true;
            this.radAutoStock.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radAutoStock.ForeColor = System.Drawing.Color.Blue;
            this.radAutoStock.Location = new System.Drawing.Point(40, 20);
            this.radAutoStock.Name = "radAutoStock";
            this.radAutoStock.Size = new System.Drawing.Size(153, 16);
            this.radAutoStock.TabIndex = 2;
            this.radAutoStock.TabStop = true;
            this.radAutoStock.Text = "按库存量指标自动补货";
            this.radAutoStock.UseVisualStyleBackColor = true;
            // 
            // panelFrameEx2
            // 
            this.panelFrameEx2.BackColor = System.Drawing.Color.White;
            this.panelFrameEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelFrameEx2.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
            this.panelFrameEx2.Controls.Add(this.dgItem);
            this.panelFrameEx2.Controls.Add(this.btnSave);
            this.panelFrameEx2.Controls.Add(this.btnOut);
            this.panelFrameEx2.Controls.Add(this.btnIn);
            this.panelFrameEx2.Controls.Add(this.btnSelect);
            this.panelFrameEx2.Controls.Add(this.btnDel);
            this.panelFrameEx2.Controls.Add(this.btnAdd);
            this.panelFrameEx2.Location = new System.Drawing.Point(0, 0);
            this.panelFrameEx2.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx2.Name = "panelFrameEx2";
            this.panelFrameEx2.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx2.ShowBorder = true;
            this.panelFrameEx2.Size = new System.Drawing.Size(683, 338);
            this.panelFrameEx2.TabIndex = 18;
            this.panelFrameEx2.Visible = false;
            // 
            // dgItem
            // 
            this.dgItem.AllowUserToAddRows = false;
            this.dgItem.AllowUserToDeleteRows = false;
            this.dgItem.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dgItem.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgItem.BackFocusIfCheckFail = false;
            this.dgItem.BackgroundColor = System.Drawing.Color.White;
            this.dgItem.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgItem.CellEnterMode = EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewRowCellEnterMode.NextEditCell;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgItem.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgItem.EnableHeadersVisualStyles = false;
            this.dgItem.FooterVisible = false;
            this.dgItem.InputTextBoxColumnMaxLength = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("dgItem.InputTextBoxColumnMaxLength")));
            this.dgItem.IsDataLoading = false;
            this.dgItem.Location = new System.Drawing.Point(0, 0);
            this.dgItem.Name = "dgItem";
            this.dgItem.RowHeadersVisible = false;
            this.dgItem.RowNoVisible = true;
            this.dgItem.RowTemplate.Height = 23;
            this.dgItem.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgItem.Size = new System.Drawing.Size(683, 290);
            this.dgItem.SortName = null;
            this.dgItem.TabIndex = 6;
            this.dgItem.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgItem_CellEndEdit);
            this.dgItem.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgItem_KeyUp);
            // 
            // btnSave
            // 
            this.btnSave.ForeColor = System.Drawing.Color.Transparent;
            this.btnSave.Location = new System.Drawing.Point(184, 305);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 7;
            this.btnSave.Text = "保存(&S)";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnOut
            // 
            this.btnOut.ForeColor = System.Drawing.Color.Transparent;
            this.btnOut.Location = new System.Drawing.Point(455, 305);
            this.btnOut.Name = "btnOut";
            this.btnOut.Size = new System.Drawing.Size(75, 23);
            this.btnOut.TabIndex = 5;
            this.btnOut.Text = "导出(&O)";
            this.btnOut.UseVisualStyleBackColor = true;
            this.btnOut.Click += new System.EventHandler(this.btnOut_Click);
            // 
            // btnIn
            // 
            this.btnIn.ForeColor = System.Drawing.Color.Transparent;
            this.btnIn.Location = new System.Drawing.Point(367, 305);
            this.btnIn.Name = "btnIn";
            this.btnIn.Size = new System.Drawing.Size(75, 23);
            this.btnIn.TabIndex = 4;
            this.btnIn.Text = "导入(&I)";
            this.btnIn.UseVisualStyleBackColor = true;
            this.btnIn.Click += new System.EventHandler(this.btnIn_Click);
            // 
            // btnSelect
            // 
            this.btnSelect.ForeColor = System.Drawing.Color.Transparent;
            this.btnSelect.Location = new System.Drawing.Point(275, 305);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(76, 23);
            this.btnSelect.TabIndex = 3;
            this.btnSelect.Text = "选择商品(&Q)";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // btnDel
            // 
            this.btnDel.ForeColor = System.Drawing.Color.Transparent;
            this.btnDel.Location = new System.Drawing.Point(94, 305);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(75, 23);
            this.btnDel.TabIndex = 2;
            this.btnDel.Text = "删除(&D)";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.ForeColor = System.Drawing.Color.Transparent;
            this.btnAdd.Location = new System.Drawing.Point(4, 305);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "增加(&A)";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Visible = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnClose2
            // 
            this.btnClose2.ForeColor = System.Drawing.Color.Transparent;
            this.btnClose2.Location = new System.Drawing.Point(590, 14);
            this.btnClose2.Name = "btnClose2";
            this.btnClose2.Size = new System.Drawing.Size(75, 23);
            this.btnClose2.TabIndex = 4;
            this.btnClose2.Text = "退出(&X)";
            this.btnClose2.UseVisualStyleBackColor = true;
            this.btnClose2.Click += new System.EventHandler(this.btnClose2_Click);
            // 
            // panelFrameEx3
            // 
            this.panelFrameEx3.BackColor = System.Drawing.Color.White;
            this.panelFrameEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelFrameEx3.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
            this.panelFrameEx3.Controls.Add(this.DgvDy);
            this.panelFrameEx3.Location = new System.Drawing.Point(0, 0);
            this.panelFrameEx3.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx3.Name = "panelFrameEx3";
            this.panelFrameEx3.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx3.ShowBorder = true;
            this.panelFrameEx3.Size = new System.Drawing.Size(683, 338);
            this.panelFrameEx3.TabIndex = 19;
            this.panelFrameEx3.Visible = false;
            // 
            // DgvDy
            // 
            this.DgvDy.AllowUserToAddRows = false;
            this.DgvDy.AllowUserToDeleteRows = false;
            this.DgvDy.AllowUserToResizeRows = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.DgvDy.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this.DgvDy.BackFocusIfCheckFail = false;
            this.DgvDy.BackgroundColor = System.Drawing.Color.White;
            this.DgvDy.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.DgvDy.CellEnterMode = EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewRowCellEnterMode.NextEditCell;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DgvDy.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.DgvDy.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DgvDy.EnableHeadersVisualStyles = false;
            this.DgvDy.FooterVisible = false;
            this.DgvDy.InputTextBoxColumnMaxLength = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("DgvDy.InputTextBoxColumnMaxLength")));
            this.DgvDy.IsDataLoading = false;
            this.DgvDy.Location = new System.Drawing.Point(0, 0);
            this.DgvDy.Name = "DgvDy";
            this.DgvDy.RowHeadersVisible = false;
            this.DgvDy.RowNoVisible = true;
            this.DgvDy.RowTemplate.Height = 23;
            this.DgvDy.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DgvDy.Size = new System.Drawing.Size(683, 338);
            this.DgvDy.SortName = null;
            this.DgvDy.TabIndex = 6;
            // 
            // LabelTitle
            // 
            this.LabelTitle.AutoSize = true;
            this.LabelTitle.BackColor = System.Drawing.Color.Transparent;
            this.LabelTitle.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LabelTitle.ForeColor = System.Drawing.Color.Blue;
            this.LabelTitle.Location = new System.Drawing.Point(12, 13);
            this.LabelTitle.Name = "LabelTitle";
            this.LabelTitle.Size = new System.Drawing.Size(0, 24);
            this.LabelTitle.TabIndex = 0;
            this.LabelTitle.UserProperty = "";
            // 
            // FrmDyWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 437);
            this.Name = "FrmDyWizard";
            this.Text = "FrmDyWizard";
            this.pnlFooter.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.panelFrameEx1.ResumeLayout(false);
            this.panelFrameEx1.PerformLayout();
            this.ucscBrand.ResumeLayout(false);
            this.ucscBrand.PerformLayout();
            this.ucSearchCodeCls.ResumeLayout(false);
            this.ucSearchCodeCls.PerformLayout();
            this.ucSearchCodeD_branch_no.ResumeLayout(false);
            this.ucSearchCodeD_branch_no.PerformLayout();
            this.groupBoxEx1.ResumeLayout(false);
            this.groupBoxEx1.PerformLayout();
            this.panelFrameEx2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgItem)).EndInit();
            this.panelFrameEx3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DgvDy)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Microsoft.WinControls.Default.Buttons.ButtonEx btnDown;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnUp;
        private EVMETOR.Renbenor.ExControls.PanelFrameEx panelFrameEx1;
        private EVMETOR.Win.Controls.LabelEx labelEx8;
        private EVMETOR.Renbenor.ExControls.ComboBoxEx cbxBranch;
        private EVMETOR.Win.Controls.LabelEx labelEx5;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucSearchCodeD_branch_no;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtBranchValue;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnBranchShow;
        private EVMETOR.Renbenor.ExControls.GroupBoxEx groupBoxEx1;
        private EVMETOR.Win.Controls.LabelEx labelEx4;
        private EVMETOR.Win.Controls.LabelEx labelEx3;
        private EVMETOR.Win.Controls.LabelEx labelEx2;
        private EVMETOR.Win.Controls.LabelEx labelEx1;
        private EVMETOR.Renbenor.ExControls.RadioButtonEx radManualRestock;
        private EVMETOR.Renbenor.ExControls.RadioButtonEx radSafeStock;
        private EVMETOR.Renbenor.ExControls.RadioButtonEx radAutoStock;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnClose2;
        private EVMETOR.Renbenor.ExControls.PanelFrameEx panelFrameEx2;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnDel;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnAdd;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucSearchCodeCls;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtValue;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnShow;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnOut;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnIn;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnSelect;
        private EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx dgItem;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnSave;
        private EVMETOR.Renbenor.ExControls.PanelFrameEx panelFrameEx3;
        private EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx DgvDy;
        private EVMETOR.Win.Controls.LabelEx LabelTitle;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucscBrand;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtBrandValue;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnBrandShow;
        private EVMETOR.Renbenor.ExControls.TextBoxEx textBoxEx1;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx1;
    }
}
