/*
 * A sales-flow report form that lists sale lines by branch, receipt, item and cashier in a grid,
 * built on FrmRptQuery by overriding its hooks. LoadToolBar adds a receipt-print button.
 * InitGridViewColumns defines the grid columns, and InitControls seeds the date range and branch
 * filter. GetSqlWhereCondtions turns the filter controls into a SheetQueryParamsEntity, and
 * CustomDataGridViewStyle colors return rows red. Double-clicking a data row, or pressing the
 * added toolbar button, opens a modal print preview for that row's flow_no.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Data;
using System.Windows.Forms;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Client.FormBase;
using System.Collections.Generic;
using EVMETOR.FOOD.Client.UControls;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 商品销售流水
    /// </summary>
    public class FrmMivotorSaleFlow : FrmRptQuery
    {
        #region 初始化
        public FrmMivotorSaleFlow()
        {
            InitializeComponent();
            // The constructor subscribes once, so each double-click on a grid cell reaches the
            // print path.
            this.dgvSearch.CellDoubleClick += new DataGridViewCellEventHandler(dgvSearch_CellDoubleClick);

        }

        private void dgvSearch_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report RowIndex -1, so double-clicking a column header never opens a
            // preview.
            if (e.RowIndex < 0) return;
            PrintView();
        }

        /// <summary>
        /// Shared by the double-click handler and the toolbar button, so both follow the same
        /// rules.
        /// </summary>
        private void PrintView()
        {
            //双击打印单据
            if (dgvSearch.Rows.Count > 0 && dgvSearch.CurrentRow != null)
            {
                // This needs the current row to be bound to a DataRowView, meaning the grid source
                // is a DataTable or DataView with a flow_no column.
                string flow_no = (this.dgvSearch.CurrentRow.DataBoundItem as DataRowView)["flow_no"].ToString().Trim();
                // A blank receipt number returns with no message, whereas an empty grid or no
                // current row shows the "no print info" box.
                if (flow_no.Length == 0)
                {
                    return;
                }
                // The using block disposes the preview form once its modal ShowDialog returns.
                using (FrmPOSPrintView frmView = new FrmPOSPrintView(flow_no))
                {
                    frmView.ShowDialog();
                }
            }
            else
            {
                MsgBox.Show("无打印信息!");
            }
        }

        protected void tlMain_Print1(object sender, EventArgs e)
        {
            PrintView();
        }

        protected override void LoadToolBar()     //工具栏load
        {
            base.LoadToolBar();
            // The item gets a Name so it can be found by key in the next statement.
            ToolStripItem newtlitempos = tlMain.Items.Add("小票打印(&O)", Properties.Resources.sheet_master_posprint, tlMain_Print1);
            newtlitempos.Name = "tliPrint1";
            // The button is disabled only when a menu model exists and lacks print rights; a null
            // MenuModel leaves it enabled.
            if (MenuModel != null && !MenuModel.GrantPrint)
            {
                tlMain.Items["tliPrint1"].Enabled = false;
            }
        }

        /// <summary>
        /// 设置表头
        /// </summary>
        protected override void InitGridViewColumns()
        {
            ((List<object>)this.dgvSearch.ListColumn).Clear();

            // Columns appear in the order they are added, and each key must match a column name in
            // the query result.
            this.dgvSearch.Add("branch_no", "分店编码", 100);
            this.dgvSearch.Add("branch_name", "分店名称", 100);
            this.dgvSearch.Add("flow_no", "单号", 150);

            this.dgvSearch.Add("oper_date", "销售时间", 120, AlignmentMethod.Center, false, GlobalFormatType.Datetime1, PriceGrantType.None);
            this.dgvSearch.Add("item_brand", "品牌编码", 100);
            this.dgvSearch.Add("brand_name", "品牌名称", 100);
            this.dgvSearch.Add("item_no", "货号", 120);
            this.dgvSearch.Add("item_name", "品名", 120);
            this.dgvSearch.Add("item_subno", "自编码", 120);
            this.dgvSearch.Add("item_size", "规格", 80);
            this.dgvSearch.Add("unit_no", "单位", 80);
            this.dgvSearch.Add("sell_way", "销售方式", 100);
            this.dgvSearch.Add("sale_qnty", "销售数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Decimal3, PriceGrantType.None);
            this.dgvSearch.Add("sale_money", "销售金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Decimal2, PriceGrantType.SalePrice);
            this.dgvSearch.Add("origin_money", "原价金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Decimal2, PriceGrantType.SalePrice);
            this.dgvSearch.Add("discount_money", "折扣金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Decimal2, PriceGrantType.SalePrice);
            this.dgvSearch.Add("sale_price", "销售价", 100, AlignmentMethod.Right, false, GlobalFormatType.Decimal4, PriceGrantType.SalePrice);
            this.dgvSearch.Add("source_price", "原售价", 100, AlignmentMethod.Right, false, GlobalFormatType.Decimal4, PriceGrantType.SalePrice);
            this.dgvSearch.Add("sale_rate", "折扣率", 100, AlignmentMethod.Right, false, GlobalFormatType.RatioPriceNum, PriceGrantType.None);
            this.dgvSearch.Add("oper_id", "收银员", 100);
            this.dgvSearch.Add("oper_name", "收银员名称", 100);
            this.dgvSearch.Add("sale_man", "营业员", 100);
            this.dgvSearch.Add("sale_name", "营业员名称", 100);
            this.dgvSearch.Add("card_no", "会员卡号", 100);
            this.dgvSearch.Add("card_id", "会员ID", 100);
            this.dgvSearch.Add("vip_name", "会员姓名", 100);

            this.dgvSearch.Add("item_clsno", "类别编号", 100);
            this.dgvSearch.Add("item_clsname", "类别名称", 100);
            this.dgvSearch.Add("main_supcust", "供应商编码", 100);
            this.dgvSearch.Add("sup_name", "供应商名称", 100);
            this.dgvSearch.Add("spec_flag", "特价类型", 100);
            this.dgvSearch.Add("plan_no", "促销方案", 100);
            this.dgvSearch.Add("memo", "备注", 100);


            // This runs after every Add so that the full column list is handed over in one call.
            SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }

        /// <summary>
        /// 设置控件初始值
        /// </summary>
        protected override void InitControls()
        {
            //开始日期的初始化
            this.ucdtStart.DateValue = System.DateTime.Today.Date;
            //结束日期的初始化
            this.ucdtEnd.DateValue = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59");
            // The branch defaults to the logged-in branch, and the designer leaves this control
            // disabled.
            this.ucBranchNo.Value = GVar.BranchNo;
            string flow_qry_oth_branch = "0";
            // Reads system parameter flow_qry_oth_branch under "000", defaulting to "0"; only the
            // exact value "1" lets the user pick another branch.
            flow_qry_oth_branch = GCommonBll.GetSysParm("000", "flow_qry_oth_branch", "0");
            if (flow_qry_oth_branch == "1")
            {
                this.ucBranchNo.isButtonEnable = true;
                this.ucBranchNo.isEnable = true;
            }
        }

        /// <summary>
        /// 查询条件
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            ucCardID.Focus();
            //组合查询条件
            SheetQueryParamsEntity sqp = new SheetQueryParamsEntity();
            // Both bounds use "yyyy-MM-dd HH:mm:ss". With the InitControls defaults, a query for
            // today spans 00:00:00 through 23:59:59.
            sqp.BeginDate = this.ucdtStart.DateValue.ToString("yyyy-MM-dd HH:mm:ss");

            sqp.EndDate = this.ucdtEnd.DateValue.ToString("yyyy-MM-dd HH:mm:ss");
            // Each text filter is trimmed, so input made only of spaces becomes an empty string.
            sqp.ItemNo = this.ucscitemNo.Value.Trim();
            sqp.VipNo = this.ucVipNo.Value.Trim();
            sqp.CardID = this.ucCardID.Value.Trim();
            sqp.OperID = this.ucscOperId.Value.Trim();
            sqp.SaleMan = this.ucscSaleman.Value.Trim();
            sqp.FlowNo = this.ucSheetNo.Value.Trim();
            sqp.ItemClsNo = this.ucscClsNo.Value.Trim();
            sqp.BrandNo = this.ucscPPNo.Value.Trim();
            sqp.PosNo = this.ucPosNo.Value.Trim();
            sqp.Item_subno = this.ucscItemSubNo.Value.Trim();
            sqp.SupcustNo = this.ucscSupcustNo.Value.Trim();
            sqp.BranchNo = this.ucBranchNo.Value.Trim();
            #region 销售方式
            // The combo's text maps to a transaction code. For example, "退货" gives "B", and "全部"
            // or any text not listed gives "%", the SQL LIKE wildcard. The combo has no selected
            // item set at design time, so its text can start empty and fall into the final branch.
            if (this.cbSellWay.Text.Trim() == "全部")
            {
                sqp.TransNo = "%";
            }
            else if (this.cbSellWay.Text.Trim() == "销售")
            {
                sqp.TransNo = "A";
            }
            else if (this.cbSellWay.Text.Trim() == "退货")
            {
                sqp.TransNo = "B";
            }
            else if (this.cbSellWay.Text.Trim() == "赠送")
            {
                sqp.TransNo = "C";
            }
            else
            {
                sqp.TransNo = "%";
            }
            #endregion
            return sqp;
        }
        #endregion


        #region 数据的处理
        /// <summary>
        /// 自定义样式
        /// </summary>
        public override void CustomDataGridViewStyle()
        {
            string strsell_way;
            foreach (DataGridViewRow dgvr in this.dgvSearch.Rows)
            {
                // The match is on the displayed sell_way text, so the styling depends on the query
                // returning the Chinese label rather than the code.
                strsell_way = dgvr.Cells["sell_way"].Value.ToString();
                if (strsell_way == "退货")
                {
                    // Only the sell-way, quantity and money cells of a return row turn red; the
                    // other cells keep their default color.
                    dgvr.Cells["sell_way"].Style.ForeColor = System.Drawing.Color.Red;
                    dgvr.Cells["sale_qnty"].Style.ForeColor = System.Drawing.Color.Red;
                    dgvr.Cells["sale_money"].Style.ForeColor = System.Drawing.Color.Red;
                }

            }
        }

        #endregion

        #region UI
        /// <summary>
        /// The designer container holds the components created with this.components, such as
        /// cbSellWay and labelEx1, so they are disposed together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container before the base form releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the filter panel. Each control is added to pnlCondition and then moved to child
        /// index 0, which puts it in front of the base buttons and title. The fixed DateValue dates
        /// set here are replaced when InitControls runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucscClsNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucscitemNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucscPPNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucscSupcustNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucPosNo = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.ucBranchNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.cbSellWay = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucVipNo = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucscOperId = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucscSaleman = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucSheetNo = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.ucCardID = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.ucscItemSubNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            //
            // pnlCondition
            //
            this.pnlCondition.Controls.Add(this.ucscItemSubNo);
            this.pnlCondition.Controls.Add(this.ucCardID);
            this.pnlCondition.Controls.Add(this.ucSheetNo);
            this.pnlCondition.Controls.Add(this.ucscSaleman);
            this.pnlCondition.Controls.Add(this.ucscOperId);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucVipNo);
            this.pnlCondition.Controls.Add(this.labelEx1);
            this.pnlCondition.Controls.Add(this.cbSellWay);
            this.pnlCondition.Controls.Add(this.ucBranchNo);
            this.pnlCondition.Controls.Add(this.ucPosNo);
            this.pnlCondition.Controls.Add(this.ucscSupcustNo);
            this.pnlCondition.Controls.Add(this.ucscPPNo);
            this.pnlCondition.Controls.Add(this.ucscitemNo);
            this.pnlCondition.Controls.Add(this.ucscClsNo);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 182);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscClsNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscitemNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscPPNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscSupcustNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucPosNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.cbSellWay, 0);
            this.pnlCondition.Controls.SetChildIndex(this.labelEx1, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucVipNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscOperId, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscSaleman, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucSheetNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucCardID, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscItemSubNo, 0);
            //
            // pnlQuerry
            //
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 350);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            //
            // lblListTitle
            //
            this.lblListTitle.Location = new System.Drawing.Point(1, 42);
            this.lblListTitle.Text = "查询结果【注：特价类型包括单笔议价、整笔议价、单笔折扣 、整笔折扣、会员价和会员折扣。 】";
            //
            // btnSearch
            //
            this.btnSearch.Location = new System.Drawing.Point(566, 136);
            this.btnSearch.Size = new System.Drawing.Size(62, 23);
            //
            // btnExtQuery
            //
            this.btnExtQuery.Location = new System.Drawing.Point(744, 52);
            //
            // ucdtStart
            //
            this.ucdtStart.CtlWidth = 120;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd HH:mm";
            this.ucdtStart.DateValue = new System.DateTime(2012, 12, 4, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(16, 29);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(200, 21);
            this.ucdtStart.TabIndex = 86;
            this.ucdtStart.Title = "开始日期:";
            //
            // ucscClsNo
            //
            this.ucscClsNo.BackValue = null;
            this.ucscClsNo.CtlWidth = 80;
            this.ucscClsNo.isButtonEnable = true;
            this.ucscClsNo.isEnable = true;
            this.ucscClsNo.Location = new System.Drawing.Point(385, 30);
            this.ucscClsNo.MuteChoose = false;
            this.ucscClsNo.Name = "ucscClsNo";
            this.ucscClsNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.ItemClassNo;
            this.ucscClsNo.Size = new System.Drawing.Size(177, 23);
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
            this.ucscitemNo.Location = new System.Drawing.Point(16, 82);
            this.ucscitemNo.MuteChoose = false;
            this.ucscitemNo.Name = "ucscitemNo";
            this.ucscitemNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.ItemNo;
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
            this.ucscPPNo.Location = new System.Drawing.Point(385, 57);
            this.ucscPPNo.MuteChoose = false;
            this.ucscPPNo.Name = "ucscPPNo";
            this.ucscPPNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.BrandNo;
            this.ucscPPNo.Size = new System.Drawing.Size(177, 23);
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
            this.ucscSupcustNo.Location = new System.Drawing.Point(14, 137);
            this.ucscSupcustNo.MuteChoose = false;
            this.ucscSupcustNo.Name = "ucscSupcustNo";
            this.ucscSupcustNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.SupcustNo;
            this.ucscSupcustNo.Size = new System.Drawing.Size(178, 23);
            this.ucscSupcustNo.TabIndex = 99;
            this.ucscSupcustNo.Title = "主供应商:";
            this.ucscSupcustNo.TitleIsVisble = true;
            this.ucscSupcustNo.Value = "";
            //
            // ucPosNo
            //
            this.ucPosNo.ByteCount = 20000;
            this.ucPosNo.CtlWidth = 110;
            this.ucPosNo.isReadOnly = false;
            this.ucPosNo.Location = new System.Drawing.Point(385, 83);
            this.ucPosNo.Name = "ucPosNo";
            this.ucPosNo.PasswordChar = '\0';
            this.ucPosNo.Size = new System.Drawing.Size(177, 23);
            this.ucPosNo.TabIndex = 102;
            this.ucPosNo.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.ucPosNo.Title = "POS机 号:";
            this.ucPosNo.txtEnabled = true;
            this.ucPosNo.Value = "";
            //
            // ucBranchNo
            //
            this.ucBranchNo.BackValue = null;
            this.ucBranchNo.CtlWidth = 80;
            this.ucBranchNo.isButtonEnable = false;
            this.ucBranchNo.isEnable = false;
            this.ucBranchNo.Location = new System.Drawing.Point(208, 136);
            this.ucBranchNo.MuteChoose = false;
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.BranchNo;
            this.ucBranchNo.Size = new System.Drawing.Size(178, 23);
            this.ucBranchNo.TabIndex = 103;
            this.ucBranchNo.Title = "分店仓库:";
            this.ucBranchNo.TitleIsVisble = true;
            this.ucBranchNo.Value = "";
            //
            // cbSellWay
            //
            this.cbSellWay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSellWay.FormattingEnabled = true;
            this.cbSellWay.Items.AddRange(new object[] { "全部", "销售", "退货", "赠送" });
            this.cbSellWay.Location = new System.Drawing.Point(451, 111);
            this.cbSellWay.Name = "cbSellWay";
            this.cbSellWay.Size = new System.Drawing.Size(111, 20);
            this.cbSellWay.TabIndex = 104;
            //
            // labelEx1
            //
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(391, 114);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(59, 12);
            this.labelEx1.TabIndex = 105;
            this.labelEx1.Text = "销售方式:";
            this.labelEx1.UserProperty = "";
            //
            // ucVipNo
            //
            this.ucVipNo.ByteCount = 20000;
            this.ucVipNo.CtlWidth = 122;
            this.ucVipNo.isReadOnly = false;
            this.ucVipNo.Location = new System.Drawing.Point(15, 109);
            this.ucVipNo.Name = "ucVipNo";
            this.ucVipNo.PasswordChar = '\0';
            this.ucVipNo.Size = new System.Drawing.Size(194, 22);
            this.ucVipNo.TabIndex = 106;
            this.ucVipNo.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.ucVipNo.Title = "会 员 号:";
            this.ucVipNo.txtEnabled = true;
            this.ucVipNo.Value = "";
            //
            // ucdtEnd
            //
            this.ucdtEnd.CtlWidth = 120;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd HH:mm";
            this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 16, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = false;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(15, 56);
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
            this.ucscOperId.Location = new System.Drawing.Point(208, 29);
            this.ucscOperId.MuteChoose = false;
            this.ucscOperId.Name = "ucscOperId";
            this.ucscOperId.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.OperId;
            this.ucscOperId.Size = new System.Drawing.Size(178, 23);
            this.ucscOperId.TabIndex = 109;
            this.ucscOperId.Title = "收 银 员:";
            this.ucscOperId.TitleIsVisble = true;
            this.ucscOperId.Value = "";
            //
            // ucscSaleman
            //
            this.ucscSaleman.BackValue = null;
            this.ucscSaleman.CtlWidth = 80;
            this.ucscSaleman.isButtonEnable = true;
            this.ucscSaleman.isEnable = true;
            this.ucscSaleman.Location = new System.Drawing.Point(208, 55);
            this.ucscSaleman.MuteChoose = false;
            this.ucscSaleman.Name = "ucscSaleman";
            this.ucscSaleman.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.VendorNo;
            this.ucscSaleman.Size = new System.Drawing.Size(178, 23);
            this.ucscSaleman.TabIndex = 110;
            this.ucscSaleman.Title = "营 业 员:";
            this.ucscSaleman.TitleIsVisble = true;
            this.ucscSaleman.Value = "";
            //
            // ucSheetNo
            //
            this.ucSheetNo.ByteCount = 20000;
            this.ucSheetNo.CtlWidth = 110;
            this.ucSheetNo.isReadOnly = false;
            this.ucSheetNo.Location = new System.Drawing.Point(208, 81);
            this.ucSheetNo.Name = "ucSheetNo";
            this.ucSheetNo.PasswordChar = '\0';
            this.ucSheetNo.Size = new System.Drawing.Size(178, 22);
            this.ucSheetNo.TabIndex = 111;
            this.ucSheetNo.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.ucSheetNo.Title = "单    号:";
            this.ucSheetNo.txtEnabled = true;
            this.ucSheetNo.Value = "";
            //
            // ucCardID
            //
            this.ucCardID.ByteCount = 20000;
            this.ucCardID.CtlWidth = 110;
            this.ucCardID.isReadOnly = false;
            this.ucCardID.Location = new System.Drawing.Point(208, 108);
            this.ucCardID.Name = "ucCardID";
            this.ucCardID.PasswordChar = '\0';
            this.ucCardID.Size = new System.Drawing.Size(178, 22);
            this.ucCardID.TabIndex = 112;
            this.ucCardID.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.ucCardID.Title = "卡 券 号:";
            this.ucCardID.txtEnabled = true;
            this.ucCardID.Value = "";
            //
            // ucscItemSubNo
            //
            this.ucscItemSubNo.BackValue = null;
            this.ucscItemSubNo.CtlWidth = 80;
            this.ucscItemSubNo.isButtonEnable = true;
            this.ucscItemSubNo.isEnable = true;
            this.ucscItemSubNo.Location = new System.Drawing.Point(385, 136);
            this.ucscItemSubNo.MuteChoose = false;
            this.ucscItemSubNo.Name = "ucscItemSubNo";
            this.ucscItemSubNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.ItemSubNo;
            this.ucscItemSubNo.Size = new System.Drawing.Size(178, 23);
            this.ucscItemSubNo.TabIndex = 115;
            this.ucscItemSubNo.Title = "自编码:";
            this.ucscItemSubNo.TitleIsVisble = true;
            this.ucscItemSubNo.Value = "";
            //
            // FrmMivotorSaleFlow
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmMivotorSaleFlow";
            this.Text = "商品销售流水";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// These fields are the filter inputs read by GetSqlWhereCondtions, and each maps to one
        /// SheetQueryParamsEntity property.
        /// </summary>
        private UCDateTime ucdtStart;
        private UControls.UCSearchCode ucscClsNo;
        private UControls.UCSearchCode ucscitemNo;
        private UControls.UCSearchCode ucscPPNo;
        private UControls.UCSearchCode ucscSupcustNo;
        private UControls.UCTextView ucPosNo;
        /// <summary>
        /// The branch field stays disabled unless InitControls finds the other-branch parameter set
        /// to "1".
        /// </summary>
        private UControls.UCSearchCode ucBranchNo;
        private EVMETOR.Renbenor.ExControls.ComboBoxEx cbSellWay;
        private EVMETOR.Win.Controls.LabelEx labelEx1;
        private UControls.UCTextView ucVipNo;
        private UCDateTime ucdtEnd;
        private UControls.UCSearchCode ucscOperId;
        private UControls.UCSearchCode ucscSaleman;
        private UControls.UCTextView ucSheetNo;
        private UControls.UCTextView ucCardID;
        private UControls.UCSearchCode ucscItemSubNo;

        #endregion

    }
}
