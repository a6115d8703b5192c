using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using EVMETOR.FOOD.Client.UControls;
using System.Windows.Forms;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.ExControls;
namespace EVMETOR.FOOD.Client.Modules
{
    public class FrmMivotorDayPay : FrmRptQuery
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FrmMivotorDayPay()
        {
            InitializeComponent();
        }

        #region 列表标题定义

        /// <summary>
        /// 列表列标题定义方法
        /// </summary>
        protected override void InitGridViewColumns()
        {
            this.dgvSearch.ListColumn.Clear();


            dgvSearch.Add("branch_no", "分店编码", 100);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("oper_date", "操作日期", 100);
            dgvSearch.Add("oper_id", "收银员", 100);
            dgvSearch.Add("cashier_name", "收银员姓名", 100);
            dgvSearch.Add("sale_cash_rmb", "人民币现金", 100, AlignmentMethod.Right, true, GlobalFormatType.FT_ComPrice, PriceGrantType.Default);
            dgvSearch.Add("sale_cash_hkd", "港币现金", 100, AlignmentMethod.Right, true, GlobalFormatType.FT_ComPrice, PriceGrantType.Default);
            dgvSearch.Add("sale_cash_usd", "美元现金", 100, AlignmentMethod.Right, true, GlobalFormatType.FT_ComPrice, PriceGrantType.Default);
            dgvSearch.Add("sale_bill_rmb", "支票", 100, AlignmentMethod.Right, true, GlobalFormatType.FT_ComPrice, PriceGrantType.Default);
            dgvSearch.Add("sale_card_bank", "信用卡", 100, AlignmentMethod.Right, true, GlobalFormatType.FT_ComPrice, PriceGrantType.Default);
            dgvSearch.Add("sale_card_sav", "储值卡", 100, AlignmentMethod.Right, true, GlobalFormatType.FT_ComPrice, PriceGrantType.Default);
            dgvSearch.Add("sale_card_shp", "购物卡", 100, AlignmentMethod.Right, true, GlobalFormatType.FT_ComPrice, PriceGrantType.Default);
            dgvSearch.Add("trade_cash_gz", "挂账", 100, AlignmentMethod.Right, true, GlobalFormatType.FT_ComPrice, PriceGrantType.Default);
            dgvSearch.Add("sale_gzh", "挂账回款", 100, AlignmentMethod.Right, true, GlobalFormatType.FT_ComPrice, PriceGrantType.Default);
            dgvSearch.Add("sale_card_VIP", "积分付款", 100, AlignmentMethod.Right, true, GlobalFormatType.FT_ComPrice, PriceGrantType.Default);
            dgvSearch.Add("trade_cash_djf", "订金付款", 100, AlignmentMethod.Right, true, GlobalFormatType.FT_ComPrice, PriceGrantType.Default);
            dgvSearch.Add("trade_cash_ord", "订金付款(订货)", 100, AlignmentMethod.Right, true, GlobalFormatType.FT_ComPrice, PriceGrantType.Default);
            dgvSearch.Add("sale_zfb", "支付宝", 100, AlignmentMethod.Right, true, GlobalFormatType.FT_ComPrice, PriceGrantType.Default);
            dgvSearch.Add("sale_wxz", "微信支付", 100, AlignmentMethod.Right, true, GlobalFormatType.FT_ComPrice, PriceGrantType.Default);
            dgvSearch.Add("other_payway", "其它方式", 100, AlignmentMethod.Right, true, GlobalFormatType.FT_ComPrice, PriceGrantType.Default);
            dgvSearch.Add("give_cash_rmb", "赠送", 100, AlignmentMethod.Right, true, GlobalFormatType.FT_ComPrice, PriceGrantType.Default);
            dgvSearch.Add("sale_chg", "抹零金额", 100, AlignmentMethod.Right, true, GlobalFormatType.FT_ComPrice, PriceGrantType.Default);
            dgvSearch.Add("sale_sum", "合计", 100, AlignmentMethod.Right, true, GlobalFormatType.FT_ComPrice, PriceGrantType.Default);
            dgvSearch.Add("sale_sumNotChG", "不含抹零合计", 100, AlignmentMethod.Right, true, GlobalFormatType.FT_ComPrice, PriceGrantType.Default);
            dgvSearch.Add("oper_signe", "收款员签名", 100);

            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }
        #endregion

        #region 初始化相关控件
        protected override void InitControls()
        {
            this.ucdtStart.DateValue = DateTime.Now.Date;
            this.ucdtEnd.DateValue = DateTime.Now.Date;
        }
        #endregion

        #region 获得查询条件
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity _tmpEntity = new SheetQueryParamsEntity();
            _tmpEntity.BeginDate = this.ucdtStart.DateValue.ToString("yyyy-MM-dd ") + this.ucdtStart.DateValue.TimeOfDay.ToString();
            _tmpEntity.EndDate = this.ucdtEnd.DateValue.ToString("yyyy-MM-dd ") + this.ucdtEnd.DateValue.TimeOfDay.ToString();
            _tmpEntity.OperID = this.ucscOperId.Value.Trim();
            _tmpEntity.BranchNo = this.ucBranchNo.Value.Trim();
            return _tmpEntity;
        }
        #endregion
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



        #region Designer generated code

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
            this.ucscOperId = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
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
            
            this.btnSearch.Location = new System.Drawing.Point(291, 68);
            this.btnSearch.Size = new System.Drawing.Size(62, 23);
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 120;
            this.ucdtStart.DateValue = new System.DateTime(2012, 12, 4, 0, 0, 0, 0);
            this.ucdtStart.CustomFormat = "yyyy-MM-dd HH:mm";
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.EndDate = false;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(16, 41);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(200, 21);
            this.ucdtStart.TabIndex = 86;
            this.ucdtStart.Title = "开始日期:";
            
            this.ucBranchNo.BackValue = null;
            this.ucBranchNo.CtlWidth = 80;
            this.ucBranchNo.isButtonEnable = false;
            this.ucBranchNo.isEnable = false;
            this.ucBranchNo.Location = new System.Drawing.Point(16, 68);
            this.ucBranchNo.MuteChoose = false;
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Def;
            this.ucBranchNo.Size = new System.Drawing.Size(178, 23);
            this.ucBranchNo.TabIndex = 103;
            this.ucBranchNo.Title = "仓    库:";
            this.ucBranchNo.TitleIsVisble = true;
            this.ucBranchNo.Value = "000";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 120;
            this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 12, 23, 59, 59, 0);
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd HH:mm";
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.EndDate = true;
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
            this.ucscOperId.CtlWidth = 80;
            this.ucscOperId.isButtonEnable = true;
            this.ucscOperId.isEnable = true;
            this.ucscOperId.Location = new System.Drawing.Point(419, 41);
            this.ucscOperId.MuteChoose = false;
            this.ucscOperId.Name = "ucscOperId";
            this.ucscOperId.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.CLERKMESSAGE;
            this.ucscOperId.Size = new System.Drawing.Size(178, 23);
            this.ucscOperId.TabIndex = 109;
            this.ucscOperId.Title = "收 银 员:";
            this.ucscOperId.TitleIsVisble = true;
            this.ucscOperId.Value = "";
            // 
            // FrmMivotorDayPay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmMivotorDayPay";
            this.Text = "收银日报(日期)";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private UCDateTime ucdtStart;
        private UCSearchCode ucBranchNo;
        private UCDateTime ucdtEnd;
        private UCSearchCode ucscOperId;
    }
}
