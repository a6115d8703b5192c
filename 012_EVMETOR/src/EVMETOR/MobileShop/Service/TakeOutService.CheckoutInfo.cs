/*
 * Builds the checkout record for a takeout order and turns short source codes into display labels.
 * GenerateCheckoutInfo puts the order's pay number on the takeout header, the first table and its
 * dishes. It then picks a payment-mode code from the bill-number prefix or the Paymode field and
 * builds the detail rows: one main row for the amount due, and, for the four platform prefixes, an
 * optional YY row for the discount and an optional negative ZP row taken from the DIS0000 dish.
 * The rows and member data are written into the checkout master passed in by the caller, so the
 * method returns nothing. ConvertSource maps source codes, including the same prefixes, to label
 * text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using EVMETOR.Core.Utils;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.Business;

namespace EVMETOR.MobileShop.Service
{
    /// <summary>
    /// 外卖服务
    /// </summary>
    public partial class TakeOutService : ITakeOutService, IBaseBusiness
    {
        /// <summary>
        /// 生成结账信息
        /// </summary>
        private void GenerateCheckoutInfo(UTmpOrderdishQuModel item, CheckoutMasterModel checkoutMasterModel, UTogoModel togoModel, OrderMasterModel orderMasterModel, string operId)
        {
            // The pay number from the incoming order is copied onto the header, the table, every
            // dish and every detail row built below, so all of them share one key.
            string payNo = item.Payno;

            #region 单头

            togoModel.ChPayflag = "Y"; //付款标志
            togoModel.ChPayno = payNo;  //付款号
            orderMasterModel.Tables[0].PayNo = payNo;  //付款号
            // Only Tables[0] is read or changed here and later, so the order master must hold at
            // least one table; each dish on it gets the same pay number.
            orderMasterModel.Tables[0].OrderDishes.ToList().ForEach(x =>
            {
                x.ChPayno = payNo; //菜单付款号
            });

            #endregion


            #region 单身

            // This starts empty but every branch of the prefix checks below assigns a code before
            // it is used.
            string payMode = string.Empty;  //为了获取第三方支付需要使用支付模式的组合编号
            IPayModeService payService = ServiceProxy.Create<IPayModeService>();
            // All pay modes are loaded once per call and then searched in memory by Paymodeno for
            // each row that is built.
            IList<PayModeModel> paymodes = payService.GetAllPayMode();

            if (item == null)
            {
                return;
            }

            #region 根据支付号前缀，判断支付模式

            // The bill-number prefix wins over Paymode: a bill starting with "MT" gets "MT" even
            // when Paymode is "1". Only when none of the four prefixes match is Paymode checked. A
            // trimmed "1" gives "02", "2" gives "WP", and anything else, including null or empty,
            // gives "00".
            if (item.Billno.StartsWith("EL"))
            {  //饿了么外卖
                payMode = "EL";
            }
            else if (item.Billno.StartsWith("MT"))
            {  //美团外卖
                payMode = "MT";
            }
            else if (item.Billno.StartsWith("BD"))
            {  //百度外卖
                payMode = "BD";
            }
            else if (item.Billno.StartsWith("KB"))
            {  //口碑外卖
                payMode = "KB";
            }
            else if (!string.IsNullOrEmpty(item.Paymode) && item.Paymode.Trim().Equals("1"))
            {  //抢购订单（微信）
                payMode = "02";
            }
            else if (!string.IsNullOrEmpty(item.Paymode) && item.Paymode.Trim().Equals("2"))
            {  //抢购订单（支付宝）
                payMode = "WP";
            }
            else
            {  //无需支付的订单
                payMode = "00";
            }

            #endregion

            List<CheckoutDetailModel> modelDetails = new List<CheckoutDetailModel>();

            //主支付方式款项
            decimal mainPayValue = (togoModel.ReceivableAmt != null) ? decimal.Parse(togoModel.ReceivableAmt.ToString()) : togoModel.NumCost;

            // Find returns null when no pay mode has this code; the row then gets a null PayMode
            // and an empty PayName instead of failing.
            var tempPayMode = paymodes.ToList().Find(x => x.Paymodeno == payMode); //团购支付方式

            //团购支付方式
            CheckoutDetailModel tuanGouPay = new CheckoutDetailModel()
            {
                Payno = payNo,
                PayMode = tempPayMode,
                PayName = tempPayMode == null ? "" : tempPayMode.Paymode,
                Computer = Computer.Instance.ComputerName,
                PosNo = ClientConfig.Current.PosNo,
                DtOperdate = DateTime.Now,
                Face = mainPayValue,
                FlowID = 1,
                Hqflag = (item != null) ? (string.IsNullOrEmpty(item.ChMemberno) ? "N" : "Y") : "N", //会员标志
                OperID = operId, //经办员
                Payamount = mainPayValue, //支付款项
                RealAmount = mainPayValue, //实付款项
                PayModeNo = payMode, //支付方式编号
                Rate = 1,
                Kind = "U",
                Upflag = "N",

                ChangeRmb = 0,//找零
                CardRemain = (item != null) ? (item.Cardremain.HasValue ? item.Cardremain.Value : 0) : 0, //会员卡余额
                CardPoint = (item != null) ? (item.Cardpoint.HasValue ? item.Cardpoint.Value : 0) : 0, //会员卡积分
                Point = (item != null) ? (item.Point.HasValue ? item.Point.Value : 0) : 0, //积分

                Memo = (payMode.Equals("WP") == true) ? item.Wxpayno : string.Empty,
                Cardno = (item != null) ? item.ChMemberno : string.Empty, //会员卡号
                MemberNo = (item != null) ? item.ChMemberno : string.Empty, //会员卡号

            };

            // The main row is always added first, whatever code was chosen, including "00".
            modelDetails.Add(tuanGouPay);

            // This stays null unless the gift branch below finds a DIS0000 dish.
            OrderDishModel tempOrderDishModel = null;

            //免单支付方式
            if ((payMode.Equals("MT") || payMode.Equals("EL") || payMode.Equals("BD") || payMode.Equals("KB")))
            {
                // The discount row is added only when NumDiscount is non-zero. It uses the
                // absolute value, so a stored discount of -5 or 5 both give a row of 5 under code
                // YY.
                if (togoModel.NumDiscount != 0)
                {
                    var tempMPayMode = paymodes.ToList().Find(x => x.Paymodeno == "YY"); //免单支付方式

                    //免单支付方式
                    CheckoutDetailModel mDanGouPay = new CheckoutDetailModel()
                    {
                        Payno = payNo,
                        PayMode = tempMPayMode,
                        PayName = tempMPayMode == null ? "" : tempMPayMode.Paymode,
                        Computer = Computer.Instance.ComputerName,
                        PosNo = ClientConfig.Current.PosNo,
                        DtOperdate = DateTime.Now,
                        Face = Math.Abs(togoModel.NumDiscount),
                        FlowID = 1,
                        OperID = operId, //经办员
                        Payamount = Math.Abs(togoModel.NumDiscount), //支付款项
                        RealAmount = Math.Abs(togoModel.NumDiscount), //实付款项
                        PayModeNo = "YY", //支付方式编号
                        Rate = 1,
                        Kind = "U",
                        Upflag = "N",

                        ChangeRmb = 0,//找零
                        CardRemain = (item != null) ? (item.Cardremain.HasValue ? item.Cardremain.Value : 0) : 0, //会员卡余额
                        CardPoint = (item != null) ? (item.Cardpoint.HasValue ? item.Cardpoint.Value : 0) : 0, //会员卡积分
                        Point = (item != null) ? (item.Point.HasValue ? item.Point.Value : 0) : 0, //积分

                        Memo = "线上优惠免单",
                        Cardno = (item != null) ? item.ChMemberno : string.Empty, //会员卡号
                        MemberNo = (item != null) ? item.ChMemberno : string.Empty, //会员卡号
                    };
                    modelDetails.Add(mDanGouPay);
                }

                // The gift row depends on the SendCheckout setting as well as on the platform
                // prefix checked above.
                if (_generalSetting.SendCheckout)
                {
                    var tempZPPayMode = paymodes.ToList().Find(x => x.Paymodeno == "ZP"); //赠送支付方式
                    // Find takes only the first dish whose ChDishno is exactly "DIS0000".
                    tempOrderDishModel =
                        orderMasterModel.Tables[0].OrderDishes.ToList().Find(x => "DIS0000".Equals(x.ChDishno));
                    if (tempOrderDishModel != null)
                    {
                        // Every DIS0000 line is removed from the first table, not just the one
                        // found. The removal happens even when its price is zero and no gift row
                        // is then created.
                        orderMasterModel.Tables[0].OrderDishes =
                            orderMasterModel.Tables[0].OrderDishes.Where(X => !X.ChDishno.Equals("DIS0000")).ToList();
                        // Only the price of the first DIS0000 line is used. For example, a
                        // NumPrice of 8 gives a ZP row with Face, Payamount and RealAmount all set
                        // to -8.
                        var giftValue = tempOrderDishModel.NumPrice;
                        if (giftValue != 0)
                        {
                            //赠送支付方式
                            CheckoutDetailModel giftPay = new CheckoutDetailModel()
                            {
                                Payno = payNo,
                                PayMode = tempZPPayMode,
                                PayName = tempZPPayMode == null ? "" : tempZPPayMode.Paymode,
                                Computer = Computer.Instance.ComputerName,
                                PosNo = ClientConfig.Current.PosNo,
                                DtOperdate = DateTime.Now,
                                Face = (giftValue == 0) ? giftValue : -giftValue,
                                FlowID = 1,
                                OperID = operId, //经办员
                                Payamount = -giftValue, //支付款项
                                RealAmount = -giftValue, //实付款项
                                PayModeNo = "ZP", //支付方式编号
                                Rate = 1,
                                Kind = "U",
                                Upflag = "N",

                                ChangeRmb = 0,//找零
                                CardRemain = (item != null) ? (item.Cardremain.HasValue ? item.Cardremain.Value : 0) : 0, //会员卡余额
                                CardPoint = (item != null) ? (item.Cardpoint.HasValue ? item.Cardpoint.Value : 0) : 0, //会员卡积分
                                Point = (item != null) ? (item.Point.HasValue ? item.Point.Value : 0) : 0, //积分

                                Memo = string.Empty,
                                Cardno = (item != null) ? item.ChMemberno : string.Empty, //会员卡号
                                MemberNo = (item != null) ? item.ChMemberno : string.Empty, //会员卡号
                            };
                            // This row carries a negative amount, unlike the main and discount
                            // rows, which are positive.
                            modelDetails.Add(giftPay);
                        }
                    }
                }
            }

            #endregion


            #region 单头结账

            // A new CommonService is created on each call and is used only to find the business
            // type.
            CommonService cService = new CommonService();
            //结账相关变量
            checkoutMasterModel.Payno = payNo;  //付款号
            // DetermineBusyType is called with both arguments null, and its result is stored as
            // the record's business type.
            checkoutMasterModel.Bustype = cService.DetermineBusyType(null, null); //营业状态类型
            // The member flag follows the same rule as Hqflag on the main row: "Y" only when
            // ChMemberno is non-empty.
            checkoutMasterModel.Hq = (item != null) ? (String.IsNullOrEmpty(item.ChMemberno) ? "N" : "Y") : ("N"); ; //会员标志
            checkoutMasterModel.MemberNo = (item != null) ? item.ChMemberno : string.Empty; ; //会员卡号

            // Assigning the list replaces any details the master already held, so the master ends
            // up with only the one to three rows built in this call.
            checkoutMasterModel.Details = modelDetails;

            #endregion

        }

        /// <summary>
        /// 转化来源
        /// </summary>
        /// <param name="source"></param>
        private string ConvertSource(string source)
        {
            // The match is exact and case-sensitive. Null, lowercase or unknown codes fall to the
            // default takeout label. "WO" and "WS" have labels here even though
            // GenerateCheckoutInfo never picks them as pay-mode codes.
            switch (source)
            {
                case "MT": return "美团外卖";
                case "EL": return "饿了么";
                case "BD": return "百度外卖";
                case "WO": return "扫码订单";
                case "WS": return "微订单";
                case "KB": return "口碑订单";
                default: return "外卖单";
            }
        }

        /// <summary>
        /// 对点单属性和限制进行验证
        /// </summary>
        /// <returns></returns>
        internal bool CheckOrderDishDishWarn(DishWarnModel dishWarn, DishModel dishModel, decimal saleNum)
        {
            bool bcheckResult = true;
            return bcheckResult;
        }
    }
}
