/*
 * Builds the text lines of a point-of-sale receipt as lists of PrintString: the header block, the
 * column captions, one block per sold item, the payment and member summary, a delivery-customer
 * block, the footer and any blank padding lines. Layout is driven by the static PrintInfo
 * settings, mainly the paper width PrtLen and the column widths ItemLen, PrcLen, QtyLen and
 * CntLen, and isHzPrinter picks Chinese or English labels. Widths are measured as byte counts
 * under Encoding.Default, so a character that encodes to two bytes takes two columns.
 * PrintDetailTitle writes PrintInfo.PrtItemSubName, which PrintAtOnceSaleRow reads to choose the
 * item name, so the caption must be built before the rows. PrintHeaderDetail and GetStringFormat
 * pair fields left and right on one line, and ChangeRowPrint and SplitString wrap long text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.IO.Ports;
using System.Data;
using EVMETOR.Renbenor.Model.Pos.Device;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Device
{
    /// <summary>
    /// Its only field is the printer passed to the constructor. Every layout value is read from
    /// PrintInfo when a method runs, so a setting changed between calls affects the next list
    /// built. Each method returns a new list, which the caller joins in receipt order.
    /// </summary>
    public class PrintPaper
    {
        /// <summary>
        /// Returns the rule line and the column caption line or lines for the sale detail. Along
        /// the way it sets PrintInfo.PrtItemSubName for the item-type setting: true for "1" and
        /// "3", false for unknown types, and unchanged for "2" and "5".
        /// </summary>
        public List<PrintString> PrintDetailTitle(bool isHzPrinter)
        {
            String strRow = string.Empty;
            String strText = string.Empty;
            //小票标题头
            List<PrintString> listPrintText = new List<PrintString>();
            listPrintText.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));

            // Unknown type codes fall to the default caption, which matches "3" but turns the
            // sub-name off. The caption widths below line up with the row values that
            // PrintAtOnceSaleRow pads to the same widths.
            switch (PrintInfo.PrtItemType)//货号|品名
            {
                case "1":
                    strText = "品名";
                    if (!isHzPrinter)
                    {
                        strText = "Name";
                    }
                    PrintInfo.PrtItemSubName = true;
                    break;
                case "2":
                    strText = "货号";
                    if (!isHzPrinter)
                    {
                        strText = "ItemNo";
                    }
                    break;
                case "3":
                    PrintInfo.PrtItemSubName = true;
                    strText = "货号/品名";
                    if (!isHzPrinter)
                    {
                        strText = "ItemNo/Name";
                    }
                    break;
                case "5":
                    strText = "货号/品名/单位";
                    if (!isHzPrinter)
                    {
                        strText = "ItemNo/Name/Unit";
                    }
                    break;
                default:
                    PrintInfo.PrtItemSubName = false;
                    strText = "货号/品名";
                    if (!isHzPrinter)
                    {
                        strText = "ItemNo/Name";
                    }
                    break;
            }

            // The item caption is padded to ItemLen so the price caption starts where each row's
            // price column starts.
            strText = PrintString.PrintStrAlign(strText
                                               , PrintInfo.ItemLen
                                               , ContentAlignment.MiddleLeft);
            // When PrtLen is narrower than the four columns combined, the item caption gets its
            // own line and the price, quantity and total captions follow alone on the next line.
            // Example: PrtLen 32 with ItemLen 14, PrcLen 8, QtyLen 6 and CntLen 8 gives 36 > 32,
            // so the caption splits in two.
            if (PrintInfo.PrtLen < PrintInfo.QtyLen + PrintInfo.PrcLen + PrintInfo.CntLen + PrintInfo.ItemLen)
            {
                listPrintText.Add(new PrintString(strText));
                strText = "";
            }

            strRow = "单价";
            if (!isHzPrinter)
            {
                strRow = "Price";
            }
            // Alignments match the row values: price right, quantity centred and subtotal right.
            strText += PrintString.PrintStrAlign(strRow
                                               , PrintInfo.PrcLen
                                               , ContentAlignment.MiddleRight);
            strRow = "数量";
            
            if (!isHzPrinter)
            {
                strRow = "Qty";
            }

            strText += PrintString.PrintStrAlign(strRow
                                               , PrintInfo.QtyLen
                                               , ContentAlignment.MiddleCenter);

            strRow = "小计";
            if (!isHzPrinter)
            {
                strRow = "Total";
            }
            strText += PrintString.PrintStrAlign(strRow
                                               , PrintInfo.CntLen
                                               , ContentAlignment.MiddleRight);
            listPrintText.Add(new PrintString(strText));
            return listPrintText;
        }
        /// <summary>
        /// Builds the item rows for a whole sale by calling PrintAtOnceSaleRow for each element and
        /// passing the clerk number of the previous row, so a clerk line appears only when the
        /// clerk changes. An empty list returns an empty result without the closing rule.
        /// </summary>
        public List<PrintString> PrintDetail(IList listDetail, bool isHzPrinter)
        {
            //收银员小票内容
            List<PrintString> listPrintText = new List<PrintString>();

            if (listDetail.Count <= 0)
            {
                return listPrintText;
            }


            // Starts empty, so the first row prints a clerk line whenever its trimmed sale_man is
            // non-empty and IsPrtSalesMore is on.
            String prtSaleMan = string.Empty;
            // The foreach casts every element to IPrintSale; an element of any other type throws
            // InvalidCastException.
            foreach (IPrintSale item in listDetail)
            {
                List<PrintString> rsList = this.PrintAtOnceSaleRow(item, prtSaleMan, isHzPrinter);

                foreach (PrintString ps in rsList)
                {
                    listPrintText.Add(ps);
                }
                // The callee's reassignment of its parameter does not reach this variable, so the
                // previous clerk is tracked here after each row.
                prtSaleMan = SIString.TryStr(item.sale_man).Trim();
            }

            // Clamping a negative PrtLen to zero keeps PadLeft from throwing
            // ArgumentOutOfRangeException.
            listPrintText.Add(new PrintString(("".PadLeft(PrintInfo.PrtLen < 0 ? 0 : PrintInfo.PrtLen, '-'))));//结尾虚线
            return listPrintText;
        }
        /// <summary>
        /// Returns the lines for one sold item: an optional clerk line, then a layout picked by
        /// PrtItemType, built from pre-padded price, quantity and subtotal columns and an optional
        /// original-price text. Quantities and subtotals are forced negative for sell_way "B".
        /// </summary>
        public List<PrintString> PrintAtOnceSaleRow(IPrintSale item, string strSaleMan, bool isHzPrinter)
        {
            String strRow = string.Empty;
            String strText;
            String strPrice = string.Empty;
            String strSubTotal;
            String strItemNo = string.Empty;
            String strItemName = string.Empty;
            String strSourPrice = string.Empty;
            List<PrintString> rsList = new List<PrintString>();

            //打印销售员工号和姓名
            if (PrintInfo.IsPrtSalesMore 
                && strSaleMan != SIString.TryStr(item.sale_man).Trim())
            {
                // Runs only when the per-row clerk option is on and this row's clerk differs from
                // the one passed in.
                strSaleMan = SIString.TryStr(item.sale_man).Trim();
                //start
                string prtSaleManName = SIString.TryStr(item.sale_name).Trim();
                strRow = "营业员:";
                if (!isHzPrinter)
                {
                    strRow = "Clerk:";
                }
                string saleManStr = strRow;
                if (PrintInfo.PrintSaleManNo)
                {
                    saleManStr += strSaleMan + " ";
                }
                if (PrintInfo.PrintSaleManName)
                {
                    saleManStr += prtSaleManName;
                }
                if (saleManStr != string.Empty)
                {
                    // A clerk text wider than the paper is printed as is. A shorter one is padded
                    // with spaces toward the full PrtLen width.
                    if (PrintInfo.PrtLen < Encoding.Default.GetByteCount(saleManStr))
                    {
                        rsList.Add(new PrintString(saleManStr));
                    }
                    else
                    {
                        saleManStr += " ".PadLeft(PrintInfo.PrtLen - Encoding.Default.GetByteCount(saleManStr), ' ');
                        rsList.Add(new PrintString(saleManStr));
                    }
                }
                //end
            }

            string strNewLine = string.Empty;
            // Gift marker appended to an item when its sale price is zero and PrtGifItemFlag is
            // on.
            strText = "[赠]";
            if (!isHzPrinter)
            {
                strText = "[G]";
            }

            int lineLen = 0;
            string strPrtText = string.Empty;
            int byteLen;
            string strIndex;
            string strOut;
            // Items sold in a multi-unit package show the package quantity unit_qty instead of
            // sale_qnty. The quantity column itself is rebuilt below.
            decimal dQty = item.is_muchunit ? item.unit_qty : item.sale_qnty;
            strPrtText = PrintString.PrintStrAlign(dQty.ToString(PrintInfo.PrtQtyFormat)
                                              , PrintInfo.QtyLen
                                              , ContentAlignment.MiddleCenter);

            strRow = (item.is_muchunit ? item.unit_qty : item.sale_qnty).ToString(PrintInfo.PrtQtyFormat);
            // For sell_way "B" the quantity is printed as the negative of its absolute value, so a
            // stored 2 or -2 both print as -2 in PrtQtyFormat.
            if (item.sell_way == "B")
            {
                strRow = (-System.Math.Abs(item.is_muchunit ? item.unit_qty : item.sale_qnty)).ToString(PrintInfo.PrtQtyFormat);
            }

            strRow = PrintString.PrintStrAlign(strRow
                                              , PrintInfo.QtyLen
                                              , ContentAlignment.MiddleCenter);

            //折扣
            if (item.sale_price != item.source_price && PrintInfo.IsPromotionFlag)
            {
                // A price that differs from the original price is prefixed with "*" when
                // IsPromotionFlag is set. It is trimmed first so the star sits next to the digits
                // before right alignment.
                strPrice = "*" + item.sale_price.ToString(PrintInfo.PrtPriceFormat).Trim();
                strPrice = PrintString.PrintStrAlign(strPrice, PrintInfo.PrcLen, ContentAlignment.MiddleRight);
            }
            else
            {
                strPrice = PrintString.PrintStrAlign(item.sale_price.ToString(PrintInfo.PrtPriceFormat)
                                                  , PrintInfo.PrcLen
                                                  , ContentAlignment.MiddleRight);
            }

            // The original-price text is built for every item but printed only where a layout
            // checks PrtSource and the prices differ.
            strSourPrice = "原价:";
            if (!isHzPrinter)
            {
                strSourPrice = "Cost:";
            }
            strSourPrice += item.source_price.ToString(PrintInfo.PrtPriceFormat);
            if (PrintInfo.PrtRowDicount)
            {
                string strDiscount = " 折率:";
                if (!isHzPrinter)
                {
                    strDiscount = "  Agio:";
                }
                // The rate is the sale price as a percentage of the original, rounded to a whole
                // number. Example: sale 8.00 and original 10.00 give 8*100/10 = 80, printed "80%".
                // A zero original price skips the rate and avoids a division by zero.
                if (item.sale_price != item.source_price
                    && item.source_price != 0)
                {
                    strSourPrice += strDiscount + (item.sale_price * 100 / item.source_price).ToString("0") + "%";
                }
            }

            strSubTotal = item.sale_money.ToString(PrintInfo.PrtTotalFormat);
            // As with quantity, returns print the subtotal as minus its absolute value.
            if (item.sell_way == "B")
            {
                strSubTotal = (-System.Math.Abs(item.sale_money)).ToString(PrintInfo.PrtTotalFormat);
            }

            strSubTotal = PrintString.PrintStrAlign(strSubTotal
                                                   , PrintInfo.CntLen
                                                   , ContentAlignment.MiddleRight);

            // The item number column uses item_subno or item_no according to PrtItemSubNo, padded
            // to ItemLen.
            if (PrintInfo.PrtItemSubNo)
            {
                strItemNo = item.item_subno;
            }
            else
            {
                strItemNo = item.item_no;
            }

            strItemNo = PrintString.PrintStrAlign(strItemNo
                                                  , PrintInfo.ItemLen
                                                  , ContentAlignment.MiddleLeft);

            // PrtItemSubName is usually set by PrintDetailTitle for the current PrtItemType, so
            // the name here follows the caption chosen there.
            if (PrintInfo.PrtItemSubName)
            {
                strItemName = item.item_subname;
            }
            else
            {
                strItemName = item.item_name;
            }
            strItemName = PrintString.PrintStrAlign(strItemName
                                                    , PrintInfo.ItemLen
                                                    , ContentAlignment.MiddleLeft);

            //打印类型
            string strPrtType = PrintInfo.PrtItemType;
            // "1" prints by name, "2" by number, "5" by number, sub-name and unit, and any other
            // value by number and name. Every branch ends with the same price, quantity and
            // subtotal columns.
            switch (strPrtType)
            {
                case "1"://名称
                         
                    if (PrintInfo.PrtCnLineFlag)//中文占两个字节
                    {
                        // In this mode the name gets a line of its own, cut to PrtLen if wider,
                        // and the numbers go on a later line indented by ItemLen.
                        strPrtText = strItemName.Trim();

                        if (PrintInfo.PrtLen < Encoding.Default.GetByteCount(strPrtText))
                        {
                            strPrtText = strPrtText.GetString(PrintInfo.PrtLen);
                        }

                        // The marker is appended only if the result still leaves a four-byte
                        // margin; otherwise ReplaceEndChar is used instead of concatenation.
                        // Example: PrtLen 32, a 26-byte name and the 3-byte "[G]" give 26+3+4 = 33
                        // > 32, so ReplaceEndChar is used.
                        if (PrintInfo.PrtGifItemFlag
                            && item.sale_price == 0)
                        {
                            //打印赠品标志
                            if (Encoding.Default.GetByteCount(strPrtText + strText) + 4 > PrintInfo.PrtLen)
                            {
                                strPrtText = SIString.ReplaceEndChar(strPrtText, strText);
                            }
                            else
                            {
                                strPrtText += strText;
                            }
                        }

                        rsList.Add(new PrintString(strPrtText));

                        // Package-unit items get a line with the second unit code and its
                        // specification after the name.
                        if (item.is_muchunit)
                        {
                            rsList.Add(new PrintString(string.Format("包装单位：{0}（{1}）", item.unit_no2, item.unit_spec)));
                        }

                        if (item.source_price != item.sale_price
                            && PrintInfo.PrtSource)
                        {
                            // The check compares the character count of the original-price text
                            // with ItemLen. If it fits, the text fills the item column on the
                            // numbers line; otherwise it takes its own line and the numbers line
                            // is indented by ItemLen spaces.
                            if (strSourPrice.Length <= PrintInfo.ItemLen)
                            {
                                strPrtText = PrintString.PrintStrAlign(strSourPrice,
                                                                       PrintInfo.ItemLen,
                                                                       ContentAlignment.MiddleLeft);
                                strPrtText = strPrtText + strPrice + strRow + strSubTotal;


                            }
                            else
                            {
                                rsList.Add(new PrintString(strSourPrice));
                                strPrtText = "".PadLeft(PrintInfo.ItemLen, ' ') + strPrice + strRow + strSubTotal;
                            }                           
                        }
                        else
                        {
                            strPrtText = "".PadLeft(PrintInfo.ItemLen, ' ') + strPrice + strRow + strSubTotal;
                        }
                        rsList.Add(new PrintString(strPrtText));
                    }
                    else
                    {
                        // Without the double-byte line mode, the name is cut to ItemLen and
                        // strNewLine receives what GetStringEx returns for the byte count beyond
                        // ItemLen. That value is used below as a continuation line.
                        byteLen = Encoding.Default.GetByteCount(strItemName);
                        strIndex = strItemName;
                       

                        strNewLine = SIString.GetStringEx(strIndex, byteLen - PrintInfo.ItemLen);
                        strItemName = strItemName.GetString(PrintInfo.ItemLen);

                        if (PrintInfo.PrtGifItemFlag
                            && item.sale_price == 0)
                        {
                            strItemName = SIString.ReplaceEndChar(strItemName, strText); ; 
                        }

                        // On paper wide enough for all four columns, the cut name and the numbers
                        // share one line.
                        if (PrintInfo.PrtLen >= PrintInfo.ItemLen + PrintInfo.QtyLen + PrintInfo.PrcLen + PrintInfo.CntLen)
                        {
                            //需要平均分配
                            strItemName = PrintString.PrintStrAlign(strItemName
                                                                   , PrintInfo.ItemLen
                                                                   , ContentAlignment.MiddleLeft);

                            strPrtText = strItemName + strPrice + strRow + strSubTotal;

                            // With AutoNewLine and a non-empty overflow, the name and numbers line
                            // is added here and the overflow becomes the line added after the
                            // branch. Without AutoNewLine the overflow is dropped.
                            if (!string.IsNullOrEmpty(strNewLine) && PrintInfo.AutoNewLine)
                            {
                                rsList.Add(new PrintString(strPrtText));
                                strPrtText = strNewLine;
                            }
                        }
                        else
                        {
                            // On narrow paper the numbers line comes first and the name follows on
                            // its own line, cut to PrtLen from the uncut name kept in strIndex.
                            strPrtText = strPrice + strRow + strSubTotal;
                            rsList.Add(new PrintString(strPrtText));
                            strPrtText = strIndex.GetString(PrintInfo.PrtLen);
                        }

                        rsList.Add(new PrintString(strPrtText));

                        if (item.is_muchunit)
                        {
                            rsList.Add(new PrintString(string.Format("包装单位：{0}（{1}）", item.unit_no2, item.unit_spec)));
                        }

                        if (item.source_price != item.sale_price
                            && PrintInfo.PrtSource)
                        {
                            // The original price is right-aligned across the item, price and
                            // quantity widths, so on wide paper it ends just before the subtotal
                            // column. On narrow paper it spans only the price and quantity widths.
                            if (PrintInfo.PrtLen >= PrintInfo.ItemLen + PrintInfo.QtyLen + PrintInfo.PrcLen + PrintInfo.CntLen)
                            {
                                strPrtText = PrintString.PrintStrAlign(strSourPrice
                                                                       , PrintInfo.ItemLen + PrintInfo.QtyLen + PrintInfo.PrcLen
                                                                       , ContentAlignment.MiddleRight);
                            }
                            else
                            {
                                strPrtText = PrintString.PrintStrAlign(strSourPrice
                                                                       , PrintInfo.QtyLen + PrintInfo.PrcLen
                                                                       , ContentAlignment.MiddleRight);
                            }
                            rsList.Add(new PrintString(strPrtText));
                        }
                    }
                    break;
                case "2"://货号
                    // The number gets the marker under the same four-byte margin rule as the name
                    // layouts. It is then realigned to ItemLen if the marker made it wider.
                    if (PrintInfo.PrtGifItemFlag)
                    {
                        if (item.sale_price == 0)
                        {
                            //打印赠品标志
                            if (Encoding.Default.GetByteCount(strItemNo + strText) + 4 > PrintInfo.PrtLen)
                            {
                                strItemNo = SIString.ReplaceEndChar(strItemNo, strText);
                            }
                            else
                            {
                                strItemNo += strText;
                            }
                        }

                        // A number widened by the gift marker is refitted to ItemLen.
                        if (PrintInfo.ItemLen < Encoding.Default.GetByteCount(strItemNo))
                        {
                            strItemNo = PrintString.PrintStrAlign(strItemNo
                                                              , PrintInfo.ItemLen
                                                              , ContentAlignment.MiddleLeft);
                        }
                    }
                    // Wide paper puts the number before the numbers on one line. Narrow paper
                    // prints the numbers line first and the item number alone after it.
                    if (PrintInfo.PrtLen >= PrintInfo.ItemLen + PrintInfo.PrcLen + PrintInfo.QtyLen + PrintInfo.CntLen)
                    {
                        strPrtText = strItemNo + strPrice + strRow + strSubTotal;
                    }
                    else
                    {
                        strPrtText =  strPrice + strRow + strSubTotal;
                        rsList.Add(new PrintString(strPrtText));
                        strPrtText = strItemNo;
                    }

                    rsList.Add(new PrintString(strPrtText));

                    if (item.is_muchunit)
                    {
                        rsList.Add(new PrintString(string.Format("包装单位：{0}（{1}）", item.unit_no2, item.unit_spec)));
                    }

                    if (item.sale_price != item.source_price
                        && PrintInfo.PrtSource)
                    {
                        // Same right alignment of the original price as in the name layout: across
                        // item, price and quantity widths when wide, or price and quantity when
                        // narrow.
                        if (PrintInfo.PrtLen >= PrintInfo.ItemLen + PrintInfo.PrcLen + PrintInfo.QtyLen + PrintInfo.CntLen)
                        {
                            strPrtText = PrintString.PrintStrAlign(strSourPrice
                                                                   , PrintInfo.ItemLen + PrintInfo.PrcLen + PrintInfo.QtyLen
                                                                   , ContentAlignment.MiddleRight);
                        } 
                       
                        else
                        {
                            strPrtText = PrintString.PrintStrAlign(strSourPrice
                                                                   , PrintInfo.PrcLen + PrintInfo.QtyLen
                                                                   , ContentAlignment.MiddleRight);
                        }
                        rsList.Add(new PrintString(strPrtText));
                    }
                    break;
                case "5"://货号/名称/单位
                    // The combined text always uses item_subname, whatever PrtItemSubName holds,
                    // and the unit_no stored on the item. The gift marker is appended here without
                    // a margin check.
                    string strItemUnit = "/" + item.unit_no;

                    strPrtText = strItemNo.Trim() + "/" + item.item_subname 
                                               + strItemUnit;
                  

                    if (PrintInfo.PrtGifItemFlag
                            && item.sale_price == 0)
                    {
                        strPrtText += strText;
                    }

                    // intOne is the full width of the four columns. Under this layout it, not
                    // PrtLen, is the width that text is cut to.
                    int intOne = PrintInfo.ItemLen 
                               + PrintInfo.QtyLen 
                               + PrintInfo.PrcLen 
                               + PrintInfo.CntLen;

                    // The text takes its own line when the text plus numbers would exceed the
                    // column total, when the text alone is wider than ItemLen, or when the
                    // double-byte line mode is on. Only then can a continuation line appear.
                    if (Encoding.Default.GetByteCount(strPrtText + strPrice + strRow + strSubTotal) > intOne
                        || Encoding.Default.GetByteCount(strPrtText)>PrintInfo.ItemLen
                        || PrintInfo.PrtCnLineFlag)
                    {
                        
                        // The first line is the text cut to intOne bytes. A continuation, added
                        // only if the text is longer than intOne and AutoNewLine is set, is also
                        // cut to intOne, so text beyond two lines is not printed.
                        rsList.Add(new PrintString(strPrtText.GetString(intOne)));

                        if (Encoding.Default.GetByteCount(strPrtText)> intOne
                            && PrintInfo.AutoNewLine)
                        {

                            // The overflow is found from the length of the text line just added.
                            strNewLine = strPrtText.Substring(rsList[rsList.Count - 1].PrtSrt.Length);

                            if (!string.IsNullOrEmpty(strNewLine))
                            {
                                rsList.Add(new PrintString(
                                    strNewLine.GetString(intOne)));
                            }                   
                        }

                        if (item.is_muchunit)
                        {
                            rsList.Add(new PrintString(string.Format("包装单位：{0}（{1}）", item.unit_no2, item.unit_spec)));
                        }
                        if (item.source_price != item.sale_price
                             && PrintInfo.PrtSource)
                        {
                            // This check uses the byte count, unlike the character count in the
                            // name layouts. A fitting original price shares the numbers line;
                            // otherwise the indented numbers line is printed first and the
                            // original price follows on its own line.
                            if (Encoding.Default.GetByteCount(strSourPrice) <= PrintInfo.ItemLen)
                            {
                                rsList.Add(new PrintString(PrintString.PrintStrAlign(strSourPrice,
                                                                                          PrintInfo.ItemLen,
                                                                                          ContentAlignment.MiddleLeft) + strPrice + strRow + strSubTotal));
                            }
                            else
                            {
                                rsList.Add(new PrintString(
                                    "".PadLeft(PrintInfo.ItemLen, ' ')
                                   + strPrice + strRow + strSubTotal));
                                rsList.Add(new PrintString(strSourPrice));
                            }

                        }
                        else
                        {
                            rsList.Add(new PrintString(
                                "".PadLeft(PrintInfo.ItemLen, ' ')
                               + strPrice + strRow + strSubTotal));
                        }
                    }
                    else
                    {

                        // When everything fits, one line holds the text padded to ItemLen and the
                        // numbers. The original price and the package line follow, in that order,
                        // which is the reverse of the branch above.
                        rsList.Add(new PrintString(PrintString.PrintStrAlign(strPrtText.GetString(PrintInfo.ItemLen),
                                                                       PrintInfo.ItemLen,
                                                                       ContentAlignment.MiddleLeft) + strPrice + strRow + strSubTotal));
                        if (item.source_price != item.sale_price
                            && PrintInfo.PrtSource)
                        {
                            rsList.Add(new PrintString(strSourPrice));
                        }

                        if (item.is_muchunit)
                        {
                            rsList.Add(new PrintString(string.Format("包装单位：{0}（{1}）", item.unit_no2, item.unit_spec)));
                        }
                    }


                    break;
                default:
                    if (PrintInfo.PrtCnLineFlag)//中文占两个字节
                    {
                        // Number and name are joined with "/" and padded to ItemLen, then handled
                        // like the name layout: own line, gift marker with margin, package line,
                        // and the original price either beside or before the indented numbers
                        // line.
                        strPrtText = strItemNo.Trim() + "/" + strItemName.Trim();
                        strPrtText = PrintString.PrintStrAlign(strPrtText
                                                                   , PrintInfo.ItemLen
                                                                   , ContentAlignment.MiddleLeft);

                        if (PrintInfo.PrtLen < Encoding.Default.GetByteCount(strPrtText))
                        {
                            strPrtText = strPrtText.GetString(PrintInfo.PrtLen);
                        }

                        if (PrintInfo.PrtGifItemFlag
                            && item.sale_price == 0)
                        {
                            //打印赠品标志
                            if (Encoding.Default.GetByteCount(strPrtText + strText) + 4 > PrintInfo.PrtLen)
                            {
                                strPrtText = SIString.ReplaceEndChar(strPrtText, strText);
                            }
                            else
                            {
                                strPrtText += strText;
                            }
                        }

                        rsList.Add(new PrintString(strPrtText));

                        if (item.is_muchunit)
                        {
                            rsList.Add(new PrintString(string.Format("包装单位：{0}（{1}）", item.unit_no2, item.unit_spec)));
                        }

                        if (item.source_price != item.sale_price
                            && PrintInfo.PrtSource)
                        {
                            if (strSourPrice.Length <= PrintInfo.ItemLen)
                            {
                                strPrtText = PrintString.PrintStrAlign(strSourPrice,
                                                                       PrintInfo.ItemLen,
                                                                       ContentAlignment.MiddleLeft);
                                strPrtText = strPrtText + strPrice + strRow + strSubTotal;
                            }
                            else
                            {
                                rsList.Add(new PrintString(strSourPrice));
                                strPrtText = "".PadLeft(PrintInfo.ItemLen, ' ')
                                            + strPrice + strRow + strSubTotal;
                            }
                           
                        }
                        else
                        {
                            strPrtText = "".PadLeft(PrintInfo.ItemLen, ' ')
                                       + strPrice + strRow + strSubTotal;
                        }
                        rsList.Add(new PrintString(strPrtText));
                    }
                    else
                    {
                         // Without the double-byte line mode, the number line comes first, with
                         // the numbers beside it on wide paper or after them on narrow paper. The
                         // name is printed afterwards on separate lines.
                         if (PrintInfo.PrtLen >= PrintInfo.ItemLen + PrintInfo.QtyLen + PrintInfo.PrcLen + PrintInfo.CntLen)
                         {
                             strPrtText = strItemNo + strPrice + strRow + strSubTotal;
                         }
                         else
                         {
                             strPrtText =  strPrice + strRow + strSubTotal;
                             rsList.Add(new PrintString(strPrtText));
                             strPrtText = strItemNo;
                         }
                        rsList.Add(new PrintString(strPrtText));

                        // A name wider than PrtLen is cut to PrtLen, and GetStringEx's result for
                        // the excess bytes is kept as strNewLine. Shorter names leave strNewLine
                        // empty.
                        lineLen = Encoding.Default.GetByteCount(strItemName);
                        strOut = strItemName;
                        if (PrintInfo.PrtLen < lineLen)
                        {
                            strItemName = strItemName.GetString(PrintInfo.PrtLen);
                            strNewLine = strOut.GetStringEx(lineLen - PrintInfo.PrtLen);
                        }

                        // This layout applies the gift marker through ReplaceEndChar without the
                        // margin check used elsewhere.
                        if (PrintInfo.PrtGifItemFlag
                            && item.sale_price == 0)
                        {
                            //打印赠品标志
                            strItemName = SIString.ReplaceEndChar(strItemName, strText);
                        }

                        // Here the package-unit line is added before the name line, not after it
                        // as in the other layouts.
                        if (item.is_muchunit)
                        {
                            rsList.Add(new PrintString(string.Format("包装单位：{0}（{1}）", item.unit_no2, item.unit_spec)));
                        }

                        if (item.source_price != item.sale_price
                            && PrintInfo.PrtSource)
                        {
                            // Character counts decide whether the original price fits after the
                            // name with one space. If not, the name goes out alone and the
                            // original price becomes the final line.
                            if (strItemName.Length + strSourPrice.Length + 1 > PrintInfo.PrtLen)
                            {
                                rsList.Add(new PrintString(strItemName));
                                strItemName = strSourPrice;
                            }
                            else
                            {
                                strItemName = strItemName + " " + strSourPrice;
                            }
                        }
                        strPrtText = strItemName;

                        // The last line is cut to PrtLen, and the name overflow, when AutoNewLine
                        // is set, follows it, so it appears after any original-price text.
                        strPrtText = SIString.GetString(strPrtText, PrintInfo.PrtLen);

                        rsList.Add(new PrintString(strPrtText));
                        if (!string.IsNullOrEmpty(strNewLine) && PrintInfo.AutoNewLine)
                        {
                            rsList.Add(new PrintString(strNewLine));
                        }
                    }
                    break;
            }
            return rsList;
        }
        /// <summary>
        /// Builds the totals, payment, change, member and payment-remark lines from the summary
        /// printPay and the payment list. A null printPay returns an empty list. Rows with two
        /// fields go through PrintHeaderDetail or GetStringFormat, so empty fields drop out and
        /// pairs that do not fit split into two lines.
        /// </summary>
        public List<PrintString> PrintPayInfo(IList listPayFlow, IPrintPay chgItem, t_sys_printer_pay printPay, List<t_rm_tend_vip_detail> retListTend, bool isHzPrinter)
        {

            String strRow = string.Empty;
            List<PrintString> rsList = new List<PrintString>();
            decimal total_amt = 0;//合计（元）
            decimal total_qty = 0;//数量
            decimal dis_amt = 0;//优惠金额
            decimal source_amt = 0;//原价金额
            String strText = string.Empty;
            String strPayway = string.Empty;
            String priceText = string.Empty;
            String strRowtext = string.Empty;
            String discountText = string.Empty;
            String noSpecText = string.Empty;

            if (printPay == null)
            {
                return new List<PrintString>();
            }

            total_amt = printPay.total_amt;
            total_qty = printPay.total_qty;
            dis_amt = printPay.dis_amt;
            source_amt = printPay.source_amt;

            //合计
            strRow = "数    量:";
            if (!isHzPrinter)
            {
                strRow = "Qty    :";
            }
            // Quantity is printed left and the total right on one line, or on two lines when they
            // do not fit PrtLen together.
            priceText = strRow + total_qty.ToString(PrintInfo.PrtQtyFormat);


            strRow = "合    计:";
            if (!isHzPrinter)
            {
                strRow = "Total    :";
            }
            discountText = strRow + total_amt.ToString(PrintInfo.PrtTotalFormat);

            PrintHeaderDetail(rsList, priceText, discountText);

            strRowtext = string.Empty;

            // The count of item types gets its own line when IsPrnTypeTotal is set.
            if (PrintInfo.IsPrnTypeTotal)
            {
                strRow = "商品种类:";
                if (!isHzPrinter)
                {
                    strRow = "Type   :";
                }
                strRow += printPay.type_total.ToString(PrintInfo.PrtQtyFormat);
                PrintHeaderDetail(rsList, strRow, string.Empty);
            }

            strRow = "优惠金额:";
            if (!isHzPrinter)
            {
                strRow = "Preferential:";
            }
            // The discount amount and the original amount are each included only if their option
            // is on. PrintHeaderDetail drops an empty side, so with both options off no line is
            // added.
            if (PrintInfo.PrtDisAmt)
            {
                strRowtext = strRow + dis_amt.ToString(PrintInfo.PrtTotalFormat);
            }

            noSpecText = string.Empty;

            strRow = "原价金额:";
            if (!isHzPrinter)
            {
                strRow = "Original amount:";
            }
            if (PrintInfo.PrtNoSpec)
            {
                noSpecText = strRow + source_amt.ToString(PrintInfo.PrtTotalFormat);
            }
            PrintHeaderDetail(rsList, strRowtext, noSpecText);


            strRowtext = string.Empty;

            //付款方式
            switch (printPay.pos_sale_way)
            {
                // pos_sale_way 1 labels the payment rows as a refund; any other value labels them
                // as payments. The label is padded to InfoLen so the pay way column starts at the
                // same place on every row.
                case 1:
                    strRowtext = "退款:";
                    if (!isHzPrinter)
                    {
                        strRowtext = "Refund:";
                    }
                    break;
                default:
                    strRowtext = "付款:";
                    if (!isHzPrinter)
                    {
                        strRowtext = "Pay:";
                    }
                    break;
            }
            strRowtext = PrintString.PrintStrAlign(strRowtext, PrintInfo.InfoLen, ContentAlignment.MiddleLeft);

            strPayway = string.Empty;
            priceText = string.Empty;
            int lineLen = 0;
            string lineText = string.Empty;
            int count = 0;

            // Skipped payments do not advance count, so the label goes on the first payment
            // actually laid out and later rows get InfoLen spaces instead.
            for (int listPayFlowIndex = 0; listPayFlowIndex < listPayFlow.Count; listPayFlowIndex++)
            {
                IPrintPay payFlow = listPayFlow[listPayFlowIndex] as IPrintPay;
                if (!PrintInfo.PosPrtChange
                    && payFlow.pay_way == "CHG")
                {
                    continue;//找零不打印
                }
                if (payFlow.pay_way == "SHC")//雪花卡不打印
                {
                    continue;
                }

                // Chinese labels show the payment's display name; the English layout prints its
                // pay_way code.
                strPayway = SIString.TryStr(payFlow.pay_name).Trim();
                if (!isHzPrinter)
                {
                    strPayway = SIString.TryStr(payFlow.pay_way).Trim();
                }
                strPayway = PrintString.PrintStrAlign(strPayway
                                                     , PrintInfo.PayWayLen
                                                     , ContentAlignment.MiddleLeft);



                // Only payments with a non-zero chg_amt, when a change record exists, print an
                // adjusted amount. For "SHP" with a negative amount it is minus the sum of both
                // absolute values, e.g. -50 with change 10 gives -60. Any other payment prints its
                // own amount plus the change record's pay_amount.
                if (chgItem != null
                    && payFlow.chg_amt != 0)
                {

                    //针对小票打印金额进行处理
                    if (payFlow.pay_way == "SHP"
                        && payFlow.pay_amount < 0)
                    {
                        priceText = (-(System.Math.Abs(payFlow.pay_amount) + System.Math.Abs(payFlow.chg_amt))).ToString(PrintInfo.PrtTotalFormat);
                    }
                    else
                    {
                        priceText = (payFlow.pay_amount + chgItem.pay_amount).ToString(PrintInfo.PrtTotalFormat);
                    }
                }

                else
                {
                    priceText = payFlow.pay_amount.ToString(PrintInfo.PrtTotalFormat);
                }



                priceText = PrintString.PrintStrAlign(priceText
                                                     , PrintInfo.PayAmtLen
                                                     , ContentAlignment.MiddleRight);

                if (count != 0)
                {
                    strRowtext = "";
                    strRowtext = PrintString.PrintStrAlign(strRowtext, PrintInfo.InfoLen, ContentAlignment.MiddleLeft);
                }


                // The label, pay way and amount are measured together. Any shortfall against
                // PrtLen is inserted before the amount so it ends at the right edge; an exact fit
                // is joined as is; a longer line is cut to PrtLen. Example: PrtLen 32 and 26 bytes
                // of text put 6 spaces before the amount.
                lineLen = Encoding.Default.GetByteCount(strRowtext + strPayway + priceText);
                if (PrintInfo.PrtLen > lineLen)
                {
                    lineText = strRowtext + strPayway + " ".PadLeft(PrintInfo.PrtLen - lineLen) + priceText;
                }
                else if (PrintInfo.PrtLen == lineLen)
                {
                    lineText = strRowtext + strPayway + priceText;
                }
                else
                {
                    lineText = strRowtext + strPayway + priceText;
                    lineText = lineText.GetString(PrintInfo.PrtLen);
                }

                // A line that is only spaces, such as one where every column is blank, is not
                // added.
                if (SIString.TryStr(lineText).Trim() != string.Empty)
                {
                    rsList.Add(new PrintString(lineText));
                }

                //针对支付宝优惠金额进行处理
                if (payFlow.pay_way == "ZFB"
                    && printPay.AlipayActuallyPayAmt > 0
                    && printPay.AlipayActuallyPayAmt != payFlow.pay_amount)
                {
                    // These lines are added only when the recorded actual amount is positive and
                    // differs from the payment amount. The discount is the payment minus the
                    // actual amount, e.g. 50.00 - 45.00 = 5.00, and a zero difference prints
                    // nothing.
                    lineText = PrintString.PrintStrAlign("支付宝实付金额:"
                                           , PrintInfo.PayWayLen + PrintInfo.InfoLen
                                           , ContentAlignment.MiddleLeft);
                    lineText = lineText + PrintString.PrintStrAlign(printPay.AlipayActuallyPayAmt.ToString(PrintInfo.PrtTotalFormat)
                                         , PrintInfo.PayAmtLen
                                         , ContentAlignment.MiddleRight);
                    rsList.Add(new PrintString(lineText));

                    decimal couponAmt = payFlow.pay_amount - printPay.AlipayActuallyPayAmt;
                    if (couponAmt != 0)
                    {
                        lineText = PrintString.PrintStrAlign("支付宝优惠金额:"
                                               , PrintInfo.PayWayLen + PrintInfo.InfoLen
                                               , ContentAlignment.MiddleLeft);
                        lineText = lineText + PrintString.PrintStrAlign(couponAmt.ToString(PrintInfo.PrtTotalFormat)
                                             , PrintInfo.PayAmtLen
                                             , ContentAlignment.MiddleRight);
                        rsList.Add(new PrintString(lineText));
                    }
                }

                //打印储值卡信息
                if (payFlow.pay_way.ToUpper() == "SAV")
                {
                    // pay_way is upper-cased for this test, so it must not be null. Each extra
                    // card line is controlled by its own PrintInfo option.
                    if (PrintInfo.PrtSavCardNo)
                    {
                        strRow = "卡  号:";
                        if (!isHzPrinter)
                        {
                            strRow = "Card NO:";
                        }
                        lineText = strRow + SIString.TryStr(payFlow.card_no).Trim();
                        rsList.Add(new PrintString(lineText)); ;
                    }

                    if (PrintInfo.PrtSavMan)
                    {
                        strRow = "持卡人:";
                        if (!isHzPrinter)
                        {
                            strRow = "Card holder:";
                        }
                        lineText = strRow + SIString.TryStr(payFlow.vip_name).Trim();
                        rsList.Add(new PrintString(lineText)); ;
                    }

                    if (PrintInfo.PrtSavRemainAmt)
                    {
                        strRow = "余  额:";
                        if (!isHzPrinter)
                        {
                            strRow = "Balance:";
                        }
                        lineText = strRow + payFlow.remain_amt.ToString(PrintInfo.PrtTotalFormat);
                        rsList.Add(new PrintString(lineText)); ;
                    }


                    if (PrintInfo.PrtVipSavBranchName)
                    {
                        strRow = "分店名称:";
                        if (!isHzPrinter)
                        {
                            strRow = "Branch name:";
                        }
                        lineText = strRow + SIString.TryStr(payFlow.branch_no);
                        rsList.Add(new PrintString(lineText)); 
                    }
                    // When IsPrint_savcount is set, retListTend must be non-null. Its lines are
                    // repeated under every matching payment, each showing limit_qty minus
                    // real_qty, e.g. 10 - 3 prints 7 in the total format.
                    if (PrintInfo.IsPrint_savcount)
                    {
                        //会员贵宾卡项目剩余次数
                        for (int i = 0; i < retListTend.Count; i++)
                        {
                            t_rm_tend_vip_detail detailModel = retListTend[i];
                            lineText = "项目[" + SIString.TryStr(detailModel.item_no) +
                                "]剩余次数:" + SIString.TryDec(detailModel.limit_qty - detailModel.real_qty).ToString(PrintInfo.PrtTotalFormat) + "次";
                            if (!isHzPrinter)
                            {
                                lineText = "Item[" + SIString.TryStr(detailModel.item_no) +
                                            "]residue degree:" + SIString.TryDec(detailModel.limit_qty - detailModel.real_qty).ToString(PrintInfo.PrtTotalFormat) + " ";
                            }
                            rsList.Add(new PrintString(lineText));
                        }
                    }
                }
                count++;
            }
            // The change line is printed only when a change record exists and PrtPayChg is set.
            // OtherPayZh swaps the change record's own name and amount for the converted amount.
            if (chgItem != null && PrintInfo.PrtPayChg)
            {
                if (PrintInfo.OtherPayZh)
                {
                    strPayway = "折合人民币";
                    if (!isHzPrinter)
                    {
                        strPayway = "RMB";
                    }
                    priceText = chgItem.convert_amt.ToString(PrintInfo.PrtTotalFormat);
                }
                else
                {
                    strPayway = SIString.TryStr(chgItem.pay_name).Trim();
                    priceText = chgItem.pay_amount.ToString(PrintInfo.PrtTotalFormat);
                }
                strPayway = PrintString.PrintStrAlign(strPayway
                                                     , PrintInfo.PayWayLen
                                                     , ContentAlignment.MiddleLeft);
                priceText = PrintString.PrintStrAlign(priceText
                                                     , PrintInfo.PayAmtLen
                                                     , ContentAlignment.MiddleRight);

                strRow = "找零:";
                if (!isHzPrinter)
                {
                    strRow = "Change:";
                }
                strRowtext = PrintString.PrintStrAlign(strRow, PrintInfo.InfoLen, ContentAlignment.MiddleLeft);


                // The change line uses the same right-flush fit, exact join or cut as the payment
                // rows.
                lineLen = Encoding.Default.GetByteCount(strRowtext + strPayway + priceText);
                if (PrintInfo.PrtLen > lineLen)
                {
                    lineText = strRowtext + strPayway + " ".PadLeft(PrintInfo.PrtLen - lineLen) + priceText;
                }
                else if (PrintInfo.PrtLen == lineLen)
                {
                    lineText = strRowtext + strPayway + priceText;
                }
                else
                {
                    lineText = strRowtext + strPayway + priceText;
                    lineText = lineText.GetString(PrintInfo.PrtLen);
                }

                if (SIString.TryStr(lineText).Trim() != string.Empty)
                {
                    rsList.Add(new PrintString(lineText));
                }
            }

            //会员信息
            if (printPay.vip_sale)
            {
                // vipInfoTitle holds a field waiting for a partner. GetStringFormat either prints
                // it paired with the next field and clears it, or prints it alone and makes the
                // next field the one waiting.
                string vipInfoTitle = string.Empty, vipInfoDetail = string.Empty;
                if (PrintInfo.PrtVipNo)
                {
                    strRow = "会员卡号:";
                    if (!isHzPrinter)
                    {
                        strRow = "Card NO:";
                    }

                    if (PrintInfo.IsVipNoVisible)
                    {
                        vipInfoDetail = strRow + printPay.vip_card_no;
                    }
                    else
                    {
                        // When the card number is hidden, the label is padded with one '*' per
                        // card character, so a 10-character number prints the label and ten stars.
                        // vip_card_no must be non-null in both cases.
                        vipInfoDetail = strRow.PadRight(printPay.vip_card_no.Length + strRow.Length, '*');
                    }

                    // A vip_address equal to "重打印" prints the card number alone on its own line
                    // and skips every other member field below. vip_address must be non-null for
                    // these tests.
                    if (printPay.vip_address.Trim() == "重打印")
                    {
                        rsList.Add(new PrintString(vipInfoDetail));
                    }
                    else
                    {
                        vipInfoTitle = this.GetStringFormat(vipInfoTitle, vipInfoDetail, rsList);
                    }
                }

                if (printPay.vip_address.Trim() != "重打印")
                {
                    if (PrintInfo.PrtVipName)
                    {
                        strRow = "会员姓名:";
                        if (!isHzPrinter)
                        {
                            strRow = "VIP Name:";
                        }
                        vipInfoDetail = strRow + printPay.vip_name;
                        vipInfoTitle = this.GetStringFormat(vipInfoTitle, vipInfoDetail, rsList);
                    }
                    // Point lines appear only when ralvibex_flag is "1" and the option for each
                    // point line is set.
                    if (printPay.ralvibex_flag == "1")
                    {
                        if (PrintInfo.PrtVipCurPoints)
                        {
                            strRow = "本次积分:";
                            if (!isHzPrinter)
                            {
                                strRow = "The integral:";
                            }
                            vipInfoDetail = strRow + printPay.vip_cur_point.ToString("0.00");
                            vipInfoTitle = this.GetStringFormat(vipInfoTitle, vipInfoDetail, rsList);
                        }
                        if (PrintInfo.PrtVipConsumePoints)
                        {
                            strRow = "剩余积分:";
                            if (!isHzPrinter)
                            {
                                strRow = "Remaining points:";
                            }
                            vipInfoDetail = strRow + printPay.vip_remain_point.ToString("0.00");
                            vipInfoTitle = this.GetStringFormat(vipInfoTitle, vipInfoDetail, rsList);
                        }
                    }
                    if (PrintInfo.PrtVipUseNum)
                    {
                        strRow = "可用次数:";
                        if (!isHzPrinter)
                        {
                            strRow = "Number of available:";
                        }
                        vipInfoDetail = strRow + printPay.vip_use_num.ToString("0");
                        vipInfoTitle = this.GetStringFormat(vipInfoTitle, vipInfoDetail, rsList);
                    }
                    if (PrintInfo.PrtVipValiadDate)
                    {
                        strRow = "有效期限:";
                        string strText1 = "未设置";
                        if (!isHzPrinter)
                        {
                            strRow = "Availability period:";
                            strText1 = "Not Set";
                        }

                        // A missing end date prints the "not set" text instead of a date.
                        vipInfoDetail = strRow + (printPay.vip_end_date == null ? strText1 : printPay.vip_end_date.Value.ToString("yyyy-MM-dd"));
                        vipInfoTitle = this.GetStringFormat(vipInfoTitle, vipInfoDetail, rsList);
                    }
                    if (PrintInfo.PrtVipAddress)
                    {
                        strRow = "通讯地址:";
                        if (!isHzPrinter)
                        {
                            strRow = "Address:";
                        }
                        vipInfoDetail = strRow + printPay.vip_address;
                        vipInfoTitle = this.GetStringFormat(vipInfoTitle, vipInfoDetail, rsList);
                    }
                    if (PrintInfo.PrtVipTel)
                    {
                        strRow = "会员电话:";
                        if (!isHzPrinter)
                        {
                            strRow = "TEL:";
                        }
                        vipInfoDetail = strRow + printPay.vip_mobile;
                        vipInfoTitle = this.GetStringFormat(vipInfoTitle, vipInfoDetail, rsList);
                    }

                    if (PrintInfo.PrtVipMemo)
                    {
                        strRow = "会员备注:";
                        if (!isHzPrinter)
                        {
                            strRow = "Remarks:";
                        }
                        vipInfoDetail = strRow + printPay.vip_memo;
                        vipInfoTitle = this.GetStringFormat(vipInfoTitle, vipInfoDetail, rsList);
                    }
                    // If the last field is still waiting, the title equals the last detail.
                    // Pairing it with a single space flushes it as its own line so it is not lost.
                    if (vipInfoDetail != string.Empty
                        && vipInfoDetail == vipInfoTitle)
                    {
                        vipInfoTitle = this.GetStringFormat(vipInfoTitle, " ", rsList);
                    }
                }
            }

            // The remark line is the label and printPay.PayRemark passed through
            // SIString.GetString with PrtLen, so any text past that width is not printed.
            if (PrintInfo.IsPrnPayRemark)
            {
                lineText = "结算备注:";
                if (!isHzPrinter)
                {
                    lineText = "PayRemarks:";
                }
                lineText = lineText + printPay.PayRemark;
                lineText = SIString.GetString(lineText, PrintInfo.PrtLen);
                rsList.Add(new PrintString(lineText));
            }

            return rsList;
        }
        /// <summary>
        /// Builds the delivery-customer lines: order number, name, phone, address and memo. Each is
        /// added only when non-empty. Address and memo are split with SplitString into PrtLen-byte
        /// pieces so long text wraps instead of being cut.
        /// </summary>
        public List<PrintString> PrintWxCusAddr(
            string wddNo, string cusName, string cusTel, string cusAddr,
            string memo, bool isHzPrinter)
        {
            List<PrintString> rsList = new List<PrintString>();
            string strText = string.Empty;
            if (!string.IsNullOrEmpty(wddNo))
            {
                if (isHzPrinter)
                {
                    strText = string.Format("微订单号：{0}", wddNo);
                }
                else
                {
                    strText = string.Format("WOrder NO：{0}", wddNo);
                }
                rsList.Add(new PrintString(strText
                                     , PrintInfo.PrtLen
                                     , ContentAlignment.MiddleLeft));
            }

            if (!string.IsNullOrEmpty(cusName))
            {
                if (isHzPrinter)
                {
                    strText = string.Format("客户姓名：{0}", cusName);
                }
                else
                {
                    strText = string.Format("Customer Name：{0}", cusName);
                }
                rsList.Add(new PrintString(strText
                                     , PrintInfo.PrtLen
                                     , ContentAlignment.MiddleLeft));
            }

            if (!string.IsNullOrEmpty(cusTel))
            {
                if (isHzPrinter)
                {
                    strText = string.Format("客户电话：{0}", cusTel);
                }
                else
                {
                    strText = string.Format("Customer Tel：{0}", cusTel);
                }
                rsList.Add(new PrintString(strText
                                     , PrintInfo.PrtLen
                                     , ContentAlignment.MiddleLeft));
            }

            if (!string.IsNullOrEmpty(cusAddr))
            {
                if (isHzPrinter)
                {
                    strText = string.Format("客户地址：");
                }
                else
                {
                    strText = string.Format("Address：");
                }

                // The label is joined to the address before splitting, so the first piece includes
                // the label and later pieces start at the left margin.
                List<string> listRows = SplitString(strText + cusAddr, PrintInfo.PrtLen);
                foreach (string i in listRows)
                {
                    rsList.Add(new PrintString(i
                                     , PrintInfo.PrtLen
                                     , ContentAlignment.MiddleLeft));
                }
            }

            if (!string.IsNullOrEmpty(memo))
            {
                if (isHzPrinter)
                {
                    strText = string.Format("备注：");
                }
                else
                {
                    strText = string.Format("memo：");
                }
                List<string> listRows = SplitString(strText + memo, PrintInfo.PrtLen);
                foreach (string i in listRows)
                {
                    rsList.Add(new PrintString(i
                                     , PrintInfo.PrtLen
                                     , ContentAlignment.MiddleLeft));
                }
            }
            return rsList;
        }

        /// <summary>
        /// Splits text into pieces of at most length bytes under Encoding.Default. Example: a
        /// 25-byte ASCII string with length 10 becomes pieces of 10, 10 and 5. A length of 0
        /// returns the whole string as one row.
        /// </summary>
        public static List<string> SplitString(string str, int length)
        {
            List<string> listRows = new List<string>();
            SplitString(str, length, listRows);
            return listRows;
        }

        private static void SplitString(string str, int length, List<string> listRows)
        {
            if (length != 0)
            {
                // The remainder is taken from the character length of the piece, so the recursion
                // continues from the first character GetString did not return, until the rest
                // fits.
                if (Encoding.Default.GetByteCount(str) > length)
                {
                    string sub = str.GetString(length);
                    listRows.Add(sub);
                    SplitString(str.Substring(sub.Length), length, listRows);
                }
                else
                {
                    listRows.Add(str);
                }
            }
            else
            {
                listRows.Add(str);
            }
        }

        /// <summary>
        /// Adds up to six configured footer texts in order, each wrapped to PrtLen by
        /// ChangeRowPrint with the alignment given by its "/1", "/2" or "/3" suffix. Empty settings
        /// are skipped. The product line and the service phone line, when enabled, follow centred.
        /// </summary>
        public List<PrintString> PrintFooter(bool isHzPrinter)
        {
            List<PrintString> rsList = new List<PrintString>();

            string strText = this.GetRealString(PrintInfo.Footer);
            if (!string.IsNullOrEmpty(strText))
            {
                this.ChangeRowPrint(strText
                                   , ref rsList
                                   , this.GetTextAlign(PrintInfo.Footer));
            }

            strText = this.GetRealString(PrintInfo.Footer2);
            if (!string.IsNullOrEmpty(strText))
            {
                this.ChangeRowPrint(strText
                                   , ref rsList
                                   , this.GetTextAlign(PrintInfo.Footer2));
            }

            strText = this.GetRealString(PrintInfo.Footer3);
            if (!string.IsNullOrEmpty(strText))
            {
                this.ChangeRowPrint(strText
                                   , ref rsList
                                   , this.GetTextAlign(PrintInfo.Footer3));
            }

            strText = this.GetRealString(PrintInfo.Footer4);
            if (!string.IsNullOrEmpty(strText))
            {
                this.ChangeRowPrint(strText
                                   , ref rsList
                                   , this.GetTextAlign(PrintInfo.Footer4));
            }

            strText = this.GetRealString(PrintInfo.Footer5);
            if (!string.IsNullOrEmpty(strText))
            {
                this.ChangeRowPrint(strText
                                   , ref rsList
                                   , this.GetTextAlign(PrintInfo.Footer5));
            }

            strText = this.GetRealString(PrintInfo.Footer6);
            if (!string.IsNullOrEmpty(strText))
            {
                this.ChangeRowPrint(strText
                                   , ref rsList
                                   , this.GetTextAlign(PrintInfo.Footer6));
            }

            if (PrintInfo.PrtEVMETOR)
            {
                if (!isHzPrinter)
                {
                    rsList.Add(new PrintString("EVMETOR"
                                         , PrintInfo.PrtLen
                                         , ContentAlignment.MiddleCenter));
                }
                else
                {
                    rsList.Add(new PrintString("示例软件"
                                         , PrintInfo.PrtLen
                                         , ContentAlignment.MiddleCenter));
                }
            }

            if (!string.IsNullOrEmpty(PrintInfo.PrtSoftTel))
            {
                if (!isHzPrinter)
                {
                    rsList.Add(new PrintString("service call: " + PrintInfo.PrtSoftTel
                                        , PrintInfo.PrtLen
                                        , ContentAlignment.MiddleCenter));
                }
                else
                {
                    rsList.Add(new PrintString("本地软件服务商电话: " + PrintInfo.PrtSoftTel
                                        , PrintInfo.PrtLen
                                        , ContentAlignment.MiddleCenter));
                }
            }


            return rsList;
        }
        /// <summary>
        /// Pairs a waiting string with a new one and returns what is left waiting. An empty new
        /// string keeps the current one waiting, and an empty current string makes the new one wait
        /// without printing anything.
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
            // The fit test and the padding both use the trimmed curString.
            if (PrintInfo.PrtLen < Encoding.Default.GetByteCount(curString.Trim() + " " + addStr))
            {
                // When the pair would exceed PrtLen, the waiting string is printed alone,
                // untrimmed, and the new one waits for a partner.
                listStr.Add(new PrintString(curString));
                return addStr;
            }
            else
            {
                // When it fits, the pair is printed with the right string ending near the right
                // edge. Example: PrtLen 32, a 12-byte left and a 10-byte right give 32 - 23 = 9
                // spaces, a 31-byte line. An exact fit pads with the single space that PadLeft(0)
                // leaves.
                listStr.Add(new PrintString(curString.Trim() + " ".
                    PadLeft(PrintInfo.PrtLen - Encoding.Default.GetByteCount(curString.Trim() + " " + addStr))
                    + addStr));
                return string.Empty;
            }
        }


        /// <summary>
        /// Cuts strPrt into pieces of at most PrtLen bytes and adds each, aligned, to the list. The
        /// loop ends when the text is used up or GetString returns the whole remaining string.
        /// </summary>
        public void ChangeRowPrint(string strPrt, ref List<PrintString> listPrtStr, ContentAlignment align)
        {
            while (!string.IsNullOrEmpty(strPrt))
            {
                string strSub = string.Empty;
                int strLen = Encoding.Default.GetByteCount(strPrt);
                if (strLen > PrintInfo.PrtLen)
                {
                    strSub = strPrt.GetString(PrintInfo.PrtLen);
                    if (strPrt.Length > strSub.Length)
                    {
                        strPrt = strPrt.Substring(strSub.Length);
                    }
                    else
                    {
                        strPrt = string.Empty;
                    }
                }
                else
                {
                    strSub = strPrt;
                    strPrt = string.Empty;
                }
                if (!string.IsNullOrEmpty(strSub))
                {
                    listPrtStr.Add(new PrintString(strSub
                                      , PrintInfo.PrtLen
                                      , align));
                }
            }

        }


        /// <summary>
        /// The printer supplies IsWindowPrinter and isHzPrinter for the big-font title and the
        /// blank lines at the end of the receipt.
        /// </summary>
        private PosPrint _myPrter;
        public PrintPaper(PosPrint myPrter)
        {
            this._myPrter = myPrter;
        }


        /// <summary>
        /// 打印头部空行
        /// </summary>
        /// <returns></returns>
        public List<PrintString> PrintHeadEmptyLine()
        {
            List<PrintString> rsList = new List<PrintString>();
            // One "\r\n" entry is added for each configured head blank line; zero or a negative
            // count adds none.
            for (int i = 0; i < PrintInfo.HeadEmptyLine; i++)
            {
                rsList.Add(new PrintString("\r\n"));
            }

            return rsList;
        }

        /// <summary>
        /// 打印尾部空行
        /// </summary>
        /// <returns></returns>
        public List<PrintString> PrintFooterEmptyLine()
        {
            List<PrintString> rsList = new List<PrintString>();
            
            for (int i = 0; i < PrintInfo.FootEmptyLine; i++)
            {
                rsList.Add(new PrintString("\r\n"));
            }

            // On a Windows printer with at least one footer blank line, the last entry becomes "."
            // in place of a line break.
            if (_myPrter.IsWindowPrinter 
                && PrintInfo.FootEmptyLine > 0 
                && rsList.Count > 0)
            {
                rsList[rsList.Count - 1].PrtSrt = ".";
            }

            return rsList;
        }

        /// <summary>
        /// 打印小票表头
        /// </summary>
        /// <param name="isPrintTitle">是否打印标题</param>
        /// <param name="headModel">传入表头需要打印的参数</param>
        public List<PrintString> PrintHeader(bool isPrintTitle
                                            , t_sys_printer_head headModel
                                            , bool isHzPrinter,int pcType)
        {

            string strPrtValue = string.Empty;
            string strRow = string.Empty;

            // headModel must be non-null. Each text field passes through SIString.TryStr and Trim
            // before use.
            string branch_no = SIString.TryStr(headModel.branch_no).Trim();
            string branch_name = SIString.TryStr(headModel.branch_name).Trim();
            string store_no = SIString.TryStr(headModel.store_no).Trim();
            string store_name = SIString.TryStr(headModel.store_name).Trim();
            string oper_no = SIString.TryStr(headModel.cashier_no).Trim();
            string oper_name = SIString.TryStr(headModel.cashier_name).Trim();
            string sale_man = SIString.TryStr(headModel.sale_man).Trim();
            string sale_name = SIString.TryStr(headModel.sale_name).Trim();
            string flow_no = SIString.TryStr(headModel.flow_no).Trim();
            String Rdm_no = SIString.TryStr(headModel.RdmNo).Trim();

            DateTime dtOpet = headModel.oper_date;

            //小票打印头
            //小票标题头
            string strTitle1 = string.Empty;
            string strTitle2 = string.Empty;
            string strTitle3 = string.Empty;
            string strTitle4 = string.Empty;
            string strTitle5 = string.Empty;
            String strTitle6 = string.Empty;
            List<PrintString> listPrintText = null;
            
            // Without isPrintTitle the header starts with an empty list, so only the flag string
            // and the info rows appear.
            if (isPrintTitle)
            {
                listPrintText = this.PrintTitle(pcType);
            }
            else
            {
                listPrintText = new List<PrintString>();
            }
            
            // A non-empty flag string is inserted at index 0, above the title lines.
            if (headModel.HeadFlagStr != string.Empty)
            {
                listPrintText.Insert(0, new PrintString(headModel.HeadFlagStr));
            }

            // Each label is used only if at least one of its number or name options is on. A
            // number is followed by one space so a name after it is separated.
            if (PrintInfo.PrintBranchNo
                || PrintInfo.PrintBranchName)
            {
                strTitle1 = "分店:";
                if (!isHzPrinter)
                {
                    strTitle1 = "Branch:";
                }
                if (PrintInfo.PrintBranchNo)
                {
                    strTitle1 = strTitle1 + branch_no +" ";
                }
                if(PrintInfo.PrintBranchName)
                {
                    strTitle1 += branch_name;
                }
            }

            if (PrintInfo.PrintStoreNo
                || PrintInfo.PrintStoreName)
            {
                strTitle2 = "仓库:";
                if (!isHzPrinter)
                {
                    strTitle2 = "Warehouse:";
                }
                if (PrintInfo.PrintStoreNo)
                {
                    strTitle2 = strTitle2 + store_no + " ";
                }
                if (PrintInfo.PrintStoreName)
                {
                    strTitle2 += store_name;
                }
            }
            // Branch and warehouse share one line when they fit PrtLen, otherwise each takes its
            // own line. An empty one drops out.
            PrintHeaderDetail(listPrintText, strTitle1, strTitle2);

            // The clerk is left out of the header when IsPrtSalesMore is on, because
            // PrintAtOnceSaleRow then prints a clerk line each time the clerk changes.
            if (!PrintInfo.IsPrtSalesMore)
            {
                if (PrintInfo.PrintSaleManNo
                    || PrintInfo.PrintSaleManName)
                {
                    strTitle3 = "营业员:";
                    if (!isHzPrinter)
                    {
                        strTitle3 = "Clerk:";
                    }
                    if (PrintInfo.PrintSaleManNo)
                    {
                        strTitle3 = strTitle3 + sale_man + " ";
                    }
                    if (PrintInfo.PrintSaleManName)
                    {
                        strTitle3 += sale_name;
                    }
                }
            }
            if (PrintInfo.PrintOperNo
                || PrintInfo.PrintOperName)
            {
                strTitle4 = "收银员:";
                if (!isHzPrinter)
                {
                    strTitle4 = "Cashier:";
                }
                if (PrintInfo.PrintOperNo)
                {
                    strTitle4 = strTitle4 + oper_no + " ";
                }
                if (PrintInfo.PrintOperName)
                {
                    strTitle4 += oper_name;
                }
            }
            PrintHeaderDetail(listPrintText, strTitle3, strTitle4);

            // The random number replaces the flow number only when it is non-empty and
            // PrtRandomNum is set.
            if (PrintInfo.PrintSheetNo)
            {
                if (!string.IsNullOrEmpty(Rdm_no) && PrintInfo.PrtRandomNum)
                {
                    strTitle5 = "NO." + Rdm_no;
                }
                else
                {
                    strTitle5 = "NO." + flow_no;
                }
            }
            if (PrintInfo.PrintTime)
            {
                if (PrintInfo.PrintTimeSecond)
                {
                    strTitle6 = dtOpet.ToString("yyyy.MM.dd HH:mm:ss");
                }
                else
                {
                    strTitle6 = dtOpet.ToString("yyyy.MM.dd HH:mm");
                }
            }
            // The sheet number and time form the last header pair, with the time at the right edge
            // when they fit.
            PrintHeaderDetail(listPrintText, strTitle5, strTitle6);

            return listPrintText;
        }
        /// <summary>
        /// Returns the title block: the main title in the big-font form of PrintString with the
        /// printer flags and pcType, then up to four extra lines with suffix alignment, then a
        /// practice-mode notice when both practice flags are set.
        /// </summary>
        public List<PrintString> PrintTitle(int pcType)
        {
            List<PrintString> rsList = new List<PrintString>();
            if (!string.IsNullOrEmpty(PrintInfo.Title))
            {
                rsList.Add(new PrintString(PrintInfo.Title
                                         , PrintInfo.PrtLen, _myPrter.IsWindowPrinter, _myPrter.isHzPrinter
                                         , ContentAlignment.MiddleCenter
                                         , PrintInfo.PrtBigFont, pcType));
            }

            // GetRealString strips the alignment suffix that GetTextAlign reads from the same
            // setting, so the suffix is never printed.
            string strText = this.GetRealString(PrintInfo.TitleAlpha1);

            if (!string.IsNullOrEmpty(strText))
            {
                rsList.Add(new PrintString(strText
                                          , PrintInfo.PrtLen
                                          , this.GetTextAlign(PrintInfo.TitleAlpha1)));
            }

            strText = this.GetRealString(PrintInfo.TitleAlpha2);
            if (!string.IsNullOrEmpty(strText))
            {
                rsList.Add(new PrintString(strText
                                          , PrintInfo.PrtLen
                                          , this.GetTextAlign(PrintInfo.TitleAlpha2)));
            }
            strText = this.GetRealString(PrintInfo.TitleAlpha3);
            if (!string.IsNullOrEmpty(strText))
            {
                rsList.Add(new PrintString(strText
                                          , PrintInfo.PrtLen
                                          , this.GetTextAlign(PrintInfo.TitleAlpha3)));
            }
            strText = this.GetRealString(PrintInfo.TitleAlpha4);
            if (!string.IsNullOrEmpty(strText))
            {
                rsList.Add(new PrintString(strText
                                          , PrintInfo.PrtLen
                                          , this.GetTextAlign(PrintInfo.TitleAlpha4)));
            }

            if (PrintInfo.IsStudyFlag && PrintInfo.IsPrintStudy)
            {
                rsList.Add(new PrintString("工作状态：练习！"));  
            }

            return rsList;
        }

        /// <summary>
        /// Returns the trimmed text without a trailing "/1", "/2" or "/3" suffix. Null or empty
        /// input gives an empty string.
        /// </summary>
        public string GetRealString(string strPrint)
        {
            if (string.IsNullOrEmpty(strPrint))
                return string.Empty;

            strPrint = strPrint.Trim();
            // IndexOf finds the first occurrence, and the text is cut only if that occurrence ends
            // the string. "Thanks/2" becomes "Thanks", while "a/2b/2" is returned whole because
            // its first "/2" is not at the end.
            int index = strPrint.IndexOf("/1");
            if (index >= 0 && index + 2 == strPrint.Length)
            {
                return strPrint.Substring(0, index);
            }

            index = strPrint.IndexOf("/2");
            if (index >= 0 && index + 2 == strPrint.Length)
            {
                return strPrint.Substring(0, index);
            }
            index = strPrint.IndexOf("/3");
            if (index >= 0 && index + 2 == strPrint.Length)
            {
                return strPrint.Substring(0, index);
            }

            return strPrint;
        }
        /// <summary>
        /// Maps the same suffix to an alignment: "/1" left, "/2" centre, "/3" right, and left for
        /// no suffix or empty input. It uses the same first-occurrence rule, so it agrees with
        /// GetRealString.
        /// </summary>
        public ContentAlignment GetTextAlign(string strPrint)
        {
            if (string.IsNullOrEmpty(strPrint))
            {
                return ContentAlignment.MiddleLeft;
            }

            strPrint = strPrint.Trim();

            int index = strPrint.IndexOf("/1");
            if (index >= 0 && index + 2 == strPrint.Length)
            {
                return ContentAlignment.MiddleLeft;
            }
            index = strPrint.IndexOf("/2");
            if (index >= 0 && index + 2 == strPrint.Length)
            {
                return ContentAlignment.MiddleCenter;
            }
            index = strPrint.IndexOf("/3");
            if (index >= 0 && index + 2 == strPrint.Length)
            {
                return ContentAlignment.MiddleRight;
            }

            return ContentAlignment.MiddleLeft;
        }
        /// <summary>
        /// Lays out a left and right field on one line, right-flush, when their combined bytes are
        /// under PrtLen. Otherwise each gets its own line. Both are trimmed first, and an empty
        /// side drops out. It always returns true.
        /// </summary>
        public bool PrintHeaderDetail(List<PrintString> listPrtStr, string leftStr, string rightStr)
        {
            leftStr = SIString.TryStr(leftStr).Trim();
            rightStr = SIString.TryStr(rightStr).Trim();

            if (leftStr != string.Empty
                && rightStr != string.Empty)
            {
                if (PrintInfo.PrtLen > Encoding.Default.GetByteCount(leftStr + rightStr))
                {
                    // The padding is PrtLen minus the combined bytes, so the line is exactly
                    // PrtLen wide. Example: PrtLen 32 with a 14-byte left and a 16-byte right
                    // inserts 2 spaces.
                    listPrtStr.Add(new PrintString(leftStr + " ".PadLeft(PrintInfo.PrtLen - Encoding.Default.GetByteCount(leftStr + rightStr))
                                 + rightStr));
                }
                else
                {
                    // Equal to or wider than PrtLen, the pair splits into two lines, left first.
                    // Neither line is cut here.
                    listPrtStr.Add(new PrintString(leftStr));
                    listPrtStr.Add(new PrintString(rightStr));
                }
            }
            else if (leftStr != string.Empty)
            {
                listPrtStr.Add(new PrintString(leftStr));
            }
            else if (rightStr != string.Empty)
            {
                listPrtStr.Add(new PrintString(rightStr));
            }
            return true;
        }
    }
}
