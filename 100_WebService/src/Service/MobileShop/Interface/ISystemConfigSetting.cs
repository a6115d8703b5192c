using System.Data;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Collections.Generic;
using DishSeriesDisplayMode = JalviNo.Dinner.MobileShop.NetworkMiddleware.Model.DishSeriesDisplayMode;
using WebService.Model.Message.MobileShop;
using WebService.Model.MobileShop;

namespace WebService.Service.MobileShop.Interface
{
    /// <summary>
    /// 系统配置接口
    /// </summary>
    public interface ISystemConfigSetting : IBaseMobileShop
    {
        /// <summary>
        /// 获取IPad注册码
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult GetIPadRegistCode(string lockNo);

        /// <summary>
        /// 取消IPad注册
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult DeleteIPadRegist(string lockNo);

        /// <summary>
        /// 取消手机注册
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult DeletePosRegist(string lockNo);

        /// <summary>
        /// 保证IPad的连接数量
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult SaveIPadConnectionCount(int regIPadQty, string strRegPad, string lockNo);        

        /// <summary>
        /// 保存系统连接数量
        /// </summary>
        /// <param name="regQty"></param>
        /// <param name="strRegPhone"></param>
        /// <returns></returns>
        [OperationContract]
        APIResult SaveSystemConnectionCount(int regQty, string strRegPhone, string lockNo);

        /// <summary>
        /// 获取手机注册码
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult GetMobilePosRegistCode(string lockNo);       

        /// <summary>
        /// 删除IPad信息
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        [OperationContract]
        APIResult DeleteIpadInfo(string info);

        /// <summary>
        /// 后台是否可见
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="enableValue"></param>
        /// <returns></returns>
        [OperationContract]
        APIResult EnableDevice(string deviceId, string enableValue);

        /// <summary>
        /// 检查注册码
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult CheckRegCode(int type, string strRegPad, string lockSerialNo);

        /// <summary>
        /// 获取序列号信息
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<string> DoGetLockInfo();


        /// <summary>
        /// 修改IPad信息
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        [OperationContract]
        APIResult UpdateIpadInfo(string info);

        /// <summary>
        /// 保存配置信息
        /// </summary>
        /// <param name="config"></param>
        /// <returns></returns>
        [OperationContract]
        APIResult SaveConfig(string config);

        /// <summary>
        /// 测试
        /// </summary>
        /// <param name="value"></param>
        [OperationContract]
        void Test(string value);

        /// <summary>
        /// 获取服务器配置信息
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        string GetConfigInfo();

        /// <summary>
        /// 获取支付方式列表
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataTable GetPayModelTable();

        /// <summary>
        /// 设备手动下载菜品系列
        /// </summary>
        /// <param name="displayMode"></param>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        [OperationContract]
        List<DishSeriesModel> GetDownloadDishSeries(DishSeriesDisplayMode displayMode, string deviceId);

        /// <summary>
        /// 设置设备手动下载菜品系列 
        /// </summary>
        /// <param name="list"></param>
        /// <param name="displayMode"></param>
        /// <param name="deviceId"></param>
        [OperationContract]
        bool SetDeviceDownloadDishSeries(IList<DishSeriesModel> list, DishSeriesDisplayMode displayMode, string deviceId);

        /// <summary>
        /// Returns the dish series a given device shows, keyed only by deviceId. It has no display
        /// mode parameter, unlike GetDownloadDishSeries and SetDeviceDownloadDishSeries, which both
        /// take DishSeriesDisplayMode. Unlike most operations in this contract, it returns the
        /// model list directly instead of wrapping it in APIResult, so callers get no status or
        /// message and must judge success from the list itself. The same is true of DoGetLockInfo,
        /// GetConfigInfo, GetPayModelTable and the other dish series calls, while device
        /// registration and save operations return APIResult. Changing any of these return types
        /// alters the WCF contract for existing clients. The DataTable returned by GetPayModelTable
        /// depends on WCF serializing a DataTable, which the framework supports only when the table
        /// is given a name.
        /// </summary>
        [OperationContract]
        IList<DishSeriesModel> LoadDeviceDisplayedDishSeries(string  deviceId);
    }
}
