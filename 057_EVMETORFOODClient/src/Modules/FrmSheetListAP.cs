/*
 * A sheet list form for transaction type AP, the branch request sheets (分店要货申请单). It plugs into
 * FrmSheetList by overriding its hooks. The constructor sets the transaction number, the
 * business-logic object and the domain model before the designer controls are built.
 * SetMasterSheetColumns declares the grid columns. InitControl sets the default date range.
 * GetSqlWhereCondtions turns the filter controls into a query-parameter object. InitSheet hides
 * the approval-opinion column unless a system parameter enables it.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using LabelEx = EVMETOR.Win.Controls.LabelEx;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
    public class FrmSheetListAP : FormBase.FrmSheetList
    {
        #region Designer

        private System.ComponentModel.IContainer components;
        private UCDateTime ucdtStart;
        private UCDateTime ucdtEnd;
        private UCSearchCode ucscOperNo;
        private TextBoxEx txtSheetNo;
        private LabelEx labelEx1;
        private UCSearchCode ucscBranch;
        private LabelEx lbApprove;
        private RadioButtonEx rdoUn;
        private RadioButtonEx rdoAll;
        private RadioButtonEx rdoEn;
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer dates written here are replaced at runtime by InitControl. Calling
        /// SetChildIndex(…, 0) repeatedly leaves the last one set, lbApprove, at the front of the
        /// z-order.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            lbApprove = new LabelEx(components);
            rdoUn = new RadioButtonEx(components);
            rdoAll = new RadioButtonEx(components);
            rdoEn = new RadioButtonEx(components);
            ucscOperNo = new UCSearchCode();
            txtSheetNo = new TextBoxEx(components);
            labelEx1 = new LabelEx(components);
            ucscBranch = new UCSearchCode();
            ucdtStart = new UCDateTime();
            ucdtEnd = new UCDateTime();
            pnlCondition.SuspendLayout();
            pnlContent.SuspendLayout();
            SuspendLayout();
            // 
            // lblConditionTitle
            // 
            lblConditionTitle.Size = new System.Drawing.Size(660, 20);
            // 
            // lblSheetListTitle
            // 
            lblSheetListTitle.Size = new System.Drawing.Size(660, 25);
            // 
            // pnlCondition
            // 
            pnlCondition.Controls.Add(lbApprove);
            pnlCondition.Controls.Add(rdoUn);
            pnlCondition.Controls.Add(rdoAll);
            pnlCondition.Controls.Add(rdoEn);
            pnlCondition.Controls.Add(ucscOperNo);
            pnlCondition.Controls.Add(txtSheetNo);
            pnlCondition.Controls.Add(labelEx1);
            pnlCondition.Controls.Add(ucscBranch);
            pnlCondition.Controls.Add(ucdtStart);
            pnlCondition.Controls.Add(ucdtEnd);
            pnlCondition.Size = new System.Drawing.Size(662, 115);
            pnlCondition.Controls.SetChildIndex(btnQuery, 0);
            pnlCondition.Controls.SetChildIndex(lblConditionTitle, 0);
            pnlCondition.Controls.SetChildIndex(ucdtEnd, 0);
            pnlCondition.Controls.SetChildIndex(ucdtStart, 0);
            pnlCondition.Controls.SetChildIndex(ucscBranch, 0);
            pnlCondition.Controls.SetChildIndex(labelEx1, 0);
            pnlCondition.Controls.SetChildIndex(txtSheetNo, 0);
            pnlCondition.Controls.SetChildIndex(ucscOperNo, 0);
            pnlCondition.Controls.SetChildIndex(rdoEn, 0);
            pnlCondition.Controls.SetChildIndex(rdoAll, 0);
            pnlCondition.Controls.SetChildIndex(rdoUn, 0);
            pnlCondition.Controls.SetChildIndex(lbApprove, 0);
            // 
            // btnQuery
            // 
            btnQuery.Location = new System.Drawing.Point(581, 39);
            // 
            // btnESC
            // 
            btnESC.Location = new System.Drawing.Point(576, 2);
            // 
            // btnOk
            // 
            btnOk.Location = new System.Drawing.Point(468, 3);
            // 
            // pnlContent
            // 
            pnlContent.Size = new System.Drawing.Size(668, 458);
            // 
            // lbApprove
            // 
            lbApprove.AutoSize = true;
            lbApprove.BackColor = System.Drawing.Color.Transparent;
            lbApprove.Location = new System.Drawing.Point(376, 72);
            lbApprove.Name = "lbApprove";
            lbApprove.Size = new System.Drawing.Size(59, 12);
            lbApprove.TabIndex = 111;
            lbApprove.Text = "审核状态:";
            lbApprove.UserProperty = "";
            // 
            // rdoUn
            // 
            rdoUn.AutoSize = true;
            rdoUn.Checked = true;
            rdoUn.Location = new System.Drawing.Point(487, 70);
            rdoUn.Name = "rdoUn";
            rdoUn.Size = new System.Drawing.Size(59, 16);
            rdoUn.TabIndex = 113;
            rdoUn.TabStop = true;
            rdoUn.Text = "未审核";
            rdoUn.UseVisualStyleBackColor = true;
            // 
            // rdoAll
            // 
            rdoAll.AutoSize = true;
            rdoAll.Location = new System.Drawing.Point(437, 70);
            rdoAll.Name = "rdoAll";
            rdoAll.Size = new System.Drawing.Size(47, 16);
            rdoAll.TabIndex = 112;
            rdoAll.TabStop = true;
            rdoAll.Text = "全部";
            rdoAll.UseVisualStyleBackColor = true;
            // 
            // rdoEn
            // 
            rdoEn.AutoSize = true;
            rdoEn.Location = new System.Drawing.Point(548, 70);
            rdoEn.Name = "rdoEn";
            rdoEn.Size = new System.Drawing.Size(59, 16);
            rdoEn.TabIndex = 114;
            rdoEn.Text = "已审核";
            rdoEn.UseVisualStyleBackColor = true;
            // 
            // ucscOperNo
            // 
            ucscOperNo.BackValue = null;
            ucscOperNo.CtlWidth = 85;
            ucscOperNo.isButtonEnable = true;
            ucscOperNo.isEnable = true;
            ucscOperNo.Location = new System.Drawing.Point(171, 64);
            ucscOperNo.MuteChoose = false;
            ucscOperNo.Name = "ucscOperNo";
            ucscOperNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.OperCode;
            ucscOperNo.Size = new System.Drawing.Size(190, 25);
            ucscOperNo.TabIndex = 110;
            ucscOperNo.Title = "操 作 员:";
            ucscOperNo.TitleIsVisble = true;
            ucscOperNo.Value = "";
            // 
            // txtSheetNo
            // 
            txtSheetNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            txtSheetNo.Location = new System.Drawing.Point(235, 39);
            txtSheetNo.Name = "txtSheetNo";
            txtSheetNo.Size = new System.Drawing.Size(118, 21);
            txtSheetNo.TabIndex = 109;
            txtSheetNo.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            // 
            // labelEx1
            // 
            labelEx1.AutoSize = true;
            labelEx1.BackColor = System.Drawing.Color.Transparent;
            labelEx1.Location = new System.Drawing.Point(173, 43);
            labelEx1.Name = "labelEx1";
            labelEx1.Size = new System.Drawing.Size(59, 12);
            labelEx1.TabIndex = 108;
            labelEx1.Text = "单    号:";
            labelEx1.UserProperty = "";
            // 
            // ucscBranch
            // 
            ucscBranch.BackValue = null;
            ucscBranch.CtlWidth = 85;
            ucscBranch.isButtonEnable = true;
            ucscBranch.isEnable = true;
            ucscBranch.Location = new System.Drawing.Point(370, 39);
            ucscBranch.MuteChoose = false;
            ucscBranch.Name = "ucscBranch";
            ucscBranch.SearchFlag = (EVMETOR.FOOD.Common.SearchCodeFlag.Branch | EVMETOR.FOOD.Common.SearchCodeFlag.UsableBranch);
            ucscBranch.Size = new System.Drawing.Size(190, 23);
            ucscBranch.TabIndex = 107;
            ucscBranch.Title = "发货分店:";
            ucscBranch.TitleIsVisble = true;
            ucscBranch.Value = "";
            // 
            // ucdtStart
            // 
            ucdtStart.CtlWidth = 85;
            ucdtStart.CustomFormat = "yyyy-MM-dd";
            ucdtStart.DateValue = new DateTime(2011, 9, 21, 0, 0, 0, 0);
            ucdtStart.EndDate = false;
            ucdtStart.Format = DateTimePickerFormat.Custom;
            ucdtStart.IsEnable = true;
            ucdtStart.Location = new System.Drawing.Point(5, 38);
            ucdtStart.Name = "ucdtStart";
            ucdtStart.Size = new System.Drawing.Size(208, 24);
            ucdtStart.TabIndex = 105;
            ucdtStart.Title = "开始时间:";
            // 
            // ucdtEnd
            // 
            ucdtEnd.CtlWidth = 85;
            ucdtEnd.CustomFormat = "yyyy-MM-dd";
            ucdtEnd.DateValue = new DateTime(2011, 10, 10, 23, 59, 59, 0);
            ucdtEnd.EndDate = true;
            ucdtEnd.Format = DateTimePickerFormat.Custom;
            ucdtEnd.IsEnable = true;
            ucdtEnd.Location = new System.Drawing.Point(5, 64);
            ucdtEnd.Name = "ucdtEnd";
            ucdtEnd.Size = new System.Drawing.Size(208, 24);
            ucdtEnd.TabIndex = 106;
            ucdtEnd.Title = "结束时间:";
            // 
            // FrmSheetListAP
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(668, 458);
            Name = "FrmSheetListAP";
            Text = "分店要货申请单";
            pnlCondition.ResumeLayout(false);
            pnlCondition.PerformLayout();
            pnlContent.ResumeLayout(false);
            ResumeLayout(false);

        }

        #endregion

        public FrmSheetListAP()
        {
            _transNo = SheetTransNo.AP;
            _BaseSheetBll = new IMSheetMasterBll();
            _domainModel = new t_im_sheet_master();
            InitializeComponent();
        }

        /// <summary>
        /// Runs the full default setup first, so _sheetNo is the only thing this overload adds.
        /// </summary>
        public FrmSheetListAP(string sheetNo)
            : this()
        {
            _sheetNo = sheetNo;
        }

        protected override List<object> SetMasterSheetColumns()
        {
            // Dictionary-combobox columns get their display text from lookup data keyed by table
            // and field. The amount column uses money formatting tied to the purchase-price grant.
            return new List<object>
                    {
                        new DataColumnParm("approve_flag", "审核状态", 100,
                                           ColumnControl.DictionaryCombobox,
                                           GPubClass.GetComboTableData("system", "approve_flag")),

                        new DataColumnParm("other_appr_flag", "审批意见", 100,
                                           ColumnControl.DictionaryCombobox,
                                           GPubClass.GetComboTableData("t_im_sheet_master",
                                                                       "other_appr_flag")),

                        new DataColumnParm("order_status", "单据状态", 100, ColumnControl.DictionaryCombobox,
                                           GPubClass.GetComboTableData("t_im_sheet_master",
                                                                       "order_status")),

                        new DataColumnParm("sheet_no", "单号", 130, AlignmentMethod.MiddleCenter),

                        new DataColumnParm("d_branch_name", "申请分店", 150),

                        new DataColumnParm("branch_name", "发货分店", 150),

                        new DataColumnParm("oper_id", "操作员"),

                        new DataColumnParm("oper_name", "操作员名称"),

                        new DataColumnParm("oper_date", "操作日期", 120, AlignmentMethod.MiddleCenter),

                        new DataColumnParm("sheet_amt", "单据金额", 100, AlignmentMethod.MiddleRight,
                                           GlobalFormatType.MonetaryFormat, PriceGrantType.PurchasePrice),

                        new DataColumnParm("memo", "备注", 200)
                    };
        }

        protected override void InitControl()
        {
            // The lookback length comes from system parameter Query_Day, falling back to "30". For
            // example, 30 gives a start date 30 days before today and an end date of today.
            int queryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_Day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-queryDay);
            ucdtEnd.DateValue = DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Maps the approval radio buttons to a flag: 已审核 gives "1", 未审核 (checked by default)
            // gives "0", and 全部 gives an empty string.
            string approveFlag;
            if (rdoEn.Checked)
            {
                approveFlag = "1";
            }
            else if (rdoUn.Checked)
            {
                approveFlag = "0";
            }
            else
            {
                approveFlag = string.Empty;
            }

            // The dates are sent as DateTime.ToString output, a full date-time string in the
            // current culture rather than the yyyy-MM-dd text the pickers show.
            return new SheetQueryParamsEntity
            {
                BeginDate = ucdtStart.DateValue.ToString(),
                EndDate = ucdtEnd.DateValue.ToString(),
                ApproveFlag = approveFlag,
                BranchNo = ucscBranch.Value.Trim(),
                SheetNo = txtSheetNo.Text.Trim(),
                OperID = ucscOperNo.Value.Trim(),
                TransNo = _transNo.ToString()
            };
        }

        protected override void InitSheet()
        {
            base.InitSheet();
            // The column is hidden unless part_approve_in_hq is exactly "1"; when the parameter is
            // missing, the default "0" hides it. The name must match the other_appr_flag column
            // declared in SetMasterSheetColumns.
            if (EVMETOR.FOOD.BLL.GCommonBll.GetSysParm("000", "part_approve_in_hq", "0") != "1")
            {
                dgvMaster.Columns["other_appr_flag"].Visible = false;
            }
        }
    }
}
