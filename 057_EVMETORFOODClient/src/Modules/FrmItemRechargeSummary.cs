/*
 * Provides the per-card item recharge summary report by overriding three hooks of FrmRptQuery.
 * InitGridViewColumns declares the result grid's columns, InitControls sets up nothing, and
 * GetSqlWhereCondtions builds the query parameters from the card ID box and the current branch.
 */
using System.Windows.Forms;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.BLL;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Client.FormBase;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 项目商品充值汇总
    /// </summary>
    public partial class FrmItemRechargeSummary : FrmRptQuery {
        public FrmItemRechargeSummary()
        {
            // The title is set after InitializeComponent, so this value replaces the one assigned
            // in the designer.
            InitializeComponent();
            this.Text = "项目商品充值汇总";
        }

        /// <summary>
        /// 初始化查询返回结果的Grid列
        /// </summary>
        protected override void InitGridViewColumns() {
            // The column list is cleared first, so a repeated call starts from an empty list
            // instead of appending to the earlier columns.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("card_id", "会员ID", 100);
            dgvSearch.Add("card_no", "卡号", 100);
            dgvSearch.Add("item_no", "消费项目编码", 100);
            dgvSearch.Add("item_name", "消费项目名称", 150);
            dgvSearch.Add("unit_no", "单位", 100);
            dgvSearch.Add("item_size", "规格", 100);
            // Each money column is formatted with INTEGER and PRICEGRANT0, and each count column
            // with QTY for both format and grant type.
            dgvSearch.Add("sale_price", "消费价", 100, AlignmentMethod.Right, true, GlobalFormatType.INTEGER, PriceGrantType.PRICEGRANT0);
            dgvSearch.Add("limit_amt", "金额", 100, AlignmentMethod.Right, true, GlobalFormatType.INTEGER, PriceGrantType.PRICEGRANT0);
            dgvSearch.Add("limit_qty", "限定次数", 100, AlignmentMethod.Right, true, GlobalFormatType.QTY, PriceGrantType.QTY);
            dgvSearch.Add("real_qty", "已消费次数",100, AlignmentMethod.Right, true, GlobalFormatType.QTY, PriceGrantType.QTY);
            dgvSearch.Add("leave_qty", "剩余次数", 100, AlignmentMethod.Right, true, GlobalFormatType.QTY, PriceGrantType.QTY);
            dgvSearch.Add("stock_qty", "中心系统库存", 100, AlignmentMethod.Right, true, GlobalFormatType.QTY, PriceGrantType.QTY);
            dgvSearch.Add("comments", "备注", 150);
            
            // Applies the column list to dgvSearch and passes the form's Name with it.
            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        /// <summary>
        /// Nothing needs a default here, because the card ID box already starts as an empty string
        /// from the designer.
        /// </summary>
        protected override void InitControls()
        {
            
        }
        
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // CardID is passed as typed, with no Trim. The branch is always GVar.BranchNo, because
            // this form has no branch control.
            return new SheetQueryParamsEntity
            {
                CardID=ucCardId.Value,
                BranchNo=GVar.BranchNo
                
            };
        }
    }
}
