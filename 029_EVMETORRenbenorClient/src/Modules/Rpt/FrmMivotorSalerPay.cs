/*
 * Builds a report query form that lists sales quantity and amount per branch, salesperson and
 * sales method, on top of the panels, grid and search buttons inherited from FrmRptQuery.
 * InitControls sets the time range from the OperPay_DefaultDateTime system parameter, or from a
 * day count when that parameter is "0". It also fills the branch with the current branch number.
 * GetSqlWhereCondtions then sends the two times, the salesperson code and the branch.
 * InitializeComponent, run by the constructor, must create the controls before any of these
 * overrides read them.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.ComponentModel;
using System.Windows.Forms;

using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Util;
using System.Drawing;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    /// <summary>
    /// 营业员提成表
    /// </summary>
    public class FrmMivotorSalerPay : FrmRptQuery
    {
        #region 引用控件
        private System.ComponentModel.IContainer components = null;
        private UCDateTime ucdtStart;
        private UCSearchCode ucBranchNo;
        private UCDateTime ucdtEnd;
        private UCSearchCode ucscOperId;
        #endregion

        public FrmMivotorSalerPay()
        {
            // Must run first, because the overrides below dereference the control fields it
            // creates.
            InitializeComponent();
        }
        #region 重载方法
        /// <summary>
        /// 初始化列表并设置查询结果数据显示列
        /// </summary>
        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "分店编码", 100);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("sale_man", "营业员编号", 100);
            dgvSearch.Add("sale_name", "营业员名称", 100);
            dgvSearch.Add("sell_way", "销售方式", 100);
            dgvSearch.Add("sale_qnty", "销售数量", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.AmountSumEveryPage, PriceGrantType.Qty);
            dgvSearch.Add("sale_money", "销售金额", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.PriceSumEveryPage, PriceGrantType.Amount);
           
            // The numeric columns added above are right-aligned and summed per page.
            SetDataGridViewColumns(dgvSearch, Name, 1);
        }
        /// <summary>
        /// 初始化控件
        /// </summary>
        protected override void InitControls()
        {
            // Any value other than "0" is taken as "DD HH:MM:SS至DD HH:MM:SS", with the two halves
            // split at the first '至'. Each half needs at least eleven characters, with digits at
            // positions 0, 3, 6 and 9.
            string opertime = GCommonBll.GetSysParm("OperPay_DefaultDateTime").Trim();
            int flag;
            string begintime, endtime;
            int day;
            int days;
            if (opertime != "0")
            {
                ucdtEnd.EndDate = false;
                flag = opertime.IndexOf('至');
                // Everything before the separator, trimmed, is the start half.
                begintime = opertime.Substring(0, flag).Trim();
                int index = flag+1;
                flag = index;
                // Index and flag are both one past the separator, so this takes the rest of the
                // string, trimmed, as the end half.
                endtime = opertime.Substring(index,opertime.Length-flag).Trim();
                // The two-digit day fields give the start's offset from the end day. For "00
                // 22:00:00至01 06:00:00", day is 0 - 1 = -1, so the start is yesterday at 22:00:00
                // and the end is today at 06:00:00.
                day = Convert.ToInt32(begintime.Substring(0, 2)) - Convert.ToInt32(endtime.Substring(0, 2));
                ucdtStart.DateValue = System.DateTime.Today.Date.AddDays(day).AddHours(Convert.ToInt32(begintime.Substring(3, 2)))
                    .AddMinutes(Convert.ToInt32(begintime.Substring(6, 2))).AddSeconds(Convert.ToInt32(begintime.Substring(9, 2)));
                // The end time is read from positions 3, 6 and 9, the same layout as the start.
                ucdtEnd.DateValue = System.DateTime.Today.Date.AddHours(Convert.ToInt32(endtime.Substring(3, 2)))
                    .AddMinutes(Convert.ToInt32(endtime.Substring(6, 2))).AddSeconds(Convert.ToInt32(endtime.Substring(9, 2)));
            }
            else
            {
                // The fallback is the same as the day-count default: the parameter's number of
                // days, or 30, before today, up to today.
                days = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
                this.ucdtStart.DateValue = System.DateTime.Today.AddDays(-days);
                this.ucdtEnd.DateValue = System.DateTime.Today;

            }
            // The branch box is disabled in the designer, so the branch always comes from
            // GVar.BranchNo and the user cannot change it.
            this.ucBranchNo.Value = GVar.BranchNo;
             
        }
        /// <summary>
        /// 设置传入报表实体的查询条件引用
        /// </summary>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Times are sent as "yyyy-MM-dd " plus TimeOfDay.ToString(), so 22:00 becomes "...
            // 22:00:00" and fractional seconds would add a ".fffffff" part. Unlike the day-based
            // summary, this does not depend on the culture's date format.
            return new SheetQueryParamsEntity
            {
                /*sheetdate*/  BeginDate = this.ucdtStart.DateValue.ToString("yyyy-MM-dd ") + this.ucdtStart.DateValue.TimeOfDay.ToString(),
                /*sheetdate*/ EndDate = this.ucdtEnd.DateValue.ToString("yyyy-MM-dd ") + this.ucdtEnd.DateValue.TimeOfDay.ToString(),
                /*saler*/ SaleMan = this.ucscOperId.Value.Trim(),
                /*store*/ BranchNo = this.ucBranchNo.Value.Trim()
            };

        }
         #endregion

         #region 清理资源
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为真；否则为假。</param>
        protected override void Dispose(bool disposing)
        {
            // The designer code here never assigns components, so it stays null and only
            // base.Dispose does any work.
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
             this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
             this.ucBranchNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
             this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
             this.ucscOperId = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
             this.pnlCondition.SuspendLayout();
             this.pnlQuerry.SuspendLayout();
             this.pnlContent.SuspendLayout();
             this.SuspendLayout();
             // 
             // pnlCondition
             // 
             this.pnlCondition.Controls.Add(this.ucscOperId);
             this.pnlCondition.Controls.Add(this.ucdtEnd);
             this.pnlCondition.Controls.Add(this.ucBranchNo);
             this.pnlCondition.Controls.Add(this.ucdtStart);
             this.pnlCondition.Size = new System.Drawing.Size(1019, 96);
             this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
             this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
             this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
             this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
             this.pnlCondition.Controls.SetChildIndex(this.ucBranchNo, 0);
             this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
             this.pnlCondition.Controls.SetChildIndex(this.ucscOperId, 0);
             // 
             // pnlQuerry
             // 
             this.pnlQuerry.Size = new System.Drawing.Size(1019, 436);
             this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
             this.lblListTitle.Location = new System.Drawing.Point(1, 26);
             // 
             // btnSearch
             // 
             this.btnSearch.Location = new System.Drawing.Point(691, 69);
             this.btnSearch.Size = new System.Drawing.Size(62, 23);
             // 
             // btnExtQuery
             // 
             this.btnExtQuery.Location = new System.Drawing.Point(759, 69);
             // 
             // ucdtStart
             // 
             this.ucdtStart.CtlWidth = 120;
             this.ucdtStart.CustomFormat = "yyyy-MM-dd HH:mm";
             this.ucdtStart.DateValue = new System.DateTime(2012, 12, 4, 0, 0, 0, 0);
             this.ucdtStart.EndDate = false;
             this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
             this.ucdtStart.IsEnable = true;
             this.ucdtStart.Location = new System.Drawing.Point(16, 41);
             this.ucdtStart.Name = "ucdtStart";
             this.ucdtStart.Size = new System.Drawing.Size(200, 21);
             this.ucdtStart.TabIndex = 86;
             this.ucdtStart.Title = "开始日期:";
             // 
             // ucBranchNo
             // 
             this.ucBranchNo.BackValue = null;
             this.ucBranchNo.CodeName = null;
             this.ucBranchNo.CtlWidth = 80;
             this.ucBranchNo.isButtonEnable = true;
             this.ucBranchNo.isEnable = false;
             this.ucBranchNo.Location = new System.Drawing.Point(612, 41);
             this.ucBranchNo.MuteChoose = false;
             this.ucBranchNo.Name = "ucBranchNo";
             this.ucBranchNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.dept;
             this.ucBranchNo.ShowName = false;
             this.ucBranchNo.Size = new System.Drawing.Size(178, 23);
             this.ucBranchNo.TabIndex = 103;
             this.ucBranchNo.Title = "分店仓库:";
             this.ucBranchNo.TitleIsVisble = true;
             this.ucBranchNo.Value = "";
             // 
             // ucdtEnd
             // 
             this.ucdtEnd.CtlWidth = 120;
             this.ucdtEnd.CustomFormat = "yyyy-MM-dd HH:mm";
             this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 11, 14, 51, 10, 124);
             this.ucdtEnd.EndDate = true;
             this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
             this.ucdtEnd.IsEnable = true;
             this.ucdtEnd.Location = new System.Drawing.Point(217, 41);
             this.ucdtEnd.Name = "ucdtEnd";
             this.ucdtEnd.Size = new System.Drawing.Size(196, 22);
             this.ucdtEnd.TabIndex = 108;
             this.ucdtEnd.Title = "结束时间:";
             // 
             // ucscOperId
             // 
             this.ucscOperId.BackValue = null;
             this.ucscOperId.CodeName = null;
             this.ucscOperId.CtlWidth = 80;
             this.ucscOperId.isButtonEnable = true;
             this.ucscOperId.isEnable = true;
             this.ucscOperId.Location = new System.Drawing.Point(419, 41);
             this.ucscOperId.MuteChoose = false;
             this.ucscOperId.Name = "ucscOperId";
             this.ucscOperId.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.saler;
             this.ucscOperId.ShowName = false;
             this.ucscOperId.Size = new System.Drawing.Size(178, 23);
             this.ucscOperId.TabIndex = 109;
             this.ucscOperId.Title = "营 业 员:";
             this.ucscOperId.TitleIsVisble = true;
             this.ucscOperId.Value = "";
             // 
             // FrmMivotorSalerPay
             // 
             this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
             this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
             this.ClientSize = new System.Drawing.Size(1021, 537);
             this.Name = "FrmMivotorSalerPay";
             this.Text = "客户销售汇总";
             this.pnlCondition.ResumeLayout(false);
             this.pnlQuerry.ResumeLayout(false);
             this.pnlContent.ResumeLayout(false);
             this.ResumeLayout(false);
         }

         #endregion


        #endregion
    }
}
