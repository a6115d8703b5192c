using System.Collections.Generic;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.BaseData;
using EVMETOR.Food.Middleware.Models.MobileShop;
using EVMETOR.Food.Middleware.Models.SMS;
using EVMETOR.Food.Middleware.Models.Sys;


namespace EVMETOR.Food.Middleware.Business.Sys
{
    /// <summary>
    /// 短信服务接口.
    /// </summary>
    public interface ISmsService
    {
        #region 短信分组管理

        /// <summary>
        /// 获取短信群组集合
        /// </summary>
        /// <returns></returns>
        APIResult GetSmsGroupInfo();


        /// <summary>
        /// 添加短信群组
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        APIResult AddSmsGroup(SmsGroupModel model);

        /// <summary>
        /// 修改短信群组
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        APIResult ModifySmsGroup(SmsGroupModel model);

        /// <summary>
        /// 删除短信群组
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        APIResult DeleteSmsGroup(SmsGroupModel model);

        /// <summary>
        /// 获取短信群组菜单
        /// </summary>
        /// <returns></returns>
        APIResult GetSmsGroupTreeInfo();

        #endregion

        #region 群成员管理

        /// <summary>
        /// 获取群成员信息
        /// </summary>
        /// <param name="queryParameter"></param>
        /// <returns></returns>
        APIResult GetSmsMemberInfo(WebRequestModel queryParameter);

        /// <summary>
        /// 保存组员会员信息
        /// </summary>
        /// <param name="group_no">群组编码</param>
        /// <param name="membernos">会员编号集合</param>
        APIResult SaveGroupVipMemberInfo(string group_no, string membernos);
        /// <summary>
        /// Member add, modify and delete all take the whole SmsMemberModel and return APIResult;
        /// keep them matched when the model changes.
        /// </summary>
        APIResult AddSmsMemberInfo(SmsMemberModel model);

        APIResult ModifySmsMemberInfo(SmsMemberModel model);

        APIResult DeleteSmsMemberInfo(SmsMemberModel model);

        #endregion

        #region 常用表达式信息

        /// <summary>
        /// Returns expression types, which group the common expressions listed by
        /// GetSmsCommonExpressionsInfo.
        /// </summary>
        APIResult GetSmsCommonExpressionsTypeInfo();


        /// <summary>
        /// Paging and filters come from the WebRequestModel; the result is wrapped in APIResult,
        /// not returned as a list.
        /// </summary>
        APIResult GetSmsCommonExpressionsInfo(WebRequestModel queryParameter);

        /// <summary>
        /// Add, modify and delete expression methods share one model type; the model's key is what
        /// a modify or delete must match.
        /// </summary>
        APIResult AddCommonExpressionsInfo(SmsCommonExpressionsModel model);

        APIResult ModifyCommonExpressionsInfo(SmsCommonExpressionsModel model);

        APIResult DeleteCommonExpressionsInfo(SmsCommonExpressionsModel model);

        #endregion

        #region 短信参数变量

        /// <summary>
        /// 获取短信参数变量
        /// </summary>
        /// <returns></returns>
        List<SmsCommonParamModel> GetSmsCommonParam();

        #endregion

        #region 消息发送

        /// <summary>
        /// 短信发送
        /// </summary>
        /// <returns></returns>
        APIResult SendSingleMsg(SmsSendInfoModel model);

        /// <summary>
        /// 发送群消息
        /// </summary>
        /// <param name="queryParameter"></param>
        /// <returns></returns>
        APIResult GroupSendMsg(WebRequestModel queryParameter);


        /// <summary>
        /// Queries the message flow with request filters; the delete and resend methods below act
        /// on entries from this flow.
        /// </summary>
        APIResult GetMessFlowInfo(WebRequestModel queryParameter);


        /// <summary>
        /// Deletes the messages picked in the request, whereas ClearMessInfo takes no arguments and
        /// applies to all.
        /// </summary>
        APIResult DeleteMessInfo(WebRequestModel queryParameter);

        /// <summary>
        /// Takes no filter, so it is not limited to any subset the caller chose.
        /// </summary>
        APIResult ClearMessInfo();

        /// <summary>
        /// Manual resend of the messages named in the request, apart from automatic sending.
        /// </summary>
        APIResult SendMessInfoByHand(WebRequestModel queryParameter);

        #endregion


        #region 系统设置

        /// <summary>
        /// 保存基本设置
        /// </summary>
        /// <param name="queryParameter"></param>
        /// <returns></returns>
        APIResult SaveSystemSettingInfo(WebRequestModel queryParameter);

        /// <summary>
        /// 获取系统设置信息
        /// </summary>
        /// <returns></returns>
        APIResult GetSystemSettingInfo();

        /// <summary>
        /// Returns a single setting as a string, looked up by the param key; the full set comes
        /// from GetSystemSettingInfo.
        /// </summary>
        string GetSmsSystemSettingInfoById(string param);
        #endregion

        #region 自动发送
        /// <summary>
        /// auto_hour is an hour value that picks which flow entries belong to automatic sending.
        /// </summary>
        APIResult GetAutoSendMessFlowInfo(int auto_hour);

        /// <summary>
        /// 获取会员营销自动短信设置
        /// </summary>
        /// <returns></returns>
        APIResult GetVipAutoSendSettingInfo();

        /// <summary>
        /// 保存会员营销自动短信设置
        /// </summary>
        /// <returns></returns>
        APIResult SaveVipAutoSendSettingInfo(WebRequestModel queryParameter);

        #endregion

        #region V10.30.6.1	01 新增支付验证码获取接口
        /// <summary>
        /// 发送会员支付验证码
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        APIResult SendMessForMemberPayVerify(BranchSendVerifyCodeModel model);
        #endregion
    }
}
