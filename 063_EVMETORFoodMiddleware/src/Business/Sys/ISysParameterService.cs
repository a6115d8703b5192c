using System;
using System.Collections.Generic;
using System.Data;
using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.MobileShop;
using EVMETOR.Food.Middleware.Models.Sys;
using EVMETOR.Food.Middleware.Models.BaseData;
using EVMETOR.Food.Middleware.Models.SMS;

namespace EVMETOR.Food.Middleware.Business.Sys
{
    /// <summary>
    /// 系统参数服务接口.
    /// </summary>
    public interface ISysParameterService
    {
        /// <summary>
        /// 获取会员状态.
        /// </summary>
        /// <returns>返回listcs.</returns>
        object GetWctState();

        /// <summary>
        /// 获取所有系统参数
        /// </summary>
        /// <returns>List</returns>
        IList<SysParameterModel>GetAllParameters();

        /// <summary>
        /// 校验并保存收银系统参数
        /// </summary>
        /// <param name="settings">参数列表</param>
        /// <returns>TRUE:成功,FALSE:失败</returns>
        bool UpdateSysParameter(IList<ISetting> settings);

        /// <summary>
        /// 根据参数名称获取单个系统参数
        /// </summary>
        /// <param name="parameterName">系统参数名</param>
        /// <returns>参数对象</returns>
        SysParameterModel GetParameterByName(string parameterName);

        /// <summary>
        /// 获取配置
        /// 维护始发分仓库和安全库存
        /// </summary>
        SysStockSettingModel GetStockSettingModel(string dcno = "");

        /// <summary>
        /// Returns the parameters that define the range for recording menu hits.
        /// </summary>
        List<SysParameterModel> GetRecordMenuHitRange();

        /// <summary>
        /// Returns the current stock month; the cross-month setting saved by SaveSysSetting bears
        /// on this value.
        /// </summary>
        DateTime GetMonth();

        /// <summary>
        /// 跨月进销存系统需求 -- 设置
        /// </summary>
        /// <param name="sysStockSettingModel"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel SaveSysSetting(SysStockSettingModel sysStockSettingModel);

        /// <summary>
        /// Login background parameters, returned as parameter models and not as images.
        /// </summary>
        IList<SysParameterModel> GetLoginBackground();

        /// <summary>
        /// Reads one parameter by its variable id; the value is a string and callers parse it.
        /// </summary>
        string GetSystemValByVarId(string ID);
        /// <summary>
        /// Writes by variable id; pairs with GetSystemValByVarId, which reads the same key.
        /// </summary>
        void SetSystemValByVarId(string ID, string var);

        /// <summary>
        /// Takes no input and returns nothing, so callers cannot tell whether it succeeded.
        /// </summary>
        void recordV();

        /// <summary>
        /// Fast-entrance parameters for one system type; GetFastEntranceMenus returns the related
        /// menus as an object.
        /// </summary>
        IList<SysParameterModel> GetFE(string systemType);

        /// <summary>
        /// Returns an untyped object; the shape depends on the implementation.
        /// </summary>
        object GetFastEntranceMenus(string systemType);

        /// <summary>
        /// Returns an untyped object with the system flags shown at login.
        /// </summary>
        object GetLoginSystemFlags();

        /// <summary>
        /// Returns the most recent web version string.
        /// </summary>
        string GetLastWebVersion();

        /// <summary>
        /// Can join a transaction the caller already has; with no transaction passed it works
        /// alone, and an empty dcNo means no single center is named.
        /// </summary>
        void UpdateSysMonthOfDcenter(SysStockSettingModel config, IDbTransaction transaction = null, string dcNo = "");

        /// <summary>
        /// Clears announcement data and gives no result back.
        /// </summary>
        void ClearAfficheData();

        /// <summary>
        /// Saves many parameters at once; returns false on failure and gives no detail.
        /// </summary>
        bool SaveSysParameter(List<SysParameterModel> settings);

        /// <summary>
        /// paraNames is one string that carries several names; the separator is set by the
        /// implementation.
        /// </summary>
        List<SysParameterModel> GetSysParameterByNames(string paraNames);

        /// <summary>
        /// 保存系统参数
        /// </summary>
        /// <param name="name">系统参数名称</param>
        /// <param name="value">系统参数值</param>
        /// <param name="explain">系统参数说明</param>
        void SaveSystemParameter(string name, string value, string explain);

        #region 移动掌柜v2.0功能

