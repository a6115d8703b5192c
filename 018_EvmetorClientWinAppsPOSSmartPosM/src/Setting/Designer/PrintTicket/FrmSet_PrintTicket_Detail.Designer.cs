namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.PrintTicket
{
    partial class FrmSet_PrintTicket_Detail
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.nudReceiptItemName = new Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.PrintTicket.SelectNumber();
            this.ckbReceiptItemName = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.panel10 = new System.Windows.Forms.Panel();
            this.nudReceiptQty = new Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.PrintTicket.SelectNumber();
            this.ckbReceiptQty = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.panel11 = new System.Windows.Forms.Panel();
            this.nudReceiptSalePrice = new Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.PrintTicket.SelectNumber();
            this.ckbReceiptSalePrice = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.panel12 = new System.Windows.Forms.Panel();
            this.nudReceiptCnt = new Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.PrintTicket.SelectNumber();
            this.ckbReceiptCnt = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.panel13 = new System.Windows.Forms.Panel();
            this.ckbReceiptPrintAmount = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.nudReceiptPrintAmount = new Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.PrintTicket.SelectNumber();
            this.panel14 = new System.Windows.Forms.Panel();
            this.nudReceiptPayTip = new Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.PrintTicket.SelectNumber();
            this.ckbReceiptPayTip = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.panel15 = new System.Windows.Forms.Panel();
            this.nudReceiptPayWay = new Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.PrintTicket.SelectNumber();
            this.ckbReceiptPayWay = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.panel16 = new System.Windows.Forms.Panel();
            this.nudReceiptPayAmount = new Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.PrintTicket.SelectNumber();
            this.ckbReceiptPayAmount = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.ckbMemberCode = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.panel17 = new System.Windows.Forms.Panel();
            this.ckbOrderNo = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.ckbReceiptTotalSpecialAmount = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.ckbItemMark = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.panel3 = new System.Windows.Forms.Panel();
            this.ckbDiscount = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.ckbReceiptCategory = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel11.SuspendLayout();
            this.panel12.SuspendLayout();
            this.panel13.SuspendLayout();
            this.panel14.SuspendLayout();
            this.panel15.SuspendLayout();
            this.panel16.SuspendLayout();
            this.panel17.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(622, 45);
            this.panel1.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(541, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(42, 16);
            this.label3.TabIndex = 2;
            this.label3.Text = "宽度";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(63, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "类别";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.nudReceiptItemName);
            this.panel2.Controls.Add(this.ckbReceiptItemName);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 45);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(622, 45);
            this.panel2.TabIndex = 1;
            // 
            // nudReceiptItemName
            // 
            this.nudReceiptItemName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nudReceiptItemName.Location = new System.Drawing.Point(504, 4);
            this.nudReceiptItemName.Maximum = 0;
            this.nudReceiptItemName.Minimum = 4;
            this.nudReceiptItemName.Name = "nudReceiptItemName";
            this.nudReceiptItemName.Size = new System.Drawing.Size(115, 39);
            this.nudReceiptItemName.TabIndex = 88;
            this.nudReceiptItemName.Value = 16;
            // 
            // ckbReceiptItemName
            // 
            this.ckbReceiptItemName.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.ckbReceiptItemName.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ckbReceiptItemName.BackColor = System.Drawing.Color.White;
            this.ckbReceiptItemName.CheckBoxStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.Default;
            this.ckbReceiptItemName.Checked = true;
            this.ckbReceiptItemName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbReceiptItemName.ClickScaleX = 0;
            this.ckbReceiptItemName.ClickScaleY = 0;
            this.ckbReceiptItemName.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.ckbReceiptItemName.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.ckbReceiptItemName.CornerTip.ForeColor = System.Drawing.Color.White;
            this.ckbReceiptItemName.CornerTip.Height = 20;
            this.ckbReceiptItemName.CornerTip.MinValue = 99;
            this.ckbReceiptItemName.CornerTip.OffsetY = 0;
            this.ckbReceiptItemName.CornerTip.OffseX = 0;
            this.ckbReceiptItemName.CornerTip.Value = 0;
            this.ckbReceiptItemName.CornerTip.Width = 25;
            this.ckbReceiptItemName.Data = null;
            this.ckbReceiptItemName.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.ckbReceiptItemName.DisabledBorderColor = System.Drawing.Color.Silver;
            this.ckbReceiptItemName.DisabledForeColor = System.Drawing.Color.Silver;
            this.ckbReceiptItemName.DisplayMember = null;
            this.ckbReceiptItemName.Enabled = false;
            this.ckbReceiptItemName.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.ckbReceiptItemName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ckbReceiptItemName.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbReceiptItemName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbReceiptItemName.GetItemContentHandler = null;
            this.ckbReceiptItemName.IsFullBounds = true;
            this.ckbReceiptItemName.IsIgnoreChecked = false;
            this.ckbReceiptItemName.ItemBackColor = System.Drawing.Color.White;
            this.ckbReceiptItemName.ItemBorderColor = System.Drawing.Color.Empty;
            this.ckbReceiptItemName.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.ckbReceiptItemName.ItemForeColor = System.Drawing.Color.Black;
            this.ckbReceiptItemName.Items = null;
            this.ckbReceiptItemName.Location = new System.Drawing.Point(12, 8);
            this.ckbReceiptItemName.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.ckbReceiptItemName.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbReceiptItemName.Name = "ckbReceiptItemName";
            this.ckbReceiptItemName.OffsetWidth = 0;
            this.ckbReceiptItemName.ParentObject = null;
            this.ckbReceiptItemName.Radius = 8;
            this.ckbReceiptItemName.SelectedBackColor = System.Drawing.Color.White;
            this.ckbReceiptItemName.SelectedBorderColor = System.Drawing.Color.Empty;
            this.ckbReceiptItemName.SelectedBottomLineOffsetY = 0;
            this.ckbReceiptItemName.SelectedBottomLineWidth = 3;
            this.ckbReceiptItemName.SelectedFont = null;
            this.ckbReceiptItemName.SelectedForeColor = System.Drawing.Color.Black;
            this.ckbReceiptItemName.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.BottomLine;
            this.ckbReceiptItemName.Size = new System.Drawing.Size(165, 29);
            this.ckbReceiptItemName.TabIndex = 18;
            this.ckbReceiptItemName.Text = "菜品名称";
            this.ckbReceiptItemName.TextOffsetY = 0;
            this.ckbReceiptItemName.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.ckbReceiptItemName.UseVisualStyleBackColor = false;
            this.ckbReceiptItemName.CheckedChanged += new System.EventHandler(this.checkbox_checkedchanged);
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.nudReceiptQty);
            this.panel10.Controls.Add(this.ckbReceiptQty);
            this.panel10.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel10.Location = new System.Drawing.Point(0, 90);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(622, 45);
            this.panel10.TabIndex = 10;
            // 
            // nudReceiptQty
            // 
            this.nudReceiptQty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nudReceiptQty.Location = new System.Drawing.Point(504, 4);
            this.nudReceiptQty.Maximum = 0;
            this.nudReceiptQty.Minimum = 4;
            this.nudReceiptQty.Name = "nudReceiptQty";
            this.nudReceiptQty.Size = new System.Drawing.Size(115, 39);
            this.nudReceiptQty.TabIndex = 88;
            this.nudReceiptQty.Value = 5;
            // 
            // ckbReceiptQty
            // 
            this.ckbReceiptQty.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.ckbReceiptQty.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ckbReceiptQty.BackColor = System.Drawing.Color.White;
            this.ckbReceiptQty.CheckBoxStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.Default;
            this.ckbReceiptQty.ClickScaleX = 0;
            this.ckbReceiptQty.ClickScaleY = 0;
            this.ckbReceiptQty.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.ckbReceiptQty.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.ckbReceiptQty.CornerTip.ForeColor = System.Drawing.Color.White;
            this.ckbReceiptQty.CornerTip.Height = 20;
            this.ckbReceiptQty.CornerTip.MinValue = 99;
            this.ckbReceiptQty.CornerTip.OffsetY = 0;
            this.ckbReceiptQty.CornerTip.OffseX = 0;
            this.ckbReceiptQty.CornerTip.Value = 0;
            this.ckbReceiptQty.CornerTip.Width = 25;
            this.ckbReceiptQty.Data = null;
            this.ckbReceiptQty.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.ckbReceiptQty.DisabledBorderColor = System.Drawing.Color.Silver;
            this.ckbReceiptQty.DisabledForeColor = System.Drawing.Color.Silver;
            this.ckbReceiptQty.DisplayMember = null;
            this.ckbReceiptQty.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.ckbReceiptQty.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ckbReceiptQty.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbReceiptQty.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbReceiptQty.GetItemContentHandler = null;
            this.ckbReceiptQty.IsFullBounds = true;
            this.ckbReceiptQty.IsIgnoreChecked = false;
            this.ckbReceiptQty.ItemBackColor = System.Drawing.Color.White;
            this.ckbReceiptQty.ItemBorderColor = System.Drawing.Color.Empty;
            this.ckbReceiptQty.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.ckbReceiptQty.ItemForeColor = System.Drawing.Color.Black;
            this.ckbReceiptQty.Items = null;
            this.ckbReceiptQty.Location = new System.Drawing.Point(12, 11);
            this.ckbReceiptQty.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.ckbReceiptQty.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbReceiptQty.Name = "ckbReceiptQty";
            this.ckbReceiptQty.OffsetWidth = 0;
            this.ckbReceiptQty.ParentObject = null;
            this.ckbReceiptQty.Radius = 8;
            this.ckbReceiptQty.SelectedBackColor = System.Drawing.Color.White;
            this.ckbReceiptQty.SelectedBorderColor = System.Drawing.Color.Empty;
            this.ckbReceiptQty.SelectedBottomLineOffsetY = 0;
            this.ckbReceiptQty.SelectedBottomLineWidth = 3;
            this.ckbReceiptQty.SelectedFont = null;
            this.ckbReceiptQty.SelectedForeColor = System.Drawing.Color.Black;
            this.ckbReceiptQty.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.BottomLine;
            this.ckbReceiptQty.Size = new System.Drawing.Size(124, 29);
            this.ckbReceiptQty.TabIndex = 18;
            this.ckbReceiptQty.Text = "数量";
            this.ckbReceiptQty.TextOffsetY = 0;
            this.ckbReceiptQty.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.ckbReceiptQty.UseVisualStyleBackColor = false;
            this.ckbReceiptQty.CheckedChanged += new System.EventHandler(this.checkbox_checkedchanged);
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.nudReceiptSalePrice);
            this.panel11.Controls.Add(this.ckbReceiptSalePrice);
            this.panel11.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel11.Location = new System.Drawing.Point(0, 135);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(622, 45);
            this.panel11.TabIndex = 11;
            // 
            // nudReceiptSalePrice
            // 
            this.nudReceiptSalePrice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nudReceiptSalePrice.Location = new System.Drawing.Point(504, 4);
            this.nudReceiptSalePrice.Maximum = 0;
            this.nudReceiptSalePrice.Minimum = 4;
            this.nudReceiptSalePrice.Name = "nudReceiptSalePrice";
            this.nudReceiptSalePrice.Size = new System.Drawing.Size(115, 39);
            this.nudReceiptSalePrice.TabIndex = 88;
            this.nudReceiptSalePrice.Value = 5;
            // 
            // ckbReceiptSalePrice
            // 
            this.ckbReceiptSalePrice.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.ckbReceiptSalePrice.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ckbReceiptSalePrice.BackColor = System.Drawing.Color.White;
            this.ckbReceiptSalePrice.CheckBoxStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.Default;
            this.ckbReceiptSalePrice.ClickScaleX = 0;
            this.ckbReceiptSalePrice.ClickScaleY = 0;
            this.ckbReceiptSalePrice.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.ckbReceiptSalePrice.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.ckbReceiptSalePrice.CornerTip.ForeColor = System.Drawing.Color.White;
            this.ckbReceiptSalePrice.CornerTip.Height = 20;
            this.ckbReceiptSalePrice.CornerTip.MinValue = 99;
            this.ckbReceiptSalePrice.CornerTip.OffsetY = 0;
            this.ckbReceiptSalePrice.CornerTip.OffseX = 0;
            this.ckbReceiptSalePrice.CornerTip.Value = 0;
            this.ckbReceiptSalePrice.CornerTip.Width = 25;
            this.ckbReceiptSalePrice.Data = null;
            this.ckbReceiptSalePrice.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.ckbReceiptSalePrice.DisabledBorderColor = System.Drawing.Color.Silver;
            this.ckbReceiptSalePrice.DisabledForeColor = System.Drawing.Color.Silver;
            this.ckbReceiptSalePrice.DisplayMember = null;
            this.ckbReceiptSalePrice.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.ckbReceiptSalePrice.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ckbReceiptSalePrice.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbReceiptSalePrice.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbReceiptSalePrice.GetItemContentHandler = null;
            this.ckbReceiptSalePrice.IsFullBounds = true;
            this.ckbReceiptSalePrice.IsIgnoreChecked = false;
            this.ckbReceiptSalePrice.ItemBackColor = System.Drawing.Color.White;
            this.ckbReceiptSalePrice.ItemBorderColor = System.Drawing.Color.Empty;
            this.ckbReceiptSalePrice.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.ckbReceiptSalePrice.ItemForeColor = System.Drawing.Color.Black;
            this.ckbReceiptSalePrice.Items = null;
            this.ckbReceiptSalePrice.Location = new System.Drawing.Point(12, 11);
            this.ckbReceiptSalePrice.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.ckbReceiptSalePrice.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbReceiptSalePrice.Name = "ckbReceiptSalePrice";
            this.ckbReceiptSalePrice.OffsetWidth = 0;
            this.ckbReceiptSalePrice.ParentObject = null;
            this.ckbReceiptSalePrice.Radius = 8;
            this.ckbReceiptSalePrice.SelectedBackColor = System.Drawing.Color.White;
            this.ckbReceiptSalePrice.SelectedBorderColor = System.Drawing.Color.Empty;
            this.ckbReceiptSalePrice.SelectedBottomLineOffsetY = 0;
            this.ckbReceiptSalePrice.SelectedBottomLineWidth = 3;
            this.ckbReceiptSalePrice.SelectedFont = null;
            this.ckbReceiptSalePrice.SelectedForeColor = System.Drawing.Color.Black;
            this.ckbReceiptSalePrice.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.BottomLine;
            this.ckbReceiptSalePrice.Size = new System.Drawing.Size(124, 29);
            this.ckbReceiptSalePrice.TabIndex = 18;
            this.ckbReceiptSalePrice.Text = "单价";
            this.ckbReceiptSalePrice.TextOffsetY = 0;
            this.ckbReceiptSalePrice.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.ckbReceiptSalePrice.UseVisualStyleBackColor = false;
            this.ckbReceiptSalePrice.CheckedChanged += new System.EventHandler(this.checkbox_checkedchanged);
            // 
            // panel12
            // 
            this.panel12.Controls.Add(this.nudReceiptCnt);
            this.panel12.Controls.Add(this.ckbReceiptCnt);
            this.panel12.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel12.Location = new System.Drawing.Point(0, 180);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(622, 45);
            this.panel12.TabIndex = 12;
            // 
            // nudReceiptCnt
            // 
            this.nudReceiptCnt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nudReceiptCnt.Location = new System.Drawing.Point(504, 4);
            this.nudReceiptCnt.Maximum = 0;
            this.nudReceiptCnt.Minimum = 4;
            this.nudReceiptCnt.Name = "nudReceiptCnt";
            this.nudReceiptCnt.Size = new System.Drawing.Size(115, 39);
            this.nudReceiptCnt.TabIndex = 88;
            this.nudReceiptCnt.Value = 5;
            // 
            // ckbReceiptCnt
            // 
            this.ckbReceiptCnt.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.ckbReceiptCnt.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ckbReceiptCnt.BackColor = System.Drawing.Color.White;
            this.ckbReceiptCnt.CheckBoxStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.Default;
            this.ckbReceiptCnt.ClickScaleX = 0;
            this.ckbReceiptCnt.ClickScaleY = 0;
            this.ckbReceiptCnt.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.ckbReceiptCnt.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.ckbReceiptCnt.CornerTip.ForeColor = System.Drawing.Color.White;
            this.ckbReceiptCnt.CornerTip.Height = 20;
            this.ckbReceiptCnt.CornerTip.MinValue = 99;
            this.ckbReceiptCnt.CornerTip.OffsetY = 0;
            this.ckbReceiptCnt.CornerTip.OffseX = 0;
            this.ckbReceiptCnt.CornerTip.Value = 0;
            this.ckbReceiptCnt.CornerTip.Width = 25;
            this.ckbReceiptCnt.Data = null;
            this.ckbReceiptCnt.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.ckbReceiptCnt.DisabledBorderColor = System.Drawing.Color.Silver;
            this.ckbReceiptCnt.DisabledForeColor = System.Drawing.Color.Silver;
            this.ckbReceiptCnt.DisplayMember = null;
            this.ckbReceiptCnt.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.ckbReceiptCnt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ckbReceiptCnt.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbReceiptCnt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbReceiptCnt.GetItemContentHandler = null;
            this.ckbReceiptCnt.IsFullBounds = true;
            this.ckbReceiptCnt.IsIgnoreChecked = false;
            this.ckbReceiptCnt.ItemBackColor = System.Drawing.Color.White;
            this.ckbReceiptCnt.ItemBorderColor = System.Drawing.Color.Empty;
            this.ckbReceiptCnt.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.ckbReceiptCnt.ItemForeColor = System.Drawing.Color.Black;
            this.ckbReceiptCnt.Items = null;
            this.ckbReceiptCnt.Location = new System.Drawing.Point(12, 11);
            this.ckbReceiptCnt.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.ckbReceiptCnt.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbReceiptCnt.Name = "ckbReceiptCnt";
            this.ckbReceiptCnt.OffsetWidth = 0;
            this.ckbReceiptCnt.ParentObject = null;
            this.ckbReceiptCnt.Radius = 8;
            this.ckbReceiptCnt.SelectedBackColor = System.Drawing.Color.White;
            this.ckbReceiptCnt.SelectedBorderColor = System.Drawing.Color.Empty;
            this.ckbReceiptCnt.SelectedBottomLineOffsetY = 0;
            this.ckbReceiptCnt.SelectedBottomLineWidth = 3;
            this.ckbReceiptCnt.SelectedFont = null;
            this.ckbReceiptCnt.SelectedForeColor = System.Drawing.Color.Black;
            this.ckbReceiptCnt.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.BottomLine;
            this.ckbReceiptCnt.Size = new System.Drawing.Size(124, 29);
            this.ckbReceiptCnt.TabIndex = 18;
            this.ckbReceiptCnt.Text = "金额";
            this.ckbReceiptCnt.TextOffsetY = 0;
            this.ckbReceiptCnt.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.ckbReceiptCnt.UseVisualStyleBackColor = false;
            this.ckbReceiptCnt.CheckedChanged += new System.EventHandler(this.checkbox_checkedchanged);
            // 
            // panel13
            // 
            this.panel13.Controls.Add(this.ckbReceiptPrintAmount);
            this.panel13.Controls.Add(this.nudReceiptPrintAmount);
            this.panel13.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel13.Location = new System.Drawing.Point(0, 225);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(622, 45);
            this.panel13.TabIndex = 13;
            // 
            // ckbReceiptPrintAmount
            // 
            this.ckbReceiptPrintAmount.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.ckbReceiptPrintAmount.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ckbReceiptPrintAmount.BackColor = System.Drawing.Color.White;
            this.ckbReceiptPrintAmount.CheckBoxStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.Default;
            this.ckbReceiptPrintAmount.Checked = true;
            this.ckbReceiptPrintAmount.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbReceiptPrintAmount.ClickScaleX = 0;
            this.ckbReceiptPrintAmount.ClickScaleY = 0;
            this.ckbReceiptPrintAmount.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.ckbReceiptPrintAmount.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.ckbReceiptPrintAmount.CornerTip.ForeColor = System.Drawing.Color.White;
            this.ckbReceiptPrintAmount.CornerTip.Height = 20;
            this.ckbReceiptPrintAmount.CornerTip.MinValue = 99;
            this.ckbReceiptPrintAmount.CornerTip.OffsetY = 0;
            this.ckbReceiptPrintAmount.CornerTip.OffseX = 0;
            this.ckbReceiptPrintAmount.CornerTip.Value = 0;
            this.ckbReceiptPrintAmount.CornerTip.Width = 25;
            this.ckbReceiptPrintAmount.Data = null;
            this.ckbReceiptPrintAmount.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.ckbReceiptPrintAmount.DisabledBorderColor = System.Drawing.Color.Silver;
            this.ckbReceiptPrintAmount.DisabledForeColor = System.Drawing.Color.Silver;
            this.ckbReceiptPrintAmount.DisplayMember = null;
            this.ckbReceiptPrintAmount.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.ckbReceiptPrintAmount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ckbReceiptPrintAmount.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbReceiptPrintAmount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbReceiptPrintAmount.GetItemContentHandler = null;
            this.ckbReceiptPrintAmount.IsFullBounds = true;
            this.ckbReceiptPrintAmount.IsIgnoreChecked = false;
            this.ckbReceiptPrintAmount.ItemBackColor = System.Drawing.Color.White;
            this.ckbReceiptPrintAmount.ItemBorderColor = System.Drawing.Color.Empty;
            this.ckbReceiptPrintAmount.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.ckbReceiptPrintAmount.ItemForeColor = System.Drawing.Color.Black;
            this.ckbReceiptPrintAmount.Items = null;
            this.ckbReceiptPrintAmount.Location = new System.Drawing.Point(12, 9);
            this.ckbReceiptPrintAmount.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.ckbReceiptPrintAmount.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbReceiptPrintAmount.Name = "ckbReceiptPrintAmount";
            this.ckbReceiptPrintAmount.OffsetWidth = 0;
            this.ckbReceiptPrintAmount.ParentObject = null;
            this.ckbReceiptPrintAmount.Radius = 8;
            this.ckbReceiptPrintAmount.SelectedBackColor = System.Drawing.Color.White;
            this.ckbReceiptPrintAmount.SelectedBorderColor = System.Drawing.Color.Empty;
            this.ckbReceiptPrintAmount.SelectedBottomLineOffsetY = 0;
            this.ckbReceiptPrintAmount.SelectedBottomLineWidth = 3;
            this.ckbReceiptPrintAmount.SelectedFont = null;
            this.ckbReceiptPrintAmount.SelectedForeColor = System.Drawing.Color.Black;
            this.ckbReceiptPrintAmount.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.BottomLine;
            this.ckbReceiptPrintAmount.Size = new System.Drawing.Size(124, 29);
            this.ckbReceiptPrintAmount.TabIndex = 89;
            this.ckbReceiptPrintAmount.Text = "售价";
            this.ckbReceiptPrintAmount.TextOffsetY = 0;
            this.ckbReceiptPrintAmount.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.ckbReceiptPrintAmount.UseVisualStyleBackColor = false;
            // 
            // nudReceiptPrintAmount
            // 
            this.nudReceiptPrintAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nudReceiptPrintAmount.Location = new System.Drawing.Point(504, 4);
            this.nudReceiptPrintAmount.Maximum = 0;
            this.nudReceiptPrintAmount.Minimum = 4;
            this.nudReceiptPrintAmount.Name = "nudReceiptPrintAmount";
            this.nudReceiptPrintAmount.Size = new System.Drawing.Size(115, 39);
            this.nudReceiptPrintAmount.TabIndex = 88;
            this.nudReceiptPrintAmount.Value = 5;
            // 
            // panel14
            // 
            this.panel14.Controls.Add(this.nudReceiptPayTip);
            this.panel14.Controls.Add(this.ckbReceiptPayTip);
            this.panel14.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel14.Location = new System.Drawing.Point(0, 270);
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(622, 45);
            this.panel14.TabIndex = 14;
            // 
            // nudReceiptPayTip
            // 
            this.nudReceiptPayTip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nudReceiptPayTip.Location = new System.Drawing.Point(504, 4);
            this.nudReceiptPayTip.Maximum = 0;
            this.nudReceiptPayTip.Minimum = 0;
            this.nudReceiptPayTip.Name = "nudReceiptPayTip";
            this.nudReceiptPayTip.Size = new System.Drawing.Size(115, 39);
            this.nudReceiptPayTip.TabIndex = 88;
            this.nudReceiptPayTip.Value = 8;
            // 
            // ckbReceiptPayTip
            // 
            this.ckbReceiptPayTip.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.ckbReceiptPayTip.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ckbReceiptPayTip.BackColor = System.Drawing.Color.White;
            this.ckbReceiptPayTip.CheckBoxStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.Default;
            this.ckbReceiptPayTip.Checked = true;
            this.ckbReceiptPayTip.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbReceiptPayTip.ClickScaleX = 0;
            this.ckbReceiptPayTip.ClickScaleY = 0;
            this.ckbReceiptPayTip.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.ckbReceiptPayTip.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.ckbReceiptPayTip.CornerTip.ForeColor = System.Drawing.Color.White;
            this.ckbReceiptPayTip.CornerTip.Height = 20;
            this.ckbReceiptPayTip.CornerTip.MinValue = 99;
            this.ckbReceiptPayTip.CornerTip.OffsetY = 0;
            this.ckbReceiptPayTip.CornerTip.OffseX = 0;
            this.ckbReceiptPayTip.CornerTip.Value = 0;
            this.ckbReceiptPayTip.CornerTip.Width = 25;
            this.ckbReceiptPayTip.Data = null;
            this.ckbReceiptPayTip.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.ckbReceiptPayTip.DisabledBorderColor = System.Drawing.Color.Silver;
            this.ckbReceiptPayTip.DisabledForeColor = System.Drawing.Color.Silver;
            this.ckbReceiptPayTip.DisplayMember = null;
            this.ckbReceiptPayTip.Enabled = false;
            this.ckbReceiptPayTip.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.ckbReceiptPayTip.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ckbReceiptPayTip.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbReceiptPayTip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbReceiptPayTip.GetItemContentHandler = null;
            this.ckbReceiptPayTip.IsFullBounds = true;
            this.ckbReceiptPayTip.IsIgnoreChecked = false;
            this.ckbReceiptPayTip.ItemBackColor = System.Drawing.Color.White;
            this.ckbReceiptPayTip.ItemBorderColor = System.Drawing.Color.Empty;
            this.ckbReceiptPayTip.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.ckbReceiptPayTip.ItemForeColor = System.Drawing.Color.Black;
            this.ckbReceiptPayTip.Items = null;
            this.ckbReceiptPayTip.Location = new System.Drawing.Point(12, 11);
            this.ckbReceiptPayTip.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.ckbReceiptPayTip.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbReceiptPayTip.Name = "ckbReceiptPayTip";
            this.ckbReceiptPayTip.OffsetWidth = 0;
            this.ckbReceiptPayTip.ParentObject = null;
            this.ckbReceiptPayTip.Radius = 8;
            this.ckbReceiptPayTip.SelectedBackColor = System.Drawing.Color.White;
            this.ckbReceiptPayTip.SelectedBorderColor = System.Drawing.Color.Empty;
            this.ckbReceiptPayTip.SelectedBottomLineOffsetY = 0;
            this.ckbReceiptPayTip.SelectedBottomLineWidth = 3;
            this.ckbReceiptPayTip.SelectedFont = null;
            this.ckbReceiptPayTip.SelectedForeColor = System.Drawing.Color.Black;
            this.ckbReceiptPayTip.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.BottomLine;
            this.ckbReceiptPayTip.Size = new System.Drawing.Size(165, 29);
            this.ckbReceiptPayTip.TabIndex = 18;
            this.ckbReceiptPayTip.Text = "付款提示";
            this.ckbReceiptPayTip.TextOffsetY = 0;
            this.ckbReceiptPayTip.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.ckbReceiptPayTip.UseVisualStyleBackColor = false;
            this.ckbReceiptPayTip.CheckedChanged += new System.EventHandler(this.checkbox_checkedchanged);
            // 
            // panel15
            // 
            this.panel15.Controls.Add(this.nudReceiptPayWay);
            this.panel15.Controls.Add(this.ckbReceiptPayWay);
            this.panel15.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel15.Location = new System.Drawing.Point(0, 315);
            this.panel15.Name = "panel15";
            this.panel15.Size = new System.Drawing.Size(622, 45);
            this.panel15.TabIndex = 15;
            // 
            // nudReceiptPayWay
            // 
            this.nudReceiptPayWay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nudReceiptPayWay.Location = new System.Drawing.Point(504, 4);
            this.nudReceiptPayWay.Maximum = 0;
            this.nudReceiptPayWay.Minimum = 0;
            this.nudReceiptPayWay.Name = "nudReceiptPayWay";
            this.nudReceiptPayWay.Size = new System.Drawing.Size(115, 39);
            this.nudReceiptPayWay.TabIndex = 88;
            this.nudReceiptPayWay.Value = 12;
            // 
            // ckbReceiptPayWay
            // 
            this.ckbReceiptPayWay.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.ckbReceiptPayWay.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ckbReceiptPayWay.BackColor = System.Drawing.Color.White;
            this.ckbReceiptPayWay.CheckBoxStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.Default;
            this.ckbReceiptPayWay.Checked = true;
            this.ckbReceiptPayWay.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbReceiptPayWay.ClickScaleX = 0;
            this.ckbReceiptPayWay.ClickScaleY = 0;
            this.ckbReceiptPayWay.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.ckbReceiptPayWay.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.ckbReceiptPayWay.CornerTip.ForeColor = System.Drawing.Color.White;
            this.ckbReceiptPayWay.CornerTip.Height = 20;
            this.ckbReceiptPayWay.CornerTip.MinValue = 99;
            this.ckbReceiptPayWay.CornerTip.OffsetY = 0;
            this.ckbReceiptPayWay.CornerTip.OffseX = 0;
            this.ckbReceiptPayWay.CornerTip.Value = 0;
            this.ckbReceiptPayWay.CornerTip.Width = 25;
            this.ckbReceiptPayWay.Data = null;
            this.ckbReceiptPayWay.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.ckbReceiptPayWay.DisabledBorderColor = System.Drawing.Color.Silver;
            this.ckbReceiptPayWay.DisabledForeColor = System.Drawing.Color.Silver;
            this.ckbReceiptPayWay.DisplayMember = null;
            this.ckbReceiptPayWay.Enabled = false;
            this.ckbReceiptPayWay.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.ckbReceiptPayWay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ckbReceiptPayWay.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbReceiptPayWay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbReceiptPayWay.GetItemContentHandler = null;
            this.ckbReceiptPayWay.IsFullBounds = true;
            this.ckbReceiptPayWay.IsIgnoreChecked = false;
            this.ckbReceiptPayWay.ItemBackColor = System.Drawing.Color.White;
            this.ckbReceiptPayWay.ItemBorderColor = System.Drawing.Color.Empty;
            this.ckbReceiptPayWay.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.ckbReceiptPayWay.ItemForeColor = System.Drawing.Color.Black;
            this.ckbReceiptPayWay.Items = null;
            this.ckbReceiptPayWay.Location = new System.Drawing.Point(12, 11);
            this.ckbReceiptPayWay.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.ckbReceiptPayWay.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbReceiptPayWay.Name = "ckbReceiptPayWay";
            this.ckbReceiptPayWay.OffsetWidth = 0;
            this.ckbReceiptPayWay.ParentObject = null;
            this.ckbReceiptPayWay.Radius = 8;
            this.ckbReceiptPayWay.SelectedBackColor = System.Drawing.Color.White;
            this.ckbReceiptPayWay.SelectedBorderColor = System.Drawing.Color.Empty;
            this.ckbReceiptPayWay.SelectedBottomLineOffsetY = 0;
            this.ckbReceiptPayWay.SelectedBottomLineWidth = 3;
            this.ckbReceiptPayWay.SelectedFont = null;
            this.ckbReceiptPayWay.SelectedForeColor = System.Drawing.Color.Black;
            this.ckbReceiptPayWay.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.BottomLine;
            this.ckbReceiptPayWay.Size = new System.Drawing.Size(165, 29);
            this.ckbReceiptPayWay.TabIndex = 18;
            this.ckbReceiptPayWay.Text = "付款方式";
            this.ckbReceiptPayWay.TextOffsetY = 0;
            this.ckbReceiptPayWay.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.ckbReceiptPayWay.UseVisualStyleBackColor = false;
            this.ckbReceiptPayWay.CheckedChanged += new System.EventHandler(this.checkbox_checkedchanged);
            // 
            // panel16
            // 
            this.panel16.Controls.Add(this.nudReceiptPayAmount);
            this.panel16.Controls.Add(this.ckbReceiptPayAmount);
            this.panel16.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel16.Location = new System.Drawing.Point(0, 360);
            this.panel16.Name = "panel16";
            this.panel16.Size = new System.Drawing.Size(622, 45);
            this.panel16.TabIndex = 16;
            // 
            // nudReceiptPayAmount
            // 
            this.nudReceiptPayAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nudReceiptPayAmount.Location = new System.Drawing.Point(504, 4);
            this.nudReceiptPayAmount.Maximum = 0;
            this.nudReceiptPayAmount.Minimum = 0;
            this.nudReceiptPayAmount.Name = "nudReceiptPayAmount";
            this.nudReceiptPayAmount.Size = new System.Drawing.Size(115, 39);
            this.nudReceiptPayAmount.TabIndex = 88;
            this.nudReceiptPayAmount.Value = 12;
            // 
            // ckbReceiptPayAmount
            // 
            this.ckbReceiptPayAmount.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.ckbReceiptPayAmount.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ckbReceiptPayAmount.BackColor = System.Drawing.Color.White;
            this.ckbReceiptPayAmount.CheckBoxStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.Default;
            this.ckbReceiptPayAmount.Checked = true;
            this.ckbReceiptPayAmount.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbReceiptPayAmount.ClickScaleX = 0;
            this.ckbReceiptPayAmount.ClickScaleY = 0;
            this.ckbReceiptPayAmount.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.ckbReceiptPayAmount.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.ckbReceiptPayAmount.CornerTip.ForeColor = System.Drawing.Color.White;
            this.ckbReceiptPayAmount.CornerTip.Height = 20;
            this.ckbReceiptPayAmount.CornerTip.MinValue = 99;
            this.ckbReceiptPayAmount.CornerTip.OffsetY = 0;
            this.ckbReceiptPayAmount.CornerTip.OffseX = 0;
            this.ckbReceiptPayAmount.CornerTip.Value = 0;
            this.ckbReceiptPayAmount.CornerTip.Width = 25;
            this.ckbReceiptPayAmount.Data = null;
            this.ckbReceiptPayAmount.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.ckbReceiptPayAmount.DisabledBorderColor = System.Drawing.Color.Silver;
            this.ckbReceiptPayAmount.DisabledForeColor = System.Drawing.Color.Silver;
            this.ckbReceiptPayAmount.DisplayMember = null;
            this.ckbReceiptPayAmount.Enabled = false;
            this.ckbReceiptPayAmount.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.ckbReceiptPayAmount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ckbReceiptPayAmount.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbReceiptPayAmount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbReceiptPayAmount.GetItemContentHandler = null;
            this.ckbReceiptPayAmount.IsFullBounds = true;
            this.ckbReceiptPayAmount.IsIgnoreChecked = false;
            this.ckbReceiptPayAmount.ItemBackColor = System.Drawing.Color.White;
            this.ckbReceiptPayAmount.ItemBorderColor = System.Drawing.Color.Empty;
            this.ckbReceiptPayAmount.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.ckbReceiptPayAmount.ItemForeColor = System.Drawing.Color.Black;
            this.ckbReceiptPayAmount.Items = null;
            this.ckbReceiptPayAmount.Location = new System.Drawing.Point(12, 11);
            this.ckbReceiptPayAmount.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.ckbReceiptPayAmount.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbReceiptPayAmount.Name = "ckbReceiptPayAmount";
            this.ckbReceiptPayAmount.OffsetWidth = 0;
            this.ckbReceiptPayAmount.ParentObject = null;
            this.ckbReceiptPayAmount.Radius = 8;
            this.ckbReceiptPayAmount.SelectedBackColor = System.Drawing.Color.White;
            this.ckbReceiptPayAmount.SelectedBorderColor = System.Drawing.Color.Empty;
            this.ckbReceiptPayAmount.SelectedBottomLineOffsetY = 0;
            this.ckbReceiptPayAmount.SelectedBottomLineWidth = 3;
            this.ckbReceiptPayAmount.SelectedFont = null;
            this.ckbReceiptPayAmount.SelectedForeColor = System.Drawing.Color.Black;
            this.ckbReceiptPayAmount.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.BottomLine;
            this.ckbReceiptPayAmount.Size = new System.Drawing.Size(165, 29);
            this.ckbReceiptPayAmount.TabIndex = 18;
            this.ckbReceiptPayAmount.Text = "付款金额";
            this.ckbReceiptPayAmount.TextOffsetY = 0;
            this.ckbReceiptPayAmount.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.ckbReceiptPayAmount.UseVisualStyleBackColor = false;
            this.ckbReceiptPayAmount.CheckedChanged += new System.EventHandler(this.checkbox_checkedchanged);
            // 
            // ckbMemberCode
            // 
            this.ckbMemberCode.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.ckbMemberCode.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ckbMemberCode.BackColor = System.Drawing.Color.White;
            this.ckbMemberCode.CheckBoxStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.Default;
            this.ckbMemberCode.ClickScaleX = 0;
            this.ckbMemberCode.ClickScaleY = 0;
            this.ckbMemberCode.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.ckbMemberCode.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.ckbMemberCode.CornerTip.ForeColor = System.Drawing.Color.White;
            this.ckbMemberCode.CornerTip.Height = 20;
            this.ckbMemberCode.CornerTip.MinValue = 99;
            this.ckbMemberCode.CornerTip.OffsetY = 0;
            this.ckbMemberCode.CornerTip.OffseX = 0;
            this.ckbMemberCode.CornerTip.Value = 0;
            this.ckbMemberCode.CornerTip.Width = 25;
            this.ckbMemberCode.Data = null;
            this.ckbMemberCode.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.ckbMemberCode.DisabledBorderColor = System.Drawing.Color.Silver;
            this.ckbMemberCode.DisabledForeColor = System.Drawing.Color.Silver;
            this.ckbMemberCode.DisplayMember = null;
            this.ckbMemberCode.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.ckbMemberCode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ckbMemberCode.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbMemberCode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbMemberCode.GetItemContentHandler = null;
            this.ckbMemberCode.IsFullBounds = true;
            this.ckbMemberCode.IsIgnoreChecked = false;
            this.ckbMemberCode.ItemBackColor = System.Drawing.Color.White;
            this.ckbMemberCode.ItemBorderColor = System.Drawing.Color.Empty;
            this.ckbMemberCode.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.ckbMemberCode.ItemForeColor = System.Drawing.Color.Black;
            this.ckbMemberCode.Items = null;
            this.ckbMemberCode.Location = new System.Drawing.Point(199, 9);
            this.ckbMemberCode.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.ckbMemberCode.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbMemberCode.Name = "ckbMemberCode";
            this.ckbMemberCode.OffsetWidth = 0;
            this.ckbMemberCode.ParentObject = null;
            this.ckbMemberCode.Radius = 8;
            this.ckbMemberCode.SelectedBackColor = System.Drawing.Color.White;
            this.ckbMemberCode.SelectedBorderColor = System.Drawing.Color.Empty;
            this.ckbMemberCode.SelectedBottomLineOffsetY = 0;
            this.ckbMemberCode.SelectedBottomLineWidth = 3;
            this.ckbMemberCode.SelectedFont = null;
            this.ckbMemberCode.SelectedForeColor = System.Drawing.Color.Black;
            this.ckbMemberCode.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.BottomLine;
            this.ckbMemberCode.Size = new System.Drawing.Size(165, 29);
            this.ckbMemberCode.TabIndex = 19;
            this.ckbMemberCode.Text = "打印会员号";
            this.ckbMemberCode.TextOffsetY = 0;
            this.ckbMemberCode.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.ckbMemberCode.UseVisualStyleBackColor = false;
            this.ckbMemberCode.CheckStateChanged += new System.EventHandler(this.checkbox_checkedchanged);
            // 
            // panel17
            // 
            this.panel17.Controls.Add(this.ckbOrderNo);
            this.panel17.Controls.Add(this.ckbReceiptTotalSpecialAmount);
            this.panel17.Controls.Add(this.ckbMemberCode);
            this.panel17.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel17.Location = new System.Drawing.Point(0, 405);
            this.panel17.Name = "panel17";
            this.panel17.Size = new System.Drawing.Size(622, 45);
            this.panel17.TabIndex = 9;
            // 
            // ckbOrderNo
            // 
            this.ckbOrderNo.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.ckbOrderNo.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ckbOrderNo.BackColor = System.Drawing.Color.White;
            this.ckbOrderNo.CheckBoxStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.Default;
            this.ckbOrderNo.Checked = true;
            this.ckbOrderNo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbOrderNo.ClickScaleX = 0;
            this.ckbOrderNo.ClickScaleY = 0;
            this.ckbOrderNo.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.ckbOrderNo.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.ckbOrderNo.CornerTip.ForeColor = System.Drawing.Color.White;
            this.ckbOrderNo.CornerTip.Height = 20;
            this.ckbOrderNo.CornerTip.MinValue = 99;
            this.ckbOrderNo.CornerTip.OffsetY = 0;
            this.ckbOrderNo.CornerTip.OffseX = 0;
            this.ckbOrderNo.CornerTip.Value = 0;
            this.ckbOrderNo.CornerTip.Width = 25;
            this.ckbOrderNo.Data = null;
            this.ckbOrderNo.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.ckbOrderNo.DisabledBorderColor = System.Drawing.Color.Silver;
            this.ckbOrderNo.DisabledForeColor = System.Drawing.Color.Silver;
            this.ckbOrderNo.DisplayMember = null;
            this.ckbOrderNo.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.ckbOrderNo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ckbOrderNo.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbOrderNo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbOrderNo.GetItemContentHandler = null;
            this.ckbOrderNo.IsFullBounds = true;
            this.ckbOrderNo.IsIgnoreChecked = false;
            this.ckbOrderNo.ItemBackColor = System.Drawing.Color.White;
            this.ckbOrderNo.ItemBorderColor = System.Drawing.Color.Empty;
            this.ckbOrderNo.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.ckbOrderNo.ItemForeColor = System.Drawing.Color.Black;
            this.ckbOrderNo.Items = null;
            this.ckbOrderNo.Location = new System.Drawing.Point(386, 8);
            this.ckbOrderNo.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.ckbOrderNo.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbOrderNo.Name = "ckbOrderNo";
            this.ckbOrderNo.OffsetWidth = 0;
            this.ckbOrderNo.ParentObject = null;
            this.ckbOrderNo.Radius = 8;
            this.ckbOrderNo.SelectedBackColor = System.Drawing.Color.White;
            this.ckbOrderNo.SelectedBorderColor = System.Drawing.Color.Empty;
            this.ckbOrderNo.SelectedBottomLineOffsetY = 0;
            this.ckbOrderNo.SelectedBottomLineWidth = 3;
            this.ckbOrderNo.SelectedFont = null;
            this.ckbOrderNo.SelectedForeColor = System.Drawing.Color.Black;
            this.ckbOrderNo.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.BottomLine;
            this.ckbOrderNo.Size = new System.Drawing.Size(165, 29);
            this.ckbOrderNo.TabIndex = 21;
            this.ckbOrderNo.Text = "打印单号";
            this.ckbOrderNo.TextOffsetY = 0;
            this.ckbOrderNo.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.ckbOrderNo.UseVisualStyleBackColor = false;
            // 
            // ckbReceiptTotalSpecialAmount
            // 
            this.ckbReceiptTotalSpecialAmount.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.ckbReceiptTotalSpecialAmount.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ckbReceiptTotalSpecialAmount.BackColor = System.Drawing.Color.White;
            this.ckbReceiptTotalSpecialAmount.CheckBoxStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.Default;
            this.ckbReceiptTotalSpecialAmount.Checked = true;
            this.ckbReceiptTotalSpecialAmount.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbReceiptTotalSpecialAmount.ClickScaleX = 0;
            this.ckbReceiptTotalSpecialAmount.ClickScaleY = 0;
            this.ckbReceiptTotalSpecialAmount.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.ckbReceiptTotalSpecialAmount.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.ckbReceiptTotalSpecialAmount.CornerTip.ForeColor = System.Drawing.Color.White;
            this.ckbReceiptTotalSpecialAmount.CornerTip.Height = 20;
            this.ckbReceiptTotalSpecialAmount.CornerTip.MinValue = 99;
            this.ckbReceiptTotalSpecialAmount.CornerTip.OffsetY = 0;
            this.ckbReceiptTotalSpecialAmount.CornerTip.OffseX = 0;
            this.ckbReceiptTotalSpecialAmount.CornerTip.Value = 0;
            this.ckbReceiptTotalSpecialAmount.CornerTip.Width = 25;
            this.ckbReceiptTotalSpecialAmount.Data = null;
            this.ckbReceiptTotalSpecialAmount.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.ckbReceiptTotalSpecialAmount.DisabledBorderColor = System.Drawing.Color.Silver;
            this.ckbReceiptTotalSpecialAmount.DisabledForeColor = System.Drawing.Color.Silver;
            this.ckbReceiptTotalSpecialAmount.DisplayMember = null;
            this.ckbReceiptTotalSpecialAmount.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.ckbReceiptTotalSpecialAmount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ckbReceiptTotalSpecialAmount.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbReceiptTotalSpecialAmount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbReceiptTotalSpecialAmount.GetItemContentHandler = null;
            this.ckbReceiptTotalSpecialAmount.IsFullBounds = true;
            this.ckbReceiptTotalSpecialAmount.IsIgnoreChecked = false;
            this.ckbReceiptTotalSpecialAmount.ItemBackColor = System.Drawing.Color.White;
            this.ckbReceiptTotalSpecialAmount.ItemBorderColor = System.Drawing.Color.Empty;
            this.ckbReceiptTotalSpecialAmount.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.ckbReceiptTotalSpecialAmount.ItemForeColor = System.Drawing.Color.Black;
            this.ckbReceiptTotalSpecialAmount.Items = null;
            this.ckbReceiptTotalSpecialAmount.Location = new System.Drawing.Point(12, 9);
            this.ckbReceiptTotalSpecialAmount.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.ckbReceiptTotalSpecialAmount.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbReceiptTotalSpecialAmount.Name = "ckbReceiptTotalSpecialAmount";
            this.ckbReceiptTotalSpecialAmount.OffsetWidth = 0;
            this.ckbReceiptTotalSpecialAmount.ParentObject = null;
            this.ckbReceiptTotalSpecialAmount.Radius = 8;
            this.ckbReceiptTotalSpecialAmount.SelectedBackColor = System.Drawing.Color.White;
            this.ckbReceiptTotalSpecialAmount.SelectedBorderColor = System.Drawing.Color.Empty;
            this.ckbReceiptTotalSpecialAmount.SelectedBottomLineOffsetY = 0;
            this.ckbReceiptTotalSpecialAmount.SelectedBottomLineWidth = 3;
            this.ckbReceiptTotalSpecialAmount.SelectedFont = null;
            this.ckbReceiptTotalSpecialAmount.SelectedForeColor = System.Drawing.Color.Black;
            this.ckbReceiptTotalSpecialAmount.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.BottomLine;
            this.ckbReceiptTotalSpecialAmount.Size = new System.Drawing.Size(165, 29);
            this.ckbReceiptTotalSpecialAmount.TabIndex = 20;
            this.ckbReceiptTotalSpecialAmount.Text = "折扣金额";
            this.ckbReceiptTotalSpecialAmount.TextOffsetY = 0;
            this.ckbReceiptTotalSpecialAmount.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.ckbReceiptTotalSpecialAmount.UseVisualStyleBackColor = false;
            // 
            // ckbItemMark
            // 
            this.ckbItemMark.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.ckbItemMark.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ckbItemMark.BackColor = System.Drawing.Color.White;
            this.ckbItemMark.CheckBoxStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.Default;
            this.ckbItemMark.ClickScaleX = 0;
            this.ckbItemMark.ClickScaleY = 0;
            this.ckbItemMark.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.ckbItemMark.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.ckbItemMark.CornerTip.ForeColor = System.Drawing.Color.White;
            this.ckbItemMark.CornerTip.Height = 20;
            this.ckbItemMark.CornerTip.MinValue = 99;
            this.ckbItemMark.CornerTip.OffsetY = 0;
            this.ckbItemMark.CornerTip.OffseX = 0;
            this.ckbItemMark.CornerTip.Value = 0;
            this.ckbItemMark.CornerTip.Width = 25;
            this.ckbItemMark.Data = null;
            this.ckbItemMark.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.ckbItemMark.DisabledBorderColor = System.Drawing.Color.Silver;
            this.ckbItemMark.DisabledForeColor = System.Drawing.Color.Silver;
            this.ckbItemMark.DisplayMember = null;
            this.ckbItemMark.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.ckbItemMark.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ckbItemMark.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbItemMark.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbItemMark.GetItemContentHandler = null;
            this.ckbItemMark.IsFullBounds = true;
            this.ckbItemMark.IsIgnoreChecked = false;
            this.ckbItemMark.ItemBackColor = System.Drawing.Color.White;
            this.ckbItemMark.ItemBorderColor = System.Drawing.Color.Empty;
            this.ckbItemMark.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.ckbItemMark.ItemForeColor = System.Drawing.Color.Black;
            this.ckbItemMark.Items = null;
            this.ckbItemMark.Location = new System.Drawing.Point(386, 8);
            this.ckbItemMark.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.ckbItemMark.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbItemMark.Name = "ckbItemMark";
            this.ckbItemMark.OffsetWidth = 0;
            this.ckbItemMark.ParentObject = null;
            this.ckbItemMark.Radius = 8;
            this.ckbItemMark.SelectedBackColor = System.Drawing.Color.White;
            this.ckbItemMark.SelectedBorderColor = System.Drawing.Color.Empty;
            this.ckbItemMark.SelectedBottomLineOffsetY = 0;
            this.ckbItemMark.SelectedBottomLineWidth = 3;
            this.ckbItemMark.SelectedFont = null;
            this.ckbItemMark.SelectedForeColor = System.Drawing.Color.Black;
            this.ckbItemMark.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.BottomLine;
            this.ckbItemMark.Size = new System.Drawing.Size(165, 29);
            this.ckbItemMark.TabIndex = 21;
            this.ckbItemMark.Text = "菜品标识";
            this.ckbItemMark.TextOffsetY = 0;
            this.ckbItemMark.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.ckbItemMark.UseVisualStyleBackColor = false;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.ckbItemMark);
            this.panel3.Controls.Add(this.ckbDiscount);
            this.panel3.Controls.Add(this.ckbReceiptCategory);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 450);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(622, 45);
            this.panel3.TabIndex = 17;
            // 
            // ckbDiscount
            // 
            this.ckbDiscount.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.ckbDiscount.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ckbDiscount.BackColor = System.Drawing.Color.White;
            this.ckbDiscount.CheckBoxStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.Default;
            this.ckbDiscount.Checked = true;
            this.ckbDiscount.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbDiscount.ClickScaleX = 0;
            this.ckbDiscount.ClickScaleY = 0;
            this.ckbDiscount.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.ckbDiscount.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.ckbDiscount.CornerTip.ForeColor = System.Drawing.Color.White;
            this.ckbDiscount.CornerTip.Height = 20;
            this.ckbDiscount.CornerTip.MinValue = 99;
            this.ckbDiscount.CornerTip.OffsetY = 0;
            this.ckbDiscount.CornerTip.OffseX = 0;
            this.ckbDiscount.CornerTip.Value = 0;
            this.ckbDiscount.CornerTip.Width = 25;
            this.ckbDiscount.Data = null;
            this.ckbDiscount.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.ckbDiscount.DisabledBorderColor = System.Drawing.Color.Silver;
            this.ckbDiscount.DisabledForeColor = System.Drawing.Color.Silver;
            this.ckbDiscount.DisplayMember = null;
            this.ckbDiscount.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.ckbDiscount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ckbDiscount.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbDiscount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbDiscount.GetItemContentHandler = null;
            this.ckbDiscount.IsFullBounds = true;
            this.ckbDiscount.IsIgnoreChecked = false;
            this.ckbDiscount.ItemBackColor = System.Drawing.Color.White;
            this.ckbDiscount.ItemBorderColor = System.Drawing.Color.Empty;
            this.ckbDiscount.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.ckbDiscount.ItemForeColor = System.Drawing.Color.Black;
            this.ckbDiscount.Items = null;
            this.ckbDiscount.Location = new System.Drawing.Point(189, 8);
            this.ckbDiscount.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.ckbDiscount.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbDiscount.Name = "ckbDiscount";
            this.ckbDiscount.OffsetWidth = 0;
            this.ckbDiscount.ParentObject = null;
            this.ckbDiscount.Radius = 8;
            this.ckbDiscount.SelectedBackColor = System.Drawing.Color.White;
            this.ckbDiscount.SelectedBorderColor = System.Drawing.Color.Empty;
            this.ckbDiscount.SelectedBottomLineOffsetY = 0;
            this.ckbDiscount.SelectedBottomLineWidth = 3;
            this.ckbDiscount.SelectedFont = null;
            this.ckbDiscount.SelectedForeColor = System.Drawing.Color.Black;
            this.ckbDiscount.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.BottomLine;
            this.ckbDiscount.Size = new System.Drawing.Size(165, 29);
            this.ckbDiscount.TabIndex = 21;
            this.ckbDiscount.Text = "折扣信息";
            this.ckbDiscount.TextOffsetY = 0;
            this.ckbDiscount.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.ckbDiscount.UseVisualStyleBackColor = false;
            this.ckbDiscount.CheckedChanged += new System.EventHandler(this.checkbox_checkedchanged);
            // 
            // ckbReceiptCategory
            // 
            this.ckbReceiptCategory.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.ckbReceiptCategory.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ckbReceiptCategory.BackColor = System.Drawing.Color.White;
            this.ckbReceiptCategory.CheckBoxStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.Default;
            this.ckbReceiptCategory.ClickScaleX = 0;
            this.ckbReceiptCategory.ClickScaleY = 0;
            this.ckbReceiptCategory.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.ckbReceiptCategory.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.ckbReceiptCategory.CornerTip.ForeColor = System.Drawing.Color.White;
            this.ckbReceiptCategory.CornerTip.Height = 20;
            this.ckbReceiptCategory.CornerTip.MinValue = 99;
            this.ckbReceiptCategory.CornerTip.OffsetY = 0;
            this.ckbReceiptCategory.CornerTip.OffseX = 0;
            this.ckbReceiptCategory.CornerTip.Value = 0;
            this.ckbReceiptCategory.CornerTip.Width = 25;
            this.ckbReceiptCategory.Data = null;
            this.ckbReceiptCategory.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.ckbReceiptCategory.DisabledBorderColor = System.Drawing.Color.Silver;
            this.ckbReceiptCategory.DisabledForeColor = System.Drawing.Color.Silver;
            this.ckbReceiptCategory.DisplayMember = null;
            this.ckbReceiptCategory.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.ckbReceiptCategory.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ckbReceiptCategory.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbReceiptCategory.GetItemContentHandler = null;
            this.ckbReceiptCategory.IsFullBounds = true;
            this.ckbReceiptCategory.IsIgnoreChecked = false;
            this.ckbReceiptCategory.ItemBackColor = System.Drawing.Color.White;
            this.ckbReceiptCategory.ItemBorderColor = System.Drawing.Color.Empty;
            this.ckbReceiptCategory.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.ckbReceiptCategory.ItemForeColor = System.Drawing.Color.Black;
            this.ckbReceiptCategory.Items = null;
            this.ckbReceiptCategory.Location = new System.Drawing.Point(12, 8);
            this.ckbReceiptCategory.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.ckbReceiptCategory.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbReceiptCategory.Name = "ckbReceiptCategory";
            this.ckbReceiptCategory.OffsetWidth = 0;
            this.ckbReceiptCategory.ParentObject = null;
            this.ckbReceiptCategory.Radius = 8;
            this.ckbReceiptCategory.SelectedBackColor = System.Drawing.Color.White;
            this.ckbReceiptCategory.SelectedBorderColor = System.Drawing.Color.Empty;
            this.ckbReceiptCategory.SelectedBottomLineOffsetY = 0;
            this.ckbReceiptCategory.SelectedBottomLineWidth = 3;
            this.ckbReceiptCategory.SelectedFont = null;
            this.ckbReceiptCategory.SelectedForeColor = System.Drawing.Color.Black;
            this.ckbReceiptCategory.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.BottomLine;
            this.ckbReceiptCategory.Size = new System.Drawing.Size(165, 29);
            this.ckbReceiptCategory.TabIndex = 20;
            this.ckbReceiptCategory.Text = "分类打印";
            this.ckbReceiptCategory.TextOffsetY = 0;
            this.ckbReceiptCategory.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.ckbReceiptCategory.UseVisualStyleBackColor = false;
            this.ckbReceiptCategory.CheckedChanged += new System.EventHandler(this.checkbox_checkedchanged);
            // 
            // FrmSet_PrintTicket_Detail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel17);
            this.Controls.Add(this.panel16);
            this.Controls.Add(this.panel15);
            this.Controls.Add(this.panel14);
            this.Controls.Add(this.panel13);
            this.Controls.Add(this.panel12);
            this.Controls.Add(this.panel11);
            this.Controls.Add(this.panel10);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "FrmSet_PrintTicket_Detail";
            this.Size = new System.Drawing.Size(622, 511);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            this.panel12.ResumeLayout(false);
            this.panel13.ResumeLayout(false);
            this.panel14.ResumeLayout(false);
            this.panel15.ResumeLayout(false);
            this.panel16.ResumeLayout(false);
            this.panel17.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.Panel panel14;
        private System.Windows.Forms.Panel panel15;
        private System.Windows.Forms.Panel panel16;
        private System.Windows.Forms.Panel panel17;
        private System.Windows.Forms.Panel panel3;
        public Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx ckbReceiptItemName;
        public SelectNumber nudReceiptItemName;
        public SelectNumber nudReceiptQty;
        public Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx ckbReceiptQty;
        public SelectNumber nudReceiptSalePrice;
        public Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx ckbReceiptSalePrice;
        public SelectNumber nudReceiptCnt;
        public Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx ckbReceiptCnt;
        public SelectNumber nudReceiptPrintAmount;
        public SelectNumber nudReceiptPayTip;
        public Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx ckbReceiptPayTip;
        public SelectNumber nudReceiptPayWay;
        public Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx ckbReceiptPayWay;
        public SelectNumber nudReceiptPayAmount;
        public Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx ckbReceiptPayAmount;
        public Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx ckbMemberCode;
        public Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx ckbReceiptCategory;
        public Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx ckbReceiptPrintAmount;
        public Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx ckbReceiptTotalSpecialAmount;
        public Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx ckbDiscount;
        public Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx ckbOrderNo;
        public Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx ckbItemMark;
    }
}
