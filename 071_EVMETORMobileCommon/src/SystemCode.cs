namespace EVMETOR.Mobile.Common
{
    /// <summary>
    /// ReturnModel.Code的取值:0表示服务已处理请求(业务成败见Datas的首字节)
    /// </summary>
    public static class SystemCode
    {
        public const int Successful = 0;
    }
}
