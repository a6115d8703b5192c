namespace EVMETOR.FOOD.Client.FormBase
{
    partial class FrmSheet
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSheet));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.pnlDetailContainer = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.pnlDetailList = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.pnlRight = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.pnlSalePosNum = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.lblCursor = new System.Windows.Forms.Label();
            this.lblInput = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.tbpNumPad = new EVMETOR.Renbenor.ExControls.TableLayoutPanelEx(this.components);
            this.btnNumDot = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnNum00 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnNum0 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnNum3 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnNum2 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnNum1 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnNumReset = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnNum6 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnNum5 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnNumBack = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnNum9 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnNum8 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnNum7 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnNumEnter = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnNum4 = new EVMETOR.Win.Controls.ButtonForPos();
            this.dgvDetail = new EVMETOR.ExControls.DataGridViewEx();
            this.tlDetailList = new EVMETOR.Renbenor.ExControls.ToolStripEx(this.components);
            this.lblListTitle = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
            this.pnlMasterInfo = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.lblInfoTitl = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
            this.pnlFooter = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.pnlTop = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.pnlTitle = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.picWindowCtrl = new EVMETOR.Renbenor.ExControls.PictureBoxEx(this.components);
            this.picTitle = new EVMETOR.Renbenor.ExControls.PictureBoxEx(this.components);
            this.tlMain = new EVMETOR.Renbenor.ExControls.ToolStripEx(this.components);
            this.timerCursor = new System.Windows.Forms.Timer(this.components);
            this.pnlContent.SuspendLayout();
            this.pnlDetailContainer.SuspendLayout();
            this.pnlDetailList.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.pnlSalePosNum.SuspendLayout();
            this.tbpNumPad.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnNumDot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum00)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNumReset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNumBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNumEnter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).BeginInit();
            this.pnlMasterInfo.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picWindowCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTitle)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            this.pnlContent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.pnlContent.Controls.Add(this.pnlDetailContainer);
            this.pnlContent.Controls.Add(this.pnlMasterInfo);
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Location = new System.Drawing.Point(0, 69);
            this.pnlContent.Margin = new System.Windows.Forms.Padding(1);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Padding = new System.Windows.Forms.Padding(8);
            this.pnlContent.Size = new System.Drawing.Size(1016, 627);
            this.pnlContent.TabIndex = 3;
            this.pnlContent.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlContent_Paint);
            // 
            // pnlDetailContainer
            // 
            this.pnlDetailContainer.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlDetailContainer.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlDetailContainer.Controls.Add(this.pnlDetailList);
            this.pnlDetailContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDetailContainer.Location = new System.Drawing.Point(8, 149);
            this.pnlDetailContainer.Margin = new System.Windows.Forms.Padding(0);
            this.pnlDetailContainer.Name = "pnlDetailContainer";
            this.pnlDetailContainer.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.pnlDetailContainer.Size = new System.Drawing.Size(1000, 470);
            this.pnlDetailContainer.TabIndex = 2;
            // 
            // pnlDetailList
            // 
            this.pnlDetailList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.pnlDetailList.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlDetailList.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
            this.pnlDetailList.Controls.Add(this.pnlRight);
            this.pnlDetailList.Controls.Add(this.dgvDetail);
            this.pnlDetailList.Controls.Add(this.tlDetailList);
            this.pnlDetailList.Controls.Add(this.lblListTitle);
            this.pnlDetailList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDetailList.Location = new System.Drawing.Point(0, 3);
            this.pnlDetailList.Margin = new System.Windows.Forms.Padding(1);
            this.pnlDetailList.Name = "pnlDetailList";
            this.pnlDetailList.Padding = new System.Windows.Forms.Padding(1);
            this.pnlDetailList.ShowBorder = true;
            this.pnlDetailList.Size = new System.Drawing.Size(1000, 467);
            this.pnlDetailList.TabIndex = 1;
            // 
            // pnlRight
            // 
            this.pnlRight.BackColor = System.Drawing.Color.White;
            this.pnlRight.BorderColor = System.Drawing.Color.White;
            this.pnlRight.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlRight.Controls.Add(this.pnlSalePosNum);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRight.Location = new System.Drawing.Point(676, 61);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(323, 405);
            this.pnlRight.TabIndex = 3;
            // 
            // pnlSalePosNum
            // 
            this.pnlSalePosNum.BackColor = System.Drawing.Color.White;
            this.pnlSalePosNum.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlSalePosNum.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlSalePosNum.Controls.Add(this.lblCursor);
            this.pnlSalePosNum.Controls.Add(this.lblInput);
            this.pnlSalePosNum.Controls.Add(this.tbpNumPad);
            this.pnlSalePosNum.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSalePosNum.Location = new System.Drawing.Point(0, 122);
            this.pnlSalePosNum.Name = "pnlSalePosNum";
            this.pnlSalePosNum.Size = new System.Drawing.Size(323, 283);
            this.pnlSalePosNum.TabIndex = 4;
            // 
            // lblCursor
            // 
            this.lblCursor.BackColor = System.Drawing.Color.Black;
            this.lblCursor.Location = new System.Drawing.Point(3, 10);
            this.lblCursor.Name = "lblCursor";
            this.lblCursor.Size = new System.Drawing.Size(3, 30);
            this.lblCursor.TabIndex = 4;
            this.lblCursor.Text = "label1";
            // 
            // lblInput
            // 
            this.lblInput.BackColor = System.Drawing.Color.White;
            this.lblInput.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblInput.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblInput.Font = new System.Drawing.Font("宋体", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblInput.Location = new System.Drawing.Point(0, 3);
            this.lblInput.Name = "lblInput";
            this.lblInput.Size = new System.Drawing.Size(323, 40);
            this.lblInput.TabIndex = 1;
            this.lblInput.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblInput.UserProperty = "";
            // 
            // tbpNumPad
            // 
            this.tbpNumPad.BackColor = System.Drawing.Color.White;
            this.tbpNumPad.ColumnCount = 4;
            this.tbpNumPad.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbpNumPad.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbpNumPad.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbpNumPad.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbpNumPad.Controls.Add(this.btnNumDot, 2, 3);
            this.tbpNumPad.Controls.Add(this.btnNum00, 1, 3);
            this.tbpNumPad.Controls.Add(this.btnNum0, 0, 3);
            this.tbpNumPad.Controls.Add(this.btnNum3, 2, 2);
            this.tbpNumPad.Controls.Add(this.btnNum2, 1, 2);
            this.tbpNumPad.Controls.Add(this.btnNum1, 0, 2);
            this.tbpNumPad.Controls.Add(this.btnNumReset, 3, 1);
            this.tbpNumPad.Controls.Add(this.btnNum6, 2, 1);
            this.tbpNumPad.Controls.Add(this.btnNum5, 1, 1);
            this.tbpNumPad.Controls.Add(this.btnNumBack, 3, 0);
            this.tbpNumPad.Controls.Add(this.btnNum9, 2, 0);
            this.tbpNumPad.Controls.Add(this.btnNum8, 1, 0);
            this.tbpNumPad.Controls.Add(this.btnNum7, 0, 0);
            this.tbpNumPad.Controls.Add(this.btnNumEnter, 3, 2);
            this.tbpNumPad.Controls.Add(this.btnNum4, 0, 1);
            this.tbpNumPad.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tbpNumPad.Location = new System.Drawing.Point(0, 43);
            this.tbpNumPad.Name = "tbpNumPad";
            this.tbpNumPad.RowCount = 4;
            this.tbpNumPad.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbpNumPad.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbpNumPad.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbpNumPad.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbpNumPad.Size = new System.Drawing.Size(323, 240);
            this.tbpNumPad.TabIndex = 0;
            // 
            // btnNumDot
            // 
            this.btnNumDot.BackColor = System.Drawing.Color.Transparent;
            this.btnNumDot.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnNumDot.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnNumDot.IsDirection = false;
            this.btnNumDot.IsDrawBorder = true;
            this.btnNumDot.IsGrass = false;
            this.btnNumDot.Location = new System.Drawing.Point(163, 183);
            this.btnNumDot.MyFont = new System.Drawing.Font("宋体", 20F, System.Drawing.FontStyle.Bold);
            this.btnNumDot.MyForeColor = System.Drawing.Color.Empty;
            this.btnNumDot.MyText = ".";
            this.btnNumDot.Name = "btnNumDot";
            this.btnNumDot.Size = new System.Drawing.Size(74, 54);
            this.btnNumDot.TabIndex = 14;
            this.btnNumDot.TabStop = false;
            this.btnNumDot.UpFont = new System.Drawing.Font("宋体", 10F);
            this.btnNumDot.Click += new System.EventHandler(this.picNum_Click);
            // 
            // btnNum00
            // 
            this.btnNum00.BackColor = System.Drawing.Color.Transparent;
            this.btnNum00.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnNum00.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnNum00.IsDirection = false;
            this.btnNum00.IsDrawBorder = true;
            this.btnNum00.IsGrass = false;
            this.btnNum00.Location = new System.Drawing.Point(83, 183);
            this.btnNum00.MyFont = new System.Drawing.Font("宋体", 20F, System.Drawing.FontStyle.Bold);
            this.btnNum00.MyForeColor = System.Drawing.Color.Empty;
            this.btnNum00.MyText = "00";
            this.btnNum00.Name = "btnNum00";
            this.btnNum00.Size = new System.Drawing.Size(74, 54);
            this.btnNum00.TabIndex = 13;
            this.btnNum00.TabStop = false;
            this.btnNum00.UpFont = new System.Drawing.Font("宋体", 10F);
            this.btnNum00.Click += new System.EventHandler(this.picNum_Click);
            // 
            // btnNum0
            // 
            this.btnNum0.BackColor = System.Drawing.Color.Transparent;
            this.btnNum0.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnNum0.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnNum0.IsDirection = false;
            this.btnNum0.IsDrawBorder = true;
            this.btnNum0.IsGrass = false;
            this.btnNum0.Location = new System.Drawing.Point(3, 183);
            this.btnNum0.MyFont = new System.Drawing.Font("宋体", 20F, System.Drawing.FontStyle.Bold);
            this.btnNum0.MyForeColor = System.Drawing.Color.Empty;
            this.btnNum0.MyText = "0";
            this.btnNum0.Name = "btnNum0";
            this.btnNum0.Size = new System.Drawing.Size(74, 54);
            this.btnNum0.TabIndex = 12;
            this.btnNum0.TabStop = false;
            this.btnNum0.UpFont = new System.Drawing.Font("宋体", 10F);
            this.btnNum0.Click += new System.EventHandler(this.picNum_Click);
            // 
            // btnNum3
            // 
            this.btnNum3.BackColor = System.Drawing.Color.Transparent;
            this.btnNum3.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnNum3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnNum3.IsDirection = false;
            this.btnNum3.IsDrawBorder = true;
            this.btnNum3.IsGrass = false;
            this.btnNum3.Location = new System.Drawing.Point(163, 123);
            this.btnNum3.MyFont = new System.Drawing.Font("宋体", 20F, System.Drawing.FontStyle.Bold);
            this.btnNum3.MyForeColor = System.Drawing.Color.Empty;
            this.btnNum3.MyText = "3";
            this.btnNum3.Name = "btnNum3";
            this.btnNum3.Size = new System.Drawing.Size(74, 54);
            this.btnNum3.TabIndex = 10;
            this.btnNum3.TabStop = false;
            this.btnNum3.UpFont = new System.Drawing.Font("宋体", 10F);
            this.btnNum3.Click += new System.EventHandler(this.picNum_Click);
            // 
            // btnNum2
            // 
            this.btnNum2.BackColor = System.Drawing.Color.Transparent;
            this.btnNum2.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnNum2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnNum2.IsDirection = false;
            this.btnNum2.IsDrawBorder = true;
            this.btnNum2.IsGrass = false;
            this.btnNum2.Location = new System.Drawing.Point(83, 123);
            this.btnNum2.MyFont = new System.Drawing.Font("宋体", 20F, System.Drawing.FontStyle.Bold);
            this.btnNum2.MyForeColor = System.Drawing.Color.Empty;
            this.btnNum2.MyText = "2";
            this.btnNum2.Name = "btnNum2";
            this.btnNum2.Size = new System.Drawing.Size(74, 54);
            this.btnNum2.TabIndex = 9;
            this.btnNum2.TabStop = false;
            this.btnNum2.UpFont = new System.Drawing.Font("宋体", 10F);
            this.btnNum2.Click += new System.EventHandler(this.picNum_Click);
            // 
            // btnNum1
            // 
            this.btnNum1.BackColor = System.Drawing.Color.Transparent;
            this.btnNum1.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnNum1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnNum1.IsDirection = false;
            this.btnNum1.IsDrawBorder = true;
            this.btnNum1.IsGrass = false;
            this.btnNum1.Location = new System.Drawing.Point(3, 123);
            this.btnNum1.MyFont = new System.Drawing.Font("宋体", 20F, System.Drawing.FontStyle.Bold);
            this.btnNum1.MyForeColor = System.Drawing.Color.Empty;
            this.btnNum1.MyText = "1";
            this.btnNum1.Name = "btnNum1";
            this.btnNum1.Size = new System.Drawing.Size(74, 54);
            this.btnNum1.TabIndex = 8;
            this.btnNum1.TabStop = false;
            this.btnNum1.UpFont = new System.Drawing.Font("宋体", 10F);
            this.btnNum1.Click += new System.EventHandler(this.picNum_Click);
            // 
            // btnNumReset
            // 
            this.btnNumReset.BackColor = System.Drawing.Color.Transparent;
            this.btnNumReset.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnNumReset.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnNumReset.IsDirection = false;
            this.btnNumReset.IsDrawBorder = true;
            this.btnNumReset.IsGrass = false;
            this.btnNumReset.Location = new System.Drawing.Point(243, 63);
            this.btnNumReset.MyFont = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnNumReset.MyForeColor = System.Drawing.Color.Empty;
            this.btnNumReset.MyText = "取消";
            this.btnNumReset.Name = "btnNumReset";
            this.btnNumReset.Size = new System.Drawing.Size(77, 54);
            this.btnNumReset.TabIndex = 7;
            this.btnNumReset.TabStop = false;
            this.btnNumReset.UpFont = new System.Drawing.Font("宋体", 10F);
            this.btnNumReset.Click += new System.EventHandler(this.picNum_Click);
            // 
            // btnNum6
            // 
            this.btnNum6.BackColor = System.Drawing.Color.Transparent;
            this.btnNum6.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnNum6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnNum6.IsDirection = false;
            this.btnNum6.IsDrawBorder = true;
            this.btnNum6.IsGrass = false;
            this.btnNum6.Location = new System.Drawing.Point(163, 63);
            this.btnNum6.MyFont = new System.Drawing.Font("宋体", 20F, System.Drawing.FontStyle.Bold);
            this.btnNum6.MyForeColor = System.Drawing.Color.Empty;
            this.btnNum6.MyText = "6";
            this.btnNum6.Name = "btnNum6";
            this.btnNum6.Size = new System.Drawing.Size(74, 54);
            this.btnNum6.TabIndex = 6;
            this.btnNum6.TabStop = false;
            this.btnNum6.UpFont = new System.Drawing.Font("宋体", 10F);
            this.btnNum6.Click += new System.EventHandler(this.picNum_Click);
            // 
            // btnNum5
            // 
            this.btnNum5.BackColor = System.Drawing.Color.Transparent;
            this.btnNum5.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnNum5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnNum5.IsDirection = false;
            this.btnNum5.IsDrawBorder = true;
            this.btnNum5.IsGrass = false;
            this.btnNum5.Location = new System.Drawing.Point(83, 63);
            this.btnNum5.MyFont = new System.Drawing.Font("宋体", 20F, System.Drawing.FontStyle.Bold);
            this.btnNum5.MyForeColor = System.Drawing.Color.Empty;
            this.btnNum5.MyText = "5";
            this.btnNum5.Name = "btnNum5";
            this.btnNum5.Size = new System.Drawing.Size(74, 54);
            this.btnNum5.TabIndex = 5;
            this.btnNum5.TabStop = false;
            this.btnNum5.UpFont = new System.Drawing.Font("宋体", 10F);
            this.btnNum5.Click += new System.EventHandler(this.picNum_Click);
            // 
            // btnNumBack
            // 
            this.btnNumBack.BackColor = System.Drawing.Color.Transparent;
            this.btnNumBack.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnNumBack.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnNumBack.IsDirection = false;
            this.btnNumBack.IsDrawBorder = true;
            this.btnNumBack.IsGrass = false;
            this.btnNumBack.Location = new System.Drawing.Point(243, 3);
            this.btnNumBack.MyFont = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNumBack.MyForeColor = System.Drawing.Color.Empty;
            this.btnNumBack.MyText = "退格";
            this.btnNumBack.Name = "btnNumBack";
            this.btnNumBack.Size = new System.Drawing.Size(77, 54);
            this.btnNumBack.TabIndex = 3;
            this.btnNumBack.TabStop = false;
            this.btnNumBack.UpFont = new System.Drawing.Font("宋体", 10F);
            this.btnNumBack.Click += new System.EventHandler(this.picNum_Click);
            // 
            // btnNum9
            // 
            this.btnNum9.BackColor = System.Drawing.Color.Transparent;
            this.btnNum9.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnNum9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnNum9.IsDirection = false;
            this.btnNum9.IsDrawBorder = true;
            this.btnNum9.IsGrass = false;
            this.btnNum9.Location = new System.Drawing.Point(163, 3);
            this.btnNum9.MyFont = new System.Drawing.Font("宋体", 20F, System.Drawing.FontStyle.Bold);
            this.btnNum9.MyForeColor = System.Drawing.Color.Empty;
            this.btnNum9.MyText = "9";
            this.btnNum9.Name = "btnNum9";
            this.btnNum9.Size = new System.Drawing.Size(74, 54);
            this.btnNum9.TabIndex = 2;
            this.btnNum9.TabStop = false;
            this.btnNum9.UpFont = new System.Drawing.Font("宋体", 10F);
            this.btnNum9.Click += new System.EventHandler(this.picNum_Click);
            // 
            // btnNum8
            // 
            this.btnNum8.BackColor = System.Drawing.Color.Transparent;
            this.btnNum8.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnNum8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnNum8.IsDirection = false;
            this.btnNum8.IsDrawBorder = true;
            this.btnNum8.IsGrass = false;
            this.btnNum8.Location = new System.Drawing.Point(83, 3);
            this.btnNum8.MyFont = new System.Drawing.Font("宋体", 20F, System.Drawing.FontStyle.Bold);
            this.btnNum8.MyForeColor = System.Drawing.Color.Empty;
            this.btnNum8.MyText = "8";
            this.btnNum8.Name = "btnNum8";
            this.btnNum8.Size = new System.Drawing.Size(74, 54);
            this.btnNum8.TabIndex = 1;
            this.btnNum8.TabStop = false;
            this.btnNum8.UpFont = new System.Drawing.Font("宋体", 10F);
            this.btnNum8.Click += new System.EventHandler(this.picNum_Click);
            // 
            // btnNum7
            // 
            this.btnNum7.BackColor = System.Drawing.Color.Transparent;
            this.btnNum7.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnNum7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnNum7.IsDirection = false;
            this.btnNum7.IsDrawBorder = true;
            this.btnNum7.IsGrass = false;
            this.btnNum7.Location = new System.Drawing.Point(3, 3);
            this.btnNum7.MyFont = new System.Drawing.Font("宋体", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNum7.MyForeColor = System.Drawing.Color.Empty;
            this.btnNum7.MyText = "7";
            this.btnNum7.Name = "btnNum7";
            this.btnNum7.Size = new System.Drawing.Size(74, 54);
            this.btnNum7.TabIndex = 0;
            this.btnNum7.TabStop = false;
            this.btnNum7.UpFont = new System.Drawing.Font("宋体", 10F);
            this.btnNum7.Click += new System.EventHandler(this.picNum_Click);
            // 
            // btnNumEnter
            // 
            this.btnNumEnter.BackColor = System.Drawing.Color.Transparent;
            this.btnNumEnter.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnNumEnter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnNumEnter.IsDirection = false;
            this.btnNumEnter.IsDrawBorder = true;
            this.btnNumEnter.IsGrass = false;
            this.btnNumEnter.Location = new System.Drawing.Point(243, 123);
            this.btnNumEnter.MyFont = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnNumEnter.MyForeColor = System.Drawing.Color.Empty;
            this.btnNumEnter.MyText = "确认";
            this.btnNumEnter.Name = "btnNumEnter";
            this.tbpNumPad.SetRowSpan(this.btnNumEnter, 2);
            this.btnNumEnter.Size = new System.Drawing.Size(77, 114);
            this.btnNumEnter.TabIndex = 15;
            this.btnNumEnter.TabStop = false;
            this.btnNumEnter.UpFont = new System.Drawing.Font("宋体", 10F);
            this.btnNumEnter.Click += new System.EventHandler(this.picNum_Click);
            // 
            // btnNum4
            // 
            this.btnNum4.BackColor = System.Drawing.Color.Transparent;
            this.btnNum4.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnNum4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnNum4.IsDirection = false;
            this.btnNum4.IsDrawBorder = true;
            this.btnNum4.IsGrass = false;
            this.btnNum4.Location = new System.Drawing.Point(3, 63);
            this.btnNum4.MyFont = new System.Drawing.Font("宋体", 20F, System.Drawing.FontStyle.Bold);
            this.btnNum4.MyForeColor = System.Drawing.Color.Empty;
            this.btnNum4.MyText = "4";
            this.btnNum4.Name = "btnNum4";
            this.btnNum4.Size = new System.Drawing.Size(74, 54);
            this.btnNum4.TabIndex = 4;
            this.btnNum4.TabStop = false;
            this.btnNum4.UpFont = new System.Drawing.Font("宋体", 10F);
            this.btnNum4.Click += new System.EventHandler(this.picNum_Click);
            // 
            // dgvDetail
            // 
            this.dgvDetail.AllowPaging = false;
            this.dgvDetail.AllowUserToAddRows = false;
            this.dgvDetail.AllowUserToDeleteRows = false;
            this.dgvDetail.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dgvDetail.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDetail.BackgroundColor = System.Drawing.Color.White;
            this.dgvDetail.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDetail.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDetail.ColumnHeadersHeight = 20;
            this.dgvDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvDetail.Direction = null;
            this.dgvDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDetail.DtSource = null;
            this.dgvDetail.Editcolor = System.Drawing.Color.Snow;
            this.dgvDetail.EnableHeadersVisualStyles = false;
            this.dgvDetail.FooterVisible = false;
            this.dgvDetail.IsDataLoading = false;
            this.dgvDetail.ListColumn = ((System.Collections.Generic.List<object>)(resources.GetObject("dgvDetail.ListColumn")));
            this.dgvDetail.Location = new System.Drawing.Point(1, 61);
            this.dgvDetail.Name = "dgvDetail";
            this.dgvDetail.PageCount = 0;
            this.dgvDetail.PageIndex = 1;
            this.dgvDetail.PageSize = 10;
            this.dgvDetail.RowHeadersVisible = false;
            this.dgvDetail.RowNoVisible = true;
            this.dgvDetail.RowTemplate.Height = 23;
            this.dgvDetail.Size = new System.Drawing.Size(998, 405);
            this.dgvDetail.SortName = null;
            this.dgvDetail.SummaryRowSpace = 0;
            this.dgvDetail.TabIndex = 2;
            this.dgvDetail.TotalCount = 0;
            this.dgvDetail.UserKeyDowns = false;
            // 
            // tlDetailList
            // 
            this.tlDetailList.AutoSize = false;
            this.tlDetailList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tlDetailList.BackgroundImage")));
            this.tlDetailList.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.tlDetailList.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tlDetailList.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tlDetailList.Location = new System.Drawing.Point(1, 21);
            this.tlDetailList.Name = "tlDetailList";
            this.tlDetailList.Padding = new System.Windows.Forms.Padding(2, 0, 1, 0);
            this.tlDetailList.Size = new System.Drawing.Size(998, 40);
            this.tlDetailList.TabIndex = 1;
            this.tlDetailList.Text = "toolStripEx1";
            // 
            // lblListTitle
            // 
            this.lblListTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.lblListTitle.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(213)))), ((int)(((byte)(218)))));
            this.lblListTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblListTitle.Location = new System.Drawing.Point(1, 1);
            this.lblListTitle.Name = "lblListTitle";
            this.lblListTitle.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblListTitle.Size = new System.Drawing.Size(998, 20);
            this.lblListTitle.TabIndex = 0;
            this.lblListTitle.Text = "详细信息";
            this.lblListTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlMasterInfo
            // 
            this.pnlMasterInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.pnlMasterInfo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlMasterInfo.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
            this.pnlMasterInfo.Controls.Add(this.lblInfoTitl);
            this.pnlMasterInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMasterInfo.Location = new System.Drawing.Point(8, 8);
            this.pnlMasterInfo.Margin = new System.Windows.Forms.Padding(1);
            this.pnlMasterInfo.Name = "pnlMasterInfo";
            this.pnlMasterInfo.Padding = new System.Windows.Forms.Padding(1);
            this.pnlMasterInfo.ShowBorder = true;
            this.pnlMasterInfo.Size = new System.Drawing.Size(1000, 141);
            this.pnlMasterInfo.TabIndex = 0;
            // 
            // lblInfoTitl
            // 
            this.lblInfoTitl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.lblInfoTitl.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(213)))), ((int)(((byte)(218)))));
            this.lblInfoTitl.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblInfoTitl.Location = new System.Drawing.Point(1, 1);
            this.lblInfoTitl.Name = "lblInfoTitl";
            this.lblInfoTitl.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblInfoTitl.Size = new System.Drawing.Size(998, 20);
            this.lblInfoTitl.TabIndex = 0;
            this.lblInfoTitl.Text = "基本信息";
            this.lblInfoTitl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BackColor = System.Drawing.Color.Transparent;
            this.pnlFooter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlFooter.BackgroundImage")));
            this.pnlFooter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlFooter.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlFooter.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFooter.Location = new System.Drawing.Point(0, 696);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1016, 24);
            this.pnlFooter.TabIndex = 4;
            this.pnlFooter.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlFooter_Paint);
            // 
            // pnlTop
            // 
            this.pnlTop.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlTop.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlTop.Controls.Add(this.pnlTitle);
            this.pnlTop.Controls.Add(this.tlMain);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(1016, 69);
            this.pnlTop.TabIndex = 5;
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = System.Drawing.Color.Transparent;
            this.pnlTitle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlTitle.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlTitle.Controls.Add(this.picWindowCtrl);
            this.pnlTitle.Controls.Add(this.picTitle);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(1016, 0);
            this.pnlTitle.TabIndex = 2;
            // 
            // picWindowCtrl
            // 
            this.picWindowCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picWindowCtrl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picWindowCtrl.Location = new System.Drawing.Point(918, 0);
            this.picWindowCtrl.Name = "picWindowCtrl";
            this.picWindowCtrl.Size = new System.Drawing.Size(95, 18);
            this.picWindowCtrl.TabIndex = 2;
            this.picWindowCtrl.TabStop = false;
            this.picWindowCtrl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picWindowCtrl_MouseDown);
            this.picWindowCtrl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picWindowCtrl_MouseMove);
            // 
            // picTitle
            // 
            this.picTitle.BackColor = System.Drawing.Color.Transparent;
            this.picTitle.Location = new System.Drawing.Point(-50, 0);
            this.picTitle.Margin = new System.Windows.Forms.Padding(0);
            this.picTitle.Name = "picTitle";
            this.picTitle.Size = new System.Drawing.Size(1024, 44);
            this.picTitle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picTitle.TabIndex = 0;
            this.picTitle.TabStop = false;
            this.picTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlTitle_MouseDown);
            // 
            // tlMain
            // 
            this.tlMain.AutoSize = false;
            this.tlMain.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tlMain.BackgroundImage")));
            this.tlMain.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tlMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tlMain.ImageScalingSize = new System.Drawing.Size(38, 38);
            this.tlMain.Location = new System.Drawing.Point(0, 0);
            this.tlMain.Name = "tlMain";
            this.tlMain.Padding = new System.Windows.Forms.Padding(10, 7, 6, 2);
            this.tlMain.Size = new System.Drawing.Size(1016, 69);
            this.tlMain.TabIndex = 3;
            this.tlMain.Text = "功能导航";
            // 
            // timerCursor
            // 
            this.timerCursor.Interval = 500;
            this.timerCursor.Tick += new System.EventHandler(this.timerCursor_Tick);
            // 
            // FrmSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 720);
            this.ControlBox = false;
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlFooter);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSheet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmSheet";
            this.Load += new System.EventHandler(this.FrmSheet_Load);
            this.pnlContent.ResumeLayout(false);
            this.pnlDetailContainer.ResumeLayout(false);
            this.pnlDetailList.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            this.pnlSalePosNum.ResumeLayout(false);
            this.tbpNumPad.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnNumDot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum00)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNumReset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNumBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNumEnter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).EndInit();
            this.pnlMasterInfo.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picWindowCtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTitle)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
