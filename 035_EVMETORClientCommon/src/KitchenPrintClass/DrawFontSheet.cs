/*
 * Lays out text as lists of Printer.PirntCommands and draws such lists onto a GDI+ Graphics
 * surface, using size codes 9 (normal), 8 (double height) and 81 (double width and height) plus
 * colour tokens. The layout helpers measure text in Text_Length units and pad or split pieces to
 * fit columns of a fixed line width. They collect pieces in a pending list until AddAllCommand
 * merges it into one content command whose CommandDesc is ';;;' and whose CommandStyle joins style
 * tokens and text with ';;;'. CreateSheet walks a command list, tracks the current size from
 * non-content commands, splits each styled line back into segments with maxFont and draws them
 * with DrawStringPrint, moving a RectangleF cursor whose X runs across a line and whose Height
 * runs down the page. CreateSheet2 follows the same walk with a fixed font and other drawing
 * helpers, and the only shared state is a static font family read once when the type initializes.
 */
using BarcodeLib;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using System.Text.RegularExpressions;

namespace EVMETOR.Client.Common.KitchenPrintClass
{
    public class DrawFontSheet
    {
        /// <summary>
        /// Font family for the base font in CreateSheet and for every 18-point font DrawStringPrint
        /// builds for sizes 8 and 81; it is read from UTILS.CurrentFamily only once, so a later
        /// change there is not picked up.
        /// </summary>
        private static FontFamily currentFontFamily;
        static DrawFontSheet() {
            currentFontFamily = UTILS.CurrentFamily();
        }

        /// <summary>
        /// 设置字的大小
        /// </summary>
        /// <param name="打印指令"></param>
        /// <param name="fontsize"></param>
        /// <param name="currentfontsize"></param>
        private static int 字体(List<Printer.PirntCommands> 打印指令, int fontsize, int currentfontsize) {
            // Emits commands only when the size changes: first the cancel pair for the old size
            // (fontsize), then the set pair for the new size (currentfontsize), with size 9 adding
            // nothing on either side. Example: going from 8 to 81 adds 取消倍高, 取消汉字倍高, 倍宽倍高, 汉字倍宽倍高.
            // The return value is always currentfontsize, so the caller must store it as the new
            // tracked size.
            if (currentfontsize != fontsize) {
                switch (fontsize) {
                    case 8:
                        打印指令.Add(new Printer.PirntCommands() { Command = "取消倍高", CommandDesc = "取消倍高", IsContent = false });
                        打印指令.Add(new Printer.PirntCommands() { Command = "取消汉字倍高", CommandDesc = "取消汉字倍高", IsContent = false });
                        break;
                    case 81:
                        打印指令.Add(new Printer.PirntCommands() { Command = "取消倍宽倍高", CommandDesc = "取消倍宽倍高", IsContent = false });
                        打印指令.Add(new Printer.PirntCommands() { Command = "取消汉字倍宽倍高", CommandDesc = "取消汉字倍宽倍高", IsContent = false });
                        break;
                }
                switch (currentfontsize) {
                    case 8:
                        打印指令.Add(new Printer.PirntCommands() { Command = "倍高", CommandDesc = "倍高", IsContent = false });
                        打印指令.Add(new Printer.PirntCommands() { Command = "汉字倍高", CommandDesc = "汉字倍高", IsContent = false });
                        break;
                    case 81:
                        打印指令.Add(new Printer.PirntCommands() { Command = "倍宽倍高", CommandDesc = "倍宽倍高", IsContent = false });
                        打印指令.Add(new Printer.PirntCommands() { Command = "汉字倍宽倍高", CommandDesc = "汉字倍宽倍高", IsContent = false });
                        break;
                }


            }
            fontsize = currentfontsize;
            return fontsize;
        }

        /// <summary>
        /// 设置对齐方式
        /// </summary>
        /// <param name="打印指令"></param>
        /// <param name="fontpointx"></param>
        /// <param name="currentpointx"></param>
        private static string 对齐方式(List<Printer.PirntCommands> 打印指令, string fontpointx, string currentpointx) {
            // Adds one alignment command only when the alignment changes; an unrecognised new
            // value adds no command but is still returned, so it becomes the tracked alignment.
            if (fontpointx != currentpointx) {
                switch (currentpointx) {
                    case "左对齐":
                        打印指令.Add(new Printer.PirntCommands() { Command = "字符左对齐", CommandDesc = "字符左对齐", IsContent = false });
                        break;
                    case "右对齐":
                        打印指令.Add(new Printer.PirntCommands() { Command = "字符右对齐", CommandDesc = "字符右对齐", IsContent = false });
                        break;
                    case "居中对齐":
                        打印指令.Add(new Printer.PirntCommands() { Command = "字符居中", CommandDesc = "字符居中", IsContent = false });
                        break;
                }
                fontpointx = currentpointx;
            }
            return fontpointx;
        }