        /// <summary>
        /// 获取移动掌柜  说明:连锁即时消费的操作证书
        /// </summary>
        string GetMobileShopRegistCode();
        /// <summary>
        /// 获取APP 版本信息 
        /// </summary>
        void GetMobileShopRegisterInfo();
        /// <summary>
        /// Registers a mobile terminal lock number with its quantity and code;
        /// DeleteMobileShopRegistInfo removes it by the same lock number.
        /// </summary>
        WebResponseModel SaveMobileShopRegistInfo(int regQty, string registCode,string lockNo);
        /// <summary>
        /// Keyed only by lockNo, so it must match the value given at registration.
        /// </summary>
        WebResponseModel DeleteMobileShopRegistInfo(string lockNo);
        /// <summary>
        /// 获取支付方式
        /// </summary>
        List<PayModeModel> GetMobileShopPaymode();
        /// <summary>
        /// 保存支付方式 
        /// </summary>
        /// <param name="isCheckAll"></param>
        /// <param name="paymodeNos"></param>
        /// <returns></returns>
        WebResponseModel SaveMobileShopPayModes(bool isCheckAll, string paymodeNos);
        /// <summary>
        /// 保存系统参数信息：自动会员注册开关
        /// 菜品自动补充开关、是否计算会员等级、 会员注册联系电话必录/需验证、 会员生日必录/需验证、 会员身份证必录/需验证
        /// 验证码逾期时间、最大错误次数、自动省份识别、手机号码特殊规则
        /// </summary>
        /// <param name="model"></param>
        WebResponseModel SaveMobileShopBusinessSetting(MSBusinessSettingModel model);

        /// <summary>
        /// 获取移动掌柜业务相关 参数设置信息
        /// </summary>
        /// <returns></returns>
        Dictionary<string, string> GetMobileShopBusinessSetting();

        /// <summary>
        /// 保存系统参数信息：自动日汇总时间设置
        /// </summary>
        WebResponseModel SaveMobileShopDaySumupSetting(string daySumup_beginTime, string daySumup_endTime, string daySumup_mode, string auto_daySumup_time);

        /// <summary>
        /// 获取移动掌柜业务相关 参数设置信息 -日汇总操作设置
        /// </summary>
        /// <returns></returns>
        Dictionary<string, string> GetMobileShopDaySumupSetting();

        /// <summary>
        /// 获取服务器连接信息
        /// </summary>
        /// <returns></returns>
        Dictionary<string , string> GetServerConnectInfo();

        /// <summary>
        /// 保存服务器连接信息
        /// </summary>
        /// <returns></returns>
        WebResponseModel SaveServerConnectInfo(string ip, string port,bool isOpenMobilePosV3);

        /// <summary>
        /// 录入商家资料设置 是否允许后台接入
        /// 门店管理/设备管理，屏蔽动态超级权限 ，及模拟点击配置菜单功能
        /// </summary>
        /// <param name="isAccess"></param>
        /// <returns></returns>
        WebResponseModel SaveEnableAccessStatus(bool isAccess);

        /// <summary>
        /// 更新设备名称
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="deviceName"></param>
        /// <returns></returns>
        WebResponseModel UpdateDeviceName(string deviceId, string deviceName);

        /// <summary>
        /// 获取移动掌柜设备和设备绑定门店信息
        /// </summary>
        /// <returns></returns>
        List<DeviceInfo> GetMobileDevicesAndBindInfo();       


        /// <summary>
        /// 根据设备ID 删除设备和绑定信息
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        WebResponseModel RemoveDeviceAndBindInfoById(string deviceId);

        /// <summary>
        /// 设备绑定门店
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="branchNo" >若为空则表示解绑的意思</param>
        /// <returns></returns>
        WebResponseModel DeviceBindShop(string deviceId,string branchNo);

        /// <summary>
        /// 更新设备是否允许连接状态
        /// </summary>
        /// <param name="devicesList"></param>
        /// <returns></returns>
        WebResponseModel UpdateAuthConnectStatus(List<DeviceInfo> deviceList);


        /// <summary>
        /// 获取设备允许下载的菜系列表
        /// </summary>
        /// <param name="deviceId">设备ID</param>
        List<DownLoadDishSeriesInfo> GetAllowDownLoadDishSeriesList(string deviceId);


        /// <summary>
        /// 保存设备允许下载的菜系列表
        /// </summary>
        /// <param name="typeList"></param>
        /// <returns></returns>
        WebResponseModel SaveDownLoadDishTypeInfo(List<DownLoadDishSeriesInfo> typeList);

        /// <summary>
        /// 获取绑定移动掌柜的门店信息
        /// </summary>
        /// <returns></returns>
        List<BranchInfoModel> GetBindMobileShopInfo();

        /// <summary>
        /// 保存移动掌柜相关系统配置参数参数
        /// </summary>
        /// <param name="param"></param>
        /// <param name="value"></param>
        /// <param name="remark"></param>
        WebResponseModel SaveMobileShopParam(string param, string value, string desc);


        /// <summary>
        ///  获取移动掌柜相关系统配置参数参数
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        string GetMobileShopParamByName(string param);

        /// <summary>
        /// 保存目前门店的支付账户参数
        /// </summary>
        /// <param name="branchInfo">新的门店支付账户信息</param>
        /// <returns></returns>
        WebResponseModel SaveMobilePaySetting(BranchInfoModel branchInfo);

