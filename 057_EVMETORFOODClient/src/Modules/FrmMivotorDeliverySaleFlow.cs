/*
 * Delivery sale flows are queried and printed from this report screen, which extends FrmRptQuery
 * and fills in its hooks. InitControls sets the default date range and branch.
 * GetSqlWhereCondtions packs the filter controls into a SheetQueryParamsEntity, and
 * InitGridViewColumns defines the result grid. After the rows load, CustomDataGridViewStyle turns
 * pay_flag codes into text. Both the toolbar button and a double-click on a row open a receipt
 * preview for the selected flow number.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Data;
using System.Windows.Forms;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.Properties;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
	/// <summary>
    /// 外卖查询
	/// </summary>
	public partial class FrmMivotorDeliverySaleFlow : FrmRptQuery
	{
		public FrmMivotorDeliverySaleFlow()
		{
			InitializeComponent();
		    dgvSearch.CellDoubleClick += dgvSearch_CellDoubleClick;
		}

		private void dgvSearch_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// A header-cell double-click reports RowIndex -1, so this stops a header click from
			// printing. Any real row prints the current row, not e.RowIndex.
			if (e.RowIndex < 0) return;
			PrintView();  //打印
		}

        /// <summary>
        /// 打印方法
        /// </summary>
        void PrintView()
        {
            if (dgvSearch.Rows.Count > 0 && dgvSearch.CurrentRow != null)
            {
                // The flow number is read from the DataRowView bound to the current row. A blank
                // number returns quietly, without the "no print data" message.
                string flow_no = (dgvSearch.CurrentRow.DataBoundItem as DataRowView)["flow_no"].ToString().Trim();  //单号
                if (flow_no.Length == 0) return;

                // The using block disposes the preview form once its modal dialog closes.
                using (FrmPOSPrintView frm = new FrmPOSPrintView(flow_no))
                {
                    frm.ShowDialog();
                }
            }
            else
            {
                MsgBox.Show("无打印信息!");
            }
        }

        /// <summary>
        /// 打印
        /// </summary>
        protected void tlMain_Print1(object sender, EventArgs e)
        {
            PrintView();
        }

        /// <summary>
        /// 加载工具栏
        /// </summary>
        protected override void LoadToolBar()
        {
            base.LoadToolBar();
            // The item is given a name so that the permission check below can find it by key in
            // tlMain.Items.
            var tsb = tlMain.Items.Add("小票打印(&O)", Resources.sheet_master_posprint, tlMain_Print1);          //打印
            tsb.Name = "tliPrint1";
            // The button is disabled only when a menu model exists and GrantPrint is false or
            // null. With no MenuModel the button stays enabled.
            if (MenuModel != null && MenuModel.GrantPrint != true)
            {
                tlMain.Items["tliPrint1"].Enabled = false;
            }
        }

        /// <summary>
        /// 初始化Grid
        /// </summary>
		protected override void InitGridViewColumns()
		{
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("flow_no", "单号", 150);
            dgvSearch.Add("branch_no", "分店编码", 100);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("cust_name", "客户名称", 100); 
            dgvSearch.Add("cust_addr", "地址", 90);
            dgvSearch.Add("cust_tel", "电话", 100);
            // Sale amount and change are right-aligned and formatted as prices under the SaleAmt
            // price grant type.
            dgvSearch.Add("sale_amt", "销售金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Price, PriceGrantType.SaleAmt);
            dgvSearch.Add("take_change", "零钱", 100, AlignmentMethod.Right, true, GlobalFormatType.Price, PriceGrantType.SaleAmt);
            dgvSearch.Add("send_name", "送货员", 100);
            dgvSearch.Add("pay_flag", "是否已结", 150);
            dgvSearch.Add("cust_man", "联系人", 100);
            dgvSearch.Add("cust_other1", "备注1", 150);
            dgvSearch.Add("cust_other2", "备注2", 150);
            dgvSearch.Add("cust_other3", "备注3", 150);
            dgvSearch.Add("oper_id", "收银员", 100);
            dgvSearch.Add("oper_name", "收银员名称", 100);
            dgvSearch.Add("oper_date", "销售时间", 120, AlignmentMethod.Left, false, GlobalFormatType.DateTimeNominate, PriceGrantType.None);
            
		    SetDataGridViewColumns(dgvSearch, this.Name, 1);
		}

		/// <summary>
		/// 初始化控件值
		/// </summary>
		protected override void InitControls()
		{
		    ucdtStart.DateValue = DateTime.Today.Date;
            // Today's date is formatted, " 23:59:59" is appended and the text is parsed back, so
            // the default range runs from 00:00:00 to the last second of today.
            ucdtEnd.DateValue = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59");
            ucBranchNo.Value = GVar.BranchNo;

		    string qry_oth_branch = "0";
            // This result replaces the "0" set just above. Only the exact value "1" unlocks the
            // branch picker. Any other value keeps the picker locked on GVar.BranchNo.
            qry_oth_branch = GCommonBll.GetSysParm("000", "flow_qry_oth_branch", "0");
            if (qry_oth_branch == "1")                               //是否可以查其它门店单据
            {
                ucBranchNo.isButtonEnable = true;
                ucBranchNo.isEnable = true;                            
            }
		}

        /// <summary>
        /// 检索条件实体
        /// </summary>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Dates are sent with seconds, even though the pickers show only minutes. Every value
            // except the sender is trimmed.
            return new SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd HH:mm:ss"),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd HH:mm:ss"),
                OperID = ucscOperId.Value.Trim(),
                BrandNo = ucBranchNo.Value.Trim(),
                FlowNo = ucFlowNo.Value.Trim(),
                SenderID = ucSender.Value.ToString()
            };
        }

        /// <summary>
        /// 重新定义DataGridView样式
        /// </summary>
        public override void CustomDataGridViewStyle()
        {
            foreach (DataGridViewRow dr in dgvSearch.Rows)
            {
                // Any value that TryStr does not turn into "0" is shown as 已结. The code in the
                // cell is overwritten with display text.
                if (SIString.TryStr(dr.Cells["pay_flag"].Value) == "0")
                {
                    dr.Cells["pay_flag"].Value = "未结";
                }
                else
                {
                    dr.Cells["pay_flag"].Value = "已结";
                }
            }
        }
	}
}
