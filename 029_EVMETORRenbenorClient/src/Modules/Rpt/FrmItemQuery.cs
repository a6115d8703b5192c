/*
 * Item query report form built on FrmRptQuery. Its overrides define the result grid's columns and
 * turn the condition panel's inputs into a SheetQueryParamsEntity. After data is loaded, rows
 * whose purchase status is 停购 are drawn in blue. Several query fields are filled with values from
 * unrelated filters, so the mapping in GetSqlWhereCondtions is the only record of which entity
 * field carries which filter.
 */
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmItemQuery : FrmRptQuery
    {
        public FrmItemQuery()
        {
            // Builds the condition panel: code/name text box, fuzzy checkbox (checked by default),
            // integer-only build-days box, supplier picker, and two commission-mode combos. The
            // designer creates the combos and their labels hidden.
            InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
            // Clearing first means the grid shows only the columns added below, in this order.
            dgvSearch.ListColumn.Clear(); //清除标准字段 ，在自定义的时候，不在默认的datagridview字段中添加
            dgvSearch.Add("item_no", "货号", 80); //查询区域列表中显示的字段列：查询单中定义的字段名、中文字段名、列宽
            dgvSearch.Add("item_subno", "自编码", 80);
            dgvSearch.Add("item_name", "品名", 120);
            dgvSearch.Add("item_subname", "商品简称", 100);
            dgvSearch.Add("item_clsno", "类别编码", 80);
            dgvSearch.Add("item_clsname", "类别名称", 120);
            dgvSearch.Add("item_brand", "品牌编码", 80);
            dgvSearch.Add("brand_name", "品牌名称", 120);
            dgvSearch.Add("unit_no", "单位", 80);
            dgvSearch.Add("item_size", "规格", 80);

            //价格列都注册相应的显示格式
            dgvSearch.Add("price"/*标准列名*/, "进货价", 100, AlignmentMethod.右对齐, false, GlobalFormatType.价格显示格式,
                                  PriceGrantType.进货价);
            // Each price column is tagged with the PriceGrantType that matches its price kind.
            // Percentage, tax, day and date columns further down reuse 限价 as their tag.
            dgvSearch.Add("base_price", "批发价", 100, AlignmentMethod.右对齐, false, GlobalFormatType.价格显示格式,
                                  PriceGrantType.批发价);
            dgvSearch.Add("sale_price", "零售价", 100, AlignmentMethod.右对齐, false, GlobalFormatType.价格显示格式,
                                  PriceGrantType.零售价);
            dgvSearch.Add("vip_price", "会员价", 100, AlignmentMethod.右对齐, false, GlobalFormatType.价格显示格式,
                                  PriceGrantType.会员价);
            dgvSearch.Add("scheme_price", "配送价", 100, AlignmentMethod.右对齐, false, GlobalFormatType.价格显示格式,
                                  PriceGrantType.配销价);
            dgvSearch.Add("sale_min_price", "最低限价", 100, AlignmentMethod.右对齐, false, GlobalFormatType.价格显示格式,
                                  PriceGrantType.限价);
            // Gross margin uses the detailed percentage format but carries the retail-price tag,
            // unlike the other percentage columns.
            dgvSearch.Add("mao_rate", "毛利率", 100, AlignmentMethod.右对齐, false, GlobalFormatType.百分比具体显示格数,
                                  PriceGrantType.零售价);
            // The extra member and wholesale price levels (vip_price2 to 5, base_price1 to 8) pass
            // a trailing false that the primary price columns omit.
            dgvSearch.Add("vip_price2", "会员价2", 100, AlignmentMethod.右对齐, false, GlobalFormatType.价格显示格式,
                                  PriceGrantType.会员价, false);
            dgvSearch.Add("vip_price3", "会员价3", 100, AlignmentMethod.右对齐, false, GlobalFormatType.价格显示格式,
                                  PriceGrantType.会员价, false);
            dgvSearch.Add("vip_price4", "会员价4", 100, AlignmentMethod.右对齐, false, GlobalFormatType.价格显示格式,
                                  PriceGrantType.会员价, false);
            dgvSearch.Add("vip_price5", "会员价5", 100, AlignmentMethod.右对齐, false, GlobalFormatType.价格显示格式,
                                  PriceGrantType.会员价, false);
            dgvSearch.Add("base_price1", "批发价1", 100, AlignmentMethod.右对齐, false, GlobalFormatType.价格显示格式,
                                  PriceGrantType.批发价, false);
            dgvSearch.Add("base_price2", "批发价2", 100, AlignmentMethod.右对齐, false, GlobalFormatType.价格显示格式,
                                  PriceGrantType.批发价, false);
            dgvSearch.Add("base_price3", "批发价3", 100, AlignmentMethod.右对齐, false, GlobalFormatType.价格显示格式,
                                  PriceGrantType.批发价, false);
            dgvSearch.Add("base_price4", "批发价4", 100, AlignmentMethod.右对齐, false, GlobalFormatType.价格显示格式,
                                  PriceGrantType.批发价, false);
            dgvSearch.Add("base_price5", "批发价5", 100, AlignmentMethod.右对齐, false, GlobalFormatType.价格显示格式,
                                  PriceGrantType.批发价, false);
            dgvSearch.Add("base_price6", "批发价6", 100, AlignmentMethod.右对齐, false, GlobalFormatType.价格显示格式,
                                  PriceGrantType.批发价, false);
            dgvSearch.Add("base_price7", "批发价7", 100, AlignmentMethod.右对齐, false, GlobalFormatType.价格显示格式,
                                  PriceGrantType.批发价, false);
            dgvSearch.Add("base_price8", "批发价8", 100, AlignmentMethod.右对齐, false, GlobalFormatType.价格显示格式,
                                  PriceGrantType.批发价, false);
            dgvSearch.Add("combine_sta", "商品类型", 100);
            // Flag columns are added as DataColumnParm objects so they can use the checkbox column
            // type, which the Add overloads used here do not set.
            dgvSearch.ListColumn.Add(new DataColumnParm //可以自定控制添加列显示格式
            {
                ColumnName = "en_dis",
                HeadText = "允许折扣",
                Width = 80,
                ColumnType = ColumnType.复选
            });
            dgvSearch.ListColumn.Add(new DataColumnParm
                                         {
                                             ColumnName = "change_price", HeadText = "前台议价", Width = 80, ColumnType = ColumnType.复选
                                         });
            dgvSearch.Add("main_supcust", "主供应商", 120);
            dgvSearch.Add("main_supcustNo", "主供应商编号", 120);
            dgvSearch.Add("purchase_tax", "进项税", 100, AlignmentMethod.右对齐, false, GlobalFormatType.百分比显示格式,
                                  PriceGrantType.限价);
            dgvSearch.Add("sale_tax", "销项税", 100, AlignmentMethod.右对齐, false, GlobalFormatType.百分比显示格式,
                                  PriceGrantType.限价);
            dgvSearch.Add("purchase_spec", "进货规格", 100);
            dgvSearch.Add("shipment_spec", "出货规格", 100);
            dgvSearch.Add("valid_days", "有效期（天）", 100, AlignmentMethod.右对齐, false, GlobalFormatType.整数显示格式,
                                  PriceGrantType.限价);
            dgvSearch.Add("item_supcust", "第三方编码", 100);

            dgvSearch.ListColumn.Add(new DataColumnParm
            {
                ColumnName = "item_stock",
                HeadText = "维护库存",
                Width = 80,
                ColumnType = ColumnType.复选
            });
            dgvSearch.ListColumn.Add(new DataColumnParm
            {
                ColumnName = "vip_ralvibex_flag",
                HeadText = "是否积分",
                Width = 80,
                ColumnType = ColumnType.复选
            });
            dgvSearch.Add("vip_ralvibex_num", "积分值", 80);
            dgvSearch.Add("abc", "ABC", 80);
            dgvSearch.Add("item_rem", "助记码", 100);
            dgvSearch.Add("build_date", "创建日期", 120, AlignmentMethod.左对齐, false, GlobalFormatType.日期显示格式,
                                  PriceGrantType.限价);
            dgvSearch.Add("modify_date", "修改日期", 120, AlignmentMethod.左对齐, false, GlobalFormatType.日期显示格式,
                                  PriceGrantType.限价);
            dgvSearch.Add("memo", "商品备注", 150);
            // The status column is hidden and read-only. It still has to be in the column list,
            // because CustomDataGridViewStyle reads it by name for every row.
            dgvSearch.ListColumn.Add(new DataColumnParm
                                         {
                                             ColumnName = "status",
                                             HeadText = "采购状态",
                                             IsVisiable = false,
                                             IsReadonly = true
                                         });
            // Applies the assembled column list to the grid, passing this form's Name and 1.
            SetDataGridViewColumns(dgvSearch, Name, 1);
        }

        protected override void InitControls()
        {
            // The extended query button is hidden unless turned on here, so this form switches it
            // on.
            btnExtQuery.Visible = true; //启用扩展查询按钮
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The entity is a general query parameter holder. Several of its fields carry this
            // form's filters, not their literal meaning.
            SheetQueryParamsEntity Phead = new SheetQueryParamsEntity();
            // Begin and end are both today's date, formatted by the current culture's short date
            // pattern.
            Phead.BeginDate = DateTime.Now.ToShortDateString();
            Phead.EndDate = DateTime.Now.ToShortDateString();
            Phead.BranchNo = GVar.BranchNo;
            // An empty supplier picker gives an empty string, not null.
            Phead.SupcustNo = ucscMain_Supcust.Value.Trim();
            // SheetNo carries the 营业员 commission mode: 按比率 becomes "0", 按金额 becomes "1", and the
            // blank entry or anything else becomes "".
            Phead.SheetNo = cbxOper.Text.Trim() == "按比率" ? "0" : cbxOper.Text.Trim() == "按金额" ? "1" : "";
            // TransNo carries the 业务员 commission mode, using the same 0/1/"" encoding as SheetNo.
            Phead.TransNo = cbxSaleMan.Text.Trim() == "按比率" ? "0" : cbxSaleMan.Text.Trim() == "按金额" ? "1" : "";
            // ItemNo holds the raw code, name or mnemonic text. IsDefault below carries the
            // fuzzy-match checkbox, which decides how that text is matched.
            Phead.ItemNo = txtQuery.Text.Trim();
            Phead.IsDefault = chkQuery.Checked;
            // SheetAmt carries the build-days filter. A blank box gives null, which means no
            // filter.
            if (txtValid_days.Text.Trim() == "")
            {
                Phead.SheetAmt = null;
            }
            else
            {
                // Convert.ToDecimal throws FormatException if the text is not a number. For
                // example, "30" becomes 30m.
                Phead.SheetAmt = Convert.ToDecimal(txtValid_days.Text.Trim());
            }
            return Phead;
        }

        /// <summary>
        /// Runs over every loaded row and leaves rows with any other status in the default style.
        /// </summary>
        public override void CustomDataGridViewStyle()
        {
            foreach (DataGridViewRow dgv in dgvSearch.Rows)
            {
                // Every row must hold a non-null status value, because ToString is called on it
                // directly.
                var row = dgv.Cells["status"].Value.ToString();

                // Only an exact match on 停购 changes the row. Its default cell style turns blue, so
                // the colour applies to every cell in that row.
                if (row == "停购")
                {
                    dgv.DefaultCellStyle.ForeColor = Color.Blue; 
                }
                    
            }
        }
    }
}
