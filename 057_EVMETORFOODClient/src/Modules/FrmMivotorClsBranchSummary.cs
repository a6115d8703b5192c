/*
 * Defines a report query form that summarises sales by branch and item category by overriding
 * three hooks of FrmRptQuery. InitGridViewColumns declares the result grid, InitControls seeds the
 * date range from a system parameter, and GetSqlWhereCondtions turns the condition controls into a
 * SheetQueryParamsEntity. InitializeComponent adds seven condition controls to pnlCondition. The
 * branch picker is disabled and preset to "000", so that code is what queries carry unless
 * something else changes it.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
    public class FrmMivotorClsBranchSummary : FrmRptQuery
    {
        private UCDateTime ucdtStart;
        private System.ComponentModel.IContainer components;
        private UCSearchCode ucscClsNo;
        private UCSearchCode ucscitemNo;
        private UCSearchCode ucscPPNo;
        private UCSearchCode ucscSupcustNo;
        /// <summary>
        /// Disabled and set to "000" in InitializeComponent, so the user cannot choose another
        /// branch here; its trimmed Value is still sent as BranchNo.
        /// </summary>
        private UCSearchCode ucBranchNo;
        private UCDateTime ucdtEnd;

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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucscClsNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucscitemNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucscPPNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucscSupcustNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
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
            this.pnlCondition.Controls.Add(this.ucscSupcustNo);
            this.pnlCondition.Controls.Add(this.ucscPPNo);
            this.pnlCondition.Controls.Add(this.ucscitemNo);
            this.pnlCondition.Controls.Add(this.ucscClsNo);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 123);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscClsNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscitemNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscPPNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscSupcustNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 409);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(273, 91);
            this.btnSearch.Size = new System.Drawing.Size(62, 23);
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 100;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2012, 12, 4, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(16, 36);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(166, 21);
            this.ucdtStart.TabIndex = 86;
            this.ucdtStart.Title = "开始日期:";
            // 
            // ucscClsNo
            // 
            this.ucscClsNo.BackValue = null;
            this.ucscClsNo.CtlWidth = 80;
            this.ucscClsNo.isButtonEnable = true;
            this.ucscClsNo.isEnable = true;
            this.ucscClsNo.Location = new System.Drawing.Point(391, 37);
            this.ucscClsNo.MuteChoose = false;
            this.ucscClsNo.Name = "ucscClsNo";
            this.ucscClsNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.商品类来自商品;
            this.ucscClsNo.Size = new System.Drawing.Size(178, 23);
            this.ucscClsNo.TabIndex = 91;
            this.ucscClsNo.Title = "类    别:";
            this.ucscClsNo.TitleIsVisble = true;
            this.ucscClsNo.Value = "";

            // 
            // ucscitemNo
            // 
            this.ucscitemNo.BackValue = null;
            this.ucscitemNo.CtlWidth = 90;
            this.ucscitemNo.isButtonEnable = true;
            this.ucscitemNo.isEnable = true;
            this.ucscitemNo.Location = new System.Drawing.Point(196, 37);
            this.ucscitemNo.MuteChoose = false;
            this.ucscitemNo.Name = "ucscitemNo";
            this.ucscitemNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.商品来自商品;
            this.ucscitemNo.Size = new System.Drawing.Size(187, 23);
            this.ucscitemNo.TabIndex = 97;
            this.ucscitemNo.Title = "货    号:";
            this.ucscitemNo.TitleIsVisble = true;
            this.ucscitemNo.Value = "";
            // 
            // ucscPPNo
            // 
            this.ucscPPNo.BackValue = null;
            this.ucscPPNo.CtlWidth = 80;
            this.ucscPPNo.isButtonEnable = true;
            this.ucscPPNo.isEnable = true;
            this.ucscPPNo.Location = new System.Drawing.Point(391, 64);
            this.ucscPPNo.MuteChoose = false;
            this.ucscPPNo.Name = "ucscPPNo";
            this.ucscPPNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.商品品牌来自商品品牌;
            this.ucscPPNo.Size = new System.Drawing.Size(178, 23);
            this.ucscPPNo.TabIndex = 98;
            this.ucscPPNo.Title = "品    牌:";
            this.ucscPPNo.TitleIsVisble = true;
            this.ucscPPNo.Value = "";

            // 
            // ucscSupcustNo
            // 
            this.ucscSupcustNo.BackValue = null;
            this.ucscSupcustNo.CtlWidth = 80;
            this.ucscSupcustNo.isButtonEnable = true;
            this.ucscSupcustNo.isEnable = true;
            this.ucscSupcustNo.Location = new System.Drawing.Point(16, 91);
            this.ucscSupcustNo.MuteChoose = false;
            this.ucscSupcustNo.Name = "ucscSupcustNo";
            this.ucscSupcustNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.供应商;
            this.ucscSupcustNo.Size = new System.Drawing.Size(178, 23);
            this.ucscSupcustNo.TabIndex = 99;
            this.ucscSupcustNo.Title = "主供应商:";
            this.ucscSupcustNo.TitleIsVisble = true;
            this.ucscSupcustNo.Value = "";
            // 
            // ucBranchNo
            // 
            this.ucBranchNo.BackValue = null;
            this.ucBranchNo.CtlWidth = 90;
            this.ucBranchNo.isButtonEnable = false;
            this.ucBranchNo.isEnable = false;
            this.ucBranchNo.Location = new System.Drawing.Point(196, 63);
            this.ucBranchNo.MuteChoose = false;
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.仓库;
            this.ucBranchNo.Size = new System.Drawing.Size(187, 23);
            this.ucBranchNo.TabIndex = 103;
            this.ucBranchNo.Title = "仓    库:";
            this.ucBranchNo.TitleIsVisble = true;
            this.ucBranchNo.Value = "000";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 12, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(15, 63);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(167, 22);
            this.ucdtEnd.TabIndex = 108;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // FrmMivotorClsBranchSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmMivotorClsBranchSummary";
            this.Text = "类别-分店汇总";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public FrmMivotorClsBranchSummary()
        {
            // Must run before the overrides, which read and write the controls it creates.
            InitializeComponent();
        }

        /// <summary>
        /// 初始化表格列头
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Clearing first keeps the grid to exactly the columns listed below if this method
            // runs more than once.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "分店编码", 120);
            dgvSearch.Add("branch_name", "分店名称", 120);
            dgvSearch.Add("item_clsno", "类别编号", 100);
            dgvSearch.Add("item_clsname", "类别名称", 100);
            dgvSearch.Add("oper_date", "销售日期", 100);
            // Quantity columns share one format and grant setting and money columns share another,
            // so give any new numeric column the settings of its kind.
            dgvSearch.Add("sale_qnty", "销售数量", 100, AlignmentMethod.水平居右, true, GlobalFormatType.数量金额3, PriceGrantType.单价无权限);
            dgvSearch.Add("sale_money", "销售金额", 100, AlignmentMethod.水平居右, true, GlobalFormatType.数量金额4, PriceGrantType.金额有权限);
            dgvSearch.Add("ret_qnty", "退货数量", 100, AlignmentMethod.水平居右, true, GlobalFormatType.数量金额3, PriceGrantType.单价无权限);
            dgvSearch.Add("ret_money", "退货金额", 100, AlignmentMethod.水平居右, true, GlobalFormatType.数量金额4, PriceGrantType.金额有权限);
            dgvSearch.Add("giv_qnty", "赠送数量", 100, AlignmentMethod.水平居右, true, GlobalFormatType.数量金额3, PriceGrantType.单价无权限);
            dgvSearch.Add("giv_money", "赠送金额", 100, AlignmentMethod.水平居右, true, GlobalFormatType.数量金额4, PriceGrantType.金额有权限);
            dgvSearch.Add("sum_qnty", "数量小计", 100, AlignmentMethod.水平居右, true, GlobalFormatType.数量金额3, PriceGrantType.单价无权限);
            dgvSearch.Add("sum_money", "金额小计", 100, AlignmentMethod.水平居右, true, GlobalFormatType.数量金额4, PriceGrantType.金额有权限);
            dgvSearch.Add("sale_amt_notax", "不含税金额", 100, AlignmentMethod.水平居右, true, GlobalFormatType.数量金额4, PriceGrantType.金额有权限);

            // Called after every Add so all columns are included; the form's Name is passed, so
            // renaming the form changes the key used here.
            this.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        protected override void InitControls()
        {
            // Lookback in days comes from system parameter Report_Query_day under code "000",
            // defaulting to "30"; with 30, the range starts 30 days before today at midnight,
            // since DateTime.Today has no time part.
            int days = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-days);
            this.ucdtEnd.DateValue = DateTime.Today;
        }


        /// <summary>
        /// 获取查询条件
        /// </summary>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Dates go through parameterless ToString, so their text follows the current culture;
            // each text field is trimmed, which needs its Value to be non-null.
            return new SheetQueryParamsEntity
            {
                BeginDate = this.ucdtStart.DateValue.ToString(),
                EndDate = this.ucdtEnd.DateValue.ToString(),

                ItemNo = this.ucscitemNo.Value.Trim(),
                ItemClsNo = this.ucscClsNo.Value.Trim(),
                BrandNo = this.ucscPPNo.Value.Trim(),
                SupcustNo = this.ucscSupcustNo.Value.Trim(),
                BranchNo = this.ucBranchNo.Value.Trim()
            };
        }
    }
}
