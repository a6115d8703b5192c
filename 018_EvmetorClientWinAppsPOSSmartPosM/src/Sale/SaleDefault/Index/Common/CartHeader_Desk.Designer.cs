namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.Common
{
    partial class CartHeader_Desk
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
            this.lblOrderNo = new System.Windows.Forms.Label();
            this.txtDesk = new System.Windows.Forms.Label();
            this.lblDesk = new System.Windows.Forms.Label();
            this.txtOrderNo = new System.Windows.Forms.Label();
            this.lblMember = new System.Windows.Forms.Label();
            this.lblmemberInfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblOrderNo
            // 
            this.lblOrderNo.AutoSize = true;
            this.lblOrderNo.BackColor = System.Drawing.Color.Transparent;
            this.lblOrderNo.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOrderNo.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblOrderNo.Image = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.spchar12;
            this.lblOrderNo.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lblOrderNo.Location = new System.Drawing.Point(6, 34);
            this.lblOrderNo.Name = "lblOrderNo";
            this.lblOrderNo.Size = new System.Drawing.Size(43, 20);
            this.lblOrderNo.TabIndex = 154;
            this.lblOrderNo.Text = "单号 ";
            this.lblOrderNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDesk
            // 
            this.txtDesk.AutoSize = true;
            this.txtDesk.BackColor = System.Drawing.Color.Transparent;
            this.txtDesk.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtDesk.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.txtDesk.Location = new System.Drawing.Point(51, 8);
            this.txtDesk.Name = "txtDesk";
            this.txtDesk.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.txtDesk.Size = new System.Drawing.Size(38, 20);
            this.txtDesk.TabIndex = 151;
            this.txtDesk.Text = "A01";
            this.txtDesk.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDesk
            // 
            this.lblDesk.AutoSize = true;
            this.lblDesk.BackColor = System.Drawing.Color.Transparent;
            this.lblDesk.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDesk.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblDesk.Image = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.spchar12;
            this.lblDesk.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lblDesk.Location = new System.Drawing.Point(6, 8);
            this.lblDesk.Name = "lblDesk";
            this.lblDesk.Size = new System.Drawing.Size(43, 20);
            this.lblDesk.TabIndex = 152;
            this.lblDesk.Text = "台号 ";
            this.lblDesk.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtOrderNo
            // 
            this.txtOrderNo.AutoSize = true;
            this.txtOrderNo.BackColor = System.Drawing.Color.Transparent;
            this.txtOrderNo.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtOrderNo.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.txtOrderNo.Location = new System.Drawing.Point(51, 34);
            this.txtOrderNo.Name = "txtOrderNo";
            this.txtOrderNo.Size = new System.Drawing.Size(30, 19);
            this.txtOrderNo.TabIndex = 153;
            this.txtOrderNo.Text = "---";
            this.txtOrderNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMember
            // 
            this.lblMember.AutoSize = true;
            this.lblMember.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblMember.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblMember.Location = new System.Drawing.Point(55, 55);
            this.lblMember.Name = "lblMember";
            this.lblMember.Size = new System.Drawing.Size(161, 19);
            this.lblMember.TabIndex = 156;
            this.lblMember.Text = "1001       张三       金卡";
            // 
            // lblmemberInfo
            // 
            this.lblmemberInfo.AutoSize = true;
            this.lblmemberInfo.Font = new System.Drawing.Font("微软雅黑", 11.25F);
            this.lblmemberInfo.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblmemberInfo.Location = new System.Drawing.Point(6, 54);
            this.lblmemberInfo.Name = "lblmemberInfo";
            this.lblmemberInfo.Size = new System.Drawing.Size(54, 20);
            this.lblmemberInfo.TabIndex = 155;
            this.lblmemberInfo.Text = "会员：";
            // 
            // CartHeader_Desk
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.Controls.Add(this.lblMember);
            this.Controls.Add(this.lblmemberInfo);
            this.Controls.Add(this.lblOrderNo);
            this.Controls.Add(this.txtDesk);
            this.Controls.Add(this.lblDesk);
            this.Controls.Add(this.txtOrderNo);
            this.Name = "CartHeader_Desk";
            this.Size = new System.Drawing.Size(411, 77);
            this.Click += new System.EventHandler(this.CartHeader_Desk_Click);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblOrderNo;
        private System.Windows.Forms.Label txtDesk;
        private System.Windows.Forms.Label lblDesk;
        private System.Windows.Forms.Label txtOrderNo;
        private System.Windows.Forms.Label lblMember;
        private System.Windows.Forms.Label lblmemberInfo;
    }
}
