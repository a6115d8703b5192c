using System;
using System.Collections.Generic;
using System.Data;
using EVMETOR.Core;
using EVMETOR.MobileShop.Common;
using MobileShop.Model;

namespace JalviNo.Dinner.MobileShop.ClientMiddleware
{
    /// <summary>
    /// 移动POS服务端的运行状态：加密锁号（071 的 MobileConfig.LockNo）和已注册的设备
    /// </summary>
    public class MobileShopContext
    {
        private static readonly MobileShopContext current = new MobileShopContext();

        public static MobileShopContext Current
        {
            get { return current; }
        }

        /// <summary>
        /// 加密锁号
        /// </summary>
        public string LockNo
        {
            get { return EVMETOR.Mobile.Common.MobileConfig.Current.LockNo; }
        }

        /// <summary>
        /// 连微餐厅测试环境(宿主程序设置)
        /// </summary>
        public bool IsTest { get; set; }

        /// <summary>
        /// 已注册的设备(t_ipad_register_info)
        /// </summary>
        public IList<t_ipad_register_info> RegistedDevices { get; set; }

        /// <summary>
        /// 设备列表变动后通知服务端窗口刷新
        /// </summary>
        public event EventHandler GridRefreshing;

        /// <summary>
        /// 读取已注册的设备
        /// </summary>
        public IList<t_ipad_register_info> GetMobileDevices()
        {
            DataTable dt = DataProviderFactory.CreateDataProvider().ExecuteQueryAsDataTable("SELECT * FROM t_ipad_register_info", CommandType.Text, null);
            return dt.ToList<t_ipad_register_info>();
        }

        /// <summary>
        /// 刷新服务端窗口的设备列表
        /// </summary>
        public void RefashGrid()
        {
            GridRefreshing?.Invoke(this, EventArgs.Empty);
        }
    }
}
