/*
 * Builds the text of a sales receipt as lists of PrintString lines, with one public method per
 * section: header and title, column heading, sale rows, totals with payments, change and member
 * data, footer, blank feed lines and several small extra blocks. Widths and switches come from the
 * shared PrintInfo settings, chiefly the line width PrtLen and the column widths ItemLen, PrcLen,
 * QtyLen and CntLen, and fit is mostly judged by Encoding.Default byte counts rather than
 * character counts. Passing isHzPrinter as false swaps most labels for English. PrintHeaderDetail
 * and GetStringFormat are the shared helpers that put two texts on one line when they fit.
 * PrintDetailTitle writes PrintInfo.PrtItemSubName, which PrintAtOnceSaleRow reads, so the heading
 * should be built before the rows.
 */
using System;
using PrintString = EVMETOR.Hardware.Printer.PrintString;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Model.Pos.Device;
using EVMETOR.Renbenor.Util;
using EVMETOR.Hardware.Printer;

namespace EVMETOR.Renbenor.Device
{
    /// <summary>
    /// 打印设备 PrintPaper
    /// </summary>
    public class PrintPaper
    {
        /// <summary>
        /// Printer passed to the constructor. PrintTitle reads its IsWindowPrinter and isHzPrinter
        /// flags for the title line, and PrintFooterEmptyLine reads IsWindowPrinter, so both
        /// methods need a non-null printer.
        /// </summary>
        private PosPrint _myPrter = null;

        /// <summary>
        /// 打印小票头
        /// </summary>
        /// <param name="isPrintTitle">是否打印抬头</param>
        /// <param name="headModel">自行传入小票头实体</param>
        /// <param name="isHzPrinter">中文标志 true:单据中文显示、false：单据根据中文设置显示；是否英文/中文标志</param>
        /// <returns></returns>
        public List<PrintString> PrintHeader(bool isPrintTitle, t_sys_printer_head headModel,bool isHzPrinter)
        {
            // Builds the header in a fixed order: optional head flag, optional title,
            // branch/warehouse, clerk/cashier, receipt number/time and ranging number. Each pair
            // goes through PrintHeaderDetail. The PrintInfo switches decide which parts appear,
            // and headModel supplies the values.
            string strRen = string.Empty;                             //分店编码
            string strBranchName = string.Empty;                       //分店名称
            string strCashNo = string.Empty;                       //仓库编码
            string strCashName = string.Empty;                       //仓库名称
            string strOperID = string.Empty;                       //操作员编码
            string strOperName = string.Empty;                       //操作员名称
            string strOh = string.Empty;                       //营业员编码
            string strSalesName = string.Empty;                       //营业员名称
            string flowNo = string.Empty;           //小票流水号
            DateTime operDate;                //小票日期
            // The strPrt* variables hold finished line halves. If a half stays empty because its
            // settings are off, PrintHeaderDetail prints the other half alone, or adds nothing
            // when both halves are empty.
            string strPrtHead = string.Empty;                          //分店编码+名称
            string strPrtDate = string.Empty;                           //仓库编码+名称
            string strPrtOh = string.Empty;                       //营业员编码+名称
            string strPrtEmp = string.Empty;                        //收银员编码+名称
            string strPrtSheetNo = string.Empty;                              //单号
            string strPrtTime = string.Empty;                               //日期
            List<PrintString> result = null;
            //加载页头数据填充小票
            strRen = SIString.TryStr(headModel.branch_no).Trim();
            strBranchName = SIString.TryStr(headModel.branch_name).Trim();
            strCashNo = SIString.TryStr(headModel.store_no).Trim();
            strCashName = SIString.TryStr(headModel.store_name).Trim();
            strOperID = SIString.TryStr(headModel.cashier_no).Trim();
            strOperName = SIString.TryStr(headModel.cashier_name).Trim();
            strOh = SIString.TryStr(headModel.sale_man).Trim();
            strSalesName = SIString.TryStr(headModel.sale_name).Trim();
            flowNo = SIString.TryStr(headModel.flow_no).Trim();
            // rdmNo is the random receipt number that can replace the flow number on the NO. line
            // further down.
            string rdmNo = SIString.TryStr(headModel.RdmNo).Trim();
            operDate = headModel.oper_date;

            // The optional title block comes first. Without it the list starts empty, so the
            // header lines become the first entries.
            if (isPrintTitle)
            {
                result = PrintTitle();
            }
            else
            {
                result = new List<PrintString>();
            }

            // HeadFlagStr is inserted at index 0, so it comes before the title lines rather than
            // after them.
            if (headModel.HeadFlagStr != string.Empty)
            {
                result.Insert(0, new PrintString(headModel.HeadFlagStr));
            }

            // Each label is built as prefix, then code plus a space, then name. With both flags
            // on, "Branch:" + "001" + " " + "Main" gives "Branch:001 Main". With only the code on,
            // the trailing space is later removed by the Trim in PrintHeaderDetail.
            if (PrintInfo.PrintBranchNo || PrintInfo.PrintBranchName)
            {
                strPrtHead = "分店:";
                if (!isHzPrinter)
                {
                    strPrtHead = "Branch:";
                }
                if (PrintInfo.PrintBranchNo)
                {
                    strPrtHead = strPrtHead + strRen + " ";
                }
                if (PrintInfo.PrintBranchName)
                {
                    strPrtHead += strBranchName;
                }
            }
            if (PrintInfo.PrintStoreNo || PrintInfo.PrintStoreName)
            {
                strPrtDate = "仓库:";
                if (!isHzPrinter)
                {
                    strPrtDate = "Warehouse:";
                }
                if (PrintInfo.PrintStoreNo)
                {
                    strPrtDate = strPrtDate + strCashNo + " ";
                }
                if (PrintInfo.PrintStoreName)
                {
                    strPrtDate += strCashName;
                }
            }
            // Branch goes on the left and warehouse on the right of one line when both fit within
            // PrtLen; otherwise each gets its own line.
            PrintHeaderDetail(result, strPrtHead, strPrtDate);

            // When IsPrtSalesMore is on, the clerk is left out here. In that mode
            // PrintAtOnceSaleRow prints a clerk line above each sale row whose clerk differs from
            // the previous row's.
            if (!PrintInfo.IsPrtSalesMore)//正常模式需打印
            {
                if (PrintInfo.PrintSaleManNo || PrintInfo.PrintSaleManName)
                {
                    strPrtOh = "营业员:";
                    if (!isHzPrinter)
                    {
                        strPrtOh = "Clerk:";
                    }
                    if (PrintInfo.PrintSaleManNo)
                    {
                        strPrtOh = strPrtOh + strOh + " ";
                    }
                    if (PrintInfo.PrintSaleManName)
                    {
                        strPrtOh += strSalesName;
                    }
                }
            }
            if (PrintInfo.PrintOperNo || PrintInfo.PrintOperName)
            {
                strPrtEmp = "收银员:";
                if (!isHzPrinter)
                {
                    strPrtEmp = "Cashier:";
                }
                if (PrintInfo.PrintOperNo)
                {
                    strPrtEmp = strPrtEmp + strOperID + " ";
                }
                if (PrintInfo.PrintOperName)
                {
                    strPrtEmp += strOperName;
                }
            }
            PrintHeaderDetail(result, strPrtOh, strPrtEmp);
            // The random number is used only when PrtRandomNum is set and rdmNo is not empty;
            // otherwise the flow number follows "NO.".
            if (PrintInfo.PrintSheetNo)
            {
                if (!string.IsNullOrEmpty(rdmNo) && PrintInfo.PrtRandomNum)
                {
                    strPrtSheetNo = "NO." + rdmNo;
                }
                else
                {
                    strPrtSheetNo = "NO." + flowNo;
                }
            }
            // With PrintTimeSecond the stamp includes seconds, otherwise it stops at minutes. Both
            // formats separate year, month and day with dots.
            if (PrintInfo.PrintTime)
            {
                if (PrintInfo.PrintTimeSecond)
                {
                    strPrtTime = operDate.ToString("yyyy.MM.dd HH:mm:ss");
                }
                else
                {
                    strPrtTime = operDate.ToString("yyyy.MM.dd HH:mm");
                }
            }
            PrintHeaderDetail(result, strPrtSheetNo, strPrtTime);
            // The ranging number line is added only when RangingNo has text, and always as a
            // left-only line with an empty right half.
            if (!string.IsNullOrEmpty(headModel.RangingNo))
            {
                string strPrtRangingNoStr = string.Empty;
                strPrtRangingNoStr = "牌号:";
                if (!isHzPrinter)
                {
                    strPrtRangingNoStr = "RangingNo:";
                }
                strPrtRangingNoStr += headModel.RangingNo;
                PrintHeaderDetail(result, strPrtRangingNoStr, "");
            }
            return result;
        }

