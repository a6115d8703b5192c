namespace EVMETOR.Renbenor.Client.POS.Bll
{
    /// <summary>
    /// 功能键的处理结果(FunKeyPLU 等返回 int)
    /// </summary>
    public enum OperResult
    {
        /// <summary>成功</summary>
        RetSuccess = 0,
        /// <summary>失败</summary>
        RetError,
        /// <summary>按货号找到商品</summary>
        RetFindItemNo,
        /// <summary>没有找到商品</summary>
        RetNoFindItem
    }
}
