namespace EVMETOR.Renbenor.Client.Modules.Rpt.Mft
{
    partial class FrmMftMB_SheetSummary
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
		#region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMftMB_SheetSummary));
            this.cbxBranch = new EVMETOR.Renbenor.ExControls.ComplexCombox.ComplexCombox();
            this.dateEdit2 = new EVMETOR.Win.Controls.DateEdit();
            this.dateEdit1 = new EVMETOR.Win.Controls.DateEdit();
            this.comboxEdit1 = new EVMETOR.Win.Controls.ComboxEdit();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.comboxEdit1);
            this.pnlCondition.Controls.Add(this.cbxBranch);
            this.pnlCondition.Controls.Add(this.dateEdit2);
            this.pnlCondition.Controls.Add(this.dateEdit1);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.dateEdit1, 0);
            this.pnlCondition.Controls.SetChildIndex(this.dateEdit2, 0);
            this.pnlCondition.Controls.SetChildIndex(this.cbxBranch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.comboxEdit1, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnExtQuery
            // 
            this.btnExtQuery.Location = new System.Drawing.Point(744, 52);
            // 
            // cbxBranch
            // 
            this.cbxBranch.BackColor = System.Drawing.Color.Transparent;
            this.cbxBranch.BindingName = "BranchNo";
            this.cbxBranch.CanOpenPopupPanel = true;
            this.cbxBranch.CanResizePopupPanel = true;
            this.cbxBranch.Caption = "Caption：";
            this.cbxBranch.ChangeRegion = false;
            this.cbxBranch.DataFilterClass = "EVMETOR.Renbenor.Client.Filter.BranchFilter";
            this.cbxBranch.DataSource = null;
            this.cbxBranch.DisplayMember = "branch_no";
            this.cbxBranch.IsCenterPopupPanel = false;
            this.cbxBranch.Location = new System.Drawing.Point(328, 33);
            this.cbxBranch.Mapping = ((System.Collections.Generic.Dictionary<string, string>)(resources.GetObject("cbxBranch.Mapping")));
            this.cbxBranch.Name = "cbxBranch";
            this.cbxBranch.Opacity = 1D;
            this.cbxBranch.OpenFocused = false;
            this.cbxBranch.ReadOnly = false;
            this.cbxBranch.Size = new System.Drawing.Size(200, 21);
            this.cbxBranch.TabIndex = 112;
            this.cbxBranch.Target = null;
            this.cbxBranch.TextColor = System.Drawing.SystemColors.Window;
            this.cbxBranch.Value = null;
            this.cbxBranch.ValueMember = "branch_no";
            // 
            // dateEdit2
            // 
            this.dateEdit2.BackColor = System.Drawing.Color.Transparent;
            this.dateEdit2.BindingName = "EndDate";
            this.dateEdit2.Caption = "绑定到#EndDate#";
            this.dateEdit2.DateTimeFormat = null;
            this.dateEdit2.Location = new System.Drawing.Point(67, 64);
            this.dateEdit2.Name = "dateEdit2";
            this.dateEdit2.Size = new System.Drawing.Size(200, 25);
            this.dateEdit2.TabIndex = 110;
            this.dateEdit2.Value = new System.DateTime(2015, 1, 6, 15, 34, 52, 0);
            // 
            // dateEdit1
            // 
            this.dateEdit1.BackColor = System.Drawing.Color.Transparent;
            this.dateEdit1.BindingName = "BeginDate";
            this.dateEdit1.Caption = "绑定到#BeginDate#";
            this.dateEdit1.DateTimeFormat = null;
            this.dateEdit1.Location = new System.Drawing.Point(67, 33);
            this.dateEdit1.Name = "dateEdit1";
            this.dateEdit1.Size = new System.Drawing.Size(200, 25);
            this.dateEdit1.TabIndex = 111;
            this.dateEdit1.Value = new System.DateTime(2015, 1, 6, 15, 34, 52, 0);
            // 
            // comboxEdit1
            // 
            this.comboxEdit1.BackColor = System.Drawing.Color.Transparent;
            this.comboxEdit1.BindingName = "SheetStatus";
            this.comboxEdit1.Caption = "绑定到#SheetStatus#";
            this.comboxEdit1.Location = new System.Drawing.Point(328, 64);
            this.comboxEdit1.Name = "comboxEdit1";
            this.comboxEdit1.Size = new System.Drawing.Size(200, 25);
            this.comboxEdit1.TabIndex = 117;
            this.comboxEdit1.Value = null;
            // 
            // FrmMftMB_SheetSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmMftMB_SheetSummary";
            this.Text = "FrmMftMB_SheetSummary";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private EVMETOR.Renbenor.ExControls.ComplexCombox.ComplexCombox cbxBranch;
        private EVMETOR.Win.Controls.DateEdit dateEdit2;
        private EVMETOR.Win.Controls.DateEdit dateEdit1;
        private EVMETOR.Win.Controls.ComboxEdit comboxEdit1;


    }
}
