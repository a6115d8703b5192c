/*
 * Links a pay mode to a branch with a flag, and maps its Type code to a display name.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.OperatingManagement
{
    [Serializable]
    public class PayModeDownloadModel : BaseViewModel
    {
        public virtual string BranchNo { get; set; }

        public virtual string PayModeNo { get; set; }

        public virtual string Flag { get; set; }

        public virtual string PayModeName { get; set; }

        public virtual string Type { get; set; }

        /// <summary>
        /// Maps codes 1 to 6 to the labels cash, member card, bank card, voucher, allowance and
        /// other. Any other code, null included, gives an empty string, so a row with code 7 shows
        /// no type name.
        /// </summary>
        public virtual string TypeName
        {
            get
            {
                switch (Type)
                {
                    case "1":
                        return "现金";
                    case "2":
                        return "会员卡";
                    case "3":
                        return "银行卡";
                    case "4":
                        return "代金券";
                    case "5":
                        return "折让";
                    case "6":
                        return "其他";
                    default:
                        return string.Empty;
                }
            }
        }
    }
}
