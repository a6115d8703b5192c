/*
 * Header of a stock price adjustment sheet covering a startTime to endTime span, with creator,
 * updater and auditor stamps, a state code and its lines in Details. The constructor gives a new
 * sheet a usable blank state, and StatusText turns state into a label.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Models.Stm
{
    [Serializable]
    public class StockPriceAdjustSectionMasterModel : BaseViewModel
    {
        /// <summary>
        /// Starts with empty keys and operator IDs, cdt set to the current time, state "N" and an
        /// empty Details list, so lines can be added at once and StatusText reads 未审核.
        /// </summary>
        public StockPriceAdjustSectionMasterModel()
        {
            SheetNO = "";
            BranchNO = "";
            cdt = DateTime.Now;
            cdtOperID = "";
            auditOperID = "";
            Details = new List<StockPriceAdjustSectionDetailModel>();
            state = "N";
        }

        public virtual string SheetNO { get; set; }
        public virtual string BranchNO { get; set; }
        public virtual string Type { get; set; }
        public virtual string cdtOperID { get; set; }
        public virtual DateTime? cdt { get; set; }
        public virtual string udtOperID { get; set; }
        public virtual DateTime? udt { get; set; }
        public virtual string auditOperID { get; set; }
        public virtual DateTime? audit { get; set; }
        public virtual DateTime startTime { get; set; }
        public virtual DateTime endTime { get; set; }
        public virtual string state { get; set; }
        public string StatusText
        {
            get
            {
                // state is lower-cased first, so "Y" and "y" both read 已审核. Any other code gives
                // an empty string, and a null state throws here.
                switch (state.ToLower())
                {
                    case "y":
                        return "已审核";
                    case "n":
                        return "未审核";
                    case "o":
                        return "已作废";
                    default:
                        return string.Empty;
                }
            }
            // Assignments are ignored.
            set { }
        }
        public virtual string memo { get; set; }

        public virtual IList<StockPriceAdjustSectionDetailModel> Details { get; set; }
    }
}
