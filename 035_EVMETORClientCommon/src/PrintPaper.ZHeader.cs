/*
 * Builds the header lines of a Z bill as a list of PrintString entries, in the order they are
 * appended. Those lines are a title and sheet name wrapped to the paper width, then a table or
 * pickup number, then label:value lines each switched on by a flag in _zbillSetting, and a closing
 * dash rule. Operator IDs are turned into names through IOperatorService, and takeaway details
 * come from IUTogoService keyed by the bill number. GetSizeStyle and CreatePirntCommands build
 * size-styled command entries that are wrapped by gb2312 byte count. GetFlowNo keeps a flow number
 * to a fixed count of digits.
 */
using System;
using System.Collections.Generic;
using System.Text;
using EVMETOR.Hardware.Printer;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.Sys;

using System.Drawing;
using System.IO;

namespace EVMETOR.Client.Common
{
    public partial class PrintPaper
    {
        /// <summary>
        /// Returns a new list on each call, built from the shared _zbillSetting, _billSetting and
        /// _myPrter fields; isMart is passed through to every PrintString built here, and proceed
        /// is not read.
        /// </summary>
        public List<PrintString> PrintZHeader(PrintHeaderModel headModel, bool isMart = false, ProceedModel proceed = null)
        {
            List<PrintString> pslist = new List<PrintString>();
            string title = "";
            int wordWidth;

            if (!string.IsNullOrEmpty(_zbillSetting.BillTitle))
            {
                string titleName = _zbillSetting.BillTitle;
                // The fit test always doubles the byte count, but the wrap below uses a factor of
                // 2 only when TitleSize is 3 and 1 otherwise, so a title that fits at single width
                // still goes through the loop and comes out as one line.
                if (_billSetting.PrintPaperWidth < Encoding.Default.GetByteCount(_zbillSetting.BillTitle) * 2)
                {
                    string addStr = string.Empty;
                    wordWidth = 2;
                    if (_zbillSetting.TitleSize != 3)
                        wordWidth = 1;

                    for (int j = 0; j < titleName.Length; j++)
                    {
                        // Greedy wrap: a character is added to the current line until the line's
                        // byte count times wordWidth would pass the paper width. For example, with
                        // width 32, wordWidth 2 and 2-byte characters, 8 characters cost 32 and
                        // fit, so the 9th one starts a new line.
                        if (Encoding.Default.GetByteCount(addStr + titleName[j].ToString()) * wordWidth > _billSetting.PrintPaperWidth)
                        {
                            pslist.Add(new PrintString(addStr, _billSetting.PrintPaperWidth, _myPrter.IsWindowPrinter, _myPrter.isHzPrinter, ContentAlignment.MiddleCenter, _zbillSetting.TitleSize, isMart, FontStyle.Bold));
                            addStr = titleName[j].ToString();
                        }
                        else
                            addStr += titleName[j].ToString();

                        // The last chunk is never emitted inside the loop, so it is flushed on the
                        // final character; an empty title never reaches here because of the check
                        // above.
                        if (j == titleName.Length - 1)
                        {
                            if (!string.IsNullOrEmpty(addStr))
                            {
                                pslist.Add(new PrintString(addStr, _billSetting.PrintPaperWidth, _myPrter.IsWindowPrinter, _myPrter.isHzPrinter, ContentAlignment.MiddleCenter, _zbillSetting.TitleSize, isMart, FontStyle.Bold));
                            }
                        }
                    }
                }
                else
                {
                    pslist.Add(new PrintString(titleName, _billSetting.PrintPaperWidth, _myPrter.IsWindowPrinter, _myPrter.isHzPrinter, ContentAlignment.MiddleCenter, _zbillSetting.TitleSize, isMart, FontStyle.Bold));
                }
            }

            //抬头
            if (!string.IsNullOrEmpty(headModel.SheetName))
            {
                // The sheet name is printed only when BillIdentifies is set, always at size 3,
                // bold and centred, using the same wrapping as the title with a fixed double
                // width.
                if (_zbillSetting.BillIdentifies == true)
                {
                    string shetName = headModel.SheetName.Trim();
                    if (_billSetting.PrintPaperWidth < Encoding.Default.GetByteCount(headModel.SheetName) * 2)
                    {
                        string addStr = string.Empty;
                        wordWidth = 2;
                        for (int j = 0; j < shetName.Length; j++)
                        {
                            if (Encoding.Default.GetByteCount(addStr + shetName[j].ToString()) * wordWidth > _billSetting.PrintPaperWidth)
                            {
                                pslist.Add(new PrintString(addStr, _billSetting.PrintPaperWidth, _myPrter.IsWindowPrinter, _myPrter.isHzPrinter, ContentAlignment.MiddleCenter, 3, isMart, FontStyle.Bold));
                                addStr = shetName[j].ToString();
                            }
                            else
                                addStr += shetName[j].ToString();

                            if (j == shetName.Length - 1)
                            {
                                if (!string.IsNullOrEmpty(addStr))
                                {
                                    pslist.Add(new PrintString(addStr, _billSetting.PrintPaperWidth, _myPrter.IsWindowPrinter, _myPrter.isHzPrinter, ContentAlignment.MiddleCenter, 3, isMart, FontStyle.Bold));
                                }
                            }
                        }
                    }
                    else
                    {
                        pslist.Add(new PrintString(shetName, _billSetting.PrintPaperWidth, _myPrter.IsWindowPrinter, _myPrter.isHzPrinter, ContentAlignment.MiddleCenter, 3, isMart, FontStyle.Bold));
                    }
                }
            }

            // title is reused as a scratch buffer for every label line that follows.
            title = string.Empty;

            // A bill whose sheet name is exactly "外卖单" gets no table or pickup line. "Q000" marks
            // a bill that shows a pickup number instead of a table number.
            if (_zbillSetting.TableNo && !string.IsNullOrEmpty(headModel.TableNo))
            {
                //如果是外卖，就不打印餐牌号
                if (!string.IsNullOrEmpty(headModel.SheetName) && "外卖单".Equals(headModel.SheetName))
                {
                }
                else
                {
                    //餐牌号
                    if (!headModel.TableNo.Trim().Equals("Q000"))
                    {
                        // In "table" sale mode, which is matched without regard to case, a present
                        // TurnTableNo is shown before the table number, as in "餐桌:T1->T2"; in any
                        // other mode the line reads "餐牌号:" plus the number.
                        if (ClientConfig.Current.SaleMode != null && ClientConfig.Current.SaleMode.ToLower() == "table")
                        {
                            if (!string.IsNullOrEmpty(headModel.TurnTableNo))
                            {
                                title = string.Format("{0}:{1}->{2}", "餐桌", headModel.TurnTableNo.Trim(), headModel.TableNo.Trim());
                            }
                            else
                            {
                                title = string.Format("{0}:{1}", "餐桌", headModel.TableNo.Trim());
                            }
                        }
                        else
                            title = "餐牌号:" + headModel.TableNo.Trim();

                        // With TableNoBigFont the line is forced to size 3, bold and left aligned;
                        // otherwise it goes through PrintHeaderDetail at the configured TitleSize.
                        if (_zbillSetting.TableNoBigFont)
                        {
                            pslist.Add(new PrintString(title, _billSetting.PrintPaperWidth, _myPrter.IsWindowPrinter, _myPrter.isHzPrinter, ContentAlignment.MiddleLeft, 3, isMart, FontStyle.Bold));
                        }
                        else
                        {
                            PrintHeaderDetail(pslist, title, string.Empty, _zbillSetting.TitleSize);
                        }
                    }
                    else
                    {
                        //外卖
                        string firstChar = "取餐号:";
                        // Without a Getfoodno value, the pickup number is "A" plus the last four
                        // characters of BillNo; for example, a bill ending in "0123" gives
                        // "A0123".
                        string flowNo = headModel.Getfoodno == null ? ("A" + headModel.BillNo.Substring(headModel.BillNo.Length - 4, 4)) : headModel.Getfoodno.Trim();
                        // A leading A, B or Z (Z in either case) is moved into the label, so
                        // "A0123" becomes the label "取餐号:A" with the digits "0123".
                        if (flowNo.StartsWith("A") || flowNo.StartsWith("B") || flowNo.StartsWith("Z", StringComparison.CurrentCultureIgnoreCase))
                        {
                            firstChar += flowNo.Substring(0, 1);
                            flowNo = flowNo.Substring(1);
                        }
                        // A zero FlowNoDec is replaced by 4 and written back to the shared
                        // _billSetting, so later calls also see 4.
                        if (_billSetting.FlowNoDec == 0)
                            _billSetting.FlowNoDec = 4;

                        // Only the last FlowNoDec characters are kept; with FlowNoDec 3, "0123"
                        // becomes "123".
                        if (flowNo.Length > _billSetting.FlowNoDec)
                            flowNo = flowNo.Substring(flowNo.Length - _billSetting.FlowNoDec, _billSetting.FlowNoDec);

                        title = firstChar + flowNo;

                        if (_zbillSetting.TableNoBigFont)
                        {
                            pslist.Add(new PrintString(title, _billSetting.PrintPaperWidth, _myPrter.IsWindowPrinter, _myPrter.isHzPrinter, ContentAlignment.MiddleLeft, 3, isMart, FontStyle.Bold));
                        }
                        else
                        {
                            PrintHeaderDetail(pslist, title, string.Empty, _zbillSetting.TitleSize);
                        }
                    }
                }
            }

            string flowstr = string.Empty;

            // Each block below appends its line only when its own _zbillSetting flag is set, and
            // some also need a non-empty value, so the header can range from none of these lines
            // to all of them.
            if (_zbillSetting.CashierName == true)
            {
                if (!string.IsNullOrEmpty(headModel.CashierName))
                {
                    title = "收银员:" + headModel.CashierName;
                    PrintZHeaderDetail(pslist, title, flowstr, _zbillSetting.TitleSize);
                }
            }

            if (_zbillSetting.BillingNo)
            {
                title = "单号:" + headModel.BillNo;
                PrintZHeaderDetail(pslist, title, flowstr, _zbillSetting.TitleSize);
            }

            if (_zbillSetting.WorkNo)
            {
                title = "手工单号:" + headModel.WorkNo;
                PrintZHeaderDetail(pslist, title, string.Empty, _zbillSetting.TitleSize);
            }

            if (_zbillSetting.BillMemo && !string.IsNullOrWhiteSpace(headModel.BillMemo))
            {
                title = "备注:" + headModel.BillMemo;
                PrintZHeaderDetail(pslist, title, string.Empty, _zbillSetting.TitleSize);
            }

            // The order memo line has no flag and prints whenever BillMemoTrue has text that is
            // not only white space; it goes through PrintHeaderDetail with _billSetting.TitleSize.
            if (!string.IsNullOrWhiteSpace(headModel.BillMemoTrue))
            {
                title = "订单备注:" + headModel.BillMemoTrue;
                PrintHeaderDetail(pslist, title, string.Empty, _billSetting.TitleSize);
            }

            if (_zbillSetting.BillingTime)
            {
                PrintZHeaderDetail(pslist, "开单时间:" + headModel.OperDate.ToString("yyyy-MM-dd HH:mm:ss"), string.Empty, _zbillSetting.TitleSize);
            }

            // A single service proxy is made here and used for both the opening-staff and
            // order-clerk name lookups.
            EVMETOR.Middleware.Services.Sys.IOperatorService operatorService = ServiceProxy.Create<EVMETOR.Middleware.Services.Sys.IOperatorService>();

            if (_zbillSetting.OperIDFlag)
            {
                var operName = string.Empty;
                // ID "0000" is shown as "system"; any other ID is looked up, and the raw ID is
                // printed when no name comes back.
                if (headModel.OperID == "0000")
                {
                    operName = "system";
                }
                else
                {
                    operName = operatorService.GetOperatorNameByOperId(headModel.OperID);
                    if (string.IsNullOrEmpty(operName))
                    {
                        operName = headModel.OperID;
                    }
                }

                title = "开台员工:" + operName;
                PrintZHeaderDetail(pslist, title, string.Empty, _zbillSetting.TitleSize);
            }

            if (_zbillSetting.MemoFlag && !string.IsNullOrWhiteSpace(headModel.Memo))
            {
                title = "备注:" + headModel.Memo;
                PrintZHeaderDetail(pslist, title, string.Empty, _zbillSetting.TitleSize);
            }

            if (_zbillSetting.DtOperdateFlag)
            {
                PrintZHeaderDetail(pslist, "开台时间:" + headModel.DtOperdate.ToString("yyyy-MM-dd HH:mm:ss"), string.Empty, _zbillSetting.TitleSize);
            }
            if (_zbillSetting.PersonFlag)
            {
                // The guest count is left out for pickup bills whose table number is "Q000", while
                // a null TableNo still lets it print.
                if (!string.IsNullOrEmpty(headModel.Person.ToString()) && (headModel.TableNo == null || headModel.TableNo.Trim() != "Q000"))
                {
                    title = "人数:" + headModel.Person.ToString();
                    PrintZHeaderDetail(pslist, title, string.Empty, _zbillSetting.TitleSize);
                }
            }
            if (_zbillSetting.OrderClerkFlag)
            {
                var operName = string.Empty;
                // Same resolution as for the opening staff: "0000" becomes "system", and an ID
                // with no name falls back to the ID itself.
                if (headModel.OrderClerk == "0000")
                {
                    operName = "system";
                }
                else
                {
                    operName = operatorService.GetOperatorNameByOperId(headModel.OrderClerk);
                    if (string.IsNullOrEmpty(operName))
                    {
                        operName = headModel.OrderClerk;
                    }
                }

                PrintZHeaderDetail(pslist, "点菜员:" + operName, string.Empty, _zbillSetting.TitleSize);
            }

            if (_zbillSetting.OrderTimeFlag)
            {
                PrintZHeaderDetail(pslist, "点菜时间:" + headModel.OrderTime.ToString("yyyy-MM-dd HH:mm:ss"), string.Empty, _zbillSetting.TitleSize);
            }

            //外卖订单
            EVMETOR.Middleware.Services.Pos.IUTogoService togoService = ServiceProxy.Create<EVMETOR.Middleware.Services.Pos.IUTogoService>();
            // The takeaway record is fetched for every header, and its lines appear only when the
            // record has a non-empty ChBillno.
            var togaModel = togoService.GetTogoModel(headModel.BillNo);
            if (togaModel != null && !string.IsNullOrEmpty(togaModel.ChBillno))
            {
                // For records with IfWS set, the open time and the delivery time are printed, and
                // a null value prints as an empty string after the label.
                if (togaModel.IfWS == true)
                {
                    PrintZHeaderDetail(pslist, "开单时间:" + (togaModel.DtOperdate == null ? string.Empty : togaModel.DtOperdate.ToString()), string.Empty, _zbillSetting.TitleSize);
                    PrintZHeaderDetail(pslist, "配送时间:" + (togaModel.Diningtime == null ? string.Empty : togaModel.Diningtime.ToString()), string.Empty, _zbillSetting.TitleSize);
                }
                if (_zbillSetting.TogoOper)
                {
                    // The courier name goes through AutoLineFeedByLen, which takes the list by
                    // ref, rather than through a single detail line.
                    AutoLineFeedByLen(ref pslist, "送餐人:", togaModel.TogaOperName, _billSetting.PrintPaperWidth, isMart, _zbillSetting.TitleSize);
                }
            }

            // The dash rule is PrintPaperWidth characters long, and a negative width is clamped to
            // 0 because PadLeft throws on a negative total width.
            pslist.Add(new PrintString(string.Empty.PadLeft((_billSetting.PrintPaperWidth < 0 ? 0 : _billSetting.PrintPaperWidth), '-')));

            return pslist;
        }

