/*
 * Turns each takeout order waiting in the temporary order queue into a payment package for the
 * mobile shop client. The constructor creates remote service proxies and loads the cashier, order,
 * general and mobile pay settings for the configured POS, and the method below reads those stored
 * snapshots. NewTakeOutOrder reads the queue headers. For each header it builds a togo record,
 * copies that bill's dish lines, derives service charge lines from the order settings, computes
 * amounts through the order master service and narrows the offered pay modes. All packages are
 * collected into one list and returned inside an APIResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using Newtonsoft.Json;
using JalviNo.Dinner.MobileShop.ClientHost;
using JalviNo.Dinner.MobileShop.ClientService;
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.Business.Pos;
using EVMETOR.Core;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.Sys.SysSettingModel;
using EVMETOR.Middleware.Services;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Sys;

namespace EVMETOR.MobileShop.Service
{
    public partial class TakeOutService : JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface.ITakeOutService, JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface.IBaseBusiness
    {
        /// <summary>
        /// Remote service proxies, all created in the constructor; the method below calls them
        /// without null checks, so it relies on construction having completed.
        /// </summary>
        private IUTmpOrderdishQuService _uTmpOrderdishQuService;
        private IUTogoService _togoService;
        private IDishService _dishService;
        private IDishWarnService _dishWarnService;
        private ISysParameterService _parameterService;
        private IKitchenPrintService _kitchenPrintService;
        /// <summary>
        /// Setting snapshots filled in the constructor for ClientConfig.Current.PosNo; the method
        /// below reads these stored objects rather than asking the server again.
        /// </summary>
        private EVMETOR.Middleware.Models.Sys.SysSettingModel.GeneralSettingModel _generalSetting;
        private IDiningTableService _iTableService;
        private EVMETOR.Middleware.Models.Sys.SysSettingModel.OrderDishSettingModel _orderSetting;
        private EVMETOR.Middleware.Models.Sys.SysSettingModel.CashierSettingModel _cashSetting;
        private EVMETOR.Middleware.Models.Sys.SysSettingModel.MobilePaySettingModel _mobliePaySetting;
        private IOrderMasterService _orderMasterService;
        public IList<DishModel> AllDishes { get; set; }
        /// <summary>
        /// Starts as an empty list and is replaced by the server's table list during construction.
        /// </summary>
        List<DiningTableModel> diningTables = new List<DiningTableModel>();
        /// <summary>
        /// Order of steps matters: _parameterService and _iTableService are created before the
        /// lines that call them for the general setting, the tables and the order setting. Only the
        /// queue proxy and the mobile pay setting are given ClientConfig.Current.ServerAddress
        /// explicitly.
        /// </summary>
        public TakeOutService()
        {
            _uTmpOrderdishQuService = ServiceProxy.Create<IUTmpOrderdishQuService>(ClientConfig.Current.ServerAddress);
            _togoService = ServiceProxy.Create<IUTogoService>();
            _dishWarnService = ServiceProxy.Create<IDishWarnService>();
            _dishService = ServiceProxy.Create<IDishService>();
            _parameterService = ServiceProxy.Create<ISysParameterService>();
            _iTableService = ServiceProxy.Create<IDiningTableService>();
            _kitchenPrintService = ServiceProxy.Create<IKitchenPrintService>();
            // The mobile pay setting is keyed by server address plus POS number, while the cashier
            // setting is keyed by POS number alone.
            _mobliePaySetting = MobilePaySettingModel.GetMobilePaySetting(ClientConfig.Current.ServerAddress, ClientConfig.Current.PosNo);
            _cashSetting = CashierSettingModel.GetCashierSetting(ClientConfig.Current.PosNo);
            _generalSetting = _parameterService.GetGeneralSetting(ClientConfig.Current.PosNo);
            diningTables = _iTableService.GetTables();
            _orderSetting = _parameterService.GetOrderdishesSetting(ClientConfig.Current.PosNo);
            _orderMasterService = ServiceProxy.Create<IOrderMasterService>();
        }
        #region
        /// <summary>
        /// Returns one package per queued order. Data is an empty list when the queue lookup gives
        /// null or no rows. The uuid becomes TogoNo on every togo built in this call, and each dish
        /// and charge line copies it from its togo, so a package's lines point to its header by
        /// that number.
        /// </summary>
        public APIResult NewTakeOutOrder(string uuid)
        {
            object result;
            List<object> resultList = new List<object>();
            // Header query: empty bill-number bounds and true as the fifth argument, unlike the
            // per-bill query below, which passes the bill number twice and false.
            IList<UTmpOrderdishQuModel> uTmpOrderdishQus = _uTmpOrderdishQuService.SourceFilterUTmpOrderdishQuList(ClientConfig.Current.BranchNo, false, "", "", true, false, -1);
            if (uTmpOrderdishQus != null)
            {
                // ToList allows ForEach on the IList; each queued entry m yields exactly one
                // result object.
                uTmpOrderdishQus.ToList().ForEach(m =>
                {
                    //新的订单信息
                    UTogoModel newTogo = new UTogoModel();
                    newTogo.PosNo = ClientConfig.Current.PosNo;
                    newTogo.HandStatus = -1;
                    newTogo.MachineNo = ClientConfig.Current.PosNo;
                    newTogo.TogoNo = uuid;
                    newTogo.TogoType = m.TmpState;
                    newTogo.OperatedUser = Singleton<OperatorModel>.Instance.VchOperID;
                    newTogo.OperUserName = Singleton<OperatorModel>.Instance.VchOperator;
                    newTogo.TimeA = DateTime.Now;
                    newTogo.CustMobile = m.Mobile;
                    // Only null is tested. An empty Contact takes the else branch and becomes both
                    // CustNo and CustName, while null gives CustNo "00" and no name.
                    if (m.Contact == null)
                    {
                        
                        newTogo.CustNo = "00";
                        newTogo.CustName = null;
                    }
                    else
                    {

                        newTogo.CustNo = m.Contact;
                        newTogo.CustName = m.Contact;
                    }
                    newTogo.TogoState = 0;
                    // Totals are copied straight from the queue entry; nothing here recomputes
                    // them from the dish lines fetched below.
                    newTogo.SumDishNum = m.SumDishNum;
                    newTogo.SumPackPrice = m.SumPackPrice;
                    newTogo.SumPayAbleAmouts = m.SumPayAbleAmouts;
                    newTogo.SumPracticalBill = m.SumPracticalBill;
                    newTogo.SumTradingBoxNum = m.SumTradingBoxNum;
                    newTogo.SumTradingBoxPrice = m.SumTradingBoxPrice;
                    newTogo.SumTradingPriceFA = m.SumTradingPriceFA;
                    newTogo.SurplusAmounts = m.SurplusAmounts;
                    // A fresh GUID per togo, so togos built in one call differ here even though
                    // they share TogoNo.
                    newTogo.TogoUpdateID = Guid.NewGuid().ToString();
                    newTogo.MACPayTime = DateTime.Now;
                    // The order-dish flag starts as a single zero byte and the pay flag as "N",
                    // marking the togo as not yet ordered and not yet paid.
                    newTogo.OrderDishFlag = new byte[1] { 0 };
                    newTogo.ChPayflag = "N";
                    newTogo.BranchNo = ClientConfig.Current.BranchNo;
                    newTogo.PaySituation = "";
                    newTogo.PayTypeRalvibex = "0";
                    newTogo.PrePayType = m.PrePayType;
                    newTogo.DishPeopleRalvibex = m.DishPeopleRalvibex;
                    newTogo.ReceivePay = 0;
                    newTogo.CashPay = 0;
                    newTogo.ReturnPay = 0;
                    newTogo.PrintNum = 0;
                    newTogo.FinshFlag = 0;
                    newTogo.Lock = 0;
                    newTogo.OperationSource = 0;
                    // StandardCode stays unassigned unless CheckStandartCode is true.
                    if (ClientConfig.Current.CheckStandartCode == true)
                    {
                        newTogo.StandardCode = ClientConfig.Current.StandartCode;
                    }
                    newTogo.BranchName = ClientConfig.Current.OwnerBranch.VchCompany;
                    newTogo.CustomerRalvibex = "Zero";
                    newTogo.CustomerName = m.CustomerName;
                    // A null or empty note both become an empty string, so Remarks is not left
                    // null on this path.
                    if (String.IsNullOrEmpty(m.Note))
                    {
                        newTogo.Remarks = "";
                    }
                    else
                    {
                        newTogo.Remarks = m.Note;
                    }
                    //存储菜品的信息
                    List<OrderDishModel> newOrderDishes = new List<OrderDishModel>();
                    // Fetches the lines of m.Billno alone by passing it as both the lower and
                    // upper bill bound.
                    IList<UTmpOrderdishQuModel> orderDish = _uTmpOrderdishQuService.SourceFilterUTmpOrderdishQuList(ClientConfig.Current.BranchNo, false, m.Billno, m.Billno, false, false, -1);
                    if (orderDish != null)
                    {
                        orderDish.ToList().ForEach(n =>
                        {
                            // Each queue line maps to a new dish line stamped with the current
                            // POS, current operator, DishState 0 and its own DishOperationId.
                            // Several fields change names on the way: DishNum becomes NumNum, Unit
                            // becomes ChUnit, Reason becomes vch_reason and Dishno becomes
                            // ChDishno.
                            newOrderDishes.Add(new OrderDishModel()
                            {

                                BranchNo = n.BranchNo,
                                DishState = 0,
                                PosNo = ClientConfig.Current.PosNo,
                                TimeB = DateTime.Now,
                                DishName = n.DishName,
                                DishClass = n.DishClass,
                                IsTempDish = n.IsTempDish,
                                InvalidFlag = n.InvalidFlag,
                                NumNum = n.DishNum,
                                Price = n.Price,
                                ChUnit = n.Unit,
                                PricingNum = n.PricingNum,
                                PricingType = n.PricingType,
                                DishTSFState = n.DishTSFState,
                                BargainPrice = n.BargainPrice,
                                DishDisType = n.DishDisType,
                                vch_reason = n.Reason,
                                IsChange = n.IsChange,
                                PayFlag = n.Payflag,
                                BuffetDish = n.BuffetDish,
                                DishCsmType = n.DishCsmType,
                                TogoFlag = n.TogoFlag,
                                PrivilegeRate = n.PrivilegeRate,
                                VchOperID = Singleton<OperatorModel>.Instance.VchOperID,
                                ChDishno = n.Dishno,
                                SerialNo = n.SerialNo,
                                TogoNo = newTogo.TogoNo,
                                TotalPrice = n.TotalPrice,
                                RealPrices = n.RealPrices,
                                StandardCode = n.StandardCode,
                                DishOperationId = Guid.NewGuid().ToString()
                            }); ;
                        });
                    }
                    //存储服务费的信息
                    List<CheckoutDetailModel> chekDetail = new List<CheckoutDetailModel>();
                    // Charges are computed from the togo's SumRealPrice and SumPackPrice. Each
                    // returned detail is copied rather than reused, so every charge line carries
                    // this togo's number, desk "0", merge "0", PayFlag 0 and the current operator,
                    // time and POS.
                    IList<CheckoutDetailModel> serverChargeDetail = _orderSetting.ServiceChargeSetting.GetChargeDetailDic(newTogo.SumRealPrice, newTogo.SumPackPrice);
                    if (serverChargeDetail != null)
                    {
                        serverChargeDetail.ToList().ForEach(n =>
                        {
                            chekDetail.Add(new CheckoutDetailModel()
                            {
                                DeskNo = "0",
                                DishName = n.DishName,
                                ChargeItemNo = n.ChargeItemNo,
                                DishClass = n.DishClass,
                                InvalidFlag = n.InvalidFlag,
                                TogoNo = newTogo.TogoNo,
                                DishNum = n.DishNum,
                                Price = n.Price,
                                Unit = n.Unit,
                                PricingNum = n.PricingNum,
                                PricingType = n.PricingType,
                                BargainPrice = n.BargainPrice,
                                DishDisType = n.DishDisType,
                                PrivilegeRate = n.PrivilegeRate,
                                AppraisementNo = n.AppraisementNo,
                                AppraisementName = n.AppraisementName,
                                TotalPrice = n.TotalPrice,
                                RealPrice = n.RealPrice,
                                PracticalBill = n.PracticalBill,
                                OperID = Singleton<OperatorModel>.Instance.VchOperID,
                                OpeUserName = Singleton<OperatorModel>.Instance.VchOperator,
                                TimeA = DateTime.Now,
                                PosNo = ClientConfig.Current.PosNo,
                                PayFlag = 0,
                                BranchNo = ClientConfig.Current.BranchNo,
                                MergeNo = "0",
                                BuffetDish = 0,
                            });
                        });
                    }
                    //混合支付时，显示并处理没有第三方交易所需要的数据
                    List<PayModeModel> mixPayModes = _cashSetting.PayModels.FindAll(p => p.PayModeType != (decimal)PayModeEnum.Mix && p.PayModeType != (decimal)PayModeEnum.Coupons && p.PayModeType != (int)PayModeEnum.Check).ToList();
                    // The four slots are allocated but not filled here, so the result carries an
                    // array of four nulls.
                    string[] IntegralRecords = new string[4];//积分格式转换为json保存到trade里（MarketNo、CustomerNo、ConvertIntegral、SumIntegral）
                    //计算应收，优惠金额
                    var totalAble = _orderMasterService.GetPayModelForAmount(newTogo, newOrderDishes, chekDetail);
                    // PrePayType 1 keeps the Illness and FreeTaste modes in the offered list; any
                    // other value removes them from mixPayModes.
                    if (newTogo.PrePayType == 1)
                    {
                        var backModel = SettingUpDeskService.CalDeskFEModelNotCode(newTogo.SumPracticalBill, newTogo.SumRealPrice, ClientConfig.Current.PosNo, ClientConfig.Current.BranchNo);//优惠金额
                    }
                    else
                    {
                        mixPayModes.RemoveAll(p => p.PayModeType == (decimal)PayModeEnum.Illness || p.PayModeType == (decimal)PayModeEnum.FreeTaste);
                    }
                    //若找零金额大于0时（转换积分时，可能这位负数），将最后一条现金流水增加找零金额
                    if (totalAble.ReturnPay > 0)
                    {
                        // When the filtered list has several cash modes, FindLast picks the last
                        // one, and only that one receives the change amount.
                        var cashPay = mixPayModes.FindLast(p => p.PayModeType == (decimal)PayModeEnum.Cash);
                        // With no cash mode left after filtering, a new cash mode object labelled
                        // 现金 is created to hold the change amount.
                        if (cashPay == null)
                        {
                            cashPay = new PayModeModel() { PayModeType = (decimal)PayModeEnum.Cash, Paymode = "现金" };
                        }
                        // The change is added to the amount the mode already holds, so a cash mode
                        // with 20.00 and change 3.50 ends at 23.50.
                        cashPay.PayModeAmount += totalAble.ReturnPay;
                        // Rounds to two decimals by formatting with "f2" and parsing back. For
                        // example, 12.756 becomes the text "12.76" and then the value 12.76.
                        // Formatting and parsing both use the current culture, so the round trip
                        // keeps the value.
                        cashPay.PayModeAmount = decimal.Parse(cashPay.PayModeAmount.ToString("f2"));
                    }
                    //当应收金额=实收金额时选择支付方式后直接支付成功、否则分发页面
                    result = new
                    {
                        IsTakeOut = true,
                        IntegralRecords = IntegralRecords,
                        DeskPaymentId = "",
                        WeChatConfig = new { },
                        AliPayConfig = new { },
                        PayModes = mixPayModes,
                        DishesTotalPrice = newOrderDishes.Sum(o => o.TotalPrice),
                        ActualPay = newTogo.SumPayAbleAmouts,
                        define = _cashSetting.PayModels,
                        NeedVIPPay = 0,
                        Togo = newTogo,
                        OrderDish = newOrderDishes,
                        CheckDetail = chekDetail
                    };
                    // result is reassigned on every pass and added at once, so each list element
                    // is its own entry's package. In it, PayModes is the filtered list and define
                    // is the full cashier list. DeskPaymentId is empty and both pay configs are
                    // empty objects. DishesTotalPrice sums the copied lines' TotalPrice and is 0
                    // when the bill has no lines.
                    resultList.Add(result);
                });
            }

            // State is set to true on every return. No exception is caught here, so a failing
            // service call leaves this method as an exception rather than as a false state.
            return new APIResult() { State = true, Data = resultList };

        }
        #endregion

    }
}
