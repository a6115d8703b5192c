using System;
using LabelEx = EVMETOR.Win.Controls.LabelEx;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.ExControls;

using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormBase;
namespace EVMETOR.Renbenor.Client.Modules
{
    public partial class FrmSystemSetting : FrmSetting
    {
        #region 属性声明
        /// <summary>
        /// 必须的设计师变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TreeView tvMain;

        private TabControlNav tcnMain;
        private TabPage tpSheet;

        private CheckBoxEx chkSheetPaperSize;
        private LabelEx labelEx1;
        private NumericUpDown nudSheetDefQueryItemCnt;
        private Label label1;
        private TabPage tpKzSet;
        private Label label3;
        private Label label2;
        private TextBoxEx txtKzKeyT;
        private TextBoxEx txtKzMerchantID;
        #endregion

        #region Windows 窗体设计器生成的代码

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
            System.Windows.Forms.TreeNode treeNode19 = new System.Windows.Forms.TreeNode("单据设置");
            this.tvMain = new System.Windows.Forms.TreeView();
            this.tcnMain = new EVMETOR.Renbenor.ExControls.TabControlNav();
            this.tpSheet = new System.Windows.Forms.TabPage();
            this.nudSheetDefQueryItemCnt = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.chkSheetPaperSize = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.tpKzSet = new System.Windows.Forms.TabPage();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtKzKeyT = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtKzMerchantID = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.pnlMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.tcnMain.SuspendLayout();
            this.tpSheet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSheetDefQueryItemCnt)).BeginInit();
            this.tpKzSet.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.tcnMain);
            this.pnlMain.Controls.Add(this.tvMain);
            this.pnlMain.Size = new System.Drawing.Size(750, 420);
            // 
            // pnlFooter
            // 
            this.pnlFooter.Location = new System.Drawing.Point(0, 469);
            this.pnlFooter.Size = new System.Drawing.Size(750, 49);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(667, 14);
            this.btnClose.Visible = true;
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(750, 49);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(577, 14);
            // 
            // btnDefault
            // 
            this.btnDefault.Location = new System.Drawing.Point(485, 14);
            this.btnDefault.Visible = false;
            // 
            // lblNote
            // 
            this.lblNote.Size = new System.Drawing.Size(53, 12);
            this.lblNote.Text = "外设设置";
            this.lblNote.Visible = false;
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(57, 12);
            this.lblTitle.Text = "系统设置";
            // 
            // tvMain
            // 
            this.tvMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvMain.Cursor = System.Windows.Forms.Cursors.Default;
            this.tvMain.FullRowSelect = true;
            this.tvMain.HideSelection = false;
            this.tvMain.HotTracking = true;
            this.tvMain.ItemHeight = 20;
            this.tvMain.Location = new System.Drawing.Point(10, 8);
            this.tvMain.Name = "tvMain";
            treeNode19.Name = "tvSheet";
            treeNode19.Text = "单据设置";
            this.tvMain.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode19});
            this.tvMain.ShowLines = false;
            this.tvMain.Size = new System.Drawing.Size(130, 404);
            this.tvMain.TabIndex = 9;
            this.tvMain.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvMain_AfterSelect);
            // 
            // tcnMain
            // 
            this.tcnMain.Controls.Add(this.tpSheet);
            this.tcnMain.Controls.Add(this.tpKzSet);
            this.tcnMain.DisplayStyle = EVMETOR.Renbenor.ExControls.TabStyle.TabControl;
            this.tcnMain.DisplayStyleProvider.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.tcnMain.DisplayStyleProvider.BorderColorHot = System.Drawing.SystemColors.ControlDark;
            this.tcnMain.DisplayStyleProvider.BorderColorSelected = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.tcnMain.DisplayStyleProvider.CloserColor = System.Drawing.Color.DarkGray;
            this.tcnMain.DisplayStyleProvider.FocusTrack = true;
            this.tcnMain.DisplayStyleProvider.HotTrack = true;
            this.tcnMain.DisplayStyleProvider.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tcnMain.DisplayStyleProvider.Opacity = 1F;
            this.tcnMain.DisplayStyleProvider.Overlap = 0;
            this.tcnMain.DisplayStyleProvider.Padding = new System.Drawing.Point(6, 3);
            this.tcnMain.DisplayStyleProvider.Radius = 2;
            this.tcnMain.DisplayStyleProvider.ShowTabCloser = false;
            this.tcnMain.DisplayStyleProvider.TextColor = System.Drawing.SystemColors.ControlText;
            this.tcnMain.DisplayStyleProvider.TextColorDisabled = System.Drawing.SystemColors.ControlDark;
            this.tcnMain.DisplayStyleProvider.TextColorSelected = System.Drawing.SystemColors.ControlText;
            this.tcnMain.HotTrack = true;
            this.tcnMain.ItemSize = new System.Drawing.Size(78, 21);
            this.tcnMain.Location = new System.Drawing.Point(146, 8);
            this.tcnMain.Name = "tcnMain";
            this.tcnMain.SelectedIndex = 0;
            this.tcnMain.Size = new System.Drawing.Size(601, 404);
            this.tcnMain.TabIndex = 10;
            // 
            // tpSheet
            // 
            this.tpSheet.Controls.Add(this.nudSheetDefQueryItemCnt);
            this.tpSheet.Controls.Add(this.label1);
            this.tpSheet.Controls.Add(this.labelEx1);
            this.tpSheet.Controls.Add(this.chkSheetPaperSize);
            this.tpSheet.Location = new System.Drawing.Point(4, 26);
            this.tpSheet.Name = "tpSheet";
            this.tpSheet.Padding = new System.Windows.Forms.Padding(3);
            this.tpSheet.Size = new System.Drawing.Size(593, 374);
            this.tpSheet.TabIndex = 0;
            this.tpSheet.Text = "单据设置   ";
            this.tpSheet.UseVisualStyleBackColor = true;
            // 
            // nudSheetDefQueryItemCnt
            // 
            this.nudSheetDefQueryItemCnt.Location = new System.Drawing.Point(244, 62);
            this.nudSheetDefQueryItemCnt.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudSheetDefQueryItemCnt.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudSheetDefQueryItemCnt.Name = "nudSheetDefQueryItemCnt";
            this.nudSheetDefQueryItemCnt.Size = new System.Drawing.Size(54, 21);
            this.nudSheetDefQueryItemCnt.TabIndex = 3;
            this.nudSheetDefQueryItemCnt.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 64);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(197, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "单据录入商品，模糊匹配最大记录数";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(44, 41);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(293, 12);
            this.labelEx1.TabIndex = 1;
            this.labelEx1.Text = "一次纸张格式作为默认纸张，下次打印时才不会提示）";
            this.labelEx1.UserProperty = "";
            // 
            // chkSheetPaperSize
            // 
            this.chkSheetPaperSize.AutoSize = true;
            this.chkSheetPaperSize.BackColor = System.Drawing.Color.Transparent;
            this.chkSheetPaperSize.Location = new System.Drawing.Point(26, 27);
            this.chkSheetPaperSize.Name = "chkSheetPaperSize";
            this.chkSheetPaperSize.Size = new System.Drawing.Size(552, 16);
            this.chkSheetPaperSize.TabIndex = 0;
            this.chkSheetPaperSize.Text = "单据打印前需进行纸张选择（注意：即使不勾选此选项，单据首次打印时，仍需在纸张选择界面选择";
            this.chkSheetPaperSize.UseVisualStyleBackColor = true;
            // 
            // tpKzSet
            // 
            this.tpKzSet.Controls.Add(this.label3);
            this.tpKzSet.Controls.Add(this.label2);
            this.tpKzSet.Controls.Add(this.txtKzKeyT);
            this.tpKzSet.Controls.Add(this.txtKzMerchantID);
            this.tpKzSet.Location = new System.Drawing.Point(4, 26);
            this.tpKzSet.Name = "tpKzSet";
            this.tpKzSet.Padding = new System.Windows.Forms.Padding(3);
            this.tpKzSet.Size = new System.Drawing.Size(593, 374);
            this.tpKzSet.TabIndex = 1;
            this.tpKzSet.Text = "客至参数";
            this.tpKzSet.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(47, 65);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(101, 12);
            this.label3.TabIndex = 3;
            this.label3.Text = "客至门店支付密钥";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(47, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "客至商户编号";
            // 
            // txtKzKeyT
            // 
            this.txtKzKeyT.Location = new System.Drawing.Point(152, 62);
            this.txtKzKeyT.Name = "txtKzKeyT";
            this.txtKzKeyT.Size = new System.Drawing.Size(161, 21);
            this.txtKzKeyT.TabIndex = 1;
            // 
            // txtKzMerchantID
            // 
            this.txtKzMerchantID.Location = new System.Drawing.Point(152, 30);
            this.txtKzMerchantID.Name = "txtKzMerchantID";
            this.txtKzMerchantID.Size = new System.Drawing.Size(161, 21);
            this.txtKzMerchantID.TabIndex = 0;
            // 
            // FrmSystemSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(750, 518);
            this.Name = "FrmSystemSetting";
            this.Text = "FrmMivotorSettingForDevice";
            this.Load += new System.EventHandler(this.FrmMivotorSettingForDevice_Load);
            this.pnlMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.tcnMain.ResumeLayout(false);
            this.tpSheet.ResumeLayout(false);
            this.tpSheet.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSheetDefQueryItemCnt)).EndInit();
            this.tpKzSet.ResumeLayout(false);
            this.tpKzSet.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
