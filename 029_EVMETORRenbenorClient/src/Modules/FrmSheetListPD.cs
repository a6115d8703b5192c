/*
 * Lists stock-count sheets and lets the user filter and delete them, building on the FrmSheetList
 * base form. The constructor hands the base form a transaction type, a business-logic object and a
 * domain model. The base form then calls the overrides here to get the grid columns and the query
 * conditions. The query conditions come from the date pickers, the approval-state radio buttons
 * and the two search-code boxes. Changing any radio button runs the query again. Deletion reuses
 * the shared _domainModel: the selected sheet number is written into it, and it is then passed to
 * the approval check and the delete.
 */
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules
{
    public class FrmSheetListPD : Client.FormBase.FrmSheetList
    {
        public FrmSheetListPD()
        {
            // These base-class fields are what tlMain_DelSheet relies on: _BaseSheetBll checks
            // approval and deletes, and _domainModel carries the sheet number.
            this._transNo = SheetTransNo.PD;
            this._BaseSheetBll = new IMCheckPDBll();
            this._domainModel = new t_im_check_init();
            InitializeComponent();
        }

        /// <summary>
        /// 初始化窗体
        /// </summary>
        protected override void InitControl()
        {
            LoadToolBar();
            // The look-back window comes from system parameter Query_Day, defaulting to "30", so
            // with 30 the start date is today minus 30 days.
            int queryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_Day", "30"));
            // These values replace the fixed dates set in InitializeComponent.
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-queryDay);
            this.ucdtEnd.DateValue = DateTime.Today;
        }

        /// <summary>
        /// 设置单据列表
        /// </summary>
        /// <returns></returns>
        protected override List<DataColumnParm> SetMasterSheetColumns()
        {
            List<EVMETOR.ExControls.DataColumnParm> cols = new List<EVMETOR.ExControls.DataColumnParm>() 
            { 
                new EVMETOR.ExControls.DataColumnParm("approve_flag", "审核状态", 60, ColumnType.Combox, GPubClass.GetComboTableData("system", "approve_flag")),
                new EVMETOR.ExControls.DataColumnParm("sheet_no", "盘点批号", 120),
                new EVMETOR.ExControls.DataColumnParm("branch_no", "仓库编码", 60),
                new EVMETOR.ExControls.DataColumnParm("branch_name", "仓库名称", 120),
                new EVMETOR.ExControls.DataColumnParm("oper_id", "操作员", 60),
                new EVMETOR.ExControls.DataColumnParm("oper_name", "操作员名称", 80),
                new EVMETOR.ExControls.DataColumnParm("oper_date", "操作日期", 120, EVMETOR.ExControls.AlignmentMethod.Center),
                new EVMETOR.ExControls.DataColumnParm("memo", "备注", 200),
            };
            return cols;
        }

        /// <summary>
        /// 加载菜单按钮
        /// </summary>
        protected virtual void LoadToolBar()
        {
            // Toolbar items are hidden by position, so reordering tlMain's items changes which
            // buttons disappear.
            this.tlMain.Items[0].Visible = false; //修改
            this.tlMain.Items[1].Visible = false; //删除
        }

        /// <summary>
        /// 查询条件
        /// </summary>
        /// <returns></returns>
        protected override EVMETOR.Renbenor.Model.SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            string approveFlag="";
            // The checked radio button sets the flag: rdoEn gives "1", rdoUn gives "0", and any
            // other case (rdoAll) gives an empty string.
            if (this.rdoEn.Checked)    //已审核
            {
                approveFlag = "1";
            }
            else if (this.rdoUn.Checked)
            {
                approveFlag = "0";
            }
            else
            {
                approveFlag = string.Empty;
            }
            // The dates are sent as DateTime.ToString() text, so their format follows the current
            // culture, and both search codes are trimmed.
            return new EVMETOR.Renbenor.Model.SheetQueryParamsEntity()
            {
                BeginDate = this.ucdtStart.DateValue.ToString(),
                EndDate = this.ucdtEnd.DateValue.ToString(),
                ApproveFlag = approveFlag,
                BranchNo = this.ucSearchBranchNo.Value.Trim(),
                SheetNo = this.ucSearchCheckNo.Value.Trim()
            };
        }

        /// <summary>
        /// Each radio handler only re-runs QueryData, which reads the new selection through
        /// GetSqlWhereCondtions.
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

        protected override void tlMain_DelSheet(object sender, EventArgs e)
        {
            // With no selected sheet number or an empty grid, the handler returns without any
            // message.
            if (string.IsNullOrEmpty(_sheetNo))
            {
                return;
            }
            if (this.dgvMaster.RowCount <= 0)
            {
                return;
            }
            // Existence is checked through IMCheckInitBll before the user is asked to confirm, so
            // a sheet that is already gone triggers a refresh prompt instead.
            if (new IMCheckInitBll().GetEntity(_sheetNo) == null)
            {
                MsgBox.Show("单据对应的盘点批号已经删除,请刷新确认!");
                return;
            }
            if (MsgBox.ShowYesNo("确认删除所选单据[" + this._sheetNo.Trim() + "]？") == DialogResult.Yes)
            {
                // The sheet number is written by field name into the shared _domainModel, which
                // both IsApprove and DeleteSheet then read.
                GCommonBll.SetEntityFieldValue(_domainModel, "sheet_no", this._sheetNo);//赋值
                // Approved sheets are never deleted; the list is refreshed so the user sees their
                // current state.
                if (this._BaseSheetBll.IsApprove(_domainModel))
                {
                    MsgBox.Show("该单据已审核，不能删除！");
                    this.QueryData();
                    return;
                }
                if (this._BaseSheetBll.DeleteSheet(_domainModel))
                {
                    // This update runs only after DeleteSheet succeeds, passing an empty string, 0
                    // and the deleted sheet number.
                    IMPdjinBll bll = new IMPdjinBll();
                    bll.Update_t_im_pdjin(string.Empty,0,this._sheetNo);
                    MsgBox.Show("单据删除成功！");
                }
                else
                {
                    MsgBox.Show("单据删除失败！");
                }
                // The list is refreshed after both success and failure.
                this.QueryData();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// rdoUn starts checked, so the first query filters with approval flag "0".
        /// ucSearchBranchNo is created with isEnable false.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucSearchBranchNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.rdoAll = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.rdoEn = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.rdoUn = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucSearchCheckNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.pnlCondition.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucSearchCheckNo);
            this.pnlCondition.Controls.Add(this.labelEx1);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Controls.Add(this.rdoUn);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.rdoEn);
            this.pnlCondition.Controls.Add(this.ucSearchBranchNo);
            this.pnlCondition.Controls.Add(this.rdoAll);
            this.pnlCondition.Size = new System.Drawing.Size(1010, 91);
            this.pnlCondition.Controls.SetChildIndex(this.rdoAll, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucSearchBranchNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.rdoEn, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.rdoUn, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.labelEx1, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucSearchCheckNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(477, 58);
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 120;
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
            this.ucdtEnd.CtlWidth = 120;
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
            this.ucSearchBranchNo.BackValue = null;
            this.ucSearchBranchNo.CodeName = null;
            this.ucSearchBranchNo.CtlWidth = 150;
            this.ucSearchBranchNo.isButtonEnable = true;
            this.ucSearchBranchNo.isEnable = false;
            this.ucSearchBranchNo.Location = new System.Drawing.Point(207, 59);
            this.ucSearchBranchNo.MuteChoose = false;
            this.ucSearchBranchNo.Name = "ucSearchBranchNo";
            this.ucSearchBranchNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.SC_CURRENT_BRANCH;
            this.ucSearchBranchNo.ShowName = false;
            this.ucSearchBranchNo.Size = new System.Drawing.Size(250, 23);
            this.ucSearchBranchNo.TabIndex = 48;
            this.ucSearchBranchNo.Title = "分店仓库:";
            this.ucSearchBranchNo.TitleIsVisble = true;
            this.ucSearchBranchNo.Value = "";
            // 
            // rdoAll
            // 
            this.rdoAll.AutoSize = true;
            this.rdoAll.Location = new System.Drawing.Point(544, 36);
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
            this.rdoEn.Location = new System.Drawing.Point(668, 36);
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
            this.rdoUn.Location = new System.Drawing.Point(603, 36);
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
            this.labelEx1.Location = new System.Drawing.Point(477, 38);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(59, 12);
            this.labelEx1.TabIndex = 53;
            this.labelEx1.Text = "审核状态:";
            this.labelEx1.UserProperty = "";
            // 
            // ucSearchCheckNo
            // 
            this.ucSearchCheckNo.BackValue = null;
            this.ucSearchCheckNo.CodeName = null;
            this.ucSearchCheckNo.CtlWidth = 150;
            this.ucSearchCheckNo.isButtonEnable = true;
            this.ucSearchCheckNo.isEnable = true;
            this.ucSearchCheckNo.Location = new System.Drawing.Point(207, 32);
            this.ucSearchCheckNo.MuteChoose = false;
            this.ucSearchCheckNo.Name = "ucSearchCheckNo";
            this.ucSearchCheckNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.SC_CHECK_NO;
            this.ucSearchCheckNo.ShowName = false;
            this.ucSearchCheckNo.Size = new System.Drawing.Size(250, 23);
            this.ucSearchCheckNo.TabIndex = 54;
            this.ucSearchCheckNo.Title = "盘点批号:";
            this.ucSearchCheckNo.TitleIsVisble = true;
            this.ucSearchCheckNo.Value = "";
            // 
            // FrmSheetListPD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 598);
            this.Name = "FrmSheetListPD";
            this.Text = "FrmSheetListPD";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// All of these controls are created and laid out in InitializeComponent, and components
        /// owns the radio buttons and the label for disposal.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private UControls.UCDateTime ucdtStart;
        private UControls.UCDateTime ucdtEnd;
        private ExControls.RadioButtonEx rdoUn;
        private ExControls.RadioButtonEx rdoEn;
        private ExControls.RadioButtonEx rdoAll;
        private EVMETOR.Win.Controls.LabelEx labelEx1;
        private UControls.UCSearchCode ucSearchBranchNo;
        private UControls.UCSearchCode ucSearchCheckNo;
    }
}
