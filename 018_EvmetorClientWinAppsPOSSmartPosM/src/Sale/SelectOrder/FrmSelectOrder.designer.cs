using Microsoft.WinControls.Base;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.DataGrid;
using System.Drawing;
using System.Windows.Forms;
namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SelectOrder
{
    public partial class FrmSelectOrder
    {
        private System.ComponentModel.IContainer components = null;
        public Microsoft.WinControls.Default.PanelEx Panel;

        private void InitializeComponent()
        {
            Microsoft.WinControls.Base.BorderParameters borderParameters1 = new Microsoft.WinControls.Base.BorderParameters();
            this.Panel = new Microsoft.WinControls.Default.PanelEx();
            this.lblTitle = new Microsoft.WinControls.Base.SysLabel();
            this.bannerWork = new System.Windows.Forms.Panel();
            this.sp = new System.Windows.Forms.Panel();
            this.areaRight = new System.Windows.Forms.Panel();
            this.areaLeft = new System.Windows.Forms.Panel();
            this.bannerTop = new Microsoft.WinControls.Default.TitlePanel();
            this.contentPanel.SuspendLayout();
            this.Panel.SuspendLayout();
            this.bannerWork.SuspendLayout();
            this.SuspendLayout();

            this.contentPanel.Controls.Add(this.Panel);
            this.contentPanel.Location = new System.Drawing.Point(10, 10);
            this.contentPanel.Size = new System.Drawing.Size(1004, 748);
            this.contentPanel.Visible = true;
            this.contentPanel.Controls.SetChildIndex(this.Panel, 0);
            this.Panel.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Panel.ArrowDockStyle = ((Microsoft.WinControls.Common.ArrowDockStyle)(0));
            this.Panel.ArrowHeight = 0;
            this.Panel.ArrowOffset = 50;
            this.Panel.ArrowWidth = 0;
            this.Panel.BackColor = System.Drawing.Color.White;
            this.Panel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Panel.BorderColor = System.Drawing.Color.White;
            this.Panel.BottomBorderIndent = 0;
            this.Panel.Controls.Add(this.lblTitle);
            this.Panel.Controls.Add(this.bannerWork);
            this.Panel.Controls.Add(this.bannerTop);
            this.Panel.CustomBoderStyle = ((Microsoft.WinControls.Default.CustomBorderStyle)(0));
            this.Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel.HeaderBackColor = System.Drawing.Color.Empty;
            this.Panel.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.Panel.HeaderBottomLineOffsetWidth = 0;
            this.Panel.HeaderBottomLineOffsetX = 0;
            this.Panel.HeaderBottomLineOffsetY = 0;
            this.Panel.HeaderBottomLineVisible = false;
            this.Panel.HeaderHeight = 0;
            this.Panel.HeaderWidth = 0;
            this.Panel.IsHideBottomBorder = false;
            this.Panel.IsHideLeftBorder = false;
            this.Panel.IsHideRightBorder = false;
            this.Panel.IsHideTopBorder = false;
            this.Panel.IsIgnoreBorder = false;
            this.Panel.IsIgnoreFillHeaderBackColor = false;
            this.Panel.LeftBorderIndent = 0;
            this.Panel.Location = new System.Drawing.Point(0, 0);
            this.Panel.Name = "Panel";
            this.Panel.Radius = 0;
            this.Panel.RightBorderIndent = 0;
            this.Panel.ShadowColor = System.Drawing.Color.White;
            this.Panel.ShadowDirection = ((Microsoft.WinControls.Default.ShadowDirection)(0));
            this.Panel.ShadowWidth = 0;
            this.Panel.Size = new System.Drawing.Size(1004, 748);
            this.Panel.TabIndex = 6;

            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.BackColor = System.Drawing.Color.White;
            borderParameters1.BackColor = System.Drawing.Color.White;
            borderParameters1.Color = System.Drawing.Color.Silver;
            borderParameters1.Height = 0;
            borderParameters1.OffsetX = 0;
            borderParameters1.OffsetY = 0;
            borderParameters1.Radius = 8;
            borderParameters1.Visible = false;
            borderParameters1.Width = 0;
            this.lblTitle.BorderParameters = borderParameters1;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblTitle.Format = null;
            this.lblTitle.Index = 0;
            this.lblTitle.IsCanMoveForm = true;
            this.lblTitle.Location = new System.Drawing.Point(194, 8);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(580, 40);
            this.lblTitle.TabIndex = 155;
            this.lblTitle.Text = "请选择要操作的订单";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTitle.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;

            this.bannerWork.BackColor = System.Drawing.Color.LightGray;
            this.bannerWork.Controls.Add(this.sp);
            this.bannerWork.Controls.Add(this.areaRight);
            this.bannerWork.Controls.Add(this.areaLeft);
            this.bannerWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bannerWork.Location = new System.Drawing.Point(0, 61);
            this.bannerWork.Name = "bannerWork";
            this.bannerWork.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.bannerWork.Size = new System.Drawing.Size(1004, 687);
            this.bannerWork.TabIndex = 137;

            // sp
            this.sp.BackColor = System.Drawing.Color.LightGray;
            this.sp.Dock = System.Windows.Forms.DockStyle.Left;
            this.sp.Location = new System.Drawing.Point(319, 3);
            this.sp.Name = "sp";
            this.sp.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.sp.Size = new System.Drawing.Size(3, 684);
            this.sp.TabIndex = 2;
            // areaRight
            this.areaRight.BackColor = System.Drawing.Color.White;
            this.areaRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.areaRight.Location = new System.Drawing.Point(319, 3);
            this.areaRight.Name = "areaRight";
            this.areaRight.Size = new System.Drawing.Size(685, 684);
            this.areaRight.TabIndex = 1;
            // areaLeft
            this.areaLeft.BackColor = System.Drawing.Color.White;
            this.areaLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.areaLeft.Location = new System.Drawing.Point(0, 3);
            this.areaLeft.Name = "areaLeft";
            this.areaLeft.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.areaLeft.Size = new System.Drawing.Size(319, 684);
            this.areaLeft.TabIndex = 0;

            this.bannerTop.BackColor = System.Drawing.Color.White;
            this.bannerTop.CloseButtonStyle = Microsoft.WinControls.Default.CloseButtonStyle.CloseOnly;
            this.bannerTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerTop.Location = new System.Drawing.Point(0, 0);
            this.bannerTop.Name = "bannerTop";
            this.bannerTop.Size = new System.Drawing.Size(1004, 61);
            this.bannerTop.TabIndex = 7;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;

            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.ControlBox = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSelectOrder";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TransparencyKey = System.Drawing.Color.Empty;

            this.Shown += new System.EventHandler(this.FrmSelectOrder_Shown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.form_keyUp);

            this.contentPanel.ResumeLayout(false);
            this.Panel.ResumeLayout(false);
            this.bannerWork.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public System.Windows.Forms.Panel bannerWork;
        private Microsoft.WinControls.Default.TitlePanel bannerTop;
        private Microsoft.WinControls.Base.SysLabel lblTitle;
        private System.Windows.Forms.Panel areaRight;
        private System.Windows.Forms.Panel areaLeft;
        private System.Windows.Forms.Panel sp;
    }
}