        /// <summary>
        /// 打印小票标志栏
        /// </summary>
        /// <returns></returns>
        public List<PrintString> PrintTitle()
        {
            // The title is centered and may use the big font. The four TitleAlpha lines take their
            // alignment from a trailing /1, /2 or /3 that GetRealString strips from the printed
            // text, so "Welcome/2" prints "Welcome" centered. A line that is empty after stripping
            // is skipped.
            List<PrintString> result = new List<PrintString>();
            if (!string.IsNullOrEmpty(PrintInfo.Title))
            {
                result.Add(new PrintString(PrintInfo.Title, PrintInfo.PrtLen,_myPrter.IsWindowPrinter,_myPrter.isHzPrinter, ContentAlignment.MiddleCenter, PrintInfo.PrtBigFont));
            }
            string strAlpha1 = GetRealString(PrintInfo.TitleAlpha1);
            if (!string.IsNullOrEmpty(strAlpha1))
            {
                result.Add(new PrintString(strAlpha1, PrintInfo.PrtLen, GetTextAlign(PrintInfo.TitleAlpha1)));
            }
            string strAlpha2 = GetRealString(PrintInfo.TitleAlpha2);
            if (!string.IsNullOrEmpty(strAlpha2))
            {
                result.Add(new PrintString(strAlpha2, PrintInfo.PrtLen, GetTextAlign(PrintInfo.TitleAlpha2)));
            }
            string strAlpha3 = GetRealString(PrintInfo.TitleAlpha3);
            if (!string.IsNullOrEmpty(strAlpha3))
            {
                result.Add(new PrintString(strAlpha3, PrintInfo.PrtLen, GetTextAlign(PrintInfo.TitleAlpha3)));
            }
            string strAlpha4 = GetRealString(PrintInfo.TitleAlpha4);
            if (!string.IsNullOrEmpty(strAlpha4))
            {
                result.Add(new PrintString(strAlpha4, PrintInfo.PrtLen, GetTextAlign(PrintInfo.TitleAlpha4)));
            }
            // The practice-mode notice is printed only when practice mode is active and
            // IsPrintStudy allows it.
            if (PrintInfo.IsStudyFlag && PrintInfo.IsPrintStudy)
            {
                result.Add(new PrintString("工作状态：练习！"));
            }
            return result;
        }

        /// <summary>
        /// 员工班结--打印标题(备用）
        /// </summary>
        /// <returns></returns>
        public List<PrintString> PrinSetTitle(string titleStr)
        {
            // Returns a centered title followed by a centered line of equals signs, both laid out
            // on the PrtLen width.
            return new List<PrintString>() { 
                new PrintString(titleStr, PrintInfo.PrtLen, ContentAlignment.MiddleCenter),
                new PrintString("===========", PrintInfo.PrtLen, ContentAlignment.MiddleCenter)
            };
        }

        /// <summary>
        /// 去除字符串后的/1、/2、/3
        /// </summary>
        /// <param name="strPrint"></param>
        /// <returns></returns>
        public string GetRealString(string strPrint)
        {
            // Null or empty input yields an empty string, which every caller in this class treats
            // as a reason to skip the line.
            if (string.IsNullOrEmpty(strPrint))
            {
                return string.Empty;
            }

            strPrint = strPrint.Trim();

            // A marker is stripped only when its first occurrence is also the last two characters
            // of the trimmed text. "Sale/1" becomes "Sale", but "a/1b/1" is returned unchanged
            // because IndexOf finds the earlier "/1" first. The markers are tested in the order
            // /1, /2, /3.
            int index = strPrint.IndexOf("/1");
            if ((index >= 0) && ((index + 2) == strPrint.Length))
            {
                return strPrint.Substring(0, index);
            }
            index = strPrint.IndexOf("/2");

            if ((index >= 0) && ((index + 2) == strPrint.Length))
            {
                return strPrint.Substring(0, index);
            }
            index = strPrint.IndexOf("/3");

            if ((index >= 0) && ((index + 2) == strPrint.Length))
            {
                return strPrint.Substring(0, index);
            }
            return strPrint;
        }

        /// <summary>
        /// 如果有/1、/2、/3 表示功能表对应当前的小票位置
        /// </summary>
        /// <param name="strPrint"></param>
        public ContentAlignment GetTextAlign(string strPrint)
        {
            // Uses the same suffix test as GetRealString, so the stripped text and its alignment
            // agree: /1 gives left, /2 center and /3 right. No marker, or null or empty input,
            // falls back to left.
            if (string.IsNullOrEmpty(strPrint))
            {
                return ContentAlignment.MiddleLeft;
            }
            strPrint = strPrint.Trim();
            int index = strPrint.IndexOf("/1");
            if ((index >= 0) && ((index + 2) == strPrint.Length))
            {
                return ContentAlignment.MiddleLeft;
            }

            index = strPrint.IndexOf("/2");
            if ((index >= 0) && ((index + 2) == strPrint.Length))
            {
                return ContentAlignment.MiddleCenter;
            }
            index = strPrint.IndexOf("/3");
            if ((index >= 0) && ((index + 2) == strPrint.Length))
            {
                return ContentAlignment.MiddleRight;
            }
            return ContentAlignment.MiddleLeft;
        }

        /// <summary>
        /// 打印小票头的内容明细
        /// </summary>
        /// <param name="listPrtStr">小票集合</param>
        /// <param name="leftStr">打印左边提示</param>
        /// <param name="rightStr">打印右边提示</param>
        /// <returns>是否打印成功 True表示成功</returns>
        public bool PrintHeaderDetail(List<PrintString> listPrtStr, string leftStr, string rightStr)
        {
            // Both halves are trimmed first, so trailing separator spaces added by callers do not
            // count toward the width.
            leftStr = SIString.TryStr(leftStr).Trim();
            rightStr = SIString.TryStr(rightStr).Trim();

            if (leftStr != string.Empty && rightStr != string.Empty)
            {
                // Width is measured as Encoding.Default bytes, one column per byte. With PrtLen
                // 32, "Clerk:02" (8) and "Cashier:01" (10) total 18, so 14 spaces are inserted and
                // the line fills exactly 32 columns. The test is strict, so a pair that would
                // exactly fill PrtLen with no gap is split into two lines.
                if (PrintInfo.PrtLen > Encoding.Default.GetByteCount(leftStr + rightStr))
                {
                    listPrtStr.Add(new PrintString(leftStr + " ".PadLeft(PrintInfo.PrtLen - Encoding.Default.GetByteCount(leftStr + rightStr)) + rightStr));
                }
                //如果容不下，左右分行打印
                else
                {
                    listPrtStr.Add(new PrintString(leftStr));
                    listPrtStr.Add(new PrintString(rightStr));
                }
            }
            else if (leftStr != string.Empty)
            {
                // A single non-empty half is printed alone, at the left. When both halves are
                // empty nothing is added, and the method returns true in every case.
                listPrtStr.Add(new PrintString(leftStr));
            }
            else if (rightStr != string.Empty)
            {
                listPrtStr.Add(new PrintString(rightStr));
            }

            return true;
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="myPrter"></param>
        public PrintPaper(PosPrint myPrter)
        {
            // Stores the printer whose flags PrintTitle and PrintFooterEmptyLine read later.
            _myPrter = myPrter;
        }

        /// <summary>
        /// 打印表头空行
        /// </summary>
        /// <returns></returns>
        public List<PrintString> PrintHeadEmptyLine()
        {
            // Adds one line-break entry for each configured head empty line. A count of zero or
            // below gives an empty list.
            List<PrintString> tmp = new List<PrintString>();
            for (int i = 0; i < PrintInfo.HeadEmptyLine; i++)
            {
                tmp.Add(new PrintString("\r\n"));
            }
            return tmp;
        }

        /// <summary>
        /// 打印结尾空行
        /// </summary>
        /// <returns></returns>
        public List<PrintString> PrintFooterEmptyLine()
        {
            List<PrintString> tmp = new List<PrintString>();
            for (int i = 0; i < PrintInfo.FootEmptyLine; i++)
            {
                tmp.Add(new PrintString("\r\n"));
            }

            // On a Windows printer the last feed entry's text is replaced by ".", so the final
            // line holds a visible character instead of a bare line break.
            if (_myPrter.IsWindowPrinter && PrintInfo.FootEmptyLine > 0 && tmp.Count > 0)
            {
                tmp[tmp.Count - 1].PrtSrt = ".";
            }
            return tmp;
        }
        /// <summary>
        ///  打印详细说明栏
        /// </summary>
        /// <param name="isHzPrinter"></param>
        /// <returns></returns>
        public List<PrintString> PrintDetailTitle(bool isHzPrinter)
        {
            string strPrint = string.Empty;
            string strLine = string.Empty;
            List<PrintString> result = new List<PrintString>();
            // The heading starts with a dashed rule exactly PrtLen characters wide.
            result.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));

