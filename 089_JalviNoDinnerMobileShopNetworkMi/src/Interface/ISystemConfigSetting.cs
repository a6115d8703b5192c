using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using System.Collections.Generic;
using System.Data;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface
{
    /// <summary>
    /// Device, licensing and dish-series configuration. Several members return raw types (string,
    /// bool, List, DataTable) instead of APIResult, so the usual result checks do not apply to
    /// them.
    /// </summary>
    public interface ISystemConfigSetting : IBaseBusiness
    {
        /// <summary>
        /// Unlike the other members, this returns nothing, so callers get no result back.
        /// </summary>
        void Test(string value);
        #region 系统设置

        /// <summary>
        /// 查询数据库配置信息
        /// </summary>
        /// <returns></returns>
        string GetConfigInfo();

        /// <summary>
        /// 保存配置信息
        /// </summary>
        /// <param name="config"></param>
        /// <returns></returns>
        APIResult SaveConfig(string config);

        /// <summary>
        /// 启用或禁用ipad设备
        /// </summary>
        /// <param name="deviceId">设备ID</param>
        /// <param name="enableValue">0=禁用；1=启用</param>
        /// <returns></returns>
        APIResult EnableDevice(string deviceId, string enableValue);
        /// <summary>
        /// 更新IPAD信息
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        APIResult UpdateIpadInfo(string info);

        /// <summary>
        /// 删除IPAD信息
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        APIResult DeleteIpadInfo(string info);
        #endregion

        #region 服务器授权
        /// <summary>
        /// 验证登记码是否正确
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        APIResult CheckRegCode(int type, string strRegPad, string lockSerialNo);
        /// <summary>
        /// The count is an int, but the registration payload and lock number are strings passed
        /// straight through to the implementation.
        /// </summary>
        APIResult SaveIPadConnectionCount(int regIPadQty, string strRegPad, string lockNo);
        /// <summary>
        /// Same shape as SaveIPadConnectionCount, but for the system or phone registration.
        /// </summary>
        APIResult SaveSystemConnectionCount(int regQty, string strRegPhone, string lockNo);
        /// <summary>
        /// Identified only by the lock number.
        /// </summary>
        APIResult DeletePosRegist(string lockNo);
        /// <summary>
        /// Counterpart of DeletePosRegist for iPad registrations.
        /// </summary>
        APIResult DeleteIPadRegist(string lockNo);
        /// <summary>
        /// 获取锁的序列号
        /// </summary>
        /// <returns></returns>
        List<string> DoGetLockInfo();
        /// <summary>
        /// Returns the registration code for the given lock number.
        /// </summary>
        APIResult GetMobilePosRegistCode(string lockNo);
        /// <summary>
        /// iPad counterpart of GetMobilePosRegistCode.
        /// </summary>
        APIResult GetIPadRegistCode(string lockNo);
        #endregion

        #region 根据产品的登记码显示与之对应的系列
        /// <summary>
        /// 查询需要下载的系列
        /// </summary>
        /// <param name="displayMode"></param>
        /// <returns></returns>
        List<DishSeriesModel> GetDownloadDishSeries(DishSeriesDisplayMode displayMode, string deviceId);

        /// <summary>
        /// 设置系统或者设备的需要下载的系列
        /// </summary>
        /// <param name="list"></param>
        /// <param name="displayMode"></param>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        bool SetDeviceDownloadDishSeries(IList<DishSeriesModel> list, DishSeriesDisplayMode displayMode, string deviceId);

        /// <summary>
        /// 设备预览的系列
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        IList<DishSeriesModel> LoadDeviceDisplayedDishSeries(string deviceId);
        #endregion

        #region 修改付款信息
        /// <summary>
        /// 修改付款信息
        /// </summary>
        /// <returns></returns>
        DataTable GetPayModelTable();
        #endregion
    }
}
