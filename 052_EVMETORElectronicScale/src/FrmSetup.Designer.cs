using System.Drawing;
using System.Windows.Forms;
using EVMETOR.ElectronicScale.UI;

namespace EVMETOR.ElectronicScale
{
    partial class FrmSetup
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.plMain = new System.Windows.Forms.Panel();
            this.lklPosFilter = new System.Windows.Forms.LinkLabel();
            this.cbbPOS = new EVMETOR.ElectronicScale.UI.PlaceholderComboBox();
            this.cbbBranch = new EVMETOR.ElectronicScale.UI.PlaceholderComboBox();
            this.btnCancel = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Label();
            this.btnTest = new System.Windows.Forms.Label();
            this.panServerUrl = new System.Windows.Forms.Panel();
            this.txtServerUrl = new EVMETOR.ElectronicScale.UI.PlaceholderTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.plFilter = new System.Windows.Forms.Panel();
            this.cbbBind = new EVMETOR.ElectronicScale.UI.PlaceholderComboBox();
            this.txtKey = new EVMETOR.ElectronicScale.UI.PlaceholderTextBox();
            this.ckbAsc = new System.Windows.Forms.CheckBox();
            this.ckbDesc = new System.Windows.Forms.CheckBox();
            this.plMain.SuspendLayout();
            this.panServerUrl.SuspendLayout();
            this.plFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // plMain
            // 
            this.plMain.BackColor = System.Drawing.Color.FromArgb(117, 179, 72);
            this.plMain.Controls.Add(this.lklPosFilter);
            this.plMain.Controls.Add(this.cbbPOS);
            this.plMain.Controls.Add(this.cbbBranch);
            this.plMain.Controls.Add(this.btnCancel);
            this.plMain.Controls.Add(this.btnOk);
            this.plMain.Controls.Add(this.btnTest);
            this.plMain.Controls.Add(this.panServerUrl);
            this.plMain.Controls.Add(this.label1);
            this.plMain.Controls.Add(this.plFilter);
            this.plMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plMain.Location = new System.Drawing.Point(3, 3);
            this.plMain.Name = "plMain";
            this.plMain.Size = new System.Drawing.Size(409, 284);
            this.plMain.TabIndex = 0;
            // 
            // lklPosFilter
            // 
            this.lklPosFilter.AutoSize = true;
            this.lklPosFilter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lklPosFilter.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lklPosFilter.Location = new System.Drawing.Point(324, 187);
            this.lklPosFilter.Name = "lklPosFilter";
            this.lklPosFilter.Size = new System.Drawing.Size(51, 21);
            this.lklPosFilter.TabIndex = 4;
            this.lklPosFilter.TabStop = true;
            this.lklPosFilter.Text = "筛选";
            this.lklPosFilter.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lklPosFilter_LinkClicked);
            // 
            // cbbPOS
            // 
            this.cbbPOS.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbbPOS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbPOS.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbbPOS.FormattingEnabled = true;
            this.cbbPOS.ItemHeight = 22;
            this.cbbPOS.Location = new System.Drawing.Point(34, 180);
            this.cbbPOS.Name = "cbbPOS";
            this.cbbPOS.PlaceholderText = "请选择POS机";
            this.cbbPOS.Size = new System.Drawing.Size(286, 28);
            this.cbbPOS.TabIndex = 3;
            // 
            // cbbBranch
            // 
            this.cbbBranch.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbbBranch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbBranch.Enabled = false;
            this.cbbBranch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbbBranch.FormattingEnabled = true;
            this.cbbBranch.ItemHeight = 22;
            this.cbbBranch.Location = new System.Drawing.Point(34, 133);
            this.cbbBranch.Name = "cbbBranch";
            this.cbbBranch.PlaceholderText = "请选择机构";
            this.cbbBranch.Size = new System.Drawing.Size(341, 28);
            this.cbbBranch.TabIndex = 2;
            this.cbbBranch.SelectedIndexChanged += new System.EventHandler(this.cbbBranch_SelectedIndexChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.BackColor = System.Drawing.Color.White;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("宋体", 14F);
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.Location = new System.Drawing.Point(271, 226);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(104, 32);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "取 消";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(77, 140, 61);
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.Font = new System.Drawing.Font("宋体", 14F);
            this.btnOk.ForeColor = System.Drawing.Color.White;
            this.btnOk.Location = new System.Drawing.Point(34, 226);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(104, 32);
            this.btnOk.TabIndex = 7;
            this.btnOk.Text = "完  成";
            this.btnOk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnTest
            // 
            this.btnTest.BackColor = System.Drawing.Color.FromArgb(77, 140, 61);
            this.btnTest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTest.Font = new System.Drawing.Font("宋体", 14F);
            this.btnTest.ForeColor = System.Drawing.Color.White;
            this.btnTest.Location = new System.Drawing.Point(326, 85);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(49, 32);
            this.btnTest.TabIndex = 6;
            this.btnTest.Text = "连接";
            this.btnTest.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // panServerUrl
            // 
            this.panServerUrl.BackColor = System.Drawing.Color.White;
            this.panServerUrl.Controls.Add(this.txtServerUrl);
            this.panServerUrl.Location = new System.Drawing.Point(34, 85);
            this.panServerUrl.Name = "panServerUrl";
            this.panServerUrl.Size = new System.Drawing.Size(286, 30);
            this.panServerUrl.TabIndex = 1;
            // 
            // txtServerUrl
            // 
            this.txtServerUrl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtServerUrl.Font = new System.Drawing.Font("宋体", 10F);
            this.txtServerUrl.Location = new System.Drawing.Point(7, 7);
            this.txtServerUrl.Name = "txtServerUrl";
            this.txtServerUrl.Size = new System.Drawing.Size(270, 16);
            this.txtServerUrl.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(117, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(202, 21);
            this.label1.TabIndex = 39;
            this.label1.Text = "Vendora eShop传秤工具";
            // 
            // plFilter
            // 
            this.plFilter.Controls.Add(this.cbbBind);
            this.plFilter.Controls.Add(this.txtKey);
            this.plFilter.Controls.Add(this.ckbAsc);
            this.plFilter.Controls.Add(this.ckbDesc);
            this.plFilter.Location = new System.Drawing.Point(34, 224);
            this.plFilter.Margin = new System.Windows.Forms.Padding(0);
            this.plFilter.Name = "plFilter";
            this.plFilter.Size = new System.Drawing.Size(341, 35);
            this.plFilter.TabIndex = 5;
            this.plFilter.Visible = false;
            // 
            // cbbBind
            // 
            this.cbbBind.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbbBind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbBind.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbbBind.FormattingEnabled = true;
            this.cbbBind.ItemHeight = 22;
            this.cbbBind.Items.AddRange(new object[] {
            "绑定状态",
            "未绑定",
            "已绑定"});
            this.cbbBind.Location = new System.Drawing.Point(0, 3);
            this.cbbBind.Name = "cbbBind";
            this.cbbBind.PlaceholderText = "绑定状态";
            this.cbbBind.Size = new System.Drawing.Size(105, 28);
            this.cbbBind.TabIndex = 0;
            this.cbbBind.SelectedIndexChanged += new System.EventHandler(this.cbbBind_SelectedIndexChanged);
            // 
            // txtKey
            // 
            this.txtKey.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtKey.Location = new System.Drawing.Point(235, 3);
            this.txtKey.Name = "txtKey";
            this.txtKey.Size = new System.Drawing.Size(106, 26);
            this.txtKey.TabIndex = 3;
            this.txtKey.Tag = "POS编码";
            this.txtKey.Text = "POS编码";
            this.txtKey.Enter += new System.EventHandler(this.txtKey_Enter);
            this.txtKey.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtKey_KeyPress);
            this.txtKey.Leave += new System.EventHandler(this.txtKey_Leave);
            // 
            // ckbAsc
            // 
            this.ckbAsc.AutoSize = true;
            this.ckbAsc.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbAsc.Location = new System.Drawing.Point(115, 11);
            this.ckbAsc.Name = "ckbAsc";
            this.ckbAsc.Size = new System.Drawing.Size(54, 18);
            this.ckbAsc.TabIndex = 1;
            this.ckbAsc.Text = "升序";
            this.ckbAsc.UseVisualStyleBackColor = true;
            this.ckbAsc.CheckedChanged += new System.EventHandler(this.ckbAsc_CheckedChanged);
            // 
            // ckbDesc
            // 
            this.ckbDesc.AutoSize = true;
            this.ckbDesc.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbDesc.Location = new System.Drawing.Point(175, 11);
            this.ckbDesc.Name = "ckbDesc";
            this.ckbDesc.Size = new System.Drawing.Size(54, 18);
            this.ckbDesc.TabIndex = 2;
            this.ckbDesc.Text = "降序";
            this.ckbDesc.UseVisualStyleBackColor = true;
            this.ckbDesc.CheckedChanged += new System.EventHandler(this.ckbDesc_CheckedChanged);
            // 
            // FrmSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(415, 290);
            this.Controls.Add(this.plMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.Name = "FrmSetup";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "POS初始化";
            this.Activated += new System.EventHandler(this.FrmInitData_Activated);
            this.Load += new System.EventHandler(this.FrmInitData_Load);
            this.plMain.ResumeLayout(false);
            this.plMain.PerformLayout();
            this.panServerUrl.ResumeLayout(false);
            this.panServerUrl.PerformLayout();
            this.plFilter.ResumeLayout(false);
            this.plFilter.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel plMain;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panServerUrl;
        private System.Windows.Forms.Label btnCancel;
        private System.Windows.Forms.Label btnOk;
        private System.Windows.Forms.Label btnTest;
        private EVMETOR.ElectronicScale.UI.PlaceholderTextBox txtServerUrl;
        private EVMETOR.ElectronicScale.UI.PlaceholderComboBox cbbPOS;
        private EVMETOR.ElectronicScale.UI.PlaceholderComboBox cbbBranch;
        private System.Windows.Forms.LinkLabel lklPosFilter;
        private EVMETOR.ElectronicScale.UI.PlaceholderComboBox cbbBind;
        private System.Windows.Forms.CheckBox ckbAsc;
        private System.Windows.Forms.CheckBox ckbDesc;
        private EVMETOR.ElectronicScale.UI.PlaceholderTextBox txtKey;
        private System.Windows.Forms.Panel plFilter;
    }
}