            // Besides choosing the column label, this switch sets PrtItemSubName. Types 1 and 3
            // turn it on, unknown values turn it off, and type 2 leaves it unchanged.
            // PrintAtOnceSaleRow reads that flag to choose between item_subname and item_name, so
            // this method has to run before the rows are built if the names are to follow the
            // selected type.
            switch (PrintInfo.PrtItemType)
            {
                case "1":
                    strLine = "品名";
                    if (!isHzPrinter)
                    {
                        strLine = "Name";
                    }
                    PrintInfo.PrtItemSubName = true;
                    break;
                case "2":
                    strLine = "货号";
                    if (!isHzPrinter)
                    {
                        strLine = "ItemNo";
                    }
                    break;
                case "3":
                    PrintInfo.PrtItemSubName = true;
                    strLine = "货号/品名";
                    if (!isHzPrinter)
                    {
                        strLine = "ItemNo/Name";
                    }
                    break;
                default:
                    PrintInfo.PrtItemSubName = false;
                    strLine = "货号/品名";
                    if (!isHzPrinter)
                    {
                        strLine = "ItemNo/Name";
                    }
                    break;
            }
            strLine = PrintString.PrintStrAlign(strLine, PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
            // If the four column widths add up to more than PrtLen, the item label takes its own
            // line and the price, quantity and total labels start at column zero. This matches the
            // split rows in PrintAtOnceSaleRow. For example, ItemLen 12, PrcLen 8, QtyLen 6 and
            // CntLen 8 sum to 34, which exceeds a PrtLen of 32.
            if (PrintInfo.PrtLen < (PrintInfo.QtyLen + PrintInfo.PrcLen + PrintInfo.CntLen + PrintInfo.ItemLen))
            {
                result.Add(new PrintString(strLine));
                strLine = "";
            }
            strPrint = "单价";
            if (!isHzPrinter)
            {
                strPrint = "Price";
            }
            // Column labels are aligned like the values beneath them: price right, quantity
            // centered, total right.
            strLine += PrintString.PrintStrAlign(strPrint, PrintInfo.PrcLen, ContentAlignment.MiddleRight);
            strPrint = "数量";
            if (!isHzPrinter)
            {
                strPrint = "Qty";
            }
            strLine += PrintString.PrintStrAlign(strPrint, PrintInfo.QtyLen, ContentAlignment.MiddleCenter);
            strPrint = "小计";
            if (!isHzPrinter)
            {
                strPrint = "Total";
            }
            strLine += PrintString.PrintStrAlign(strPrint, PrintInfo.CntLen, ContentAlignment.MiddleRight);

            result.Add(new PrintString(strLine));
            return result;
        }
        /// <summary>
        ///  打印详细说明栏--得到打印列表
        /// </summary>
        /// <param name="listDetail"></param>
        /// <returns></returns>
        public List<PrintString> PrintDetail(IList listDetail, bool isHzPrinter, bool isPrintDepPick = false)
        {

            // Builds the sale-row block. Each row contributes its lines from PrintAtOnceSaleRow,
            // followed by optional serial and leftover lines, and the block ends with a closing
            // dashed rule.
            List<PrintString> result = new List<PrintString>();
            // An empty list returns at once, without the closing dashed rule.
            if (listDetail.Count <= 0)
            {
                return result;
            }
            // strMan carries the previous row's clerk code into PrintAtOnceSaleRow. It starts
            // empty, so with IsPrtSalesMore on, the first row with a non-empty clerk always gets a
            // clerk line.
            string strMan = string.Empty;

            // In deposit/pickup mode the foreach casts each element to IPrintSaleExc, and the
            // other branch casts to IPrintSale. An element of any other type throws
            // InvalidCastException.
            if (isPrintDepPick)
            {
                foreach (IPrintSaleExc item in listDetail)
                {
                    List<PrintString> detailList = PrintAtOnceSaleRow(item, strMan, isHzPrinter);
                    foreach (var ls in detailList)
                    {
                        result.Add(ls);
                    }
                    // The previous clerk is updated here, after the row is built, because
                    // PrintAtOnceSaleRow changes only its own copy of the string.
                    strMan = SIString.TryStr(item.sale_man).Trim();  //避免单品说明来自同一人

                    // The serial number line is added only for a non-null, non-empty serials_no.
                    // It comes after the row's own lines, including any memo line.
                    if (item.serials_no != "" && item.serials_no != null)
                    {
                        result.Add(new PrintString("串号：" + item.serials_no.Trim()));
                    }
                    string strPrint = "";
                    strPrint =isHzPrinter?"剩余数量:": "Left Qnty:";
                    // The remaining quantity is count_qnty minus sale_qnty: 10 counted and 3 taken
                    // prints 7. The number is centered in QtyLen after the label, and the whole
                    // text is then aligned to ItemLen.
                    strPrint += PrintString.PrintStrAlign((item.count_qnty - item.sale_qnty).ToString(PrintInfo.PrtQtyFormat), PrintInfo.QtyLen, ContentAlignment.MiddleCenter);
                    string strLine = PrintString.PrintStrAlign(strPrint, PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
                    result.Add(new PrintString(strLine));
                }
            }
            else
            {
                foreach (IPrintSale item in listDetail)
                {
                    List<PrintString> detailList = PrintAtOnceSaleRow(item, strMan, isHzPrinter);
                    foreach (var ls in detailList)
                    {
                        result.Add(ls);
                    }
                    strMan = SIString.TryStr(item.sale_man).Trim();  //避免单品说明来自同一人

                    if (item.serials_no != "" && item.serials_no != null)
                    {
                        result.Add(new PrintString("串号：" + item.serials_no.Trim()));
                    }
                }
            }
            // PadLeft throws on a negative width, so a negative PrtLen is clamped to zero and
            // yields an empty rule.
            result.Add(new PrintString("".PadLeft(PrintInfo.PrtLen < 0 ? 0 : PrintInfo.PrtLen, '-')));
            return result;
        }
        /// <summary>
        ///  打印详细说明栏
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public List<PrintString> PrintAtOnceSaleRow(IPrintSale item, string strSaleMan, bool isHzPrinter)
        {
            string strPrint = string.Empty;
            string strLine;
            List<PrintString> result = new List<PrintString>();

            // The clerk line appears only when IsPrtSalesMore is on and the row's trimmed clerk
            // code differs from strSaleMan, the previous row's clerk. Reassigning strSaleMan here
            // changes only the local copy; PrintDetail tracks the previous clerk itself.
            string strSaleManTmp;
            //打印营业员的情况，与上一行比较，如果不同则打印 营业员编码+名称
            if (PrintInfo.IsPrtSalesMore && strSaleMan != SIString.TryStr(item.sale_man).Trim())
            {
                strSaleMan = SIString.TryStr(item.sale_man).Trim();
                strSaleManTmp = string.Empty;
                strPrint = "营业员:";
                if (!isHzPrinter)
                {
                    strPrint = "Clerk:";
                }
                // The label is kept only if the code or the name is to be printed. With both flags
                // off, strSaleManTmp stays empty and no clerk line is added.
                if (PrintInfo.PrintSaleManNo || PrintInfo.PrintSaleManName)
                {
                    strSaleManTmp = strPrint;
                }
                if (PrintInfo.PrintSaleManNo)
                {
                    strSaleManTmp = strSaleManTmp + item.sale_man + " ";
                }
                if (PrintInfo.PrintSaleManName)
                {
                    strSaleManTmp += item.SaleManName;
                }
                if (strSaleManTmp != string.Empty)
                {
                    // A clerk text longer than PrtLen bytes is added as is, and a shorter one is
                    // padded with spaces to PrtLen. At an exact fit PadLeft(0) still returns its
                    // one-space string, so one trailing space is added.
                    if (PrintInfo.PrtLen < Encoding.Default.GetByteCount(strSaleManTmp))
                    {
                        result.Add(new PrintString(strSaleManTmp));
                    }
                    else
                    {
                        strSaleManTmp += " ".PadLeft(PrintInfo.PrtLen - Encoding.Default.GetByteCount(strSaleManTmp), ' ');
                        result.Add(new PrintString(strSaleManTmp));
                    }
                }
            }
            string strGift = string.Empty;
            string strQnty = string.Empty;
            string strPrc = string.Empty;
            string strAmt = string.Empty;
            string strItemNo = string.Empty;
            string strItemName = string.Empty;

            strGift = "[赠]";
            if (!isHzPrinter)
            {
                strGift = "[G]";
            }
            strLine = PrintString.PrintStrAlign(item.sale_qnty.ToString(PrintInfo.PrtQtyFormat), PrintInfo.QtyLen, ContentAlignment.MiddleCenter);
            var saleQty = item.sale_qnty;
            // For sell_way "B" the quantity is forced negative whatever its stored sign, so 2 and
            // -2 both print as -2. The amount below is handled the same way.
            strQnty = saleQty.ToString(PrintInfo.PrtQtyFormat);
            if(item.sell_way == "B")
            {
                saleQty = Math.Abs(item.sale_qnty) * -1;
                strQnty = saleQty.ToString(PrintInfo.PrtQtyFormat);
            }
            strQnty = PrintString.PrintStrAlign(strQnty, PrintInfo.QtyLen, ContentAlignment.MiddleCenter);

            // With IsPromotionFlag on, a price that differs from source_price gets a leading
            // asterisk, such as "*8.00", before it is right-aligned in PrcLen.
            if (item.sale_price != item.source_price && PrintInfo.IsPromotionFlag)
            {
                strPrc = "*" + item.sale_price.ToString(PrintInfo.PrtPriceFormat).Trim();
                strPrc = PrintString.PrintStrAlign(strPrc, PrintInfo.PrcLen, ContentAlignment.MiddleRight);
            }
            else
            {
                strPrc = PrintString.PrintStrAlign(item.sale_price.ToString(PrintInfo.PrtPriceFormat), PrintInfo.PrcLen, ContentAlignment.MiddleRight);
            }
            strPrint = "原价:";
            if (!isHzPrinter)
            {
                strPrint = "Cost:";
            }
            // strSource is the original-price text. The discount rate is appended only when the
            // prices differ and source_price is not zero, which avoids dividing by zero. Sale 8
            // and source 10 give 8 * 100 / 10 = 80, printed "80%". A result such as 94.44 is
            // rounded by the "0" format to "94".
            string strSource = strPrint + item.source_price.ToString(PrintInfo.PrtPriceFormat);
            if (PrintInfo.PrtRowDicount)
            {
                strPrint = " 折率:";
                if (!isHzPrinter)
                {
                    strPrint = "  Agio:";
                }
                if (item.sale_price != item.source_price && item.source_price != 0)
                {
                    strSource += strPrint + (item.sale_price * 100 / item.source_price).ToString("0") + "%";
                }
            }

            var saleMoney = item.sale_money;
            strAmt = saleMoney.ToString(PrintInfo.PrtTotalFormat);
            if (item.sell_way == "B")
            {
                saleMoney = Math.Abs(item.sale_money) * -1;
                strAmt = saleMoney.ToString(PrintInfo.PrtTotalFormat);
            }
            strAmt = PrintString.PrintStrAlign(strAmt, PrintInfo.CntLen, ContentAlignment.MiddleRight);

            // PrtItemSubNo selects item_subno over item_no, and PrtItemSubName, which
            // PrintDetailTitle may have set, selects item_subname over item_name. Both texts are
            // then aligned to ItemLen.
            if (PrintInfo.PrtItemSubNo)
            {
                strItemNo = item.item_subno;
            }
            else
            {
                strItemNo = item.item_no;
            }
            strItemNo = PrintString.PrintStrAlign(strItemNo, PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
            if (PrintInfo.PrtItemSubName)
            {
                strItemName = item.item_subname;
            }
            else
            {
                strItemName = item.item_name;
            }
            strItemName = PrintString.PrintStrAlign(strItemName, PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
            // PrtItemType chooses the layout: 1 shows the name, 2 the item number, and 3 or any
            // other value both number and name. Where PrtCnLineFlag is checked, it puts the text
            // on its own line above the numbers.
            switch (PrintInfo.PrtItemType)
            {
                //品名
                case "1":
                    // Two-line name layout: the name, cut to PrtLen bytes, goes on the first line,
                    // and the numeric columns go on the second.
                    if (PrintInfo.PrtCnLineFlag)
                    {
                        strLine = strItemName.Trim();
                        if (PrintInfo.PrtLen < Encoding.Default.GetByteCount(strLine))
                        {
                            strLine = EVMETOR.Renbenor.Util.SIString.GetString(strLine, PrintInfo.PrtLen);
                        }

                        // A zero-price item with PrtGifItemFlag gets the gift tag. If name plus
                        // tag plus a margin of 4 exceeds PrtLen, SIString.ReplaceEndChar is called
                        // with the tag instead of appending it. With PrtLen 32, a 26-byte name and
                        // "[G]" give 26 + 3 + 4 = 33, so the replace path is taken.
                        if (PrintInfo.PrtGifItemFlag && item.sale_price == 0)
                        {
                            if (Encoding.Default.GetByteCount(strLine + strGift) + 4 > PrintInfo.PrtLen)
                            {
                                strLine = SIString.ReplaceEndChar(strLine, strGift);
                            }
                            else
                            {
                                strLine += strGift;
                            }
                        }

                        result.Add(new PrintString(strLine));

                        //赠送给品不打印,非赠送给品打印，并且存在原价
                        if (item.source_price != item.sale_price && PrintInfo.PrtSource)
                        {
                            // If the original-price text fits in the item column, measured here in
                            // characters with Length, it fills that column on the numbers line.
                            // Otherwise it gets its own line, and the item column on the numbers
                            // line is ItemLen spaces.
                            if (strSource.Length <= PrintInfo.ItemLen)
                            {
                                strLine = PrintString.PrintStrAlign(strSource, PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
                                strLine = strLine + strPrc + strQnty + strAmt;
                            }
                            else
                            {
                                result.Add(new PrintString(strSource));
                                strLine = "".PadLeft(PrintInfo.ItemLen, ' ') + strPrc + strQnty + strAmt;
                            }
                        }
                        else
                        {
                            strLine = "".PadLeft(PrintInfo.ItemLen, ' ') + strPrc + strQnty + strAmt;
                        }
                        result.Add(new PrintString(strLine));
                    }
                    else
                    {
                        // Single-line name layout. The name is first cut to ItemLen, and for a
                        // zero-price gift item ReplaceEndChar puts in the tag without any fit
                        // test.
                        strItemName = SIString.GetString(strItemName, PrintInfo.ItemLen);
                        if (PrintInfo.PrtGifItemFlag && item.sale_price == 0)
                        {
                            strItemName = SIString.ReplaceEndChar(strItemName, strGift);
                        }

                        //品名为空的情况
                        if (PrintInfo.PrtLen >= PrintInfo.ItemLen + PrintInfo.QtyLen + PrintInfo.PrcLen + PrintInfo.CntLen)
                        {
                            // All four columns fit within PrtLen, so name and numbers share one
                            // line.
                            strItemName = PrintString.PrintStrAlign(strItemName, PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
                            strLine = strItemName + strPrc + strQnty + strAmt;
                        }
                        else
                        {
                            // The row does not fit on one line, so the numbers are printed first,
                            // starting at column zero as in the heading from PrintDetailTitle, and
                            // the name follows. Widths 12, 8, 6 and 8 sum to 34, so with PrtLen 32
                            // the row splits.
                            strLine = strPrc + strQnty + strAmt;
                            result.Add(new PrintString(strLine));
                            strLine = strItemName;
                        }
                        result.Add(new PrintString(strLine));

                        //赠送给品不打印,非赠送给品打印，并且存在原价
                        if (item.source_price != item.sale_price && PrintInfo.PrtSource)
                        {
                            // The original-price line is right-aligned to end under the quantity
                            // column. On a wide row it spans ItemLen + PrcLen + QtyLen; on a split
                            // row, where the numbers start at column zero, it spans PrcLen +
                            // QtyLen.
                            if (PrintInfo.PrtLen >= PrintInfo.ItemLen + PrintInfo.QtyLen + PrintInfo.PrcLen + PrintInfo.CntLen)
                            {
                                strLine = PrintString.PrintStrAlign(strSource, PrintInfo.ItemLen + PrintInfo.PrcLen + PrintInfo.QtyLen, ContentAlignment.MiddleRight);
                            }
                            else
                            {
                                strLine = PrintString.PrintStrAlign(strSource, PrintInfo.PrcLen + PrintInfo.QtyLen, ContentAlignment.MiddleRight);
                            }
                            result.Add(new PrintString(strLine));
                        }
                    }
                    break;
                //货号
                case "2":
                    // Item-number layout. The gift tag is handled as in the two-line name case,
                    // and if the tagged number is then wider than ItemLen, it is passed through
                    // PrintStrAlign at ItemLen again. Both steps run only with PrtGifItemFlag.
                    if (PrintInfo.PrtGifItemFlag)
                    {
                        if (item.sale_price == 0)
                        {
                            if (Encoding.Default.GetByteCount(strItemNo + strGift) + 4 > PrintInfo.PrtLen)
                            {
                                strItemNo = SIString.ReplaceEndChar(strItemNo, strGift);
                            }
                            else
                            {
                                strItemNo += strGift;
                            }
                        }
                        if (PrintInfo.ItemLen < Encoding.Default.GetByteCount(strItemNo))
                        {
                            strItemNo = PrintString.PrintStrAlign(strItemNo, PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
                        }
                    }
                    // Same fit rule as the name layout: one line if all four columns fit in
                    // PrtLen, otherwise the numbers first and the item number below.
                    if (PrintInfo.PrtLen >= PrintInfo.ItemLen + PrintInfo.PrcLen + PrintInfo.QtyLen + PrintInfo.CntLen)
                    {
                        strLine = strItemNo + strPrc + strQnty + strAmt;
                    }
                    else
                    {
                        strLine = strPrc + strQnty + strAmt;
                        result.Add(new PrintString(strLine));
                        strLine = strItemNo;
                    }
                    result.Add(new PrintString(strLine));

                    //赠送给品不打印,非赠送给品打印，并且存在原价
                    if (item.sale_price != item.source_price && PrintInfo.PrtSource)
                    {
                        // As in the name layout, the original-price line ends under the quantity
                        // column at either width.
                        if (PrintInfo.PrtLen >= PrintInfo.ItemLen + PrintInfo.PrcLen + PrintInfo.QtyLen + PrintInfo.CntLen)
                        {
                            strLine = PrintString.PrintStrAlign(strSource, PrintInfo.ItemLen + PrintInfo.PrcLen + PrintInfo.QtyLen, ContentAlignment.MiddleRight);
                        }
                        else
                        {
                            strLine = PrintString.PrintStrAlign(strSource, PrintInfo.PrcLen + PrintInfo.QtyLen, ContentAlignment.MiddleRight);
                        }
                        result.Add(new PrintString(strLine));
                    }
                    break;
                case "3":
                default:
                    // Number/name layout. With PrtCnLineFlag the first line is "number/name" built
                    // from the trimmed parts, such as "1001/Milk". It is aligned to ItemLen, cut
                    // to PrtLen and tagged as a gift when its price is zero.
                    if (PrintInfo.PrtCnLineFlag)
                    {
                        //两行显示
                        strLine = strItemNo.Trim() + "/" + strItemName.Trim();
                        strLine = PrintString.PrintStrAlign(strLine, PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
                        if (PrintInfo.PrtLen < Encoding.Default.GetByteCount(strLine))
                        {
                            strLine = EVMETOR.Renbenor.Util.SIString.GetString(strLine, PrintInfo.PrtLen);
                        }

                        if (PrintInfo.PrtGifItemFlag && item.sale_price == 0)
                        {
                            if (Encoding.Default.GetByteCount(strLine + strGift) + 4 > PrintInfo.PrtLen)
                            {
                                strLine = SIString.ReplaceEndChar(strLine, strGift);
                            }
                            else
                            {
                                strLine += strGift;
                            }
                        }

                        result.Add(new PrintString(strLine));
                        //赠送给品不打印,非赠送给品打印，并且存在原价

                        if (item.source_price != item.sale_price && PrintInfo.PrtSource)
                        {
                            // Original-price placement matches the two-line name case: in the item
                            // column if it fits within ItemLen characters, otherwise on its own
                            // line.
                            if (strSource.Length <= PrintInfo.ItemLen)
                            {
                                strLine = PrintString.PrintStrAlign(strSource, PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
                                strLine = strLine + strPrc + strQnty + strAmt;
                            }
                            else
                            {
                                result.Add(new PrintString(strSource));
                                strLine = "".PadLeft(PrintInfo.ItemLen, ' ') + strPrc + strQnty + strAmt;
                            }
                        }
                        else
                        {
                            strLine = "".PadLeft(PrintInfo.ItemLen, ' ') + strPrc + strQnty + strAmt;
                        }

                        result.Add(new PrintString(strLine));
                    }
                    else
                    {
                        // Without PrtCnLineFlag the item number leads the numbers line, using the
                        // same fit rule as above, and the name moves to a following line.
                        if (PrintInfo.PrtLen >= PrintInfo.ItemLen + PrintInfo.QtyLen + PrintInfo.PrcLen + PrintInfo.CntLen)
                        {
                            strLine = strItemNo + strPrc + strQnty + strAmt;
                        }
                        else
                        {
                            strLine = strPrc + strQnty + strAmt;
                            result.Add(new PrintString(strLine));
                            strLine = strItemNo;
                        }
                        result.Add(new PrintString(strLine));
                        // The name is cut to PrtLen bytes and, for a zero-price gift item, tagged
                        // through ReplaceEndChar.
                        if (PrintInfo.PrtLen < System.Text.Encoding.Default.GetByteCount(strItemName))
                        {
                            strItemName = EVMETOR.Renbenor.Util.SIString.GetString(strItemName, PrintInfo.PrtLen);
                        }

                        if (PrintInfo.PrtGifItemFlag && item.sale_price == 0)
                        {
                            strItemName = SIString.ReplaceEndChar(strItemName, strGift);
                        }

                        //赠送给品不打印,非赠送给品打印，并且存在原价
                        if (item.source_price != item.sale_price && PrintInfo.PrtSource)
                        {
                            // The original price joins the name, after a space, only if the two
                            // character counts plus one fit within PrtLen. A 20-character name and
                            // 12-character price text need 33, so for PrtLen 32 they go on
                            // separate lines. The final line is then cut to PrtLen.
                            if (strItemName.Length + strSource.Length + 1 > PrintInfo.PrtLen)
                            {
                                result.Add(new PrintString(strItemName));
                                strLine = strSource;
                            }
                            else
                            {
                                strLine = strItemName + " " + strSource;
                            }
                        }
                        else
                        {
                            strLine = strItemName;
                        }

                        strLine = EVMETOR.Renbenor.Util.SIString.GetString(strLine, PrintInfo.PrtLen);

                        result.Add(new PrintString(strLine));
                    }
                    break;
            }
            //做法
            if (!string.IsNullOrWhiteSpace(item.memo))
            {
                // A memo that is not blank prints as a cooking-method line. An add-on price above
                // zero is appended with two decimals, and zero or negative values are left out.
                // The line is cut to PrtLen when it is too wide.
                string strMemo = "做法：" + item.memo.Trim();
                if (item.maf_add_price > 0)
                {
                    strMemo += "[加价：" + item.maf_add_price.ToString("0.00").Trim() + "]";
                }
                if (PrintInfo.PrtLen < Encoding.Default.GetByteCount(strMemo))
                {
                    strMemo = SIString.GetString(strMemo, PrintInfo.PrtLen);
                }
                result.Add(new PrintString(strMemo));
            }
            return result;
        }


        /// <summary>
        /// 打印支付信息
        /// </summary>
        /// <param name="listPayFlow"> </param>
        /// <param name="chgItem"></param>
        /// <param name="printPay"></param>
        /// <param name="retListTend"></param>
        /// <param name="isHzPrinter"></param>
        /// <returns></returns>
        public List<PrintString> PrintPayInfo(IList listPayFlow, IPrintPay chgItem, t_sys_printer_pay printPay, List<t_rm_tend_vip_detail> retListTend, bool isHzPrinter)
        {
            // Builds the totals and payment part, in this order: totals lines, one line per shown
            // payment method with stored-value details, the change line, then member information
            // when vip_sale is set.
            string strPrint = string.Empty;             //临时打印
            List<PrintString> result = new List<PrintString>();        //返回小票

            decimal total_amt = 0;                //小票总金额
            decimal total_qty = 0;                //小票总数量
            decimal total_dis = 0;                //小票总优惠金额
            decimal total_source = 0;             //小票总原价金额
            string strAmt = string.Empty;               //打印固定信息
            string strFix = string.Empty;               //固定信息
            string strPrtQty = string.Empty;
            string strPrtAmt = string.Empty;
            string strPrtDis = string.Empty;
            string strPrtSource = string.Empty;

            // Without a totals record nothing is printed, not even the quantity line.
            if (printPay == null)
            {
                return new List<PrintString>();
            }

            total_amt = printPay.total_amt;
            total_qty = printPay.total_qty;
            total_dis = printPay.dis_amt;
            total_source = printPay.source_amt;

            // Quantity and total share one line, and discount and original amount share the next,
            // through PrintHeaderDetail. Discount and original amount stay empty unless PrtDisAmt
            // and PrtNoSpec are set, and an empty pair adds no line.
            strPrint = "数    量:";
            if (!isHzPrinter)
            {
                strPrint = "Qty    :";
            }
            strPrtQty = strPrint + total_qty.ToString(PrintInfo.PrtQtyFormat);
            strPrint = "合    计:";
            if (!isHzPrinter)
            {
                strPrint = "Total    :";
            }
            strPrtAmt = strPrint + total_amt.ToString(PrintInfo.PrtTotalFormat);

            //优惠信息
            strPrint = "优惠金额:";
            if (!isHzPrinter)
            {
                strPrint = "Preferential:";
            }
            if (PrintInfo.PrtDisAmt)
            {
                strPrtDis = strPrint + total_dis.ToString(PrintInfo.PrtTotalFormat);
            }

            strPrint = "原价金额:";
            if (!isHzPrinter)
            {
                strPrint = "Original amount:";
            }
            if (PrintInfo.PrtNoSpec)
            {
                strPrtSource = strPrint + total_source.ToString(PrintInfo.PrtTotalFormat);
            }
            //打印总数量，金额
            PrintHeaderDetail(result, strPrtQty, strPrtAmt);
            PrintHeaderDetail(result, strPrtDis, strPrtSource);

            strFix = string.Empty;

            // pos_sale_way 1 labels the payment block as a refund, and every other value labels it
            // as a payment. The label is padded to InfoLen so the method names start in one
            // column.
            switch (printPay.pos_sale_way)
            {
                case 1:
                    strFix = "退款:";
                    if (!isHzPrinter)
                    {
                        strFix = "Refund:";
                    }
                    break;
                default:
                    strFix = "付款:";
                    if (!isHzPrinter)
                    {
                        strFix = "Pay:";
                    }
                    break;
            }
            strFix = PrintString.PrintStrAlign(strFix, PrintInfo.InfoLen, ContentAlignment.MiddleLeft);
            //打印所有支付渠道
            strPrint = string.Empty;
            strAmt = string.Empty;
            int ccc = 0;
            string strTotalPrt = string.Empty;
            int lenTotal = 0;

            // Rows are skipped before the counter ccc moves: change rows (CHG) unless PosPrtChange
            // is on, and rows whose pay_way is SHC or, in any letter case, KZ. Elements must be
            // IPrintPay, because the as cast yields null for any other type.
            for (int i = 0; i < listPayFlow.Count; i++)
            {
                IPrintPay item = listPayFlow[i] as IPrintPay;
                if (!PrintInfo.PosPrtChange && item.pay_way == "CHG")
                {
                    continue;
                }
                if (item.pay_way == "SHC" || item.pay_way.ToUpper() == "KZ")
                {
                    continue;
                }                
                // In Chinese mode the method text is pay_name, a colon and card_no. In English
                // mode it is only the pay_way code. Either text is aligned to PayWayLen.
                strPrint = SIString.TryStr(item.pay_name).Trim() + ":" + item.card_no;
                if (!isHzPrinter)
                {
                    strPrint = SIString.TryStr(item.pay_way).Trim();
                }
                strPrint = PrintString.PrintStrAlign(strPrint, PrintInfo.PayWayLen, ContentAlignment.MiddleLeft);

                // When a change record exists and this row has a change amount, the printed amount
                // includes the change. A negative SHP row is made more negative by the change, so
                // pay_amount -50 with chg_amt 5 prints -55. Any other row adds chgItem.pay_amount,
                // so 100 plus -20 prints 80. Rows without change print pay_amount unchanged.
                if (chgItem != null && item.chg_amt != 0)
                {
                    if (item.pay_way == "SHP" && item.pay_amount < 0)            //赊销付款需要在原打印金额减去 赊销对应的找零数量
                    {
                        strAmt = (-(Math.Abs(item.pay_amount) + Math.Abs(item.chg_amt))).ToString(PrintInfo.PrtTotalFormat);
                    }
                    else
                    {
                        strAmt = (item.pay_amount + chgItem.pay_amount).ToString(PrintInfo.PrtTotalFormat);
                    }
                }
                else
                {
                    strAmt = item.pay_amount.ToString(PrintInfo.PrtTotalFormat);
                }
                strAmt = PrintString.PrintStrAlign(strAmt, PrintInfo.PayAmtLen, ContentAlignment.MiddleRight);

                // Only the first printed row carries the Pay/Refund label. Later rows get blank
                // text of the same InfoLen width, so their columns line up under it.
                if (ccc != 0)
                {
                    strFix = "";
                    strFix = PrintString.PrintStrAlign(strFix, PrintInfo.InfoLen, ContentAlignment.MiddleLeft);
                }
                // The amount is pushed to the right edge. If label, method and amount are shorter
                // than PrtLen, the gap is filled with spaces; an exact fit is joined directly, and
                // a longer line is cut to PrtLen by SIString.GetString. If the aligned parts come
                // to 26 bytes and PrtLen is 32, six spaces go before the amount.
                lenTotal = Encoding.Default.GetByteCount(strFix + strPrint + strAmt);
                if (PrintInfo.PrtLen > lenTotal)
                {
                    strTotalPrt = strFix + strPrint + "".PadLeft(PrintInfo.PrtLen - lenTotal) + strAmt;
                }
                else if (PrintInfo.PrtLen == lenTotal)
                {
                    strTotalPrt = strFix + strPrint + strAmt;
                }
                else
                {
                    strTotalPrt = strFix + strPrint + strAmt;
                    strTotalPrt = EVMETOR.Renbenor.Util.SIString.GetString(strTotalPrt, PrintInfo.PrtLen);
                }

                if (EVMETOR.Renbenor.Util.SIString.TryStr(strTotalPrt).Trim() != string.Empty)
                {
                    result.Add(new PrintString(strTotalPrt));
                }
                // Stored-value rows (SAV or SAX, in any case) can add card number, holder, balance
                // and branch lines, each under its own setting. The branch line prints
                // item.branch_no.
                if (item.pay_way.ToUpper() == "SAV" || item.pay_way.ToUpper() == "SAX")
                {
                    if (PrintInfo.PrtSavCardNo)
                    {
                        strPrint = "卡  号:";
                        if (!isHzPrinter)
                        {
                            strPrint = "Card NO:";
                        }
                        strTotalPrt = strPrint + SIString.TryStr(item.card_no).Trim();
                        result.Add(new PrintString(strTotalPrt));
                    }
                    if (PrintInfo.PrtSavMan)
                    {
                        strPrint = "持卡人:";
                        if (!isHzPrinter)
                        {
                            strPrint = "Card holder:";
                        }
                        strTotalPrt = strPrint + SIString.TryStr(item.vip_name).Trim();
                        result.Add(new PrintString(strTotalPrt));
                    }
                    if (PrintInfo.PrtSavRemainAmt)
                    {
                        strPrint = "余  额:";
                        if (!isHzPrinter)
                        {
                            strPrint = "Balance:";
                        }
                        strTotalPrt = strPrint + item.remain_amt.ToString(PrintInfo.PrtTotalFormat);
                        result.Add(new PrintString(strTotalPrt));
                    }
                    if (PrintInfo.PrtVipSavBranchName)
                    {
                        strPrint = "分店名称:";
                        if (!isHzPrinter)
                        {
                            strPrint = "Branch name:";
                        }
                        strTotalPrt = strPrint + SIString.TryStr(item.branch_no);
                        result.Add(new PrintString(strTotalPrt));
                    }
                    // With IsPrint_savcount on, every entry in retListTend prints its remaining
                    // count, limit_qty minus real_qty, so 10 and 4 give 6. The whole list is
                    // printed under each stored-value row, so retListTend must not be null there.
                    if (PrintInfo.IsPrint_savcount)//次卡
                    {
                        for (int j = 0; j < retListTend.Count; j++)
                        {
                            t_rm_tend_vip_detail retItem = retListTend[j];
                            strTotalPrt = "项目[" + SIString.TryStr(retItem.item_no) + "]剩余次数:" + SIString.TryDec(retItem.limit_qty - retItem.real_qty).ToString(PrintInfo.PrtTotalFormat) + "次";
                            if (!isHzPrinter)
                            {
                                strTotalPrt = "Item[" + SIString.TryStr(retItem.item_no) + "]residue degree:" + SIString.TryDec(retItem.limit_qty - retItem.real_qty).ToString(PrintInfo.PrtTotalFormat) + " ";
                            }
                            result.Add(new PrintString(strTotalPrt));
                        }
                    }
                }
                ccc++;
            }

            //打印找零
            if (chgItem != null && PrintInfo.PrtPayChg)
            {
                if (PrintInfo.OtherPayZh)
                {
                    strPrint = "折合人民币";
                    if (!isHzPrinter)
                    {
                        strPrint = "RMB";
                    }
                    strAmt = chgItem.convert_amt.ToString(PrintInfo.PrtTotalFormat);
                }
                else
                {
                    strPrint = SIString.TryStr(chgItem.Change_name).Trim();
                    strAmt = chgItem.pay_amount.ToString(PrintInfo.PrtTotalFormat);
                }
                strPrint = PrintString.PrintStrAlign(strPrint, PrintInfo.PayWayLen, ContentAlignment.MiddleLeft);
                strAmt = PrintString.PrintStrAlign(strAmt, PrintInfo.PayAmtLen, ContentAlignment.MiddleRight);


                string strChg = "找零:";
                if (!isHzPrinter)
                {
                    strChg = "Change:";
                }
                strFix = PrintString.PrintStrAlign(strChg, PrintInfo.InfoLen, ContentAlignment.MiddleLeft);

                lenTotal = Encoding.Default.GetByteCount(strFix + strPrint + strAmt);
                if (PrintInfo.PrtLen > lenTotal)
                {
                    strTotalPrt = strFix + strPrint + "".PadLeft(PrintInfo.PrtLen - lenTotal) + strAmt;
                }
                else if (PrintInfo.PrtLen == lenTotal)
                {
                    strTotalPrt = strFix + strPrint + strAmt;
                }
                else
                {
                    strTotalPrt = strFix + strPrint + strAmt;
                    strTotalPrt = EVMETOR.Renbenor.Util.SIString.GetString(strTotalPrt, PrintInfo.PrtLen);
                }

                if (EVMETOR.Renbenor.Util.SIString.TryStr(strTotalPrt).Trim() != string.Empty)
                {
                    result.Add(new PrintString(strTotalPrt));
                }
            }

            // Member lines are paired, two per line, through GetStringFormat. strVip1 holds a text
            // waiting for a partner, and strVip2 holds the newest text. Each enabled field is
            // offered in turn: a pair that fits in PrtLen is printed together, otherwise the
            // waiting text prints alone and the new one waits.
            if (printPay.vip_sale)
            {
                string strVip1 = string.Empty;
                string strVip2 = string.Empty;

                if (PrintInfo.PrtVipNo)
                {
                    strPrint = "会员卡号:";
                    if (!isHzPrinter)
                    {
                        strPrint = "Card NO:";
                    }
                    // When IsVipNoVisible is off, the card number is replaced by one asterisk per
                    // character, so a 6-character number prints as the label followed by six
                    // asterisks.
                    if (PrintInfo.IsVipNoVisible)
                    {
                        strVip2 = strPrint + printPay.vip_card_no;
                    }
                    else
                    {
                        strVip2 = strPrint.PadRight(printPay.vip_card_no.Length + strPrint.Length, '*');
                    }

                    // A vip_address of "重打印" marks a reprint. In that case only the card number
                    // line is printed, directly, and the remaining member fields are skipped.
                    if (printPay.vip_address.Trim() == "重打印")
                    {
                        result.Add(new PrintString(strVip2));
                    }
                    else
                    {
                        strVip1 = GetStringFormat(strVip1, strVip2, result);
                    }
                }
                if (printPay.vip_address.Trim() != "重打印")
                {
                    if (PrintInfo.PrtVipName)
                    {
                        strPrint = "会员姓名:";
                        if (!isHzPrinter)
                        {
                            strPrint = "VIP Name:";
                        }
                        strVip2 = strPrint + printPay.vip_name;
                        strVip1 = GetStringFormat(strVip1, strVip2, result);
                    }
                    // Point lines appear only when ralvibex_flag is "1", each under its own
                    // setting and with two decimals.
                    if (printPay.ralvibex_flag == "1")
                    {
                        if (PrintInfo.PrtVipCurPoints)
                        {
                            strPrint = "本次积分:";
                            if (!isHzPrinter)
                            {
                                strPrint = "The integral:";
                            }
                            strVip2 = strPrint + printPay.vip_cur_point.ToString("0.00");
                            strVip1 = GetStringFormat(strVip1, strVip2, result);
                        }
                        if (PrintInfo.PrtVipConsumePoints)
                        {
                            strPrint = "剩余积分:";
                            if (!isHzPrinter)
                            {
                                strPrint = "Remaining points:";
                            }
                            strVip2 = strPrint + printPay.vip_remain_point.ToString("0.00");
                            strVip1 = GetStringFormat(strVip1, strVip2, result);
                        }
                    }
                    if (PrintInfo.PrtVipUseNum)
                    {
                        strPrint = "可用次数:";
                        if (!isHzPrinter)
                        {
                            strPrint = "Number of available:";
                        }
                        strVip2 = strPrint + printPay.vip_use_num.ToString("0");
                        strVip1 = GetStringFormat(strVip1, strVip2, result);
                    }

                    string nosetStr = "未设置";
                    if (!isHzPrinter)
                    {
                        nosetStr = "Not Set";
                    }

                    if (PrintInfo.PrtVipValiadDate)
                    {
                        strPrint = "有效期限:";
                        if (!isHzPrinter)
                        {
                            strPrint = "Availability period:";
                        }
                        // A missing end date prints the "not set" text instead of a date.
                        if (printPay.vip_end_date != null)
                        {
                            strVip2 = strPrint + printPay.vip_end_date.Value.ToString("yyyy-MM-dd");
                        }
                        else
                        {
                            strVip2 = strPrint + nosetStr;
                        }
                        strVip1 = GetStringFormat(strVip1, strVip2, result);
                    }
                    if (PrintInfo.PrtVipAddress)
                    {
                        strPrint = "通讯地址:";
                        if (!isHzPrinter)
                        {
                            strPrint = "Address:";
                        }
                        strVip2 = strPrint + printPay.vip_address;
                        strVip1 = GetStringFormat(strVip1, strVip2, result);
                    }
                    if (PrintInfo.PrtVipTel)
                    {
                        strPrint = "会员手机:";
                        if (!isHzPrinter)
                        {
                            strPrint = "TEL:";
                        }
                        strVip2 = strPrint + printPay.vip_mobile;
                        strVip1 = GetStringFormat(strVip1, strVip2, result);
                    }
                    if (PrintInfo.PrtVipMemo)
                    {
                        strPrint = "会员备注:";
                        if (!isHzPrinter)
                        {
                            strPrint = "Remarks:";
                        }
                        strVip2 = strPrint + printPay.vip_memo;
                        strVip1 = GetStringFormat(strVip1, strVip2, result);
                    }
                    // After the last field, strVip2 equal to strVip1 means the newest text is
                    // still waiting, and offering a single space flushes it as its own line. If
                    // the last pair was already printed, strVip1 is empty and nothing more is
                    // added.
                    if (strVip2 != string.Empty && strVip2 == strVip1)
                    {
                        strVip1 = GetStringFormat(strVip1, " ", result);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// 打印临时客户信息
        /// </summary>
        /// <param name="CustInfo"></param>
        /// <returns></returns>
        public List<PrintString> PrintCustInfo(List<string> CustInfo,bool isHzPrinter)
        {
            // Starts with an empty line. CustInfo is read by position: 0 address, 1 name, 2
            // contact, 3 phone, and 4 and 5 the two memos. Each group prints only under its
            // setting, and the list must be long enough for the groups that are on.
            List<PrintString> result = new List<PrintString>();
            result.Add(new PrintString(""));
            if (PrintInfo.IsPrnTmpCusAddr)
            {
                result.Add(new PrintString("临时客户地址:" + CustInfo[0]));
            }

            if (PrintInfo.IsPrnTmpCusName)
            {
                result.Add(new PrintString("临时客户名称:" + CustInfo[1]));
                result.Add(new PrintString("临时客户联系人:" + CustInfo[2]));
                result.Add(new PrintString("临时客户电话:" + CustInfo[3]));
            }
            if (PrintInfo.IsPrnTmpCusMemo)
            {
                result.Add(new PrintString("临时客户备注1:" + CustInfo[4]));
                result.Add(new PrintString("临时客户备注2:" + CustInfo[5]));
            }
            return result;
        }

        /// <summary>
        /// 打印小票尾
        /// </summary>
        /// <param name="isHzPrinter"></param>
        /// <returns></returns>
        public List<PrintString> PrintFooter(bool isHzPrinter)
        {
            List<PrintString> result = new List<PrintString>();
            // Six configured footer lines follow, each printed only if it has text left after
            // GetRealString, with alignment taken from its /1, /2 or /3 suffix.
            string footerText = GetRealString(PrintInfo.Footer);                 
            if (!string.IsNullOrEmpty(footerText))
            {
                result.Add(new PrintString(footerText, PrintInfo.PrtLen, GetTextAlign(PrintInfo.Footer)));
            }
            footerText = GetRealString(PrintInfo.Footer2);
            if (!string.IsNullOrEmpty(footerText))
            {
                result.Add(new PrintString(footerText, PrintInfo.PrtLen, GetTextAlign(PrintInfo.Footer2)));
            }
            footerText = GetRealString(PrintInfo.Footer3);
            if (!string.IsNullOrEmpty(footerText))
            {
                result.Add(new PrintString(footerText, PrintInfo.PrtLen, GetTextAlign(PrintInfo.Footer3)));
            }
            footerText = GetRealString(PrintInfo.Footer4);
            if (!string.IsNullOrEmpty(footerText))
            {
                result.Add(new PrintString(footerText, PrintInfo.PrtLen, GetTextAlign(PrintInfo.Footer4)));
            }
            footerText = GetRealString(PrintInfo.Footer5);
            if (!string.IsNullOrEmpty(footerText))
            {
                result.Add(new PrintString(footerText, PrintInfo.PrtLen, GetTextAlign(PrintInfo.Footer5)));
            }
            footerText = GetRealString(PrintInfo.Footer6);
            if (!string.IsNullOrEmpty(footerText))
            {
                result.Add(new PrintString(footerText, PrintInfo.PrtLen, GetTextAlign(PrintInfo.Footer6)));
            }
            // One setting adds a centered brand line, English or Chinese by isHzPrinter. A
            // non-empty PrtSoftTel adds a centered service phone line.
            if (PrintInfo.PrtEVMETOR)
            {
                if (!isHzPrinter)
                {
                    result.Add(new PrintString("EVMETOR", PrintInfo.PrtLen, ContentAlignment.MiddleCenter));
                }
                else
                {
                    result.Add(new PrintString("星辰科技", PrintInfo.PrtLen, ContentAlignment.MiddleCenter));
                }
            }
            if (!string.IsNullOrEmpty(PrintInfo.PrtSoftTel))
            {
                if (!isHzPrinter)
                {
                    result.Add(new PrintString("service call: " + PrintInfo.PrtSoftTel, PrintInfo.PrtLen, ContentAlignment.MiddleCenter));
                }
                else
                {
                    result.Add(new PrintString("本地软件服务商电话: " + PrintInfo.PrtSoftTel, PrintInfo.PrtLen, ContentAlignment.MiddleCenter));
                }
            }
            return result;
        }
        /// <summary>
        /// Pairs texts two per line and returns the text that is still waiting. An empty addStr
        /// changes nothing, and an empty curString makes addStr the waiting text. Otherwise the
        /// pair is printed on one line if it fits in PrtLen and an empty string is returned; if
        /// not, curString is printed alone and addStr becomes the waiting text.
        /// </summary>
        public string GetStringFormat(string curString, string addStr, List<PrintString> listStr)
        {
            if (string.IsNullOrEmpty(addStr))
            {
                return curString;
            }
            if (string.IsNullOrEmpty(curString))
            {
                return addStr;
            }
            // The fit check and the padding below both use the trimmed curString.
            if (PrintInfo.PrtLen < Encoding.Default.GetByteCount(curString.Trim() + " " + addStr))
            {
                listStr.Add(new PrintString(curString));
                return addStr;
            }
            // With PrtLen 32, "Card NO:123" (11 bytes) and "VIP Name:A" (10) count 22 including
            // the space, so 10 padding spaces are inserted and the line holds 11 + 10 + 10 = 31
            // bytes. PadLeft never shortens its string, so at least one space always separates the
            // two texts.
            listStr.Add(new PrintString(curString.Trim() + " ".PadLeft(PrintInfo.PrtLen - Encoding.Default.GetByteCount(curString.Trim() + " " + addStr)) + addStr));
            return string.Empty;
        }

        /// <summary>
        /// 打印寄存单尾
        /// </summary>
        /// <returns></returns>
        public List<PrintString> PrintDepPickFooter(bool isHzPrinter, decimal qnty, decimal total, decimal count = -1)
        {
            List<PrintString> result = new List<PrintString>();
            //打印总数量，金额
            string strQnty = "数量:";
            if (!isHzPrinter)
            {
            strQnty = "qnty:";
            }
            // Quantity and total share one line through PrintHeaderDetail, which trims the
            // trailing spaces added here. The total uses the price format, not the total format.
            strQnty = strQnty + qnty.ToString(PrintInfo.PrtQtyFormat) + " ";
            string strTotal = "合计:";
            if (!isHzPrinter)
            {
            strTotal = "total:";
            }
            strTotal = strTotal + total.ToString(PrintInfo.PrtPriceFormat).Trim() + " ";

            PrintHeaderDetail(result, strQnty, strTotal);
            // count defaults to -1, which leaves out the remaining-deposit line. Any value above
            // -1, including 0, prints it.
            if (count > -1)
            {
                //打印剩余数量
                strQnty = "寄存剩余:";
                if (!isHzPrinter)
                {
                    strQnty = "surplus:";
                }
                strQnty = strQnty + count.ToString(PrintInfo.PrtQtyFormat) + " ";
                PrintHeaderDetail(result, strQnty, "");
            }

            // A signature prompt always closes the block.
            if (!isHzPrinter)
            {
                result.Add(new PrintString("Signature：", PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            }
            else
            {
                result.Add(new PrintString("签字确认：", PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            }
            return result;
        }
        /// <summary>
        /// 打印瓶子押金
        /// </summary>
        /// <returns></returns>
        public List<PrintString> PrintBottle(decimal bootleAmt, decimal rBoAmt,bool isHzPrinter)
        {
            List<PrintString> result = new List<PrintString>();
            // The deposit line always prints. "N2" formats with the current culture's separators,
            // so 1234.5 becomes 1,234.50 under en-US.
            string str = string.Format("瓶子押金：{0}", bootleAmt.ToString("N2"));
            if (!isHzPrinter)
            {
                str = string.Format("bottle deposit：{0}", bootleAmt.ToString("N2"));
            }
            result.Add(new PrintString(str, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            // The returned-deposit line prints only for a negative rBoAmt; zero and positive
            // values are left out.
            if (rBoAmt < 0)
            {
                str = string.Format("退瓶押金：{0}", rBoAmt.ToString("N2"));
                if (!isHzPrinter)
                {
                    str = string.Format("return bottle deposit：{0}", rBoAmt.ToString("N2"));
                }
                result.Add(new PrintString(str, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            }
            return result;
        }

        /// <summary>
        /// 微信支付打印地址
        /// </summary>
        /// <returns></returns>
        public List<PrintString> PrintWxCusAddr(string cusName, string cusTel, string cusAddr,bool isHzPrinter)
        {
            List<PrintString> result = new List<PrintString>();
            string str = string.Format("客户姓名：{0}", cusName);
            if (!isHzPrinter)
            {
                str = string.Format("Customer Name：{0}", cusName);
            }
            result.Add(new PrintString(str, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            str = string.Format("客户电话：{0}", cusTel);
            if (!isHzPrinter)
            {
            str = string.Format("Customer Tel：{0}", cusTel);
            }
            result.Add(new PrintString(str, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            str = string.Format("客户地址：");
            if (!isHzPrinter)
            {
                str = string.Format("Address：");
            }
            result.Add(new PrintString(str, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            string addrStr = string.Empty;
            // The address is split into chunks of 15 characters, each on its own line, and the
            // remainder prints last, so a 40-character address gives lines of 15, 15 and 10.
            // cusAddr must not be null, and an empty address adds only the label line.
            for (int i = 0; i < cusAddr.Length; i++)
            {
                addrStr += cusAddr.Substring(i, 1);
                if (addrStr.Length >= 15)
                {
                    result.Add(new PrintString(addrStr, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
                    addrStr = string.Empty;
                }
            }
            if (addrStr.Length > 0)
            {
                result.Add(new PrintString(addrStr, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
                addrStr = string.Empty;
            }

            return result;
        }

        /// <summary>
        /// 微信支付银行卡号
        /// </summary>
        /// <returns></returns>
        public List<PrintString> PrintBankCardNo(string bankCardNo, bool isHzPrinter)
        {
            List<PrintString> result = new List<PrintString>();
            string cardNo = string.Empty;
            // Masks the number. One longer than PrnBankLast keeps only its last PrnBankLast
            // characters, so PrnBankLast 4 turns "1234567890123456" into "***3456". One not that
            // long but with at least two characters drops only its first character, so "123"
            // becomes "***23". A single character or an empty string is kept whole after the "***"
            // prefix.
            if (bankCardNo.Length > PrintInfo.PrnBankLast)
            {

             cardNo = bankCardNo.Substring(bankCardNo.Length - PrintInfo.PrnBankLast, PrintInfo.PrnBankLast);
            }
            else if (bankCardNo.Length > 1)
            {
                cardNo = bankCardNo.Substring(1);
            }
            else
            {
                cardNo = bankCardNo;
            }
            cardNo = "***" + cardNo;

            string str = string.Format("银行卡号：{0}", cardNo);
            if (!isHzPrinter)
            {
                str = string.Format("Bank Card：{0}", cardNo);
            }
            result.Add(new PrintString(str, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            return result;
        }

        #region kuaizhao
        /// <summary>
        /// Returns two left-aligned lines: the member name and the integer points value kzJF.
        /// </summary>
        public List<PrintString> PrintKzVip(string kzVipName, int kzJF, bool isHzPrinter)
        {
            List<PrintString> result = new List<PrintString>();
            string str = string.Format("会员姓名：{0}", kzVipName);
            if (!isHzPrinter)
            {
                str = string.Format("Vip Name：{0}", kzVipName);
            }
            result.Add(new PrintString(str, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            str = string.Format("会员积分：{0}", kzJF);
            if (!isHzPrinter)
            {
                str = string.Format("Vip integral：{0}", kzJF);
            }
            result.Add(new PrintString(str, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            return result;
        }

        /// <summary>
        /// Returns one left-aligned line of payName and payAmt, formatted with "N2" in the current
        /// culture.
        /// </summary>
        public List<PrintString> PrintKzPayInfo(string payName, double payAmt)
        {
            List<PrintString> result = new List<PrintString>();
            string str = string.Format("{0}：{1}", payName, payAmt.ToString("N2"));
            result.Add(new PrintString(str, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            return result;
        }
        #endregion

    }
}
