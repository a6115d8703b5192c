/*
 * Prints one label through a chain of BPLA_ calls inherited from LabelPrinter: open the driver
 * named in the settings, start a document, pick a setting that depends on isLast, define the print
 * area, draw TrueType text rows, print, end the document, clear the buffer and close the driver.
 * The text comes either from the caller's preformatted strings or from a fixed layout built from
 * LabelData. Row positions are computed from LabelHeight and RowHeight in PrinterSetting.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EVMETOR.Client.Common
{
    public class BY_BTP_L520Printer : LabelPrinter
    {

        public BY_BTP_L520Printer(LabelPrinterSetting setting) : base(setting) { }


        /// <summary>
        /// When listPrint holds entries, label is never read. Only a null or empty listPrint falls
        /// through to the LabelData layout, and that layout then dereferences label.
        /// </summary>
        public override void PrintLabel(LabelData label, List<EVMETOR.Hardware.Printer.PrintString> listPrint, bool isLast = false)
        {

            try
            {
                int intRel = BPLA_OpenPrinterDriver(PrinterSetting.PrinterName);
                intRel = BPLA_StartDoc();
                // The return values of the setup calls are assigned but never checked, so only the
                // result of BPLA_Print decides whether the failure box appears.
                if (isLast)
                {
                    intRel = BPLA_Set(2, 0, 0);
                    intRel = BPLA_SetEnd(130);
                }
                else
                    BPLA_Set(3, 0, 0);


                // The area width and the Y positions below both scale the setting's label size by
                // 10.
                intRel = BPLA_StartArea(1, PrinterSetting.LabelWidth * 10, 0, 0, 0, 0, 0, 0);

                int intY = 40;
                int hang = 0;   //记录行数
                if (listPrint != null && listPrint.Count > 0)
                {
                    foreach (EVMETOR.Hardware.Printer.PrintString p in listPrint)
                    {
                        // Null or blank strings are skipped without advancing hang, so they leave
                        // no empty row between the printed lines.
                        if (p.PrtSrt == null || p.PrtSrt.ToString().Trim() == "")
                        {
                            continue;
                        }
                        else
                        {
                            // Each row sits RowHeight + 5 below the previous one, starting 20
                            // under LabelHeight * 10. For example, LabelHeight 40 and RowHeight 30
                            // give Y = 380, 345 and 310 for rows 0, 1 and 2, with a font height of
                            // RowHeight - 5 = 25.
                            intY = PrinterSetting.LabelHeight * 10 - 20 - (PrinterSetting.RowHeight + 5) * (hang);
                            intRel = BPLA_PrintTruetype(p.PrtSrt, 25, intY, "宋体", PrinterSetting.RowHeight - 5, 0);
                            hang += 1;
                        }
                    }
                }
                else
                {
                    string ss = string.Format("单号: {0}", label.BillNo);
                    if (!string.IsNullOrEmpty(label.TableNo))
                    {
                        ss += "桌号：" + label.TableNo;
                    }
                    intRel = BPLA_PrintTruetype(ss, 20, PrinterSetting.LabelHeight * 10 - 20, "宋体", (PrinterSetting.RowHeight - 5), 0);

                    intY = PrinterSetting.LabelHeight * 10 - 20 - (PrinterSetting.RowHeight + 5);
                    intRel = BPLA_PrintTruetype("品名:" + label.DishName, 20, intY, "宋体", (PrinterSetting.RowHeight - 5), 0);

                    intY = PrinterSetting.LabelHeight * 10 - 20 - ((PrinterSetting.RowHeight + 5) * 2);
                    string s = "金额:" + label.Price.ToString("0.00") + "   数量: ";
                    if (label.IsSpit)
                    {
                        s += label.PCNo.ToString() + "/" + label.TotalPC.ToString();
                    }
                    else
                    {
                        s += label.TotalPC.ToString();
                    }

                    intRel = BPLA_PrintTruetype(s, 20, intY, "宋体", (PrinterSetting.RowHeight - 5), 0);

                    // index is the row number of the last line printed so far, and row 2 holds
                    // amount and quantity. Each ZFDetail entry moves index down one row. With two
                    // entries they land on rows 3 and 4, index becomes 4, and time and company
                    // follow on rows 5 and 6. With a null or empty ZFDetail, time and company use
                    // rows 3 and 4.
                    int index = 2;
                    if (label.ZFDetail != null)
                    {
                        //做法
                        foreach (string str in label.ZFDetail)
                        {
                            hang += 1;
                            index = 2 + hang;
                            intY = PrinterSetting.LabelHeight * 10 - 20 - ((PrinterSetting.RowHeight + 5) * (2 + hang));
                            intRel = BPLA_PrintTruetype("做法:" + str, 20, intY, "宋体", (PrinterSetting.RowHeight - 5), 0);
                        }
                    }

                    intY = PrinterSetting.LabelHeight * 10 - 20 - ((PrinterSetting.RowHeight + 5) * (index + 1));
                    intRel = BPLA_PrintTruetype("时间:" + label.Date, 20, intY, "宋体", (PrinterSetting.RowHeight - 5), 0);

                    intY = PrinterSetting.LabelHeight * 10 - 20 - ((PrinterSetting.RowHeight + 5) * (index + 2));
                    intRel = BPLA_PrintTruetype("公司:" + label.BranchName, 20, intY, "宋体", (PrinterSetting.RowHeight - 5), 0);

                }


                intRel = BPLA_Print(1, 1, 1);
                // Any return value other than 1000 shows the failure box. The document is still
                // ended and the driver closed afterwards.
                if (intRel != 1000)
                {
                    MessageBox.Show("标签打印失败！");
                }

                intRel = BPLA_EndDoc();
                clearbuffer();
                BPLA_ClosePrinterDriver();
            }
            catch (Exception ex)
            {
                // The exception path clears the buffer and closes the driver before showing the
                // message, but it does not call BPLA_EndDoc.
                clearbuffer();
                BPLA_ClosePrinterDriver();
                MessageBox.Show(ex.Message);
            }
        }

        public override void PrintPriceTagLabel(PriceTagData priceTagData, bool isLast = false)
        {

        }
    }
}
