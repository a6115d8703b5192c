using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Pos
{
    /// <summary>
    /// Serializable entity for one pending dish line on a bill. It holds pricing, discount,
    /// set-menu, print, payment, delivery and mobile-order details. This file declares no mapping
    /// class for it.
    /// </summary>
    [Serializable]
    public class UTmpOrderdishQu : BaseEntity
    {
        /// <summary>
        /// 流水号
        /// </summary>
        public virtual int Flowid { get; set; }
        /// <summary>
        /// 帐单号
        /// </summary>
        public virtual string Billno { get; set; }
        /// <summary>
        /// 桌号
        /// </summary>
        public virtual string Tableno { get; set; }
        /// <summary>
        /// 菜品顺序号
        /// </summary>
        public virtual int Id { get; set; }
        /// <summary>
        /// 菜品代码
        /// </summary>
        public virtual string Dishno { get; set; }
        /// <summary>
        /// 菜品规格
        /// </summary>
        public virtual string Spec { get; set; }
        /// <summary>
        /// 菜品数量
        /// </summary>
        public virtual decimal? Num { get; set; }
        /// <summary>
        /// 菜品退数量
        /// </summary>
        public virtual decimal? Back { get; set; }
        /// <summary>
        /// 菜品售价
        /// </summary>
        public virtual decimal? Price { get; set; }
        /// <summary>
        /// 菜品原价
        /// </summary>
        public virtual decimal? Priceorg { get; set; }
        /// <summary>
        /// 优惠价格
        /// </summary>
        public virtual decimal? Priceadd { get; set; }
        /// <summary>
        /// 优惠率
        /// </summary>
        public virtual int? Discount { get; set; }
        /// <summary>
        /// 会员号
        /// </summary>
        public virtual string Memberno { get; set; }
        /// <summary>
        /// 厨打会签标志（包括服务员会签标志及厨打会签标志）
        /// </summary>
        public virtual string Consult { get; set; }
        /// <summary>
        /// 套菜标志（Y套菜货N现行销售）
        /// </summary>
        public virtual string Suitflag { get; set; }
        /// <summary>
        /// 套菜号
        /// </summary>
        public virtual string Suitno { get; set; }
        /// <summary>
        /// 特价标志、点菜标志（菜品点菜类型标志（Y特价菜N正常菜/T时价菜/G估价菜/C称重菜/H海鲜菜／M套菜）
        /// </summary>
        public virtual string Specialflag { get; set; }
        /// <summary>
        /// 优惠模式（菜品本单是否选择了优惠） 
        /// Y/优惠模式 N/非优惠模式 3/会员卡支付 4/优惠券支付
        /// </summary>
        public virtual string Faviurable { get; set; }
        /// <summary>
        /// 赠送标志 1是赠送
        /// </summary>
        public virtual string Presentflag { get; set; }
        /// <summary>
        /// 时价菜、护照菜待处理标志
        /// </summary>
        public virtual string Hungflag { get; set; }
        /// <summary>
        /// 操作员代码
        /// </summary>
        public virtual string Operid { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public virtual DateTime? Operdate { get; set; }
        /// <summary>
        /// 操作机器代码
        /// </summary>
        public virtual string Computer { get; set; }
        /// <summary>
        /// 付款方式
        /// </summary>
        public virtual string Payno { get; set; }
        /// <summary>
        ///本菜品的记号
        /// </summary>
        public virtual string No { get; set; }
        /// <summary>
        /// 原菜品规格
        /// </summary>
        public virtual string Orspe { get; set; }
        /// <summary>
        /// 原菜品代码
        /// </summary>
        public virtual string Ordishno { get; set; }
        /// <summary>
        /// 保存标志
        /// </summary>
        public virtual string Saveflag { get; set; }
        /// <summary>
        /// 付款标志
        /// </summary>
        public virtual string Alreadypay { get; set; }
        /// <summary>
        /// 父记录号
        /// </summary>
        public virtual int? ParentFlowid { get; set; }
        /// <summary>
        /// 底台提交标志：Y：已递送过
        /// </summary>
        public virtual string Upflag { get; set; }
        /// <summary>
        /// 套菜中的序号，用来标识主菜
        /// </summary>
        public virtual int? Suititem { get; set; }
        /// <summary>
        /// 套菜内部优惠金额
        /// </summary>
        public virtual decimal? Priceaddsuit { get; set; }
        /// <summary>
        /// 临时菜品标识
        /// Y特价菜
        /// N正常菜
        /// T时价菜
        /// G估价菜
        /// C称重菜
        /// H海鲜菜
        /// M套菜
        /// P辅助
        /// S赠送
        /// O优惠
        /// K自选套餐
        /// </summary>
        public virtual string Dishflag { get; set; }
        /// <summary>
        /// 已打印标志
        /// </summary>
        public virtual string Tableprint { get; set; }
        /// <summary>
        /// 是否点了单吧
        /// </summary>
        public virtual string Hand { get; set; }
        /// <summary>
        /// 菜品出品状况
        /// Y 已出品
        /// </summary>
        public virtual string Orderstate { get; set; }
        /// <summary>
        /// 菜品出品日期
        /// </summary>
        public virtual DateTime? Orderdate { get; set; }
        /// <summary>
        /// 打印标记
        /// 往打印机里打印菜品
        /// 打印机将点单信息写到此表，读到此标记时，点单服务进行打印
        /// </summary>
        public virtual string Chktext { get; set; }
        /// <summary>
        /// 菜品金额
        /// </summary>
        public virtual decimal? Amount { get; set; }
        /// <summary>
        /// >特殊标志M添加的加料、规格、功能点菜方法
        /// </summary>
        public virtual string Specialflagm { get; set; }
        /// <summary>
        /// 退菜标志
        /// </summary>
        public virtual int? Oldid { get; set; }
        /// <summary>
        /// 找改变数量(如果大于0的数量,)
        /// </summary>
        public virtual decimal? Changamt { get; set; }
        /// <summary>
        /// M折菜标识Y/N
        /// </summary>
        public virtual string Mcountflag { get; set; }
        /// <summary>
        /// m折菜折扣点数
        /// </summary>
        public virtual decimal? Mcount { get; set; }
        /// <summary>
        /// 折菜取整标志
        /// </summary>
        public virtual string Allowanceflag { get; set; }
        /// <summary>
        /// 折菜取整单号
        /// </summary>
        public virtual string Allowanceno { get; set; }
        /// <summary>
        /// 折菜取整值
        /// </summary>
        public virtual decimal? Allowance { get; set; }
        /// <summary>
        /// [已经不用了]
        /// 同一个桌子上的菜品不同订单对应的订台流水号的值的集合
        /// 扛起走的时候此字段有值
        /// </summary>
        public virtual string Bookno { get; set; }
        /// <summary>
        /// 扛起走的顾客的订单号
        /// </summary>
        public virtual string Orderid { get; set; }
        /// <summary>
        /// 1手机下单 2现场下单
        /// </summary>
        public virtual int Status { get; set; }
        /// <summary>
        /// 手机号码
        /// </summary>
        public virtual string Mobile { get; set; }
        /// <summary>
        /// 菜品备注
        /// </summary>
        public virtual string Note { get; set; }
        /// <summary>
        /// 优惠备注
        /// </summary>
        public virtual string DiscountMemo { get; set; }
        /// <summary>
        /// 特别备注
        /// </summary>
        public virtual string DishMemo { get; set; }
        /// <summary>
        /// 桌号
        /// </summary>
        public virtual string Tablenumber { get; set; }
        /// <summary>
        /// 人数
        /// </summary>
        public virtual int? People { get; set; }
        /// <summary>
        /// 菜品送单状态(已送单)
        /// </summary>
        public virtual string Sendflag { get; set; }
        /// <summary>
        /// 修改前的账单号
        /// </summary>
        public virtual string Billnoold { get; set; }
        /// <summary>
        /// 打印签字菜品标识
        /// </summary>
        public virtual string Print { get; set; }
        /// <summary>
        /// 已处理标识
        /// </summary>
        public virtual string Deal { get; set; }
        /// <summary>
        /// 联系人号码
        /// </summary>
        public virtual string Contact { get; set; }
        /// <summary>
        /// 用餐时间
        /// </summary>
        public virtual DateTime? Diningtime { get; set; }
        /// <summary>
        /// 送货地址
        /// </summary>
        public virtual string Address { get; set; }
        /// <summary>
        /// 账单对应的付款标志
        /// 仅对顾客下的订单有效
        /// N 未付款
        /// </summary>
        public virtual string Payflag { get; set; }
        /// <summary>
        /// 微信支付单号
        /// </summary>
        public virtual string Wxpayno { get; set; }
        /// <summary>
        /// 微信账号
        /// </summary>
        public virtual string Paymode { get; set; }
        /// <summary>
        /// 是否已确定订单状态
        /// 仅限微信售卖的时候有用
        /// Y 已确定
        /// </summary>
        public virtual string State { get; set; }
        /// <summary>
        /// 微信订单号
        /// </summary>
        public virtual string Orderno { get; set; }
        /// <summary>
        /// 是否已阅
        /// 仅限微信售卖的时候有用
        /// Y 已阅读
        /// </summary>
        public virtual string Isread { get; set; }
        /// <summary>
        /// 会员号
        /// </summary>
        public virtual string ChMemberno { get; set; }
        /// <summary>
        /// 会员卡余额
        /// </summary>
        public virtual decimal? Cardremain { get; set; }
        /// <summary>
        /// 本单获得的积分
        /// </summary>
        public virtual decimal? Cardpoint { get; set; }
        /// <summary>
        /// 是否已使用积分
        /// </summary>
        public virtual decimal? Point { get; set; }
        /// <summary>
        /// 取消的理由
        /// </summary>
        public virtual string Reason { get; set; }
        /// <summary>
        /// 日流水号
        /// </summary>
        public virtual string DaySeq { get; set; }
        /// <summary>
        /// 是否外卖单
        /// </summary>
        public virtual string IsTakeOut { get; set; }
        /// <summary>
        /// 优惠金额
        /// </summary>
        public virtual decimal? num_disamt { get; set; }
    }
}
