/*
 * Report query form for non-transaction income that lists sales flow rows (flow number, sale time,
 * payment way, sale and paid amounts, cashier) for one branch and time range. Its overrides give
 * FrmRptQuery its grid columns, default values and query parameters. InitializeComponent disables
 * the branch picker, so the branch sent with the query is the one InitControls copies from
 * GVar.BranchNo rather than a user choice.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.BLL;

namespace EVMETOR.FOOD.Client.Modules
{
    public class FrmMivotorNonExchange : FrmRptQuery
    {
        #region 属性

        /// <summary>
        /// 自动生成
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 表单控件
        /// </summary>
        private UCDateTime ucdtStart;
        /// <summary>
        /// Branch picker whose designer default "000" is replaced by the current branch in
        /// InitControls; its trimmed Value becomes BranchNo in the query.
        /// </summary>
        private UControls.UCSearchCode ucBranchNo;
        private UCDateTime ucdtEnd;

        #endregion 属性


        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmMivotorNonExchange()
        {
            this.InitializeComponent();
        }

        #endregion 构造函数

        #region 实现抽象方法、虚方法

        /// <summary>
        /// 初始化表格显示的列
        /// </summary>
        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "分店编码", 100);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("flow_no", "单号", 150);
            dgvSearch.Add("oper_date", "销售时间", 100);
            dgvSearch.Add("pay_way", "付款方式", 100);
            dgvSearch.Add("sale_type", "名称", 100);
            dgvSearch.Add("sale_amount", "销售金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money3, PriceGrantType.Null);
            dgvSearch.Add("sell_way", "销售方式", 100);
            // Both the sale and payment amounts are right-aligned Money3 columns, while oper_date
            // is added without a date format.
            dgvSearch.Add("pay_amount", "付款金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money3, PriceGrantType.Null);
            dgvSearch.Add("oper_id", "收银员", 100);
            dgvSearch.Add("oper_name", "收银员名称", 100);
            dgvSearch.Add("memo", "备注", 100);
            this.SetDataGridViewColumns(dgvSearch, Name, 1);
        }

        /// <summary>
        /// 初始化操作控件
        /// </summary>
        protected override void InitControls()
        {
            // DateTime.Today already has a zero time, so .Date changes nothing here: both pickers
            // are given today's midnight as their starting value.
            this.ucdtStart.DateValue = DateTime.Today.Date;
            this.ucdtEnd.DateValue = DateTime.Today;
            this.ucBranchNo.Value = GVar.BranchNo;
        }

        /// <summary>
        /// 获取查询条件参数
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Dates go out through DateTime.ToString(), so they use the current culture's format,
            // not the pickers' yyyy-MM-dd HH:mm display format.
            SheetQueryParamsEntity sqlWhereConditon = new SheetQueryParamsEntity()
            {
                BeginDate = this.ucdtStart.DateValue.ToString(),
                EndDate = this.ucdtEnd.DateValue.ToString(),
                BranchNo = this.ucBranchNo.Value.Trim()
            };
            return sqlWhereConditon;
        }

        #endregion 实现抽象方法、虚方法


        #region 自动生成
        /// <summary>
        /// 释放资源。
        /// 自动生成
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
            this.pnlCondition.Size = new System.Drawing.Size(1019, 104);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 428);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(562, 42);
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
            this.ucdtStart.Location = new System.Drawing.Point(5, 42);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(188, 21);
            this.ucdtStart.TabIndex = 86;
            this.ucdtStart.Title = "开始日期:";
            // 
            // ucBranchNo
            // 
            this.ucBranchNo.BackValue = null;
            this.ucBranchNo.CtlWidth = 80;
            this.ucBranchNo.isButtonEnable = false;
            this.ucBranchNo.isEnable = false;
            this.ucBranchNo.Location = new System.Drawing.Point(381, 42);
            this.ucBranchNo.MuteChoose = false;
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.BranchAll;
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
            this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 11, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(192, 42);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(196, 22);
            this.ucdtEnd.TabIndex = 108;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // FrmMivotorNonExchange
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmMivotorNonExchange";
            this.Text = "非交易收入";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion



    }
}
