/*
 * Prints a takeout order as a customer receipt, either on a real printer or on a preview surface,
 * following a list of print parameters that the user configures and that is sorted by SortNo.
 * SaleReceipt finds the takeout order behind a sale order if one is given, loads the takeout print
 * settings when none are passed, and checks them. It then picks a driver: a preview proxy, or a
 * PrinterDriver built by ReceiptInitParam. Next it walks the parameters and emits dividers, gaps,
 * text, images, QR codes and item rows. Set IsPrintPreView, IsPrintTest and PrintContentData
 * before calling, because they steer that flow. Errors raised during printing are caught and
 * returned as ErrMessage.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Common.BarcodeLib;
using BarcodeLib;
using Evmetor.Client.WinApps.POS.Common.Extend;
using Evmetor.Client.WinApps.POS.PrintDriver;
using Evmetor.Client.WinApps.POS.PrintDriver.Enum;
using Evmetor.Client.WinApps.POS.PrintDriver.Param;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.KitchenPrintNew.Detail;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Invoice;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.CustomPrint;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintPreView;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PrintModel
{
    /// <summary>
    /// Each instance holds its own proxies and flags, so preview and test settings on one instance
    /// do not affect another.
    /// </summary>
    public class TakeoutPrintTemplate
    {
        /// <summary>
        /// Used to look up the takeout order and its item data, and to expand set-meal children
        /// when an item carries no combos.
        /// </summary>
        TakeawayCandaoProxy _takeawayCandaoProxy = new TakeawayCandaoProxy();
        InvoiceProxy _invoiceProxy = new InvoiceProxy();
        /// <summary>
        /// Loads the stored takeout print settings when SaleReceipt is called without a
        /// CustomPrintData.
        /// </summary>
        CustomPrintProxy _customPrintProxy = new CustomPrintProxy();
        /// <summary>
        /// When true, SaleReceipt writes to a CustomPrintPreViewProxy instead of a printer. It also
        /// ignores the PrinterOpened switch and skips the paper feed and cut at the end.
        /// </summary>
        private bool m_isPrintPreView = false;
        public bool IsPrintPreView
        {
            get
            {
                return m_isPrintPreView;
            }

            set
            {
                m_isPrintPreView = value;
            }
        }

        /// <summary>
        /// When true, item data is not loaded, and the dish-out code and invoice QR sections print
        /// the image configured in DisplayText instead of data built from the order.
        /// </summary>
        private bool m_isPrintTest = false;
        public bool IsPrintTest
        {
            get
            {
                return m_isPrintTest;
            }

            set
            {
                m_isPrintTest = value;
            }
        }

        /// <summary>
        /// Passed to the preview driver. In preview mode its Width and RealWidth are overwritten
        /// from the configured paper size.
        /// </summary>
        private PrintContentData m_printContentData = null;

        public PrintContentData PrintContentData
        {
            get
            {
                return m_printContentData;
            }

            set
            {
                m_printContentData = value;
            }
        }


        /// <summary>
        /// Resolves the takeout order linked to a sale order and delegates to the main overload
        /// with default print settings. If no takeout order is found, it returns an error result
        /// naming the order number and prints nothing.
        /// </summary>
        public SQLResult<string> SaleReceipt(LocalMode.Sale.SaleOrder.SaleOrderData _order)
        { 
            LocalMode.Takeaway.TakeawayOrder takeawayOrder = _takeawayCandaoProxy.SelectBySaleOrder(_order);
            if (takeawayOrder == null)
            {
                return new SQLResult<string> { ErrMessage = _order.OrderNo + "为查询到对应的外卖单" };
            }

            return SaleReceipt(takeawayOrder);
        }

        /// <summary>
        /// Main print routine. Checks happen in order: settings present, printing enabled (or
        /// preview), order has products. Any failed check returns an error result before a driver
        /// is created. After the checks, every parameter is rendered in SortNo order on one open
        /// driver, which is closed at the end or in the catch block.
        /// </summary>
        public SQLResult<string> SaleReceipt(LocalMode.Takeaway.TakeawayOrder _oritakeawayOrder, LocalMode.PrintTakeout.CustomPrintData _printData = null)
        {
            // Reads stack frame 1 to record the calling type and method in the log, together with
            // the order id and product count. This runs outside the try block.
            GLog.Instance.WriteLog($"外卖自定义打印:from {new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().ReflectedType.FullName}.{new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name}();时间[{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")}],单号[{_oritakeawayOrder.extOrderId}],_oritakeawayOrder订单品项条数[{(_oritakeawayOrder.products != null && _oritakeawayOrder.products.Any() ? _oritakeawayOrder.products.Count : 0)}]", GLogEnum.Warning);
            SQLResult<string> result = new SQLResult<string>();
            IPrinterDriver driver = null;
            // Tracks whether OpenPrinter succeeded, so the catch block closes the driver only when
            // it was actually opened.
            bool printerOpened = false;
            try
            { 
                // Everything that follows renders from this JSON-cloned order. The log line, the
                // item-data lookup and the error messages read the original parameter.
                LocalMode.Takeaway.TakeawayOrder takeawayOrder = _oritakeawayOrder.CloneJson();
                if (_printData == null)
                {
                    // InitData fills _customPrintProxy.PrintData for the takeout print type. That
                    // value is then used exactly like a caller-supplied one.
                    _customPrintProxy.InitData(LocalMode.BizCom.CustomPrintType.Takeout);
                    _printData = _customPrintProxy.PrintData;
                }
                if (_printData == null || _printData.ParamList == null)
                {
                    result.ErrMessage = string.Format("未设置打印参数");
                    return result;
                }
                // Preview ignores the enable switch, so a layout can be previewed while takeout
                // printing is turned off.
                if (!_printData.PrinterOpened && !IsPrintPreView)
                {
                    result.ErrMessage = string.Format("未开启外卖打印");
                    return result;
                }
                // A null or empty product list is reported as an error rather than printing a
                // receipt with no items.
                if (takeawayOrder.products == null || takeawayOrder.products.Count <= 0)
                {
                    result.ErrMessage = string.Format("空订单[{0}]不打印小票", takeawayOrder.extOrderId);
                    return result;
                }

                // The Windows print mode decides later whether Image and Custom parameters are
                // rendered at all. Only DOCUMENT mode renders them.
                WinPrintModel winPrintModel = (WinPrintModel)_printData.WinPrintType;

                driver = null;
                if (IsPrintPreView)
                {
                    // The preview driver gets a channel setup built inline from the print data,
                    // plus the character width and the shared PrintContentData to draw into.
                    driver = new CustomPrintPreViewProxy(
                new ChannelInitParam()
                {
                    PrinterType = ToPrinterType((Proxy.Setting.Print.PrinterType)_printData.PrinterType),
                    PrinterName = _printData.PrintName,
                    PrinterNew = true,
                    WinPrintType = winPrintModel
                },
                _printData.PrinterByte,
                this.m_printContentData
                );
                    if (m_printContentData != null)
                    {           
                        // The first two characters of the paper size become the preview width:
                        // "58mm" gives 58 and "80mm" gives 80. The "80mm(小)" option then overrides
                        // this to 69.
                        string strSize = _printData.PrinterSize.Substring(0, 2);
                        int intSize = 0;
                        float PrintWidth;

                        if (!string.IsNullOrEmpty(strSize))
                            if (int.TryParse(strSize, out intSize))
                            {
                                this.m_printContentData.Width = this.m_printContentData.RealWidth = PrintWidth = intSize;
                            }
                        if (_printData.PrinterSize == "80mm(小)")
                        {
                            this.m_printContentData.Width = this.m_printContentData.RealWidth = PrintWidth = 70 - 1;
                        }
                    }
                }
                else
                {
                    // Non-preview printing builds its channel parameters from the configured
                    // connection type (TCP, COM, LPT, and so on) in ReceiptInitParam.
                    driver =
                        new PrinterDriver(ReceiptInitParam(_printData), _printData.PrinterByte);
                }

                List<TakeawayItemData> takeawayItemDatas = new List<TakeawayItemData>();
                // In test mode the item data stays an empty list, so the set-meal expansion
                // further down is skipped.
                if (!m_isPrintTest)
                {
                    takeawayItemDatas = _takeawayCandaoProxy.GetTakeawayItemDatas(_oritakeawayOrder.TakeawayType);
                }

                driver.OpenPrinter();
                printerOpened = true;
                // Parameters are sorted by SortNo, which sets the order of sections on the
                // receipt. The same sorted list is searched later for the ItemName, ItemCount and
                // ItemAmount column settings.
                List<LocalMode.PrintTakeout.CustomPrintParamData> ParamData = _printData.ParamList.OrderBy(f => f.SortNo).ToList();
                foreach (var item in ParamData)
                {
                    // The type checks and the name checks below are separate if statements, not an
                    // else chain. One parameter can trigger several branches; a continue skips the
                    // rest for that parameter only.
                    if (item.Type == LocalMode.BizCom.CustomPrintParamType.Devide)//分割线
                    {
                        driver.CusPrintDivisionString(item.Name);
                    }
                    if (item.Type == LocalMode.BizCom.CustomPrintParamType.Gap)// 空行
                    {
                        driver.CusPrint(item.Name, " ");
                    }
                    if (item.Type == LocalMode.BizCom.CustomPrintParamType.Line)// 单行文字
                    {
                        driver.CusPrint(item.Name, item.DisplayText, item.FontWidth, item.FontHeight, item.FontBold);
                    }
                    if (item.Type == LocalMode.BizCom.CustomPrintParamType.Image)//图片
                    {
                        // In any Windows print mode other than DOCUMENT, image parameters are
                        // skipped entirely, including the preview placeholder.
                        if (winPrintModel != WinPrintModel.DOCUMENT)
                        {
                            continue;
                        }
                        if (item.Enabled)
                        {
                            // An enabled image with no content prints a placeholder prompt, but
                            // only in preview. On a real print nothing is emitted.
                            if (string.IsNullOrWhiteSpace(item.DisplayText))
                            {
                                if (IsPrintPreView)
                                {
                                    driver.CusColumnPrint(item.Name, "请编辑自定义图片", 1, 1, false, _printData.PrinterByte, 0, true);
                                }
                            }
                            else
                            {
                                PrintImageParam printImageParam = new PrintImageParam()
                                {
                                    WidthRate = item.ImageWidth,
                                    HeightRate = item.ImageHeight
                                };
                                // DisplayText holds either a file path or Base64 image data. A
                                // ":\" sequence, as in "D:\logo.png", routes it to CusPrintImage
                                // as a path; anything else is decoded from Base64 into a Bitmap.
                                if (item.DisplayText.Contains(":\\"))
                                {
                                    driver.CusPrintImage(item.Name, item.DisplayText, printImageParam);
                                }
                                else
                                {
                                    Image img = new Bitmap(new MemoryStream(Convert.FromBase64String(item.DisplayText)));
                                    driver.PrintImage(img, printImageParam);
                                }
                            }
                        }
                    }
                    // Custom parameters hold generated images (dish-out code, invoice QR). Like
                    // Image parameters, they render only in DOCUMENT mode.
                    if (item.Type == LocalMode.BizCom.CustomPrintParamType.Custom)
                    { 
                        if (winPrintModel != WinPrintModel.DOCUMENT)
                        {
                            continue;
                        }
                        if (item.Name == "DishOutCode" && item.Enabled)// 出餐码
                        {
                            PrintImageParam printImageParam = new PrintImageParam()
                            {
                                WidthRate = item.ImageWidth,
                                HeightRate = item.ImageHeight
                            };
                            // Test mode prints the sample image stored in DisplayText, because no
                            // real order id is available to encode.
                            if (m_isPrintTest)
                            {
                                driver.CusPrintImage(item.Name, item.DisplayText, printImageParam);
                            }
                            else
                            {
                                 // GetDishOutCode returns null for unrecognised sources or on
                                 // failure. In that case the section, including its two spacer
                                 // lines, is omitted.
                                 Image DishOutCodeImage = GetDishOutCode(takeawayOrder.extOrderId, takeawayOrder.fromType);
                                if (DishOutCodeImage != null)
                                {
                                    driver.Print(" ");
                                    driver.Print(" ");
                                    driver.PrintImage(DishOutCodeImage, printImageParam);
                                }
                            }
                        }
                        if (item.Name == "Receipt" && item.Enabled)
                        {
                            PrintImageParam printImageParam = new PrintImageParam()
                            {
                                WidthRate = item.ImageWidth,
                                HeightRate = item.ImageHeight
                            };
                            if (m_isPrintTest)
                            {
                                driver.CusColumnPrint(item.Name, "电子发票请扫描二维码", 1, 1, false, _printData.PrinterByte, 0, true);
                                driver.CusPrintImage(item.Name, item.DisplayText, printImageParam);
                            }
                            else
                            {
                                // The invoice QR image is requested for the cloned order. When
                                // Data is null, the prompt line and the spacer lines are left out
                                // as well.
                                var qrImgRes = _invoiceProxy.GetInvoiceQRcode(takeawayOrder, null);
                                if (qrImgRes.Data != null)
                                {
                                    driver.Print(" ");
                                    driver.Print(" ");
                                    driver.CusColumnPrint(item.Name, "电子发票请扫描二维码", 1, 1, false, _printData.PrinterByte, 0, true);
                                    driver.PrintImage(qrImgRes.Data, printImageParam);
                                }
                            }
                        }
                    }
                    // The title text is fixed to the customer-copy label, whatever the parameter's
                    // DisplayText holds.
                    if (item.Name == "Title" && item.Enabled)//单据名称
                    {
                        string tilteName = "顾客联";
                        // In the text calls that follow, the value after the width is 0 for
                        // centred-style lines such as title, store and flow number, -1 for detail
                        // lines and 1 for amounts. The item header uses the same values per
                        // column.
                        driver.CusColumnPrint(item.Name, tilteName, item.FontWidth, item.FontHeight, item.FontBold, _printData.PrinterByte, 0, true);
                    }
                    if (item.Name == "BranchName" && item.Enabled)//门店名称
                    {
                        driver.CusColumnPrint(item.Name, takeawayOrder.storeName, item.FontWidth, item.FontHeight, item.FontBold, _printData.PrinterByte, 0, true);
                    }
                    // Prints the source label in brackets followed by the platform serial, for
                    // example a label from FromTypeToStr then "#" and thirdSn.
                    if (item.Name == "FlowNo" && item.Enabled)//外卖流水
                    {
                        string typeStr = FromTypeToStr(takeawayOrder.fromType);
                        driver.CusColumnPrint(item.Name, "【" + typeStr + "】#" + takeawayOrder.thirdSn, item.FontWidth, item.FontHeight, item.FontBold, _printData.PrinterByte, 0, true);
                    }
                    // The paid tag needs all three conditions: the parameter is enabled, payType
                    // equals 2, and isPayed is true.
                    if (item.Name == "PayTag" && item.Enabled && takeawayOrder.payType == 2 && takeawayOrder.isPayed)//已支付
                    {
                        driver.CusColumnPrint(item.Name, "--已在线支付--", item.FontWidth, item.FontHeight, item.FontBold, _printData.PrinterByte, 0, true);
                    }
                    if (item.Name == "OrderTime" && item.Enabled)//下单时间
                    {
                        driver.CusColumnPrint(item.Name,
                            "下单时间:" + takeawayOrder.orderTime
                            , item.FontWidth, item.FontHeight, item.FontBold, _printData.PrinterByte, -1, true);
                    }
                    // Print time is taken from the local clock at render time, not from the order.
                    if (item.Name == "PrintTime" && item.Enabled)// 打印时间
                    {
                        driver.CusColumnPrint(item.Name,
                           "打印时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
                           , item.FontWidth, item.FontHeight, item.FontBold, _printData.PrinterByte, -1, true);
                    }
                    if (item.Name == "OrderNo" && item.Enabled)//订单编号
                    {
                        driver.CusColumnPrint(item.Name,
                            "订单编号:" + takeawayOrder.extOrderId,
                            item.FontWidth, item.FontHeight, item.FontBold, _printData.PrinterByte, -1, true);
                    }
                    // Orders whose type is not Send keep the pickup label and the raw sendTime.
                    // For Send orders, book 1 adds an immediate prefix, and book 2 marks the label
                    // as a pre-order.
                    if (item.Name == "DeliveryTime" && item.Enabled)// 送达时间/取餐时间
                    {
                        string deliveryType = "取餐时间";
                        string tString = takeawayOrder.sendTime;
                        if (takeawayOrder.orderType == TakeawayOrderType.Send)//送餐
                        {
                            deliveryType = "送达时间";

                            if (takeawayOrder.book == 1) //立即送达
                            {
                                tString = "立即送达/" + tString;
                                //判断是否5分钟内，如果是就打印成“立即配送”
                                if (!string.IsNullOrWhiteSpace(takeawayOrder.sendTime) && !string.IsNullOrWhiteSpace(takeawayOrder.orderDate))
                                {
                                    // With book 1, an orderDate of 12:00 and a sendTime of 12:03
                                    // differ by 3 minutes, which is under 5, so only the
                                    // immediate-dispatch text prints. A sendTime of 12:30 keeps
                                    // the prefixed form with the time. Either field blank skips
                                    // this comparison.
                                    DateTime cTime = Convert.ToDateTime(takeawayOrder.sendTime);
                                    DateTime dTime = Convert.ToDateTime(takeawayOrder.orderDate);

                                    if (cTime.Subtract(dTime).TotalMinutes < 5)
                                    {
                                        tString = "立即配送";
                                    }
                                }
                            }
                            else if (takeawayOrder.book == 2) //预定单 
                            {
                                deliveryType = "【预订单】" + deliveryType;
                            }
                        }
                        driver.CusColumnPrint(item.Name,
                            deliveryType + ":" + tString,
                            item.FontWidth, item.FontHeight, item.FontBold, _printData.PrinterByte, -1, true);
                    }
                    if (item.Name == "Memo" && item.Enabled)//顾客备注
                    {
                        // A blank note skips the line entirely instead of printing an empty label.
                        if (string.IsNullOrWhiteSpace(takeawayOrder.userNote))
                        {
                            continue;
                        }
                        driver.CusColumnPrint(item.Name,
                            "备注:" + takeawayOrder.userNote,
                            item.FontWidth, item.FontHeight, item.FontBold, _printData.PrinterByte, -1, true);
                    }
                    if (item.Name == "Address" && item.Enabled)//顾客住址
                    {
                        driver.CusColumnPrint(item.Name,
                            "地址:" + takeawayOrder.address,
                            item.FontWidth, item.FontHeight, item.FontBold, _printData.PrinterByte, -1, true);
                    }
                    if (item.Name == "CustomerName" && item.Enabled)//顾客姓名
                    {
                        driver.CusColumnPrint(item.Name,
                            "姓名:" + takeawayOrder.name,
                            item.FontWidth, item.FontHeight, item.FontBold, _printData.PrinterByte, -1, true);
                    }
                    if (item.Name == "CustomerPhone" && item.Enabled)// 顾客手机
                    {
                        // The customer phone line prints hiddenPhone and is skipped when it is
                        // blank.
                        if (string.IsNullOrWhiteSpace(takeawayOrder.hiddenPhone))
                        {
                            continue;
                        }
                        driver.CusColumnPrint(item.Name,
                            "联系电话:" + takeawayOrder.hiddenPhone,
                            item.FontWidth, item.FontHeight, item.FontBold, _printData.PrinterByte, -1, true);
                    }
                    if (item.Name == "PrivacyPhone" && item.Enabled)// 顾客隐私号
                    {
                        // The privacy-number line prints the phone field with trailing whitespace
                        // trimmed, and is skipped when that field is blank.
                        if (string.IsNullOrWhiteSpace(takeawayOrder.phone))
                        {
                            continue;
                        }
                        driver.CusColumnPrint(item.Name,
                            "隐私小号:" + takeawayOrder.phone.TrimEnd(),
                            item.FontWidth, item.FontHeight, item.FontBold, _printData.PrinterByte, -1, true);
                    }
                    if (item.Name == "ItemFlow" && item.Enabled)//菜品明细
                    {
                        // The item table splits the character width into name, quantity and amount
                        // columns, with 3 characters left over. For PrinterByte 48 this gives 24,
                        // 9 and 48-24-9-3=12. For 32 it gives 16, 6 and 7.
                        int w1 = (int)(_printData.PrinterByte * 0.5);
                        int w2 = (int)(_printData.PrinterByte * 0.2);
                        int w3 = _printData.PrinterByte - w1 - w2 - 3;
                        // Each column appears only if its parameter exists and is enabled. A
                        // disabled column is left out of the header and of every row.
                        var pINameData = ParamData.FirstOrDefault(f => f.Name == "ItemName");
                        var pIntData = ParamData.FirstOrDefault(f => f.Name == "ItemCount");
                        var pIPriceData = ParamData.FirstOrDefault(f => f.Name == "ItemAmount");
                        bool isExistHeader = false;
                        if (pINameData != null && pINameData.Enabled)
                        {
                            isExistHeader = true;
                            driver.CusColumnPrint(item.Name + "." + pINameData.Name, "品项", 1, 1, false, w1, -1, false, false);
                        }
                        if (pIntData != null && pIntData.Enabled)
                        {
                            isExistHeader = true;
                            driver.CusColumnPrint(item.Name + "." + pIntData.Name, "数量", 1, 1, false, w2, 0, false, false);
                        }
                        if (pIPriceData != null && pIPriceData.Enabled)
                        {
                            isExistHeader = true;
                            driver.CusColumnPrint(item.Name + "." + pIPriceData.Name, "金额", 1, 1, false, w3, 1, false, false);
                        }
                        // The header spacer is printed only when at least one column header was
                        // printed. The same flag controls the spacer after every item and combo
                        // row.
                        if (isExistHeader)
                            driver.CusPrint(item.Name, " ");//头部和子表间隔一行空格

                        foreach (LocalMode.Takeaway.TakeawayOrderSaleItem saleItem in takeawayOrder.products)
                        {
                            // Only rows with PRowNo 0 are printed as main items. Their children
                            // come from combos or from the item-data expansion, not from other
                            // product rows.
                            if (saleItem.PRowNo == 0)
                            {
                                if (pINameData != null && pINameData.Enabled)
                                {
                                    string packageName = "";
                                    // Only the first SKU's name is shown, in parentheses. An empty
                                    // JSON array "[]" is skipped without deserialising.
                                    if (!string.IsNullOrWhiteSpace(saleItem.skus) && saleItem.skus != "[]")
                                    {
                                        var skuList = JsonConvert.DeserializeObject<List<Candao.MeiTuan.CandaoOrderProductSku>>(saleItem.skus);
                                        if (skuList != null)
                                        {
                                            var firstSku = skuList.FirstOrDefault();

                                            packageName = firstSku != null && !string.IsNullOrWhiteSpace(firstSku.name) ? "(" + firstSku.name + ")" : "";
                                        }
                                    }

                                    string attributeName = "";
                                    if (!string.IsNullOrWhiteSpace(saleItem.propertys) && saleItem.propertys != "[]")//属性   |容器|加料
                                    {
                                        // All property names that are not empty are appended in
                                        // parentheses. A name "Tea" with properties Hot and Large
                                        // prints as "Tea(Hot)(Large)", after any SKU suffix.
                                        var Attributelist = JsonConvert.DeserializeObject<List<Candao.MeiTuan.CandaoOrderProductProperty>>(saleItem.propertys).Where(x => x.name != null && x.name != "").ToList();//属性
                                        if (Attributelist != null && Attributelist.Count > 0)
                                        {
                                            var arryNames = Attributelist.Select(f => "(" + f.name + ")").ToArray();
                                            attributeName = arryNames.Length > 0 ? string.Join("", arryNames) : "";
                                        }
                                    }

                                    driver.CusColumnPrint(item.Name + "." + pINameData.Name, saleItem.name + packageName + attributeName, item.FontWidth, item.FontHeight, item.FontBold, w1, -1, false, false);
                                }
                                if (pIntData != null && pIntData.Enabled)
                                {
                                    // "0.###" drops trailing zeros: 2 prints as "2" and 1.5 as
                                    // "1.5". Amounts use "#0.###", so 0 prints as "0".
                                    driver.CusColumnPrint(item.Name + "." + pIntData.Name, saleItem.num.ToString("0.###"), item.FontWidth, item.FontHeight, item.FontBold, w2, 0, false, false);
                                }
                                if (pIPriceData != null && pIPriceData.Enabled)
                                {
                                    driver.CusColumnPrint(item.Name + "." + pIPriceData.Name, saleItem.totalPrice.ToString("#0.###"), item.FontWidth, item.FontHeight, item.FontBold, w3, 1, false, false);
                                }
                                if (isExistHeader)
                                    driver.CusPrint(item.Name, " ", item.FontWidth, item.FontHeight, false);//品项和套餐间隔一行空格

                                //------子项
                                if (saleItem.combos != null && saleItem.combos.Count > 0)
                                {
                                    foreach (var comboItem in saleItem.combos)
                                    {
                                        if (pINameData != null && pINameData.Enabled)
                                        {
                                            driver.CusColumnPrint(item.Name + "." + pINameData.Name, "  [套]" + comboItem.name, item.FontWidth, item.FontHeight, item.FontBold, w1, -1, false, false);
                                        }
                                        if (pIntData != null && pIntData.Enabled)
                                        {
                                            driver.CusColumnPrint(item.Name + "." + pIntData.Name, comboItem.num.ToString("0.###"), item.FontWidth, item.FontHeight, item.FontBold, w2, 0, false, false);
                                        }
                                        if (pIPriceData != null && pIPriceData.Enabled)
                                        {
                                            // Set-meal children always show an amount of "0", so
                                            // the parent row carries the whole price.
                                            driver.CusColumnPrint(item.Name + "." + pIPriceData.Name, "0", item.FontWidth, item.FontHeight, item.FontBold, w3, 1, false, false);
                                        }
                                        if (isExistHeader)
                                            driver.CusPrint(item.Name, " ", item.FontWidth, item.FontHeight, false);//品项和套餐间隔一行空格
                                    }
                                }
                                else if (!m_isPrintTest && takeawayItemDatas != null && takeawayItemDatas.Count > 0)
                                {
                                    // The single item is wrapped in a list because
                                    // ConvertToSaleItemData works on lists. Only the first
                                    // converted result's ChildItems are printed.
                                    List<LocalMode.Takeaway.TakeawayOrderSaleItem> items = new List<LocalMode.Takeaway.TakeawayOrderSaleItem> { saleItem };
                                    var _saleItemss = _takeawayCandaoProxy.ConvertToSaleItemData(items, takeawayItemDatas, false,
                              false);
                                    var _saleItemsa = _saleItemss.FirstOrDefault();

                                    if (_saleItemsa != null && _saleItemsa.ChildItems != null)
                                    {
                                        foreach (var comboItem in _saleItemsa.ChildItems)
                                        {
                                            if (pINameData != null && pINameData.Enabled)
                                            {
                                                driver.CusColumnPrint(item.Name + "." + pINameData.Name, "  [套]" + comboItem.PrintItemName, item.FontWidth, item.FontHeight, item.FontBold, w1, -1, false, false);
                                            }
                                            if (pIntData != null && pIntData.Enabled)
                                            {
                                                driver.CusColumnPrint(item.Name + "." + pIntData.Name, comboItem.SaleQuantity.ToString("0.###"), item.FontWidth, item.FontHeight, item.FontBold, w2, 0, false, false);
                                            }
                                            if (pIPriceData != null && pIPriceData.Enabled)
                                            {
                                                driver.CusColumnPrint(item.Name + "." + pIPriceData.Name, "0", item.FontWidth, item.FontHeight, item.FontBold, w3, 1, false, false);
                                            }
                                            if (isExistHeader)
                                                driver.CusPrint(item.Name, " ", item.FontWidth, item.FontHeight, false);//品项和套餐间隔一行空格
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // The delivery fee prints only when it is above zero, while the packaging fee
                    // below prints even when it is zero. Each of these summary rows uses two
                    // columns of half the width minus one: 23 each for a PrinterByte of 48.
                    if (item.Name == "DeliveryFee" && item.Enabled && takeawayOrder.deliveryFee > 0)//配送费
                    {
                        driver.CusColumnPrint(item.Name,
                            "配送费",
                            item.FontWidth, item.FontHeight, item.FontBold, _printData.PrinterByte / 2 - 1, -1, false, false);
                        driver.CusColumnPrint(item.Name,
                            takeawayOrder.deliveryFee.ToString("#0.00"),
                            item.FontWidth, item.FontHeight, item.FontBold, _printData.PrinterByte / 2 - 1, 1);
                    }
                    if (item.Name == "PackageFee" && item.Enabled)//打包费
                    {
                        driver.CusColumnPrint(item.Name, "餐盒费",
                            item.FontWidth, item.FontHeight, item.FontBold, _printData.PrinterByte / 2 - 1, -1, false, false);
                        driver.CusColumnPrint(item.Name, takeawayOrder.mealFee.ToString("#0.00"),
                            item.FontWidth, item.FontHeight, item.FontBold, _printData.PrinterByte / 2 - 1, 1);
                    }
                    if (item.Name == "PackageCount" && item.Enabled)//餐盒数量
                    {
                        // Box count is the sum of boxNum times quantity, truncated to an int. Two
                        // products with boxNum 1 and quantities 3 and 2 give 5. For teambuy and
                        // superGroup orders the quantity is ignored and only boxNum is summed.
                        int boxCount =(int) takeawayOrder.products.Sum(f => f.boxNum * f.num);
                        if (takeawayOrder.TakeawayType == TakeawayType.teambuy || takeawayOrder.TakeawayType == TakeawayType.superGroup)
                        {
                            boxCount =(int) takeawayOrder.products.Sum(f =>f.boxNum) ;
                        }
                        driver.CusColumnPrint(item.Name, "餐盒数量",
                            item.FontWidth, item.FontHeight, item.FontBold, _printData.PrinterByte / 2 - 1, -1, false, false);
                        driver.CusColumnPrint(item.Name, boxCount.ToString(),
                            item.FontWidth, item.FontHeight, item.FontBold, _printData.PrinterByte / 2 - 1, 1);
                    }
                    if (item.Name == "SaleAmount" && item.Enabled)//订单总价
                    {
                        driver.CusColumnPrint(item.Name, "订单总价",
                            item.FontWidth, item.FontHeight, item.FontBold, _printData.PrinterByte / 2 - 1, -1, false, false);
                        driver.CusColumnPrint(item.Name, takeawayOrder.originPrice.ToString("#0.00"),
                            item.FontWidth, item.FontHeight, item.FontBold, _printData.PrinterByte / 2 - 1, 1);
                    }
                    if (item.Name == "Discount" && item.Enabled)//优惠合计
                    {
                        driver.CusColumnPrint(item.Name, "优惠合计",
                            item.FontWidth, item.FontHeight, item.FontBold, _printData.PrinterByte / 2 - 1, -1, false, false);
                        // The discount prints as an absolute value, so a stored -5 appears as
                        // "5.00".
                        driver.CusColumnPrint(item.Name, Math.Abs(takeawayOrder.discountPrice).ToString("#0.00"),
                            item.FontWidth, item.FontHeight, item.FontBold, _printData.PrinterByte / 2 - 1, 1);
                    }
                    if (item.Name == "PayAmount" && item.Enabled)//实付金额
                    {
                        driver.CusColumnPrint(item.Name, "实付金额",
                            item.FontWidth, item.FontHeight, item.FontBold, _printData.PrinterByte / 2 - 1, -1, false, false);
                        driver.CusColumnPrint(item.Name, takeawayOrder.price.ToString("#0.00"),
                            item.FontWidth, item.FontHeight, item.FontBold, _printData.PrinterByte / 2 - 1, 1);
                    }
                }
                // Four blank lines feed the paper past the cutter before cutting. Preview has no
                // paper, so it skips both the feed and the cut.
                if (!IsPrintPreView)
                {
                    driver.Print(" ");
                    driver.Print(" ");
                    driver.Print(" ");
                    driver.Print(" ");
                    driver.CutPaper();
                }
                // The flag is cleared before ClosePrinter, so a throw from ClosePrinter itself is
                // not followed by a second close attempt in the catch block.
                printerOpened = false;
                driver.ClosePrinter();
            }
            catch (Exception err)
            {
                GLog.Instance.WriteLog($"结账单打印失败,请检查小票打印设置！\n{err.Message}", GLogEnum.Error);
                // Closing is attempted only when OpenPrinter succeeded. A failure while closing is
                // logged and does not replace the original error.
                if (printerOpened && driver != null)
                {
                    try
                    {
                        driver.ClosePrinter();
                    }
                    catch (Exception closeErr)
                    {
                        GLog.Instance.WriteLog($"关闭打印机失败\n{closeErr.Message}", GLogEnum.Error);
                    }
                }
                // The error text is picked by matching substrings of the exception message against
                // known connection failures. Each match gets a hint about checking the printer,
                // and the last branch reports the raw message and stack trace.
                if (err.Message.Contains("连接网络端口超时"))
                {
                    result.ErrMessage = string.Format("结账单打印订单[{0}]异常：{1}\n{2}", _oritakeawayOrder.extOrderId, "请检查打印机是否连接正常或已关机", err.Message);
                }
                else if (err.Message.Contains("连接失败"))
                {
                    result.ErrMessage = string.Format("结账单打印订单[{0}]异常：{1}\n{2}", _oritakeawayOrder.extOrderId, "请检查打印机设置是否正确、是否连接正常或已关机", err.Message);
                }
                else if (err.Message.Contains("没有连接"))
                {
                    result.ErrMessage = string.Format("结账单打印订单[{0}]异常：{1}", _oritakeawayOrder.extOrderId, "请检查打印机是否连接正常或已关机");
                }
                else
                {
                    result.ErrMessage = string.Format("结账单打印订单[{0}]异常：{1}\n{2}", _oritakeawayOrder.extOrderId, err.Message, err.StackTrace);
                }   
            }
            // After a successful print, ErrMessage is never assigned.
            return result;
        }
        /// <summary>
        /// 转化为打印机类型
        /// </summary>
        /// <param name="printerType"></param>
        /// <returns></returns>
        private PrinterTypeEnum ToPrinterType(Proxy.Setting.Print.PrinterType printerType)
        {
            // Maps the settings enum onto the print driver's enum one case at a time. Any value
            // without a case, WIN included, becomes NONE.
            switch (printerType)
            {
                case Proxy.Setting.Print.PrinterType.NONE:
                    return PrinterTypeEnum.NONE;
                case Proxy.Setting.Print.PrinterType.TCP:
                    return PrinterTypeEnum.TCP;
                case Proxy.Setting.Print.PrinterType.BLUETOOTH:
                    return PrinterTypeEnum.BLUETOOTH;
                case Proxy.Setting.Print.PrinterType.COM:
                    return PrinterTypeEnum.COM;
                case Proxy.Setting.Print.PrinterType.LPT:
                    return PrinterTypeEnum.LPT;
                case Proxy.Setting.Print.PrinterType.YTJ:
                    return PrinterTypeEnum.YTJ;
                default:
                    return PrinterTypeEnum.NONE;
            }

        }

        /// <summary>
        /// Builds the printer connection for a real print. PaperWidth is always the character
        /// width, and the other fields depend on the connection type. Parse failures throw into
        /// SaleReceipt's catch block.
        /// </summary>
        private ChannelInitParam ReceiptInitParam(LocalMode.PrintTakeout.CustomPrintData _printData)
        {
            ChannelInitParam channelInitParam = new ChannelInitParam();
            channelInitParam.PrinterType = ToPrinterType((Proxy.Setting.Print.PrinterType)_printData.PrinterType);
            channelInitParam.PaperWidth = _printData.PrinterByte;
            switch ((Proxy.Setting.Print.PrinterType)_printData.PrinterType)
            {
                case Proxy.Setting.Print.PrinterType.TCP:
                    channelInitParam.Ip = _printData.PrinterTcpIP;
                    // The TCP port is stored as text and parsed here.
                    channelInitParam.Port = int.Parse(_printData.PrinterTcpPort);
                    break;
                case Proxy.Setting.Print.PrinterType.COM:
                    // The characters from index 3 of the port name are used. For example,
                    // "COM3" gives port 3.
                    channelInitParam.PortNum = int.Parse(_printData.PrinterSerialPort.Substring(3));
                    channelInitParam.BaudRate = int.Parse(_printData.BaudRate);
                    // The stored parity name goes through GetParityValue; any name it does not
                    // recognise becomes 'N'.
                    channelInitParam.Parity = GetParityValue(_printData.Parity);
                    channelInitParam.ByteSize = byte.Parse(_printData.ByteSize.Trim());
                    channelInitParam.StopBits = byte.Parse(_printData.StopBits.Trim());
                    break;
                case Proxy.Setting.Print.PrinterType.LPT:
                    channelInitParam.LptName = _printData.PrinterLptPort;
                    break;
                case Proxy.Setting.Print.PrinterType.YTJ:
                    channelInitParam.PrinterName = _printData.PrintName;
                    break;
                // A WIN printer carries the printer name and the Windows print mode, matching the
                // settings the preview driver receives.
                case Proxy.Setting.Print.PrinterType.WIN:
                    channelInitParam.PrinterName = _printData.PrintName;
                    channelInitParam.PrinterNew = true;
                    channelInitParam.WinPrintType = (WinPrintModel)_printData.WinPrintType;
                    break;
                case Proxy.Setting.Print.PrinterType.BLUETOOTH:
                    break;
                default:
                    // For a type with no case, null is returned and handed to PrinterDriver
                    // unchanged.
                    channelInitParam = null;
                    break;
            }
            return channelInitParam;
        }

        /// <summary>
        /// 获取校验方法参数信息
        /// </summary>
        /// <param name="ParityName"></param>
        /// <returns></returns>
        public char GetParityValue(string ParityName)
        {
            // Returns the single-letter parity code: the two Chinese names map to 'O' and 'E',
            // "Mark" to 'M' and "Space" to 'S'. Any other value, including null, gives 'N'.
            char Parity;
            switch (ParityName)
            {
                case "奇校验":
                    Parity = 'O';
                    break;
                case "偶校验":
                    Parity = 'E';
                    break;
                case "Mark":
                    Parity = 'M';
                    break;
                case "Space":
                    Parity = 'S';
                    break;
                default:
                    Parity = 'N';
                    break;
            }
            return Parity;
        }

        /// <summary>
        /// Turns a font size name into a two-element scale array. For example, the double-width
        /// name gives {2, 1} and the double-height name gives {1, 2}. Unknown names fall back to
        /// {1, 1}.
        /// </summary>
        private int[] ToFontSize(string _name)
        {
            switch (_name)
            {
                case "小":
                    return new int[] { 1, 1 };
                case "大":
                    return new int[] { 2, 2 };
                case "倍宽":
                    return new int[] { 2, 1 };
                case "倍高":
                    return new int[] { 1, 2 };
                case "小号":
                    return new int[] { 1, 1 };
                case "大号":
                    return new int[] { 3, 1 };
                case "中号":
                    return new int[] { 2, 1 };
                default:
                    return new int[] { 1, 1 };
            }
        }
        /// <summary>
        /// Builds the dish-out QR code from the order id and its source. "ele" orders encode "E"
        /// plus the id in base 58. "mt", "mtdp", "8" and "7" orders encode "M" plus the base-62 id
        /// reversed, so "abc" becomes "Mcba". Other sources return null.
        /// </summary>
        private Image GetDishOutCode(string orderId, string fromType)
        {
            try
            {
                GLog.Instance.WriteLog("外卖打印单出餐码，订单ID:" + orderId+ "，订单来源："+fromType, GLogEnum.Warning);
                string tradeNo = "";
                if (fromType == "ele")
                {
                    string orderIdElm= BaseConvert.ConvertTo58Base(orderId);
                    tradeNo = "E" + orderIdElm;
                }
                else if (fromType == "mt" || fromType == "mtdp" || fromType == "8" || fromType == "7")
                {
                    string orderIdDp= BaseConvert.ConvertTo62Base(orderId);
                    tradeNo = "M" + new string(orderIdDp.Reverse().ToArray());
                }
                if (!string.IsNullOrWhiteSpace(tradeNo))
                {
                    Barcode barcode = new Barcode();
                    // The QR image is encoded in black on white at 500 by 120 pixels. The caller
                    // scales it with the parameter's width and height rates.
                    return barcode.Encode(TYPE.QRCODE, tradeNo, Color.Black, Color.White, 500, 120);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception err)
            {
                GLog.Instance.WriteLog(orderId + ":外卖打印单出餐码生成失败:" + err.Message, GLogEnum.Error);
                return null;
            }
        }
        /// <summary>
        /// 显示来源渠道
        /// </summary>
        /// <param name="candaoFromType"></param>
        /// <returns></returns>
        public string FromTypeToStr(string candaoFromType)
        {
            string typeDesc = "餐道";
            switch (candaoFromType)
            {
                case "h5":
                    typeDesc = "餐道H5";
                    break;
                case "web":
                    typeDesc = "餐道Web";
                    break;
                case "ele":
                    typeDesc = "饿了么";
                    break;
                case "mt":
                    typeDesc = "美团";
                    break;
                case "8":
                    typeDesc = "美团外卖";
                    break;
                case "7":
                    typeDesc = "饿了么外卖";
                    break;
                case "mtdp":
                    typeDesc = "美团点评";
                    break;
                case "dytgps":
                    typeDesc = "抖音团购配送";
                    break;
                default:
                    break;
            }
            return typeDesc;
        }
    } 
}
