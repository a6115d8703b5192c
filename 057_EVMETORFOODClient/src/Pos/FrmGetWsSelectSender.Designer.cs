namespace EVMETOR.FOOD.Client.Pos
{
    partial class FrmGetWsSelectSender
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSender = new System.Windows.Forms.TextBox();
            this.btnQuery = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.dgvItem = new EVMETOR.ExControls.DataGridViewEx();
            this.btnOK = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnCan = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "送货员：";
            // 
            // txtSender
            // 
            this.txtSender.Location = new System.Drawing.Point(90, 6);
            this.txtSender.Name = "txtSender";
            this.txtSender.Size = new System.Drawing.Size(158, 21);
            this.txtSender.TabIndex = 1;
            this.txtSender.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSender_KeyDown);
            // 
            // btnQuery
            // 
            this.btnQuery.ForeColor = System.Drawing.Color.Transparent;
            this.btnQuery.Location = new System.Drawing.Point(281, 4);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(75, 23);
            this.btnQuery.TabIndex = 2;
            this.btnQuery.Text = "查询(&Q)";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // dgvItem
            // 
            this.dgvItem.AllowPaging = false;
            this.dgvItem.AllowUserToAddRows = false;
            this.dgvItem.AllowUserToDeleteRows = false;
            this.dgvItem.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvItem.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvItem.BackgroundColor = System.Drawing.Color.White;
            this.dgvItem.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(231, 234, 237);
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
            this.dgvItem.ListColumn = null;
            this.dgvItem.Location = new System.Drawing.Point(12, 33);
            this.dgvItem.Name = "dgvItem";
            this.dgvItem.PageCount = 0;
            this.dgvItem.PageIndex = 1;
            this.dgvItem.PageSize = 20;
            this.dgvItem.RowHeadersVisible = false;
            this.dgvItem.RowNoVisible = true;
            this.dgvItem.RowTemplate.Height = 23;
            this.dgvItem.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvItem.Size = new System.Drawing.Size(389, 216);
            this.dgvItem.SortName = null;
            this.dgvItem.SummaryRowSpace = 0;
            this.dgvItem.TabIndex = 4;
            this.dgvItem.TotalCount = 0;
            this.dgvItem.UserKeyDowns = false;
            this.dgvItem.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dgvItem_MouseDoubleClick);
            // 
            // btnOK
            // 
            this.btnOK.ForeColor = System.Drawing.Color.Transparent;
            this.btnOK.Location = new System.Drawing.Point(178, 255);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCan
            // 
            this.btnCan.ForeColor = System.Drawing.Color.Transparent;
            this.btnCan.Location = new System.Drawing.Point(281, 255);
            this.btnCan.Name = "btnCan";
            this.btnCan.Size = new System.Drawing.Size(75, 23);
            this.btnCan.TabIndex = 6;
            this.btnCan.Text = "取消(&C)";
            this.btnCan.UseVisualStyleBackColor = true;
            this.btnCan.Click += new System.EventHandler(this.btnCan_Click);
            // 
            // FrmGetWsSelectSender
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(413, 287);
            this.Controls.Add(this.btnCan);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.dgvItem);
            this.Controls.Add(this.btnQuery);
            this.Controls.Add(this.txtSender);
            this.Controls.Add(this.label1);
            this.KeyPreview = true;
            this.Name = "FrmGetWsSelectSender";
            this.Text = "FrmGetWsSelectSender";
            this.Load += new System.EventHandler(this.FrmGetWsSelectSender_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmGetWsSelectSender_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtSender;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnQuery;
        private EVMETOR.ExControls.DataGridViewEx dgvItem;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnOK;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnCan;
    }
}
