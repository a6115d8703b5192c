namespace WebService.Model.Message.MobileShop
{
    /// <summary>
    /// The reply the mobile-shop services return: the devices' own APIResult (State, Code, Msg,
    /// Data), plus Message, which the services fill with the exception text beside Msg.
    /// </summary>
    public class APIResult : JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult
    {
        public string Message { get; set; }
    }
}
