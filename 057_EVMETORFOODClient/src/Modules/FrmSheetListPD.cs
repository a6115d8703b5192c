/*
 * Shows a list of sheets handled by IMCheckPDBll over t_im_check_init records, filtered by date
 * range, branch, check batch and an approval state chosen with three radio buttons. The
 * constructor gives the FrmSheetList base its transaction code, business object and model, then
 * builds the controls. InitControl runs the LoadToolBar hook and then seeds the dates and branch,
 * and GetSqlWhereCondtions maps the checked radio button to an approve flag. Changing the radio
 * selection calls QueryData at once, so the approval filter takes effect without the query button.
 */
using System.Drawing;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using LabelEx = EVMETOR.Win.Controls.LabelEx;
using System.Windows.Forms;

namespace EVMETOR.FOOD.Client.Modules
{
    using System;
    using EVMETOR.FOOD.Client.FormBase;
    using EVMETOR.FOOD.Common;
    using EVMETOR.Renbenor.Util;
    using System.Collections.Generic;
    using EVMETOR.FOOD.BLL;
    using EVMETOR.Renbenor.ExControls;
    using EVMETOR.FOOD.Model;
    using System.ComponentModel;

    public class FrmSheetListPD : FrmSheetList
    {
        #region Designer

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtStart;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtEnd;
        /// <summary>
        /// Branch filter, disabled in the designer, so it keeps the GVar.BranchNo value set by
        /// InitControl.
        /// </summary>
        private Client.UControls.UCSearchCode ucSearchBranchNo;
        /// <summary>
        /// rdoUn starts checked in the designer, so the first list uses flag "0"; its handler is
        /// attached after Checked is set, so that initial state starts no query.
        /// </summary>
        private RadioButtonEx rdoUn;
        private RadioButtonEx rdoEn;
        private RadioButtonEx rdoAll;
        private EVMETOR.Win.Controls.LabelEx labelEx1;
        /// <summary>
        /// Check batch lookup; its trimmed value is sent as SheetNo, matching the sheet_no grid
        /// column titled 盘点批号.
        /// </summary>
        private Client.UControls.UCSearchCode ucSearchCheckNo;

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

