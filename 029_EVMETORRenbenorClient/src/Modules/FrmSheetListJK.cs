/*
 * A list form for JK sheets. The constructor sets the transaction code, the business-logic object
 * and an empty t_rm_payin_master model before building the designer controls. The overrides then
 * set up the form: InitControl picks a default date range, SetMasterSheetColumns defines the
 * master grid columns, and GetSqlWhereCondtions turns the filter controls into a
 * SheetQueryParamsEntity.
 */
using System.Collections.Generic;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Client.Common;
namespace EVMETOR.Renbenor.Client.Modules {
    public class FrmSheetListJK: EVMETOR.Renbenor.Client.FormBase.FrmSheetList {
        public FrmSheetListJK() {
            _transNo = SheetTransNo.JK;		
            _BaseSheetBll = new JKSheetMasterBll();
            _domainModel = new t_rm_payin_master();
            InitializeComponent();
        }
        protected override void InitControl() {
            // Reads the Query_Day system parameter under "000", with "30" as the default text.
            // With 30, a start date of today minus 30 days and an end date of today give a
            // one-month window.
            int newDays = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_Day", "30"));
            // These values replace the fixed dates written by the designer code.
            ucdtStart.DateValue = System.DateTime.Today.AddDays(-newDays);
            ucdtEnd.DateValue = System.DateTime.Today;
        }
        protected override List<DataColumnParm> SetMasterSheetColumns() {
            List<DataColumnParm> retValue = new List<DataColumnParm>();
            retValue.Add(new DataColumnParm("sheet_no", "单号", 130, AlignmentMethod.MiddleCenter));
            retValue.Add(new DataColumnParm("branch_no", "分店编码", 100));
            retValue.Add(new DataColumnParm("branch_name", "分店名称", 120));
            retValue.Add(new DataColumnParm("oper_id", "操作员", 100));
            retValue.Add(new DataColumnParm("oper_name", "操作员名称", 120));
            retValue.Add(new DataColumnParm("oper_date", "操作日期", 100, AlignmentMethod.MiddleCenter));
            retValue.Add(new DataColumnParm("sheet_amt", "单据金额", 80, AlignmentMethod.MiddleRight, PriceGrantType.SI));
            // Approval status shows as a combo whose items come from the system/approve_flag
            // lookup table.
            retValue.Add(new DataColumnParm("approve_flag", "审核状态", 80, ColumnType.Combo, GPubClass.GetComboTableData("system", "approve_flag")));
            retValue.Add(new DataColumnParm("memo", "备注", 200));
            return retValue;
        }
        protected override SheetQueryParamsEntity GetSqlWhereCondtions() {
            string IsApro;
            // The approved button maps to "1" and the unapproved button to "0". The remaining
            // branch covers the "all" button.
            if (rdoEn.Checked) {
                IsApro = "1";
            } else if (rdoUn.Checked) {
                IsApro = "0";
            } else {
                IsApro = string.Empty;
            }
            return new SheetQueryParamsEntity() {
                BeginDate = ucdtStart.DateValue.ToString(),
                EndDate = ucdtEnd.DateValue.ToString(),
                ApproveFlag = IsApro,
                SheetNo = txtSheetNo.Text.Trim(),
                OperID = ucscOperNo.Value.Trim(),
                TransNo = _transNo.ToString(),
                BranchNo = GVar.BranchNo
            };
        }
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region 设计器

