namespace WebService.Model.Message.MobileShop.Request
{
    /// <summary>
    /// Base of every request the mobile devices send to the master till: the device's uuid, which
    /// the services hand on to the proxies with the request's own fields.
    /// </summary>
    public class BaseMobileShopApiRequest
    {
        public string uuid { get; set; }
    }
}
