/*
 * Builds kitchen tickets as lists of printer commands, sends them to one receipt printer, and
 * works through the per-printer task files queued on disk. The constructor picks a Printer from
 * the connection-string prefix, but only when the project's PrinterMode passes its check;
 * otherwise it leaves the object unconfigured. ExcetAssignPrint, GetCommonPrint and
 * GetCommonOutPrint each open the printer and build a header from GetCommands plus settings-driven
 * title lines. They lay out dish rows with PrintStrAlign, SplitDishName and CreatePirntCommands,
 * add a feed, cut, buzzer and end tail, send through Print, and close the printer in a finally
 * block. StartPrintTask and StartPrintTaskForLPT instead read saved command lists from task files
 * and move each file to a completed or error area depending on how sending and the follow-up
 * readiness check went. Column widths are byte counts throughout, so under a double-byte code page
 * such as gb2312 a Chinese character takes two columns.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Client.Common.KitchenPrintClass;
using EVMETOR.Client.Common.SetModels;
using EVMETOR.Core;
using PirntCommands = EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands;


#endregion


namespace EVMETOR.Client.Common
{
    /// <summary>
    /// Wraps one configured kitchen printer: it holds the device created for a project, formats
    /// tickets for it and drains its queued task files. The constructor sets mPrinter, _PrintId,
    /// _PrinterName, mcurrentProject and _kitchenPrintService only when the project's PrinterMode
    /// passes the check. An instance therefore has to be built from a project with an accepted mode
    /// before any print method is used.
    /// </summary>
    public class PrinterClient
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="Connectings">连接串</param>
        /// <param name="FileName">文件名</param>
        /// <param name="Project">方案</param>
        public PrinterClient(string Connectings, string FileName, CpProjectModel Project)
        {
            // A blank PrinterMode is rejected first because Contains("") is true for any string.
            // The second test is a substring test on "1234", so a single mode such as "2" passes
            // and so does a run such as "23". A mode of "5" or "0" fails, and the constructor then
            // returns with every field still at its default.
            if (Project.PrinterMode == "" || !"1234".Contains(Project.PrinterMode))
            {
                // Returning here leaves mPrinter and _kitchenPrintService null, and no other
                // member creates them later.
                return;
            }

            // The prefix tests run in this order and match case-insensitively at position 0. So
            // "com3" and "COM3" both choose the serial printer, while a string that merely
            // contains "COM" further along falls through to the later branches.
            if (Connectings.IndexOf("COM", StringComparison.CurrentCultureIgnoreCase) == 0)
            {
                // Serial and network printers receive the whole connection string, the file name
                // and the project id as text. That same id, kept in _PrintId, is what
                // StartPrintTask uses to find this printer's queued files.
                mPrinter = PrinterFactory.CreateComPrinter(Connectings, FileName, Project.Id.ToString());
            }
            else if (Connectings.IndexOf("IP", StringComparison.CurrentCultureIgnoreCase) == 0)
            {
                mPrinter = PrinterFactory.CreateSocketPrinter(Connectings, FileName, Project.Id.ToString());
            }
            else if (Connectings.IndexOf("lpt", StringComparison.CurrentCultureIgnoreCase) == 0)
            {
                // For a parallel port the connection string itself is not passed on. Instead the
                // printer list is fetched from the middleware service on every construction, to
                // look up the cut setting of the device whose DevName equals Project.Printer1.
                var printServices = EVMETOR.Middleware.ServiceProxy.Create<ISysPosPrinterService>();
                var lstPrintModel = printServices.GetPrintList();
                // SingleOrDefault expects at most one entry with that device name and throws
                // InvalidOperationException when two entries share it.
                var model = lstPrintModel.Where(p => p.DevName.Equals(Project.Printer1)).SingleOrDefault();

                // The port comes from Project.Port rather than from Connectings, so the "lpt"
                // prefix only selects this branch. The cut setting comes from the device entry
                // found above.
                mPrinter = PrinterFactory.CreateLPTPrinter(model.PrinterCut, Project.Port, FileName, Project.Id.ToString());
            }
            else
            {
                // Any other string is treated as a device name and passed whole; this path takes
                // no file name.
                mPrinter = PrinterFactory.CreateDevicePrinter(Connectings, Project.Id.ToString());
            }
            // These fields are assigned only after a printer was created. _PrintId keys the
            // task-file lookups in StartPrintTask and StartPrintTaskForLPT and names the log each
            // entry is written to.
            _PrintId = Project.Id;
            // A null project name is stored as an empty string.
            _PrinterName =  Project.ProjectName??"";
            mcurrentProject = Project;

            // The kitchen print service is used only by GetCommonPrint, to mark dishes as printed
            // after a successful send.
            _kitchenPrintService = EVMETOR.Middleware.ServiceProxy.Create<IKitchenPrintService>();
        }

        /// <summary>
        /// mPrinter is the one device that all methods share. Each job brackets it with Open and
        /// Close, so two jobs running at once on the same instance would share its open state.
        /// </summary>
        Printer mPrinter = null;
        EVMETOR.Middleware.Services.Pos.IKitchenPrintService _kitchenPrintService = null;
        /// <summary>
        /// mcurrentProject keeps the project passed to the constructor. The ticket methods read
        /// their own project argument instead of this field.
        /// </summary>
        public CpProjectModel mcurrentProject = null;
        public string _PrinterName = "";
        public int _PrintId = 0;

        /// <summary>
        /// Sends one command list, but only after IsPrint reports the device ready; the result is
        /// true only when both the readiness check and the send return true. It does not open the
        /// device, so callers must have called mPrinter.Open first. Any exception is turned into a
        /// false result and written to the kitchen log with a timestamp. An abnormal-reason record
        /// is also written, but only when a task name is supplied: the task-file loops pass one,
        /// and the direct ticket methods pass "".
        /// </summary>
        private bool Print(List<PirntCommands> currentList, string taskName)
        {
            // Starts as true but is replaced by the IsPrint result before it is read.
            bool state = true;
            Exception Error = null;
            try
            {
                // If IsPrint returns false, the list is not sent and false is returned without any
                // log entry.
                state = mPrinter.IsPrint();
                if (state)
                {
                    state = mPrinter.Print(currentList);
                }
            }
            catch (Exception er)
            {
                Error = er;
                state = false;
                if (!string.IsNullOrWhiteSpace(taskName))
                {
                    EvmetorFileAccess.WritePrintAbnormalReason(taskName, "打印中出现错误:" + er.Message);
                }
                Logger.WriteKitchenPrintLogs(string.Format("时间：{0},打印中出现错误：{1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), er.Message));
            }
            return state;
        }
        
        #region 厨打新代码

        /// <summary>
        /// 厨打指令
        /// </summary>
        /// <param name="listDishes"></param>
        /// <param name="project"></param>
        /// <param name="Order"></param>
        /// <param name="index"></param>
        /// <param name="printName"></param>
        public void ExcetAssignPrint(List<OrderDishModel> listDishes, CpProjectModel project, OrderMasterModel Order, int index, string printName)
        {
            // Builds and prints one simple assigned-dish ticket. It has a header from GetCommands,
            // a title, store, bill and table lines, the time, a column heading sized by Repno, one
            // row per dish with an optional method line, and a fixed tail. Open runs before the
            // try/finally, so a failed open is rethrown without Close being called. Any failure
            // after the open still closes the device.
            try
            {
                mPrinter.Open();
            }
            catch (Exception er)
            {
                throw er;
            }

            try
            {
            List<PirntCommands> order = new List<PirntCommands>();
            // GetCommands receives the project name only when PrintName is "Y", so the name block
            // appears only then. Printcut contributes just its first character, or 'N' when empty,
            // and a missing Font falls back to 1. GetCommands reads only the name and font
            // arguments.
            order = GetCommands(project.Space ?? 0, project.Alarmorder ?? "", (string.IsNullOrEmpty(project.Printcut) ? 'N' : project.Printcut.ToCharArray()[0]), (project.PrintName != "" && project.PrintName == "Y") ? (project.ProjectName ?? "") : "", project.Font ?? 1);
            //添加上第N份

            bool ifcpPrint = false;

            if (project.CpPrint == "Y")
            {
                // Index 3 is right after the three setup commands that GetCommands always emits.
                // The copy marker therefore prints before the optional project-name block, and its
                // placeholder text is replaced just below.
                order.Insert(3, new PirntCommands() { Command = "第N份", CommandDesc = "", IsContent = true });
                ifcpPrint = true;
            }

            List<PirntCommands> TableListComm = new List<PirntCommands>();

            // The marker becomes "[第" + index + "份]", so an index of 2 gives "[第2份]". This method
            // uses index for nothing else.
            if (ifcpPrint)
                order[3].Command = "[第" + index.ToString() + "份]";

            // Each header command is copied field by field into the list that is actually sent.
            foreach (PirntCommands coms in order)
            {
                TableListComm.Add(new PirntCommands() { Command = coms.Command, CommandDesc = coms.CommandDesc, IsContent = coms.IsContent, CommandStyle = coms.CommandStyle });
            }
            // The title line is twelve spaces, then printName immediately followed by the project
            // name with no separator. With printName "A" and project "B" the line reads twelve
            // spaces and "AB".
            TableListComm.Add(new PirntCommands() { Command = "            " + printName + project.ProjectName, CommandDesc = "", IsContent = true, CommandStyle = "" });
            // When PrintName is "Y" the project name appears twice: once in the GetCommands header
            // block and again here with its own label.
            if (project.PrintName == "Y")
            {
                TableListComm.Add(new PirntCommands() { Command = "厨打方案:" + project.ProjectName, CommandDesc = "", IsContent = true, CommandStyle = "" });
            }
            // ClientConfig.Current.OwnerBranch must be set, because its company name is printed on
            // every ticket of this kind.
            TableListComm.Add(new PirntCommands() { Command = "门店名称:" + ClientConfig.Current.OwnerBranch.VchCompany, CommandDesc = "", IsContent = true, CommandStyle = "" });
            string strTables = string.Empty;
            // Table numbers are joined with commas and the last comma is trimmed, so tables A1 and
            // A2 give "A1,A2". An order with no tables gives an empty table field.
            Order.Tables.ToList().ForEach(x =>
            {
                strTables += x.TableNo + ",";
            });

            // The bill and table parts are joined with no separator, producing text such as "单号:
            // 1001桌号: A1,A2".
            TableListComm.Add(new PirntCommands()
            {
                Command = string.Format("单号: {0}", Order.Billno) + string.Format("桌号: {0}", strTables.TrimEnd(',')),
                CommandDesc = "",
                IsContent = true,
                CommandStyle = ""
            });
            TableListComm.Add(new PirntCommands() { Command = "打印时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), CommandDesc = "", IsContent = true, CommandStyle = "" });
            // size is the full line width in columns; size1 and size2 are the name and quantity
            // columns. Any Repno other than the three listed codes is laid out as 32 columns.
            int size = 32, size1 = 24, size2 = 8;
            if (project.Repno == "3001")//58mm 一行可以打印32个字符--58 小票机
            {
                size = 32;
            }
            else if (project.Repno == "3002")//80mm 一行可以打印40个字符--80 小票机
            {
                // The column widths set in these branches are overwritten by the width blocks
                // below, which choose them from size alone.
                size = 40;
                size1 = 30;
                size2 = 10;
            }
            else if (project.Repno == "3003")//80mm 一行可以打印42个字符--80 小票机
            {
                size = 42;
                size1 = 32;
                size2 = 10;
            }
            else
            {
                size = 32;
            }
            // The dash separator is exactly one line wide.
            TableListComm.Add(new PirntCommands()
            {
                Command = "".PadLeft(size, '-'),
                CommandDesc = "",
                IsContent = true,
                CommandStyle = ""
            });

            // For each supported width the name and quantity columns add up to the full line:
            // 24+8=32, 32+8=40 and 34+8=42. size can only be 32, 40 or 42 at this point, so
            // exactly one of the three blocks runs.
            if (size == 32)
            {
                size1 = 24;
                size2 = 8;

                TableListComm.Add(new PirntCommands()
                {
                    Command = PrintStrAlign("品名", size1, ContentAlignment.MiddleLeft) +
                                PrintStrAlign("数量", size2, ContentAlignment.MiddleRight),
                    CommandDesc = "",
                    IsContent = true,
                    CommandStyle = ""
                });
            }

            if (size == 40)
            {
                size1 = 32;
                size2 = 8;

                TableListComm.Add(new PirntCommands()
                {
                    Command = PrintStrAlign("品名", size1, ContentAlignment.MiddleLeft) +
                                PrintStrAlign("数量", size2, ContentAlignment.MiddleRight),
                    CommandDesc = "",
                    IsContent = true,
                    CommandStyle = ""
                });
            }

            if (size == 42)
            {
                size1 = 34;
                size2 = 8;

                TableListComm.Add(new PirntCommands()
                {
                    Command = PrintStrAlign("品名", size1, ContentAlignment.MiddleLeft) +
                                PrintStrAlign("数量", size2, ContentAlignment.MiddleRight),
                    CommandDesc = "",
                    IsContent = true,
                    CommandStyle = ""
                });
            }

            // Rows keep the order of listDishes; this method does not group, sort or split the
            // dishes by table.
            foreach (OrderDishModel dish in listDishes)
            {
                bool isP = true;
                string islp = string.Empty;
                // A suit flag of "P" gets the "[主]" label and no quantity. "Y" gets "[套]" and
                // keeps its quantity, and other flags add no label.
                if ("P".Equals(dish.ChSuitflag))
                {
                    islp = "[主]";
                    isP = false;
                }
                if ("Y".Equals(dish.ChSuitflag))
                {
                    islp = "[套]";
                }

                // A printName containing "转" puts "[转]" before the label. A non-empty spec is
                // appended in parentheses, so dish "X" with spec "S" becomes "X(S)".
                string dishstrname = (printName.Contains("转") ? "[转]" : "") + islp +
                    dish.ChDishName + (string.IsNullOrEmpty(dish.VchSpec) ? "" : "(" + dish.VchSpec + ")");

                string dishstrnum = "";
                if (isP)
                {
                    // The quantity is net of returned units and always shows two decimals: NumNum
                    // 3 with NumBack 1 prints "2.00".
                    dishstrnum = (dish.NumNum - dish.NumBack).ToString("0.00");
                }
                // The name is left-aligned in size1 columns and the quantity right-aligned in
                // size2 columns. PrintStrAlign only pads, so a long name pushes the quantity to
                // the right instead of being cut.
                string dishstr = PrintStrAlign(dishstrname, size1, ContentAlignment.MiddleLeft) + PrintStrAlign(dishstrnum, size2, ContentAlignment.MiddleRight);

                TableListComm.Add(new PirntCommands()
                {
                    Command = dishstr,
                    CommandDesc = "",
                    IsContent = true,
                    CommandStyle = ""
                });

                // Each method entry prints as "text*count", with the net count truncated to an
                // integer (2.5 prints as 2). All entries are comma-joined on one "做法: " line.
                if (dish.Memo != null && dish.Memo.Count > 0)
                {
                    string strMemo = string.Empty;
                    dish.Memo.ToList().ForEach(x =>
                    {
                        strMemo += x.VchPrintMemo + "*" + ((int)(x.NumNum - x.NumBack)).ToString() + ",";
                    });
                    strMemo = strMemo.TrimEnd(',');

                    TableListComm.Add(new PirntCommands() { Command = "做法: " + strMemo.Trim(), CommandDesc = "", IsContent = true, CommandStyle = "" });
                }
            }

            // The tail is a feed command carrying "10" in CommandDesc, two cut commands, the
            // buzzer command taken from Alarmorder, and the end marker. This method builds its own
            // tail instead of calling GetLastCommand, so project.Space has no effect on this
            // ticket.
            TableListComm.Add(new PirntCommands() { Command = "进纸N行", CommandDesc = "10", IsContent = false, CommandStyle = "" });
            TableListComm.Add(new PirntCommands() { Command = "全切纸模式并切纸", CommandDesc = "全切纸模式并切纸", IsContent = false });
            TableListComm.Add(new PirntCommands() { Command = "全切纸模式并切纸", CommandDesc = "全切纸模式并切纸", IsContent = false });
            TableListComm.Add(new PirntCommands() { Command = project.Alarmorder, CommandDesc = "蜂鸣器", IsContent = false });
            TableListComm.Add(new PirntCommands() { Command = "打印结束符", CommandDesc = "打印结束符", IsContent = false });
          
            // The empty task name keeps Print from writing an abnormal-reason record. The boolean
            // result is not checked, so a failed send is recorded only by Print's own log line.
            Print(TableListComm,"");
            }
            finally
            {
                mPrinter.Close();
            }
        }

        /// <summary>
        /// Pads str to intLen display columns, counting one column per byte of Encoding.Default; it
        /// never truncates. PadRight and PadLeft count characters, so the target length is intLen −
        /// bytes + chars. Under a double-byte code page, "品名" (2 characters, 4 bytes) in 24 columns
        /// gives a target of 22 characters: the two wide characters plus 20 spaces, which fill 24
        /// columns.
        /// </summary>
        public string PrintStrAlign(string str, int intLen, ContentAlignment align)
        {
            int setIntLen = 0;

            // Both counts are taken from the input before intLen is checked, and they are not
            // recomputed when a zero width clears the string.
            int strByteCount = System.Text.Encoding.Default.GetByteCount(str);
            int strCount = str.Length;

            // A zero width always yields an empty string, whatever the input.
            if (intLen == 0)
                str = "";

            // The gate compares the character count, not the byte count, with intLen. A target
            // that is not longer than the string leaves it unchanged, and a negative target is
            // clamped to 0 before padding.
            if (str.Length < intLen)
            {
                switch (align)
                {
                    case ContentAlignment.BottomLeft:
                    case ContentAlignment.TopLeft:
                    case ContentAlignment.MiddleLeft:
                        {
                            // Left alignment adds trailing spaces, so single-byte "AB" in 6
                            // columns becomes "AB" followed by four spaces.
                            setIntLen = intLen - strByteCount + strCount;
                            str = str.PadRight(setIntLen < 0 ? 0 : setIntLen, ' ');
                            break;
                        }
                    case ContentAlignment.BottomCenter:
                    case ContentAlignment.TopCenter:
                    case ContentAlignment.MiddleCenter:
                        {
                            // Centering happens only when at least two columns are free; otherwise
                            // the string comes back unpadded. For single-byte "AB" in 10 columns
                            // the target is (10−2)/2+2 = 6, giving four spaces then "AB", and four
                            // more spaces bring it to 10 bytes.
                            if (strByteCount + 1 < intLen)
                            {
                                setIntLen = (intLen - strByteCount) / 2 + strCount;
                                str = str.PadLeft(setIntLen < 0 ? 0 : setIntLen, ' ');
                                // The byte count is measured again after left padding, so the
                                // right-hand fill from GetEmptyChar uses the real width.
                                strByteCount = System.Text.Encoding.Default.GetByteCount(str);
                                if (strByteCount < intLen)
                                    str += GetEmptyChar(intLen - strByteCount);
                            }
                            break;
                        }
                    case ContentAlignment.BottomRight:
                    case ContentAlignment.TopRight:
                    case ContentAlignment.MiddleRight:
                        {
                            if (str.Length < intLen)
                            {
                                setIntLen = intLen - strByteCount + strCount;
                                // Right alignment adds leading spaces, so single-byte "2.00" in 8
                                // columns becomes four spaces followed by "2.00".
                                str = str.PadLeft(setIntLen < 0 ? 0 : setIntLen, ' ');
                            }
                            break;
                        }
                    default:
                        {
                            // Alignments not listed above pad like left alignment; this class
                            // itself passes only MiddleLeft and MiddleRight.
                            setIntLen = intLen - strByteCount + strCount;
                            str = str.PadRight(setIntLen < 0 ? 0 : setIntLen, ' ');
                            break;
                        }
                }
            }
            return str;
        }

        /// <summary>
        /// Returns count spaces; for zero or a negative count the loop does not run and an empty
        /// string is returned.
        /// </summary>
        public string GetEmptyChar(int count)
        {
            string emptyChar = string.Empty;
            for (int i = 0; i < count; i++)
            {
                emptyChar += " ";
            }
            return emptyChar;
        }

        /// <summary>
        /// 普通厨打
        /// </summary>
        /// <param name="listDishes"></param>
        /// <param name="project"></param>
        /// <param name="Order"></param>
        /// <param name="index"></param>
        /// <param name="printName"></param>
        public void GetCommonPrint(List<OrderDishModel> listDishes, CpProjectModel project, OrderMasterModel Order, int index, string printName)
        {
            // Prints the regular kitchen tickets for an order, driven by KitchenPrintSetting and
            // project.BillType. "1" gives one ticket per dish, "2" one per series-and-type group
            // per table, "3" one per series per table, and "4" one per table. Every ticket repeats
            // the shared header built first, then gets its own table line, rows, totals and tail.
            // Each is logged, and after a successful send its dishes are flagged as printed
            // through the kitchen print service. Open is inside the try, so Close in the finally
            // runs even when opening fails, and exceptions are passed back to the caller.
            try
            {
                mPrinter.Open();

                // These are the defaults for an unrecognized Repno: a 32-column line split into 16
                // name, 8 quantity and 8 price columns, using the 58 mm setting.
                int size = 32, size1 = 16, size2 = 8, size3 = 8;
                // Every later step reads this object, so the setting stored under the chosen key
                // must exist and be a KitchenPrintSetting; the "as" cast yields null otherwise.
                KitchenPrintSetting mKitchenPrintSetting = ClientConfig.Current.GetKitchenPrint("Setting58") as KitchenPrintSetting;
                if (project.Repno == "3001")//58mm 一行可以打印32个字符--58 小票机
                {
                    mKitchenPrintSetting = ClientConfig.Current.GetKitchenPrint("Setting58") as KitchenPrintSetting;
                    // A Width that TryInt turns into 0 falls back to 32 columns. Above 20 columns,
                    // quantity and price keep 8 each and the name takes the rest (32 gives 16/8/8,
                    // 36 gives 20/8/8). At 20 or fewer, each column is half the width.
                    size = mKitchenPrintSetting.Width.TryInt() == 0 ? 32 : mKitchenPrintSetting.Width.TryInt();
                    if (size > 20)
                    {
                        size1 = size - 16;
                        size2 = 8;
                        size3 = 8;
                    }
                    else
                    {
                        size1 = size / 2;
                        size2 = size / 2;
                        size3 = size / 2;
                    }
                }
                else if (project.Repno == "3002")//80mm 一行可以打印40个字符--80 小票机
                {
                    mKitchenPrintSetting = ClientConfig.Current.GetKitchenPrint("Setting76") as KitchenPrintSetting;
                    // In the 76 setting a Width of 32 is read as 40, and any other value, 0
                    // included, is used as given. Above 25 columns the split is width−16/8/8, so
                    // 40 gives 24/8/8.
                    size = mKitchenPrintSetting.Width.TryInt() == 32 ? 40 : mKitchenPrintSetting.Width.TryInt();
                    size1 = 24;
                    size2 = 8;
                    size3 = 8;
                    if (size > 25)
                    {
                        size1 = size - 16;
                        size2 = 8;
                        size3 = 8;
                    }
                    else
                    {
                        size1 = size / 2;
                        size2 = size / 2;
                        size3 = size / 2;
                    }
                }
                else if (project.Repno == "3003")//80mm 一行可以打印42个字符--80 小票机
                {
                    mKitchenPrintSetting = ClientConfig.Current.GetKitchenPrint("Setting80") as KitchenPrintSetting;
                    // The 80 setting follows the same rule, with 32 read as 42, so the common case
                    // gives 26/8/8.
                    size = mKitchenPrintSetting.Width.TryInt() == 32 ? 42 : mKitchenPrintSetting.Width.TryInt();
                    size1 = 26;
                    size2 = 8;
                    size3 = 8;
                    if (size > 25)
                    {
                        size1 = size - 16;
                        size2 = 8;
                        size3 = 8;
                    }
                    else
                    {
                        size1 = size / 2;
                        size2 = size / 2;
                        size3 = size / 2;
                    }
                }
                // With prices hidden (IsDishPrice "N") the price's 8 columns move to the name, so
                // 16/8/8 becomes 24/8/0. When prices are shown, size3 is set back to 8 even where
                // the narrow-width branch had chosen half the width.
                size1 = mKitchenPrintSetting.IsDishPrice == "N" ? size1 + 8 : size1;
                size3 = mKitchenPrintSetting.IsDishPrice == "N" ? 0 : 8;
                List<PirntCommands> order = new List<PirntCommands>();
                // The header is built the same way as in the other ticket methods: only the
                // project name (when PrintName is "Y") and Font change its contents.
                order = GetCommands(project.Space ?? 0, project.Alarmorder ?? "", (string.IsNullOrEmpty(project.Printcut) ? 'N' : project.Printcut.ToCharArray()[0]),
                    (project.PrintName != "" && project.PrintName == "Y") ? (project.ProjectName ?? "") : "", project.Font ?? 1);

                //添加上第N份
                bool ifcpPrint = false;
                if (project.CpPrint == "Y")
                {
                    // The copy marker goes at index 3, straight after the setup commands, and its
                    // text is filled in from index just below.
                    order.Insert(3, new PirntCommands() { Command = "第N份", CommandDesc = "", IsContent = true });
                    ifcpPrint = true;
                }

                List<PirntCommands> TableListComm = new List<PirntCommands>();

                if (ifcpPrint)

                    order[3].Command = "[第" + index.ToString() + "份]";
                foreach (PirntCommands coms in order)
                {
                    TableListComm.Add(new PirntCommands() { Command = coms.Command, CommandDesc = coms.CommandDesc, IsContent = coms.IsContent, CommandStyle = coms.CommandStyle });
                }
                // printName is the ticket title. It is always large and centered (align "2"), and
                // CreatePirntCommands wraps it when it is wider than the line.
                CreatePirntCommands(TableListComm, printName, "大号字", size, "2");

                if (mKitchenPrintSetting.IsBranch == "Y")
                {
                    // The store line uses TitleSize and appears only when IsBranch is "Y".
                    CreatePirntCommands(TableListComm, "门店名称:" + ClientConfig.Current.OwnerBranch.VchCompany, mKitchenPrintSetting.TitleSize, size, "1");
                }
                string strTables = string.Empty;
                // Table labels use TableName and fall back to TableNo. With several tables the
                // header first lists them all, such as "桌号: A1,A2", and each ticket later rewrites
                // this line to its own table.
                Order.Tables.ToList().ForEach(x =>
                {
                    if (string.IsNullOrEmpty(x.TableName))
                    {
                        strTables += x.TableNo + ",";
                    }
                    else
                    {
                        strTables += x.TableName + ",";
                    }
                });
                if (mKitchenPrintSetting.IsTableNo == "Y")
                {
                    // The table line always prints enlarged, whatever TitleSize is: CommandDesc is
                    // ";;;" and CommandStyle wraps the text in the double width and height
                    // commands. Its Command keeps the "桌号: " prefix because later steps find this
                    // object by that prefix and rewrite it per table.
                    TableListComm.Add(new PirntCommands()
                    {
                        Command = string.Format("桌号: {0}", strTables.TrimEnd(',')),
                        CommandDesc = ";;;",
                        IsContent = true,
                        CommandStyle = ";;;;;;;;;;;;倍宽倍高;;;汉字倍宽倍高;;;桌号:" + strTables.TrimEnd(',') + ";;;;;;取消倍宽倍高;;;取消汉字倍宽倍高;;; "
                    });
                }

                if (mKitchenPrintSetting.IsPayNo == "Y")
                {
                    CreatePirntCommands(TableListComm, string.Format("单号: {0}", Order.Billno), mKitchenPrintSetting.TitleSize, size, "1");
                }

                if (mKitchenPrintSetting.IsFlowNo == "Y")
                {
                    // A missing FlowNoLen defaults to "4" and is written back into the settings
                    // object returned by ClientConfig, so later reads of that object also see "4".
                    if (string.IsNullOrEmpty(mKitchenPrintSetting.FlowNoLen))
                    {
                        mKitchenPrintSetting.FlowNoLen = "4";
                    }
                    //流水号的长度
                    int FlowNoLen = int.Parse(mKitchenPrintSetting.FlowNoLen);
                    //门店机号
                    string posNo = mKitchenPrintSetting.IsNotShowPosNo.Equals("Y") ? string.Empty : ClientConfig.Current.PosNo + "-";
                    // The flow number is the last FlowNoLen characters of the bill number, with
                    // the POS number and a hyphen in front unless IsNotShowPosNo is "Y". Bill
                    // "A000123" with length 4 and POS "02" gives "02-0123". int.Parse throws on a
                    // non-numeric length, and Substring throws when the bill number is shorter
                    // than that length.
                    string flowNo = posNo + Order.Billno.Substring(Order.Billno.Length - FlowNoLen, FlowNoLen);
                    // The flow number uses its own FlowNoSize rather than TitleSize.
                    CreatePirntCommands(TableListComm, string.Format("流水号: {0}", flowNo), mKitchenPrintSetting.FlowNoSize, size, "1");
                }

                if (mKitchenPrintSetting.IsDate == "Y")
                {
                    CreatePirntCommands(TableListComm, "打印时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), mKitchenPrintSetting.TitleSize, size, "1");
                }
                // This separator closes the header block; KitchenPrintLog finds it by its leading
                // dashes.
                TableListComm.Add(new PirntCommands()
                {
                    Command = "".PadLeft(size, '-'),
                    CommandDesc = "",
                    IsContent = true,
                    CommandStyle = null
                });

                // Only ChangeCpPrint 2 adds the column heading, and the dish rows and totals below
                // are likewise added only in that mode. With any other value each ticket still
                // prints and is flagged, but carries only the header block and the tail.
                if (ClientConfig.Current.ChangeCpPrint == 2)
                {
                    // The quantity heading is left-aligned to match the quantity values, and the
                    // price heading is left out when prices are hidden.
                    TableListComm.Add(new PirntCommands()
                    {
                        Command = PrintStrAlign("品名", size1, ContentAlignment.MiddleLeft) +
                                    PrintStrAlign("数量", size2, ContentAlignment.MiddleLeft) +
                                    (mKitchenPrintSetting.IsDishPrice == "N" ? "" : PrintStrAlign("价格", size3, ContentAlignment.MiddleRight)),
                        CommandDesc = "",
                        IsContent = true,
                        CommandStyle = null
                    });
                }

                // totalCount and the per-table amount are reset for each table. printCnt numbers
                // the tickets across the whole order and appears only in log lines.
                decimal totalCount = 0;
                bool isPrint = false;
                int printCnt = 0;
                // BillType "2" and "3" print one ticket per dish group. The else branch covers
                // "1", "4" and any other value.
                if (project.BillType == "2" || project.BillType == "3")
                {
                    foreach (OrderTableModel table in Order.Tables)
                    {
                        totalCount = 0;

                        // Only dishes of the current table take part, ordered by IntId, so groups
                        // print in the order in which their first dish was added.
                        var lplistDishes = listDishes.FindAll(x => x.ChTableno == table.TableNo);
                        if (lplistDishes.Count > 0)
                        {
                            lplistDishes = lplistDishes.OrderBy(x => x.IntId).ToList();
                        }

                        // arydone holds the keys of groups already printed for this table: trimmed
                        // series plus type for "2", and the untrimmed series for "3". The first
                        // dish of a group triggers the whole group, and later dishes of the same
                        // group are skipped.
                        ArrayList arydone = new ArrayList();

                        foreach (OrderDishModel dish in lplistDishes)
                        {
                            if (project.BillType == "2")
                            {
                                if (arydone.Contains(dish.Dish.ChSeriesno.Trim() + dish.Dish.ChTypeno.Trim()))
                                {
                                    continue;
                                }
                            }
                            else if (project.BillType == "3")
                            {
                                if (arydone.Contains(dish.Dish.ChSeriesno))
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                continue;
                            }

                            // order1 is a new list holding the same command objects as
                            // TableListComm; they are not cloned. Rewriting the table line below
                            // therefore changes the shared header object, and every ticket sets it
                            // again before printing.
                            List<PirntCommands> order1 = new List<PirntCommands>();
                            order1.AddRange(TableListComm.ToList());

                            // The group is taken from the full listDishes with the table condition
                            // repeated, so its rows keep listDishes order rather than the IntId
                            // order used to pick group leaders.
                            List<OrderDishModel> TableListDishes = listDishes;
                            if (project.BillType == "2")
                            {
                                TableListDishes = listDishes.ToList().FindAll(x => x.Dish.ChTypeno.Trim() == dish.Dish.ChTypeno.Trim() && x.ChTableno == dish.ChTableno && x.Dish.ChSeriesno.Trim() == dish.Dish.ChSeriesno.Trim());
                            }
                            else if (project.BillType == "3")
                            {
                                TableListDishes = listDishes.ToList().FindAll(x => x.Dish.ChSeriesno.Trim() == dish.Dish.ChSeriesno.Trim() && x.ChTableno == dish.ChTableno);
                            }

                            // cut adds up the net quantities of non-"P" dishes in the group.
                            // typetotalAmount sums net quantity × price for every dish in the
                            // group plus method surcharges.
                            decimal cut = 0;
                            decimal typetotalAmount = 0;
                            if (ClientConfig.Current.ChangeCpPrint == 2)
                            {
                                printCnt++;
                                // The log line names the bill and ticket number, for example
                                // "##[1001]打印第2单", followed by the dish numbers of the group.
                                string logInfo = string.Format("##[{0}]打印第{1}单", Order.Billno, printCnt.ToString());
                                if (TableListDishes != null && TableListDishes.Count > 0)
                                {
                                    logInfo += Environment.NewLine + "品项：";
                                    TableListDishes.ForEach(x =>
                                    {
                                        logInfo += x.ChDishno + ",";
                                    });
                                    logInfo = logInfo.Trim(',') + Environment.NewLine;
                                }
                                KitchenPrintLog(info: logInfo);

                                foreach (OrderDishModel tempdish in TableListDishes)
                                {
                                    bool isP = true;
                                    string islp = string.Empty;
                                    // Group tickets add only suit labels. Under a refund title
                                    // (printName containing "退项") a "P" dish shows "    [属][主]"
                                    // and a "Y" dish "[退][套]"; otherwise they show just "[主]" or
                                    // "[套]". The present, special and returned tags appear only in
                                    // the per-dish and per-table tickets.
                                    if ("P".Equals(tempdish.ChSuitflag))
                                    {
                                        //退项需要，属
                                        if (printName.Contains("退项"))
                                        {
                                            islp += "    [属]";
                                        }
                                        islp += "[主]";
                                        isP = false;
                                    }
                                    if ("Y".Equals(tempdish.ChSuitflag))
                                    {
                                        //退项需要，退
                                        if (printName.Contains("退项"))
                                        {
                                            islp += "[退]";
                                        }
                                        islp += "[套]";
                                    }
                                    string dishstrname = (printName.Contains("转") ? "[转]" : "") + islp + tempdish.ChDishName + (string.IsNullOrEmpty(tempdish.VchSpec) ? "" : "(" + tempdish.VchSpec + ")");
                                    // This builds a .NET custom numeric format from DishNumLen. A
                                    // length of 2 pads "0." to "0.00". A length of 0 leaves "0.",
                                    // which TrimEnd('.') turns into "0", so whole numbers print
                                    // without a point. The price format is built the same way from
                                    // DishPriceLen.
                                    string nSCal = "0.".PadRight(mKitchenPrintSetting.DishNumLen.TryInt() + 2, '0');
                                    nSCal = nSCal.TrimEnd('.');
                                    string dishstrnum = "";
                                    string nPCal = "0.".PadRight(mKitchenPrintSetting.DishPriceLen.TryInt() + 2, '0');
                                    nPCal = nPCal.TrimEnd('.');
                                    string dishstrPrice = tempdish.NumPrice.ToString(nPCal);
                                    if (isP)
                                    {
                                        dishstrnum = (tempdish.NumNum - tempdish.NumBack).ToString(nSCal);
                                        cut += tempdish.NumNum - tempdish.NumBack;
                                    }

                                    // The amount counts "P" dishes too, even though their quantity
                                    // is not printed, and returned units are subtracted before
                                    // multiplying.
                                    typetotalAmount += (tempdish.NumNum - tempdish.NumBack) * tempdish.NumPrice;
                                    // Large detail text prints each byte two columns wide, so the
                                    // name width is doubled before it is compared with the column
                                    // sizes.
                                    int szdish = "大号字".Equals(mKitchenPrintSetting.DetailSize) ? Encoding.Default.GetByteCount(dishstrname) * 2 : Encoding.Default.GetByteCount(dishstrname);
                                    int szNum = Encoding.Default.GetByteCount(dishstrnum);
                                    int szPrice = mKitchenPrintSetting.IsDishPrice == "N" ? 0 : Encoding.Default.GetByteCount(dishstrPrice);
                                    // The one-row layout is used only when the name fits in
                                    // size1−1 columns, leaving a gap, and the quantity still fits
                                    // after column size1. The hidden-price clause reduces to
                                    // size1+size2 > size, because szPrice is 0 whenever
                                    // IsDishPrice is "N". Example with 32 columns at 16/8/8: a
                                    // 20-byte name exceeds 15, so the name gets its own line and
                                    // quantity and price go on the next.
                                    if (!(szdish <= size1 - 1 && size1 + szNum <= size) || (mKitchenPrintSetting.IsDishPrice == "N" && (size1 + size2 + szPrice) > size))
                                    {
                                        // A name wider than the whole line is cut into pieces by
                                        // SplitDishName, which halves the limit for large text,
                                        // and each piece becomes its own command in the detail
                                        // size.
                                        if (szdish > size)
                                        {
                                            List<string> strs = SplitDishName(dishstrname, size, "大号字".Equals(mKitchenPrintSetting.DetailSize));
                                            foreach (var nameLine in strs)
                                            {
                                                order1.Add(new PirntCommands { Command = nameLine, CommandDesc = string.IsNullOrEmpty(mKitchenPrintSetting.DetailSize) || mKitchenPrintSetting.DetailSize == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(mKitchenPrintSetting.DetailSize, nameLine, "") });
                                            }

                                            // The quantity is padded so it starts at column size1,
                                            // the result is padded to size1+size2, and the price
                                            // is right-aligned in size3. With 16/8/8, "2.00" and
                                            // price "15.00", the line is 16 spaces, "2.00", 4
                                            // spaces, then 3 spaces and "15.00": 32 columns.
                                            var str = PrintStrAlign(dishstrnum.PadLeft(size1 + szNum, ' '), size2 + size1, ContentAlignment.MiddleLeft) + PrintStrAlign(dishstrPrice, size3, ContentAlignment.MiddleRight);
                                            if ("大号字".Equals(mKitchenPrintSetting.DetailSize))
                                            {
                                                // In large text every column is doubled, so quantity
                                                // and price are joined by a space and right-aligned
                                                // in size/2 columns. With prices hidden, the
                                                // quantity gets size1/2 leading spaces, because
                                                // szNum equals its length for single-byte digits;
                                                // that fills size1 printed columns.
                                                str = PrintStrAlign(dishstrnum + " " + dishstrPrice, size / 2, ContentAlignment.MiddleRight);
                                                if (mKitchenPrintSetting.IsDishPrice == "N")
                                                    str = dishstrnum.PadLeft(size1 / 2 - szNum + dishstrnum.Length * 2, ' ');
                                            }
                                            order1.Add(new PirntCommands { Command = str, CommandDesc = string.IsNullOrEmpty(mKitchenPrintSetting.DetailSize) || mKitchenPrintSetting.DetailSize == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(mKitchenPrintSetting.DetailSize, str, "") });
                                        }
                                        else
                                        {
                                            // The name fits the line but not its column, so it
                                            // prints alone. The quantity and price follow on the
                                            // next line, and with prices hidden the quantity is
                                            // right-aligned across the full width.
                                            order1.Add(new PirntCommands { Command = dishstrname, CommandDesc = string.IsNullOrEmpty(mKitchenPrintSetting.DetailSize) || mKitchenPrintSetting.DetailSize == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(mKitchenPrintSetting.DetailSize, dishstrname, "") });
                                            var str = PrintStrAlign(dishstrnum.PadLeft(size1 + szNum, ' '), size2 + size1, ContentAlignment.MiddleLeft) + PrintStrAlign(dishstrPrice, size3, ContentAlignment.MiddleRight);
                                            if (mKitchenPrintSetting.IsDishPrice == "N")
                                                str = PrintStrAlign(dishstrnum, size, ContentAlignment.MiddleRight);

                                            if ("大号字".Equals(mKitchenPrintSetting.DetailSize))
                                            {
                                                str = PrintStrAlign(dishstrnum + " " + dishstrPrice, size / 2, ContentAlignment.MiddleRight);
                                                if (mKitchenPrintSetting.IsDishPrice == "N")
                                                    str = dishstrnum.PadLeft(size1 / 2 - szNum + dishstrnum.Length * 2, ' ');
                                            }
                                            order1.Add(new PirntCommands { Command = str, CommandDesc = string.IsNullOrEmpty(mKitchenPrintSetting.DetailSize) || mKitchenPrintSetting.DetailSize == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(mKitchenPrintSetting.DetailSize, str, "") });
                                        }
                                    }
                                    else
                                    {
                                        // In the one-row layout, name, quantity and price sit in
                                        // their three columns, and with prices hidden the quantity
                                        // gets size2+size3 columns (size3 is 0 then). In large
                                        // text the name column is halved and shortened by the
                                        // quantity width. The quantity follows unpadded, and the
                                        // price is padded left to size2 and aligned within
                                        // size3−szPrice.
                                        string str = PrintStrAlign(dishstrname, size1, ContentAlignment.MiddleLeft) +
                                           PrintStrAlign(dishstrnum, size2, ContentAlignment.MiddleLeft) + PrintStrAlign(dishstrPrice, size3, ContentAlignment.MiddleRight);
                                        if (mKitchenPrintSetting.IsDishPrice == "N")
                                            str = PrintStrAlign(dishstrname, size1, ContentAlignment.MiddleLeft) +
                                           PrintStrAlign(dishstrnum, size2 + size3, ContentAlignment.MiddleLeft);
                                        if ("大号字".Equals(mKitchenPrintSetting.DetailSize))
                                        {
                                            str = PrintStrAlign(dishstrname, size1 / 2 - szNum, ContentAlignment.MiddleLeft) + dishstrnum +
                                                PrintStrAlign(dishstrPrice.PadLeft(size2, ' '), size3 - szPrice, ContentAlignment.MiddleRight);
                                            if (mKitchenPrintSetting.IsDishPrice == "N")
                                                str = PrintStrAlign(dishstrname, size1 / 2, ContentAlignment.MiddleLeft) +
                                                PrintStrAlign(dishstrnum, (size2 + size3) / 2, ContentAlignment.MiddleLeft);
                                        }
                                        // CommandDesc is ";;;" whenever DetailSize is set and is
                                        // not the small size. For small text GetSizeStyle returns
                                        // null, so those rows carry no style string.
                                        order1.Add(new PirntCommands()
                                        {
                                            Command = str,
                                            CommandDesc = string.IsNullOrEmpty(mKitchenPrintSetting.DetailSize) || mKitchenPrintSetting.DetailSize == "小号字" ? "" : ";;;",
                                            IsContent = true,
                                            CommandStyle = GetSizeStyle(mKitchenPrintSetting.DetailSize, str, "")
                                        });
                                    }

                                    if (tempdish.Memo != null && tempdish.Memo.Count > 0)
                                    {
                                        string strMemo = string.Empty;
                                        // Method surcharges (NumPriceAdd × net method count) are
                                        // added to the group amount, while the printed count is
                                        // truncated to an integer.
                                        tempdish.Memo.ToList().ForEach(x =>
                                        {
                                            strMemo += x.VchPrintMemo + "*" + ((int)(x.NumNum - x.NumBack)).ToString() + ",";
                                            typetotalAmount += (x.NumNum - x.NumBack) * x.NumPriceAdd;
                                        });
                                        strMemo = strMemo.TrimEnd(',');

                                        // The method line wraps by CreatePirntCommands in the
                                        // detail size, left-aligned.
                                        CreatePirntCommands(order1, "做法: " + strMemo.Trim(), mKitchenPrintSetting.DetailSize, size, "1");
                                    }
                                }
                                string summary = string.Empty;
                                // The summary is the quantity formatted with SummaryNumLen, then a
                                // space and the amount formatted with DishPriceLen. With cut 3,
                                // amount 45.5 and lengths 0 and 2, it reads "3 45.50". When only
                                // the amount is enabled, the leading space is trimmed when
                                // printed.
                                if (mKitchenPrintSetting.IsSummaryNum == "Y")
                                {
                                    string snCal = "0.".PadRight(mKitchenPrintSetting.SummaryNumLen.TryInt() + 2, '0');
                                    snCal = snCal.TrimEnd('.');
                                    summary = cut.ToString(snCal);
                                }
                                if (mKitchenPrintSetting.IsSummaryPrice == "Y")
                                {
                                    string spCal = "0.".PadRight(mKitchenPrintSetting.DishPriceLen.TryInt() + 2, '0');
                                    spCal = spCal.TrimEnd('.');
                                    summary += " " + typetotalAmount.ToString(spCal);
                                }
                                // The separator and the "合计:" line are added only when at least
                                // one of the two totals is enabled.
                                if (!string.IsNullOrEmpty(summary.Trim()))
                                {
                                    order1.Add(new PirntCommands()
                                    {
                                        Command = "".PadLeft(size, '-'),
                                        CommandDesc = "",
                                        IsContent = true,
                                        CommandStyle = null
                                    });
                                    CreatePirntCommands(order1, "合计: " + summary.Trim(), mKitchenPrintSetting.LastSize, size, "1");
                                }
                            }

                            // The first command containing "桌号: " is rewritten to this ticket's
                            // table alone. When IsTableNo is off, Find returns null and nothing
                            // changes.
                            var temp = order1.Find(x => x.Command.Contains("桌号: "));
                            if (temp != null)
                            {
                                temp.Command = string.Format("桌号: {0}", string.IsNullOrEmpty(table.TableName) ? table.TableNo : table.TableName);
                                temp.CommandStyle = ";;;;;;;;;;;;倍宽倍高;;;汉字倍宽倍高;;;桌号:" + (string.IsNullOrEmpty(table.TableName) ? table.TableNo : table.TableName) + ";;;;;;取消倍宽倍高;;;取消汉字倍宽倍高;;; ";
                            }

                            // GetLastCommand also raises project.Space to at least 3 on the
                            // caller's project object.
                            GetLastCommand(order1, project);

                            // The finished ticket is written to the log before it is sent.
                            KitchenPrintLog(project, order1, mKitchenPrintSetting);
                            // Each group ticket is sent on the device opened at the start. A
                            // failed send makes Print return false, and the loop moves on to the
                            // next group.
                            isPrint = Print(order1,"");

                            if (isPrint)
                            {
                                // Only after a successful send are the group's dishes flagged with
                                // "1". After a failed send they keep their previous flag, and a
                                // false result from the flag update is recorded only in the log.
                                var flagUpdated = _kitchenPrintService.UpdateOrderDishKitchenPrintFlag(TableListDishes, "1");
                                if (flagUpdated)
                                {
                                    string infoSucess = "厨打成功:" + string.Format("单号【{0}】", Order.Billno);
                                    if (TableListDishes != null && TableListDishes.Count > 0)
                                    {
                                        infoSucess += Environment.NewLine + "品项：";
                                        TableListDishes.ForEach(x =>
                                        {
                                            infoSucess += x.ChDishno + ",";
                                        });
                                        infoSucess = infoSucess.Trim(',');
                                    }
                                    infoSucess += Environment.NewLine + "时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine;
                                    KitchenPrintLog(info: infoSucess);
                                }
                                else
                                {
                                    string infoFail = "厨打失败:" + string.Format("单号【{0}】", Order.Billno);
                                    infoFail += Environment.NewLine + "原因:KitchenPrintService.UpdateOrderDishKitchenPrintFlag方法执行失败。";
                                    infoFail += Environment.NewLine + "时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine;
                                    KitchenPrintLog(info: infoFail);
                                }
                            }
                            else
                            {
                                string infoFail = "厨打失败:" + string.Format("单号【{0}】", Order.Billno);
                                infoFail += Environment.NewLine + "时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine;
                                KitchenPrintLog(info: infoFail);
                            }


                            // The group key is recorded whether or not the send succeeded, so a
                            // failed group is not tried again within this call.
                            if (project.BillType == "2")
                            {
                                arydone.Add(dish.Dish.ChSeriesno.Trim() + dish.Dish.ChTypeno.Trim());
                            }
                            else if (project.BillType == "3")
                            {
                                arydone.Add(dish.Dish.ChSeriesno);
                            }
                        }
                    }

                }
                else
                {
                    // This branch prints per-dish ("1") and per-table ("4") tickets. Any other
                    // BillType still builds the rows here, but no ticket is printed.
                    printCnt = 0;
                    foreach (OrderTableModel table in Order.Tables)
                    {
                        // order1 collects the per-table ticket, which is printed only for BillType
                        // "4".
                        List<PirntCommands> order1 = new List<PirntCommands>();
                        order1.AddRange(TableListComm.ToList());
                        totalCount = 0;
                        decimal totalAmount = 0;

                        // Dishes of this table only, ordered by IntId; for "1" this is also the
                        // order in which the per-dish tickets print.
                        var lplistDishes = listDishes.FindAll(x => x.ChTableno == table.TableNo);
                        if (lplistDishes.Count > 0)
                        {
                            lplistDishes = lplistDishes.OrderBy(x => x.IntId).ToList();
                        }

                        foreach (OrderDishModel dish in lplistDishes)
                        {
                            // order12 holds the rows of this one dish. It becomes either the body
                            // of its own ticket ("1") or part of the table ticket.
                            List<PirntCommands> order12 = new List<PirntCommands>();
                            bool isP = true;
                            string islp = string.Empty;
                            if ("P".Equals(dish.ChSuitflag))
                            {
                                isP = false;
                                //退项需要，属
                                if (printName.Contains("退项"))
                                {
                                    islp += "    [属]";
                                }
                                islp += "[主]";
                            }
                            if ("Y".Equals(dish.ChSuitflag))
                            {
                                //退项需要，退
                                if (printName.Contains("退项"))
                                {
                                    islp += "[退]";
                                }
                                islp += "[套]";
                            }
                            // Present, special and returned dishes get "[赠]", "[特]" and "[退]".
                            // Each tag is added only if it is not already there, so a refund-title
                            // "Y" dish that already carries "[退]" does not get it twice.
                            if ("Y".Equals(dish.ChPresentflag))
                            {
                                if (!islp.Contains("[赠]"))
                                {
                                    islp += "[赠]";
                                }
                            }
                            if ("Y".Equals(dish.ChSpecialflag))
                            {
                                if (!islp.Contains("[特]"))
                                {
                                    islp += "[特]";
                                }
                            }
                            if (dish.NumBack > 0)
                            {
                                if (!islp.Contains("[退]"))
                                {
                                    islp += "[退]";
                                }
                            }
                            string dishstrname = (printName.Contains("转") ? "[转]" : "") + islp +
                                dish.ChDishName + (string.IsNullOrEmpty(dish.VchSpec) ? "" : "(" + dish.VchSpec + ")");
                            string nSCal = "0.".PadRight(mKitchenPrintSetting.DishNumLen.TryInt() + 2, '0');
                            nSCal = nSCal.TrimEnd('.');
                            string dishstrnum = "";
                            string nPCal = "0.".PadRight(mKitchenPrintSetting.DishPriceLen.TryInt() + 2, '0');
                            nPCal = nPCal.TrimEnd('.');
                            string dishstrPrice = dish.NumPrice.ToString(nPCal);
                            if (isP)
                            {
                                dishstrnum = (dish.NumNum - dish.NumBack).ToString(nSCal);
                                // totalCount leaves out "P" dishes, matching the rows where no
                                // quantity is shown.
                                totalCount += dish.NumNum - dish.NumBack;
                            }
                            // The table amount includes every dish, "P" dishes too, net of
                            // returns.
                            totalAmount += (dish.NumNum - dish.NumBack) * dish.NumPrice;

                            int szdish = "大号字".Equals(mKitchenPrintSetting.DetailSize) ? Encoding.Default.GetByteCount(dishstrname) * 2 : Encoding.Default.GetByteCount(dishstrname);
                            int szNum = Encoding.Default.GetByteCount(dishstrnum);
                            int szPrice = mKitchenPrintSetting.IsDishPrice == "N" ? 0 : Encoding.Default.GetByteCount(dishstrPrice);
                            if (!(szdish <= size1 - 1 && size1 + szNum <= size) || (mKitchenPrintSetting.IsDishPrice == "N" && (size1 + size2 + szPrice) > size))
                            {
                                if (szdish > size)
                                {
                                    List<string> strs = SplitDishName(dishstrname, size, "大号字".Equals(mKitchenPrintSetting.DetailSize));
                                    foreach (var nameLine in strs)
                                    {
                                        order12.Add(new PirntCommands { Command = nameLine, CommandDesc = string.IsNullOrEmpty(mKitchenPrintSetting.DetailSize) || mKitchenPrintSetting.DetailSize == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(mKitchenPrintSetting.DetailSize, nameLine, "") });
                                    }

                                    var str = PrintStrAlign(dishstrnum.PadLeft(size1 + szNum, ' '), size2 + size1, ContentAlignment.MiddleLeft) + PrintStrAlign(dishstrPrice, size3, ContentAlignment.MiddleRight);
                                    if ("大号字".Equals(mKitchenPrintSetting.DetailSize))
                                    {
                                        str = PrintStrAlign(dishstrnum + " " + dishstrPrice, size / 2, ContentAlignment.MiddleRight);
                                        if (mKitchenPrintSetting.IsDishPrice == "N")
                                            str = dishstrnum.PadLeft(size1 / 2 - szNum + dishstrnum.Length * 2, ' ');
                                    }
                                    order12.Add(new PirntCommands { Command = str, CommandDesc = string.IsNullOrEmpty(mKitchenPrintSetting.DetailSize) || mKitchenPrintSetting.DetailSize == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(mKitchenPrintSetting.DetailSize, str, "") });
                                }
                                else
                                {
                                    order12.Add(new PirntCommands { Command = dishstrname, CommandDesc = string.IsNullOrEmpty(mKitchenPrintSetting.DetailSize) || mKitchenPrintSetting.DetailSize == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(mKitchenPrintSetting.DetailSize, dishstrname, "") });
                                    var str = PrintStrAlign(dishstrnum.PadLeft(size1 + szNum, ' '), size2 + size1, ContentAlignment.MiddleLeft) + PrintStrAlign(dishstrPrice, size3, ContentAlignment.MiddleRight);
                                    if (mKitchenPrintSetting.IsDishPrice == "N")
                                        str = PrintStrAlign(dishstrnum, size, ContentAlignment.MiddleRight);

                                    if ("大号字".Equals(mKitchenPrintSetting.DetailSize))
                                    {
                                        str = PrintStrAlign(dishstrnum + " " + dishstrPrice, size / 2, ContentAlignment.MiddleRight);
                                        if (mKitchenPrintSetting.IsDishPrice == "N")
                                            str = dishstrnum.PadLeft(size1 / 2 - szNum + dishstrnum.Length * 2, ' ');
                                    }
                                    order12.Add(new PirntCommands { Command = str, CommandDesc = string.IsNullOrEmpty(mKitchenPrintSetting.DetailSize) || mKitchenPrintSetting.DetailSize == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(mKitchenPrintSetting.DetailSize, str, "") });
                                }
                            }
                            else
                            {
                                string str = PrintStrAlign(dishstrname, size1, ContentAlignment.MiddleLeft) +
                                   PrintStrAlign(dishstrnum, size2, ContentAlignment.MiddleLeft) + PrintStrAlign(dishstrPrice, size3, ContentAlignment.MiddleRight);
                                if (mKitchenPrintSetting.IsDishPrice == "N")
                                    str = PrintStrAlign(dishstrname, size1, ContentAlignment.MiddleLeft) +
                                   PrintStrAlign(dishstrnum, size2 + size3, ContentAlignment.MiddleLeft);
                                if ("大号字".Equals(mKitchenPrintSetting.DetailSize))
                                {
                                    str = PrintStrAlign(dishstrname, size1 / 2 - szNum, ContentAlignment.MiddleLeft) + dishstrnum +
                                        PrintStrAlign(dishstrPrice.PadLeft(size2, ' '), size3 - szPrice, ContentAlignment.MiddleRight);
                                    if (mKitchenPrintSetting.IsDishPrice == "N")
                                        str = PrintStrAlign(dishstrname, size1 / 2, ContentAlignment.MiddleLeft) +
                                        PrintStrAlign(dishstrnum, (size2 + size3) / 2, ContentAlignment.MiddleLeft);
                                }
                                order12.Add(new PirntCommands()
                                {
                                    Command = str,
                                    CommandDesc = string.IsNullOrEmpty(mKitchenPrintSetting.DetailSize) || mKitchenPrintSetting.DetailSize == "小号字" ? "" : ";;;",
                                    IsContent = true,
                                    CommandStyle = GetSizeStyle(mKitchenPrintSetting.DetailSize, str, "")
                                });
                            }

                            // memoAmount is the surcharge of this dish's methods. It feeds both
                            // the table total and the per-dish summary.
                            decimal memoAmount = 0;
                            if (dish.Memo != null && dish.Memo.Count > 0)
                            {
                                string strMemo = string.Empty;
                                dish.Memo.ToList().ForEach(x =>
                                {
                                    strMemo += x.VchPrintMemo + "*" + ((int)(x.NumNum - x.NumBack)).ToString() + ",";
                                    memoAmount += (x.NumNum - x.NumBack) * x.NumPriceAdd;
                                });
                                strMemo = strMemo.TrimEnd(',');
                                totalAmount += memoAmount;

                                CreatePirntCommands(order12, "做法:" + strMemo.Trim(), mKitchenPrintSetting.DetailSize, size, "1");
                            }

                            // A per-dish ticket gets its own copy of the header. Its summary
                            // quantity is this dish's net quantity, even for a "P" dish whose row
                            // shows none, and its amount adds the method surcharge to quantity ×
                            // price.
                            if (project.BillType == "1")
                            {
                                printCnt++;
                                string logInfo = string.Format("##[{0}]打印第{1}单", Order.Billno, printCnt.ToString());
                                logInfo += Environment.NewLine + "品项：" + dish.ChDishno + Environment.NewLine;
                                KitchenPrintLog(info: logInfo);

                                List<PirntCommands> order2 = new List<PirntCommands>();
                                order2.AddRange(TableListComm.ToList());
                                if (ClientConfig.Current.ChangeCpPrint == 2)
                                {
                                    order2.AddRange(order12.ToList());
                                    string summary = string.Empty;
                                    if (mKitchenPrintSetting.IsSummaryNum == "Y")
                                    {
                                        // The summary format replaces the row format in nSCal
                                        // here, after the rows were already formatted.
                                        nSCal = "0.".PadRight(mKitchenPrintSetting.SummaryNumLen.TryInt() + 2, '0');
                                        nSCal = nSCal.TrimEnd('.');
                                        summary = (dish.NumNum - dish.NumBack).ToString(nSCal);
                                    }
                                    if (mKitchenPrintSetting.IsSummaryPrice == "Y")
                                    {
                                        string spCal = "0.".PadRight(mKitchenPrintSetting.DishPriceLen.TryInt() + 2, '0');
                                        spCal = spCal.TrimEnd('.');
                                        summary += " " + ((dish.NumNum - dish.NumBack) * dish.NumPrice + memoAmount).ToString(spCal);
                                    }
                                    if (!string.IsNullOrEmpty(summary))
                                    {
                                        order2.Add(new PirntCommands()
                                        {
                                            Command = "".PadLeft(size, '-'),
                                            CommandDesc = "",
                                            IsContent = true,
                                            CommandStyle = null
                                        });
                                        CreatePirntCommands(order2, "合计: " + summary.Trim(), mKitchenPrintSetting.LastSize, size, "1");
                                    }
                                }

                                var temp = order2.Find(x => x.Command.Contains("桌号: "));
                                if (temp != null)
                                {
                                    temp.Command = string.Format("桌号: {0}", string.IsNullOrEmpty(table.TableName) ? table.TableNo : table.TableName);
                                    temp.CommandStyle = ";;;;;;;;;;;;倍宽倍高;;;汉字倍宽倍高;;;桌号:" + (string.IsNullOrEmpty(table.TableName) ? table.TableNo : table.TableName) + ";;;;;;取消倍宽倍高;;;取消汉字倍宽倍高;;; ";
                                }

                                GetLastCommand(order2, project);

                                KitchenPrintLog(project, order2, mKitchenPrintSetting);
                                isPrint = Print(order2,"");

                                if (isPrint)
                                {
                                    // After a successful send only this dish is flagged as
                                    // printed.
                                    var flagUpdated = _kitchenPrintService.UpdateOrderDishKitchenPrintFlag(dish, "1");
                                    if (flagUpdated)
                                    {
                                        string infoSucess = "厨打成功:" + string.Format("单号【{0}】", Order.Billno);
                                        infoSucess += Environment.NewLine + "品项：" + dish.ChDishno;
                                        infoSucess += Environment.NewLine + "时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine;
                                        KitchenPrintLog(info: infoSucess);
                                    }
                                    else
                                    {
                                        string infoFail = "厨打失败:" + string.Format("单号【{0}】", Order.Billno);
                                        infoFail += Environment.NewLine + "原因:KitchenPrintService.UpdateOrderDishKitchenPrintFlag方法执行失败。";
                                        infoFail += Environment.NewLine + "时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine;
                                        KitchenPrintLog(info: infoFail);
                                    }

                                }
                                else
                                {
                                    string infoFail = "厨打失败:" + string.Format("单号【{0}】", Order.Billno);
                                    infoFail += Environment.NewLine + "时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine;
                                    KitchenPrintLog(info: infoFail);
                                }
                            }
                            else
                            {
                                if (ClientConfig.Current.ChangeCpPrint == 2)
                                {
                                    // For the per-table ticket, rows are added in dish order as
                                    // each dish is processed.
                                    order1.AddRange(order12.ToList());
                                }
                            }
                        }

                        // One ticket per table. A table with no dishes in listDishes still prints
                        // a ticket with the header and tail, and the flag update is then called
                        // with an empty list.
                        if (project.BillType == "4")
                        {
                            printCnt++;

                            string logInfo = string.Format("##[{0}]打印第{1}单", Order.Billno, printCnt.ToString());
                            if (lplistDishes != null && lplistDishes.Count > 0)
                            {
                                logInfo += Environment.NewLine + "品项：";
                                lplistDishes.ForEach(x =>
                                {
                                    logInfo += x.ChDishno + ",";
                                });
                                logInfo = logInfo.Trim(',') + Environment.NewLine;
                            }
                            KitchenPrintLog(info: logInfo);

                            if (ClientConfig.Current.ChangeCpPrint == 2)
                            {
                                string summary = string.Empty;
                                if (mKitchenPrintSetting.IsSummaryNum == "Y")
                                {
                                    string snCal = "0.".PadRight(mKitchenPrintSetting.SummaryNumLen.TryInt() + 2, '0');
                                    snCal = snCal.TrimEnd('.');
                                    // totalCount leaves out "P" dishes, while totalAmount includes
                                    // them and all method surcharges.
                                    summary = totalCount.ToString(snCal);
                                }
                                if (mKitchenPrintSetting.IsSummaryPrice == "Y")
                                {
                                    string spCal = "0.".PadRight(mKitchenPrintSetting.DishPriceLen.TryInt() + 2, '0');
                                    spCal = spCal.TrimEnd('.');
                                    summary += " " + totalAmount.ToString(spCal);
                                }
                                if (!string.IsNullOrEmpty(summary))
                                {
                                    order1.Add(new PirntCommands()
                                    {
                                        Command = "".PadLeft(size, '-'),
                                        CommandDesc = "",
                                        IsContent = true,
                                        CommandStyle = null
                                    });
                                    CreatePirntCommands(order1, "合计: " + summary.Trim(), mKitchenPrintSetting.LastSize, size, "1");
                                }
                            }

                            var temp = order1.Find(x => x.Command.Contains("桌号: "));
                            if (temp != null)
                            {
                                temp.Command = string.Format("桌号: {0}", string.IsNullOrEmpty(table.TableName) ? table.TableNo : table.TableName);
                                temp.CommandStyle = ";;;;;;;;;;;;倍宽倍高;;;汉字倍宽倍高;;;桌号:" + (string.IsNullOrEmpty(table.TableName) ? table.TableNo : table.TableName) + ";;;;;;取消倍宽倍高;;;取消汉字倍宽倍高;;; ";
                            }
                            GetLastCommand(order1, project);

                            KitchenPrintLog(project, order1, mKitchenPrintSetting);
                            isPrint = Print(order1,"");
                            if (isPrint)
                            {
                                // A successful send flags every dish of this table in one call.
                                var flagUpdated = _kitchenPrintService.UpdateOrderDishKitchenPrintFlag(lplistDishes, "1");
                                if (flagUpdated)
                                {
                                    string infoSucess = "厨打成功:" + string.Format("单号【{0}】", Order.Billno);
                                    if (lplistDishes != null && lplistDishes.Count > 0)
                                    {
                                        infoSucess += Environment.NewLine + "品项：";
                                        lplistDishes.ForEach(x =>
                                        {
                                            infoSucess += x.ChDishno + ",";
                                        });
                                        infoSucess = infoSucess.Trim(',');
                                    }
                                    infoSucess += Environment.NewLine + "时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine;
                                    KitchenPrintLog(info: infoSucess);
                                }
                                else
                                {
                                    string infoFail = "厨打失败:" + string.Format("单号【{0}】", Order.Billno);
                                    infoFail += Environment.NewLine + "原因:KitchenPrintService.UpdateOrderDishKitchenPrintFlag方法执行失败。";
                                    infoFail += Environment.NewLine + "时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine;
                                    KitchenPrintLog(info: infoFail);
                                }
                            }
                            else
                            {
                                string infoFail = "厨打失败:" + string.Format("单号【{0}】", Order.Billno);
                                infoFail += Environment.NewLine + "时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine;
                                KitchenPrintLog(info: infoFail);
                            }
                        }
                    }

                }
            }
            catch (Exception er)
            {
                // The exception goes back to the caller; the finally block still closes the
                // device.
                throw er;
            }
            finally
            {
                mPrinter.Close();
            }
        }

        /// <summary>
        /// Splits a name greedily into pieces whose Encoding.Default byte count stays within
        /// maxByteCount; the limit is halved for large text. With a 32-column line in large text
        /// and ten double-byte characters (20 bytes), the limit is 16, giving eight characters and
        /// then two. Characters are never split, and an empty name returns an empty list.
        /// </summary>
        public List<string> SplitDishName(string dishName, int maxByteCount, bool isBig)
        {
            List<string> strs = new List<string>();
            string tempstr = string.Empty;
            maxByteCount = isBig ? maxByteCount / 2 : maxByteCount;
            for (int i = 0; i < dishName.Length; i++)
            {
                char t = dishName[i];
                // A character that would overflow closes the current piece and starts the next
                // one.
                if (System.Text.Encoding.Default.GetByteCount(tempstr + t.ToString()) > maxByteCount)
                {
                    strs.Add(tempstr);
                    tempstr = t.ToString();
                }
                else
                {
                    tempstr += t.ToString();
                }
                // The final piece is added once the last character has been processed.
                if (i == dishName.Length - 1)
                {
                    if (!string.IsNullOrEmpty(tempstr))
                    {
                        strs.Add(tempstr);
                    }
                }
            }
            return strs;
        }

        /// <summary>
        /// 指令列表
        /// </summary>
        /// <param name="hang">n行</param>
        /// <param name="fmOrder">声音</param>
        /// <param name="qzType">切纸Y切</param>
        /// <param name="projectName">厨打名称</param>
        /// <param name="id">0大1中2小</param>
        /// <returns>列表</returns>
        private List<PirntCommands> GetCommands(int hang, string fmOrder, char qzType, string projectName, int id)
        {
            // The list always starts with three setup commands (initialize, character size,
            // colour); the callers insert their copy marker at index 3 on that basis. When
            // projectName is not blank, a "方案名称:" line follows. It is wrapped in double width and
            // height for id 0, double height for id 1, and no size commands for any other id.
            // hang, fmOrder and qzType are not read. Without a name the list has 3 commands, and
            // with id 0 it has 8.
            List<PirntCommands> order = new List<PirntCommands>();
            order.Add(new PirntCommands() { Command = "初始化打印机", CommandDesc = "初始化打印机", IsContent = false });
            order.Add(new PirntCommands() { Command = "字符9号", CommandDesc = "设置字体大小", IsContent = false });
            order.Add(new PirntCommands() { Command = "字符黑色", CommandDesc = "设置字体颜色", IsContent = false });

            if ((projectName ?? "").Trim().Length > 0)
            {
                if (id == 0)
                {
                    order.Add(new PirntCommands() { Command = "倍宽倍高", CommandDesc = "倍宽倍高", IsContent = false });
                    order.Add(new PirntCommands() { Command = "汉字倍宽倍高", CommandDesc = "汉字倍宽倍高", IsContent = false });
                }
                else if (id == 1)
                {
                    order.Add(new PirntCommands() { Command = "倍高", CommandDesc = "倍高", IsContent = false });
                    order.Add(new PirntCommands() { Command = "汉字倍高", CommandDesc = "汉字倍高", IsContent = false });
                }
                order.Add(new PirntCommands() { Command = "方案名称:" + projectName.Trim(), CommandDesc = "", IsContent = true });
                if (id == 0)
                {
                    order.Add(new PirntCommands() { Command = "取消倍宽倍高", CommandDesc = "取消倍宽倍高", IsContent = false });
                    order.Add(new PirntCommands() { Command = "取消汉字倍宽倍高", CommandDesc = "取消汉字倍宽倍高", IsContent = false });
                }
                else if (id == 1)
                {
                    order.Add(new PirntCommands() { Command = "取消倍高", CommandDesc = "取消倍高", IsContent = false });
                    order.Add(new PirntCommands() { Command = "取消汉字倍高", CommandDesc = "取消汉字倍高", IsContent = false });
                }
            }

            return order;
        }

        /// <summary>
        /// 外部厨打
        /// </summary>
        /// <param name="listDishes"></param>
        /// <param name="project"></param>
        /// <param name="Order"></param>
        /// <param name="index"></param>
        /// <param name="printName"></param>
        public void GetCommonOutPrint(List<OrderDishModel> listDishes, CpProjectModel project, OrderMasterModel Order, int index, string printName)
        {
            // Take-out version of GetCommonPrint with the same header and row rules, driven
            // instead by the Repno1 codes 4001–4003, the "Out" settings, project.Dot in place of
            // BillType, and OutPrint in place of CpPrint. It does not flag dishes, does not write
            // kitchen logs, and ignores the result of Print. In per-dish and per-table mode the
            // rows are numbered. Open runs before the try/finally, so a failed open is rethrown
            // without Close being called.
            try
            {
                mPrinter.Open();
            }
            catch (Exception er)
            {
                throw er;
            }

            try
            {
            if (project.Dot == "0")
            {
                // A Dot of "0" is rewritten to "4", one ticket per table, on the caller's project
                // object, so the change remains after the call.
                project.Dot = "4";
            }
            int size = 32, size1 = 16, size2 = 8, size3 = 8;
            // The 58 mm take-out setting also serves any unrecognized Repno1, with the default
            // 32-column 16/8/8 split.
            KitchenPrintSetting mKitchenPrintSetting = ClientConfig.Current.GetKitchenPrint("OutSetting58") as KitchenPrintSetting;
            if (project.Repno1 == "4001")//58mm 一行可以打印32个字符--58 小票机
            {
                mKitchenPrintSetting = ClientConfig.Current.GetKitchenPrint("OutSetting58") as KitchenPrintSetting;
                // A Width that TryInt turns into 0 falls back to 32 columns. Above 20 columns the
                // name takes width−16, and at 20 or fewer each column is half the width.
                size = mKitchenPrintSetting.Width.TryInt() == 0 ? 32 : mKitchenPrintSetting.Width.TryInt();
                if (size > 20)
                {
                    size1 = size - 16;
                    size2 = 8;
                    size3 = 8;
                }
                else
                {
                    size1 = size / 2;
                    size2 = size / 2;
                    size3 = size / 2;
                }
            }
            else if (project.Repno1 == "4002")//80mm 一行可以打印40个字符--80 小票机
            {
                mKitchenPrintSetting = ClientConfig.Current.GetKitchenPrint("OutSetting76") as KitchenPrintSetting;
                // In the 76 take-out setting a Width of 32 is read as 40; other values, 0
                // included, are used as given.
                size = mKitchenPrintSetting.Width.TryInt() == 32 ? 40 : mKitchenPrintSetting.Width.TryInt();
                size1 = 24;
                size2 = 8;
                size3 = 8;
                if (size > 25)
                {
                    size1 = size - 16;
                    size2 = 8;
                    size3 = 8;
                }
                else
                {
                    size1 = size / 2;
                    size2 = size / 2;
                    size3 = size / 2;
                }
            }
            else if (project.Repno1 == "4003")//80mm 一行可以打印42个字符--80 小票机
            {
                mKitchenPrintSetting = ClientConfig.Current.GetKitchenPrint("OutSetting80") as KitchenPrintSetting;
                // In the 80 take-out setting a Width of 32 is read as 42, which gives the usual
                // 26/8/8 split.
                size = mKitchenPrintSetting.Width.TryInt() == 32 ? 42 : mKitchenPrintSetting.Width.TryInt();
                size1 = 26;
                size2 = 8;
                size3 = 8;
                if (size > 25)
                {
                    size1 = size - 16;
                    size2 = 8;
                    size3 = 8;
                }
                else
                {
                    size1 = size / 2;
                    size2 = size / 2;
                    size3 = size / 2;
                }
            }
            // Hidden prices move the price's 8 columns into the name column and set size3 to 0.
            size1 = mKitchenPrintSetting.IsDishPrice == "N" ? size1 + 8 : size1;
            size3 = mKitchenPrintSetting.IsDishPrice == "N" ? 0 : 8;
            List<PirntCommands> order = new List<PirntCommands>();
            order = GetCommands(project.Space ?? 0, project.Alarmorder ?? "", (string.IsNullOrEmpty(project.Printcut) ? 'N' : project.Printcut.ToCharArray()[0]),
                (project.PrintName != "" && project.PrintName == "Y") ? (project.ProjectName ?? "") : "", project.Font ?? 1);

            //添加上第N份
            bool ifcpPrint = false;
            if (project.OutPrint == "Y")
            {
                // The copy marker is controlled by OutPrint here and goes at index 3, after the
                // setup commands.
                order.Insert(3, new PirntCommands() { Command = "第N份", CommandDesc = "", IsContent = true });
                ifcpPrint = true;
            }

            List<PirntCommands> TableListComm = new List<PirntCommands>();

            if (ifcpPrint)
                order[3].Command = "[第" + index.ToString() + "份]";
            foreach (PirntCommands coms in order)
            {
                TableListComm.Add(new PirntCommands() { Command = coms.Command, CommandDesc = coms.CommandDesc, IsContent = coms.IsContent, CommandStyle = coms.CommandStyle });
            }
            // The title is always large and centered, as on dine-in tickets.
            CreatePirntCommands(TableListComm, printName, "大号字", size, "2");

            if (mKitchenPrintSetting.IsBranch == "Y")
            {
                CreatePirntCommands(TableListComm, "门店名称:" + ClientConfig.Current.OwnerBranch.VchCompany, mKitchenPrintSetting.TitleSize, size, "1");
            }
            string strTables = string.Empty;
            // Table labels use TableName and fall back to TableNo. The header lists every table,
            // and each ticket rewrites the line to its own table.
            Order.Tables.ToList().ForEach(x =>
            {
                if (string.IsNullOrEmpty(x.TableName))
                {
                    strTables += x.TableNo + ",";
                }
                else
                {
                    strTables += x.TableName + ",";
                }
            });
            if (mKitchenPrintSetting.IsTableNo == "Y")
            {
                // The table line is always enlarged and keeps the "桌号: " prefix that the
                // per-ticket rewrite searches for.
                TableListComm.Add(new PirntCommands()
                {
                    Command = string.Format("桌号: {0}", strTables.TrimEnd(',')),
                    CommandDesc = ";;;",
                    IsContent = true,
                    CommandStyle = ";;;;;;;;;;;;倍宽倍高;;;汉字倍宽倍高;;;桌号:" + strTables.TrimEnd(',') + ";;;;;;取消倍宽倍高;;;取消汉字倍宽倍高;;; "
                });
            }
            if (mKitchenPrintSetting.IsPayNo == "Y")
            {
                CreatePirntCommands(TableListComm, string.Format("单号: {0}", Order.Billno), mKitchenPrintSetting.TitleSize, size, "1");
            }

            if (mKitchenPrintSetting.IsFlowNo == "Y")
            {
                // Same flow-number rule as dine-in tickets: the last FlowNoLen characters of the
                // bill number, with an optional POS prefix. A missing length defaults to "4" in
                // the settings object.
                if (string.IsNullOrEmpty(mKitchenPrintSetting.FlowNoLen))
                {
                    mKitchenPrintSetting.FlowNoLen = "4";
                }
                //流水号的长度
                int FlowNoLen = int.Parse(mKitchenPrintSetting.FlowNoLen);
                //门店机号
                string posNo = mKitchenPrintSetting.IsNotShowPosNo.Equals("Y") ? string.Empty : ClientConfig.Current.PosNo + "-";
                string flowNo = posNo + Order.Billno.Substring(Order.Billno.Length - FlowNoLen, FlowNoLen);
                CreatePirntCommands(TableListComm, string.Format("流水号: {0}", flowNo), mKitchenPrintSetting.FlowNoSize, size, "1");
            }

            if (mKitchenPrintSetting.IsDate == "Y")
            {
                CreatePirntCommands(TableListComm, "打印时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), mKitchenPrintSetting.TitleSize, size, "1");
            }
            TableListComm.Add(new PirntCommands()
            {
                Command = "".PadLeft(size, '-'),
                CommandDesc = "",
                IsContent = true,
                CommandStyle = null
            });

            if (ClientConfig.Current.ChangeCpPrint == 2)
            {
                // The price heading is always requested here. When prices are hidden, size3 is 0
                // and PrintStrAlign returns an empty string, so the heading still disappears.
                TableListComm.Add(new PirntCommands()
                {
                    Command = PrintStrAlign("品名", size1, ContentAlignment.MiddleLeft) +
                                PrintStrAlign("数量", size2, ContentAlignment.MiddleLeft) +
                                PrintStrAlign("价格", size3, ContentAlignment.MiddleRight),
                    CommandDesc = "",
                    IsContent = true,
                    CommandStyle = null
                });
            }

            // The totals are reset for each table in both branches below.
            decimal totalCount = 0;
            decimal totalAmount = 0;


            if (project.Dot == "2" || project.Dot == "3")
            {
                #region 按类别打印

                // Group tickets for Dot "2" (series and type) and "3" (series), per table, with
                // the same rule that the first dish of a group prints the whole group.
                foreach (OrderTableModel table in Order.Tables)
                {
                    totalCount = 0;

                    var lplistDishes = listDishes.FindAll(x => x.ChTableno == table.TableNo);
                    if (lplistDishes.Count > 0)
                    {
                        lplistDishes = lplistDishes.OrderBy(x => x.IntId).ToList();
                    }

                    // arydone keys follow the dine-in rule: trimmed series plus type for "2", and
                    // the untrimmed series for "3".
                    ArrayList arydone = new ArrayList();

                    foreach (OrderDishModel dish in lplistDishes)
                    {
                        if (project.Dot == "2")
                        {
                            if (arydone.Contains(dish.Dish.ChSeriesno.Trim() + dish.Dish.ChTypeno.Trim()))
                            {
                                continue;
                            }
                        }
                        else if (project.Dot == "3")
                        {
                            if (arydone.Contains(dish.Dish.ChSeriesno))
                            {
                                continue;
                            }
                        }
                        else
                        {
                            continue;
                        }

                        // As on dine-in tickets, the header objects are shared with TableListComm,
                        // so the table line is rewritten on the shared object before each send.
                        List<PirntCommands> order1 = new List<PirntCommands>();
                        order1.AddRange(TableListComm.ToList());

                        List<OrderDishModel> TableListDishes = listDishes;
                        if (project.Dot == "2")
                        {
                            // The group is taken from the full listDishes with the table condition
                            // repeated, so its rows keep listDishes order.
                            TableListDishes = listDishes.ToList().FindAll(x => x.Dish.ChTypeno.Trim() == dish.Dish.ChTypeno.Trim() && x.ChTableno == dish.ChTableno && x.Dish.ChSeriesno.Trim() == dish.Dish.ChSeriesno.Trim());
                        }
                        else if (project.Dot == "3")
                        {
                            TableListDishes = listDishes.ToList().FindAll(x => x.Dish.ChSeriesno.Trim() == dish.Dish.ChSeriesno.Trim() && x.ChTableno == dish.ChTableno);
                        }
                        // cut leaves out "P" dishes; typetotalAmount includes every dish and the
                        // method surcharges.
                        decimal cut = 0;
                        decimal typetotalAmount = 0;
                        if (ClientConfig.Current.ChangeCpPrint == 2)
                        {
                            foreach (OrderDishModel tempdish in TableListDishes)
                            {
                                bool isP = true;
                                string islp = string.Empty;
                                // Group tickets get only suit labels, with the refund-title
                                // variants "    [属][主]" and "[退][套]".
                                if ("P".Equals(tempdish.ChSuitflag))
                                {
                                    isP = false;
                                    //退项需要，属
                                    if (printName.Contains("退项"))
                                    {
                                        islp += "    [属]";
                                    }
                                    islp += "[主]";
                                }
                                if ("Y".Equals(tempdish.ChSuitflag))
                                {
                                    //退项需要，退
                                    if (printName.Contains("退项"))
                                    {
                                        islp += "[退]";
                                    }
                                    islp += "[套]";
                                }
                                string dishstrname = (printName.Contains("转") ? "[转]" : "") + islp + tempdish.ChDishName + (string.IsNullOrEmpty(tempdish.VchSpec) ? "" : "(" + tempdish.VchSpec + ")");
                                // Formats follow DishNumLen and DishPriceLen: a length of 2 gives
                                // "0.00", and 0 gives "0".
                                string nSCal = "0.".PadRight(mKitchenPrintSetting.DishNumLen.TryInt() + 2, '0');
                                nSCal = nSCal.TrimEnd('.');
                                string dishstrnum = "";
                                string nPCal = "0.".PadRight(mKitchenPrintSetting.DishPriceLen.TryInt() + 2, '0');
                                nPCal = nPCal.TrimEnd('.');
                                string dishstrPrice = tempdish.NumPrice.ToString(nPCal);
                                if (isP)
                                {
                                    dishstrnum = (tempdish.NumNum - tempdish.NumBack).ToString(nSCal);
                                    cut += tempdish.NumNum - tempdish.NumBack;
                                }

                                typetotalAmount += (tempdish.NumNum - tempdish.NumBack) * tempdish.NumPrice;

                                // The name width is doubled for large detail text, as on dine-in
                                // tickets.
                                int szdish = "大号字".Equals(mKitchenPrintSetting.DetailSize) ? Encoding.Default.GetByteCount(dishstrname) * 2 : Encoding.Default.GetByteCount(dishstrname);
                                int szNum = Encoding.Default.GetByteCount(dishstrnum);
                                int szPrice = mKitchenPrintSetting.IsDishPrice == "N" ? 0 : Encoding.Default.GetByteCount(dishstrPrice);
                                // Same fit test as dine-in tickets: the name must fit in size1−1
                                // columns and the quantity after column size1.
                                if (!(szdish <= size1 - 1 && size1 + szNum <= size) || (mKitchenPrintSetting.IsDishPrice == "N" && (size1 + size2 + szPrice) > size))
                                {
                                    if (szdish > size)
                                    {
                                        List<string> strs = SplitDishName(dishstrname, size, "大号字".Equals(mKitchenPrintSetting.DetailSize));
                                        foreach (var nameLine in strs)
                                        {
                                            order1.Add(new PirntCommands { Command = nameLine, CommandDesc = string.IsNullOrEmpty(mKitchenPrintSetting.DetailSize) || mKitchenPrintSetting.DetailSize == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(mKitchenPrintSetting.DetailSize, nameLine, "") });
                                        }

                                        // The wrapped layout builds the quantity and price line by
                                        // plain padding: the quantity is padded to start at column
                                        // size1, and the price is padded left to
                                        // size2+size3−szNum. With 16/8/8, "2.00" and "15.00", that
                                        // is 16 spaces and "2.00", then 7 spaces and "15.00": 32
                                        // columns.
                                        var str = dishstrnum.PadLeft(size1 + szNum, ' ') + dishstrPrice.PadLeft(size3 + size2 - szNum, ' ');
                                        if (mKitchenPrintSetting.IsDishPrice == "N")
                                            str = dishstrnum.PadLeft(size1 + szNum, ' ');
                                        if ("大号字".Equals(mKitchenPrintSetting.DetailSize))
                                        {
                                            // In large text the left-padded quantity is already
                                            // longer than size2−szNum, so PrintStrAlign leaves it
                                            // unchanged and the price follows, right-aligned in
                                            // size3 columns.
                                            str = PrintStrAlign(dishstrnum.PadLeft(size1 / 2, ' '), size2 - szNum, ContentAlignment.MiddleRight) + PrintStrAlign(dishstrPrice, size3, ContentAlignment.MiddleRight);
                                            if (mKitchenPrintSetting.IsDishPrice == "N")
                                                str = dishstrnum.PadLeft(size1 / 2 - szNum + dishstrnum.Length * 2, ' ');
                                        }
                                        order1.Add(new PirntCommands { Command = str, CommandDesc = string.IsNullOrEmpty(mKitchenPrintSetting.DetailSize) || mKitchenPrintSetting.DetailSize == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(mKitchenPrintSetting.DetailSize, str, "") });
                                    }
                                    else
                                    {
                                        order1.Add(new PirntCommands { Command = dishstrname, CommandDesc = string.IsNullOrEmpty(mKitchenPrintSetting.DetailSize) || mKitchenPrintSetting.DetailSize == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(mKitchenPrintSetting.DetailSize, dishstrname, "") });
                                        var str = dishstrnum.PadLeft(size1 + szNum, ' ') + dishstrPrice.PadLeft(size3 + size2 - szNum, ' ');
                                        if (mKitchenPrintSetting.IsDishPrice == "N")
                                            str = dishstrnum.PadLeft(size1 + szNum, ' ');
                                        if ("大号字".Equals(mKitchenPrintSetting.DetailSize))
                                        {
                                            str = PrintStrAlign(dishstrnum.PadLeft(size1 / 2, ' '), size2 - szNum, ContentAlignment.MiddleRight) + PrintStrAlign(dishstrPrice, size3, ContentAlignment.MiddleRight);
                                            if (mKitchenPrintSetting.IsDishPrice == "N")
                                                str = dishstrnum.PadLeft(size1 / 2 - szNum + dishstrnum.Length * 2, ' ');
                                        }
                                        order1.Add(new PirntCommands { Command = str, CommandDesc = string.IsNullOrEmpty(mKitchenPrintSetting.DetailSize) || mKitchenPrintSetting.DetailSize == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(mKitchenPrintSetting.DetailSize, str, "") });
                                    }
                                }
                                else
                                {
                                    // In the one-row layout with prices hidden, the quantity uses
                                    // only size2 columns, because size3 is 0 then.
                                    string str = PrintStrAlign(dishstrname, size1, ContentAlignment.MiddleLeft) +
                                       PrintStrAlign(dishstrnum, size2, ContentAlignment.MiddleLeft) + PrintStrAlign(dishstrPrice, size3, ContentAlignment.MiddleRight);
                                    if (mKitchenPrintSetting.IsDishPrice == "N")
                                        str = PrintStrAlign(dishstrname, size1, ContentAlignment.MiddleLeft) +
                                       PrintStrAlign(dishstrnum, size2, ContentAlignment.MiddleLeft);
                                    if ("大号字".Equals(mKitchenPrintSetting.DetailSize))
                                    {
                                        str = PrintStrAlign(dishstrname, size1 / 2 - szNum, ContentAlignment.MiddleLeft) + dishstrnum +
                                            PrintStrAlign(dishstrPrice.PadLeft(size2, ' '), size3 - szPrice, ContentAlignment.MiddleRight);
                                        if (mKitchenPrintSetting.IsDishPrice == "N")
                                            str = PrintStrAlign(dishstrname, size1 / 2, ContentAlignment.MiddleLeft) +
                                           PrintStrAlign(dishstrnum, size2, ContentAlignment.MiddleLeft);
                                    }
                                    order1.Add(new PirntCommands
                                    {
                                        Command = str,
                                        CommandDesc = string.IsNullOrEmpty(mKitchenPrintSetting.DetailSize) || mKitchenPrintSetting.DetailSize == "小号字" ? "" : ";;;",
                                        IsContent = true,
                                        CommandStyle = GetSizeStyle(mKitchenPrintSetting.DetailSize, str, "")
                                    });
                                }

                                // Method surcharges are added to the group amount; the printed
                                // method counts are truncated to integers.
                                if (tempdish.Memo != null && tempdish.Memo.Count > 0)
                                {
                                    string strMemo = string.Empty;
                                    tempdish.Memo.ToList().ForEach(x =>
                                    {
                                        strMemo += x.VchPrintMemo + "*" + ((int)(x.NumNum - x.NumBack)).ToString() + ",";
                                        typetotalAmount += (x.NumNum - x.NumBack) * x.NumPriceAdd;
                                    });
                                    strMemo = strMemo.TrimEnd(',');

                                    CreatePirntCommands(order1, "做法: " + strMemo.Trim(), mKitchenPrintSetting.DetailSize, size, "1");
                                }
                            }
                            // The summary is built as on dine-in tickets, from SummaryNumLen and
                            // DishPriceLen, and printed only when at least one total is enabled.
                            string summary = string.Empty;
                            if (mKitchenPrintSetting.IsSummaryNum == "Y")
                            {
                                string snCal = "0.".PadRight(mKitchenPrintSetting.SummaryNumLen.TryInt() + 2, '0');
                                snCal = snCal.TrimEnd('.');
                                summary = cut.ToString(snCal);
                            }
                            if (mKitchenPrintSetting.IsSummaryPrice == "Y")
                            {
                                string spCal = "0.".PadRight(mKitchenPrintSetting.DishPriceLen.TryInt() + 2, '0');
                                spCal = spCal.TrimEnd('.');
                                summary += " " + typetotalAmount.ToString(spCal);
                            }
                            if (!string.IsNullOrEmpty(summary.Trim()))
                            {
                                order1.Add(new PirntCommands()
                                {
                                    Command = "".PadLeft(size, '-'),
                                    CommandDesc = "",
                                    IsContent = true,
                                    CommandStyle = null
                                });
                                CreatePirntCommands(order1, "合计: " + summary.Trim(), mKitchenPrintSetting.LastSize, size, "1");
                            }
                        }

                        // The shared table line is set to this ticket's table just before sending.
                        var temp = order1.Find(x => x.Command.Contains("桌号: "));
                        if (temp != null)
                        {
                            temp.Command = string.Format("桌号: {0}", string.IsNullOrEmpty(table.TableName) ? table.TableNo : table.TableName);
                            temp.CommandStyle = ";;;;;;;;;;;;倍宽倍高;;;汉字倍宽倍高;;;桌号:" + (string.IsNullOrEmpty(table.TableName) ? table.TableNo : table.TableName) + ";;;;;;取消倍宽倍高;;;取消汉字倍宽倍高;;; ";
                        }

                        GetLastCommand(order1, project);
                        // The send result is discarded, and the group key below is recorded either
                        // way, so a failed group is not retried.
                        Print(order1,"");

                        if (project.Dot == "2")
                        {
                            arydone.Add(dish.Dish.ChSeriesno.Trim() + dish.Dish.ChTypeno.Trim());
                        }
                        else if (project.Dot == "3")
                        {
                            arydone.Add(dish.Dish.ChSeriesno);
                        }
                    }
                }
            }
            #endregion
            else
            {
                #region 按单打印

                foreach (OrderTableModel table in Order.Tables)
                {
                    // order1 is the per-table ticket used by Dot "4"; it starts from the shared
                    // header objects.
                    List<PirntCommands> order1 = new List<PirntCommands>();
                    order1.AddRange(TableListComm.ToList());
                    totalCount = 0;
                    totalAmount = 0;

                    var lplistDishes = listDishes.FindAll(x => x.ChTableno == table.TableNo);
                    if (lplistDishes.Count > 0)
                    {
                        lplistDishes = lplistDishes.OrderBy(x => x.IntId).ToList();
                    }

                    // intOut numbers rows within each table starting at 1 and counts every dish,
                    // "P" dishes included. So the second dish of a table prints as "2. " followed
                    // by its name.
                    int intOut = 1;
                    foreach (OrderDishModel dish in lplistDishes)
                    {
                        List<PirntCommands> order12 = new List<PirntCommands>();

                        bool isP = true;
                        string islp = string.Empty;
                        if ("P".Equals(dish.ChSuitflag))
                        {
                            isP = false;
                            //退项需要，属
                            if (printName.Contains("退项"))
                            {
                                islp += "    [属]";
                            }
                            islp += "[主]";
                        }
                        if ("Y".Equals(dish.ChSuitflag))
                        {
                            //退项需要，退
                            if (printName.Contains("退项"))
                            {
                                islp += "[退]";
                            }
                            islp += "[套]";
                        }
                        // Present, special and returned dishes get "[赠]", "[特]" and "[退]", each at
                        // most once.
                        if ("Y".Equals(dish.ChPresentflag))
                        {
                            if (!islp.Contains("[赠]"))
                            {
                                islp += "[赠]";
                            }
                        }
                        if ("Y".Equals(dish.ChSpecialflag))
                        {
                            if (!islp.Contains("[特]"))
                            {
                                islp += "[特]";
                            }
                        }
                        if (dish.NumBack > 0)
                        {
                            if (!islp.Contains("[退]"))
                            {
                                islp += "[退]";
                            }
                        }
                        string dishstrname = intOut.ToString() + ". " + (printName.Contains("转") ? "[转]" : "") + islp +
                            dish.ChDishName + (string.IsNullOrEmpty(dish.VchSpec) ? "" : "(" + dish.VchSpec + ")");
                        string nSCal = "0.".PadRight(mKitchenPrintSetting.DishNumLen.TryInt() + 2, '0');
                        nSCal = nSCal.TrimEnd('.');
                        string dishstrnum = "";
                        string nPCal = "0.".PadRight(mKitchenPrintSetting.DishPriceLen.TryInt() + 2, '0');
                        nPCal = nPCal.TrimEnd('.');
                        string dishstrPrice = dish.NumPrice.ToString(nPCal);
                        if (isP)
                        {
                            dishstrnum = (dish.NumNum - dish.NumBack).ToString(nSCal);
                            totalCount += dish.NumNum - dish.NumBack;
                        }
                        // The table amount includes every dish; totalCount just above leaves out
                        // "P" dishes.
                        totalAmount += (dish.NumNum - dish.NumBack) * dish.NumPrice;
                        // singleItemAmt is this dish's own amount and, once method surcharges are
                        // added, becomes the amount on its per-dish ticket.
                        decimal singleItemAmt = (dish.NumNum - dish.NumBack) * dish.NumPrice;
                        int szdish = "大号字".Equals(mKitchenPrintSetting.DetailSize) ? Encoding.Default.GetByteCount(dishstrname) * 2 : Encoding.Default.GetByteCount(dishstrname);
                        int szNum = Encoding.Default.GetByteCount(dishstrnum);
                        int szPrice = mKitchenPrintSetting.IsDishPrice == "N" ? 0 : Encoding.Default.GetByteCount(dishstrPrice);
                        if (!(szdish <= size1 - 1 && size1 + szNum <= size) || (mKitchenPrintSetting.IsDishPrice == "N" && (size1 + size2 + szPrice) > size))
                        {
                            if (szdish > size)
                            {
                                List<string> strs = SplitDishName(dishstrname, size, "大号字".Equals(mKitchenPrintSetting.DetailSize));
                                foreach (var nameLine in strs)
                                {
                                    order12.Add(new PirntCommands { Command = nameLine, CommandDesc = string.IsNullOrEmpty(mKitchenPrintSetting.DetailSize) || mKitchenPrintSetting.DetailSize == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(mKitchenPrintSetting.DetailSize, nameLine, "") });
                                }

                                // Same plain-padding layout as the group branch: quantity starting
                                // at column size1, price filling the remaining size2+size3−szNum
                                // columns.
                                var str = dishstrnum.PadLeft(size1 + szNum, ' ') + dishstrPrice.PadLeft(size3 + size2 - szNum, ' ');
                                if (mKitchenPrintSetting.IsDishPrice == "N")
                                    str = dishstrnum.PadLeft(size1 + szNum, ' ');
                                if ("大号字".Equals(mKitchenPrintSetting.DetailSize))
                                {
                                    str = PrintStrAlign(dishstrnum.PadLeft(size1 / 2, ' '), size2 - szNum, ContentAlignment.MiddleRight) + PrintStrAlign(dishstrPrice, size3, ContentAlignment.MiddleRight);
                                    if (mKitchenPrintSetting.IsDishPrice == "N")
                                        str = dishstrnum.PadLeft(size1 / 2 - szNum + dishstrnum.Length * 2, ' ');
                                }
                                order12.Add(new PirntCommands { Command = str, CommandDesc = string.IsNullOrEmpty(mKitchenPrintSetting.DetailSize) || mKitchenPrintSetting.DetailSize == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(mKitchenPrintSetting.DetailSize, str, "") });
                            }
                            else
                            {
                                order12.Add(new PirntCommands { Command = dishstrname, CommandDesc = string.IsNullOrEmpty(mKitchenPrintSetting.DetailSize) || mKitchenPrintSetting.DetailSize == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(mKitchenPrintSetting.DetailSize, dishstrname, "") });
                                var str = dishstrnum.PadLeft(size1 + szNum, ' ') + dishstrPrice.PadLeft(size3 + size2 - szNum, ' ');
                                if (mKitchenPrintSetting.IsDishPrice == "N")
                                    str = dishstrnum.PadLeft(size1 + szNum, ' ');
                                if ("大号字".Equals(mKitchenPrintSetting.DetailSize))
                                {
                                    str = PrintStrAlign(dishstrnum.PadLeft(size1 / 2, ' '), size2 - szNum, ContentAlignment.MiddleRight) + PrintStrAlign(dishstrPrice, size3, ContentAlignment.MiddleRight);
                                    if (mKitchenPrintSetting.IsDishPrice == "N")
                                        str = dishstrnum.PadLeft(size1 / 2 - szNum + dishstrnum.Length * 2, ' ');
                                }
                                order12.Add(new PirntCommands { Command = str, CommandDesc = string.IsNullOrEmpty(mKitchenPrintSetting.DetailSize) || mKitchenPrintSetting.DetailSize == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(mKitchenPrintSetting.DetailSize, str, "") });
                            }
                        }
                        else
                        {
                            // One-row layout; with prices hidden the quantity uses size2 columns
                            // and size3 is 0.
                            string str = PrintStrAlign(dishstrname, size1, ContentAlignment.MiddleLeft) +
                               PrintStrAlign(dishstrnum, size2, ContentAlignment.MiddleLeft) + PrintStrAlign(dishstrPrice, size3, ContentAlignment.MiddleRight);
                            if (mKitchenPrintSetting.IsDishPrice == "N")
                                str = PrintStrAlign(dishstrname, size1, ContentAlignment.MiddleLeft) +
                               PrintStrAlign(dishstrnum, size2, ContentAlignment.MiddleLeft);
                            if ("大号字".Equals(mKitchenPrintSetting.DetailSize))
                            {
                                str = PrintStrAlign(dishstrname, size1 / 2 - szNum, ContentAlignment.MiddleLeft) + dishstrnum +
                                    PrintStrAlign(dishstrPrice.PadLeft(size2, ' '), size3 - szPrice, ContentAlignment.MiddleRight);
                                if (mKitchenPrintSetting.IsDishPrice == "N")
                                    str = PrintStrAlign(dishstrname, size1 / 2, ContentAlignment.MiddleLeft) +
                                   PrintStrAlign(dishstrnum, size2, ContentAlignment.MiddleLeft);
                            }
                            order12.Add(new PirntCommands
                            {
                                Command = str,
                                CommandDesc = string.IsNullOrEmpty(mKitchenPrintSetting.DetailSize) || mKitchenPrintSetting.DetailSize == "小号字" ? "" : ";;;",
                                IsContent = true,
                                CommandStyle = GetSizeStyle(mKitchenPrintSetting.DetailSize, str, "")
                            });
                        }

                        if (dish.Memo != null && dish.Memo.Count > 0)
                        {
                            string strMemo = string.Empty;
                            dish.Memo.ToList().ForEach(x =>
                            {
                                strMemo += x.VchPrintMemo + "*" + ((int)(x.NumNum - x.NumBack)).ToString() + ",";
                                // Each method surcharge is added to both the table total and this
                                // dish's own amount.
                                totalAmount += (x.NumNum - x.NumBack) * x.NumPriceAdd;
                                singleItemAmt += (x.NumNum - x.NumBack) * x.NumPriceAdd;
                            });
                            strMemo = strMemo.TrimEnd(',');
                            CreatePirntCommands(order12, "做法:" + strMemo.Trim(), mKitchenPrintSetting.DetailSize, size, "1");
                        }

                        // Dot "1" sends one ticket per dish built from the shared header, this
                        // dish's rows and its own totals.
                        if (project.Dot == "1")
                        {
                            List<PirntCommands> order2 = new List<PirntCommands>();
                            order2.AddRange(TableListComm.ToList());
                            if (ClientConfig.Current.ChangeCpPrint == 2)
                            {
                                order2.AddRange(order12.ToList());
                                string summary = string.Empty;
                                if (mKitchenPrintSetting.IsSummaryNum == "Y")
                                {
                                    nSCal = "0.".PadRight(mKitchenPrintSetting.SummaryNumLen.TryInt() + 2, '0');
                                    nSCal = nSCal.TrimEnd('.');
                                    // The per-dish summary quantity is this dish's net quantity,
                                    // even for a "P" dish whose row shows none.
                                    summary = (dish.NumNum - dish.NumBack).ToString(nSCal);
                                }
                                if (mKitchenPrintSetting.IsSummaryPrice == "Y")
                                {
                                    string spCal = "0.".PadRight(mKitchenPrintSetting.DishPriceLen.TryInt() + 2, '0');
                                    spCal = spCal.TrimEnd('.');
                                    summary += " " + singleItemAmt.ToString(spCal);
                                }
                                if (!string.IsNullOrEmpty(summary))
                                {
                                    order2.Add(new PirntCommands()
                                    {
                                        Command = "".PadLeft(size, '-'),
                                        CommandDesc = "",
                                        IsContent = true,
                                        CommandStyle = null
                                    });
                                    CreatePirntCommands(order2, "合计: " + summary.Trim(), mKitchenPrintSetting.LastSize, size, "1");
                                }
                            }
                            var temp = order2.Find(x => x.Command.Contains("桌号: "));
                            if (temp != null)
                            {
                                temp.Command = string.Format("桌号: {0}", string.IsNullOrEmpty(table.TableName) ? table.TableNo : table.TableName);
                                temp.CommandStyle = ";;;;;;;;;;;;倍宽倍高;;;汉字倍宽倍高;;;桌号:" + (string.IsNullOrEmpty(table.TableName) ? table.TableNo : table.TableName) + ";;;;;;取消倍宽倍高;;;取消汉字倍宽倍高;;; ";
                            }

                            GetLastCommand(order2, project);
                            // The send result is discarded, and nothing is logged or flagged for
                            // take-out tickets.
                            Print(order2,"");
                        }
                        else
                        {
                            if (ClientConfig.Current.ChangeCpPrint == 2)
                            {
                                // For every Dot except "1", rows are collected into the table
                                // ticket, but only Dot "4" prints it.
                                order1.AddRange(order12.ToList());
                            }
                        }
                        intOut += 1;
                    }
                    // Dot "4" prints one ticket per table, including a header-only ticket for a
                    // table with no matching dishes.
                    if (project.Dot == "4")
                    {
                        if (ClientConfig.Current.ChangeCpPrint == 2)
                        {
                            string summary = string.Empty;
                            if (mKitchenPrintSetting.IsSummaryNum == "Y")
                            {
                                string snCal = "0.".PadRight(mKitchenPrintSetting.SummaryNumLen.TryInt() + 2, '0');
                                snCal = snCal.TrimEnd('.');
                                summary = totalCount.ToString(snCal);
                            }
                            if (mKitchenPrintSetting.IsSummaryPrice == "Y")
                            {
                                string spCal = "0.".PadRight(mKitchenPrintSetting.DishPriceLen.TryInt() + 2, '0');
                                spCal = spCal.TrimEnd('.');
                                summary += " " + totalAmount.ToString(spCal);
                            }
                            if (!string.IsNullOrEmpty(summary.Trim()))
                            {
                                order1.Add(new PirntCommands()
                                {
                                    Command = "".PadLeft(size, '-'),
                                    CommandDesc = "",
                                    IsContent = true,
                                    CommandStyle = null
                                });
                                CreatePirntCommands(order1, "合计: " + summary.Trim(), mKitchenPrintSetting.LastSize, size, "1");
                            }
                        }
                        var temp = order1.Find(x => x.Command.Contains("桌号: "));
                        if (temp != null)
                        {
                            temp.Command = string.Format("桌号: {0}", string.IsNullOrEmpty(table.TableName) ? table.TableNo : table.TableName);
                            temp.CommandStyle = ";;;;;;;;;;;;倍宽倍高;;;汉字倍宽倍高;;;桌号:" + (string.IsNullOrEmpty(table.TableName) ? table.TableNo : table.TableName) + ";;;;;;取消倍宽倍高;;;取消汉字倍宽倍高;;; ";
                        }
                        GetLastCommand(order1, project);
                        Print(order1,"");
                    }
                }
                #endregion
            }
            }
            finally
            {
                // Close runs on every path after a successful open.
                mPrinter.Close();
            }
        }

        /// <summary>
        /// 获取打印的方法
        /// </summary>
        /// <param name="nameText"></param>
        /// <param name="valueText"></param>
        /// <param name="intLen"></param>
        /// <returns></returns>
        public string PrintStrAlignForSize(List<PirntCommands> list, string nameText, string valueText, int intLen, string size, string strPrice = "")
        {
            // Lays out a name and value pair, adds the resulting commands to list, and returns the
            // combined line when one was made. Widths are gb2312 byte counts, doubled for large
            // text. When both fit, spaces are inserted so name, spaces and value fill intLen
            // printed columns. For example, "合计" (4 bytes) and "12.00" (5 bytes) in 32 columns get
            // 23 spaces, and in large text (32−18)/2 = 7 spaces, 16 bytes printed double width.
            // Otherwise the name is wrapped, and the value joins its last piece if there is room
            // or gets its own line right-aligned in intLen/bs columns.
            Encoding chareset = Encoding.GetEncoding("gb2312");
            int nameBytes = chareset.GetByteCount(nameText);
            int valueBytes = chareset.GetByteCount(valueText);
            int bs = 1;
            if (size == "大号字")
            {
                bs = 2;
            }
            string str = string.Empty;

            if ((nameBytes + valueBytes) * bs < intLen)
            {
                // Free printed columns are divided by bs because each space is also doubled in
                // large text.
                str = nameText.PadRight(nameText.Length + (intLen - (nameBytes + valueBytes) * bs) / bs, ' ');
                str += valueText;
                list.Add(new PirntCommands { Command = str, CommandDesc = string.IsNullOrEmpty(size) || size == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(size, str, "") });
            }
            else
            {
                string strTemp = string.Empty;
                for (int i = 0; i < nameText.Length; i++)
                {
                    char t = nameText[i];
                    if (chareset.GetByteCount(strTemp + t.ToString()) * bs > intLen)
                    {
                        list.Add(new PirntCommands { Command = strTemp, CommandDesc = string.IsNullOrEmpty(size) || size == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(size, strTemp, "") });
                        strTemp = t.ToString();
                    }
                    else
                    {
                        // Characters that fit are trimmed before being appended, so spaces inside
                        // the name are dropped, except one that starts a new piece.
                        strTemp += t.ToString().Trim();
                    }

                    if (i == nameText.Length - 1)
                    {
                        // The value joins the last piece only when both still fit in intLen
                        // printed columns.
                        if (!((chareset.GetByteCount(strTemp) + valueBytes) * bs > intLen))
                        {
                            str = strTemp.PadRight(strTemp.Length + (intLen - (chareset.GetByteCount(strTemp) + valueBytes) * bs) / bs, ' ');
                            str += valueText;
                            list.Add(new PirntCommands { Command = str, CommandDesc = string.IsNullOrEmpty(size) || size == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(size, str, "") });
                        }
                        else
                        {
                            list.Add(new PirntCommands { Command = strTemp, CommandDesc = string.IsNullOrEmpty(size) || size == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(size, strTemp, "") });
                            // When the value does not fit beside the last piece, it is
                            // right-aligned on its own line and the method returns an empty
                            // string.
                            list.Add(new PirntCommands { Command = valueText.PadLeft(intLen / bs, ' '), CommandDesc = string.IsNullOrEmpty(size) || size == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(size, valueText.PadLeft(intLen / bs, ' '), "") });

                        }
                    }
                }
            }
            return str;
        }

        /// <summary>
        /// Appends the common ticket tail. A Space that is null or below 3 is raised to 3 and
        /// written back to the project, so the caller's project keeps Space at 3 or more
        /// afterwards. With Space 5 the tail is five blank lines, a full cut, the buzzer command
        /// from Alarmorder and the end marker. KitchenPrintLog depends on the last four commands
        /// being tail commands.
        /// </summary>
        public void GetLastCommand(List<PirntCommands> order, CpProjectModel project)
        {
            if (project.Space < 3 || project.Space == null)
            {
                project.Space = 3;
            }
            if (project.Space > 0)
            {
                for (int i = 0; i < project.Space; i++)
                {
                    // The spacing lines are content commands holding a single space, not feed
                    // commands.
                    order.Add(new PirntCommands() { Command = " ", CommandDesc = "", CommandStyle = null, IsContent = true });
                }
            }
            order.Add(new PirntCommands() { Command = "全切纸模式并切纸", CommandDesc = "全切纸模式并切纸", IsContent = false });
            // Alarmorder is sent as the command text itself, so an empty alarm setting produces an
            // empty buzzer command.
            order.Add(new PirntCommands() { Command = project.Alarmorder, CommandDesc = "蜂鸣器", IsContent = false });
            order.Add(new PirntCommands() { Command = "打印结束符", CommandDesc = "打印结束符", IsContent = false });
        }

        /// <summary>
        /// Builds the CommandStyle text for medium and large sizes: the text is placed between the
        /// matching enable and cancel commands, every token separated by ";;;", with extra ";;;" at
        /// both ends. Small, null or unrecognized sizes return null. title and value are simply
        /// joined; the callers in this class pass "" as value.
        /// </summary>
        public string GetSizeStyle(string size, string title, string value)
        {
            string style = ";;;";
            switch (size)
            {
                case "小号字":
                    return null;
                case "中号字":
                    style += ";;;倍高;;;汉字倍高;;;" + title + value + ";;;取消倍高;;;取消汉字倍高;;;";
                    break;
                case "大号字":
                    style += ";;;倍宽倍高;;;汉字倍宽倍高;;;" + title + value + ";;;取消倍宽倍高;;;取消汉字倍宽倍高;;;";
                    break;
                default:
                    return null;
            }
            style += ";;;";
            return style;
        }

        /// <summary>
        /// Adds str to list as one or more content commands in the given size, wrapping on gb2312
        /// byte counts that are doubled for large text. Align "2" centers a line by putting
        /// (maxByteCount − width)/4 − 1 spaces in front, never fewer than 0. A large 4-byte title
        /// on a 32-column line has width 8 and gets (32−8)/4−1 = 5 spaces. When the text wraps,
        /// only the last piece is centered.
        /// </summary>
        public void CreatePirntCommands(List<PirntCommands> list, string str, string size, int maxByteCount, string align = "1")
        {
            Encoding chareset = Encoding.GetEncoding("gb2312");
            int bs = 1;
            if (size == "大号字")
            {
                bs = 2;
            }
            // An empty str counts as fitting and still adds one empty line.
            if (!(chareset.GetByteCount(str) * bs > maxByteCount))
            {
                if (align == "2")
                {
                    str = "".PadLeft(Math.Max(0, (maxByteCount - chareset.GetByteCount(str) * bs) / 4 - 1), ' ') + str;
                }
                list.Add(new PirntCommands { Command = str, CommandDesc = string.IsNullOrEmpty(size) || size == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(size, str, "") });
            }
            else
            {
                string strTemp = string.Empty;
                for (int i = 0; i < str.Length; i++)
                {
                    char t = str[i];
                    // A character that would push the piece past the limit closes that piece as
                    // its own command and starts the next one.
                    if (chareset.GetByteCount(strTemp + t.ToString()) * bs > maxByteCount)
                    {
                        list.Add(new PirntCommands { Command = strTemp, CommandDesc = string.IsNullOrEmpty(size) || size == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(size, strTemp, "") });
                        strTemp = t.ToString();
                    }
                    else
                    {
                        strTemp += t.ToString();
                    }
                    // The final piece is added after the last character, with centering applied
                    // here when requested.
                    if (i == str.Length - 1)
                    {
                        if (!string.IsNullOrEmpty(strTemp))
                        {
                            if (align == "2")
                            {
                                strTemp = "".PadLeft(Math.Max(0, (maxByteCount - chareset.GetByteCount(strTemp) * bs) / 4 - 1), ' ') + strTemp;
                            }
                            list.Add(new PirntCommands { Command = strTemp, CommandDesc = size == null || size == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(size, strTemp, "") });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 添加厨打记录
        /// </summary>
        /// <param name="project"></param>
        /// <param name="TableListComm"></param>
        /// <param name="setting"></param>
        private void KitchenPrintLog(CpProjectModel project = null, List<PirntCommands> TableListComm = null, KitchenPrintSetting setting = null, string info = "")
        {
            // Writes one log entry. Info-only calls write the given text. When a project and a
            // ticket are both passed, it writes a readable copy of the ticket: project id, the
            // command at index 3, the store line with any wrapped pieces joined, the remaining
            // content lines, and a timestamp. The command at index 3 is the copy marker if one was
            // inserted, otherwise whatever follows the setup commands. The entry goes to the log
            // for the project id, or with an empty id for info-only calls.
            string logInfo = string.Empty;
            if (TableListComm != null && project != null)
            {
                logInfo = "方案编号:" + project.Id.ToString() + Environment.NewLine;
                // ElementAt(3) needs at least four commands; every ticket has the three setup
                // commands plus at least three tail commands.
                logInfo += TableListComm.ElementAt(3).Command + Environment.NewLine;
                // Each known header line is located by its prefix, giving -1 when it is absent.
                // The separator is located by 32 dashes, and StartsWith also matches the longer
                // 40- and 42-column separators.
                int storeIndex = TableListComm.FindIndex(p => p.Command.StartsWith("门店名称:"));
                int tabIndex = TableListComm.FindIndex(p => p.Command.StartsWith("桌号:"));
                int billIndex = TableListComm.FindIndex(p => p.Command.StartsWith("单号:"));
                int flowIndex = TableListComm.FindIndex(p => p.Command.StartsWith("流水号:"));
                int dateIndex = TableListComm.FindIndex(p => p.Command.StartsWith("打印时间:"));
                int lineIndex = TableListComm.FindIndex(p => p.Command.StartsWith("--------------------------------"));
                int line = 0;
                string indexStr = string.Empty;
                if (storeIndex >= 0)
                {
                    // The store name can wrap over several commands. Its block ends just before
                    // the next header field found after it, checked in the order table, bill, flow
                    // number, date, then separator.
                    if (tabIndex > storeIndex)
                    {
                        line = tabIndex - 1;
                    }
                    else if (billIndex > storeIndex)
                    {
                        line = billIndex - 1;
                    }
                    else if (flowIndex > storeIndex)
                    {
                        line = flowIndex - 1;
                    }
                    else if (dateIndex > storeIndex)
                    {
                        line = dateIndex - 1;
                    }
                    else
                    {
                        line = lineIndex - 1;
                    }
                    // The store pieces are joined without newlines, so a wrapped store name logs
                    // as one line.
                    var j = storeIndex;
                    while (j <= line)
                    {
                        indexStr += TableListComm[j].Command;
                        j++;
                    }
                    logInfo += indexStr + Environment.NewLine;
                    var i = line + 1;
                    // Stopping at Count − 4 leaves out the cut, buzzer and end marker added by
                    // GetLastCommand, together with its last blank line.
                    while (i < TableListComm.Count - 4)
                    {
                        // With large titles, the date and bill lines are written without a
                        // trailing newline, so each runs into the following line in the log.
                        if (setting != null && setting.TitleSize == "大号字")
                        {
                            if (TableListComm.ElementAt(i).Command.StartsWith("打印时间:"))
                            {
                                logInfo += TableListComm.ElementAt(i).Command;
                                i++;
                                continue;
                            }
                            else if (TableListComm.ElementAt(i).Command.StartsWith("单号:"))
                            {
                                logInfo += TableListComm.ElementAt(i).Command;
                                i++;
                                continue;
                            }
                        }
                        logInfo += TableListComm.ElementAt(i).Command + Environment.NewLine;
                        i++;
                    }
                    logInfo += "时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine;
                }
                else
                {
                    // Without a store line, logging starts at index 4, after the three setup
                    // commands and the command already logged from index 3.
                    int s = 4;
                    while (s < TableListComm.Count - 4)
                    {
                        if (setting != null && setting.TitleSize == "大号字")
                        {
                            if (TableListComm.ElementAt(s).Command.StartsWith("打印时间:"))
                            {
                                logInfo += TableListComm.ElementAt(s).Command;
                                s++;
                                continue;
                            }
                            else if (TableListComm.ElementAt(s).Command.StartsWith("单号:"))
                            {
                                logInfo += TableListComm.ElementAt(s).Command;
                                s++;
                                continue;
                            }
                        }
                        logInfo += TableListComm.ElementAt(s).Command + Environment.NewLine;
                        s++;
                    }
                    logInfo += "时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine;
                }
            }
            else
            {
                logInfo = info;
            }
            EvmetorFileAccess.WriteLogs(logInfo, project == null ? "" : project.Id.ToString());
        }

        /// <summary>
        /// 获取流水号
        /// </summary>
        /// <param name="flowno"></param>
        /// <returns></returns>
        private string GetFlowNo(int flowno, int cnt)
        {
            // Formats a sequence number to cnt digits and folds numbers that no longer fit. d is
            // 10 to the power cnt for cnt of 2, 3 or 4, so cnt must be one of those values. Below
            // d the number is only zero-padded: 7 with cnt 3 gives "007". At or above d the last
            // cnt digits are increased by (flowno + flowno/d)/d and cut back to cnt digits. With
            // cnt 4 and 12345, 2345 + (12345+1)/10000 = 2346, giving "2346".
            int d = 0;
            if (2 == cnt)
            {
                d = 100;
            }
            else if (3 == cnt)
            {
                d = 1000;
            }
            else if (4 == cnt)
            {
                d = 10000;
            }
            string flowstr = flowno.ToString().PadLeft(cnt, '0');
            if (flowno >= d)
            {
                flowstr = (int.Parse(flowstr.Substring(flowstr.Length - cnt, cnt)) + (flowno + flowno / d) / d).ToString().PadLeft(cnt, '0');
                flowstr = flowstr.Substring(flowstr.Length - cnt, cnt);
            }
            return flowstr;
        }


        /// <summary>
        /// Works through this printer's queued task files in the order GetAllTask returns them, and
        /// returns how many were printed and moved to the completed area. Each file is read as a
        /// saved command list, sent through Print, checked again with IsPrint after a short pause,
        /// and moved to the completed or error area; files that cannot be read are deleted. The
        /// device is opened once for the whole batch and closed in the finally block. The argument
        /// is not read.
        /// </summary>
        public int StartPrintTask(object t)
        {
            // tempCurrTaskName names the file being handled and is used by every catch block; it
            // is still null if the failure happens before the first file is taken.
            string tempCurrTaskName = null;
            int returnInt = 0;
            try
            {
                bool printState = true;
                Exception printError = null;
                List<PirntCommands> currentList = null;
                string LogName = "Iinit";
                var IfileInfos = EvmetorFileAccess.GetAllTask(_PrintId);

                // With no files the method returns 0 without opening the device, although the
                // finally block still calls Close.
                if (IfileInfos == null || IfileInfos.Length == 0)
                    return returnInt;

                try
                {
                    // For a parallel-port printer that is already open, the loop polls once a
                    // second until the port is released. There is no timeout, so the thread waits
                    // for as long as the port stays open.
                    if (mPrinter.IsOpen() && mPrinter is LptPrinter)
                    {
                        EvmetorFileAccess.WriteLogs(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n并口被占用等待中。。。。", _PrintId.ToString());
                        while(true)
                        {
                            if (!mPrinter.IsOpen())
                            {
                                break;
                            }
                            Thread.Sleep(1000);
                        }
                        EvmetorFileAccess.WriteLogs(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n并口占用解除，继续打印", _PrintId.ToString());
                    }
                    mPrinter.Open(); //打开打印机
                    // A failed open or readiness check is caught rather than thrown. The loop
                    // still visits every file and moves each one to the error area with the
                    // recorded reason.
                    printState = mPrinter.IsPrint();
                }
                catch (Exception er)
                {
                    if (IfileInfos == null || IfileInfos.Length == 0)
                        return 0;
                    if (!string.IsNullOrWhiteSpace(tempCurrTaskName))
                    {
                        EvmetorFileAccess.WritePrintAbnormalReason(tempCurrTaskName, er.Message);
                    }
                    printError = er;
                    printState = false;
                }

                foreach (FileInfo fileInfo in IfileInfos)
                {
                    // LogName and tempCurrTaskName both follow the file being processed.
                    LogName = tempCurrTaskName = fileInfo.Name;
                    // The stored object must be a List<PirntCommands> for this cast. A null result
                    // means the file could not be read as a task, and the file is deleted and
                    // skipped.
                    currentList = (List<PirntCommands>)EvmetorFileAccess.GetTaskCommand(fileInfo.FullName);
                    if (currentList == null)
                    {
                        EvmetorFileAccess.WriteLogs(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n" + string.Format("文件{0}无法读取任务命令，非任务文件，打印失败，删除文件！", tempCurrTaskName), _PrintId.ToString());
                        EvmetorFileAccess.DeleteFile(tempCurrTaskName);
                        continue;
                    }
                    // Files whose names start with "X" or "R" get a medium-size reprint notice at
                    // index 3, right after the setup commands, so the ticket prints that notice
                    // near the top.
                    if (tempCurrTaskName.StartsWith("X") || tempCurrTaskName.StartsWith("R"))
                    {
                        currentList.Insert(3, new PirntCommands() { Command = "此单可能之前出现打印故障,现重打", CommandDesc = ";;;", IsContent = true, CommandStyle = GetSizeStyle("中号字", "此单可能之前出现打印故障,现重打", "") });
                    }
                    mPrinter_StateDel("取得任务", "取得任务厨打:" + tempCurrTaskName, "取得任务" + tempCurrTaskName, DateTime.Now, PrintMsgType.PrivateTaskMsg);
                    if (!printState || currentList == null)
                    {
                        if (currentList == null)
                        {
                            EvmetorFileAccess.DeleteFile(tempCurrTaskName);
                        }
                        else
                        {
                            if (!string.IsNullOrWhiteSpace(LogName))
                            {
                                // When the device is not ready, the file goes to the error area
                                // with the recorded exception message, or with a generic "cannot
                                // print" text when no exception was caught.
                                EvmetorFileAccess.WritePrintAbnormalReason(LogName, "打印异常:" + (printError == null ? "检测到无法打印！" : printError.Message));
                            }
                            EvmetorFileAccess.WriteLogs(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n打印异常，转移异常文件" + tempCurrTaskName + "：" + (printError == null ? "检测到无法打印！" : printError.ToString()), _PrintId.ToString());
                            EvmetorFileAccess.MoveErrorFile(tempCurrTaskName);
                        }
                        continue;
                    }

                    // A false result from Print moves the file to the error area. For exceptions,
                    // Print has already written the abnormal reason under this file name.
                    if (!Print(currentList,tempCurrTaskName))
                    {
                        EvmetorFileAccess.WriteLogs("打印中出现异常，转移异常文件名:" + tempCurrTaskName, _PrintId.ToString());
                        EvmetorFileAccess.MoveErrorFile(tempCurrTaskName);
                        mPrinter_StateDel("打印中出现异常，文件名:" + tempCurrTaskName, "", "", DateTime.Now, PrintMsgType.ErrorMsg);
                        continue;
                    }
                    else
                    {
                        mPrinter_StateDel("任务结束", "", tempCurrTaskName ?? "已检测", DateTime.Now, PrintMsgType.PrivateTaskMsg);
                    }
                    // After a successful send, the device state is checked again after 200 ms. If
                    // it now reports not ready, this file goes to the error area even though it
                    // was sent. printState also stays false, so every remaining file in this pass
                    // goes to the error area without being printed.
                    Thread.Sleep(200);
                    try
                    {
                        printState = mPrinter.IsPrint();
                    }
                    catch (Exception ex)
                    {
                        printError = ex;
                        if (!string.IsNullOrWhiteSpace(tempCurrTaskName))
                        {
                            EvmetorFileAccess.WritePrintAbnormalReason(tempCurrTaskName, "打印检测出现异常-" + (printError == null ? "" : printError.Message));
                        }
                        printState = false;
                    }
                    if (!printState)
                    {
                        EvmetorFileAccess.WriteLogs(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n打印检测出现异常-" + (printError == null ? "" : printError.ToString()), _PrintId.ToString());
                        EvmetorFileAccess.MoveErrorFile(tempCurrTaskName);
                        continue;
                    }

                    // Only files that passed both checks are moved to the completed area and
                    // counted in the return value.
                    EvmetorFileAccess.MoveCompleteFile(tempCurrTaskName);
                    EvmetorFileAccess.WriteLogs(string.Format("打印完成，文件名：{0} " + Environment.NewLine + "时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine, tempCurrTaskName), _PrintId.ToString());
                    returnInt++;
                }
            }
            catch (ThreadAbortException er)
            {
                // Each specific exception writes an abnormal reason for the current file, if one
                // has been named, and builds a status message. No file is moved, and the method
                // then returns the count reached so far.
                if (!string.IsNullOrWhiteSpace(tempCurrTaskName))
                {
                    EvmetorFileAccess.WritePrintAbnormalReason(tempCurrTaskName, "线程自杀退出1" + er.Message);
                }
                mPrinter_StateDel("线程自杀退出1", er.ToString(), "线程关闭", DateTime.Now, PrintMsgType.PrivateTaskMsg);
            }
            catch (CanotPrintException er)
            {
                if (!string.IsNullOrWhiteSpace(tempCurrTaskName))
                {
                    EvmetorFileAccess.WritePrintAbnormalReason(tempCurrTaskName, "打不开 不能打印" + er.Message);
                }
                mPrinter_StateDel("CanotPrint", "打不开 不能打印", "不能打印", DateTime.Now, PrintMsgType.PrivateTaskMsg);
            }
            catch (FileNotFoundException er)
            {
                if (!string.IsNullOrWhiteSpace(tempCurrTaskName))
                {
                    EvmetorFileAccess.WritePrintAbnormalReason(tempCurrTaskName, "打印任务的文件不存在" + er.Message);
                }
                mPrinter_StateDel("打印任务的文件不存在", er.ToString(), er.Message, DateTime.Now, PrintMsgType.SystemError);
            }
            catch (IOException er)
            {
                if (!string.IsNullOrWhiteSpace(tempCurrTaskName))
                {
                    EvmetorFileAccess.WritePrintAbnormalReason(tempCurrTaskName, "端口不存在" + er.Message);
                }
                mPrinter_StateDel("端口不存在", er.ToString(), er.Message, DateTime.Now, PrintMsgType.SystemError);
            }
            catch (InvalidOperationException er)
            {
                if (!string.IsNullOrWhiteSpace(tempCurrTaskName))
                {
                    EvmetorFileAccess.WritePrintAbnormalReason(tempCurrTaskName, "端口正在使用中" + er.Message);
                }
                mPrinter_StateDel("端口正在使用中", er.ToString(), er.Message, DateTime.Now, PrintMsgType.ConnectErrorMsg);
            }
            catch (UnauthorizedAccessException er)
            {
                if (!string.IsNullOrWhiteSpace(tempCurrTaskName))
                {
                    EvmetorFileAccess.WritePrintAbnormalReason(tempCurrTaskName, "无权访问端口" + er.Message);
                }
                mPrinter_StateDel("无权访问端口", er.ToString(), er.Message, DateTime.Now, PrintMsgType.ConnectErrorMsg);
            }
            catch (TimeoutException er)
            {
                if (!string.IsNullOrWhiteSpace(tempCurrTaskName))
                {
                    EvmetorFileAccess.WritePrintAbnormalReason(tempCurrTaskName, "写不进数据" + er.Message);
                }
                mPrinter_StateDel("写不进数据", er.ToString(), er.Message, DateTime.Now, PrintMsgType.ConnectErrorMsg);
            }
            catch (Exception er)
            {
                if (er != null)
                {
                    if (!string.IsNullOrWhiteSpace(tempCurrTaskName))
                    {
                        EvmetorFileAccess.WritePrintAbnormalReason(tempCurrTaskName, er.Message);
                    }
                    EvmetorFileAccess.WriteLogs(er.ToString(), _PrintId.ToString());
                }
                // The general handler returns 1, however many files were completed before the
                // failure.
                return 1;
            }
            finally
            {
                mPrinter.Close(); //关闭打印机
            }
            return returnInt;
        }

        /// <summary>
        /// Prints a single queued task. GetTaskById returns the command list, and its file name
        /// through the out parameter. The same steps as StartPrintTask then apply to that one file:
        /// wait for a busy parallel port, open, check readiness, send, check again after 200 ms,
        /// then move the file to the completed or error area. Nothing is returned. A missing task
        /// returns before the device is opened, though the finally block still calls Close.
        /// </summary>
        public void StartPrintTaskForLPT(object t)
        {
            string tempCurrTaskName = null;
            try
            {
                bool printState = true;
                Exception printError = null;
                List<PirntCommands> currentList = null;
                string LogName = "Iinit";

                currentList = (List<PirntCommands>)EvmetorFileAccess.GetTaskById(_PrintId, out tempCurrTaskName);
                // A null list means no queued task for this printer id.
                if (currentList == null)
                    return;

                try
                {
                    if (mPrinter.IsOpen() && mPrinter is LptPrinter)
                    {
                        EvmetorFileAccess.WriteLogs(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n并口被占用等待中。。。。", _PrintId.ToString());
                        while (true)
                        {
                            if (!mPrinter.IsOpen())
                            {
                                break;
                            }
                            Thread.Sleep(1000);
                        }
                        EvmetorFileAccess.WriteLogs(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n并口占用解除，继续打印", _PrintId.ToString());
                    }
                    mPrinter.Open(); //打开打印机
                    // A failed open or readiness check is recorded, and the task file is then
                    // moved to the error area instead of being sent.
                    printState = mPrinter.IsPrint();
                }
                catch (Exception er)
                {
                    if (!string.IsNullOrWhiteSpace(tempCurrTaskName))
                    {
                        EvmetorFileAccess.WritePrintAbnormalReason(tempCurrTaskName, er.Message);
                    }
                    printError = er;
                    printState = false;
                }

                LogName = tempCurrTaskName;
                mPrinter_StateDel("取得任务", "取得任务厨打:" + tempCurrTaskName, "取得任务" + tempCurrTaskName, DateTime.Now, PrintMsgType.PrivateTaskMsg);
                if (!printState || currentList == null)
                {
                    if (currentList == null)
                    {
                        EvmetorFileAccess.DeleteFile(tempCurrTaskName);
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(LogName))
                        {
                            EvmetorFileAccess.WritePrintAbnormalReason(LogName, "打印异常:" + (printError == null ? "检测到无法打印！" : printError.Message));
                        }
                        EvmetorFileAccess.WriteLogs(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n打印异常，转移异常文件" + tempCurrTaskName + "：" + (printError == null ? "检测到无法打印！" : printError.ToString()), _PrintId.ToString());
                        EvmetorFileAccess.MoveErrorFile(tempCurrTaskName);
                    }
                    return;
                }

                // A false result from Print moves the file to the error area and ends the method.
                if (!Print(currentList,tempCurrTaskName))
                {
                    EvmetorFileAccess.WriteLogs("打印中出现异常，转移异常文件名:" + tempCurrTaskName, _PrintId.ToString());
                    EvmetorFileAccess.MoveErrorFile(tempCurrTaskName);
                    mPrinter_StateDel("打印中出现异常，文件名:" + tempCurrTaskName, "", "", DateTime.Now, PrintMsgType.ErrorMsg);
                    return;
                }
                else
                {
                    mPrinter_StateDel("任务结束", "", tempCurrTaskName ?? "已检测", DateTime.Now, PrintMsgType.PrivateTaskMsg);
                }

                // The 200 ms pause and second readiness check match StartPrintTask. A task that
                // was sent but then fails the check still goes to the error area.
                Thread.Sleep(200);
                try
                {
                    printState = mPrinter.IsPrint();
                }
                catch (Exception ex)
                {
                    if (!string.IsNullOrWhiteSpace(tempCurrTaskName))
                    {
                        EvmetorFileAccess.WritePrintAbnormalReason(tempCurrTaskName, ex.Message);
                    }
                    printError = ex;
                    printState = false;
                }
                if (!printState)
                {
                    EvmetorFileAccess.WriteLogs(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n打印检测出现异常-" + (printError == null ? "" : printError.ToString()), _PrintId.ToString());
                    EvmetorFileAccess.MoveErrorFile(tempCurrTaskName);
                    return;
                }

                // Only a task that passed both checks reaches the completed area.
                EvmetorFileAccess.MoveCompleteFile(tempCurrTaskName);
                EvmetorFileAccess.WriteLogs(string.Format("打印完成，文件名：{0} " + Environment.NewLine + "时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine, tempCurrTaskName), _PrintId.ToString());
            }
            catch (ThreadAbortException er)
            {
                if (!string.IsNullOrWhiteSpace(tempCurrTaskName))
                {
                    EvmetorFileAccess.WritePrintAbnormalReason(tempCurrTaskName, "线程自杀退出1" + er.Message);
                }
                mPrinter_StateDel("线程自杀退出1", er.ToString(), "线程关闭", DateTime.Now, PrintMsgType.PrivateTaskMsg);
            }
            catch (CanotPrintException er)
            {
                if (!string.IsNullOrWhiteSpace(tempCurrTaskName))
                {
                    EvmetorFileAccess.WritePrintAbnormalReason(tempCurrTaskName, "打不开 不能打印" + er.Message);
                }
                mPrinter_StateDel("CanotPrint", "打不开 不能打印", "不能打印", DateTime.Now, PrintMsgType.PrivateTaskMsg);
            }
            catch (FileNotFoundException er)
            {
                if (!string.IsNullOrWhiteSpace(tempCurrTaskName))
                {
                    EvmetorFileAccess.WritePrintAbnormalReason(tempCurrTaskName, "打印任务的文件不存在" + er.Message);
                }
                mPrinter_StateDel("打印任务的文件不存在", er.ToString(), er.Message, DateTime.Now, PrintMsgType.SystemError);
            }
            catch (IOException er)
            {
                if (!string.IsNullOrWhiteSpace(tempCurrTaskName))
                {
                    EvmetorFileAccess.WritePrintAbnormalReason(tempCurrTaskName, "端口不存在" + er.Message);
                }
                mPrinter_StateDel("端口不存在", er.ToString(), er.Message, DateTime.Now, PrintMsgType.SystemError);
            }
            catch (InvalidOperationException er)
            {
                if (!string.IsNullOrWhiteSpace(tempCurrTaskName))
                {
                    EvmetorFileAccess.WritePrintAbnormalReason(tempCurrTaskName, "端口正在使用中" + er.Message);
                }
                mPrinter_StateDel("端口正在使用中", er.ToString(), er.Message, DateTime.Now, PrintMsgType.ConnectErrorMsg);
            }
            catch (UnauthorizedAccessException er)
            {
                if (!string.IsNullOrWhiteSpace(tempCurrTaskName))
                {
                    EvmetorFileAccess.WritePrintAbnormalReason(tempCurrTaskName, "无权访问端口" + er.Message);
                }
                mPrinter_StateDel("无权访问端口", er.ToString(), er.Message, DateTime.Now, PrintMsgType.ConnectErrorMsg);
            }
            catch (TimeoutException er)
            {
                if (!string.IsNullOrWhiteSpace(tempCurrTaskName))
                {
                    EvmetorFileAccess.WritePrintAbnormalReason(tempCurrTaskName, "写不进数据" + er.Message);
                }
                mPrinter_StateDel("写不进数据", er.ToString(), er.Message, DateTime.Now, PrintMsgType.ConnectErrorMsg);
            }
            catch (Exception er)
            {
                if (er != null)
                {
                    if (!string.IsNullOrWhiteSpace(tempCurrTaskName))
                    {
                        EvmetorFileAccess.WritePrintAbnormalReason(tempCurrTaskName, er.Message);
                    }
                    EvmetorFileAccess.WriteLogs(er.ToString(), _PrintId.ToString());
                }
            }
            finally
            {
                mPrinter.Close(); //关闭打印机
            }

        }

        /// <summary>
        /// Passes its argument through to StartPrintTask and discards the returned count.
        /// </summary>
        public void PrintTask(object t)
        {
            StartPrintTask(t);
        }

        /// <summary>
        /// 打印本打印机的任务队列
        /// </summary>
        public void Print()
        {
            // Drains the whole task queue of this printer and discards the returned count.
            StartPrintTask(null);
        }
        #endregion
        /// <summary>
        /// Formats the command name, content, current state, time and message type into one
        /// multi-line status string.
        /// </summary>
        void mPrinter_StateDel(string CommandName, string CommandContent, string CurrentState, DateTime ExecteTime, PrintMsgType CurrnetArgsType)
        {
            string msg = string.Format("CommandName:{0}\r\n CommandContent:{1}\r\n CurrentState:{2}\r\n ExecteTime:{3}\r\n CurrnetArgsType:{4}\r\n",
                CommandName, CommandContent, CurrentState, ExecteTime.ToString("yyyy-MM-dd HH:mm:ss"), CurrnetArgsType);
        }
    }

}
