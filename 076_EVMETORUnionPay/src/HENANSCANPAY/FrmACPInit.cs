namespace EVMETOR.UnionPay.HENANSCANPAY
{
    /// <summary>
    /// 河南农信扫码付（接口265）：同 UPACP.FrmACPInit 扫入顾客付款码，确定后由本行的 FrmACPManager 发起交易；
    /// 成功时 Message 为商户订单号（sequenceId）
    /// </summary>
    public class FrmACPInit : UPACP.FrmACPInit
    {
        public FrmACPInit(BankParm input) : base(input)
        {
        }

        protected override UPACP.FrmACPManager CreateManager(BankParm input, string payCode)
        {
            return new FrmACPManager(input, payCode);
        }
    }
}
