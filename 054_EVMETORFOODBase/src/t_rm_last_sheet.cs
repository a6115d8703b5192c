/*
 * Plain holder for one finished sale's sheet number and totals, with every field starting zero or
 * empty.
 */
namespace EVMETOR.FOOD.Base
{
    public class t_rm_last_sheet
    {
        public string sheet_no = string.Empty; //销售单号
        public decimal amt = 0; //销售金额
        public decimal qty = 0; //销售数量
        public decimal preAmt = 0; //优惠金额
        public decimal chgAmt = 0; //折扣金额
    }
}
