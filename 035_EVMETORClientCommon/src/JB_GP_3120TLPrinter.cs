/*
 * Prints labels through the TSCLIB entry points that LabelPrinter declares as public static:
 * PrintLabel draws a single column of PrintString lines, and PrintPriceTagLabel draws a fixed
 * price-tag layout. Both methods follow the same call order: openport with
 * PrinterSetting.PrinterName, setup, a DIRECTION command, clearbuffer, windowsfont and barcode
 * calls, printlabel, closeport. Every size and position comes from the shared PrinterSetting,
 * which is read again on each call. If the port fails to open or an exception is thrown, the
 * method shows a message box, sets IsBreak to true and returns normally.
 */
using EVMETOR.Hardware.Printer;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace EVMETOR.Client.Common
{
    /// <summary>
    /// JB_GP_3120TL打印类
    /// </summary>
    public class JB_GP_3120TLPrinter : LabelPrinter
    {
        /// <summary>
        /// Only hands the setting to the base constructor, which stores it in PrinterSetting.
        /// </summary>
        public JB_GP_3120TLPrinter(LabelPrinterSetting setting)
            : base(setting)
        {

        }

        /// <summary>
        /// Stacks the texts of listPrint from top to bottom at x = 5. After each line, y advances
        /// by that line's rendered height. When the logo flag is 0 and the blank setting is at the
        /// bottom, drawing stops at the first line whose estimated extent passes LabelHeight minus
        /// the blank. The label is still printed after that.
        /// </summary>
        public override void PrintLabel(LabelData label, List<PrintString> listPrint, bool isLast = false)
        {
            // Any return value other than 1 counts as a failed open. The method returns before the
            // try block, so closeport is not called here.
            if (LabelPrinter.openport(PrinterSetting.PrinterName) != 1)
            {
                System.Windows.Forms.MessageBox.Show("标签打印机驱动名称不存在!"
                            , "提示"
                            , System.Windows.Forms.MessageBoxButtons.OK
                            , System.Windows.Forms.MessageBoxIcon.Asterisk);
                this.IsBreak = true;
                return;
            }
            try
            {
                // Width and height go in as text. Speed, density, sensor, vertical and offset are
                // fixed at "1", "10", "0", "2" and "0".
                LabelPrinter.setup(PrinterSetting.LabelWidth.ToString(), PrinterSetting.LabelHeight.ToString(), "1", "10", "0", "2", "0");
                // The forward flag selects "DIRECTION 0"; any other value selects "DIRECTION 1".
                // The command is sent before the buffer is cleared and drawn.
                if (PrinterSetting.IsForwardDirectionPrint)
                {
                    LabelPrinter.sendcommand("DIRECTION 0");
                }
                else
                {
                    LabelPrinter.sendcommand("DIRECTION 1");
                }
                // Clears the printer buffer so that only the text drawn below is printed by
                // printlabel.
                LabelPrinter.clearbuffer();
                if (listPrint != null && listPrint.Count > 0)
                {
                    // y is the printer coordinate passed to windowsfont. start_y is a separate,
                    // scaled-down running total that is used only for the bottom-blank fit check.
                    // Both start at 5.
                    int y = 5;
                    int start_y = 5;
                    //单个标签上下留空宽度
                    int yb = System.Convert.ToInt32(PrinterSetting.Y_LabelBlank);
                    // With the logo flag 0 and the blank at the top ("1"), the first line starts
                    // at yb * 8. For example, yb = 2 gives y = 16 instead of 5.
                    if (PrinterSetting.LableLogoDirection == 0 && !string.IsNullOrWhiteSpace(PrinterSetting.Y_LabelBlankDirection) && PrinterSetting.Y_LabelBlankDirection == "1")
                    {
                        y = yb * 8;
                    }
                    foreach (PrintString p in listPrint)
                    {
                        // Entries whose text is null or blank are skipped without moving y or
                        // start_y.
                        if (p.PrtSrt == null || p.PrtSrt.ToString().Trim() == "") continue;
                        // The placeholder is replaced by a single space on the caller's
                        // PrintString object. It then prints as an empty row that still advances
                        // y.
                        if (p.PrtSrt.Equals("&ntemp")) p.PrtSrt = " ";
                        // Big-and-bold lines ignore FontSizeTimes. They use 1.5 times RowHeight,
                        // font style 2, and a fixed advance of RowHeight * 2 - 10.
                        if (p.IsBigAndBold)
                        {
                            // This fit check runs before the line is drawn. It adds this line's
                            // scaled height to start_y and compares the result with LabelHeight -
                            // yb. For example, RowHeight 25 adds floor(5.25) = 5, so with start_y
                            // 5 the test is 10 > LabelHeight - yb.
                            if (PrinterSetting.LableLogoDirection == 0 && !string.IsNullOrWhiteSpace(PrinterSetting.Y_LabelBlankDirection) && PrinterSetting.Y_LabelBlankDirection == "2")
                            {
                                //打印后下移距离比标签高度大yb，跳出当前打印
                                int h = start_y + Convert.ToInt32(Math.Floor(PrinterSetting.RowHeight / 25.0 * 3.5 * 1.5));
                                if (h > (PrinterSetting.LabelHeight - yb))
                                {
                                    break;
                                }
                            }
                            // With RowHeight 25 the font height is floor(37.5) = 37. Style 2 is
                            // the value the regular branch below uses for FontStyle.Bold.
                            LabelPrinter.windowsfont(5, y, Convert.ToInt32(Math.Floor(PrinterSetting.RowHeight * 1.5)), 0, 2, 0, "宋体", p.PrtSrt);
                            // With RowHeight 25 this advances y by 40.
                            y += PrinterSetting.RowHeight * 2 - 10;
                            start_y += Convert.ToInt32(Math.Floor(PrinterSetting.RowHeight / 25.0 * 3.5 * 1.5));
                        }
                        else
                        {
                            // Maps a single System.Drawing.FontStyle value to the windowsfont
                            // style code. FontStyle is a flags enum, so combinations such as Bold
                            // | Italic, as well as Underline and Strikeout, keep the default 0.
                            int bold = 0;
                            if (p.Style == FontStyle.Regular)
                            {
                                bold = 0;
                            }
                            else if (p.Style == FontStyle.Italic)
                            {
                                bold = 1;
                            }
                            else if (p.Style == FontStyle.Bold)
                            {
                                bold = 2;
                            }
                            if (PrinterSetting.LableLogoDirection == 0 && !string.IsNullOrWhiteSpace(PrinterSetting.Y_LabelBlankDirection) && PrinterSetting.Y_LabelBlankDirection == "2")
                            {
                                // This is the same fit check as in the big-and-bold branch, scaled
                                // by FontSizeTimes. With RowHeight 25 and factor 1 it adds
                                // floor(3.5) = 3.
                                int h = start_y + Convert.ToInt32(Math.Floor(PrinterSetting.RowHeight / 25.0 * 3.5 * p.FontSizeTimes));
                                if (h > (PrinterSetting.LabelHeight - yb))
                                {
                                    break;
                                }
                            }
                            // The font height is floor(RowHeight * FontSizeTimes). For example, 25
                            // * 1.2 gives 30.
                            LabelPrinter.windowsfont(5, y, Convert.ToInt32(Math.Floor(PrinterSetting.RowHeight * p.FontSizeTimes)), 0, bold, 0, "宋体", p.PrtSrt);
                            // The cast truncates. With RowHeight 25 and factor 1.2, y grows by
                            // (int)33.0 = 33.
                            y += (int)(PrinterSetting.RowHeight * p.FontSizeTimes + 3);
                            start_y += Convert.ToInt32(Math.Floor(PrinterSetting.RowHeight / 25.0 * 3.5 * p.FontSizeTimes));
                        }
                    }
                }
                    // Prints one set of one copy. This also runs when listPrint is null or empty,
                    // or when the loop broke early, so a partly filled or empty label still comes
                    // out.
                    LabelPrinter.printlabel("1", "1");
                LabelPrinter.closeport();
            }
            catch (Exception ex)
            {
                // Errors are shown and not rethrown; the port is closed and IsBreak is set so the
                // caller sees the failure.
                LabelPrinter.closeport();
                this.IsBreak = true;
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Builds one price tag. It draws the commodity name in large bold text, then a caption row
        /// and a value row split into four columns (package date, valid date, price, weight). Next
        /// come the package time with the total caption on the same row, then a Code 128 barcode
        /// with the total beside it, then the shop name and the note. Column widths are counted in
        /// bytes under Encoding.Default, so a character's width depends on the system code page.
        /// </summary>
        public override void PrintPriceTagLabel(PriceTagData priceTagData, bool isLast = false)
        {
            // Open failure is handled exactly as in PrintLabel: a message box, IsBreak = true, and
            // a return without closing.
            if (LabelPrinter.openport(PrinterSetting.PrinterName) != 1)
            {
                System.Windows.Forms.MessageBox.Show("标签打印机驱动名称不存在!"
                            , "提示"
                            , System.Windows.Forms.MessageBoxButtons.OK
                            , System.Windows.Forms.MessageBoxIcon.Asterisk);
                this.IsBreak = true;
                return;
            }
            try
            {
                LabelPrinter.setup(PrinterSetting.LabelWidth.ToString(), PrinterSetting.LabelHeight.ToString(), "1", "10", "0", "2", "0");
                if (PrinterSetting.IsForwardDirectionPrint)
                {
                    LabelPrinter.sendcommand("DIRECTION 0");
                }
                else
                {
                    LabelPrinter.sendcommand("DIRECTION 1");
                }
                LabelPrinter.clearbuffer();
                // rate is the estimated width of one byte of text in label-width units. RowHeight
                // 25 gives 1.81 and RowHeight 30 gives 2.172. A zero or negative RowHeight falls
                // back to 1.81.
                double rate = 1.81 * PrinterSetting.RowHeight / 25;
                if (rate <= 0)
                {
                    rate = 1.81;
                }
                // The integer cast truncates. For example, LabelWidth 60 at rate 1.81 gives 33
                // byte columns per row.
                int totalByteBlankCount = (int)(PrinterSetting.LabelWidth / rate);  //一行个数

                int start_x = 10;
                int y = 10;
                // blanky is the vertical gap added after each row.
                int blanky = 8;
                string firstRow = priceTagData.CommodityName;
                LabelPrinter.windowsfont(start_x, y, Convert.ToInt32(Math.Floor(PrinterSetting.RowHeight * 1.5)), 0, 2, 0, "宋体", firstRow);
                // With RowHeight 25, the name row takes 37 + 8 = 45 before the caption row starts.
                y += Convert.ToInt32(Math.Floor(PrinterSetting.RowHeight * 1.5)) + blanky;

                int startPackageDateByteCount = 9;   //开始包装日期字符占一行个数
                int startValidDayssByteCount = 9;  //开始保质日期字符占一行个数
                // The weight column is at least 7 bytes wide. Longer weights get their own byte
                // count plus one, which leaves a leading space. A null Weight throws
                // ArgumentNullException here, which the catch handles.
                int weightByteCount = System.Text.Encoding.Default.GetByteCount(priceTagData.Weight);
                if (weightByteCount < 7)
                {
                    weightByteCount = 7;
                }
                else
                {
                    weightByteCount++;
                }
                int priceByteCount = System.Text.Encoding.Default.GetByteCount(priceTagData.Price);
                // The price column gets whatever remains after two 9-byte date columns and the
                // weight column. For example, 33 - 9 - 9 - 7 leaves 8, and a 5-byte price such as
                // "12.50" fits.
                int endCount = totalByteBlankCount - startPackageDateByteCount - startValidDayssByteCount - weightByteCount;
                if (endCount <= 0 || endCount < priceByteCount)
                {
                    // When the price does not fit, it keeps its own width plus one and the weight
                    // column shrinks, which can go to zero.
                    priceByteCount = priceByteCount + 1;
                    weightByteCount = Math.Max(0, totalByteBlankCount - startPackageDateByteCount - startValidDayssByteCount - priceByteCount);
                }
                else
                {
                    // The price column takes all the remaining width, so the weight column ends at
                    // the right edge of the row.
                    priceByteCount = endCount;
                }

                //包装日期和保质日期名称
                int endDiss = 0;
                int packageDateTitleTotalByte = System.Text.Encoding.Default.GetByteCount(priceTagData.PackageDateTitle);
                // The date caption is padded on the right to 9 bytes. In a two-byte code page such
                // as GBK, the default four-character caption is 8 bytes and gets one space. A
                // caption wider than 9 bytes gets no padding and pushes the later columns to the
                // right.
                endDiss = startPackageDateByteCount - packageDateTitleTotalByte > 0 ? startPackageDateByteCount - packageDateTitleTotalByte : 0;
                string stPackageDateTitle = priceTagData.PackageDateTitle + "".PadRight(endDiss, ' ');

                int validDaysTitleTotalByte = System.Text.Encoding.Default.GetByteCount(priceTagData.ValidDaysTitle);
                endDiss = startValidDayssByteCount - validDaysTitleTotalByte > 0 ? startValidDayssByteCount - validDaysTitleTotalByte : 0;
                string endValidDaysTitle = priceTagData.ValidDaysTitle + "".PadRight(endDiss, ' ');

                int priceTitleTotalByte = System.Text.Encoding.Default.GetByteCount(priceTagData.PriceTitle);
                endDiss = priceByteCount - priceTitleTotalByte > 0 ? priceByteCount - priceTitleTotalByte : 0;
                // The price and weight captions are padded on the left, so they line up at the
                // right edge of their columns, above the values in the next row.
                string priceTitleEnd = "".PadLeft(endDiss, ' ') + priceTagData.PriceTitle;

                int weightTitleTotalByte = System.Text.Encoding.Default.GetByteCount(priceTagData.WeightTitle);
                endDiss = weightByteCount - weightTitleTotalByte > 0 ? weightByteCount - weightTitleTotalByte : 0;
                string weightTitleEnd = "".PadLeft(endDiss, ' ') + priceTagData.WeightTitle;

                // All four columns are joined into one string and drawn as a single text run
                // starting at start_x.
                string secondRow = stPackageDateTitle + endValidDaysTitle + priceTitleEnd + weightTitleEnd;

                LabelPrinter.windowsfont(start_x, y, PrinterSetting.RowHeight, 0, 0, 0, "宋体", secondRow);
                y += PrinterSetting.RowHeight + blanky;

                //包装日期和保质日期value
                string stPackageDate = priceTagData.PackageDate.PadRight(startPackageDateByteCount, ' ');
                endDiss = startValidDayssByteCount - System.Text.Encoding.Default.GetByteCount(priceTagData.ValidDate) > 0 ? startValidDayssByteCount - System.Text.Encoding.Default.GetByteCount(priceTagData.ValidDate) : 0;
                string stValidDate = priceTagData.ValidDate + "".PadRight(endDiss, ' ');

                endDiss = priceByteCount - System.Text.Encoding.Default.GetByteCount(priceTagData.Price) > 0 ? priceByteCount - System.Text.Encoding.Default.GetByteCount(priceTagData.Price) : 0;
                string stPrice = "".PadLeft(endDiss, ' ') + priceTagData.Price;

                // PadLeft counts characters. If the weight column was shrunk below the length of
                // the text, PadLeft returns the text unchanged.
                string weight = priceTagData.Weight.PadLeft(weightByteCount, ' ');
                string thirdRow = stPackageDate + stValidDate + stPrice + weight;
                LabelPrinter.windowsfont(start_x, y, PrinterSetting.RowHeight, 0, 0, 0, "宋体", thirdRow);
                y += PrinterSetting.RowHeight + blanky;

                //package time
                LabelPrinter.windowsfont(start_x, y, PrinterSetting.RowHeight, 0, 0, 0, "宋体", priceTagData.PackageTime);

                //总价名称
                int saleAmtTitlebyte = System.Text.Encoding.Default.GetByteCount(priceTagData.SaleAmtTitle);
                // Right-aligns the total caption by taking its estimated width from LabelWidth and
                // multiplying by 25 / 3.5. For example, LabelWidth 60, 4 bytes and rate 1.81 give
                // floor(52.76 * 25 / 3.5) = 376, and 376 - 10 = 366.
                int saleAmtTitlestart_x = Convert.ToInt32(Math.Floor((PrinterSetting.LabelWidth - saleAmtTitlebyte * rate) * 25 / 3.5)) - 10;
                LabelPrinter.windowsfont(saleAmtTitlestart_x, y, PrinterSetting.RowHeight, 0, 0, 0, "宋体", priceTagData.SaleAmtTitle);
                y += PrinterSetting.RowHeight + blanky;

                // Code 128 barcode at the left margin, with height CodeHeight, readable "1",
                // rotation "0", narrow "2" and wide "4".
                LabelPrinter.barcode(start_x.ToString(), y.ToString(), "128", PrinterSetting.CodeHeight.ToString(), "1", "0", "2", "4", priceTagData.BarCode);

                //总价
                int saleAmtbyte = System.Text.Encoding.Default.GetByteCount(priceTagData.SaleAmt);
                // The total uses the same right-alignment formula as its caption, with widths
                // scaled by 1.2 for the 1.2× font, and is moved 10 to the right instead of 10 to
                // the left. It starts 8 below the top of the barcode.
                int saleAmtstart_x = Convert.ToInt32(Math.Floor((PrinterSetting.LabelWidth - saleAmtbyte * rate * 1.2) * 25 / 3.5)) + 10;
                int saleAmtstart_y = y + blanky;
                LabelPrinter.windowsfont(saleAmtstart_x, saleAmtstart_y, Convert.ToInt32(Math.Floor(PrinterSetting.RowHeight * 1.2)), 0, 2, 0, "宋体", priceTagData.SaleAmt);

                // Compares the bottom of the barcode with the estimated bottom of the total and
                // moves past the taller one. For example, y = 150 with CodeHeight 60 gives 210,
                // against 158 + 25 = 183, so y grows by CodeHeight + 8 = 68.
                int currentY = y + PrinterSetting.CodeHeight;
                int currentSaleAmtY = saleAmtstart_y + PrinterSetting.RowHeight;
                if (currentY > currentSaleAmtY)
                {
                    y += PrinterSetting.CodeHeight + blanky;
                }
                else
                {
                    // When the total is taller, y skips two row heights plus the gap.
                    y += PrinterSetting.RowHeight * 2 + blanky;
                }

                // Adds one more row height plus the gap below the barcode block before the shop
                // name. For example, RowHeight 25 adds 33.
                y += PrinterSetting.RowHeight + blanky;

                LabelPrinter.windowsfont(start_x, y, PrinterSetting.RowHeight, 0, 0, 0, "宋体", priceTagData.ShopName);

                y += PrinterSetting.RowHeight + blanky;

                LabelPrinter.windowsfont(start_x, y, PrinterSetting.RowHeight, 0, 0, 0, "宋体", priceTagData.Note);
                // Port errors are handled as in PrintLabel.
                LabelPrinter.printlabel("1", "1");
                LabelPrinter.closeport();
            }
            catch (Exception ex)
            {
                LabelPrinter.closeport();
                this.IsBreak = true;
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }

        }
    }

}
