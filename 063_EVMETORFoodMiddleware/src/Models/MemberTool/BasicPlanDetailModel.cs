/*
 * Holds one recharge plan row and builds from it a display line and a text brush. The row carries
 * a plan number, a recharge amount, an optional present amount and score, a gift id and free text.
 * ShowText is rebuilt from the current field values on every read, so changing index or the
 * amounts changes the text with no other call.
 */
using Newtonsoft.Json;

using System;

namespace EVMETOR.Food.Middleware.Models.MemberTool
{
    public class BasicPlanDetailModel
    {
        /// <summary>
        /// 方案编号
        /// </summary>
        public string BasicPlanNo { get; set; }

        /// <summary>
        /// 充值金额
        /// </summary>
        public decimal RechargeAmount { get; set; }

        /// <summary>
        /// 赠送金额
        /// </summary>
        public decimal? PresentAmount { get; set; }

        /// <summary>
        /// 赠送积分
        /// </summary>
        public int? PresentScore { get; set; }

        /// <summary>
        /// 赠礼
        /// </summary>
        public int OtherPresentID { get; set; }

        /// <summary>
        /// 其他
        /// </summary>
        public string other { get; set; }

        /// <summary>
        /// 序号
        /// </summary>
        public int index { get; set; }

        public string marketno { get; set; }

        /// <summary>
        /// 显示的文本
        /// </summary>
        public string ShowText
        {
            // The "n." prefix appears only when index is positive. The recharge amount is printed
            // only when positive, so zero leaves "充值:" with nothing after it. At most one extra
            // part is appended, in this order: present amount, then score, then other text.
            // Example: index 2, recharge 100, present 20, score 50 gives "2.充值:100.00 赠送金额:20.00",
            // and the score is dropped. A null nullable compares false, so it falls through to the
            // next case.
            get
            {
                string strText = "";
                if (index > 0)
                {
                    strText = index + ".";
                }
                strText += "充值:";
                if (RechargeAmount > 0)
                {
                    strText += RechargeAmount.ToString("0.00");
                }
                if (PresentAmount > 0)
                {
                    strText += " 赠送金额:" + PresentAmount.Value.ToString("0.00");
                }
                else if (PresentScore > 0)
                {
                    // The score is an int but is formatted with "0.00", so 50 shows as "50.00".
                    strText += " 赠送积分:" + PresentScore.Value.ToString("0.00");
                }
                else if (!String.IsNullOrEmpty(other))
                {
                    strText += " 其他:" + other;
                }

                return strText;
            }

        }

        /// <summary>
        /// 显示的文本的颜色
        /// </summary>
        public System.Windows.Media.Brush ItemColor
        {
            get
            {
                // Each read creates a new brush, and it is always Wheat.
                return new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Wheat);
            }
        }
    }
}
