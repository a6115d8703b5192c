namespace EVMETOR.Food.Middleware.Models
{
    /// <summary>
    /// 外卖商品规格的可售时间(接口原样回传,本程序不读取其内容)
    /// </summary>
    public class AvailableTime
    {
    }
}
