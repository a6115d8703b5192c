/*
 * Serializable header of a stock price adjustment sheet covering a start-to-end time range, with
 * creator, updater and auditor fields, a state code and its detail lines. The constructor seeds
 * the defaults, including state "N" and an empty Details list, and StatusText turns state into a
 * label.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Stm
{
    [Serializable]
    public class StockPriceAdjustSectionMasterModel : BaseViewModel
    {
        public StockPriceAdjustSectionMasterModel()
        {
            SheetNO = "";
            BranchNO = "";
            // cdt takes the local time at which the object is constructed, and nothing here
            // updates it later.
            cdt = DateTime.Now;
            cdtOperID = "";
            auditOperID = "";
            Details = new List<StockPriceAdjustSectionDetailModel>();

            // New sheets start as "N", which StatusText shows as not audited.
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
        /// <summary>
        /// 开始时间
        /// </summary>
        public virtual DateTime startTime { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public virtual DateTime endTime { get; set; }

        public virtual string state { get; set; }

        public string StatusText
        {
            get
            {
                // state is lower-cased before matching, so "Y" and "y" both give 已审核 (audited),
                // "n" gives 未审核 (not audited), "o" gives 已作废 (voided) and anything else gives an
                // empty string; state must stay non-null, because ToLower is called on it.
                switch (this.state.ToLower())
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
            // Assignments are ignored, and the text is always derived from state.
            set
            {
            }
        }

        public virtual string memo { get; set; }

        /// <summary>
        /// The constructor sets this to an empty list, so lines can be added without a null check
        /// until someone assigns null.
        /// </summary>
        public virtual IList<StockPriceAdjustSectionDetailModel> Details { get; set; }
    }
}
