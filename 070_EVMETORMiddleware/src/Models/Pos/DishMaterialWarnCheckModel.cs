using System;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// 物料沽清检查的菜品:菜品编号、规格、行号、名称与本次数量
    /// </summary>
    [Serializable]
    public class DishMaterialWarnCheckModel
    {
        public string DishNo { get; set; }
        public string VchSpec { get; set; }
        public int IntId { get; set; }
        public string DishName { get; set; }
        public decimal Qty { get; set; }
    }
}
