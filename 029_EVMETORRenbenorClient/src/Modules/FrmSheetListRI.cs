/*
 * Lists wholesale return sheets, using the base sheet-list form configured with transaction type
 * RI, a WMSheetMasterBll and a t_wm_sheet_master model. InitControl sets the default date window
 * from the system parameter Query_Day and fixes the branch to the user's own. GetSqlWhereCondtions
 * packs the condition controls into a SheetQueryParamsEntity. Changing the approval radio buttons
 * re-runs QueryData immediately.
 */
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using Global = EVMETOR.Renbenor.Common.Global;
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
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules
{
    /// <summary>
    /// 批发退货单Control
    /// </summary>
    public class FrmSheetListRI : FrmSheetList
    {
        public FrmSheetListRI()
        {
            // These base-class fields are set before InitializeComponent. _transNo is later
            // written into the query as TransNo.
            _transNo = SheetTransNo.RI;
            _BaseSheetBll = new WMSheetMasterBll();
            _domainModel = new t_wm_sheet_master();
            InitializeComponent();
        }

        /// <summary>
        /// 初始化查询条件
        /// </summary>
        protected override void InitControl()
        {
            // Query_Day is read as text with "30" as the fallback and converted to an int. For
            // example, 30 sets the start to today minus 30 days and the end to today.
            int num = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_Day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-num);
            ucdtEnd.DateValue = DateTime.Today;

            // ucscBranch is created disabled in InitializeComponent, so this default is normally
            // the branch that gets queried.
            ucscBranch.Value = Global.GVar.BranchNo;
        }

        #region TabPage_Master子页面相关代码
        /// <summary>
        /// 初始化查询主页面Datatable
        /// </summary>
        protected override List<DataColumnParm> SetMasterSheetColumns()
        {
            return new List<DataColumnParm>()
                   {
                       new DataColumnParm("approve_flag","审核状态",100,ColumnType.COMBOX,GPubClass.GetComboTableData("system","approve_flag")),
                       new DataColumnParm("sheet_no","单号",130,AlignmentMethod.LEFT),
                       new DataColumnParm("branch_no","仓库编码"),
                       new DataColumnParm("branch_name","仓库名称",150),
                       new DataColumnParm("supcust_no","客户"),
                       new DataColumnParm("sup_name","客户名称",150),
                       new DataColumnParm("oper_id","操作员"),
                       new DataColumnParm("oper_name","操作员名称"),
                       new DataColumnParm("oper_date","操作日期",120,AlignmentMethod.LEFT),
                       new DataColumnParm("sheet_amt","单据金额",100,AlignmentMethod.RIGHT,GlobalFormatType.AMOUNT_FORMAT,PriceGrantType.WholesalePrice),
                       new DataColumnParm("memo","备注",200)
                   };
        }

        /// <summary>
        /// 获取查询条件
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            string approveFlag;
            // rdoEn gives "1" and rdoUn gives "0". Otherwise the 全部 option is checked and an empty
            // flag is passed.
            if (rdoEn.Checked) approveFlag = "1";
            else if (rdoUn.Checked) approveFlag = "0";
            else approveFlag = string.Empty;

            SheetQueryParamsEntity m = new SheetQueryParamsEntity();
            m.BeginDate = ucdtStart.DateValue.ToString();
            m.EndDate = ucdtEnd.DateValue.ToString();
            m.ApproveFlag = approveFlag;

            m.BranchNo = ucscBranch.Value.Trim();
            // A cleared branch field falls back to the user's own branch, so the query always
            // carries a branch number.
            if (String.IsNullOrEmpty(m.BranchNo)) m.BranchNo = Global.GVar.BranchNo;

            m.SupcustNo = ucscSupcustNo.Value.Trim();
            m.SheetNo = txtSheetNo.Text.Trim();

            m.OperID = ucscOperNo.Value.Trim();
            // Used as the lower bound shown by the label "单据金额 >= "; the designer default for this
            // box is "0.00".
            m.SheetAmt = txtSheetAmt.DecValue;
            m.TransNo = _transNo.ToString();
            return m;
        }
        #region 事件代码
        /// <summary>
        /// In WinForms, switching from one radio button to another raises CheckedChanged on both
        /// buttons, so a single switch runs QueryData twice: once from the button being cleared and
        /// once from the one being checked.
        /// </summary>
        private void rdoAll_CheckedChanged(object sender, EventArgs e)
        {
            QueryData();
        }

        private void rdoUn_CheckedChanged(object sender, EventArgs e)
        {
            QueryData();
        }

        private void rdoEn_CheckedChanged(object sender, EventArgs e)
        {
            QueryData();
        }
        #endregion
        #endregion

        #region 窗体控件变量
        private IContainer components;
        private TextBoxEx txtSheetAmt;
        private UCSearchCode ucscOperNo;
        private LabelEx lbSheetAmt;
        private UCSearchCode ucscSupcustNo;
        private TextBoxEx txtSheetNo;
        private UCSearchCode ucscBranch;
        private LabelEx labelEx1;
        private RadioButtonEx rdoUn;
        private LabelEx lbApprove;
        private UCDateTime ucdtEnd;
        private UCDateTime ucdtStart;
        private RadioButtonEx rdoAll;
        private RadioButtonEx rdoEn;
        #endregion

        #region InitializeComponent
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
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
            this.btnQuery.Location = new System.Drawing.Point(815, 27);
            // 
            // ucscOperNo
            // 
            this.ucscOperNo.BackValue = null;
            this.ucscOperNo.CodeName = null;
            this.ucscOperNo.CtlWidth = 105;
            this.ucscOperNo.isButtonEnable = true;
            this.ucscOperNo.isEnable = true;
            this.ucscOperNo.Location = new System.Drawing.Point(415, 54);
            this.ucscOperNo.MuteChoose = false;
            this.ucscOperNo.Name = "ucscOperNo";
            this.ucscOperNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.OPER_FOR_SHEET_INQUERY;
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
            this.ucscSupcustNo.Location = new System.Drawing.Point(209, 54);
            this.ucscSupcustNo.MuteChoose = false;
            this.ucscSupcustNo.Name = "ucscSupcustNo";
            this.ucscSupcustNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.CUSTOMER_QUERY;
            this.ucscSupcustNo.ShowName = false;
            this.ucscSupcustNo.Size = new System.Drawing.Size(203, 25);
            this.ucscSupcustNo.TabIndex = 40;
            this.ucscSupcustNo.Title = "客    户:";
            this.ucscSupcustNo.TitleIsVisble = true;
            // 
            // txtSheetNo
            // 
            this.txtSheetNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtSheetNo.Location = new System.Drawing.Point(480, 29);
            this.txtSheetNo.Name = "txtSheetNo";
            this.txtSheetNo.Size = new System.Drawing.Size(138, 21);
            this.txtSheetNo.TabIndex = 50;
            this.txtSheetNo.TextType = EVMETOR.Renbenor.ExControls.InputType.SQL;
            // 
            // ucscBranch
            // 
            this.ucscBranch.BackValue = null;
            this.ucscBranch.CodeName = null;
            this.ucscBranch.CtlWidth = 105;
            this.ucscBranch.isButtonEnable = true;
            this.ucscBranch.isEnable = false;
            this.ucscBranch.Location = new System.Drawing.Point(209, 29);
            this.ucscBranch.MuteChoose = false;
            this.ucscBranch.Name = "ucscBranch";
            this.ucscBranch.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.BRANCH_QUERY_ALL;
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
            this.labelEx1.Location = new System.Drawing.Point(419, 33);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(59, 12);
            this.labelEx1.TabIndex = 32;
            this.labelEx1.Text = "单    号:";
            // 
            // rdoUn
            // 
            this.rdoUn.AutoSize = true;
            this.rdoUn.Checked = true;
            this.rdoUn.Location = new System.Drawing.Point(759, 58);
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
            this.lbApprove.Location = new System.Drawing.Point(626, 60);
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
            this.ucdtEnd.Location = new System.Drawing.Point(11, 55);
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
            this.ucdtStart.Location = new System.Drawing.Point(11, 29);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(208, 24);
            this.ucdtStart.TabIndex = 1;
            this.ucdtStart.Title = "开始时间:";
            // 
            // rdoAll
            // 
            this.rdoAll.AutoSize = true;
            this.rdoAll.Location = new System.Drawing.Point(694, 58);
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
            this.rdoEn.Location = new System.Drawing.Point(835, 58);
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
            this.txtSheetAmt.Location = new System.Drawing.Point(704, 29);
            this.txtSheetAmt.Name = "txtSheetAmt";
            this.txtSheetAmt.Size = new System.Drawing.Size(105, 21);
            this.txtSheetAmt.TabIndex = 70;
            this.txtSheetAmt.Text = "0.00";
            this.txtSheetAmt.TextType = EVMETOR.Renbenor.ExControls.InputType.AMOUNT;
            // 
            // lbSheetAmt
            // 
            this.lbSheetAmt.AutoSize = true;
            this.lbSheetAmt.BackColor = System.Drawing.Color.Transparent;
            this.lbSheetAmt.Location = new System.Drawing.Point(625, 34);
            this.lbSheetAmt.Name = "lbSheetAmt";
            this.lbSheetAmt.Size = new System.Drawing.Size(77, 12);
            this.lbSheetAmt.TabIndex = 42;
            this.lbSheetAmt.Text = "单据金额 >= ";
            // 
            // FrmSheetListRI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(1016, 598);
            this.Name = "FrmSheetListRI";
            this.Text = "批发团购退货单";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
