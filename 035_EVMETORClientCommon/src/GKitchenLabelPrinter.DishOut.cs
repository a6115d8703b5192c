/*
 * Prints an order's dish-out ticket along one of three paths picked from client settings. With
 * EnableMultCdt set, the work goes to DishOutPrintNew. Client types "2" and "3" post the order as
 * JSON to the main POS. Otherwise each dish that is not held is matched to a dish-out project, the
 * projects are split by printer mode, and each mode's list goes to CommonOutPrint, which groups
 * them by printer and sends each group's dishes to
 * KitchenProjectSet.CreateTaskManage.GetCommonOutPrint. The only state shared across calls is the
 * cached ClientConfig.Current.IsDishOutSplitPrint flag.
 */
using Newtonsoft.Json;
using EVMETOR.Core.Utils;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Win;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;


namespace EVMETOR.Client.Common
{
    public static partial class GKitchenLabelPrinter
    {
        public static void DishOutPrint(OrderMasterModel Order, string printName)
        {
            // printName must not be null, because Trim is called on it. An empty or all-whitespace
            // name is replaced by the default ticket title.
            if (string.IsNullOrEmpty(printName.Trim())) printName = "出品单";

            // The system parameter is read only while the cached value is blank, and then stored
            // as "1" or "0" so later calls skip the service. If the service call throws, the value
            // stays blank and the next call tries again.
            if (string.IsNullOrWhiteSpace(ClientConfig.Current.IsDishOutSplitPrint))
            {
                try
                {
                    var iParmService = ServiceProxy.Create<ISysParameterService>();
                    var isOpenConfig = iParmService.GetSysParmsValue("IsDishOutSplitPrint");
                    if (!string.IsNullOrEmpty(isOpenConfig) && isOpenConfig.Equals("1"))
                    {
                        ClientConfig.Current.IsDishOutSplitPrint = "1";
                    }
                    else
                    {
                        ClientConfig.Current.IsDishOutSplitPrint = "0";
                    }
                }
                catch
                {
                }
            }

            // EnableMultCdt is checked before ClientType, so it wins when both would apply.
            if (ClientConfig.Current.EnableMultCdt == true)
            {
                DishOutPrintNew(Order, printName);
            }
            else if (ClientConfig.Current.ClientType == "2" || ClientConfig.Current.ClientType == "3")
            {
                // The title is set on the order so it goes out inside the JSON body, with dates
                // written as "yyyy-MM-dd HH:mm:ss".
                Order.PrintName = printName;
                var timeConverter = new Newtonsoft.Json.Converters.IsoDateTimeConverter();
                timeConverter.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
                var content = JsonConvert.SerializeObject(Order, Formatting.Indented, timeConverter);
                var url = $"http://{ClientConfig.Current.MainPosIp}:{ClientConfig.Current.MainPosPort.ToString()}/MainPosService/TransferDishOutData";
                string ret = string.Empty;
                // The response lands in ret, which this method does not inspect.
                RetrySendKitchenData("2", Order.Billno, content, url, "post", ref ret, 3);
            }
            else
            {
                var c = ServiceProxy.Create<ICpProjectService>();
                var _ListOrderDishes = new List<OrderDishModel>();

                // A name without "#" is replaced by the value from GetBtCpNewName("2") when that
                // value is non-empty. Otherwise it is taken from the first dish's VchComputer text
                // before the first ':'. For example, "Bar1:05" gives "[出]Bar1", while a prefix of
                // "POS机" leaves the name unchanged.
                if (!printName.Contains("#"))
                {
                    var btCpNew = c.GetBtCpNewName("2");
                    if (!string.IsNullOrEmpty(btCpNew))
                    {
                        printName = btCpNew;
                    }
                    else
                    {
                        if (Order.Tables != null && Order.Tables.Count > 0 && Order.Tables[0].OrderDishes != null && Order.Tables[0].OrderDishes.Count > 0)
                        {
                            var firstDish = Order.Tables[0].OrderDishes[0];
                            if (!string.IsNullOrWhiteSpace(firstDish.VchComputer) && firstDish.VchComputer.Contains(":"))
                            {
                                var flalgs = firstDish.VchComputer.Split(':');
                                if (flalgs != null && flalgs.Length > 0)
                                {
                                    if (!string.IsNullOrWhiteSpace(flalgs[0]) && !flalgs[0].Equals("POS机"))
                                    {
                                        printName = $"[出]{flalgs[0]}";
                                    }
                                }
                            }
                        }
                    }
                }
                // The "[出]" prefix is added at most once and never to the fixed names listed here.
                // For example, "Bar1" becomes "[出]Bar1", and "[出]Bar1" stays as it is. Names
                // containing "#" also reach this step.
                if (!string.IsNullOrWhiteSpace(printName) && !printName.Equals("POS机") && !printName.Equals("出品单") && !printName.Contains("[出]") && !printName.Equals("加菜出品"))
                {
                    printName = $"[出]{printName}";
                }
                var listAllProject = c.GetDishOutProject();

                _ListOrderDishes.Clear();
                // Dishes are gathered from every table, and those whose ChHungflag is exactly "Y"
                // are left out. Order.Tables and each table's OrderDishes must be non-null here.
                Order.Tables.ToList().ForEach(x => _ListOrderDishes.AddRange(x.OrderDishes.Where(p=>string.IsNullOrEmpty(p.ChHungflag)||!p.ChHungflag.Equals("Y")).ToList()));

                // Each dish maps to at most one project, and the same project object can appear
                // several times when several dishes share a DishNo.
                List<CpProjectModel> listproject = _ListOrderDishes.Select(o => {
                    // For dish number "lsc99" (trimmed and case-insensitive), the project is found
                    // by matching trimmed series numbers, with null treated as "", and taking the
                    // lowest DishNo. It is cloned so that setting DishNo to "LSC99" and the dish's
                    // spec does not change the shared entry in listAllProject.
                    if (o.ChDishno.Trim().ToLower().Equals("lsc99"))
                    {
                        try
                        {
                            var lscinfo = listAllProject.Where(p => (p.SeriesNo == null ? "" : p.SeriesNo.Trim()).Equals(o.LscSeriesNo == null ? "" : o.LscSeriesNo.Trim())).OrderBy(p => p.DishNo).FirstOrDefault();
                            if (lscinfo != null && !string.IsNullOrEmpty(lscinfo.DishNo))
                            {
                                var newLsc = ClientConfig.Current.CloneSingle<CpProjectModel>(lscinfo);
                                newLsc.DishNo = "LSC99";
                                newLsc.Spec = o.Dish.VchSpec;
                                return newLsc;
                            }
                            else
                                return null;
                        }
                        catch (Exception exLSC)
                        {
                            // A failure here is logged and that dish gets no project, so it is not
                            // printed.
                            Logger.LogSystem("【sc出品】出品单打印异常！" + exLSC.ToString());
                            return null;
                        }
                    }
                    else
                        return listAllProject.Where(p => p.DishNo.Trim().Equals(o.ChDishno.Trim())).FirstOrDefault();
                }).ToList();

                // Leading and trailing semicolons are trimmed in place on the order's own dish
                // objects, for example ";no ice;" becomes "no ice". This runs before
                // CommonOutPrint copies the list, so the copies carry the trimmed text.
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

                // Dishes that matched no project drop out here.
                listproject = listproject.Where(p => p != null).ToList();

                // Modes are handled in the order 3, 1, 2, 4. Projects with any other PrinterMode
                // are never printed. Each call receives the full dish list and matches dishes by
                // DishNo itself.
                var _projectCDJ = listproject.Where(x => x.PrinterMode == "3").ToList();
                if (_projectCDJ != null && _projectCDJ.Count > 0)
                {
                    CommonOutPrint(_projectCDJ, Order, "3", printName, _ListOrderDishes);
                }
                var _projectLPT = listproject.FindAll(x => x.PrinterMode == "1").ToList();
                if (_projectLPT != null && _projectLPT.Count > 0)
                {
                    CommonOutPrint(_projectLPT, Order, "1", printName, _ListOrderDishes);
                }
                var _projectLAN = listproject.FindAll(x => x.PrinterMode == "2").ToList();
                if (_projectLAN != null && _projectLAN.Count > 0)
                {
                    CommonOutPrint(_projectLAN, Order, "2", printName, _ListOrderDishes);
                }
                var _projectUSB = listproject.FindAll(x => x.PrinterMode == "4").ToList();
                if (_projectUSB != null && _projectUSB.Count > 0)
                {
                    CommonOutPrint(_projectUSB, Order, "4", printName, _ListOrderDishes);
                }
            }
        }

