namespace EVMETOR.FOOD.Client.UnionPay
{
    /// <summary>
    /// Bank-card payment contract: Invoke starts the payment and returns its result text, Print
    /// prints the receipt.
    /// </summary>
    public interface IUnionPay
    {
        /// <summary>
        /// 开启银联
        /// </summary>
        string Invoke();

        /// <summary>
        /// 打印银联小票
        /// </summary>
        void Print();
    }
}
