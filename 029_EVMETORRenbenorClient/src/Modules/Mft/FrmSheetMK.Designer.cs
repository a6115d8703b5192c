namespace EVMETOR.Renbenor.Client.Modules.Mft
{
    partial class FrmSheetMK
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSheetMK));
            this.txtWorkDate = new EVMETOR.Win.Controls.TextEdit();
            this.txtConfirmMan = new EVMETOR.Win.Controls.TextEdit();
            this.txtOperDate = new EVMETOR.Win.Controls.TextEdit();
            this.txtOperId = new EVMETOR.Win.Controls.TextEdit();
            this.txtSheetNo = new EVMETOR.Win.Controls.TextEdit();
            this.txtMemo = new EVMETOR.Win.Controls.TextEdit();
            this.cbxOrderMan = new EVMETOR.Renbenor.ExControls.ComplexCombox.ComplexCombox();
            this.txtBranchName = new EVMETOR.Win.Controls.TextEdit();
            this.cbxBranch = new EVMETOR.Renbenor.ExControls.ComplexCombox.ComplexCombox();
            this.cbxDept = new EVMETOR.Renbenor.ExControls.ComplexCombox.ComplexCombox();
            this.pnlContent.SuspendLayout();
            this.pnlMasterInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMasterInfo
            // 
            this.pnlMasterInfo.Controls.Add(this.cbxDept);
            this.pnlMasterInfo.Controls.Add(this.txtWorkDate);
            this.pnlMasterInfo.Controls.Add(this.txtConfirmMan);
            this.pnlMasterInfo.Controls.Add(this.txtOperDate);
            this.pnlMasterInfo.Controls.Add(this.txtOperId);
            this.pnlMasterInfo.Controls.Add(this.txtSheetNo);
            this.pnlMasterInfo.Controls.Add(this.txtMemo);
            this.pnlMasterInfo.Controls.Add(this.cbxOrderMan);
            this.pnlMasterInfo.Controls.Add(this.txtBranchName);
            this.pnlMasterInfo.Controls.Add(this.cbxBranch);
            this.pnlMasterInfo.Controls.SetChildIndex(this.cbxBranch, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtBranchName, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.cbxOrderMan, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtMemo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtSheetNo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtOperId, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtOperDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtConfirmMan, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtWorkDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.cbxDept, 0);
            // 
            // txtWorkDate
            // 
            this.txtWorkDate.BackColor = System.Drawing.Color.Transparent;
            this.txtWorkDate.BindingName = "Work_date";
            this.txtWorkDate.Caption = "Caption：";
            this.txtWorkDate.IsMultiline = false;
            this.txtWorkDate.Location = new System.Drawing.Point(785, 103);
            this.txtWorkDate.Name = "txtWorkDate";
            this.txtWorkDate.ReadOnly = true;
            this.txtWorkDate.Size = new System.Drawing.Size(184, 25);
            this.txtWorkDate.TabIndex = 9;
            this.txtWorkDate.TextFormat = null;
            this.txtWorkDate.Value = "绑定到#Work_date#";
            // 
            // txtConfirmMan
            // 
            this.txtConfirmMan.BackColor = System.Drawing.Color.Transparent;
            this.txtConfirmMan.BindingName = "Confirm_man";
            this.txtConfirmMan.Caption = "Caption：";
            this.txtConfirmMan.IsMultiline = false;
            this.txtConfirmMan.Location = new System.Drawing.Point(577, 103);
            this.txtConfirmMan.Name = "txtConfirmMan";
            this.txtConfirmMan.ReadOnly = true;
            this.txtConfirmMan.Size = new System.Drawing.Size(184, 25);
            this.txtConfirmMan.TabIndex = 6;
            this.txtConfirmMan.TextFormat = null;
            this.txtConfirmMan.Value = "绑定到#Confirm_man#";
            // 
            // txtOperDate
            // 
            this.txtOperDate.BackColor = System.Drawing.Color.Transparent;
            this.txtOperDate.BindingName = "Oper_date";
            this.txtOperDate.Caption = "Caption：";
            this.txtOperDate.IsMultiline = false;
            this.txtOperDate.Location = new System.Drawing.Point(785, 70);
            this.txtOperDate.Name = "txtOperDate";
            this.txtOperDate.ReadOnly = true;
            this.txtOperDate.Size = new System.Drawing.Size(184, 25);
            this.txtOperDate.TabIndex = 8;
            this.txtOperDate.TextFormat = null;
            this.txtOperDate.Value = "绑定到#Oper_date#";
            // 
            // txtOperId
            // 
            this.txtOperId.BackColor = System.Drawing.Color.Transparent;
            this.txtOperId.BindingName = "Oper_id";
            this.txtOperId.Caption = "Caption：";
            this.txtOperId.IsMultiline = false;
            this.txtOperId.Location = new System.Drawing.Point(577, 70);
            this.txtOperId.Name = "txtOperId";
            this.txtOperId.ReadOnly = true;
            this.txtOperId.Size = new System.Drawing.Size(184, 25);
            this.txtOperId.TabIndex = 5;
            this.txtOperId.TextFormat = null;
            this.txtOperId.Value = "绑定到#Oper_id#";
            // 
            // txtSheetNo
            // 
            this.txtSheetNo.BackColor = System.Drawing.Color.Transparent;
            this.txtSheetNo.BindingName = "sheet_no";
            this.txtSheetNo.Caption = "Caption：";
            this.txtSheetNo.IsMultiline = false;
            this.txtSheetNo.Location = new System.Drawing.Point(785, 27);
            this.txtSheetNo.Name = "txtSheetNo";
            this.txtSheetNo.ReadOnly = true;
            this.txtSheetNo.Size = new System.Drawing.Size(184, 25);
            this.txtSheetNo.TabIndex = 7;
            this.txtSheetNo.TextFormat = null;
            this.txtSheetNo.Value = "绑定到#sheet_no#";
            // 
            // txtMemo
            // 
            this.txtMemo.BackColor = System.Drawing.Color.Transparent;
            this.txtMemo.BindingName = "Memo";
            this.txtMemo.Caption = "Caption：";
            this.txtMemo.IsMultiline = false;
            this.txtMemo.Location = new System.Drawing.Point(47, 104);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.ReadOnly = false;
            this.txtMemo.Size = new System.Drawing.Size(410, 25);
            this.txtMemo.TabIndex = 3;
            this.txtMemo.TextFormat = null;
            this.txtMemo.Value = "绑定到#Memo#";
            // 
            // cbxOrderMan
            // 
            this.cbxOrderMan.BackColor = System.Drawing.Color.Transparent;
            this.cbxOrderMan.BindingName = "Order_man";
            this.cbxOrderMan.CanOpenPopupPanel = true;
            this.cbxOrderMan.CanResizePopupPanel = true;
            this.cbxOrderMan.Caption = "Caption：";
            this.cbxOrderMan.ChangeRegion = false;
            this.cbxOrderMan.DataFilterClass = "EVMETOR.Renbenor.Client.Filter.OperatorFilter";
            this.cbxOrderMan.DataSource = null;
            this.cbxOrderMan.DisplayMember = "oper_name";
            this.cbxOrderMan.IsCenterPopupPanel = false;
            this.cbxOrderMan.Location = new System.Drawing.Point(47, 67);
            this.cbxOrderMan.Mapping = ((System.Collections.Generic.Dictionary<string, string>)(resources.GetObject("cbxOrderMan.Mapping")));
            this.cbxOrderMan.Name = "cbxOrderMan";
            this.cbxOrderMan.Opacity = 1D;
            this.cbxOrderMan.OpenFocused = false;
            this.cbxOrderMan.ReadOnly = false;
            this.cbxOrderMan.Size = new System.Drawing.Size(410, 21);
            this.cbxOrderMan.TabIndex = 2;
            this.cbxOrderMan.Target = null;
            this.cbxOrderMan.TextColor = System.Drawing.SystemColors.Window;
            this.cbxOrderMan.Value = null;
            this.cbxOrderMan.ValueMember = "oper_id";
            // 
            // txtBranchName
            // 
            this.txtBranchName.BackColor = System.Drawing.Color.Transparent;
            this.txtBranchName.BindingName = "";
            this.txtBranchName.Caption = "";
            this.txtBranchName.IsMultiline = false;
            this.txtBranchName.Location = new System.Drawing.Point(297, 29);
            this.txtBranchName.Name = "txtBranchName";
            this.txtBranchName.ReadOnly = true;
            this.txtBranchName.Size = new System.Drawing.Size(160, 25);
            this.txtBranchName.TabIndex = 1;
            this.txtBranchName.TextFormat = null;
            this.txtBranchName.Value = "";
            // 
            // cbxBranch
            // 
            this.cbxBranch.BackColor = System.Drawing.Color.Transparent;
            this.cbxBranch.BindingName = "Branch_no";
            this.cbxBranch.CanOpenPopupPanel = true;
            this.cbxBranch.CanResizePopupPanel = true;
            this.cbxBranch.Caption = "仓库：";
            this.cbxBranch.ChangeRegion = false;
            this.cbxBranch.DataFilterClass = "EVMETOR.Renbenor.Client.Filter.BranchFilter";
            this.cbxBranch.DataSource = null;
            this.cbxBranch.DisplayMember = "branch_no";
            this.cbxBranch.IsCenterPopupPanel = false;
            this.cbxBranch.Location = new System.Drawing.Point(47, 31);
            this.cbxBranch.Mapping = ((System.Collections.Generic.Dictionary<string, string>)(resources.GetObject("cbxBranch.Mapping")));
            this.cbxBranch.Name = "cbxBranch";
            this.cbxBranch.Opacity = 1D;
            this.cbxBranch.OpenFocused = false;
            this.cbxBranch.ReadOnly = false;
            this.cbxBranch.Size = new System.Drawing.Size(250, 21);
            this.cbxBranch.TabIndex = 0;
            this.cbxBranch.Target = null;
            this.cbxBranch.TextColor = System.Drawing.SystemColors.Window;
            this.cbxBranch.Value = null;
            this.cbxBranch.ValueMember = "branch_no";
            // 
            // cbxDept
            // 
            this.cbxDept.BackColor = System.Drawing.Color.Transparent;
            this.cbxDept.BindingName = "DeptNo";
            this.cbxDept.CanOpenPopupPanel = true;
            this.cbxDept.CanResizePopupPanel = true;
            this.cbxDept.Caption = "Caption：";
            this.cbxDept.ChangeRegion = false;
            this.cbxDept.DataFilterClass = "EVMETOR.Renbenor.Client.Filter.DepartmentFilter";
            this.cbxDept.DataSource = null;
            this.cbxDept.DisplayMember = "code_name";
            this.cbxDept.IsCenterPopupPanel = false;
            this.cbxDept.Location = new System.Drawing.Point(577, 33);
            this.cbxDept.Mapping = ((System.Collections.Generic.Dictionary<string, string>)(resources.GetObject("cbxDept.Mapping")));
            this.cbxDept.Name = "cbxDept";
            this.cbxDept.Opacity = 1D;
            this.cbxDept.OpenFocused = false;
            this.cbxDept.ReadOnly = false;
            this.cbxDept.Size = new System.Drawing.Size(184, 21);
            this.cbxDept.TabIndex = 4;
            this.cbxDept.Target = null;
            this.cbxDept.TextColor = System.Drawing.SystemColors.Window;
            this.cbxDept.Value = null;
            this.cbxDept.ValueMember = "code_id";
            // 
            // FrmSheetMK
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 720);
            this.Name = "FrmSheetMK";
            this.Text = "FrmSheetMK";
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.pnlMasterInfo.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private EVMETOR.Win.Controls.TextEdit txtWorkDate;
        private EVMETOR.Win.Controls.TextEdit txtConfirmMan;
        private EVMETOR.Win.Controls.TextEdit txtOperDate;
        private EVMETOR.Win.Controls.TextEdit txtOperId;
        private EVMETOR.Win.Controls.TextEdit txtSheetNo;
        private EVMETOR.Win.Controls.TextEdit txtMemo;
        private EVMETOR.Renbenor.ExControls.ComplexCombox.ComplexCombox cbxOrderMan;
        private EVMETOR.Win.Controls.TextEdit txtBranchName;
        private EVMETOR.Renbenor.ExControls.ComplexCombox.ComplexCombox cbxBranch;
        private EVMETOR.Renbenor.ExControls.ComplexCombox.ComplexCombox cbxDept;
    }
}