        private static void CommonOutPrint(List<CpProjectModel> listproject, OrderMasterModel Order, string strType, string printName, List<OrderDishModel> _ListOrderDishes)
        {
            // 菜品列表重新序列化得到新的对象，避免修改原有菜品信息
            byte[] dishListBytes = SerializationHelper.SerializeObjectToBytes(_ListOrderDishes);
            // One copy serves every project in this call, so FdOutprintFlag values set in one pass
            // stay on the shared copies for later passes unless they are overwritten.
            List<OrderDishModel> dishListBytes1 = SerializationHelper.DeserializeObjectFromBytes<List<OrderDishModel>>(dishListBytes);


            // Holds the keys of printer groups already sent during this call only, so a printer is
            // not sent the same project twice.
            var _AddPrintNames=new ArrayList();
            foreach (CpProjectModel project in listproject)
            {
                #region 端口
                // Null Printer1 is normalised to "" so that the concatenated keys and the group
                // comparisons below match consistently.
                if (project.Printer1 == null)
                    project.Printer1 = "";

                var listpro = new List<CpProjectModel>();

                if (strType == "3")
                {
                    // Mode "3" keys on Printer1 plus Id, so each distinct project record prints on
                    // its own. Repeated entries of the same record, which come from several dishes
                    // with one DishNo, are skipped.
                    if (_AddPrintNames.Contains(project.Printer1 + project.Id.ToString()))
                    {
                        continue;
                    }

                    listpro = listproject.FindAll(new Predicate<CpProjectModel>(delegate (CpProjectModel x) { return x.PrinterMode == strType && x.Printer1 == project.Printer1 && x.Id == project.Id; }));
                }
                else
                {
                    // Network printers (mode 2) are grouped by Printer1 plus IP address, the other
                    // modes by Printer1 plus port, each with the project name; a key already in
                    // _AddPrintNames means that printer's tickets for that project were already sent in this call.
                    if (_AddPrintNames.Contains((strType == "2" ? (project.Printer1 + project.Ipaddress) : (project.Printer1 + project.Port)) + project.ProjectName))
                    {
                        continue;
                    }

                    // For non-"3" modes every project on the same printer goes into one group,
                    // each pass prints the dishes of one project name, and later projects with that
                    // name on that printer are skipped by the key check.
                    listpro = listproject.FindAll(new Predicate<CpProjectModel>(delegate (CpProjectModel x) { return x.PrinterMode == strType && (strType == "2" ? (x.Printer1 + x.Ipaddress) : (x.Printer1 + x.Port)) == (strType == "2" ? (project.Printer1 + project.Ipaddress) : (project.Printer1 + project.Port)); }));
                }
                #endregion

                // Group entries are joined to the copied dishes on trimmed dish number and kept
                // only for the current project name. A dish joined through several entries appears
                // more than once, and Distinct, using OrderDishModel's equality, removes the
                // repeats.
                var query = from a in listpro
                            join b in dishListBytes1 on a.DishNo.Trim() equals b.ChDishno.Trim()
                            where a.ProjectName == project.ProjectName //共同打印 或 单项目菜品打印
                            select b;
                query = query.Distinct();//打印多个相同打印机  项目 
                query.ToList().ForEach(x =>
                {
                    try
                    {
                        // The flag is copied from the first group entry with the same dish number
                        // whose IntId equals the dish's IntId as text. Any exception is swallowed
                        // and leaves that dish's flag unchanged.
                        CpProjectModel matchproject = listpro.FirstOrDefault(a => (a.DishNo.Trim() == x.ChDishno.Trim()) && (a.IntId == x.IntId.ToString()));
                        if (matchproject != null)
                        {
                            x.FdOutprintFlag = matchproject.FdOutprintFlag;
                        }
                    }
                    catch { 
                    
                    }
                });

                PrinterClient customerPrinter = new PrinterClient(KitchenPrintClass.ConfigerPrinter.CreatePrinterConfig(project), project.PortPrinter, project);

                try
                {
                    // The key is recorded before printing, so a group that fails is still marked
                    // as sent and is not tried again in this call.
                    if (strType == "3")
                    {
                        if (!_AddPrintNames.Contains(project.Printer1 + project.Id.ToString()))
                        {
                            _AddPrintNames.Add(project.Printer1 + project.Id.ToString());
                        }
                    }
                    else
                    {
                        _AddPrintNames.Add((strType == "2" ? (project.Printer1 + project.Ipaddress) : (project.Printer1 + project.Port)) + project.ProjectName);
                    }

                    // query is enumerated again here over the same copied objects, so the flags
                    // set above are included.
                    KitchenProjectSet.CreateTaskManage.GetCommonOutPrint(query.ToList(), project, Order, printName);
                }
                catch (Exception ex)
                {
                    // Mode "2" reports the IP address instead of Printer1. After the message box,
                    // the loop goes on with the next project.
                    string printerName = project.Printer1;
                    if (strType == "2")
                    {
                        printerName = project.Ipaddress;
                    }
                    MsgBox.Information("打印机：" + printerName + "出错:" + ex.Message, "");
                }
            }
        }


    }
}