        /// <summary>
        /// rdoUn starts checked, so the first query filters with ApproveFlag "0" unless the user
        /// picks another option.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.lbApprove = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.rdoUn = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.rdoAll = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.rdoEn = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.ucscOperNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.txtSheetNo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.pnlCondition.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.lbApprove);
            this.pnlCondition.Controls.Add(this.rdoUn);
            this.pnlCondition.Controls.Add(this.rdoAll);
            this.pnlCondition.Controls.Add(this.rdoEn);
            this.pnlCondition.Controls.Add(this.ucscOperNo);
            this.pnlCondition.Controls.Add(this.txtSheetNo);
            this.pnlCondition.Controls.Add(this.labelEx1);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.SetChildIndex(this.btnQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.labelEx1, 0);
            this.pnlCondition.Controls.SetChildIndex(this.txtSheetNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscOperNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.rdoEn, 0);
            this.pnlCondition.Controls.SetChildIndex(this.rdoAll, 0);
            this.pnlCondition.Controls.SetChildIndex(this.rdoUn, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lbApprove, 0);
            this.btnQuery.Location = new System.Drawing.Point(469, 64);
            // 
            // pnlContent
            // 
            this.pnlContent.Size = new System.Drawing.Size(1016, 720);
            // 
            // lbApprove
            // 
            this.lbApprove.AutoSize = true;
            this.lbApprove.BackColor = System.Drawing.Color.Transparent;
            this.lbApprove.Location = new System.Drawing.Point(467, 41);
            this.lbApprove.Name = "lbApprove";
            this.lbApprove.Size = new System.Drawing.Size(59, 12);
            this.lbApprove.TabIndex = 131;
            this.lbApprove.Text = "审核状态:";
            this.lbApprove.UserProperty = "";
            // 
            // rdoUn
            // 
            this.rdoUn.AutoSize = true;
            this.rdoUn.Checked = true;
            this.rdoUn.Location = new System.Drawing.Point(594, 40);
            this.rdoUn.Name = "rdoUn";
            this.rdoUn.Size = new System.Drawing.Size(59, 16);
            this.rdoUn.TabIndex = 133;
            this.rdoUn.TabStop = true;
            this.rdoUn.Text = "未审核";
            this.rdoUn.UseVisualStyleBackColor = true;
            // 
            // rdoAll
            // 
            this.rdoAll.AutoSize = true;
            this.rdoAll.Location = new System.Drawing.Point(532, 40);
            this.rdoAll.Name = "rdoAll";
            this.rdoAll.Size = new System.Drawing.Size(47, 16);
            this.rdoAll.TabIndex = 132;
            this.rdoAll.TabStop = true;
            this.rdoAll.Text = "全部";
            this.rdoAll.UseVisualStyleBackColor = true;
            // 
            // rdoEn
            // 
            this.rdoEn.AutoSize = true;
            this.rdoEn.Location = new System.Drawing.Point(670, 40);
            this.rdoEn.Name = "rdoEn";
            this.rdoEn.Size = new System.Drawing.Size(59, 16);
            this.rdoEn.TabIndex = 134;
            this.rdoEn.Text = "已审核";
            this.rdoEn.UseVisualStyleBackColor = true;
            // 
            // ucscOperNo
            // 
            this.ucscOperNo.BackValue = null;
            this.ucscOperNo.CtlWidth = 105;
            this.ucscOperNo.isButtonEnable = true;
            this.ucscOperNo.isEnable = true;
            this.ucscOperNo.Location = new System.Drawing.Point(232, 62);
            this.ucscOperNo.MuteChoose = false;
            this.ucscOperNo.Name = "ucscOperNo";
            this.ucscOperNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Oper;
            this.ucscOperNo.Size = new System.Drawing.Size(205, 25);
            this.ucscOperNo.TabIndex = 130;
            this.ucscOperNo.Title = "操 作 员:";
            this.ucscOperNo.TitleIsVisble = true;
            this.ucscOperNo.Value = "";
            // 
            // txtSheetNo
            // 
            this.txtSheetNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtSheetNo.Location = new System.Drawing.Point(297, 37);
            this.txtSheetNo.Name = "txtSheetNo";
            this.txtSheetNo.Size = new System.Drawing.Size(138, 21);
            this.txtSheetNo.TabIndex = 129;
            this.txtSheetNo.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(237, 41);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(59, 12);
            this.labelEx1.TabIndex = 128;
            this.labelEx1.Text = "单    号:";
            this.labelEx1.UserProperty = "";
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 130;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2011, 9, 21, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(17, 37);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(208, 24);
            this.ucdtStart.TabIndex = 125;
            this.ucdtStart.Title = "开始时间:";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 130;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2011, 10, 19, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(17, 63);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(208, 24);
            this.ucdtEnd.TabIndex = 126;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // FrmSheetListBO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 720);
            this.Name = "FrmSheetListBO";
            this.Text = "分店费用单";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// This container holds the designer-created controls and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private EVMETOR.Win.Controls.LabelEx lbApprove;
        private EVMETOR.Renbenor.ExControls.RadioButtonEx rdoUn;
        private EVMETOR.Renbenor.ExControls.RadioButtonEx rdoAll;
        private EVMETOR.Renbenor.ExControls.RadioButtonEx rdoEn;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucscOperNo;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtSheetNo;
        private EVMETOR.Win.Controls.LabelEx labelEx1;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtStart;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtEnd;
    }
}
