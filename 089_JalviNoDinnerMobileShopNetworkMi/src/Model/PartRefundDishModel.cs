/*
 * Serializable row for one dish in a partial refund: it carries the dish, its current and original
 * counts and the refund flags, and builds display keys from the code or name plus the spec. Both
 * keys treat a null or empty code or name as "" and add "(spec)" only when dishspec is not empty.
 */
using System;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    [Serializable]
    public class PartRefundDishModel
    {
        public string branchno { set; get; }
        public Int64 intflowid { set; get; }
        public string uuid { set; get; }//订单支付单号
        public string payno { set; get; }
        public string dishno { set; get; }
        public string dishname { set; get; }
        public string dishspec { set; get; }
        /// <summary>
        /// Both counts are strings, so comparing the refund count with the original count needs a
        /// parse first.
        /// </summary>
        public string dishcnt { set; get; }
        public string orgdishcnt { set; get; }
        public string dishmemo { set; get; }

        /// <summary>
        /// 菜品编码规格
        /// </summary>
        public string dishnoandspec
        {
            get
            {
                // Example: dishno " A01 " with dishspec "Large " gives "A01(Large)"; a null
                // dishspec gives "A01". The spec check is IsNullOrEmpty, so a spec of one space
                // still takes the bracket branch and gives "A01()".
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
        /// <summary>
        /// 菜品名称规格
        /// </summary>
        public string dishnameandspec
        {
            get
            {
                // Same rule as dishnoandspec, applied to the name: dishname "Rice" with dishspec
                // "Half" gives "Rice(Half)".
                string tt = String.IsNullOrEmpty(dishname) ? "" : dishname.Trim();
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
        /// <summary>
        /// 是否选择了退款
        /// </summary>
        public bool isselected { set; get; }
        /// <summary>
        /// 是否已退款
        /// </summary>
        public string isrefunded { set; get; }

    }
}
