using System;

namespace JalviNo.Dinner.KZSocketMiddleware.KZModel
{
    /// <summary>
    /// int_flowID is text despite its prefix, matching the string flowId taken by
    /// KZOrderNoticesUpdateCnt.
    /// </summary>
    public class OrderNotice
    {
        /// <summary>
        /// 客至订单流水号
        /// </summary>
        public string int_flowID { get; set; }
        /// <summary>
        /// 客至外部定单号
        /// </summary>
        public string vch_fOrderNum { get; set; }
        /// <summary>
        /// 客至外部台位号
        /// </summary>
        public string vch_fTableCode { get; set; }
        /// <summary>
        /// 客至外部状态
        /// </summary>
        public string vch_fOrderState { get; set; }
        /// <summary>
        /// 微生鲜账单号
        /// </summary>
        public string vch_billno { get; set; }
        /// <summary>
        /// 微生鲜支付号
        /// </summary>
        public string vch_payno { get; set; }
    }

    /// <summary>
    /// 客至返回信息通知类
    /// </summary>
    public class KZOrderNotice
    {
       // fOrderNum	String(超过16字符计作计为位的最大字节数)	非空	客至订单号
//fTableCode	String(超过16字符计作计为位的最大字节数)	非空	客至台位号
//fNoticeType	String(超过16字符计作计为位的最大字节数)	非空	1：出餐通知
//101：确认订单通过微生鲜网站点餐，服务器返回台位----定菜
//102：确认订单在客至网站点餐，服务器返回台位----定菜
//103: 确认账单----加单
//2:已下单（出消费单）
//3：拼桌
//4：反结账
//5:反结账支付
//6：收钱吧通知
//fPos2KzStateMap	HashMap<POS状态Key,客至状态Value>	非空	POS客至状态对应关系通知
        /// <summary>
        /// 客至订单号
        /// </summary>
        public string fOrderNum { get; set; }
        public string fTableCode { get; set; }
        /// <summary>
        /// Notice codes are text such as "1", "101" or "6", so compare strings, not numbers.
        /// </summary>
        public string fNoticeType { get; set; }
        /// <summary>
        /// Both members are typed object, so their shape is whatever the serializer produced. Cast
        /// with care.
        /// </summary>
        public object POS_STATE_2_KZ { get; set; }
        public object resultBody { get; set; }

    }

    /// <summary>
    /// retmess "des" marks a split bill. payno and billno then refer to the merged or split result.
    /// </summary>
    public class OrderState
    {
        public string kzorderno { get; set; }
        public string tableno { get; set; }
        public string ch_state { get; set; }
        /// <summary>
        /// 已被拆单标记为des：已拆单；这时通知客至为5正常结账，推送到服务器变消费已结账状态。
        /// </summary>
        public string retmess { get; set; }
        /// <summary>
        /// 拼并单或拼单的支付流水号
        /// </summary>
        public string payno { get; set; }

        /// <summary>
        /// 拼单后的较小的账单号
        /// </summary>
        public string billno { get; set; }
    }

    public class KZOrderState
    {
    //        fOrderState	String
    //状态
    //0:在线点餐，已点菜(点菜是点单，不算下单)
    //1:在线点餐，已提交
    //2：已存库
    //3：已出餐
    //4：点菜下单失败
    //5: 已收钱吧线上支付

        public string fOrderState { get; set; }
        /// <summary>
        /// fOrderState codes "0" to "5" are text. resultBody is an untyped object.
        /// </summary>
        public string fTaskNum { get; set; }
        public object resultBody { get; set; }
    }

    /// <summary>
    /// fOrderOperType is "1" to "3" and fOrderType is "1" or "2", all as text. fExtOrderNumber may
    /// be empty.
    /// </summary>
    public class KZReturnCheckout
    {
        //fOrderNumber	String超过16字符计作计为位的最大字节数非空客至订单号
//fExtOrderNumber	String超过16字符计作计为位的最大字节数空微生鲜的账单号
//fOrderOperType	String超过16字符计作计为位的最大字节数非空1：加单，2：拼单，3：退菜
//fOrderType	String超过16字符计作计为位的最大字节数非空1：POS账单，2：微信账单

        public string fOrderNumber { get; set; }
        public string fExtOrderNumber { get; set; }
        public string fOrderOperType { get; set; }
        public string fOrderType { get; set; }
    }
}
