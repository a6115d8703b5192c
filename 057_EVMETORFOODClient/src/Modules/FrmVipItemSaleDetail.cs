/*
 * Builds the member item-sale detail report screen on top of FrmRptQuery. InitControls presets the
 * date range from the Report_Query_day parameter and sets the branch to GVar.BranchNo. It unlocks
 * the branch picker only when flow_qry_oth_branch is "1". GetSqlWhereCondtions packs the date,
 * card, salesperson, branch, item, class and brand filters into a SheetQueryParamsEntity, and
 * InitGridViewColumns defines the result columns. CustomDataGridViewStyle then rewrites the loaded
 * table so that each sale's points show only on its first row, matching rows by flow_no.
 */
namespace EVMETOR.FOOD.Client.Modules
{
    using EVMETOR.FOOD.BLL;
    using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
    using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
    using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
    using EVMETOR.FOOD.Client.FormBase;
    using EVMETOR.FOOD.Client.UControls;
    using EVMETOR.FOOD.Common;
    using EVMETOR.Renbenor.ExControls;
    using EVMETOR.FOOD.Model;
    using EVMETOR.Renbenor.Util;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Summary description for FrmVipItemSaleDetail.
    /// </summary>
    public class FrmVipItemSaleDetail : FrmRptQuery
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private UCDateTime ucdtEnd;
        private UCDateTime ucdtStart;
        private UCTextView ucCardId;
        private UCSearchCodeName ucClsNO;
        private UCSearchCodeName ucItemNO;
        private UCSearchCodeName ucBrandNO;
        private UCSearchCode ucSaleMan;
        /// <summary>
        /// The designer locks this picker; InitControls unlocks it only when other branches may be
        /// queried.
        /// </summary>
        private UCSearchCode ucBranchNo;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.ucdtEnd = new UCDateTime();
            this.ucdtStart = new UCDateTime();
            this.ucCardId = new UCTextView();
            this.ucClsNO = new UCSearchCodeName();
            this.ucItemNO = new UCSearchCodeName();
            this.ucBrandNO = new UCSearchCodeName();
            this.ucSaleMan = new UCSearchCode();
            this.ucBranchNo = new UCSearchCode();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.AutoScroll = true;
            this.pnlCondition.Controls.Add(this.ucBranchNo);
            this.pnlCondition.Controls.Add(this.ucSaleMan);
            this.pnlCondition.Controls.Add(this.ucBrandNO);
            this.pnlCondition.Controls.Add(this.ucClsNO);
            this.pnlCondition.Controls.Add(this.ucItemNO);
            this.pnlCondition.Controls.Add(this.ucCardId);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.ShowBorder = false;
            this.pnlCondition.Size = new System.Drawing.Size(810, 121);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucCardId, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucItemNO, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucClsNO, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBrandNO, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucSaleMan, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNo, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(810, 411);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblConditionTitle
            // 
            this.lblConditionTitle.Size = new System.Drawing.Size(808, 20);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 42);
            this.lblListTitle.Size = new System.Drawing.Size(808, 20);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(532, 88);
            // 
            // btnExtQuery
            // 
            this.btnExtQuery.Location = new System.Drawing.Point(672, 46);
            // 
            // pnlContent
            // 
            this.pnlContent.Size = new System.Drawing.Size(812, 537);
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2011, 12, 5, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(20, 56);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(200, 22);
            this.ucdtEnd.TabIndex = 96;
            this.ucdtEnd.Title = "结束日期:";
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 100;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2011, 10, 9, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(20, 30);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(180, 21);
            this.ucdtStart.TabIndex = 95;
            this.ucdtStart.Title = "开始日期:";
            // 
            // ucCardId
            // 
            this.ucCardId.ByteCount = 20000;
            this.ucCardId.CtlWidth = 100;
            this.ucCardId.isReadOnly = false;
            this.ucCardId.Location = new System.Drawing.Point(413, 60);
            this.ucCardId.Name = "ucCardId";
            this.ucCardId.PasswordChar = '\0';
            this.ucCardId.Size = new System.Drawing.Size(194, 22);
            this.ucCardId.TabIndex = 97;
            this.ucCardId.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.ucCardId.Title = "卡    ID:";
            this.ucCardId.txtEnabled = true;
            this.ucCardId.Value = "";
            // 
            // ucClsNO
            // 
            this.ucClsNO.Ctl1Width = 100;
            this.ucClsNO.Ctl2Width = 0;
            this.ucClsNO.isButtonEnable = true;
            this.ucClsNO.isEnable = true;
            this.ucClsNO.IsValidate = false;
            this.ucClsNO.Location = new System.Drawing.Point(199, 30);
            this.ucClsNO.Name = "ucClsNO";
            this.ucClsNO.ObjName = "";
            this.ucClsNO.SearchFlag = SearchCodeFlag.ItemCls;
            this.ucClsNO.Size = new System.Drawing.Size(204, 23);
            this.ucClsNO.TabIndex = 101;
            this.ucClsNO.Title = "类    别:";
            this.ucClsNO.Value = "";
            // 
            // ucItemNO
            // 
            this.ucItemNO.Ctl1Width = 100;
            this.ucItemNO.Ctl2Width = 0;
            this.ucItemNO.isButtonEnable = true;
            this.ucItemNO.isEnable = true;
            this.ucItemNO.IsValidate = false;
            this.ucItemNO.Location = new System.Drawing.Point(198, 57);
            this.ucItemNO.Name = "ucItemNO";
            this.ucItemNO.ObjName = "";
            this.ucItemNO.SearchFlag = SearchCodeFlag.Item;
            this.ucItemNO.Size = new System.Drawing.Size(209, 23);
            this.ucItemNO.TabIndex = 100;
            this.ucItemNO.Title = "货    号:";
            this.ucItemNO.Value = "";
            // 
            // ucBrandNO
            // 
            this.ucBrandNO.Ctl1Width = 100;
            this.ucBrandNO.Ctl2Width = 0;
            this.ucBrandNO.isButtonEnable = true;
            this.ucBrandNO.isEnable = true;
            this.ucBrandNO.IsValidate = false;
            this.ucBrandNO.Location = new System.Drawing.Point(415, 31);
            this.ucBrandNO.Name = "ucBrandNO";
            this.ucBrandNO.ObjName = "";
            this.ucBrandNO.SearchFlag = SearchCodeFlag.Brand;
            this.ucBrandNO.Size = new System.Drawing.Size(221, 23);
            this.ucBrandNO.TabIndex = 102;
            this.ucBrandNO.Title = "品    牌:";
            this.ucBrandNO.Value = "";
            // 
            // ucSaleMan
            // 
            this.ucSaleMan.BackValue = null;
            this.ucSaleMan.CtlWidth = 70;
            this.ucSaleMan.isButtonEnable = true;
            this.ucSaleMan.isEnable = true;
            this.ucSaleMan.Location = new System.Drawing.Point(19, 88);
            this.ucSaleMan.MuteChoose = false;
            this.ucSaleMan.Name = "ucSaleMan";
            this.ucSaleMan.SearchFlag = SearchCodeFlag.SaleMan;
            this.ucSaleMan.Size = new System.Drawing.Size(166, 23);
            this.ucSaleMan.TabIndex = 103;
            this.ucSaleMan.Title = "营业员:";
            this.ucSaleMan.TitleIsVisble = true;
            this.ucSaleMan.Value = "";
            // 
            // ucBranchNo
            // 
            this.ucBranchNo.BackValue = null;
            this.ucBranchNo.CtlWidth = 100;
            this.ucBranchNo.isButtonEnable = false;
            this.ucBranchNo.isEnable = false;
            this.ucBranchNo.Location = new System.Drawing.Point(195, 88);
            this.ucBranchNo.MuteChoose = false;
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.SearchFlag = SearchCodeFlag.Branch | SearchCodeFlag.Warehouse;
            this.ucBranchNo.Size = new System.Drawing.Size(208, 23);
            this.ucBranchNo.TabIndex = 104;
            this.ucBranchNo.Title = "分店仓库:";
            this.ucBranchNo.TitleIsVisble = true;
            this.ucBranchNo.Value = "";
            // 
            // FrmVipItemSaleDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(812, 537);
            this.Name = "FrmVipItemSaleDetail";
            this.Text = "充值卡项目消费记录";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmVipItemSaleDetail()
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();

            // This overrides the caption the designer sets, so it must stay after
            // InitializeComponent.
            this.Text = "会员-商品销售明细";
        }

        #region overide method
        /// <summary>
        /// 初始化dataGridView的列
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Clearing first keeps a repeated call from appending duplicate columns.
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("branch_no", "仓库编码", false, true, 80, AlignmentMethod.Center);
            this.dgvSearch.Add("branch_name", "分店名称", 100);
            this.dgvSearch.Add("card_id", "会员ID", 100);
            this.dgvSearch.Add("vip_name", "会员名称", 100);
            this.dgvSearch.Add("item_no", "货号", 100);
            this.dgvSearch.Add("item_name", "货名", 150);
            this.dgvSearch.Add("sale_money", "消费金额", 80, AlignmentMethod.Right, true, GlobalFormatType.Sheet_Money_2, PriceGrantType.XiaoShou);
            // CustomDataGridViewStyle uses flow_no to group the rows of one sale, so this field
            // must stay in the result.
            this.dgvSearch.Add("flow_no", "单号", 150);
            this.dgvSearch.Add("oper_date", "时间", 150);
            // CustomDataGridViewStyle looks this column up by name and runs only while it is
            // visible, so renaming ralvibex_num here switches that step off.
            this.dgvSearch.Add("ralvibex_num", "积分", false, true, 60, AlignmentMethod.Center);
            this.dgvSearch.Add("code_name", "品牌", false, true, 60, AlignmentMethod.Center);
            this.dgvSearch.Add("item_clsno", "类别", false, true, 60, AlignmentMethod.Center);
            this.dgvSearch.Add("type_id", "卡类别编码", false, true, 100, AlignmentMethod.Center);
            this.dgvSearch.Add("type_name", "卡类别名称", false, true, 100, AlignmentMethod.Center);
            this.dgvSearch.Add("birthday", "会员生日", false, true, 100, AlignmentMethod.Center);
            this.dgvSearch.Add("vip_add", "会员地址", false, true, 100, AlignmentMethod.Center);
            this.dgvSearch.Add("vip_tel", "会员电话", false, true, 100, AlignmentMethod.Center);
            this.dgvSearch.Add("mobile", "手机", false, true, 100, AlignmentMethod.Center);
            this.dgvSearch.Add("sale_man", "营业员编号", 100);
            this.dgvSearch.Add("sale_name", "营业员姓名", 100);
            this.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        protected override void InitControls()
        {
            // The day count falls back to the text "30"; with that value the start date becomes 30
            // days before today.
            int reportday = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-reportday);
            this.ucdtEnd.DateValue = DateTime.Today;

            // The user's own branch is the default, and because the designer disables the picker,
            // it stays fixed unless the check below enables it.
            this.ucBranchNo.Value = GVar.BranchNo;

            // The "0" assigned here is replaced by the next line straight away; the working
            // fallback is the "0" passed to GetSysParm.
            string branchLimit = "0";
            branchLimit = GCommonBll.GetSysParm("000", "flow_qry_oth_branch", "0");
            // Only the exact text "1" unlocks the picker; any other value, including "0" or "1"
            // with spaces, keeps the query on the user's branch.
            if (branchLimit == "1")//允许查询外店
            {
                this.ucBranchNo.isButtonEnable = true;
                this.ucBranchNo.isEnable = true;
            }
        }
        #endregion

        #region 其他函数
        /// <summary>
        /// 得到查询参数
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity info = new SheetQueryParamsEntity();

            // An explicit 24-hour pattern keeps the text independent of regional settings; for
            // example, half past two in the afternoon gives a time part of "14:30:00".
            info.BeginDate = this.ucdtStart.DateValue.ToString("yyyy-MM-dd HH:mm:ss");
            info.EndDate = this.ucdtEnd.DateValue.ToString("yyyy-MM-dd HH:mm:ss");
            // The designer defaults these boxes to empty, so a box left blank passes an empty
            // string after trimming.
            info.CardID = this.ucCardId.Value.Trim();
            info.SaleMan = this.ucSaleMan.Value.Trim();
            info.BranchNo = this.ucBranchNo.Value.Trim();

            info.ItemNo = this.ucItemNO.Value.Trim();
            info.ItemClsNo = this.ucClsNO.Value.Trim();
            info.BrandNo = this.ucBrandNO.Value.Trim();

            return info;
        }

        /// <summary>
        /// 设置DataGridView单元格风格。
        /// </summary>
        public override void CustomDataGridViewStyle()
        {
            // This only runs when the ralvibex_num column exists and is visible. If the column is
            // hidden, the source table keeps the repeated points on every row.
            if (this.dgvSearch.Columns.Contains("ralvibex_num") &&
                this.dgvSearch.Columns["ralvibex_num"].Visible)
            {
                // Points belong to a whole sale, not to each item line. Every later row with the
                // same flow_no gets ralvibex_num set to 0, so the points show once per sale. For
                // example, three rows of one sale with 12 points each end up as 12, 0, 0.
                for (int i = 0; i < this.dgvSearch.DtSource.Rows.Count; i++)
                {
                    // ToLower makes the match ignore case, so "A01" and "a01" count as the same
                    // sale.
                    string currFlowNo = this.dgvSearch.DtSource.Rows[i]["flow_no"].ToString().ToLower();
                    // Scanning every later row, not just the next one, catches rows of the same
                    // sale even when they are not next to each other.
                    for (int j = i + 1; j < this.dgvSearch.DtSource.Rows.Count; j++)
                    {
                        string nextFlowNo = this.dgvSearch.DtSource.Rows[j]["flow_no"].ToString().ToLower();
                        if (currFlowNo == nextFlowNo)
                        {
                            // The write goes to DtSource itself, so the zero replaces the stored
                            // value in the table and not just what the grid shows. The first row
                            // of a sale never matches an earlier row, so it keeps its points.
                            this.dgvSearch.DtSource.Rows[j]["ralvibex_num"] = 0.00m;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
