/*
 * Models takeout orders for the POS. UTogoModel holds one order's bill numbers, amounts, contact,
 * delivery and status fields, and its constructor fills defaults. It also derives read-only values
 * whose setters discard input: the origin label, an origin-tagged computer name, the receivable
 * amounts and the pay flags. WMResultDataModel and WSResultDataModel wrap interface replies, and
 * OrderToTalDetail records an order's fetch or push progress.
 */
using System;
using System.Collections.Generic;
using EVMETOR.Food.Branch.Core.Utils;
using System.Web;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos
{
    [Serializable]
    public class UTogoModel
    {
        /// <summary>
        /// Sets every amount to zero, the pay and upload flags to "N", the dates to now, a default
        /// contact person and address, the origin to "XX" (shown as a store order), an empty dish
        /// list, and printing on. With these defaults PayFlag and the receivable amounts can be
        /// read at once without null checks on the flag or the amounts.
        /// </summary>
        public UTogoModel()
        {
            ChBillno = "";
            ChBillnoOnLine = "";
            NumCost = decimal.Zero;
            NumDiscount = decimal.Zero;
            NumPresent = decimal.Zero;
            NumBlotout = decimal.Zero;
            NumIntend = decimal.Zero;
            Allowance = decimal.Zero;
            ChPayflag = "N";
            // Both values are copied once, during construction, while VchOperID and VchTogoOperID
            // still hold their default null. OperName and TogaOperName therefore start null and do
            // not follow later changes to the ids.
            OperName = VchOperID;
            TogaOperName = VchTogoOperID;
            ChUpflag = "N";
            DtOperdate = DateTime.Now;
            DtDeliver = DateTime.Now;
            VchPerson = "默认订餐人";
            VchAddress = "默认地址";
            VchMemo = string.Empty;
            CheckFlag = false;
            WsFlag = "N";
            DtOrderDate = DateTime.Now;
            OrderDishList = new List<OrderDishModel>();
            ChOrigin = "XX";
            CancelOnlineOrderReason = "";
            VchMemberno = "";
            ApplyType = "";
            IsDaDaSend = "";
            IsCanDaoSend = "";
            CanDaoDeliverOrderStutus = "";
            DeliverErrorMessage = "";
            ForecastChangeAmt = decimal.Zero;
            is_print = "1";
        }
        /// <summary>
        /// //打印标签用 1 打印；0 不打印
        /// </summary>
        public virtual string is_print { get; set; }
        public virtual string ChBillno { get; set; }
        public virtual string ChBillnoOnLine { get; set; }

        /// <summary>
        /// 不参与打印 外卖临时用
        /// </summary>
        public virtual string DiscountMemo { get; set; }
        public virtual decimal NumCost { get; set; }
        public virtual decimal NumDiscount { get; set; }
        public virtual decimal NumPresent { get; set; }
        public virtual decimal Allowance { get; set; }
        public virtual decimal NumBlotout { get; set; }
        public virtual decimal NumIntend { get; set; }
        public virtual string VchTogoOperID { get; set; }
        public virtual string VchAddress { get; set; }
        public virtual string VchPerson { get; set; }
        public virtual string VchTel { get; set; }
        public virtual string VchOperID { get; set; }
        public virtual DateTime? DtOperdate { get; set; }
        public virtual DateTime? DtDeliver { get; set; }
        public virtual DateTime? Diningtime { get; set; }
        public virtual string ChPayflag { get; set; }
        public virtual string ChPayno { get; set; }
        public virtual string ChUpflag { get; set; }
        public virtual string VchMemo { get; set; }
        public virtual string ChWxpayno { get; set; }
        public virtual string ChState { get; set; }
        public virtual string VchMemberno { get; set; }
        public virtual string ChOrigin { get; set; }
        public virtual string IsTakeOut { get; set; }
        /// <summary>
        /// Turns the origin code into a Chinese platform label with case-sensitive matching. Null,
        /// empty or unknown codes show the generic takeout label.
        /// </summary>
        public virtual string ChOriginTxt
        {
            get
            {
                if (string.IsNullOrEmpty(ChOrigin))
                {
                    return "外卖单";
                }
                else
                {
                    switch (ChOrigin)
                    {
                        case "MT": return "美团";
                        case "JD": return "京东";
                        case "EL": return "饿了么";
                        case "BD": return "百度";
                        case "WO": return "扫码";
                        case "WS": return "微订单";
                        case "WCT3": return "微餐厅3";
                        case "XX": return "门店订单";
                        case "KB": return "口碑";
                        case "KZ": return "餐易";
                        default: return "外卖单";
                    }
                }
            }
            // The empty setter lets serializers and binders assign this property without error;
            // the assigned value is dropped and the getter always recomputes the label.
            set { }
        }

        /// <summary>
        /// Prefixes the name from Computer.Instance with a platform label for known origins,
        /// matched case-insensitively, so "mt" still gives the Meituan prefix. A blank or unlisted
        /// origin, including "WO", returns the bare name. "WS" is labelled here as WeChat
        /// restaurant 2, whereas ChOriginTxt shows it as a micro order.
        /// </summary>
        public virtual string OriginComputerName
        {
            get
            {
                string resut = "";
                if (string.IsNullOrWhiteSpace(ChOrigin))
                {
                    resut = Computer.Instance.ComputerName;
                }
                else if (ChOrigin.Equals("MT", StringComparison.CurrentCultureIgnoreCase))
                {
                    resut = string.Format("美团:{0}", Computer.Instance.ComputerName);
                }
                else if (ChOrigin.Equals("JD", StringComparison.CurrentCultureIgnoreCase))
                {
                    resut = string.Format("京东:{0}", Computer.Instance.ComputerName);
                }
                else if (ChOrigin.Equals("EL", StringComparison.CurrentCultureIgnoreCase))
                {
                    resut = string.Format("饿了么:{0}", Computer.Instance.ComputerName);
                }
                else if (ChOrigin.Equals("BD", StringComparison.CurrentCultureIgnoreCase))
                {
                    resut = string.Format("百度:{0}", Computer.Instance.ComputerName);
                }
                else if (ChOrigin.Equals("KB", StringComparison.CurrentCultureIgnoreCase))
                {
                    resut = string.Format("口碑:{0}", Computer.Instance.ComputerName);
                }
                else if (ChOrigin.Equals("WS", StringComparison.CurrentCultureIgnoreCase))
                {
                    resut = string.Format("微餐厅2:{0}", Computer.Instance.ComputerName);
                }
                else if (ChOrigin.Equals("WCT3", StringComparison.CurrentCultureIgnoreCase))
                {
                    resut = string.Format("微餐厅3:{0}", Computer.Instance.ComputerName);
                }
                else if (ChOrigin.Equals("XX", StringComparison.CurrentCultureIgnoreCase))
                {
                    resut = string.Format("POS机:{0}", Computer.Instance.ComputerName);
                }
                else if (ChOrigin.Equals("KZ", StringComparison.CurrentCultureIgnoreCase))
                {
                    resut = string.Format("餐易:{0}", Computer.Instance.ComputerName);
                }
                else
                {
                    resut = Computer.Instance.ComputerName;
                }
                return resut;
            }
            set { }
        }
        public virtual string FullOrderno { get; set; }
        public virtual string DaySeq { get; set; }
        /// <summary>
        /// 取餐号 外卖单专用
        /// </summary>
        public virtual string Getfoodno { get; set; }
        public virtual DateTime? DtOrderDate { get; set; }
        /// <summary>
        /// Computes cost minus the absolute discount, present and allowance amounts, and minus the
        /// blot-out amount as stored, since that one is not made absolute. For example, cost 100,
        /// discount -10, present 5, blot-out 0.5 and allowance 2 give 100 - 10 - 5 - 0.5 - 2 =
        /// 82.5. The result is never null, despite the nullable type.
        /// </summary>
        public virtual decimal? ReceivableAmt
        {
            get
            {
                return NumCost - Math.Abs(NumDiscount) - Math.Abs(NumPresent) - NumBlotout - Math.Abs(Allowance);
            }
            set { }
        }
        /// <summary>
        /// Same as ReceivableAmt with NumIntend added to the cost. With the example above and
        /// NumIntend 20, the result is 102.5.
        /// </summary>
        public virtual decimal? ReceivableIntendAmt
        {
            get
            {
                return NumCost + NumIntend - Math.Abs(NumDiscount) - Math.Abs(NumPresent) - NumBlotout - Math.Abs(Allowance);
            }
            set { }
        }

        public virtual bool CheckFlag { get; set; }
        /// <summary>
        /// True when ChPayflag is "Y" in any case. ToUpper throws if ChPayflag has been set to null
        /// after construction.
        /// </summary>
        public virtual bool PayFlag { get { return ChPayflag.ToUpper().Equals("Y"); } set { } }
        public virtual string WsFlag { get; set; }
        /// <summary>
        /// True when WsFlag is "Y" in any case; null or any other value gives false.
        /// </summary>
        public bool IfWS { get { return "Y".Equals(WsFlag, StringComparison.CurrentCultureIgnoreCase); } set { } }
        public virtual IList<OrderDishModel> OrderDishList { get; set; }

        /// <summary>
        /// 外卖订餐人名字
        /// </summary>
        public virtual string OperName { get; set; }

        /// <summary>
        /// 取餐人名字
        /// </summary>
        public virtual string TogaOperName { get; set; }
        public virtual string OrderCancelStatus { get; set; }
        public virtual string OrderCurrentStatus { get; set; }
        public virtual string CancelOnlineOrderReason { get; set; }
        /// <summary>
        /// 暂时用{KH:客户自提,LD:总部配送,DM:自己配送} 门店配送
        /// </summary>
        public virtual string SMSpType { get; set; }
        /// <summary>
        /// 申请状态
        /// </summary>
        public virtual string ApplyType { get; set; }
        /// <summary>
        /// 是否是达达配送，0不是达达配送，1，是达达配送
        /// </summary>
        public virtual string IsDaDaSend { get; set; }
        /// <summary>
        /// 0:是蜂鸟配送,1是闪送
        /// </summary>
        public virtual string IsCanDaoSend { get; set; }
        public virtual string CanDaoDeliverOrderStutus { get; set; }
        public virtual string DeliverErrorMessage { get; set; }
        public virtual bool IsReturnOrCancel { get; set; }
        /// <summary>
        /// 本地配送费
        /// </summary>
        public virtual decimal Fee { get; set; }
        /// <summary>
        /// 预估费用变化
        /// </summary>
        public virtual decimal ForecastChangeAmt { get; set; }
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

        /// <summary>
        /// Carries the reply payload as a raw string, left for the caller to parse.
        /// </summary>
        public virtual string data { get; set; }
    }

    [Serializable]
    public class OrderToTalDetail
    {
        /// <summary>
        /// Progress starts at the fetch stage; the property comment names push as the other stage.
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
        /// <summary>
        /// A state and a message string are the only two reply fields.
        /// </summary>
        public string state { get; set; }
        public string message { get; set; }
    }
}
