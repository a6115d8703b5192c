/*
 * Holds a takeout order header with its dish rows, plus small result, push-progress, timing and
 * item records. The UTogoModel constructor fills in defaults, so a new order starts with ChPayflag
 * and ChUpflag "N", ChOrigin "XX", zero amounts, an empty OrderDishList and local-time dates.
 * Several properties are computed from other fields on each read: the origin labels, the
 * receivable amounts, PayFlag and IfWS. Their setters are empty, so assigning them is accepted and
 * has no effect. All seven classes are marked [Serializable].
 */
using System;
using System.Collections.Generic;
using EVMETOR.Core.Utils;
using EVMETOR.Middleware.Models.BaseData;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// 订单头部信息
    /// </summary>
    [Serializable]
    public class UTogoModel
    {

        /// <summary>
        /// OperName and TogaOperName copy VchOperID and VchTogoOperID during construction, before
        /// either has been set. They therefore start with whatever those getters return at that
        /// moment, which is null for the plain auto-properties here, and they do not follow later
        /// changes.
        /// </summary>
        public UTogoModel()
        {
            ChBillno = "";
            ChBillnoOnLine = "";
            NumCost = 0.00M;
            NumDiscount = 0.00M;
            NumPresent = 0.00M;
            NumBlotout = 0.00M;
            NumIntend = 0.00M;
            Allowance = 0.00M;
            ChPayflag = "N";
            OperName = VchOperID;
            TogaOperName = VchTogoOperID;
            ChUpflag = "N";
            // DtOperdate, DtDeliver and DtOrderDate each read DateTime.Now separately, so they
            // hold local time and may differ by a few ticks.
            DtOperdate = DateTime.Now;
            DtDeliver = DateTime.Now;
            VchPerson = "默认订餐人";
            VchAddress = "默认地址";
            VchMemo = string.Empty;
            CheckFlag = false;
            WsFlag = "N";
            DtOrderDate = DateTime.Now;
            // OrderDishList is the only collection created here; OrderItems stays null until
            // something assigns it.
            OrderDishList = new List<OrderDishModel>();
            // With ChOrigin set to "XX", ChOriginTxt yields "门店订单" and OriginComputerName gets the
            // "POS机:" prefix.
            ChOrigin = "XX";
            CancelOnlineOrderReason = "";
            VchMemberno = "";
            ApplyType = "";
            IsDaDaSend = "";
            IsCanDaoSend = "";
            CanDaoDeliverOrderStutus = "";
            DeliverErrorMessage = "";
            ForecastChangeAmt = 0.00M;
            is_print = "1";
        }
        /// <summary>
        /// 是否拆单（是否打印出餐标）
        /// </summary>
        public virtual string is_print { get; set; }
        /// <summary>
        /// 外卖单号
        /// </summary>		
        public virtual string ChBillno { get; set; }
        /// <summary>
        /// 第三方单号
        /// </summary>		
        public virtual string ChBillnoOnLine { get; set; }
        /// <summary>
        /// 折扣备注
        /// </summary>		
        public virtual string DiscountMemo { get; set; } 
        /// <summary>
        /// 总金额
        /// </summary>		
        public virtual Decimal NumCost { get; set; }
        /// <summary>
        /// 折扣金额
        /// </summary>		
        public virtual Decimal NumDiscount { get; set; }

        /// <summary>
        /// ReceivableAmt deducts this by its absolute value, as it does NumDiscount and Allowance,
        /// so its stored sign does not change the result.
        /// </summary>
        public virtual Decimal NumPresent { get; set; }
	   /// <summary>
        /// 折让金额
        /// </summary>		
        public virtual Decimal Allowance { get; set; }
        /// <summary>
        /// 抹零金额
        /// </summary>
        public virtual Decimal NumBlotout { get; set; }
        /// <summary>
        /// 预计金额
        /// </summary>		
        public virtual Decimal NumIntend { get; set; }
        /// <summary>
        /// 配送员
        /// </summary>		
        public virtual string VchTogoOperID { get; set; }
        /// <summary>
        /// 地址
        /// </summary>		
        public virtual string VchAddress { get; set; }
        /// <summary>
        /// 顾客姓名
        /// </summary>		
        public virtual string VchPerson { get; set; }
        /// <summary>
        /// 电话
        /// </summary>		
        public virtual string VchTel { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>		
        public virtual string VchOperID { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>		
        public virtual DateTime? DtOperdate { get; set; }
        /// <summary>
        /// 期望送到时间
        /// </summary>		
        public virtual DateTime? DtDeliver { get; set; }
        /// <summary>
        /// 就餐时间
        /// </summary>		
        public virtual DateTime? Diningtime { get; set; }
        /// <summary>
        /// 支付
        /// </summary>		
        public virtual string ChPayflag { get; set; }
        /// <summary>
        /// 支付流水号
        /// </summary>		
        public virtual string ChPayno { get; set; }            
        /// <summary>
        /// 更新标识
        /// </summary>		
        public virtual string ChUpflag { get; set; }

        /// <summary>
        /// 备注
        /// </summary>		
        public virtual string VchMemo { get; set; }
        /// <summary>
        /// 微信密钥
        /// </summary>		
        public virtual string ChWxpayno { get; set; }
        
        /// <summary>
        /// 微餐厅标识
        /// </summary>		
        public virtual string ChState { get; set; }

        /// <summary>
        /// 会员号
        /// </summary>
        public virtual string VchMemberno { get; set; }
        /// <summary>
        /// 订餐来源 美团 百度 etc
        /// 
        /// </summary>
        public virtual string ChOrigin { get; set; }

        /// <summary>
        /// 是否外卖
        /// </summary>
        public virtual string IsTakeOut { get; set; }
        
		 /// <summary>
        /// 订单来源描述
        /// </summary>		
        public virtual string ChOriginTxt
        {
            // A null or empty ChOrigin and any unlisted code both map to "外卖单". The match is
            // case-sensitive, unlike OriginComputerName, so "mt" yields "外卖单" here but the "美团:"
            // prefix there.
            get
            {
                if (string.IsNullOrEmpty(ChOrigin))
                {
                    return "外卖单";
                }
                switch (ChOrigin)
                {
                    case "MT":
                        return "美团";
                    case "EL":
                        return "饿了么";
                    case "BD":
                        return "百度";
                    case "WO":
                        return "扫码";
                    case "WS":
                        return "微订单";
                    case "WCT3":
                        return "微餐厅3";
                    case "XX":
                        return "门店订单";
                    case "KB":
                        return "口碑";
                    case "KZ":
                        return "餐易";
                        default:
                            {
                                return "外卖单";
                            }
                }
            }
            // Assignments are discarded; the text always follows ChOrigin.
            set { }
        }
		/// <summary>
        /// 非门店菜单自动显示
        /// 电脑名称带上前缀
        /// </summary>		
        public virtual string OriginComputerName
        {
            // Prefixes Computer.Instance.ComputerName with a label chosen from ChOrigin, compared
            // ignoring case under the current culture. A blank ChOrigin and any unlisted code give
            // the bare name. The labels do not match ChOriginTxt: "WO" gets no prefix here, and
            // "WS" gives "微餐厅2:" where ChOriginTxt says "微订单".
            get
            {
                var computerName = "";

                if (string.IsNullOrWhiteSpace(ChOrigin))
                {
                    computerName = Computer.Instance.ComputerName;
                }
                else if (ChOrigin.Equals("MT",StringComparison.CurrentCultureIgnoreCase))
                {
                    computerName = string.Format("美团:{0}", Computer.Instance.ComputerName);
                }
                else if (ChOrigin.Equals("EL",StringComparison.CurrentCultureIgnoreCase))
                {
                    computerName = string.Format("饿了么:{0}", Computer.Instance.ComputerName);
                }
                else if (ChOrigin.Equals("BD",StringComparison.CurrentCultureIgnoreCase))
                {
                    computerName = string.Format("百度:{0}", Computer.Instance.ComputerName);
                }
                else if (ChOrigin.Equals("KB",StringComparison.CurrentCultureIgnoreCase))
                {
                    computerName = string.Format("口碑:{0}", Computer.Instance.ComputerName);
                }
                else if (ChOrigin.Equals("WS",StringComparison.CurrentCultureIgnoreCase))
                {
                    computerName = string.Format("微餐厅2:{0}", Computer.Instance.ComputerName);
                }
                else if (ChOrigin.Equals("WCT3",StringComparison.CurrentCultureIgnoreCase))
                {
                    computerName = string.Format("微餐厅3:{0}", Computer.Instance.ComputerName);
                }
                else if (ChOrigin.Equals("XX",StringComparison.CurrentCultureIgnoreCase))
                {
                    computerName = string.Format("POS机:{0}", Computer.Instance.ComputerName);
                }
                else if (ChOrigin.Equals("KZ", StringComparison.CurrentCultureIgnoreCase))
                {
                    computerName = string.Format("餐易:{0}", Computer.Instance.ComputerName);
                }
               
                else
                {
                    computerName = Computer.Instance.ComputerName;

                }
                return computerName;

            }
            // Discarded; the value is rebuilt from ChOrigin and the computer name on every read.
            set { }
        }
        /// <summary>
        /// 完整订单号
        /// originalNumber
        /// </summary>
        public virtual string FullOrderno { get; set; }
       
        /// <summary>
         /// 当日序列号(美团)
         /// </summary>
        public virtual string DaySeq { get; set; }
        /// <summary>
        /// Getfoodno
        /// 美团在线取单码
        /// 饿了么表示发票号
        /// </summary>
        public virtual string Getfoodno { get; set; }
        /// <summary>
        /// 单号获得时间
        /// </summary>
        public virtual DateTime? DtOrderDate { get; set; }
        /// <summary>
        /// 应收款
        /// </summary>		
        public virtual Decimal? ReceivableAmt
        {
            // For a non-negative NumCost, discount, present and allowance are subtracted by
            // absolute value, while NumBlotout is subtracted with its own sign. Example: NumCost
            // 100, NumDiscount -10, NumPresent 5, NumBlotout 0.5 and Allowance 2 give 100 - 10 - 5
            // - 0.5 - 2 = 82.5. A negative NumCost mirrors this, so -100 with the same values
            // gives -82.5. The result is never null despite the nullable type.
            get
            {
                if (NumCost >= 0)
                    return NumCost - Math.Abs(NumDiscount) - Math.Abs(NumPresent) - NumBlotout-Math.Abs(Allowance);
                return NumCost + Math.Abs(NumDiscount) + Math.Abs(NumPresent) + NumBlotout + Math.Abs(Allowance);
            }
            // Discarded; the amount always derives from the stored fields.
            set { }
        }
        /// <summary>
        /// 应收款
        /// </summary>		
        public virtual Decimal? ReceivableIntendAmt
        {
            // There is no sign branch here: NumIntend is added to NumCost and the deductions are
            // always subtracted, so a negative NumCost grows more negative. Example: NumCost 100
            // and NumIntend 20 with the deductions above give 120 - 17.5 = 102.5.
            get { return NumCost + NumIntend - Math.Abs(NumDiscount) - Math.Abs(NumPresent) - NumBlotout - Math.Abs(Allowance); }
            set { }
        }

        /// <summary>
        /// 是否选择订单
        /// </summary>
        public virtual bool CheckFlag { get; set; }
        /// <summary>
        /// 是否支付
        /// </summary>
        public virtual bool PayFlag
        {
            // True only when ChPayflag is "Y" in either case, so the constructor's "N" gives
            // false. ChPayflag must be non-null whenever this is read, because ToUpper is called
            // on it.
            get { return ChPayflag.ToUpper().Equals("Y"); }
            set { }
        }

        /// <summary>
        /// Read by IfWS; the constructor sets it to "N".
        /// </summary>
        public virtual string WsFlag { get; set; }
        public bool IfWS
        {
            // Compares with "Y" ignoring case, with the literal as the receiver, so a null WsFlag
            // yields false rather than throwing. The property is not virtual, unlike most members
            // here.
            get { return "Y".Equals(WsFlag, StringComparison.CurrentCultureIgnoreCase); }
            set { ; }
        }
        /// <summary>
        /// 菜品列表
        /// </summary>
        public virtual IList<OrderDishModel> OrderDishList { get; set; }

        public virtual string OperName { get; set; }

        public virtual string TogaOperName { get; set; }
        /// <summary>
        /// 退单标记
        /// </summary>
        public virtual string OrderCancelStatus { get; set; }
        /// <summary>
        /// 订单当前状态
        /// </summary>
        public virtual string OrderCurrentStatus { get; set; }
        /// <summary>
        /// 取消原因
        /// </summary>
        public virtual string CancelOnlineOrderReason { get; set; }
        public virtual string SMSpType { get; set; }
        /// <summary>
        /// A表示自送,E表示快递,S表示到店自取
        /// </summary>
        public virtual string ApplyType { get; set; } 

        /// <summary>
        /// 是否使用达达配送
        /// </summary>
        public virtual string IsDaDaSend { get; set; } 

        /// <summary>
        /// 是否使用餐到配送
        /// </summary>
        public virtual string IsCanDaoSend { get; set; }

        public virtual string IsWxDelivery { get; set; }

        /// <summary>
        /// Not virtual and not set by the constructor, so it starts null.
        /// </summary>
        public string DeliveryOrderStatus { get; set; }
        
        /// <summary>
        /// 餐到配送状态(CanDaoStatus)
        /// </summary>
        public virtual string CanDaoDeliverOrderStutus { get; set; }

        /// <summary>
        /// 配送状态时的错误信息
        /// </summary>
        public virtual string DeliverErrorMessage { get; set; }

        /// <summary>
        /// 用于退单的时候判断锁定账期是否不允许退单
        /// </summary>
        public virtual bool IsReturnOrCancel { get; set; } 
        /// <summary>
        /// 配送费
        /// </summary>
        public virtual decimal Fee { get; set; }

        /// <summary>
        /// 剩余顾客找零实收金额
        /// </summary>
        public virtual decimal ForecastChangeAmt { get; set; }

        // 外卖接单（012 TakeOutService）新单、列表所用字段
        public virtual string TogoNo { get; set; }
        /// <summary>
        /// The constructor sets none of the int and decimal members from here down, so they start
        /// at 0.
        /// </summary>
        public virtual int TogoType { get; set; }
        public virtual int TogoState { get; set; }
        public virtual int HandStatus { get; set; }
        public virtual string TogoUpdateID { get; set; }
        public virtual string PosNo { get; set; }
        public virtual string MachineNo { get; set; }
        public virtual string BranchNo { get; set; }
        public virtual string BranchName { get; set; }
        public virtual string StandardCode { get; set; }
        public virtual string OperatedUser { get; set; }
        public virtual string OperUserName { get; set; }
        /// <summary>
        /// TimeA and MACPayTime are non-nullable and not set by the constructor, so they start as
        /// DateTime.MinValue rather than null.
        /// </summary>
        public virtual DateTime TimeA { get; set; }
        public virtual DateTime MACPayTime { get; set; }
        public virtual string CustNo { get; set; }
        public virtual string CustName { get; set; }
        public virtual string CustMobile { get; set; }
        public virtual string CustomerName { get; set; }
        public virtual string CustomerRalvibex { get; set; }
        public virtual string DishPeopleRalvibex { get; set; }
        public virtual string Remarks { get; set; }
        public virtual decimal SumDishNum { get; set; }
        public virtual decimal SumPackPrice { get; set; }
        public virtual decimal SumRealPrice { get; set; }
        public virtual decimal SumPayAbleAmouts { get; set; }
        public virtual decimal SumPracticalBill { get; set; }
        public virtual decimal SumTradingBoxNum { get; set; }
        public virtual decimal SumTradingBoxPrice { get; set; }
        public virtual decimal SumTradingPriceFA { get; set; }
        public virtual decimal SurplusAmounts { get; set; }
        public virtual decimal ReceivePay { get; set; }
        public virtual decimal CashPay { get; set; }
        public virtual decimal ReturnPay { get; set; }
        public virtual byte[] OrderDishFlag { get; set; }
        public virtual string PaySituation { get; set; }
        public virtual string PayTypeRalvibex { get; set; }
        public virtual int PrePayType { get; set; }
        public virtual int PrintNum { get; set; }
        public virtual int FinshFlag { get; set; }
        public virtual int Lock { get; set; }
        public virtual int OperationSource { get; set; }
        public virtual string VchMemberName { get; set; }
        public virtual bool ConfirmFlag { get; set; }
        public virtual DateTime? DateCreate { get; set; }
        public virtual string VchSendtype { get; set; }
        public virtual decimal NumAmount { get; set; }
        public virtual DateTime? DtOperTime { get; set; }
        public virtual bool IsCancel { get; set; }
        public virtual string OrderState { get; set; }
        /// <summary>
        /// Not created by the constructor, so it is null until assigned; readers must check it
        /// before reading its stage times.
        /// </summary>
        public virtual UTogoTimeRangeModel TimeRange { get; set; }
        public virtual bool IsPlanBackOff { get; set; }
        public virtual string WmOrderType { get; set; }
        public virtual DateTime? FinishTime { get; set; }
        public virtual IList<UTogoOrderItemModel> OrderItems { get; set; }
        public virtual string Chpaymodeno { get; set; }
        public virtual bool IsDispatchMoney { get; set; }
    }
    /// <summary>
    /// 接口返回数据封装
    /// </summary>
    [Serializable]
    public class WMResultDataModel
    {
        /// <summary>
        /// 错误代码，数字
        /// </summary>
        public virtual string ErrorCode { get; set; }
        /// <summary>
        /// 错误信息
        /// </summary>
        public virtual string ErrorMessage { get; set; }
        /// <summary>
        /// 结果标识 ok 成功 error 失败
        /// </summary>
        public virtual string Result { get; set; }

        public virtual string data { get; set; }
    }

    [Serializable]
    public class OrderToTalDetail
    {
        /// <summary>
        /// A new record starts with Action "获取", one of the two progress values listed on Action.
        /// </summary>
        public OrderToTalDetail()
        {
            Action = "获取";
        }
        /// <summary>
        /// 内部订单号
        /// </summary>
        public string OrderId { get; set; }
        /// <summary>
        /// 显示给用户的订单号，APP上用
        /// </summary>
        public string OrderIdView { get; set; }
        /// <summary>
        /// 推送内容
        /// </summary>
        public string PushUrl { get; set; }
        /// <summary>
        /// PushDate is kept as a string, so this class enforces no date format.
        /// </summary>
        public string PushMessage { get; set; }
        public string PushDate { get; set; }
        public string PushResult { get; set; }
        /// <summary>
        /// 订单进度：获取、推送
        /// </summary>
        public string Action { get; set; }
    }

    [Serializable]
    public class WSResultDataModel
    {
        public string state { get; set; }
        public string message { get; set; }
    }

    /// <summary>
    /// 外卖单各环节时间
    /// </summary>
    [Serializable]
    public class UTogoTimeRangeModel
    {
        /// <summary>
        /// Each stage time is nullable, so an unset stage reads as null rather than as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? SendOutTime { get; set; }
        public DateTime? MakeDishTime { get; set; }
        public DateTime? AddingDishTime { get; set; }
        public DateTime? FinishTime { get; set; }
    }
    /// <summary>
    /// 外卖单菜品
    /// </summary>
    [Serializable]
    public class UTogoOrderItemModel
    {
        public string DishNo { get; set; }
        public string DishName { get; set; }
        public decimal Count { get; set; }
        public decimal Price { get; set; }
        public bool IsReturnOrCanceled { get; set; }
        public string Suitnostr { get; set; }
        /// <summary>
        /// No constructor initialises Memos, so it stays null until assigned.
        /// </summary>
        public IList<UTogoOrderItemMemoModel> Memos { get; set; }
    }
    [Serializable]
    public class UTogoOrderItemMemoModel
    {
        public string MemoName { get; set; }
    }
}
