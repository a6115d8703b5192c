/*
 * Declares supplier account handling, WeChat openid binding, and the QueryMobileButler queries.
 * Account calls take a WebRequestModel or explicit login values and return either a
 * WebResponseModel or a bare string. The QueryMobileButler calls take an openid plus string dates,
 * int paging and order_state and return APIResult. GetProviderNo maps an openid to a provider
 * number, and the bind methods link or unlink a pair of openid and provider number.
 */
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.MobileShop;
using EVMETOR.Food.Middleware.Models.Pur;
using EVMETOR.Food.Middleware.Models.Sys;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.Pur
{
    /// <summary>
    /// Paging arguments are plain ints while dates and order_state arrive as strings, so any
    /// parsing or range checking of them is left to the implementation.
    /// </summary>
    public interface IProviderAccountService
    {
        /// <summary>
        /// SaveProviderAccount and ChangePwd report their result as a string rather than a
        /// WebResponseModel, so callers must interpret the returned text themselves.
        /// </summary>
        string SaveProviderAccount(WebRequestModel parameter);
        /// <summary>
        /// Unlike SaveProviderAccount, the credentials arrive as two separate arguments, not inside
        /// a WebRequestModel.
        /// </summary>
        WebResponseModel CheckLogin(string loginName, string password);
        string ChangePwd(WebRequestModel parameter);
        ProviderAccountModel GetProviderByNo(string no);

        /// <summary>
        /// 供应商微信绑定账户
        /// </summary>
        /// <param name="openid"></param>
        /// <param name="providerno"></param>
        /// <returns></returns>
        WebResponseModel ProviderWxBindAction(string openid, string providerno);

        /// <summary>
        /// 查询绑定用户信息
        /// </summary>
        /// <param name="providerno"></param>
        /// <returns></returns>
        List<ProviderWxBindModel> GetProviderBindDetails(string providerno);

        /// <summary>
        /// 更新供应商绑定信息
        /// </summary>
        /// <param name="provider_no"></param>
        /// <param name="openid"></param>
        /// <param name="is_receive_msg"></param>
        /// <param name="nick_name"></param>
        /// <returns></returns>
        WebResponseModel UpdateProviderBindInfo(string provider_no,string openid, string is_receive_msg, string nick_name);

        /// <summary>
        /// 取消供应商微信绑定
        /// </summary>
        /// <param name="provider_no"></param>
        /// <param name="openid"></param>
        /// <returns></returns>
        WebResponseModel ProviderCancelBindAction(string provider_no, string openid);




        /// <summary>
        /// 配送中心
        /// </summary>
        /// <returns></returns>
        APIResult QueryDCData();

        /// <summary>
        /// 查询供应商首页
        /// </summary>
        /// <param name="openid"></param>
        /// <returns></returns>
        APIResult QueryMobileButlerHomePageData(string openid);

        /// <summary>
        /// 采购入库
        /// </summary>
        /// <param name="openid"></param>
        /// <param name="page_size"></param>
        /// <param name="page_index"></param>
        /// <param name="order_state"></param>
        /// <returns></returns>
        APIResult QueryMobileButlerPurOrderData(string openid, string begin_date, string end_date,  int page_size, int page_index, string order_state);
        /// <summary>
        /// Detail query for one order keyed by stock_no. It has paging but, unlike the list query
        /// above, no date range or order_state.
        /// </summary>
        APIResult QueryMobileButlerPurOrderDetails(string openid, string stock_no, int page_size, int page_index);    


        /// <summary>
        /// The purin and purout list queries use the same parameter shape as
        /// QueryMobileButlerPurOrderData: openid, begin and end date, page size, page index and
        /// order_state.
        /// </summary>
        APIResult QueryMobileButlerPurinOrderData(string openid, string begin_date, string end_date, int page_size, int page_index, string order_state);
        /// <summary>
        /// The purin and purout detail queries take both voucher_no and order_type along with
        /// paging.
        /// </summary>
        APIResult QueryMobileButlerPurinOrderDetails(string openid, string voucher_no,string order_type,  int page_size, int page_index);


        APIResult QueryMobileButlerPuroutOrderData(string openid, string begin_date, string end_date, int page_size, int page_index, string order_state);
        APIResult QueryMobileButlerPuroutOrderDetails(string openid, string voucher_no, string order_type, int page_size, int page_index);


        /// <summary>
        /// Only the checkout list takes a dcno as well as the openid, date range, paging and
        /// order_state.
        /// </summary>
        APIResult QueryMobileButlerCheckoutData(string openid,string dcno, string begin_date, string end_date, int page_size, int page_index, string order_state);
        /// <summary>
        /// Detail query keyed by balance_no, with paging but no dates.
        /// </summary>
        APIResult QueryMobileButlerCheckoutRefData(string openid, string  balance_no, int page_size, int page_index);

        /// <summary>
        /// Returns the provider number for an openid as a plain string. The bind methods above take
        /// both values explicitly.
        /// </summary>
        string GetProviderNo(string openid);
    }
}
