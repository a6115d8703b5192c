using System;

namespace EVMETOR.Food.Middleware.Models.Stock
{
    /// <summary>
    /// DifferenceQuantity - 盘差数量
    /// </summary>
    [Serializable]
    public class DifferenceQuantity
    {
        // 物料编号
        public virtual string Materialno { get; set; }
        // 物料名称
        public virtual string MaterialName { get; set; }
        // 最终库存
        public virtual decimal SysQty { get; set; }
        // 盘差数量
        public virtual decimal DiffQty { get; set; }
    }
}
