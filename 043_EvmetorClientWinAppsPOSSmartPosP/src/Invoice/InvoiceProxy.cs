/*
 * Produces an electronic invoice QR code image for a POS sale order or a takeaway order. It reuses
 * a stored invoice record for the same order number when one exists. Otherwise both
 * GetInvoiceQRcode overloads load the invoice settings for the logged-in tenant and branch unless
 * the caller passes them, and turn the order into an InvoiceParam. They then open the invoice
 * through InvoiceTool under a shared lock, save the returned QR URL as a record and fetch the
 * image. The image arrives as base64 and is decoded into an Image, and a successful decode bumps a
 * function-usage counter. The lock is static while the two DAOs belong to each instance, so
 * opening an invoice is serialized across all instances.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Invoice;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Invoice;
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.OtherSetting;
using System.Collections.Generic;
using System.Drawing;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.SmartLog;
using System.Linq;
using Evmetor.Client.WinApps.POS.Common.Invoice;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao.MeiTuan;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Invoice
{
    public class InvoiceProxy
    {
        /// <summary>
        /// Static so every InvoiceProxy instance waits on the same object; only the OpenInvoice
        /// calls are wrapped in it.
        /// </summary>
        public static object _lockHelper = new object();
        /// <summary>
        /// Read only by GetInvoiceSetData, filtered by the logged-in operator's tenant and branch.
        /// </summary>
        public InvoiceSetDao _invoiceSetDao = new InvoiceSetDao();
        /// <summary>
        /// Written after a successful OpenInvoice and read by order number, so a later request for
        /// the same order reuses the stored QR URL instead of opening again.
        /// </summary>
        public InvoiceRecordDao _invoiceRecordDao = new InvoiceRecordDao();
        /// <summary>
        ///  输入的发票
        /// </summary>
        /// <param name="saleOrderData"></param>
        /// <returns></returns>
        public SQLResult<Image> GetInvoiceQRcode(SaleOrderData saleOrderData,InvoiceSetData invoiceSetData =null)
        {
            // Holds the OpenInvoice response first and is then overwritten by the GetInvoiceImage
            // response, so its ResData changes meaning midway.
            InvoiceResult result = new InvoiceResult();
            // Returning this untouched, with no Data and no ErrMessage set, is how every "nothing
            // to print" case (module off, setting off, no order number) reaches the caller.
            SQLResult<Image> sQLResult = new SQLResult<Image>();
            // Settings passed in by the caller skip the database read entirely.
            if (invoiceSetData == null)
            {
                var invoiceSetDataResult = GetInvoiceSetData();
                if (!string.IsNullOrEmpty(invoiceSetDataResult.ErrMessage))
                {
                    sQLResult.ErrMessage = invoiceSetDataResult.ErrMessage;
                    return sQLResult;
                }
                // No settings row for this tenant and branch means the module is not enabled,
                // which is not reported as an error.
                if (invoiceSetDataResult.Data == null)
                {
                    // 模块没有启用
                    return sQLResult;
                }
                invoiceSetData = invoiceSetDataResult.Data;
            }
            // Only the exact string "Y" enables printing here; null, "N" or lowercase values all
            // return the empty result.
            if (invoiceSetData.IsPrintCheckOut != "Y")
            {
                return sQLResult;
            }
            // InvoiceType 1 hands the whole request to EvmetorInvoiceProxy; its error text is cut
            // to at most 50 characters.
            if (invoiceSetData.InvoiceType == 1)
            {
                EvmetorInvoiceProxy evmetorInvoiceProxy = new EvmetorInvoiceProxy();
                sQLResult = evmetorInvoiceProxy.GetInvoice(saleOrderData, invoiceSetData);
                // With a null ErrMessage the lifted comparison is false, so Substring never runs
                // on null; an 80-character message keeps its first 50 characters.
                if (sQLResult.ErrMessage?.Length > 50)
                {
                    sQLResult.ErrMessage = sQLResult.ErrMessage.Substring(0, 50);
                }
                return sQLResult;
            }
            else
            {
                var resultData = GetInvoiceRecordData(saleOrderData.OrderNo);
                // The record lookup above has already run, but an empty order number still ends
                // here with an empty result, even if that lookup found something.
                if (string.IsNullOrEmpty(saleOrderData.OrderNo))
                {
                    return sQLResult;
                }
                if (!string.IsNullOrEmpty(resultData.ErrMessage))
                {
                    sQLResult.ErrMessage = resultData.ErrMessage;
                    return sQLResult;
                }
                // No stored record means this order has not been invoiced yet; the else branch
                // below only re-fetches the image from the saved URL.
                if (resultData.Data == null)
                {
                    var isTakeaway = false;
                    // Only orders from these sources are treated as takeaway and gated by
                    // IsPrintTakeaway; any other FromType is invoiced as a normal sale.
                    if (saleOrderData.FromType == OrderFromType.MeiTuan
                        || saleOrderData.FromType == OrderFromType.Meituan2
                        || saleOrderData.FromType == OrderFromType.Eleme
                        || saleOrderData.FromType == OrderFromType.TakeawayTuanz

                        || saleOrderData.FromType == OrderFromType.Baidu
                        || saleOrderData.FromType == OrderFromType.Jdddsh
                        || saleOrderData.FromType == OrderFromType.Eleme_old

                        || saleOrderData.FromType == OrderFromType.Baidu_old
                        || saleOrderData.FromType == OrderFromType.Takeaway)
                    {
                        // Only "N" disables takeaway invoices; null or any other value lets them
                        // through, which is the opposite of the IsPrintCheckOut check that
                        // requires "Y".
                        if (invoiceSetData.IsPrintTakeaway == "N")
                        {
                            return sQLResult;
                        }

                        // The flag only matters in SaleOrderDataToInvoiceParam when details are
                        // not submitted, where it swaps the total for OriginalAmount.
                        isTakeaway = true;
                    }
                    InvoiceParam invoiceParam = SaleOrderDataToInvoiceParam(saleOrderData, invoiceSetData, isTakeaway);
                    // Only the remote open call is locked; saving the record and fetching the
                    // image happen outside the lock.
                    lock (_lockHelper)
                    {
                        result = InvoiceTool.OpenInvoice(invoiceParam, invoiceSetData.IdentityStr, invoiceSetData.AppSecret, invoiceSetData.BusinessUrl);
                    }
                    if (!string.IsNullOrEmpty(result.ErrorMessage))
                    {
                        // The amount sent is appended after the label "发票金额:", e.g. an error text
                        // followed by "发票金额:50", so the failing total is visible to the user.
                        sQLResult.ErrMessage = result.ErrorMessage +"发票金额:"+ invoiceParam.ordertotal;
                        return sQLResult;
                    }
                    InvoiceRecordData invoiceRecordData = new InvoiceRecordData()
                    {
                        CreateTime = DateTime.Now,
                        InvoiceType = "1",
                        OperId = SysEnvironment.LoginData.OperatorData.UserId,
                        OrderNo = saleOrderData.OrderNo,
                        QrcodeUrl = result.ResData.ToString()
                    };
                    // The record is saved before the image fetch, so if the fetch or decode fails,
                    // the next call finds this record and retries only the image from the stored
                    // URL.
                    _invoiceRecordDao.InsertInvoiceRecord(invoiceRecordData);

                    result = InvoiceTool.GetInvoiceImage(result.ResData.ToString());
                }
                else
                {
                    result = InvoiceTool.GetInvoiceImage(resultData.Data.QrcodeUrl);
                }
                // The fetch error is kept when the fetch fails; otherwise the decode below
                // overwrites ErrMessage with its own errmsg.
                sQLResult.ErrMessage = result.ErrorMessage;
                if (string.IsNullOrEmpty(result.ErrorMessage))
                {
                    // When ResData is null, null is passed to the decoder rather than an empty
                    // string.
                    sQLResult.Data = ImageHelper.ConvertBase64ToImage(result.ResData?.ToString(), out string errmsg);
                    sQLResult.ErrMessage = errmsg;
                }
                //统计功能使用次数
                if (string.IsNullOrEmpty(sQLResult.ErrMessage) && sQLResult.Data!=null)
                {
                    PosFuncClickStatisticsDao posFuncClickStatisticsDao = new PosFuncClickStatisticsDao();
                    posFuncClickStatisticsDao.InsertOrUpdateFuncStatistics(saleOrderData.TenantId, saleOrderData.BranchId, PosFunction.InvoiceQrcode, "");
                }
                return sQLResult;
            }
        }
        /// <summary>
        ///  输入的发票
        /// </summary>
        /// <param name="takeawayOrder"></param>
        /// <returns></returns>
        public SQLResult<Image> GetInvoiceQRcode(TakeawayOrder takeawayOrder,InvoiceSetData invoiceSetData = null)
        {
            InvoiceResult result = new InvoiceResult();
            SQLResult<Image> sQLResult = new SQLResult<Image>();
            // Takeaway orders are keyed by extOrderId, both for the record lookup and as the order
            // number saved in the record.
            if (string.IsNullOrEmpty(takeawayOrder.extOrderId))
            {
                return sQLResult;
            }
            // The record lookup runs before the settings are read, so a stored record is re-imaged
            // even if the module or takeaway printing has since been turned off. This overload
            // never checks IsPrintCheckOut and never delegates on InvoiceType.
            var resultData = GetInvoiceRecordData(takeawayOrder.extOrderId);
            if (!string.IsNullOrEmpty(resultData.ErrMessage))
            {
                sQLResult.ErrMessage = resultData.ErrMessage;
                return sQLResult;
            }
            if (resultData.Data == null)
            {
                if (invoiceSetData == null)
                {
                    var invoiceSetDataResult = GetInvoiceSetData();
                    if (!string.IsNullOrEmpty(invoiceSetDataResult.ErrMessage))
                    {
                        sQLResult.ErrMessage = invoiceSetDataResult.ErrMessage;
                        return sQLResult;
                    }
                    if (invoiceSetDataResult.Data == null)
                    {
                        // 模块没有启用
                        return sQLResult;
                    }
                    invoiceSetData = invoiceSetDataResult.Data;
                }
                // Same rule as the sale-order path: only "N" blocks, and any other value proceeds.
                if (invoiceSetData.IsPrintTakeaway == "N")
                {
                    return sQLResult;
                }
                InvoiceParam invoiceParam = TakeawayOrderToInvoiceParam(takeawayOrder, invoiceSetData);
                lock (_lockHelper)
                {
                    result = InvoiceTool.OpenInvoice(invoiceParam, invoiceSetData.IdentityStr, invoiceSetData.AppSecret, invoiceSetData.BusinessUrl);
                }
                if (!string.IsNullOrEmpty(result.ErrorMessage))
                {
                    // Unlike the sale-order overload, the invoice amount is not appended to the
                    // error here.
                    sQLResult.ErrMessage = result.ErrorMessage;
                    return sQLResult;
                }
                InvoiceRecordData invoiceRecordData = new InvoiceRecordData()
                {
                    CreateTime = DateTime.Now,
                    InvoiceType = "1",
                    OperId = SysEnvironment.LoginData.OperatorData.UserId,
                    OrderNo = takeawayOrder.extOrderId,
                    QrcodeUrl = result.ResData.ToString()
                };
                // As in the sale-order path, the record is stored before the image is fetched.
                _invoiceRecordDao.InsertInvoiceRecord(invoiceRecordData);
                result = InvoiceTool.GetInvoiceImage(result.ResData.ToString());
            }
            else
            {
                result = InvoiceTool.GetInvoiceImage(resultData.Data.QrcodeUrl);
            }
            sQLResult.ErrMessage = result.ErrorMessage;
            if (string.IsNullOrEmpty(result.ErrorMessage))
            {
                sQLResult.Data = ImageHelper.ConvertBase64ToImage(result.ResData?.ToString(), out string errmsg);
                sQLResult.ErrMessage = errmsg;
            }
            //统计功能使用次数
            if (string.IsNullOrEmpty(sQLResult.ErrMessage) && sQLResult.Data != null)
            {
                PosFuncClickStatisticsDao posFuncClickStatisticsDao = new PosFuncClickStatisticsDao();
                posFuncClickStatisticsDao.InsertOrUpdateFuncStatistics(takeawayOrder.TenantId, takeawayOrder.BranchId, PosFunction.InvoiceQrcode, "");
            }
            return sQLResult;
        }
        /// <summary>
        ///  老版接口
        /// </summary>
        /// <param name="saleOrderData"></param>
        /// <param name="invoiceSetData"></param>
        /// <returns></returns>
        public InvoiceParam SaleOrderDataToInvoiceParam(SaleOrderData saleOrderData, InvoiceSetData invoiceSetData, bool isTakeaway = false)
        {
            // Built fresh on each call with an empty argument just to read the tax-rate settings.
            OtherSettingProxy otherSettingProxy = new OtherSettingProxy("");
            // Uses the configured Taxrate only when IsCheckTaxrate is set, otherwise 0.13. The
            // same string goes on every detail line of this invoice.
            string taxrate = (otherSettingProxy.IsCheckTaxrate ? otherSettingProxy.Taxrate : 0.13M).ToString();
            List<global::Evmetor.Client.WinApps.POS.Common.Invoice.InvoiceDetail> details = new List<global::Evmetor.Client.WinApps.POS.Common.Invoice.InvoiceDetail>();
            foreach (SaleItemData item in saleOrderData.ItemList)
            {
                // Lines whose price or quantity is zero or negative are left out of the detail
                // list, but the order total below is computed separately and does not depend on
                // them.
                if (item.SalePrice > 0 && item.SaleQuantity > 0)
                {
                    global::Evmetor.Client.WinApps.POS.Common.Invoice.InvoiceDetail invoiceDetail = new global::Evmetor.Client.WinApps.POS.Common.Invoice.InvoiceDetail()
                    {
                        // All detail fields are strings. The product code comes from the item's
                        // ItemData, so each sale item is expected to carry it.
                        goodsname = item.ItemName,
                        spec = item.SpecName,
                        unit = item.UnitName,
                        hsbz = "1",
                        num = item.SaleQuantity.ToString(),
                        price = item.SalePrice.ToString(),
                        spbm = item.ItemData.ItemCode,
                        taxrate = taxrate
                    };
                    details.Add(invoiceDetail);
                }
            }
            // Sums only Payment-action entries whose pay mode has IsJoinInvoiceValue "Y"; the
            // other payments do not add to the invoiced amount.
            var payAmount = saleOrderData.PayList.FindAll(s => s.PayAction == PayAction.Payment && s.PayMode.IsJoinInvoiceValue == "Y").Sum(p => p.PayAmount);
            // The sign follows the order type: a SALE order summing to -30 becomes 30, and any
            // other type summing to 30 becomes -30.
            payAmount = saleOrderData.SaleType == OrderType.SALE ? Math.Abs(payAmount) : -Math.Abs(payAmount);
            // With payments present, the total is InvoicePayAmount plus the signed sum, e.g. 20 +
            // 30 = 50. With an empty PayList, SaleAmount is used as is.
            var decimalAmunt = saleOrderData.PayList != null && saleOrderData.PayList.Count > 0 ? saleOrderData.InvoicePayAmount + payAmount : saleOrderData.SaleAmount;
            // The clerk is empty unless IsFillClerk is "Y"; it then prefers the order's operator
            // name and falls back to the logged-in user. Details are sent unless
            // IsSubmitInvoiceDetail is "N", in which case an empty list goes out while ordertotal
            // is still set.
            InvoiceParam param = new InvoiceParam
            {
                orderno = saleOrderData.OrderNo,
                clerk = invoiceSetData.IsFillClerk != "Y" ? "" : (!string.IsNullOrEmpty(saleOrderData?.OperatorData?.UserName) ? saleOrderData.OperatorData.UserName : SysEnvironment.LoginData.OperatorData.UserName),
                ordertotal = decimalAmunt.ToString(),
                kptype = "1",
                cpybz = "0",
                detail = invoiceSetData.IsSubmitInvoiceDetail != "N" ? details : new List<global::Evmetor.Client.WinApps.POS.Common.Invoice.InvoiceDetail>(),
                saletaxnum = invoiceSetData.TaxNumber,
                saleaddress = invoiceSetData.SellerAddress,
                salephone = invoiceSetData.SellerPhone,
                saleaccount = invoiceSetData.SellerBankCardNumber
            };
            //当前不提交明细时需要将外卖单转过来的金额带过去
            if (isTakeaway && invoiceSetData.IsSubmitInvoiceDetail == "N")
            {
                // Only for takeaway orders without details: the computed payment total is replaced
                // by the order's OriginalAmount.
                param.ordertotal = saleOrderData.OriginalAmount.ToString();
            }
            return param;
        }
        /// <summary>
        ///  API接口
        /// </summary>
        /// <param name="takeawayOrder"></param>
        /// <param name="invoiceSetData"></param>
        /// <returns></returns>
        public InvoiceParam TakeawayOrderToInvoiceParam(TakeawayOrder takeawayOrder, InvoiceSetData invoiceSetData)
        {
            OtherSettingProxy otherSettingProxy = new OtherSettingProxy("");
            // Same tax-rate rule as the sale-order conversion.
            string taxrate = (otherSettingProxy.IsCheckTaxrate ? otherSettingProxy.Taxrate : 0.13M).ToString();
            List<global::Evmetor.Client.WinApps.POS.Common.Invoice.InvoiceDetail> details = new List<global::Evmetor.Client.WinApps.POS.Common.Invoice.InvoiceDetail>();

            foreach (var itemProduct in takeawayOrder.products)
            {
                // Only main rows (PRowNo 0) become detail lines; child rows are skipped entirely,
                // so they add nothing to the detail list.
                if (itemProduct.PRowNo == 0)  //只有商品主行需要打印尺寸和辛辣度  这个字段就是主行标识
                {
                    var otherSpec = "";
                    float toppingPrice = 0;
                    var skuList = new List<CandaoOrderProductSku>();
                    // Blank strings and the literal "[]" skip deserialization, leaving no spec and
                    // no topping price.
                    if (!string.IsNullOrWhiteSpace(itemProduct.skus) && itemProduct.skus != "[]")
                    {
                        skuList = JsonConvert.DeserializeObject<List<CandaoOrderProductSku>>(itemProduct.skus);
                        if (skuList != null)
                        {

                            // Only the first sku is used: its name becomes the spec and its price
                            // is added to the unit price, e.g. a price of 18 with a first sku at 2
                            // gives "20".
                            var spec = skuList.FirstOrDefault();
                            otherSpec = spec != null && !string.IsNullOrWhiteSpace(spec.name) ? spec.name : "";

                            toppingPrice = spec != null ? spec.price : 0;

                        }
                    }
                    // A row is skipped when its quantity is not positive or its price including
                    // the first sku is not positive.
                    if (itemProduct.num <= 0 || (itemProduct.price + toppingPrice) <= 0)
                    {
                        continue;
                    }

                    global::Evmetor.Client.WinApps.POS.Common.Invoice.InvoiceDetail invoiceDetail = new global::Evmetor.Client.WinApps.POS.Common.Invoice.InvoiceDetail()
                    {
                        //这里是菜品名称！！！！！
                        goodsname = itemProduct.name,
                        spec = otherSpec,
                        unit = "",
                        hsbz = "1",
                        num = itemProduct.num.ToString(),
                        //单价本身带规格价格
                        price = (itemProduct.price + toppingPrice).ToString(),
                        spbm = itemProduct.pid,
                        taxrate = taxrate
                    };
                    details.Add(invoiceDetail);
                }
            }
            // Delivery and meal fees each become an extra line with quantity "1" and code "0". Any
            // nonzero value is added, negative ones included.
            if (takeawayOrder.deliveryFee != 0)
            {
                global::Evmetor.Client.WinApps.POS.Common.Invoice.InvoiceDetail invoiceDetail = new global::Evmetor.Client.WinApps.POS.Common.Invoice.InvoiceDetail()
                {
                    goodsname = "配送费",
                    spec = "",
                    unit = "",
                    hsbz = "1",
                    num = "1",
                    price = takeawayOrder.deliveryFee.ToString(),
                    spbm = "0",
                    taxrate = taxrate
                };
                details.Add(invoiceDetail);
            }
            if (takeawayOrder.mealFee != 0)
            {
                global::Evmetor.Client.WinApps.POS.Common.Invoice.InvoiceDetail invoiceDetail = new global::Evmetor.Client.WinApps.POS.Common.Invoice.InvoiceDetail()
                {
                    goodsname = "餐盒费",
                    spec = "",
                    unit = "",
                    hsbz = "1",
                    num = "1",
                    price = takeawayOrder.mealFee.ToString(),
                    spbm = "0",
                    taxrate = taxrate
                };
                details.Add(invoiceDetail);
            }
            // The total always comes from originPrice, whether or not details are sent. The clerk
            // can only be the logged-in user, because a takeaway order carries no operator here.
            InvoiceParam param = new InvoiceParam
            {
                orderno = takeawayOrder.extOrderId,
                clerk = invoiceSetData.IsFillClerk != "Y" ? "" : SysEnvironment.LoginData.OperatorData.UserName,
                ordertotal = takeawayOrder.originPrice.ToString(),
                kptype = "1",
                cpybz = "0",
                detail = invoiceSetData.IsSubmitInvoiceDetail != "N" ? details : new List<global::Evmetor.Client.WinApps.POS.Common.Invoice.InvoiceDetail>(),
                saletaxnum = invoiceSetData.TaxNumber,
                saleaddress = invoiceSetData.SellerAddress,
                salephone = invoiceSetData.SellerPhone,
                saleaccount = invoiceSetData.SellerBankCardNumber
            };
            return param;
        }
        /// <summary>
        /// 得到发票设置
        /// </summary>
        /// <returns></returns>
        public SQLResult<InvoiceSetData> GetInvoiceSetData()
        {
            SQLResult<InvoiceSetData> sQLResult = new SQLResult<InvoiceSetData>();
            var tenantID = SysEnvironment.LoginData.OperatorData.TenantId;
            var branchId = SysEnvironment.LoginData.OperatorData.BranchId;
            // Only the first returned row is used; any further rows for the same tenant and branch
            // are ignored.
            var result = _invoiceSetDao.Select(tenantID, branchId);
            // The DAO's error text is copied through even when rows were returned, so callers
            // check ErrMessage before Data.
            sQLResult.ErrMessage = result.ErrMessage;
            if (result.Data != null && result.Data.Count > 0)
            {
                sQLResult.Data = result.Data[0];
            }
            return sQLResult;
        }

        public SQLResult<InvoiceRecordData> GetInvoiceRecordData(string orderNo)
        {
            SQLResult<InvoiceRecordData> sQLResult = new SQLResult<InvoiceRecordData>();         
            // Same pattern as the settings read: the first matching record wins, and no match
            // leaves Data null, which callers treat as "not yet invoiced".
            var result = _invoiceRecordDao.SelectByOrderId(orderNo);
            sQLResult.ErrMessage = result.ErrMessage;
            if (result.Data != null && result.Data.Count > 0)
            {
                sQLResult.Data = result.Data?[0];
            }
            return sQLResult;
        }
    }
}
