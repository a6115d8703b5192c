/*
 * Prepares customer orders from the H5, hotel-table and special channels by checking dish remarks,
 * expanding dishes, totalling amounts and applying a multiplier factor, and returns the order to
 * its caller. The save paths share a sequence: GetOrderDishRemarks first, then either
 * GenerateOrderDishesForEat with the Sum_amount calls or CalculateOrder.CalculateFactor. The
 * temporary-save paths finish by clearing Remarks, setting IntOrderStatus to 0 and replacing
 * OrderDishes with noCancelProject. The code reads shop parameters through BasicSystem.ServiceAPI
 * and PubParameter, using the shared CurrentLoginToken, SysShopID and error members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using EVMETOR.Middleware.Models;
using JalviNo.Dinner.MobileShop.ClientMiddleware.Common;
using System.Collections;
using EVMETOR.Core;
using JalviNo.Dinner.MobileShop.ClientMiddleware;
using JalviNo.Dinner.MobileShop.ClientMiddleware.Store;
using EVMETOR.Middleware.Utils;
using EVMETOR.Middleware.Models.Pos;

namespace EVMETOR.MobileShop.Service
{
    /// <summary>
    /// 订单业务处理服务
    /// </summary>
    public partial class OrderServices : IOrderServices
    {

        #region 添加订单


        private OrderTempTableModel SaveOrderModelForH5(OrderTempTableModel order)
        {
            // Remarks are checked before the dishes are expanded, so the later steps work on the
            // order object that GetOrderDishRemarks returns.
            order = GetOrderDishRemarks(order);

            //订单明细计算
            GenerateOrderDishesForEat(order);

            //订单金额计算
            Decimal preferential;
            // The order is totalled once before the multiplier is looked up, and again after
            // MultiplierFactor is set; the preferential value from the lookup is not used later in
            // this method.
            order.Sum_amount_En(all: true);
            //新系数
            IoMultiplierProjectModel ioPro = new IoMultiplierProjectModel();
            IOMultiplierManage ioManage = new IOMultiplierManage(CurrentLoginToken, SysShopID);
            ioPro = ioManage.GetMultiIOProjectFactorModelForH5(order, out preferential);
            order.MultiplierFactor = ioPro.MultiFactor;

            order.Sum_amount(safePayment: true);
            order.IsFixPrice = IsFixPrice(order);


            return order;
        }

        #region 顾客桌子订单

        #region company

        private OrderTempTableModel HelpGenerateOrderForH5(OrderTempTableModel order)
        {

            /*
          * 新增三个没用的信息
          */

            order.IntRole = 0;
            // IntRole, IntCurrency and IntPersonnum are given fixed starting values; IntPersonnum
            // is overwritten below when a current person count exists.
            order.IntCurrency = 1;
            //订单扩展表新增字段
            order.IntPersonnum = 0;

            //店铺参数判断，餐饮酒店打印选项
            if (SysShopID == "" || SysShopID == null)
            {
                // An empty or null shop code falls back to Parameters.ShopCode, which the
                // parameter and table lookups below then use.
                SysShopID = Parameters.ShopCode;
            }
            // Print5Count and OutCount are always set as a 1/0 pair: 1/0 only for a handset whose
            // Y_YS_Y_DIANCAN_PRINT5 value is "Y", and 0/1 for every other case, including a
            // missing parameter.
            if (CurrentDeviceType == OperatedDeviceType.Handset)
            {
                var qprint5 = BasicSystem.ServiceAPI.GetStoreUsePara(CurrentLoginToken, out error, SysShopID, "Y_YS_Y_DIANCAN_PRINT5");
                if (qprint5 != null && qprint5.Paravalue == "Y")
                {
                    order.Print5Count = 1;
                    order.OutCount = 0;
                }
                else
                {
                    order.Print5Count = 0;
                    order.OutCount = 1;
                }
            }
            else
            {
                order.Print5Count = 0;
                order.OutCount = 1;
            }
            //设置订单人数
            if (order.CurOrderPersonCount != null)
            {
                order.IntPersonnum = order.CurOrderPersonCount;
            }

            // A missing table number defaults to "0001", so the int.Parse in the order-number call
            // below has a value to read.
            if (order.ChTableno == null)
            {
                order.ChTableno = "0001";
            }

            if (CurrentHotelCustomerType == HotelCustomerType.OrderingCustomersTable)
            {
                try
                {
                    var tno = order.ChTableno;
                    // Only when TryDec gives 0 for the table number is the table looked up; a
                    // found VchTableNO replaces it, otherwise the original text is kept.
                    if (TryDec(tno) == 0)
                    {
                        TableInfoModel tableinfo = BasicSystem.ServiceAPI.GetTableInfoModel(CurrentLoginToken, out error, SysShopID, order.ChTableno);
                        if (tableinfo != null && !string.IsNullOrEmpty(tableinfo.VchTableNO))
                        {
                            order.ChTableno = tableinfo.VchTableNO;
                        }
                        else
                        {
                            order.ChTableno = tno;
                        }
                    }
                }
                catch (Exception e)
                {
                    throw (e);
                }
            }
        
            AssignOrder(order);
            // int.Parse throws FormatException if ChTableno is not an integer string, so the order
            // number is generated only from a numeric table number.
            order.ChOrderno = OrderNoUtil.GenerateStoreOrderNO(CurrentHotelCustomerType, int.Parse(order.ChTableno), Parameters.ShopCode);
            return order;
        }

        #endregion

        /// <summary>
        /// 设置消费模式
        /// </summary>
        /// <param name="order"></param>
        public void SetConsumptionMode(OrderTempTableModel order)
        {
            if (!string.IsNullOrEmpty(order.ChMeno))
            {
                // Counts the quantity of dishes whose kitchen is not "1000"; for example,
                // quantities 2 and 3 in kitchen "N" plus 1 in "1000" give 5.
                int Int_OrderNum = (from x in order.OrderDishes where x.ChKitchen != "1000" select x.NumNum).Sum();
                TableInfoModel tableInfo = BasicSystem.ServiceAPI.GetTableInfoModel(CurrentLoginToken, out error, SysShopID, order.ChTableno);
                // With enough residual capacity the order is marked 0; a null table goes to the
                // else branch.
                if (tableInfo != null && tableInfo.IntResidual >= Int_OrderNum)
                {
                    order.IntInorout = 0;
                }
                else
                {
                    // Only when setting AM10049 has IntValue 1 is the order marked 1; otherwise
                    // IntInorout keeps its existing value.
                    ModelSetting settingModel = BasicSystem.ServiceAPI.GetDayOperDays(CurrentLoginToken, out error, "AM10049", SysShopID);

                    if (settingModel != null && settingModel.IntValue == 1)
                    {
                        order.IntInorout = 1;
                        
                    }
                }

            }
           
        }


        #endregion


        #region 临时订单


        /// <summary>
        /// 保存订单临时数据
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public OrderTempTableModel SaveOrderTempTableModelForH5(OrderTempTableModel order)
        {
            //验证备注
            order = GetOrderDishRemarks(order);
            var calculate = new CalculateOrder(order);
            //新系数
            IoMultiplierProjectModel ioPro = new IoMultiplierProjectModel();
            IOMultiplierManage ioManage = new IOMultiplierManage(CurrentLoginToken, SysShopID);
          
            // A fresh multiplier model and a null argument go to CalculateFactor, and its returned
            // order replaces the local one before the fields below are reset.
            order = calculate.CalculateFactor(CurrentMember,CurrentPaymentType,ioPro,null,ioManage);

            order.Remarks = "";
            order.IntOrderStatus = 0;
            // Only the non-cancelled dishes are returned to the caller.
            order.OrderDishes = order.noCancelProject;

            return order;
        }
        /// <summary>
        /// 桌子订款点单酒店版
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public OrderTempTableModel SupplyHotelTableOrderForH5(OrderTempTableModel order)
        {
            //验证备注
            order = GetOrderDishRemarks(order);

            bool isConfirm;
            //保存订单临时表
            order = DishUpdate_CRUD(order, out isConfirm);
            // When DishUpdate_CRUD reports no confirmation, the order is returned as it stands,
            // without calculating the factor or resetting the fields.
            if (isConfirm == false)
            {
                return order;
            }
            var calculate = new CalculateOrder(order);
            //新系数
            IoMultiplierProjectModel ioPro = new IoMultiplierProjectModel();
            IOMultiplierManage ioManage = new IOMultiplierManage(CurrentLoginToken, SysShopID);
            order = calculate.CalculateFactor(CurrentMember, CurrentPaymentType, ioPro, null, ioManage);

            order.Remarks = "";
            order.IntOrderStatus = 0;
            order.OrderDishes = order.noCancelProject;
            return order;
        }

        #endregion

        /// <summary>
        /// 下载临时订单
        /// </summary>
        public OrderTempTableModel DownloadOrderTempTable(string orderno)
        {
            // Unlike the other lookups here, this one uses CurrentShopId rather than SysShopID.
            return BasicSystem.OrderAPI.GetOrderNewTempTableInfo(CurrentLoginToken, out error, CurrentShopId, orderno);
        }

        /// <summary>
        /// 房间点单专用
        /// </summary>
        /// <param name="order"></param>
        public void CalculateOrderDishesForH5(OrderTempTableModel order)
        {

            GenerateOrderDishesForEat(order);   //订单明细计算

            // ReCalculate runs between expanding the dishes and the two totalling calls, so the
            // totals see its changes.
            ReCalculate(order);

            order.Sum_amount_En(all: true);     //订单金额计算
            order.Sum_amount(safePayment: true);
            order.IsFixPrice = IsFixPrice(order);
        }
        /// <summary>
        /// 专版 临时单据
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public OrderTempTableModel SaveOrderTempTableModelForLp(OrderTempTableModel order)
        {
            //验证备注
            order = GetOrderDishRemarks(order);

            //订单菜品明细拆份
            GenerateOrderDishesForEat(order);

            // Member pricing is applied only when the current operator is the WeChat station
            // control ID; CurrentMember is dereferenced, so a member must be set in that case.
            if (CurrentOperatorID.Equals(Parameters.StationControlIDWechat))
            {
                OrderDishModel d;
                int i;
                // ChKitchen is compared with Equals, so each dish needs a non-null kitchen code;
                // dishes in kitchen "1000" are left unchanged.
                var ts = order.OrderDishes.Where(p => !p.ChKitchen.Equals("1000"));
                for (i = 0; i < ts.Count(); i++)
                {
                    d = ts.ElementAt(i); ;
                    d.ChMemberno = CurrentMember.Memberno;
                    d.IfMemberPrice = true;
                    // A discount that cannot be converted becomes 0.
                    d.IntDiscount = CurrentMember.DisCount.TryInt(0);
                    d.ChSpecialflagM = "N";
                    d.isPlusPrice = true;
                }
            }

            order.Sum_amount_En(all: true);
            order.Remarks = "";
            order.IntOrderStatus = 0;
            order.OrderDishes = order.noCancelProject;

            return order;
        } 


        /// <summary>
        /// 是否一口价订单菜品确认
        /// </summary>
        /// <param name="order"></param>
        private Boolean IsFixPrice(OrderTempTableModel order) {

            // Returns true when the total price of kitchen "N" dishes is greater than the fixed
            // price times the number of complete groups. It returns false for an empty or null
            // list, or when either parameter is missing, not numeric or zero.
            var allOrderDishes = order.noCancelProject;

            int iNum = 0, sumNum = 0;
            decimal fixPrice = 0, allPrice = 0;
            if (allOrderDishes != null && allOrderDishes.Count > 0)
            {
                if (decimal.TryParse(PubParameter.GeItemParaValue(CurrentLoginToken, SysShopID, "Y_YS_N_DIANCAN_YIKOUJIA_PRICE"), out fixPrice) && fixPrice != 0)
                {
                    if (int.TryParse(PubParameter.GeItemParaValue(CurrentLoginToken, SysShopID, "Y_YS_N_DIANCAN_YIKOUJIA_NUM"), out iNum) && iNum != 0)
                    {
                        allOrderDishes.ForEach(c =>
                        {
                            if ("N".Equals(c.ChKitchen))
                            {
                                sumNum += c.NumNum;
                                allPrice += c.NumNum * c.NumPrice;
                            }

                        });

                        // Integer division drops the remainder: with fixPrice 100, iNum 4, 10
                        // dishes and allPrice 450, avgNum is 2, the threshold is 200 and the
                        // result is true. With fewer than iNum dishes, avgNum is 0, so any
                        // positive total returns true.
                        var avgNum = sumNum / iNum;
                        if (allPrice > (avgNum * fixPrice))
                        {
                            return true;

                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 业务验证
        /// </summary>
        /// <param name="mdl"></param>
        /// <returns></returns>
        public bool Verify(OrderTempTableModel mdl)
        {
            return true;
        }

        #region 购物车数据整理
        /// <summary>
        /// 替换购物车临时餐桌
        /// </summary>
        public Decimal SupplyShoppingCartTableForH5(IList<OrderTempTableModel> orders)
        {
            decimal mealPrice = 0;
            foreach (var order in orders)
            {
                if (order != null)
                {
                    // The free flags are resolved first, and the simplified dish list then
                    // replaces OrderDishes on the order.
                    var orderDishModels = GetIsFreeFlagByOrderDish(order.OrderDishes);

                    //订单菜品明细拆份
                    order.OrderDishes = GetSimpleOrderDishesShoppingCart(orderDishModels);

                    // The meal price comes from the first non-null order whose MealPrice parses to
                    // a non-zero value; later orders do not change it. decimal.Parse throws on
                    // text that is not a number.
                    if (mealPrice == 0)
                    {
                        mealPrice = decimal.Parse(order.MealPrice);
                    }
                }
            }
            return mealPrice;
        }

        private OrderDishProjectModel GetProject(OrderTempTableModel order)
        {
            // Builds a project from the order through an OrderCounter and returns CreateProject's
            // result.
            var counter = new OrderCounter(order);

            return counter.CreateProject();
        }
        #endregion
        #endregion
    }
}
