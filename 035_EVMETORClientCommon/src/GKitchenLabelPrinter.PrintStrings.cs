/*
 * Turns one order item's label data into the list of PrintString rows a label printer receives, in
 * two layouts: a plain layout sized from the label width, and a positioned ("standard") layout
 * that also tracks printed height and font size. Both builders read the stored label print
 * setting, choose either a stored or a default item layout, and walk rows 1 to 10, collecting each
 * row's item texts by matching layout property names to LabelData property names through
 * reflection. Each row's texts go to the matching line builder, which spreads them across the row
 * and wraps them by byte count. The standard builder threads one running height value by reference
 * through every call in a fixed order, so the rows' order decides which width rules apply to each
 * row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using EVMETOR.Hardware.Printer;
using EVMETOR.Core;
using EVMETOR.Client.Common.SetModels;

namespace EVMETOR.Client.Common
{
    /// <summary>
    /// boss标签打印处理类
    /// </summary>
    public static partial class GKitchenLabelPrinter
    {
        /// <summary>
        /// 根据标签数据、打印机配置打印字符串
        /// </summary>
        /// <param name="Label"></param>
        /// <returns></returns>
        public static List<PrintString> CreatePrintString(LabelData Label, LabelPrinter labelPrinter)
        {
            // The new instance is only used to read LocalSettingName; it is then replaced by the
            // stored setting, and the as cast leaves null when the stored object is not a
            // LabelPrintSetting.
            LabelPrintSetting lps = new LabelPrintSetting();
            lps = ClientConfig.Current.GetLocalSetting(lps.LocalSettingName) as LabelPrintSetting;

            //标签纸宽度
            int labelWidth = labelPrinter.PrinterSetting.LabelWidth;

            //白色区域
            int leftBlankNum = lps.LabelBlank.TryInt();

            // Blank direction empty or "2": the blank is subtracted from the usable width (only
            // when the width is larger) and not drawn. Any other direction keeps the full width
            // and draws the blank as leading spaces. Example: width 40, blank 6, direction "2"
            // gives width 34 and displayBlank 0; direction "1" gives width 40 and displayBlank 6.
            int displayBlank = 0;
            if (lps != null)
            {
                if (string.IsNullOrWhiteSpace(lps.LabelBlankDirection) || lps.LabelBlankDirection.Equals("2"))
                {
                    if (labelWidth > leftBlankNum)
                    {
                        labelWidth -= leftBlankNum;
                    }
                    displayBlank = 0;
                }
                else
                {
                    displayBlank = leftBlankNum;
                }
            }
            
           

            LabelDetailSetting _labelDetail = null;
            // Custom mode "1" loads the stored item layout; any other mode uses the built-in
            // default from GetDefalutLabelSetting.
            if (lps != null && lps.IsCustomLableprint.Equals("1"))
            {
                _labelDetail = ClientConfig.Current.GetLocalSetting("LabelDetailSetting") as LabelDetailSetting;

                // A table number of "Q000", after trimming spaces and trailing commas, turns the
                // TableNo item off on the loaded layout object before it is read below.
                if (Label.TableNo.Trim().TrimEnd(new char[] { ',' }).Equals("Q000"))
                {
                    _labelDetail.IsTableNo = false;
                }
            }
            else
            {
                _labelDetail = GetDefalutLabelSetting();
            }
            //获取该标签设定有打印选项的属性集合
            List<System.Reflection.PropertyInfo> listProp_Bool = _labelDetail.GetType().GetProperties().ToList()
                .FindAll(x => x.PropertyType.Equals(typeof(bool)));
            if (listProp_Bool != null)
            {
                // Each bool property on the layout is a "print this item" flag; the int properties
                // hold the row numbers the items go on.
                List<System.Reflection.PropertyInfo> listProp_Int = _labelDetail.GetType().GetProperties().ToList()
                    .FindAll(x => x.PropertyType.Equals(typeof(int)));
                List<System.Reflection.PropertyInfo> listProp = new List<System.Reflection.PropertyInfo>();
                // For each flag that is on, the row property is found by name, e.g. IsDishName
                // maps to DishNameLine; a flag without a matching int property adds nothing.
                foreach (System.Reflection.PropertyInfo p in listProp_Bool)
                {
                    if (!(bool)p.GetValue(_labelDetail, null))
                    {
                        continue;
                    }
                    string name = p.Name.Replace("Is", "") + "Line";
                    System.Reflection.PropertyInfo listP = listProp_Int.Find(x => x.Name.Equals(name));
                    if (listP != null)
                    {
                        listProp.Add(listP);
                    }
                }

                List<PrintString> listPrintString = new List<PrintString>();

                listProp.OrderBy(x => x.GetValue(_labelDetail, null));
                int labelCount =0;
                // Label properties are read once here so each item can be looked up by name inside
                // the row loop.
                List<System.Reflection.PropertyInfo> listLableTemp = Label.GetType().GetProperties().ToList();
                // Only rows 1 through 10 are printed; an item placed on any other row number is
                // never output, and rows with no items add nothing.
                for (int i = 1; i < 11; i++)
                {

                    // The width is reset for every row, so halving it for a large font affects
                    // only the row that holds the large item.
                    int labelWidthCalc = labelWidth;

                    //获取改行设定的打印项
                    List<System.Reflection.PropertyInfo> listLine = listProp.FindAll(x => (x.GetValue(_labelDetail, null)).TryInt() == i);
                    // Items on the same row keep the order of the flag properties as reflection
                    // returned them.
                    if (listLine == null || listLine.Count == 0)
                    {
                        continue;
                    }
                    //获取改行对应的label数据
                    string temp = string.Empty;
                    // One slot per item; a slot stays null when its item yields no text, and later
                    // steps skip nulls.
                    string[] strings = new string[listLine.Count];
                    for (int j = 0; j < listLine.Count; j++)
                    {
                        System.Reflection.PropertyInfo line = listLine[j];
                        // Dropping the "Line" suffix gives the LabelData property name, e.g.
                        // "BillNoLine" becomes "BillNo".
                        string name = line.Name.Replace("Line", "");
                        if (name.Equals("DishName"))
                        {
                            // labelCount carries across rows to decide how many filler rows
                            // follow: 1 for a short dish name, 3 for a long one, 2 once the memo
                            // row is reached after a short name.
                            labelCount = 1;
                            //菜名超过长度就行加一行备注那一行
                            int byteLength = (labelWidthCalc / 2 + 1)/2 +2;
                            // The limit is a quarter of the width, plus a small margin. Example:
                            // width 40 gives (21 / 2) + 2 = 12, so a 14-byte dish name sets
                            // labelCount to 3.
                            int dishByteCount = Encoding.Default.GetByteCount(Label.DishName.Trim());
                            if (dishByteCount > byteLength)
                            {
                                labelCount=3;
                            }
                        }

                        //菜名大字体 加粗设置
                        if (name.Equals("DishName") && labelPrinter.PrinterSetting.IsDishNameBigAndBold && labelWidthCalc == labelWidth)
                        {
                            // Halving happens only while the width is still unchanged, so a second
                            // large item on the same row cannot halve it again. Example: 40
                            // becomes 21.
                            labelWidthCalc = labelWidthCalc / 2 + 1;
                        }

                        // A long dish name (3) is kept so it still suppresses filler rows.
                        if (name == "Memo")
                        {
                            if (labelCount != 3)
                            {
                                labelCount = 2;
                            }
                            // An empty or missing ZFDetail leaves the memo slot null.
                            if (Label.ZFDetail == null || Label.ZFDetail.Count == 0)
                            {
                                continue;
                            }

                            string value = string.Empty;
                            // Memo text is the ZFDetail entries joined with nothing between them
                            // and trailing commas trimmed, e.g. "A," and "B," give "A,B".
                            Label.ZFDetail.ForEach(x => value += x);
                            strings[j] = value.TrimEnd(new char[] { ',' });
                        }
                        else
                        {
                            // An item with no matching LabelData property leaves its slot null.
                            System.Reflection.PropertyInfo pLabel = listLableTemp.Find(x => x.Name.Equals(name));
                            if (pLabel != null)
                            {
                                // A null property value prints as an empty string.
                                string valueStr = pLabel.GetValue(Label, null) == null ? "" : pLabel.GetValue(Label, null).ToString();

                                //白班号大标题设置
                                if (pLabel.Name == "BillNo")
                                {
                                    // Same single-halving rule as for the dish name.
                                    if (labelPrinter.PrinterSetting.IsBillNoBigAndBold && labelWidthCalc == labelWidth)
                                    {
                                        labelWidthCalc = labelWidthCalc / 2 + 1;
                                    }
                                    strings[j] = valueStr;

                                }
                                else if (pLabel.PropertyType == typeof(decimal) || pLabel.PropertyType == typeof(int))
                                {
                                    // Price drops trailing zeros and a bare dot: 12.50 prints as
                                    // "￥12.5", 10.00 as "￥10", 0 as "￥0".
                                    if (pLabel.Name == "Price")
                                    {
                                        strings[j] = "￥" + valueStr.TryDec().ToString("0.00").TrimEnd(new char[] { '0' }).Trim(new char[] { '.' });
                                    }
                                    else if (pLabel.Name == "Amount")
                                    {
                                        // Amount is read directly from the label and gets the
                                        // quantity prefix, without the two-decimal format that
                                        // other numeric items use (e.g. 3 becomes "3.00").
                                        strings[j] = "数量:" + Label.Amount.ToString();
                                    }
                                    else
                                        strings[j] = valueStr.TryDec().ToString("0.00");
                                }
                                else
                                {
                                    if (pLabel.Name == "CustTel")
                                    {
                                        //单号、台号、电话如果只有两列安机构不同打印
                                        if (lps.IsCustomLableprint.Equals("0"))
                                        {
                                            // In default mode, when CustTel is the second of
                                            // exactly two items on the row, its text is appended
                                            // to the first slot and its own slot is emptied, so
                                            // both print as one joined text.
                                            if (strings.Length == 2)
                                            {
                                                strings[0] += valueStr;
                                                valueStr = "";
                                            }
                                        }
                                    }
                                    strings[j] = valueStr;
                                }
                            }
                        }
                    }

                    // Only default mode removes null or empty slots; custom mode keeps them, and
                    // they still count when GetPrintString divides the spare space.
                    if (lps.IsCustomLableprint.Equals("0"))
                    {
                        List<string> list = strings.ToList();
                        foreach (string str in strings)
                        {
                            if (string.IsNullOrEmpty(str))
                            {
                                list.Remove(str);
                            }

                        }
                        strings = list.ToArray();
                    }

                    // The third argument is true exactly when this row's width was halved for a
                    // large item.
                    List<PrintString> printString = GetPrintString(labelWidthCalc, strings, labelWidthCalc < labelWidth,displayBlank);
                                        
                    // Filler rows in default mode give labels the same length. A short dish name
                    // with no memo adds two after the dish row; a short name with a memo adds one
                    // after the memo row; a long name adds none. Resetting labelCount to 0 stops
                    // any later row from adding more.
                    if (lps.IsCustomLableprint.Equals("0"))
                    {
                        if (Label.ZFDetail != null && Label.ZFDetail.Count > 0 && labelCount == 2)
                        {
                            printString.Add(new PrintString("&ntemp"));
                            labelCount = 0;
                        }
                        else if ((Label.ZFDetail == null || Label.ZFDetail.Count <= 0) && labelCount == 1)
                        {
                            printString.Add(new PrintString("&ntemp"));
                            printString.Add(new PrintString("&ntemp"));
                            labelCount = 0;
                        }
                    }
                    listPrintString.AddRange(printString);
                }

                //自定义备注
                if (!string.IsNullOrWhiteSpace(lps.LablePrintCustomRemarks))
                {
                    // Custom remarks always go last, at the full usable width and in normal size.
                    List<PrintString> printString = GetPrintString(labelWidth, new string[] { lps.LablePrintCustomRemarks }, false, displayBlank);
                    listPrintString.AddRange(printString);
                }


                return listPrintString;
            }
            else
            {
                return null;
            }
          
        }

        #region 加入套打

        /// <summary>
        /// 根据标签数据、打印机配置打印字符串
        /// </summary>
        /// <param name="Label"></param>
        /// <returns></returns>
        public static List<PrintString> CreatePrintStringForStandard(LabelData Label, LabelPrinter labelPrinter)
        {
            LabelPrintSetting lps = new LabelPrintSetting();
            lps = ClientConfig.Current.GetLocalSetting(lps.LocalSettingName) as LabelPrintSetting;

            //标签纸宽度
            int labelWidth = labelPrinter.PrinterSetting.LabelWidth;

            //行高
            double defaultRowHeight = 1.81 * labelPrinter.PrinterSetting.RowHeight/25;
            // The row height scales the base 1.81 linearly with RowHeight over 25, e.g. RowHeight
            // 50 gives 3.62. A zero or negative RowHeight gives a value of zero or less, which
            // falls back to 1.81.
            if (defaultRowHeight <= 0)
            {
                defaultRowHeight = 1.81;
            }

            LabelDetailSetting _labelDetail = null;
            // Same layout choice as in CreatePrintString, including hiding TableNo for "Q000".
            if (lps != null && lps.IsCustomLableprint.Equals("1"))
            {
                _labelDetail = ClientConfig.Current.GetLocalSetting("LabelDetailSetting") as LabelDetailSetting;

                if (Label.TableNo.Trim().TrimEnd(new char[] { ',' }).Equals("Q000"))
                {
                    _labelDetail.IsTableNo = false;
                }
            }
            else
            {
                _labelDetail = GetDefalutLabelSetting();
            }


            //获取该标签设定有打印选项的属性集合
            List<System.Reflection.PropertyInfo> listProp_Bool = _labelDetail.GetType().GetProperties().ToList()
                .FindAll(x => x.PropertyType.Equals(typeof(bool)));
            if (listProp_Bool != null)
            {
                // Same flag-to-row mapping as in CreatePrintString.
                List<System.Reflection.PropertyInfo> listProp_Int = _labelDetail.GetType().GetProperties().ToList()
                    .FindAll(x => x.PropertyType.Equals(typeof(int)));
                List<System.Reflection.PropertyInfo> listProp = new List<System.Reflection.PropertyInfo>();
                foreach (System.Reflection.PropertyInfo p in listProp_Bool)
                {
                    if (!(bool)p.GetValue(_labelDetail, null))
                    {
                        continue;
                    }
                    string name = p.Name.Replace("Is", "") + "Line";
                    System.Reflection.PropertyInfo listP = listProp_Int.Find(x => x.Name.Equals(name));
                    if (listP != null)
                    {
                        listProp.Add(listP);
                    }
                }

                List<PrintString> listPrintString = new List<PrintString>();

                listProp.OrderBy(x => x.GetValue(_labelDetail, null));

                //标签左边白色区域打印行数
                int leftBlankNum = lps.LabelBlank.TryInt();
                // Same blank-direction rule as in CreatePrintString, applied after the row layout
                // is read.
                int displayBlank = 0;
                if (lps != null)
                {
                    if (string.IsNullOrWhiteSpace(lps.LabelBlankDirection) || lps.LabelBlankDirection.Equals("2"))
                    {
                        if (labelWidth > leftBlankNum)
                        {
                            labelWidth -= leftBlankNum;
                        }
                        displayBlank = 0;
                    }
                    else
                    {
                        displayBlank = leftBlankNum;
                    }
                }

                // The blank and width are turned into character counts per row height. Example:
                // displayBlank 10 and width 40 at 1.81 give a left pad of ceil(5.52) = 6 and a
                // column width of (int)22.09 = 22.
                int leftBlankPadCount = (int)Math.Ceiling(displayBlank / defaultRowHeight);

                //获取标签左右最大限定字符数
                int padCount = (int)(labelWidth / defaultRowHeight);

                //白色区域高度
                int startHSpace = labelPrinter.PrinterSetting.Y_LabelBlank.TryInt();

                // labelTip is the running printed height, passed by ref to every line builder call
                // in print order, so each call sees the height used by the rows before it.
                int labelTip = 1;
                //标签打印情况 1：单菜支持一显示； 2：备注项需打印，无需额外加标签打印内容 3：有备注、单菜名字超长，则单菜名字占用两行打印
                int labelOption = 0;

                List<System.Reflection.PropertyInfo> listLableTemp = Label.GetType().GetProperties().ToList();

                // Rows 1 to 10 as in CreatePrintString; labelOption plays the role labelCount has
                // there.
                for (int i = 1; i < 11; i++)
                {
                    // Each row starts with the column width, regular style and tail size; the last
                    // special item processed on the row (dish name, memo, bill number, customer
                    // phone) sets the style and size for the whole row.
                    int labelColWidth= padCount;
                    FontStyle fontStyle = FontStyle.Regular;
                    double sizeTimes = labelPrinter.PrinterSetting.LabelTailSizeTimes;
                    //获取改行设定的打印项
                    List<System.Reflection.PropertyInfo> listLine = listProp.FindAll(x => (x.GetValue(_labelDetail, null)).TryInt() == i);
                    if (listLine == null || listLine.Count == 0)
                    {
                        continue;
                    }

                    //本行是否包含自定义备注项
                    bool isCustomMemoLine = false;
                    //获取改行对应的label数据
                    string temp = string.Empty;
                    // One slot per item, null when the item yields no text.
                    string[] strings = new string[listLine.Count];
                    for (int j = 0; j < listLine.Count; j++)
                    {
                        System.Reflection.PropertyInfo line = listLine[j];
                        string name = line.Name.Replace("Line", "");

                        if (name.Equals("DishName"))
                        {
                            fontStyle = FontStyle.Bold;
                            sizeTimes = labelPrinter.PrinterSetting.DishNameSizeTimes;
                            labelOption = 1;
                            // The byte count is scaled by the dish-name size factor before it is
                            // compared. Example: 14 bytes at 1.5 gives 21, which fits a width of
                            // 22; 16 bytes gives 24, which sets labelOption to 3.
                            double dishByte = Math.Ceiling(Encoding.Default.GetByteCount(Label.DishName.Trim()) * sizeTimes);
                            //菜名超过长度就行加一行备注那一行
                            if (dishByte > labelColWidth)
                            {
                                labelOption = 3;
                            }
                        }
                        if (name == "Memo")
                        {
                            fontStyle = FontStyle.Regular;
                            // Memo text is built as in CreatePrintString, and the row is marked so
                            // it can be split at a plus sign below.
                            sizeTimes = labelPrinter.PrinterSetting.DishMemoSizeTimes;

                            if (labelOption != 3)
                            {
                                labelOption = 2;
                            }
                            if (Label.ZFDetail == null || Label.ZFDetail.Count == 0)
                            {
                                continue;
                            }

                            string value = "";
                            Label.ZFDetail.ForEach(x => value += x);
                            strings[j] = value.TrimEnd(new char[] { ',' });
                            isCustomMemoLine = true;
                        }
                        else
                        {
                            System.Reflection.PropertyInfo pLabel = listLableTemp.Find(x => x.Name.Equals(name));
                            if (pLabel != null)
                            {
                                string valueStr = pLabel.GetValue(Label, null) == null ? "" : pLabel.GetValue(Label, null).ToString();

                                //白班号大标题设置
                                if (pLabel.Name == "BillNo")
                                {
                                    // A bill number sets regular style and head size for the row.
                                    fontStyle = FontStyle.Regular;
                                    sizeTimes = labelPrinter.PrinterSetting.LabelHeadSizeTimes;
                                    strings[j] = valueStr;
                                }
                                else if (pLabel.PropertyType == typeof(decimal) || pLabel.PropertyType == typeof(int))
                                {
                                    if (pLabel.Name == "Price")
                                    {
                                        strings[j] = "￥" + valueStr.TryDec().ToString("0.00").TrimEnd(new char[] { '0' }).Trim(new char[] { '.' });
                                    }
                                    else if (pLabel.Name == "Amount")
                                    {
                                        strings[j] = "数量:" + Label.Amount.ToString();
                                    }
                                    else
                                        strings[j] = valueStr.TryDec().ToString("0.00");
                                }
                                else
                                {
                                    if (pLabel.Name == "CustTel")
                                    {
                                        // A customer phone sets tail size; in default mode it is
                                        // joined into the first slot as in CreatePrintString.
                                        fontStyle = FontStyle.Regular;
                                        sizeTimes = labelPrinter.PrinterSetting.LabelTailSizeTimes;
                                        //单号、台号、电话如果只有两列安机构不同打印
                                        if (lps.IsCustomLableprint.Equals("0"))
                                        {
                                            if (strings.Length == 2)
                                            {
                                                strings[0] += valueStr;
                                                valueStr = "";
                                            }
                                        }
                                    }
                                    else if (pLabel.Name == "BranchName")
                                    {
                                        // The marker prefix tells GetPrintStringForStandard that
                                        // this slot is the branch name, which it may shorten to
                                        // fit.
                                        valueStr = "BranchName#" + valueStr;
                                    }

                                    strings[j] = valueStr;
                                }
                            }
                        }
                    }
                    // Here null and empty slots are removed in both modes.
                    List<string> list = strings.ToList();
                    foreach (string str in strings)
                    {
                        if (string.IsNullOrEmpty(str))
                        {
                            list.Remove(str);
                        }

                    }
                    strings = list.ToArray();

                    //备注项按加号拆分打印
                    if (isCustomMemoLine)
                    {
                        // The trimmed items are joined and split at the first plus sign, unless it
                        // is the first character. The left part excludes the sign and the right
                        // part starts with it, e.g. "A+B" prints "A" then "+B" as two rows.
                        string value = string.Empty;
                        for (int x = 0; x < strings.Length; x++)
                        {
                            string str = strings[x];
                            if (str == null) continue;
                            str = str.Trim();
                            value += str;
                        }
                        if (value.Contains("+"))
                        {
                            int rightIndex = value.IndexOf("+");
                            if (rightIndex > 0)
                            {
                                string strLeft = value.Substring(0, rightIndex);
                                string strRight = value.Substring(rightIndex);

                                List<PrintString> printString = GetPrintStringForStandard(labelPrinter.PrinterSetting,
                            labelColWidth, new string[] { strLeft }, sizeTimes, fontStyle, leftBlankPadCount, ref labelTip);
                                listPrintString.AddRange(printString);

                                List<PrintString> printStringRight = GetPrintStringForStandard(labelPrinter.PrinterSetting,
                                    labelColWidth, new string[] { strRight }, sizeTimes, fontStyle, leftBlankPadCount, ref labelTip);
                                listPrintString.AddRange(printStringRight);
                                // Continuing skips the filler check for this row, so labelOption
                                // keeps its value and a later row can still add the filler.
                                continue;
                            }
                        }
                    }

                    List<PrintString> printString2 = GetPrintStringForStandard(labelPrinter.PrinterSetting,
                            labelColWidth, strings, sizeTimes, fontStyle, leftBlankPadCount, ref labelTip);
                    // Same filler rows as in CreatePrintString, with labelOption in place of
                    // labelCount.
                    if (lps.IsCustomLableprint.Equals("0"))
                    {
                        if (Label.ZFDetail != null && Label.ZFDetail.Count > 0 && labelOption == 2)
                        {
                            printString2.Add(new PrintString("&ntemp"));
                            labelOption = 0;
                        }
                        else if ((Label.ZFDetail == null || Label.ZFDetail.Count <= 0) && labelOption == 1)
                        {
                            printString2.Add(new PrintString("&ntemp"));
                            printString2.Add(new PrintString("&ntemp"));
                            labelOption = 0;
                        }
                    }
                    listPrintString.AddRange(printString2);
                }

                //自定义备注
                if (!string.IsNullOrWhiteSpace(lps.LablePrintCustomRemarks))
                {
                    // Custom remarks go last, at the full column width in tail size, and continue
                    // the running height.
                    List<PrintString> printString = GetPrintStringForStandard(labelPrinter.PrinterSetting, padCount,
                        new string[] {  lps.LablePrintCustomRemarks }, labelPrinter.PrinterSetting.LabelTailSizeTimes, FontStyle.Regular, leftBlankPadCount, ref labelTip);
                    listPrintString.AddRange(printString);
                }

                return listPrintString;
            }
            else
            {
                return null;
            }
        }

        #endregion



        /// <summary>
        /// 根据当前的宽度接收参数 返回打印参数
        /// </summary>
        /// <param name="Width"></param>
        /// <param name="strs"></param>
        /// <param name="isBigAndBold"></param>
        /// <returns></returns>
        public static List<PrintString> GetPrintString(int Width, string[] strs, bool isBigAndBold,int leftBlankNum=0)
        {
            List<PrintString> Result = new List<PrintString>();

            // About half the width, plus 2, is the byte limit per row: width 40 gives 22, and a
            // halved width of 21 gives 12.
            int MaxByte = Width / 2 + 2;

            #region 新方法

            //打印左白色区域空白处理
            if (isBigAndBold)
            {
                // The blank is turned from width units to characters, rounded up: thirds for large
                // font, halves otherwise. Example: 10 becomes 4 when large and 5 when normal.
                leftBlankNum = leftBlankNum % 3 == 0 ? leftBlankNum / 3 : (leftBlankNum / 3)+1;
            }
            else
            {
                leftBlankNum = leftBlankNum % 2 == 0 ? leftBlankNum / 2 : (leftBlankNum / 2) + 1;
            }

            string resource = string.Empty;

            #region 尝试调整标签美化打印（每行列间距优化）
            // An empty array leaves the text empty, and the method then returns one row holding
            // only the blank padding.
            if (strs.Length > 0)
            {
                string byteValue = string.Empty;
                for (int x = 0; x < strs.Length; x++)
                {
                    string str = strs[x];
                    if (str == null) continue;
                    str = str.Trim();
                    byteValue += str;
                }


                // When everything fits, the spare bytes are spread between the items and the last
                // item gets the remainder in front of it. Example: limit 22, no blank, "A01" (3)
                // and "12:30" (5) leave 14 spare, giving "A01" followed by 14 spaces and then
                // "12:30". A single item gets its share as trailing spaces.
                if (Encoding.Default.GetByteCount(byteValue) <= MaxByte - leftBlankNum)
                {
                    // The divisor counts null slots as well, so each null lowers every item's
                    // share of the spare space.
                    int addNum = (MaxByte - leftBlankNum - Encoding.Default.GetByteCount(byteValue)) / strs.Length;
                    int remainNum = (MaxByte - leftBlankNum - Encoding.Default.GetByteCount(byteValue)) % strs.Length;
                    for (int i = 0; i < strs.Length; i++)
                    {
                        string newStr = strs[i];
                        if (newStr == null)
                            continue;
                        newStr = newStr.Trim();
                        if (i == strs.Length - 1 && strs.Length >= 2)
                        {
                            resource += "".PadRight(addNum + remainNum, ' ') + newStr;
                        }
                        else
                        {
                            resource += newStr + "".PadRight(addNum, ' ');
                        }
                    }
                }
                else
                {
                    // When the items do not fit together, they are joined with one space after
                    // each and wrapped below.
                    for (int i = 0; i < strs.Length; i++)
                    {
                        string newStr = strs[i];
                        if (newStr == null)
                            continue;
                        newStr = newStr.Trim();
                        resource += newStr + " ";
                    }
                }
            }

            // The blank is added in front after the spacing step, so the fit check below measures
            // the padded text.
            if (leftBlankNum > 0)
            {
                resource = "".PadRight(leftBlankNum, ' ') + resource;
            }
            #endregion

            // A padded text within the limit becomes a single row.
            if (Encoding.Default.GetByteCount(resource) <= MaxByte)
            {
                Result.Add(new PrintString(resource, isBigAndBold));
                return Result;
            }

            string result = string.Empty;
            // Longer text is cut one character at a time, before the character that would pass the
            // byte limit; each new row starts with the same left blank, and the last piece is
            // added when the final character is reached.
            for (int i = 0; i < resource.Length; i++)
            {
                char c = resource[i];
                if (Encoding.Default.GetByteCount(result + c.ToString()) > MaxByte)
                {
                    Result.Add(new PrintString(result, isBigAndBold));
                    result = "".PadRight(leftBlankNum, ' ') + c.ToString();
                }
                else
                {
                    result += c.ToString();
                }
                if (i == resource.Length - 1)
                {
                    if (!string.IsNullOrEmpty(result))
                    {
                        Result.Add(new PrintString(result, isBigAndBold));

                    }
                }
            }

            return Result;


            #endregion
        }

        #region 加入套打 增加参数

        /// <summary>
        /// 根据当前的宽度接收参数 返回打印参数
        /// </summary>
        /// <param name="printerSetting"></param>
        /// <param name="maxByteCount"></param>
        /// <param name="strs"></param>
        /// <param name="fontSizeTimes"></param>
        /// <param name="fontStyle"></param>
        /// <param name="leftBlankNum"></param>
        /// <param name="curCalcHeight"></param>
        /// <returns></returns>
        public static List<PrintString> GetPrintStringForStandard(LabelPrinterSetting  printerSetting, int maxByteCount, string[] strs, 
            double fontSizeTimes, FontStyle fontStyle, int leftBlankNum,ref int curCalcHeight)
        {
            //原来的一列字节限制
            int oldColWidth = maxByteCount;

            //原来的左边列宽度
            int oldLeftBlankWidth = leftBlankNum;

            //本次打印占用高度
            int printHeight = (int)(((printerSetting.RowHeight.TryDec() / LablePrint_DefaultRowHeight.TryDec()) * (fontSizeTimes.TryDec())) * LablePrint_DefaultPrintHeight); 

            // blank_y is the logo area height that decides when a row may use the full label
            // width. rowLength uses the same 1.81 base as the caller's row height, but over the
            // shared default row height.
            int  blank_y = printerSetting.Y_LabelBlank.TryInt();

            //当前纸张一排纸槽 能打印的空白距离
            double rowLength = 1.81 * printerSetting.RowHeight / LablePrint_DefaultRowHeight;

            // Logo at top (LTR, LBR): once the running height reaches the logo height, rows use
            // the full width with no blank. Logo at bottom (LTL, LBL): rows use the full width
            // while this row's bottom stays above the logo area, and otherwise go back to the
            // narrow column with the blank. Any other direction keeps the values passed in.
            if (printerSetting.LableLogoDirection == (int)(LabelLogoDirection.LTR) || printerSetting.LableLogoDirection == (int)(LabelLogoDirection.LBR))
            {
                if (curCalcHeight >= blank_y)
                {
                    leftBlankNum = 0;
                    maxByteCount = (int)(printerSetting.LabelWidth / rowLength);
                }
            }
            else if (printerSetting.LableLogoDirection == (int)(LabelLogoDirection.LTL)
                || printerSetting.LableLogoDirection == (int)(LabelLogoDirection.LBL))
            {
                if (curCalcHeight + printHeight <= printerSetting.LabelHeight - blank_y)
                {
                    leftBlankNum = 0;
                    maxByteCount = (int)(printerSetting.LabelWidth / rowLength);
                }
                else
                {
                    maxByteCount = oldColWidth;
                    leftBlankNum = oldLeftBlankWidth;
                }
            }

            // Both limits are divided by the font factor so larger text gets fewer bytes per row.
            // Example: 22 at 1.5 gives (int)14.67 = 14, and a blank of 6 gives ceil(4) = 4. The
            // saved narrow values are truncated, not rounded up.
            maxByteCount = (int)(maxByteCount / fontSizeTimes);
            leftBlankNum = (int)Math.Ceiling(leftBlankNum / fontSizeTimes);

            oldColWidth = (int)(oldColWidth / fontSizeTimes);
            oldLeftBlankWidth = (int)(oldLeftBlankWidth / fontSizeTimes);
           

            // isCustomMemo marks that a branch-name slot was found, and rightIndex holds its
            // index.
            bool isCustomMemo = false;
            int rightIndex = 0;
            //打印左白色区域空白处理
            string resource = string.Empty;

            #region 尝试调整标签美化打印（每行列间距优化）
            if (strs.Length > 0)
            {
                string byteValue = string.Empty;
                for (int x = 0; x < strs.Length; x++)
                {
                    string str = strs[x];
                    if (str == null) continue;
                    str = str.Trim();
                    // Trimmed values are written back into the caller's array, so the spacing step
                    // below uses them as they are.
                    strs[x] = str;
                    //支店名称项
                    if (str.Contains("BranchName#"))
                    {
                        // The marker is removed for measuring, and the branch name is counted with
                        // one trailing space.
                        isCustomMemo = true;
                        str = str.Replace("BranchName#", "") + " ";
                        rightIndex = x;
                    }
                    byteValue += str;
                }

                #region 处理支店名称截取问题
                if (isCustomMemo)
                {
                    // The branch name is shortened only when the joined row is longer than the
                    // limit minus the blank.
                    if (Encoding.Default.GetByteCount(byteValue) > maxByteCount - leftBlankNum)
                    {
                        string branchStr = "";
                        // k is the number of characters cut from the end of the branch name on
                        // each try, starting at 1.
                        int k = 1;
                        while (true)
                        {
                            try
                            {
                                branchStr = "";
                                byteValue = "";
                                for (int m = 0; m < strs.Length; m++)
                                {
                                    string str = strs[m];
                                    if (str == null) continue;
                                    str = str.Trim();
                                    //支店名称项
                                    if (str.Contains("BranchName#"))
                                    {
                                        str = str.Replace("BranchName#", "");
                                        // Example, assuming two bytes per character: limit 14, a
                                        // 9-byte phone and a four-character branch name (8 bytes
                                        // plus a space) give 18. Cutting 1 character gives 16 and
                                        // cutting 2 gives 14, which fits, so the slot becomes the
                                        // two-character name plus a space.
                                        str = str.Substring(0, (str.Length - k)) + " ";
                                        branchStr = str;
                                    }
                                    byteValue += str;
                                }
                                // Tries stop when the row fits, when the branch text is nearly
                                // used up, or after 20 cuts.
                                if (Encoding.Default.GetByteCount(byteValue) <= maxByteCount - leftBlankNum)
                                {
                                    strs[rightIndex] = branchStr;
                                    break;
                                }
                                else if ((branchStr.Length - k) <= 1)
                                    break;
                                else
                                    k++;
                                if (k > 20)
                                    break;
                            }
                            catch
                            {
                                // A Substring call with k longer than the name throws, and the
                                // exception ends the tries.
                                break;
                            }
                        }

                    }
                    // When no try fitted, the slot still holds the marker; it is stripped here and
                    // a space is added. byteValue still holds the text of the last try.
                    if (strs[rightIndex].Contains("BranchName#"))
                    {
                        strs[rightIndex] = strs[rightIndex].Replace("BranchName#", "") + " ";
                    }

                }
                #endregion

                // Same spacing rule as in GetPrintString, without trimming again, because the
                // slots were trimmed above.
                if (Encoding.Default.GetByteCount(byteValue) <= maxByteCount - leftBlankNum)
                {
                    int addNum = (maxByteCount - leftBlankNum - Encoding.Default.GetByteCount(byteValue)) / strs.Length;
                    int remainNum = (maxByteCount - leftBlankNum - Encoding.Default.GetByteCount(byteValue)) % strs.Length;
                    for (int i = 0; i < strs.Length; i++)
                    {
                        string newStr = strs[i];
                        if (newStr == null)
                            continue;
                        if (i == strs.Length - 1 && strs.Length >= 2)
                        {
                            resource += "".PadRight(addNum + remainNum, ' ') + newStr;
                        }
                        else
                        {
                            resource += newStr + "".PadRight(addNum, ' ');
                        }
                    }
                }
                else
                {
                    // When the items do not fit, they are joined with one space after each, to be
                    // wrapped below.
                    for (int i = 0; i < strs.Length; i++)
                    {
                        string newStr = strs[i];
                        if (newStr == null)
                            continue;
                        resource += newStr + " ";
                    }
                }
            }
            #endregion

            #region 打印内容

            List<PrintString> Result = new List<PrintString>();
            // The blank is added in front after the spacing step, as in GetPrintString.
            if (leftBlankNum > 0)
            {
                resource = "".PadRight(leftBlankNum, ' ') + resource;
            }

            // A padded text within the limit becomes one row, and the running height grows by one
            // row height.
            if (Encoding.Default.GetByteCount(resource) <= maxByteCount)
            {
                Result.Add(new PrintString(resource, fontSizeTimes, fontStyle));
                curCalcHeight = curCalcHeight + printHeight;
                return Result;
            }

            // Longer text is cut one character at a time by byte count, and every row emitted adds
            // one row height to the running height.
            string result = string.Empty;
            for (int i = 0; i < resource.Length; i++)
            {
                #region 调整实现本机方式

                char c = resource[i];
                if (Encoding.Default.GetByteCount(result + c.ToString()) > maxByteCount)
                {
                    Result.Add(new PrintString(result, fontSizeTimes, fontStyle));
                    curCalcHeight = curCalcHeight + printHeight;

                    // After each wrapped line, the logo rules are checked again, so one long item
                    // can move from the narrow column to full width partway through. As in the
                    // first check, the full width is divided by the font factor.
                    if (printerSetting.LableLogoDirection == (int)(LabelLogoDirection.LTR) || printerSetting.LableLogoDirection == (int)(LabelLogoDirection.LBR))
                    {
                        if (curCalcHeight >= blank_y)
                        {
                            leftBlankNum = 0;
                            maxByteCount = (int)(printerSetting.LabelWidth / rowLength / fontSizeTimes);
                        }
                    }
                    else if (printerSetting.LableLogoDirection == (int)(LabelLogoDirection.LTL)
                        || printerSetting.LableLogoDirection == (int)(LabelLogoDirection.LBL))
                    {
                        if (curCalcHeight + printHeight <= printerSetting.LabelHeight - blank_y)
                        {
                            leftBlankNum = 0;
                            maxByteCount = (int)(printerSetting.LabelWidth / rowLength / fontSizeTimes);
                        }
                        else {
                            // Going back to the narrow column restores the limits already divided
                            // by the font factor.
                            maxByteCount = oldColWidth;
                            leftBlankNum = oldLeftBlankWidth;
                        }
                    }

                    // Each new row starts with the left blank that applies at the current height,
                    // which may be zero.
                    result = "".PadRight(leftBlankNum, ' ') + c.ToString();
                }
                else
                {
                    result += c.ToString();
                }
                if (i == resource.Length - 1)
                {
                    if (!string.IsNullOrEmpty(result))
                    {
                        Result.Add(new PrintString(result, fontSizeTimes, fontStyle));
                        curCalcHeight = curCalcHeight + printHeight;
                    }
                }

                #endregion
            }

            return Result;


            #endregion
        }

        #endregion

        /// <summary>
        /// 获取默认的标签打印规则配置
        /// </summary>
        /// <returns></returns>
        public static LabelDetailSetting GetDefalutLabelSetting()
        {
            // Default layout: row 1 holds takeaway, bill number and fraction; row 2 the dish name;
            // row 3 the memo; row 5 the date and price; row 6 the branch name and company phone.
            // Row 4 is empty and is skipped, and the remaining items are turned off.
            return new LabelDetailSetting()
            {
                IsTakeaway = true,
                TakeawayLine = 1,
                IsBillNo = true,
                BillNoLine = 1,
                IsFraction = true,
                FractionLine = 1,
                IsDishName = true,
                DishNameLine = 2,
                IsMemo = true,
                MemoLine = 3,
                IsDate = true,
                DateLine = 5,
                IsPrice = true,
                PriceLine = 5,
                IsBranchName = true,
                BranchNameLine = 6,
                IsCompanyTel = true,
                CompanyTelLine = 6,
                IsTableNo = false,
                IsAmount = false,
                IsCustTel = false,
                IsCompanyAdd = false,
                IsCustName = false,
                IsCustAdd = false,
                IsBillMemo = false
            };
        }
    }
}
