namespace EVMETOR.WCTQueuingNumServices.From
{
    partial class FrmOpenTable
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmOpenTable));
            this.cpxMarkId = new EVMETOR.Win.Controls.ComplexCombox.ComplexCombox();
            this.cpxWaiter = new EVMETOR.Win.Controls.ComplexCombox.ComplexCombox();
            this.cpxWay = new EVMETOR.Win.Controls.ComplexCombox.ComplexCombox();
            this.txtWorkNo = new EVMETOR.Win.Controls.TextBoxEx();
            this.labelEx7 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtTableName = new EVMETOR.Win.Controls.TextBoxEx();
            this.labelEx6 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtTableNo = new EVMETOR.Win.Controls.TextBoxEx();
            this.labelEx5 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.dtOperDate = new System.Windows.Forms.DateTimePicker();
            this.labelEx4 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtMemo = new EVMETOR.Win.Controls.TextBoxEx();
            this.txtOpertor = new EVMETOR.Win.Controls.TextBoxEx();
            this.txtPerson = new EVMETOR.Win.Controls.TextBoxEx();
            this.labelEx3 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.NKey = new EVMETOR.Win.Controls.NumKeyBoard();
            this.labelEx2 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.panelLeft = new EVMETOR.Win.Controls.PanelFrameEx(this.components);
            this.chkPrintOrderDishQrCode = new System.Windows.Forms.CheckBox();
            this.labTitle = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.panelLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // cpxMarkId
            // 
            this.cpxMarkId.BackColor = System.Drawing.Color.Transparent;
            this.cpxMarkId.CanOpenPopupPanel = true;
            this.cpxMarkId.CanResizePopupPanel = true;
            this.cpxMarkId.Caption = "营销员:";
            this.cpxMarkId.ChangeRegion = false;
            this.cpxMarkId.DataSource = null;
            this.cpxMarkId.DisplayMember = null;
            this.cpxMarkId.Font = new System.Drawing.Font("微软雅黑", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cpxMarkId.IsCenterPopupPanel = false;
            this.cpxMarkId.IsPopupOpened = false;
            this.cpxMarkId.Location = new System.Drawing.Point(64, 279);
            this.cpxMarkId.Mapping = ((System.Collections.Generic.Dictionary<string, string>)(resources.GetObject("cpxMarkId.Mapping")));
            this.cpxMarkId.Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
            this.cpxMarkId.Name = "cpxMarkId";
            this.cpxMarkId.NoSelect = false;
            this.cpxMarkId.Opacity = 1D;
            this.cpxMarkId.OpenFocused = false;
            this.cpxMarkId.ReadOnly = false;
            this.cpxMarkId.Size = new System.Drawing.Size(257, 39);
            this.cpxMarkId.Source = null;
            this.cpxMarkId.TabIndex = 26;
            this.cpxMarkId.Target = null;
            this.cpxMarkId.TextColor = System.Drawing.SystemColors.Window;
            this.cpxMarkId.TextEnable = true;
            this.cpxMarkId.Value = null;
            this.cpxMarkId.ValueMember = null;
            this.cpxMarkId.ValueType = null;
            // 
            // cpxWaiter
            // 
            this.cpxWaiter.BackColor = System.Drawing.Color.Transparent;
            this.cpxWaiter.CanOpenPopupPanel = true;
            this.cpxWaiter.CanResizePopupPanel = true;
            this.cpxWaiter.Caption = "    服务员:";
            this.cpxWaiter.ChangeRegion = false;
            this.cpxWaiter.DataSource = null;
            this.cpxWaiter.DisplayMember = null;
            this.cpxWaiter.Font = new System.Drawing.Font("微软雅黑", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cpxWaiter.IsCenterPopupPanel = false;
            this.cpxWaiter.IsPopupOpened = false;
            this.cpxWaiter.Location = new System.Drawing.Point(43, 332);
            this.cpxWaiter.Mapping = ((System.Collections.Generic.Dictionary<string, string>)(resources.GetObject("cpxWaiter.Mapping")));
            this.cpxWaiter.Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
            this.cpxWaiter.Name = "cpxWaiter";
            this.cpxWaiter.NoSelect = false;
            this.cpxWaiter.Opacity = 1D;
            this.cpxWaiter.OpenFocused = false;
            this.cpxWaiter.ReadOnly = false;
            this.cpxWaiter.Size = new System.Drawing.Size(278, 39);
            this.cpxWaiter.Source = null;
            this.cpxWaiter.TabIndex = 25;
            this.cpxWaiter.Target = null;
            this.cpxWaiter.TextColor = System.Drawing.SystemColors.Window;
            this.cpxWaiter.TextEnable = true;
            this.cpxWaiter.Value = null;
            this.cpxWaiter.ValueMember = null;
            this.cpxWaiter.ValueType = null;
            // 
            // cpxWay
            // 
            this.cpxWay.BackColor = System.Drawing.Color.Transparent;
            this.cpxWay.CanOpenPopupPanel = true;
            this.cpxWay.CanResizePopupPanel = true;
            this.cpxWay.Caption = "    方位:";
            this.cpxWay.ChangeRegion = false;
            this.cpxWay.DataSource = null;
            this.cpxWay.DisplayMember = null;
            this.cpxWay.Font = new System.Drawing.Font("宋体", 12.5F);
            this.cpxWay.IsCenterPopupPanel = false;
            this.cpxWay.IsPopupOpened = false;
            this.cpxWay.Location = new System.Drawing.Point(45, 430);
            this.cpxWay.Mapping = ((System.Collections.Generic.Dictionary<string, string>)(resources.GetObject("cpxWay.Mapping")));
            this.cpxWay.Margin = new System.Windows.Forms.Padding(5);
            this.cpxWay.Name = "cpxWay";
            this.cpxWay.NoSelect = false;
            this.cpxWay.Opacity = 1D;
            this.cpxWay.OpenFocused = false;
            this.cpxWay.ReadOnly = false;
            this.cpxWay.Size = new System.Drawing.Size(274, 29);
            this.cpxWay.Source = null;
            this.cpxWay.TabIndex = 24;
            this.cpxWay.Target = null;
            this.cpxWay.TextColor = System.Drawing.SystemColors.Window;
            this.cpxWay.TextEnable = true;
            this.cpxWay.Value = null;
            this.cpxWay.ValueMember = null;
            this.cpxWay.ValueType = null;
            this.cpxWay.Visible = false;
            // 
            // txtWorkNo
            // 
            this.txtWorkNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtWorkNo.Font = new System.Drawing.Font("宋体", 14F);
            this.txtWorkNo.Location = new System.Drawing.Point(130, 137);
            this.txtWorkNo.MaxLength = 9;
            this.txtWorkNo.Name = "txtWorkNo";
            this.txtWorkNo.Size = new System.Drawing.Size(189, 29);
            this.txtWorkNo.TabIndex = 1;
            this.txtWorkNo.WaterMarkText = null;
            // 
            // labelEx7
            // 
            this.labelEx7.AutoSize = true;
            this.labelEx7.BackColor = System.Drawing.Color.Transparent;
            this.labelEx7.Font = new System.Drawing.Font("微软雅黑", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx7.Location = new System.Drawing.Point(50, 137);
            this.labelEx7.Name = "labelEx7";
            this.labelEx7.Size = new System.Drawing.Size(82, 23);
            this.labelEx7.TabIndex = 22;
            this.labelEx7.Text = "手工单号:";
            this.labelEx7.UserProperty = "";
            // 
            // txtTableName
            // 
            this.txtTableName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTableName.ControlType = EVMETOR.Win.Controls.TextBoxEx.RegexType.Number;
            this.txtTableName.Font = new System.Drawing.Font("宋体", 14F);
            this.txtTableName.Location = new System.Drawing.Point(130, 61);
            this.txtTableName.MaxLength = 9;
            this.txtTableName.Name = "txtTableName";
            this.txtTableName.ReadOnly = true;
            this.txtTableName.Size = new System.Drawing.Size(189, 29);
            this.txtTableName.TabIndex = 19;
            this.txtTableName.WaterMarkText = null;
            // 
            // labelEx6
            // 
            this.labelEx6.AutoSize = true;
            this.labelEx6.BackColor = System.Drawing.Color.Transparent;
            this.labelEx6.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.labelEx6.Location = new System.Drawing.Point(64, 61);
            this.labelEx6.Name = "labelEx6";
            this.labelEx6.Size = new System.Drawing.Size(68, 24);
            this.labelEx6.TabIndex = 20;
            this.labelEx6.Text = "餐桌名:";
            this.labelEx6.UserProperty = "";
            // 
            // txtTableNo
            // 
            this.txtTableNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTableNo.ControlType = EVMETOR.Win.Controls.TextBoxEx.RegexType.Number;
            this.txtTableNo.Font = new System.Drawing.Font("宋体", 14F);
            this.txtTableNo.Location = new System.Drawing.Point(130, 22);
            this.txtTableNo.MaxLength = 9;
            this.txtTableNo.Name = "txtTableNo";
            this.txtTableNo.ReadOnly = true;
            this.txtTableNo.Size = new System.Drawing.Size(189, 29);
            this.txtTableNo.TabIndex = 17;
            this.txtTableNo.WaterMarkText = null;
            // 
            // labelEx5
            // 
            this.labelEx5.AutoSize = true;
            this.labelEx5.BackColor = System.Drawing.Color.Transparent;
            this.labelEx5.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.labelEx5.Location = new System.Drawing.Point(64, 22);
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.Size = new System.Drawing.Size(68, 24);
            this.labelEx5.TabIndex = 18;
            this.labelEx5.Text = "餐桌号:";
            this.labelEx5.UserProperty = "";
            // 
            // dtOperDate
            // 
            this.dtOperDate.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dtOperDate.Enabled = false;
            this.dtOperDate.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dtOperDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtOperDate.Location = new System.Drawing.Point(132, 390);
            this.dtOperDate.Name = "dtOperDate";
            this.dtOperDate.Size = new System.Drawing.Size(189, 27);
            this.dtOperDate.TabIndex = 16;
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.Font = new System.Drawing.Font("微软雅黑", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx4.Location = new System.Drawing.Point(50, 390);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(82, 23);
            this.labelEx4.TabIndex = 14;
            this.labelEx4.Text = "操作日期:";
            this.labelEx4.UserProperty = "";
            // 
            // txtMemo
            // 
            this.txtMemo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMemo.Font = new System.Drawing.Font("宋体", 14F);
            this.txtMemo.Location = new System.Drawing.Point(131, 177);
            this.txtMemo.MaxLength = 14;
            this.txtMemo.Multiline = true;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(189, 50);
            this.txtMemo.TabIndex = 2;
            this.txtMemo.WaterMarkText = null;
            // 
            // txtOpertor
            // 
            this.txtOpertor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtOpertor.Font = new System.Drawing.Font("宋体", 14F);
            this.txtOpertor.Location = new System.Drawing.Point(131, 240);
            this.txtOpertor.Name = "txtOpertor";
            this.txtOpertor.ReadOnly = true;
            this.txtOpertor.Size = new System.Drawing.Size(189, 29);
            this.txtOpertor.TabIndex = 11;
            this.txtOpertor.WaterMarkText = null;
            // 
            // txtPerson
            // 
            this.txtPerson.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPerson.ControlType = EVMETOR.Win.Controls.TextBoxEx.RegexType.Number;
            this.txtPerson.Font = new System.Drawing.Font("宋体", 14F);
            this.txtPerson.Location = new System.Drawing.Point(130, 99);
            this.txtPerson.MaxLength = 4;
            this.txtPerson.Name = "txtPerson";
            this.txtPerson.Size = new System.Drawing.Size(189, 29);
            this.txtPerson.TabIndex = 0;
            this.txtPerson.WaterMarkText = null;
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.Font = new System.Drawing.Font("微软雅黑", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx3.Location = new System.Drawing.Point(64, 177);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(68, 23);
            this.labelEx3.TabIndex = 13;
            this.labelEx3.Text = "    备注:";
            this.labelEx3.UserProperty = "";
            // 
            // NKey
            // 
            this.NKey.AcceptControl = null;
            this.NKey.BackColor = System.Drawing.Color.Gainsboro;
            this.NKey.BackendColor = System.Drawing.Color.Gainsboro;
            this.NKey.CancelText = null;
            this.NKey.ConfirmText = null;
            this.NKey.fastSendCard = false;
            this.NKey.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.NKey.IsTableCheck = false;
            this.NKey.Location = new System.Drawing.Point(338, 22);
            this.NKey.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.NKey.Name = "NKey";
            this.NKey.PointText = null;
            this.NKey.Size = new System.Drawing.Size(370, 396);
            this.NKey.TabIndex = 3;
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.Font = new System.Drawing.Font("微软雅黑", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx2.Location = new System.Drawing.Point(57, 241);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(75, 23);
            this.labelEx2.TabIndex = 12;
            this.labelEx2.Text = "  操作员:";
            this.labelEx2.UserProperty = "";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx1.Location = new System.Drawing.Point(84, 99);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(48, 23);
            this.labelEx1.TabIndex = 10;
            this.labelEx1.Text = "人数:";
            this.labelEx1.UserProperty = "";
            // 
            // panelLeft
            // 
            this.panelLeft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.panelLeft.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLeft.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
            this.panelLeft.Controls.Add(this.chkPrintOrderDishQrCode);
            this.panelLeft.Controls.Add(this.cpxMarkId);
            this.panelLeft.Controls.Add(this.cpxWaiter);
            this.panelLeft.Controls.Add(this.cpxWay);
            this.panelLeft.Controls.Add(this.txtWorkNo);
            this.panelLeft.Controls.Add(this.labelEx7);
            this.panelLeft.Controls.Add(this.txtTableName);
            this.panelLeft.Controls.Add(this.labelEx6);
            this.panelLeft.Controls.Add(this.txtTableNo);
            this.panelLeft.Controls.Add(this.labelEx5);
            this.panelLeft.Controls.Add(this.dtOperDate);
            this.panelLeft.Controls.Add(this.labelEx4);
            this.panelLeft.Controls.Add(this.txtMemo);
            this.panelLeft.Controls.Add(this.txtOpertor);
            this.panelLeft.Controls.Add(this.txtPerson);
            this.panelLeft.Controls.Add(this.labelEx3);
            this.panelLeft.Controls.Add(this.NKey);
            this.panelLeft.Controls.Add(this.labelEx2);
            this.panelLeft.Controls.Add(this.labelEx1);
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLeft.Location = new System.Drawing.Point(0, 35);
            this.panelLeft.Margin = new System.Windows.Forms.Padding(0);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Padding = new System.Windows.Forms.Padding(1);
            this.panelLeft.ShowBorder = true;
            this.panelLeft.Size = new System.Drawing.Size(720, 465);
            this.panelLeft.TabIndex = 1;
            // 
            // chkPrintOrderDishQrCode
            // 
            this.chkPrintOrderDishQrCode.AutoSize = true;
            this.chkPrintOrderDishQrCode.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chkPrintOrderDishQrCode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(160)))), ((int)(((byte)(60)))));
            this.chkPrintOrderDishQrCode.Location = new System.Drawing.Point(679, 430);
            this.chkPrintOrderDishQrCode.Name = "chkPrintOrderDishQrCode";
            this.chkPrintOrderDishQrCode.Size = new System.Drawing.Size(211, 26);
            this.chkPrintOrderDishQrCode.TabIndex = 30;
            this.chkPrintOrderDishQrCode.Text = "打印点餐二维码(微餐厅3)";
            this.chkPrintOrderDishQrCode.UseVisualStyleBackColor = true;
            this.chkPrintOrderDishQrCode.Visible = false;
            // 
            // labTitle
            // 
            this.labTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(160)))), ((int)(((byte)(60)))));
            this.labTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.labTitle.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold);
            this.labTitle.ForeColor = System.Drawing.Color.White;
            this.labTitle.Location = new System.Drawing.Point(0, 0);
            this.labTitle.Margin = new System.Windows.Forms.Padding(0);
            this.labTitle.Name = "labTitle";
            this.labTitle.Size = new System.Drawing.Size(720, 35);
            this.labTitle.TabIndex = 2;
            this.labTitle.Text = "开台";
            this.labTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labTitle.UserProperty = "";
            // 
            // FrmOpenTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(720, 500);
            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this.labTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmOpenTable";
            this.Text = "FrmOpenTable";
            this.Load += new System.EventHandler(this.FrmOpenTable_Load);
            this.panelLeft.ResumeLayout(false);
            this.panelLeft.PerformLayout();
            this.ResumeLayout(false);

        }

        private EVMETOR.Win.Controls.ComplexCombox.ComplexCombox cpxMarkId;
        private EVMETOR.Win.Controls.ComplexCombox.ComplexCombox cpxWaiter;
        private EVMETOR.Win.Controls.ComplexCombox.ComplexCombox cpxWay;
        private EVMETOR.Win.Controls.TextBoxEx txtWorkNo;
        private EVMETOR.Win.Controls.LabelEx labelEx7;
        private EVMETOR.Win.Controls.TextBoxEx txtTableName;
        private EVMETOR.Win.Controls.LabelEx labelEx6;
        private EVMETOR.Win.Controls.TextBoxEx txtTableNo;
        private EVMETOR.Win.Controls.LabelEx labelEx5;
        private System.Windows.Forms.DateTimePicker dtOperDate;
        private EVMETOR.Win.Controls.LabelEx labelEx4;
        private EVMETOR.Win.Controls.TextBoxEx txtMemo;
        private EVMETOR.Win.Controls.TextBoxEx txtOpertor;
        private EVMETOR.Win.Controls.TextBoxEx txtPerson;
        private EVMETOR.Win.Controls.LabelEx labelEx3;
        private EVMETOR.Win.Controls.NumKeyBoard NKey;
        private EVMETOR.Win.Controls.LabelEx labelEx2;
        private EVMETOR.Win.Controls.LabelEx labelEx1;
        private EVMETOR.Win.Controls.PanelFrameEx panelLeft;
        private EVMETOR.Win.Controls.LabelEx labTitle;
        private System.Windows.Forms.CheckBox chkPrintOrderDishQrCode;
    }
}
