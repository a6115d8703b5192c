namespace EVMETOR.DaDaServices
{
    partial class FrmDaDaOrder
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            EVMETOR.Win.Controls.DataGrid.GroupGridViewRow groupGridViewRow1 = new EVMETOR.Win.Controls.DataGrid.GroupGridViewRow();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDaDaOrder));
            this.btnEsc = new EVMETOR.Win.Controls.ButtonForPos();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.dgOrder = new EVMETOR.Win.Controls.DataGrid.DataGridViewEx();
            this.dtTxtBegin = new EVMETOR.Win.Controls.DataGrid.DatePicker();
            this.dtTxtEnd = new EVMETOR.Win.Controls.DataGrid.DatePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnSerach = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.lbxStatusDetial = new System.Windows.Forms.ListBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmStatus = new System.Windows.Forms.ComboBox();
            this.clch_billno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clTableName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clMemo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clOrderTypeText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clConsignee = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clPhone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clOperDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cl_message = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cll_orderType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cll_exitOrderId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.btnEsc)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgOrder)).BeginInit();
            this.SuspendLayout();
            // 
            // btnEsc
            // 
            this.btnEsc.BackColor = System.Drawing.Color.Transparent;
            this.btnEsc.BackgroundImage = global::EVMETOR.DaDaServices.Properties.Resources.Esc;
            this.btnEsc.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnEsc.BaseColor = System.Drawing.Color.Empty;
            this.btnEsc.BeginColor = System.Drawing.Color.Empty;
            this.btnEsc.CoExist = false;
            this.btnEsc.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnEsc.FocusChanged = true;
            this.btnEsc.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnEsc.ImageRenbenor = null;
            this.btnEsc.ImageOpen = null;
            this.btnEsc.ImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.btnEsc.ImageTextSpacing = 0;
            this.btnEsc.IsBorderShow = false;
            this.btnEsc.IsBorderSplit = false;
            this.btnEsc.IsDirection = false;
            this.btnEsc.IsDrawBorder = false;
            this.btnEsc.IsGrass = false;
            this.btnEsc.IsLocked = false;
            this.btnEsc.IsPDTable = false;
            this.btnEsc.IsShowNum = false;
            this.btnEsc.IsShowPrint = false;
            this.btnEsc.IsShowStr = false;
            this.btnEsc.IsSumTable = false;
            this.btnEsc.Location = new System.Drawing.Point(953, 9);
            this.btnEsc.Margin = new System.Windows.Forms.Padding(0);
            this.btnEsc.MyFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnEsc.MyForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(101)))), ((int)(((byte)(101)))));
            this.btnEsc.MyText = "关闭(Esc)";
            this.btnEsc.MyUpTextMenu = false;
            this.btnEsc.MyUpTextPos = false;
            this.btnEsc.Name = "btnEsc";
            this.btnEsc.NumValue = null;
            this.btnEsc.Padding = new System.Windows.Forms.Padding(10);
            this.btnEsc.PDTableText = null;
            this.btnEsc.Selected = false;
            this.btnEsc.Size = new System.Drawing.Size(80, 25);
            this.btnEsc.SplitColor = System.Drawing.Color.Empty;
            this.btnEsc.StrValue = null;
            this.btnEsc.TabIndex = 12;
            this.btnEsc.TableText = null;
            this.btnEsc.TabStop = false;
            this.btnEsc.Tag1 = null;
            this.btnEsc.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnEsc.Click += new System.EventHandler(this.btnEsc_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(163)))), ((int)(((byte)(12)))));
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.btnEsc);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1040, 43);
            this.panel1.TabIndex = 13;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(3, 4);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(209, 30);
            this.label1.TabIndex = 23;
            this.label1.Text = "物流配送订单查询";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dgOrder
            // 
            this.dgOrder.AllowUserToAddRows = false;
            this.dgOrder.AllowUserToDeleteRows = false;
            this.dgOrder.AllowUserToOrderColumns = true;
            this.dgOrder.AllowUserToResizeRows = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dgOrder.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgOrder.AutoIncrementNewRowOnLastCellEndEdit = false;
            this.dgOrder.BackFocusIfCheckFail = false;
            this.dgOrder.BackgroundColor = System.Drawing.Color.White;
            this.dgOrder.BindingName = null;
            this.dgOrder.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgOrder.Caption = null;
            this.dgOrder.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.dgOrder.CellEnterMode = EVMETOR.Win.Controls.DataGrid.DataGridViewCellEnterMode.ControlNotSet;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgOrder.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgOrder.ColumnHeadersHeight = 30;
            this.dgOrder.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clch_billno,
            this.clTableName,
            this.clAmount,
            this.clMemo,
            this.clOrderTypeText,
            this.clConsignee,
            this.clAddress,
            this.clPhone,
            this.clOperDate,
            this.cl_message,
            this.cll_orderType,
            this.cll_exitOrderId});
            this.dgOrder.EnableHeadersVisualStyles = false;
            this.dgOrder.FooterVisible = false;
            this.dgOrder.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.dgOrder.GroupDataSource = null;
            this.dgOrder.GroupFieldName = null;
            groupGridViewRow1.Height = 23;
            groupGridViewRow1.ParentGridView = null;
            groupGridViewRow1.Title = null;
            this.dgOrder.GroupRowTemplate = groupGridViewRow1;
            this.dgOrder.IsGroupping = false;
            this.dgOrder.Location = new System.Drawing.Point(8, 78);
            this.dgOrder.MultiSelect = false;
            this.dgOrder.Name = "dgOrder";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(223)))), ((int)(((byte)(173)))));
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgOrder.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgOrder.RowNoVisible = true;
            this.dgOrder.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgOrder.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(223)))), ((int)(((byte)(173)))));
            this.dgOrder.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.dgOrder.RowTemplate.Height = 23;
            this.dgOrder.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgOrder.ShowTypeGroup = null;
            this.dgOrder.Size = new System.Drawing.Size(1024, 343);
            this.dgOrder.TabIndex = 14;
            this.dgOrder.Value = null;
            this.dgOrder.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgOrder_CellMouseClick);
            // 
            // dtTxtBegin
            // 
            this.dtTxtBegin.Location = new System.Drawing.Point(91, 49);
            this.dtTxtBegin.Name = "dtTxtBegin";
            this.dtTxtBegin.Size = new System.Drawing.Size(114, 21);
            this.dtTxtBegin.TabIndex = 15;
            this.dtTxtBegin.Value = new System.DateTime(2019, 5, 5, 15, 3, 47, 831);
            // 
            // dtTxtEnd
            // 
            this.dtTxtEnd.Location = new System.Drawing.Point(221, 49);
            this.dtTxtEnd.Name = "dtTxtEnd";
            this.dtTxtEnd.Size = new System.Drawing.Size(116, 21);
            this.dtTxtEnd.TabIndex = 16;
            this.dtTxtEnd.Value = new System.DateTime(2019, 5, 5, 15, 4, 10, 571);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(5, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 14);
            this.label2.TabIndex = 17;
            this.label2.Text = "查询条件：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(208, 55);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(11, 12);
            this.label3.TabIndex = 18;
            this.label3.Text = "-";
            // 
            // btnSerach
            // 
            this.btnSerach.ForeColor = System.Drawing.Color.Transparent;
            this.btnSerach.Location = new System.Drawing.Point(534, 48);
            this.btnSerach.Name = "btnSerach";
            this.btnSerach.Size = new System.Drawing.Size(61, 23);
            this.btnSerach.TabIndex = 19;
            this.btnSerach.Text = "查 询";
            this.btnSerach.UseVisualStyleBackColor = true;
            this.btnSerach.Click += new System.EventHandler(this.btnSerach_Click);
            // 
            // lbxStatusDetial
            // 
            this.lbxStatusDetial.FormattingEnabled = true;
            this.lbxStatusDetial.ItemHeight = 12;
            this.lbxStatusDetial.Location = new System.Drawing.Point(5, 438);
            this.lbxStatusDetial.Name = "lbxStatusDetial";
            this.lbxStatusDetial.Size = new System.Drawing.Size(1027, 208);
            this.lbxStatusDetial.TabIndex = 20;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(352, 52);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 21;
            this.label4.Text = "状态：";
            // 
            // cmStatus
            // 
            this.cmStatus.FormattingEnabled = true;
            this.cmStatus.Location = new System.Drawing.Point(395, 49);
            this.cmStatus.Name = "cmStatus";
            this.cmStatus.Size = new System.Drawing.Size(121, 20);
            this.cmStatus.TabIndex = 22;
            // 
            // clch_billno
            // 
            this.clch_billno.DataPropertyName = "ch_billno";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.clch_billno.DefaultCellStyle = dataGridViewCellStyle7;
            this.clch_billno.HeaderText = "订单号";
            this.clch_billno.Name = "clch_billno";
            this.clch_billno.ReadOnly = true;
            this.clch_billno.Width = 130;
            // 
            // clTableName
            // 
            this.clTableName.DataPropertyName = "ch_deliveryno";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.clTableName.DefaultCellStyle = dataGridViewCellStyle8;
            this.clTableName.HeaderText = "配送单号";
            this.clTableName.Name = "clTableName";
            this.clTableName.ReadOnly = true;
            this.clTableName.Width = 200;
            // 
            // clAmount
            // 
            this.clAmount.DataPropertyName = "num_cost";
            this.clAmount.HeaderText = "订单金额";
            this.clAmount.Name = "clAmount";
            this.clAmount.ReadOnly = true;
            this.clAmount.Width = 70;
            // 
            // clMemo
            // 
            this.clMemo.DataPropertyName = "num_deliverFee";
            this.clMemo.HeaderText = "配送费";
            this.clMemo.Name = "clMemo";
            this.clMemo.ReadOnly = true;
            this.clMemo.Width = 80;
            // 
            // clOrderTypeText
            // 
            this.clOrderTypeText.DataPropertyName = "orderTypeText";
            this.clOrderTypeText.HeaderText = "配送单类型";
            this.clOrderTypeText.Name = "clOrderTypeText";
            // 
            // clConsignee
            // 
            this.clConsignee.DataPropertyName = "ch_receiver_name";
            this.clConsignee.HeaderText = "收货人";
            this.clConsignee.Name = "clConsignee";
            this.clConsignee.ReadOnly = true;
            // 
            // clAddress
            // 
            this.clAddress.DataPropertyName = "ch_receiver_address";
            this.clAddress.HeaderText = "收货地址";
            this.clAddress.Name = "clAddress";
            this.clAddress.ReadOnly = true;
            this.clAddress.Width = 200;
            // 
            // clPhone
            // 
            this.clPhone.DataPropertyName = "ch_receiver_phone";
            this.clPhone.HeaderText = "收货人电话";
            this.clPhone.Name = "clPhone";
            this.clPhone.ReadOnly = true;
            // 
            // clOperDate
            // 
            this.clOperDate.DataPropertyName = "dt_operdate";
            this.clOperDate.HeaderText = "操作时间";
            this.clOperDate.Name = "clOperDate";
            this.clOperDate.ReadOnly = true;
            this.clOperDate.Width = 120;
            // 
            // cl_message
            // 
            this.cl_message.DataPropertyName = "ch_errorMessage";
            this.cl_message.HeaderText = "结果";
            this.cl_message.Name = "cl_message";
            this.cl_message.ReadOnly = true;
            this.cl_message.Width = 233;
            // 
            // cll_orderType
            // 
            this.cll_orderType.DataPropertyName = "ch_orderType";
            this.cll_orderType.HeaderText = "订单类型编号";
            this.cll_orderType.Name = "cll_orderType";
            this.cll_orderType.Visible = false;
            // 
            // cll_exitOrderId
            // 
            this.cll_exitOrderId.DataPropertyName = "ch_extOrderId";
            this.cll_exitOrderId.HeaderText = "线上平台订单号";
            this.cll_exitOrderId.Name = "cll_exitOrderId";
            this.cll_exitOrderId.Visible = false;
            // 
            // FrmDaDaOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1040, 649);
            this.Controls.Add(this.cmStatus);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lbxStatusDetial);
            this.Controls.Add(this.btnSerach);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dtTxtEnd);
            this.Controls.Add(this.dtTxtBegin);
            this.Controls.Add(this.dgOrder);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDaDaOrder";
            this.Text = "达达配送订单管理";
            this.Load += new System.EventHandler(this.FrmDaDaOrder_Load);
            ((System.ComponentModel.ISupportInitialize)(this.btnEsc)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgOrder)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private EVMETOR.Win.Controls.ButtonForPos btnEsc;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private EVMETOR.Win.Controls.DataGrid.DataGridViewEx dgOrder;
        private EVMETOR.Win.Controls.DataGrid.DatePicker dtTxtBegin;
        private EVMETOR.Win.Controls.DataGrid.DatePicker dtTxtEnd;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnSerach;
        private System.Windows.Forms.ListBox lbxStatusDetial;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn clch_billno;
        private System.Windows.Forms.DataGridViewTextBoxColumn clTableName;
        private System.Windows.Forms.DataGridViewTextBoxColumn clAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn clMemo;
        private System.Windows.Forms.DataGridViewTextBoxColumn clOrderTypeText;
        private System.Windows.Forms.DataGridViewTextBoxColumn clConsignee;
        private System.Windows.Forms.DataGridViewTextBoxColumn clAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn clPhone;
        private System.Windows.Forms.DataGridViewTextBoxColumn clOperDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn cl_message;
        private System.Windows.Forms.DataGridViewTextBoxColumn cll_orderType;
        private System.Windows.Forms.DataGridViewTextBoxColumn cll_exitOrderId;
    }
}
