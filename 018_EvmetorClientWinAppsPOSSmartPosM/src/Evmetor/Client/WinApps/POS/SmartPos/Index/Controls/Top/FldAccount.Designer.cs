using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.DropDownIcon;

namespace Evmetor.Client.WinApps.POS.SmartPos.Index.Controls.Top {
    partial class FldAccount {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FldAccount));
            this.lblAccount = new System.Windows.Forms.Label();
            this.btnAccount = new DropDownIconEx();
            this.SuspendLayout();
            // 
            // lblAccount
            // 
            this.lblAccount.AutoSize = true;
            this.lblAccount.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblAccount.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAccount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblAccount.Location = new System.Drawing.Point(0, 0);
            this.lblAccount.Name = "lblAccount";
            this.lblAccount.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.lblAccount.Size = new System.Drawing.Size(236, 23);
            this.lblAccount.TabIndex = 3;
            this.lblAccount.Text = "[00000000]总部测试帐号王小明";
            // 
            // btnAccount
            // 
            this.btnAccount.BackColor = System.Drawing.Color.Transparent;
            this.btnAccount.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAccount.BackgroundImage")));
            this.btnAccount.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnAccount.ButtonStyle = SelectButtonStyle.IconOnly;
            this.btnAccount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAccount.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnAccount.Location = new System.Drawing.Point(236, 0);
            this.btnAccount.Margin = new System.Windows.Forms.Padding(0);
            this.btnAccount.MouseOverBackColor = System.Drawing.Color.White;
            this.btnAccount.Name = "btnAccount";
            this.btnAccount.PopupExtensionData.ArcArgsData.LeftBottom = 16;
            this.btnAccount.PopupExtensionData.ArcArgsData.LeftTop = 16;
            this.btnAccount.PopupExtensionData.ArcArgsData.RightBottom = 16;
            this.btnAccount.PopupExtensionData.ArcArgsData.RightTop = 16;
            this.btnAccount.PopupExtensionData.ArcArgsData.Shape = null;
            this.btnAccount.PopupExtensionData.ArrowBottomOffset = 0;
            this.btnAccount.PopupExtensionData.ArrowDockStyle = ArrowDockStyle.Top;
            this.btnAccount.PopupExtensionData.ArrowHeight = 13;
            this.btnAccount.PopupExtensionData.ArrowLefOffset = 0;
            this.btnAccount.PopupExtensionData.ArrowRigthOffset = 0;
            this.btnAccount.PopupExtensionData.ArrowTopOffset = 0;
            this.btnAccount.PopupExtensionData.ArrowWidth = 20;
            this.btnAccount.PopupExtensionData.BackColor = System.Drawing.SystemColors.Control;
            this.btnAccount.PopupExtensionData.BorderColor = System.Drawing.Color.Silver;
            this.btnAccount.PopupExtensionData.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnAccount.PopupExtensionData.FormHorizontalAlign = FormHorizontalAlign.Left;
            this.btnAccount.PopupExtensionData.FormVerticalAlign = FormVerticalAlign.Top;
            this.btnAccount.PopupExtensionData.Height = 500;
            this.btnAccount.PopupExtensionData.ItemForeColor = System.Drawing.Color.White;
            this.btnAccount.PopupExtensionData.ItemPadding = new System.Windows.Forms.Padding(5);
            this.btnAccount.PopupExtensionData.LinkControl = null;
            this.btnAccount.PopupExtensionData.OffsetBottom = 0;
            this.btnAccount.PopupExtensionData.OffsetLeft = 0;
            this.btnAccount.PopupExtensionData.OffsetRight = 0;
            this.btnAccount.PopupExtensionData.OffsetTop = 0;
            this.btnAccount.PopupExtensionData.Opacity = 0.75D;
            this.btnAccount.PopupExtensionData.ShadowColor = System.Drawing.Color.Gray;
            this.btnAccount.PopupExtensionData.ShadowWidth = 6;
            this.btnAccount.PopupExtensionData.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnAccount.PopupExtensionData.Width = 700;
            this.btnAccount.PopupForm = null;
            this.btnAccount.PopupSizeOnForm = true;
            this.btnAccount.Size = new System.Drawing.Size(36, 32);
            this.btnAccount.TabIndex = 140;
            // 
            // FldAccount
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnAccount);
            this.Controls.Add(this.lblAccount);
            this.Name = "FldAccount";
            this.Size = new System.Drawing.Size(280, 32);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        internal System.Windows.Forms.Label lblAccount;
        private DropDownIconEx btnAccount;
    }
}
