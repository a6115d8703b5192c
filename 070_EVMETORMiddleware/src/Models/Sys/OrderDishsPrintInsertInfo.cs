using System;
using EVMETOR.Middleware.Models.Pos;

namespace EVMETOR.Middleware.Models.Sys
{
    /// <summary>
    /// 厨打/点菜宝打印记录(一道菜一行;KitchenPrintState 0 打印成功, 1 暂停打印)
    /// </summary>
    [Serializable]
    public class OrderDishsPrintInsertInfo
    {
        public string Billno { get; set; }
        public int ProjectId { get; set; }
        public string ProjectName { get; set; }
        public string PrinterName { get; set; }
        public DateTime PrintTime { get; set; }
        public int KitchenPrintState { get; set; }
        public OrderDishModel OrderDish { get; set; }
    }
}
