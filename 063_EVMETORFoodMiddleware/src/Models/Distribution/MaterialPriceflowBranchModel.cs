using System;
using EVMETOR.Food.Middleware.Models.BaseData;


namespace EVMETOR.Food.Middleware.Models.Distribution
{
    /// <summary>
    /// 物价异动单适配模型
    /// </summary>
    [Serializable]
    public class MaterialPriceflowBranchModel : BaseViewModel
    {
        /// <summary>
        /// 名 sheet_no
        /// </summary>
        public virtual string SheetNo { get; set; }
        /// <summary>
        /// 名 branch_no
        /// </summary>
        public virtual string BranchNo { get; set; }
        /// <summary>
        /// 名 trans
        /// </summary>
        public virtual string Trans { get; set; }
        /// <summary>
        /// 名 flag
        /// </summary>
        public virtual string Flag { get; set; }
    }
}
