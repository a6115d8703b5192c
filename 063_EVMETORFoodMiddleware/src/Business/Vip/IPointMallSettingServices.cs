/*
 * Declares the point-mall setting contract, grouped by the existing regions into base settings,
 * types, attributes, goods and exchange orders. The add, modify and delete members for types and
 * attributes take plain strings and return a string, and their queries return DataTable or
 * List<object>. Goods and order members mostly take a WebRequestModel and return an untyped
 * object, so callers must know the concrete shape of each result.
 */
using System.Collections.Generic;
using System.Data;
using EVMETOR.Food.Middleware.Models;

namespace EVMETOR.Food.Middleware.Business.Vip
{
    public interface IPointMallSettingServices
    {
        #region 积分兑换基本设置
        /// <summary>
        /// Results come back through the two out parameters rather than a return value, matching
        /// the two string arguments that AddPointMallBaseSetting accepts.
        /// </summary>
        void QueryPointMallBaseSetting(out string pointStart, out string Amount);
        string AddPointMallBaseSetting(string pointStart, string Amount);
        #endregion

        #region  积分兑换类别信息

        DataTable GetPointGoodsType();
        List<object> FindTypes(string typesNo);
        List<object> FindTypesOne(string typesNo);
        string AddType(string typeNo, string typeName, string parentTypeNo);
        string ModifyType(string typeNo, string typeName, string parentTypeNo);
        string DeleteType(string typeNo);

        #endregion

        #region  积分兑换属性信息

        DataTable GetPointGoodsAttr();
        List<object> FindGoodsAttr(string attrNo);
        string AddAttrs(string attrNo, string attrName, string parentNo);
        string ModifyAttrs(string attrNo, string attrName, string parentNo);
        string DeleteAttrs(string attrNo);
        #endregion

        #region  积分兑换商品信息

        /// <summary>
        /// This is the only member here that takes a path argument alongside the request, and it
        /// returns a string rather than an object.
        /// </summary>
        string SaveGoods(WebRequestModel request, string pathForSaving);
        object SerachPointGoods(WebRequestModel request);
        object UpdateGoodsUpdate(WebRequestModel request);
        object SerachPointGoodsByGoodsNo(WebRequestModel request);
        object SerachPointGoodsAttrByGoodsNo(string goodsNo);

        #endregion

        #region  兑换订单


        object SerachPointMallOrderData(WebRequestModel request);
        object GiftExchangeInfo(WebRequestModel request);
        object GiftExchangeSummary(WebRequestModel request);
        /// <summary>
        /// Looks up an order by a raw order_sn string instead of a request envelope, unlike the
        /// other order members.
        /// </summary>
        object SearchPointMallOrderDetail(string order_sn);
        object SendPointMallTicket(WebRequestModel request);
        object DeliverSend(WebRequestModel request);
        object PointOrderRefund(WebRequestModel request);
        object PointOrderRefundCheck(WebRequestModel request);
        object GetPointTradingReportData(WebRequestModel request);

        #endregion

        object FindTicketByProjectNo(string projectNo, string favtype);

        
    }
}
