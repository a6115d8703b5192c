using System;
using System.Collections.Generic;
using EVMETOR.Middleware.Models.BaseData;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// Constructor defaults give a new line a discount of 100 (full price), zero quantities and
    /// amounts, "N" for the Y/N flags, and order state "1".
    /// </summary>
    [Serializable]
    public class UTmpOrderdishQuModel
    {
        /// <summary>
        /// 单子数据实体对象
        /// </summary>
        public UTmpOrderdishQuModel()
        {
            NumAmount = 0;
            CheckFlag = false;
            DishName = string.Empty;
            OrderDishList = new List<OrderDishModel>();
            Amount = 0;
            Num = 0;
            // Discount is set to 100 here and again further down; both assign the same value.
            Discount = 100;
            Back = 0;
            Price = 0;
            Dishflag = "N";
            // "1" is the placed state in the order-state comment below, so new lines start out as
            // placed rather than sold out or not made.
            Orderstate = "1";
            Specialflag = "N";
            Specialflagm = "N";
            Mcountflag = "N";
            Mcount = 0;
            Allowanceflag = "N";
            Changamt = 0;
            Discount = 100;
            Alreadypay = "N";
            // Saveflag "1" means already placed, unlike OrderTempDishModel, whose constructor
            // starts lines at "0" (not yet placed).
            Saveflag = "1";
            Consult = "0";
            Priceadd = 0;
            Presentflag = "N";
            AgreeReturnStatus = "0";//未申请
            Is_makeInvoice = "N";
            ApplyType = "";
        }

        #region 对象属性

        public string Is_makeInvoice { get; set; }
        public bool CheckFlag { get; set; }
        /// <summary>
        /// 流水ID
        /// </summary>
        /// <remarks></remarks>
        public virtual int Flowid { get; set; }

        /// <summary>
        /// Billno.
        /// </summary>
        public virtual string Billno { get; set; }

        /// <summary>
        /// 台号.
        /// </summary>
        public virtual string Tableno { get; set; }

        /// <summary>
        /// 台号名称.
        /// </summary>
        public virtual string TableName { get; set; }

        /// <summary>
        /// 子项目ID.
        /// </summary>
        public virtual int Id { get; set; }

        /// <summary>
        /// (菜品编号).
        /// </summary>
        public virtual string Dishno { get; set; }

        /// <summary>
        /// (烹调方法编号).
        /// </summary>
        public virtual string Spec { get; set; }

        /// <summary>
        /// (数量).
        /// </summary>
        public virtual decimal? Num { get; set; }

        /// <summary>
        /// (退菜数量).
        /// </summary>
        public virtual decimal? Back { get; set; }

        /// <summary>
        /// (价格).
        /// </summary>
        public virtual decimal? Price { get; set; }

        /// <summary>
        /// (原价).
        /// </summary>
        public virtual decimal? Priceorg { get; set; }

        /// <summary>
        /// (备注金额).
        /// </summary>
        public virtual decimal? Priceadd { get; set; }

        /// <summary>
        /// (整单折扣)（100是原价）.
        /// </summary>
        public virtual int? Discount { get; set; }

        /// <summary>
        /// (会员编号).
        /// </summary>
        public virtual string Memberno { get; set; }

        /// <summary>
        /// 是否属于自助菜.
        /// </summary>
        public virtual string Consult { get; set; }

        /// <summary>
        /// 是否属于套菜.
        /// </summary>
        public virtual string Suitflag { get; set; }

        /// <summary>
        /// 是否属于套菜New.
        /// </summary>
        public bool IsSuitflag { get { return "Y".Equals(Suitflag, StringComparison.CurrentCultureIgnoreCase); } set { } }

        /// <summary>
        /// (套菜编号).
        /// </summary>
        public virtual string Suitno { get; set; }

        public virtual string Specialflag { get; set; }

        /// <summary>
        /// The Is* wrappers compare to "Y" ignoring case and have empty setters, so serializers can
        /// write them back without effect; change the string flag instead.
        /// </summary>
        public bool IsSpecialflag { get { return "Y".Equals(Specialflag, StringComparison.CurrentCultureIgnoreCase); } set { } }

        /// <summary>
        /// (优惠方案编号).
        /// </summary>
        public virtual string Faviurable { get; set; }

        /// <summary>
        /// 是否是赠送.
        /// </summary>
        public virtual string Presentflag { get; set; }

        /// <summary>
        /// (厨房挂单) 0  正常   1 挂单 2 已转出.
        /// </summary>
        public virtual string Hungflag { get; set; }

        /// <summary>
        /// 操作人.
        /// </summary>
        public virtual string Operid { get; set; }

        /// <summary>
        /// (操作日期).
        /// </summary>
        public virtual DateTime? Operdate { get; set; }

        /// <summary>
        /// 计算机名.
        /// </summary>
        public virtual string Computer { get; set; }

        /// <summary>
        /// (结帐编号).
        /// </summary>
        public virtual string Payno { get; set; }

        /// <summary>
        /// (消费单流水号).
        /// </summary>
        public virtual string No { get; set; }

        /// <summary>
        /// (是否是特殊做法).
        /// </summary>
        public virtual string Orspe { get; set; }

        /// <summary>
        /// (原菜品的编号).
        /// </summary>
        public virtual string Ordishno { get; set; }

        /// <summary>
        /// 保存标志  0:未下单 1:已下单.
        /// </summary>
        public virtual string Saveflag { get; set; }

        /// <summary>
        /// (是否已付款).
        /// </summary>
        public virtual string Alreadypay { get; set; }

        /// <summary>
        /// 父节点的流水ID.
        /// </summary>
        public virtual int? ParentFlowid { get; set; }

        /// <summary>
        /// 上传标示.
        /// </summary>
        public virtual string Upflag { get; set; }

        /// <summary>
        /// 套菜子项.
        /// </summary>
        public virtual int? Suititem { get; set; }

        /// <summary>
        /// 套菜备注金额.
        /// </summary>
        public virtual decimal? Priceaddsuit { get; set; }

        /// <summary>
        /// 退菜原因(要计入菜品成本) Y/N.
        /// </summary>
        public virtual string Dishflag { get; set; }

        /// <summary>
        /// Tableprint.
        /// </summary>
        public virtual string Tableprint { get; set; }

        /// <summary>
        /// 上菜标志        0：未上菜     1：  已上菜.
        /// </summary>
        public virtual string Hand { get; set; }

        /// <summary>
        /// 菜单状态         1：下单         2：沽清           3：不做.
        /// </summary>
        public virtual string Orderstate { get; set; }

        /// <summary>
        /// 下单时间.
        /// </summary>
        public virtual DateTime? Orderdate { get; set; }

        /// <summary>
        /// Chktext.
        /// </summary>
        public virtual string Chktext { get; set; }

        /// <summary>
        /// 金额.
        /// </summary>
        public virtual decimal? Amount { get; set; }

        /// <summary>
        /// 特殊折扣标志(营业员打的折扣).
        /// </summary>
        public virtual string Specialflagm { get; set; }

        /// <summary>
        /// 旧ID.
        /// </summary>
        public virtual int? Oldid { get; set; }

        /// <summary>
        /// 赠送/抹零金额.
        /// </summary>
        public virtual decimal? Changamt { get; set; }

        /// <summary>
        /// 是否是最低消费设立的菜品.
        /// </summary>
        public virtual string Mcountflag { get; set; }

        /// <summary>
        /// 最低消费金额.
        /// </summary>
        public virtual decimal? Mcount { get; set; }

        /// <summary>
        /// 是否存在折让退款单.
        /// </summary>
        public virtual string Allowanceflag { get; set; }

        /// <summary>
        /// 是否存在折让退款单.
        /// </summary>
        public bool IsAllowanceflag { get { return "Y".Equals(Allowanceflag, StringComparison.CurrentCultureIgnoreCase); } set { } }

        /// <summary>
        /// 折让退款单号.
        /// </summary>
        public virtual string Allowanceno { get; set; }

        /// <summary>
        ///折让退款金额.
        /// </summary>
        public virtual decimal? Allowance { get; set; }

        /// <summary>
        /// 自助餐号.
        /// </summary>
        public virtual string Bookno { get; set; }

        /// <summary>
        /// 接口传导ID.
        /// </summary>
        public virtual string Orderid { get; set; }

        /// <summary>
        /// 0表示正常单 1表示为自助餐菜单 1表示为微信外卖单 , 2表示为微信订餐单  3表示为微信餐前点餐单（非外卖单） 4表示为微信点餐单.
        /// </summary>
        public virtual int Status { get; set; }

        /// <summary>
        /// 留下的手机号.
        /// </summary>
        public virtual string Mobile { get; set; }

        /// <summary>
        /// 备注：20160128第一二期版本预留字段.
        /// </summary>
        public virtual string Note { get; set; }

        /// <summary>
        /// 菜备注说明（例如：不辣：微辣：中辣：特辣）.
        /// </summary>
        public virtual string DishMemo { get; set; }

        /// <summary>
        /// 折扣说明（例如:会员折扣:现金折扣:礼金折扣等）.
        /// </summary>
        public virtual string DiscountMemo { get; set; }

        /// <summary>
        /// 便携机编号.
        /// </summary>
        public virtual string Tablenumber { get; set; }

        /// <summary>
        /// 人数.
        /// </summary>
        public virtual int? People { get; set; }

        /// <summary>
        /// 是否已打印.
        /// </summary>
        public virtual string Sendflag { get; set; }

        /// <summary>
        /// 原单号.
        /// </summary>
        public virtual string Billnoold { get; set; }

        /// <summary>
        /// (是否被厨房打印).
        /// </summary>
        public virtual string Print { get; set; }

        /// <summary>
        ///处理方式
        /// </summary>
        public virtual string Deal { get; set; }

        /// <summary>
        /// 签约单位.
        /// </summary>
        public virtual string Contact { get; set; }

        /// <summary>
        /// 签约时间.
        /// </summary>
        public virtual DateTime? Diningtime { get; set; }

        /// <summary>
        /// 地址.
        /// </summary>
        public virtual string Address { get; set; }

        /// <summary>
        /// Y/N.
        /// </summary>
        public virtual string Payflag { get; set; }

        /// <summary>
        /// 微信交易凭证号.
        /// </summary>
        public virtual string Wxpayno { get; set; }

        /// <summary>
        /// 支付方式【Alipay : 支付宝/WeChat : 微信/Card会员卡支付/Other其他】.
        /// </summary>
        public virtual string Paymode { get; set; }

        /// <summary>
        /// 直通车 5 取消  4拒绝   0拒单   1待审核  以上是订单状态，状态2或3与如下的状态配合作为配送状态  3已送达  2配送中.
        /// </summary>
        public virtual string State { get; set; }

        /// <summary>
        /// The order number; FullOrderno below carries the same number with a role prefix.
        /// </summary>
        public virtual string Orderno { get; set; }

        /// <summary>
        /// 全称 如外卖订单员_0000001 配送员_0000002.
        /// </summary>
        public virtual string FullOrderno { get; set; }

        /// <summary>
        /// 是否读取.
        /// </summary>
        public virtual string Isread { get; set; }

        /// <summary>
        /// 主副卡变更记录副卡会员编号.
        /// </summary>
        public virtual string ChMemberno { get; set; }

        /// <summary>
        /// 证据改变时副卡余额.
        /// </summary>
        public virtual decimal? Cardremain { get; set; }

        /// <summary>
        /// 当本次交易储值余额.
        /// </summary>
        public virtual decimal? Cardpoint { get; set; }

        /// <summary>
        /// 交易金额.
        /// </summary>
        public virtual decimal? Point { get; set; }

        /// <summary>
        /// 菜品退菜原因.
        /// </summary>
        public virtual string Reason { get; set; }

        /// <summary>
        /// 退菜数量.
        /// </summary>
        public virtual decimal NumAmount { get; set; }

        /// <summary>
        /// 减折扣金额.
        /// </summary>
        public virtual decimal num_disamt { get; set; }

        /// <summary>
        /// 菜品
        /// </summary>
        public DishModel Dish { get; set; }

        /// <summary>
        /// 菜品名称
        /// </summary>
        public string DishName
        {
            // Read-only in effect: the setter discards its value and the name always comes from
            // Dish, so it is empty until Dish is assigned.
            get { return Dish != null ? Dish.VchDishname : ""; }
            set { }
        }

        /// <summary>
        /// 子单
        /// </summary>
        public virtual IList<OrderDishModel> OrderDishList { get; set; }

        /// <summary>
        /// 是否已付款
        /// </summary>
        public virtual Boolean IfPay
        {
            // Reads Payflag, not Alreadypay; the two flags are separate and can disagree.
            get { return "Y".Equals(Payflag, StringComparison.CurrentCultureIgnoreCase); }
            set { }
        }

        /// <summary>
        /// 单子类型 Test为测式单
        /// </summary>
        public virtual string BillType { get; set; }


        /// <summary>
        /// 每日序号
        /// </summary>
        public virtual string DaySeq { get; set; }

        /// <summary>
        /// 取餐号
        /// </summary>
        public virtual string Getfoodno { get; set; }

        /// <summary>
        /// 订单取消状态
        /// </summary>
        public virtual string OrderCancelStatus { get; set; }

        /// <summary>
        /// 退款申请状态
        /// </summary>
        public virtual string AgreeReturnStatus { get; set; }

        /// <summary>
        /// 取餐号
        /// </summary>
        public virtual string ch_getfoodno { get; set; }

        /// <summary>
        /// 订单来源
        /// </summary>
        public virtual string Origin
        {
            get
            {
                // The first two characters of the bill number mark the channel. A Billno shorter
                // than two characters gives an empty origin.
                return Billno == null || Billno.Length < 2 ? "" : Billno.Substring(0, 2);
            }
        }

        /// <summary>
        /// 订单来源计算机名
        /// </summary>
        public virtual string OriginComputerName
        {
            get
            {
                // Every branch ends in the local computer name, with the prefix set only by the
                // channel code; with no channel or an unknown code the bare name is returned.
                string result = "";
                if (string.IsNullOrWhiteSpace(Origin))
                {
                    // A null or blank Billno gives an empty Origin, which lands here.
                    result = EVMETOR.Core.Utils.Computer.Instance.ComputerName;
                }
                else if (Origin.Equals("MT", StringComparison.CurrentCultureIgnoreCase))
                {
                    result = string.Format("美团:{0}", EVMETOR.Core.Utils.Computer.Instance.ComputerName);
                }
                else if (Origin.Equals("EL", StringComparison.CurrentCultureIgnoreCase))
                {
                    result = string.Format("饿了么:{0}", EVMETOR.Core.Utils.Computer.Instance.ComputerName);
                }
                else if (Origin.Equals("BD", StringComparison.CurrentCultureIgnoreCase))
                {
                    result = string.Format("百度:{0}", EVMETOR.Core.Utils.Computer.Instance.ComputerName);
                }
                else if (Origin.Equals("KB", StringComparison.CurrentCultureIgnoreCase))
                {
                    result = string.Format("口碑:{0}", EVMETOR.Core.Utils.Computer.Instance.ComputerName);
                }
                else if (Origin.Equals("WS", StringComparison.CurrentCultureIgnoreCase))
                {
                    result = string.Format("微餐厅2:{0}", EVMETOR.Core.Utils.Computer.Instance.ComputerName);
                }
                else if (Origin.Equals("XX", StringComparison.CurrentCultureIgnoreCase))
                {
                    result = string.Format("POS机:{0}", EVMETOR.Core.Utils.Computer.Instance.ComputerName);
                }
                else
                {
                    result = EVMETOR.Core.Utils.Computer.Instance.ComputerName;
                }
                return result;
            }
            // The setter ignores its value so this computed value can still round-trip through
            // serialization.
            set { }
        }

        /// <summary>
        /// 外卖发票信息
        /// </summary>
        public TakeAwayInvoiceModel TakeAwayInvoice { get; set; }

        /// <summary>
        /// 发票开具类型 0 为普通发票 1 为增值税发票
        /// </summary>
        public string ApplyType { get; set; }

        /// <summary>
        /// 是否为外卖
        /// </summary>
        public string IsTakeOut { get; set; }
        #endregion

        // 外卖接单（012 TakeOutService）新单所读字段
        public virtual int TmpState { get; set; }
        public virtual string BranchNo { get; set; }
        public virtual string StandardCode { get; set; }
        public virtual string CustomerName { get; set; }
        public virtual string DishPeopleRalvibex { get; set; }
        public virtual int PrePayType { get; set; }
        public virtual decimal SumDishNum { get; set; }
        public virtual decimal SumPackPrice { get; set; }
        public virtual decimal SumPayAbleAmouts { get; set; }
        public virtual decimal SumPracticalBill { get; set; }
        public virtual decimal SumTradingBoxNum { get; set; }
        public virtual decimal SumTradingBoxPrice { get; set; }
        public virtual decimal SumTradingPriceFA { get; set; }
        public virtual decimal SurplusAmounts { get; set; }
        public virtual string DishClass { get; set; }
        public virtual int IsTempDish { get; set; }
        public virtual int InvalidFlag { get; set; }
        public virtual decimal DishNum { get; set; }
        public virtual string Unit { get; set; }
        public virtual decimal PricingNum { get; set; }
        public virtual int PricingType { get; set; }
        public virtual int DishTSFState { get; set; }
        public virtual decimal BargainPrice { get; set; }
        public virtual int DishDisType { get; set; }
        public virtual int IsChange { get; set; }
        public virtual int BuffetDish { get; set; }
        public virtual int DishCsmType { get; set; }
        public virtual int TogoFlag { get; set; }
        public virtual decimal PrivilegeRate { get; set; }
        public virtual string SerialNo { get; set; }
        public virtual decimal TotalPrice { get; set; }
        public virtual decimal RealPrices { get; set; }
        public virtual decimal Peisongfei { get; set; }
        public virtual string OrderType { get; set; }
    }

}
