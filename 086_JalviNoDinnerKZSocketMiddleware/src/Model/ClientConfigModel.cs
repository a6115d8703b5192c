/*
 * Settings holder whose constructor presets ScanCodePayWay to "1" and ScanCodeFastFoodMode to "0",
 * the first listed option of each.
 */
namespace JalviNo.Dinner.KZSocketMiddleware.Model
{
    public class ClientConfigModel
    {
        public ClientConfigModel()
        {
            ScanCodePayWay = "1";
            ScanCodeFastFoodMode = "0";
        }
        /// <summary>
        /// 扫码点餐码牌商户码
        /// </summary>
        public string ZalreNoMerchantCode { get; set; }
        /// <summary>
        /// 扫码点餐收银方式：1、传统 2、云收银
        /// </summary>
        public string ScanCodePayWay { get; set; }
        /// <summary>
        /// 扫码点餐快餐模式：0、非快餐模式 1、快餐模式
        /// </summary>
        public string ScanCodeFastFoodMode { get; set; }

        /// <summary>
        /// ShopMode and QucanTip, like ZalreNoMerchantCode, get no default and stay null until set.
        /// </summary>
        public string ShopMode { get; set; }

        public string QucanTip { get; set; }
    }
}
