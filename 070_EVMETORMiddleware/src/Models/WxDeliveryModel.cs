/*
 * Request and result shapes for delivery orders: create, query, cancel and mock status
 * notification requests, cargo and item details, courier and receiver info, and an error code and
 * message result. Every request carries the shop, branch, store and store order ids plus the _n,
 * _appid and _timestamp trio. The query, cancel and mock requests also carry wx_order_id.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Models
{
    class WxDeliveryModel
    {
    }
    #region 微信 外卖配送单模型
    /// <summary>
    /// 创建配送单请求
    /// </summary>
    public class AddOrderRequest
    {
        public string shop_id { get; set; }
        public string branch_no { get; set; }
        public string wx_store_id { get; set; }
        public string store_order_id { get; set; }
        public string user_openid { get; set; }
        /// <summary>
        /// User longitude and latitude are kept as strings, like lng and lat in ReceiverInfo.
        /// </summary>
        public string user_lng { get; set; }
        public string user_lat { get; set; }
        public string user_address { get; set; }
        public string user_phone { get; set; }
        public string user_name { get; set; }
        public string order_seq { get; set; }
        public string verify_code_type { get; set; }
        public string order_detail_path { get; set; }
        public string callback_url { get; set; }
        public int use_sandbox { get; set; }
        /// <summary>
        /// Holds one Cargo with its own item_list; it stays null unless set.
        /// </summary>
        public Cargo cargo { get; set; }
        public string _n { get; set; }
        public string _appid { get; set; }
        /// <summary>
        /// Nullable, so an unset timestamp stays null instead of 0; the same holds in each request
        /// below.
        /// </summary>
        public Int64? _timestamp { get; set; }
    }
    /// <summary>
    /// 货物详情
    /// </summary>
    public class Cargo
    {
        /// <summary>
        /// Weight, type, count and price are all ints, and the code sets no units for them.
        /// </summary>
        public string cargo_name { get; set; }
        public int cargo_weight { get; set; }
        public int cargo_type { get; set; }
        public int cargo_num { get; set; }
        public int cargo_price { get; set; }
        /// <summary>
        /// Not initialized, so it is null until a list is assigned.
        /// </summary>
        public List<ItemDetail> item_list { get; set; }
    }
    /// <summary>
    /// 商品明细
    /// </summary>
    public class ItemDetail
    {
        /// <summary>
        /// Each item carries a dish number next to its display name, picture URL and count.
        /// </summary>
        public string dish_no { get; set; }
        public string item_name { get; set; }
        public string item_pic_url { get; set; }
        public int count { get; set; }
    }
    /// <summary>
    /// wx返回结果
    /// </summary>
    [Serializable]
    public class WxJsonResult
    {
        /*
        系统级错误码	说明
        0	无错误
        1000	系统错误
        1001	参数错误
        1002	参数过大
        1003	执行timeout
        1004	请求方ip非法
        1005	请求方无权限
        1006	请求方调用达到上限
        1007	请求方调用不存在
        1008	nonce和时间戳校验非法
        1009	权限验证失败
        1010	nonce重复
        1011	签名校验失败
        1012	timestamp过期
        1013	超时
        1014	非法的path
        1015	signature失败
        1016	ext校验失败

          配送挂载系统的公共错误码 	说明
          -1	系统繁忙，此时请开发者稍候再试
          0	处理成功
          9103	body中有error_code或者error_msg不符合返回格式
        */
        public int errcode { get; set; }
        /// <summary>
        /// Result shape for these calls: errcode carries one of the codes listed above and errmsg
        /// its text.
        /// </summary>
        public string errmsg { get; set; }
    }
    /// <summary>
    /// 查询配送单详情请求
    /// </summary>
    public class QueryOrderRequest
    {
        /// <summary>
        /// Names an order by both the store's own order id and wx_order_id, together with the
        /// shared shop, branch and store ids.
        /// </summary>
        public string shop_id { get; set; }
        public string branch_no { get; set; }
        public string wx_store_id { get; set; }
        public string store_order_id { get; set; }
        public string wx_order_id { get; set; }
        public string _n { get; set; }
        public string _appid { get; set; }
        public Int64? _timestamp { get; set; }
    }
    /// <summary>
    /// 配送信息
    /// </summary>
    public class TranspoterInfo
    {
        /// <summary>
        /// 配送员名字
        /// </summary>
        public string transporter_name { get; set; }
        /// <summary>
        /// 配送员手机号
        /// </summary>
        public string transporter_phone { get; set; }
    }
    /// <summary>
    /// 收件人信息
    /// </summary>
    public class ReceiverInfo
    {
        /// <summary>
        /// 收件人姓名
        /// </summary>
        public string receiver_name { get; set; }
        /// <summary>
        /// 收件人地址
        /// </summary>
        public string address { get; set; }
        /// <summary>
        /// 收件人手机号
        /// </summary>
        public string phone_num { get; set; }
        /// <summary>
        /// 收件人所在位置经度
        /// </summary>
        public string lng { get; set; }
        /// <summary>
        /// 收件人所在位置纬度
        /// </summary>
        public string lat { get; set; }
        
    }
    /// <summary>
    /// 取消配送单请求
    /// </summary>
    public class CancelOrderRequest
    {
        public string shop_id { get; set; }
        public string branch_no { get; set; }
        public string wx_store_id { get; set; }
        public string store_order_id { get; set; }
        public string wx_order_id { get; set; }
        /// <summary>
        /// cancel_reason_id is an int code and cancel_reason is free text; the code lists no values
        /// for the id.
        /// </summary>
        public int cancel_reason_id { get; set; }
        public string cancel_reason { get; set; }
        public string _n { get; set; }
        public string _appid { get; set; }
        public Int64? _timestamp { get; set; }

    }

    /// <summary>
    /// 模拟通知配送状态
    /// </summary>
    public class MockNotifyRequest
    {
        /// <summary>
        /// Carries no cargo; it names the order and the status to report.
        /// </summary>
        public string shop_id { get; set; }
        public string branch_no { get; set; }
        public string wx_order_id { get; set; }
        public string wx_store_id { get; set; }
        public string store_order_id { get; set; }
        /// <summary>
        /// order_status is a string here, unlike the int codes in the other shapes.
        /// </summary>
        public string order_status { get; set; }
        public string _n { get; set; }
        public string _appid { get; set; }
        public Int64? _timestamp { get; set; }
    }
    #endregion
}
