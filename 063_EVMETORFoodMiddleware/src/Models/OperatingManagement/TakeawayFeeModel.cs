/*
 * Gives a branch a fee for a band from Start to End, with Type choosing how the fee is applied.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.OperatingManagement
{
    [Serializable]
    public class TakeawayFeeModel
    {
        public virtual int FlowId { get; set; }

        public virtual string BranchNo { get; set; }

        public virtual decimal Start { get; set; }

        public virtual decimal End { get; set; }

        public virtual string Type { get; set; }

        public virtual decimal Fee { get; set; }

        /// <summary>
        /// Code 1 maps to fixed amount and 2 to fixed ratio; any other code, or null, gives an
        /// empty string.
        /// </summary>
        public virtual string TypeName
        {
            get
            {
                switch (Type)
                {
                    case "1":
                        return "固定金额";
                    case "2":
                        return "固定比例";
                    default:
                        return string.Empty;
                }
            }
        }
    }
}
