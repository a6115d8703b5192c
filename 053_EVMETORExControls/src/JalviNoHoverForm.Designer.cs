namespace EVMETOR.ExControls
{
    partial class JalviNoHoverForm<TModel, TResult>
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelMiddle = new System.Windows.Forms.Panel();
            this.lblMessageTitle = new System.Windows.Forms.Label();
            this.loading = new System.Windows.Forms.Label();
            this.panelMiddle.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMiddle
            // 
            this.panelMiddle.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panelMiddle.Controls.Add(this.lblMessageTitle);
            this.panelMiddle.Controls.Add(this.loading);
            this.panelMiddle.Location = new System.Drawing.Point(182, 122);
            this.panelMiddle.Name = "panelMiddle";
            this.panelMiddle.Size = new System.Drawing.Size(250, 96);
            this.panelMiddle.TabIndex = 0;
            // 
            // lblMessageTitle
            // 
            this.lblMessageTitle.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblMessageTitle.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblMessageTitle.Location = new System.Drawing.Point(0, 57);
            this.lblMessageTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lblMessageTitle.Name = "lblMessageTitle";
            this.lblMessageTitle.Size = new System.Drawing.Size(250, 39);
            this.lblMessageTitle.TabIndex = 1;
            this.lblMessageTitle.Text = "加载中，请稍候...";
            this.lblMessageTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // loading
            // 
            this.loading.Image = global::EVMETOR.ExControls.Properties.Resources.control_waiting;
            this.loading.Location = new System.Drawing.Point(102, 4);
            this.loading.Margin = new System.Windows.Forms.Padding(0);
            this.loading.Name = "loading";
            this.loading.Size = new System.Drawing.Size(46, 40);
            this.loading.TabIndex = 0;
            // 
            // JalviNoHoverForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(614, 340);
            this.Controls.Add(this.panelMiddle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "JalviNoHoverForm";
            this.Opacity = 0.65D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Resize += new System.EventHandler(this.HoverForm_Resize);
            this.panelMiddle.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        protected System.Windows.Forms.Panel panelMiddle;
        protected System.Windows.Forms.Label loading;
        protected System.Windows.Forms.Label lblMessageTitle;
    }
}
