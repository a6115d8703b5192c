/*
 * Builds the invoice QR code image printed on a sale receipt and talks to the remote invoice
 * service behind it. GetInvoice reuses a QR URL already stored locally for the order. Otherwise it
 * fills two static caches over HTTP, shop info first because the lifespan request needs it. It
 * then computes the amount and tax rate, serializes a small core object into the service URL,
 * renders that URL as a QR image and stores it. Service payloads are AES-CBC encrypted and Base64
 * encoded by two static helpers with a shared key and IV; the remaining classes are the JSON
 * shapes exchanged.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Invoice;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Invoice;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;

using Newtonsoft.Json;

using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.OtherSetting;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Invoice
{
    public class EvmetorInvoiceProxy
    {
        /// <summary>
        /// Local store of generated QR URLs, keyed by the order number plus a fixed suffix.
        /// </summary>
        public InvoiceRecordDao _invoiceRecordDao =
            new InvoiceRecordDao();
        /// <summary>
        /// Static and overwritten by every GetInvoice call with the configured business URL. The
        /// URL properties below concatenate it on each read, so all instances use the latest value.
        /// </summary>
        private static string _baseUrl = "https://invoice.example";
        /// <summary>
        /// The {0} placeholder receives the serialized core JSON in GetInvoice.
        /// </summary>
        private static string _invoiceCoreUrl { get { return _baseUrl + "/o2o/vue-invoice/makeInvoice?core={0}"; } }
        private static string _addPiaoTongOrderDetailUrl { get { return _baseUrl + "/Invoice/api/services/app/invoice/AddPiaoTongOrderDetail"; } }
        private static string _getShopInfoByDogNoUrl { get { return _baseUrl + "/Invoice/api/services/app/invoice/GetShopInfoByDogNo?DogNo={0}"; } }
        private static string _getTerminalLifespanUrl { get { return _baseUrl + "/Invoice/api/services/app/invoice/GetTerminalLifespan?core={0}"; } }
        private static readonly string _evmetorInvoiceId = "evmetor";
        /// <summary>
        /// Key and IV shared by every encrypt and decrypt call here. Both are turned into bytes
        /// with UTF-8, and in CBC mode the IV must come to 16 bytes to match the 128-bit block.
        /// </summary>
        private static readonly string _aesKey = "AES_KEY_PLACEHOLDER_32_CHARS_XXX";
        private static readonly string _aesIv = "AES_IV_16_CHARS_";
        /// <summary>
        /// Process-wide caches, filled only by a successful GetShopInfoByDogNo or
        /// GetTerminalLifespan; once set, GetInvoice does not fetch them again.
        /// </summary>
        public static ShopInfo ShopInfo = null;
        public static TerminalLifespan TerminalLifespan = null;

        /// <summary>
        /// 根据请求信息获取小票内打印二维码图片 如果发生错误请查看返回值的ErrMessage属性
        /// </summary>
        /// <param name="saleOrderData"></param>
        /// <param name="invoiceSetData"></param>
        /// <returns></returns>
        public SQLResult<Image> GetInvoice(SaleOrderData saleOrderData, InvoiceSetData invoiceSetData)
        {
            _baseUrl = invoiceSetData.BusinessUrl;
            SQLResult<Image> res = new SQLResult<Image>();
            string dogNo = SysEnvironment.TenantData.TenantCode;
            // The suffixed order number is the key for both the lookup and the stored record, so a
            // reprint of the same order finds the earlier URL.
            string orderId = saleOrderData.OrderNo + _evmetorInvoiceId;
            SQLResult<List<InvoiceRecordData>> invoiceRecords = _invoiceRecordDao.SelectByOrderId(orderId);
            if (!string.IsNullOrEmpty(invoiceRecords.ErrMessage))
            {
                res.ErrMessage = invoiceRecords.ErrMessage;
                return res;
            }
            // A stored record short-circuits everything below: the saved URL is rendered again as
            // is, with no service call and no recomputed amount.
            if (invoiceRecords.Data!=null && invoiceRecords.Data.Count>0)
            {
                string qrcodeUrl = invoiceRecords.Data?[0].QrcodeUrl;
                res.Data= Evmetor.Client.WinApps.POS.Common.Invoice.InvoiceTool.Create_QrCode(qrcodeUrl, 10);
                return res;
            }
            if (ShopInfo == null)
            {
                SQLResult<ShopInfo> getShopInfoRes = GetShopInfoByDogNo(dogNo);
                if (!string.IsNullOrWhiteSpace(getShopInfoRes.ErrMessage))
                {
                    res.ErrMessage = getShopInfoRes.ErrMessage;
                    return res;
                }
                else if (ShopInfo == null)
                {
                    res.ErrMessage = "无法获取商户信息";
                    return res;
                }
            }
            // Needs ShopInfo, which the block above guarantees by now. A lifespan call that
            // succeeds but returns null leaves the cache null, and the expiry check below is then
            // skipped.
            if (TerminalLifespan == null)
            {
                SQLResult<TerminalLifespan> getTerminalLifespanRes = GetTerminalLifespan();
                if (!string.IsNullOrWhiteSpace(getTerminalLifespanRes.ErrMessage))
                {
                    res.ErrMessage = getTerminalLifespanRes.ErrMessage;
                    return res;
                }
            }
            // Compares only the cached end date with its start date; the current time is not used
            // here.
            if (TerminalLifespan != null && TerminalLifespan.endDate < TerminalLifespan.startDate)
            {
                res.ErrMessage = "设备已到期";
                return res;
            }

            OtherSettingProxy otherSettingProxy = new OtherSettingProxy("");
            // Falls back to a 0.13 rate when the tax rate setting is not enabled.
            decimal tax = otherSettingProxy.IsCheckTaxrate ? otherSettingProxy.Taxrate : 0.13m;
            // Adds up split-fund payments whose pay mode is marked to count toward the invoice; a
            // null PayList gives 0. The sign then follows the sale type: positive for a finished
            // order, negative for any other.
            decimal payInvoiceAmount = saleOrderData.PayList?.FindAll(s => s.PayAction == LocalMode.BizCom.PayAction.SplitFund && s.PayMode.IsJoinInvoiceValue == "Y").Sum(p => p.PayAmount) ?? 0;
            payInvoiceAmount = saleOrderData.SaleType == LocalMode.BizCom.OrderType.FinishOrder ? Math.Abs(payInvoiceAmount) : -Math.Abs(payInvoiceAmount);
            // With payments present, the amount is InvoicePayAmount plus that split-fund total;
            // otherwise it is SaleAmount. Example: InvoicePayAmount 80 and split-fund payments of
            // 20 give 100 on a finished order and 60 on any other sale type.
            decimal sum = saleOrderData.PayList != null && saleOrderData.PayList.Count > 0 ?
                saleOrderData.InvoicePayAmount
                + payInvoiceAmount : saleOrderData.SaleAmount;
            //判断是否是先付款
            var fromType = saleOrderData.FromType;
            bool isTakeaway = false;//是否是外卖
            // For these source types, IsPrintTakeaway "N" returns a result with neither image nor
            // error message. Callers must read empty Data without ErrMessage as nothing to print.
            if (fromType == LocalMode.BizCom.OrderFromType.asyncOrderDate || fromType == LocalMode.BizCom.OrderFromType.ToOrder || fromType == LocalMode.BizCom.OrderFromType.MobileOrderTable || fromType == LocalMode.BizCom.OrderFromType.RetailOrder || fromType == LocalMode.BizCom.OrderFromType.TaobaoCanyinOrder || fromType == LocalMode.BizCom.OrderFromType.MeituanOrderDate || fromType == LocalMode.BizCom.OrderFromType.ElmOrderDate || fromType == LocalMode.BizCom.OrderFromType.EvmetorMeituanOrderDate || fromType == LocalMode.BizCom.OrderFromType.MobileAliToShop)//快餐订单，自定义订单以及手机单，已经收过款， 使用美团单，饿了么单
            {
                if (invoiceSetData.IsPrintTakeaway == "N")//如果是外卖先付款不推送
                {
                    return res;
                }
                isTakeaway = true;
            }

            // Serialized with Json.NET, so the property names become the JSON keys; a validity of
            // 0 is sent as 30.
            EvmetorInvoiceCore invoiceCore = new EvmetorInvoiceCore()
            {
                s = ShopInfo.shopid,
                b = saleOrderData.BranchCode,
                o = saleOrderData.OrderNo,
                d = invoiceSetData.Validity == 0 ? 30 : invoiceSetData.Validity,
                a = sum,
                r = tax,
                t = saleOrderData.BillDate
            };
            if (isTakeaway)
            {
                // Takeaway orders that don't push item details invoice the order's OriginalAmount
                // instead of the computed sum.
                if (invoiceSetData.IsSubmitInvoiceDetail == "N")//如果不推送订单详情
                {
                    invoiceCore.a = saleOrderData.OriginalAmount;
                }
            }

            string url = string.Format(_invoiceCoreUrl, JsonConvert.SerializeObject(invoiceCore));
            var image = Evmetor.Client.WinApps.POS.Common.Invoice.InvoiceTool.Create_QrCode(url, 10);
            res.Data = image;

            InvoiceRecordData invoiceRecord = new InvoiceRecordData();
            invoiceRecord.CreateTime = DateTime.Now;
            invoiceRecord.InvoiceType = "1";
            invoiceRecord.OperId = SysEnvironment.LoginData.OperatorData.UserId;
            invoiceRecord.OrderNo = orderId;
            invoiceRecord.QrcodeUrl = url;
            // Only positive amounts are stored, so orders of zero or less build a new QR URL on
            // each call instead of reusing one.
            if(invoiceCore.a > 0) _invoiceRecordDao.InsertInvoiceRecord(invoiceRecord);
            return res;
        }

        /// <summary>
        /// 增加飘通订单明细
        /// </summary>
        /// <param name="saleOrderData"></param>
        /// <returns></returns>
        private SQLResult<bool> AddPiaoTongOrderDetail(SaleOrderData saleOrderData)
        {
            // Sends one detail line per sale item. ShopInfo must already be cached, because each
            // line takes its shopid. Both unitPrice and invoiceAmount are set from the item's
            // SaleMoney, and the whole JSON body is encrypted before posting.
            SQLResult<bool> res = new SQLResult<bool>();
            string url = _addPiaoTongOrderDetailUrl;
            string dogNo=SysEnvironment.TenantData.TenantCode;
            EvmetorInvoiceParam evmetorInvoice = new EvmetorInvoiceParam();
            evmetorInvoice.discountAmount = 0;
            evmetorInvoice.details = new List<InvoiceDetail>();
            foreach (var item in saleOrderData.ItemList)
            {
                InvoiceDetail detail = new InvoiceDetail()
                {
                    shopid = ShopInfo.shopid,
                    flow_no = saleOrderData.OrderNo,
                    item_no = item.ItemData.ItemCode,
                    item_name = item.ItemName,
                    specificationModel = item.SpecName,
                    meteringUnit = item.UnitName,
                    quantity = item.SaleQuantity,
                    invoiceAmount = item.SaleMoney,
                    unitPrice = item.SaleMoney
                };
                evmetorInvoice.details.Add(detail);
            }
            // An empty cipher text means encryption threw or the JSON was blank; nothing is posted
            // then.
            string aesstr = Encrypt3Aes(JsonConvert.SerializeObject(evmetorInvoice), _aesKey, CipherMode.CBC, _aesIv);
            if (string.IsNullOrWhiteSpace(aesstr))
            {
                res.Data = false;
                res.ErrMessage = "EvmetorInvoiceProxy.AddPiaoTongOrderDetail:加密失败";
                return res;
            }
            try
            {
                string msg = SysHttpHelper.HttpPost<string>(url, aesstr); //响应信息
                if (string.IsNullOrEmpty(msg))
                {
                    res.Data = false;
                    res.ErrMessage = "EvmetorInvoiceProxy.AddPiaoTongOrderDetail:订单提交失败";
                    return res;
                }
                EvmetorInvoiceResponse response = JsonConvert.DeserializeObject<EvmetorInvoiceResponse>(msg);
                // Error code 3001 is taken to mean the order already exists on the service, so it
                // counts as success like a normal reply.
                if (!response.success)
                {
                    if (response.error?.code != 3001)
                    {
                        res.Data = false;
                        res.ErrMessage = response.error?.details ?? "订单提交失败并且无法获取错误信息";
                        return res;
                    }
                    //订单已存在不需要上传
                }
                res.Data = true;
                return res;
            }
            catch (Exception e)
            {
                // Network and JSON failures end up here and come back as Data false plus the
                // exception message.
                res.Data = false;
                res.ErrMessage = "EvmetorInvoiceProxy.AddPiaoTongOrderDetail:" + e?.Message;
                return res;
            }
        }

        /// <summary>
        /// AES加密 ,使用AES-256-CBC加密
        /// </summary>
        /// <param name="aStrString">需要加密的字符串</param>
        /// <param name="mode">aes算法模式</param>
        /// <param name="aStrKey"> 256 bit key 密钥(32位)</param>
        /// <param name="iv"> 128bit IV  初始化向量(16位)  </param>
        /// <returns></returns>
        public static string Encrypt3Aes(string aStrString, string aStrKey, CipherMode mode = CipherMode.CBC, string iv = "12345678")
        {
            // Encrypts the UTF-8 bytes of the text with AES and PKCS7 padding and returns the
            // cipher text as Base64. Blank input and any exception both return an empty string,
            // which the callers in this class treat as failure.
            try
            {
                if (string.IsNullOrWhiteSpace(aStrString))
                {
                    return string.Empty;
                }

                using (var cryptSrvPvd = new AesCryptoServiceProvider
                {
                    BlockSize = 128,
                    KeySize = 256,
                    Key = Encoding.UTF8.GetBytes(aStrKey),
                    Mode = mode,
                    Padding = PaddingMode.PKCS7
                })
                {
                    // The IV is applied only in CBC mode; other modes keep the provider's own IV.
                    if (mode == CipherMode.CBC)
                    {
                        cryptSrvPvd.IV = Encoding.UTF8.GetBytes(iv);
                    }
                    using (ICryptoTransform cTransform = cryptSrvPvd.CreateEncryptor())
                    {
                        byte[] bytes = Encoding.UTF8.GetBytes(aStrString);
                        bytes = cTransform.TransformFinalBlock(bytes, 0, bytes.Length);
                        return Convert.ToBase64String(bytes);
                    }
                }
            }
            catch (Exception)
            {
                return "";
            }

        }
        /// <summary>
        /// AES解密 ,使用AES-256-CBC解密
        /// </summary>
        /// <param name="aStrString">需要解密的字符串</param>
        /// <param name="mode">aes算法模式</param>
        /// <param name="aStrKey">256 bit key 密钥(32位)</param>
        /// <param name="iv"> 128bit IV  初始化向量(16位) </param>
        /// <returns></returns>
        public static string Decrypt3Aes(string aStrString, string aStrKey, CipherMode mode = CipherMode.CBC, string iv = "12345678")
        {
            // Reverses Encrypt3Aes: it Base64-decodes, decrypts with the same key, IV and mode,
            // and reads the result as UTF-8. Input that isn't Base64 or can't be decrypted returns
            // an empty string instead of throwing.
            try
            {
                using (AesCryptoServiceProvider cryptSrvPvd = new AesCryptoServiceProvider
                {
                    BlockSize = 128,
                    KeySize = 256,
                    Key = Encoding.UTF8.GetBytes(aStrKey),
                    Mode = mode,
                    Padding = PaddingMode.PKCS7
                })
                {
                    if (mode == CipherMode.CBC)
                    {
                        cryptSrvPvd.IV = Encoding.UTF8.GetBytes(iv);
                    }
                    using (ICryptoTransform cTransform = cryptSrvPvd.CreateDecryptor())
                    {
                        byte[] bytes = Convert.FromBase64String(aStrString);
                        return Encoding.UTF8.GetString(cTransform.TransformFinalBlock(bytes, 0, bytes.Length));
                    }
                }

            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Encrypts the tenant code, escapes it for the query string because Base64 can contain
        /// '+', '/' and '=', and asks the service for matching shops. The encrypted result is
        /// decrypted into a JSON list, and the first shop is returned and cached in ShopInfo. An
        /// empty list returns null Data with no error and leaves the cache as it was.
        /// </summary>
        public SQLResult<ShopInfo> GetShopInfoByDogNo(string tenantCode)
        {
            SQLResult<ShopInfo> res=new SQLResult<ShopInfo>();
            string dogNo = Encrypt3Aes(tenantCode, _aesKey, CipherMode.CBC, _aesIv);
            if (string.IsNullOrWhiteSpace(dogNo))
            {
                res.ErrMessage = "EvmetorInvoiceProxy.GetShopInfoByDogNo:数据加密失败";
                return res;
            }
            string url = string.Format(_getShopInfoByDogNoUrl, Uri.EscapeDataString(dogNo));
            try
            {

                string msg = SysHttpHelper.Get<string>(url); //响应信息
                EvmetorInvoiceResponse response = JsonConvert.DeserializeObject<EvmetorInvoiceResponse>(msg);
                if (!response.success)
                {
                    res.ErrMessage = response.error?.details ?? "GetShopInfoByDogNo:获取商户信息失败";
                    return res;
                }
                response.result = Decrypt3Aes(response.result, _aesKey, CipherMode.CBC, _aesIv);
                var data = JsonConvert.DeserializeObject<List<ShopInfo>>(response.result);
                res.Data = data.Count > 0 ? data[0] : null;
                if (data.Count > 0)
                {
                    ShopInfo = data[0];
                }
                return res;

            }
            catch (Exception e)
            {
                res.ErrMessage = "EvmetorInvoiceProxy.GetShopInfoByDogNo:" + e?.Message;
                return res;
            }
        }

        /// <summary>
        /// Asks for the terminal's start and end dates, sending the cached shop id and dog number
        /// as encrypted JSON in the core parameter. ShopInfo must be non-null, since it is read
        /// before the try and a null cache throws to the caller. A non-null reply is cached in
        /// TerminalLifespan.
        /// </summary>
        public SQLResult<TerminalLifespan> GetTerminalLifespan()
        {
            SQLResult<TerminalLifespan> res=new SQLResult<TerminalLifespan>();
            var body = new Dictionary<string, string>
            {
                {"shopid", ShopInfo.shopid},
                {"dogno1", ShopInfo.dogNo},
                {"dogno2", ""}
            };
            string core = Encrypt3Aes(JsonConvert.SerializeObject(body), _aesKey, CipherMode.CBC, _aesIv);
            string url = string.Format(_getTerminalLifespanUrl, core);

            try
            {

                string msg = SysHttpHelper.Get<string>(url); //响应信息
                EvmetorInvoiceResponse response = JsonConvert.DeserializeObject<EvmetorInvoiceResponse>(msg);
                if (!response.success)
                {
                    res.ErrMessage = response.error?.details ?? "GetTerminalLifespan:获取设备日期失败";
                    return res;
                }
                response.result = Decrypt3Aes(response.result, _aesKey, CipherMode.CBC, _aesIv);
                var data = JsonConvert.DeserializeObject<TerminalLifespan>(response.result);
                res.Data = data;
                if (data != null)
                {
                    TerminalLifespan = data;
                }

                return res;
            }
            catch (Exception e)
            {
                res.ErrMessage = "EvmetorInvoiceProxy.GetShopInfoByDogNo:" + e.Message;
                return res;
            }
        }
    }
    /// <summary>
    /// Serialized into the QR URL, so these one-letter property names are exactly the JSON keys
    /// sent; renaming them changes the payload.
    /// </summary>
    public class EvmetorInvoiceCore
    {
        /// <summary>
        /// 商户编号
        /// </summary>
        public string s { get; set; }
        /// <summary>
        /// branch
        /// </summary>
        public string b { get; set; }
        /// <summary>
        /// orderId
        /// </summary>
        public string o { get; set; }
        /// <summary>
        /// 二维码有效日期（默认30天）
        /// </summary>
        public int d { get; set; }
        /// <summary>
        /// 订单总金额
        /// </summary>
        public decimal a { get; set; }
        /// <summary>
        /// 税率
        /// </summary>
        public decimal r { get; set; }
        /// <summary>
        /// 订单创建的时间
        /// </summary>
        public string t { get; set; }
    }
    /// <summary>
    /// Request body for the detail upload, serialized and then encrypted as a whole.
    /// </summary>
    public class EvmetorInvoiceParam
    {
        /// <summary>
        /// 降价总金额
        /// </summary>
        public decimal discountAmount { get; set; }
        public List<InvoiceDetail> details { get; set; }
    }
    /// <summary>
    /// One line per sale item in the detail upload; Json.NET writes these property names as they
    /// stand, so they are the field names sent.
    /// </summary>
    public class InvoiceDetail
    {
        /// <summary>
        /// 商户号-对应ShopInfo.shopid(ShopInfo通过接口获取)
        /// </summary>
        public string shopid { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        public string flow_no { get; set; }
        /// <summary>
        /// 菜品编号
        /// </summary>
        public string item_no { get; set; }
        /// <summary>
        /// 菜品名称
        /// </summary>
        public string item_name { get; set; }
        /// <summary>
        /// 税收分类编码
        /// </summary>
        public string taxClassificationCode { get; set; }
        /// <summary>
        /// 规格型号
        /// </summary>
        public string specificationModel { get; set; }
        /// <summary>
        /// 计量单位
        /// </summary>
        public string meteringUnit { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal quantity { get; set; }
        /// <summary>
        /// 单价
        /// </summary>
        public decimal unitPrice { get; set; }
        /// <summary>
        /// 含税金额
        /// </summary>
        public decimal invoiceAmount { get; set; }
        /// <summary>
        /// 税率
        /// </summary>
        public decimal taxRateValue { get; set; }
        /// <summary>
        /// 税额
        /// </summary>
        public decimal taxRateAmount { get; set; }
        /// <summary>
        /// 整单优惠金额
        /// </summary>
        public decimal? discountAmount { get; set; }
        /// <summary>
        /// 整单优惠税额
        /// </summary>
        public decimal? discountTaxRateAmount { get; set; }
        /// <summary>
        /// 扣除额
        /// </summary>
        public decimal? deductionAmount { get; set; }
        /// <summary>
        /// 优惠政策标识
        /// </summary>
        public string preferentialPolicyFlag { get; set; }
        /// <summary>
        /// 零税率标识
        /// </summary>
        public string zeroTaxFlag { get; set; }
        /// <summary>
        /// 增值税特殊管理
        /// </summary>
        public string vatSpecialManage { get; set; }
    }
    /// <summary>
    /// Reply envelope shared by every call; result holds the encrypted payload until the caller
    /// replaces it with the decrypted text.
    /// </summary>
    public class EvmetorInvoiceResponse
    {
        /// <summary>
        /// aes解密后的数据
        /// </summary>
        public string result { get; set; }
        public string targetUrl { get; set; }
        public bool success { get; set; }
        public EvmetorInvoiceResponseError error { get; set; }
        public string unAuthorizedRequest { get; set; }
        public string __abp { get; set; }
    }
    /// <summary>
    /// Error part of the reply; the detail upload treats code 3001 as success.
    /// </summary>
    public class EvmetorInvoiceResponseError
    {
        public int code { get; set; }
        public string message { get; set; }
        public string details { get; set; }
        public string validationErrors { get; set; }
    }
    /// <summary>
    /// Shop record from the shop lookup: shopid goes into the QR core and detail lines, and dogNo
    /// into the lifespan request.
    /// </summary>
    public class ShopInfo
    {
        /// <summary>
        /// 系统编号
        /// </summary>
        public string dogNo { get; set; }

        /// <summary>
        /// 商户名称
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 菜品名称
        /// </summary>
        public string product { get; set; }

        /// <summary>
        /// 商户编号
        /// </summary>
        public string shopid { get; set; }

        /// <summary>
        /// 税号
        /// </summary>
        public string tin { get; set; }
    }
    /// <summary>
    /// Dates used by the expiry check in GetInvoice, which reports the device as expired when
    /// endDate is before startDate.
    /// </summary>
    public class TerminalLifespan
    {
        /// <summary>
        /// shopid
        /// </summary>
        public string shopid { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime startDate { get; set; }
        /// <summary>
        /// 有效期
        /// </summary>
        public DateTime endDate { get; set; }
    }
}
