namespace EVMETOR.Renbenor.Client.UControl.FlowDiagram
{
    partial class UCFunctionICO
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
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
            this.lblName.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblName.Location = new System.Drawing.Point(0, 84);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(116, 14);
            this.lblName.TabIndex = 1;
            this.lblName.Text = "功能名称";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblName.UserProperty = "";
            // 
            // picICO
            // 
            this.picICO.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picICO.Location = new System.Drawing.Point(18, 18);
            this.picICO.Name = "picICO";
            this.picICO.Size = new System.Drawing.Size(80, 80);
            this.picICO.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picICO.TabIndex = 0;
            this.picICO.TabStop = false;
            this.picICO.Click += new System.EventHandler(this.picICO_Click);
            this.picICO.MouseLeave += new System.EventHandler(this.picICO_MouseLeave);
            this.picICO.MouseEnter += new System.EventHandler(this.picICO_MouseEnter);
            // 
            // UCFunctionICO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.picICO);
            this.DoubleBuffered = true;
            this.Name = "UCFunctionICO";
            this.Size = new System.Drawing.Size(116, 116);
            ((System.ComponentModel.ISupportInitialize)(this.picICO)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private global::EVMETOR.Renbenor.ExControls.PictureBoxEx picICO;
        private global::EVMETOR.Win.Controls.LabelEx lblName;
    }
}
