using Microsoft.WinControls.Default.ScrollNavigate;
namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.Index.Desk
{
    partial class AreaList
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
            this.navigator = new Microsoft.WinControls.Default.ScrollNavigate.ScrollNavigatorEx();
            this.SuspendLayout();
            // 
            // navigator
            // 
            this.navigator.ArrowStyle = Microsoft.WinControls.Default.ScrollNavigate.NavigateScrollArrowStyle.Enabled;
            this.navigator.ArrowWidth = 40;
            this.navigator.BackColor = System.Drawing.Color.White;
            this.navigator.BorderColor = System.Drawing.Color.Transparent;
            this.navigator.ButtonStyle = Microsoft.WinControls.Default.DropDownIcon.SelectButtonStyle.DropDown;
            this.navigator.ChildProperties.ArcArgsData.LeftBottom = 16;
            this.navigator.ChildProperties.ArcArgsData.LeftTop = 16;
            this.navigator.ChildProperties.ArcArgsData.RightBottom = 16;
            this.navigator.ChildProperties.ArcArgsData.RightTop = 16;
            this.navigator.ChildProperties.ArcArgsData.Shape = null;
            this.navigator.ChildProperties.ArrowBottomOffset = 0;
            this.navigator.ChildProperties.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.Top;
            this.navigator.ChildProperties.ArrowHeight = 15;
            this.navigator.ChildProperties.ArrowLefOffset = 15;
            this.navigator.ChildProperties.ArrowRigthOffset = -25;
            this.navigator.ChildProperties.ArrowTopOffset = 0;
            this.navigator.ChildProperties.ArrowWidth = 20;
            this.navigator.ChildProperties.BackColor = System.Drawing.Color.Black;
            this.navigator.ChildProperties.BorderColor = System.Drawing.Color.Black;
            this.navigator.ChildProperties.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.navigator.ChildProperties.FormHorizontalAlign = Microsoft.WinControls.Common.FormHorizontalAlign.Left;
            this.navigator.ChildProperties.FormVerticalAlign = Microsoft.WinControls.Common.FormVerticalAlign.Top;
            this.navigator.ChildProperties.Height = 235;
            this.navigator.ChildProperties.ItemForeColor = System.Drawing.Color.White;
            this.navigator.ChildProperties.ItemPadding = new System.Windows.Forms.Padding(10);
            this.navigator.ChildProperties.LinkControl = null;
            this.navigator.ChildProperties.OffsetBottom = 0;
            this.navigator.ChildProperties.OffsetLeft = 0;
            this.navigator.ChildProperties.OffsetRight = 0;
            this.navigator.ChildProperties.OffsetTop = 0;
            this.navigator.ChildProperties.Opacity = 1D;
            this.navigator.ChildProperties.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(100)))), ((int)(((byte)(88)))));
            this.navigator.ChildProperties.ShadowWidth = 0;
            this.navigator.ChildProperties.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.navigator.ChildProperties.Width = 450;
            this.navigator.DataSource = null;
            this.navigator.DisabledImageColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.navigator.DisplayMember = null;
            this.navigator.DisplayStyle = Microsoft.WinControls.Default.ScrollNavigate.DisplayStyle.Text;
            this.navigator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navigator.FaceStyle = Microsoft.WinControls.Default.ScrollNavigate.NavigateScrollStyle.ShowTopBorder;
            this.navigator.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.navigator.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.navigator.ItemBackColor = System.Drawing.Color.Transparent;
            this.navigator.ItemForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.navigator.ItemPaddingSpace = 7;
            this.navigator.Location = new System.Drawing.Point(0, 0);
            this.navigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.navigator.Name = "navigator";
            this.navigator.Padding = new System.Windows.Forms.Padding(1);
            this.navigator.SelectedItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.navigator.SelectedItemForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.navigator.Size = new System.Drawing.Size(774, 60);
            this.navigator.TabIndex = 2;
            this.navigator.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.navigator.ValueMember = null;
            // 
            // AreaList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(navigator);
            this.Name = "AreaList";
            this.Size = new System.Drawing.Size(774, 60);
            this.ResumeLayout(false);

        }
        #endregion
        public ScrollNavigatorEx navigator;
    }
}
