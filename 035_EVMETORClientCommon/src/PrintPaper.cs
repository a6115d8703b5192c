/*
 * Builds the rows of a printed receipt or bill as PrintString lists, sized to the paper width in
 * the bill settings. The header methods put a left and a right text on one row when both fit, and
 * otherwise give each its own wrapped rows. AutoLineFeedByLen and SplitByLen break text into rows
 * by byte count under Encoding.Default, which serves as the column width. PrintOrderDishDetail
 * tidies the dish memos, works on a copy of the dishes, can add rows for returned dishes and merge
 * equal dishes, and then prints either one total per category or one block per dish. The header
 * methods add to the caller's list, while the title and detail methods return a new list.
 */
using EVMETOR.Core.Utils;
using EVMETOR.Hardware.Printer;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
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
        /// Printer whose IsWindowPrinter and isHzPrinter flags go into every extra-large row that
        /// AutoLineFeedByLen builds.
        /// </summary>
        private PosPrint _myPrter;
        /// <summary>
        /// Supplies PrintPaperWidth and every print flag read below, so it must not be null when
        /// any method here runs.
        /// </summary>
        private EVMETOR.Middleware.Models.Sys.SysSettingModel.BillSettingModel _billSetting = null;
        /// <summary>
        /// Stays null when the two-argument constructor is used.
        /// </summary>
        private EVMETOR.Middleware.Models.Sys.SysSettingModel.ZBillSettingModel _zbillSetting = null;

        /// <summary>
        /// Builds a printer for bills only, leaving the Z-bill settings null.
        /// </summary>
        public PrintPaper(PosPrint myPrter, EVMETOR.Middleware.Models.Sys.SysSettingModel.BillSettingModel billSetting)
        {
            _myPrter = myPrter;
            _billSetting = billSetting;
        }

        /// <summary>
        /// 单据帐单打印类
        /// </summary>
        /// <param name="myPrter"></param>
        /// <param name="billSetting"></param>
        /// <param name="zbillSetting"></param>
        public PrintPaper(PosPrint myPrter, EVMETOR.Middleware.Models.Sys.SysSettingModel.BillSettingModel billSetting, EVMETOR.Middleware.Models.Sys.SysSettingModel.ZBillSettingModel zbillSetting)
        {
            _myPrter = myPrter;
            _zbillSetting = zbillSetting;
            _billSetting = billSetting;
        }

        /// <summary>
        /// 多个Label居中显示
        /// </summary>
        /// <param name="listPrtStr"></param>
        /// <param name="leftStr"></param>
        /// <param name="rightStr"></param>
        /// <param name="size">1 小  2 大 3  特大</param>
        /// <returns></returns>
        public bool PrintHeaderDetail(List<PrintString> listPrtStr, string leftStr, string rightStr, int size = 1)
        {
            // A null or empty value becomes "" and anything else is trimmed, so the checks below
            // only need to compare against string.Empty.
            leftStr = string.IsNullOrEmpty(leftStr) ? "" : leftStr.ToString().Trim();
            rightStr = string.IsNullOrEmpty(rightStr) ? "" : rightStr.ToString().Trim();

            //两个值都有值的情况下
            if (leftStr != string.Empty && rightStr != string.Empty)
            {
                // Extra-large text (size 3) takes twice the width per character, so the usable
                // width is halved before it is compared with the byte count.
                double maxByteCount = 1;
                if (size == 3)
                {
                    maxByteCount = 2;
                }
                //换行打印队列
                if (_billSetting.PrintPaperWidth / maxByteCount > Encoding.Default.GetByteCount(leftStr + rightStr))
                {
                    // Pads the gap so the right text ends one column short of the width; e.g.
                    // width 32, size 1, "Total" + "12.50" is 10 bytes, so 32 - 1 - 10 = 21 spaces
                    // and the row is 31 bytes.
                    listPrtStr.Add(new PrintString(leftStr + " ".PadLeft((int)(_billSetting.PrintPaperWidth / maxByteCount) - 1 - Encoding.Default.GetByteCount(leftStr + rightStr)) + rightStr, size));
                }
                else //居中
                {
                    // When the pair does not fit, the right text is output first and the left text
                    // second, each wrapped by GetPrintString at the full paper width rather than
                    // the halved one.
                    listPrtStr.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, rightStr, size));
                    listPrtStr.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, leftStr, size));

                }
            }
            else if (leftStr != string.Empty)
            {
                // Only one side has text, so it is wrapped alone and no padding is needed.
                listPrtStr.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, leftStr, size));

            }
            else if (rightStr != string.Empty)
            {
                listPrtStr.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, rightStr, size));
            }

            // The result is true on every path, including when both texts are empty and nothing is
            // added.
            return true;
        }

        /// <summary>
        /// 单据帐单打印
        /// </summary>
        public bool PrintZHeaderDetail(List<PrintString> listPrtStr, string leftStr, string rightStr, int size = 1)
        {
            leftStr = string.IsNullOrEmpty(leftStr) ? "" : leftStr.ToString().Trim();
            rightStr = string.IsNullOrEmpty(rightStr) ? "" : rightStr.ToString().Trim();

            //两个值都有值的情况下
            if (leftStr != string.Empty && rightStr != string.Empty)
            {
                double maxByteCount = 1;
                if (size == 3)
                {
                    maxByteCount = 2;
                }
                //换行打印队列
                if (_billSetting.PrintPaperWidth / maxByteCount > Encoding.Default.GetByteCount(leftStr + rightStr))
                {
                    // Uses the same steps and numbers as PrintHeaderDetail, including reading the
                    // width from _billSetting.
                    listPrtStr.Add(new PrintString(leftStr + " ".PadLeft((int)(_billSetting.PrintPaperWidth / maxByteCount) - 1 - Encoding.Default.GetByteCount(leftStr + rightStr)) + rightStr, size));
                }
                else //居中
                {
                    listPrtStr.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, rightStr, size));
                    listPrtStr.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, leftStr, size));

                }
            }
            else if (leftStr != string.Empty)
            {
                listPrtStr.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, leftStr, size));
            }
            else if (rightStr != string.Empty)
            {
                listPrtStr.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, rightStr, size));
            }

            return true;
        }

        /// <summary>               
        /// 按长度换行显示
        /// </summary>
        /// <param name="listPrtStr"></param>
        /// <param name="titlt"></param>
        /// <param name="titleValue"></param>
        /// <param name="maxByteCount"></param>
        /// <param name="size"></param>
        public void AutoLineFeedByLen(ref List<PrintString> listPrtStr, string titlt, string titleValue, int maxByteCount, bool isMart, int size)
        {
            // The wrap limit is halved for extra-large text by integer division (33 becomes 16),
            // but the full maxByteCount is still passed on when the rows are built.
            var maxByteCountTemp = maxByteCount;
            if (size == 3)
            {
                maxByteCountTemp = maxByteCount / 2;

            }

            //标题无其他扩展信息时候只打印指定标题
            if (string.IsNullOrEmpty(titleValue))
            {
                var topTemp = titlt;

                //特大字体
                if (size == 3)
                {

                    // Extra-large rows are built directly as one bold, left-aligned PrintString.
                    // Other sizes go through GetPrintString, which may split them.
                    listPrtStr.Add(new PrintString(titlt, maxByteCount, _myPrter.IsWindowPrinter, _myPrter.isHzPrinter, ContentAlignment.MiddleLeft, true, isMart, FontStyle.Bold));
                }
                else
                    listPrtStr.AddRange(PrintString.GetPrintString(maxByteCount, titlt, size));

            }
            else
            {
                // Walks the value one character at a time, with the title in front of the first
                // character. A character is added while the row stays within the limit, and
                // otherwise the row is printed and the character starts the next one; e.g. title
                // "Memo:" with limit 8 and value "abcdef" gives "Memo:abc" and then "def".
                var topTemp = string.Empty;
                var nRow = 0;
                char[] temp = titleValue.ToCharArray();
                foreach (var item in temp)
                {
                    string _tempString = string.Empty;
                    if (nRow == 0)
                    {
                        topTemp = titlt;
                        _tempString = item.ToString();
                    }
                    else
                    {
                        _tempString = item.ToString();
                    }
                    int nowByte = Encoding.Default.GetByteCount(topTemp + _tempString);
                    if (nowByte > maxByteCountTemp)
                    {
                        // A one-character value that overflows with the title is printed together
                        // with it instead of leaving the title alone on a row, and the break skips
                        // the final flush below so the row is not printed twice.
                        if (temp.Count() == 1)
                        {
                            //特大字体
                            if (size == 3)
                            {
                                listPrtStr.Add(new PrintString(topTemp + _tempString, maxByteCount, _myPrter.IsWindowPrinter, _myPrter.isHzPrinter, ContentAlignment.MiddleLeft, true, isMart, FontStyle.Bold));
                            }
                            else
                                listPrtStr.AddRange(PrintString.GetPrintString(maxByteCount, topTemp + _tempString, size));

                            break;
                        }
                        else
                        {
                            //特大字体
                            if (size == 3)
                            {
                                // When the title alone already fills the row on the first
                                // character, the title is printed by itself here.
                                listPrtStr.Add(new PrintString(topTemp, maxByteCount, _myPrter.IsWindowPrinter, _myPrter.isHzPrinter, ContentAlignment.MiddleLeft, true, isMart, FontStyle.Bold));
                            }
                            else
                                listPrtStr.AddRange(PrintString.GetPrintString(maxByteCount, topTemp, size));
                            // The overflowing character starts the new row without its own check,
                            // so a character wider than the limit still gets a row.
                            topTemp = _tempString;
                        }
                    }
                    else
                    {
                        topTemp = topTemp + _tempString;
                    }

                    nRow++;
                    // The last partial row is printed only here, once the final character has been
                    // handled.
                    if (nRow == temp.Count())
                    {
                        //特大字体
                        if (size == 3)
                        {
                            listPrtStr.Add(new PrintString(topTemp, maxByteCount, _myPrter.IsWindowPrinter, _myPrter.isHzPrinter, ContentAlignment.MiddleLeft, true, isMart, FontStyle.Bold));
                        }
                        else
                            listPrtStr.AddRange(PrintString.GetPrintString(maxByteCount, topTemp, size));
                    }

                }

            }

        }

        /// <summary>
        /// 收银单据打印改动 
        /// 每行的文字如果长度超过一定的长度，换行打印
        /// 6位英文换行
        /// </summary>
        /// <param name="str"></param>
        /// <param name="separatorCharNum"></param>
        public string[] SplitByLen(string str, int separatorCharNum)
        {
            // Null, empty, or short enough input comes back as a one-element array holding the
            // input unchanged, so a null input gives an array containing null.
            if (string.IsNullOrEmpty(str) || Encoding.Default.GetByteCount(str) <= separatorCharNum)
            {
                return new string[] { str };
            }
            string temp = str;
            List<string> listStr = new List<string>();
            // Each chunk takes as many characters as fit in the limit by byte count (at least one),
            // so with a limit of 12 a 30-byte Chinese string gives 3 rows of 6, 6 and 3 characters.
            while (temp.Length > 0)
            {
                //如果字符大于1行了
                int count = 1;
                // Each step encodes the whole prefix again, so the cost grows with the square of
                // the chunk length.
                while (count < temp.Length && Encoding.Default.GetByteCount(temp.Substring(0, count + 1)) <= separatorCharNum)
                {
                    count++;
                }

                string subString = temp.Substring(0, count);

                listStr.Add(subString);
                // Cuts the taken chunk off the front; the outer loop stops once every character is
                // in some chunk.
                temp = temp.Substring(count);

            }

            return listStr.ToArray();
        }

        /// <summary>
        /// 打印单头及单身
        /// </summary>
        /// <param name="detailModel"></param>
        /// <returns></returns>
        public List<PrintString> PrintDetailTitle(EVMETOR.Client.Common.PrintDetailModel detailModel)
        {
            // An empty header gives an empty list, with no separator line.
            List<PrintString> listPrtStr = new List<PrintString>();
            string titlt = detailModel.DetailHeaderInfo;
            //实物单头
            if (!string.IsNullOrEmpty(detailModel.DetailHeaderInfo))
            {
                listPrtStr.Add(new PrintString(titlt));
                // The dash line spans the paper width, and a negative width is treated as 0, which
                // gives an empty row.
                listPrtStr.Add(new PrintString("".PadLeft(_billSetting.PrintPaperWidth < 0 ? 0 : _billSetting.PrintPaperWidth, '-')));

            }

            return listPrtStr;

        }
        /// <summary>
        /// 打印帐单单头及单身
        /// </summary>
        /// <param name="detailModel"></param>
        /// <returns></returns>
        public List<PrintString> PrintZDetailTitle(EVMETOR.Client.Common.PrintDetailModel detailModel)
        {
            // Gives the same output as PrintDetailTitle and also reads the width from
            // _billSetting.
            List<PrintString> listPrtStr = new List<PrintString>();
            string titlt = detailModel.DetailHeaderInfo;
            //实物单头
            if (!string.IsNullOrEmpty(detailModel.DetailHeaderInfo))
            {
                listPrtStr.Add(new PrintString(titlt));
                listPrtStr.Add(new PrintString("".PadLeft(_billSetting.PrintPaperWidth < 0 ? 0 : _billSetting.PrintPaperWidth, '-')));

            }

            return listPrtStr;

        }
        /// <summary>
        /// 打印单身
        /// </summary>
        /// <param name="listDetail"></param>
        /// <param name="detailModel"></param>
        /// <returns></returns>
        public List<PrintString> PrintOrderDishDetail(List<OrderDishModel> listDetail, EVMETOR.Client.Common.PrintDetailModel detailModel, string orderType = "")
        {

            // An empty listDetail skips everything and returns this empty list, with no separator
            // row.
            List<PrintString> listPrtStr = new List<PrintString>();
            if (listDetail.Count > 0)
            {
                // The semicolons at the ends of DishMemo and of each memo's VchPrintMemo are
                // trimmed on the caller's own items before the copy, so the caller sees these
                // edits.
                listDetail.ForEach((d) =>
                {
                    if (!string.IsNullOrWhiteSpace(d.DishMemo))
                    {
                        d.DishMemo = d.DishMemo.Trim(new char[] { ';' });
                    }
                    if (d.Memo != null && d.Memo.Count > 0)
                    {
                        d.Memo.ToList().ForEach((m) =>
                        {
                            if (!string.IsNullOrWhiteSpace(m.VchPrintMemo))
                            {
                                m.VchPrintMemo = m.VchPrintMemo.Trim(new char[] { ';' });
                            }
                        });

                    }


                });

                List<OrderDishModel> listAll = new List<OrderDishModel>();//打印列表
                //深复制菜品
                byte[] bayListOrgin = SerializationHelper.SerializeObjectToBytes(listDetail);
                List<OrderDishModel> listNewGuid = SerializationHelper.DeserializeObjectFromBytes<List<OrderDishModel>>(bayListOrgin);

                //保存数据逐行打印(包括退菜)
                if (_billSetting.PrintBackDish)
                {
                    List<OrderDishModel> listBackDish = new List<OrderDishModel>();
                    // New rows get IntId values after the existing count; e.g. with 5 dishes of
                    // which 2 have returns, the added rows get 6 and 7.
                    int tempID = listNewGuid.Count;
                    foreach (var d in listNewGuid)
                    {
                        //存在退菜的数据走如下判断
                        if (d.NumNum > 0 && d.NumBack > 0)
                        {
                            tempID = tempID + 1;
                            // The returned quantity becomes its own row with a negative NumNum and
                            // no NumBack; e.g. 3 ordered with 1 returned leaves the original row
                            // as it is and adds a row with NumNum -1. Fields not set here, such as
                            // ChSuitflag, ChSpecialflag and ChFaviurable, keep the type's default
                            // values, which affects the merge key below.
                            OrderDishModel dNew = new OrderDishModel()
                            {
                                ChDishno = d.ChDishno.Trim(),
                                Dish = d.Dish,
                                IntId = tempID,
                                NumNum = -d.NumBack,
                                NumBack = 0,
                                NumPrice = d.NumPrice,
                                ChOrderstate = d.ChOrderstate,
                                ChAlreadypay = d.ChAlreadypay,
                                ChDishflag = d.ChDishflag,
                                ChSaveflag = d.ChSaveflag,
                                VchOperID = d.VchOperID,
                                VchSpec = (d.VchSpec == null ? "" : d.VchSpec),
                                NumPriceOrg = d.NumPriceOrg,
                                NumPriceOrg1 = (d.NumPriceOrg1 == null) ? 0 : d.NumPriceOrg1,
                                IntDiscount = d.IntDiscount,
                                IfPresent = d.IfPresent,
                                ChPresentflag = d.ChPresentflag,
                                ChMcountflag = d.ChMcountflag,
                            };
                            listBackDish.Add(dNew);
                        }
                    }

                    //将退菜的计入到待打印的列表当中
                    if (listBackDish != null && listBackDish.Count > 0)
                    {
                        // The new rows are added only after the loop ends, because adding to
                        // listNewGuid while it is being enumerated would throw
                        // InvalidOperationException.
                        foreach (var b in listBackDish)
                        {
                            listNewGuid.Add(b);
                        }
                    }
                }

                //合并相同菜品
                if (_billSetting.FoodAdd)
                {
                    // The first item of each group becomes the merged row and receives the summed
                    // NumNum and NumBack; e.g. two rows of one dish with 2 and 1 give one row with
                    // 3. A return row merges into its source only when all seven key fields match.
                    var resultListTest = listNewGuid.GroupBy(x => new { x.ChDishno, x.VchSpec, x.NumPrice, x.ChSuitflag, x.ChSpecialflag, x.ChPresentflag, x.ChFaviurable }) // 根据菜品编码+菜品规格进行分组
                             .Select(g => // 显示菜名，分别显示点菜量，退菜量，金额
                             {
                                 OrderDishModel order = g.FirstOrDefault();
                                 order.NumNum = g.Sum(x => x.NumNum);
                                 order.NumBack = g.Sum(x => x.NumBack);

                                 return order;
                             });

                    // ToList runs the lazy grouping once, so the summing into the first items
                    // happens exactly here.
                    listAll = resultListTest.ToList();
                }
                else
                {
                    // A new list over the same copied items, with no merging.
                    listAll = listNewGuid.ToList();
                }
                //序号
                var nIndex = 0;

                #region 当期选择的是类别汇总
                //当期选择的是类别汇总
                if (_billSetting.PrintClassNoSum)
                {

                    //计算菜品的总和
                    var listImg = listAll.Where(x => !"Y".Equals(x.ChSuitflag)).GroupBy(x => x.Dish.ChSeriesno).Select(g =>
                    {
                        // Set-menu children (ChSuitflag "Y") are left out and each category's
                        // amount is stored on its first item as the sum of (NumNum - NumBack) *
                        // NumPrice + NumPriceAdd; e.g. (2-0)*10+0 and (1-1)*8+0 give 20.
                        var data = g.FirstOrDefault();
                        data.NumAmount = g.Sum(o => (o.NumNum - o.NumBack) * o.NumPrice + o.NumPriceAdd);
                        return data;
                    }).ToList();

                    if (listImg != null && listImg.Count > 0)
                    {
                        foreach (var d in listImg)
                        {
                            // In this mode the number counts categories, not dishes.
                            nIndex++;
                            string strNum = d.Dish.ChSeriesName;
                            if (_billSetting.ThisBillNo)
                            {
                                // With ThisBillNo set, the category name gets its number in front,
                                // such as "1.Drinks".
                                strNum = nIndex + "." + strNum;
                            }
                            string _temp4 = d.NumAmount.ToString("0.00");

                            // The category name goes on the left and the amount on the right, at
                            // the configured DetailSize.
                            PrintHeaderDetail(listPrtStr, strNum, _temp4, _billSetting.DetailSize);

                        }
                        // The separator is added only when at least one category was printed.
                        listPrtStr.Add(new PrintString("".PadLeft(_billSetting.PrintPaperWidth < 0 ? 0 : _billSetting.PrintPaperWidth, '-')));
                        
                    }
                    // Category mode returns here, so no per-dish rows are printed in that mode.
                    return listPrtStr;


                }
                #endregion
                else
                {
                    //逐行打印
                    foreach (var d in listAll)
                    {
                        //不显示赠菜 
                        if (!_billSetting.PrintZeroPriceFood && d.NumPrice == 0)
                        {
                            // Dishes with a price of zero are hidden unless PrintZeroPriceFood is
                            // set.
                            continue;

                        }
                        //不显示退菜
                        if (!_billSetting.PrintBackDish && (d.NumNum - d.NumBack) == 0 && d.NumBack > 0)
                        {
                            // With return rows off, a dish that was returned in full (net 0 with
                            // some returned) is dropped.
                            continue;
                        }

                        //不显示明细套餐中的子菜
                        if (_billSetting.SuitFoodFormat == 0 && "Y".Equals(d.ChSuitflag))
                        {
                            // SuitFoodFormat 0 hides set-menu children, so only the set itself is
                            // printed.
                            continue;
                        }
                        //序号
                        nIndex++;
                        // nIndex grows only for dishes that are printed, so the numbers have no
                        // gaps. The rows for this dish are appended in the order they are
                        // returned.
                        List<PrintString> middPrtStr = PrintAtOnceOrderRow(d, detailModel, nIndex, orderType);
                        foreach (var mStr in middPrtStr)
                        {
                            listPrtStr.Add(mStr);
                        }

                    }
                    // In the per-dish path the closing separator is always added, even when every
                    // dish was skipped.
                    listPrtStr.Add(new PrintString("".PadLeft(_billSetting.PrintPaperWidth < 0 ? 0 : _billSetting.PrintPaperWidth, '-')));

                    return listPrtStr;
                }

            }

            // Reached only when listDetail has no items.
            return listPrtStr;
        }







    }
}
