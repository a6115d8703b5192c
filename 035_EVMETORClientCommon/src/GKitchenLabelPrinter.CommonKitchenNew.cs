/*
 * Prints one order's dishes through a list of kitchen print schemes, grouping schemes that share a
 * printer key so each group is handled once. The dish list is deep-copied first. For each new key,
 * the group's schemes are joined to the copied dishes by trimmed dish number. A log text is built
 * and written, and the dishes are handed to GetKitchenCommonPrint together with the first scheme
 * of that group. A failure while printing one group is saved as an abnormal-print reason and shown
 * to the user, and the loop then moves on; a failure outside that block ends the whole loop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Windows.Forms;
using EVMETOR.Balance;
using EVMETOR.Client.Common.KitchenPrintClass;
using EVMETOR.Core.Utils;
using EVMETOR.Hardware;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Win;

namespace EVMETOR.Client.Common
{
    /// <summary>
    /// 厨打方案打印
    /// </summary>
    public static partial class GKitchenLabelPrinter
    {
        #region 打印方案 （同方案同步打印、不同方案异步处理）


        //通用打印服务
        ///<summary>
        /// 厨打、菜品叫起打印方案
        /// </summary>
        /// <param name="listproject">当前打印的打印方案</param>
        /// <param name="Order">订单信息数组</param>
        /// <param name="strType">区分菜品叫起和厨打打印方案（1、菜品进度叫起打印方案 2、IP厨打打印方案 3、厨打打印方案）</param>
        /// <param name="printName">打印客户端名</param>
        /// <param name="_ListOrderDishes">打印菜品列表</param>
        private static void CommonKitchenPrintNew(List<CpProjectModel> listproject, OrderMasterModel Order, string strType, string printName,List<OrderDishModel> _ListOrderDishes)
        {
            // Declared outside the try so both catch blocks can report the dishes of the group
            // that was being printed; it holds only the most recent group's list.
            List<OrderDishModel> ltKitchenPrintInfo = new List<OrderDishModel>();
            try
            {
                Logger.WriteKitchenPrintLogsStep("【步骤4】");
                ICpDishPrintService service = ServiceProxy.Create<ICpDishPrintService>();
                //以二进制的方式复制订单对象
                byte[] cloneBytes = SerializationHelper.SerializeObjectToBytes(_ListOrderDishes);
                // The serialize and deserialize round trip yields dish objects separate from the
                // caller's list, and the rest of the method works on this copy.
                var ListOrderDishes = SerializationHelper.DeserializeObjectFromBytes<List<OrderDishModel>>(cloneBytes);

                Logger.WriteKitchenPrintLogsStep("【步骤5】");
                // Holds the printer keys already printed in this call; a scheme whose key is
                // present is skipped, so each group prints once.
                ArrayList ArrayListprintter = new ArrayList();
                foreach (var project in listproject)
                {
                    //N 按ip打印展示单 ,Printer1=>printname
                    string printer = string.Empty;//方案打印机
                    // This writes to the scheme object itself, so the empty value is also seen by
                    // the caller's list.
                    if (project.Printer1 == null)
                    {
                        project.Printer1 = "";
                    }
                    var SameprojectList = new List<CpProjectModel>();
                    // With type "3", the key is Printer1 plus scheme Id. For example, schemes with
                    // Printer1 "K1" and Ids 5 and 6 form two groups, while two entries both "K1"
                    // and Id 5 form one.
                    if (strType == "3")
                    {
                        printer = project.Printer1 + project.Id.ToString();
                        if (ArrayListprintter.Contains(printer))
                        {
                            continue;
                        }

                        SameprojectList = listproject.FindAll(a => a.Printer1 + a.Id.ToString() == project.Printer1 + project.Id.ToString());
                    }
                    else
                    {
                        printer = strType == "2" ? (project.Printer1 + project.Ipaddress) : (project.Printer1 + project.Port);
                        if (ArrayListprintter.Contains(printer))
                        {
                            continue;
                        }

                        // Outside type "3", schemes sharing the same printer key are gathered into
                        // one group: Printer1 plus Ipaddress for type "2", Printer1 plus Port
                        // otherwise, matching the skip check above.
                        SameprojectList = listproject.FindAll(a => (strType == "2" ? (a.Printer1 + a.Ipaddress) : (a.Printer1 + a.Port)) == printer);
                    }

                    Logger.WriteKitchenPrintLogs("开始打印方案:" + printer + "  相同打印机方案数量：" + SameprojectList.Count);
                    //体现出该方案打印的品项
                    IEnumerable<OrderDishModel> sum = from a in SameprojectList
                                                      join b in ListOrderDishes on a.DishNo.Trim() equals b.ChDishno.Trim()
                                                      select b;
                    sum = sum.Distinct();
                    // The join can produce the same dish once per matching scheme in the group;
                    // Distinct collapses those repeats by the dish type's equality before the list
                    // is stored for error reporting.
                    ltKitchenPrintInfo = sum.ToList();
                    Logger.WriteKitchenPrintLogs("关联出本次方案打印的菜品：" + sum.Count());
                    ///将菜品编号进行连接展示在日志里
                    string logD = string.Empty ; 
                    sum.ToList().ForEach(a => logD += a.ChDishno + ",");
                    Logger.WriteKitchenPrintLogs("关联出本次方案打印的菜品明细：" + logD);

                    
                    Logger.WriteKitchenPrintLogsStep("【步骤6】");


                    //打印 命令
                    PrinterClient printerClient = new PrinterClient(KitchenPrintClass.ConfigerPrinter.CreatePrinterConfig(project), project.PortPrinter, project);
                    // Creating the printer client sits outside this try, so an exception there
                    // reaches the outer catch and stops all remaining schemes.
                    try
                    {
                        #region 获取打印数据
                        // The key is recorded before printing, so a group that fails is still
                        // treated as handled and is not retried by a later scheme with the same
                        // key.
                        if (strType == "3")
                        {
                            if (!ArrayListprintter.Contains(project.Printer1 + project.Id.ToString()))
                            {
                                ArrayListprintter.Add(project.Printer1 + project.Id.ToString());
                            }
                        }
                        else if (strType == "2")
                        {
                            ArrayListprintter.Add(project.Printer1 + project.Ipaddress);
                        }
                        else
                        {
                            ArrayListprintter.Add(project.Printer1 + project.Port);
                        }
                        Logger.WriteKitchenPrintLogsStep("【步骤7】");
                        // The log text starts with a separator line and the bill number, and it is
                        // written to a file named by the scheme Id.
                        string inputInfo = $"********************************\r\n单号[{Order.Billno}]打印";

                        // A group whose schemes match no dish prints nothing and writes no record,
                        // but its key is still marked as used.
                        if (sum != null && sum.ToList().Count > 0)
                        {
                            Logger.WriteKitchenPrintLogsStep("【步骤8】");
                            inputInfo = inputInfo + Environment.NewLine + "品项：";
                            // Each dish adds one line. A combo tag appends "[tag],份数" followed by
                            // quantity and unit, for example "[A],份数2份". A subsidiary tag appends
                            // "[tag]". A non-null ChPerson appends an order time formatted as
                            // year-month-day and 24-hour time.
                            sum.ToList().ForEach(a => inputInfo += (a.ChDishname + (!string.IsNullOrEmpty(a.ChTogether) ? "[" + a.ChTogether + "],份数" + a.ChQty + a.ChUnit : "") + (!string.IsNullOrEmpty(a.ChSubsidiary) ? "[" + a.ChSubsidiary + "]" : "") + (a.ChPerson != null ? "，(" + ((DateTime)a.ChPerson).ToString("yyyy-MM-dd HH:mm:ss") + "下单)" : "") + ",-----," + Environment.NewLine));
                            inputInfo = inputInfo.Trim(',') + Environment.NewLine;
                            EvmetorFileAccess.WriteLogs(inputInfo, project == null ? "" : project.Id.ToString());
                            // The current scheme is the first one in its group, so its printer
                            // settings are used for every dish matched by the whole group.
                            KitchenProjectSet.CreateTaskManage.GetKitchenCommonPrint(sum.ToList(), project, Order, printName, ListOrderDishes);
                            // The server record and its log line run on a background task once
                            // printing has returned. An exception thrown inside the task
                            // is not caught by the catch below.
                            Task.Factory.StartNew(() =>
                            {
                                //服务端日志记录(厨打/点菜宝打印完成后打印记录, 0打印成功 1暂停打印)         
                                var _OrderDishsPrintInsertInfos = (from dish in sum.ToList()
                                                                   select new OrderDishsPrintInsertInfo()
                                                                   {
                                                                       // Every record is saved with state 0. The printer
                                                                       // name is Printer1, Ipaddress and PortPrinter for
                                                                       // type "2", and Printer1 and PortPrinter otherwise.
                                                                       Billno = dish.Billno,
                                                                       ProjectId = project.Id,
                                                                       ProjectName = project.ProjectName,
                                                                       PrinterName = (strType == "2" ? project.Printer1 + project.Ipaddress : project.Printer1)  + project.PortPrinter,
                                                                       PrintTime = DateTime.Now,
                                                                       KitchenPrintState = 0,
                                                                       OrderDish = dish
                                                                   }).ToList();
                                // A separate service proxy is created inside the task, and sum is
                                // enumerated again here when the task runs.
                                ICpDishPrintService printService = ServiceProxy.Create<ICpDishPrintService>();
                                printService.SaveInsertOrderDishsPrint(_OrderDishsPrintInsertInfos);

                                string qqq = "";
                                if (project!=null)
                                {                                    
                                    qqq = "  end ；打印模式 " + project.PrinterMode + " ; 打印机：" + project.Printer1 + project.PortPrinter;
                                }
                                Logger.WriteKitchenPrintLogs("start:打印单号 "+ Order.Billno + "；方案ID：" + (project==null?"":project.Id.ToString()) + qqq);
                            });

                        }
                        #endregion
                        Logger.WriteKitchenPrintLogsStep("【步骤20】");
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteKitchenPrintLogsStep("【步骤21】");
                        // For type "2" the IP address is reported instead of the printer name,
                        // because that is the address the group was keyed by.
                        string PrinterName = project.Printer1;
                        if (strType == "2")
                        {
                            PrinterName = project.Ipaddress;
                        }
                        //打印出现异常，额外保存打印不成功的原因
                        ICpProjectService projectService = ServiceProxy.Create<ICpProjectService>();
                        // The reason is stored with code -999 together with the dishes of the
                        // failing group, and then the loop continues with the next scheme.
                        projectService.SavePrintAbnormalReason(Order, ltKitchenPrintInfo, "厨打打印机：" + PrinterName + "出错:" + ex.Message, -999);
                        Logger.WriteKitchenPrintLogs("厨打打印机：" + PrinterName + "出错:" + ex.Message);
                        // The message box shows on each failing group, so several failing printers
                        // give several messages in one call.
                        MsgBox.Information("打印机：" + PrinterName + "出错:" + ex.Message, "");
                    }
                }
                
            }
            catch (Exception ex1)
            {
                Logger.WriteKitchenPrintLogsStep("【步骤22】");
                //打印出现异常，额外保存打印不成功的原因
                ICpProjectService service = ServiceProxy.Create<ICpProjectService>();
                // A failure here, outside the per-group block, stops all remaining schemes. The
                // saved dish list is whatever group was last matched, or empty if none was.
                service.SavePrintAbnormalReason(Order, ltKitchenPrintInfo, "厨打打印异常：" + ex1.Message, -999);
                 Logger.WriteKitchenPrintLogs("厨打打印异常：" + ex1.ToString());
            }
        }
        #endregion

    }
}