        /// <summary>
        /// Returns null for "小号字" and for any size it does not know, so callers get no style for
        /// small or unknown sizes.
        /// </summary>
        public string GetSizeStyle(string size, string title, string value)
        {
            string retStyle = ";;;";
            switch (size)
            {
                case "小号字":
                    return null;
                case "中号字":
                    // The text is wrapped between double-height on and off commands, for both
                    // normal and Chinese characters, and the ";;;" markers separate the command
                    // names from the content.
                    retStyle += ";;;倍高;;;汉字倍高;;;" + title + value + ";;;取消倍高;;;取消汉字倍高;;;";
                    break;
                case "大号字":
                    // The large size uses double-width-and-height on and off commands around the
                    // same text.
                    retStyle += ";;;倍宽倍高;;;汉字倍宽倍高;;;" + title + value + ";;;取消倍宽倍高;;;取消汉字倍宽倍高;;;";
                    break;
                default:
                    return null;
            }

            return retStyle + ";;;";
        }

        //创建打印命令
        public List<PrintString> CreatePirntCommands(string str, string size, int maxByteCount)
        {
            // The byte width is measured in gb2312, where a Chinese character counts as 2 bytes
            // and an ASCII character as 1.
            System.Text.Encoding encode = System.Text.Encoding.GetEncoding("gb2312");
            int wordWidth = 1;
            // Only "大号字" doubles the character width; "中号字" is measured at single width even
            // though its style doubles the height.
            if (size == "大号字")
                wordWidth = 2;

            List<PrintString> pslist = new List<PrintString>();
            // Text that fits becomes one content entry. For example, 10 Chinese characters at
            // large size cost 40, which passes a maxByteCount of 32 and so goes to the wrapping
            // branch.
            if (encode.GetByteCount(str) * wordWidth <= maxByteCount)
            {
                pslist.Add(new PrintString()
                {
                    Command = str,
                    CommandDesc = (string.IsNullOrEmpty(size) || size == "小号字" ? string.Empty : ";;;"),
                    IsContent = true,
                    CommandStyle = GetSizeStyle(size, str, string.Empty)
                });
            }
            else
            {
                string addStr = string.Empty;
                for (int j = 0; j < str.Length; j++)
                {
                    if (encode.GetByteCount(addStr + str[j].ToString()) * wordWidth > maxByteCount)
                    {
                        // Each wrapped chunk gets its own style string built around that chunk's
                        // text, so every line turns the size on and off by itself.
                        pslist.Add(new PrintString()
                        {
                            Command = addStr,
                            CommandDesc = (string.IsNullOrEmpty(size) || size == "小号字" ? string.Empty : ";;;"),
                            IsContent = true,
                            CommandStyle = GetSizeStyle(size, addStr, string.Empty)
                        });
                        addStr = str[j].ToString();
                    }
                    else
                        addStr += str[j].ToString();

                    // The last chunk is flushed on the final character; an empty str takes the
                    // first branch, because 0 never passes a non-negative maximum.
                    if (j == str.Length - 1)
                    {
                        if (!string.IsNullOrEmpty(addStr))
                        {
                            pslist.Add(new PrintString()
                            {
                                Command = addStr,
                                CommandDesc = (string.IsNullOrEmpty(size) || size == "小号字" ? string.Empty : ";;;"),
                                IsContent = true,
                                CommandStyle = GetSizeStyle(size, addStr, string.Empty)
                            });
                        }
                    }
                }
            }

            return pslist;
        }

        /// <summary>
        /// Pads flowno with leading zeros to cnt digits, and n is set to 10 to the power cnt for
        /// cnt 2, 3 and 4, the first value that no longer fits.
        /// </summary>
        private string GetFlowNo(int flowno,int cnt)
        {
            int n = 0;
            if (2 == cnt)
            {
                n = 100;
            }
            else if (3 == cnt)
            {
                n = 1000;
            }
            else if (4 == cnt)
            {
                n = 10000;
            }
            string ret = flowno.ToString().PadLeft(cnt, '0');
            if (flowno >= n)
            {
                // When flowno needs more than cnt digits, its last cnt digits are kept and (flowno
                // + flowno / n) / n is added to them. For example, flowno 123 with cnt 2 gives 23
                // + (123 + 1) / 100 = 24.
                ret = (int.Parse(ret.Substring(ret.Length - cnt, cnt)) + (flowno + flowno / n) / n).ToString().PadLeft(cnt, '0');
                // The sum can grow past cnt digits, so it is cut back to its last cnt characters.
                // For example, 199 with cnt 2 gives 99 + 2 = 101, which becomes "01".
                ret = ret.Substring(ret.Length - cnt, cnt);
            }
            return ret;
        }
    }
}
