namespace JalviNo.Dinner.SocketMiddleware.Model
{
    /// <summary>
    /// 出餐进度的回复(GetCookProgress):提示文字与菜品数
    /// </summary>
    public class OutModelDataReturnModel
    {
        public string showMsg { get; set; }
        public decimal dishcount { get; set; }
    }
}
