namespace EVMETOR.Hardware
{
    /// <summary>
    /// 银联POS接口
    /// </summary>
    public interface IUnionPay
    {
        /// <summary>
        /// 名称
        /// </summary>
        string Name { get; }
    }
}
