/*
 * Builds a copy of a CheckOutSumFailModel field by field, so the copy can be given a Key of its
 * own.
 */
namespace EVMETOR.Food.Middleware.BranchMiddleware.Models
{
    public class CheckOutSumFailModelWithKey : CheckOutSumFailModel
    {
        /// <summary>
        /// Key, memamt and memamtuse are not copied. On a new copy, totalamt therefore equals
        /// total_amount, and OperDate fails until Key is set.
        /// </summary>
        public CheckOutSumFailModelWithKey(CheckOutSumFailModel model)
        {
            this.afterPay = model.afterPay;
            this.billno = model.billno;
            this.payno = model.payno;
            this.tableno = model.tableno;
            this.afterPay = model.afterPay;
            this.total_amount = model.total_amount;
            this.present = model.present;
            this.discount = model.discount;
            this.memberNo = model.memberNo;
            this.out_trade_no = model.out_trade_no;
            this.vip_name = model.vip_name;
            this.memberCard = model.memberCard;
            this.pay_way = model.pay_way;
            this.amount = model.amount;
            this.point = model.point;
            this.personnum = model.personnum;
            this.mjje = model.mjje;
            this.ticketno = model.ticketno;
            this.ticketamt = model.ticketamt;
            this.num_payrealamount = model.num_payrealamount;
        }
        /// <summary>
        /// This Key reads and writes the inherited Key, which OperDate reads.
        /// </summary>
        public new string Key { get { return base.Key; } set { base.Key = value; } }
    }
}
