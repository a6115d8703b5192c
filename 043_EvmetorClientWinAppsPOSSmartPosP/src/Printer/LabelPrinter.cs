/*
 * Prints one label per unit of each sale item that is set for label printing, using a
 * System.Drawing PrintDocument. Print stores the label and ticket settings and then calls
 * IsPrinter. IsPrinter checks the LabelPrinterOpen parameter, expands the order lines into the
 * saleItemDatas list with one entry per label, and copies the margins and text format into fields.
 * Print then sizes the paper from PrintSize and starts printing. Each PrintPage event draws the
 * saleItemDatas entry at pageIndex, either as free text built from the enabled label fields or
 * through a GHTemplate, and asks for another page until pageIndex reaches the list count.
 */
using EasyConfig;
using Microsoft.Common;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Common.BarcodeLib;
using BarcodeLib;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.Print;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SQLite;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Printer
{
    /// <summary>
    /// 标签打印
    /// </summary>
    public class LabelPrinter
    {
        /// <summary>
        /// Labels to print, one entry per copy; IsPrinter appends to this list and each PrintPage
        /// call reads the entry at pageIndex.
        /// </summary>
        private List<SaleItemData> saleItemDatas = new List<SaleItemData>();
        /// <summary>
        /// The order the labels belong to; Print sets it after IsPrinter succeeds, and the page
        /// handlers read its card, take, desk and bill-date fields.
        /// </summary>
        private SaleOrderData saleOrderData = new SaleOrderData();
        string printName = "";
        string cardNo = "";//牌号
        string operDate = "";

        StringFormat stringFormat = new StringFormat();

        /// <summary>
        /// Print sets this before IsPrinter runs, because IsPrinter reads its margins and every
        /// page handler reads its ModelId, LabelData and SelfDefine.
        /// </summary>
        PrintLabelProxy printLabelProxy = null;
        PrintTicketProxy printTicketProxy = null;
        //商铺联系方式
        public string BranchPhone
        {
            get;
            set;
        }
        //商铺地址
        public string BranchAddress
        {
            get;
            set;
        }
        /// <summary>
        /// 检查数据能否打印
        /// </summary>
        /// <param name="bill"></param>
        /// <param name="listSaleflow"></param>
        /// <returns></returns>
        bool IsPrinter(SaleOrderData bill, List<SaleItemData> listSaleflow)
        {
            // Returns false and prints nothing when label printing is off, the list is empty, the
            // bill is null or no line is marked for labels; when it returns true it has filled
            // saleItemDatas and set the format and margins.
            try
            {
                // Label printing is on only when the system parameter is exactly "Y"; a missing
                // parameter defaults to "N".
                if (SQLiteSystemParmProxy.GetValue("LabelPrinterOpen", "N") != "Y")
                {
                    return false;
                }

                if (listSaleflow.Count == 0)
                {
                    return false;
                }
                if (bill == null)
                {
                    return false;
                }

                List<SaleItemData> hasPrint = new List<SaleItemData>();
                // In baked mode the order line's own LabelPrint flag decides; otherwise the item's
                // print options must exist and have LabelPrintOpened set.
                if (SysEnvironment.IsBaked)
                {
                    hasPrint = listSaleflow.FindAll(f => f.LabelPrint == YesOrNo.Yes);
                }
                else
                {
                    hasPrint = listSaleflow.FindAll(f => f.ItemData != null && f.ItemData.PrintOptionData != null && f.ItemData.PrintOptionData.LabelPrintOpened == YesOrNo.Yes);
                }
                if (hasPrint.Count <= 0)//没有需要打印的菜品
                {
                    return false;
                }

                //有需要打印的菜品
                hasPrint.ForEach(
                    s =>
                    {
                        //按点菜数量逐份打印，套餐打印其中需要打印标签的子菜品
                        for (int i = 0; i < s.SaleQuantity; i++)
                        {
                            // Each unit of a line gives one pass. A single item adds itself once
                            // per pass, and a combo adds each child that has label printing
                            // opened, repeated by the child's own quantity; for example a combo of
                            // quantity 2 whose child has quantity 1 yields 2 labels for that
                            // child.
                            if (s.ChildItems == null || s.ChildItems.Count == 0) //单品
                            {
                                saleItemDatas.Add(s);
                            }
                            else //套餐
                            {
                                List<SaleItemData> comboChildItems = s.ChildItems.Where(f => f.ItemData != null && f.ItemData.PrintOptionData != null && f.ItemData.PrintOptionData.LabelPrintOpened == YesOrNo.Yes).ToList();
                                foreach (SaleItemData child in comboChildItems)
                                {
                                    for (int j = 0; j < child.SaleQuantity; j++)
                                    {
                                        // The same child object is added on every pass, so this
                                        // check keeps the "[套]" prefix from being added more than
                                        // once; the prefix is written into the item data itself.
                                        if (child.ItemData.ItemName == null || !child.ItemData.ItemName.StartsWith("[套]"))
                                        {
                                            child.ItemData.ItemName = "[套]" + child.ItemData.ItemName;
                                        }
                                        saleItemDatas.Add(child);
                                    }
                                }
                            }
                        }
                    });

                cardNo = bill.CardNo;
                operDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                // NoWrap makes DrawString keep each string on one line, so doc_PrintPage1 splits
                // long text into lines itself.
                stringFormat.FormatFlags = StringFormatFlags.NoWrap;
                stringFormat.Alignment = StringAlignment.Near;
                // The margins are copied only after Print has set printLabelProxy; the page
                // handlers convert them to pixels as millimetres.
                labelPrinterleftMargin = printLabelProxy.LeftMargin;
                labelPrintertopMargin = printLabelProxy.TopMargin;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }

        int labelPrinterleftMargin;
        int labelPrintertopMargin;

        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="bill"></param>
        /// <param name="listSaleflow"></param>
        public void Print(SaleOrderData bill, List<SaleItemData> listSaleflow, PrintLabelProxy _printLabelProxy, PrintTicketProxy _printTicketProxy)
        {
            try
            {
                printLabelProxy = _printLabelProxy;
                printTicketProxy = _printTicketProxy;

                // IsPrinter works on the list returned by Serial.Copy, including the "[套]"
                // renaming, and not on listSaleflow directly.
                List<SaleItemData> listFlow = Serial.Copy(listSaleflow) as List<SaleItemData>;
                if (!IsPrinter(bill, listFlow))
                {
                    return;
                }
                saleOrderData = bill;

                // PrintSize is read as two millimetre numbers separated by an upper-case X, and
                // 38X30 is used when it is empty.
                string paperSizeStr = printLabelProxy.PrintSize;
                if (string.IsNullOrEmpty(paperSizeStr))
                {
                    paperSizeStr = "38X30";
                }
                printName = printLabelProxy.PrintName;

                //纸张长度单位是mm,需要转为1/100 inch

                int width = (int)((Convert.ToDouble(paperSizeStr.Split('X')[1]) / 25.4f) * 100);
                // Each number is converted from millimetres into hundredths of an inch: for 38X30,
                // height is (int)(38 / 25.4 * 100) = 149 and width is (int)(30 / 25.4 * 100) =
                // 118.
                int height = (int)((Convert.ToDouble(paperSizeStr.Split('X')[0]) / 25.4f) * 100);

                PrintDocument printDoc = new PrintDocument();
                printDoc.DocumentName = "标签打印";
                printDoc.OriginAtMargins = false;

                // Every page is drawn by doc_PrintPage, which prints one label per call until
                // HasMorePages is false.
                printDoc.PrintPage += new PrintPageEventHandler(doc_PrintPage);
                // StandardPrintController prints without the progress dialog that PrintDocument
                // shows by default.
                printDoc.PrintController = new StandardPrintController();

                // When no printer name is set, the system default printer is used.
                if (!string.IsNullOrEmpty(printName))
                {
                    printDoc.PrinterSettings.PrinterName = printName;
                }
                // PaperSize takes the width and then the height, so the first PrintSize number
                // (149 for 38X30) is passed as the width and the second (118) as the height.
                printDoc.DefaultPageSettings.PaperSize = new PaperSize(paperSizeStr, height, width);
                try
                {
                    printDoc.Print();
                }
                finally
                {
                    // The document is disposed even when Print throws; the outer catch then logs
                    // the message and rethrows.
                    printDoc.Dispose();
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("标签打印打印失败:{0}", ex.Message), GLogEnum.PosPrinter);
                throw ex;
            }
        }
        /// <summary>
        /// 循环页面
        /// </summary>
        private void doc_PrintPage(object sender, PrintPageEventArgs e)
        {
            // ModelId "0" selects the field-by-field text layout; any other value is parsed as an
            // integer and passed to GHTemplateFactory.
            if (printLabelProxy.ModelId == "0")
            {
                doc_PrintPage1(sender, e);
            }
            else
            {
                doc_PrintPage2(sender, e);
            }
        }

        int pageIndex = 0;
        /// <summary>
        /// Draws the label at pageIndex through a template chosen by ModelId and sized to the
        /// printable width, after shifting the origin by the margins.
        /// </summary>
        private void doc_PrintPage2(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            g.PageUnit = GraphicsUnit.Pixel;
            //页面设置的单位是inch，需要需要替换为等价的像素px
            float leftMargin = g.DpiX / 25.4f * labelPrinterleftMargin;
            float topMargin = g.DpiX / 25.4f * labelPrintertopMargin;

            // PrintableArea is in hundredths of an inch, so at 203 dpi a width of 118 gives 203 /
            // 100 * 118 ≈ 239.5 px; minus a 16 px margin this truncates to 223.
            int paperWidth = (int)((g.DpiX / 100f * e.PageSettings.PrintableArea.Width) - leftMargin);//打印机宽度px

            float paperHeight = g.DpiY / 100f * e.PageSettings.PrintableArea.Height;//行李符长度px

            // index is the total label count; it is passed to the template and used to stop
            // paging.
            int index = saleItemDatas.Count;
            // Everything painted after this call is offset by the margins.
            g.TranslateTransform(leftMargin, topMargin);
            for (int n = 0; n < saleItemDatas.Count; n++)
            {
                // Only the entry whose position equals pageIndex is drawn, so each PrintPage call
                // prints one label.
                if (this.pageIndex == n)
                {
                    SaleItemData saleItem = saleItemDatas[n];
                    e.HasMorePages = true;

                    //固定数据参数start
                    string BranchName = SysEnvironment.LoginData.OperatorData.BranchName;
                    string BranchPhone = SystemParmProxy.GetValue("BranchPhone", "");
                    string SelfDefine = printLabelProxy.SelfDefine;
                    //固定数据参数end
                    GHTemplate ghTemplate = GHTemplateFactory.GetGHTemplate(int.Parse(printLabelProxy.ModelId), paperWidth);
                    ghTemplate.Params = printLabelProxy.LabelData;
                    if (ghTemplate.Params != null)
                    {
                        // Every parameter's Selected flag is cleared before SetParamsValue fills
                        // in the values for this label.
                        ghTemplate.Params.ForEach(p => p.Selected = false);
                        PrintLabelStyleData param = ghTemplate.Params.Where(x => x.NameEx == "item_code").FirstOrDefault();
                        Image barcodeImg = null; 
                        // A 500 by 120 px CODE128 barcode image is made only when the item_code
                        // parameter is marked as a code and the item has a non-blank code;
                        // otherwise null is passed on.
                        if (param != null && param.IsCode && !string.IsNullOrWhiteSpace(saleItem.ItemData.ItemCode))
                        {
                            int barcodeImgWidth = 500;
                            int barcodeImgHeight = 120;
                            barcodeImg = new Barcode().Encode(TYPE.CODE128, saleItem.ItemData.ItemCode, System.Drawing.Color.Black, System.Drawing.Color.White, barcodeImgWidth, barcodeImgHeight);
                        }

                        // n and index give the label's position and the total count.
                        ghTemplate.SetParamsValue(BranchName, BranchPhone, saleOrderData, saleItem, SelfDefine, n, index, barcodeImg);
                        ghTemplate.Paint(g);
                        // The barcode image is disposed after painting, once per label.
                        if (barcodeImg != null)
                        {
                            barcodeImg.Dispose();
                        }
                    }

                }
            }

            // pageIndex moves to the next label, and paging stops once it reaches the count; with
            // 3 labels, it becomes 3 after the third call and HasMorePages is set to false.
            this.pageIndex++;
            if (this.pageIndex < index)
            {
                e.HasMorePages = true;
            }
            else
            {
                e.HasMorePages = false;
            }
        }

        /// <summary>
        /// Draws the label at pageIndex as text. The checked fields in LabelData are appended to
        /// one buffer in order, and the buffer is drawn and emptied whenever a checked field has
        /// Wrap set or the last field is reached, so a field without Wrap shares a line with the
        /// fields after it.
        /// </summary>
        private void doc_PrintPage1(object sender, PrintPageEventArgs e)
        {
            Font font;
            Graphics g = e.Graphics;
            g.PageUnit = GraphicsUnit.Pixel;
            //页面设置的单位是inch，需要需要替换为等价的像素px

            float leftMargin = g.DpiX / 25.4f * labelPrinterleftMargin;
            float topMargin = g.DpiX / 25.4f * labelPrintertopMargin;

            int paperWidth = (int)((g.DpiX / 100f * e.PageSettings.PrintableArea.Width) - leftMargin);//打印机宽度px

            float paperHeight = g.DpiY / 100f * e.PageSettings.PrintableArea.Height;//行李符长度px

            string content = string.Empty;

            // topY starts at the top margin and moves down one measured line height per drawn
            // line, while x always stays at leftMargin.
            float topY = topMargin;
            int index = saleItemDatas.Count;
            int labelCount = printLabelProxy.LabelData.Count;
            for (int n = 0; n < saleItemDatas.Count; n++)
            {
                if (this.pageIndex == n)
                {
                    SaleItemData saleItem = saleItemDatas[n];
                    e.HasMorePages = true;

                    for (int i = 0; i < labelCount; i++)
                    {
                        PrintLabelStyleData labelData = printLabelProxy.LabelData[i];
                        // The last field is always handled, even when unchecked, so any buffered
                        // text gets drawn; an unchecked last field switches on the empty string
                        // and adds nothing.
                        if (labelData.Check || i >= labelCount - 1)
                        {
                            switch (labelData.Check ? labelData.Name : string.Empty)
                            {
                                case "名称":
                                    content += saleItem.ItemData.ItemName;
                                    foreach (AttachPropertyItemData attachPropertyItemData in saleItem.AttachPropertyItemList)
                                    {
                                        if (attachPropertyItemData.PropertyCode == "spec")
                                        {
                                            content += "[" + attachPropertyItemData.PropertyItemName + "]";
                                        }
                                    }
                                    break;
                                case "售价":
                                    // The price is SalePrice plus both attach prices, shown with
                                    // up to four decimals and no trailing zeros, so 12.50 shows as
                                    // 12.5 and 12 as 12.
                                    content += EasyGParam.CurrencySymbol + (saleItem.SalePrice + saleItem.AttcahPrice + saleItem.ChildAttcahPrice).ToString("#0.####");
                                    break;
                                case "口味":
                                    string taste = saleItem.PrintAttachroperty_Taste;
                                    if (!string.IsNullOrEmpty(saleItem.Memo))
                                    {
                                        taste += saleItem.Memo;
                                    }
                                    if (!string.IsNullOrEmpty(taste))
                                        content += "口味:" + taste;
                                    break;
                                case "加料":
                                    string condiments = saleItem.PrintAttachroperty_Condiments;
                                    if (!string.IsNullOrEmpty(condiments))
                                        content += "加料:" + condiments;
                                    break;
                                case "时间":
                                    try
                                    {
                                        // If BillDate cannot be converted to a date, the exception
                                        // is caught and the raw value is printed instead.
                                        string Orderdate = Convert.ToDateTime(saleOrderData.BillDate).ToString("yy-MM-dd HH:mm");
                                        content = content + "时间:" + Orderdate;
                                    }
                                    catch
                                    {
                                        content = content + "时间:" + saleOrderData.BillDate;
                                    }
                                    break;
                                case "牌号":
                                    // Orders from a table, or with any desk id, desk list or desk
                                    // data, are labelled 桌号 instead of 牌号; both forms show the
                                    // order source text and the card number.
                                    if (saleOrderData.FromType == OrderFromType.餐台 || saleOrderData.DeskId > 0 || (saleOrderData.DeskList != null && saleOrderData.DeskList.Count > 0) || (saleOrderData.DeskData != null && saleOrderData.DeskData.DeskId > 0))
                                    {
                                        content += string.Format("桌号:{0}-{1}", SaleOrderTool.GetFromTypeText(saleOrderData.FromType), saleOrderData.CardNo);
                                    }
                                    else
                                    {
                                        content += string.Format("牌号:{0}-{1}", SaleOrderTool.GetFromTypeText(saleOrderData.FromType), saleOrderData.CardNo);
                                    }
                                    break;
                                case "取餐号":
                                    content += string.Format("取餐号:{0}", saleOrderData.TakeNo);
                                    break;
                                case "序号":
                                    // Shows the total and then the position, so the second of 3
                                    // labels prints 序号:3-2.
                                    content += string.Format("序号:{0}-{1}", index, n + 1);
                                    break;
                                case "门店地址":
                                    string address = SystemParmProxy.GetValue("BranchAddress", "");
                                    content = content + "地址:" + address;
                                    break;
                                case "门店电话":
                                    string phone = SystemParmProxy.GetValue("BranchPhone", "");
                                    content = content + "电话:" + phone;
                                    break;
                                case "口味加料":
                                    // With Wrap, taste and condiments go on separate lines;
                                    // without it, the combined attach property text loses its line
                                    // breaks and the memo is appended.
                                    if (labelData.Wrap)
                                    {
                                        content += saleItem.PrintAttachProperty_Taste;
                                        if (!string.IsNullOrEmpty(saleItem.PrintAttachProperty_Condiments))
                                        {
                                            content = content + "\n加料:" + saleItem.PrintAttachProperty_Condiments;
                                        }
                                    }
                                    else
                                    {
                                        if (!string.IsNullOrEmpty(saleItem.PrintAttachProperty))
                                        {
                                            content += saleItem.PrintAttachProperty.Replace("\n", ""); ;
                                        }
                                        if (!string.IsNullOrEmpty(saleItem.Memo))
                                        {
                                            content += saleItem.Memo;
                                        }
                                    }
                                    break;
                                case "自定义":
                                    string SelfDefine = printLabelProxy.SelfDefine;
                                    content += SelfDefine;
                                    break;
                            }


                            // Text is flushed at the last field, or at a checked Wrap field that
                            // left the buffer non-empty; the font size comes from the field that
                            // triggers the flush.
                            if (i >= labelCount - 1 || ((!string.IsNullOrEmpty(content) && labelData.Wrap)))
                            {
                                if (!string.IsNullOrEmpty(content))
                                {
                                    //换行

                                    float size = LableToFontSize(labelData.FontSize);

                                    font = new Font("宋体", size, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));

                                    SizeF labelSize = g.MeasureString(content, font);
                                    int buttCount = content.Length;//字符个数
                                    // Characters per line are estimated from the measured width:
                                    // 20 characters measuring 400 px on a 223 px width give
                                    // (int)(20 / 400 * 223) = 11, so a line of 11 characters is
                                    // drawn and then a line of 9.
                                    int wrapCount = (int)((content.Length / labelSize.Width) * paperWidth);//字符换行个数
                                    if (wrapCount >= buttCount)
                                    {
                                        wrapCount = buttCount;//当前行所有字节长度一行放下
                                    }

                                    do
                                    {
                                        if (wrapCount >= buttCount)
                                        {
                                            wrapCount = buttCount;
                                        }
                                        string currStr = content.Substring(0, wrapCount);//截取字符串 
                                        content = content.Substring(wrapCount, content.Length - wrapCount);//得到剩余字符串 
                                        buttCount = content.Length;//剩余字符串个数

                                        g.DrawString(currStr, font, System.Drawing.Brushes.Black, new PointF(leftMargin, topY), stringFormat);
                                        // Each drawn line moves down by the height measured for
                                        // the whole string.
                                        topY += labelSize.Height;
                                    } while (buttCount != 0);//如果没有剩余字符停下
                                    font.Dispose();
                                }
                            }
                        }
                    }
                }

            }

            // Same paging rule as doc_PrintPage2: one label per call until pageIndex reaches the
            // count.
            this.pageIndex++;
            if (this.pageIndex < index)
            {
                e.HasMorePages = true;
            }
            else
            {
                e.HasMorePages = false;
            }
        }
        //字体转为大小
        float LableToFontSize(string _name)
        {
            // Sizes are in points: 小 and 倍宽 give 9, 大 and 倍高 give 13, and any other name gives 9.
            switch (_name)
            {
                case "小":
                    return 9f;
                case "大":
                    return 13f;
                case "倍宽":
                    return 9f;
                case "倍高":
                    return 13f;
                default:
                    return 9f;
            }
        }
    }
}
