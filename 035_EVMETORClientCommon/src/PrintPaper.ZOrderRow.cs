/*
 * Builds the printed lines for one dish row on a Z settlement bill that prints immediately,
 * reading display switches from _zbillSetting and the paper width from _billSetting. The dish name
 * gets bracketed tags chosen by those switches and the dish's flags. It then either sits in a
 * fixed-width name column in front of quantity, price and amount, or, when too long, goes on lines
 * of its own, and the quantity column widens to take over the name column's space. After the main
 * row come an original-amount and discount line, the VchEnglish text, cooking-method memos and a
 * gift or return reason. All widths are measured in Encoding.Default bytes, and DetailSize 3
 * halves the usable width.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Web;
using System.Data;
using System.Linq.Expressions;
using EVMETOR.Hardware.Printer;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys.SysSettingModel;

namespace EVMETOR.Client.Common
{
    /// <summary>
    /// 收银机打印
    /// </summary>
    public partial class PrintPaper
    {
        /// <summary>
        /// 立即打印打印Z结账单菜品行
        /// </summary>
        /// <param name="orderDish"></param>
        /// <param name="detailModel"></param>
        /// <returns></returns>
        public List<PrintString> PrintZAtOnceOrderRow(OrderDishModel orderDish, PrintDetailModel detailModel, int index)
        {
            // printType divides the paper width in the wrap checks below: 1 normally, 2 when
            // DetailSize is 3. For example, a width of 48 allows 24 bytes per piece under size 3.
            int printType = 1;
            if (_zbillSetting.DetailSize == 3)
            {
                printType = 2;
            }

            // Output lines collect here in print order and are returned as they are, so the list
            // can be empty when every section is switched off or has nothing to show.
            List<PrintString> vctTemp = new List<PrintString>();

            string dishName = string.Empty;
            string qty = string.Empty;
            string price = string.Empty;
            string amt = string.Empty;
            string szTemp = string.Empty, szTemp1 = string.Empty, szTemp2 = string.Empty;
            string szName = string.Empty;
            // curNameFlag records whether the name fits in the name column of the numeric row.
            // When it is false, the quantity column is widened over the name column's space so the
            // numbers keep their right-hand positions.
            bool curNameFlag = true;
            if (_zbillSetting.Name)
            {
                // Tags are prepended one after another, so the last tag applied ends up leftmost.
                // For example, a gifted set item reads "[套][赠]Name".
                szTemp1 = orderDish.ChDishName;
                dishName += szTemp1;

                if (_zbillSetting.PresentFlag)
                {
                    // The gift tag skips exchanged dishes (ChDishflag "Y") and redeemed ones
                    // (ChMcountflag "C"). Redeemed dishes get [兑] further down whatever
                    // PresentFlag says.
                    if ("Y".Equals(orderDish.ChPresentflag) && orderDish.ChDishflag != "Y" && orderDish.ChMcountflag != "C")
                        dishName = "[赠]" + dishName;
                }
                if (_zbillSetting.SepPriceFlag)
                {
                    if ("Y".Equals(orderDish.ChSpecialflag))
                        dishName = "[特]" + dishName;
                }
                if (_zbillSetting.ReturmFoodFlag)
                {
                    // The return tag needs the whole quantity returned. NumNum 2 with NumBack 2
                    // leaves 0 and is tagged; NumBack 1 leaves 1 and is not.
                    if (orderDish.NumBack > 0 && orderDish.NumNum - orderDish.NumBack <= 0)
                        dishName = "[退]" + dishName;
                }
                if (_zbillSetting.CouponFlag)
                {
                    if ("Y".Equals(orderDish.ChFaviurable))
                        dishName = "[券]" + dishName;
                }
                if (_zbillSetting.DisAllowanceFlag)
                {
                    if ("Y".Equals(orderDish.ChAllowanceflag))
                    {
                        // Exchanged dishes get no allowance tag here; they can get [换] under
                        // DishFlag instead. ChConsult "Y" picks [惠], and any other value picks
                        // [让].
                        if (!"Y".Equals(orderDish.ChDishflag))
                        {
                            if (orderDish.ChConsult == "Y")
                            {
                                dishName = "[惠]" + dishName;
                            }
                            else
                            {
                                dishName = "[让]" + dishName;
                            }
                        }

                    }
                }
                if (_zbillSetting.DiscountFlag)
                {
                    // The star marks a dish whose ChConsult is neither "0" nor "2", or that has a
                    // ProjectName, or whose IntDiscount is below 100. ChConsult "2" gets [特] on
                    // top of that.
                    if ((!orderDish.ChConsult.Equals("0") && !orderDish.ChConsult.Equals("2") || !string.IsNullOrEmpty(orderDish.ProjectName)) || orderDish.IntDiscount < 100)
                        dishName = "*" + dishName;
                    if (orderDish.ChConsult.Equals("2"))
                        dishName = "[特]" + dishName;
                }
                if (_zbillSetting.SuitFoodFlag)
                {
                    if ("P".Equals(orderDish.ChSuitflag))
                        dishName = "[主]" + dishName;
                    if ("Y".Equals(orderDish.ChSuitflag))
                        dishName = "[套]" + dishName;
                }
                if (_zbillSetting.DishFlag)
                {

                    if ("Y".Equals(orderDish.ChAllowanceflag) && orderDish.ChDishflag == "Y")
                        dishName = "[换]" + dishName;
                }
                // The redeem tag does not depend on any settings switch.
                if ("Y".Equals(orderDish.ChPresentflag) && orderDish.ChMcountflag == "C")
                    dishName = "[兑]" + dishName;
                // A dish already tagged as fully returned gets no hung tag. This test looks for
                // the [退] text, so it only holds back [挂] when ReturmFoodFlag added that text.
                if (!dishName.Contains("[退]") && !string.IsNullOrEmpty(orderDish.ChHungflag) && orderDish.ChHungflag.Equals("Y", StringComparison.CurrentCultureIgnoreCase))
                {
                    dishName = "[挂]" + dishName;
                }

                if (!string.IsNullOrEmpty(orderDish.VchSpec))
                {
                    if (!string.IsNullOrEmpty(orderDish.VchSpec))
                    {
                        // The spec goes after all the tags, trimmed and in parentheses, for
                        // example "[赠]Noodles(Large)".
                        dishName = dishName + "(" + orderDish.VchSpec.Trim() + ")";
                    }
                }
                

                if (_zbillSetting.ThisBillNo)
                {
                    // The caller's index goes in front of every tag, for example index 3 gives
                    // "3.[赠]Noodles".
                    dishName = index + "." + dishName;
                }

                // Widths are compared as Encoding.Default byte counts rather than character
                // counts, so a character that encodes to two bytes takes two columns.
                if (Encoding.Default.GetByteCount(dishName) > detailModel.DishNameLen)
                {

                    szName = string.Empty;

                    // A name wider than one usable line is cut character by character. Each
                    // character joins the current piece while the byte count stays within
                    // PrintPaperWidth / printType; once it would go over, the piece becomes a line
                    // and that character starts the next one. For example, a 10-byte limit and a
                    // 14-byte name give a 10-byte line and a 4-byte line.
                    if (_billSetting.PrintPaperWidth / printType < Encoding.Default.GetByteCount(dishName))//一点要大分割
                    {
                        string temp = string.Empty;
                        for (int i = 0; i < dishName.Length; i++)
                        {
                            char axx = dishName[i];
                            if (Encoding.Default.GetByteCount(temp + axx) > _billSetting.PrintPaperWidth / printType)
                            {
                                vctTemp.Add(new PrintString(temp, _zbillSetting.DetailSize));
                                temp = axx.ToString();
                            }
                            else
                            {
                                temp += axx;
                            }

                            // The last piece is flushed when the final character is reached,
                            // because the loop has no separate step for the tail.
                            if (i == dishName.Length - 1)
                            {
                                if (!string.IsNullOrEmpty(temp))
                                    vctTemp.Add(new PrintString(temp, _zbillSetting.DetailSize));
                            }
                        }
                    }
                    else
                    {
                        // A name wider than the column but not wider than a line is printed alone,
                        // unpadded.
                        vctTemp.Add(new PrintString(dishName, _zbillSetting.DetailSize));
                    }

                    // szName stays empty, so the following numeric row has no name column.
                    curNameFlag = false;
                }
                else
                {
                    // A name that fits is padded to DishNameLen, left-aligned, and then prefixed
                    // to quantity, price and amount on the same row.
                    szName = PrintString.PrintStrAlign(dishName, detailModel.DishNameLen, ContentAlignment.MiddleLeft);
                    curNameFlag = true;
                }

            }
            else
            {
                curNameFlag = false;
            }

            // The unit goes only after the quantity text. A dish with no Unit object or an empty
            // UnitName prints no unit.
            string unit = string.Empty;
            if (_zbillSetting.UnitNo)
            {
                if (orderDish.Dish.Unit != null)
                {
                    if (!string.IsNullOrEmpty(orderDish.Dish.Unit.UnitName))
                    {
                        unit = orderDish.Dish.Unit.UnitName;
                    }
                }

            }

            if (_zbillSetting.Num)
            {
                szTemp1 = "";
                // The quantity printed is net of returns. For example, 3 ordered and 1 returned
                // prints 2 in PrtQtyFormat, followed by the unit.
                szTemp1 = (orderDish.NumNum - orderDish.NumBack).ToString(detailModel.PrtQtyFormat);
                szTemp1 += unit;
                if (curNameFlag)
                {
                    qty = PrintString.PrintStrAlign(szTemp1
                        , detailModel.QtyLen, ContentAlignment.MiddleRight);
                }
                else
                {
                    // With the name on its own line, the quantity is right-aligned across QtyLen
                    // plus the name column, and DetailSize 3 counts the name column twice. For
                    // example, QtyLen 6 and DishNameLen 16 give 22, or 38 under size 3.
                    qty = PrintString.PrintStrAlign(szTemp1
                        , detailModel.QtyLen + (_zbillSetting.DetailSize == 3 ? detailModel.DishNameLen * 2 : detailModel.DishNameLen), ContentAlignment.MiddleRight);

                }

            }
            else
            {
                if (curNameFlag)
                {
                    qty = "".PadLeft(detailModel.QtyLen, ' ');
                }
                else
                {
                    qty = "".PadLeft(detailModel.QtyLen + detailModel.DishNameLen, ' ');
                }
            }

            if (_zbillSetting.Price)
            {
                // A positive NumChangamt makes the row show NumPerPriceAddSuit as the price and
                // NumPriceAddSuit as the amount instead of values based on NumPrice.
                if (orderDish.NumChangamt > 0)
                {
                    szTemp1 = orderDish.NumPerPriceAddSuit.ToString(detailModel.PrtPriceFormat);
                    price = PrintString.PrintStrAlign(szTemp1
                        , detailModel.PriceLen, ContentAlignment.MiddleRight);
                }
                else
                {
                    szTemp1 = orderDish.NumPrice.ToString(detailModel.PrtPriceFormat);
                    price = PrintString.PrintStrAlign(szTemp1
                        , detailModel.PriceLen, ContentAlignment.MiddleRight);
                }
            }
            else
            {
                price = "".PadLeft(detailModel.PriceLen, ' ');
            }

            if (_zbillSetting.Amount)
            {
                if (orderDish.NumChangamt > 0)
                {
                    szTemp1 = orderDish.NumPriceAddSuit.ToString(detailModel.PrtAmtFormat);
                    amt = PrintString.PrintStrAlign(szTemp1
                        , detailModel.AmtLen, ContentAlignment.MiddleRight);
                }
                else
                {
                    decimal decTemp = 0M;
                    // Otherwise the amount is net quantity times NumPrice, for example (3 − 1) ×
                    // 12.50 = 25.00. NumPriceAdd is added only when TechMemo is off; with TechMemo
                    // on, memos that carry a price are printed below as their own rows with their
                    // own amounts.
                    decTemp = (orderDish.NumNum - orderDish.NumBack) * orderDish.NumPrice;
                    if (!_zbillSetting.TechMemo)
                        decTemp += orderDish.NumPriceAdd;
                    szTemp1 = decTemp.ToString(detailModel.PrtAmtFormat);
                    amt = PrintString.PrintStrAlign(szTemp1
                        , detailModel.AmtLen, ContentAlignment.MiddleRight);
                }

            }
            else
            {
                amt = "".PadLeft(detailModel.AmtLen, ' ');
            }

            // The numeric row joins the padded name (empty when the name went on its own lines),
            // quantity, price and amount.
            szTemp = szName + qty + price + amt;
            int myWidth;
            if (!string.IsNullOrEmpty(szTemp))
            {
                // myWidth is the usable width: half of PrintPaperWidth under DetailSize 3,
                // otherwise all of it.
                myWidth = _zbillSetting.DetailSize == 3 ? _billSetting.PrintPaperWidth / 2 : _billSetting.PrintPaperWidth;
                if (myWidth < Encoding.Default.GetByteCount(szTemp))
                {
                    // When the row is too wide and has no name column, the quantity's left padding
                    // is cut so the numbers end at myWidth. For example, myWidth 32 and 20 bytes
                    // of numbers give 12 spaces. A negative remainder is clamped to zero, which
                    // leaves the row wider than myWidth.
                    if (szName == "" && qty.StartsWith(" "))
                    {
                        int i = myWidth - Encoding.Default.GetByteCount(qty.TrimStart(' ') + price + amt);
                        if (i < 0)
                        {
                            i = 0;
                        }

                        szTemp = szName + "".PadLeft(i, ' ') + qty.TrimStart(' ') + price + amt;

                    }

                    // Rows that are too wide go through the PrintString overload that also takes
                    // the paper width.
                    vctTemp.Add(new PrintString(szTemp, _billSetting.PrintPaperWidth, _zbillSetting.DetailSize));

                }
                else
                {
                    vctTemp.Add(new PrintString(szTemp, _zbillSetting.DetailSize));
                }


            }

            string szOrgAmt = string.Empty, szPricePer = string.Empty, szDiscountAmt = string.Empty;



            if (_zbillSetting.OrgAmount)
            {
                szTemp1 = "原价额:";
                // Original amount is net quantity times NumPriceOrg1 when that has a value,
                // otherwise NumPriceOrg. The trailing space separates it from the next part on the
                // same line.
                szTemp = ((orderDish.NumNum - orderDish.NumBack)
                * (orderDish.NumPriceOrg1 ?? orderDish.NumPriceOrg))
                    .ToString(detailModel.PrtAmtFormat) + " ";
                szOrgAmt = szTemp1 + szTemp;
            }

            if (orderDish.NumPriceOrg != orderDish.NumPrice
                && orderDish.ChSuitflag != "Y")
            {
                // The percentage is the ratio of NumPrice to NumPriceOrg, cut to a whole number by
                // the int cast. For example, 8.5 over 10 gives 85%. When either original price is
                // zero the text is a fixed 100%, and no division takes place. Set items
                // (ChSuitflag "Y") show no percentage.
                szPricePer = (orderDish.NumPriceOrg1 == 0 || orderDish.NumPriceOrg == 0) ? "折扣:100%" : "折扣:" + ((int)(orderDish.NumPrice * 100 / orderDish.NumPriceOrg)).ToString() + "% ";
            }

            // An IntDiscount below 100 replaces the ratio text, because this assignment comes
            // after it.
            if (orderDish.IntDiscount < 100 && orderDish.ChSuitflag != "Y")
            {
                szPricePer = "折扣:" + orderDish.IntDiscount.ToString() + "%";
            }


            if (_zbillSetting.DiscountAmount)
            {
                // Discounted amount is NumPrice × IntDiscount × net quantity / 100, for example 10
                // × 90 × 2 / 100 = 18. It is skipped for a discount of 0 or 100 and for set items.
                if (orderDish.IntDiscount != 0 && orderDish.IntDiscount != 100 && orderDish.ChSuitflag != "Y")
                {
                    szTemp1 = "折后额:";

                    szTemp = (orderDish.NumPrice * orderDish.IntDiscount * (orderDish.NumNum - orderDish.NumBack) / 100M)
                   .ToString(detailModel.DiscountAmtFormat) + " ";

                    szDiscountAmt = szTemp1 + szTemp;
                }

            }




            // The three parts share one line. If it is wider than PrintPaperWidth / printType, it
            // is split with the same per-character loop used for the name.
            szTemp = szOrgAmt + szPricePer + szDiscountAmt;

            if (!string.IsNullOrEmpty(szTemp))
            {

                if (_billSetting.PrintPaperWidth / printType < Encoding.Default.GetByteCount(szTemp))
                {
                    string temp = string.Empty;
                    for (int i = 0; i < szTemp.Length; i++)
                    {
                        char axx = szTemp[i];
                        if (Encoding.Default.GetByteCount(temp + axx) > _billSetting.PrintPaperWidth / printType)
                        {
                            vctTemp.Add(new PrintString(temp, _zbillSetting.DetailSize));
                            temp = axx.ToString();
                        }
                        else
                        {
                            temp += axx;
                        }

                        if (i == szTemp.Length - 1)
                        {
                            if (!string.IsNullOrEmpty(temp))
                                vctTemp.Add(new PrintString(temp, _zbillSetting.DetailSize));
                        }
                    }
                }
                else
                {
                    vctTemp.Add(new PrintString(szTemp, _zbillSetting.DetailSize));
                }

            }

            // The switch named ChineseName controls whether the dish's VchEnglish text is printed.
            if (_zbillSetting.ChineseName)
            {
                if (!string.IsNullOrEmpty(orderDish.Dish.VchEnglish))
                {
                    // The text is padded to the full paper width, then cut one character at a time
                    // from the end until its byte count fits. This drops the padding first and
                    // then any text beyond the width. The line is built without DetailSize.
                    szTemp = PrintString.PrintStrAlign(orderDish.Dish.VchEnglish.Trim(), _billSetting.PrintPaperWidth
                        , ContentAlignment.MiddleLeft);
                    while (szTemp.Length > 0 && _billSetting.PrintPaperWidth < Encoding.Default.GetByteCount(szTemp))
                    {
                        szTemp = szTemp.Substring(0, szTemp.Length - 1);
                    }
                    vctTemp.Add(new PrintString(szTemp));
                }
            }

            szTemp = string.Empty;

            // Memos split into two kinds by NumPriceAdd. Those without a price are joined with ";"
            // on a "做法:" line. Each memo with a price becomes its own row with quantity, price and
            // amount, laid out like the dish row.
            if (_zbillSetting.TechMemo)
            {
                if (orderDish.Memo.Count > 0)
                {

                    int i = 0;
                    foreach (var memo in orderDish.Memo)
                    {
                        szTemp2 = string.Empty;

                        // The "做法:" header is set while no unpriced memo has been counted yet.
                        if (i == 0)
                        {
                            szTemp = "做法:";
                        }

                        if (memo.NumPriceAdd == 0)
                        {
                            szTemp2 = memo.VchPrintMemo + ";";
                            int len = Encoding.Default.GetByteCount(szTemp + szTemp2);
                            // If adding this memo would overflow the line, a single memo is
                            // printed as one overlong line and the loop stops. With several memos,
                            // the text so far is printed and the next line starts with a
                            // five-space indent.
                            if (len > _billSetting.PrintPaperWidth / printType)
                            {
                                if (orderDish.Memo.Count == 1)
                                {
                                    vctTemp.Add(new PrintString(szTemp + szTemp2, _zbillSetting.DetailSize));
                                    break;
                                }
                                else
                                {
                                    vctTemp.Add(new PrintString(szTemp, _zbillSetting.DetailSize));
                                    szTemp = "     " + szTemp2;
                                }
                            }
                            else
                            {
                                szTemp += szTemp2;
                            }
                            i++;
                            // The joined line is printed once i reaches the number of unpriced
                            // memos, which happens straight after the last one, even if priced
                            // memos follow.
                            if (i == orderDish.Memo.Where(d => d.NumPriceAdd == 0).Count())
                            {
                                vctTemp.Add(new PrintString(szTemp, _zbillSetting.DetailSize));
                            }
                        }
                        else
                        {
                            szTemp1 = string.Empty;
                            if (_zbillSetting.Name)
                            {
                                // A priced memo's label is "做法:" plus its text. It goes through
                                // the same column-or-own-line choice as the dish name, which
                                // resets szName and curNameFlag for this row.
                                szTemp2 = "做法:" + memo.VchPrintMemo;
                                if (Encoding.Default.GetByteCount(szTemp2) > detailModel.DishNameLen)
                                {

                                    szName = string.Empty;

                                    if (_billSetting.PrintPaperWidth / printType < Encoding.Default.GetByteCount(szTemp2))//一点要大分割
                                    {
                                        string temp = string.Empty;
                                        for (int k = 0; k < szTemp2.Length; k++)
                                        {
                                            char axx = szTemp2[k];
                                            if (Encoding.Default.GetByteCount(temp + axx) > _billSetting.PrintPaperWidth / printType)
                                            {
                                                vctTemp.Add(new PrintString(temp, _zbillSetting.DetailSize));
                                                temp = axx.ToString();
                                            }
                                            else
                                            {
                                                temp += axx;
                                            }

                                            if (k == szTemp2.Length - 1)
                                            {
                                                if (!string.IsNullOrEmpty(temp))
                                                    vctTemp.Add(new PrintString(temp, _zbillSetting.DetailSize));
                                            }
                                        }
                                    }
                                    else
                                    {
                                        vctTemp.Add(new PrintString(szTemp2, _zbillSetting.DetailSize));
                                    }

                                    curNameFlag = false;
                                }
                                else
                                {
                                    szName = PrintString.PrintStrAlign(szTemp2, detailModel.DishNameLen, ContentAlignment.MiddleLeft);
                                    curNameFlag = true;
                                }

                            }
                            else
                            {
                                curNameFlag = false;
                            }



                            if (_zbillSetting.Num)
                            {
                                // Memo quantity is net of the memo's returns and carries no unit.
                                // With the label on its own line it spans QtyLen + DishNameLen,
                                // without the DetailSize 3 doubling used for the dish.
                                qty = (memo.NumNum - memo.NumBack).ToString(detailModel.PrtQtyFormat);
                                if (curNameFlag)
                                {
                                    qty = PrintString.PrintStrAlign(qty
                                        , detailModel.QtyLen, ContentAlignment.MiddleRight);
                                }
                                else
                                {
                                    qty = PrintString.PrintStrAlign(qty
                                        , detailModel.QtyLen + detailModel.DishNameLen, ContentAlignment.MiddleRight);
                                }

                            }
                            else
                            {
                                if (curNameFlag)
                                {
                                    qty = "".PadLeft(detailModel.QtyLen, ' ');
                                }
                                else
                                {
                                    qty = "".PadLeft(detailModel.QtyLen + detailModel.DishNameLen, ' ');
                                }
                            }

                            if (_zbillSetting.Price)
                            {
                                szTemp1 = memo.NumPriceAdd.ToString(detailModel.PrtPriceFormat);
                                price = PrintString.PrintStrAlign(szTemp1
                                    , detailModel.PriceLen, ContentAlignment.MiddleRight);
                            }
                            else
                            {
                                price = "".PadLeft(detailModel.PriceLen, ' ');
                            }

                            if (_zbillSetting.Amount)
                            {

                                // Memo amount is NumPriceAdd times net memo quantity, for example
                                // 2.00 × 3 = 6.00.
                                szTemp1 = (memo.NumPriceAdd * (memo.NumNum - memo.NumBack)).ToString(detailModel.PrtAmtFormat);
                                amt = PrintString.PrintStrAlign(szTemp1
                                    , detailModel.AmtLen, ContentAlignment.MiddleRight);
                            }
                            else
                            {
                                amt = "".PadLeft(detailModel.AmtLen, ' ');
                            }

                            // Memo rows are added without the width adjustment applied to the dish
                            // row.
                            szTemp1 = szName + qty + price + amt;
                            if (!string.IsNullOrEmpty(szTemp1))
                                vctTemp.Add(new PrintString(szTemp1, _zbillSetting.DetailSize));

                        }


                    }

                }

            }

            szTemp = string.Empty;

            if (_zbillSetting != null)
            {
                // A reason prints for gifted dishes and for fully returned ones, using the same
                // full-return test as the [退] tag. It also needs vch_reason to hold non-whitespace
                // text.
                if (_zbillSetting.OtherOperatorReason)//退菜或赠菜原因
                {
                    szTemp1 = string.Empty;
                    if (!string.IsNullOrWhiteSpace(orderDish.vch_reason) && (orderDish.ChPresentflag.Equals("Y", StringComparison.CurrentCultureIgnoreCase)
                        || (orderDish.NumBack > 0M && orderDish.NumNum - orderDish.NumBack <= 0M)))
                    {
                        szTemp1 = "原因：" + orderDish.vch_reason;
                        // A reason wider than the name column is printed on lines of its own. It
                        // is split only when wider than the full paper width, and the pieces are
                        // then cut at PrintPaperWidth / printType. A reason that fits the name
                        // column gets one unpadded line.
                        if (Encoding.Default.GetByteCount(szTemp1) > detailModel.DishNameLen)
                        {
                            szName = string.Empty;
                            if (_billSetting.PrintPaperWidth < Encoding.Default.GetByteCount(szTemp1))
                            {
                                string temp = string.Empty;
                                for (int j = 0; j < szTemp1.Length; j++)
                                {
                                    char axx = szTemp1[j];
                                    if (Encoding.Default.GetByteCount(temp + axx) > _billSetting.PrintPaperWidth / printType)
                                    {
                                        vctTemp.Add(new PrintString(temp, _zbillSetting.DetailSize));
                                        temp = axx.ToString();
                                    }
                                    else
                                    {
                                        temp += axx;
                                    }

                                    if (j == szTemp1.Length - 1)
                                    {
                                        if (!string.IsNullOrEmpty(temp))
                                            vctTemp.Add(new PrintString(temp, _zbillSetting.DetailSize));
                                    }
                                }
                            }
                            else
                            {
                                vctTemp.Add(new PrintString(szTemp1, _zbillSetting.DetailSize));
                            }
                        }
                        else
                        {
                            vctTemp.Add(new PrintString(szTemp1, _zbillSetting.DetailSize));
                        }
                    }
                }
            }

            // Lines come out in order: name lines when the name did not fit the column, the
            // numeric row, the discount line, the VchEnglish line, memo lines, then the reason.
            return vctTemp;
        }
    }
}
