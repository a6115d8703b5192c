using System.Collections.Generic;

namespace EVMETOR.WCTServiceExtensions.Service
{
    /// <summary>
    /// 微餐厅服务器上的账单(GetWct3Bill 的返回):整单备注与菜品明细
    /// </summary>
    public class WCTBillModel
    {
        public string Memo { get; set; }

        public List<WCTBillDishModel> Dishes { get; set; }
    }

    /// <summary>
    /// 账单菜品:菜号、数量、行金额(折后)、做法(以 '|' 分隔);菜号 MEMPRICE 为会员价差额
    /// </summary>
    public class WCTBillDishModel
    {
        public string DishNo { get; set; }

        public decimal Num { get; set; }

        public decimal FinallyPrice { get; set; }

        public string Behaviors { get; set; }
    }
}
