/*
 * Shows a list of sheets handled by IMCheckMasterBll, filtered by date range, branch, check batch
 * and sheet number, with the approve flag fixed at "0". The constructor gives the FrmSheetList
 * base its transaction code, business object and model, then builds the filter controls.
 * InitControl seeds the dates and branch, SetMasterSheetColumns maps fields to grid columns, and
 * GetSqlWhereCondtions reads the filter panel into a SheetQueryParamsEntity.
 */
namespace EVMETOR.FOOD.Client.Modules
{
    using System;
    using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
    using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
    using LabelEx = EVMETOR.Win.Controls.LabelEx;
    using EVMETOR.FOOD.Client.FormBase;
    using EVMETOR.FOOD.BLL;
    using EVMETOR.FOOD.Common;
    using EVMETOR.Renbenor.Util;
    using EVMETOR.FOOD.Model;
    using EVMETOR.Renbenor.ExControls;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class FrmSheetListCR : FrmSheetList
    {
        #region Designer

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Free-text sheet number filter; its trimmed text is sent as SheetNo.
        /// </summary>
        private TextBoxEx txtSheetNo;
        private LabelEx labelEx1;
        private Client.UControls.UCSearchCode ucCheckNo;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtStart;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtEnd;
        /// <summary>
        /// Branch filter, disabled in the designer, so its value comes from InitControl rather than
        /// from the user.
        /// </summary>
        private Client.UControls.UCSearchCodeName ucBranchNo;

        #region ctor

        public FrmSheetListCR()
        {
            // Set before InitializeComponent so the transaction code, business object and model
            // are in place before any control exists.
            this._transNo = SheetTransNo.CR;
            this._BaseSheetBll = new IMCheckMasterBll();
            this._domainModel = new t_im_check_master();
            InitializeComponent();
        }
        #endregion

        #region overrides
        protected override void InitControl()
        {
            // Query_Day is read from parameter group "000" with "30" as the default text; with 30,
            // the start date becomes today minus 30 days and the end date today.
            int queryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_Day", "30"));
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-queryDay);
            this.ucdtEnd.DateValue = DateTime.Today;
            this.ucBranchNo.RealValue = GVar.BranchNo;
        }
        protected override List<object> SetMasterSheetColumns()
        {
            return new List<object>(){
                new DataColumnParm("sheet_no", "单号",130,AlignmentMethod.Center),
                new DataColumnParm("branch_no", "仓库编码"),
                new DataColumnParm("branch_name", "仓库名称",150),
                new DataColumnParm("check_no", "盘点批号",150),
                new DataColumnParm("oper_id", "操作员"),
                new DataColumnParm("oper_name", "操作员名称"),
                new DataColumnParm("oper_date", "操作日期",120,AlignmentMethod.Center),
                new DataColumnParm("meno", "备注",200)
            };
        }
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // ApproveFlag is fixed at "0", so this form has no approval choice; dates go out as
            // DateTime.ToString text in the current culture's format, and each text filter is
            // trimmed.
            return new SheetQueryParamsEntity
            {
                BeginDate = this.ucdtStart.DateValue.ToString(),
                EndDate = this.ucdtEnd.DateValue.ToString(),
                ApproveFlag = "0",
                BranchNo = this.ucBranchNo.Value.Trim(),
                CheckNo = this.ucCheckNo.Value.Trim(),
                SheetNo = this.txtSheetNo.Text.Trim()
            };
        }
        #endregion

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Components created with the container, such as txtSheetNo and labelEx1, are released
            // only on an explicit dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtSheetNo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucCheckNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucBranchNo = new EVMETOR.FOOD.Client.UControls.UCSearchCodeName();
            this.pnlCondition.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblConditionTitle
            // 
            this.lblConditionTitle.Size = new System.Drawing.Size(607, 20);
            // 
            // lblSheetListTitle
            // 
            this.lblSheetListTitle.Size = new System.Drawing.Size(607, 25);
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucBranchNo);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucCheckNo);
            this.pnlCondition.Controls.Add(this.txtSheetNo);
            this.pnlCondition.Controls.Add(this.labelEx1);
            this.pnlCondition.Size = new System.Drawing.Size(609, 87);
            this.pnlCondition.Controls.SetChildIndex(this.btnQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.labelEx1, 0);
            this.pnlCondition.Controls.SetChildIndex(this.txtSheetNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucCheckNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNo, 0);
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(412, 55);
            this.btnQuery.Size = new System.Drawing.Size(62, 23);
            // 
            // btnESC
            // 
            this.btnESC.Location = new System.Drawing.Point(515, -1);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(407, 0);
            // 
            // pnlContent
            // 
            this.pnlContent.Size = new System.Drawing.Size(615, 377);
            // 
            // txtSheetNo
            // 
            this.txtSheetNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtSheetNo.Location = new System.Drawing.Point(470, 31);
            this.txtSheetNo.Name = "txtSheetNo";
            this.txtSheetNo.Size = new System.Drawing.Size(85, 21);
            this.txtSheetNo.TabIndex = 53;
            this.txtSheetNo.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(409, 35);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(59, 12);
            this.labelEx1.TabIndex = 52;
            this.labelEx1.Text = "单    号:";
            this.labelEx1.UserProperty = "";
            // 
            // ucCheckNo
            // 
            this.ucCheckNo.BackValue = null;
            this.ucCheckNo.CtlWidth = 110;
            this.ucCheckNo.isButtonEnable = true;
            this.ucCheckNo.isEnable = true;
            this.ucCheckNo.Location = new System.Drawing.Point(180, 30);
            this.ucCheckNo.MuteChoose = false;
            this.ucCheckNo.Name = "ucCheckNo";
            this.ucCheckNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.CheckNo;
            this.ucCheckNo.Size = new System.Drawing.Size(209, 24);
            this.ucCheckNo.TabIndex = 55;
            this.ucCheckNo.Title = "盘点批号:";
            this.ucCheckNo.TitleIsVisble = true;
            this.ucCheckNo.Value = "";
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 90;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2011, 9, 21, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(9, 30);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(160, 24);
            this.ucdtStart.TabIndex = 61;
            this.ucdtStart.Title = "开始时间:";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 90;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2011, 10, 7, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(9, 55);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(160, 24);
            this.ucdtEnd.TabIndex = 62;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // ucBranchNo
            // 
            this.ucBranchNo.Ctl1Width = 107;
            this.ucBranchNo.Ctl2Width = 0;
            this.ucBranchNo.isButtonEnable = false;
            this.ucBranchNo.isEnable = false;
            this.ucBranchNo.IsValidate = false;
            this.ucBranchNo.Location = new System.Drawing.Point(182, 56);
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.ObjName = "";
            this.ucBranchNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Branch;
            this.ucBranchNo.Size = new System.Drawing.Size(206, 23);
            this.ucBranchNo.TabIndex = 105;
            this.ucBranchNo.Title = "仓    库:";
            this.ucBranchNo.Value = "";
            // 
            // FrmSheetListCR
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(615, 377);
            this.Name = "FrmSheetListCR";
            this.Text = "FrmSheetListCR";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
