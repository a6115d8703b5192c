/*
 * Property-only contracts for printing a sale line: the base interface carries the item's codes
 * and names, quantity, prices and amount, salesperson, sell way, serial number, memo and
 * compound-unit fields, and the derived one adds a count quantity.
 */
namespace EVMETOR.Renbenor.Model.Pos.Device
{
    /// <summary>
    /// 销售条码信息
    /// </summary>
    public interface IPrintSale
    {
        string item_no { get; set; }
        string item_subno { get; set; }
        string item_name { get; set; }
        string item_subname { get; set; }
        decimal sale_qnty { get; set; }
        decimal sale_price { get; set; }
        decimal source_price { get; set; }
        decimal sale_money { get; set; }
        string sale_man { get; set; }
        /// <summary>
        /// 营业员信息
        /// </summary>
        string SaleManName { get; set; }
        string sell_way { get; set; }

        string serials_no { get; set; }

        string memo { get; set; }

        decimal maf_add_price { get; set; }

        /// <summary>
        /// 营业员名称（分营业员打印时）
        /// </summary>
        string sale_name { get; set; }

        /// <summary>
        /// 复合计量：是否、单位（本计量 unit_no，复合计量 unit_no2）、包装转换比、按复合计量的数量
        /// </summary>
        bool is_muchunit { get; set; }
        string unit_no { get; set; }
        string unit_no2 { get; set; }
        decimal unit_spec { get; set; }
        decimal unit_qty { get; set; }
    }

    /// <summary>
    /// Implementers must supply every IPrintSale property as well, so an IPrintSaleExc can be
    /// passed wherever an IPrintSale is expected.
    /// </summary>
    public interface IPrintSaleExc : IPrintSale
    {
        decimal count_qnty { get; set; }

    }
}
