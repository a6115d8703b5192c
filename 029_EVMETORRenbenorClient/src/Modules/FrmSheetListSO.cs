/*
 * Provides a query list for sheets of transaction type SO by subclassing FrmSheetList and filling
 * in its hooks. The constructor supplies a sheet business-logic object, a master-record model and
 * the transaction number before the designer builds the controls. InitControl sets the default
 * date range and branch, SetMasterSheetColumns defines the result grid's columns, and
 * GetSqlWhereCondtions turns the condition panel into a SheetQueryParamsEntity. Changing any of
 * the three approval radio buttons reruns QueryData with the new filter.
 */
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using LabelEx = EVMETOR.Win.Controls.LabelEx;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common;

namespace EVMETOR.Renbenor.Client.Modules
{
    /// <summary>
    /// 批发 销售单据查询（团购底定）
    /// </summary>
    public class FrmSheetListSO : FrmSheetList
    {
        /// <summary>
        /// Container that owns the designer-created components which take it in their constructors;
        /// it is released in Dispose.
        /// </summary>
        private IContainer components;

        #region InitializeComponent
        private TextBoxEx txtSheetAmt;
        private UControls.UCSearchCode ucscOperNo;
        private LabelEx lbSheetAmt;
        private UControls.UCSearchCode ucscSupcustNo;
        private TextBoxEx txtSheetNo;
        private UControls.UCSearchCode ucscBranch;
        private LabelEx labelEx1;
        private RadioButtonEx rdoUn;
        private LabelEx lbApprove;
        private UControls.UCDateTime ucdtEnd;
        private UControls.UCDateTime ucdtStart;
        private RadioButtonEx rdoAll;
        private RadioButtonEx rdoEn;

