using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EVMETOR.Client.Common;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys.SysSettingModel;

namespace EVMETOR.AutoOrder.UCControl
{
    public partial class UCMemberPay
    {
        /// <summary>
        /// 当前电子券的折扣(减免的百分数,如 15 即八五折);未选券或券无金额时为空
        /// </summary>
        private string[] strZkList
        {
            get
            {
                return _CurSelectedTicketModel == null || _CurSelectedTicketModel.Amount <= 0
                    ? new string[0] : new[] { _CurSelectedTicketModel.Amount.ToString("0") };
            }
        }

        /// <summary>
        /// 单笔小票折扣券的折扣率(0.85 即八五折),按券的减免百分数算
        /// </summary>
        private decimal GetDiscountQty()
        {
            return (100 - _CurSelectedTicketModel.Amount) / 100;
        }
    }

    /// <summary>
    /// 自助点餐的会员结账:由已点菜品得订单,由订单得结账单
    /// </summary>
    public static class ConvertOrderToSale
    {
        /// <summary>
        /// 已点菜品作一张自助点餐订单(一个台位 Q000)
        /// </summary>
        public static OrderMasterModel ConvertDishesToOrder(List<OrderDishModel> dishes)
        {
            var order = new OrderMasterModel { OperDate = DateTime.Now };
            order.Tables.Add(new OrderTableModel
            {
                TableNo = "Q000",
                TableName = "Q000",
                Person = 1,
                DtOperdate = DateTime.Now,
                Upflag = "N",
                State = "1",
                OrderDishes = dishes,
                Cost = dishes.Sum(o => (o.NumNum - o.NumBack) * o.NumPrice + o.NumPriceAdd)
            });
            return order;
        }

        /// <summary>
        /// 订单的结账单:vipPrice 时有会员价(低于售价)的菜按会员价;jzprice 为调用方是否按会计价,
        /// 自助点餐的菜品价即应收价,不另换算
        /// </summary>
        public static CheckoutMasterModel ConvertOrderToCheckout(OrderMasterModel order, bool jzprice, CashierSettingModel setting, bool vipPrice = false)
        {
            if (vipPrice)
            {
                foreach (var dish in order.Tables.SelectMany(t => t.OrderDishes).Where(d => d.NumVipPrice > 0 && d.NumVipPrice < d.NumPrice))
                {
                    dish.NumPrice = dish.NumVipPrice;
                }
            }
            var checkout = new CheckoutMasterModel
            {
                DtOperdate = DateTime.Now,
                State = "Y",
                Upflag = "N",
                Giftflag = "N",
                PosNo = ClientConfig.Current.PosNo
            };
            checkout.Calcuate(order, setting);
            checkout.Due = checkout.Cost - checkout.Present - checkout.Discount - checkout.Wipe - checkout.Allowance;
            checkout.NumRepast = checkout.Due;
            return checkout;
        }

        /// <summary>
        /// 门店的收银参数(selrofen_sys_rank_pub:Rank_Pub 参数类别,pub_Value 值:c 积分抵现比例,f 抹零券金额);门店未设置时为空表
        /// </summary>
        public static DataTable GetDataSourceDataTable(this CashierSettingModel setting, string branchNo)
        {
            using (var db = new PGSqlHelper(GlobalConfig.Current.PGSQLConnectionStrings))
            {
                return db.ExecuteQueryAsDataTable("select Rank_Pub, pub_Value from selrofen_sys_rank_pub where ch_branchno = @branchno", CommandType.Text,
                    db.CreateParameter("@branchno", branchNo ?? ""));
            }
        }
    }

    /// <summary>
    /// 套餐订单金额
    /// </summary>
    public static class XsOrder
    {
        /// <summary>
        /// 套餐订单中不计赠送菜的菜金
        /// </summary>
        public static decimal TcSLWithoutGiftAmt(OrderMasterModel order)
        {
            return order.Tables.SelectMany(t => t.OrderDishes)
                .Where(d => !"Y".Equals(d.ChPresentflag))
                .Sum(d => (d.NumNum - d.NumBack) * d.NumPrice);
        }
    }
}