        /// <summary>
        /// Draws a command list top to bottom. Non-content commands only change the tracked size
        /// code; content commands are drawn as a barcode, a styled ';;;' line or plain text.
        /// CurrentF works as the cursor: X is the offset within the current line and Height is the
        /// vertical space already used, grown after each drawn line.
        /// </summary>
        public static void CreateSheet(List<Printer.PirntCommands> 打印指令, Graphics e) {
            // Default line width in characters, from which the per-character pixel width is
            // derived.
            int FontNum = 32;

            Graphics newGraphics = e;
            newGraphics.PageUnit = GraphicsUnit.Pixel;
            newGraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            newGraphics.CompositingQuality = CompositingQuality.HighQuality;

            int barcodeHeight = 0;
            // A single red-colour style command anywhere in the list makes the starting brush red
            // for the whole sheet; styled lines can still switch colour per segment.
            bool islargfont = 打印指令.Any(query => (query.Command ?? "").IndexOf("字符红色") >= 0 && !query.IsContent);
            using (SolidBrush CurrentBrush = new SolidBrush(islargfont ? Color.Red : Color.Black))
            using (Font CurrentFont = new Font(currentFontFamily, 9, FontStyle.Regular, GraphicsUnit.Point))
            using (StringFormat CurrentFormat = new StringFormat())
            using (Pen p = new Pen(CurrentBrush)) {
                // The first content line made only of dashes fixes the line width, so a 48-dash
                // separator sets FontNum to 48.
                var line = 打印指令.FirstOrDefault(query => query.IsContent && Regex.IsMatch(query.Command ?? "", @"^-+$"));
                if (line != null) {
                    FontNum = line.Command.Length;
                }

                RectangleF CurrentF = new RectangleF(0, 0, 0, 0);

                int 当前字号 = 9;
                // Colour carried between styled lines: maxFont takes it by ref and leaves it at
                // the last colour seen, so a red token in one line stays in effect for the next
                // styled line.
                var fontcolor = islargfont ? Color.Red : Color.Black;
                // Size of the last drawn segment; its Width moves X for the next segment and its
                // Height advances the line.
                SizeF currentsize = new SizeF();
                foreach (var item in 打印指令) {
                    // Only the plain 倍宽倍高/倍高 names and their cancels are matched here; the 汉字
                    // variants do not change 当前字号 in this loop.
                    if (!item.IsContent && item.Command == "倍宽倍高") {
                        当前字号 = 81;
                    }
                    else if (!item.IsContent && item.Command == "倍高") {
                        当前字号 = 8;
                    }
                    else if (!item.IsContent && item.Command == "取消倍高") {
                        当前字号 = 9;
                    }
                    else if (!item.IsContent && item.Command == "取消倍宽倍高") {
                        当前字号 = 9;
                    }

                    if (item.IsContent) {
                        if (item.CommandDesc == "条形码") {
                            Barcode barcode = new Barcode();
                            TYPE barcodeType = TYPE.CODE39;
                            barcode.Alignment = AlignmentPositions.CENTER;
                            barcode.IncludeLabel = false;
                            barcode.LabelPosition = LabelPositions.BOTTOMCENTER;
                            e.ResetTransform();
                            // The width of FontNum 'X' characters in the base font serves as the
                            // printable page width for centring the barcode.
                            var srcSize = e.MeasureString("".PadLeft(FontNum, 'X'), CurrentFont);
                            int barcodeH = 38;
                            string coupon = string.IsNullOrWhiteSpace(item.Command) ? "" : item.Command.Trim();
                            // The bar height is 38 units at 96 dpi converted to device pixels,
                            // e.g. 38 * 192 / 96 = 76 at DpiY 192.
                            using (Bitmap barCodeImg = (Bitmap)barcode.Encode(barcodeType, coupon, 1000, (int)pxTopx(newGraphics.DpiY, barcodeH))) {                               
                                // Each bar module gets the page width less 2 divided by the number
                                // of encoded modules, capped at the integer DpiX/96. Example: page
                                // 258 px, 128 modules, DpiX 96: 256 / 128 = 2, capped to 1, so
                                // Width becomes 1 * 128 + 2 = 130.
                                int defaultwidth = ((int)(e.DpiX / 96));
                                int setbarwidth = ((int)srcSize.Width - 2) / barcode.EncodedValue.Length;
                                if (setbarwidth > defaultwidth) setbarwidth = defaultwidth;
                                barcode.Width = setbarwidth * barcode.EncodedValue.Length + 2;
                                using (SolidBrush brush = new SolidBrush(Color.Black)) {
                                    float pagewidth = srcSize.Width;
                                    // Left offset that centres the barcode: (258 - 130) / 2 = 64
                                    // in the example above.
                                    float bacodWidth = (pagewidth - barcode.Width) / 2;
                                    float currenty = ((int)CurrentF.Height + (int)CurrentF.Top);
                                    barcode.Draw_Print(newGraphics, bacodWidth, currenty);
                                    // The code text is drawn centred below the bars, starting 2
                                    // pixels under the barcode height from the cursor.
                                    using (StringFormat centerFormat = new StringFormat() { Alignment = StringAlignment.Center })
                                        newGraphics.DrawString(coupon, CurrentFont, CurrentBrush, new RectangleF(2, (int)CurrentF.Height + (int)CurrentF.Top + 2 + barcode.Height, srcSize.Width - 2, barcode.Height), centerFormat);
                                }
                                barcodeHeight = barcode.Height;
                            }
                        }
                        else if (item.CommandDesc.IndexOf(";;;") == 0) {
                            // Styled line in the form AddAllCommand produces; a line with no style
                            // string has nothing to draw and is skipped.
                            if ((item.CommandStyle ?? "").Length == 0) continue;
                            // RemoveEmptyEntries drops the empty piece after the trailing ';;;',
                            // so 'A;;;B;;;' yields two pieces.
                            var fontns = item.CommandStyle.Split(new string[] { ";;;" }, StringSplitOptions.RemoveEmptyEntries);
                            if (fontns.Length == 0) continue;
                            int maxfoneSize = 0;

                            // maxFont turns the pieces into segments carrying the size and colour
                            // in effect at each piece, starting from the tracked size; maxfoneSize
                            // is the largest size by the order 81 > 8 > 9.
                            var maxlist = maxFont(fontns, out maxfoneSize, 当前字号, ref fontcolor);
                            RectangleF currectRect = new RectangleF();
                            currectRect.X = CurrentF.X;
                            currectRect.Height = CurrentF.Height;
                            currentsize.Width = 0;
                            currentsize.Height = 0;
                            int tempwidth = 0;
                            // Each segment starts where the previous one ended, using the width
                            // DrawStringPrint estimated for it.
                            foreach (var item1 in maxlist) {
                                // The shared brush is recoloured and not restored, so plain lines
                                // drawn later keep the last segment's colour.
                                CurrentBrush.Color = item1.fontcolor;
                                currectRect.X = currectRect.X + currentsize.Width;
                                tempwidth = item1.fontSize;
                                DrawStringPrint(item1.fontName, e, FontNum, CurrentFont, CurrentBrush, item1.fontSize, ref currectRect, maxfoneSize, out currentsize);
                                // The last segment's size becomes the tracked size, so a size
                                // token inside a styled line also applies to the lines after it.
                                当前字号 = item1.fontSize;
                            }
                            CurrentF.X = 0;
                            // A line that ends in normal text after a larger segment takes two
                            // normal heights, because DrawStringPrint draws size-9 text one line
                            // lower when the maximum is not 9. Example: 倍高, Fish, 取消倍高, x2 give
                            // maximum 8 and last size 9, so Height grows by twice the last height.
                            if (tempwidth == maxfoneSize || tempwidth != 9) CurrentF.Height += currentsize.Height;
                            else CurrentF.Height += currentsize.Height * 2;
                        }
                        else {
                            // Plain text passes the tracked size as both size and maximum, so
                            // normal text gets no downward offset.
                            DrawStringPrint(item.Command ?? "", e, FontNum, CurrentFont, CurrentBrush, 当前字号, ref CurrentF, 当前字号, out currentsize);
                            CurrentF.X = 0;
                            CurrentF.Height += currentsize.Height;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Converts a length given at 96 dpi to pixels at the given resolution: 10 at 300 dpi gives
        /// 31.25.
        /// </summary>
        public static float pxTopx(float NewGraphicse, float px) {
            return px * NewGraphicse / 96f;
        }

        /// <summary>
        /// 二代厨打
        /// </summary>
        /// <param name="打印指令"></param>
        /// <param name="e"></param>
        public static void CreateSheet2(List<Printer.PirntCommands> 打印指令, Graphics e) {
            // Same command walk as CreateSheet but with a fixed NSimSun base font, a black brush,
            // and its own barcode and styled-line handling. Only plain content lines advance
            // CurrentF.Height in this method.
            int FontNum = 32;

            Graphics newGraphics = e;
            newGraphics.SmoothingMode = SmoothingMode.HighQuality;
            newGraphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            newGraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            newGraphics.CompositingMode = CompositingMode.SourceOver;
            newGraphics.CompositingQuality = CompositingQuality.HighQuality;

            int barcodeHeight = 0;
            using (SolidBrush CurrentBrush = new SolidBrush(Color.Black))
            using (Font CurrentFont = new Font("NSimSun", 9, FontStyle.Regular, GraphicsUnit.Point))
            using (StringFormat CurrentFormat = new StringFormat())
            using (Pen p = new Pen(CurrentBrush)) {
                var line = 打印指令.FirstOrDefault(query => query.IsContent && Regex.IsMatch(query.Command ?? "", @"^-+$"));
                if (line != null) {
                    FontNum = line.Command.Length;
                }

                RectangleF CurrentF = new RectangleF(0, 0, 0, 0);

                int 当前字号 = 9;

                foreach (var item in 打印指令) {
                    if (!item.IsContent && item.Command == "倍宽倍高") {
                        当前字号 = 81;
                    }
                    else if (!item.IsContent && item.Command == "倍高") {
                        当前字号 = 8;
                    }
                    else if (!item.IsContent && item.Command == "取消倍高") {
                        当前字号 = 9;
                    }
                    else if (!item.IsContent && item.Command == "取消倍宽倍高") {
                        当前字号 = 9;
                    }
                    if (item.IsContent) {
                        if (item.CommandDesc == "条形码") {
                            Barcode barcode = new Barcode();
                            TYPE barcodeType = TYPE.CODE39;
                            barcode.Alignment = AlignmentPositions.CENTER;
                            barcode.IncludeLabel = true;
                            barcode.LabelPosition = LabelPositions.BOTTOMCENTER;
                            // The barcode is encoded at a fixed 140 by 40 with its label and drawn
                            // as an image 2 pixels right of the left edge and 2 below the cursor.
                            using (Image barcodeImg = barcode.Encode(barcodeType, item.Command, 140, 40))
                                e.DrawImage(barcodeImg, 2, CurrentF.Height + CurrentF.Top + 2);
                            barcodeHeight = barcode.Height;
                        }
                        else if (item.CommandDesc.IndexOf(";;;") == 0) {
                            if ((item.CommandStyle ?? "").Length == 0) continue;
                            var fontns = item.CommandStyle.Split(new string[] { ";;;" }, StringSplitOptions.RemoveEmptyEntries);
                            if (fontns.Length == 0) continue;

                            RectangleF currectRect = new RectangleF();
                            currectRect.X = CurrentF.X;
                            currectRect.Height = CurrentF.Height;
                            // The first piece is drawn by DrawTableNoStringPrint, which moves
                            // currectRect.X past it; a line with a single piece stops here.
                            DrawTableNoStringPrint(fontns[0], e, FontNum, CurrentFont, CurrentBrush, 当前字号, ref currectRect);
                            if (fontns.Length == 1) continue;
                            SizeF currentsize = new SizeF();
                            currentsize.Width = CurrentF.X;
                            // The second piece starts at half of the first piece's end X and is
                            // drawn with maximum 81; afterwards X becomes the second piece's
                            // estimated width.
                            CurrentF.X = (currectRect.X) / 2;
                            DrawStringPrint(fontns[1] ?? "", e, FontNum, CurrentFont, CurrentBrush, 当前字号, ref CurrentF, 81, out currentsize);
                            CurrentF.X = currentsize.Width;
                        }
                        else {
                            SizeF currentsize = new SizeF();
                            currentsize.Width = CurrentF.X;
                            // Passing 81 as the maximum makes DrawStringPrint draw normal-size
                            // text one line height below the cursor.
                            DrawStringPrint(item.Command ?? "", e, FontNum, CurrentFont, CurrentBrush, 当前字号, ref CurrentF, 81, out currentsize);
                            CurrentF.Height += currentsize.Height;
                        }
                    }
                }
            }
        }

        private static string GetMasterTableName(string type, string tableout, string tablein, string tablemaster) {
            // A non-blank master name prefixes the inner table as '[master]...inner'.
            if ((tablemaster ?? "").Trim().Length > 0)
                tablein = "[" + tablemaster.Trim() + "]..." + tablein;

            string table;
            // Types D and R give an '[out]到[in]' form, e.g. type D with out A1, in B2 and master M
            // gives [A1]到[[M]...B2]; other types return the inner name alone, or empty when it is
            // null.
            switch (type) {
                case "D":
                case "R":
                    table = "[" + tableout + "]到[" + tablein + "]";
                    break;
                default:
                    table = (tablein ?? "");
                    break;
            }
            return table;
        }

        private static string GetDetailHead(string type) {
            string ret = "";
            // D maps to (转), T to (退), and every other type code to an empty prefix.
            switch (type) {
                case "D":
                    ret = "(转)";
                    break;
                case "T":
                    ret = "(退)";
                    break;
                default:
                    break;
            }
            return ret;
        }

        /// <summary>
        /// True only for type T, the same code GetDetailHead marks with (退).
        /// </summary>
        private static bool IsReturn(string type) {
            return (type == "T");
        }

        /// <summary>
        /// Draws one piece at the cursor with a font and transform chosen by the size code, and
        /// reports an estimated width and the line height through currentSize. Resetting the
        /// transform first keeps a scale left by an earlier size-8 piece from affecting this one.
        /// </summary>
        private static void DrawStringPrint(string Content, Graphics e, int FontNum, Font ICurrentFont, SolidBrush CurrentBrush, int 字号, ref RectangleF CurrentF, int max字号, out SizeF currentSize) {
            e.ResetTransform();
            currentSize = new SizeF();
            // GenericTypographic measures without extra padding, and MeasureTrailingSpaces counts
            // trailing spaces in measured widths.
            StringFormat format = StringFormat.GenericTypographic;
            format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;

            var srcSize = e.MeasureString("".PadLeft(FontNum, 'x'), ICurrentFont, 0, format);
            // Width estimate: the pixel width of FontNum 'x' characters divided by FontNum gives a
            // per-unit width, multiplied by Text_Length of the content and doubled for size 81.
            // Example: 32 x's measuring 256 px give 8 px per unit, so 5 units at size 81 give 80
            // px.
            float oldw = srcSize.Width / (FontNum * 1.0F) * TextHelper.Text_Length(Content) * (字号 == 81 ? 2 : 1);

            Font CurFont = null;
            bool stand = false;
            bool islter = false;
            switch (字号) {
                case 8:
                    // 控制字体 倍高 大小
                    e.ScaleTransform(0.5f, 1);
                    // Size 8 uses an 18-point font under a 0.5 horizontal scale, giving double
                    // height at normal width; the draw X is doubled below to undo the scale so the
                    // piece still lands at CurrentF.X.
                    CurFont = new Font(currentFontFamily, 18, FontStyle.Regular, GraphicsUnit.Point);
                    islter = true;
                    break;
                case 81:
                    // 控制字体 倍宽倍高 大小
                    e.ScaleTransform(1f, 1f);
                    CurFont = new Font(currentFontFamily, 18, FontStyle.Regular, GraphicsUnit.Point);
                    break;
                default:
                    // 控制字体 9号 正常大小
                    e.ScaleTransform(1, 1);
                    CurFont = ICurrentFont;
                    stand = true;
                    break;
            }
            // Line height is the measured height of one 'x' in the chosen font, so sizes 8 and 81
            // report a taller line than size 9.
            var itSize = e.MeasureString("x", CurFont, 0, format);

            // Normal-size text on a line whose maximum size is larger is moved down by one of its
            // own line heights.
            if (!stand)
                e.DrawString(Content, CurFont, CurrentBrush, CurrentF.X * (islter ? 2 : 1), CurrentF.Top + CurrentF.Height, format);
            else
                e.DrawString(Content, CurFont, CurrentBrush, CurrentF.X, CurrentF.Top + CurrentF.Height + (字号 == 9 && max字号 != 9 ? itSize.Height : 0), format);
            currentSize.Width = oldw;
            currentSize.Height = itSize.Height;
            // Only fonts created here are disposed; for size 9 the caller's font is used and stays
            // owned by the caller.
            if (!stand) CurFont.Dispose();
        }

        /// <summary>
        /// Draws a piece straight onto e in a style picked by size code (bold for 81) at Top + 2 ×
        /// Height + measured height, then adds two measured heights to Height and the measured
        /// width to X. Example: Height 20, piece measuring 40 by 15 at X 0: drawn at Top + 55, then
        /// Height is 50 and X is 40.
        /// </summary>
        private static void DrawTableNoStringPrint(string Content, Graphics e, int FontNum, Font CurrentFont, SolidBrush CurrentBrush, int 字号, ref RectangleF CurrentF) {
            e.ResetTransform();
            // Measured with the caller's font for every size code, and the font derived from it
            // keeps the same size, so neither the drawn text nor the advances grow for 8 or 81.
            var srcSize = e.MeasureString(Content, CurrentFont);

            Font CurFont = null;
            using (var bmp = new Bitmap((int)srcSize.Width * (字号 == 81 ? 2 : 1), (int)srcSize.Height * 2))
            using (var bmpg = Graphics.FromImage(bmp)) {
                switch (字号) {
                    case 8:
                        // 控制字体 倍高 大小
                        bmpg.ScaleTransform(1, 2);
                        CurFont = new Font(CurrentFont, FontStyle.Regular);
                        break;
                    case 81:
                        // 控制字体 倍宽倍高 大小
                        bmpg.ScaleTransform(2, 2);
                        CurFont = new Font(CurrentFont, FontStyle.Bold);
                        break;
                    default:
                        // 控制字体 9号 正常大小
                        CurFont = new Font(CurrentFont, FontStyle.Regular);
                        break;
                }
                e.DrawString(Content, CurFont, CurrentBrush, CurrentF.X, CurrentF.Top + CurrentF.Height * 2 + srcSize.Height);
                CurFont.Dispose();
                CurrentF.Height = srcSize.Height * 2 + CurrentF.Height;
                CurrentF.X = srcSize.Width + CurrentF.X;
            }
        }

        /// <summary>
        /// Renders the piece into an off-screen bitmap whose Graphics is scaled by the size code (1
        /// by 2 for 8, 2 by 2 for 81), then draws that bitmap at the cursor. The bitmap is the
        /// measured width (doubled for 81) by twice the measured height, room for the scaled text;
        /// Height then grows by two measured heights for every size, and X is left unchanged.
        /// </summary>
        private static void DrawString(string Content, Graphics e, int FontNum, Font CurrentFont, SolidBrush CurrentBrush, int 字号, ref RectangleF CurrentF) {
            e.ResetTransform();
            Font CurFont = null;
            var srcSize = e.MeasureString(Content, CurrentFont);

            using (var bmp = new Bitmap((int)srcSize.Width * (字号 == 81 ? 2 : 1), (int)srcSize.Height * 2))
            using (var bmpg = Graphics.FromImage(bmp)) {
                switch (字号) {
                    case 8:
                        // 控制字体 倍高 大小
                        bmpg.ScaleTransform(1, 2);
                        CurFont = new Font(CurrentFont, FontStyle.Regular);
                        break;
                    case 81:
                        // 控制字体 倍宽倍高 大小
                        bmpg.ScaleTransform(2, 2);
                        CurFont = new Font(CurrentFont, FontStyle.Bold);
                        break;
                    default:
                        // 控制字体 9号 正常大小
                        CurFont = new Font(CurrentFont, FontStyle.Regular);
                        break;
                }

                bmpg.DrawString(Content, CurFont, CurrentBrush, 0, 0);
                e.DrawImage(bmp, CurrentF.X, CurrentF.Top + CurrentF.Height);
                CurrentF.Height = srcSize.Height * 2 + CurrentF.Height;
            }
        }

        /// <summary>
        /// Same as DrawTableNoStringPrint except that the text is drawn one measured height below
        /// Top + Height rather than below twice the used height.
        /// </summary>
        private static void DrawTableNoString(string Content, Graphics e, int FontNum, Font CurrentFont, SolidBrush CurrentBrush, int 字号, ref RectangleF CurrentF) {
            e.ResetTransform();
            var srcSize = e.MeasureString(Content, CurrentFont);

            Font CurFont = null;
            using (var bmp = new Bitmap((int)srcSize.Width * (字号 == 81 ? 2 : 1), (int)srcSize.Height * 2))
            using (var bmpg = Graphics.FromImage(bmp)) {
                switch (字号) {
                    case 8:
                        // 控制字体 倍高 大小
                        bmpg.ScaleTransform(1, 2);
                        CurFont = new Font(CurrentFont, FontStyle.Regular);
                        break;
                    case 81:
                        // 控制字体 倍宽倍高 大小
                        bmpg.ScaleTransform(2, 2);
                        CurFont = new Font(CurrentFont, FontStyle.Bold);
                        break;
                    default:
                        // 控制字体 9号 正常大小
                        CurFont = new Font(CurrentFont, FontStyle.Regular);
                        break;
                }
                e.DrawString(Content, CurFont, CurrentBrush, CurrentF.X, CurrentF.Top + CurrentF.Height + srcSize.Height);
                CurrentF.Height = srcSize.Height * 2 + CurrentF.Height;
                CurrentF.X = srcSize.Width + CurrentF.X;
            }
        }

        /// <summary>
        /// 获取打印内容
        /// </summary>
        /// <param name="context"></param>
        /// <param name="fontSize"></param>
        /// <param name="indexWidth"></param>
        /// <param name="setWidth"></param>
        /// <param name="maxWidth"></param>
        /// <param name="padleftStr"></param>
        /// <param name="nextNewLine"></param>
        /// <param name="trueWidth"></param>
        /// <returns></returns>
        private static string[] getPrintStyles(string context, int fontSize, int indexWidth, int setWidth, int maxWidth, out string padleftStr, out bool nextNewLine, out int trueWidth) {
            padleftStr = "";
            nextNewLine = false;
            // Widths are in Text_Length units, doubled for size 81, and padleftStr is always
            // returned empty. When the column would run past the line end, setWidth shrinks to the
            // overflow: maxWidth 32, indexWidth 20 and setWidth 16 give 36, so setWidth becomes 4.
            int cWidth = indexWidth + setWidth;
            if (cWidth > maxWidth) setWidth = cWidth % maxWidth;
            trueWidth = setWidth;
            List<string> lstsr = new List<string>();
            int textlen = TextHelper.Text_Length(context) * (fontSize == 81 ? 2 : 1);
            // Text longer than the room left is split by TextHelper.FormatLenStrs; every width
            // passed is halved for size 81, and the last argument is the room left on the current
            // line, e.g. 32 - 20 = 12.
            if (textlen + indexWidth > maxWidth) {
                string[] ls1 = TextHelper.FormatLenStrs(context, setWidth / (fontSize == 81 ? 2 : 1), maxWidth / (fontSize == 81 ? 2 : 1), (int)Math.Ceiling(((maxWidth - indexWidth) * 1.0) / (fontSize == 81 ? 2 : 1) * 1.0));
                lstsr.AddRange(ls1);
                textlen = TextHelper.Text_Length(ls1[ls1.Length - 1]) * (fontSize == 81 ? 2 : 1);
                // A last piece that fills a whole line reports width 0 and asks for a new line;
                // otherwise its width becomes trueWidth.
                if (textlen == maxWidth) {
                    trueWidth = 0;
                    nextNewLine = true;
                }
                else {
                    trueWidth = textlen;
                }
            }
            else {
                // Text that fits is returned whole with its own width, even when that exceeds
                // setWidth.
                trueWidth = TextHelper.Text_Length(context) * (fontSize == 81 ? 2 : 1);
                lstsr.Add(context);
            }
            return lstsr.ToArray();
        }

        private static void getcontext(List<Printer.PirntCommands> temp打印指令, List<string> txtcontext, ref bool nextline, ref string padleftstr
            , int ftfonttype, string context, ref int leftindex, int setWidth, int maxWidth, List<Printer.PirntCommands> 打印指令, printLocation CurprintLocation, int leveaWidth) {
            // Reserves a right-hand column of leveaWidth units for the content by padding with
            // spaces, then lays the content out with the other overload. Example: maxWidth 32,
            // leftindex 10, leveaWidth 8, size 9: the room of 22 exceeds 8, so 14 spaces are added
            // and leftindex becomes 24.
            if (leveaWidth > 0) {
                // The last pending piece loses its trailing spaces and leftindex is rebuilt from
                // the pending content widths via Text_Length2, so the room left counts only the
                // text itself.
                if (temp打印指令.Count > 0 && leftindex > 0 && temp打印指令[temp打印指令.Count - 1].IsContent) {
                    temp打印指令[temp打印指令.Count - 1].Command = temp打印指令[temp打印指令.Count - 1].Command.Trim();
                    leftindex = 0;
                    foreach (var t in temp打印指令) {
                        if (t.IsContent) {
                            leftindex += TextHelper.Text_Length2(t.Command, ftfonttype);
                        }
                    }
                }
                leveaWidth = leveaWidth * (ftfonttype == 81 ? 2 : 1);
                var curfontWidth = TextHelper.Text_Length2(context.TrimStart(), ftfonttype);
                // When the room is smaller than the column and the text is wider than the room,
                // the pending line is flushed and the new line is padded so the column starts at
                // maxWidth - leveaWidth.
                if (maxWidth - leftindex < leveaWidth && curfontWidth > maxWidth - leftindex) {
                    AddAllCommand(打印指令, temp打印指令, txtcontext);
                    if (maxWidth > leveaWidth) {
                        temp打印指令.Add(new Printer.PirntCommands() { Command = "".PadRight((maxWidth - leveaWidth) / (ftfonttype == 81 ? 2 : 1), ' '), CommandDesc = "", IsContent = true });
                    }
                    leftindex = maxWidth - leveaWidth;
                }
                else if (maxWidth - leftindex > leveaWidth || curfontWidth <= maxWidth - leftindex) {
                    if (maxWidth - leftindex < leveaWidth) {
                        context = context.TrimStart();
                    }
                    else {
                        curfontWidth = leveaWidth;
                    }
                    // The space count is halved for size 81 because each space prints at double
                    // width there.
                    temp打印指令.Add(new Printer.PirntCommands() { Command = "".PadRight((maxWidth - leftindex - curfontWidth) / (ftfonttype == 81 ? 2 : 1), ' '), CommandDesc = "", IsContent = true });
                    leftindex = maxWidth - curfontWidth;
                }
            }
            getcontext(temp打印指令, txtcontext, ref nextline, ref padleftstr
                , ftfonttype, context, ref leftindex, setWidth, maxWidth, 打印指令, CurprintLocation);
        }

        private static void getcontext(List<Printer.PirntCommands> temp打印指令, List<string> txtcontext, ref bool nextline, ref string padleftstr
            , int ftfonttype, string context, ref int leftindex, int setWidth, int maxWidth, List<Printer.PirntCommands> 打印指令, printLocation CurprintLocation) {

            // Lays out one piece in a column of setWidth units from leftindex, appending to the
            // pending list temp打印指令, flushing finished lines into 打印指令 and updating leftindex. A
            // piece that would overflow the line but is shorter than a full line first flushes the
            // pending line and starts at 0, so it is not split.
            var curfontWidth = TextHelper.Text_Length(context) * (ftfonttype == 81 ? 2 : 1);
            if (curfontWidth + leftindex > maxWidth && curfontWidth < maxWidth) {
                AddAllCommand(打印指令, temp打印指令, null);
                leftindex = 0;
            }

            int trueWidth;
            // txtcontext collects the pieces getPrintStyles returns and is cleared at the end of
            // the call.
            txtcontext.AddRange(getPrintStyles(context, ftfonttype, leftindex, setWidth, maxWidth, out padleftstr, out nextline, out trueWidth));
            if (txtcontext.Count == 0) return;
            // Left-aligned pieces narrower than the column are padded with trailing spaces to the
            // full column width.
            if (trueWidth < setWidth && trueWidth > 0 && txtcontext.Count > 0 && CurprintLocation == printLocation.left) {
                txtcontext[txtcontext.Count - 1] = GetPadRightString(ftfonttype, setWidth, txtcontext[txtcontext.Count - 1]);
                trueWidth = setWidth;
            }
            // With several pieces, the first completes the current line and is flushed, the middle
            // ones become separate plain content lines, and the last is placed below.
            if (txtcontext.Count > 1) {
                temp打印指令.Add(new Printer.PirntCommands() { Command = txtcontext[0] ?? "", CommandDesc = "", IsContent = true });
                AddAllCommand(打印指令, temp打印指令, null);
            }
            for (int cl = 1; cl < txtcontext.Count - 1; cl++) {
                打印指令.Add(new Printer.PirntCommands() { Command = txtcontext[cl] ?? "", CommandDesc = "", IsContent = true });
            }

            if (trueWidth <= setWidth) {
                string printstr = (txtcontext[txtcontext.Count - 1] ?? "");
                // Centring applies only to a single piece that does not end the line.
                if (!nextline && CurprintLocation == printLocation.midder && txtcontext.Count == 1) {
                    printstr = GetPadMidString(ftfonttype, setWidth, printstr);
                }
                temp打印指令.Add(new Printer.PirntCommands() { Command = printstr, CommandDesc = "", IsContent = true });
            }
            if (trueWidth > setWidth) {
                // A piece wider than its column stays on the line if it still fits there;
                // otherwise the line is flushed and the piece starts a new one at 0.
                if (txtcontext.Count == 1 && trueWidth + leftindex <= maxWidth) {
                    temp打印指令.Add(new Printer.PirntCommands() { Command = txtcontext[txtcontext.Count - 1], CommandDesc = "", IsContent = true });
                }
                else {
                    AddAllCommand(打印指令, temp打印指令, null);
                    temp打印指令.Add(new Printer.PirntCommands() { Command = txtcontext[txtcontext.Count - 1] ?? "", CommandDesc = "", IsContent = true });
                    leftindex = 0;
                }
            }
            // After a split the position is the last piece's width; otherwise the piece width is
            // added to it, and passing maxWidth flushes the pending line.
            if (txtcontext.Count > 1) leftindex = trueWidth; else leftindex += trueWidth;
            if (leftindex > maxWidth) AddAllCommand(打印指令, temp打印指令, txtcontext);
            txtcontext.Clear();
        }

        private static void getcontext2(List<Printer.PirntCommands> temp打印指令, List<string> txtcontext, ref bool nextline, ref string padleftstr
    , int ftfonttype, string context, ref int leftindex, int setWidth, int maxWidth, List<Printer.PirntCommands> 打印指令, printLocation CurprintLocation) {

            // Same layout as the base getcontext overload but without the first check that moves a
            // short overflowing piece to a new line, so such text is split by getPrintStyles
            // instead.
            int trueWidth;
            txtcontext.AddRange(getPrintStyles(context, ftfonttype, leftindex, setWidth, maxWidth, out padleftstr, out nextline, out trueWidth));
            if (txtcontext.Count == 0) return;
            if (trueWidth < setWidth && trueWidth > 0 && txtcontext.Count > 0 && CurprintLocation == printLocation.left) {
                txtcontext[txtcontext.Count - 1] = GetPadRightString(ftfonttype, setWidth, txtcontext[txtcontext.Count - 1]);
                trueWidth = setWidth;
            }
            if (txtcontext.Count > 1) {
                temp打印指令.Add(new Printer.PirntCommands() { Command = txtcontext[0] ?? "", CommandDesc = "", IsContent = true });
                AddAllCommand(打印指令, temp打印指令, null);
            }
            for (int cl = 1; cl < txtcontext.Count - 1; cl++) {
                打印指令.Add(new Printer.PirntCommands() { Command = txtcontext[cl] ?? "", CommandDesc = "", IsContent = true });
            }

            if (trueWidth <= setWidth) {
                string printstr = (txtcontext[txtcontext.Count - 1] ?? "");
                if (!nextline && CurprintLocation == printLocation.midder && txtcontext.Count == 1) {
                    printstr = GetPadMidString(ftfonttype, setWidth, printstr);
                }
                temp打印指令.Add(new Printer.PirntCommands() { Command = printstr, CommandDesc = "", IsContent = true });
            }
            if (trueWidth > setWidth) {
                if (txtcontext.Count == 1 && trueWidth + leftindex <= maxWidth) {
                    temp打印指令.Add(new Printer.PirntCommands() { Command = txtcontext[txtcontext.Count - 1], CommandDesc = "", IsContent = true });
                }
                else {
                    AddAllCommand(打印指令, temp打印指令, null);
                    temp打印指令.Add(new Printer.PirntCommands() { Command = txtcontext[txtcontext.Count - 1] ?? "", CommandDesc = "", IsContent = true });
                    leftindex = 0;
                }
            }
            if (txtcontext.Count > 1) leftindex = trueWidth; else leftindex += trueWidth;
            if (leftindex > maxWidth) AddAllCommand(打印指令, temp打印指令, txtcontext);
            txtcontext.Clear();
        }

        /// <summary>
        /// 居中对齐
        /// </summary>
        /// <param name="ftfonttype"></param>
        /// <param name="setWidth"></param>
        /// <param name="printConent"></param>
        /// <returns></returns>
        private static string GetPadMidString(int ftfonttype, int setWidth, string printConent) {
            // Centres within setWidth: half of the free units become leading spaces, halved again
            // for 81 since its spaces print double width. Example: setWidth 20 and 6 units leave
            // 14 free, so 7 spaces; at size 81 the same 6 characters use 12 units, leave 8, so 2
            // spaces. Text wider than the column gets no padding.
            int padleftwidth = setWidth - TextHelper.Text_Length(printConent) * (ftfonttype == 81 ? 2 : 1);
            padleftwidth = padleftwidth < 0 ? 0 : padleftwidth;
            printConent = "".PadLeft(padleftwidth / (2 * (ftfonttype == 81 ? 2 : 1))) + printConent;
            return printConent;
        }

        /// <summary>
        ///右对齐
        /// </summary>
        /// <param name="ftfonttype"></param>
        /// <param name="setWidth"></param>
        /// <param name="printConent"></param>
        /// <returns></returns>
        private static string GetPadLeftString(int ftfonttype, int setWidth, string printConent) {
            // Right-aligns: all free units become leading spaces, halved for 81; setWidth 10 and 4
            // units give 6 spaces.
            int padleftwidth = setWidth - TextHelper.Text_Length(printConent) * (ftfonttype == 81 ? 2 : 1);
            padleftwidth = padleftwidth < 0 ? 0 : padleftwidth;
            printConent = "".PadLeft(padleftwidth / (ftfonttype == 81 ? 2 : 1)) + printConent;
            return printConent;
        }

        /// <summary>
        ///左对齐
        /// </summary>
        /// <param name="ftfonttype"></param>
        /// <param name="setWidth"></param>
        /// <param name="printConent"></param>
        /// <returns></returns>
        private static string GetPadRightString(int ftfonttype, int setWidth, string printConent) {
            // Left-aligns: free units become trailing spaces, halved for 81; getcontext uses this
            // to fill left-aligned columns.
            int padleftwidth = setWidth - TextHelper.Text_Length(printConent) * (ftfonttype == 81 ? 2 : 1);
            padleftwidth = padleftwidth < 0 ? 0 : padleftwidth;
            printConent = printConent + "".PadLeft(padleftwidth / (ftfonttype == 81 ? 2 : 1));
            return printConent;
        }

        /// <summary>
        /// One segment of a styled line: its size code, its text (empty when the piece was a style
        /// token) and its colour.
        /// </summary>
        public struct printStruct {
            public int fontSize { get; set; }
            public string fontName { get; set; }
            public Color fontcolor { get; set; }
        }

        /// <summary>
        /// Walks the pieces of a styled line, tracking size and colour tokens, and returns one
        /// segment per piece with the size and colour in effect after that piece. The maximum ranks
        /// 81 above 8 above 9: it starts at the first piece's size and is raised by a later 8 only
        /// while it is 9, or by any 81. Example: 倍高, Fish, 取消倍高, x2 from size 9 give sizes 8, 8, 9,
        /// 9 and maximum 8.
        /// </summary>
        public static List<printStruct> maxFont(string[] oldInfo, out int maxFontSize, int currentFontSize, ref Color currentColor) {
            List<printStruct> list = new List<printStruct>();
            maxFontSize = 0;
            Color currcolor = currentColor;
            int currfontsize = currentFontSize;
            List<string> printfonts = new List<string>();
            List<int> sizefonts = new List<int>();
            bool isfont = false;
            foreach (var item in oldInfo) {
                isfont = false;
                // A piece counts as a style token only when it equals one of these names exactly;
                // both the plain and 汉字 variants are accepted.
                if ("倍宽倍高,汉字倍宽倍高".Split(',').FirstOrDefault(query => query == item) != null) {
                    currfontsize = 81;
                    isfont = true;
                    sizefonts.Add(81);
                }
                if ("汉字倍高,倍高".Split(',').FirstOrDefault(query => query == item) != null) {
                    currfontsize = 8;
                    isfont = true;
                    sizefonts.Add(8);
                }
                if ("取消倍宽倍高,取消汉字倍宽倍高,取消汉字倍高,取消倍高".Split(',').FirstOrDefault(query => query == item) != null) {
                    currfontsize = 9;
                    isfont = true;
                    sizefonts.Add(9);
                }
                if (item == "字符红色") {
                    currcolor = Color.Red;
                    isfont = true;
                }
                else if (item == "字符黑色") {
                    currcolor = Color.Black;
                    isfont = true;
                }
                if (((currfontsize == 8 && maxFontSize == 9) || (currfontsize == 81 && currfontsize > maxFontSize)) || maxFontSize == 0) {
                    maxFontSize = currfontsize;
                }
                // Style tokens still yield a segment with empty text, so every piece keeps its
                // place in the drawing order.
                list.Add(new printStruct() { fontName = isfont ? "" : item, fontSize = currfontsize, fontcolor = currcolor });
                currentColor = currcolor;// 如果打印内容载红色那么这个指令会在左右对齐的时候，会应用在对齐的一边上；
            }
            // The maximum is still 0 only for an empty piece list, in which case the starting size
            // is returned.
            maxFontSize = maxFontSize == 0 ? currentFontSize : maxFontSize;
            return list;
        }

        private static string getdishnamebefore(string dishname) {
            // Codes are matched whole by wrapping them in commas: CD, D, R and TD give (转), 9 and
            // H give (催), T, P and 4 give (退), others give empty. A code containing commas can
            // match across entries, e.g. D,R gives (转).
            if (",CD,D,R,TD,".IndexOf("," + dishname + ",") >= 0) return "(转)";
            else if (",9,H,".IndexOf("," + dishname + ",") >= 0) return "(催)";
            else if (",T,P,4,".IndexOf("," + dishname + ",") >= 0) return "(退)";
            else return "";
        }

        /// <summary>
        /// Merges the pending pieces into one styled content line: Command is the concatenated
        /// content text, and CommandStyle is every pending command's text followed by ';;;', with
        /// trailing spaces cut from items equal to the last one. Example: 倍高, 'Fish ', 'x2  ' give
        /// style '倍高;;;Fish ;;;x2;;;' and text 'Fish x2  '. The ';;;' CommandDesc is what
        /// CreateSheet looks for.
        /// </summary>
        private static void AddAllCommand(List<Printer.PirntCommands> 打印指令, List<Printer.PirntCommands> temp打印指令, List<string> txtcontext) {
            string printstr = "";
            string printStyleStr = "";
            foreach (var it2 in temp打印指令) {
                if (it2 == temp打印指令[temp打印指令.Count - 1])
                    printStyleStr += (it2.Command ?? "").TrimEnd();
                else printStyleStr += it2.Command;
                printStyleStr += ";;;";
                if (it2.IsContent) {
                    printstr += it2.Command;
                }
            }
            // Lines whose content is only whitespace are dropped, but the pending list is cleared
            // either way.
            if (printstr.Trim().Length > 0)
                打印指令.Add(new Printer.PirntCommands() { Command = printstr, CommandDesc = ";;;", IsContent = true, CommandStyle = printStyleStr });
            temp打印指令.Clear();
            if (txtcontext != null) txtcontext.Clear();
        }

        /// <summary>
        /// Column alignment for getcontext: left pads after the text, midder centres a single
        /// piece, and right gets no padding there.
        /// </summary>
        public enum printLocation {
            left, midder, right
        }
    }
}
