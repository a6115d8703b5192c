using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using JalviNo.Dinner.SocketMiddleware.Model;

namespace JalviNo.Dinner.SocketMiddleware.Model
{
    /// <summary>
    /// Client settings. The constructor defaults apply when JSON omits these keys, since Json.NET
    /// only overwrites the properties present.
    /// </summary>
    public class ClientConfigModel
    {
        public ClientConfigModel()
        {
            // Default scan mode "1", the pre-order mode listed below.
            this.ScanCodePayWay = "1";
            // Default "0", not a fast-food shop.
            this.ScanCodeFastFoodMode = "0";
        }
        /// <summary>
        /// 客户编号
        /// </summary>
        public string ZalreNoMerchantCode { get; set; }
        /// <summary>
        /// 扫码模式 （1：预订单；2：单据号；）
        /// </summary>
        public string ScanCodePayWay { get; set; }
        /// <summary>
        /// 是否快餐 （0 ：否；1：是；）
        /// </summary>
        public string ScanCodeFastFoodMode { get; set; }
        /// <summary>
        /// 店铺类型 （SIN-扫码点单，SC-微商城，UAN-优点餐，QC-微点餐，MK-全平台模板，QA-轻微点，TC-团餐）
        /// </summary>
        public string ShopMode { get; set; }
        /// <summary>
        /// 提示语
        /// </summary>
        public string QucanTip { get; set; }
        /// <summary>
        /// 是否员工验证 （控制何时弹出员工卡号输入框）
        /// </summary>
        public bool IsEmpCheck { get; set; }
        /// <summary>
        /// 不可售类型 （控制菜品点数按钮是否显示及不可售提示语）
        /// </summary>
        public string UnneceType { get; set; }
        /// <summary>
        /// 不可售类型 （控制菜品点数按钮是否显示及不可售提示语）
        /// </summary>
        public string WMUnneceType { get; set; }
        /// <summary>
        /// 商户编码
        /// </summary>
        public string sub_mch_id { get; set; }
        /// <summary>
        /// 是否按套餐显示（0-不按；1-按套餐显示）
        /// </summary>
        public int cbx_mealbox_suit { get; set; }
    }
    #region 设置币种 20200520
    /// <summary>
    /// The property is named TableName, but its own comment describes it as a currency.
    /// </summary>
    public class ClientTableType
    {
        /// <summary>
        /// 种币
        /// </summary>
        public string TableName { get; set; }
    }
    #endregion
    public class CommissionSituation
    {
        /// <summary>
        /// 佣金积分
        /// </summary>
        public decimal CommissionIntegral { get; set; }
        /// <summary>
        /// 此时退还的代金券张数
        /// </summary>
        public int NumberCouponsReturned { get; set; }
        /// <summary>
        /// 此次返利
        /// </summary>
        public decimal TotalRebate { get; set; }
        /// <summary>
        /// 微餐厅总人数
        /// </summary>
        public int WUTotalMemberCount { get; set; }
        /// <summary>
        /// 微会员、点餐宝总人数
        /// </summary>
        public int OfficialTotalMemberCount { get; set; }
        #region 
        /// <summary>
        /// 返现基本参数-开关
        /// </summary>
        public string ReCashOpen { get; set; }
        /// <summary>
        /// 返现基本参数-类型
        /// </summary>
        public string ReCashType { get; set; }
        /// <summary>
        /// 返现订单总金额
        /// </summary>
        public decimal ReCashTotalAmt { get; set; }
        /// <summary>
        /// 返现金额
        /// </summary>
        public decimal ReCashAmt { get; set; }
        /// <summary>
        /// 返现基本参数-订单金额
        /// </summary>
        public decimal ReCashLimit { get; set; }
        /// <summary>
        /// 返现返现金额上限
        /// </summary>
        public decimal ReCashMax { get; set; }
        /// <summary>
        /// 门店历史返现金额
        /// </summary>
        public decimal ReCashHis { get; set; }
        #endregion 
    }
    /// <summary>
    /// Member consumption summary. PrepaidNum is an int count.
    /// </summary>
    public class ConsumptionMemberInfo
    {
        public string vch_memberno { get; set; }
        public string vch_member { get; set; }
        public int PrepaidNum { get; set; }
        public string remark { get; set; }
    }
    /// <summary>
    /// Temporary order line. price and price_org are kept apart so both the charged price and the
    /// original price are carried.
    /// </summary>
    public class selrofen_u_tmp_orderdish
    {
        /// <summary>
        /// 美团团购券码;免茶位费
        /// </summary>
        public string meituancode { get; set; }
        public string waterfree { get; set; }
        public string billno { get; set; }
        public string tableno { get; set; }
        public int id { get; set; }
        public string dishno { get; set; }
        public string spec { get; set; }
        public decimal num { get; set; }
        public decimal price { get; set; }
        public decimal price_org { get; set; }
        public decimal amt_change { get; set; }
        public decimal amt_add { get; set; }
        public string change_dish { get; set; }
        public string suitflag { get; set; }
        public string suitno { get; set; }
        public string seatflag { get; set; }
        public string dishflag { get; set; }
        public string weigh { get; set; }
        public DateTime operdate { get; set; }
        public int discount { get; set; }
        public string special { get; set; }
        public string vch_print_memo { get; set; }
        public string dytickets { get; set; }
    }
    /// <summary>
    /// Memo or add-on row for an order line, keyed by billno, tableno and id, with int_pm_id
    /// ordering the rows within that line.
    /// </summary>
    public class selrofen_u_orderdish_memo
    {
        public string billno { get; set; }
        public string tableno { get; set; }
        public int id { get; set; }
        public int  int_pm_id { get; set; }
        public string type { get; set; }
        public string no { get; set; }
        public string print_memo { get; set; }
        public decimal num { get; set; }
        public decimal price { get; set; }
        public string qtyflag { get; set; }
        public string hand { get; set; }
        public string weigh { get; set; }
    }
    /// <summary>
    /// Deposit record. amt and present_amt are separate, so the paid amount and the bonus amount
    /// stay distinct.
    /// </summary>
    public class DepositPay
    {
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string vch_memberno { get; set; }
        /// <summary>
        /// 充值类别
        /// </summary>
        public string ch_type { get; set; }
        /// <summary>
        /// 充值金额
        /// </summary>
        public decimal amt { get; set; }
        /// <summary>
        /// 赠送金额
        /// </summary>
        public decimal present_amt { get; set; }
        /// <summary>
        /// 充值日期
        /// </summary>
        public DateTime dt_operdate { get; set; }
    }
    /// <summary>
    /// Inherits all deposit fields and adds only ch_payno.
    /// </summary>
    public class Point : DepositPay
    {
        /// <summary>
        /// 锁
        /// </summary>
        public string ch_payno { get; set; }
    }
    /// <summary>
    /// 员工绑定信息
    /// </summary>
    public class EmpBindInfo
    {
        /// <summary>
        /// 门店号
        /// </summary>
        public string shopid { get; set; }
        /// <summary>
        /// 商户AppID
        /// </summary>
        public string appid { get; set; }
        /// <summary>
        /// 客户的openid
        /// </summary>
        public string openid { get; set; }
        /// <summary>
        /// 商铺编码
        /// </summary>
        public string sxid { get; set; }
        /// <summary>
        /// 门店号
        /// </summary>
        public string branchno { get; set; }
        /// <summary>
        /// 员工编号
        /// </summary>
        public string empno { get; set; }
        /// <summary>
        /// 员工密码
        /// </summary>
        public string emppwd { get; set; }
        /// <summary>
        /// 操作类型
        /// </summary>
        public string type { get; set; }
    }
    /// <summary>
    /// 员工红包验证时与系统交互对象
    /// </summary>
    public class EmployeeRedPackage
    {
        /// <summary>
        /// 流水号
        /// </summary>
        public string flowid { get; set; }
        /// <summary>
        /// 用户Id
        /// </summary>
        public string openid { get; set; }
        /// <summary>
        /// 红包金额
        /// </summary>
        public decimal redpagamt { get; set; }
        /// <summary>
        /// 红包类型
        /// </summary>
        public string redpagkind { get; set; }
        /// <summary>
        /// 门店号
        /// </summary>
        public string branchno { get; set; }
        /// <summary>
        /// 红包时间
        /// </summary>
        public DateTime? reddate { get; set; }
        /// <summary>
        /// 红包验证码
        /// </summary>
        public string redpagno { get; set; }
    }
    /// <summary>
    /// 微信红包
    /// </summary>
    public class WXRedPackage
    {
        /// <summary>
        /// 领取编号
        /// </summary>
        public string int_flowid { get; set; }
        /// <summary>
        /// 门店号
        /// </summary>
        public string ch_branchno { get; set; }
        /// <summary>
        /// 微信编号（微信编号绑定当客户支付时创建的预支付交易订单号）
        /// </summary>
        public string ch_payno { get; set; }
        /// <summary>
        /// 普通订单号
        /// </summary>
        public string orderno { get; set; }
        /// <summary>
        /// 订单类型
        /// </summary>
        public string ch_type { get; set; }
        /// <summary>
        /// 消费金额
        /// </summary>
        public string num_payamount { get; set; }
        /// <summary>
        /// 消费情况
        /// </summary>
        public string num_scale { get; set; }
        /// <summary>
        /// 红包基数（即总金额）（默认为1元）
        /// </summary>
        public decimal num_redpacket { get; set; }
        /// <summary>
        /// 红包个数
        /// </summary>
        public string int_cnt { get; set; }
        /// <summary>
        /// 人数
        /// </summary>
        public int int_person { get; set; }
        /// <summary>
        /// 积分数
        /// </summary>
        public string num_redpacketed { get; set; }
    }
    /// <summary>
    /// 现金交易
    /// </summary>
    public class CashTrade
    {
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string vch_memberno { get; set; }
        /// <summary>
        /// 设定参数编码（参考dc_operparam）
        /// </summary>
        public string ch_type { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public decimal amt { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime dt_operdate { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public string ch_state { get; set; }
        /// <summary>
        /// 来源ID号
        /// </summary>
        public string tradeid { get; set; }
    }
    /// <summary>
    /// 定额券类型
    /// </summary>
    public class FavTicketDefine
    {
        /// <summary>
        /// 定额券编号
        /// </summary>
        public string ch_ticketno { get; set; }
        /// <summary>
        /// 定额券名称
        /// </summary>
        public string vch_ticketname { get; set; }
        /// <summary>
        /// 定额券类型（Off定额；Percent折扣）
        /// </summary>
        public string tickey_type { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime dt_operdate { get; set; }
        /// <summary>
        /// 经办时间
        /// </summary>
        public DateTime dt_audit { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        public string vch_describe { get; set; }
        /// <summary>
        /// 商户mode
        /// </summary>
        public string shopid { get; set; }
        /// <summary>
        /// 权限使用说明
        /// </summary>
        public string vch_explain { get; set; }
    }
    /// <summary>
    /// 加盟商模板管理
    /// </summary>
    public class Franchisees
    {
        /// <summary>
        /// 加盟商编码
        /// </summary>
        public string FranchiseesNo { get; set; }
        /// <summary>
        /// 加盟商名称 
        /// </summary>
        public string FranchiseesName { get; set; }
        /// <summary>
        /// 加盟会员等级
        /// </summary>
        public string MemberTypeEx { get; set; }
        /// <summary>
        /// 支付账号
        /// </summary>
        public string JalvinoPayAccount { get; set; }
        /// <summary>
        /// 微信公众账号
        /// </summary>
        public string WeiXinAccount { get; set; }
        /// <summary>
        /// Tag carries no description in this type.
        /// </summary>
        public string Tag { get; set; }
    }
    /// <summary>
    /// 菜预警
    /// </summary>
    public class ItemWarn
    {
        /// <summary>
        /// 门店号
        /// </summary>
        public string ShopId { get; set; }
        /// <summary>
        /// 门店号
        /// </summary>
        public string BranchNo { get; set; }
        /// <summary>
        /// 序号
        /// </summary>
        public int flowid { get; set; }
        /// <summary>
        /// 菜品编号
        /// </summary>
        public string dishno { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        public string spec { get; set; }
        /// <summary>
        /// 预警数量
        /// </summary>
        public int num_warn { get; set; }
        /// <summary>
        /// 当日已售数量
        /// </summary>
        public int num_sale { get; set; }
        /// <summary>
        /// 预警生效日期
        /// </summary>
        public string warn_begin { get; set; }
        /// <summary>
        /// 预警结束日期（NULL为试用至当天）
        /// </summary>
        public string warn_end { get; set; }
        /// <summary>
        /// 预警状态（Forevev-永久）
        /// </summary>
        public string warn_status { get; set; }
    }
    /// <summary>
    /// Mall order bundle: header, address and line list. Any part may be null when the JSON omits
    /// it.
    /// </summary>
    public class JFSCNewMiddleOrder
    {
        public JFSCNewMiddleOrderMaster master { get; set; }
        public JFSCMiddleAddress address { get; set; }
        public List<JFSCMiddleDetail> details { get; set; }
    }
    /// <summary>
    /// payment_method is nullable here but is a non-nullable int in WxSimMiddleOrder.
    /// </summary>
    public class JFSCNewMiddleOrderMaster
    {
        /// <summary>
        /// （平台）订单号
        /// </summary>
        public string order_sn { get; set; }
        /// <summary>
        /// 客户编号(微商城客户ID)
        /// </summary>
        public string customer_id { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string memberno { get; set; }
        /// <summary>
        /// 客户电话
        /// </summary>
        public string customer_tel { get; set; }
        /// <summary>
        /// 客户名称
        /// </summary>
        public string customer_name { get; set; }
        /// <summary>
        /// 支付方式
        /// </summary>
        public int? payment_method { get; set; }
        /// <summary>
        /// 运费
        /// </summary>
        public decimal shipping_money { get; set; }
        /// <summary>
        /// 支付金额
        /// </summary>
        public decimal payment_money { get; set; }
        /// <summary>
        /// 订单积分
        /// </summary>
        public decimal order_point { get; set; }
        /// <summary>
        ///  备注
        /// </summary>
        public string remark { get; set; }
        /// <summary>
        /// 集分宝订单号
        /// </summary>
        public string out_trade_no { get; set; }
        /// <summary>
        /// 取货码
        /// </summary>
        public string picking_no { get; set; }
        /// <summary>
        /// 自提店铺编号
        /// </summary>
        public string pickedup_branchno { get; set; }
        /// <summary>
        /// 是否自提状态
        /// </summary>
        public bool ispickedup { get; set; }
    }
    /// <summary>
    /// Delivery address for a mall order; it may go unused for pickup orders.
    /// </summary>
    public class JFSCMiddleAddress
    {
        /// <summary>
        /// 姓名
        /// </summary>
        public string ReceiptName { get; set; }
        /// <summary>
        /// 电话
        /// </summary>
        public string ReceiptPhone { get; set; }
        /// <summary>
        /// 地址
        /// </summary>
        public string ReceiptAddress { get; set; }
    }
    /// <summary>
    /// Single mall order line. product_cnt is an int, so whole units only.
    /// </summary>
    public class JFSCMiddleDetail
    {
        /// <summary>
        /// 购买数量
        /// </summary>
        public int product_cnt { get; set; }
        /// <summary>
        /// SKU编码
        /// </summary>
        public string spucode { get; set; }
        /// <summary>
        /// 购买单价
        /// </summary>
        public decimal product_price { get; set; }
        /// <summary>
        /// 购买积分
        /// </summary>
        public decimal product_point { get; set; }
        /// <summary>
        /// 传参快照
        /// </summary>
        public string product_snapshot { get; set; }
    }
    /// <summary>
    /// Flat order record with one product per order. Non-nullable created and pay_time read as
    /// DateTime.MinValue when absent.
    /// </summary>
    public class WxSimMiddleOrder
    {
        /// <summary>
        /// （平台）订单号
        /// </summary>
        public string order_sn { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string member_no { get; set; }
        /// <summary>
        /// 客户名称
        /// </summary>
        public string customer_name { get; set; }
        /// <summary>
        /// 客户电话
        /// </summary>
        public string customer_tel { get; set; }
        /// <summary>
        /// 收货人
        /// </summary>
        public string shipping_user { get; set; }
        /// <summary>
        /// 省
        /// </summary>
        public string province { get; set; }
        /// <summary>
        /// 市 
        /// </summary>
        public string city { get; set; }
        /// <summary>
        /// 区 
        /// </summary>
        public string district { get; set; }
        /// <summary>
        ///收货人地址 
        /// </summary>
        public string address { get; set; }
        /// <summary>
        /// 支付方式
        /// </summary>
        public int payment_method { get; set; }
        /// <summary>
        /// 订单金额（单据总金额，含优惠抵扣以及促销优惠等）
        /// </summary>
        public decimal order_money { get; set; }
        /// <summary>
        ///  优惠减免金额
        /// </summary>
        public decimal district_money { get; set; }
        /// <summary>
        /// 运费
        /// </summary>
        public decimal shipping_money { get; set; }
        /// <summary>
        /// 要支付的金额（订单金额add运费-favamt）
        /// </summary>
        public decimal payment_money { get; set; }
        /// <summary>
        /// 要支付的积分（单据支付的积分）
        /// </summary>
        public decimal order_point { get; set; }
        /// <summary>
        /// 订单时间
        /// </summary>
        public DateTime created { get; set; }
        /// <summary>
        /// 支付时间
        /// </summary>
        public DateTime pay_time { get; set; }
        /// <summary>
        /// 商品SPU编码
        /// </summary>
        public string spu_id { get; set; }
        /// <summary>
        /// 商品SKU编码
        /// </summary>
        public string sku_id { get; set; }
        /// <summary>
        /// 商品数量
        /// </summary>
        public int product_cnt { get; set; }
        /// <summary>
        /// 商品单价
        /// </summary>
        public decimal product_price { get; set; }
        /// <summary>
        /// 商品积分
        /// </summary>
        public decimal product_point { get; set; }
        /// <summary>
        /// 商品快照
        /// </summary>
        public string product_snapshot { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get; set; }
        /// <summary>
        /// 订单状态
        /// </summary>
        public int? order_status { get; set; }
        /// <summary>
        /// 快递单号
        /// </summary>
        public string shipping_sn { get; set; }
        /// <summary>
        /// 物流公司
        /// </summary>
        public string shipping_comp_name { get; set; }
        /// <summary>
        /// 发货时间
        /// </summary>
        public DateTime? shipping_time { get; set; }
        /// <summary>
        /// 微信订单
        /// </summary>
        public string out_trade_no { get; set; }
    }
    /// <summary>
    /// Product attribute row, keyed by spucode within a shop.
    /// </summary>
    public class WxSimProductAttrModel
    {
        /// <summary>
        /// 属性名称
        /// </summary>
        public string attr_name { get; set; }
        /// <summary>
        /// 属性值
        /// </summary>
        public string value { get; set; }
        /// <summary>
        /// 属性描述
        /// </summary>
        public string descri { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime? created { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        public string createby { get; set; }
        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime? updated { get; set; }
        /// <summary>
        /// 更新人
        /// </summary>
        public string updateby { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public int? status { get; set; }
        /// <summary>
        /// 商品编号
        /// </summary>
        public string spucode { get; set; }
        /// <summary>
        /// 商店ID
        /// </summary>
        public string shopid { get; set; }
        /// <summary>
        /// 属性号码guid或序号 
        /// </summary>
        public string attr_no { get; set; }
        /// <summary>
        /// The guid is separate from attr_no, which per its own comment may hold a guid or a
        /// sequence number.
        /// </summary>
        public Guid guid { get; set; }
    }
}
