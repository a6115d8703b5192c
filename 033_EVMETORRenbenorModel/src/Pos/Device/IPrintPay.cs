namespace EVMETOR.Renbenor.Model.Pos.Device
{
    /// <summary>
    /// 售货信息
    /// </summary>
    public interface IPrintPay
    {
        /// <summary>
        /// Members implementing this interface feed printed payment lines; all amounts are
        /// non-nullable decimals, so an unset amount reads 0.
        /// </summary>
        string pay_way { get; set; }
        string pay_name { get; set; }
        string Change_name { get; set; }
        /// <summary>
        /// 付款金额
        /// </summary>
        decimal pay_amount { get; set; }
        /// <summary>
        /// convert_amt and chg_amt are separate settable values. Nothing here derives them from
        /// pay_amount.
        /// </summary>
        decimal convert_amt { get; set; }
                    
        decimal chg_amt { get; set; }
        string branch_no { get; set; }
        /// <summary>
        /// VIP卡号
        /// </summary>
        string card_no { get; set; }
        /// <summary>
        /// VIP姓名
        /// </summary>
        string vip_name { get; set; }
        /// <summary>
        /// 储值卡余额
        /// </summary>
        decimal remain_amt { get; set; }
    
    }


}