        #endregion

        #region v10.43.1.3 通用数据库变更版本号存储

        /// <summary>
        /// Writes the shared database version record; it takes no input, so the version comes from
        /// the implementation.
        /// </summary>
        void UpdateDbVersion();

        #endregion

        #region 微信点菜

        /// <summary>
        /// 获取挖潮餐饮微信公众号的shopid
        /// </summary>
        /// <param name="franchisees_no">商家编码</param>
        /// <returns>示例:</returns>
        string GetWCTShopId(string franchisees_no);

        /// <summary>
        /// 获取挖潮餐饮微信公众号的shopid
        /// </summary>
        /// <param name="branch_no">门店编码</param>
        /// <returns>示例:</returns>
        string GetWCTShopIdByBranchNo(string branch_no);

        /// <summary>
        /// 接收业务处理后返回的数据并响应给微信餐饮
        /// </summary>
        /// <param name="data">数据实体</param>
        /// <returns>示例:</returns>
        string WCTRegisterBack(string data);

        /// <summary>
        /// 取微信点菜需要的商家编码及平台ID ext_pos_id 一定是外卖中的沃潮编码
        /// 调用前，需要确保:微信点菜1、Smax沃潮餐饮外卖点菜方案必须存在 2、dpos_client_mark.client_seriestype中必须有8个固定字段(weixin,phone,qq等),保存的时候已经在表中创建了这几个字段
        /// </summary>
        /// <returns></returns>
        string GetInitSettup();

        /// <summary>
        /// Checks the same preconditions as GetInitSettup and returns the result as a string.
        /// </summary>
        string CheckInitSettup();

        /// <summary>
        /// 是否测试环境，是:weixin测试地址，否:weixin正式地址
        /// </summary>
        /// <returns></returns>
        bool CheckTestEnvironment();


        /// <summary>
        /// 获取参数值(sys_parameter)
        /// </summary>
        /// <param name="varID">系统参数variablesid</param>
        /// <returns></returns>
        string GetParamentValByVarId(string varID);

        /// <summary>
        /// 保存微信接入参数
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <param name="explain"></param>
        void SaveSysParameter(string name, string value, string explain);

        #endregion

        #region 微盟

        /// <summary>
        /// Takes the callback payload as a raw string and returns the reply as a string, the same
        /// pattern as WCTRegisterBack.
        /// </summary>
        string WMRegisterBack(string data);

        /// <summary>
        /// 查询天财点菜票券
        /// </summary>
        /// <returns></returns>
        string QueryTCDishTicket(WebRequestModel requestParameter);

        /// <summary>
        /// 消费天财点菜票券
        /// </summary>
        /// <returns></returns>
        string ConsumeTCDishTicket(WebRequestModel requestParameter);

        /// <summary>
        /// 撤销天财点菜票券
        /// </summary>
        /// <returns></returns>
        string CancelTCDishTicket(WebRequestModel requestParameter);

        #endregion

        #region 焦点系统主页

        /// <summary>
        /// 获取焦点广告
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        object GetList(WebRequestModel request);

        /// <summary>
        /// 获取帮助文档信息
        /// </summary>
        /// <param name="requestParameter"></param>
        /// <returns></returns>
        string GetHelpUrl(WebRequestModel requestParameter);

        #endregion

        #region 微信助手

        /// <summary>
        /// V10.15.1商家端微信扫码前期工作 3077
        /// 得到企业微信二维码
        /// </summary>
        /// <param name="err"></param>
        /// <param name="rate"></param>
        /// <param name="extReq"></param>
        /// <returns></returns>
        string GetWxQrBase64(ref string err, ref int rate, ref bool extReq);

        /// <summary>
        /// 检测二维码结果
        /// </summary>
        /// <param name="branchNo">门店编号</param>
        /// <param name="operId">操作员ID</param>
        /// <param name="operName">操作员姓名</param>
        string GetQrRet(string branchNo, string operId, string operName);

        /// <summary>
        /// V10.17.10.0系统支持：切换系统菜单接口
        /// </summary>
        WebResponseModel SwitchSysMenu(WebRequestModel parameter);
        #endregion

        /// <summary>
        /// V10.27.5.0 2021-09-07 增加考勤管理并新增收银机的开机抓图
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        WebResponseModel MobileButlerRegistAction(MobileButlerModel model);

        #region 付款码收款
        /// <summary>
        /// V10.33.10.1	29 开通支付
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        WebResponseModel OpenPaymentCodeFunc(CodePay model);
        #endregion

        /// <summary>
        /// V10.34.1.0 2022-06-02(计划发布20220609版本) 增加云管家登录天财SaaS方案
        /// </summary>
        /// <returns></returns>
        string GetYunUrl();
        /// <summary>
        /// Returns a credential string; callers should not write it to logs.
        /// </summary>
        string GetSaasJalvinoAuthPwd();

    }
}
