using System;

namespace EVMETOR.Client.Common.Business.Pos
{
    /// <summary>
    /// 开台结算设置
    /// </summary>
    public static class SettingUpDeskService
    {
        /// <summary>
        /// 不按优惠码计算的优惠金额：菜品金额超过应收的部分
        /// </summary>
        public static decimal CalDeskFEModelNotCode(decimal practicalBill, decimal realPrice, string posNo, string branchNo)
        {
            return Math.Max(0, realPrice - practicalBill);
        }
    }
}
