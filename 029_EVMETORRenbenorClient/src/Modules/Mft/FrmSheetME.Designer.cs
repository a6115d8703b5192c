using EVMETOR.Renbenor.Common.UI;
using EVMETOR.Renbenor.Model.Mft;
namespace EVMETOR.Renbenor.Client.Modules.Mft
{
    partial class FrmSheetME
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private EVMETOR.Renbenor.ExControls.ComplexCombox.ComplexCombox cbxBranch;
        private EVMETOR.Win.Controls.TextEdit txtSheetNo;
        private EVMETOR.Renbenor.ExControls.ComplexCombox.ComplexCombox cbxOrderMan;
        private EVMETOR.Win.Controls.TextEdit txtMemo;
        private EVMETOR.Win.Controls.TextEdit txtBranchName;
        private EVMETOR.Win.Controls.TextEdit txtConfirmMan;
        private EVMETOR.Win.Controls.TextEdit txtOperId;
        private EVMETOR.Win.Controls.TextEdit txtWorkDate;
        private EVMETOR.Win.Controls.TextEdit txtOperDate;
        private EVMETOR.Renbenor.ExControls.ComplexCombox.ComplexCombox cbxDept;
        private EVMETOR.Win.Controls.TextEdit txtDBranchName;
        private EVMETOR.Renbenor.ExControls.ComplexCombox.ComplexCombox cbxDBranch;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSheetME));
            this.cbxBranch = new EVMETOR.Renbenor.ExControls.ComplexCombox.ComplexCombox();
            this.txtSheetNo = new EVMETOR.Win.Controls.TextEdit();
            this.cbxOrderMan = new EVMETOR.Renbenor.ExControls.ComplexCombox.ComplexCombox();
            this.txtMemo = new EVMETOR.Win.Controls.TextEdit();
            this.txtBranchName = new EVMETOR.Win.Controls.TextEdit();
            this.txtOperId = new EVMETOR.Win.Controls.TextEdit();
            this.txtConfirmMan = new EVMETOR.Win.Controls.TextEdit();
            this.txtOperDate = new EVMETOR.Win.Controls.TextEdit();
            this.txtWorkDate = new EVMETOR.Win.Controls.TextEdit();
            this.cbxDept = new EVMETOR.Renbenor.ExControls.ComplexCombox.ComplexCombox();
            this.txtDBranchName = new EVMETOR.Win.Controls.TextEdit();
            this.cbxDBranch = new EVMETOR.Renbenor.ExControls.ComplexCombox.ComplexCombox();
            this.pnlContent.SuspendLayout();
            this.pnlMasterInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMasterInfo
            // 
            this.pnlMasterInfo.Controls.Add(this.txtDBranchName);
            this.pnlMasterInfo.Controls.Add(this.cbxDBranch);
            this.pnlMasterInfo.Controls.Add(this.cbxDept);
            this.pnlMasterInfo.Controls.Add(this.txtBranchName);
            this.pnlMasterInfo.Controls.Add(this.txtMemo);
            this.pnlMasterInfo.Controls.Add(this.cbxOrderMan);
            this.pnlMasterInfo.Controls.Add(this.txtWorkDate);
            this.pnlMasterInfo.Controls.Add(this.txtConfirmMan);
            this.pnlMasterInfo.Controls.Add(this.txtOperDate);
            this.pnlMasterInfo.Controls.Add(this.txtOperId);
            this.pnlMasterInfo.Controls.Add(this.txtSheetNo);
            this.pnlMasterInfo.Controls.Add(this.cbxBranch);
            this.pnlMasterInfo.Size = new System.Drawing.Size(1000, 133);
            this.pnlMasterInfo.Controls.SetChildIndex(this.cbxBranch, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtSheetNo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtOperId, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtOperDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtConfirmMan, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtWorkDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.cbxOrderMan, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtMemo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtBranchName, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.cbxDept, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.cbxDBranch, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtDBranchName, 0);
            // 
            // cbxBranch
            // 
            this.cbxBranch.BackColor = System.Drawing.Color.Transparent;
            this.cbxBranch.BindingName = "Branch_no";
            this.cbxBranch.CanOpenPopupPanel = true;
            this.cbxBranch.CanResizePopupPanel = true;
            this.cbxBranch.Caption = "原料仓库：";
            this.cbxBranch.ChangeRegion = false;
            this.cbxBranch.DataFilterClass = "EVMETOR.Renbenor.Client.Filter.BranchFilter";
            this.cbxBranch.DataSource = null;
            this.cbxBranch.DisplayMember = "branch_no";
            this.cbxBranch.IsCenterPopupPanel = false;
            this.cbxBranch.Location = new System.Drawing.Point(19, 29);
            this.cbxBranch.Mapping = ((System.Collections.Generic.Dictionary<string, string>)(resources.GetObject("cbxBranch.Mapping")));
            this.cbxBranch.Name = "cbxBranch";
            this.cbxBranch.Opacity = 1D;
            this.cbxBranch.OpenFocused = false;
            this.cbxBranch.ReadOnly = false;
            this.cbxBranch.Size = new System.Drawing.Size(200, 21);
            this.cbxBranch.TabIndex = 0;
            this.cbxBranch.Target = null;
            this.cbxBranch.TextColor = System.Drawing.SystemColors.Window;
            this.cbxBranch.Value = null;
            this.cbxBranch.ValueMember = "branch_no";
            // 
            // txtSheetNo
            // 
            this.txtSheetNo.BackColor = System.Drawing.Color.Transparent;
            this.txtSheetNo.BindingName = "sheet_no";
            this.txtSheetNo.Caption = "单    号：";
            this.txtSheetNo.IsMultiline = false;
            this.txtSheetNo.Location = new System.Drawing.Point(696, 27);
            this.txtSheetNo.Name = "txtSheetNo";
            this.txtSheetNo.ReadOnly = true;
            this.txtSheetNo.Size = new System.Drawing.Size(220, 25);
            this.txtSheetNo.TabIndex = 7;
            this.txtSheetNo.TextFormat = null;
            this.txtSheetNo.Value = "绑定到#sheet_no#";
            // 
            // cbxOrderMan
            // 
            this.cbxOrderMan.BackColor = System.Drawing.Color.Transparent;
            this.cbxOrderMan.BindingName = "Order_man";
            this.cbxOrderMan.CanOpenPopupPanel = true;
            this.cbxOrderMan.CanResizePopupPanel = true;
            this.cbxOrderMan.Caption = "业 务 员：";
            this.cbxOrderMan.ChangeRegion = false;
            this.cbxOrderMan.DataFilterClass = "EVMETOR.Renbenor.Client.Filter.OperatorFilter";
            this.cbxOrderMan.DataSource = null;
            this.cbxOrderMan.DisplayMember = "oper_name";
            this.cbxOrderMan.IsCenterPopupPanel = false;
            this.cbxOrderMan.Location = new System.Drawing.Point(19, 81);
            this.cbxOrderMan.Mapping = ((System.Collections.Generic.Dictionary<string, string>)(resources.GetObject("cbxOrderMan.Mapping")));
            this.cbxOrderMan.Name = "cbxOrderMan";
            this.cbxOrderMan.Opacity = 1D;
            this.cbxOrderMan.OpenFocused = false;
            this.cbxOrderMan.ReadOnly = false;
            this.cbxOrderMan.Size = new System.Drawing.Size(280, 21);
            this.cbxOrderMan.TabIndex = 2;
            this.cbxOrderMan.Target = null;
            this.cbxOrderMan.TextColor = System.Drawing.SystemColors.Window;
            this.cbxOrderMan.Value = null;
            this.cbxOrderMan.ValueMember = "oper_id";
            // 
            // txtMemo
            // 
            this.txtMemo.BackColor = System.Drawing.Color.Transparent;
            this.txtMemo.BindingName = "Memo";
            this.txtMemo.Caption = "备    注：";
            this.txtMemo.IsMultiline = false;
            this.txtMemo.Location = new System.Drawing.Point(19, 105);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.ReadOnly = false;
            this.txtMemo.Size = new System.Drawing.Size(282, 25);
            this.txtMemo.TabIndex = 3;
            this.txtMemo.TextFormat = null;
            this.txtMemo.Value = "绑定到#Memo#";
            // 
            // txtBranchName
            // 
            this.txtBranchName.BackColor = System.Drawing.Color.Transparent;
            this.txtBranchName.BindingName = "";
            this.txtBranchName.Caption = "";
            this.txtBranchName.IsMultiline = false;
            this.txtBranchName.Location = new System.Drawing.Point(221, 26);
            this.txtBranchName.Name = "txtBranchName";
            this.txtBranchName.ReadOnly = false;
            this.txtBranchName.Size = new System.Drawing.Size(84, 25);
            this.txtBranchName.TabIndex = 1;
            this.txtBranchName.TextFormat = null;
            this.txtBranchName.Value = "";
            // 
            // txtOperId
            // 
            this.txtOperId.BackColor = System.Drawing.Color.Transparent;
            this.txtOperId.BindingName = "Oper_id";
            this.txtOperId.Caption = "制 单 人：";
            this.txtOperId.IsMultiline = false;
            this.txtOperId.Location = new System.Drawing.Point(386, 53);
            this.txtOperId.Name = "txtOperId";
            this.txtOperId.ReadOnly = true;
            this.txtOperId.Size = new System.Drawing.Size(220, 25);
            this.txtOperId.TabIndex = 5;
            this.txtOperId.TextFormat = null;
            this.txtOperId.Value = "绑定到#Oper_id#";
            // 
            // txtConfirmMan
            // 
            this.txtConfirmMan.BackColor = System.Drawing.Color.Transparent;
            this.txtConfirmMan.BindingName = "Confirm_man";
            this.txtConfirmMan.Caption = "审 核 人：";
            this.txtConfirmMan.IsMultiline = false;
            this.txtConfirmMan.Location = new System.Drawing.Point(386, 80);
            this.txtConfirmMan.Name = "txtConfirmMan";
            this.txtConfirmMan.ReadOnly = true;
            this.txtConfirmMan.Size = new System.Drawing.Size(220, 25);
            this.txtConfirmMan.TabIndex = 6;
            this.txtConfirmMan.TextFormat = null;
            this.txtConfirmMan.Value = "绑定到#Confirm_man#";
            // 
            // txtOperDate
            // 
            this.txtOperDate.BackColor = System.Drawing.Color.Transparent;
            this.txtOperDate.BindingName = "Oper_date";
            this.txtOperDate.Caption = "制单日期：";
            this.txtOperDate.IsMultiline = false;
            this.txtOperDate.Location = new System.Drawing.Point(696, 53);
            this.txtOperDate.Name = "txtOperDate";
            this.txtOperDate.ReadOnly = true;
            this.txtOperDate.Size = new System.Drawing.Size(220, 25);
            this.txtOperDate.TabIndex = 8;
            this.txtOperDate.TextFormat = null;
            this.txtOperDate.Value = "绑定到#Oper_date#";
            // 
            // txtWorkDate
            // 
            this.txtWorkDate.BackColor = System.Drawing.Color.Transparent;
            this.txtWorkDate.BindingName = "Work_date";
            this.txtWorkDate.Caption = "审核日期：";
            this.txtWorkDate.IsMultiline = false;
            this.txtWorkDate.Location = new System.Drawing.Point(696, 80);
            this.txtWorkDate.Name = "txtWorkDate";
            this.txtWorkDate.ReadOnly = true;
            this.txtWorkDate.Size = new System.Drawing.Size(220, 25);
            this.txtWorkDate.TabIndex = 9;
            this.txtWorkDate.TextFormat = null;
            this.txtWorkDate.Value = "绑定到#Work_date#";
            // 
            // cbxDept
            // 
            this.cbxDept.BackColor = System.Drawing.Color.Transparent;
            this.cbxDept.BindingName = "DeptNo";
            this.cbxDept.CanOpenPopupPanel = true;
            this.cbxDept.CanResizePopupPanel = true;
            this.cbxDept.Caption = "领料部门：";
            this.cbxDept.ChangeRegion = false;
            this.cbxDept.DataFilterClass = "EVMETOR.Renbenor.Client.Filter.DepartmentFilter";
            this.cbxDept.DataSource = null;
            this.cbxDept.DisplayMember = "code_name";
            this.cbxDept.IsCenterPopupPanel = false;
            this.cbxDept.Location = new System.Drawing.Point(386, 29);
            this.cbxDept.Mapping = ((System.Collections.Generic.Dictionary<string, string>)(resources.GetObject("cbxDept.Mapping")));
            this.cbxDept.Name = "cbxDept";
            this.cbxDept.Opacity = 1D;
            this.cbxDept.OpenFocused = false;
            this.cbxDept.ReadOnly = false;
            this.cbxDept.Size = new System.Drawing.Size(220, 21);
            this.cbxDept.TabIndex = 4;
            this.cbxDept.Target = null;
            this.cbxDept.TextColor = System.Drawing.SystemColors.Window;
            this.cbxDept.Value = null;
            this.cbxDept.ValueMember = "code_id";
            // 
            // txtDBranchName
            // 
            this.txtDBranchName.BackColor = System.Drawing.Color.Transparent;
            this.txtDBranchName.BindingName = "";
            this.txtDBranchName.Caption = "";
            this.txtDBranchName.IsMultiline = false;
            this.txtDBranchName.Location = new System.Drawing.Point(223, 53);
            this.txtDBranchName.Name = "txtDBranchName";
            this.txtDBranchName.ReadOnly = false;
            this.txtDBranchName.Size = new System.Drawing.Size(84, 25);
            this.txtDBranchName.TabIndex = 11;
            this.txtDBranchName.TextFormat = null;
            this.txtDBranchName.Value = "";
            // 
            // cbxDBranch
            // 
            this.cbxDBranch.BackColor = System.Drawing.Color.Transparent;
            this.cbxDBranch.BindingName = "D_Branch_no";
            this.cbxDBranch.CanOpenPopupPanel = true;
            this.cbxDBranch.CanResizePopupPanel = true;
            this.cbxDBranch.Caption = "领料仓库：";
            this.cbxDBranch.ChangeRegion = false;
            this.cbxDBranch.DataFilterClass = "EVMETOR.Renbenor.Client.Filter.BranchFilter";
            this.cbxDBranch.DataSource = null;
            this.cbxDBranch.DisplayMember = "branch_no";
            this.cbxDBranch.IsCenterPopupPanel = false;
            this.cbxDBranch.Location = new System.Drawing.Point(19, 55);
            this.cbxDBranch.Mapping = ((System.Collections.Generic.Dictionary<string, string>)(resources.GetObject("cbxDBranch.Mapping")));
            this.cbxDBranch.Name = "cbxDBranch";
            this.cbxDBranch.Opacity = 1D;
            this.cbxDBranch.OpenFocused = false;
            this.cbxDBranch.ReadOnly = false;
            this.cbxDBranch.Size = new System.Drawing.Size(200, 21);
            this.cbxDBranch.TabIndex = 10;
            this.cbxDBranch.Target = null;
            this.cbxDBranch.TextColor = System.Drawing.SystemColors.Window;
            this.cbxDBranch.Value = null;
            this.cbxDBranch.ValueMember = "branch_no";
            // 
            // FrmSheetME
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 720);
            this.Name = "FrmSheetME";
            this.Text = "FrmSheetME";
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.pnlMasterInfo.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
