/*
 * Shows a list of sale records for walk-in customers, one grid row per document, with branch,
 * amount and customer contact fields. The form derives from FrmRptQuery and fills in three of its
 * hooks. InitGridViewColumns lays out the grid, InitControls sets the default filters, and
 * GetSqlWhereCondtions turns the date pickers and branch box into a SheetQueryParamsEntity. The
 * branch box is disabled for both typing and lookup, so users cannot pick another branch here.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.Properties;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Transfer;
using EVMETOR.FOOD.BLL;
using EVMETOR.Renbenor.ExControls;
/**
 * 微客户 临时客户 销售明细汇总表
 */
namespace EVMETOR.FOOD.Client.Modules
{
    public class FrmMivotorTempSaleFlow : FrmRptQuery
    {
        private System.ComponentModel.IContainer components = null;

        #region 重载由Windows窗体设计器生成的代码

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on managed disposal. base.Dispose runs in
            // every case, so the FrmRptQuery resources are freed too.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucBranchNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucBranchNo);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 88);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 444);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(556, 43);
            this.btnSearch.Size = new System.Drawing.Size(62, 23);
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 120;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd HH:mm";
            this.ucdtStart.DateValue = new System.DateTime(2012, 12, 4, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(9, 42);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(187, 21);
            this.ucdtStart.TabIndex = 86;
            this.ucdtStart.Title = "开始日期:";
            // 
            // ucBranchNo
            // 
            this.ucBranchNo.BackValue = null;
            this.ucBranchNo.CtlWidth = 80;
            this.ucBranchNo.isButtonEnable = false;
            this.ucBranchNo.isEnable = false;
            this.ucBranchNo.Location = new System.Drawing.Point(374, 43);
            this.ucBranchNo.MuteChoose = false;
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.frmExBranch;
            this.ucBranchNo.Size = new System.Drawing.Size(178, 23);
            this.ucBranchNo.TabIndex = 103;
            this.ucBranchNo.Title = "仓    库:";
            this.ucBranchNo.TitleIsVisble = true;
            this.ucBranchNo.Value = "000";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 120;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd HH:mm";
            this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 13, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(192, 43);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(186, 22);
            this.ucdtEnd.TabIndex = 108;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // FrmMivotorTempSaleFlow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmMivotorTempSaleFlow";
            this.Text = "客户销售汇总";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private UCDateTime ucdtStart;
        private UControls.UCSearchCode ucBranchNo;
        private UCDateTime ucdtEnd;


        #endregion

        public FrmMivotorTempSaleFlow()
        {
            InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "分店编码", 100);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("flow_no", "单号",150);
            // Only the amount column is right-aligned and formatted as currency. The remaining
            // columns use the default width and format.
            dgvSearch.Add("sale_amt", "销售金额", 100, AlignmentMethod.Right, true, GlobalFormatType.CurrencyDetail);
            dgvSearch.Add("cust_name", "客户名称");
            dgvSearch.Add("cust_man", "联系人");
            dgvSearch.Add("oper_id", "操作员");
            dgvSearch.Add("oper_date", "销售时间");
            dgvSearch.Add("cust_tel", "客户电话");
            dgvSearch.Add("cust_addr", "客户地址");
            dgvSearch.Add("cust_other1", "客户备注");
          
            SetDataGridViewColumns(dgvSearch, this.Name);
        }

        protected override void InitControls()
        {
            // Start defaults to midnight today, replacing the designer's fixed sample date.
            ucdtStart.DateValue = DateTime.Today.Date;
            ucdtEnd.DateValue = DateTime.Today;
            // The disabled branch box takes its value from GVar.BranchNo, since the user cannot
            // change it on this form.
            ucBranchNo.Value = GVar.BranchNo;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity qpEntity = new SheetQueryParamsEntity();
            // Dates go out as DateTime.ToString() text, so their format follows the current
            // culture. Unlike the customer sales summary form, a blank branch gets no "%"
            // substitute here.
            qpEntity.BeginDate = ucdtStart.DateValue.ToString();
            qpEntity.EndDate = ucdtEnd.DateValue.ToString();
            qpEntity.BranchNo = ucBranchNo.Value.Trim();
            return qpEntity;
        }
    }
}