        #region Windows Form Designer generated code

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            ucSearchBranchNo = new Client.UControls.UCSearchCode();
            rdoAll = new EVMETOR.Renbenor.ExControls.RadioButtonEx(components);
            rdoEn = new EVMETOR.Renbenor.ExControls.RadioButtonEx(components);
            rdoUn = new EVMETOR.Renbenor.ExControls.RadioButtonEx(components);
            labelEx1 = new EVMETOR.Win.Controls.LabelEx(components);
            this.ucSearchCheckNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            pnlCondition.SuspendLayout();
            pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblConditionTitle
            // 
            this.lblConditionTitle.Size = new System.Drawing.Size(695, 20);
            // 
            // lblSheetListTitle
            // 
            this.lblSheetListTitle.Size = new System.Drawing.Size(695, 25);
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(ucSearchCheckNo);
            this.pnlCondition.Controls.Add(this.labelEx1);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Controls.Add(this.rdoUn);
            this.pnlCondition.Controls.Add(ucdtEnd);
            this.pnlCondition.Controls.Add(this.rdoEn);
            this.pnlCondition.Controls.Add(ucSearchBranchNo);
            this.pnlCondition.Controls.Add(this.rdoAll);
            this.pnlCondition.Size = new System.Drawing.Size(697, 91);
            this.pnlCondition.Controls.SetChildIndex(this.rdoAll, 0);
            this.pnlCondition.Controls.SetChildIndex(ucSearchBranchNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.rdoEn, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.rdoUn, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.labelEx1, 0);
            this.pnlCondition.Controls.SetChildIndex(ucSearchCheckNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(432, 58);
            // 
            // btnESC
            // 
            this.btnESC.Location = new System.Drawing.Point(616, 2);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(525, 2);
            // 
            // pnlContent
            // 
            this.pnlContent.Size = new System.Drawing.Size(703, 427);
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 89;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2012, 11, 30, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(11, 32);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(200, 22);
            this.ucdtStart.TabIndex = 46;
            this.ucdtStart.Title = "开始时间:";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 89;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 1, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(11, 59);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(200, 22);
            this.ucdtEnd.TabIndex = 47;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // ucSearchBranchNo
            // 
            ucSearchBranchNo.BackValue = null;
            ucSearchBranchNo.CtlWidth = 85;
            ucSearchBranchNo.isButtonEnable = false;
            ucSearchBranchNo.isEnable = false;
            ucSearchBranchNo.Location = new System.Drawing.Point(207, 59);
            ucSearchBranchNo.MuteChoose = false;
            ucSearchBranchNo.Name = "ucSearchBranchNo";
            ucSearchBranchNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Branch;
            ucSearchBranchNo.Size = new System.Drawing.Size(184, 23);
            ucSearchBranchNo.TabIndex = 48;
            ucSearchBranchNo.Title = "分店仓库:";
            ucSearchBranchNo.TitleIsVisble = true;
            ucSearchBranchNo.Value = "";
            // 
            // rdoAll
            // 
            this.rdoAll.AutoSize = true;
            this.rdoAll.Location = new System.Drawing.Point(512, 36);
            this.rdoAll.Name = "rdoAll";
            this.rdoAll.Size = new System.Drawing.Size(47, 16);
            this.rdoAll.TabIndex = 50;
            this.rdoAll.Text = "全部";
            this.rdoAll.UseVisualStyleBackColor = true;
            this.rdoAll.CheckedChanged += new System.EventHandler(this.rdoAll_CheckedChanged);
            // 
            // rdoEn
            // 
            this.rdoEn.AutoSize = true;
            this.rdoEn.Location = new System.Drawing.Point(627, 36);
            this.rdoEn.Name = "rdoEn";
            this.rdoEn.Size = new System.Drawing.Size(59, 16);
            this.rdoEn.TabIndex = 51;
            this.rdoEn.Text = "已审核";
            this.rdoEn.UseVisualStyleBackColor = true;
            this.rdoEn.CheckedChanged += new System.EventHandler(this.rdoEn_CheckedChanged);
            // 
            // rdoUn
            // 
            this.rdoUn.AutoSize = true;
            this.rdoUn.Checked = true;
            this.rdoUn.Location = new System.Drawing.Point(566, 36);
            this.rdoUn.Name = "rdoUn";
            this.rdoUn.Size = new System.Drawing.Size(59, 16);
            this.rdoUn.TabIndex = 52;
            this.rdoUn.TabStop = true;
            this.rdoUn.Text = "未审核";
            this.rdoUn.UseVisualStyleBackColor = true;
            this.rdoUn.CheckedChanged += new System.EventHandler(this.rdoUn_CheckedChanged);
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(434, 38);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(59, 12);
            this.labelEx1.TabIndex = 53;
            this.labelEx1.Text = "审核状态:";
            this.labelEx1.UserProperty = "";
            // 
            // ucSearchCheckNo
            // 
            this.ucSearchCheckNo.BackValue = null;
            this.ucSearchCheckNo.CtlWidth = 85;
            this.ucSearchCheckNo.isButtonEnable = true;
            this.ucSearchCheckNo.isEnable = true;
            this.ucSearchCheckNo.Location = new System.Drawing.Point(207, 32);
            this.ucSearchCheckNo.MuteChoose = false;
            this.ucSearchCheckNo.Name = "ucSearchCheckNo";
            this.ucSearchCheckNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.CheckNo;
            this.ucSearchCheckNo.Size = new System.Drawing.Size(184, 23);
            this.ucSearchCheckNo.TabIndex = 54;
            this.ucSearchCheckNo.Title = "盘点批号:";
            this.ucSearchCheckNo.TitleIsVisble = true;
            this.ucSearchCheckNo.Value = "";
            // 
            // FrmSheetListPD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(703, 427);
            this.Name = "FrmSheetListPD";
            this.Text = "FrmSheetListPD";
            pnlCondition.ResumeLayout(false);
            pnlCondition.PerformLayout();
            pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #endregion

        #region Constructor Functions

        public FrmSheetListPD()
        {
            // Set before InitializeComponent so the base has its code, business object and model
            // before any control exists.
            this._transNo = SheetTransNo.PD;
            this._BaseSheetBll = new IMCheckPDBll();
            this._domainModel = new t_im_check_init();
            InitializeComponent();
        }

        #endregion
        #region 重载方法

        /// <summary>
        /// 重载过程：控件初始化
        /// </summary>
        protected override void InitControl()
        {
            // Runs before the filters are seeded, so a derived form's toolbar exists by then.
            this.LoadToolBar();
            // With the default "30", the start date is today minus 30 days and the end date is
            // today.
            int queryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_Day", "30"));
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-queryDay);
            this.ucdtEnd.DateValue = DateTime.Today;
            this.ucSearchBranchNo.Value = GVar.BranchNo;
        }
        /// <summary>
        /// 重载方法:实体类字段和gridview列的转换绑定
        /// </summary>
        protected override List<object> SetMasterSheetColumns()
        {
            // The approve_flag column is a combo box filled from the "system"/"approve_flag" table
            // data, so the stored flag is shown through that lookup.
            return new List<object>(){
                new DataColumnParm("approve_flag", "审核状态", 60,ColumnControl.Combox,GPubClass.GetComboTableData("system","approve_flag")),
                new DataColumnParm("sheet_no", "盘点批号",120),
                new DataColumnParm("branch_no", "仓库编码",60),
                new DataColumnParm("branch_name", "仓库名称",120),
                new DataColumnParm("oper_id", "操作员",60),
                new DataColumnParm("oper_name", "操作员名称",80),
                new DataColumnParm("oper_date", "操作日期",120,AlignmentMethod.Center),
                new DataColumnParm("memo", "备注",200)
            };
        }

        /// <summary>
        /// Empty here; a derived form can override it to build its toolbar.
        /// </summary>
        protected virtual void LoadToolBar()
        {
        }
        /// <summary>
        /// 重载方法:查询条件赋值
        /// </summary>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // rdoEn gives "1", rdoUn gives "0", and any other state, such as rdoAll checked, gives
            // an empty string.
            string approveFlag;
            if (this.rdoEn.Checked)
                approveFlag = "1";
            else if (this.rdoUn.Checked)
                approveFlag = "0";
            else
                approveFlag = string.Empty;
            return new SheetQueryParamsEntity
            {
                BeginDate = this.ucdtStart.DateValue.ToString(),//条件里日期格式转换
                EndDate = this.ucdtEnd.DateValue.ToString(),
                ApproveFlag = approveFlag,
                BranchNo = this.ucSearchBranchNo.Value.Trim(),
                SheetNo = this.ucSearchCheckNo.Value.Trim()
            };
        }

        #endregion

        #region Methods Events

        /// <summary>
        /// Each radio handler queries again as soon as a checked state changes; the new state is
        /// read back through GetSqlWhereCondtions.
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
        #endregion
    }
}
