using System;
using System.Collections.Generic;
using System.Linq;
using EVMETOR.Middleware.Models.Pos;

namespace EVMETOR.Middleware.Models.Sys.SysSettingModel
{
    /// <summary>
    /// 服务费设置：每个收费项目一行，PricingType 0 为固定金额（Price），1 为按菜品金额加包装费的百分比（Price 为百分数）
    /// </summary>
    [Serializable]
    public class ServiceChargeSettingModel
    {
        public List<CheckoutDetailModel> ChargeItems { get; set; } = new List<CheckoutDetailModel>();

        /// <summary>
        /// 按菜品金额和包装费算出各服务费明细
        /// </summary>
        public IList<CheckoutDetailModel> GetChargeDetailDic(decimal dishAmount, decimal packAmount)
        {
            return ChargeItems.Select(item =>
            {
                decimal amount = item.PricingType == 1 ? Math.Round((dishAmount + packAmount) * item.Price / 100m, 2) : item.Price;
                return new CheckoutDetailModel
                {
                    ChargeItemNo = item.ChargeItemNo,
                    DishName = item.DishName,
                    DishClass = item.DishClass,
                    Unit = item.Unit,
                    PricingType = item.PricingType,
                    Price = item.Price,
                    DishNum = 1,
                    PricingNum = 1,
                    TotalPrice = amount,
                    RealPrice = amount,
                    PracticalBill = amount
                };
            }).ToList();
        }
    }
}
