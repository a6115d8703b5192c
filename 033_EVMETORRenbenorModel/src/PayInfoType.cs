namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// 付款方式表（t_bd_payment_info）按 pay_flag 分的类：6 为费用单的费用项目
    /// </summary>
    public static class PayInfoType
    {
        public const int CashDetail = 6;
    }
}
