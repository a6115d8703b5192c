/*
 * Prints one small label for each unit of each sale line that has label printing enabled, using
 * System.Drawing printing. Print stores the two proxies and copies the line list. IsPrinter checks
 * the "LabelPrinterOpen" parameter and expands the lines into saleItemDatas, one entry per unit;
 * set-meal children take their parent's place. Print then builds a PrintDocument whose paper size
 * comes from the "AxB" label size and prints it without a dialog. Each PrintPage event draws the
 * entry at pageIndex, either with the built-in field layout (ModelId "0") or with a template, then
 * advances pageIndex until every entry is drawn. saleItemDatas and pageIndex are set only by their
 * field initializers and the methods here, so a fresh instance starts its job at the first entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Sale.SaleOrder;
using System.Drawing.Printing;
using System.Drawing;
using Microsoft.Common;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.SystemParm.SQLite;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.PrintLabel;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.Print;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.PrintTicket.ThermalPrinter;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Setting;
using Evmetor.Client.WinApps.POS.Common;
namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Printer
{
    /// <summary>
    /// 标签打印类
    /// </summary>
    public class LabelPrinter
    {
        public string BranchPhone { get; set; }

        public string BranchAddress { get; set; }

        #region 字段
        //存储明细行
        List<SaleItemData> saleItemDatas = new List<SaleItemData>();
        //存储订单
        SaleOrderData saleOrderData = new SaleOrderData();
        /// <summary>
        /// Left empty when the proxy gives no name, in which case the PrintDocument keeps the
        /// system default printer.
        /// </summary>
        string printName = "";
        string cardNo = "";
        string operDate = "";
        /// <summary>
        /// Set to NoWrap and Near in IsPrinter so each DrawString call stays on one line;
        /// doc_PrintPage1 splits long text into lines itself.
        /// </summary>
        StringFormat stringFormat = new StringFormat();
        PrintLabelProxy printLabelProxy;
        PrintTicketProxy printTicketProxy;
        /// <summary>
        /// Both margins are in millimetres and are converted to device pixels with DpiX / 25.4 in
        /// the page handlers.
        /// </summary>
        int labelPrinterleftMargin;
        int labelPrintertopMargin;

        /// <summary>
        ///  第一种模式 使用的标签工位
        /// </summary>
        int pageIndex = 0;
        #endregion

        #region private function
        /// <summary>
        /// <param name="bill"></param>
        /// <param name="listSaleflow"></param>
        /// <returns></returns>
        /// 判断是否打印 传入的销售信息 是否是得来速项目。如果不是不需要打印
        /// </summary>
        private bool IsPrinter(SaleOrderData bill, List<SaleItemData> listSaleflow)
        {
            try
            {


                // Label printing is off unless the local parameter equals exactly "Y" (default
                // "N"); the empty-list and null-bill checks below also return false, so Print then
                // does nothing.
                if (SQLiteSystemParmProxy.GetValue("LabelPrinterOpen", "N", -1) != "Y")
                {
                    return false;
                }


                if (listSaleflow.Count == 0)
                {
                    return false;
                }

                 if(bill==null)
                {
                    return false;
                }
                 // A line qualifies only if its item and print options are present and
                 // LabelPrintOpened is "Y".
                 List<SaleItemData> newList = listSaleflow.FindAll(f => { 
                 return   f.ItemData != null && f.ItemData.PrintOptionData != null && f.ItemData.PrintOptionData.LabelPrintOpened == "Y"; });


                if (newList.Count <= 0)//取出标签打印的商品
                {
                    return false;
                }
                newList.ForEach(s =>
                {
                    // Each unit of quantity yields its own label. For a set meal the parent itself
                    // is not added; each enabled child is added once per child unit per parent
                    // unit, e.g. parent quantity 2 with a child of quantity 3 gives 6 entries.
                    for (int i = 0; i < s.SaleQuantity; i++)//数量扩展
                    {
                        if(s.ChildItems==null||s.ChildItems.Count==0)
                        {
                            saleItemDatas.Add(s);
                        }
                        else
                        {
                            List<SaleItemData> childdatas = s.ChildItems.Where(f =>
                            {
                                return f.ItemData != null && f.ItemData.PrintOptionData != null && f.ItemData.PrintOptionData.LabelPrintOpened == "Y";
                            }).ToList(); 

                            foreach (SaleItemData ch in childdatas)//套餐标签统一规格明细标签打印面积不够用 经讨论至少从开始则增加【套】字样
                            {
                                for (int j = 0; j < ch.SaleQuantity; j++)
                                {
                                   
                                    // The same child object is added repeatedly, so the StartsWith
                                    // check keeps the "[套]" prefix from being added again on later
                                    // passes.
                                    if (ch.ItemData.ItemName == null || !ch.ItemData.ItemName.StartsWith("[套]"))
                                    {
                                        ch.ItemData.ItemName = "[套]" + ch.ItemData.ItemName;
                                    }
                                    saleItemDatas.Add(ch);
                                }
                            }
                        }
                        
                    }
                });


                
                // Reads printLabelProxy, so Print must assign the proxies before calling this
                // method.
                cardNo = bill.CardNo;
                operDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                stringFormat.FormatFlags = StringFormatFlags.NoWrap;//转换类型
                stringFormat.Alignment = StringAlignment.Near;//排版
                labelPrinterleftMargin = printLabelProxy.LeftMargin;
                labelPrintertopMargin = printLabelProxy.TopMargin;
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return true;
        }
        #endregion


        /// <param name="bill"></param>
        /// <param name="listSaleflow"></param>
        /// <param name="_printLabelProxy"></param>
        /// <param name="_printTicketProxy"></param>
        public void Print(SaleOrderData bill, List<SaleItemData> listSaleflow,PrintLabelProxy _printLabelProxy,PrintTicketProxy _printTicketProxy)
        {
            try
            {
                // Stored before IsPrinter runs, because IsPrinter reads the label margins from
                // printLabelProxy.
                printLabelProxy = _printLabelProxy;
                printTicketProxy = _printTicketProxy;


                // IsPrinter expands and renames items from this copy, not from listSaleflow
                // itself.
                List<SaleItemData> temp = Serial.Copy(listSaleflow) as List<SaleItemData>;
                if (!IsPrinter(bill, temp))
                {
                    return;
                }
                // Assigned only after the gate passes; the page handlers read the bill date, card
                // number and table data from it.
                saleOrderData = bill;
                string labelSize = printLabelProxy.PrintSize;
                if (string.IsNullOrEmpty(labelSize))
                {
                    labelSize = "38X30";
                }
                printName = printLabelProxy.PrintName;
                // The size string is "A X B" in millimetres with an uppercase X separator;
                // PaperSize takes hundredths of an inch. For "38X30", height = 38/25.4*100 = 149
                // and width = 30/25.4*100 = 118, and they are passed swapped, so the paper is 149
                // wide and 118 tall.
                int width = (int)(Convert.ToDouble(labelSize.Split(new char[] { 'X' })[1]) / 25.4f * 100);
                int height = (int)(Convert.ToDouble(labelSize.Split(new char[] { 'X' })[0]) / 25.4f * 100);

                PrintDocument doc = new PrintDocument();
                doc.DocumentName = "标签打印";
                doc.OriginAtMargins = false;
                doc.PrintPage += new PrintPageEventHandler(doc_PrintPage); //指定每页的打印方法
                // StandardPrintController prints without the progress dialog.
                doc.PrintController = new StandardPrintController();//静默打印
                if (!string.IsNullOrEmpty(printName))
                {
                    doc.PrinterSettings.PrinterName = printName;
                }
                doc.DefaultPageSettings.PaperSize = new PaperSize(labelSize, height, width);
                try
                {
                    // Print raises PrintPage synchronously, once per label, until a handler sets
                    // HasMorePages to false; the document is disposed even if printing throws.
                    doc.Print();
                }
                finally
                {
                    doc.Dispose();
                }

            }
            catch (Exception ex)
            {
                // Failures are logged as a warning and rethrown to the caller.
                GLog.Instance.WriteLog(string.Format("标签打印打印失败:{0}", ex.Message), GLogEnum.Warning);

                throw ex;
            }

        }

        #region doc_PrintPage
        private void doc_PrintPage(object sender, PrintPageEventArgs e)
        {
            // ModelId "0" selects the built-in field layout; any other value is parsed as an
            // integer template id in doc_PrintPage2.
            if (printLabelProxy.ModelId=="0")
            {
                doc_PrintPage1(sender, e);
            }
            else
            {
                doc_PrintPage2(sender, e);
            }
        }

        /// <summary>
        /// Draws the label at pageIndex by walking LabelData in order. Each checked field's text is
        /// appended to printString, and the buffer is drawn and emptied when a field has Wrap set
        /// or the last field is reached.
        /// </summary>
        void doc_PrintPage1(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            g.PageUnit = GraphicsUnit.Pixel;
            // Margin in millimetres times pixels per millimetre; for example 2 mm at 203 dpi gives
            // about 16 px. The top margin also uses DpiX.
            float left = g.DpiX / 25.4f * labelPrinterleftMargin;
            float top = g.DpiX / 25.4f * labelPrintertopMargin;
            // PrintableArea is in hundredths of an inch, so multiplying by DpiX/100 gives pixels,
            // and the left margin is subtracted from it.
            int width = (int)(g.DpiX / 100f * e.PageSettings.PrintableArea.Width - left);
            string printString = string.Empty;
            float wy = top;
            int allcoumt = saleItemDatas.Count;//总数量
            int labelcoumt = printLabelProxy.LabelData.Count;
            for (int i = 0; i < allcoumt; i++)
            {
                // Every entry is visited but only the one matching pageIndex is drawn, so each
                // page carries exactly one label.
                if (pageIndex != i) continue;

                SaleItemData labd = saleItemDatas[i];
                e.HasMorePages = true;
                for (int j = 0; j < labelcoumt; j++)//循环标签打印需要项
                {
                    PrintLabelStyleData cakeyLable = printLabelProxy.LabelData[j];
                    // Unchecked fields are skipped except the last one. It still reaches the flush
                    // below with an empty switch key that matches no case, so buffered text is
                    // always drawn.
                    if (!cakeyLable.Check && j < labelcoumt - 1)
                    {
                        continue;
                    }
                    switch (cakeyLable.Check ? cakeyLable.Name : string.Empty)
                    {
                        case "名称":
                            printString += labd.ItemData.ItemName;
                            foreach (var sp in labd.AttachPropertyItemList)
                            {
                                if (sp.PropertyCode == "spec")
                                {
                                    printString += "[" + sp.PropertyItemName + "]";
                                }
                            }
                            break;
                        case "售价":
                            // The price printed is the sum of the base, attachment and
                            // child-attachment prices; "#0.####" drops trailing zeros, so 12.50
                            // prints as "12.5".
                            printString += "￥" + (labd.SalePrice + labd.AttcahPrice + labd.ChildAttcahPrice).ToString("#0.####");
                            break;
                        case "口味":
                            string taste = labd.PrintAttachroperty_Taste;
                            if (!string.IsNullOrEmpty(labd.Memo))
                            {
                                taste += labd.Memo;
                            }
                            if (string.IsNullOrEmpty(taste))
                            {
                                break;
                            }
                            printString += "口味:" + taste;
                            break;
                        case "加料":
                            string condiments = labd.PrintAttachroperty_Condiments;
                            if (string.IsNullOrEmpty(condiments))
                            {
                                break;
                            }
                            printString += "加料:" + condiments;
                            break;
                        case "时间":
                            try
                            {
                                // If BillDate cannot be converted to a date, its raw value is
                                // printed instead.
                                string date = System.Convert.ToDateTime(saleOrderData.BillDate).ToString("yy-MM-dd HH:mm");
                                printString += "时间:" + date;
                            }
                            catch
                            {
                                printString += "时间:" + saleOrderData.BillDate;
                            }
                            break;
                        case "牌号":
                            // Any sign of a table order prints the card number as a table number;
                            // otherwise it is printed as a plate number.
                            if (saleOrderData.FromType == OrderFromType.POSTable 
                                || saleOrderData.DeskId>0
                                || (saleOrderData.DeskList!=null&&saleOrderData.DeskList.Count>0)||(saleOrderData.DeskData!=null&&saleOrderData.DeskData.DeskId>0))
                            {
                                printString += "桌号:" + saleOrderData.CardNo;
                            }
                            else
                            {
                                printString += "牌号:" + saleOrderData.CardNo;
                            }
                            break;
                        case "序号":
                            // Prints the total followed by the position, e.g. the third of five
                            // labels gives "序号:5-3".
                            printString += string.Format("序号:{0}-{1}",allcoumt,i+1);
                            break;
                        case "门店地址":
                            string add = SystemParmProxy.GetValue("BranchAddress", "");
                            printString += "地址:" + add;
                            break;
                        case "门店电话":
                            string phone = SystemParmProxy.GetValue("BranchPhone", "");
                            printString += "电话:" + phone;
                            break;
                        case "口味加料":
                            if (cakeyLable.Wrap)
                            {
                                // With Wrap set, taste and condiments are joined by an explicit
                                // newline; without it the combined property text has its newlines
                                // removed and the memo is appended.
                                printString = printString + labd.PrintAttachProperty_Taste + "\n加料:" + labd.PrintAttachProperty_Condiments;
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(labd.PrintAttachProperty))
                                {
                                    printString += labd.PrintAttachProperty.Replace("\n", "");
                                }
                                if (string.IsNullOrEmpty(labd.Memo))
                                {
                                    break;
                                }
                                printString += labd.Memo;
                                break;
                            }
                            break;
                        case "自定义":
                            {
                                string skipdefine = printLabelProxy.SelfDefine;
                                printString += skipdefine;
                            }
                            
                            break;
                    }
                    // Text is flushed at the last field, or earlier when this field has Wrap and
                    // the buffer is not empty; otherwise consecutive fields accumulate onto one
                    // line.
                    if (j >= labelcoumt - 1 || (!string.IsNullOrEmpty(printString) && cakeyLable.Wrap))
                    {
                        if (!string.IsNullOrEmpty(printString))
                        {
                            float size = LableToFontSize(cakeyLable.FontSize);
                            Font f = new Font("宋体", size, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                            SizeF F_stringsize = g.MeasureString(printString, f);
                            int stringlen = printString.Length;
                            // Characters per line are estimated in proportion to the measured
                            // width. For example, 20 characters measuring 400 px with 300 px
                            // available gives 15, so the text is drawn as 15 and then 5
                            // characters.
                            int lenght = (int)(printString.Length / F_stringsize.Width * width);//获取每行可以打印字符串长度//计算行高
                            if (lenght >= stringlen)
                            {
                                lenght = stringlen;
                            }
                            do
                            {
                                if (lenght >= stringlen)//需要打印的字符串长度在这里
                                {
                                    lenght = stringlen;
                                }
                                //打印字符串
                                string showstring = printString.Substring(0, lenght);
                                printString = printString.Substring(lenght, printString.Length - lenght);
                                stringlen = printString.Length;

                                g.DrawString(showstring, f, Brushes.Black, new PointF(left, wy), stringFormat);
                                // Each drawn chunk moves the next line down by the measured height
                                // of the whole buffer string.
                                wy = wy + F_stringsize.Height;//控制下一行打印
                            } while (stringlen != 0);
                            f.Dispose();
                        }

                    }
                }
               
            }
            // After one label, more pages are requested until pageIndex reaches the entry count.
            pageIndex++;
            if (pageIndex < allcoumt)
            {
                e.HasMorePages = true;
            }
            else
            {
                e.HasMorePages = false;
            }
        }

        /// <summary>
        /// Draws the label at pageIndex through a template chosen by ModelId and sized to the
        /// printable width; origin, paging and margins work as in doc_PrintPage1.
        /// </summary>
        void doc_PrintPage2(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            g.PageUnit = GraphicsUnit.Pixel;
            float left = g.DpiX / 25.4f * labelPrinterleftMargin;
            float top = g.DpiX / 25.4f * labelPrintertopMargin;
            int width = (int)(g.DpiX / 100f * e.PageSettings.PrintableArea.Width - left);
            int allcoumt = saleItemDatas.Count;//总数量多个标签 菜，N张打印
            // Moves the origin to the margins, so the template paints in coordinates relative to
            // the label's top-left corner.
            g.TranslateTransform(left, top);
            for (int i = 0; i < saleItemDatas.Count; i++)//菜 标签数量
            {
                if (pageIndex != i) continue;
                SaleItemData labd = saleItemDatas[i];
                e.HasMorePages = true;
                string branchName = SysEnvironment.LoginData.OperatorData.BranchName;
                string phone = SystemParmProxy.GetValue("BranchPhone", "");
                string sdefine = printLabelProxy.SelfDefine; 
                GHTemplate ghtemplate = GHTemplateFactory.GetGHTemplate(System.Int32.Parse(printLabelProxy.ModelId), width);
                // The template gets the proxy's LabelData list itself, so clearing Selected below
                // changes the proxy's own items.
                ghtemplate.Params = printLabelProxy.LabelData;//参数？
                if (ghtemplate.Params != null)
                {
                    ghtemplate.Params.ForEach(p => p.Selected = false);
                    // Passes the entry index and the total so the template can print the sequence
                    // number.
                    ghtemplate.SetParamsValue(branchName, phone, saleOrderData, labd, sdefine,i,allcoumt);
                    ghtemplate.Paint(g);
                }
            }

            pageIndex++;
            if (pageIndex < allcoumt)
            {
                e.HasMorePages = true;
            }
            else
            {
                e.HasMorePages = false;
            }

        }
        #endregion
        #region 字体设置 小、大、倍宽 、倍高
        /// <summary>
        /// "小" and "倍宽" map to 9 points, "大" and "倍高" to 13, and any other name to 9.
        /// </summary>
        float LableToFontSize(string _name)
        {

            switch (_name)
            {
                case "小":
                    return 9;
                case "大":
                    return 13;
                case "倍宽":
                    return 9;
                case "倍高":
                    return 13;
                default:
                    return 9;
            }
        }
        #endregion
     
   }
}
