/*
 * Holds one ordered dish line for display, with a derived text built from its packed Behaviors
 * string.
 */
using System;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    /// <summary>
    /// 订单产品
    /// </summary>
    public class Dish
    {
        public int Id { get; set; }

        public string OrderNo { get; set; }

        /// <summary>
        /// 产品名称
        /// </summary>
        public string Name { get; set; }

        public decimal Num { get; set; }

        public decimal FinallyPrice { get; set; }

        public string Spe { get; set; }

        public string Memo { get; set; }

        public string ChType { get; set; }

        public string Behaviors { get; set; }

        public string DishNo { get; set; }

        /// <summary>
        /// Splits Behaviors on '|' and each non-empty entry on '^', then appends field 1, "×",
        /// field 2 and a space; e.g. "x^Spicy^2|y^Large^1" gives "Spicy×2 Large×1 " with a trailing
        /// space.
        /// </summary>
        public string BehaviorsText
        {
            get
            {
                if (string.IsNullOrEmpty(this.Behaviors))
                    return "";
                else
                {
                    string behaviorsText = "";
                    try
                    {
                        string[] behaviors = this.Behaviors.Split('|');
                        foreach (string behavior in behaviors)
                        {
                            if (!string.IsNullOrEmpty(behavior))
                            {
                                string[] b = behavior.Split('^');
                                // An entry with fewer than three fields throws here; the empty
                                // catch then returns only the text built from earlier entries and
                                // drops the rest.
                                behaviorsText += b[1] + "×" + b[2] + " ";
                            }
                        }
                    }
                    catch { }
                    return behaviorsText;
                }
            }
        }
    }
}
