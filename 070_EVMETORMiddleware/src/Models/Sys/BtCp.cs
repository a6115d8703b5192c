using System;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Models.Sys
{
    /// <summary>
    /// Kitchen print category setting. Every member is virtual so a mapping layer can override it,
    /// and new members should follow the same pattern.
    /// </summary>
    [Serializable]
    public class BtCpModel
    {
        public virtual string Typeno { get; set; }
        public virtual string Typename { get; set; }
        public virtual string Flag { get; set; }
        public virtual string Printcolor { get; set; }
        public virtual string Typenewname { get; set; }
    } // class BtCpModel

    /// <summary>
    /// 出品部门相关设置
    /// </summary>
    [Serializable]
    public class BtExpensModel
    {
        /// <summary>
        /// 编码
        /// </summary>
        public virtual string No { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public virtual string Expens { get; set; }
    }

    /// <summary>
    /// 门店出品区域设置
    /// </summary>
    [Serializable]
    public class CpAreaModel
    {
        /// <summary>
        /// Area id, with the detail rows that belong to it.
        /// </summary>
        public virtual int IntAreaid { get; set; }
        public virtual string ChName { get; set; }
        public virtual List<CpAreaDetailModel> ListDetail { get; set; }
    }

    /// <summary>
    /// 门店出品区域设置
    /// </summary>
    [Serializable]
    public class CpAreaDetailModel
    {
        /// <summary>
        /// Parent area id; should match the owning CpAreaModel.IntAreaid.
        /// </summary>
        public virtual int IntAreaid { get; set; }
        public virtual string AreaNo { get; set; }
        public virtual string AreaName { get; set; }
        public virtual int IntId { get; set; }
    }
}
