/*
 * Builds and sends the dish-out tickets for one order. For client types "2" and "3" the whole
 * order goes as JSON to the main POS service and nothing is printed here. Otherwise
 * DishOutPrintNew gathers the order's non-hung dishes and asks the project service for candidate
 * output projects. It keeps those that fit the current sale mode and maps suit-dish details onto
 * the projects of their main dish. It then calls CommonOutPrintNew once per printer mode that has
 * projects. CommonOutPrintNew works on a deep copy of the dish list, prints each group of projects
 * that share a printer key once, and reports a failing printer in a message box.
 */
using Npgsql;
using EVMETOR.Client.Common.KitchenPrintClass;
using EVMETOR.Client.Common.KitchenProjectSet;
using EVMETOR.Core.Utils;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Win;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace EVMETOR.Client.Common
{
    public static partial class GKitchenLabelPrinter
    {
        /// <summary>
        /// 按配置方案分组处理本单据出品数据
        /// </summary>
        public static void DishOutPrintNew(OrderMasterModel Order, string printName)
        {
            // Any exception raised below, including on the forwarding path, is caught at the end
            // and only written to the kitchen log, so the caller never sees a failure.
            try
            {
                // A blank name falls back to the default ticket name; it can still be replaced
                // below by the partition name or the machine name.
                if (string.IsNullOrEmpty(printName.Trim())) printName = "出品单";

                // Client types "2" and "3" skip all local splitting: the order is serialized with
                // PrintName set and posted to the main POS, and the method returns.
                if (ClientConfig.Current.ClientType == "2" || ClientConfig.Current.ClientType == "3")
                {
                    //明细模式、牌子模式-由主机拆分数据并进行出品。

                    Order.PrintName = printName;
                    // Fixing the date format means the main POS gets timestamps as "yyyy-MM-dd
                    // HH:mm:ss" instead of the default ISO 8601 layout.
                    var datetimeFmt = new Newtonsoft.Json.Converters.IsoDateTimeConverter()
                    {
                        DateTimeFormat = "yyyy-MM-dd HH:mm:ss"
                    };
                    var json = Newtonsoft.Json.JsonConvert.SerializeObject(Order, Newtonsoft.Json.Formatting.Indented, datetimeFmt);
                    string addr = $"http://{ClientConfig.Current.MainPosIp}:{ClientConfig.Current.MainPosPort.ToString()}/MainPosService/TransferDishOutData";
                    var msg = "";
                    // Passes type "2", the bill number, the payload and 3 as the last argument;
                    // msg is filled by reference but is not read afterwards.
                    RetrySendKitchenData("2", Order.Billno, json, addr, "post", ref msg, 3);
                    return;
                }

                var objBusiness1 = ServiceProxy.Create<ICpProjectService>();

                List<OrderDishModel> _ListOrderDishes = new List<OrderDishModel>();
                //出品小票名改为 分区名
                var btcpName = objBusiness1.GetBtCpNewName("2");
                // A non-empty name from GetBtCpNewName("2") wins, and only when it is empty is the
                // machine name of the first dish used.
                if (!string.IsNullOrEmpty(btcpName))
                {
                    printName = btcpName;
                }
                else
                {
                    //加出品机器名到出品小票名
                    if (Order.Tables != null && Order.Tables.Count > 0 && Order.Tables[0].OrderDishes != null && Order.Tables[0].OrderDishes.Count > 0)
                    {
                        // Only the first dish of the first table is checked, and its VchComputer
                        // must contain a colon; "Bar:01" gives "[出]Bar", while "POS机:01" or ":01"
                        // keeps the current name.
                        OrderDishModel firstDish = Order.Tables[0].OrderDishes[0];
                        if (!string.IsNullOrWhiteSpace(firstDish.VchComputer) && firstDish.VchComputer.Contains(":"))
                        {
                            var arrComputer = firstDish.VchComputer.Split(':');
                            if (arrComputer != null && arrComputer.Length > 0)
                            {
                                if (!string.IsNullOrWhiteSpace(arrComputer[0]) && !arrComputer[0].Equals("POS机"))
                                {
                                    printName = $"[出]{arrComputer[0]}";
                                }
                            }
                        }
                    }
                }


                _ListOrderDishes.Clear();
                // Dishes from every table are flattened into one list, leaving out those whose
                // ChHungflag is "Y"; a null or empty flag counts as not hung. The list holds the
                // same dish objects as Order, not copies.
                Order.Tables.ToList().ForEach(x => _ListOrderDishes.AddRange(x.OrderDishes.Where(p => string.IsNullOrEmpty(p.ChHungflag) || !p.ChHungflag.Equals("Y")).ToList()));

                Logger.WriteKitchenPrintLogsStep("【出品步骤1】");

                //出品拆单：将出品方案拆分到明细级 每个明细对应一个出品方案
                List<CpProjectModel> _ListProject1 = objBusiness1.GetCurrentOrderOut(_ListOrderDishes);
                // Everything below treats _ListProject1 as the pool of candidate projects and
                // matches it to dishes by trimmed DishNo.
                Logger.WriteKitchenPrintLogs($"拆分当前待打单据，出品需打{_ListProject1.Count}条明细");

                string logD = string.Empty;
                _ListProject1.ForEach(x =>
                {
                    logD += $"出品方案:{x.Id} 菜品：{x.DishNo}[{x.IntId}]\r\n";
                });
                Logger.WriteKitchenPrintLogs($"当前需要出品打印明细：{logD}");

                //出品拆单：处理 有些出品方案切分了 但是不存在任何明细匹配当前这条出品方案的情况照样会拼出一张出品单
                string kpSaleMode = "3";
                // SaleMode is compared in lower case, so "TABLE" maps to "2" and "Pos" to "1"; any
                // other value stays "3". Each filter below keeps projects whose KPrintSaleMode is
                // "3" or equals this value, so "3" projects fit every sale mode.
                if (ClientConfig.Current.SaleMode.ToLower().Equals("table"))
                {
                    kpSaleMode = "2";
                }
                else if (ClientConfig.Current.SaleMode.ToLower().Equals("pos"))
                {
                    kpSaleMode = "1";
                }
                var objPara = ServiceProxy.Create<ISysParameterService>();
                var objOperPro = ServiceProxy.Create<IOperatorService>();
                // An empty SuitDishPrintStyle parameter is treated as "2", and only "2" turns on
                // the remapping of suit details to their main dish's projects.
                var suitDishPrintStyle = objPara.GetSysParmsValue("SuitDishPrintStyle");
                if (string.IsNullOrEmpty(suitDishPrintStyle))
                {
                    //没有设置则守调味打印
                    suitDishPrintStyle = "2";
                }
                // _ListProject collects the projects that will really print: cloned entries for
                // suit details and for the "88888" row, and the original entries for ordinary
                // dishes.
                List<CpProjectModel> _ListProject = new List<CpProjectModel>();
                // _ListOrderDishes is reassigned to a sorted list inside this loop, but foreach
                // reads the enumerable only once, so iteration goes on over the original list in
                // its original order.
                foreach (var dish in _ListOrderDishes)
                {
                    if (_ListProject1 == null)
                    {
                        Logger.WriteKitchenPrintLogsStep("【步骤1.2】");
                        return;
                    }

                    if (suitDishPrintStyle == "2" && !string.IsNullOrWhiteSpace(dish.ChSuitflag) && dish.ChSuitflag.Equals("Y", StringComparison.CurrentCultureIgnoreCase))
                    {
                        //套菜单品在主菜一起打印：需要处理走油 查找属于这个套菜的主菜
                        OrderDishModel mainOrderDish = null;
                        // Scanning backwards finds the last dish whose ChDishno equals this
                        // detail's trimmed ChSuitno and whose ChSuitflag is "P"; a detail with an
                        // empty ChSuitno looks for a dish numbered "".
                        for (var i = _ListOrderDishes.Count - 1; i >= 0; i--)
                        {
                            var d = _ListOrderDishes[i];
                            if (d.ChDishno.Trim().Equals(string.IsNullOrWhiteSpace(dish.ChSuitno) ? "" : dish.ChSuitno.Trim()) && d.ChSuitflag.Equals("P", StringComparison.CurrentCultureIgnoreCase))
                            {
                                mainOrderDish = d;
                                break;
                            }
                        }

                        // With no main dish found, the detail gets no project, so it is logged
                        // here and left off the tickets.
                        if (mainOrderDish == null)
                        {
                            Logger.WriteKitchenPrintLogsStep($"【步骤1.3 套餐处理:主套菜和明细打印在一起】 套菜【{dish.DishNameAndSpec}】找不到对应的主菜，无法进行厨打!");
                        }
                        else
                        {
                            //这是散菜套餐，一个套餐只得有一个菜品要打印，套餐方案会有多个，为了解决每个打印方案中按分单的情况下一定有打印出一个散菜套餐，所在原来的_ListProject1中把散菜套餐方案过滤掉，然后再添加一个消费的第一个明细菜品的套菜方案来让明细菜品的方案
                            if (mainOrderDish.ChDishno == "88888")
                            {
                                OrderDishModel firstSuitDetailOrderDish = null;
                                //因为这个方法已针对明细进行了排序，所以规定套餐明细的第一个明细对应的就是上菜方案，因为明细还会按照时间进一步调序
                                _ListOrderDishes = _ListOrderDishes.OrderBy(d => d.IntId).ToList();
                                for (var i = 0; i < _ListOrderDishes.Count; i++)
                                {
                                    OrderDishModel d = _ListOrderDishes[i];
                                    if (!string.IsNullOrWhiteSpace(d.ChSuitflag) && d.ChSuitflag.Equals("Y", StringComparison.CurrentCultureIgnoreCase) && !string.IsNullOrWhiteSpace(d.ChSuitno) && d.ChSuitno.Trim() == "88888")
                                    {
                                        firstSuitDetailOrderDish = d;
                                        break;
                                    }
                                }
                                // Candidates must fit the sale mode and carry the first detail's
                                // dish number. Each one is cloned and given this detail's dish
                                // number and spec, so the later join in CommonOutPrintNew links it
                                // to this detail.
                                var validProject = _ListProject1.Where(p => p.KPrintSaleMode.Equals("3") || p.KPrintSaleMode.Equals(kpSaleMode)).Where(p => p.DishNo.Trim().Equals(firstSuitDetailOrderDish.ChDishno.Trim()));
                                if (validProject != null && validProject.Count() > 0)
                                {
                                    foreach (var vp in validProject)
                                    {
                                        // The clone, not vp, is changed and added, and the pool
                                        // entry in _ListProject1 keeps its own DishNo for the
                                        // other dishes matched against it.
                                        CpProjectModel newPro = ClientConfig.Current.CloneSingle(vp);
                                        newPro.DishNo = dish.ChDishno;
                                        newPro.Spec = dish.Dish.VchSpec;
                                        _ListProject.Add(newPro);
                                    }
                                }
                            }
                            else
                            {
                                //有对应的主菜则相当于把菜品分单了
                                var validProject = _ListProject1.Where(p => p.KPrintSaleMode.Equals("3") || p.KPrintSaleMode.Equals(kpSaleMode)).Where(p => p.DishNo.Trim().Equals(mainOrderDish.ChDishno.Trim()));
                                if (validProject != null && validProject.Count() > 0)
                                {
                                    foreach (var vp in validProject)
                                    {
                                        CpProjectModel newPro = ClientConfig.Current.CloneSingle(vp);
                                        newPro.DishNo = dish.ChDishno;
                                        newPro.Spec = dish.Dish.VchSpec;
                                        _ListProject.Add(newPro);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // This branch covers non-suit dishes, and suit details when the style is
                        // not "2". A dish numbered "88888" borrows the projects of the
                        // lowest-IntId detail whose ChSuitno is "88888", and it is skipped when no
                        // such detail exists.
                        if (dish.ChDishno.Trim().Equals("88888"))
                        {
                            OrderDishModel firstSuitDetailOrderDish = null;
                            //因为这个方法已针对明细进行了排序，所以规定套餐明细的第一个明细对应的就是上菜方案，因为明细还会按照时间进一步调序
                            _ListOrderDishes = _ListOrderDishes.OrderBy(d => d.IntId).ToList();
                            for (var i = 0; i < _ListOrderDishes.Count; i++)
                            {
                                OrderDishModel d = _ListOrderDishes[i];
                                if (!string.IsNullOrWhiteSpace(d.ChSuitflag) && d.ChSuitflag.Equals("Y", StringComparison.CurrentCultureIgnoreCase) && !string.IsNullOrWhiteSpace(d.ChSuitno) && d.ChSuitno.Trim() == "88888")
                                {
                                    firstSuitDetailOrderDish = d;
                                    break;
                                }
                            }
                            if (firstSuitDetailOrderDish == null)
                            {
                                continue;
                            }
                            var validProject = _ListProject1.Where(p => p.KPrintSaleMode.Equals("3") || p.KPrintSaleMode.Equals(kpSaleMode)).Where(p => p.DishNo.Trim().Equals(firstSuitDetailOrderDish.ChDishno.Trim()));
                            if (validProject != null && validProject.Count() > 0)
                            {
                                foreach (var vp in validProject)
                                {
                                    CpProjectModel newPro = ClientConfig.Current.CloneSingle(vp);
                                    // DishNo is set back to "88888" so the join in
                                    // CommonOutPrintNew matches the suit header row itself.
                                    newPro.DishNo = "88888";
                                    newPro.Spec = dish.Dish.VchSpec;
                                    _ListProject.Add(newPro);
                                }
                            }
                        }
                        else
                        {
                            Logger.WriteKitchenPrintLogsStep("【出品步骤1.4】");
                            // An ordinary dish uses its own projects, added without cloning; a
                            // dish with no fitting project is skipped and does not print.
                            var validProject = _ListProject1.Where(p => p.KPrintSaleMode.Equals("3") || p.KPrintSaleMode.Equals(kpSaleMode)).Where(p => p.DishNo.Trim().Equals(dish.ChDishno.Trim()));
                            if (validProject == null || validProject.Count() == 0)
                            {
                                Logger.WriteKitchenPrintLogsStep("【出品步骤1.5】");
                                continue;
                            }
                            Logger.WriteKitchenPrintLogsStep("【出品步骤1.6】" + Newtonsoft.Json.JsonConvert.SerializeObject(validProject));
                            foreach (var vp in validProject)
                            {
                                _ListProject.Add(vp);
                            }
                        }
                    }
                }
                // Null entries are dropped before grouping by printer mode.
                List<CpProjectModel> projectList1 = _ListProject.Where(p => p != null)?.ToList();
                // Leading and trailing semicolons are trimmed from DishMemo and from each
                // VchPrintMemo, so ";a;b;" becomes "a;b". These are the order's own dish objects,
                // so Order changes as well.
                _ListOrderDishes.ForEach(d =>
                {
                    if (!string.IsNullOrWhiteSpace(d.DishMemo))
                    {
                        d.DishMemo = d.DishMemo.Trim(';');
                    }
                    if (d.Memo != null && d.Memo.Count > 0)
                    {
                        d.Memo.ToList().ForEach(m =>
                        {
                            if (!string.IsNullOrWhiteSpace(m.VchPrintMemo))
                            {
                                m.VchPrintMemo = m.VchPrintMemo.Trim(';');
                            }
                        });
                    }
                });

                // Each printer mode gets one call, in the order driver "3", serial "1", network
                // "2" and parallel "4". Projects with any other PrinterMode are never printed.
                List<CpProjectModel> projectList = projectList1.Where(x => x.PrinterMode == "3")?.ToList();
                if (projectList != null && projectList.Count > 0)
                {
                    Logger.WriteKitchenPrintLogs($"出品驱动打印：{projectList.Count}");
                    // The full dish list is passed each time, and CommonOutPrintNew picks the
                    // dishes for each project itself.
                    CommonOutPrintNew(projectList, Order, "3", printName, _ListOrderDishes);
                }
                projectList = projectList1.FindAll(x => x.PrinterMode == "1")?.ToList();
                if (projectList != null && projectList.Count > 0)
                {
                    Logger.WriteKitchenPrintLogs($"出品串口打印：{projectList.Count}");
                    CommonOutPrintNew(projectList, Order, "1", printName, _ListOrderDishes);
                }
                projectList = projectList1.FindAll(x => x.PrinterMode == "2")?.ToList();
                if (projectList != null && projectList.Count > 0)
                {
                    Logger.WriteKitchenPrintLogs($"出品网口打印：{projectList.Count}");
                    CommonOutPrintNew(projectList, Order, "2", printName, _ListOrderDishes);
                }
                projectList = projectList1.FindAll(x => x.PrinterMode == "4")?.ToList();
                if (projectList != null && projectList.Count > 0)
                {
                    Logger.WriteKitchenPrintLogs($"出品并口打印：{projectList.Count}");
                    CommonOutPrintNew(projectList, Order, "4", printName, _ListOrderDishes);
                }

            }
            catch (Exception ex)
            {
                Logger.WriteKitchenPrintLogs($"区域出品发生异常！{ex.ToString()}");
            }
        }

        //输出机打印
        private static void CommonOutPrintNew(List<CpProjectModel> listproject,
                                           OrderMasterModel Order
            , string strType, string printName, List<OrderDishModel> _ListOrderDishes)
        {
            //深度拷贝菜品列表 防止本List的引用问题导致修改当前出品菜品的某个属性时其他的OrderDish对象也会产生改变
            byte[] buffer = SerializationHelper.SerializeObjectToBytes(_ListOrderDishes);
            //带出的参数是菜品列表
            List<OrderDishModel> CopyOrderDishes = SerializationHelper.DeserializeObjectFromBytes<List<OrderDishModel>>(buffer);

            // cs holds the printer keys already handled in this call; a project whose key is
            // already in cs is skipped, so each key is printed once.
            ArrayList cs = new ArrayList();
            foreach (CpProjectModel project in listproject)
            {
                // A null Printer1 becomes "" so the key strings join the same way. Only the
                // current project is changed, and later projects with a null Printer1 are changed
                // only when the loop reaches them.
                if (project.Printer1 == null)
                {
                    project.Printer1 = "";
                }
                List<CpProjectModel> listpro = new List<CpProjectModel>();
                string strid = string.Empty;
                if (strType == "3")
                {
                    // In driver mode the key is Printer1 followed by Id, so Printer1 "K1" with Id
                    // 5 gives "K15", and the group holds only projects with that printer and Id.
                    strid = project.Printer1 + project.Id.ToString();
                    if (cs.Contains(strid)) continue;
                    listpro = listproject.FindAll(x => x.PrinterMode == strType && x.Printer1 == project.Printer1 && x.Id == project.Id);
                }
                else
                {
                    strid = strType == "2" ? (project.Printer1 + project.Ipaddress) : (project.Printer1 + project.Port);
                    if (cs.Contains(strid)) continue;
                    // The group is collected by the same key, so every project sharing that key
                    // prints on this pass and later projects with that key are skipped.
                    listpro = listproject.FindAll(x => x.PrinterMode == strType && (strType == "2" ? (x.Printer1 + x.Ipaddress) : (x.Printer1 + x.Port)) == strid);
                }
                Logger.WriteKitchenPrintLogs($"出品开始打印方案:{strid}  相同打印机方案数量：{listpro.Count}");

                // The join runs against the deep copy on trimmed dish numbers. A dish matched by
                // several projects in the group appears once per match, so Distinct removes
                // repeats using OrderDishModel's equality.
                var conditionList1 = (from a in listpro
                                      join b in CopyOrderDishes on a.DishNo.Trim() equals b.ChDishno.Trim()
                                      select b);


                //去重
                conditionList1 = conditionList1.Distinct<OrderDishModel>();

                // The query is lazy, so Count() and each ToList() run the join again; they still
                // return the same copied dish objects each time.
                Logger.WriteKitchenPrintLogs($"出品关联出本次方案打印的菜品：{conditionList1.Count()}");
                string logD = string.Empty;
                conditionList1.ToList().ForEach(x =>
                {
                    //把这个OrderDish重新赋值方案上
                    try
                    {
                        // A matched dish takes FdOutprintFlag from the first project in the group
                        // with the same dish number and an IntId equal to the dish's IntId as
                        // text; without one it keeps its own flag. Exceptions are swallowed so
                        // logging goes on.
                        CpProjectModel lpPro = listpro.FirstOrDefault(a => a.DishNo.Trim() == x.ChDishno.Trim() && a.IntId == x.IntId.ToString());
                        if (lpPro != null)
                        {
                            x.FdOutprintFlag = lpPro.FdOutprintFlag;
                        }
                    }
                    catch { }

                    // The flag changes land on the copied dishes, so they carry into later groups
                    // in this call but never reach the caller's list or Order.
                    logD += $"出品方案:{project.Id} 菜品：{x.ChDishno}[{x.IntId}]\r\n";
                });
                Logger.WriteKitchenPrintLogs($"出品关联出本次方案打印的菜品明细：{logD}");
                //配置文件
                PrinterClient pc = new PrinterClient(ConfigerPrinter.CreatePrinterConfig(project), project.PortPrinter,project);
                try
                {
                    // The key is recorded before printing, so a group whose print throws is not
                    // tried again for a later project with the same key.
                    if (strType == "3")
                    {
                        if (!cs.Contains(project.Printer1 + project.Id.ToString()))
                        {
                            cs.Add(project.Printer1 + project.Id.ToString());
                        }
                    }
                    else
                    {
                        cs.Add(strType == "2" ? (project.Printer1 + project.Ipaddress) : (project.Printer1 + project.Port));
                    }
                    // The group's dishes print with this loop's project as the settings, which is
                    // the first project of the group reached. The other projects in the group only
                    // add dish matches and flags.
                    KitchenProjectSet.CreateTaskManage.GetCommonOutPrint(conditionList1.ToList(), project, Order, printName);


                }
                catch (Exception ex)
                {

                    // The message names Printer1, or the IP address in network mode; after the
                    // message box, the loop moves on to the next project.
                    string _computer = project.Printer1;
                    if (strType == "2")
                    {
                        _computer = project.Ipaddress;
                    }
                    MsgBox.Information("打印机：" + _computer + "出错:" + ex.Message, "");
                }
            }

        }

    }
}
