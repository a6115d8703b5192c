namespace EVMETOR.Renbenor.Client.UControl.FlowDiagram
{
    partial class UCBigFunc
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
            this.lblName = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.picICO = new EVMETOR.Renbenor.ExControls.PictureBoxEx(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picICO)).BeginInit();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            this.lblName.Font = new System.Drawing.Font("宋体", 10F);
            this.lblName.Location = new System.Drawing.Point(12, 124);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(116, 14);
            this.lblName.TabIndex = 1;
            this.lblName.Text = "功能名称";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblName.UserProperty = "";
            // 
            // picICO
            // 
            this.picICO.BackgroundImage = global::EVMETOR.Renbenor.Client.Properties.Resources.Mivotor_PosSale;
            this.picICO.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picICO.Location = new System.Drawing.Point(15, 16);
            this.picICO.Name = "picICO";
            this.picICO.Size = new System.Drawing.Size(110, 108);
            this.picICO.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picICO.TabIndex = 0;
            this.picICO.TabStop = false;
            this.picICO.MouseLeave += new System.EventHandler(this.picICO_MouseLeave);
            this.picICO.Click += new System.EventHandler(this.picICO_Click);
            this.picICO.MouseEnter += new System.EventHandler(this.picICO_MouseEnter);
            // 
            // UCBigFunc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Controls.Add(this.picICO);
            this.Controls.Add(this.lblName);
            this.DoubleBuffered = true;
            this.Name = "UCBigFunc";
            this.Size = new System.Drawing.Size(139, 146);
            ((System.ComponentModel.ISupportInitialize)(this.picICO)).EndInit();
            this.ResumeLayout(false);
        }

        private EVMETOR.Renbenor.ExControls.PictureBoxEx picICO;
        private EVMETOR.Win.Controls.LabelEx lblName;
    }
}
