namespace EVMETOR.FOOD.Client.UControls
{
    public partial class UCSearchCodeName
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #region 组件设计器生成的代码

        private Microsoft.WinControls.Default.Buttons.ButtonEx btnShow;
        private System.Windows.Forms.Label lbText;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtValue;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtName;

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

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbText = new System.Windows.Forms.Label();
            this.txtName = new EVMETOR.Renbenor.ExControls.TextBoxEx(components);
            this.btnShow = new Microsoft.WinControls.Default.Buttons.ButtonEx(components);
            this.txtValue = new EVMETOR.Renbenor.ExControls.TextBoxEx(components);
            this.SuspendLayout();
            //主界面设置
            // 
            // lbText
            // 
            this.lbText.AutoSize = true;
            this.lbText.BackColor = System.Drawing.Color.Transparent;
            this.lbText.Location = new System.Drawing.Point(3, 4);
            this.lbText.Name = "lbText";
            this.lbText.Size = new System.Drawing.Size(41, 12);
            this.lbText.TabIndex = 11;
            this.lbText.Text = "label1";
            // 
            // txtName
            // 
            this.txtName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtName.Location = new System.Drawing.Point(203, 0);
            this.txtName.Name = "txtName";
            this.txtName.ReadOnly = true;
            this.txtName.Size = new System.Drawing.Size(113, 21);
            this.txtName.TabIndex = 13;
            this.txtName.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            // 
            // btnShow
            // 
            this.btnShow.ForeColor = System.Drawing.Color.Transparent;
            this.btnShow.Location = new System.Drawing.Point(169, 0);
            this.btnShow.Name = "btnShow";
            this.btnShow.Size = new System.Drawing.Size(30, 22);
            this.btnShow.TabIndex = 12;
            this.btnShow.Text = "…";
            this.btnShow.UseVisualStyleBackColor = true;
            this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
            // 
            // txtValue
            // 
            this.txtValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtValue.Location = new System.Drawing.Point(63, 0);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(100, 21);
            this.txtValue.TabIndex = 10;
            this.txtValue.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.txtValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtValue_KeyDown);
            this.txtValue.Leave += new System.EventHandler(this.txtValue_Leave);
            //
            // UCSearchCodeName
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.btnShow);
            this.Controls.Add(this.lbText);
            this.Name = "UCSearchCodeName";
            this.Size = new System.Drawing.Size(321, 23);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
