/*
 * Lays out and prints two label formats on a label printer: one for fresh items and one for
 * prepackaged goods that adds an EAN-13 barcode. Each layout sizes the page from PrinterSetting,
 * sets direction 1 and clears the buffer. It then draws five text rows at PositionX in one font
 * and RowHeight, filled from Data, and issues the print. PrintLabel does not choose a layout
 * itself; it calls PrintDelegate.
 */
using System;

namespace EVMETOR.FOOD.Device.Printer.LabelPrinter
{
    public class JB_GP_3120TLPrinter : LabelPrinter
    {
        public JB_GP_3120TLPrinter(LabelPrinterSetting setting, LabelData data)
            : base(setting, data)
        {
        }
        public override void FreshItemPrint()
        {
         // Rows sit at 20 + (RowHeight + 5) * n, leaving a 5-dot gap; with RowHeight 24 they fall
         // at 20, 49, 78, 107 and 136.
         int PY = 20;
            setup(PrinterSetting.LabelWidth.ToString(), PrinterSetting.LabelHeight.ToString(), "1", "10", "0", "2", "0");
            sendcommand("DIRECTION 1");
            // Drawing must follow clearbuffer, so the label starts empty after setup and direction
            // are sent.
            clearbuffer();

            PY = 20;
            windowsfont(PrinterSetting.PositionX, PY, PrinterSetting.RowHeight,0, 0, 0,"宋体", "单号:" + Data.LabelCode);

            PY = 20 + PrinterSetting.RowHeight + 5;
            windowsfont(PrinterSetting.PositionX, PY, PrinterSetting.RowHeight, 0, 0, 0,"宋体", "品名:" + Data.ItemName);

            PY = 20 + (PrinterSetting.RowHeight + 5) * 2;
            windowsfont(PrinterSetting.PositionX, PY, PrinterSetting.RowHeight, 0, 0, 0,"宋体", "商品价格:"+Data.Price.ToString("0.00"));

            PY = 20 + (PrinterSetting.RowHeight + 5) * 3;
            windowsfont(PrinterSetting.PositionX, PY, PrinterSetting.RowHeight, 0, 0, 0,"宋体", "数量:" + Data.Number);

            PY = 20 + (PrinterSetting.RowHeight + 5) * 4;
            // The time is read when the label is built, to the minute.
            windowsfont(PrinterSetting.PositionX, PY, PrinterSetting.RowHeight, 0, 0, 0,"宋体", "打印时间:" + string.Format("{0:yyyy.MM.dd HH:mm}", DateTime.Now));

            // Printing is issued only after all five rows are drawn.
            printlabel("1", "1");
        }

        public override void PrepackegePrint()

        {
            int PY = 20;
            setup(PrinterSetting.LabelWidth.ToString(), PrinterSetting.LabelHeight.ToString(), "1", "10", "0", "2", "0");
            sendcommand("DIRECTION 1");
            clearbuffer();
            PY = 20;
            windowsfont(PrinterSetting.PositionX, PY, PrinterSetting.RowHeight,0, 0, 0, "宋体","品名:" + Data.ItemName);

            PY = 20 + PrinterSetting.RowHeight + 5;
            windowsfont(PrinterSetting.PositionX, PY, PrinterSetting.RowHeight, 0, 0, 0, "宋体", "货号:" + Data.ItemNo);

            PY = 20 + (PrinterSetting.RowHeight + 5) * 2;
            // Weight is shown with three decimals, while money values use two.
            windowsfont(PrinterSetting.PositionX, PY, PrinterSetting.RowHeight, 0, 0, 0, "宋体", "数量:" + Data.Weight.ToString("0.000"));

            PY = 20 + (PrinterSetting.RowHeight + 5) * 3;
            windowsfont(PrinterSetting.PositionX, PY, PrinterSetting.RowHeight, 0, 0, 0,"宋体", "单价:" + Data.Price.ToString("0.00"));

            PY = 20 + (PrinterSetting.RowHeight + 5) * 4;
            windowsfont(PrinterSetting.PositionX, PY, PrinterSetting.RowHeight, 0, 0, 0, "宋体", "金额:" + Data.Amount.ToString("0.00"));

            // The barcode starts 10 dots lower than a sixth text row would; with RowHeight 24 that
            // is 175 rather than 165.
            PY = 30 + (PrinterSetting.RowHeight + 5) * 5;
            barcode(PrinterSetting.PositionX.ToString(), PY.ToString(), "EAN13", PrinterSetting.CodeHeight.ToString(), "1", "0", "2", "4", Data.LabelCode);
            printlabel("1", "1");
        }

        public override void PrintLabel()
        {
            PrintDelegate();
        }
    }
}
