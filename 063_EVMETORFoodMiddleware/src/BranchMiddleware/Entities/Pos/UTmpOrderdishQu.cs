using System;
using EVMETOR.Food.Branch.Core.Data;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    /// <summary>
    /// 点菜单临时表(全部字段)
    /// </summary>
    [Serializable]
    public class UTmpOrderdishQu:BaseEntity
    {
        /// <summary>
        /// 序列
        /// </summary>
        public virtual int Flowid { get; set; }
        /// <summary>
        /// 单据编号
        /// </summary>
        public virtual string Billno { get; set; }
        /// <summary>
        /// 桌台编号
        /// </summary>
        public virtual string Tableno { get; set; }
        /// <summary>
        /// 条码
        /// </summary>
        public virtual int Id { get; set; }
        /// <summary>
        /// 菜色
        /// </summary>
        public virtual string Dishno { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        public virtual string Spec { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public virtual decimal? Num { get; set; }
        /// <summary>
        /// 退菜数量
        /// </summary>
        public virtual decimal? Back { get; set; }
        /// <summary>
        /// 价格
        /// </summary>
        public virtual decimal? Price { get; set; }
        /// <summary>
        /// 原价
        /// </summary>
        public virtual decimal? Priceorg { get; set; }
        /// <summary>
        /// 加价金额
        /// </summary>
        public virtual decimal? Priceadd { get; set; }
        /// <summary>
        /// 优惠
        /// </summary>
        public virtual int? Discount { get; set; }
        /// <summary>
        /// 会员卡编号
        /// </summary>
        public virtual string Memberno { get; set; }
        /// <summary>
        /// 是否订位
        /// </summary>
        public virtual string Consult { get; set; }
        /// <summary>
        /// 标志
        /// </summary>
        public virtual string Suitflag { get; set; }
        /// <summary>
        /// 套餐号
        /// </summary>
        public virtual string Suitno { get; set; }
        /// <summary>
        /// 特殊标志
        /// </summary>
        public virtual string Specialflag { get; set; }
        /// <summary>
        /// 标志
        /// </summary>
        public virtual string Faviurable { get; set; }
        /// <summary>
        /// 赠菜标志
        /// </summary>
        public virtual string Presentflag { get; set; }
        /// <summary>
        /// 暂挂标志
        /// </summary>
        public virtual string Hungflag { get; set; }
        /// <summary>
        /// 服务员编号
        /// </summary>
        public virtual string Operid { get; set; }
        /// <summary>
        /// 登入日期 FORMAT_STRING:yyyy-mm-dd hh:mm:ss
        /// </summary>
        public virtual DateTime? Operdate { get; set; }
        /// <summary>
        /// 操作站点
        /// </summary>
        public virtual string Computer { get; set; }
        /// <summary>
        /// 打印流水号
        /// </summary>
        public virtual string Payno { get; set; }
        /// <summary>
        /// 菜品类型
        /// </summary>
        public virtual string No { get; set; }
        /// <summary>
        /// 原规格
        /// </summary>
        public virtual string Orspe { get; set; }
        /// <summary>
        /// 原菜名
        /// </summary>
        public virtual string Ordishno { get; set; }
        /// <summary>
        /// 保存标志
        /// </summary>
        public virtual string Saveflag { get; set; }
        /// <summary>
        /// 已被打印
        /// </summary>
        public virtual string Alreadypay { get; set; }
        /// <summary>
        /// 上层编号
        /// </summary>
        public virtual int? ParentFlowid { get; set; }
        /// <summary>
        /// 上传标志
        /// </summary>
        public virtual string Upflag { get; set; }
        /// <summary>
        /// 套内流水号
        /// </summary>
        public virtual int? Suititem { get; set; }
        /// <summary>
        /// 套内加价
        /// </summary>
        public virtual decimal? Priceaddsuit { get; set; }
        /// <summary>
        /// 撤菜标志
        /// </summary>
        public virtual string Dishflag { get; set; }
        /// <summary>
        /// 桌台打印
        /// </summary>
        public virtual string Tableprint { get; set; }
        /// <summary>
        /// 落单人编号
        /// </summary>
        public virtual string Hand { get; set; }
        /// <summary>
        /// 单菜状态
        /// </summary>
        public virtual string Orderstate { get; set; }
        /// <summary>
        /// 单菜日期
        /// </summary>
        public virtual DateTime? Orderdate { get; set; }
        /// <summary>
        /// 结账确认标志
        /// </summary>
        public virtual string Chktext { get; set; }
        /// <summary>
        /// 合并后金额
        /// </summary>
        public virtual decimal? Amount { get; set; }
        /// <summary>
        /// 特殊赠菜标志
        /// </summary>
        public virtual string Specialflagm { get; set; }
        /// <summary>
        /// 原单位
        /// </summary>
        public virtual int? Oldid { get; set; }
        /// <summary>
        /// 找零金额
        /// </summary>
        public virtual decimal? Changamt { get; set; }
        /// <summary>
        /// 条数计数标志
        /// </summary>
        public virtual string Mcountflag { get; set; }
        /// <summary>
        /// 条数
        /// </summary>
        public virtual decimal? Mcount { get; set; }
        /// <summary>
        /// 让利标志
        /// </summary>
        public virtual string Allowanceflag { get; set; }
        /// <summary>
        /// 让利流水号
        /// </summary>
        public virtual string Allowanceno { get; set; }
        /// <summary>
        /// 让利金额
        /// </summary>
        public virtual decimal? Allowance { get; set; }
        /// <summary>
        /// 预定编号
        /// </summary>
        public virtual string Bookno { get; set; }
        /// <summary>
        /// 32位UUID
        /// </summary>
        public virtual string Orderid { get; set; }
        /// <summary>
        /// 点菜状态
        /// </summary>
        public virtual int Status { get; set; }
        /// <summary>
        /// 手机号码
        /// </summary>
        public virtual string Mobile { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Note { get; set; }
        /// <summary>
        /// 折扣备注
        /// </summary>
        public virtual string DiscountMemo { get; set; }
        /// <summary>
        /// 菜品备注
        /// </summary>
        public virtual string DishMemo { get; set; }
        /// <summary>
        /// 桌台编号
        /// </summary>
        public virtual string Tablenumber { get; set; }
        /// <summary>
        /// 人数
        /// </summary>
        public virtual int? People { get; set; }
        /// <summary>
        /// 厨房发送标志
        /// </summary>
        public virtual string Sendflag { get; set; }
        /// <summary>
        /// 原单号
        /// </summary>
        public virtual string Billnoold { get; set; }
        /// <summary>
        /// 打印标志 0 未打印 1已打印
        /// </summary>
        public virtual string Print { get; set; }
        /// <summary>
        /// 1:团购2:外卖
        /// </summary>
        public virtual string Deal { get; set; }
        /// <summary>
        /// 联系人
        /// </summary>
        public virtual string Contact { get; set; }
        /// <summary>
        /// 就餐时间 FORMAT_STRING:yyyy-mm-dd hh:mm:ss
        /// </summary>
        public virtual DateTime? Diningtime { get; set; }
        /// <summary>
        /// 地址
        /// </summary>
        public virtual string Address { get; set; }
        /// <summary>
        /// 是否已支付、已确认0未支
        /// </summary>
        public virtual string Payflag { get; set; }
        /// <summary>
        /// 微信支付参考号
        /// </summary>
        public virtual string Wxpayno { get; set; }
        /// <summary>
        /// 支付方式
        /// </summary>
        public virtual string Paymode { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public virtual string State { get; set; }
        /// <summary>
        /// 标号
        /// </summary>
        public virtual string Orderno { get; set; }
        /// <summary>
        /// 已读标志
        /// </summary>
        public virtual string Isread { get; set; }
        /// <summary>
        /// 会员编号
        /// </summary>
        public virtual string ChMemberno { get; set; }
        /// <summary>
        /// 余额
        /// </summary>
        public virtual decimal? Cardremain { get; set; }
        /// <summary>
        /// 积分
        /// </summary>
        public virtual decimal? Cardpoint { get; set; }
        /// <summary>
        /// 积分
        /// </summary>
        public virtual decimal? Point { get; set; }
        /// <summary>
        /// 退菜原因
        /// </summary>
        public virtual string Reason { get; set; }
        /// <summary>
        /// POS每日流水号
        /// </summary>
        public virtual string DaySeq { get; set; }
        /// <summary>
        /// 是否外带1-是 0-否
        /// </summary>
        public virtual string IsTakeOut { get; set; }
        /// <summary>
        /// 总折让金额
        /// </summary>
        public virtual decimal? num_disamt { get; set; }

        #region 扩展字段

        #endregion
    }
}
