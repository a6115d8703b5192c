/*
 * Builds the header block of a printed bill as a list of PrintString lines, in a fixed
 * top-to-bottom order: title, sheet name, category, pickup number, table or pickup label, flow
 * number, transferred table, mode-specific bill fields, online order number, the takeout contact
 * and delivery block, the advance-order block, and a dashed separator. Which lines appear, and at
 * what size, is decided by flags in the shared _billSetting field, while _myPrter supplies the
 * printer kind passed into each PrintString. The takeout record is fetched once from IUTogoService
 * by bill number and reused for every takeout decision. Long title and sheet text is split here by
 * byte count under Encoding.Default, and the other lines go through PrintHeaderDetail or
 * AutoLineFeedByLen. A call can also write back to _billSetting.FlowNoDec and to the fetched
 * takeout memo.
 */
using NPOI.HSSF.Util;
using EVMETOR.Core;
using EVMETOR.Hardware;
using EVMETOR.Hardware.Printer;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Win;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.ServiceModel;
using System.Windows.Forms;
using BarcodeLib;
using System.Web;

namespace EVMETOR.Client.Common
{
    /// <summary>
    /// 打印相关
    /// 数据打印到纸上
    /// </summary>
    public partial class PrintPaper
    {
        /// <summary>
        /// 打印单头
        /// </summary>
        /// <param name="headModel"></param>
        /// <returns></returns>
        public List<PrintString> PrintHeader(PrintHeaderModel headModel, bool isMart = false, ProceedModel proceed = null, string chOrigin = "")
        {
            // Lines are appended in print order and never reordered, so the order of the blocks
            // below is the order on paper.
            var prtList = new List<PrintString>();
            if (!string.IsNullOrEmpty(_billSetting.BillTitle))
            {
                // The big-font flag replaces the configured title size with 3, the size this
                // method counts as double width when measuring.
                var fontSize = _billSetting.TitleSize;
                if (_billSetting.billTitleBigFont)
                {
                    fontSize = 3;
                }

                string tit = _billSetting.BillTitle;

                // Wrapping starts when twice the byte count exceeds the paper width. For example,
                // width 32 and a 20-byte title gives 40 > 32, so the loop runs, while a 12-byte
                // title gives 24 and is printed whole in the else branch.
                if (_billSetting.PrintPaperWidth < Encoding.Default.GetByteCount(_billSetting.BillTitle) * 2)
                {
                    var bufStr = string.Empty;
                    // Inside the loop, size 3 counts two columns per byte and any other size
                    // counts one. So with width 32 and size 1, a 20-byte title still comes out as
                    // a single chunk even though the test above sent it here.
                    var chSize = 2;
                    if (fontSize != 3) chSize = 1;
                    for (var i = 0; i < tit.Length; i++)
                    {
                        var c = tit[i];
                        // This is a greedy split: when the next character would push the buffer
                        // past the width, the buffer so far is emitted as a centred bold line and
                        // that character starts the next buffer.
                        if (Encoding.Default.GetByteCount(bufStr + c) * chSize > _billSetting.PrintPaperWidth)
                        {
                            prtList.Add(new PrintString(bufStr, _billSetting.PrintPaperWidth, _myPrter.IsWindowPrinter, _myPrter.isHzPrinter, ContentAlignment.MiddleCenter, fontSize, isMart, FontStyle.Bold));
                            bufStr = c.ToString();
                        }
                        else
                        {
                            bufStr += c;
                        }
                        // The last chunk is flushed on the final character, because the overflow
                        // branch only emits the text that came before the character that
                        // overflowed.
                        if (i == tit.Length - 1)
                        {
                            if (!string.IsNullOrEmpty(bufStr))
                            {
                                prtList.Add(new PrintString(bufStr, _billSetting.PrintPaperWidth, _myPrter.IsWindowPrinter, _myPrter.isHzPrinter, ContentAlignment.MiddleCenter, fontSize, isMart, FontStyle.Bold));
                            }
                        }
                    }
                }
                else
                {
                    prtList.Add(new PrintString(tit, _billSetting.PrintPaperWidth, _myPrter.IsWindowPrinter, _myPrter.isHzPrinter, ContentAlignment.MiddleCenter, fontSize, isMart, FontStyle.Bold));
                }
            }
            if (!string.IsNullOrEmpty(headModel.SheetName))
            {
                // The sheet name prints only when BillIdentifies is also on. If the flag is off,
                // no sheet line is printed even when the name is set.
                if (_billSetting.BillIdentifies) //是否识别账单特征
                {
                    int fontSize = 1;
                    string sheetName = headModel.SheetName.Trim();
                    // The width test measures the untrimmed name, while the split loop below walks
                    // the trimmed one.
                    if (_billSetting.PrintPaperWidth < Encoding.Default.GetByteCount(headModel.SheetName) * 2)
                    {
                        var bufStr = string.Empty;
                        if (_billSetting.billTitleBigFont)
                        {
                            fontSize = 3;
                        }
                        else
                        {
                            fontSize = _billSetting.TitleSize;
                        }

                        for (var i = 0; i < sheetName.Length; i++)
                        {
                            var c = sheetName[i];
                            // As for the title, big font (size 3) counts two columns per byte, and
                            // any other size counts one column per byte.
                            if (Encoding.Default.GetByteCount(bufStr + c) * (fontSize == 3 ? 2 : 1) > _billSetting.PrintPaperWidth)
                            {
                                prtList.Add(new PrintString(bufStr, _billSetting.PrintPaperWidth, _myPrter.IsWindowPrinter, _myPrter.isHzPrinter, ContentAlignment.MiddleCenter, fontSize, isMart, FontStyle.Bold));
                                bufStr = c.ToString();
                            }
                            else
                            {
                                bufStr += c;
                            }
                            if (i == sheetName.Length - 1)
                            {
                                if (!string.IsNullOrEmpty(bufStr))
                                {
                                    prtList.Add(new PrintString(bufStr, _billSetting.PrintPaperWidth, _myPrter.IsWindowPrinter, _myPrter.isHzPrinter, ContentAlignment.MiddleCenter, fontSize, isMart, FontStyle.Bold));
                                }
                            }
                        }
                    }
                    else
                    {
                        // Both branches set the size the same way, 3 under billTitleBigFont and
                        // TitleSize otherwise, so the starting value of 1 is always replaced.
                        if (_billSetting.billTitleBigFont)
                        {
                            fontSize = 3;
                        }
                        else
                        {
                            fontSize = _billSetting.TitleSize;
                        }
                        prtList.Add(new PrintString(sheetName, _billSetting.PrintPaperWidth, _myPrter.IsWindowPrinter, _myPrter.isHzPrinter, ContentAlignment.MiddleCenter, fontSize, isMart, FontStyle.Bold));
                    }
                }
            }
            // With FlowNoBigFont the category becomes a bold left-aligned line still at TitleSize,
            // so here that flag changes only the style. Otherwise the line goes through
            // PrintHeaderDetail.
            if (!string.IsNullOrWhiteSpace(headModel.DishTypeName))
            {
                if (_billSetting.FlowNoBigFont)
                {
                    prtList.Add(new PrintString($"所属:{headModel.DishTypeName}", _billSetting.PrintPaperWidth, _myPrter.IsWindowPrinter, _myPrter.isHzPrinter, ContentAlignment.MiddleLeft, _billSetting.TitleSize, isMart, FontStyle.Bold));// 收银界面打印所属分类
                }
                else
                {
                    PrintHeaderDetail(prtList, $"所属:{headModel.DishTypeName}", "", _billSetting.TitleSize);
                }
            }

            //外卖订单信息
            IUTogoService tgSrv = ServiceProxy.Create<IUTogoService>();
            // The takeout record is looked up by BillNo on every call. BillNo must be set, because
            // later steps also take substrings of it.
            UTogoModel tgMode = tgSrv.GetTogoModel(headModel.BillNo);
            var isTogoBill = false;
            // A bill counts as takeout only when a record exists and its ChBillno is non-empty.
            // isTogoBill then suppresses the table and flow-number lines and turns on the delivery
            // block near the end.
            if (tgMode != null && !string.IsNullOrEmpty(tgMode.ChBillno))
            {
                isTogoBill = true;
            }
            //外卖取餐号
            var filedUTogo = string.Empty;
            if (isTogoBill)
            {
                // chOrigin must not be null, since Contains is called on it here and in many later
                // checks. With the default empty string, every 口碑 exclusion stays inactive.
                if (!chOrigin.Contains("口碑"))
                {
                    string hjjstTemp = "取餐号:";

                    // Without a stored pickup number, one is made from A plus the last four
                    // characters of BillNo; for example, BillNo P0012345 gives A2345. BillNo then
                    // needs at least four characters, or Substring throws.
                    string foodno = headModel.Getfoodno == null ? "A" + headModel.BillNo.Substring(headModel.BillNo.Length - 4, 4) : headModel.Getfoodno.Trim();
                    string foodnotemp = hjjstTemp + foodno;
                    // The DeliveryAddressBigFont flag, not a pickup-number flag, is what selects
                    // size 3 for this line.
                    if (_billSetting.DeliveryAddressBigFont)
                    {
                        prtList.Add(new PrintString($"{foodnotemp}", _billSetting.PrintPaperWidth, _myPrter.IsWindowPrinter, _myPrter.isHzPrinter, ContentAlignment.MiddleLeft, 3, isMart, FontStyle.Bold));
                    }
                    else
                    {
                        PrintHeaderDetail(prtList, foodnotemp, "", _billSetting.TitleSize);
                    }

                }

            }
            //单桌号
            if (_billSetting.TableNo)
            {
                // Only non-takeout bills reach the table line; a takeout bill is skipped here even
                // when it carries a table number.
                if (!string.IsNullOrEmpty(headModel.TableNo) && !isTogoBill)
                {
                    // A sheet named exactly 外卖单 prints no table or pickup line at all.
                    if (!string.IsNullOrEmpty(headModel.SheetName) && "外卖单".Equals(headModel.SheetName))
                    {

                    }
                    else
                    {
                        // Table number Q000 takes the pickup-number branch below instead of
                        // printing a table or plate number.
                        if (!headModel.TableNo.Trim().Equals("Q000"))
                        {
                            // A SaleMode of table, in any letter case, labels the number 餐桌. Every
                            // other mode, including a null SaleMode, uses 餐牌号.
                            if (ClientConfig.Current.SaleMode != null && ClientConfig.Current.SaleMode.ToLower() == "table")
                                filedUTogo = "餐桌:" + headModel.TableNo.Trim();
                            else
                                filedUTogo = "餐牌号:" + headModel.TableNo.Trim();
                            if (_billSetting.TableNoBigFont)
                            {
                                // In big font the text is split by PrintString.GetPrintString at
                                // size 3, and each piece is printed as its own bold line.
                                var strList = PrintString.GetPrintString(_billSetting.PrintPaperWidth, filedUTogo, 3);
                                foreach (var item in strList)
                                {
                                    prtList.Add(new PrintString(item.PrtSrt, _billSetting.PrintPaperWidth, _myPrter.IsWindowPrinter, _myPrter.isHzPrinter, ContentAlignment.MiddleLeft, 3, isMart, FontStyle.Bold));

                                }
                            }
                            else
                            {
                                PrintHeaderDetail(prtList, filedUTogo, "", _billSetting.TitleSize);
                            }
                        }
                        else
                        {

                            string hjjstTemp = "取餐号:";
                            string foodno = headModel.Getfoodno == null ? "A" + headModel.BillNo.Substring(headModel.BillNo.Length - 4, 4) : headModel.Getfoodno.Trim();
                            // A leading A or B (case-sensitive) or Z (either case) moves into the
                            // label so the digit trimming below keeps it. For example, A2345 with
                            // FlowNoDec 3 becomes 取餐号:A followed by 345.
                            if (foodno.StartsWith("A") || foodno.StartsWith("B") || foodno.StartsWith("Z", StringComparison.CurrentCultureIgnoreCase))
                            {
                                hjjstTemp += foodno.Substring(0, 1);
                                foodno = foodno.Substring(1);
                            }
                            // A zero digit count is written back as 4 into the shared
                            // _billSetting, so later calls and the flow-number step also see 4.
                            if (_billSetting.FlowNoDec == 0)
                            {
                                _billSetting.FlowNoDec = 4;
                            }

                            // Only numbers longer than FlowNoDec are cut to their last FlowNoDec
                            // characters; shorter ones print whole.
                            if (foodno.Length > _billSetting.FlowNoDec)
                            {
                                foodno = foodno.Substring(foodno.Length - _billSetting.FlowNoDec, _billSetting.FlowNoDec);
                            }
                            filedUTogo = hjjstTemp + foodno;
                            if (_billSetting.TableNoBigFont)
                            {
                                prtList.Add(new PrintString($"{filedUTogo}", _billSetting.PrintPaperWidth, _myPrter.IsWindowPrinter, _myPrter.isHzPrinter, ContentAlignment.MiddleLeft, 3, isMart, FontStyle.Bold));
                            }
                            else
                            {
                                PrintHeaderDetail(prtList, filedUTogo, "", _billSetting.TitleSize);
                            }
                        }
                    }
                }
            }
            //流水号
            if (_billSetting.FlowNo && string.Equals(ClientConfig.Current.SaleMode, "Pos", StringComparison.CurrentCultureIgnoreCase) && !isTogoBill)
            {
                // The flow number needs the flag, a SaleMode equal to Pos ignoring case, and a
                // non-takeout bill. The zero-to-4 default is applied here as well, because the
                // table branch may not have run.
                if (_billSetting.FlowNoDec == 0)
                {
                    _billSetting.FlowNoDec = 4;
                }

                var filedUTogo2 = "流水号:";
                // When IsAutoFlowNo is on and AutoFlowNo has text, that text plus a colon replaces
                // the default label.
                if (_billSetting.IsAutoFlowNo)
                {
                    if (!string.IsNullOrEmpty(_billSetting.AutoFlowNo))
                    {
                        filedUTogo2 = _billSetting.AutoFlowNo + ":";
                    }
                }

                // This takes the last FlowNoDec characters of BillNo, so a BillNo shorter than
                // FlowNoDec makes Substring throw. For example, a BillNo ending in 00123456 with
                // FlowNoDec 4 gives 3456.
                var flowNoStr = headModel.BillNo.Substring(headModel.BillNo.Length - _billSetting.FlowNoDec, _billSetting.FlowNoDec);
                // When IsFlowNoShowNo is true the POS number is left out; otherwise it is inserted
                // before a dash, giving 流水号: then PosNo then -3456.
                flowNoStr = filedUTogo2 + (_billSetting.IsFlowNoShowNo ? "" : ClientConfig.Current.PosNo + "-") + flowNoStr;
                if (_billSetting.FlowNoBigFont)
                {
                    prtList.Add(new PrintString($"{flowNoStr.Trim()}", _billSetting.PrintPaperWidth, _myPrter.IsWindowPrinter, _myPrter.isHzPrinter, ContentAlignment.MiddleLeft, 3, isMart, FontStyle.Bold)); // 分开打印，不一起打印
                }
                else
                {
                    PrintHeaderDetail(prtList, flowNoStr.Trim(), "", _billSetting.TitleSize);
                }
            }
            //转出桌号
            var strUTur = string.Empty;
            if (!string.IsNullOrEmpty(headModel.TurnTableNo))
            {
                // TurnTableName is used when it has text; otherwise the trimmed TurnTableNo is
                // used.
                strUTur = "转出餐桌:" + (string.IsNullOrWhiteSpace(headModel.TurnTableName) ? headModel.TurnTableNo.Trim() : headModel.TurnTableName);
                if (_billSetting.TableNoBigFont)
                {
                    // This line uses the PrintString overload that takes a bool where the other
                    // calls pass a font size.
                    prtList.Add(new PrintString(strUTur, _billSetting.PrintPaperWidth, _myPrter.IsWindowPrinter, _myPrter.isHzPrinter, ContentAlignment.MiddleLeft, true, isMart, FontStyle.Bold));
                }
                else
                {
                    PrintHeaderDetail(prtList, strUTur, "", _billSetting.TitleSize);
                }
            }
            // Table mode reads one set of flags and every other mode reads the ForPos set, so a
            // field can be on in one mode and off in the other. Only table mode prints the manual
            // bill number and the opening memo. The shared fields appear in the same order in both
            // branches.
            if (ClientConfig.Current.SaleMode != null && ClientConfig.Current.SaleMode.ToLower() == "table")
            {
                if (_billSetting.WorkNo)
                {
                    if (!string.IsNullOrWhiteSpace(headModel.WorkNo))
                    {
                        filedUTogo = "手工单号:" + headModel.WorkNo;
                        PrintHeaderDetail(prtList, filedUTogo, "", _billSetting.TitleSize);
                    }
                }
                if (_billSetting.BillMemo)
                {
                    if (!string.IsNullOrWhiteSpace(headModel.BillMemo))
                    {
                        filedUTogo = "开台备注:" + headModel.BillMemo;
                        PrintHeaderDetail(prtList, filedUTogo, "", _billSetting.TitleSize);
                    }
                }
                if (!string.IsNullOrWhiteSpace(headModel.BillMemoTrue))
                {
                    // The order memo prints only when there is no takeout record or its VchMemo is
                    // blank. A non-blank takeout memo suppresses it even when DeliveryMemo is off
                    // and that memo is never printed.
                    if (tgMode == null || (tgMode != null && string.IsNullOrWhiteSpace(tgMode.VchMemo)))
                    {
                        filedUTogo = "订单备注:" + headModel.BillMemoTrue;
                        PrintHeaderDetail(prtList, filedUTogo, "", _billSetting.TitleSize);
                    }
                }
                if (_billSetting.PersonFlag)
                {
                    // In table mode, the head count is left off counter sales (table "Q000").
                    // A bill without a table number still gets the head count.
                    if (!string.IsNullOrEmpty(headModel.Person.ToString()) && headModel.TableNo?.Trim() != "Q000")
                    {
                        filedUTogo = "人数:" + headModel.Person.ToString();
                        PrintHeaderDetail(prtList, filedUTogo, "", _billSetting.TitleSize);
                    }
                }
                if (_billSetting.CashierName)
                {
                    if (!string.IsNullOrEmpty(headModel.CashierName))
                    {
                        filedUTogo = "收银员:" + headModel.CashierName;
                        PrintHeaderDetail(prtList, filedUTogo, "", _billSetting.TitleSize);
                    }
                }
                if (_billSetting.BillingNo)
                {
                    // The bill number prints whenever the flag is on, with no empty check.
                    filedUTogo = "单号:" + headModel.BillNo;
                    PrintHeaderDetail(prtList, filedUTogo, "", _billSetting.TitleSize);
                }
                if (_billSetting.BillingTime)
                {
                    if (!chOrigin.Contains("口碑"))
                    {
                        // Times use the 24-hour yyyy-MM-dd HH:mm:ss format. Origins containing 口碑
                        // leave out both the opening and the checkout time.
                        PrintHeaderDetail(prtList, "开单时间:" + headModel.OperDate.ToString("yyyy-MM-dd HH:mm:ss"), "", _billSetting.TitleSize);
                    }
                }
                if (_billSetting.PayNo)
                {
                    if (!string.IsNullOrWhiteSpace(headModel.PayNo))
                    {
                        filedUTogo = "结帐单号:" + headModel.PayNo;
                        PrintHeaderDetail(prtList, filedUTogo, "", _billSetting.TitleSize);
                    }
                }
                if (_billSetting.CheckOutTime_B)
                {
                    // A checkout time equal to DateTime.MinValue is treated as not yet set and is
                    // skipped.
                    if (!chOrigin.Contains("口碑") && headModel.CheckOutTime_B != DateTime.MinValue)
                    {
                        PrintHeaderDetail(prtList, "结帐时间:" + headModel.CheckOutTime_B.ToString("yyyy-MM-dd HH:mm:ss"), "", _billSetting.TitleSize);
                    }
                }
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(headModel.BillMemoTrue))
                {
                    if (tgMode == null || (tgMode != null && string.IsNullOrWhiteSpace(tgMode.VchMemo)))
                    {
                        filedUTogo = "订单备注:" + headModel.BillMemoTrue;
                        PrintHeaderDetail(prtList, filedUTogo, "", _billSetting.TitleSize);
                    }
                }

                // Outside table mode the head count has no Q000 exclusion and is gated by
                // NumOfPeople instead of PersonFlag.
                if (_billSetting.NumOfPeople)
                {
                    if (!string.IsNullOrEmpty(headModel.Person.ToString()))
                    {
                        filedUTogo = "人数:" + headModel.Person.ToString();
                        PrintHeaderDetail(prtList, filedUTogo, "", _billSetting.TitleSize);
                    }
                }
                if (_billSetting.CashierNameForPos)
                {
                    if (!string.IsNullOrEmpty(headModel.CashierName))
                    {
                        filedUTogo = "收银员:" + headModel.CashierName;
                        PrintHeaderDetail(prtList, filedUTogo, "", _billSetting.TitleSize);
                    }
                }
                if (_billSetting.BillingNoForPos)
                {
                    filedUTogo = "单号:" + headModel.BillNo;
                    PrintHeaderDetail(prtList, filedUTogo, "", _billSetting.TitleSize);
                }
                if (_billSetting.BillingTimeForPos)
                {
                    if (!chOrigin.Contains("口碑"))
                    {
                        PrintHeaderDetail(prtList, "开单时间:" + headModel.OperDate.ToString("yyyy-MM-dd HH:mm:ss"), "", _billSetting.TitleSize);
                    }
                }
                if (_billSetting.PayNoForPos)
                {
                    if (!string.IsNullOrWhiteSpace(headModel.PayNo))
                    {
                        filedUTogo = "结帐单号:" + headModel.PayNo;
                        PrintHeaderDetail(prtList, filedUTogo, "", _billSetting.TitleSize);
                    }
                }
                if (_billSetting.CheckOutTimeForPos)
                {
                    if (!chOrigin.Contains("口碑") && headModel.CheckOutTime_B != DateTime.MinValue)
                    {
                        PrintHeaderDetail(prtList, "结帐时间:" + headModel.CheckOutTime_B.ToString("yyyy-MM-dd HH:mm:ss"), "", _billSetting.TitleSize);
                    }
                }
            }
            //线上单号
            if (_billSetting.OnlineBillNo)
            {
                // The label for the online order number depends only on chOrigin: a 口碑 origin gets
                // its own label, and any other origin gets the takeout label.
                if (!string.IsNullOrEmpty(headModel.ChBillnoOnLine))
                {
                    if (chOrigin.Contains("口碑"))
                    {
                        filedUTogo = "口碑线上单号:" + headModel.ChBillnoOnLine;
                        PrintHeaderDetail(prtList, filedUTogo, "", _billSetting.TitleSize);
                    }
                    else
                    {
                        filedUTogo = "外卖线上单号:" + headModel.ChBillnoOnLine;
                        PrintHeaderDetail(prtList, filedUTogo, "", _billSetting.TitleSize);
                    }
                }
            }
            // Everything in this block reads tgMode, which is non-null here because isTogoBill
            // required it.
            if (isTogoBill)
            {
                //联系人
                if (_billSetting.Delivery)
                {
                    if (!chOrigin.Contains("口碑"))
                    {
                        PrintHeaderDetail(prtList, "联系人:" + tgMode.VchPerson, "", _billSetting.TitleSize);
                    }
                }

                //联系电话
                if (_billSetting.DeliveryTel)
                {
                    // A blank phone still prints the label, with no number after it.
                    if (string.IsNullOrEmpty(tgMode.VchTel))
                    {
                        if (!chOrigin.Contains("口碑"))
                        {
                            PrintHeaderDetail(prtList, "联系电话:", "", _billSetting.TitleSize);
                        }
                    }
                    else
                    {
                        // Masking is off when DelTelNo is empty or 0, or when the phone has three
                        // characters or fewer; in those cases the number prints as stored.
                        if (string.IsNullOrEmpty(_billSetting.DelTelNo) || _billSetting.DelTelNo == "0" || tgMode.VchTel.ToArray().Length <= 3)
                        {
                            if (!chOrigin.Contains("口碑"))
                            {
                                PrintHeaderDetail(prtList, "联系电话:" + tgMode.VchTel, "", _billSetting.TitleSize);
                            }
                        }
                        else
                        {
                            // DelTelNo is the number of characters to mask after the first three,
                            // and Convert.ToInt32 throws if it is not numeric. For example,
                            // 12345678901 with 4 gives 123****8901.
                            var hidNum = Convert.ToInt32(_billSetting.DelTelNo);
                            var stemp1 = tgMode.VchTel.Substring(0, 3);
                            var templen = tgMode.VchTel.ToArray().Length;
                            if ((templen - 3) >= hidNum)
                            {
                                for (var i = 0; i < hidNum; i++)
                                {
                                    stemp1 += "*";
                                }

                                stemp1 += tgMode.VchTel.Substring((3 + hidNum));

                            }
                            else
                            {
                                // When the mask count is larger than what follows the prefix,
                                // every character after the first three becomes a star. For
                                // example, 8 remaining characters with DelTelNo 10 gives eight
                                // stars and no digits after them.
                                for (var i = 0; i < templen - 3; i++)
                                {
                                    stemp1 += "*";
                                }
                            }
                            if (!chOrigin.Contains("口碑"))
                            {
                                PrintHeaderDetail(prtList, "联系电话:" + stemp1, "", _billSetting.TitleSize);
                            }

                        }
                    }
                }

                //地址
                if (_billSetting.DeliveryAddress)
                {
                    if (!chOrigin.Contains("口碑"))
                    {
                        if (!string.IsNullOrWhiteSpace(tgMode.VchAddress))
                        {
                            // The address uses size 3 under DeliveryAddressBigFont and TitleSize
                            // otherwise, and AutoLineFeedByLen handles its wrapping.
                            var fontSizeTOG = _billSetting.DeliveryAddressBigFont ? 3 : _billSetting.TitleSize;
                            AutoLineFeedByLen(ref prtList, "地址:", tgMode.VchAddress, _billSetting.PrintPaperWidth, isMart, fontSizeTOG);
                        }
                    }

                }

                //预订取餐 外送时间
                if (tgMode.IfWS)
                {
                    // This time line is printed only for takeout records with IfWS set, and never
                    // for 口碑 origins.
                    if (!chOrigin.Contains("口碑"))
                    {
                        var fontSizeTOG = _billSetting.DeliveryTimeBigFont ? 3 : _billSetting.TitleSize;
                        var strDate = "";
                        // A time counts only if it has a value, is not DateTime.MinValue and does
                        // not format as 1900-01-01 00:00. A time that passes prints as MM-dd
                        // HH:mm.
                        if (tgMode.Diningtime.HasValue && tgMode.Diningtime.Value != DateTime.MinValue && tgMode.Diningtime.Value.ToString("yyyy-MM-dd HH:mm") != "1900-01-01 00:00")
                        {
                            strDate = Convert.ToDateTime(tgMode.Diningtime).ToString("MM-dd HH:mm");
                        }
                        else
                        {
                            // An order without an address is treated as pickup and one with an
                            // address as delivery. The same test picks the label 取餐时间 or 预计送达
                            // below.
                            if (string.IsNullOrWhiteSpace(tgMode.VchAddress))// 取餐
                            {
                                strDate = "立即取餐";
                            }
                            else  // 送餐
                            {
                                strDate = "立即送出";
                            }
                        }
                        AutoLineFeedByLen(ref prtList, string.IsNullOrWhiteSpace(tgMode.VchAddress) ? "取餐时间:" : "预计送达:", strDate, _billSetting.PrintPaperWidth, isMart, fontSizeTOG);
                    }
                }
                //外送员
                if (_billSetting.TogoOper)
                {
                    if (!string.IsNullOrWhiteSpace(tgMode.TogaOperName))
                    {
                        // The courier line needs both the TogoOper flag and a non-blank courier
                        // name.
                        AutoLineFeedByLen(ref prtList, "送餐人:", tgMode.TogaOperName, _billSetting.PrintPaperWidth, isMart, _billSetting.TitleSize);
                    }
                }

                //外卖备注
                if (_billSetting.DeliveryMemo)
                {
                    // Memos that start with WCT have their WCT3: and WCT3 markers removed. This
                    // rewrites tgMode.VchMemo itself, after the order-memo checks above have
                    // already read it.
                    if (!string.IsNullOrWhiteSpace(tgMode.VchMemo) && tgMode.VchMemo.StartsWith("WCT"))
                    {
                        tgMode.VchMemo = tgMode.VchMemo.Replace("WCT3:", "");
                        tgMode.VchMemo = tgMode.VchMemo.Replace("WCT3", "");
                    }
                    //外卖备注
                    if (!string.IsNullOrWhiteSpace((tgMode.VchMemo ?? "").Trim()))
                    {
                        AutoLineFeedByLen(ref prtList, chOrigin.Contains("口碑") ? "备注:" : "外送备注:", tgMode.VchMemo, _billSetting.PrintPaperWidth, isMart, _billSetting.TitleSize);
                    }
                    //发票信息
                    AutoLineFeedByLen(ref prtList, "发票信息:", "", _billSetting.PrintPaperWidth, isMart, _billSetting.TitleSize);
                }

                //预备找零
                if (_billSetting.ForecastChangeAmt && headModel.ForecastChangeAmt > 0)
                {
                    // The change amount prints only when it is positive, with two decimals, so 50
                    // becomes 50.00.
                    PrintHeaderDetail(prtList, "预备找零:" + headModel.ForecastChangeAmt.ToString("#0.00"), "", _billSetting.TitleSize);
                }
            }
            //订货单信息
            if (proceed != null && !string.IsNullOrEmpty(proceed.Proceedno))
            {
                // The advance-order block needs a proceed with a non-empty Proceedno. Its other
                // fields are passed on as they are, even when empty.
                AutoLineFeedByLen(ref prtList, "订货单号:", proceed.Proceedno, _billSetting.PrintPaperWidth, isMart, _billSetting.TitleSize);
                AutoLineFeedByLen(ref prtList, "客户名称:", proceed.CustName, _billSetting.PrintPaperWidth, isMart, _billSetting.TitleSize);
                AutoLineFeedByLen(ref prtList, "客户电话:", proceed.Tel, _billSetting.PrintPaperWidth, isMart, _billSetting.TitleSize);
                // OrderAmt goes through TryDec before it is formatted with two decimals.
                AutoLineFeedByLen(ref prtList, "订    金:", proceed.OrderAmt.TryDec().ToString("0.00"), _billSetting.PrintPaperWidth, isMart, _billSetting.TitleSize);
                AutoLineFeedByLen(ref prtList, "订货备注:", proceed.Memo, _billSetting.PrintPaperWidth, isMart, _billSetting.TitleSize);
            }

            //分割线
            prtList.Add(new PrintString(string.Empty.PadLeft(_billSetting.PrintPaperWidth < 0 ? 0 : _billSetting.PrintPaperWidth, '-')));
            // The returned list always ends with the dashed separator, which is PrintPaperWidth
            // characters long, or empty for a negative width.
            return prtList;
        }
    }
}
