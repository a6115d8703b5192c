namespace JalviNo.Dinner.WCT3.Client
{
    /// <summary>
    /// 证书验证 of the sign (shop_branch) the helper connects to the socket servers with. The
    /// certificate is issued with the product's licence, which cannot be had here: the check
    /// always refuses and answers its message (the main window shows it and connects all the same).
    /// </summary>
    public static class SocketHelper
    {
        public static string CheckFrom(string sign)
        {
            return string.Format("证书验证失败：{0}", sign);
        }
    }
}
