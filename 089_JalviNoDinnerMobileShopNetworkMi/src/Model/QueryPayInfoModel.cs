/*
 * Request data for a payment lookup by bill, table and card. It also carries the dishes a ticket
 * deduction applies to. Each UseTicketDishIno pairs a dish and spec with ticket data and builds a
 * "code(spec)" key.
 */
using System;
using System.Collections.Generic;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    /// <summary>
    /// 查询支付信息
    /// </summary>
    public class QueryPayInfoModel
    {
        /// <summary>
        /// 单号
        /// </summary>
        public string billno { get; set; }

        /// <summary>
        /// 台位编号
        /// </summary>
        public string tableno { get; set; }

        /// <summary>
        /// 卡号
        /// </summary>
        public string cardno { get; set; }

        /// <summary>
        /// 使用抵扣的菜品
        /// </summary>
        public List<UseTicketDishIno> useticket_dishlist { get; set; }
    }
    /// <summary>
    /// One dish that uses a deduction ticket. intid, tickettype, ticketamt and ticketno say which
    /// entry and ticket apply to it.
    /// </summary>
    public class UseTicketDishIno
    {
        public string tableno { get; set; }
        public string dishno { get; set; }
        public string dishspec { get; set; }
        public int intid { get; set; }

        public string dishno_and_spec
        {
            get
            {
                // A null dishno gives "". Example: dishno "D1 " with dishspec " L" gives "D1(L)".
                // An empty spec gives just "D1".
                string tt = String.IsNullOrEmpty(dishno) ? "" : dishno.Trim();
                if (String.IsNullOrEmpty(dishspec))
                {
                    return tt;
                }
                else
                {
                    return tt + "(" + dishspec.Trim() + ")";
                }
            }
        }
        public string tickettype { get; set; }
        public decimal ticketamt { get; set; }
        public string ticketno { get; set; }
    }
}