        /// <summary>
        /// 释放所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucscOperNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucscSupcustNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.txtSheetNo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.ucscBranch = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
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
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucscOperNo);
            this.pnlCondition.Controls.Add(this.lbSheetAmt);
            this.pnlCondition.Controls.Add(this.txtSheetNo);
            this.pnlCondition.Controls.Add(this.txtSheetAmt);
            this.pnlCondition.Controls.Add(this.ucscSupcustNo);
            this.pnlCondition.Controls.Add(this.labelEx1);
            this.pnlCondition.Controls.Add(this.ucscBranch);
            this.pnlCondition.Controls.Add(this.lbApprove);
            this.pnlCondition.Controls.Add(this.rdoUn);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.rdoAll);
            this.pnlCondition.Controls.Add(this.rdoEn);
            this.pnlCondition.Size = new System.Drawing.Size(1010, 84);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.rdoEn, 0);
            this.pnlCondition.Controls.SetChildIndex(this.rdoAll, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.rdoUn, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lbApprove, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscBranch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.labelEx1, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscSupcustNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.txtSheetAmt, 0);
            this.pnlCondition.Controls.SetChildIndex(this.txtSheetNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lbSheetAmt, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscOperNo, 0);
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(843, 27);
            // 
            // ucscOperNo
            // 
            this.ucscOperNo.BackValue = null;
            this.ucscOperNo.CodeName = null;
            this.ucscOperNo.CtlWidth = 105;
            this.ucscOperNo.isButtonEnable = true;
            this.ucscOperNo.isEnable = true;
            this.ucscOperNo.Location = new System.Drawing.Point(425, 54);
            this.ucscOperNo.MuteChoose = false;
            this.ucscOperNo.Name = "ucscOperNo";
            this.ucscOperNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.OPERATOR;
            this.ucscOperNo.ShowName = false;
            this.ucscOperNo.Size = new System.Drawing.Size(203, 25);
            this.ucscOperNo.TabIndex = 60;
            this.ucscOperNo.Title = "操 作 员:";
            this.ucscOperNo.TitleIsVisble = true;
            // 
            // ucscSupcustNo
            // 
            this.ucscSupcustNo.BackValue = null;
            this.ucscSupcustNo.CodeName = null;
            this.ucscSupcustNo.CtlWidth = 105;
            this.ucscSupcustNo.isButtonEnable = true;
            this.ucscSupcustNo.isEnable = true;
            this.ucscSupcustNo.Location = new System.Drawing.Point(219, 54);
            this.ucscSupcustNo.MuteChoose = false;
            this.ucscSupcustNo.Name = "ucscSupcustNo";
            this.ucscSupcustNo.SearchFlag = ((EVMETOR.Renbenor.Model.SearchCodeFlag)(((EVMETOR.Renbenor.Model.SearchCodeFlag.SUPP | EVMETOR.Renbenor.Model.SearchCodeFlag.CUST) 
            | EVMETOR.Renbenor.Model.SearchCodeFlag.ENABLED_ONLY)));
            this.ucscSupcustNo.ShowName = false;
            this.ucscSupcustNo.Size = new System.Drawing.Size(203, 25);
            this.ucscSupcustNo.TabIndex = 40;
            this.ucscSupcustNo.Title = "客    户:";
            this.ucscSupcustNo.TitleIsVisble = true;
            // 
            // txtSheetNo
            // 
            this.txtSheetNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtSheetNo.Location = new System.Drawing.Point(490, 29);
            this.txtSheetNo.Name = "txtSheetNo";
            this.txtSheetNo.Size = new System.Drawing.Size(138, 21);
            this.txtSheetNo.TabIndex = 50;
            this.txtSheetNo.TextType = EVMETOR.Renbenor.ExControls.InputType.TXT_UPPER;
            // 
            // ucscBranch
            // 
            this.ucscBranch.BackValue = null;
            this.ucscBranch.CodeName = null;
            this.ucscBranch.CtlWidth = 105;
            this.ucscBranch.isButtonEnable = true;
            this.ucscBranch.isEnable = false;
            this.ucscBranch.Location = new System.Drawing.Point(219, 29);
            this.ucscBranch.MuteChoose = false;
            this.ucscBranch.Name = "ucscBranch";
            this.ucscBranch.SearchFlag = ((EVMETOR.Renbenor.Model.SearchCodeFlag)(((EVMETOR.Renbenor.Model.SearchCodeFlag.BRANCH_WHS | EVMETOR.Renbenor.Model.SearchCodeFlag.BRAND) 
            | EVMETOR.Renbenor.Model.SearchCodeFlag.ENABLED_ONLY)));
            this.ucscBranch.ShowName = false;
            this.ucscBranch.Size = new System.Drawing.Size(203, 24);
            this.ucscBranch.TabIndex = 3;
            this.ucscBranch.Title = "仓    库:";
            this.ucscBranch.TitleIsVisble = true;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(430, 33);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(59, 12);
            this.labelEx1.TabIndex = 32;
            this.labelEx1.Text = "单    号:";
            // 
            // rdoUn
            // 
            this.rdoUn.AutoSize = true;
            this.rdoUn.Checked = true;
            this.rdoUn.Location = new System.Drawing.Point(767, 58);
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
            this.lbApprove.Location = new System.Drawing.Point(636, 60);
            this.lbApprove.Name = "lbApprove";
            this.lbApprove.Size = new System.Drawing.Size(59, 12);
            this.lbApprove.TabIndex = 37;
            this.lbApprove.Text = "审核状态:";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 130;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2011, 10, 1, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(21, 55);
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
            this.ucdtStart.Location = new System.Drawing.Point(21, 29);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(208, 24);
            this.ucdtStart.TabIndex = 1;
            this.ucdtStart.Title = "开始时间:";
            // 
            // rdoAll
            // 
            this.rdoAll.AutoSize = true;
            this.rdoAll.Location = new System.Drawing.Point(701, 58);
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
            this.rdoEn.Location = new System.Drawing.Point(843, 58);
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
            this.txtSheetAmt.Location = new System.Drawing.Point(715, 29);
            this.txtSheetAmt.Name = "txtSheetAmt";
            this.txtSheetAmt.Size = new System.Drawing.Size(105, 21);
            this.txtSheetAmt.TabIndex = 70;
            this.txtSheetAmt.Text = "0.00";
            this.txtSheetAmt.TextType = EVMETOR.Renbenor.ExControls.InputType.TXT_MONEY_PLUS2;
            // 
            // lbSheetAmt
            // 
            this.lbSheetAmt.AutoSize = true;
            this.lbSheetAmt.BackColor = System.Drawing.Color.Transparent;
            this.lbSheetAmt.Location = new System.Drawing.Point(636, 34);
            this.lbSheetAmt.Name = "lbSheetAmt";
            this.lbSheetAmt.Size = new System.Drawing.Size(77, 12);
            this.lbSheetAmt.TabIndex = 42;
            this.lbSheetAmt.Text = "单据金额 >= ";
            // 
            // FrmSheetListSO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(1016, 598);
            this.Name = "FrmSheetListSO";
            this.Text = "批发团购销售单";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmSheetListSO()
            : base()
        {
            // These base-class fields are set before InitializeComponent, so they are in place
            // before the controls exist.
            _BaseSheetBll = new WMSheetMasterBll();
            _domainModel = new t_wm_sheet_master();//单据主档类，定义单据有哪些字段
            // Also used as the transaction filter: GetSqlWhereCondtions sends it as TransNo via
            // ToString.
            _transNo = SheetTransNo.SO;//团购底定

            //初始化各种控件
            InitializeComponent();
        }
        #endregion

        protected override void InitControl()
        {
            // The range length comes from the "Query_Day" system parameter, defaulting to "30";
            // for example, a value of 7 gives a start of today minus 7 days and an end of today.
            int intQueryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_Day", "30"));//默认的查询天数
            //1.开始时间
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-intQueryDay);
            //2.结束时间
            this.ucdtEnd.DateValue = DateTime.Today;
            //3.机构
            this.ucscBranch.Value = GVar.BranchNo;
        }

        #region  设置主表需要查询显示的字段
        protected override List<DataColumnParm> SetMasterSheetColumns()
        {
            // Grid columns in display order; approve_flag is shown as a combo box whose texts come
            // from the system approve_flag table, and sheet_amt is right-aligned numeric with the
            // SALE price grant type.
            List<DataColumnParm> lstSheetColumn = new List<DataColumnParm>()
            {
                //1.审核状态
                new DataColumnParm("approve_flag", "审核状态", 100, ColumnType.CT_COMBOBOX, GPubClass.GetComboTableData("system", "approve_flag")),
                //2.单据编号
                new DataColumnParm("sheet_no","单号",130,AlignmentMethod.CA_MIDDLE),
                //3.仓库
                new DataColumnParm("branch_no", "仓库编码"),
                new DataColumnParm("branch_name", "仓库名称",150),
                //4.客户     
                new DataColumnParm("supcust_no", "客户"),
                new DataColumnParm("sup_name", "客户名称",150),
                //5.操作员
                new DataColumnParm("oper_id", "操作员"),
                new DataColumnParm("oper_name", "操作员名称"),
                //6.操作日期
                new DataColumnParm("oper_date","操作日期",120,AlignmentMethod.CA_MIDDLE),
                //7.单據金額
                new DataColumnParm("sheet_amt", "单据金额", 100, AlignmentMethod.CA_RIGHT, GlobalFormatType.FT_NUMERIC,PriceGrantType.SALE),
                //8.备注
                new DataColumnParm("memo", "备注",200)
            };
            return lstSheetColumn;
        }
        #endregion


        #region 获取Sql查询条件
        /// <summary>
        ///  获取Sql查询条件
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            string approveFlag = null;//审核状态
            // Maps the radio buttons to the approval filter: "1" for approved, "0" for unapproved,
            // and an empty string when "all" is chosen. The unapproved button starts checked.
            if (this.rdoEn.Checked)
                approveFlag = "1";
            else if (this.rdoUn.Checked)
                approveFlag = "0";
            else
                approveFlag = string.Empty;
            //定义查询参数并赋值
            SheetQueryParamsEntity pEntity = new SheetQueryParamsEntity();
            // Dates are passed as strings from DateTime.ToString, so their text follows the
            // current culture's format.
            pEntity.BeginDate = this.ucdtStart.DateValue.ToString();
            pEntity.EndDate = this.ucdtEnd.DateValue.ToString();
            pEntity.ApproveFlag = approveFlag;
            // A blank branch falls back to GVar.BranchNo, the same value InitControl sets as the
            // default.
            pEntity.BranchNo = this.ucscBranch.Value.Trim();
            if (string.IsNullOrEmpty(pEntity.BranchNo))
            {
                pEntity.BranchNo = GVar.BranchNo;
            }
            pEntity.SupcustNo = this.ucscSupcustNo.Value.Trim();
            pEntity.SheetNo = this.txtSheetNo.Text.Trim();
            pEntity.OperID = this.ucscOperNo.Value.Trim();
            // Lower bound for the sheet amount, matching the ">=" label; the box starts at "0.00".
            pEntity.SheetAmt = txtSheetAmt.DecValue;
            pEntity.TransNo = _transNo.ToString();
            return pEntity;
        }
        #endregion


        #region 单据查询按钮
        /// <summary>
        /// In WinForms, switching between radio buttons raises CheckedChanged on both the button
        /// being cleared and the one being set, so each switch calls QueryData twice.
        /// </summary>
        private void rdoAll_CheckedChanged(object sender, EventArgs e)
        {
            QueryData();
        }

        /// <summary>
        /// Requeries with the unapproved filter when this button's state changes.
        /// </summary>
        private void rdoUn_CheckedChanged(object sender, EventArgs e)
        {
            QueryData();
        }

        /// <summary>
        /// Requeries with the approved filter when this button's state changes.
        /// </summary>
        private void rdoEn_CheckedChanged(object sender, EventArgs e)
        {
            QueryData();
        }
        #endregion    
    }
}
