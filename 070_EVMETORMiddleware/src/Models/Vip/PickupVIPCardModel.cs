/*
 * Holds one record of VIP cards picked up by an operator, with card type, count and a handover
 * flag. Its read-only Txt and HandoverStatus properties turn the stored dates and Flag into
 * display text on each read.
 */
using System;
using System.Globalization;
namespace EVMETOR.Middleware.Models.Vip
{
    [Serializable]
    public class PickupVIPCardModel
    {
        public PickupVIPCardModel()
        {
            // New records start with Type "1".
            Type = "1";
        }
        public int IntFlowid { get; set; }
        public int IntId { get; set; }
        public string OperId { get; set; }
        public string PlazaCheckoutCenterBranchNo { get; set; }
        public DateTime DtOperDate { get; set; }

        public string DtOperDateTxt
        {
            get
            {
                // Any time on 1900-01-01 shows as empty text; other dates print in invariant
                // culture. An unset DateTime (0001-01-01) is not blanked and prints as 0001-01-01
                // 00:00:00.
                return DtOperDate.ToString("yyyy-MM-dd") == "1900-01-01" ? "" : DtOperDate.ToString("yyyy-MM-dd HH:mm:ss", DateTimeFormatInfo.InvariantInfo);
            }
        }

        public string Type { get; set; }
        public string CardTypeNo { get; set; }
        public string CardTypeName { get; set; }

        public int PickupCardNum { get; set; }
        public string Flag { get; set; }

        public string HandoverStatus
        {
            get
            {
                // Only "Y", in any case, counts as handed over; null, blank or any other flag
                // gives 未交班.
                if (!string.IsNullOrWhiteSpace(Flag) &&
                    Flag.Equals("Y", StringComparison.CurrentCultureIgnoreCase))
                {
                    return "已交班";
                }
                return "未交班";
            }
        }
        public DateTime DtHandover { get; set; }

        public string DtHandoverTxt
        {
            get
            {
                // Same 1900-01-01 blanking rule, applied to DtHandover.
                return DtHandover.ToString("yyyy-MM-dd") == "1900-01-01" ? "" : DtHandover.ToString("yyyy-MM-dd HH:mm:ss", DateTimeFormatInfo.InvariantInfo);
            }
        }
    }
}
