namespace EVMETOR.FOOD.Common
{
    /// <summary>
    /// 付款方式表（t_bd_payment_info）按 pay_flag 分的类：5 为费用单（BO）的费用项目
    /// </summary>
    public enum TransType
    {
        FeeInfo = 5,
    }
}
