namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    partial class FrmVipBirthDayQuery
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
            this.components = new System.ComponentModel.Container();
            this.rdoMonth = new System.Windows.Forms.RadioButton();
            this.rdoDate = new System.Windows.Forms.RadioButton();
            this.rdoComToday = new System.Windows.Forms.RadioButton();
            this.combMonth = new System.Windows.Forms.ComboBox();
            this.dtDate = new System.Windows.Forms.DateTimePicker();
            this.txtComToday = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkgl = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.chknl = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.chknl);
            this.pnlCondition.Controls.Add(this.chkgl);
            this.pnlCondition.Controls.Add(this.label1);
            this.pnlCondition.Controls.Add(this.txtComToday);
            this.pnlCondition.Controls.Add(this.dtDate);
            this.pnlCondition.Controls.Add(this.combMonth);
            this.pnlCondition.Controls.Add(this.rdoComToday);
            this.pnlCondition.Controls.Add(this.rdoDate);
            this.pnlCondition.Controls.Add(this.rdoMonth);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 82);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.rdoMonth, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.rdoDate, 0);
            this.pnlCondition.Controls.SetChildIndex(this.rdoComToday, 0);
            this.pnlCondition.Controls.SetChildIndex(this.combMonth, 0);
            this.pnlCondition.Controls.SetChildIndex(this.dtDate, 0);
            this.pnlCondition.Controls.SetChildIndex(this.txtComToday, 0);
            this.pnlCondition.Controls.SetChildIndex(this.label1, 0);
            this.pnlCondition.Controls.SetChildIndex(this.chkgl, 0);
            this.pnlCondition.Controls.SetChildIndex(this.chknl, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 450);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(632, 42);
            // 
            // btnExtQuery
            // 
            this.btnExtQuery.Location = new System.Drawing.Point(834, 30);
            // 
            // rdoMonth
            // 
            this.rdoMonth.AutoSize = true;
            this.rdoMonth.Checked = true;
            this.rdoMonth.Location = new System.Drawing.Point(11, 30);
            this.rdoMonth.Name = "rdoMonth";
            this.rdoMonth.Size = new System.Drawing.Size(71, 16);
            this.rdoMonth.TabIndex = 98;
            this.rdoMonth.TabStop = true;
            this.rdoMonth.Text = "指定月份";
            this.rdoMonth.UseVisualStyleBackColor = true;
            this.rdoMonth.CheckedChanged += new System.EventHandler(this.rdoCon_CheckedChanged);
            // 
            // rdoDate
            // 
            this.rdoDate.AutoSize = true;
            this.rdoDate.Location = new System.Drawing.Point(196, 30);
            this.rdoDate.Name = "rdoDate";
            this.rdoDate.Size = new System.Drawing.Size(83, 16);
            this.rdoDate.TabIndex = 99;
            this.rdoDate.Text = "指定日查询";
            this.rdoDate.UseVisualStyleBackColor = true;
            this.rdoDate.CheckedChanged += new System.EventHandler(this.rdoCon_CheckedChanged);
            // 
            // rdoComToday
            // 
            this.rdoComToday.AutoSize = true;
            this.rdoComToday.Location = new System.Drawing.Point(376, 30);
            this.rdoComToday.Name = "rdoComToday";
            this.rdoComToday.Size = new System.Drawing.Size(233, 16);
            this.rdoComToday.TabIndex = 100;
            this.rdoComToday.Text = "与今天对比查看       天内生日的会员";
            this.rdoComToday.UseVisualStyleBackColor = true;
            this.rdoComToday.CheckedChanged += new System.EventHandler(this.rdoCon_CheckedChanged);
            // 
            // combMonth
            // 
            this.combMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combMonth.FormattingEnabled = true;
            this.combMonth.Items.AddRange(new object[] {
            "一月份",
            "二月份",
            "三月份",
            "四月份",
            "五月份",
            "六月份",
            "七月份",
            "八月份",
            "九月份",
            "十月份",
            "十一月份",
            "十二月份"});
            this.combMonth.Location = new System.Drawing.Point(78, 28);
            this.combMonth.Name = "combMonth";
            this.combMonth.Size = new System.Drawing.Size(109, 20);
            this.combMonth.TabIndex = 101;
            // 
            // dtDate
            // 
            this.dtDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtDate.Location = new System.Drawing.Point(276, 28);
            this.dtDate.Name = "dtDate";
            this.dtDate.Size = new System.Drawing.Size(84, 21);
            this.dtDate.TabIndex = 102;
            // 
            // txtComToday
            // 
            this.txtComToday.Location = new System.Drawing.Point(479, 27);
            this.txtComToday.Name = "txtComToday";
            this.txtComToday.Size = new System.Drawing.Size(37, 21);
            this.txtComToday.TabIndex = 103;
            this.txtComToday.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtComToday.Click += new System.EventHandler(this.txtComToday_Click);
            this.txtComToday.Enter += new System.EventHandler(this.txtComToday_Enter);
            this.txtComToday.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtComToday_KeyPress);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(306, 57);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(161, 12);
            this.label1.TabIndex = 104;
            this.label1.Text = "说明：此处指定月日均为公历";
            this.label1.Visible = false;
            // 
            // chkgl
            // 
            this.chkgl.AutoSize = true;
            this.chkgl.BackColor = System.Drawing.Color.Transparent;
            this.chkgl.Location = new System.Drawing.Point(12, 57);
            this.chkgl.Name = "chkgl";
            this.chkgl.Size = new System.Drawing.Size(48, 16);
            this.chkgl.TabIndex = 105;
            this.chkgl.Text = "公历";
            this.chkgl.UseVisualStyleBackColor = false;
            this.chkgl.CheckedChanged += new System.EventHandler(this.chkgl_CheckedChanged);
            // 
            // chknl
            // 
            this.chknl.AutoSize = true;
            this.chknl.BackColor = System.Drawing.Color.Transparent;
            this.chknl.Location = new System.Drawing.Point(65, 57);
            this.chknl.Name = "chknl";
            this.chknl.Size = new System.Drawing.Size(48, 16);
            this.chknl.TabIndex = 106;
            this.chknl.Text = "农历";
            this.chknl.UseVisualStyleBackColor = false;
            this.chknl.CheckedChanged += new System.EventHandler(this.chknl_CheckedChanged);
            // 
            // FrmVipBirthDayQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmVipBirthDayQuery";
            this.Text = "会员卡激活汇总";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox combMonth;
        private System.Windows.Forms.RadioButton rdoComToday;
        private System.Windows.Forms.RadioButton rdoDate;
        private System.Windows.Forms.RadioButton rdoMonth;
        private System.Windows.Forms.TextBox txtComToday;
        private System.Windows.Forms.DateTimePicker dtDate;
        private System.Windows.Forms.Label label1;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx chknl;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx chkgl;
    }
}
