using System;
using System.Collections.Generic;
using JalviNo.Dinner.MobileShop.ClientService.Util;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model.Pad;

namespace JalviNo.Dinner.MobileShop.ClientService
{
    /// <summary>
    /// 移动POS客户端的全局设置
    /// </summary>
    public static class GlobalSettings
    {
        /// <summary>
        /// 平板菜品图片目录（门店服务端设置；为空时用程序目录下的“菜品图片”）
        /// </summary>
        public static string PadDishImageDirectory { get; set; }

        /// <summary>
        /// 取本店客户端信息（产品代码、注册码）的委托，由安装移动POS的门店程序设置
        /// </summary>
        public static GetClientIDHandler ClientInfoHandler { get; set; }

        /// <summary>
        /// 本店客户端标识（注册码）；门店程序未设置时为空
        /// </summary>
        public static string GetClientID()
        {
            ClientInfo info = ClientInfoHandler == null ? null : ClientInfoHandler();
            return info == null ? "" : info.LockNo ?? "";
        }

        /// <summary>
        /// 门店产品代码（如 issmsj3）；门店程序未设置时为空
        /// </summary>
        public static string GetProductCode()
        {
            ClientInfo info = ClientInfoHandler == null ? null : ClientInfoHandler();
            return info == null ? "" : info.ProductCode ?? "";
        }

        /// <summary>
        /// 移动POS是否已注册（注册授权不在此处：始终为未注册）
        /// </summary>
        public static bool IsRegist { get; set; }

        /// <summary>
        /// 未注册时的试用截止时间
        /// </summary>
        public static DateTime TryLast { get; set; }

        /// <summary>
        /// 是否正在从门店上传基础数据
        /// </summary>
        public static bool IsUploadingDataFromShop { get; set; }

        /// <summary>
        /// 正在上传的数据（上传进度说明）
        /// </summary>
        public static string UploadingDataProcess { get; set; }

        /// <summary>
        /// 手动维护过的平板点菜版式
        /// </summary>
        public static List<MenuPageModel> PadOrderDishPages { get; set; }
    }
}
