/*
 * Defines a sheet-list form that fixes _transNo to SheetTransNo.MM and gives the base FrmSheetList
 * an IMSheetMasterBll and a t_im_sheet_master model. Its overrides supply the base class with
 * default filter values, the grid's column layout, and query parameters built from the filter
 * controls.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.ComponentModel;
using System.Collections.Generic;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.Renbenor.Client.Modules
{
    /// <summary>
    /// 调出单
    /// </summary>
    public class FrmSheetListMM : Client.FormBase.FrmSheetList
    {
        public FrmSheetListMM()
        {
            _transNo = SheetTransNo.MM;
            _BaseSheetBll = new IMSheetMasterBll();//普通单据始终使用mm库
            _domainModel = new t_im_sheet_master();
            InitializeComponent();

        }

        #region 系统默认

        protected override void InitControl()
        {
            // Reads Query_Day from parameter group "000", with "30" as the default. With the value
            // 30, the start date becomes today minus 30 days and the end date becomes today.
            int queryDays = SIString.TryInt(BLL.GCommonBll.GetSysParm("000", "Query_Day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-queryDays);
            ucdtEnd.DateValue = DateTime.Today;
            ucSCBranch.Value = EVMETOR.Renbenor.Common.Global.GVar.BranchNo;
            ucSCBranch.ObjName = EVMETOR.Renbenor.Common.Global.GVar.BranchName;
        }

        /// <summary>
        /// 设置单据头列名
        /// </summary>
        /// <returns></returns>
        protected override List<DataColumnParm> SetMasterSheetColumns()
        {
            // Width and alignment are given only where a column needs them. The sheet_amt column
            // is formatted as money with PriceGrantType.None.
            return new List<DataColumnParm>
            {
               new DataColumnParm("sheet_no", "单号",130,AlignmentMethod.MiddleCenter),
               new DataColumnParm("d_branch_name", "调入分店"),
               new DataColumnParm("branch_name", "调出分店"),
               new DataColumnParm("oper_id","操作员"),
               new DataColumnParm("oper_name","操作员名称"),                
               new DataColumnParm("oper_date", "操作日期",120,AlignmentMethod.MiddleCenter),
               new DataColumnParm("sheet_amt", "单据金额",100,AlignmentMethod.MiddleRight,GlobalFormatType.FormatMoney,PriceGrantType.None),
               new DataColumnParm("memo", "备注",200),
            };
        }
        #endregion
        #region 各模块自定义

        /// <summary>
        /// 设置查询条件
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            return new SheetQueryParamsEntity
            {
                BeginDate = ucdtStart.DateValue.ToString(),
                EndDate = ucdtEnd.DateValue.ToString(),
                SheetNo = txtSheetNo.Text.Trim(),
                TransNo = _transNo.ToString()
            };
        }

        #endregion

        #region Designer generated code

       
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        
        protected override void Dispose(bool disposing)
        {
            // txtSheetNo and labelEx1 are constructed with this container, so disposing it
            // releases them along with it. base.Dispose runs whether or not disposing is true.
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
            this.ucdtStart = new UControls.UCDateTime();
            this.ucdtEnd = new UControls.UCDateTime();
            this.txtSheetNo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.ucSCBranch = new UControls.UCSearchCodeName();
            this.labelEx1 = new EVMETOR.Renbenor.ExControls.LabelEx(this.components);
            this.pnlCondition.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.labelEx1);
            this.pnlCondition.Controls.Add(this.ucSCBranch);
            this.pnlCondition.Controls.Add(this.txtSheetNo);
            this.pnlCondition.Size = new System.Drawing.Size(1010, 86);
            this.pnlCondition.Controls.SetChildIndex(this.txtSheetNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucSCBranch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.labelEx1, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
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
            this.ucdtStart.DateValue = new System.DateTime(2012, 12, 3);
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
            this.txtSheetNo.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            // 
            // ucSCBranch
            // 
            this.ucSCBranch.Ctl1Width = 60;
            this.ucSCBranch.Ctl2Width = 80;
            this.ucSCBranch.isButtonEnable = false;
            this.ucSCBranch.isEnable = false;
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
            // FrmSheetListMM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 598);
            this.Name = "FrmSheetListMD";
            this.Text = "FrmSheetListOO";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

      }

        private UCDateTime ucdtStart;
        private UCDateTime ucdtEnd;
        private TextBoxEx txtSheetNo;
        /// <summary>
        /// InitControl presets this control to the current branch, and the designer disables both
        /// its field and its button, so it displays the branch rather than taking input.
        /// </summary>
        private UCSearchCodeName ucSCBranch;
        private ExControls.LabelEx labelEx1;


      #endregion
    }
}
