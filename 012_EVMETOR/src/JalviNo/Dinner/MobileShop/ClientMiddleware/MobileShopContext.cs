using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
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
        /// 微餐厅3.0的商户号(CommonService.GetWct3ShopId)，订单服务创建时读取
        /// </summary>
        public string Wct3_ShopId { get; set; }

        private IList<t_ipad_register_info> registedDevices;

        /// <summary>
        /// 已注册的设备(t_ipad_register_info)；设置时设备配置的 DriveInfoList 随之更新
        /// (设备号、允许访问、备注；已有设备的设置保留)，服务按它检查设备
        /// </summary>
        public IList<t_ipad_register_info> RegistedDevices
        {
            get { return registedDevices; }
            set
            {
                registedDevices = value;
                var config = Common.MobileCofingContext.Current.MobileConfig;
                if (config == null || value == null)
                    return;
                config.DriveInfoList = value.Select(d =>
                {
                    var drive = config.DriveInfoList?.FirstOrDefault(o => o.DeviceId == d.iPadUid) ?? new Common.DriveInfo { DeviceId = d.iPadUid };
                    drive.IsAccess = d.hasRight;
                    drive.Remark = d.Remark;
                    return drive;
                }).ToList();
            }
        }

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
            // Read by column: the model's hasRight and HasRight differ only in case, so a mapping by
            // name without case cannot tell them apart.
            return dt.AsEnumerable().Select(r => new t_ipad_register_info
            {
                iPadUid = r["ipaduid"].ToString(),
                iPadName = r["ipadname"].ToString(),
                devType = r["devtype"].ToString(),
                operId = r["operid"].ToString(),
                lastDate = r["lastdate"] as DateTime?,
                hasRight = r["hasright"].ToString(),
                Remark = dt.Columns.Contains("remark") ? r["remark"].ToString() : null
            }).ToList();
        }

        /// <summary>
        /// 门店的营业模式(selrofen_sys_parameter 的 wct_shopmode: 0 微门售货, 1 扫码点餐即先下单再结账; 未设为 0),
        /// 各设备同一模式
        /// </summary>
        public string CurrentShopMode(string uuid)
        {
            var mode = DataProviderFactory.CreateDataProvider().ExecuteQueryAsSingle("select vch_value from selrofen_sys_parameter where vch_parameter = 'wct_shopmode'", CommandType.Text, null);
            return mode == null || mode == DBNull.Value || string.IsNullOrWhiteSpace(mode.ToString()) ? "0" : mode.ToString().Trim();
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
