/*
 * Sends an order's dishes to kitchen printers by grouping print schemes that share a printer,
 * matching each group's dish numbers to the order's dishes, and handing the matches to a printer
 * client and to the kitchen print task manager. strType decides what counts as one printer: "3"
 * groups by printer name and scheme Id, "2" by name, IP address and port, and any other value by
 * name and port. Group keys are kept in a list so that each group prints once. Infomalprinter
 * supplies the per-dish text written to the client log. A failure in one group is saved as an
 * abnormal print reason and shown to the user, and the loop then moves on to the next scheme.
 */
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Win;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace EVMETOR.Client.Common
{
    public static partial class GKitchenLabelPrinter
    {
        /// <summary>
        /// Each listproject row pairs a printer with a DishNo, and a dish prints only where its
        /// ChDishno matches a row's DishNo after both are trimmed.
        /// </summary>
        private static void CommonKitchenPrint(List<CpProjectModel> listproject, OrderMasterModel Order, String strType, string printName, List<OrderDishModel> _ListOrderDishes)
        {

            // Holds the dishes matched for the current group so the catch blocks can save them
            // with the error; if a later group fails before this is reassigned, it still holds the
            // previous group's list.
            List<EVMETOR.Middleware.Models.Pos.OrderDishModel> listDishs = new List<EVMETOR.Middleware.Models.Pos.OrderDishModel>();
            try
            {

                Logger.WriteKitchenPrintLogsStep("【步骤4】");
                var wms_Server = ServiceProxy.Create<ICpDishPrintService>();

                // The loop works on the list rebuilt from these bytes rather than on
                // _ListOrderDishes, and that rebuilt list is also passed on as the whole order's
                // dishes.
                byte[] bytes = EVMETOR.Core.Utils.SerializationHelper.SerializeObjectToBytes(_ListOrderDishes);
                List<EVMETOR.Middleware.Models.Pos.OrderDishModel> dishs = EVMETOR.Core.Utils.SerializationHelper.DeserializeObjectFromBytes<List<EVMETOR.Middleware.Models.Pos.OrderDishModel>>(bytes);

                Logger.WriteKitchenPrintLogsStep("【步骤5】");
                /*用来存储已经打过的打印机*/
                ArrayList arraylist = new ArrayList();
                foreach (var project in listproject)
                {


                    if (project.Printer1 == null)
                    {
                        // A blank value instead of null lets the string keys and the Printer1
                        // comparisons below treat unnamed printers as one group.
                        project.Printer1 = "";
                    }

                    List<CpProjectModel> listproject1 = new List<CpProjectModel>();
                    // For type "3", printer "P1" and Id 7, the key is "P1|7"; a later scheme with
                    // the same pair is skipped because this group already took all of its rows.
                    if (strType == "3")
                    {
                        if (arraylist.Contains(project.Printer1 + "|" + project.Id.ToString()))
                        {
                            continue;
                        }
                        listproject1 = listproject.FindAll(a => a.Printer1 == project.Printer1 && a.Id == project.Id);
                    }
                    else
                    {
                        // For type "2", printer "P1", address "A" and port "9100", the key is
                        // "P1A|9100"; other types use "P19100". The FindAll below still compares
                        // name, port and address for every type except "3".
                        if (arraylist.Contains(strType == "2" ? project.Printer1 + project.Ipaddress + "|" + project.Port : project.Printer1 + project.Port))
                        {
                            continue;
                        }
                        listproject1 = listproject.FindAll(a => a.Printer1 == project.Printer1 && a.Port == project.Port && a.Ipaddress == project.Ipaddress);
                    }

                    try
                    {
                    // A dish matched by several rows of the group comes out once per row, so
                    // Distinct collapses those repeats of the same dish object.
                    var sum = from a in listproject1
                              join b in dishs on a.DishNo.Trim() equals b.ChDishno.Trim()
                              select b;
                    sum = sum.Distinct();



                        // The key is recorded before printing, so a group whose print throws is
                        // not retried through its remaining rows.
                        if (strType == "3")
                        {
                            if (!arraylist.Contains(project.Printer1 + "|" + project.Id.ToString()))
                            {
                                arraylist.Add(project.Printer1 + "|" + project.Id.ToString());
                            }

                        }
                        else
                        {
                            arraylist.Add(strType == "2" ? project.Printer1 + project.Ipaddress + "|" + project.Port : project.Printer1 + project.Port);
                        }

                    listDishs = sum.ToList();

                    Logger.WriteKitchenPrintLogsStep("【步骤6】");
                    // The client is built from this first scheme of the group, and its settings
                    // stand for all rows in listproject1.
                    PrinterClient printerClient = new PrinterClient(KitchenPrintClass.ConfigerPrinter.CreatePrinterConfig(project), project.PortPrinter, project);
                        Logger.WriteKitchenPrintLogsStep("【步骤7】");
                        string inputInfo = string.Format("********************************\r\n单号[{0}]打印", Order.Billno);
                        if (sum != null)
                        {
                            //提前判断菜品是否为空菜品 是:不打印
                            if (sum.ToList().Count > 0)
                            {
                                Logger.WriteKitchenPrintLogsStep("【步骤8】");
                                inputInfo = inputInfo + Environment.NewLine + "品项：";
                                // Each matched dish adds one line from Infomalprinter under the
                                // bill-number header.
                                sum.ToList().ForEach(x =>
                                {
                                    inputInfo = inputInfo + Infomalprinter(x, project);
                                });
                                inputInfo = inputInfo.Trim(',') + Environment.NewLine;

                                #region 在客户端上打印记录日志
                                EVMETOR.Client.Common.KitchenPrintClass.EvmetorFileAccess.WriteLogs(inputInfo, project == null ? "" : project.Id.ToString());
                                #endregion

                                #region 分单输出
                                // Print runs on a thread-pool task, so its exceptions do not reach
                                // the catch below and the loop does not wait for it.
                                Task.Factory.StartNew(() =>
                                {
                                    printerClient.Print();
                                });
                                #endregion

                                #region 新的分单
                                // Receives the group's matched dishes together with the whole
                                // rebuilt dish list.
                                KitchenProjectSet.CreateTaskManage.GetKitchenCommonPrint(sum.ToList(), project, Order, printName, dishs);
                                #endregion
                            }

                        }
                        Logger.WriteKitchenPrintLogsStep("【步骤20】");
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteKitchenPrintLogsStep("【步骤21】");
                        string pName = project.Printer1;
                        // Network printers are named in the messages by IP address instead of
                        // Printer1.
                        if (strType == "2")
                        {
                            pName = project.Ipaddress;
                        }

                        var wms = ServiceProxy.Create<ICpProjectService>();
                        // The error is saved with whatever listDishs holds at this point, then
                        // logged and shown in a message box.
                        wms.SavePrintAbnormalReason(null, listDishs, "厨打打印机：" + pName + "出错:" + ex.Message, -999);

                        Logger.WriteKitchenPrintLogs("厨打打印机：" + pName + "出错:" + ex.Message);
                        MsgBox.Information("打印机：" + pName + "出错:" + ex.Message, "");
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached only by failures outside the per-group try, such as creating the service
                // proxy or rebuilding the dishes, and it ends the whole method.
                Logger.WriteKitchenPrintLogsStep("【步骤22】");
                Logger.WriteKitchenPrintLogs("厨打打印异常：" + ex.ToString());
                var wms = ServiceProxy.Create<ICpProjectService>();
                wms.SavePrintAbnormalReason(null, listDishs, "厨打打印异常：" + ex.Message, -999);
            }
        }
        /// <summary>
        /// 一道菜的打印日志行(菜名、[合菜]份数、[附属]、下单时间)
        /// </summary>
        private static string Infomalprinter(OrderDishModel a, CpProjectModel project)
        {
            // Dish "Rice" with ChTogether "Set A", ChQty 2, ChUnit "bowl", no subsidiary and a
            // null ChPerson gives "Rice[Set A],份数2bowl,-----," followed by a newline; ChPerson is
            // cast to DateTime only after its null check.
            return a.ChDishname + (!string.IsNullOrEmpty(a.ChTogether) ? "[" + a.ChTogether + "],份数" + a.ChQty + a.ChUnit : "") + (!string.IsNullOrEmpty(a.ChSubsidiary) ? "[" + a.ChSubsidiary + "]" : "") + (a.ChPerson != null ? "，(" + ((DateTime)a.ChPerson).ToString("yyyy-MM-dd HH:mm:ss") + "下单)" : "") + ",-----," + Environment.NewLine;
        }
    }
}
