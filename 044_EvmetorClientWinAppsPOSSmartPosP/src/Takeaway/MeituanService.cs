/*
 * Converts a Meituan takeaway order JSON into the POS Bill shape and returns it as a JObject.
 * ConvertToBill looks up each ordered food in the local item table by its app_food_code and builds
 * one sale line per item found, with nested lines for package components. It then sums the order's
 * extra charges into one negative discount line, using the item that GetMeituanItem finds. Last,
 * it adds a single payment line in the mode returned by GetPaymentByCode("MEITUAN"). Every lookup
 * reads the tenant or user data from SysEnvironment.LoginData, so a login must already exist.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.ServiceMode;
using Evmetor.Client.WinApps.POS.ServiceMode.BaseInfo;
using Evmetor.Client.WinApps.POS.ServiceMode.BizCom;
using Evmetor.Client.WinApps.POS.ServiceMode.Order;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Security;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.PayMode;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Takeaway
{
    /// <summary>
    /// 美团同步接口Service
    /// </summary>
    public class MeituanService
    {
        /// <summary>
        /// A null order returns a serialized default Bill with no sale or pay lines. Numeric fields
        /// are read with decimal.Parse on the token's string form, so a missing key or a
        /// non-numeric value throws to the caller.
        /// </summary>
        public JObject ConvertToBill(JObject order)
        {
            var bill = new Bill();
            try
            {
                if (order != null)
                {
                    //订单详情
                    var orderDetail = order["orderDetail"];
                    bill.SaleWay = PosSaleWay.RETURN;
                    bill.CardNo = "";
                    bill.SaleMoney = decimal.Parse(order["total"].ToString()); 
                    bill.IsTakeAway = true;
                    bill.OperatorCode = SysEnvironment.LoginData.OperatorData.UserCode;
                    bill.OperDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    bill.BillNo = order["orderIdView"].ToString();
                    bill.ClientCode = SysEnvironment.LoginData.OperatorData.ClientCode;
                    bill.CustNum = 1; 
                    var posSaleFlow = new List<SaleFlow>();
                    // A single counter numbers parents, package components and the discount line
                    // in one sequence. Example: a package with two components takes row 1, its
                    // components take rows 2 and 3, and the next item starts at 4.
                    int rowno = 1;
                    foreach (var item in orderDetail)
                    {
                        SaleFlow salflow = new SaleFlow();
                        salflow.RowNo = (short)rowno;
                        // The counter advances before the lookup, so an order line whose item is
                        // not found is dropped but still uses up a row number.
                        rowno++;
                        LocalMode.BaseInfo.Item.ItemQuery itemQuery = new LocalMode.BaseInfo.Item.ItemQuery();
                        itemQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                        // The explicit long cast throws if app_food_code is not numeric.
                        itemQuery.ItemId = (long)item["app_food_code"];
                        itemQuery.IsAttachChildItem = "1";
                        itemQuery.IsAttachProperty = "1";
                        var result = new LocalDAL.BaseInfo.Item.ItemDao().SelectById(itemQuery);
                        if (result != null && result.Data != null)
                        {
                            var data = result.Data;
                            // A found item that has child items is treated as a package: each
                            // child becomes a component line nested under PackageDetails rather
                            // than added to posSaleFlow.
                            if (data.ChildItems != null && data.ChildItems.Count > 0)
                            {
                                salflow.ItemSaleType = SaleFlowItemSaleType.IsPackage;
                                salflow.PackageDetails = new List<SaleFlow>();
                                foreach (var child in data.ChildItems)
                                {
                                    var childSaleFlow = new SaleFlow();
                                    childSaleFlow.RowNo = (short)rowno;
                                    // Convert.ToString with base 16 gives lowercase hex; for
                                    // example, ItemId 255 becomes "ff".
                                    childSaleFlow.HexItemId = Convert.ToString(child.ItemId, 16);
                                    childSaleFlow.ItemId = child.ItemId;
                                    childSaleFlow.ItemCode = child.ItemCode;
                                    // The component quantity is scaled by the ordered quantity;
                                    // for example, a PackageQuantity of 2 with an order quantity
                                    // of 3 gives 6.
                                    childSaleFlow.Qty = child.PackageQuantity * decimal.Parse(item["quantity"].ToString());
                                    childSaleFlow.ItemSaleType = SaleFlowItemSaleType.AsPackage;
                                    childSaleFlow.ItemName = child.ItemName;
                                    childSaleFlow.UnitName = child.UnitName;
                                    salflow.PackageDetails.Add(childSaleFlow);
                                    rowno++;
                                }
                            }
                            else
                            {
                                salflow.ItemType = ItemItemType.General;
                                salflow.ItemSaleType = SaleFlowItemSaleType.General;
                                salflow.ItemName = data.ItemName;
                                salflow.UnitName = data.UnitName;
                            }
                            salflow.HexItemId = Convert.ToString(data.ItemId, 16);
                            salflow.ItemId = data.ItemId;
                            salflow.ItemCode = data.ItemCode;
                            // The original price comes from the local retail price, while price,
                            // quantity and amount come from the Meituan order. Any difference
                            // between them stays visible on the line.
                            salflow.OriginalPrice = data.PriceData.RetailPrice;
                            salflow.Price = decimal.Parse(item["price"].ToString());
                            salflow.Qty = decimal.Parse(item["quantity"].ToString());
                            salflow.Amount = decimal.Parse(item["sale_money"].ToString()); 

                            salflow.DiscountType = PosDiscountType.None;
                            posSaleFlow.Add(salflow);
                        }
                    }
                    // Counting the extras token throws if orderExtras is absent. An empty array
                    // skips the discount line entirely.
                    if (order["orderExtras"].Count() > 0)
                    {
                        // Without the local discount item, no discount line is added even when
                        // extra charges exist.
                        var meituanItem = GetMeituanItem();
                        if (meituanItem != null)
                        {
                            decimal totalAmount = 0;
                            foreach (var child in order["orderExtras"])
                            {
                                // Sums both charge fields across all extras. For example, extras
                                // (1.5, 2) and (0.5, 0) give 4.0, which becomes a line with price
                                // and amount -4.0 and quantity 1.
                                totalAmount += decimal.Parse(child["mt_charge"].ToString()) + decimal.Parse(child["poi_charge"].ToString());
                            }
                            // A total of zero or less adds no line.
                            if (totalAmount > 0)
                            {
                                var itemSaleFlow = new SaleFlow();
                                itemSaleFlow.ItemId = meituanItem.ItemId;
                                itemSaleFlow.ItemCode = meituanItem.ItemCode;
                                itemSaleFlow.OriginalPrice = -totalAmount;
                                itemSaleFlow.Price = -totalAmount;
                                itemSaleFlow.Qty = 1;
                                itemSaleFlow.Amount = -totalAmount;
                                itemSaleFlow.DiscountType = PosDiscountType.None;
                                itemSaleFlow.ItemType = ItemItemType.DiscountItem;
                                itemSaleFlow.ItemSaleType = SaleFlowItemSaleType.DiscountItem;
                                itemSaleFlow.ItemName = meituanItem.ItemName;
                                itemSaleFlow.UnitName = meituanItem.UnitName;
                                itemSaleFlow.RowNo = (short)rowno;
                                rowno++;
                                posSaleFlow.Add(itemSaleFlow);
                            }
                        }
                    }

                    //支付明细
                    var posPayFlow = new List<PayFlow>();
                    // Only one pay line is created, for the full order total, whatever the sale
                    // lines sum to.
                    var payment = GetPaymentByCode("MEITUAN");
                    var payflow = new PayFlow();
                    payflow.PayFlag = PosPayFlag.Pay;
                    payflow.CurrencyId = payment.CurrencyId;
                    payflow.CurrencyRate = payment.CurrencyRate;
                    payflow.PayAmt = decimal.Parse(order["total"].ToString());
                    payflow.PaymentCode = payment.PayModeCode;
                    payflow.PaymentName = payment.PayModeName;
                    payflow.PaymentId = payment.PayModeId;
                    posPayFlow.Add(payflow);

                    bill.SaleFlows = posSaleFlow;
                    bill.PayFlows = posPayFlow;
                }
            }
            catch (Exception ex)
            {
                // Rethrows the original exception unchanged, so callers see every parse or lookup
                // failure.
                throw;
            }

            return JObject.FromObject(bill);
        }

        /// <summary>
        /// 查询美团优惠品码
        /// </summary>
        public ItemData GetMeituanItem()
        {

            // Selects the discount item by a fixed code and name in a raw SQL filter. The first
            // match is returned, or null when none exists.
            ItemQuery query = new ItemQuery();
            query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            query.Where = " a.Code ='MTYH' and a.Name ='美团优惠' ";
            query.IsAttachChildItem = "1";
            query.IsAttachProperty = "1";
            var result = new ItemDao().Select(query);
            return result.Data.FirstOrDefault();

        }

        public PayModeData GetPaymentByCode(string Code)
        {


            PayModeQuery query = new PayModeQuery();
            // Single quotes in the code are doubled before being placed in the SQL literal, and a
            // null code becomes an empty string. For example, O'K becomes O''K. The first matching
            // pay mode is returned, or null.
            query.Where = $" Code = '{(Code ?? "").Replace("'", "''")}' ";
            var result = new PayModeDao().Select(query);
            return result.Data.FirstOrDefault();
        }

    }
}
