/*
 * Lists stored-value card recharge sheets (transaction type CF) and filters them through the
 * inherited sheet-list form. The constructor binds the type, business object and model.
 * InitControl sets a default date window, and GetSqlWhereCondtions turns the filter controls into
 * a SheetQueryParamsEntity. The approval radio buttons re-run QueryData. IsApprove reads approval
 * status back from the loaded master grid.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using LabelEx = EVMETOR.Win.Controls.LabelEx;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 储值卡项目充值
    /// </summary>
    public class FrmSheetListCF : FormBase.FrmSheetList
    {
        /// <summary>
        /// 设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TextBoxEx txtSheetAmt;
        private UControls.UCSearchCode ucscOperNo;
        private LabelEx lbSheetAmt;
        private TextBoxEx txtSheetNo;
        private LabelEx labelEx1;
        /// <summary>
        /// 审核状态标题
        /// </summary>
        private LabelEx lbApprove;
        /// <summary>
        /// 结束时间
        /// </summary>
        private UCDateTime ucdtEnd;
        /// <summary>
        /// 起始时间
        /// </summary>
        private UCDateTime ucdtStart;
        /// <summary>
        /// 未审核单据
        /// </summary>
        private RadioButtonEx rdoUn;
        /// <summary>
        /// 所有单据
        /// </summary>
        private RadioButtonEx rdoAll;
        /// <summary>
        /// 已审核单据
        /// </summary>
        private RadioButtonEx rdoEn;

        /// <summary>
        /// Releases the designer container's components first, then lets the base form dispose the
        /// rest.
        /// </summary>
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
            this.ucscOperNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.txtSheetNo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.rdoUn = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.lbApprove = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.rdoAll = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.rdoEn = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.txtSheetAmt = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lbSheetAmt = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.pnlCondition.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblConditionTitle
            // 
            this.lblConditionTitle.Size = new System.Drawing.Size(706, 20);
            // 
            // lblSheetListTitle
            // 
            this.lblSheetListTitle.Size = new System.Drawing.Size(706, 25);
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucscOperNo);
            this.pnlCondition.Controls.Add(this.lbSheetAmt);
            this.pnlCondition.Controls.Add(this.txtSheetNo);
            this.pnlCondition.Controls.Add(this.txtSheetAmt);
            this.pnlCondition.Controls.Add(this.labelEx1);
            this.pnlCondition.Controls.Add(this.lbApprove);
            this.pnlCondition.Controls.Add(this.rdoUn);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.rdoAll);
            this.pnlCondition.Controls.Add(this.rdoEn);
            this.pnlCondition.Size = new System.Drawing.Size(708, 84);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.rdoEn, 0);
            this.pnlCondition.Controls.SetChildIndex(this.rdoAll, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.rdoUn, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lbApprove, 0);
            this.pnlCondition.Controls.SetChildIndex(this.labelEx1, 0);
            this.pnlCondition.Controls.SetChildIndex(this.txtSheetAmt, 0);
            this.pnlCondition.Controls.SetChildIndex(this.txtSheetNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lbSheetAmt, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscOperNo, 0);
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(630, 27);
            // 
            // btnESC
            // 
            this.btnESC.Location = new System.Drawing.Point(632, -1);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(531, 1);
            // 
            // pnlContent
            // 
            this.pnlContent.Size = new System.Drawing.Size(714, 384);
            // 
            // ucscOperNo
            // 
            this.ucscOperNo.BackValue = null;
            this.ucscOperNo.CtlWidth = 95;
            this.ucscOperNo.isButtonEnable = true;
            this.ucscOperNo.isEnable = true;
            this.ucscOperNo.Location = new System.Drawing.Point(210, 54);
            this.ucscOperNo.MuteChoose = false;
            this.ucscOperNo.Name = "ucscOperNo";
            this.ucscOperNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.OperInfo;
            this.ucscOperNo.Size = new System.Drawing.Size(203, 25);
            this.ucscOperNo.TabIndex = 60;
            this.ucscOperNo.Title = "操 作 员:";
            this.ucscOperNo.TitleIsVisble = true;
            this.ucscOperNo.Value = "";
            // 
            // txtSheetNo
            // 
            this.txtSheetNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtSheetNo.Location = new System.Drawing.Point(275, 29);
            this.txtSheetNo.Name = "txtSheetNo";
            this.txtSheetNo.Size = new System.Drawing.Size(138, 21);
            this.txtSheetNo.TabIndex = 50;
            this.txtSheetNo.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(215, 33);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(59, 12);
            this.labelEx1.TabIndex = 32;
            this.labelEx1.Text = "单    号:";
            this.labelEx1.UserProperty = "";
            // 
            // rdoUn
            // 
            this.rdoUn.AutoSize = true;
            this.rdoUn.Checked = true;
            this.rdoUn.Location = new System.Drawing.Point(554, 58);
            this.rdoUn.Name = "rdoUn";
            this.rdoUn.Size = new System.Drawing.Size(59, 16);
            this.rdoUn.TabIndex = 90;
            this.rdoUn.TabStop = true;
            this.rdoUn.Text = "未审核";
            this.rdoUn.UseVisualStyleBackColor = true;
            this.rdoUn.CheckedChanged += new System.EventHandler(this.rdoUn_CheckedChanged);
            // 
            // lbApprove
            // 
            this.lbApprove.AutoSize = true;
            this.lbApprove.BackColor = System.Drawing.Color.Transparent;
            this.lbApprove.Location = new System.Drawing.Point(423, 60);
            this.lbApprove.Name = "lbApprove";
            this.lbApprove.Size = new System.Drawing.Size(59, 12);
            this.lbApprove.TabIndex = 37;
            this.lbApprove.Text = "审核状态:";
            this.lbApprove.UserProperty = "";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 130;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2011, 9, 30, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(10, 55);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(208, 24);
            this.ucdtEnd.TabIndex = 2;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 130;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2011, 9, 21, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(10, 29);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(208, 24);
            this.ucdtStart.TabIndex = 1;
            this.ucdtStart.Title = "开始时间:";
            // 
            // rdoAll
            // 
            this.rdoAll.AutoSize = true;
            this.rdoAll.Location = new System.Drawing.Point(488, 58);
            this.rdoAll.Name = "rdoAll";
            this.rdoAll.Size = new System.Drawing.Size(47, 16);
            this.rdoAll.TabIndex = 80;
            this.rdoAll.TabStop = true;
            this.rdoAll.Text = "全部";
            this.rdoAll.UseVisualStyleBackColor = true;
            this.rdoAll.CheckedChanged += new System.EventHandler(this.rdoAll_CheckedChanged);
            // 
            // rdoEn
            // 
            this.rdoEn.AutoSize = true;
            this.rdoEn.Location = new System.Drawing.Point(630, 58);
            this.rdoEn.Name = "rdoEn";
            this.rdoEn.Size = new System.Drawing.Size(59, 16);
            this.rdoEn.TabIndex = 100;
            this.rdoEn.Text = "已审核";
            this.rdoEn.UseVisualStyleBackColor = true;
            this.rdoEn.CheckedChanged += new System.EventHandler(this.rdoEn_CheckedChanged);
            // 
            // txtSheetAmt
            // 
            this.txtSheetAmt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtSheetAmt.Location = new System.Drawing.Point(502, 29);
            this.txtSheetAmt.Name = "txtSheetAmt";
            this.txtSheetAmt.Size = new System.Drawing.Size(105, 21);
            this.txtSheetAmt.TabIndex = 70;
            this.txtSheetAmt.Text = "0.00";
            this.txtSheetAmt.TextType = EVMETOR.Renbenor.ExControls.InputType.DecimalNumber;
            // 
            // lbSheetAmt
            // 
            this.lbSheetAmt.AutoSize = true;
            this.lbSheetAmt.BackColor = System.Drawing.Color.Transparent;
            this.lbSheetAmt.Location = new System.Drawing.Point(423, 34);
            this.lbSheetAmt.Name = "lbSheetAmt";
            this.lbSheetAmt.Size = new System.Drawing.Size(77, 12);
            this.lbSheetAmt.TabIndex = 42;
            this.lbSheetAmt.Text = "单据金额 >= ";
            this.lbSheetAmt.UserProperty = "";
            // 
            // FrmSheetListCF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(714, 384);
            this.Name = "FrmSheetListCF";
            this.Text = "储值卡项目充值";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public FrmSheetListCF()
        {
            // These three fields are assigned before InitializeComponent builds the controls.
            _transNo = SheetTransNo.CF;
            _BaseSheetBll = new RMTendVipConverMasterBll();
            _domainModel = new t_rm_tend_vip_conver_master();


            // rdoUn.Checked is set inside InitializeComponent before its CheckedChanged handler is
            // attached, so building the form does not trigger a query.
            InitializeComponent();
        }

        protected override void InitControl()
        {
            // The look-back length comes from system parameter Query_Day in group "000", with "30"
            // as the default, so by default the start date is today minus 30 days.
            int dayCount = SIString.TryInt((object)GCommonBll.GetSysParm("000", "Query_Day", "30"));

            // DateTime.Today carries no time part, so both ends start at midnight.
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-dayCount);
            this.ucdtEnd.DateValue = DateTime.Today;
        }
        /// <summary>
        /// 设置MasterGrid的列
        /// </summary> 
        protected override List<object> SetMasterSheetColumns()
        {
            // The grid columns are approve_flag, sheet_no, oper_id, oper_name, oper_date and
            // sheet_amt, and only the amount column is right-aligned with amount formatting.
            return new List<object>
            {
                new DataColumnParm("approve_flag","审核状态")
                ,new DataColumnParm("sheet_no","单号"  ,130  ,AlignmentMethod.左对齐)
                ,new DataColumnParm("oper_id","操作员")
                ,new DataColumnParm("oper_name","操作员名称")
                ,new DataColumnParm("oper_date","操作日期" ,120  ,AlignmentMethod.左对齐)
                ,new DataColumnParm("sheet_amt","单据金额"  , 100 ,AlignmentMethod.右对齐, GlobalFormatType.金额, PriceGrantType.无)
            };
        }
        /// <summary>
        /// 获取查询参数
        /// </summary> 
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // rdoEn maps to "1" and rdoUn to "0". When rdoAll is selected, neither is checked and
            // the flag is an empty string.
            string approveFlag = this.rdoEn.Checked ? "1" : this.rdoUn.Checked ? "0" : string.Empty;

            SheetQueryParamsEntity entity = new SheetQueryParamsEntity();
            // DateTime.ToString() formats the dates in the current culture.
            entity.BeginDate = this.ucdtStart.DateValue.ToString();
            entity.EndDate = this.ucdtEnd.DateValue.ToString();
            entity.ApproveFlag = approveFlag;
            entity.SheetNo = this.txtSheetNo.Text.Trim();
            entity.OperID = this.ucscOperNo.Value.Trim();
            if (string.IsNullOrEmpty(this.txtSheetAmt.Text.Trim()))
            {
                // A blank amount box becomes -99999, a lower bound that matches the "金额 >=" label.
                entity.SheetAmt = -99999;
            }
            else
            {
                entity.SheetAmt = txtSheetAmt.DecValue;
            }


            entity.TransNo = _transNo.ToString();
            return entity;
        }

        /// <summary>
        /// WinForms raises CheckedChanged on both the button losing the check and the one gaining
        /// it, so one switch calls QueryData twice.
        /// </summary>
        private void rdoAll_CheckedChanged(object sender, EventArgs e)
        {
            this.QueryData();
        }

        private void rdoUn_CheckedChanged(object sender, EventArgs e)
        {
            this.QueryData();
        }

        private void rdoEn_CheckedChanged(object sender, EventArgs e)
        {
            this.QueryData();
        }
        /// <summary>
        /// 判断该单据是否已审核
        /// </summary>
        /// <param name="sheet_no">单号</param>
        /// <returns>true-已审核;false-未审核</returns>
        protected override bool IsApprove(string sheet_no)
        {
            bool AppFlag = false;
            System.Data.DataTable dt = this.dgvMaster.DtSource;
            if (dt != null)
            {
                // The sheet number is placed inside single quotes in a DataTable.Select filter
                // expression.
                System.Data.DataRow[] row = dt.Select(string.Format("sheet_no='{0}' ", sheet_no));
                if (row != null && row.Length > 0)
                {
                    // The grid holds the display text "已审核", not the "1"/"0" query codes. Only the
                    // first matching row is checked, and a missing table or row yields false.
                    AppFlag = (row[0]["approve_flag"].ToString().Trim() == "已审核") ? true : false;
                }
            }
            return AppFlag;
        }
    }
}
