/*
 * Lays out receipt rows (t_pos_printer_out) as GDI+ drawing on a Windows printer, or passes the
 * same rows on as driver commands or server print data. PrintOut adds optional logo and QR-code
 * rows to the caller's list and stores it in _listPrint. It then starts a PrintDocument whose page
 * handler hands that list to PrintOrShowContent, which draws rows top to bottom while pushing a
 * running Y position down. PrintByOrderCmd wraps rows in PrintCommands for DriverUtil, and
 * PrintOut2 forwards rows to ServerUtils. Public flags, paths, the paper width and HidePara.ini
 * values control which rows are added, their sizes and their horizontal offsets.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using EVMETOR.Hardware.Printer.Driver;
using BarcodeLib;
using System.Linq;
using EVMETOR.Core;
using EVMETOR.Core.Utils;

namespace EVMETOR.Hardware.Printer
{
    /// <summary>
    /// 打印类
    /// 以图片的方式执行打印
    /// </summary>
    public class WinPrinter
    {
        /// <summary>
        /// Holds the list that the page handler draws. PrintOut and PrintOut2 assign the caller's
        /// own list here rather than a copy, so rows inserted through either name land in the same
        /// object, and the list must be assigned before doc.Print raises PrintPage.
        /// </summary>
        List<t_pos_printer_out> _listPrint;
        /// <summary>
        /// 是否对抬头的Logo进行打印
        /// </summary>
        public bool IsPrnHeadLogo = false;
        /// <summary>
        /// 小票抬头的Logo的存储路径
        /// </summary>
        public string HeadLogoPath = string.Empty;
        /// <summary>
        /// 打印机纸张宽度
        /// </summary>
        public int PrintPaperWidth = 0;
        /// <summary>
        /// 是否打印末尾的二维码
        /// </summary>
        public bool IsPrintQRCode = false;
        /// <summary>
        /// 是否打印结账单末尾的二维码
        /// </summary>
        public bool IsPrintCheckOutQRCode = false;
        
        /// <summary>
        /// 是否打印只能点餐的外卖扫码单二维码工单
        /// </summary>
        public bool IsPrintOrderDishQRCode = false;
        /// <summary>
        /// 打印结账单末尾的二维码地址
        /// </summary>
        public string QRCodePath = string.Empty;
        /// <summary>
        /// 打印结账单末尾的二维码描述
        /// </summary>
        public string QRCodeDesc = string.Empty;
        /// <summary>
        /// 打印暂结单/预打结账单末尾的二维码地址
        /// </summary>
        public string CheckOutQRCodePath = string.Empty;
        /// <summary>
        /// 打印暂结单/预打结账单末尾的二维码描述
        /// </summary>
        public string CheckOutQRCodeDesc = string.Empty;

        /// <summary>
        /// 预打单据自定义单据打印二维码路径
        /// </summary>
        public string OrderDishQRCodePath = string.Empty;

        /// <summary>
        /// 预打单据自定义单据打印二维码描述
        /// </summary>
        public string OrderDishQRCodeDesc = string.Empty;

        /// <summary>
        /// 判断是否打印发票二维码
        /// </summary>
        public bool IsPrnInvoive = false;

        /// <summary>
        /// 发票二维码路径
        /// </summary>
        public string QRInvoiveCodePath = string.Empty;

        /// <summary>
        /// 发票二维码描述
        /// </summary>
        public string QRInvoiveCodeDesc = string.Empty;

        /// <summary>
        /// 判断是否打印点餐二维码
        /// </summary>
        public bool IsPrintOrderQRCode = false;
        /// <summary>
        /// 点餐二维码路径
        /// </summary>
        public string OrderQRCodePath = string.Empty;

        /// <summary>
        /// 点餐二维码描述
        /// </summary>
        public string OrderQRCodeDesc = string.Empty;
        /// <summary>
        ///  单号在线条码生成完成后的条码内容
        /// </summary>
        public string ChBillnoOnLine = string.Empty;
        public bool IsPrintOnlineBarcode = false;//是否打印单号在线条码
        /// <summary>
        /// 厂家定制化标志（去掉二维码，小票抬头门店名称设置居左，横坐标整体左移；单号在线条码移到小票底部）
        /// </summary>
        public bool IsTaiCangCustomized { get;set; }
        /// <summary>
        /// 厂家门店类型（区分餐饮、酒楼）
        /// </summary>
        public string TaiCangCustomizedBranchType { get; set; }
        /// <summary>
        /// 打印小票末尾打印剩余小票打印行距
        /// </summary>
        public int PrintSplitHeight = 0;


        #region TestPrint
        /// <summary>
        /// 打印处理程序
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="e"></param>
        private void PrintPageEventHandler(object obj, PrintPageEventArgs e)
        {
            // With the zero margins that PrintOut sets, MarginBounds starts at the page corner, so
            // drawing begins at (0, 0) unless the customised flag shifts Y. HasMorePages is left
            // false, so every row is drawn on one page however long the receipt is.
            PrintOrShowContent(e.Graphics, e.MarginBounds.X, e.MarginBounds.Y, _listPrint);
        }

        /// <summary>
        /// GDI GetDeviceCaps reads one capability of a device context. MillimetersToPixelsWidth
        /// uses it to combine two capabilities of the screen into a pixels-per-millimetre ratio.
        /// </summary>
        [DllImport("gdi32.dll")]
        private static extern int GetDeviceCaps(IntPtr hdc, int Index);

        /// <summary>
        /// 打印图形和文字内容
        /// </summary>
        /// <param name="gr">绘图外设</param>
        /// <param name="x">绘制起始X坐标</param>
        /// <param name="y">绘制起始Y坐标</param>
        /// <param name="listPrint">要打印的文本数组集合</param>
        public void PrintOrShowContent(Graphics gr, float x, float y, List<t_pos_printer_out> listPrint)
        {
            // Everything that follows runs inside one try, so an exception such as a bad image
            // file or a zero-sized bitmap stops drawing of the remaining rows. The exception is
            // only logged and not rethrown, so the print job still finishes with whatever was
            // drawn before it.
            try
            {
                //定制需求：整体左移15（因为小票模板坐标调整不了）
                if(IsTaiCangCustomized)
                {
                    // Lowering y moves the first row up by 15. Image and barcode advances below
                    // add y again, so each of those advances is also 15 shorter. For example, a
                    // 200-pixel QR code with the usual 24 gap advances pos by 209 instead of 224.
                    y = y-15;
                }
                // pos is the top edge of the next row. Each image, barcode and text row below adds
                // its own height and gap to it, so rows never reposition each other afterwards.
                float pos = y;//设置初始的Y轴坐标值

                //消除锯齿，提高清晰度
                gr.InterpolationMode = global::System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic; 
                // These settings affect how DrawImage scales pictures onto the page. Text
                // rendering quality is not set here.
                gr.CompositingQuality = global::System.Drawing.Drawing2D.CompositingQuality.HighQuality; 

                /*子容器居中对齐处理时需要参考的坐标集合*/
                UTILS.CurrentFamily();

                /*行文本绘制方式的设置*/
                RectangleF rectangle1 = new RectangleF(0, 0, 0, 0);
                StringFormat stringformat1;
                rectangle1 = new RectangleF(0, 0, 0, 0);

                // The typographic format measures text without the default padding.
                // MeasureTrailingSpaces makes trailing blanks count in the width, which matters
                // because child segments are placed end to end by their measured widths, so padded
                // columns keep their spacing.
                stringformat1 = StringFormat.GenericTypographic;
                //设置行宽做偏移位置
                stringformat1.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;

                // The text offset is kept as a string because it comes from HidePara.ini. It is
                // shifted left from the centred position of every image and barcode, not of text
                // rows.
                string offsetPosition = "20";//这个值是用于调整门店小票打印往左边偏移的间距

                // When HidePara.ini does not exist yet, the default "20" is written and used as
                // is. Only an existing file is read back, so a value edited by hand takes effect
                // from the next call.
                if (!System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + "\\Data\\HidePara.ini"))
                {
                    IniFileHelper.SetLocalSysParam("para", "OffsetPosition", "20",
                    System.Windows.Forms.Application.StartupPath + "\\Data\\HidePara.ini");
                }
                else
                {
                    offsetPosition = IniFileHelper.GetLocalSysParam("para", "OffsetPosition", "20",
                    System.Windows.Forms.Application.StartupPath + "\\Data\\HidePara.ini");
                }
                int wmOffsetPosition = 20;

                // Only values from 1 to 200 are accepted. Anything else falls back to 20,
                // including text that TryInt turns into a non-positive number. For example, "35"
                // gives 35 and "250" gives 20.
                if (offsetPosition.TryInt() > 200 || offsetPosition.TryInt() < 1)
                {
                    wmOffsetPosition = 20;
                }
                else
                {
                    wmOffsetPosition = offsetPosition.TryInt();
                }
                string headLogoOffsetPosition = "10";//这个值是用于调整门店小票logo打印往左边(默认往右偏移10)偏移的间距

                if (!System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + "\\Data\\HidePara.ini"))
                {
                    IniFileHelper.SetLocalSysParam("para", "OffsetPositionLogo", "10",
                    System.Windows.Forms.Application.StartupPath + "\\Data\\HidePara.ini");
                }
                else
                {
                    headLogoOffsetPosition = IniFileHelper.GetLocalSysParam("para", "OffsetPositionLogo", "10",
                    System.Windows.Forms.Application.StartupPath + "\\Data\\HidePara.ini");
                }
                int wmOffsetPositionHeadLogo = 10;

                // The logo offset follows the same 1 to 200 rule with a fallback of 10. It applies
                // only to HeadLogo rows that are scaled down to 130 pixels; smaller logos use the
                // general offset.
                if (headLogoOffsetPosition.TryInt() > 200 || headLogoOffsetPosition.TryInt() < 1)
                {
                    wmOffsetPositionHeadLogo = 10;
                }
                else
                {
                    wmOffsetPositionHeadLogo = headLogoOffsetPosition.TryInt();
                }

                int qrcodewh = 0;
                // Custom QR sizing is on by default ("1"). It still only takes effect when
                // QrCodeWH holds a positive number; a blank or non-numeric QrCodeWH leaves
                // qrcodewh at 0, and the paper-width sizing is used instead.
                string qrcodewhstr = IniFileHelper.GetLocalSysParam("para", "IsOpenQrCodeSizeSelfDefine", "1",
                    System.Windows.Forms.Application.StartupPath + "\\Data\\HidePara.ini");
                if (qrcodewhstr == "1")
                {
                    string qrcodewidthstr = IniFileHelper.GetLocalSysParam("para", "QrCodeWH", "",
                       System.Windows.Forms.Application.StartupPath + "\\Data\\HidePara.ini");
                    if (!string.IsNullOrWhiteSpace(qrcodewidthstr))
                    {
                        qrcodewh = qrcodewidthstr.TryInt(0);
                    }
                }
                // printText gathers every text row so that the whole receipt is logged as one
                // entry after the loop, rather than once per row.
                string printText = "";
                int i = 0;
                // Rows are handled in list order, and each kind advances pos by its own rule.
                // Reordering or inserting rows therefore changes the vertical layout directly.
                foreach (t_pos_printer_out one in listPrint)
                {
                    i++;
                    // Clears any medium-font squeeze left by the previous row before images and
                    // barcodes are drawn.
                    gr.ResetTransform();
                    // A final row of only "\r\n" becomes "."; the text branch draws a "." row in
                    // light gray instead of black. The change is made on the caller's row object,
                    // so it remains in the list after printing.
                    if (i == listPrint.Count)
                    {
                        if (one.Text == "\r\n")
                        {
                            one.Text = ".";
                        }
                    }
                    // Image rows carry a file path in Text. Origin selects the sizing rule:
                    // QRCode, QRInvoiveCode and OrderQRCode follow the paper width, customised
                    // Image rows get a fixed box, and everything else gets a 130-pixel box.
                    if (one.nType == MESSAGE_TYPE.IMAGE)
                    {
                        string strPath = one.Text;

                        // A relative name that begins with "customticket" is looked up in the
                        // dishphoto folder under the application base directory. Other paths are
                        // used as given.
                        if (strPath!="" && strPath.StartsWith("customticket"))
                        {
                            strPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dishphoto", strPath);
                        }

                        // A blank or missing path skips the row completely, and pos does not
                        // advance, so no empty gap is left on the receipt.
                        if (!string.IsNullOrWhiteSpace(strPath) && File.Exists(strPath)) //判断图片是否有效，如果有效则使用图片进行打印
                        {
                            // Image.FromFile keeps the file open until the image is disposed,
                            // which is why srcImg is disposed at the end of this block.
                            Image srcImg = Image.FromFile(strPath);
                            // img starts as an alias of srcImg. Some customised branches replace
                            // it with a resized bitmap, and the reference check before disposal
                            // tells the two cases apart.
                            Image img = srcImg;

                            //每张图片都要处理下是否超过标准尺寸大小（58的纸张用180，80的纸张用200
                            
                            if (one.Origin.Equals("QRCode") || one.Origin.Equals("QRInvoiveCode")
                                || one.Origin.Equals("OrderQRCode"))
                            {
                                //小票末尾显示二维码需要判断配置是否设置且宽度不超过58/80的纸张
                                if (qrcodewhstr == "1" && qrcodewh > 0)
                                {
                                    
                                    // The custom size is a square box, and resizeImage keeps the
                                    // aspect ratio, so a non-square code fits inside it. For
                                    // example, with QrCodeWH 160 a 400x300 source becomes 160x120.
                                    Image imgNew = resizeImage(img, new Size(qrcodewh, qrcodewh));
                                    
                                    // Centring subtracts the offset from the centred position and
                                    // clamps at 0. For example, a clip width of 280, an image
                                    // width of 180 and an offset of 20 give (280 - 180) / 2 - 20 =
                                    // 30.
                                    float posx1 = (gr.VisibleClipBounds.Width - imgNew.Width) / 2 - wmOffsetPosition;

                                    if (posx1 < 0)
                                    {
                                        posx1 = 0;
                                    }
                                    // After drawing, pos moves past the image plus a 24-pixel gap,
                                    // so consecutive codes do not touch. The added y is 0 unless
                                    // the customised shift applies.
                                    gr.DrawImage(imgNew, posx1,
                                     pos);

                                    //打印完要给一定间距避免二维码图片挤在一起
                                    pos = pos + y + imgNew.Height + 24;
                                    imgNew.Dispose();
                                }
                                else if (PrintPaperWidth == 58)
                                {
                                    //58  纸背景180
                                    if (img.Width > 180)
                                    {
                                        
                                        // On 58 mm paper a code wider than 180 is fitted into a
                                        // 180x180 box; a narrower one is drawn at its own size.
                                        Image imgNew = resizeImage(img, new Size(180, 180));

                                        float posx1 = (gr.VisibleClipBounds.Width - imgNew.Width) / 2 - wmOffsetPosition;

                                        if (posx1 < 0)
                                        {
                                            posx1 = 0;
                                        }
                                        gr.DrawImage(imgNew, posx1,
                                         pos);

                                        //打印完要给一定间距避免二维码图片挤在一起
                                        pos = pos + y + imgNew.Height + 24;
                                        imgNew.Dispose();
                                    }
                                    else
                                    {
                                        // The unscaled image keeps its own height for the advance.
                                        // No bitmap is created here, so only srcImg needs
                                        // disposing later.
                                        float posx1 = (gr.VisibleClipBounds.Width - img.Width) / 2 - wmOffsetPosition;

                                        if (posx1 < 0)
                                        {
                                            posx1 = 0;
                                        }
                                        gr.DrawImage(img, posx1,
                                         pos);
                                        //打印完要给一定间距避免二维码图片挤在一起
                                        pos = pos + y + img.Height + 24;
                                    }
                                }
                                else
                                {
                                    // Any PrintPaperWidth other than 58, including the default 0,
                                    // takes this 200-pixel path.
                                    int posOffset = 24;
                                    //80 纸 200
                                    if (img.Width > 200)
                                    {
                                        // The code is first fitted into 200x200. In customised
                                        // mode that bitmap is disposed and the original is scaled
                                        // again, so the second size is computed from the source
                                        // and not from the already shrunk copy.
                                        Image imgNew = resizeImage(img, new Size(200, 200));
                                        // For the 餐饮 branch type the code is moved up 10, fitted
                                        // into 175 pixels and followed by an 18-pixel gap. Any
                                        // other customised type gets 160 pixels and keeps the 24
                                        // gap.
                                        if (IsTaiCangCustomized)
                                        {
                                            if (TaiCangCustomizedBranchType == "餐饮")
                                            {
                                                pos = pos - 10;
                                                imgNew.Dispose();
                                                imgNew = resizeImage(img, new Size(175, 175));
                                                posOffset = 18;
                                            }
                                            else
                                            {
                                                imgNew.Dispose();
                                                imgNew = resizeImage(img, new Size(160, 160));
                                            }
                                        }
                                        // Centring uses the final bitmap's width, so the smaller
                                        // customised sizes sit further right than a 200-pixel code
                                        // would.
                                        float posx1 = (gr.VisibleClipBounds.Width - imgNew.Width) / 2 - wmOffsetPosition;
                                        
                                        if (posx1 < 0)
                                        {
                                            posx1 = 0;
                                        }
                                        gr.DrawImage(imgNew, posx1,
                                         pos);

                                        //打印完要给一定间距避免二维码图片挤在一起
                                        pos = pos + y + imgNew.Height + posOffset;
                                        imgNew.Dispose();
                                    }
                                    else
                                    {
                                        // This path handles codes no wider than 200. Because
                                        // resizeImage also enlarges, customised mode can scale a
                                        // small code up, for example 150x150 to 175x175.
                                        if (IsTaiCangCustomized)
                                        {
                                            if (TaiCangCustomizedBranchType == "餐饮")
                                            {
                                                pos = pos - 10;
                                                // Assigning the resized bitmap to img leaves srcImg
                                                // as the only reference to the file image. Both are
                                                // still disposed after drawing because they differ.
                                                img = resizeImage(img, new Size(175, 175));
                                                posOffset = 18;
                                            }
                                            else
                                            {
                                                img = resizeImage(img, new Size(160, 160));
                                            }
                                        }
                                        float posx1 = (gr.VisibleClipBounds.Width - img.Width) / 2 - wmOffsetPosition;

                                        if (posx1 < 0)
                                        {
                                            posx1 = 0;
                                        }
                                        // Only codes that started at 200 pixels or less get this
                                        // extra 10-pixel shift to the right in customised mode.
                                        if (IsTaiCangCustomized)
                                        {
                                            posx1 = posx1 + 10;
                                        }
                                        gr.DrawImage(img, posx1,
                                         pos);
                                        //打印完要给一定间距避免二维码图片挤在一起
                                        pos = pos + y + img.Height + posOffset;
                                    }
                                }
                            }
                            else if (IsTaiCangCustomized && one.Origin == "Image")
                            {
                                //定制需求：其他图片按固定规格打印
                                Image imgNew = resizeImage(img, new Size(265, 140));
                                // Customised Image rows are fitted into a 265x140 box and then
                                // moved 10 right of the offset centre. For example, a 530x200
                                // picture scales by min(0.5, 0.7) = 0.5 to 265x100.
                                float posx = (gr.VisibleClipBounds.Width - imgNew.Width) / 2 - wmOffsetPosition + 10;

                                if (posx < 0)
                                {
                                    posx = 0;
                                }
                                gr.DrawImage(imgNew, posx, pos);
                                pos = pos + y + imgNew.Height + 24;
                                imgNew.Dispose();
                            }
                            else
                            {
                                //其它图片只打成固定规格即可不需要像二维码那样需要限制纸张宽度
                                int posOffset = 24;
                                // Logos and other pictures wider than 130 are fitted into 130x130.
                                // Narrower ones are drawn unchanged with the general offset.
                                if (img.Width > 130)
                                {
                                    Image imgNew = resizeImage(img, new Size(130, 130));
                                    float posx1 = (gr.VisibleClipBounds.Width - imgNew.Width) / 2 - wmOffsetPosition;
                                    // Only HeadLogo rows use the separate logo offset read from
                                    // HidePara.ini.
                                    if (one.Origin == "HeadLogo")
                                    {
                                        posx1 = (gr.VisibleClipBounds.Width - imgNew.Width) / 2 - wmOffsetPositionHeadLogo;
                                    }

                                    if (posx1 < 0)
                                    {
                                        posx1 = 0;
                                    }
                                    // In customised mode the gap after a scaled-down picture
                                    // shrinks from 24 to 12. The unscaled path below keeps 24.
                                    if (IsTaiCangCustomized)
                                    {
                                        posOffset = 12;
                                    }
                                    gr.DrawImage(imgNew, posx1,
                                     pos);

                                    //打印完要给一定间距避免二维码图片挤在一起
                                    pos = pos + y + imgNew.Height + posOffset;
                                    imgNew.Dispose();
                                }
                                else
                                {
                                    // A picture of 130 pixels or less is drawn at its own size, so
                                    // its own height decides the advance.
                                    float posx1 = (gr.VisibleClipBounds.Width - img.Width) / 2 - wmOffsetPosition;

                                    if (posx1 < 0)
                                    {
                                        posx1 = 0;
                                    }
                                    gr.DrawImage(img, posx1,
                                     pos);
                                    //打印完要给一定间距避免二维码图片挤在一起
                                    pos = pos + y + img.Height + posOffset;
                                }
                            }
                            // Disposal runs only after all drawing in this row, because img may be
                            // the same object as srcImg.
                            if (img != srcImg)
                            {
                                img.Dispose();
                            }
                            srcImg.Dispose();
                        }
                    }
                    else if (one.nType == MESSAGE_TYPE.BARCODE)
                    {
                        //设置条码图片大小权限放开至用户
                        int wd = 180;
                        // These sizes are used only in customised mode. The other path derives its
                        // width from the page and uses a fixed height of 80.
                        int hg = 40;
                        // Customised barcodes are larger (220x50) and are drawn by the BarcodeLib
                        // package with the value printed underneath.
                        if (IsTaiCangCustomized)
                        {
                            wd = 220;
                            hg = 50;
                        }
                        Image img = null;
                        //定制需求：条码移到底部，设置长宽规格和其他打印区别开
                        if (IsTaiCangCustomized)
                        {
                            // A new encoder and font are built for each barcode row. The label
                            // font is SimSun 9 pt regardless of GWinFont.
                            Barcode barcode = new Barcode();
                            BarcodeLib.TYPE type = BarcodeLib.TYPE.CODE128;
                            barcode.Alignment = BarcodeLib.AlignmentPositions.CENTER;
                            barcode.IncludeLabel = true;
                            barcode.LabelPosition = BarcodeLib.LabelPositions.BOTTOMCENTER;
                            barcode.LabelFont = new Font("宋体", 9, FontStyle.Regular);
                            // one.Text is the value encoded as CODE128. The image returned by
                            // Encode is drawn and measured below, and it is not disposed in this
                            // method.
                            img = barcode.Encode(type, one.Text, wd, hg);
                        }
                        else
                        {
                            //根据纸张宽度确定打印长度80/58
                            wd = (int)gr.VisibleClipBounds.Width - 2;
                            // The barcodeWH setting overrides the default width, which is the clip
                            // width minus 2. A blank value keeps the default.
                            String HeadStr = IniFileHelper.GetLocalSysParam("para", "barcodeWH", "",
                                System.Windows.Forms.Application.StartupPath + "\\Data\\HidePara.ini");
                            if (!string.IsNullOrEmpty(HeadStr))
                            {
                                // A non-numeric or non-positive barcodeWH falls back to the clip
                                // width minus 2, so a bad setting never produces a zero-width
                                // barcode.
                                wd = HeadStr.TryInt(0);
                                if (wd <= 0)
                                {
                                    wd = (int)gr.VisibleClipBounds.Width - 2;
                                }
                            }

                            // The non-customised path uses the ReportDesigner encoder, with the
                            // height fixed at 80 and the value printed as a label.
                            var barcode = new ReportDesigner.BarcodeLib.Barcode();

                            barcode.Width = wd;
                            barcode.Height = 80;
                            barcode.IncludeLabel = true;
                            barcode.Alignment = ReportDesigner.BarcodeLib.AlignmentPositions.CENTER;
                            // The chosen width and the encoded text are logged for each barcode,
                            // which helps when a barcode is cut off on narrow paper.
                            Config.Log("驱动打印条码的宽度:" + wd + ";单号:" + one.Text);
                            //根据客户需求此处的按画布横向宽度自适应
                            img = barcode.Encode(ReportDesigner.BarcodeLib.CodeType.CODE128, one.Text, wd, 80);
                        }

                        // Barcodes are centred with the same text offset as images and clamped at
                        // 0 when wider than the space.
                        float posx = (gr.VisibleClipBounds.Width - img.Width) / 2 - wmOffsetPosition;

                        if (posx < 0)
                        {
                            posx = 0;
                        }
                        // The gap after a barcode is 20 in customised mode and 4 otherwise, plus
                        // the barcode's height and y.
                        gr.DrawImage(img, posx,
                            pos);

                            //打印完要给一定间距避免二维码图片挤在一起
                            if (IsTaiCangCustomized)
                            {
                                pos = pos + y + img.Height + 20;
                            }
                            else
                            {
                                pos = pos + y + img.Height + 4;
                            }
                    }
                    else
                    {
                        // Normal rows use the configured GWinFont size. Big and medium rows use 18
                        // pt whatever that size is.
                        float fontSize = (float)GWinFont.FontSize;

                        gr.ResetTransform();
                        // The text is collected before drawing, so it is logged even for rows
                        // whose Text is empty.
                        printText += one.Text + "\r\n";

                        // This font is disposed at the end of the row. The fonts created inside
                        // are separate, each built and disposed per segment or row.
                        using (var fnt = new Font(GWinFont.FontName, fontSize, one.FontStyle))
                        {
                            // A row with empty Text and at least one child is a composite line:
                            // children are drawn left to right on the same baseline Y. A row with
                            // text ignores its children.
                            if (string.IsNullOrEmpty(one.Text) && one.Child != null && one.Child.Count > 0)
                            {
                                // mxHeight ends up as the tallest segment's measured height, so a
                                // line mixing 18 pt and small text advances by the 18 pt height.
                                float mxHeight = 0;

                                /*绘制的其实位置重置*/
                                float csX = x;

                                // csX starts at the left edge x for each composite line and grows
                                // by each segment's width in unscaled units.
                                foreach (t_pos_printer_out child in one.Child)
                                {
                                    /*根据当前行需要*/
                                    if (child.nType == MESSAGE_TYPE.BIGFONT)// 大字体
                                    {
                                        // Each segment starts from the identity transform.
                                        gr.ResetTransform();
                                        // Big segments draw at normal scale in SimSun 18 pt,
                                        // whatever GWinFont.FontName is set to.
                                        gr.ScaleTransform(1f, 1f);

                                        Font big = new Font("宋体", 18.0F, child.FontStyle, GraphicsUnit.Point);

                                        //此处计算宽度时宽度和高度刚好相反
                                        gr.DrawString(child.Text, big, Brushes.Black, csX, (float)pos);
                                        //行绘制完计算下一行的起始位置
                                        SizeF amx = gr.MeasureString(child.Text, big, 0, stringformat1);
                                        big.Dispose();
                                        // The next segment starts where this one ends. For
                                        // example, two segments measuring 60 and 45 wide, starting
                                        // at x = 0, place a third at 105.
                                        csX += amx.Width;
                                        if (amx.Height > mxHeight)
                                        {
                                            mxHeight = amx.Height;
                                        }
                                    }
                                    else if (child.nType == MESSAGE_TYPE.MIDLLEFONT)//中字体
                                    {
                                        // A horizontal factor of 0.5 makes medium text 18 pt high
                                        // at half width. csX stays in unscaled coordinates, so it
                                        // is doubled for drawing and the measured width is halved.
                                        gr.ResetTransform();
                                        gr.ScaleTransform(0.5f, 1f);

                                        Font big = new Font("宋体", 18.0F, child.FontStyle, GraphicsUnit.Point);

                                        //此处计算宽度时宽度和高度刚好相反
                                        gr.DrawString(child.Text, big, Brushes.Black, csX / 0.5f, (float)pos);
                                        //行绘制完计算下一行的起始位置
                                        SizeF amx = gr.MeasureString(child.Text, big, 0, stringformat1);
                                        big.Dispose();
                                        // For example, with csX = 100 the text is drawn at 200 in
                                        // scaled space, which lands at 100 on the page. A measured
                                        // width of 80 then moves csX to 140.
                                        csX += amx.Width * 0.5f;
                                        if (amx.Height > mxHeight)
                                        {
                                            mxHeight = amx.Height;
                                        }
                                    }
                                    else
                                    {
                                        gr.ResetTransform();
                                        gr.ScaleTransform(1f, 1f);

                                        Font small = new Font("宋体", fontSize, child.FontStyle, GraphicsUnit.Point);

                                        // A "." segment prints in light gray, matching how a final
                                        // "\r\n" row is turned into "." above.
                                        if (child.Text == ".")
                                        {
                                            gr.DrawString(child.Text, small, Brushes.LightGray, csX, (float)pos);
                                        }
                                        else
                                        {
                                            gr.DrawString(child.Text, small, Brushes.Black, csX, (float)pos);
                                        }

                                        //行绘制完计算下一行的起始位置
                                        SizeF amx = gr.MeasureString(child.Text, small, 0, stringformat1);
                                        small.Dispose();
                                        csX += amx.Width;
                                        if (amx.Height > mxHeight)
                                        {
                                            mxHeight = amx.Height;
                                        }
                                    }
                                }
                                // rectangle1 serves only to carry the line height. After a
                                // composite line, pos moves down by the tallest segment plus the
                                // configured split height.
                                rectangle1.Height = mxHeight;
                                pos = pos + rectangle1.Height+ PrintSplitHeight;
                            }
                            else
                            {
                                //根据单个设置的大小进行缩放控制
                                if (one.nType == MESSAGE_TYPE.BIGFONT)
                                {
                                    // Big single rows use GWinFont.FontName at 18 pt. Composite
                                    // big segments use SimSun instead.
                                    gr.ScaleTransform(1f, 1f);
                                    Font big = new Font(GWinFont.FontName, 18.0F, one.FontStyle,
                                        GraphicsUnit.Point);
                                    // Line height is measured on "x", not on the row's text, so
                                    // each row advances exactly one line of that font however long
                                    // or wrapped its Text is.
                                    SizeF amx = gr.MeasureString("x", big, 0, stringformat1);
                                    Config.Log("驱动打印明细大字体DrawString:"+one.Text);
                                    gr.DrawString(one.Text, big, Brushes.Black, x, (float)pos);
                                    big.Dispose();
                                    rectangle1.Height = amx.Height;
                                }
                                else if (one.nType == MESSAGE_TYPE.MIDLLEFONT)
                                {
                                    // The half-width scale stays on Graphics after this row and is
                                    // cleared by ResetTransform at the top of the next row. The
                                    // drawn X is x itself, in scaled space.
                                    gr.ScaleTransform(0.5f, 1f);
                                    Font big = new Font(GWinFont.FontName, 18.0F, one.FontStyle,
                                        GraphicsUnit.Point);
                                    SizeF amx = gr.MeasureString("x", big, 0, stringformat1);
                                    Config.Log("驱动打印明细中字体DrawString:" + one.Text);
                                    gr.DrawString(one.Text, big, Brushes.Black, x, (float)pos);
                                    big.Dispose();
                                    rectangle1.Height = amx.Height;
                                }
                                else
                                {
                                    // Normal rows draw in SimSun at the GWinFont size, with the
                                    // height again taken from "x".
                                    gr.ScaleTransform(1f, 1f);

                                    Font small = new Font("宋体", fontSize, one.FontStyle,
                                        GraphicsUnit.Point);

                                    if (one.Text == ".")
                                    {
                                        gr.DrawString(one.Text, small, Brushes.LightGray, x, (float)pos);
                                    }
                                    else
                                    {
                                        Config.Log("驱动打印明细小字体DrawString:" + one.Text);
                                        gr.DrawString(one.Text, small, Brushes.Black, x, (float)pos);
                                    }

                                    rectangle1.Height = gr.MeasureString("x", small, 0, stringformat1).Height;
                                    small.Dispose();
                                }
                                // PrintSplitHeight is read from settings in PrintOut and limited
                                // to 0 to 50, so it adds at most 50 units of spacing per text row.
                                pos = pos + rectangle1.Height + PrintSplitHeight;
                            }
                        }
                    }
                }
                // One log entry holds all the text rows of the receipt, separated by CRLF.
                if (!string.IsNullOrEmpty(printText))
                {
                    Config.Log(printText);
                }
            }
            catch (Exception e)
            {
                // Drawing errors are only logged here; the caller is not told that the page is
                // incomplete.
                Config.Log(String.Format("驱动打印绘制过程中发生异常：" + e.ToString()));
            }
        }
        /// <summary>
        /// 毫米转换为像素
        /// </summary>
        /// <param name="length"></param>
        /// <returns></returns>
        public static double MillimetersToPixelsWidth(double length)
        {
            // A temporary Panel supplies a window handle, so the ratio comes from the screen
            // device context and not from any printer.
            Panel panel = new Panel();
            Graphics g = Graphics.FromHwnd(panel.Handle);
            IntPtr hdc = g.GetHdc();
            // GetDeviceCaps index 4 gives the screen width in millimetres, and index 8 gives it in
            // pixels, despite the variable names.
            int dpi = GetDeviceCaps(hdc, 4);
            int dh = GetDeviceCaps(hdc, 8);
            g.ReleaseHdc(hdc);
            g.Dispose();
            panel.Dispose();
            // Pixels per millimetre times length. For example, 1920 pixels over 508 mm is about
            // 3.78, so 80 mm becomes about 302 pixels.
            return (double)dh / (double)dpi * (double)length;
        }
        /// <summary>   
        /// 按照图片的物理分辨率比例按照固定大小来压缩图片     
        /// </summary>   
        /// <param name="imgToResize">要压缩的图片</param>   
        /// <param name="size">压缩大小</param>    
        /// <returns></returns>   
        private static System.Drawing.Image resizeImage(System.Drawing.Image imgToResize, Size size)
        {
            // Scales the image by one factor so it fits inside the box while keeping its aspect
            // ratio. Images smaller than the box are scaled up, and the caller owns and must
            // dispose the returned bitmap.
            int sourceWidth = imgToResize.Width;
            int sourceHeight = imgToResize.Height;

            float nPercent = 0;
            float nPercentW = 0;
            float nPercentH = 0;

            //计算按宽度或长度收缩的比例
            nPercentH = ((float)size.Width / (float)sourceWidth);
            // nPercentH holds the width ratio and nPercentW the height ratio. The smaller one
            // wins, so neither side exceeds the box.
            nPercentW = ((float)size.Height / (float)sourceHeight);

            if (nPercentW < nPercentH)
                nPercent = nPercentW;
            else
                nPercent = nPercentH;

            // For example, 400x300 into 200x200: the ratios are 0.5 and 0.667, so the factor is
            // 0.5 and the result is 200x150. The cast truncates, so a tiny factor can give 0, and
            // Bitmap then throws.
            int destWidth = (int)(sourceWidth * nPercent);
            int destHeight = (int)(sourceHeight * nPercent);

            // The bitmap starts transparent, and the source is drawn over it with bicubic
            // interpolation at the new size.
            Bitmap b = new Bitmap(destWidth, destHeight);
            Graphics g = Graphics.FromImage((System.Drawing.Image)b);
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;

            g.DrawImage(imgToResize, 0, 0, destWidth, destHeight);
            g.Dispose();

            return (System.Drawing.Image)b;
        }
        #endregion
        #region Print
        /// <summary>
        /// 使用PrintCommands命令方式打印
        /// </summary>
        /// <param name="printerName"></param>
        /// <param name="listPrint"></param>
        public void PrintByOrderCmd(string printerName, List<t_pos_printer_out> listPrint)
        {
            // DriverUtil sends the commands by printer name. The port is opened here and closed
            // only after PrinterData returns.
            DriverUtil dr = new DriverUtil(printerName);
            //打开驱动串口
            dr.OpenPort();

            List<PrintCommands> list = new List<PrintCommands>();
            // Commands are named by these text keys, which DriverUtil resolves. Setup comes first:
            // initialise, then font size, then colour.
            list.Add(new PrintCommands() { Command = "初始化打印机", CommandDesc = "初始化打印机", IsContent = false });
            list.Add(new PrintCommands() { Command = "字符9号", CommandDesc = "设置字体大小", IsContent = false });
            list.Add(new PrintCommands() { Command = "字符黑色", CommandDesc = "设置字体颜色", IsContent = false });

            // The logo row is inserted at the front of the caller's list, so the list stays
            // changed after this call.
            if (IsPrnHeadLogo && !string.IsNullOrEmpty(HeadLogoPath) && System.IO.File.Exists(HeadLogoPath))
            {
                t_pos_printer_out pos = new t_pos_printer_out()
                {
                    nType = MESSAGE_TYPE.IMAGE,
                    Text = HeadLogoPath,
                    Origin = "HeadLogo"
                };

                // Unlike PrintOut, this method adds the checkout QR code for any bill type and
                // adds no invoice code.
                listPrint.Insert(0, pos);
            }

            //是否打印末尾的二维码显示
            //QRCodePath：按纸张宽度控制大小,客户可自定义
            if (IsPrintQRCode && !string.IsNullOrEmpty(QRCodePath) && System.IO.File.Exists(QRCodePath) && listPrint != null && listPrint.Count > 0)
            {
                t_pos_printer_out pos = new t_pos_printer_out()
                {
                    nType = MESSAGE_TYPE.IMAGE,
                    Text = QRCodePath,
                    Origin = "QRCode"
                };
                // Inserting at Count appends, so codes and their descriptions appear in the order
                // the blocks run.
                listPrint.Insert(listPrint.Count, pos);
                if (!string.IsNullOrEmpty(QRCodeDesc.Trim()))
                {
                    t_pos_printer_out descResult = new t_pos_printer_out()
                    {
                        nType = MESSAGE_TYPE.NORMAL,
                        Text = QRCodeDesc.Trim()
                    };
                    listPrint.Insert(listPrint.Count, descResult);
                }
            }

            if (IsPrintOrderQRCode && !string.IsNullOrWhiteSpace(OrderQRCodePath) &&
                System.IO.File.Exists(OrderQRCodePath) && listPrint != null && listPrint.Count > 0)
            {
                t_pos_printer_out pos = new t_pos_printer_out()
                {
                    nType = MESSAGE_TYPE.IMAGE,
                    Text = OrderQRCodePath,
                    Origin = "OrderQRCode"
                };
                listPrint.Insert(listPrint.Count, pos);
                if (!string.IsNullOrWhiteSpace(OrderQRCodeDesc))
                {
                    t_pos_printer_out descResult = new t_pos_printer_out()
                    {
                        nType = MESSAGE_TYPE.NORMAL,
                        Text = OrderQRCodeDesc.Trim()
                    };
                    listPrint.Insert(listPrint.Count, descResult);
                }
            }

            //打印结账单末尾的二维码
            if (IsPrintCheckOutQRCode && !string.IsNullOrEmpty(CheckOutQRCodePath) && System.IO.File.Exists(CheckOutQRCodePath) && listPrint != null && listPrint.Count > 0)
            {
                // Checkout QR rows reuse the QRCode origin, so they are sized like the main QR
                // code in PrintOrShowContent.
                t_pos_printer_out pos = new t_pos_printer_out()
                {
                    nType = MESSAGE_TYPE.IMAGE,
                    Text = CheckOutQRCodePath,
                    Origin = "QRCode"
                };
                listPrint.Insert(listPrint.Count, pos);
                if (!string.IsNullOrEmpty(CheckOutQRCodeDesc.Trim()))
                {
                    t_pos_printer_out descResult = new t_pos_printer_out()
                    {
                        nType = MESSAGE_TYPE.NORMAL,
                        Text = CheckOutQRCodeDesc.Trim()
                    };
                    listPrint.Insert(listPrint.Count, descResult);
                }
            }

            // Each row, including image rows whose Text is a file path, becomes one content
            // command that carries its Text.
            for (int i = 0; i < listPrint.Count; ++i)
            {
                t_pos_printer_out content = listPrint[i];

                PrintCommands next = new PrintCommands();
                next.Command = content.Text;
                next.IsContent = true;
                if (content.BigFont)
                {
                    next.CommandDesc = ";;;";
                    // For BigFont rows the style string wraps the text between ";;;"-separated
                    // double-size on and off keys for both ASCII and Chinese characters.
                    next.CommandStyle = ";;;倍宽倍高;;;汉字倍宽倍高;;;" + content.Text + ";;;取消倍宽倍高;;;取消汉字倍宽倍高;;;";
                }
                else
                {
                    next.CommandDesc = "";
                    next.CommandStyle = null;
                }

                list.Add(next);
            }

            // Feeds 10 lines after the content so that the end of the receipt clears the cutter
            // before cutting.
            list.Add(new PrintCommands()
            {
                Command = "进纸N行",
                CommandDesc = "10",//部分情况打印换行太少小票底部看不到打印完第一行的信息
                IsContent = false,
                CommandStyle = ""
            });
            // The cut command is queued twice, followed by the end marker, before the list is
            // sent.
            list.Add(new PrintCommands()
            {
                Command = "全切纸模式并切纸",
                CommandDesc = "全切纸模式并切纸",
                IsContent = false
            });
            list.Add(new PrintCommands()
            {
                Command = "全切纸模式并切纸",
                CommandDesc = "全切纸模式并切纸",
                IsContent = false
            });
            list.Add(new PrintCommands()
            {
                Command = "打印结束符",
                CommandDesc = "打印结束符",
                IsContent = false
            });
            // All commands go to the printer in one call, in the order built above.
            dr.PrinterData(list);
            //关闭串口
            dr.ClosePort();
        }

        /// <summary>
        /// 执行打印
        /// </summary>
        /// <param name="printerName">打印机名</param>
        /// <param name="listPrint">要打印的文本</param>
        public void PrintOut(String printerName, List<t_pos_printer_out> listPrint)
        {
            // An empty list or a missing printer name returns without printing or changing any
            // state.
            if (listPrint == null)
                return;
            if (listPrint.Count == 0)
                return;
            if (string.IsNullOrEmpty(printerName))
                return;

            // The bill type is read from the first two rows before the logo is inserted, so the
            // logo row never takes the first position for this check.
            string strPosType = listPrint[0].Text.Trim();
            string strPosServiceMoneySymbol = listPrint.Count < 2 ? "" : listPrint[1].Text.Trim();
            // The split height comes from the hidden parameter pos_winprint_heightsplit; values
            // outside 0 to 50 reset it to 0.
            string heightsplitstr = Config.GetHideParaValue("pos_winprint_heightsplit", "0", "para");
            PrintSplitHeight = heightsplitstr.TryInt();
            if(PrintSplitHeight< 0 || PrintSplitHeight>50)
            {
                PrintSplitHeight = 0;
            }
            // From here on, _listPrint and listPrint are the same list, so inserts made through
            // either name are drawn.
            _listPrint = listPrint;
            if (IsPrnHeadLogo && !string.IsNullOrEmpty(HeadLogoPath) && System.IO.File.Exists(HeadLogoPath))
            {
                t_pos_printer_out pos = new t_pos_printer_out()
                {
                    nType = MESSAGE_TYPE.IMAGE,
                    Text = HeadLogoPath,
                    Origin = "HeadLogo"
                };

                // The logo goes first so it is printed above all other rows.
                _listPrint.Insert(0, pos);
            }
            //定制需求：去掉二维码
            if(!IsTaiCangCustomized)
            { 
                //是否打印末尾的二维码显示
                //QRCodePath：按纸张宽度控制大小,客户可自定义
                if (IsPrintQRCode && !string.IsNullOrEmpty(QRCodePath) && System.IO.File.Exists(QRCodePath) && _listPrint != null && _listPrint.Count > 0)
                {
                    // In customised mode none of the QR codes or their descriptions are added;
                    // only the logo may be.
                    t_pos_printer_out pos = new t_pos_printer_out()
                    {
                        nType = MESSAGE_TYPE.IMAGE,
                        Text = QRCodePath,
                        Origin = "QRCode"
                    };
                    _listPrint.Insert(_listPrint.Count, pos);
                    if (!string.IsNullOrEmpty(QRCodeDesc.Trim()))
                    {
                        t_pos_printer_out descResult = new t_pos_printer_out()
                        {
                            nType = MESSAGE_TYPE.NORMAL,
                            Text = QRCodeDesc.Trim()
                        };

                        _listPrint.Insert(_listPrint.Count, descResult);
                    }
                }

                if (IsPrnInvoive && !string.IsNullOrEmpty(QRInvoiveCodePath) && System.IO.File.Exists(QRInvoiveCodePath) && _listPrint != null && _listPrint.Count > 0)
                {
                    // The invoice description is appended before its image, so it prints above the
                    // code, while the other descriptions print below theirs.
                    if (!string.IsNullOrEmpty(QRInvoiveCodeDesc.Trim()))
                    {
                        t_pos_printer_out descResult = new t_pos_printer_out()
                        {
                            nType = MESSAGE_TYPE.NORMAL,
                            Text = QRInvoiveCodeDesc.Trim()
                        };

                        _listPrint.Insert(_listPrint.Count, descResult);
                    }

                    // QRInvoiveCode origin makes the invoice code use the paper-width QR sizing.
                    t_pos_printer_out pos = new t_pos_printer_out()
                    {
                        nType = MESSAGE_TYPE.IMAGE,
                        Text = QRInvoiveCodePath,
                        Origin = "QRInvoiveCode"
                    };
                    _listPrint.Insert(_listPrint.Count, pos);
                }

                if (IsPrintOrderQRCode && !string.IsNullOrWhiteSpace(OrderQRCodePath) && System.IO.File.Exists(OrderQRCodePath) &&
                    _listPrint != null && _listPrint.Count > 0)
                {
                    t_pos_printer_out pos = new t_pos_printer_out()
                    {
                        nType = MESSAGE_TYPE.IMAGE,
                        Text = OrderQRCodePath,
                        Origin = "OrderQRCode"
                    };
                    _listPrint.Insert(_listPrint.Count, pos);
                    if (!string.IsNullOrWhiteSpace(OrderQRCodeDesc))
                    {
                        t_pos_printer_out descResult = new t_pos_printer_out()
                        {
                            nType = MESSAGE_TYPE.NORMAL,
                            Text = OrderQRCodeDesc.Trim()
                        };
                        _listPrint.Insert(_listPrint.Count, descResult);
                    }
                }

                //打印暂结单/预打结账单末尾的二维码
                if (IsPrintCheckOutQRCode && !string.IsNullOrEmpty(CheckOutQRCodePath) && System.IO.File.Exists(CheckOutQRCodePath))
                {
                    // The checkout code is added only when the first or second row reads 预打结账单.
                    if (strPosType == "预打结账单" || strPosServiceMoneySymbol == "预打结账单")
                    {
                        if (listPrint != null && listPrint.Count > 0)
                        {
                            t_pos_printer_out pos = new t_pos_printer_out()
                            {
                                nType = MESSAGE_TYPE.IMAGE,
                                Text = CheckOutQRCodePath,
                                Origin = "QRCode"
                            };
                            listPrint.Insert(listPrint.Count, pos);
                            if (!string.IsNullOrEmpty(CheckOutQRCodeDesc.Trim()))
                            {
                                t_pos_printer_out descResult = new t_pos_printer_out()
                                {
                                    nType = MESSAGE_TYPE.NORMAL,
                                    Text = CheckOutQRCodeDesc.Trim()
                                };
                                listPrint.Insert(listPrint.Count, descResult);
                            }
                        }
                    }
                }
                //只能点餐扫码-自定义单据
                if (IsPrintOrderDishQRCode && !string.IsNullOrEmpty(OrderDishQRCodePath) && System.IO.File.Exists(OrderDishQRCodePath))
                {
                    // The order-dish code is added only when the first or second row reads 请扫码点餐.
                    // It is drawn with QRCode sizing.
                    if (strPosType == "请扫码点餐" || strPosServiceMoneySymbol == "请扫码点餐")
                    {
                        if (listPrint != null && listPrint.Count > 0)
                        {
                            t_pos_printer_out pos = new t_pos_printer_out()
                            {
                                nType = MESSAGE_TYPE.IMAGE,
                                Text = OrderDishQRCodePath,
                                Origin = "QRCode"
                            };
                            listPrint.Insert(listPrint.Count, pos);
                            if (!string.IsNullOrEmpty(OrderDishQRCodeDesc.Trim()))
                            {
                                t_pos_printer_out descResult = new t_pos_printer_out()
                                {
                                    nType = MESSAGE_TYPE.NORMAL,
                                    Text = OrderDishQRCodeDesc.Trim()
                                };
                                listPrint.Insert(listPrint.Count, descResult);
                            }
                        }
                    }
                }
            }

            try
            {
                PrintDialog pd = new PrintDialog();

                // DocumentName is the title shown for the job in the Windows print queue.
                PrintDocument doc = new PrintDocument();
                doc.DocumentName = "POS小票";

                doc.PrinterSettings.PrinterName = printerName;

                // Zero margins put MarginBounds at the page origin, which the page handler uses as
                // the starting point.
                doc.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);

                // StandardPrintController prints without the progress dialog that PrintDocument
                // shows by default.
                doc.PrintController = new StandardPrintController();
                doc.PrintPage += PrintPageEventHandler;
                pd.Document = doc;

                // Print runs synchronously and raises PrintPage once, which draws _listPrint.
                doc.Print();
            }
            catch (InvalidPrinterException e)
            {
                // An unknown or unavailable printer name ends up here. The error is logged and
                // shown in a modal message box, so the UI thread waits for the user.
                Config.Log(string.Format("打印失败,{0}", e.ToString()));
                MessageBox.Show(e.Message);
            }
            catch (Exception e)
            {
                Config.Log(string.Format("打印失败2,{0}", e.ToString()));
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// 打印小票
        /// 新的打印方案（改成新的缓存后打印出来是图片）
        /// </summary>
        /// <param name="printerName">打印机名</param>
        /// <param name="listPrint">打印明细</param>
        /// <param name="isPrintPic">是否将打印信息限制为图片形式打印出来</param>
        public void PrintOut2(String printerName, List<t_pos_printer_out> listPrint, bool isPrintPic)
        {
            // The same guards as PrintOut apply; an empty list or printer name sends nothing to
            // the server.
            if (listPrint == null)
                return;
            if (listPrint.Count == 0)
                return;
            if (string.IsNullOrEmpty(printerName))
                return;

            // As in PrintOut, the bill type comes from the first two rows before any logo is
            // inserted.
            string strPosType = listPrint[0].Text.Trim();
            string strPosServiceMoneySymbol = listPrint.Count < 2 ? "" : listPrint[1].Text.Trim();
            _listPrint = listPrint;
            if (isPrintPic)
            {

                if (IsPrnHeadLogo && !string.IsNullOrEmpty(HeadLogoPath) && System.IO.File.Exists(HeadLogoPath))
                {
                    // This logo row is given no Origin, unlike in the other methods.
                    t_pos_printer_out pos = new t_pos_printer_out()
                    {
                        nType = MESSAGE_TYPE.IMAGE,
                        Text = HeadLogoPath
                    };

                    _listPrint.Insert(0, pos);
                }

                // The main QR code is added only for these bill types, in either of the first two
                // rows.
                string[] typeCol = new string[] { "补打账单", "结账单", "暂结单", "预打结账单" };

                //是否打印末尾的二维码显示
                //QRCodePath：按纸张宽度控制大小,客户可自定义
                if (IsPrintQRCode && !string.IsNullOrEmpty(QRCodePath) && System.IO.File.Exists(QRCodePath))
                {
                    // Matching is exact after Trim, so a row such as "结账单 " still matches but a
                    // longer title does not.
                    if (typeCol.Contains(strPosType) || typeCol.Contains(strPosServiceMoneySymbol))
                    {

                        if (_listPrint != null && _listPrint.Count > 0)
                        {
                            t_pos_printer_out pos = new t_pos_printer_out()
                            {
                                nType = MESSAGE_TYPE.IMAGE,
                                Text = QRCodePath
                            };
                            _listPrint.Insert(_listPrint.Count, pos);
                            if (!string.IsNullOrEmpty(QRCodeDesc.Trim()))
                            {
                                t_pos_printer_out descResult = new t_pos_printer_out()
                                {
                                    nType = MESSAGE_TYPE.NORMAL,
                                    Text = QRCodeDesc.Trim()
                                };
                                _listPrint.Insert(_listPrint.Count, descResult);
                            }
                        }
                    }
                }

                if (IsPrintOrderQRCode && !string.IsNullOrWhiteSpace(OrderQRCodePath) && System.IO.File.Exists(OrderQRCodePath) &&
                    _listPrint != null && _listPrint.Count > 0)
                {
                    t_pos_printer_out pos = new t_pos_printer_out()
                    {
                        nType = MESSAGE_TYPE.IMAGE,
                        Text = OrderQRCodePath,
                        Origin = "OrderQRCode"
                    };
                    _listPrint.Insert(_listPrint.Count, pos);

                    if (!string.IsNullOrWhiteSpace(OrderQRCodeDesc))
                    {
                        t_pos_printer_out descResult = new t_pos_printer_out()
                        {
                            nType = MESSAGE_TYPE.NORMAL,
                            Text = OrderQRCodeDesc.Trim()
                        };
                        _listPrint.Insert(_listPrint.Count, descResult);
                    }
                }

                //打印结账单末尾的二维码
                if (IsPrintCheckOutQRCode && !string.IsNullOrEmpty(CheckOutQRCodePath) && System.IO.File.Exists(CheckOutQRCodePath))
                {
                    // The checkout code here is added without any bill-type check, whenever the
                    // flag and the file allow it.
                    if (listPrint != null && listPrint.Count > 0)
                    {
                        t_pos_printer_out pos = new t_pos_printer_out()
                        {
                            nType = MESSAGE_TYPE.IMAGE,
                            Text = CheckOutQRCodePath,
                            Origin = "QRCode"
                        };
                        listPrint.Insert(listPrint.Count, pos);
                        if (!string.IsNullOrEmpty(CheckOutQRCodeDesc.Trim()))
                        {
                            t_pos_printer_out descResult = new t_pos_printer_out()
                            {
                                nType = MESSAGE_TYPE.NORMAL,
                                Text = CheckOutQRCodeDesc.Trim()
                            };
                            listPrint.Insert(listPrint.Count, descResult);
                        }
                    }
                }
            }
            //兼容发如亦可以走存储过程打印
            for (int i = 0; i < _listPrint.Count; ++i)
            {
                // Rows are sent whether or not isPrintPic is set, with the list index as the
                // sequence number, and image rows send their file path as text.
                ServerUtils.AddPrintData((uint)i, _listPrint[i].Text, _listPrint[i].nType);
            }
        }
        #endregion
        public void OpenCashBox(string printerName, string openCashBoxCmd)
        {

        }

        /// <summary>
        /// 将指令转化为二进制数据
        /// </summary>
        /// <param name="strCommand">
        /// 写入打印机的二进制命令，在指令值数组的第一个字符位置写入16进制表示的指令值，输入其他指令值前以一个英文半角的逗号分隔,将逗号以前的数字转化为16进制的数字
        /// 例如：0x1b,0x06,0x12,0x21
        /// 通过逗号来进行分隔（去掉空格)
        /// </param>
        public byte[] GetBytes(string strCommand)
        {
            // Null or empty input returns null rather than an empty array.
            if (string.IsNullOrEmpty(strCommand))
            {
                return null;
            }
            byte[] bytcommand = null;
            // Split always returns at least one element, so every non-empty input reaches the
            // loop. An empty segment, as from a trailing comma, throws when parsed.
            string[] strSplitcommand = strCommand.Split(',');
            if (strSplitcommand.Length > 0)
            {
                bytcommand = new byte[strSplitcommand.Length];
                for (int n = 0; n < strSplitcommand.Length; n++)
                {
                    // Values with a 0x prefix are parsed as hexadecimal; others are parsed as a
                    // decimal Int16 and then narrowed. Values above 255 or below 0 throw
                    // OverflowException, and non-numeric values throw FormatException.
                    string strValue = strSplitcommand[n].Trim();
                    bytcommand[n] = strValue.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
                        ? Convert.ToByte(strValue, 16)
                        : Convert.ToByte(Convert.ToInt16(strValue));
                }
            }
            // For example, "0x1B, 64" yields the bytes 27 and 64.
            return bytcommand;
        }
    }
}
