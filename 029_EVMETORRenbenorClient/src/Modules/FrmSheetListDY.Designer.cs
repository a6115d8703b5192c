using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using LabelEx = EVMETOR.Win.Controls.LabelEx;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.FormBase;
using FrmSheetList=EVMETOR.Renbenor.Client.FormBase.FrmSheetList;

namespace EVMETOR.Renbenor.Client.Modules
{
    public class FrmSheetListDY : FrmSheetList
	{
        private IContainer components = null;
        private LabelEx lbApprove;
        private RadioButtonEx rdoUn;
        private RadioButtonEx rdoAll;
        private RadioButtonEx rdoEn;
        private UCSearchCode ucscOperNo;
        private TextBoxEx txtSheetNo;
        private LabelEx labelEx1;
        private UCSearchCode ucscBranch;
        private UCDateTime ucdtStart;
        private UCDateTime ucdtEnd;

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
            this.lbApprove = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.rdoUn = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.rdoAll = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.rdoEn = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.ucscOperNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.txtSheetNo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucscBranch = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.pnlCondition.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblConditionTitle
            // 
            this.lblConditionTitle.Size = new System.Drawing.Size(992, 20);
            // 
            // lblSheetListTitle
            // 
            this.lblSheetListTitle.Size = new System.Drawing.Size(992, 20);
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
            this.pnlCondition.Controls.Add(this.ucscBranch);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Size = new System.Drawing.Size(994, 115);
            this.pnlCondition.Controls.SetChildIndex(this.btnQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscBranch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.labelEx1, 0);
            this.pnlCondition.Controls.SetChildIndex(this.txtSheetNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscOperNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.rdoEn, 0);
            this.pnlCondition.Controls.SetChildIndex(this.rdoAll, 0);
            this.pnlCondition.Controls.SetChildIndex(this.rdoUn, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lbApprove, 0);
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(638, 41);
            // 
            // pnlContent
            // 
            this.pnlContent.Size = new System.Drawing.Size(1000, 598);
            // 
            // lbApprove
            // 
            this.lbApprove.AutoSize = true;
            this.lbApprove.BackColor = System.Drawing.Color.Transparent;
            this.lbApprove.Location = new System.Drawing.Point(427, 72);
            this.lbApprove.Name = "lbApprove";
            this.lbApprove.Size = new System.Drawing.Size(59, 12);
            this.lbApprove.TabIndex = 111;
            this.lbApprove.Text = "审核状态:";
            this.lbApprove.UserProperty = "";
            // 
            // rdoUn
            // 
            this.rdoUn.AutoSize = true;
            this.rdoUn.Checked = true;
            this.rdoUn.Location = new System.Drawing.Point(561, 70);
            this.rdoUn.Name = "rdoUn";
            this.rdoUn.Size = new System.Drawing.Size(59, 16);
            this.rdoUn.TabIndex = 113;
            this.rdoUn.TabStop = true;
            this.rdoUn.Text = "未审核";
            this.rdoUn.UseVisualStyleBackColor = true;
            // 
            // rdoAll
            // 
            this.rdoAll.AutoSize = true;
            this.rdoAll.Location = new System.Drawing.Point(492, 70);
            this.rdoAll.Name = "rdoAll";
            this.rdoAll.Size = new System.Drawing.Size(47, 16);
            this.rdoAll.TabIndex = 112;
            this.rdoAll.TabStop = true;
            this.rdoAll.Text = "全部";
            this.rdoAll.UseVisualStyleBackColor = true;
            // 
            // rdoEn
            // 
            this.rdoEn.AutoSize = true;
            this.rdoEn.Location = new System.Drawing.Point(641, 70);
            this.rdoEn.Name = "rdoEn";
            this.rdoEn.Size = new System.Drawing.Size(59, 16);
            this.rdoEn.TabIndex = 114;
            this.rdoEn.Text = "已审核";
            this.rdoEn.UseVisualStyleBackColor = true;
            // 
            // ucscOperNo
            // 
            this.ucscOperNo.BackValue = null;
            this.ucscOperNo.CodeName = null;
            this.ucscOperNo.CtlWidth = 105;
            this.ucscOperNo.isButtonEnable = true;
            this.ucscOperNo.isEnable = true;
            this.ucscOperNo.Location = new System.Drawing.Point(210, 64);
            this.ucscOperNo.MuteChoose = false;
            this.ucscOperNo.Name = "ucscOperNo";
            this.ucscOperNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.OPER_ID;
            this.ucscOperNo.ShowName = false;
            this.ucscOperNo.Size = new System.Drawing.Size(205, 25);
            this.ucscOperNo.TabIndex = 110;
            this.ucscOperNo.Title = "操 作 员:";
            this.ucscOperNo.TitleIsVisble = true;
            this.ucscOperNo.Value = "";
            // 
            // txtSheetNo
            // 
            this.txtSheetNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtSheetNo.Location = new System.Drawing.Point(275, 39);
            this.txtSheetNo.Name = "txtSheetNo";
            this.txtSheetNo.Size = new System.Drawing.Size(138, 21);
            this.txtSheetNo.TabIndex = 109;
            this.txtSheetNo.TextType = EVMETOR.Renbenor.ExControls.InputType.Letter;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(215, 43);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(59, 12);
            this.labelEx1.TabIndex = 108;
            this.labelEx1.Text = "单    号:";
            this.labelEx1.UserProperty = "";
            // 
            // ucscBranch
            // 
            this.ucscBranch.BackValue = null;
            this.ucscBranch.CodeName = null;
            this.ucscBranch.CtlWidth = 105;
            this.ucscBranch.isButtonEnable = true;
            this.ucscBranch.isEnable = true;
            this.ucscBranch.Location = new System.Drawing.Point(422, 39);
            this.ucscBranch.MuteChoose = false;
            this.ucscBranch.Name = "ucscBranch";
            this.ucscBranch.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.BRANCH_NO;
            this.ucscBranch.ShowName = false;
            this.ucscBranch.Size = new System.Drawing.Size(210, 23);
            this.ucscBranch.TabIndex = 107;
            this.ucscBranch.Title = "要货仓库:";
            this.ucscBranch.TitleIsVisble = true;
            this.ucscBranch.Value = "";
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 130;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2011, 9, 21, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(8, 39);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(208, 24);
            this.ucdtStart.TabIndex = 105;
            this.ucdtStart.Title = "开始时间:";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 130;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2011, 10, 8, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(8, 65);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(208, 24);
            this.ucdtEnd.TabIndex = 106;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // FrmSheetListDY
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 598);
            this.Name = "FrmSheetListDY";
            this.Text = "调货申请单";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// 通过单据类型初始化
        /// </summary>
        public FrmSheetListDY()
		{
            _transNo = SheetTransNo.DY;
            _BaseSheetBll = new PMSheetMasterBll();
            _domainModel = new t_pm_sheet_master();
            InitializeComponent();
        }

