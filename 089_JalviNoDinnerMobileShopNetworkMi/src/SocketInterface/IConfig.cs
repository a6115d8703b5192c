using JalviNo.SocketBase;

namespace  JalviNo.Dinner.MobileShop.NetworkMiddleware.SocketInterface
{/// <summary>
/// 相关配置接口 
/// </summary>
    public  interface IConfig : ISocketServiceBase
    {
        /// <summary>
        /// Takes no arguments, not even a uuid.
        /// </summary>
        APIResult GetAppEposConfig();


         /// <summary>
        /// 检查需要下载的类别
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="clientCacheVersion">json，需要检查数据的版本号</param>
        /// <returns></returns>
        APIResult CheckDownloadList(string uuid, string clientCacheVersion);

        /// <summary>
        /// 下载数据
        /// </summary>
        /// <param name="dataType">数据类型：DishType=菜品类型,Dish=菜品；Suit=包厢；PayConfig=支付方式,TeaFee=茶位费,EatWayClass=就餐方式,PublicUseTable=公用台位</param>
        ///<param name="pageCnt">下载的是分页数据情况下的页大小</param>
        /// <returns></returns>
        APIResult DownloadData(string uuid, string dataType, int pageCnt = 0);

        #region Login接口
        /*
         * 为了符合极简原则，针对PDA、手机Pos、iPad POS，增加不同的版本号。美食家、结账版无变化
         * 后缀值：app(PDA、手机POS)、pad(iPad POS)
         */

        /// <summary>
        /// 登录验证
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="id"></param>
        /// <param name="pwd"></param>
        /// <param name="appversion">当前应用的版本号，对应数据库字段StartVersionList.AppNo_</param>
        /// <returns></returns>
        APIResult Login(string uuid, string id, string pwd, string appversion);
        #endregion
        /// <summary>
        /// The socket form of registration; the device type is passed as a free string.
        /// </summary>
        APIResult Regist(string uuid, string name, string deviceType);

        /// <summary>
        /// 收集需要下载的内容，以获取需要上传的内容，然后通知店家上传这些数据
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="deviceType">设备类型(iphone/ipad/android)</param>
        /// <param name="requestMode">请求模式(common/background)</param>
        /// <returns>店家需要上传的数据</returns>
        APIResult NotifyShopUploadData(string uuid, string deviceType, string requestMode);

        /// <summary>
        /// 根据要求获取公告信息
        /// </summary>
        /// <param name="deviceType">设备类型(iphone/ipad/android)</param>
        /// <param name="productId">产品编号</param>
        /// <param name="productVersion">产品版本号</param>
        /// <returns>JSON格式的公告信息</returns>
        APIResult GetAnnouncementInfoByCondition(string deviceType, string productId, string productVersion);

        /// <summary>
        /// 获取基础资料的增量数据
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="dataType"></param>
        /// <param name="time_stamp"></param>
        /// <returns></returns>
        APIResult IncrementDownloadData(string uuid, string dataType,string time_stamp);

    }
}
