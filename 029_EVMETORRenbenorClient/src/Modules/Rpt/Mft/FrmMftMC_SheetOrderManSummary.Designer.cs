namespace EVMETOR.Renbenor.Client.Modules.Rpt.Mft
{
    partial class FrmMftMC_SheetOrderManSummary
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
            this.cbxClass = new EVMETOR.Renbenor.ExControls.ComplexCombox.ComplexCombox();
            this.cbxBranch = new EVMETOR.Renbenor.ExControls.ComplexCombox.ComplexCombox();
            this.cbxItemNo = new EVMETOR.Renbenor.ExControls.ComplexCombox.ComplexCombox();
            this.dateEdit2 = new EVMETOR.Win.Controls.DateEdit();
            this.dateEdit1 = new EVMETOR.Win.Controls.DateEdit();
            this.ucscOperId = new EVMETOR.Renbenor.ExControls.ComplexCombox.ComplexCombox();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucscOperId);
            this.pnlCondition.Controls.Add(this.cbxClass);
            this.pnlCondition.Controls.Add(this.cbxBranch);
            this.pnlCondition.Controls.Add(this.cbxItemNo);
            this.pnlCondition.Controls.Add(this.dateEdit2);
            this.pnlCondition.Controls.Add(this.dateEdit1);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.dateEdit1, 0);
            this.pnlCondition.Controls.SetChildIndex(this.dateEdit2, 0);
            this.pnlCondition.Controls.SetChildIndex(this.cbxItemNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.cbxBranch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.cbxClass, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscOperId, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(738, 52);
            // 
            // btnExtQuery
            // 
            this.btnExtQuery.Location = new System.Drawing.Point(820, 52);
            // 
            // cbxClass
            // 
            this.cbxClass.BackColor = System.Drawing.Color.Transparent;
            this.cbxClass.BindingName = "ClassNo";
            this.cbxClass.CanOpenPopupPanel = true;
            this.cbxClass.CanResizePopupPanel = true;
            this.cbxClass.Caption = "Caption：";
            this.cbxClass.ChangeRegion = false;
            this.cbxClass.DataFilterClass = "EVMETOR.Renbenor.Client.Filter.ItemClassFilter";
            this.cbxClass.DataSource = null;
            this.cbxClass.DisplayMember = "item_clsname";
            this.cbxClass.IsCenterPopupPanel = false;
            this.cbxClass.Location = new System.Drawing.Point(291, 70);
            this.cbxClass.Mapping = new System.Collections.Generic.Dictionary<string, string>();
            this.cbxClass.Name = "cbxClass";
            this.cbxClass.Opacity = 1D;
            this.cbxClass.OpenFocused = false;
            this.cbxClass.ReadOnly = false;
            this.cbxClass.Size = new System.Drawing.Size(200, 21);
            this.cbxClass.TabIndex = 119;
            this.cbxClass.Target = null;
            this.cbxClass.TextColor = System.Drawing.SystemColors.Window;
            this.cbxClass.Value = null;
            this.cbxClass.ValueMember = "item_clsno";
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
            this.cbxBranch.Location = new System.Drawing.Point(518, 35);
            this.cbxBranch.Mapping = new System.Collections.Generic.Dictionary<string, string>();
            this.cbxBranch.Name = "cbxBranch";
            this.cbxBranch.Opacity = 1D;
            this.cbxBranch.OpenFocused = false;
            this.cbxBranch.ReadOnly = false;
            this.cbxBranch.Size = new System.Drawing.Size(200, 21);
            this.cbxBranch.TabIndex = 120;
            this.cbxBranch.Target = null;
            this.cbxBranch.TextColor = System.Drawing.SystemColors.Window;
            this.cbxBranch.Value = null;
            this.cbxBranch.ValueMember = "branch_no";
            // 
            // cbxItemNo
            // 
            this.cbxItemNo.BackColor = System.Drawing.Color.Transparent;
            this.cbxItemNo.BindingName = "ItemNo";
            this.cbxItemNo.CanOpenPopupPanel = true;
            this.cbxItemNo.CanResizePopupPanel = true;
            this.cbxItemNo.Caption = "加工货号：";
            this.cbxItemNo.ChangeRegion = false;
            this.cbxItemNo.DataFilterClass = "EVMETOR.Renbenor.Client.Filter.ItemFilter";
            this.cbxItemNo.DataSource = null;
            this.cbxItemNo.DisplayMember = "item_no";
            this.cbxItemNo.IsCenterPopupPanel = false;
            this.cbxItemNo.Location = new System.Drawing.Point(291, 35);
            this.cbxItemNo.Mapping = new System.Collections.Generic.Dictionary<string, string>();
            this.cbxItemNo.Name = "cbxItemNo";
            this.cbxItemNo.Opacity = 1D;
            this.cbxItemNo.OpenFocused = false;
            this.cbxItemNo.ReadOnly = false;
            this.cbxItemNo.Size = new System.Drawing.Size(200, 21);
            this.cbxItemNo.TabIndex = 118;
            this.cbxItemNo.Target = null;
            this.cbxItemNo.TextColor = System.Drawing.SystemColors.Window;
            this.cbxItemNo.Value = null;
            this.cbxItemNo.ValueMember = "item_no";
            // 
            // dateEdit2
            // 
            this.dateEdit2.BackColor = System.Drawing.Color.Transparent;
            this.dateEdit2.BindingName = "EndDate";
            this.dateEdit2.Caption = "绑定到#EndDate#";
            this.dateEdit2.DateTimeFormat = null;
            this.dateEdit2.Location = new System.Drawing.Point(71, 66);
            this.dateEdit2.Name = "dateEdit2";
            this.dateEdit2.Size = new System.Drawing.Size(200, 25);
            this.dateEdit2.TabIndex = 116;
            this.dateEdit2.Value = new System.DateTime(2015, 1, 6, 15, 34, 52, 0);
            // 
            // dateEdit1
            // 
            this.dateEdit1.BackColor = System.Drawing.Color.Transparent;
            this.dateEdit1.BindingName = "BeginDate";
            this.dateEdit1.Caption = "绑定到#BeginDate#";
            this.dateEdit1.DateTimeFormat = null;
            this.dateEdit1.Location = new System.Drawing.Point(71, 35);
            this.dateEdit1.Name = "dateEdit1";
            this.dateEdit1.Size = new System.Drawing.Size(200, 25);
            this.dateEdit1.TabIndex = 117;
            this.dateEdit1.Value = new System.DateTime(2015, 1, 6, 15, 34, 52, 0);
            // 
            // ucscOperId
            // 
            this.ucscOperId.BackColor = System.Drawing.Color.Transparent;
            this.ucscOperId.BindingName = "OrderMan";
            this.ucscOperId.CanOpenPopupPanel = true;
            this.ucscOperId.CanResizePopupPanel = true;
            this.ucscOperId.Caption = "绑定到#OrderMan#";
            this.ucscOperId.ChangeRegion = false;
            this.ucscOperId.DataFilterClass = "EVMETOR.Renbenor.Client.Filter.OperatorFilter";
            this.ucscOperId.DataSource = null;
            this.ucscOperId.DisplayMember = "oper_name";
            this.ucscOperId.IsCenterPopupPanel = false;
            this.ucscOperId.Location = new System.Drawing.Point(518, 70);
            this.ucscOperId.Mapping = new System.Collections.Generic.Dictionary<string, string>();
            this.ucscOperId.Name = "ucscOperId";
            this.ucscOperId.Opacity = 1D;
            this.ucscOperId.OpenFocused = false;
            this.ucscOperId.ReadOnly = false;
            this.ucscOperId.Size = new System.Drawing.Size(200, 21);
            this.ucscOperId.TabIndex = 121;
            this.ucscOperId.Target = null;
            this.ucscOperId.TextColor = System.Drawing.SystemColors.Window;
            this.ucscOperId.Value = null;
            this.ucscOperId.ValueMember = "oper_id";
            // 
            // FrmMftMC_SheetOrderManSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmMftMC_SheetOrderManSummary";
            this.Text = "FrmMftMC_SheetOrderManSummary";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private EVMETOR.Renbenor.ExControls.ComplexCombox.ComplexCombox cbxClass;
        private EVMETOR.Renbenor.ExControls.ComplexCombox.ComplexCombox cbxBranch;
        private EVMETOR.Renbenor.ExControls.ComplexCombox.ComplexCombox cbxItemNo;
        private EVMETOR.Win.Controls.DateEdit dateEdit2;
        private EVMETOR.Win.Controls.DateEdit dateEdit1;
        private EVMETOR.Renbenor.ExControls.ComplexCombox.ComplexCombox ucscOperId;
    }
}