		public FrmSheetListDY(string sheetNo)
			: this()
		{
			_sheetNo = sheetNo;
        }

        protected override List<DataColumnParm> SetMasterSheetColumns()
        {
            List<DataColumnParm> columns = new List<DataColumnParm>()
            {
                new DataColumnParm("approve_flag", "审核状态", 100, ColumnType.ComboBox, GPubClass.GetComboTableData("system", "approve_flag")),
                new DataColumnParm("order_status", "单据状态", 100, ColumnType.ComboBox, GPubClass.GetComboTableData("t_pm_sheet_master_dy", "order_status")),
                new DataColumnParm("sheet_no", "单号", 130, AlignmentMethod.Center),
                new DataColumnParm("branch_no", "申请仓库编码", 100),
                new DataColumnParm("branch_name", "申请仓库名称", 150),
                new DataColumnParm("d_branch_no", "发货分店编码", 100),
                new DataColumnParm("d_branch_name", "发货分店名称", 150),
                new DataColumnParm("oper_id", "操作员"),
                new DataColumnParm("oper_name", "操作员名称"),
                new DataColumnParm("oper_date", "操作日期", 120, AlignmentMethod.Center),
                new DataColumnParm("sheet_amt", "单据金额", 100, AlignmentMethod.Right, GlobalFormatType.Money, PriceGrantType.InPrice),
                new DataColumnParm("memo", "备注", 200),
            };
            return columns;
        }

        protected override void InitControl()
        {
            int queryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_Day", "30"));
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-queryDay);
            this.ucdtEnd.DateValue = DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            string approveflag;
            if (this.rdoEn.Checked)
            {
                approveflag = "1";
            }
            else if (this.rdoUn.Checked)
            {
                approveflag = "0";
            }
            else
            {
                approveflag = string.Empty;
            }

            return new SheetQueryParamsEntity
            {
                BeginDate = this.ucdtStart.DateValue.ToString(),
                EndDate = this.ucdtEnd.DateValue.ToString(),
                ApproveFlag = approveflag,
                BranchNo = this.ucscBranch.Value.Trim(),
                SheetNo = this.txtSheetNo.Text.Trim(),
                OperID = this.ucscOperNo.Value.Trim(),
                TransNo = _transNo.ToString()
            };
        }
    }
}
