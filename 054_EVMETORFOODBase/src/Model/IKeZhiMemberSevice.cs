namespace EVMETOR.FOOD.Base.Model
{ 
        public interface IKeZhiMemberSevice
        {
            /// <summary>
            /// 获取客至会员登录 
            /// </summary>
            /// <param name="param"></param>
            /// <returns></returns>
            LoginResult GetKeZhiMember(LoginParam param);

            /// <summary>
            /// 确认客至会员支付
            /// </summary>
            /// <param name="param"></param>
            /// <returns></returns>
            SettlementResult ConfirmKeZhiSettlement(SettlementKeZhiParam param);


            //退单
            SaleReturnKeZhiResult KeZhiSaleReturn(SaleReturnKeZhiParam param);

        }
    
   
}
