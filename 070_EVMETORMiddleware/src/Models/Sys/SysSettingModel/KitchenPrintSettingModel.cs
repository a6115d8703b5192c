/*
 * Kitchen print options for a client: three int modes and five bool switches.
 * GetKitchenPrintSetting checks its arguments, loads the client's options from the system
 * parameter service and falls back to defaults when none come back.
 */
using System;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Core;
using System.IO;

namespace EVMETOR.Middleware.Models.Sys.SysSettingModel
{
    [Serializable]
    public class KitchenPrintSettingModel : Setting
    {
        /// <summary>
        /// The three ints are set to 0 explicitly, which is also their default, and the bools stay
        /// false.
        /// </summary>
        public KitchenPrintSettingModel()
        {
            TablePrintSetting = 0;
            TableProductSetting = 0;
            ReminderPrint = 0;
        }

        #region setttings
        /// <summary>
        /// 开台/点菜连打
        /// </summary>
        public int TablePrintSetting { get; set; }
        /// <summary>
        /// 开台/点菜打印菜品
        /// </summary>
        public int TableProductSetting { get; set; }
        /// <summary>
        /// 催菜打印
        /// </summary>
        public int ReminderPrint { get; set; }
        /// <summary>
        /// 沽清菜品不出单
        /// </summary>
        public bool OutSaleNotPrint{ get; set; }
        /// <summary>
        /// 修改菜品出单
        /// </summary>
        public bool ProductPrint{ get; set; }
        /// <summary>
        /// 退菜不出单
        /// </summary>
        public bool ReturnFoodNotPrint{ get; set; }
        /// <summary>
        /// 退菜出此菜
        /// </summary>
        public bool RetrrnFoodPrintProduct{ get; set; }
        /// <summary>
        /// 沽清退菜出单
        /// </summary>
        public bool OutSaleReturnPrint { get; set; }
        #endregion

        /// <summary>
        /// 获取厨房打印服务信息
        /// </summary>
        /// <returns>厨房打印服务实体类</returns>
        public static KitchenPrintSettingModel GetKitchenPrintSetting(string serverAddress, string clientNo)
        {
            // Throws a plain Exception when either argument is null or empty. serverAddress is
            // only checked; clientNo alone is sent to the service.
            if (string.IsNullOrEmpty(serverAddress) || string.IsNullOrEmpty(clientNo))
            {
                throw new Exception("服务端地址或客户端编号获取失败！");
            }
            var result = ServiceProxy.Create<ISysParameterService>().GetKitchenPrintSetting(clientNo);

            // A null result becomes a new instance, so callers receive all-zero, all-false
            // settings instead of null.
            if (result == null)
            {
                return new KitchenPrintSettingModel();
            }
            return result;
        }
    }
}
