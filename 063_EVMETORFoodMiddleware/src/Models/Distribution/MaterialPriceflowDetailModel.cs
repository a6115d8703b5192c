using System;
using EVMETOR.Food.Middleware.Models.BaseData;


namespace EVMETOR.Food.Middleware.Models.Distribution
{
    /// <summary>
    /// 物价异动单明细适配模型
    /// </summary>
    [Serializable]
    public class MaterialPriceflowDetailModel : BaseViewModel
    {
        /// <summary>
        /// 名 sheet_no
        /// </summary>
        public virtual string SheetNo { get; set; }
        /// <summary>
        /// 名 Material_no
        /// </summary>
        public virtual string MaterialNo { get; set; }
        /// <summary>
        /// 名 spec
        /// </summary>
        public virtual string Spec { get; set; }
        /// <summary>
        /// 名 old_price
        /// </summary>
        public virtual decimal OldPrice { get; set; }
        /// <summary>
        /// 名 new_price
        /// </summary>
        public virtual decimal NewPrice { get; set; }
        //最高售价
        /// <summary>
        /// 名 MaxPrice2
        /// </summary>
        public virtual decimal MaxPrice2 { get; set; }
        //最低售价
        /// <summary>
        /// 名 MinPrice2
        /// </summary>
        public virtual decimal MinPrice2 { get; set; }
        /// <summary>
        /// 名 memo
        /// </summary>
        public virtual string Memo { get; set; }
        /// <summary>
        /// 物料名称
        /// </summary>
        public virtual string MaterialName { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public virtual string MaterialUnitName { get; set; }

    }
}
