using System;
using EVMETOR.FOOD.Base.Model;

namespace EVMETOR.FOOD.Base
{
    public interface IKeZhiMemberSevice
    {
        /// <summary>
        /// 获取科智会员信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        /// <exception cref="System.Exception"></exception>
        LoginResult GetKeZhiMember(LoginParam param);
        

        /// <summary>
        /// 科智确认支付
        /// </summary>
        /// <param name="paramter"></param>
        /// <returns></returns>
        SettlementResult ConfirmKeZhiSettlement(SettlementKeZhiParam paramter);

        /// <summary>
        /// 科智退货
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        SaleReturnKeZhiResult KeZhiSaleReturn(SaleReturnKeZhiParam param);
    }
}
