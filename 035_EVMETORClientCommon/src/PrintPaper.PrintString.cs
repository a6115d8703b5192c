/*
 * Turns one ordered dish, or a list of dishes, into the PrintString rows of a receipt's detail
 * section, with each part switched on or off by flags on the bill settings. PrintAtOnceOrderRow
 * builds one dish's rows in a fixed order: the tagged name with its quantity, price and amount
 * columns, then an original-amount and discount line, then the English name, then the preparation
 * memos. Column widths come from the PrintDetailModel. Any line wider than the paper is split into
 * several rows, with width measured as an Encoding.Default byte count. PrintZOrderDishDetail works
 * on a copy of a dish list, filters it with the other bill settings, numbers the dishes it keeps,
 * builds each one's rows through PrintZAtOnceOrderRow and ends the section with a dashed rule.
 */
using EVMETOR.Core.Utils;
using EVMETOR.Hardware.Printer;
using EVMETOR.Middleware.Models.Pos;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;

namespace EVMETOR.Client.Common
{
    public partial class PrintPaper
    {
        /// <summary>
        /// 打印及时单菜品详情
        /// </summary>
        /// <param name="orderDish"></param>
        /// <param name="detailModel"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public List<PrintString> PrintAtOnceOrderRow(OrderDishModel orderDish, PrintDetailModel detailModel, int index, string orderType = "")
        {
            // Multiple is 2 only when DetailSize is 3, and later divides PrintPaperWidth so the
            // English name and memo lines fit when characters print at double size; a 48-wide
            // paper then allows 24.
            int Multiple = 1;
            if (_billSetting.DetailSize == 3)
            {
                Multiple = 2;
            }
            List<PrintString> detailList = new List<PrintString>();

            // isSameLine records whether the quantity, price and amount columns share a line with
            // the dish name, and so whether the quantity column must be widened to stand in for
            // the name column.
            bool isSameLine = true;

            // The four strings hold the name, quantity, price and amount columns of the main row;
            // they are reused later for the discount line and for surcharged memo rows.
            string firstChar = string.Empty;
            string secondChar = string.Empty;
            string thirdChar = string.Empty;
            string fouchChar = string.Empty;

            string dishName = string.Empty;

            string tmpChar = string.Empty;

            if (_billSetting.Name)
            {
                // dishName keeps the padded name only when it fits its column; it is cleared below
                // if the name goes on rows of its own, so the joined row then starts with the
                // quantity.
                dishName = orderDish.ChDishName;
                firstChar += dishName;
                //是否打印赠，换，兑，折扣符号 
                if (_billSetting.PresentFlag)
                {
                    // Only a gifted dish that is neither an exchange nor a redemption gets the
                    // "[赠]" tag; those two cases are tagged "[换]" and "[兑]" further down.
                    if ("Y".Equals(orderDish.ChPresentflag)
                        && orderDish.ChDishflag != "Y"
                        && orderDish.ChMcountflag != "C")
                    {
                        // Every tag is prepended, so the last one applied is leftmost; a gifted
                        // dish also marked as coupon becomes "[券][赠]name", and the index added
                        // last gives "3.[券][赠]name".
                        firstChar = "[赠]" + firstChar;
                        if (_billSetting.PrebackReason)//赠送原因（二维码赠菜）
                        {
                        }
                    }
                }
                if (_billSetting.SepPriceFlag)
                {
                    // A null or blank special flag becomes an empty string, and the flag is
                    // upper-cased, so "y" and "p" also match.
                    var IsSpecialflag = string.IsNullOrWhiteSpace(orderDish.ChSpecialflag) ? "" : orderDish.ChSpecialflag.ToUpper();
                    if (new string[] { "Y", "P" }.Contains(IsSpecialflag) && orderDish.ChSpecialflagM != "Y")
                    {
                        firstChar = "[特]" + firstChar;
                    }
                }
                if (_billSetting.ReturmFoodFlag && _billSetting.PrintBackDish)
                {
                    // The return tag covers both forms of a returned line: a negative ordered
                    // quantity with nothing returned, or a returned quantity with the ordered
                    // quantity at zero.
                    if ((orderDish.NumBack == 0 && orderDish.NumNum < 0) || (orderDish.NumBack > 0 && orderDish.NumNum == 0))
                    {
                        firstChar = "[退]" + firstChar;
                    }
                }
                if (_billSetting.CouponFlag)
                {
                    if ("Y".Equals(orderDish.ChFaviurable))
                    {
                        firstChar = "[券]" + firstChar;
                    }
                }
                if (_billSetting.DisAllowanceFlag)
                {
                    // Allowance dishes that are exchanges are left out here because they get the
                    // "[换]" tag instead; ChConsult "Y" selects "[惠]", and any other value selects
                    // "[让]".
                    if ("Y".Equals(orderDish.ChAllowanceflag) && !"Y".Equals(orderDish.ChDishflag))
                    {
                        if (orderDish.ChConsult == "Y")
                        {
                            firstChar = "[惠]" + firstChar;
                        }
                        else
                        {
                            firstChar = "[让]" + firstChar;
                        }

                    }
                }
                if (_billSetting.DiscountFlag)
                {
                    // The asterisk is added unless ChConsult is "0" or "2" with an empty
                    // ProjectName, and it is always added when IntDiscount is below 100; for
                    // example, ChConsult "1" with IntDiscount 100 still gets it.
                    if (((orderDish.ChConsult == "0" || orderDish.ChConsult == "2") && string.IsNullOrEmpty(orderDish.ProjectName)) == false
                                || orderDish.IntDiscount < 100)
                    {
                        firstChar = "*" + firstChar;
                    }
                    if (orderDish.ChConsult == "2")
                    {
                        firstChar = "[特]" + firstChar;
                    }

                }
                if (_billSetting.SuitFoodFlag)
                {
                    // "P" marks the main dish of a set and "Y" a dish inside the set, following
                    // the inline notes.
                    if ("P".Equals(orderDish.ChSuitflag))//主（套餐中看的的标识）
                    {
                        firstChar = "[主]" + firstChar;
                    }
                    if ("Y".Equals(orderDish.ChSuitflag))//套（子菜）
                    {
                        firstChar = "[套]" + firstChar;
                    }
                }
                if (_billSetting.DishFlag)
                {
                    if ("Y".Equals(orderDish.ChAllowanceflag) && orderDish.ChDishflag == "Y")
                    {
                        firstChar = "[换]" + firstChar;
                    }
                }
                if (_billSetting.ExchangeFlag)
                {
                    if ("Y".Equals(orderDish.ChPresentflag) && orderDish.ChMcountflag == "C")
                    {
                        firstChar = "[兑]" + firstChar;
                    }
                }
                if (!string.IsNullOrEmpty(orderDish.VchSpec))
                {
                    if (!string.IsNullOrEmpty(orderDish.VchSpec))
                    {
                        // The trimmed spec is appended after the tags and the name, so it ends up
                        // at the right end of the text.
                        firstChar = firstChar + "(" + orderDish.VchSpec.Trim() + ")";
                    }
                }
                if (_billSetting.ThisBillNo)
                {
                    // The running index is prepended last, so it stays in front of every tag.
                    firstChar = index + "." + firstChar;
                }

                // A tagged name longer than DishNameLen leaves the column layout: it prints on
                // rows of its own, and the figures follow on a separate row.
                if (Encoding.Default.GetByteCount(firstChar) > detailModel.DishNameLen)
                {
                    dishName = string.Empty;
                    // Double-size rows (DetailSize 3) hold half as many bytes, so a 48-byte paper
                    // allows 24 per line.
                    int printwidth = _billSetting.DetailSize == 3 ? _billSetting.PrintPaperWidth / 2 : _billSetting.PrintPaperWidth;
                    if (printwidth < Encoding.Default.GetByteCount(firstChar))
                    {
                        tmpChar = string.Empty;
                        // This is a greedy split. Characters are added until the next one would
                        // pass the width; the piece is then emitted and a new one starts with that
                        // character, and the final piece is emitted at the last index. For width
                        // 10 and a 14-byte ASCII name, the rows are 10 and 4 bytes.
                        for (int i = 0; i < firstChar.Length; i++)
                        {
                            var currentChar = firstChar[i];
                            if (Encoding.Default.GetByteCount(tmpChar + currentChar) > printwidth)
                            {
                                detailList.Add(new PrintString(tmpChar, _billSetting.DetailSize));
                                tmpChar = currentChar.ToString();
                            }
                            else
                            {
                                tmpChar += currentChar;
                            }

                            if (i == firstChar.Length - 1)
                            {
                                if (!string.IsNullOrEmpty(tmpChar))
                                {
                                    detailList.Add(new PrintString(tmpChar, _billSetting.DetailSize));
                                }
                            }
                        }
                    }
                    else
                    {
                        detailList.Add(new PrintString(firstChar, _billSetting.DetailSize));
                    }

                    isSameLine = false;
                }
                else
                {
                    // A name that fits is padded on the right to DishNameLen, so the next columns
                    // start at the same position on every row.
                    dishName = PrintString.PrintStrAlign(firstChar, detailModel.DishNameLen, ContentAlignment.MiddleLeft);
                    isSameLine = true;
                }
            }
            else
            {
                // Without a name column, the quantity column is widened to cover the name's width.
                isSameLine = false;
            }
 
            string plusQty = string.Empty;
            // qtyLen is a local copy, so the shrink below affects only this dish.
            int qtyLen = detailModel.QtyLen;
            //数量
            if (_billSetting.UnitNo)
            {
                if (orderDish.Dish.Unit != null)
                {
                    if (!string.IsNullOrEmpty(orderDish.Dish.Unit.UnitName))
                    {
                        // The unit name is appended to the quantity with its outer spaces trimmed,
                        // directly after the number and with no separator.
                        plusQty = orderDish.Dish.Unit.UnitName;
                        // In double size the qty column is shrunk by the unit length, but never
                        // below 4, since QtyLen minus the unit below 3 resets it to 4. The shrunk
                        // width applies to this row only.
                        if (_billSetting.DetailSize == 3)
                            qtyLen = detailModel.QtyLen - plusQty.Length < 3 ? 4 : (detailModel.QtyLen - plusQty.Length);
                            
                    }
                }
            }
            if (_billSetting.Num)
            {
                var plusNumStr = "";
                decimal plusNum;
                //可以让后厨执行 减菜默认打印 退菜数量
                if (_billSetting.PrintBackDish && orderDish.NumNum != 0)
                {
                    // When returned dishes are printed and the ordered quantity is not zero, the
                    // raw NumNum is shown; otherwise the net NumNum minus NumBack is shown, so 3
                    // ordered with 1 returned prints 2.
                    plusNum = orderDish.NumNum;
                    plusNumStr = plusNum.ToString(detailModel.PrtQtyFormat);
                }
                else
                {
                    plusNum = orderDish.NumNum - orderDish.NumBack;
                    plusNumStr = plusNum.ToString(detailModel.PrtQtyFormat);
                }
                plusNumStr = plusNumStr + plusQty.TrimStart(' ').TrimEnd(' ');
                if (isSameLine)
                {
                    secondChar = PrintString.PrintStrAlign(plusNumStr, qtyLen, ContentAlignment.MiddleRight);
                }
                else
                {
                    // When the name sits on its own rows, the quantity is right-aligned across the
                    // name and quantity widths together, with the name width doubled at double
                    // size, so the figure still ends where the quantity column ends.
                    secondChar = PrintString.PrintStrAlign(plusNumStr, qtyLen+ (_billSetting.DetailSize == 3 ? detailModel.DishNameLen * 2 : detailModel.DishNameLen), ContentAlignment.MiddleRight);
                }
            }
            else
            {
                if (isSameLine)
                {
                    // Blank padding keeps the price and amount columns in place when the quantity
                    // is not printed.
                    secondChar = "".PadLeft(qtyLen, ' ');
                }
                else
                {
                    secondChar = "".PadLeft(qtyLen + detailModel.DishNameLen, ' ');
                }
            }
            //价格
            if (_billSetting.Price)
            {
                //a.加价
                //c.临时菜：存的是改价后的原价
                if (orderDish.NumChangamt > 0)
                {
                    // A positive NumChangamt switches price and amount to the values that include
                    // set surcharges; the inline notes name price increases and temporary dishes
                    // as such cases.
                    var plusPriceWithSuit = orderDish.NumPerPriceAddSuit;
                    thirdChar = PrintString.PrintStrAlign(plusPriceWithSuit.ToString(detailModel.PrtPriceFormat), detailModel.PriceLen, ContentAlignment.MiddleRight);
                }
                else
                {
                    var price = orderDish.NumPrice;
                    thirdChar = PrintString.PrintStrAlign(price.ToString(detailModel.PrtPriceFormat), detailModel.PriceLen, ContentAlignment.MiddleRight);
                }

            }
            else
            {
                thirdChar = "".PadLeft(detailModel.PriceLen, ' ');
            }
            //金额
            if (_billSetting.Amount)
            {
                if (orderDish.NumChangamt > 0)
                {
                    var amtWithSuit = orderDish.NumPriceAddSuit;
                    fouchChar = PrintString.PrintStrAlign(amtWithSuit.ToString(detailModel.PrtAmtFormat), detailModel.AmtLen, ContentAlignment.MiddleRight);
                }
                else
                {
                    decimal num = 0;
                    //可以让后厨执行 减菜默认打印 退菜数量
                    if (_billSetting.PrintBackDish && orderDish.NumNum != 0)
                    {
                        // The quantity choice matches the quantity column, so the amount agrees
                        // with the printed quantity: 2 net at 12.50 gives 25.00.
                        num = orderDish.NumNum * orderDish.NumPrice;
                    }
                    else
                    {                       
                        num = (orderDish.NumNum - orderDish.NumBack) * orderDish.NumPrice;
                    }
                    // Memo surcharges are added into the dish amount only when memos are not
                    // printed; with TechMemo on, each surcharged memo shows its own amount on its
                    // own row below.
                    if(!_billSetting.TechMemo)
                        num += orderDish.NumPriceAdd;
                    fouchChar = PrintString.PrintStrAlign(num.ToString(detailModel.PrtAmtFormat), detailModel.AmtLen, ContentAlignment.MiddleRight);
                }
            }
            else
            {
                fouchChar = "".PadLeft(detailModel.AmtLen, ' ');
            }
            // The row is joined from the four columns; dishName is empty when the name was printed
            // on separate rows.
            firstChar = dishName + secondChar + thirdChar + fouchChar;
            string tempFirstCharPart1, tmpBlankChars;
            int currentWidth;
            if (!string.IsNullOrEmpty(firstChar))
            {
                int printwidth = _billSetting.DetailSize == 3 ? _billSetting.PrintPaperWidth / 2 : _billSetting.PrintPaperWidth;
                if (printwidth < Encoding.Default.GetByteCount(firstChar))
                {
                    // When there is no name column and the row overflows, the quantity's leading
                    // padding is rebuilt so the row is exactly the paper width, right-aligned;
                    // width 32 with 20 bytes of figures gets 12 spaces. If the figures alone
                    // exceed the width, no padding is added.
                    if (dishName == "" && secondChar.StartsWith(" "))
                    {
                        tempFirstCharPart1 = secondChar.TrimStart(' ') + thirdChar + fouchChar;
                        currentWidth = printwidth - Encoding.Default.GetByteCount(tempFirstCharPart1);
                        if (currentWidth < 0)
                        {
                            currentWidth = 0;
                        }
                        tmpBlankChars = "".PadLeft(currentWidth, ' ');
                        firstChar = dishName + tmpBlankChars + secondChar.TrimStart(' ') + thirdChar + fouchChar;
                    }
                    // An overflowing row is passed to PrintString with the full paper width as
                    // well as the size.
                    detailList.Add(new PrintString(firstChar, _billSetting.PrintPaperWidth, _billSetting.DetailSize));
                }
                else
                {
                    detailList.Add(new PrintString(firstChar, _billSetting.DetailSize));
                }
            }
            // The column strings are cleared so the second line (original amount, discount,
            // discounted amount) starts empty and any disabled part stays out of it.
            secondChar = string.Empty;
            thirdChar = string.Empty;
            fouchChar = string.Empty;

            string currentIndex = string.Empty;

            if (_billSetting.OrgAmount)
            {
                // Orders whose type contains the marker text tested here show NumPrice as the
                // original amount; other orders show quantity times NumPriceOrg1, or NumPriceOrg
                // when that is null, so 2 × 15.00 gives 30.00.
                if (orderType.Contains("口碑"))
                {
                    if (_billSetting.PrintBackDish && orderDish.NumNum != 0)
                    {
                        currentIndex = "原价额:" + (orderDish.NumPrice).ToString(detailModel.PrtAmtFormat) + " ";
                    }
                    else
                    {
                        currentIndex = "原价额:" + (orderDish.NumPrice).ToString(detailModel.PrtAmtFormat) + " ";
                    }
                }
                else
                {
                    // The quantity follows the same returned-dish rule as the main row.
                    if (_billSetting.PrintBackDish && orderDish.NumNum != 0)
                    {
                        currentIndex = "原价额:" + (orderDish.NumNum * (orderDish.NumPriceOrg1 ?? orderDish.NumPriceOrg)).ToString(detailModel.PrtAmtFormat) + " ";
                    }
                    else
                    {
                        currentIndex = "原价额:" + ((orderDish.NumNum - orderDish.NumBack) * (orderDish.NumPriceOrg1 ?? orderDish.NumPriceOrg)).ToString(detailModel.PrtAmtFormat) + " ";
                    }
                }
            }

            if (_billSetting.Discount)
            {
                if (orderType.Contains("口碑"))
                {
                    // For the marked order type, IntDiscount is shown as it is, without the price
                    // comparison below.
                    secondChar = "折扣:" + orderDish.IntDiscount.ToString() + "%";
                }
                else
                {
                    // A changed price on a dish that is not inside a set yields a rate from the
                    // price ratio; a following IntDiscount below 100 replaces that text, so an
                    // explicit discount wins.
                    if (orderDish.NumPriceOrg != orderDish.NumPrice && orderDish.ChSuitflag != "Y")
                    {
                        // The rate is truncated, not rounded. For example, NumPrice 8.5 over
                        // NumPriceOrg 10 gives 85%. NumPriceOrg1 == 0 or NumPriceOrg == 0 forces
                        // 100%.
                        secondChar = orderDish.NumPriceOrg1 == 0 || orderDish.NumPriceOrg == 0 ? "折扣:100%" : ("折扣:" + ((int)(orderDish.NumPrice * 100 / orderDish.NumPriceOrg)).ToString() + "% ");
                    }
                    //不判断改价需求单修改为判断 “折扣”
                    if (orderDish.IntDiscount < 100 && orderDish.ChSuitflag != "Y")
                    {
                        secondChar = "折扣:" + orderDish.IntDiscount.ToString() + "%";
                    }
                }
            }

            if (_billSetting.DiscountAmount)
            {
                // No discounted amount is printed when IntDiscount is 0 or 100, or for dishes
                // inside a set.
                if (orderDish.IntDiscount != 0 && orderDish.IntDiscount != 100 && orderDish.ChSuitflag != "Y")
                {
                    if (_billSetting.PrintBackDish && orderDish.NumNum != 0)
                    {
                        // The amount is price times rate times quantity, divided by 100: 20.00 at
                        // 80% for a quantity of 2 gives 32.00.
                        thirdChar = "折后额:" + (orderDish.NumPrice * (decimal)orderDish.IntDiscount * orderDish.NumNum / 100).ToString(detailModel.DiscountAmtFormat) + " ";
                    }
                    else
                    {
                        thirdChar = "折后额:" + (orderDish.NumPrice * (decimal)orderDish.IntDiscount * (orderDish.NumNum - orderDish.NumBack) / 100).ToString(detailModel.DiscountAmtFormat) + " ";
                    }
                }
            }

            // The three parts are joined into one line. If it is wider than the paper, it is split
            // with the same greedy rule as the name; nothing is added when all three parts are
            // empty.
            firstChar = currentIndex + secondChar + thirdChar;
            if (!string.IsNullOrEmpty(firstChar))
            {
                int printwidth = _billSetting.DetailSize == 3 ? _billSetting.PrintPaperWidth / 2 : _billSetting.PrintPaperWidth;
                if (printwidth < Encoding.Default.GetByteCount(firstChar))
                {
                    tmpChar = string.Empty;
                    for (int i = 0; i < firstChar.Length; i++)
                    {
                        var currentChar = firstChar[i];
                        if (Encoding.Default.GetByteCount(tmpChar + currentChar) > printwidth)
                        {
                            detailList.Add(new PrintString(tmpChar, _billSetting.DetailSize));
                            tmpChar = currentChar.ToString();
                        }
                        else
                        {
                            tmpChar += currentChar;
                        }

                        if (i == firstChar.Length - 1)
                        {
                            if (!string.IsNullOrEmpty(tmpChar))
                            {
                                detailList.Add(new PrintString(tmpChar, _billSetting.DetailSize));
                            }
                        }
                    }
                }
                else
                {
                    detailList.Add(new PrintString(firstChar, _billSetting.DetailSize));
                }

            }

            if (_billSetting.ChineseName)
            {
                if (!string.IsNullOrEmpty(orderDish.Dish.VchEnglish))
                {
                    // The English name is padded to the paper width, halved at double size, and is
                    // added without a size, unlike the other rows.
                    firstChar = PrintString.PrintStrAlign(orderDish.Dish.VchEnglish.Trim(), _billSetting.PrintPaperWidth / Multiple, ContentAlignment.MiddleLeft);
                    if (_billSetting.TruncateBill)
                    {
                        // With TruncateBill, a name wider than the paper is cut to at most
                        // PrintPaperWidth characters; otherwise it is left whole.
                        if (_billSetting.PrintPaperWidth < Encoding.Default.GetByteCount(firstChar))
                        {
                            firstChar = firstChar.Substring(0, Math.Min(_billSetting.PrintPaperWidth, firstChar.Length));
                        }
                    }
                    detailList.Add(new PrintString(firstChar));
                }
            }
            firstChar = string.Empty;
            if (_billSetting.TechMemo)
            {
                // Memos without a surcharge are gathered after a "做法:" label into shared lines,
                // each ended by ";". Memos with a surcharge become full rows with their own
                // quantity, price and amount.
                if (orderDish.Memo.Count > 0)
                {
                    int currentMemoNum = 0;
                    foreach (var memo in orderDish.Memo)
                    {
                        var tmp = string.Empty;
                        // The label is set only while no surcharge-free memo has been handled yet,
                        // since currentMemoNum counts only those memos.
                        if (currentMemoNum == 0)
                        {
                            firstChar = "做法:";
                        }
                        if (memo.NumPriceAdd == 0)
                        {
                            tmp = memo.VchPrintMemo + ";";
                            var len = Encoding.Default.GetByteCount(firstChar + tmp);

                            // When the next memo would pass the paper width, the current line is
                            // emitted and the memo starts a new line indented by five spaces. A
                            // dish with a single memo prints it whole and stops.
                            if (len > _billSetting.PrintPaperWidth / Multiple)
                            {
                                if (orderDish.Memo.Count == 1)
                                {
                                    detailList.Add(new PrintString(firstChar + tmp, _billSetting.DetailSize));
                                    break;
                                }
                                else
                                {
                                    detailList.Add(new PrintString(firstChar, _billSetting.DetailSize));
                                    firstChar = "     " + tmp;
                                }

                            }
                            else
                            {
                                firstChar += tmp;
                            }
                            currentMemoNum++;
                            // The gathered line is emitted once the last surcharge-free memo has
                            // been handled; comparing against the count of such memos keeps
                            // surcharged memos out of the tally.
                            if(currentMemoNum == orderDish.Memo.Where(d => d.NumPriceAdd == 0).Count())
                            {
                                detailList.Add(new PrintString(firstChar , _billSetting.DetailSize));
                            }
                        }
                        else
                        {
                            string detail = "";
                            if (_billSetting.Name)
                            {
                                // A surcharged memo is laid out like a dish row: its "做法:" text
                                // takes the name column and follows the same fit-or-wrap rule.
                                tmp ="做法:" + memo.VchPrintMemo;
                                if (Encoding.Default.GetByteCount(tmp) > detailModel.DishNameLen)
                                {
                                    dishName = string.Empty;
                                    if (_billSetting.PrintPaperWidth / Multiple < Encoding.Default.GetByteCount(tmp))
                                    {
                                        tmpChar = string.Empty;
                                        for (int i = 0; i < tmp.Length; i++)
                                        {
                                            var currentChar = tmp[i];
                                            if (Encoding.Default.GetByteCount(tmpChar + currentChar) > _billSetting.PrintPaperWidth / Multiple)
                                            {
                                                detailList.Add(new PrintString(tmpChar, _billSetting.DetailSize));
                                                tmpChar = currentChar.ToString();
                                            }
                                            else
                                            {
                                                tmpChar += currentChar;
                                            }

                                            if (i == tmp.Length - 1)
                                            {
                                                if (!string.IsNullOrEmpty(tmpChar))
                                                {
                                                    detailList.Add(new PrintString(tmpChar, _billSetting.DetailSize));
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        detailList.Add(new PrintString(tmp, _billSetting.DetailSize));
                                    }
                                    isSameLine = false;
                                }
                                else
                                {
                                    dishName = PrintString.PrintStrAlign(tmp, detailModel.DishNameLen, ContentAlignment.MiddleLeft);
                                    isSameLine = true;
                                }
                            }
                            else
                            {
                                isSameLine = false;
                            }

                            if (_billSetting.Num)
                            {
                                // Memo quantity is always net of returns, without the
                                // PrintBackDish choice that the dish row uses.
                                decimal plusNum = (memo.NumNum - memo.NumBack);
                                var plusNumStr = plusNum.ToString(detailModel.PrtQtyFormat);
                                
                                if (isSameLine)
                                {
                                    secondChar = PrintString.PrintStrAlign(plusNumStr, detailModel.QtyLen, ContentAlignment.MiddleRight);
                                }
                                else
                                {
                                    secondChar = PrintString.PrintStrAlign(plusNumStr, detailModel.QtyLen+ detailModel.DishNameLen, ContentAlignment.MiddleRight);
                                }
                            }
                            else
                            {
                                if (isSameLine)
                                {
                                    secondChar = "".PadLeft(detailModel.QtyLen, ' ');
                                }
                                else
                                {
                                    secondChar = "".PadLeft(detailModel.QtyLen + detailModel.DishNameLen, ' ');
                                }
                            }
                            if (_billSetting.Price)
                            {
                                var plusPrice = memo.NumPriceAdd;
                                thirdChar = PrintString.PrintStrAlign(plusPrice.ToString(detailModel.PrtPriceFormat), detailModel.PriceLen, ContentAlignment.MiddleRight);
                            }
                            else
                            {
                                thirdChar = "".PadLeft(detailModel.PriceLen, ' ');
                            }

                            if (_billSetting.Amount)
                            {
                                // The memo amount is the surcharge times the net memo quantity:
                                // 2.00 for 3 ordered with 1 returned gives 4.00.
                                var num = memo.NumPriceAdd * (memo.NumNum - memo.NumBack);
                                fouchChar = PrintString.PrintStrAlign(num.ToString(detailModel.PrtAmtFormat), detailModel.AmtLen, ContentAlignment.MiddleRight);
                            }
                            else
                            {
                                fouchChar = "".PadLeft(detailModel.AmtLen, ' ');
                            }

                            detail = dishName + secondChar + thirdChar + fouchChar;
                            if (!string.IsNullOrEmpty(detail))
                            {
                                detailList.Add(new PrintString(detail, _billSetting.DetailSize));
                            }
                        }
                    }
                }
            }
            return detailList;
        }
        /// <summary>
        /// Builds the detail rows for a whole dish list under _zbillSetting. An empty list returns
        /// an empty list, with no dashed rule.
        /// </summary>
        public List<PrintString> PrintZOrderDishDetail(List<OrderDishModel> listDetail, PrintDetailModel detailModel)
        {
            var printStringList = new List<PrintString>();

            if (listDetail.Count <= 0)
                return printStringList;
            List<OrderDishModel> originalDetail = new List<OrderDishModel>();
            // The list is copied through a serialize and deserialize round trip, so the rows are
            // built from a separate copy of the dish objects.
            var bytes = SerializationHelper.SerializeObjectToBytes(listDetail);
            var model = SerializationHelper.DeserializeObjectFromBytes<List<OrderDishModel>>(bytes);
            originalDetail = model.ToList();
            var printIndex = 0;
            foreach (var orderDish in originalDetail)
            {
                // Fully returned dishes, with nothing left and something returned, are dropped
                // unless PrintBackDish is set in _zbillSetting.
                if (!_zbillSetting.PrintBackDish && orderDish.NumNum - orderDish.NumBack == 0 && orderDish.NumBack > 0)
                {
                    continue;
                }

                // When SuitFoodFormat is 0, the dishes inside a set are hidden.
                if (_zbillSetting.SuitFoodFormat == 0 && "Y".Equals(orderDish.ChSuitflag))
                {
                    continue;
                }
                // printIndex counts only the dishes that are printed, so skipped dishes leave no
                // gaps in the numbering.
                printIndex++;
                List<PrintString> orderDetailRows = PrintZAtOnceOrderRow(orderDish, detailModel, printIndex);
                foreach (PrintString row in orderDetailRows)
                {
                    printStringList.Add(row);
                }
            }
            // The closing rule is as long as _billSetting.PrintPaperWidth, clamped to zero when
            // that is negative.
            printStringList.Add(new PrintString("".PadLeft(_billSetting.PrintPaperWidth < 0 ? 0 : _billSetting.PrintPaperWidth, '-')));

            return printStringList;

        }
    }
}
