namespace Evmetor.Client.WinApps.POS.SysBase.ComDialogs
{
    partial class FrmEtfHand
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmEtfHand));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.btnSpace = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnReturn = new EVMETOR.Win.Controls.ButtonForPos();
            this.btn10 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btn9 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btn8 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btn7 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btn6 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btn5 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btn4 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btn3 = new EVMETOR.Win.Controls.ButtonForPos();
            this.btn2 = new EVMETOR.Win.Controls.ButtonForPos();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnOk = new EVMETOR.Win.Controls.ButtonForPos();
            this.btn1 = new EVMETOR.Win.Controls.ButtonForPos();
            this.txtValue = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pnlInput = new System.Windows.Forms.Panel();
            this.txtPrice = new Microsoft.WinControls.Default.TextBoxEx();
            this.txtQty = new Microsoft.WinControls.Default.TextBoxEx();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnExit = new EVMETOR.Win.Controls.ButtonForPos();
            this.etfMain = new AxETFHandProj1.AxETFHand();
            this.label1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReturn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn2)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn1)).BeginInit();
            this.panel2.SuspendLayout();
            this.pnlInput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnExit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.etfMain)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(632, 470);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 64.54353F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35.45647F));
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtValue, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.panel2, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.etfMain, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 30);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 84.9315F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15.06849F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(632, 440);
            this.tableLayoutPanel2.TabIndex = 5;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel3.Controls.Add(this.btnSpace, 2, 3);
            this.tableLayoutPanel3.Controls.Add(this.btnReturn, 1, 3);
            this.tableLayoutPanel3.Controls.Add(this.btn10, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.btn9, 2, 2);
            this.tableLayoutPanel3.Controls.Add(this.btn8, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.btn7, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.btn6, 2, 1);
            this.tableLayoutPanel3.Controls.Add(this.btn5, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.btn4, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.btn3, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.btn2, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.panel1, 0, 4);
            this.tableLayoutPanel3.Controls.Add(this.btn1, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(407, 0);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 5;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(225, 373);
            this.tableLayoutPanel3.TabIndex = 1;
            // 
            // btnSpace
            // 
            this.btnSpace.BackColor = System.Drawing.Color.Transparent;
            this.btnSpace.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(83)))), ((int)(((byte)(87)))));
            this.btnSpace.BeginColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(83)))), ((int)(((byte)(87)))));
            this.btnSpace.CoExist = false;
            this.btnSpace.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Text;
            this.btnSpace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSpace.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnSpace.FocusChanged = true;
            this.btnSpace.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnSpace.ImageRenbenor = null;
            this.btnSpace.ImageOpen = null;
            this.btnSpace.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSpace.ImageTextSpacing = 0;
            this.btnSpace.IsBorderShow = false;
            this.btnSpace.IsBorderSplit = false;
            this.btnSpace.IsDirection = false;
            this.btnSpace.IsDrawBorder = false;
            this.btnSpace.IsGrass = false;
            this.btnSpace.IsLocked = false;
            this.btnSpace.IsPDTable = false;
            this.btnSpace.IsShowNum = false;
            this.btnSpace.IsShowPrint = false;
            this.btnSpace.IsShowStr = false;
            this.btnSpace.IsSumTable = false;
            this.btnSpace.Location = new System.Drawing.Point(152, 224);
            this.btnSpace.Margin = new System.Windows.Forms.Padding(2);
            this.btnSpace.MyFont = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btnSpace.MyForeColor = System.Drawing.Color.Black;
            this.btnSpace.MyText = "空格";
            this.btnSpace.MyUpTextMenu = false;
            this.btnSpace.MyUpTextPos = false;
            this.btnSpace.Name = "btnSpace";
            this.btnSpace.NumValue = null;
            this.btnSpace.PDTableText = null;
            this.btnSpace.RoundStyle = EVMETOR.Win.Controls.RoundStyle.None;
            this.btnSpace.Selected = false;
            this.btnSpace.Size = new System.Drawing.Size(71, 70);
            this.btnSpace.SplitColor = System.Drawing.Color.Empty;
            this.btnSpace.StrValue = null;
            this.btnSpace.TabIndex = 24;
            this.btnSpace.TableText = null;
            this.btnSpace.TabStop = false;
            this.btnSpace.Tag1 = null;
            this.btnSpace.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnSpace.Click += new System.EventHandler(this.btnSpace_Click);
            // 
            // btnReturn
            // 
            this.btnReturn.BackColor = System.Drawing.Color.Transparent;
            this.btnReturn.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(210)))), ((int)(((byte)(236)))));
            this.btnReturn.BeginColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(210)))), ((int)(((byte)(236)))));
            this.btnReturn.CoExist = false;
            this.btnReturn.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Text;
            this.btnReturn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnReturn.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnReturn.FocusChanged = true;
            this.btnReturn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnReturn.ImageRenbenor = null;
            this.btnReturn.ImageOpen = null;
            this.btnReturn.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnReturn.ImageTextSpacing = 0;
            this.btnReturn.IsBorderShow = false;
            this.btnReturn.IsBorderSplit = false;
            this.btnReturn.IsDirection = false;
            this.btnReturn.IsDrawBorder = false;
            this.btnReturn.IsGrass = false;
            this.btnReturn.IsLocked = false;
            this.btnReturn.IsPDTable = false;
            this.btnReturn.IsShowNum = false;
            this.btnReturn.IsShowPrint = false;
            this.btnReturn.IsShowStr = false;
            this.btnReturn.IsSumTable = false;
            this.btnReturn.Location = new System.Drawing.Point(77, 224);
            this.btnReturn.Margin = new System.Windows.Forms.Padding(2);
            this.btnReturn.MyFont = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btnReturn.MyForeColor = System.Drawing.Color.Black;
            this.btnReturn.MyText = "退格";
            this.btnReturn.MyUpTextMenu = false;
            this.btnReturn.MyUpTextPos = false;
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.NumValue = null;
            this.btnReturn.PDTableText = null;
            this.btnReturn.RoundStyle = EVMETOR.Win.Controls.RoundStyle.None;
            this.btnReturn.Selected = false;
            this.btnReturn.Size = new System.Drawing.Size(71, 70);
            this.btnReturn.SplitColor = System.Drawing.Color.Empty;
            this.btnReturn.StrValue = null;
            this.btnReturn.TabIndex = 23;
            this.btnReturn.TableText = null;
            this.btnReturn.TabStop = false;
            this.btnReturn.Tag1 = null;
            this.btnReturn.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnReturn.Click += new System.EventHandler(this.btnReturn_Click);
            // 
            // btn10
            // 
            this.btn10.BackColor = System.Drawing.Color.Transparent;
            this.btn10.BaseColor = System.Drawing.SystemColors.ControlDark;
            this.btn10.BeginColor = System.Drawing.SystemColors.ControlDark;
            this.btn10.CoExist = false;
            this.btn10.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Text;
            this.btn10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn10.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btn10.FocusChanged = true;
            this.btn10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btn10.ImageRenbenor = null;
            this.btn10.ImageOpen = null;
            this.btn10.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn10.ImageTextSpacing = 0;
            this.btn10.IsBorderShow = false;
            this.btn10.IsBorderSplit = false;
            this.btn10.IsDirection = false;
            this.btn10.IsDrawBorder = false;
            this.btn10.IsGrass = false;
            this.btn10.IsLocked = false;
            this.btn10.IsPDTable = false;
            this.btn10.IsShowNum = false;
            this.btn10.IsShowPrint = false;
            this.btn10.IsShowStr = false;
            this.btn10.IsSumTable = false;
            this.btn10.Location = new System.Drawing.Point(2, 224);
            this.btn10.Margin = new System.Windows.Forms.Padding(2);
            this.btn10.MyFont = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btn10.MyForeColor = System.Drawing.Color.Black;
            this.btn10.MyUpTextMenu = false;
            this.btn10.MyUpTextPos = false;
            this.btn10.Name = "btn10";
            this.btn10.NumValue = null;
            this.btn10.PDTableText = null;
            this.btn10.RoundStyle = EVMETOR.Win.Controls.RoundStyle.None;
            this.btn10.Selected = false;
            this.btn10.Size = new System.Drawing.Size(71, 70);
            this.btn10.SplitColor = System.Drawing.Color.Empty;
            this.btn10.StrValue = null;
            this.btn10.TabIndex = 22;
            this.btn10.TableText = null;
            this.btn10.TabStop = false;
            this.btn10.Tag1 = null;
            this.btn10.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btn10.Click += new System.EventHandler(this.btn1_Click);
            // 
            // btn9
            // 
            this.btn9.BackColor = System.Drawing.Color.Transparent;
            this.btn9.BaseColor = System.Drawing.SystemColors.ControlDark;
            this.btn9.BeginColor = System.Drawing.SystemColors.ControlDark;
            this.btn9.CoExist = false;
            this.btn9.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Text;
            this.btn9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn9.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btn9.FocusChanged = true;
            this.btn9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btn9.ImageRenbenor = null;
            this.btn9.ImageOpen = null;
            this.btn9.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn9.ImageTextSpacing = 0;
            this.btn9.IsBorderShow = false;
            this.btn9.IsBorderSplit = false;
            this.btn9.IsDirection = false;
            this.btn9.IsDrawBorder = false;
            this.btn9.IsGrass = false;
            this.btn9.IsLocked = false;
            this.btn9.IsPDTable = false;
            this.btn9.IsShowNum = false;
            this.btn9.IsShowPrint = false;
            this.btn9.IsShowStr = false;
            this.btn9.IsSumTable = false;
            this.btn9.Location = new System.Drawing.Point(152, 150);
            this.btn9.Margin = new System.Windows.Forms.Padding(2);
            this.btn9.MyFont = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btn9.MyForeColor = System.Drawing.Color.Black;
            this.btn9.MyUpTextMenu = false;
            this.btn9.MyUpTextPos = false;
            this.btn9.Name = "btn9";
            this.btn9.NumValue = null;
            this.btn9.PDTableText = null;
            this.btn9.RoundStyle = EVMETOR.Win.Controls.RoundStyle.None;
            this.btn9.Selected = false;
            this.btn9.Size = new System.Drawing.Size(71, 70);
            this.btn9.SplitColor = System.Drawing.Color.Empty;
            this.btn9.StrValue = null;
            this.btn9.TabIndex = 21;
            this.btn9.TableText = null;
            this.btn9.TabStop = false;
            this.btn9.Tag1 = null;
            this.btn9.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btn9.Click += new System.EventHandler(this.btn1_Click);
            // 
            // btn8
            // 
            this.btn8.BackColor = System.Drawing.Color.Transparent;
            this.btn8.BaseColor = System.Drawing.SystemColors.ControlDark;
            this.btn8.BeginColor = System.Drawing.SystemColors.ControlDark;
            this.btn8.CoExist = false;
            this.btn8.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Text;
            this.btn8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn8.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btn8.FocusChanged = true;
            this.btn8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btn8.ImageRenbenor = null;
            this.btn8.ImageOpen = null;
            this.btn8.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn8.ImageTextSpacing = 0;
            this.btn8.IsBorderShow = false;
            this.btn8.IsBorderSplit = false;
            this.btn8.IsDirection = false;
            this.btn8.IsDrawBorder = false;
            this.btn8.IsGrass = false;
            this.btn8.IsLocked = false;
            this.btn8.IsPDTable = false;
            this.btn8.IsShowNum = false;
            this.btn8.IsShowPrint = false;
            this.btn8.IsShowStr = false;
            this.btn8.IsSumTable = false;
            this.btn8.Location = new System.Drawing.Point(77, 150);
            this.btn8.Margin = new System.Windows.Forms.Padding(2);
            this.btn8.MyFont = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btn8.MyForeColor = System.Drawing.Color.Black;
            this.btn8.MyUpTextMenu = false;
            this.btn8.MyUpTextPos = false;
            this.btn8.Name = "btn8";
            this.btn8.NumValue = null;
            this.btn8.PDTableText = null;
            this.btn8.RoundStyle = EVMETOR.Win.Controls.RoundStyle.None;
            this.btn8.Selected = false;
            this.btn8.Size = new System.Drawing.Size(71, 70);
            this.btn8.SplitColor = System.Drawing.Color.Empty;
            this.btn8.StrValue = null;
            this.btn8.TabIndex = 20;
            this.btn8.TableText = null;
            this.btn8.TabStop = false;
            this.btn8.Tag1 = null;
            this.btn8.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btn8.Click += new System.EventHandler(this.btn1_Click);
            // 
            // btn7
            // 
            this.btn7.BackColor = System.Drawing.Color.Transparent;
            this.btn7.BaseColor = System.Drawing.SystemColors.ControlDark;
            this.btn7.BeginColor = System.Drawing.SystemColors.ControlDark;
            this.btn7.CoExist = false;
            this.btn7.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Text;
            this.btn7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn7.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btn7.FocusChanged = true;
            this.btn7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btn7.ImageRenbenor = null;
            this.btn7.ImageOpen = null;
            this.btn7.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn7.ImageTextSpacing = 0;
            this.btn7.IsBorderShow = false;
            this.btn7.IsBorderSplit = false;
            this.btn7.IsDirection = false;
            this.btn7.IsDrawBorder = false;
            this.btn7.IsGrass = false;
            this.btn7.IsLocked = false;
            this.btn7.IsPDTable = false;
            this.btn7.IsShowNum = false;
            this.btn7.IsShowPrint = false;
            this.btn7.IsShowStr = false;
            this.btn7.IsSumTable = false;
            this.btn7.Location = new System.Drawing.Point(2, 150);
            this.btn7.Margin = new System.Windows.Forms.Padding(2);
            this.btn7.MyFont = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btn7.MyForeColor = System.Drawing.Color.Black;
            this.btn7.MyUpTextMenu = false;
            this.btn7.MyUpTextPos = false;
            this.btn7.Name = "btn7";
            this.btn7.NumValue = null;
            this.btn7.PDTableText = null;
            this.btn7.RoundStyle = EVMETOR.Win.Controls.RoundStyle.None;
            this.btn7.Selected = false;
            this.btn7.Size = new System.Drawing.Size(71, 70);
            this.btn7.SplitColor = System.Drawing.Color.Empty;
            this.btn7.StrValue = null;
            this.btn7.TabIndex = 19;
            this.btn7.TableText = null;
            this.btn7.TabStop = false;
            this.btn7.Tag1 = null;
            this.btn7.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btn7.Click += new System.EventHandler(this.btn1_Click);
            // 
            // btn6
            // 
            this.btn6.BackColor = System.Drawing.Color.Transparent;
            this.btn6.BaseColor = System.Drawing.SystemColors.ControlDark;
            this.btn6.BeginColor = System.Drawing.SystemColors.ControlDark;
            this.btn6.CoExist = false;
            this.btn6.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Text;
            this.btn6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn6.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btn6.FocusChanged = true;
            this.btn6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btn6.ImageRenbenor = null;
            this.btn6.ImageOpen = null;
            this.btn6.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn6.ImageTextSpacing = 0;
            this.btn6.IsBorderShow = false;
            this.btn6.IsBorderSplit = false;
            this.btn6.IsDirection = false;
            this.btn6.IsDrawBorder = false;
            this.btn6.IsGrass = false;
            this.btn6.IsLocked = false;
            this.btn6.IsPDTable = false;
            this.btn6.IsShowNum = false;
            this.btn6.IsShowPrint = false;
            this.btn6.IsShowStr = false;
            this.btn6.IsSumTable = false;
            this.btn6.Location = new System.Drawing.Point(152, 76);
            this.btn6.Margin = new System.Windows.Forms.Padding(2);
            this.btn6.MyFont = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btn6.MyForeColor = System.Drawing.Color.Black;
            this.btn6.MyUpTextMenu = false;
            this.btn6.MyUpTextPos = false;
            this.btn6.Name = "btn6";
            this.btn6.NumValue = null;
            this.btn6.PDTableText = null;
            this.btn6.RoundStyle = EVMETOR.Win.Controls.RoundStyle.None;
            this.btn6.Selected = false;
            this.btn6.Size = new System.Drawing.Size(71, 70);
            this.btn6.SplitColor = System.Drawing.Color.Empty;
            this.btn6.StrValue = null;
            this.btn6.TabIndex = 18;
            this.btn6.TableText = null;
            this.btn6.TabStop = false;
            this.btn6.Tag1 = null;
            this.btn6.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btn6.Click += new System.EventHandler(this.btn1_Click);
            // 
            // btn5
            // 
            this.btn5.BackColor = System.Drawing.Color.Transparent;
            this.btn5.BaseColor = System.Drawing.SystemColors.ControlDark;
            this.btn5.BeginColor = System.Drawing.SystemColors.ControlDark;
            this.btn5.CoExist = false;
            this.btn5.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Text;
            this.btn5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn5.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btn5.FocusChanged = true;
            this.btn5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btn5.ImageRenbenor = null;
            this.btn5.ImageOpen = null;
            this.btn5.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn5.ImageTextSpacing = 0;
            this.btn5.IsBorderShow = false;
            this.btn5.IsBorderSplit = false;
            this.btn5.IsDirection = false;
            this.btn5.IsDrawBorder = false;
            this.btn5.IsGrass = false;
            this.btn5.IsLocked = false;
            this.btn5.IsPDTable = false;
            this.btn5.IsShowNum = false;
            this.btn5.IsShowPrint = false;
            this.btn5.IsShowStr = false;
            this.btn5.IsSumTable = false;
            this.btn5.Location = new System.Drawing.Point(77, 76);
            this.btn5.Margin = new System.Windows.Forms.Padding(2);
            this.btn5.MyFont = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btn5.MyForeColor = System.Drawing.Color.Black;
            this.btn5.MyUpTextMenu = false;
            this.btn5.MyUpTextPos = false;
            this.btn5.Name = "btn5";
            this.btn5.NumValue = null;
            this.btn5.PDTableText = null;
            this.btn5.RoundStyle = EVMETOR.Win.Controls.RoundStyle.None;
            this.btn5.Selected = false;
            this.btn5.Size = new System.Drawing.Size(71, 70);
            this.btn5.SplitColor = System.Drawing.Color.Empty;
            this.btn5.StrValue = null;
            this.btn5.TabIndex = 17;
            this.btn5.TableText = null;
            this.btn5.TabStop = false;
            this.btn5.Tag1 = null;
            this.btn5.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btn5.Click += new System.EventHandler(this.btn1_Click);
            // 
            // btn4
            // 
            this.btn4.BackColor = System.Drawing.Color.Transparent;
            this.btn4.BaseColor = System.Drawing.SystemColors.ControlDark;
            this.btn4.BeginColor = System.Drawing.SystemColors.ControlDark;
            this.btn4.CoExist = false;
            this.btn4.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Text;
            this.btn4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn4.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btn4.FocusChanged = true;
            this.btn4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btn4.ImageRenbenor = null;
            this.btn4.ImageOpen = null;
            this.btn4.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn4.ImageTextSpacing = 0;
            this.btn4.IsBorderShow = false;
            this.btn4.IsBorderSplit = false;
            this.btn4.IsDirection = false;
            this.btn4.IsDrawBorder = false;
            this.btn4.IsGrass = false;
            this.btn4.IsLocked = false;
            this.btn4.IsPDTable = false;
            this.btn4.IsShowNum = false;
            this.btn4.IsShowPrint = false;
            this.btn4.IsShowStr = false;
            this.btn4.IsSumTable = false;
            this.btn4.Location = new System.Drawing.Point(2, 76);
            this.btn4.Margin = new System.Windows.Forms.Padding(2);
            this.btn4.MyFont = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btn4.MyForeColor = System.Drawing.Color.Black;
            this.btn4.MyUpTextMenu = false;
            this.btn4.MyUpTextPos = false;
            this.btn4.Name = "btn4";
            this.btn4.NumValue = null;
            this.btn4.PDTableText = null;
            this.btn4.RoundStyle = EVMETOR.Win.Controls.RoundStyle.None;
            this.btn4.Selected = false;
            this.btn4.Size = new System.Drawing.Size(71, 70);
            this.btn4.SplitColor = System.Drawing.Color.Empty;
            this.btn4.StrValue = null;
            this.btn4.TabIndex = 16;
            this.btn4.TableText = null;
            this.btn4.TabStop = false;
            this.btn4.Tag1 = null;
            this.btn4.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btn4.Click += new System.EventHandler(this.btn1_Click);
            // 
            // btn3
            // 
            this.btn3.BackColor = System.Drawing.Color.Transparent;
            this.btn3.BaseColor = System.Drawing.SystemColors.ControlDark;
            this.btn3.BeginColor = System.Drawing.SystemColors.ControlDark;
            this.btn3.CoExist = false;
            this.btn3.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Text;
            this.btn3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn3.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btn3.FocusChanged = true;
            this.btn3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btn3.ImageRenbenor = null;
            this.btn3.ImageOpen = null;
            this.btn3.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn3.ImageTextSpacing = 0;
            this.btn3.IsBorderShow = false;
            this.btn3.IsBorderSplit = false;
            this.btn3.IsDirection = false;
            this.btn3.IsDrawBorder = false;
            this.btn3.IsGrass = false;
            this.btn3.IsLocked = false;
            this.btn3.IsPDTable = false;
            this.btn3.IsShowNum = false;
            this.btn3.IsShowPrint = false;
            this.btn3.IsShowStr = false;
            this.btn3.IsSumTable = false;
            this.btn3.Location = new System.Drawing.Point(152, 2);
            this.btn3.Margin = new System.Windows.Forms.Padding(2);
            this.btn3.MyFont = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btn3.MyForeColor = System.Drawing.Color.Black;
            this.btn3.MyUpTextMenu = false;
            this.btn3.MyUpTextPos = false;
            this.btn3.Name = "btn3";
            this.btn3.NumValue = null;
            this.btn3.PDTableText = null;
            this.btn3.RoundStyle = EVMETOR.Win.Controls.RoundStyle.None;
            this.btn3.Selected = false;
            this.btn3.Size = new System.Drawing.Size(71, 70);
            this.btn3.SplitColor = System.Drawing.Color.Empty;
            this.btn3.StrValue = null;
            this.btn3.TabIndex = 15;
            this.btn3.TableText = null;
            this.btn3.TabStop = false;
            this.btn3.Tag1 = null;
            this.btn3.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btn3.Click += new System.EventHandler(this.btn1_Click);
            // 
            // btn2
            // 
            this.btn2.BackColor = System.Drawing.Color.Transparent;
            this.btn2.BaseColor = System.Drawing.SystemColors.ControlDark;
            this.btn2.BeginColor = System.Drawing.SystemColors.ControlDark;
            this.btn2.CoExist = false;
            this.btn2.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Text;
            this.btn2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn2.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btn2.FocusChanged = true;
            this.btn2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btn2.ImageRenbenor = null;
            this.btn2.ImageOpen = null;
            this.btn2.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn2.ImageTextSpacing = 0;
            this.btn2.IsBorderShow = false;
            this.btn2.IsBorderSplit = false;
            this.btn2.IsDirection = false;
            this.btn2.IsDrawBorder = false;
            this.btn2.IsGrass = false;
            this.btn2.IsLocked = false;
            this.btn2.IsPDTable = false;
            this.btn2.IsShowNum = false;
            this.btn2.IsShowPrint = false;
            this.btn2.IsShowStr = false;
            this.btn2.IsSumTable = false;
            this.btn2.Location = new System.Drawing.Point(77, 2);
            this.btn2.Margin = new System.Windows.Forms.Padding(2);
            this.btn2.MyFont = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btn2.MyForeColor = System.Drawing.Color.Black;
            this.btn2.MyUpTextMenu = false;
            this.btn2.MyUpTextPos = false;
            this.btn2.Name = "btn2";
            this.btn2.NumValue = null;
            this.btn2.PDTableText = null;
            this.btn2.RoundStyle = EVMETOR.Win.Controls.RoundStyle.None;
            this.btn2.Selected = false;
            this.btn2.Size = new System.Drawing.Size(71, 70);
            this.btn2.SplitColor = System.Drawing.Color.Empty;
            this.btn2.StrValue = null;
            this.btn2.TabIndex = 14;
            this.btn2.TableText = null;
            this.btn2.TabStop = false;
            this.btn2.Tag1 = null;
            this.btn2.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btn2.Click += new System.EventHandler(this.btn1_Click);
            // 
            // panel1
            // 
            this.tableLayoutPanel3.SetColumnSpan(this.panel1, 3);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 299);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(219, 71);
            this.panel1.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(161)))), ((int)(((byte)(192)))), ((int)(((byte)(54)))));
            this.btnOk.BeginColor = System.Drawing.Color.FromArgb(((int)(((byte)(161)))), ((int)(((byte)(192)))), ((int)(((byte)(54)))));
            this.btnOk.CoExist = false;
            this.btnOk.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Text;
            this.btnOk.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnOk.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnOk.FocusChanged = true;
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnOk.ImageRenbenor = null;
            this.btnOk.ImageOpen = null;
            this.btnOk.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOk.ImageTextSpacing = 0;
            this.btnOk.IsBorderShow = false;
            this.btnOk.IsBorderSplit = false;
            this.btnOk.IsDirection = false;
            this.btnOk.IsDrawBorder = false;
            this.btnOk.IsGrass = false;
            this.btnOk.IsLocked = false;
            this.btnOk.IsPDTable = false;
            this.btnOk.IsShowNum = false;
            this.btnOk.IsShowPrint = false;
            this.btnOk.IsShowStr = false;
            this.btnOk.IsSumTable = false;
            this.btnOk.Location = new System.Drawing.Point(0, 0);
            this.btnOk.Margin = new System.Windows.Forms.Padding(2);
            this.btnOk.MyFont = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btnOk.MyForeColor = System.Drawing.Color.Black;
            this.btnOk.MyText = "确  定";
            this.btnOk.MyUpTextMenu = false;
            this.btnOk.MyUpTextPos = false;
            this.btnOk.Name = "btnOk";
            this.btnOk.NumValue = null;
            this.btnOk.PDTableText = null;
            this.btnOk.RoundStyle = EVMETOR.Win.Controls.RoundStyle.None;
            this.btnOk.Selected = false;
            this.btnOk.Size = new System.Drawing.Size(219, 71);
            this.btnOk.SplitColor = System.Drawing.Color.Empty;
            this.btnOk.StrValue = null;
            this.btnOk.TabIndex = 24;
            this.btnOk.TableText = null;
            this.btnOk.TabStop = false;
            this.btnOk.Tag1 = null;
            this.btnOk.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btn1
            // 
            this.btn1.BackColor = System.Drawing.Color.Transparent;
            this.btn1.BaseColor = System.Drawing.SystemColors.ControlDark;
            this.btn1.BeginColor = System.Drawing.SystemColors.ControlDark;
            this.btn1.CoExist = false;
            this.btn1.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Text;
            this.btn1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn1.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btn1.FocusChanged = true;
            this.btn1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btn1.ImageRenbenor = null;
            this.btn1.ImageOpen = null;
            this.btn1.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn1.ImageTextSpacing = 0;
            this.btn1.IsBorderShow = false;
            this.btn1.IsBorderSplit = false;
            this.btn1.IsDirection = false;
            this.btn1.IsDrawBorder = false;
            this.btn1.IsGrass = false;
            this.btn1.IsLocked = false;
            this.btn1.IsPDTable = false;
            this.btn1.IsShowNum = false;
            this.btn1.IsShowPrint = false;
            this.btn1.IsShowStr = false;
            this.btn1.IsSumTable = false;
            this.btn1.Location = new System.Drawing.Point(2, 2);
            this.btn1.Margin = new System.Windows.Forms.Padding(2);
            this.btn1.MyFont = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btn1.MyForeColor = System.Drawing.Color.Black;
            this.btn1.MyUpTextMenu = false;
            this.btn1.MyUpTextPos = false;
            this.btn1.Name = "btn1";
            this.btn1.NumValue = null;
            this.btn1.PDTableText = null;
            this.btn1.RoundStyle = EVMETOR.Win.Controls.RoundStyle.None;
            this.btn1.Selected = false;
            this.btn1.Size = new System.Drawing.Size(71, 70);
            this.btn1.SplitColor = System.Drawing.Color.Empty;
            this.btn1.StrValue = null;
            this.btn1.TabIndex = 13;
            this.btn1.TableText = null;
            this.btn1.TabStop = false;
            this.btn1.Tag1 = null;
            this.btn1.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btn1.Click += new System.EventHandler(this.btn1_Click);
            // 
            // txtValue
            // 
            this.txtValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtValue.Font = new System.Drawing.Font("宋体", 34F);
            this.txtValue.Location = new System.Drawing.Point(2, 375);
            this.txtValue.Margin = new System.Windows.Forms.Padding(2);
            this.txtValue.MaxLength = 10;
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(403, 59);
            this.txtValue.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.pnlInput);
            this.panel2.Controls.Add(this.btnExit);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(407, 373);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(225, 67);
            this.panel2.TabIndex = 4;
            // 
            // pnlInput
            // 
            this.pnlInput.Controls.Add(this.txtPrice);
            this.pnlInput.Controls.Add(this.txtQty);
            this.pnlInput.Controls.Add(this.label2);
            this.pnlInput.Controls.Add(this.label3);
            this.pnlInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInput.Location = new System.Drawing.Point(0, 0);
            this.pnlInput.Margin = new System.Windows.Forms.Padding(0);
            this.pnlInput.Name = "pnlInput";
            this.pnlInput.Size = new System.Drawing.Size(131, 67);
            this.pnlInput.TabIndex = 6;
            // 
            // txtPrice
            // 
            this.txtPrice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPrice.DecimalPlaces = 0;
            this.txtPrice.EnterText = "";
            this.txtPrice.EscControl = null;
            this.txtPrice.Font = new System.Drawing.Font("宋体", 12F);
            this.txtPrice.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtPrice.InputPrompt = null;
            this.txtPrice.IsAutoModifyEmptyToZero = true;
            this.txtPrice.IsOnlyInputChinese = false;
            this.txtPrice.IsOnlyInputNumeric = false;
            this.txtPrice.IsSelectTextWhenEnter = true;
            this.txtPrice.IsSendTabWhenEnter = true;
            this.txtPrice.IsShowInputPrompt = true;
            this.txtPrice.IsShowInputPromptWhenFocused = true;
            this.txtPrice.IsShowZero = false;
            this.txtPrice.IsTrimTailZero = false;
            this.txtPrice.Location = new System.Drawing.Point(56, 35);
            this.txtPrice.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.txtPrice.MaxLength = 8;
            this.txtPrice.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtPrice.Name = "txtPrice";
            this.txtPrice.Owner = null;
            this.txtPrice.PreviousText = "";
            this.txtPrice.PromptOffsetY = 0;
            this.txtPrice.Size = new System.Drawing.Size(67, 26);
            this.txtPrice.TabIndex = 1;
            this.txtPrice.Tail = null;
            // 
            // txtQty
            // 
            this.txtQty.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtQty.DecimalPlaces = 0;
            this.txtQty.EnterText = "";
            this.txtQty.EscControl = null;
            this.txtQty.Font = new System.Drawing.Font("宋体", 12F);
            this.txtQty.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtQty.InputPrompt = null;
            this.txtQty.IsAutoModifyEmptyToZero = true;
            this.txtQty.IsOnlyInputChinese = false;
            this.txtQty.IsOnlyInputNumeric = false;
            this.txtQty.IsSelectTextWhenEnter = true;
            this.txtQty.IsSendTabWhenEnter = true;
            this.txtQty.IsShowInputPrompt = true;
            this.txtQty.IsShowInputPromptWhenFocused = true;
            this.txtQty.IsShowZero = false;
            this.txtQty.IsTrimTailZero = false;
            this.txtQty.Location = new System.Drawing.Point(56, 3);
            this.txtQty.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.txtQty.MaxLength = 6;
            this.txtQty.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtQty.Name = "txtQty";
            this.txtQty.Owner = null;
            this.txtQty.PreviousText = "";
            this.txtQty.PromptOffsetY = 0;
            this.txtQty.Size = new System.Drawing.Size(67, 26);
            this.txtQty.TabIndex = 0;
            this.txtQty.Tail = null;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 12F);
            this.label2.Location = new System.Drawing.Point(7, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 16);
            this.label2.TabIndex = 1;
            this.label2.Text = "价格:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 12F);
            this.label3.Location = new System.Drawing.Point(7, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 16);
            this.label3.TabIndex = 1;
            this.label3.Text = "数量:";
            // 
            // btnExit
            // 
            this.btnExit.BackColor = System.Drawing.Color.Transparent;
            this.btnExit.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(194)))), ((int)(((byte)(69)))));
            this.btnExit.BeginColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(194)))), ((int)(((byte)(69)))));
            this.btnExit.CoExist = false;
            this.btnExit.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Text;
            this.btnExit.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnExit.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnExit.FocusChanged = true;
            this.btnExit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnExit.ImageRenbenor = null;
            this.btnExit.ImageOpen = null;
            this.btnExit.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnExit.ImageTextSpacing = 0;
            this.btnExit.IsBorderShow = false;
            this.btnExit.IsBorderSplit = false;
            this.btnExit.IsDirection = false;
            this.btnExit.IsDrawBorder = false;
            this.btnExit.IsGrass = false;
            this.btnExit.IsLocked = false;
            this.btnExit.IsPDTable = false;
            this.btnExit.IsShowNum = false;
            this.btnExit.IsShowPrint = false;
            this.btnExit.IsShowStr = false;
            this.btnExit.IsSumTable = false;
            this.btnExit.Location = new System.Drawing.Point(131, 0);
            this.btnExit.Margin = new System.Windows.Forms.Padding(2);
            this.btnExit.MyFont = new System.Drawing.Font("宋体", 16F);
            this.btnExit.MyForeColor = System.Drawing.Color.Black;
            this.btnExit.MyText = "退出";
            this.btnExit.MyUpTextMenu = false;
            this.btnExit.MyUpTextPos = false;
            this.btnExit.Name = "btnExit";
            this.btnExit.NumValue = null;
            this.btnExit.PDTableText = null;
            this.btnExit.Selected = false;
            this.btnExit.Size = new System.Drawing.Size(94, 67);
            this.btnExit.SplitColor = System.Drawing.Color.Empty;
            this.btnExit.StrValue = null;
            this.btnExit.TabIndex = 5;
            this.btnExit.TableText = null;
            this.btnExit.TabStop = false;
            this.btnExit.Tag1 = null;
            this.btnExit.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // etfMain
            // 
            this.etfMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.etfMain.Location = new System.Drawing.Point(3, 3);
            this.etfMain.Name = "etfMain";
            this.etfMain.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("etfMain.OcxState")));
            this.etfMain.Size = new System.Drawing.Size(401, 367);
            this.etfMain.TabIndex = 5;
            this.etfMain.OnCreate += new System.EventHandler(this.etfMain_OnCreate);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("宋体", 16F);
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(632, 30);
            this.label1.TabIndex = 4;
            this.label1.Text = "手写";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmEtfHand
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(632, 470);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmEtfHand";
            this.Text = "FrmEtfHand";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReturn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn2)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.pnlInput.ResumeLayout(false);
            this.pnlInput.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnExit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.etfMain)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private EVMETOR.Win.Controls.ButtonForPos btnSpace;
        private EVMETOR.Win.Controls.ButtonForPos btnReturn;
        private EVMETOR.Win.Controls.ButtonForPos btn10;
        private EVMETOR.Win.Controls.ButtonForPos btn9;
        private EVMETOR.Win.Controls.ButtonForPos btn8;
        private EVMETOR.Win.Controls.ButtonForPos btn7;
        private EVMETOR.Win.Controls.ButtonForPos btn6;
        private EVMETOR.Win.Controls.ButtonForPos btn5;
        private EVMETOR.Win.Controls.ButtonForPos btn4;
        private EVMETOR.Win.Controls.ButtonForPos btn3;
        private EVMETOR.Win.Controls.ButtonForPos btn2;
        private System.Windows.Forms.Panel panel1;
        private EVMETOR.Win.Controls.ButtonForPos btnOk;
        private EVMETOR.Win.Controls.ButtonForPos btn1;
        private System.Windows.Forms.TextBox txtValue;
        private System.Windows.Forms.Panel panel2;
        public System.Windows.Forms.Panel pnlInput;
        private Microsoft.WinControls.Default.TextBoxEx txtPrice;
        private Microsoft.WinControls.Default.TextBoxEx txtQty;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private EVMETOR.Win.Controls.ButtonForPos btnExit;
        private AxETFHandProj1.AxETFHand etfMain;
        private System.Windows.Forms.Label label1;
    }
}
