using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Sys.SysSettingModel
{
    /// <summary>
    /// 厨房打印参数模型
    /// </summary>
    [Serializable]
    public class KitchenPrintSettingModel : Setting
    {
        /// <summary>
        /// All three layout codes default to 0, and every bool option stays false.
        /// </summary>
        public KitchenPrintSettingModel()
        {
            TablePrintSetting = 0;

            TableProductSetting = 0;

            ReminderPrint = 0;
        }

        //餐桌菜品合并格式
        public int TablePrintSetting { set; get; }

        //餐桌菜品下单排序
        public int TableProductSetting { set; get; }

        /// <summary>
        /// 催菜设置
        /// </summary>
        public int ReminderPrint { set; get; }

        /// <summary>
        /// 外卖工位不打印
        /// </summary>
        public bool OutSaleNotPrint { set; get; }

        /// <summary>
        /// 打印产品配料 
        /// </summary>
        public bool ProductPrint { set; get; }


        /// <summary>
        /// 退菜不打
        /// </summary>
        public bool ReturnFoodNotPrint { set; get; }

        /// <summary>
        /// 打印产品配料
        /// </summary>
        public bool RetrrnFoodPrintProduct { set; get; }

        /// <summary>
        /// 外卖工位单品退菜打印
        /// </summary>
        public bool OutSaleReturnPrint { set; get; }

        /// <summary>
        /// 获取当前门店的厨房设置
        /// </summary>
        /// <param name="serverAddress">后台IP地址</param>
        /// <param name="clientNo">门店代码</param>
        /// <returns></returns>
        public static KitchenPrintSettingModel GetKitchenPrintSetting(string serverAddress, string clientNo)
        {
            // Always returns null for now, so callers need their own default.
            return null;
        }
    }
}
