/*
 * Prints one label on a GP-3120TL through the LabelPrinter base's port calls. It opens the port
 * named in the settings, sets size and direction, and clears the buffer. It then lays out six text
 * rows of order data in a fixed font, sends the print command and closes the port. Any exception
 * is shown in a message box and sets IsBreak so the caller can see the failure.
 */
using System;
using System.Windows.Forms;
using EVMETOR.Renbenor.Util;
using System.IO;
namespace EVMETOR.Renbenor.Device.Printer.LabelPrinter
{
    /// <summary>
    /// 佳博GP-3120TL标签打印机
    /// </summary>
    public class JB_GP_3120TLPrinter : LabelPrinter
    {
        public JB_GP_3120TLPrinter(LabelPrinterSetting setting)
            : base(setting)
        {
            

        }


        /// <summary>
        /// 打印标签
        /// </summary>
        /// <param name="label"></param>
        public override void PrintLabel(LabelData label)
        {
            // Only a return of 1 counts as opened. Anything else stops here with a message and
            // IsBreak set, before the try block, so no close is attempted.
            int ret = openport(PrinterSetting.PrinterName);
            if (ret != 1)
            {
                MessageBox.Show("标签打印机驱动名称不存在!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                IsBreak = true;
                return;
            }
            try
            {

                //设置标签参数
                setup(PrinterSetting.LabelWidth.ToString(), PrinterSetting.LabelHeight.ToString(), "1", "10", "0", "2", "0");
                sendcommand("DIRECTION 1");
                //打印标签
                clearbuffer();
               
                int top = 20;
                // Only the last four characters of PayNo are printed. A PayNo shorter than four
                // characters throws, which the catch turns into a message and IsBreak.
                string str = string.Format("单号: {0}", label.PayNo.Substring(label.PayNo.Length - 4, 4)) + "   ";
                if (!string.IsNullOrEmpty(label.Ranking_no))
                {
                    str += "牌号："+ label.Ranking_no;
                }
                windowsfont(20, top, PrinterSetting.RowHeight, 0, 0, 0, "宋体", str);
                top = top + PrinterSetting.RowHeight + 5;
                windowsfont(20, top, PrinterSetting.RowHeight, 0, 0, 0, "宋体", "品名:" + label.ItemName);

                // Row n sits at 20 + (RowHeight + 5) * n. With RowHeight 24 the six rows start at
                // 20, 49, 78, 107, 136 and 165, and the line above gives the same value for row 1.
                top = 20 + (PrinterSetting.RowHeight + 5) * 2;
                // Price always shows two decimals, and quantity reads as PCNo/TotalPC, for example
                // 2/5.
                windowsfont(20, top, PrinterSetting.RowHeight, 0, 0, 0, "宋体", "价格:" + label.Price.ToString("0.00")+"   数量: "+label.PCNo+ "/" + label.TotalPC);

                top = 20 + (PrinterSetting.RowHeight + 5) * 3;
                windowsfont(20, top, PrinterSetting.RowHeight, 0, 0, 0, "宋体", "做法:" + label.ZFDetail);
                top = 20 + (PrinterSetting.RowHeight + 5) * 4;
                windowsfont(20, top, PrinterSetting.RowHeight, 0, 0, 0, "宋体", "时间:" + label.BillDate);
                top = 20 + (PrinterSetting.RowHeight + 5) * 5;
                windowsfont(20, top, PrinterSetting.RowHeight, 0, 0, 0, "宋体", "公司:" + label.CompanyName);
                string g_Ini_File = Path.Combine(Application.StartupPath, "renbenor9.ini");
                SIIniFile.GetLocalSysParam("device", "label_print_barcode_xPosition", "0", g_Ini_File);
                printlabel("1", "1"); 
                //关闭端口
                closeport();
            }
            catch (Exception ex)
            {
                // Errors are shown here, the port is closed and IsBreak is set so the caller
                // sees the failure.
                closeport();
                IsBreak = true;
                MessageBox.Show(ex.Message);
            }
        }
    }
}
