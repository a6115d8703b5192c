using EVMETOR.Renbenor.ExControls.ComplexCombox;
namespace EVMETOR.Renbenor.Client.Modules.Mft
{
    partial class FrmSheetMC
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSheetMC));
            this.txtBranchName = new EVMETOR.Win.Controls.TextEdit();
            this.cbxBranch = new EVMETOR.Renbenor.ExControls.ComplexCombox.ComplexCombox();
            this.cbxItemNo = new EVMETOR.Renbenor.ExControls.ComplexCombox.ComplexCombox();
            this.txtItemName = new EVMETOR.Win.Controls.TextEdit();
            this.txtItemQty = new EVMETOR.Win.Controls.TextEdit();
            this.txtItemPrice = new EVMETOR.Win.Controls.TextEdit();
            this.txtMemo = new EVMETOR.Win.Controls.TextEdit();
            this.cbxOrderMan = new EVMETOR.Renbenor.ExControls.ComplexCombox.ComplexCombox();
            this.txtWorkDate = new EVMETOR.Win.Controls.TextEdit();
            this.txtConfirmMan = new EVMETOR.Win.Controls.TextEdit();
            this.txtOperDate = new EVMETOR.Win.Controls.TextEdit();
            this.txtOperId = new EVMETOR.Win.Controls.TextEdit();
            this.txtSheetNo = new EVMETOR.Win.Controls.TextEdit();
            this.cbxBomBranch = new EVMETOR.Renbenor.ExControls.ComplexCombox.ComplexCombox();
            this.txtBomBranchName = new EVMETOR.Win.Controls.TextEdit();
            this.pnlContent.SuspendLayout();
            this.pnlMasterInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMasterInfo
            // 
            this.pnlMasterInfo.Controls.Add(this.txtBomBranchName);
            this.pnlMasterInfo.Controls.Add(this.cbxBomBranch);
            this.pnlMasterInfo.Controls.Add(this.txtWorkDate);
            this.pnlMasterInfo.Controls.Add(this.txtConfirmMan);
            this.pnlMasterInfo.Controls.Add(this.txtOperDate);
            this.pnlMasterInfo.Controls.Add(this.txtOperId);
            this.pnlMasterInfo.Controls.Add(this.txtSheetNo);
            this.pnlMasterInfo.Controls.Add(this.txtMemo);
            this.pnlMasterInfo.Controls.Add(this.cbxOrderMan);
            this.pnlMasterInfo.Controls.Add(this.txtItemPrice);
            this.pnlMasterInfo.Controls.Add(this.txtItemQty);
            this.pnlMasterInfo.Controls.Add(this.txtItemName);
            this.pnlMasterInfo.Controls.Add(this.txtBranchName);
            this.pnlMasterInfo.Controls.Add(this.cbxItemNo);
            this.pnlMasterInfo.Controls.Add(this.cbxBranch);
            this.pnlMasterInfo.Controls.SetChildIndex(this.cbxBranch, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.cbxItemNo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtBranchName, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtItemName, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtItemQty, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtItemPrice, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.cbxOrderMan, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtMemo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtSheetNo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtOperId, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtOperDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtConfirmMan, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtWorkDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.cbxBomBranch, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtBomBranchName, 0);
            // 
            // txtBranchName
            // 
            this.txtBranchName.BackColor = System.Drawing.Color.Transparent;
            this.txtBranchName.BindingName = "";
            this.txtBranchName.Caption = "";
            this.txtBranchName.IsMultiline = false;
            this.txtBranchName.Location = new System.Drawing.Point(225, 35);
            this.txtBranchName.Name = "txtBranchName";
            this.txtBranchName.ReadOnly = true;
            this.txtBranchName.Size = new System.Drawing.Size(100, 25);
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
            this.cbxBranch.Location = new System.Drawing.Point(24, 37);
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
            // cbxItemNo
            // 
            this.cbxItemNo.BackColor = System.Drawing.Color.Transparent;
            this.cbxItemNo.BindingName = "Comb_item_no";
            this.cbxItemNo.CanOpenPopupPanel = true;
            this.cbxItemNo.CanResizePopupPanel = true;
            this.cbxItemNo.Caption = "Caption：";
            this.cbxItemNo.ChangeRegion = false;
            this.cbxItemNo.DataFilterClass = "EVMETOR.Renbenor.Client.Filter.ItemFilter";
            this.cbxItemNo.DataSource = null;
            this.cbxItemNo.DisplayMember = "item_no";
            this.cbxItemNo.IsCenterPopupPanel = false;
            this.cbxItemNo.Location = new System.Drawing.Point(24, 66);
            this.cbxItemNo.Mapping = ((System.Collections.Generic.Dictionary<string, string>)(resources.GetObject("cbxItemNo.Mapping")));
            this.cbxItemNo.Name = "cbxItemNo";
            this.cbxItemNo.Opacity = 1D;
            this.cbxItemNo.OpenFocused = false;
            this.cbxItemNo.ReadOnly = false;
            this.cbxItemNo.Size = new System.Drawing.Size(200, 21);
            this.cbxItemNo.TabIndex = 2;
            this.cbxItemNo.Target = null;
            this.cbxItemNo.TextColor = System.Drawing.SystemColors.Window;
            this.cbxItemNo.Value = null;
            this.cbxItemNo.ValueMember = "item_no";
            // 
            // txtItemName
            // 
            this.txtItemName.BackColor = System.Drawing.Color.Transparent;
            this.txtItemName.BindingName = "";
            this.txtItemName.Caption = "";
            this.txtItemName.IsMultiline = false;
            this.txtItemName.Location = new System.Drawing.Point(225, 64);
            this.txtItemName.Name = "txtItemName";
            this.txtItemName.ReadOnly = true;
            this.txtItemName.Size = new System.Drawing.Size(100, 25);
            this.txtItemName.TabIndex = 3;
            this.txtItemName.TextFormat = null;
            this.txtItemName.Value = "";
            // 
            // txtItemQty
            // 
            this.txtItemQty.BackColor = System.Drawing.Color.Transparent;
            this.txtItemQty.BindingName = "Com_item_qty";
            this.txtItemQty.Caption = "Caption：";
            this.txtItemQty.IsMultiline = false;
            this.txtItemQty.Location = new System.Drawing.Point(348, 31);
            this.txtItemQty.Name = "txtItemQty";
            this.txtItemQty.ReadOnly = false;
            this.txtItemQty.Size = new System.Drawing.Size(230, 25);
            this.txtItemQty.TabIndex = 6;
            this.txtItemQty.TextFormat = null;
            this.txtItemQty.Value = "绑定到#Com_item_qty#";
            // 
            // txtItemPrice
            // 
            this.txtItemPrice.BackColor = System.Drawing.Color.Transparent;
            this.txtItemPrice.BindingName = "Price";
            this.txtItemPrice.Caption = "Caption：";
            this.txtItemPrice.IsMultiline = false;
            this.txtItemPrice.Location = new System.Drawing.Point(348, 66);
            this.txtItemPrice.Name = "txtItemPrice";
            this.txtItemPrice.ReadOnly = false;
            this.txtItemPrice.Size = new System.Drawing.Size(230, 25);
            this.txtItemPrice.TabIndex = 7;
            this.txtItemPrice.TextFormat = null;
            this.txtItemPrice.Value = "绑定到#Price#";
            // 
            // txtMemo
            // 
            this.txtMemo.BackColor = System.Drawing.Color.Transparent;
            this.txtMemo.BindingName = "Memo";
            this.txtMemo.Caption = "Caption：";
            this.txtMemo.IsMultiline = false;
            this.txtMemo.Location = new System.Drawing.Point(348, 97);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.ReadOnly = false;
            this.txtMemo.Size = new System.Drawing.Size(230, 25);
            this.txtMemo.TabIndex = 8;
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
            this.cbxOrderMan.Location = new System.Drawing.Point(592, 31);
            this.cbxOrderMan.Mapping = ((System.Collections.Generic.Dictionary<string, string>)(resources.GetObject("cbxOrderMan.Mapping")));
            this.cbxOrderMan.Name = "cbxOrderMan";
            this.cbxOrderMan.Opacity = 1D;
            this.cbxOrderMan.OpenFocused = false;
            this.cbxOrderMan.ReadOnly = false;
            this.cbxOrderMan.Size = new System.Drawing.Size(184, 21);
            this.cbxOrderMan.TabIndex = 9;
            this.cbxOrderMan.Target = null;
            this.cbxOrderMan.TextColor = System.Drawing.SystemColors.Window;
            this.cbxOrderMan.Value = null;
            this.cbxOrderMan.ValueMember = "oper_id";
            // 
            // txtWorkDate
            // 
            this.txtWorkDate.BackColor = System.Drawing.Color.Transparent;
            this.txtWorkDate.BindingName = "Work_date";
            this.txtWorkDate.Caption = "Caption：";
            this.txtWorkDate.IsMultiline = false;
            this.txtWorkDate.Location = new System.Drawing.Point(800, 97);
            this.txtWorkDate.Name = "txtWorkDate";
            this.txtWorkDate.ReadOnly = true;
            this.txtWorkDate.Size = new System.Drawing.Size(184, 25);
            this.txtWorkDate.TabIndex = 14;
            this.txtWorkDate.TextFormat = null;
            this.txtWorkDate.Value = "绑定到#Work_date#";
            // 
            // txtConfirmMan
            // 
            this.txtConfirmMan.BackColor = System.Drawing.Color.Transparent;
            this.txtConfirmMan.BindingName = "Confirm_man";
            this.txtConfirmMan.Caption = "Caption：";
            this.txtConfirmMan.IsMultiline = false;
            this.txtConfirmMan.Location = new System.Drawing.Point(592, 97);
            this.txtConfirmMan.Name = "txtConfirmMan";
            this.txtConfirmMan.ReadOnly = true;
            this.txtConfirmMan.Size = new System.Drawing.Size(184, 25);
            this.txtConfirmMan.TabIndex = 11;
            this.txtConfirmMan.TextFormat = null;
            this.txtConfirmMan.Value = "绑定到#Confirm_man#";
            // 
            // txtOperDate
            // 
            this.txtOperDate.BackColor = System.Drawing.Color.Transparent;
            this.txtOperDate.BindingName = "Oper_date";
            this.txtOperDate.Caption = "Caption：";
            this.txtOperDate.IsMultiline = false;
            this.txtOperDate.Location = new System.Drawing.Point(800, 64);
            this.txtOperDate.Name = "txtOperDate";
            this.txtOperDate.ReadOnly = true;
            this.txtOperDate.Size = new System.Drawing.Size(184, 25);
            this.txtOperDate.TabIndex = 13;
            this.txtOperDate.TextFormat = null;
            this.txtOperDate.Value = "绑定到#Oper_date#";
            // 
            // txtOperId
            // 
            this.txtOperId.BackColor = System.Drawing.Color.Transparent;
            this.txtOperId.BindingName = "Oper_id";
            this.txtOperId.Caption = "Caption：";
            this.txtOperId.IsMultiline = false;
            this.txtOperId.Location = new System.Drawing.Point(592, 64);
            this.txtOperId.Name = "txtOperId";
            this.txtOperId.ReadOnly = true;
            this.txtOperId.Size = new System.Drawing.Size(184, 25);
            this.txtOperId.TabIndex = 10;
            this.txtOperId.TextFormat = null;
            this.txtOperId.Value = "绑定到#Oper_id#";
            // 
            // txtSheetNo
            // 
            this.txtSheetNo.BackColor = System.Drawing.Color.Transparent;
            this.txtSheetNo.BindingName = "sheet_no";
            this.txtSheetNo.Caption = "Caption：";
            this.txtSheetNo.IsMultiline = false;
            this.txtSheetNo.Location = new System.Drawing.Point(800, 25);
            this.txtSheetNo.Name = "txtSheetNo";
            this.txtSheetNo.ReadOnly = true;
            this.txtSheetNo.Size = new System.Drawing.Size(184, 25);
            this.txtSheetNo.TabIndex = 12;
            this.txtSheetNo.TextFormat = null;
            this.txtSheetNo.Value = "绑定到#sheet_no#";
            // 
            // cbxBomBranch
            // 
            this.cbxBomBranch.BackColor = System.Drawing.Color.Transparent;
            this.cbxBomBranch.BindingName = "Bom_branch_no";
            this.cbxBomBranch.CanOpenPopupPanel = true;
            this.cbxBomBranch.CanResizePopupPanel = true;
            this.cbxBomBranch.Caption = "Caption：";
            this.cbxBomBranch.ChangeRegion = false;
            this.cbxBomBranch.DataFilterClass = "EVMETOR.Renbenor.Client.Filter.BranchFilter";
            this.cbxBomBranch.DataSource = null;
            this.cbxBomBranch.DisplayMember = "branch_no";
            this.cbxBomBranch.IsCenterPopupPanel = false;
            this.cbxBomBranch.Location = new System.Drawing.Point(24, 97);
            this.cbxBomBranch.Mapping = ((System.Collections.Generic.Dictionary<string, string>)(resources.GetObject("cbxBomBranch.Mapping")));
            this.cbxBomBranch.Name = "cbxBomBranch";
            this.cbxBomBranch.Opacity = 1D;
            this.cbxBomBranch.OpenFocused = false;
            this.cbxBomBranch.ReadOnly = false;
            this.cbxBomBranch.Size = new System.Drawing.Size(200, 21);
            this.cbxBomBranch.TabIndex = 4;
            this.cbxBomBranch.Target = null;
            this.cbxBomBranch.TextColor = System.Drawing.SystemColors.Window;
            this.cbxBomBranch.Value = null;
            this.cbxBomBranch.ValueMember = "branch_no";
            // 
            // txtBomBranchName
            // 
            this.txtBomBranchName.BackColor = System.Drawing.Color.Transparent;
            this.txtBomBranchName.BindingName = "";
            this.txtBomBranchName.Caption = "";
            this.txtBomBranchName.IsMultiline = false;
            this.txtBomBranchName.Location = new System.Drawing.Point(225, 95);
            this.txtBomBranchName.Name = "txtBomBranchName";
            this.txtBomBranchName.ReadOnly = true;
            this.txtBomBranchName.Size = new System.Drawing.Size(100, 25);
            this.txtBomBranchName.TabIndex = 5;
            this.txtBomBranchName.TextFormat = null;
            this.txtBomBranchName.Value = "";
            // 
            // FrmSheetMC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 720);
            this.Name = "FrmSheetMC";
            this.Text = "FrmSheetMC";
            this.Load += new System.EventHandler(this.FrmSheetMC_Load);
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.pnlMasterInfo.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private EVMETOR.Win.Controls.TextEdit txtBranchName;
        private ComplexCombox cbxBranch;
        private EVMETOR.Win.Controls.TextEdit txtItemName;
        private ComplexCombox cbxItemNo;
        private EVMETOR.Win.Controls.TextEdit txtItemPrice;
        private EVMETOR.Win.Controls.TextEdit txtItemQty;
        private EVMETOR.Win.Controls.TextEdit txtMemo;
        private ComplexCombox cbxOrderMan;
        private EVMETOR.Win.Controls.TextEdit txtWorkDate;
        private EVMETOR.Win.Controls.TextEdit txtConfirmMan;
        private EVMETOR.Win.Controls.TextEdit txtOperDate;
        private EVMETOR.Win.Controls.TextEdit txtOperId;
        private EVMETOR.Win.Controls.TextEdit txtSheetNo;
        private ComplexCombox cbxBomBranch;
        private EVMETOR.Win.Controls.TextEdit txtBomBranchName;


    }
}
