/*
 * Holds a DishNo, Spec and State, all as strings.
 */
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos
{
    [Serializable]
    public class TeaWaterChargeModel
    {
        /// <summary>
        /// All three start as empty strings rather than null, so comparisons on a fresh instance do
        /// not hit null.
        /// </summary>
        public TeaWaterChargeModel()
        {
            //Setting Standard Value
            DishNo = "";
            Spec = "";
            State = "";
        }

        public string DishNo { get; set; }

        public string Spec { get; set; }

        public string State { get; set; }
    }
}
