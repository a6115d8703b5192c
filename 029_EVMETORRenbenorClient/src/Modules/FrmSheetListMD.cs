/*
 * Lists MD documents for query and editing on top of FrmSheetList. The constructor gives the base
 * form the document type, business object and model. InitControl then sets a default date window,
 * and SetMasterSheetColumns describes the master grid. GetSqlWhereCondtions turns the condition
 * panel (dates, document number, warehouse, approval state) into a SheetQueryParamsEntity. Each
 * approval radio button calls QueryData when its check state changes, so changing that filter
 * re-queries at once.
 */
using ColumnType = EVMETOR.ExControls.ColumnControl;
namespace EVMETOR.Renbenor.Client.Modules
{
    using EVMETOR.Renbenor.BLL;
    using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
    using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
    using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
    using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
    using LabelEx = EVMETOR.Win.Controls.LabelEx;
    using EVMETOR.Renbenor.Client.Common;
    using EVMETOR.Renbenor.Client.FormBase;
    using EVMETOR.Renbenor.Client.UControls;
    using EVMETOR.Renbenor.Common.Global;
    using EVMETOR.Renbenor.ExControls;
    using EVMETOR.Renbenor.Model;
    using EVMETOR.Renbenor.Util;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

   
    /// <summary>
    /// 单据查询与修改页面，查询出相应类型的单据数据
    /// </summary>
    public class FrmSheetListMD : FrmSheetList
    {
        private IContainer components = null;
        private UCDateTime ucdtStart;
        private UCDateTime ucdtEnd;
        private TextBoxEx txtSheetNo;
        private UCSearchCodeName ucSCBranch;
        private LabelEx labelEx1;
        /// <summary>
        /// Approval filter buttons: rdoUn is checked by default, rdoEn maps to approved sheets, and
        /// rdoAll leaves ApproveFlag empty in GetSqlWhereCondtions.
        /// </summary>
        private RadioButtonEx rdoUn;
        private RadioButtonEx rdoEn;
        private RadioButtonEx rdoAll;
        private LabelEx labelEx2;
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose with disposing true, not
            // from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.txtSheetNo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.ucSCBranch = new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName();
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.rdoAll = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.rdoUn = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.rdoEn = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.labelEx2 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.pnlCondition.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.labelEx2);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.rdoUn);
            this.pnlCondition.Controls.Add(this.labelEx1);
            this.pnlCondition.Controls.Add(this.ucSCBranch);
            this.pnlCondition.Controls.Add(this.txtSheetNo);
            this.pnlCondition.Controls.Add(this.rdoEn);
            this.pnlCondition.Controls.Add(this.rdoAll);
            this.pnlCondition.Size = new System.Drawing.Size(1010, 86);
            this.pnlCondition.Controls.SetChildIndex(this.rdoAll, 0);
            this.pnlCondition.Controls.SetChildIndex(this.rdoEn, 0);
            this.pnlCondition.Controls.SetChildIndex(this.txtSheetNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucSCBranch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.labelEx1, 0);
            this.pnlCondition.Controls.SetChildIndex(this.rdoUn, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.labelEx2, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(464, 54);
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 120;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2012, 12, 3, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(12, 30);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(200, 22);
            this.ucdtStart.TabIndex = 46;
            this.ucdtStart.Title = "开始时间:";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 120;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 5, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(12, 56);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(200, 22);
            this.ucdtEnd.TabIndex = 47;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // txtSheetNo
            // 
            this.txtSheetNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtSheetNo.Location = new System.Drawing.Point(269, 30);
            this.txtSheetNo.Name = "txtSheetNo";
            this.txtSheetNo.Size = new System.Drawing.Size(180, 21);
            this.txtSheetNo.TabIndex = 48;
            this.txtSheetNo.TextType = EVMETOR.Renbenor.ExControls.InputType.String;
            // 
            // ucSCBranch
            // 
            this.ucSCBranch.Ctl1Width = 60;
            this.ucSCBranch.Ctl2Width = 80;
            this.ucSCBranch.isButtonEnable = true;
            this.ucSCBranch.IsCancelTxtValueLeave = false;
            this.ucSCBranch.isEnable = true;
            this.ucSCBranch.IsValidate = false;
            this.ucSCBranch.Location = new System.Drawing.Point(206, 56);
            this.ucSCBranch.Name = "ucSCBranch";
            this.ucSCBranch.ObjName = "";
            this.ucSCBranch.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Branch;
            this.ucSCBranch.Size = new System.Drawing.Size(252, 23);
            this.ucSCBranch.TabIndex = 49;
            this.ucSCBranch.Title = "仓    库:";
            this.ucSCBranch.Value = "";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(209, 35);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(59, 12);
            this.labelEx1.TabIndex = 50;
            this.labelEx1.Text = "单    号:";
            this.labelEx1.UserProperty = "";
            // 
            // rdoAll
            // 
            this.rdoAll.AutoSize = true;
            this.rdoAll.Location = new System.Drawing.Point(528, 34);
            this.rdoAll.Name = "rdoAll";
            this.rdoAll.Size = new System.Drawing.Size(47, 16);
            this.rdoAll.TabIndex = 51;
            this.rdoAll.Text = "全部";
            this.rdoAll.UseVisualStyleBackColor = true;
            this.rdoAll.CheckedChanged += new System.EventHandler(this.rdoAll_CheckedChanged);
            // 
            // rdoUn
            // 
            this.rdoUn.AutoSize = true;
            this.rdoUn.Checked = true;
            this.rdoUn.Location = new System.Drawing.Point(593, 34);
            this.rdoUn.Name = "rdoUn";
            this.rdoUn.Size = new System.Drawing.Size(59, 16);
            this.rdoUn.TabIndex = 52;
            this.rdoUn.TabStop = true;
            this.rdoUn.Text = "未审核";
            this.rdoUn.UseVisualStyleBackColor = true;
            this.rdoUn.CheckedChanged += new System.EventHandler(this.rdoUn_CheckedChanged);
            // 
            // rdoEn
            // 
            this.rdoEn.AutoSize = true;
            this.rdoEn.Location = new System.Drawing.Point(661, 34);
            this.rdoEn.Name = "rdoEn";
            this.rdoEn.Size = new System.Drawing.Size(59, 16);
            this.rdoEn.TabIndex = 53;
            this.rdoEn.Text = "已审核";
            this.rdoEn.UseVisualStyleBackColor = true;
            this.rdoEn.CheckedChanged += new System.EventHandler(this.rdoEn_CheckedChanged);
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.Location = new System.Drawing.Point(463, 36);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(59, 12);
            this.labelEx2.TabIndex = 54;
            this.labelEx2.Text = "审核状态:";
            this.labelEx2.UserProperty = "";
            // 
            // FrmSheetListOO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 598);
            this.Name = "FrmSheetListOO";
            this.Text = "FrmSheetListOO";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public FrmSheetListMD()
        {
            // Sets the sheet type, business layer and model before InitializeComponent, so the
            // base form has them before any designer code runs. MD is the only document type this
            // screen lists.
            _transNo = SheetTransNo.MD;
            _BaseSheetBll = new IMSheetMasterBll();
            _domainModel = new t_im_sheet_master();
            InitializeComponent();
        }
        /// <summary>
        /// 初始化控件
        /// </summary>
        protected override void InitControl()
        {
            // The look-back window comes from system parameter Query_Day, with a default of "30";
            // with 30 the start date becomes midnight 30 days before today and ucdtEnd receives
            // today's date.
            int day = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_Day", "30"));
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-day);
            this.ucdtEnd.DateValue = DateTime.Today;
        }
        /// <summary>
        /// 设置DataGridView主表信息列头
        /// </summary>
        protected override List<DataColumnParm> SetMasterSheetColumns()
        {
            // The order of this list is the grid's column order; approve_flag shows its codes
            // through the system approve_flag combo lookup, and sheet_amt is formatted as an
            // amount and tagged PriceGrantType.Purchase.
            return new List<DataColumnParm>()
            {       new DataColumnParm("approve_flag","审核状态",100,ColumnType.CmbColumn,GPubClass.GetComboTableData("system","approve_flag")),
                    new DataColumnParm("sheet_no","单号",130,AlignmentMethod.MiddleCenter),
                    new DataColumnParm("branch_no","仓库编码"),
                    new DataColumnParm("branch_name","仓库名称",150),
                    new DataColumnParm("oper_id","操作员"),
                    new DataColumnParm("oper_name","操作员名称"),
                    new DataColumnParm("oper_date","操作日期",120,AlignmentMethod.MiddleCenter),
                    new DataColumnParm("sheet_amt","单据金额",100,AlignmentMethod.MiddleRight,GlobalFormatType.Amt,PriceGrantType.Purchase),
                    new DataColumnParm("memo","备注",200),
            
            };
        }
        /// <summary>
        /// 获取查询条件
        /// </summary>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // rdoEn is checked before rdoUn: approved maps to "1", unapproved to "0", and anything
            // else (rdoAll) to an empty string.
            string sCheck;
            if (rdoEn.Checked)
                sCheck = "1";
            else if (rdoUn.Checked)
                sCheck = "0";
            else
                sCheck = string.Empty;

            // Dates use DateTime.ToString() with the current culture's default format, time
            // included, unlike the date-only strings of the report form; text inputs are trimmed,
            // and TransNo carries the enum name of _transNo.
            return new SheetQueryParamsEntity()
            {
                BeginDate = this.ucdtStart.DateValue.ToString(),
                EndDate = this.ucdtEnd.DateValue.ToString(),
                ApproveFlag = sCheck,
                BranchNo = ucSCBranch.Value.Trim(),
                SheetNo = txtSheetNo.Text.Trim(),
                TransNo = _transNo.ToString(),
            };
        }

        private void rdoAll_CheckedChanged(object sender, EventArgs e)
        {
            // In WinForms a change of selection raises CheckedChanged on both the button losing
            // the check and the one gaining it, so one click reaches QueryData twice.
            QueryData();
        }

        /// <summary>
        /// The designer sets rdoUn.Checked before attaching this handler, so the default selection
        /// does not start a query during construction.
        /// </summary>
        private void rdoUn_CheckedChanged(object sender, EventArgs e)
        {
            QueryData();
        }

        private void rdoEn_CheckedChanged(object sender, EventArgs e)
        {
            QueryData();
        }
    }
}
