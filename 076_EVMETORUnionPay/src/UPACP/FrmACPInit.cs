namespace EVMETOR.UnionPay.UPACP
{
    /// <summary>
    /// 云闪付扫码支付（接口126）：同 FrmPayFlb125 扫入顾客付款码，确定后由 FrmACPManager 发起交易；
    /// Result/Message 为其结果（成功时 Message 为 "queryId/orderId"），未扫码或取消时 Result 为 false
    /// </summary>
    public class FrmACPInit : FrmPayFlb125
    {
        private readonly BankParm _input;

        public bool Result { get; private set; }

        public string Message { get; private set; } = "取消交易";

        public FrmACPInit(BankParm input) : base(input.Amount)
        {
            _input = input;
        }

        protected override void ShowWait(string payCode, string amount)
        {
            using (FrmACPManager manager = CreateManager(_input, payCode))
            {
                manager.ShowDialog();
                Result = manager.Result;
                Message = manager.Message;
            }
        }

        protected virtual FrmACPManager CreateManager(BankParm input, string payCode)
        {
            return new FrmACPManager(input, payCode);
        }
    }
}
