/*
 * Exposes the mobile shop's stock documents as calls that return APIResult: requisitions,
 * receipts, stocktakes, price adjustments, stock-out and stock-in vouchers, direct orders,
 * purchase requests and return sheets. The constructor builds one proxy per middleware service.
 * Each method reads branch numbers from ClientConfig.Current, calls a proxy and copies the result
 * into anonymous objects or request-shaped models placed in APIResult.Data. When given a sheet
 * number, the save methods first load the stored sheet and refuse one already audited; they then
 * build or update a model from the request, save it through a ref parameter and write a system
 * log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using EVMETOR.Core;
using EVMETOR.Client.Common.Business;
using EVMETOR.Client.Common;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.Reports;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.Stm;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Services.Reports;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Middleware.Services.Stm;
using EVMETOR.Middleware.Models.BaseData;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace EVMETOR.MobileShop.Service
{
    /// <summary>
    /// Holds no sheet data between calls, so every method reloads what it needs from the
    /// middleware. The shared state it relies on lives elsewhere: ClientConfig.Current supplies
    /// branch numbers, the server address and the material cache, and
    /// Singleton&lt;OperatorModel&gt; supplies the logged-in operator id used in logs and some
    /// saves.
    /// </summary>
    public class StockServices : IStockServices, IBaseBusiness
    {
        /// <summary>
        /// Each field holds a proxy for one middleware service interface. They are created once in
        /// the constructor through ServiceProxy.Create and then shared by every method of the
        /// instance.
        /// </summary>
        private Middleware.Services.BaseData.IMaterialService _materialService;
        private Middleware.Services.Stm.IChainMasterService _chainService;
        private Middleware.Services.Stm.IPdMasterService _pdService;
        private Middleware.Services.Reports.IRptQueryService _rptService;
        private Middleware.Services.Stm.IVoucherMasterService _voucherService;
        private Middleware.Services.Sys.IOperatorService _operatorService;
        private Middleware.Services.Stm.ITSysDeptService _deptService;
        private Middleware.Services.Stm.IBranchProviderService _proService;
        private EVMETOR.Middleware.Services.Stm.IVoucherPurMasterService _voucherPurMasterService;
        private Middleware.Services.BaseData.IDishService _dishService;
        /// <summary>
        /// The constructor does not set this field. GetSHDetail assigns a new proxy to it on each
        /// call before reading default warehouses, so other methods cannot count on it being set.
        /// </summary>
        private Middleware.Services.Stm.ITSysDeptService _tSysDeprService;

        public StockServices()
        {
            // The server address is read from ClientConfig.Current once per proxy, here at
            // construction.
            _materialService = Middleware.ServiceProxy.Create<Middleware.Services.BaseData.IMaterialService>(ClientConfig.Current.ServerAddress);
            _chainService = Middleware.ServiceProxy.Create<Middleware.Services.Stm.IChainMasterService>(ClientConfig.Current.ServerAddress);
            _pdService = Middleware.ServiceProxy.Create<Middleware.Services.Stm.IPdMasterService>(ClientConfig.Current.ServerAddress);
            _rptService = Middleware.ServiceProxy.Create<Middleware.Services.Reports.IRptQueryService>(ClientConfig.Current.ServerAddress);
            _voucherService = Middleware.ServiceProxy.Create<Middleware.Services.Stm.IVoucherMasterService>(ClientConfig.Current.ServerAddress);
            _operatorService = Middleware.ServiceProxy.Create<Middleware.Services.Sys.IOperatorService>(ClientConfig.Current.ServerAddress);
            // Uses the overload with no address argument, unlike the proxies around it. Which
            // server it reaches is decided inside ServiceProxy; GetSHDetail uses the same
            // overload.
            _deptService = Middleware.ServiceProxy.Create<Middleware.Services.Stm.ITSysDeptService>();
            _proService = Middleware.ServiceProxy.Create<Middleware.Services.Stm.IBranchProviderService>(ClientConfig.Current.ServerAddress);
            _voucherPurMasterService = Middleware.ServiceProxy.Create<Middleware.Services.Stm.IVoucherPurMasterService>(ClientConfig.Current.ServerAddress);
            _dishService = Middleware.ServiceProxy.Create<Middleware.Services.BaseData.IDishService>(ClientConfig.Current.ServerAddress);
        }

        #region 要货单
        /// <summary>
        /// Saves a requisition sheet from the mobile request. For an existing number, the stored
        /// sheet is loaded so that an audited or voided sheet can be refused, and so that stored
        /// line memos and the operation date can be carried into the rebuilt model. The request
        /// supplies the materials, quantities, memo, operator and requested date. The service
        /// receives a brand-new ChainMasterModel rather than the loaded one, so stored fields not
        /// copied here are not sent back.
        /// </summary>
        public APIResult SaveYHsheet(YhMaster data)
        {
            // The result starts with default State and Msg; each exit path below sets what it
            // needs.
            APIResult result = new APIResult();
            // Blank default for new sheets. With no SheetNo the lookup is skipped, and the later
            // reads of modelSelect.Details and modelSelect.Operdate use this empty model.
            ChainMasterModel modelSelect = new ChainMasterModel();
            if (!string.IsNullOrEmpty(data.SheetNo))
            {
                // The lookup is keyed by the owner branch's ChBranchno, while the details and
                // master saved below use ClientConfig.Current.BranchNo.
                modelSelect = _chainService.GetChainSheetByNo(ClientConfig.Current.OwnerBranch.ChBranchno, data.SheetNo);
                if (modelSelect != null)
                {
                    // When IsTrue reports the stored State as true, the sheet counts as audited.
                    // Such a sheet must not be overwritten, so the save stops here with State
                    // false.
                    if (modelSelect.State.IsTrue())
                    {
                        result.State = false;
                        result.Msg = "此单据已审核,不能保存!";
                        return result;
                    }
                    // "O", compared case-insensitively, marks a voided sheet. The method returns
                    // at once with the voided message and nothing is saved.
                    if (modelSelect.State.Equals("O", StringComparison.CurrentCultureIgnoreCase))
                    {
                        result.Msg = "此单据已作废,不能保存!";
                        return result;
                    }
                }
            }
            // A fresh model is filled from the request instead of editing modelSelect, so only the
            // fields assigned below reach the service.
            var model = new ChainMasterModel();
            model.SheetNo = data.SheetNo;
            // Rebuilds each line from the request. The applied quantity Apply becomes
            // DistributionQty, Inventory and Id are copied, and the sheet number comes from the
            // master request rather than the line.
            data.Details.ToList().ForEach(s =>
            {
                // Finds the stored line with the same material number so its DetailMemo survives,
                // because the mobile request does not carry memos. With duplicate materials in the
                // stored sheet the first match wins; a material new to the sheet gets no memo.
                ChainDetailModel oldRow = modelSelect.Details.Where(a => a.MaterialNo == s.MaterialNo).FirstOrDefault();
                var item = new ChainDetailModel();
                item.SheetNo = data.SheetNo;
                // Lines and master are stamped with ClientConfig.Current.BranchNo, the current
                // branch, not the owner branch used for lookups.
                item.BranchNo = ClientConfig.Current.BranchNo;
                item.MaterialNo = s.MaterialNo;
                item.Id = s.Id;
                item.Inventory = s.Inventory;
                item.DistributionQty = s.Apply;
                if (oldRow != null)
                {
                    item.DetailMemo = oldRow.DetailMemo;
                }
                model.Details.Add(item);
            });
            model.BranchNo = ClientConfig.Current.BranchNo;
            // Type "Y" and Target "0000" are fixed literals for requisitions. SavePriceAdjustSheet
            // uses the same ChainMasterModel with "G" and the owner branch number instead.
            model.Type = "Y";
            model.Target = "0000";
           
            //验证
            var strMsg = string.Empty;
            // Fills the material cache lazily; SaveCKSheet, SaveRKSheet and SaveVoucherPurSheet
            // share it. Once set, it is reused by every later save until something clears it, so
            // materials added on the server afterwards are not seen by these checks.
            if (ClientConfig.Current.existsMaterial == null)
            {
                ClientConfig.Current.existsMaterial = _materialService.GetExistsMaterial();
            }
            int i = 1, firstRow = -1;
            foreach (var row in model.Details)
            {
                string materialNo = Convert.ToString(row.MaterialNo);
                var infos = ClientConfig.Current.existsMaterial.Where(a => a.MaterialNo == row.MaterialNo.Trim()).ToList();
                if (infos == null || infos.Count <= 0)
                {
                    strMsg += string.Format("(第{1}行)原料编号：{0},", materialNo, i);
                    if (firstRow == -1)
                    {
                        firstRow = i;
                    }
                }
                i++;
            }
            // The operator named in the request is stored on the sheet. The log further down takes
            // its id from Singleton<OperatorModel> instead.
            model.OperId = data.OperId;
            model.Principal = "0000";
            // The requested day comes from YhDate and the clock time from now. A date-only YhDate
            // plus the current time gives a ValidDate on the chosen day at the moment of saving;
            // with no YhDate, the current time is used directly.
            var dateTime = DateTime.Now;
            string time = dateTime.ToString("HH: mm:ss");
            model.ValidDate = string.IsNullOrEmpty(data.YhDate)? DateTime.Now : Convert.ToDateTime(data.YhDate + " " + time);
            // Keeps the stored creation time for an existing sheet. For a new sheet this is
            // whatever a fresh ChainMasterModel holds, and the service decides the final value.
            model.Operdate = modelSelect.Operdate;
            model.Memo = data.Memo;
            // The model is passed by ref, so anything the service writes back, such as an assigned
            // sheet number, is what the log call below reads from model.SheetNo.
            bool isOk = _chainService.SaveItemRequiredSheet(ref model);
            if (isOk)
            {
                result.State = true;
                result.Msg = "保存成功!";
            }
            else
            {
                result.State = false;
                result.Msg = "保存失败!";
                return result;
            }
            if (isOk)
            {
                // The log takes the operator from Singleton<OperatorModel>, not from data.OperId,
                // so it records the logged-in operator even when the request names another one.
                CommonService.SaveSystemLog("系统管理日志", "保存", "要货单：" + model.SheetNo, "要货单", model.SheetNo, Singleton<OperatorModel>.Instance.VchOperID, Singleton<OperatorModel>.Instance.VchOperID);
            }
            return result;
        }

        /// <summary>
        /// Lists requisitions of the owner branch from two months before now up to now, in every
        /// status, newest Operdate first. Dates are turned into display strings so the client
        /// receives no DateTime values.
        /// </summary>
        public APIResult GetYHsheet()
        {
            APIResult result = new APIResult();
            var querymodel = new SheetQueryModel()
            {
                BeginDate = DateTime.Now.AddMonths(-2),
                EndDate = DateTime.Now,
                SheetStatus = SheetStatus.全部,
                BranchNo = ClientConfig.Current.OwnerBranch.ChBranchno
            };
            // The window and the status filter are applied by the chain service; only ordering and
            // formatting happen here.
            var modelChainMaster = _chainService.QueryChainSheet(querymodel);

            // Sorting happens on the client side of the service call. An empty ChainList yields an
            // empty Data list with State true.
            var list = modelChainMaster.ChainList.OrderByDescending(s => s.Operdate);
            List<object> listData = new List<object>();
            if (list != null)
            {
                list.ToList().ForEach(s =>
                {
                    // AuditDate is null for unaudited sheets and becomes an empty string. Other
                    // times are formatted to the minute, and ValidDate to the day.
                    var item = new
                    {
                        SheetNo = s.SheetNo,
                        StatusText = s.StatusText,
                        Operdate = s.Operdate.ToString("yyyy-MM-dd HH:mm"),
                        AuditDate = s.AuditDate == null ? "" : Convert.ToDateTime(s.AuditDate).ToString("yyyy-MM-dd HH:mm"),
                        AuditName = s.AuditorName,
                        Memo = s.Memo,
                        ValidDate = s.ValidDate.ToString("yyyy-MM-dd")
                    };
                    listData.Add(item);

                });
            }
            result.Data = listData;
            result.State = true; 
            return result;
        }

        /// <summary>
        /// Returns the lines of one requisition of the owner branch as plain objects with names,
        /// units, reference price, inventory and requested quantity. Master fields such as memo or
        /// status are not included.
        /// </summary>
        public APIResult GetYHsheetDetail(string SheetNo)
        {
            APIResult result = new APIResult();
            var modelChainMaster = _chainService.GetChainSheetByNo(ClientConfig.Current.OwnerBranch.ChBranchno, SheetNo);
            List<object> listData = new List<object>();
            modelChainMaster.Details.ToList().ForEach(s =>
            {
                var item = new
                {
                    MaterialNo = s.MaterialNo,
                    MaterialName = s.MaterialName,
                    StockUnitName = s.StockUnitName,
                    DistributionUnitName = s.DistributionUnitName,
                    ConsultPrice = s.ConsultPrice,
                    Inventory = s.Inventory,
                    DistributionQty = s.DistributionQty
                };
                listData.Add(item);

            });
            result.Data = listData;
            result.State = true;
            return result;
        }

        /// <summary>
        /// Approves a requisition. The branchNo argument is not read; the owner branch from
        /// ClientConfig.Current is passed instead. Success needs a true return and an empty
        /// message, so if the service approves but also reports text through strMsg, the result
        /// shows failure with that text.
        /// </summary>
        public APIResult AuthYHSheet(string branchNo, string sheetNo,string operId)
        {
            var result = new APIResult();
            var strMsg = string.Empty;
            var isOk = _chainService.ApproveChainSheet(ClientConfig.Current.OwnerBranch.ChBranchno, sheetNo, operId, ref strMsg);
            if (isOk && string.IsNullOrEmpty(strMsg))
            {
                result.State = true;
            }
            else
            {
                result.Msg = strMsg;
                result.State = false;
            }
            return result;
        }


        /// <summary>
        /// Voids a requisition through the chain service with the owner branch. branchNo is not
        /// read, and the service's message is passed back in Msg.
        /// </summary>
        public APIResult CancelYHSheet(string branchNo, string sheetNo, string operId)
        {
            var result = new APIResult();
            var strMsg = string.Empty;
            var isOk = _chainService.CancelChainSheet(ClientConfig.Current.OwnerBranch.ChBranchno, sheetNo, operId, ref strMsg);
            if (isOk && string.IsNullOrEmpty(strMsg))
            {
                result.State = true;
            }
            else
            {
                result.Msg = strMsg;
                result.State = true;
            }
            return result;
        }

        #endregion


        #region 出库、入库、调拨单
        /// <summary>
        /// Builds the receiving screen's two lists in one result. F holds the sheets that
        /// QueryDisSheets returns for the owner branch; M holds the distribution sheets operated
        /// from the start of seven days ago to the end of today. Both lists are sorted newest
        /// first. The branchNo argument is not read.
        /// </summary>
        public APIResult GetSHsheet(string branchNo)
        {
            APIResult result = new APIResult();
            #region 已参考win客户端的

            // QueryDisSheets takes only the branch number, so the F list has no date window;
            // whatever the service returns is listed.
            var listReceipt = _chainService.QueryDisSheets(ClientConfig.Current.OwnerBranch.ChBranchno);
              
            var list = listReceipt.OrderByDescending(s => s.Operdate);
            List<object> listData = new List<object>();
            List<object> listDataM = new List<object>();
            if (list != null)
            {
                list.ToList().ForEach(s =>
                {
                    // QueryDisSheets rows carry no status here. Each one is shown as not yet
                    // received with State "N", and its ChType is trimmed for the client.
                    var item = new
                    {
                        SheetTypeText = s.SheetTypeText,
                        SheetNo = s.SheetNo,
                        Operdate = s.Operdate.ToString("yyyy-MM-dd HH:mm"),
                        StatusText = "未收货",
                        State = "N",
                        Memo = s.Memo,
                        AuditDate = s.AuditDate == null ? "" : Convert.ToDateTime(s.AuditDate).ToString("yyyy-MM-dd HH:mm"),
                        AuditorName = s.CheckerName,
                        ProviderName = s.ProviderName,
                        ChType = s.ChType.Trim()
                    };
                    listData.Add(item);

                });
            }
            //直购入库单
            var queryModel = new SheetQueryModel();
            // The window covers whole days. Formatting with a literal time part and parsing back
            // moves the start to midnight and the end to 23:59:59, so a call at any hour covers
            // today plus the seven days before it.
            var dNow = DateTime.Now;
            var d = dNow.AddDays(-7);
            var strBeginDate = d.ToString("yyyy-MM-dd" + " 00:00:00");
            var strEndDate = DateTime.Now.ToString("yyyy-MM-dd" + " 23:59:59");
            queryModel.BeginDate = Convert.ToDateTime(strBeginDate);
            queryModel.EndDate = Convert.ToDateTime(strEndDate);
            queryModel.BranchNo = ClientConfig.Current.OwnerBranch.ChBranchno;
            // Distribution sheets come from a separate chain-service query that takes the whole
            // SheetQueryModel, including the date window built above.
            var modelChainMasterP = _chainService.QueryDistributionSheets(queryModel);
            var directSheets = modelChainMasterP.OrderByDescending(s => s.Operdate);
            if (directSheets != null)
            {
                directSheets.ToList().ForEach(s =>
                {
                    // Unlike the F rows, these keep the sheet's own State, VoucherNo and
                    // ProcessText, and they expose Type rather than ChType.
                    var item = new
                    {
                        SheetTypeText = s.SheetTypeText,
                        SheetNo = s.SheetNo,
                        VoucherNo = s.VoucherNo,
                        Operdate = s.Operdate.ToString("yyyy-MM-dd HH:mm"),
                        ProcessText = s.ProcessText,
                        State = s.State,
                        Memo = s.Memo,
                        AuditDate = s.AuditDate == null ? "" : Convert.ToDateTime(s.AuditDate).ToString("yyyy-MM-dd HH:mm"),
                        AuditorName = s.AuditorName,
                        ProviderName = s.ProviderName,
                        Type = s.Type.Trim()
                    };
                    listDataM.Add(item);

                });
            }

            // The client reads the two lists from the F and M properties of Data.
            result.Data = new
            {
                F = listData,
                M = listDataM
            };
            #endregion

            result.State = true;
            return result;
        }

        /// <summary>
        /// Returns the lines of a receipt document, choosing the source by a letter in the sheet
        /// number. "M" reads a chain distribution sheet; "F" and "I" read a stock-in voucher
        /// through the same call but expose different fields. The checks run in that order, so a
        /// number containing both "M" and "F" takes the M path. A number with none of the letters
        /// gets State true and no Data. branchNo is not read.
        /// </summary>
        public APIResult GetSHDetail(string branchNo, string sheetNo)
        {
            APIResult result = new APIResult();
            if (sheetNo.Contains("M"))
            {
                var model = _chainService.GetChainSheetByNo(ClientConfig.Current.OwnerBranch.ChBranchno, sheetNo);

                // A fresh ITSysDeptService proxy is created on every call. DefaultWarehouseGet
                // supplies the default warehouse for each material, matched below on trimmed
                // material numbers.
                _tSysDeprService = Middleware.ServiceProxy.Create<ITSysDeptService>();
                var store1 = _tSysDeprService.DefaultWarehouseGet();
                if (model.Details != null)
                {
                    // For a sheet with State "Y" and Process "1", the pair AuthShSheet reports as
                    // not yet saved, each line is prefilled. TransDeptNo gets the material's
                    // default warehouse, or "00" when none is listed, and Already is set to the
                    // dispatched quantity so the receiver starts from a full delivery. Other
                    // sheets keep their saved values; only a blank TransDeptNo becomes "00".
                    if (model != null && model.State.Equals("Y") && model.Process.Equals("1"))
                    {
                        foreach (var item in model.Details)
                        {
                            // When several default-warehouse entries exist for one material, the
                            // first one decides.
                            var modelstore = store1.Where(a=>a.materialNO.Trim() == item.MaterialNo.Trim()).FirstOrDefault();
                            if (modelstore != null)
                            {
                                item.TransDeptNo = modelstore.Deptno;
                            }
                            else
                            {
                                item.TransDeptNo = "00";
                            }
                            // Prefilling Already makes a sheet that is saved unchanged record the
                            // whole dispatched quantity as received.
                            item.Already = item.DistributionQty;
                        }
                    }
                    else
                    {
                        foreach (var item in model.Details)
                        {
                            if (item.TransDeptNo == null || item.TransDeptNo == "")
                            {
                                item.TransDeptNo = "00";
                            }
                        }
                    }
                }

                var list = model.Details.ToList();
                List<object> listData = new List<object>();
                list.ToList().ForEach(s =>
                {
                    // Qty is sent as 0 for the client to fill. DifferenceQty and Amount are the
                    // stored values.
                    var item = new
                    {
                        MaterialNo = s.MaterialNo,
                        MaterialName = s.MaterialName,
                        DistributionUnitName = s.DistributionUnitName,
                        StockPrice = s.StockPrice,
                        DistributionQty = s.DistributionQty,
                        Already = s.Already,
                        DifferenceQty = s.DifferenceQty,
                        Qty = 0,
                        Amount = s.Amount,
                        TransDeptNo = s.TransDeptNo
                    };
                    listData.Add(item);

                });

                // On chain sheets the memo comes from Memo1, the field SaveShSheet writes the
                // receiving memo to.
                result.Data = new
                {
                    Memo = model.Memo1,
                    StatesState = model.StatusText,
                    Details = listData
                };
                result.State = true;

                return result;
            }
            else if (sheetNo.Contains("F"))
            {
                // F path: a stock-in voucher looked up by stock number. Its lines expose
                // PriceStock and the stored transfer department.
                var model = _voucherService.GetVoucherStockInSheetByStockNo(sheetNo, ClientConfig.Current.OwnerBranch.ChBranchno);
                var list = model.Details.ToList();
                List<object> listData = new List<object>();
                list.ToList().ForEach(s =>
                {
                    var item = new
                    {
                        Materialno = s.Materialno,
                        MaterialName = s.MaterialName,
                        MaterialStockUnitName = s.MaterialStockUnitName,
                        PriceStock = s.PriceStock,
                        NumStock = s.NumStock,
                        NumFetch = s.NumFetch,
                        Qty = 0,
                        Amount = s.Amount,
                        TransDeptNo = s.TransDeptno
                    };
                    listData.Add(item);

                });

                result.Data = new
                {
                    Memo = model.Memo,
                    StatesState = model.StatusText,
                    Details = listData
                };
                result.State = true;

                return result;
            }
            else if (sheetNo.Contains("I"))
            {
                var model = _voucherService.GetVoucherStockInSheetByStockNo(sheetNo, ClientConfig.Current.OwnerBranch.ChBranchno);
                var list = model.Details.ToList();
                List<object> listData = new List<object>();
                list.ToList().ForEach(s =>
                {
                    var item = new
                    {
                        Materialno = s.Materialno,
                        MaterialName = s.MaterialName,
                        MaterialStockUnitName = s.MaterialStockUnitName,
                        Price = s.Price,
                        NumStock = s.NumStock,
                        NumFetch = s.NumFetch,
                        Qty = 0,
                        Amount = s.Amount,
                    };
                    listData.Add(item);

                });

                result.Data = new
                {
                    Memo = model.Memo,
                    StatesState = model.StatusText,
                    Details = listData
                };
                result.State = true;

                return result;
            }
            // Reached only when the number contains none of the three letters. The client gets
            // success with no Data.
            result.State = true;
            return result;
        }

        /// <summary>
        /// Saves received quantities. For a number containing "M", the stored chain distribution
        /// sheet is updated in place and saved with SaveDistributionSheet; any other number is
        /// treated as a stock-in voucher and saved with SaveVoucherStochOutSheet. In both paths,
        /// request lines are matched to stored lines by material number, and only matched lines
        /// change. A null Deptno on a request line is replaced by "00" on the request object itself
        /// before being copied.
        /// </summary>
        public APIResult SaveShSheet(ShMaster data)
        {
            var result = new APIResult();
            
            if (data.SheetNo.Contains("M"))
            {
                var modelstatus = _chainService.GetChainSheetByNo(ClientConfig.Current.OwnerBranch.ChBranchno, data.SheetNo);
                // An unknown M number stops here with State false before any line is touched.
                if (modelstatus == null)
                {
                    result.State = false;
                    result.Msg = "单据不存在!";
                    return result;
                }
                // State "N" with Process "1" counts as audited here and blocks the save.
                // AuthShSheet describes the same pair as reverse-audited.
                if (("N".Equals(modelstatus.State)) && ("1".Equals(modelstatus.Process)))
                {
                    result.State = false;
                    result.Msg = "此单据已审核,不能保存!";
                    return result;
                }
                // The receiving memo goes to Memo1, leaving the sheet's original Memo unchanged.
                modelstatus.Memo1 = data.Memo;
                // Every stored line whose material equals the request line's is updated, so a
                // material that appears twice in the stored sheet gets the same checked quantity
                // and department on both lines. Amount is the stored Price times CheckNum: Price
                // 4.5 and CheckNum 2 give 9.
                data.Details.ToList().ForEach(s =>
                {
                    modelstatus.Details.ToList().ForEach(k =>
                    {
                        if (k.MaterialNo.Equals(s.Materialno))
                        {
                            k.Already = s.CheckNum;
                            k.Amount = Convert.ToDecimal((k.Price) * s.CheckNum);
                            if (s.Deptno == null)
                            {
                                s.Deptno = "00";
                            }
                            k.TransDeptNo = s.Deptno; 
                        }
                    });
                });

                // Num is recalculated for every stored line, matched or not, as Already times
                // UnitRate. Already 3 with UnitRate 12 gives Num 36.
                modelstatus.Details.ToList().ForEach(x =>
                {
                    x.Num = x.Already * x.UnitRate;
                });
                // The requesting operator is recorded as Principal1 on the chain sheet.
                modelstatus.Principal1 = data.OperId;
                var isOk = _chainService.SaveDistributionSheet(ref modelstatus);
                if (isOk)
                {
                    result.State = true;
                    result.Msg = "保存成功!";
                }
                else
                {
                    result.State = false;
                    result.Msg = "保存失败!";
                    return result;
                }
                if (isOk)
                {
                    CommonService.SaveSystemLog("系统管理日志", "保存", "出库单：" + data.SheetNo, "出库单", data.SheetNo, Singleton<OperatorModel>.Instance.VchOperID, Singleton<OperatorModel>.Instance.VchOperID);
                }
                return result;
            }
            else
            {
                // Voucher path. The stored state is checked with GetStockInState: "N" counts as
                // audited and "O" as voided, and either one stops the save. With no sheet number
                // the check is skipped.
                if (!string.IsNullOrEmpty(data.SheetNo))
                {
                    var status = _voucherService.GetStockInState(data.SheetNo, ClientConfig.Current.OwnerBranch.ChBranchno);
                    if (status != null)
                    {
                        if ("N".Equals(status))
                        {
                            result.State = false;
                            result.Msg = "此单据已审核,不能保存!";
                            return result;
                        }
                    }
                    if ("O".Equals(status))
                    {
                        result.Msg = "此单据已作废,不能保存!";
                        return result;
                    }

                }
                // Loads the full voucher and merges into it instead of building a new model, so
                // stored fields not touched below go back to the service unchanged.
                var model = _voucherService.GetVoucherStockInSheetByStockNo(data.SheetNo, ClientConfig.Current.OwnerBranch.ChBranchno);
                data.Details.ToList().ForEach(s =>
                {
                    model.Details.ToList().ForEach(k =>
                    {
                        if (k.Materialno.Equals(s.Materialno))
                        {
                            k.NumFetch = s.CheckNum;
                            // Amount here uses the request line's Price, not the stored one: Price
                            // 6 with CheckNum 3 gives 18.
                            k.Amount = Convert.ToDecimal(s.Price * s.CheckNum);
                            if(s.Deptno == null)
                            {
                                s.Deptno = "00";
                            }
                            k.TransDeptno = s.Deptno;
                        }
                    });
                });

                // Branch and operator fields are overwritten with the current branch and the
                // request operator before saving.
                model.Branchno = ClientConfig.Current.BranchNo;
                model.Brno = ClientConfig.Current.BranchNo;
                model.OperID = data.OperId;
                model.Principal = data.OperId;

                // If the voucher's stock number finds a stored enter order, that order's Applicant
                // becomes Stocker; otherwise Stocker keeps its stored value.
                var orderModel = _voucherPurMasterService.GetVoucherEnterOrderByNo(model.Stockno, ClientConfig.Current.OwnerBranch.ChBranchno);
                if (orderModel != null)
                {
                    model.Stocker = orderModel.Applicant;
                }
                // The sheet total is the sum of all line amounts, including stored lines that were
                // not in the request: lines of 9 and 18 give 27.
                model.Sheetamt = model.Details.Sum(x => x.Amount);
                // Operdate is reset to the time of this save, unlike the chain path, which keeps
                // the stored value.
                model.Operdate = DateTime.Now;
                model.Memo = data.Memo;
                var isOk = _voucherService.SaveVoucherStochOutSheet(ref model);
                if (isOk)
                {
                    result.State = true;
                    result.Msg = "保存成功!";
                }
                else
                {
                    result.State = false;
                    result.Msg = "保存失败!";
                    return result;
                }
                if (isOk)
                {
                    CommonService.SaveSystemLog("系统管理日志", "保存", "出库单：" + model.Voucherno, "出库单", model.Voucherno, Singleton<OperatorModel>.Instance.VchOperID, Singleton<OperatorModel>.Instance.VchOperID);
                }
                return result;
            }
        }

        /// <summary>
        /// Approves a receipt document. For an "M" number, the chain sheet is loaded and checked in
        /// order: missing; State "Y" with Process "1" (not saved); State "N" with Process "1"
        /// (reverse-audited); empty AuditorId. Only a sheet that passes all of these goes to
        /// ApproveDistributionSheet. Any other number is approved as a stock-out voucher after a
        /// voided check. branchNo is not read.
        /// </summary>
        public APIResult AuthShSheet(string branchNo, string sheetNo, string operId)
        {
            var result = new APIResult();
            var msg = string.Empty;
            if (sheetNo.Contains("M"))
            {
                var model = _chainService.GetChainSheetByNo(ClientConfig.Current.OwnerBranch.ChBranchno, sheetNo);
                if (model == null)
                {
                    msg = "此单据不存在！";
                    result.Msg = msg;
                    result.State = false;
                    return result;
                }
                // These checks are ordered: the Process "1" pairs are tested before the AuditorId
                // test, so a sheet matching one of them gets that message even if its AuditorId is
                // empty.
                if (("Y".Equals(model.State)) && ("1".Equals(model.Process)))
                {
                    msg = "此单据未保存，不能审核！";
                    result.Msg = msg;
                    result.State = false;
                    return result;
                }
                else if (("N".Equals(model.State)) && ("1".Equals(model.Process)))
                {
                    msg = "此单据已经被反审核，不能审核！";
                    result.Msg = msg;
                    result.State = false;
                    return result;
                }
                else if (string.IsNullOrEmpty(model.AuditorId))
                {
                    msg = "此单据已被反审核，不能审核！";
                    result.Msg = msg;
                    result.State = false;
                    return result;
                }
                // The loaded model itself is handed to the service, together with the approving
                // operator.
                var isOk = _chainService.ApproveDistributionSheet(operId, model, ref msg);
                if (isOk && string.IsNullOrEmpty(msg))
                {
                    result.State = true;
                }
                else
                {
                    result.Msg = msg;
                    result.State = false;
                }
            }
            else
            {
                // The sheet number is trimmed for this lookup but passed untrimmed to
                // ApproveVoucherStockOutSheet below.
                VoucherMasterModel model = _voucherService.GetVoucherStockOutSheetByNo(sheetNo.Trim(), ClientConfig.Current.OwnerBranch.ChBranchno);
                if (model == null)
                {
                    msg = "此单据不存在！";
                    result.Msg = msg;
                    result.State = false;
                    return result;
                }
                // Only the voided state blocks approval here. Any other state goes to the service,
                // which reports its own problems through msg.
                if (model.State.Equals("O", StringComparison.CurrentCultureIgnoreCase))
                {
                    msg = "此单据已作废,不能审核！";
                    result.Msg = msg;
                    result.State = false;
                    return result;
                }
                else
                {
                    // The third argument is passed as an empty string, the same as in AuthCKSheet
                    // and AuthRKSheet.
                    var isOk = _voucherService.ApproveVoucherStockOutSheet(sheetNo, operId, "", ClientConfig.Current.OwnerBranch.ChBranchno, ref msg);
                    if (isOk && string.IsNullOrEmpty(msg))
                    {
                        result.State = true;
                    }
                    else
                    {
                        result.Msg = msg;
                        result.State = false;
                    }
                    return result;
                }
            }
            // Reached after the M path, which sets State and Msg without returning early.
            return result;
        }

        /// <summary>
        /// Voids the sheet as a stock-out voucher whatever its number, without the M/F branching
        /// used by SaveShSheet and AuthShSheet. branchNo is not read.
        /// </summary>
        public APIResult CancelShSheet(string branchNo, string sheetNo, string operId)
        {
            var result = new APIResult();
            var strMsg = string.Empty;
            var isOk = _voucherService.CancelVoucherStockOutSheet(sheetNo, operId, ClientConfig.Current.OwnerBranch.ChBranchno, ref strMsg);
            if (isOk && string.IsNullOrEmpty(strMsg))
            {
                result.State = true;
            }
            else
            {
                result.Msg = strMsg;
                result.State = false;
            }
            return result;
        }
        #endregion


        #region 盘点
        /// <summary>
        /// Saves a stocktake sheet. An existing number is loaded so that an audited or voided sheet
        /// can be refused, and so that the stored department name and operation date carry over.
        /// The department number, operator, checker and counted lines come from the request. Each
        /// line records the system quantity and the counted quantity the operator entered.
        /// </summary>
        public APIResult SavePDsheet(PdMaster data)
        {
            APIResult result = new APIResult();
            PdMasterModel modelMaste = new PdMasterModel();
            // With no sheet number this is a new stocktake, and modelMaste stays the blank model
            // created just above.
            if (!string.IsNullOrEmpty(data.SheetNo))
            {
                modelMaste = _pdService.GetPdSheetByNo(data.SheetNo, ClientConfig.Current.OwnerBranch.ChBranchno);
                if (modelMaste.State.IsTrue())
                {
                    result.State = false;
                    result.Msg = "此单据已审核,不能保存!";
                    return result;
                }
                if (modelMaste.State.Equals("O", StringComparison.CurrentCultureIgnoreCase))
                {
                    result.Msg = "此单据已作废,不能保存!";
                    return result;
                }
            }
            var model = new PdMasterModel();
            model.Checkno = data.SheetNo;
            // DeptName falls back to "总仓" when the stored sheet has none. Deptno is also set here
            // but is replaced by the request's Deptno just below, so the request decides the
            // department.
            if (modelMaste != null)
            {
                model.Deptno = string.IsNullOrEmpty(modelMaste.Deptno) ? "00" : modelMaste.Deptno;
                model.DeptName = string.IsNullOrEmpty(modelMaste.DeptName) ? "总仓" : modelMaste.DeptName;
            }
            else
            {
                model.Deptno = "00";
                model.DeptName = "总仓";
            }
            model.Deptno = data.Deptno;
            model.OperID = data.OperId;
            // The requesting operator is stored both as OperID and as Checkman.
            model.Checkman = data.OperId;
            data.Details.ToList().ForEach(s =>
            {
                var item = new PdDetailModel();
                // Each line's Checkno comes from that detail's SheetNo, not from the master
                // number.
                item.Checkno = s.SheetNo;
                item.Branchno = ClientConfig.Current.BranchNo;
                item.Materialno = s.Materialno;
                item.SysNum = s.SysNum;
                item.CheckNum = s.CheckNum;
                model.Details.Add(item);
            });
            model.Branchno = ClientConfig.Current.BranchNo;
            // Operdate comes from the stored sheet, or from the blank model for a new one.
            model.Operdate = modelMaste.Operdate;
            model.Memo = data.Memo;
            // Passed by ref; the log below reads model.Checkno after the call, so a number
            // assigned by the service appears there.
            bool isOk = _pdService.SavePdMasterSheet(ref model);
            if (isOk)
            {
                result.State = true;
                result.Msg = "保存成功!";
            }
            else
            {
                result.State = false;
                result.Msg = "保存失败!";
                return result;
            }
            if (isOk)
            {
                CommonService.SaveSystemLog("系统管理日志", "保存", "要货单：" + model.Checkno, "要货单", model.Checkno, Singleton<OperatorModel>.Instance.VchOperID, Singleton<OperatorModel>.Instance.VchOperID);
            }
            return result;
        }

        /// <summary>
        /// Lists stocktakes of the owner branch from two months before now up to now, in every
        /// status, newest first. Unlike the other lists, each row also carries its raw Details
        /// collection.
        /// </summary>
        public APIResult GetPDsheet()
        {
            APIResult result = new APIResult();
            var querymodel = new SheetQueryModel()
            {
                BeginDate = DateTime.Now.AddMonths(-2),
                EndDate = DateTime.Now,
                SheetStatus = SheetStatus.全部,
                BranchNo = ClientConfig.Current.OwnerBranch.ChBranchno
            };
            var modelChainMaster = _pdService.QueryPdSheet(querymodel);

            var list = modelChainMaster.OrderByDescending(s => s.Operdate);
            List<object> listData = new List<object>();
            if (list != null)
            {
                list.ToList().ForEach(s =>
                {
                    var item = new
                    {
                        Checkno = s.Checkno,
                        StatusText = s.StatusText,
                        Operdate = s.Operdate.ToString("yyyy-MM-dd HH:mm"),
                        Audit = s.Audit == null ? "" : Convert.ToDateTime(s.Audit).ToString("yyyy-MM-dd HH:mm"),
                        Auditing = s.Auditing,
                        Deptno = s.Deptno,
                        Memo = s.Memo,
                        Details = s.Details
                    };
                    listData.Add(item);

                });
            }
            result.Data = listData;
            result.State = true;
            return result;
        }

        public APIResult GetPDsheetDetail(string SheetNo)
        {
            APIResult result = new APIResult();
            // Looked up with the sheet number first and the owner branch second, the order the
            // stocktake service expects.
            var modelChainMaster = _pdService.GetPdSheetByNo(SheetNo, ClientConfig.Current.OwnerBranch.ChBranchno);
            List<object> listData = new List<object>();
            // An unknown number yields an empty list with State true rather than an error.
            if (modelChainMaster != null)
            {
                modelChainMaster.Details.ToList().ForEach(s =>
                {
                    var item = new
                    {
                        Materialno = s.Materialno,
                        MaterialName = s.MaterialName,
                        DistributionUnitName = s.DistributionUnitName,
                        SysNum = s.SysNum,
                        CheckNum = s.CheckNum
                    };
                    listData.Add(item);
                });
            }
            result.Data = listData;
            result.State = true;
            return result;
        }

        public APIResult AuthPDSheet(string branchNo, string sheetNo, string operId) {
            // Approves across all warehouses by passing an empty deptNo to AuthPDSheetNew.
            return AuthPDSheetNew(branchNo, sheetNo, string.Empty, operId);
        }

        /// <summary>
        /// 审核单据原料:deptNo 为盘点的仓库(空为全部)
        /// </summary>
        public APIResult AuthPDSheetNew(string branchNo, string sheetNo, string deptNo, string operId) {
            var result = new APIResult();
            var strMsg = string.Empty;
            // The argument order differs from the chain-service calls: sheet number and operator
            // come before the owner branch, followed by the warehouse filter.
            var isOk = _pdService.ApprovePdMasteOutSheet(sheetNo, operId, ClientConfig.Current.OwnerBranch.ChBranchno, deptNo, ref strMsg);
            if (isOk && string.IsNullOrEmpty(strMsg))
            {
                result.State = true;
            }
            else
            {
                result.Msg = strMsg;
                result.State = true;
            }
            return result;
        }

        public APIResult CancelPDSheet(string branchNo, string sheetNo, string operId)
        {
            var result = new APIResult();
            var strMsg = string.Empty;
            // Voids a stocktake through the stocktake service with the owner branch. branchNo is
            // not read.
            var isOk = _pdService.CancelPdMasteSheet(sheetNo, operId, ClientConfig.Current.OwnerBranch.ChBranchno, ref strMsg);
            if (isOk && string.IsNullOrEmpty(strMsg))
            {
                result.State = true;
            }
            else
            {
                result.Msg = strMsg;
                result.State = true;
            }
            return result;
        }
        #endregion

        /// <summary>
        /// 总部查询分店库存-盘点传库存
        /// </summary>
        /// <param name="DeptNo">分点编号</param>
        /// <returns></returns>
        public APIResult ManagerQueryBranchStockSelect(string DeptNo)
        {
            var result = new APIResult();
            List<object> listData = new List<object>();
            ReportQueryParameterModel paramModel = new ReportQueryParameterModel();
            // Only BranchNo is set on the report query, so the report returns stock for every
            // warehouse and the rows are filtered here by department.
            paramModel.BranchNo = ClientConfig.Current.OwnerBranch.ChBranchno;
            var dt = _rptService.ManagerQueryBranchStockSelect(paramModel);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Uses object.Equals on the cell value. A row matches only when its deptNO cell
                // holds a string exactly equal to DeptNo, case and trailing spaces included; a
                // null DeptNo matches nothing.
                if (dt.Rows[i]["deptNO"].Equals(DeptNo))
                {
                    // CheckNum starts at 0 for the operator to fill in. Num is the current stock,
                    // passed through as the system quantity.
                    var item = new
                    {
                        Materialno = dt.Rows[i]["Materialno"],
                        Materialname = dt.Rows[i]["Materialname"],
                        MaterialUnitName = dt.Rows[i]["MaterialUnitName"],
                        Num = dt.Rows[i]["Num"],
                        CheckNum = 0
                    };
                    listData.Add(item);
                }
            }

            result.Data = listData;
            result.State = true;
            return result;
        }


        // 价格调整接口
        public APIResult SavePriceAdjustSheet(YhMaster data)
        {
            // Saves a stock price adjustment sheet of type "G". An existing sheet is looked up
            // with GetAdjustSheetByNo and refused when audited or voided. Each line keeps the
            // current StockPrice as Price and takes the requested NewStockPrice as StockPrice.
            // Every material is checked with its own GetMaterialTaxRateList call, and any unknown
            // material aborts the save with a list of the unknown numbers.
            APIResult result = new APIResult();
            ChainMasterModel modelSelect = new ChainMasterModel();
            if (!string.IsNullOrEmpty(data.SheetNo))
            {
                modelSelect = _chainService.GetAdjustSheetByNo(ClientConfig.Current.OwnerBranch.ChBranchno, data.SheetNo);
                if (modelSelect != null)
                {
                    if (modelSelect.State.IsTrue())
                    {
                        result.State = false;
                        result.Msg = "此单据已审核,不能保存!";
                        return result;
                    }
                    if (modelSelect.State.Equals("O", StringComparison.CurrentCultureIgnoreCase))
                    {
                        result.Msg = "此单据已作废,不能保存!";
                        return result;
                    }
                }
            }
            var model = new ChainMasterModel();
            model.SheetNo = data.SheetNo;
            data.Details.ToList().ForEach(s =>
            {
                var item = new ChainDetailModel();
                // Lines take their SheetNo from the detail row, while the master takes
                // data.SheetNo.
                item.SheetNo = s.SheetNo;
                item.BranchNo = ClientConfig.Current.BranchNo;
                item.MaterialNo = s.MaterialNo;
                item.Id = s.Id;
                // Price holds the price before adjustment and StockPrice the new one;
                // GetAdjustSheetByNo returns the two under the same names.
                item.Price = s.StockPrice;
                item.StockPrice = s.NewStockPrice;
                item.Inventory = s.Inventory;
                model.Details.Add(item);
            });
            model.BranchNo = ClientConfig.Current.BranchNo;
            model.Type = "G";
            // Target is the owner branch number, and DeptNo is fixed to "00".
            model.Target = ClientConfig.Current.OwnerBranch.ChBranchno;
            model.DeptNo = "00";
            model.OperId = data.OperId;

            //验证
            var strMsg = string.Empty;
            // One remote call per line. An empty or null result marks the material as unknown, and
            // the loop still goes on to collect every unknown number.
            foreach (var row in model.Details)
            {
                string materialNo = Convert.ToString(row.MaterialNo);
                var infos = _materialService.GetMaterialTaxRateList(materialNo);
                if (infos == null || infos.Count <= 0)
                {
                    strMsg += string.Format("原料编号：{0},", materialNo);
                }
            }
            if (!string.IsNullOrEmpty(strMsg))
            {
                result.State = false;
                // The trailing comma is removed before the suffix is added. Unknown materials A1
                // and B2 give "原料编号：A1,原料编号：B2 不存在，请检查！".
                result.Msg = strMsg.TrimEnd(',') + " 不存在，请检查！";
                return result;
            }
            model.Principal = data.OperId;
            // ValidDate is the time of saving; the request has no field for it.
            model.ValidDate = DateTime.Now;
            // Operdate comes from the stored sheet, or from the blank model for a new sheet.
            model.Operdate = modelSelect.Operdate;
            model.Memo = data.Memo;
            bool isOk = _chainService.SavePriceAdjustSheet(ref model);
            if (isOk)
            {
                result.State = true;
                result.Msg = "保存成功!";
            }
            else
            {
                result.State = false;
                result.Msg = "保存失败!";
                return result;
            }
            if (isOk)
            {
                CommonService.SaveSystemLog("系统管理日志", "保存", "库存价调整单：" + model.SheetNo, "库存价调整单", model.SheetNo, Singleton<OperatorModel>.Instance.VchOperID, Singleton<OperatorModel>.Instance.VchOperID);
            }
            return result;
        }

        /// <summary>
        /// 库存价调单
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public APIResult QueryAdjustSheet(string branchNo)
        {
            APIResult result = new APIResult();
            // Lists price adjustment sheets of the owner branch, newest first; branchNo is not
            // read. The end of the window is now plus 23:59:59, not the end of today: a call at
            // 10:00 ends the window at 09:59:59 the next day.
            var querymodel = new SheetQueryModel()
            {
                BeginDate = DateTime.Now.AddMonths(-2),
                EndDate = DateTime.Now.AddHours(23).AddMinutes(59).AddSeconds(59),
                SheetStatus = SheetStatus.全部,
                BranchNo = ClientConfig.Current.OwnerBranch.ChBranchno
            };
            // The list is materialised before sorting, so the service is queried once per call.
            var list = _chainService.QueryAdjustSheet(querymodel).ToList().OrderByDescending(s => s.Operdate);
            List<object> listData = new List<object>();
            if (list != null)
            {
                list.ToList().ForEach(s =>
                {
                    var item = new
                    {
                        SheetNo = s.SheetNo,
                        StatusText = s.StatusText,
                        Operdate = s.Operdate.ToString("yyyy-MM-dd HH:mm"),
                        AuditDate = s.AuditDate == null ? "" : Convert.ToDateTime(s.AuditDate).ToString("yyyy-MM-dd HH:mm"),
                        AuditName = s.AuditorName,
                        Memo = s.Memo,
                        ValidDate = s.ValidDate.ToString("yyyy-MM-dd")
                    };
                    listData.Add(item);

                });
            }
            result.Data = listData;
            result.State = true;
            return result;
        }

        public APIResult GetAdjustSheetByNo(string branchNo, string sheetNo)
        {
            APIResult result = new APIResult();
            // Looked up with ClientConfig.Current.BranchNo, whereas SavePriceAdjustSheet looks up
            // the same sheet with the owner branch's ChBranchno; branchNo is not read. An unknown
            // number gives an empty list with State true.
            var model = _chainService.GetAdjustSheetByNo(ClientConfig.Current.BranchNo, sheetNo);
            List<object> listData = new List<object>();
            if (model != null)
            {
                model.Details.ToList().ForEach(s =>
                {
                    var item = new
                    {
                        MaterialNo = s.MaterialNo,
                        MaterialName = s.MaterialName,
                        StockUnitName = s.StockUnitName,
                        Num = s.Num, //新数量
                        StoreNum = s.StoreNum, //原数量
                        Amount = s.Amount, //新总价
                        Price = s.Price, //原单价                        
                        StockPrice = s.StockPrice  //新单价
                    };
                    listData.Add(item);
                });

            }

            result.Data = listData;
            result.State = true;
            return result;
        }

        public APIResult ApproveAdjustSheet(string branchNo, string sheetNo, string operId)
        {
            var result = new APIResult();
            var strMsg = string.Empty;
            // Approves a price adjustment with the owner branch. Any message from the service is
            // passed back in Msg.
            var isOk = _chainService.ApproveAdjustSheet(ClientConfig.Current.OwnerBranch.ChBranchno, sheetNo, operId, ref strMsg);
            if (isOk && string.IsNullOrEmpty(strMsg))
            {
                result.State = true;
            }
            else
            {
                result.Msg = strMsg;
                result.State = true;
            }
            return result;
        }

        public APIResult CancelAdjustSheet(string branchNo, string sheetNo, string operId)
        {
            var result = new APIResult();
            var strMsg = string.Empty;
            // Voids a price adjustment through the chain service with the owner branch.
            var isOk = _chainService.CancelAdjustSheet(ClientConfig.Current.OwnerBranch.ChBranchno, sheetNo, operId, ref strMsg);
            if (isOk && string.IsNullOrEmpty(strMsg))
            {
                result.State = true;
            }
            else
            {
                result.Msg = strMsg;
                result.State = true;
            }
            return result;
        }

        /// <summary>
        /// 库存查询
        /// </summary>
        /// <param name="ItemBigClsNo"></param>
        /// <param name="ItemSmallClsNo"></param>
        /// <param name="ItemCode"></param>
        /// <param name="DeptNo"></param>
        /// <returns></returns>
        public APIResult QueryStockSelect(string ItemBigClsNo, string ItemSmallClsNo, string ItemCode, string WarehouseNo, string FilterContent, int PageIndex, int PageSize)
        {
            // The WarehouseNo argument becomes the report's DeptNo, so the warehouse filter is
            // applied on the server along with the class and item filters.
            string DeptNo = WarehouseNo;
            var result = new APIResult();
            List<object> listData = new List<object>();
            ReportQueryParameterModel paramModel = new ReportQueryParameterModel();
            paramModel.BranchNo = ClientConfig.Current.OwnerBranch.ChBranchno;
            paramModel.ItemBigClsNo = ItemBigClsNo;
            paramModel.ItemSmallClsNo = ItemSmallClsNo;
            paramModel.ItemNo = ItemCode;
            paramModel.DeptNo = DeptNo;
            var dt = _rptService.ManagerQueryBranchStockSelect(paramModel);
            // FilterContent is matched as a case-sensitive substring of either the material number
            // or the material name; an empty or null filter keeps every row. Filtering happens
            // after the report returns and before paging.
            var rows = dt.Rows.Cast<System.Data.DataRow>().Where(r => string.IsNullOrEmpty(FilterContent)
                || Convert.ToString(r["Materialno"]).Contains(FilterContent) || Convert.ToString(r["Materialname"]).Contains(FilterContent)).ToList();
            // Paging is one-based. PageIndex 3 with PageSize 20 over 45 rows gives start 40 and
            // end 45, which is five rows. A PageIndex of 0 or below is treated as 1, a PageSize of
            // 0 or below returns all rows, and a start past the last row returns an empty page.
            int start = PageSize > 0 ? Math.Max(PageIndex - 1, 0) * PageSize : 0;
            int end = PageSize > 0 ? Math.Min(start + PageSize, rows.Count) : rows.Count;
            for (int i = start; i < end; i++)
            {
                // CostPrice and CostAmt become display strings with group separators and two
                // decimals. 1234.5 gives "1,234.50" under a culture that uses comma and point.
                var item = new
                {
                    deptNo = rows[i]["deptNo"],
                    deptName = rows[i]["deptName"],
                    Materialno = rows[i]["Materialno"],
                    Materialname = rows[i]["Materialname"],
                    MaterialUnitName = rows[i]["MaterialUnitName"],
                    Num = rows[i]["Num"],
                    CostPrice = Convert.ToDecimal(rows[i]["CostPrice"]).ToString(",##0.00"),
                    CostAmt = Convert.ToDecimal(rows[i]["CostAmt"]).ToString(",##0.00"),
                    MaterialSeriesname = rows[i]["MaterialSeriesname"],
                    MaterialTypename = rows[i]["MaterialTypename"],

                };
                listData.Add(item);
            }
            // The page travels with the row count after filtering, so the client can work out the
            // number of pages.
            result.Data = new JalviNo.Dinner.MobileShop.ClientMiddleware.CurrentPageModel<int, List<object>>(rows.Count, listData);
            result.State = true;
            return result;
        }

        #region 出库单
        /// <summary>
        /// 获取出库单据列表
        /// </summary>
        /// <param name="BranchNo"></param>
        /// <param name="BM"></param>
        /// <param name="Type"></param>
        /// <returns></returns>
        public APIResult GetCKSheet(string BranchNo, string BM, string Type)
        {
            var result = new APIResult();
            // Lists stock-out vouchers of the owner branch, newest first, with the same window as
            // QueryAdjustSheet: two months back to one day ahead. BranchNo, BM and Type are not
            // read, so this method does no filtering by department or type.
            var querymodel = new SheetQueryModel()
            {
                BeginDate = DateTime.Now.AddMonths(-2),
                EndDate = DateTime.Now.AddHours(23).AddMinutes(59).AddSeconds(59),
                SheetStatus = SheetStatus.全部,
                BranchNo = ClientConfig.Current.OwnerBranch.ChBranchno
            };
            var list = _voucherService.QueryVoucherStockOutSheet(querymodel).ToList().OrderByDescending(s => s.Operdate);
            List<object> listData = new List<object>();
            if (list != null)
            {
                list.ToList().ForEach(s =>
                {
                    // Audit is converted with a plain ToString, not the minute format used by the
                    // other lists.
                    var item = new
                    {
                        Voucherno = s.Voucherno,
                        StatusText = s.StatusText,
                        Operdate = s.Operdate.ToString("yyyy-MM-dd HH:mm"),
                        Audit = s.Audit == null ? "" : s.Audit.ToString(),
                        Auditing = s.Auditing,
                        Memo = s.Memo,
                        Type = s.Type,
                        Deptno = s.Deptno,
                        DeptName = s.DeptName,
                        Deptno2 = s.Deptno2
                    };
                    listData.Add(item);
                });
            }
            result.Data = listData;
            result.State = true;
            return result;
        }
        /// <summary>
        ///出库单明细
        /// </summary>
        /// <param name="SheetNo"></param>
        /// <returns></returns>
        public APIResult GetCKSheetDetail(string SheetNo, string BranchNo, string deptNo)
        {
            APIResult result = new APIResult();
            // Uses the mobile-shop lookup that also takes a department number. BranchNo is not
            // read; the owner branch is used instead.
            var model = _voucherService.MobileShop_GetVoucherStockOutSheetByNo(SheetNo, ClientConfig.Current.OwnerBranch.ChBranchno, deptNo);
            List<object> listData = new List<object>();
            if (model != null)
            {
                // An unknown voucher gives an empty list with State true.
                model.Details.ToList().ForEach(s =>
                {
                    var item = new
                    {
                        Materialno = s.Materialno,
                        MaterialName = s.MaterialName,
                        StockUnit = s.StockUnit,
                        Price = s.Price,
                        Amount = s.Amount,
                        Num = s.Num,
                        StoreNum = s.StoreNum
                    };
                    listData.Add(item);
                });

            }

            result.Data = listData;
            result.State = true;
            return result;
        }

        /// <summary>
        /// Saves a stock-out voucher. An existing number is loaded only to refuse an audited or
        /// voided voucher and to carry over Operdate. All lines are rebuilt from the request:
        /// CheckNum becomes Num, SysNum becomes StoreNum, and Amount is Price times CheckNum, so
        /// 2.5 × 4 gives 10. Type, Deptno and Deptno2 (taken from BM) come from the request. Every
        /// material must be in the cached material list; otherwise nothing is saved and the unknown
        /// numbers are listed.
        /// </summary>
        public APIResult SaveCKSheet(CkMaster data)
        {
            var result = new APIResult();
            VoucherMasterModel modelSelect = new VoucherMasterModel();
            if (!string.IsNullOrEmpty(data.SheetNo))
            {
                modelSelect = _voucherService.GetVoucherStockOutSheetByNo(data.SheetNo, ClientConfig.Current.OwnerBranch.ChBranchno);
                if (modelSelect != null)
                {
                    if (modelSelect.State.IsTrue())
                    {
                        result.State = false;
                        result.Msg = "此单据已审核,不能保存!";
                        return result;
                    }
                    if (modelSelect.State.Equals("O", StringComparison.CurrentCultureIgnoreCase))
                    {
                        result.Msg = "此单据已作废,不能保存!";
                        return result;
                    }
                }
            }
            var model = new VoucherMasterModel();
            model.Voucherno = data.SheetNo;
            data.Details.ToList().ForEach(s =>
            {
                var item = new VoucherDetailModel();
                item.Voucherno = s.SheetNo;
                item.Brno = ClientConfig.Current.BranchNo;
                item.Materialno = s.Materialno;
                item.Num = s.CheckNum;
                item.StoreNum = s.SysNum;
                item.Price = Convert.ToDecimal(s.Price);
                item.Amount = Convert.ToDecimal(s.Price * s.CheckNum);
                model.Details.Add(item);
            });
            model.Branchno = ClientConfig.Current.BranchNo;
            model.Brno = ClientConfig.Current.BranchNo;
            // Type, source department and target department come directly from the request without
            // checks here.
            model.Type = data.Type;
            model.Deptno = data.Deptno;
            model.Deptno2 = data.BM;
            model.OperID = data.OperId;
            model.Principal = data.OperId;

            //验证

            var strMsg = string.Empty;
            if (ClientConfig.Current.existsMaterial == null)
            {
                ClientConfig.Current.existsMaterial = _materialService.GetExistsMaterial();
            }
            // Collects every unknown number before deciding, so a single response lists all the
            // problem lines.
            foreach (var row in model.Details)
            {
                string materialNo = Convert.ToString(row.Materialno);
                // The cached number is compared with the trimmed line number, so a cache entry
                // that carries padding does not match.
                var infos = ClientConfig.Current.existsMaterial.Where(a => a.MaterialNo == row.Materialno.Trim()).ToList();                
                if ((infos == null || infos.Count <= 0))
                {
                    strMsg += string.Format("原料编号：{0},", materialNo);
                }
            }
            if (!string.IsNullOrEmpty(strMsg))
            {
                result.State = false;
                result.Msg = strMsg.TrimEnd(',') + " 不存在，请检查！";
                return result;
            }
            
            model.Principal = "0000";
            model.Operdate = modelSelect.Operdate;
            model.Memo = data.Memo;
            // The model is passed by ref; the log below reads model.Voucherno after the call.
            var isOk = _voucherService.SaveVoucherStochOutSheet(ref model);
            if (isOk)
            {
                result.State = true;
                result.Msg = "保存成功!";
            }
            else
            {
                result.State = false;
                result.Msg = "保存失败!";
                return result;
            }
            if (isOk)
            {
                // The voucher number is logged after the ref save, so a number assigned by the
                // service appears in the log.
                CommonService.SaveSystemLog("系统管理日志", "保存", "出库单：" + model.Voucherno, "出库单", model.Voucherno, Singleton<OperatorModel>.Instance.VchOperID, Singleton<OperatorModel>.Instance.VchOperID);
            }
            return result;
        }

        public APIResult AuthCKSheet(string branchNo, string sheetNo, string operId) {

            var result = new APIResult();
            var strMsg = string.Empty;
            // Approves a stock-out voucher with the owner branch and an empty third argument.
            // branchNo is not read.
            var isOk = _voucherService.ApproveVoucherStockOutSheet(sheetNo, operId, "", ClientConfig.Current.OwnerBranch.ChBranchno, ref strMsg);
            if (isOk && string.IsNullOrEmpty(strMsg))
            {
                result.State = true;
            }
            else
            {
                result.Msg = strMsg;
                result.State = true;
            }
            return result;
        }

        public APIResult UnAuthCKSheet(string branchNo, string sheetNo)
        {
            var result = new APIResult();
            var strMsg = string.Empty;
            // Reverses the approval of a stock-out voucher. No operator is passed to the service.
            var isOk = _voucherService.UnApproveVoucherStockOutSheet(sheetNo, ClientConfig.Current.OwnerBranch.ChBranchno, ref strMsg);
            if (isOk && string.IsNullOrEmpty(strMsg))
            {
                result.State = true;
            }
            else
            {
                result.Msg = strMsg;
                result.State = true;
            }
            return result;
        }

        public APIResult CancelCKSheet(string branchNo, string sheetNo, string operId)
        {
            var result = new APIResult();
            var strMsg = string.Empty;
            // Voids a stock-out voucher with the owner branch. The same service call backs
            // CancelShSheet and CancelRKSheet.
            var isOk = _voucherService.CancelVoucherStockOutSheet(sheetNo, operId, ClientConfig.Current.OwnerBranch.ChBranchno, ref strMsg);
            if (isOk && string.IsNullOrEmpty(strMsg))
            {
                result.State = true;
            }
            else
            {
                result.Msg = strMsg;
                result.State = true;
            }
            return result;
        }
        #endregion endregion

        #region 仓库入库单
        /// <summary>
        /// Supplies the three pick lists of the stock-in screen: BMList holds departments, CKList
        /// warehouses from the operator service, and GYSList the providers of the current branch.
        /// branchNo is not read; the warehouse and provider lists use
        /// ClientConfig.Current.BranchNo.
        /// </summary>
        public APIResult GetCheckList(string branchNo)
        {
            var result = new APIResult();
            var swlist = _operatorService.GetSWForComboBox(ClientConfig.Current.BranchNo);//仓库
            var deptList = _deptService.GetDepts();
            var branchList = _proService.GetBranchProviderList(ClientConfig.Current.BranchNo);
            result.State = true;
            result.Data = new
            {
                BMList = deptList,
                CKList = swlist,
                GYSList = branchList
            };
            return result;
        }

        /// <summary>
        /// 获取入库单据列表
        /// </summary>
        /// <param name="BranchNo"></param>
        /// <returns></returns>
        public APIResult GeRKSheet(string BranchNo)
        {

            var result = new APIResult();
            // Lists stock-in vouchers of the owner branch, newest first, from two months back to
            // one day ahead, with the audit time formatted to the minute.
            var querymodel = new SheetQueryModel()
            {
                BeginDate = DateTime.Now.AddMonths(-2),
                EndDate = DateTime.Now.AddHours(23).AddMinutes(59).AddSeconds(59),
                SheetStatus = SheetStatus.全部,
                BranchNo = ClientConfig.Current.OwnerBranch.ChBranchno
            };
            var list = _voucherService.QueryVoucherEnterStockSheet(querymodel).ToList().OrderByDescending(s => s.Operdate);
            List<object> listData = new List<object>();
            if (list != null)
            {
                list.ToList().ForEach(s =>
                {
                    var item = new
                    {
                        Voucherno = s.Voucherno,
                        StatusText = s.StatusText,
                        Operdate = s.Operdate.ToString("yyyy-MM-dd HH:mm"),
                        Audit = s.Audit == null ? "" : Convert.ToDateTime(s.Audit).ToString("yyyy-MM-dd HH:mm"),
                        Auditing = s.Auditing,
                        Memo = s.Memo,
                        Type = s.Type,
                        Deptno = s.Deptno,
                        DeptName = s.DeptName,
                        Deptno2 = s.Deptno2
                    };
                    listData.Add(item);
                });
            }
            result.Data = listData;
            result.State = true;
            return result;
        }

        /// <summary>
        ///入库单明细
        /// </summary>
        /// <param name="SheetNo"></param>
        /// <returns></returns>
        public APIResult GetRKSheetDetail(string SheetNo, string BranchNo, string isRefreshPrice)
        {
            APIResult result = new APIResult();
            // Loads one stock-in voucher of the owner branch. BranchNo is not read.
            var model = _voucherService.GetVoucherEnterStockByNo(SheetNo, ClientConfig.Current.OwnerBranch.ChBranchno);
            List<object> listData = new List<object>();
            if (model != null)
            {
                // When isRefreshPrice asks for it, the latest purchase price of each material
                // replaces PriceStock before the lines are projected. Amount is not recalculated,
                // so a refreshed Price can differ from Amount divided by quantity in the returned
                // line.
                var lastPrices = LastStockPrices(isRefreshPrice, model.Details.Select(d => d.Materialno));
                foreach (var d in model.Details)
                {
                    if (lastPrices.ContainsKey(d.Materialno)) d.PriceStock = lastPrices[d.Materialno];
                }
                model.Details.ToList().ForEach(s =>
                {
                    // Price carries PriceStock, Num carries NumStock and StoreNum carries
                    // NumPresent. SaveRKSheet writes CheckNum into NumStock and SysNum into
                    // NumPresent, the reverse of this mapping.
                    var item = new
                    {
                        Materialno = s.Materialno,
                        MaterialName = s.MaterialName,
                        StockUnit = s.StockUnit,
                        Price = s.PriceStock,
                        Amount = s.Amount,
                        Num = s.NumStock,
                        StoreNum = s.NumPresent,
                        Qty = 0,
                        MaterialPurUnitName = s.MaterialPurUnitName,
                        MaterialStockUnitNo = s.MaterialStockUnitNo,
                        PresentUnitName = s.PresentUnitName,
                        Presentunit = s.Presentunit                      
                    };
                    listData.Add(item);
                });

            }

            result.Data = listData;
            result.State = true;
            return result;
        }
        /// <summary>
        /// Saves a direct stock-in voucher. An existing voucher is looked up with
        /// GetVoucherStockOutSheetByNo and refused when audited or voided; Operdate and Month come
        /// from that lookup. Lines are rebuilt from the request and then converted: NumStock is in
        /// purchase units, Num in stock units, and Price is turned from a price per purchase unit
        /// into a price per stock unit. The operator comes from Singleton&lt;OperatorModel&gt;, not
        /// from the request.
        /// </summary>
        public APIResult SaveRKSheet(RkMaster data)
        {
            var result = new APIResult();
            VoucherMasterModel modelSelect = new VoucherMasterModel();
            if (!string.IsNullOrEmpty(data.SheetNo))
            {
                modelSelect = _voucherService.GetVoucherStockOutSheetByNo(data.SheetNo, ClientConfig.Current.OwnerBranch.ChBranchno);
                if (modelSelect != null)
                {
                    if (modelSelect.State.IsTrue())
                    {
                        result.State = false;
                        result.Msg = "此单据已审核,不能保存!";
                        return result;
                    }
                    if (modelSelect.State.Equals("O", StringComparison.CurrentCultureIgnoreCase))
                    {
                        result.Msg = "此单据已作废,不能保存!";
                        return result;
                    }
                }
            }
            var model = new VoucherMasterModel();
            model.Voucherno = data.SheetNo;
            data.Details.ToList().ForEach(s =>
            {
                // modelSelect.Details is read for new vouchers as well, on the blank model created
                // above.
                VoucherDetailModel oldRow = modelSelect.Details.Where(a => a.Materialno == s.Materialno).FirstOrDefault();
                var item = new VoucherDetailModel();
                item.Voucherno = s.SheetNo;
                item.Brno = ClientConfig.Current.BranchNo;
                item.Materialno = s.Materialno;
                // The request's CheckNum is the purchase quantity and SysNum the free (present)
                // quantity. Both stay in their own units until the conversion loop below.
                item.NumStock = s.CheckNum;
                item.NumPresent = s.SysNum;
                item.Price = Convert.ToDecimal(s.Price);
                item.PriceStock = Convert.ToDecimal(s.Price);
                item.Amount = Convert.ToDecimal(s.Price * s.CheckNum);
                item.UnitNo = s.PurUnitNo;
                item.MaterialPurUnitNo = s.PurUnitNo;
                item.MaterialPurUnitName = s.PurUnitName;
                // Purchase unit and stock unit are kept apart: UnitNo and MaterialPurUnitNo take
                // the purchase unit, while MaterialStockUnitNo, MaterialStockUnitName and
                // StockUnit take the stock unit.
                item.MaterialStockUnitNo = s.UnitNo;
                item.MaterialStockUnitName = s.Unit;
                item.PresentUnitName = s.PresentUnitName;
                item.Presentunit = s.PresentUnitNo;
                item.StockUnit = s.Unit;
                item.Num = s.CheckNum;
                // decimal.Parse reads the request's UnitRate text, so a non-numeric value throws
                // FormatException before anything is saved. If a stored line exists for the same
                // material, its rate replaces the parsed one and its Memo is kept.
                item.UnitRate = decimal.Parse(s.UnitRate);
                if (oldRow != null)
                {
                    item.UnitRate = oldRow.UnitRate;
                    item.Memo = oldRow.Memo;
                }
                model.Details.Add(item);
            });
            model.Branchno = ClientConfig.Current.BranchNo;
            model.Brno = ClientConfig.Current.BranchNo;
            //直拨入库
            model.Type = Convert.ToChar(SheetType.E).ToString();
            // The master is typed as SheetType.E with IncomeStockType 1, fixed for this screen.
            model.IncomeStockType = 1;
            model.Deptno = data.Deptno;
            model.Providerno = data.ProviderNo;
            model.OperID = Singleton<OperatorModel>.Instance.VchOperID;
            model.Principal = Singleton<OperatorModel>.Instance.VchOperID;
            // Operdate and Month are copied from the stored voucher, or from the blank model for a
            // new one.
            model.Operdate = modelSelect.Operdate;
            model.Memo = data.Memo;
            model.Month= modelSelect.Month;

            //验证
            var strMsg = string.Empty;
            if (ClientConfig.Current.existsMaterial == null)
            {
                ClientConfig.Current.existsMaterial = _materialService.GetExistsMaterial();
            }
            foreach (var row in model.Details)
            {
                string materialNo = Convert.ToString(row.Materialno);
                var infos = ClientConfig.Current.existsMaterial.Where(a => a.MaterialNo == row.Materialno.Trim()).ToList();
                if ((infos == null || infos.Count <= 0))
                {
                    strMsg += string.Format("原料编号：{0},", materialNo);
                }
            }
            // Any unknown material aborts the save before the conversion loop runs.
            if (!string.IsNullOrEmpty(strMsg))
            {
                result.State = false;
                result.Msg = strMsg.TrimEnd(',') + " 不存在，请检查！";
                return result;
            }
            // Runs only after validation succeeds. Amount2 and Amount are both NumStock times the
            // price per purchase unit.
            model.Details.ToList().ForEach(x =>
            {
                x.Brno = ClientConfig.Current.BranchNo;
                x.Amount2 = x.NumStock * x.Price;
                x.Amount = x.Amount2;

                // The free quantity is added as it is when its unit equals the stock unit;
                // otherwise it is converted with UnitRate. NumStock 2, UnitRate 10 and NumPresent
                // 1 give Num 21 in the first case and 30 in the second.
                if (x.PresentUnitName == x.StockUnit)
                {
                    x.Num = (x.NumStock * x.UnitRate) + x.NumPresent;
                }
                else
                {
                    x.Num = (x.NumStock * x.UnitRate) + (x.NumPresent * x.UnitRate);
                }
                // The price per stock unit is rounded to four places, with halves rounded away
                // from zero. Amount2 60 over Num 21 gives 2.8571, and over Num 30 it gives 2. A
                // Num of 0 gives price 0 instead of dividing.
                x.Price = (x.Num == 0) ? 0 : Math.Round((x.Amount2 / x.Num).TryDec(), 4, MidpointRounding.AwayFromZero);
            });

            // SaveVoucherEnterStochSheet receives the model by ref, and the log below reads the
            // Voucherno it may have assigned.
            var isOk = _voucherService.SaveVoucherEnterStochSheet(ref model);
            if (isOk)
            {
                result.State = true;
                result.Msg = "保存成功!";
            }
            else
            {
                result.State = false;
                result.Msg = "保存失败!";
                return result;
            }
            if (isOk)
            {
                CommonService.SaveSystemLog("系统管理日志", "保存", "直购入库单：" + model.Voucherno, "直购入库单", model.Voucherno, Singleton<OperatorModel>.Instance.VchOperID, Singleton<OperatorModel>.Instance.VchOperID);
            }
            return result;
        }

        public APIResult AuthRKSheet(string branchNo, string sheetNo, string operId) {

            var result = new APIResult();
            var strMsg = string.Empty;
            // Approves a stock-in voucher through ApproveVoucherStockOutSheet, with the same call
            // and arguments as AuthCKSheet. branchNo is not read.
            var isOk = _voucherService.ApproveVoucherStockOutSheet(sheetNo, operId, "", ClientConfig.Current.OwnerBranch.ChBranchno, ref strMsg);
            if (isOk && string.IsNullOrEmpty(strMsg))
            {
                result.State = true;
            }
            else
            {
                result.Msg = strMsg;
                result.State = true;
            }
            return result;
        }

        public APIResult CancelRKSheet(string branchNo, string sheetNo, string operId) {

            var result = new APIResult();
            var strMsg = string.Empty;
            // Voids a stock-in voucher through CancelVoucherStockOutSheet, exactly as
            // CancelCKSheet does.
            var isOk = _voucherService.CancelVoucherStockOutSheet(sheetNo, operId, ClientConfig.Current.OwnerBranch.ChBranchno, ref strMsg);
            if (isOk && string.IsNullOrEmpty(strMsg))
            {
                result.State = true;
            }
            else
            {
                result.Msg = strMsg;
                result.State = true;
            }
            return result;
        }
        #endregion


        /// <summary>
        /// Turns selected dishes into requisition lines by expanding each dish into its materials
        /// and adding up the quantities per material number. A null or empty selection is refused.
        /// The result is a list of ChainDetailModel in first-seen order, with stock price,
        /// inventory, unit rate and reference price filled from the dish material data and the
        /// chain service.
        /// </summary>
        public APIResult GetItemSelectedMaterial(List<PosDishModel> dishModels)
        {
            var result = new APIResult();
            if (dishModels == null || dishModels.Count < 1)
            {
                result.Msg = "请选择至少一个品项";
                result.State = false;
                return result;
            }
            List<ChainDetailModel> detailModels = new List<ChainDetailModel>();
            foreach (var dish in dishModels)
            {
                //基本每单位规格
                decimal oneHundredStr = 100;
                // IntSpecRate is treated as a percentage of the basic spec, with 100 given to
                // TryDec as the fallback. CheckNum 3 with IntSpecRate 50 gives qty 1.5.
                decimal qty = dish.CheckNum * (dish.IntSpecRate.TryDec(oneHundredStr) / 100);
                //获取物料
                List<MaterialModel> DishMaterialModel = _dishService.GetMaterialModelByNo(dish.ChDishno, ClientConfig.Current.BranchNo);
                // A dish with no materials contributes nothing and does not fail the call.
                if (DishMaterialModel != null && DishMaterialModel.Count >= 1)
                {
                    DishMaterialModel.ForEach(x =>

                    {
                        // Scales outUnitQty on the returned material objects themselves: 0.2 per
                        // dish at qty 1.5 becomes 0.3.
                        x.outUnitQty = x.outUnitQty * qty;
                    });
                    foreach (var detail in DishMaterialModel)
                    {
                        // Looks for a line already collected with the same material number. A
                        // collected line with no number compares as an empty string.
                        List<ChainDetailModel> valueIsExist = detailModels.Where(x => detail.MaterialNo.Equals(x.MaterialNo == null ? "" : x.MaterialNo)).ToList();
                        if (valueIsExist == null || valueIsExist.Count < 1)
                        {
                            // First occurrence of a material. Id is the line's 1-based position in
                            // the result, a missing stock price becomes 0 and a missing unit rate
                            // becomes 1, and the reference price is fetched for the material from
                            // the chain service.
                            var chitem = new ChainDetailModel
                            {
                                MaterialNo = detail.MaterialNo,
                                MaterialName = detail.MaterialName,
                                DistributionUnitNo = detail.DistributionUnitNo,
                                DistributionUnitName = detail.DistributionUnitName,
                                StockUnitName = detail.MaterialUnitName,
                                BranchNo = ClientConfig.Current.OwnerBranch.ChBranchno,
                                Id = detailModels.Count + 1,
                                StockPrice = detail.StockPrice == null ? 0 : detail.StockPrice.Value,
                                Inventory = detail.StockQty,
                                UnitRate = detail.MaterialUnitRate == null ? 1 : detail.MaterialUnitRate.Value,
                                DistributionQty = detail.outUnitQty,
                                ConsultPrice = _chainService.GetDcmInConsultPrice(ClientConfig.Current.BranchNo, detail.MaterialNo)
                            };
                            detailModels.Add(chitem);

                        }
                        else
                        {
                            {
                                valueIsExist[0].MaterialNo = detail.MaterialNo;
                                valueIsExist[0].MaterialName = detail.MaterialName;
                                valueIsExist[0].DistributionUnitNo = detail.DistributionUnitNo;
                                valueIsExist[0].DistributionUnitName = detail.DistributionUnitName;
                                valueIsExist[0].StockUnitName = detail.MaterialUnitName;
                                valueIsExist[0].BranchNo = ClientConfig.Current.OwnerBranch.ChBranchno;
                                valueIsExist[0].Id = detailModels.Count + 1;
                                valueIsExist[0].StockPrice = detail.StockPrice == null ? 0 : detail.StockPrice.Value;
                                // Repeat occurrence. The quantity is added to the existing line,
                                // so 0.3 plus 0.5 gives 0.8, while the other fields are refreshed
                                // from the latest dish material, including another reference price
                                // call.
                                valueIsExist[0].DistributionQty += detail.outUnitQty;
                                valueIsExist[0].Inventory = detail.StockQty;
                                valueIsExist[0].UnitRate = detail.MaterialUnitRate == null ? 1 : detail.MaterialUnitRate.Value;
                                valueIsExist[0].ConsultPrice = _chainService.GetDcmInConsultPrice(ClientConfig.Current.BranchNo, detail.MaterialNo);
                            }

                        }
                    }
                }
            }
            // Data is the list of ChainDetailModel itself, not anonymous objects, so every field
            // of the model reaches the client.
            result.Data = detailModels;
            result.State = true;
            return result;
        }

        public APIResult GetServiceProviderList()
        {
            var result = new APIResult();
            // The only method here that catches exceptions. Any failure of the provider call
            // becomes State false with the exception message.
            try
            {
                var list = _proService.GetServiceProviderList();
                result.State = true;
                result.Data = new
                {
                    providerList = list
                };
                return result;
            }
            catch (Exception ex)
            {
                result.State = false;
                result.Msg = ex.Message;
                return result;
            }

        }
        #region 直拨订单
        /// <summary>
        /// 获取直拨订单列表
        /// </summary>
        public APIResult GetDirectStockSheet()
        {
            // Lists direct orders of the current branch, ClientConfig.Current.BranchNo rather than
            // the owner's ChBranchno, from two months before now up to now, newest first. Unlike
            // GetStockPurchaseSheet, no Type is set on the query, so whatever types the service
            // returns are listed.
            var result = new APIResult();
            var queryModel = new SheetQueryModel();
            queryModel.BeginDate = DateTime.Now.AddMonths(-2);
            queryModel.EndDate = DateTime.Now;
            queryModel.SheetStatus = SheetStatus.全部;
            queryModel.BranchNo = ClientConfig.Current.BranchNo;
            var pagelist = _voucherPurMasterService.QueryVoucherEnterOrderSheet(queryModel);
            var list = pagelist.OrderByDescending(s => s.OperDate);
            List<object> listData = new List<object>();
            if (list != null)
            {
                list.ToList().ForEach(s =>
                {
                    var item = new
                    {
                        StockNo = s.StockNo,
                        OperDate = s.OperDate.ToString("yyyy-MM-dd HH:mm"),
                        Require = s.Require == null ? "" : Convert.ToDateTime(s.Require).ToString("yyyy-MM-dd"),
                        State = s.State,
                        AuditDate = s.AuditDate == null ? "" : Convert.ToDateTime(s.AuditDate).ToString("yyyy-MM-dd HH:mm"),
                        AuditName = s.AuditName,
                        OperId = s.OperId,
                        Memo = s.Memo,
                        ProviderNo = s.ProviderNo
                    };
                    listData.Add(item);
                });
            }

            result.Data = listData;
            result.State = true;
            return result;
        }
        /// <summary>
        /// 获取直拨订单明细
        /// </summary>
        /// <param name="sheetNo"></param>
        public APIResult GetDirectStockSheetDetail(string sheetNo, string providerNo)
        {
            var result = new APIResult();
            // The provider number narrows the lookup. UnitRate in the result is the stored
            // SendUnitRate.
            var model = _voucherPurMasterService.GetVoucherEnterOrderByCondition(sheetNo, ClientConfig.Current.BranchNo, providerNo);
            List<object> listData = new List<object>();
            model.Details.ToList().ForEach(s =>
            {
                var item = new
                {
                    MaterialNo = s.MaterialNo,
                    MaterialName = s.MaterialName,
                    UnitNo = s.UnitNo,
                    UnitName = s.UnitName,
                    NumStock = s.NumStock,
                    Price = s.Price,
                    Spec = s.Spec,
                    UnitRate = s.SendUnitRate
                };
                listData.Add(item);
            });

            result.Data = listData;
            result.State = true;
            return result;
        }

        /// <summary>
        /// 直拨订单保存
        /// </summary>
        /// <param name="data">单据信息</param>
        /// <returns></returns>
        public APIResult SaveDirectStockSheet(DirectMaster data)
        {
            // Direct orders go through the shared routine with type "F"; purchase requests use the
            // same routine with "A".
            return SaveVoucherPurSheet(data, "F", "直拨订单");
        }

        /// <summary>
        /// 保存门店订单(type:F 直拨订单,A 采购申请)
        /// </summary>
        private APIResult SaveVoucherPurSheet(DirectMaster data, string type, string sheetName)
        {
            // Shared save for direct orders and purchase requests, which differ only in the type
            // written to the master. All lines are checked first, for unknown materials by row
            // number and then for purchase prices outside the material's limits; the save happens
            // only when both checks pass. A stored sheet is read only for the audited and voided
            // checks. The master is rebuilt with State "N", empty audit fields and department
            // "00".
            var result = new APIResult();
            var modelSelect = new VoucherPurMasterModel();
            if (!string.IsNullOrEmpty(data.SheetNo))
            {
                modelSelect = _voucherPurMasterService.GetVoucherEnterOrderByNo(data.SheetNo, ClientConfig.Current.OwnerBranch.ChBranchno);
                if (modelSelect != null)
                {
                    if (modelSelect.State.IsTrue())
                    {
                        result.State = false;
                        result.Msg = "此单据已审核,不能保存!";
                        return result;
                    }
                    // Unlike most other save methods here, the voided case also sets State false.
                    if (modelSelect.State.Equals("O", StringComparison.CurrentCultureIgnoreCase))
                    {
                        result.State = false;
                        result.Msg = "此单据已作废,不能保存!";
                        return result;
                    }
                }
                
            }
            VoucherPurMasterModel model = new VoucherPurMasterModel();
            string strmsg = string.Empty;
            if (ClientConfig.Current.existsMaterial == null)
            {
                ClientConfig.Current.existsMaterial = this._materialService.GetExistsMaterial();
            }
            int num = 1;
            int firstRow = -1;
            // One call fetches price limits for all materials. When it returns nothing, the price
            // check is skipped.
            var materialPrice = this._materialService.GetMaterialPrice1();
            StringBuilder stringBuilder = new StringBuilder();
            foreach (DirectDetail row in data.Details)
            {
                VoucherPurDetailModel item = new VoucherPurDetailModel();
                string materialNo = Convert.ToString(row.MaterialNo.Trim());
                // Both sides are trimmed here, unlike the other cache checks.
                var infos = ClientConfig.Current.existsMaterial.Where(a => a.MaterialNo.Trim() == row.MaterialNo.Trim()).ToList();
                if (infos == null || infos.Count <= 0)
                {
                    // Rows are numbered from 1 in request order. Unknown materials on rows 2 and 5
                    // give "(第2行)原料编号：X,(第5行)原料编号：Y,".
                    strmsg = strmsg + string.Format("(第{1}行)原料编号：{0},", materialNo, num);
                    if (firstRow == -1)
                    {
                        firstRow = num;
                    }
                }
                if (materialPrice != null && materialPrice.Count > 0)
                {
                    decimal maxPrice = new decimal(0);
                    decimal minPrice = new decimal(0);
                    // A material with no entry in the price list leaves both limits at 0 and so
                    // passes the price check.
                    MaterialModel materialModel = materialPrice.Where(t => t.MaterialNo.Equals(row.MaterialNo.Trim())).FirstOrDefault<MaterialModel>();
                    if (materialModel != null)
                    {
                        maxPrice = materialModel.MaxPrice1;
                        minPrice = materialModel.MinPrice1;
                    }
                    // A limit of 0 means no limit. With MaxPrice1 at 10, a price of 12 adds a
                    // line; with MaxPrice1 at 0, any price passes. Each breach is reported on its
                    // own line ending in a newline.
                    if (maxPrice > new decimal(0) && row.Price > maxPrice)
                    {
                        stringBuilder.AppendFormat("{0}的物料采购价：{1}大于最高采购价：{2}{3}", row.MaterialName, row.Price, maxPrice, Environment.NewLine);
                    }
                    if (minPrice > new decimal(0) && row.Price < minPrice)
                    {
                        stringBuilder.AppendFormat("{0}的物料采购价：{1}小于最低采购价：{2}{3}", row.MaterialName, row.Price, minPrice, Environment.NewLine);
                    }
                }
                item.StockNo = row.SheetNo;
                item.BranchNo = ClientConfig.Current.BranchNo;
                item.MaterialNo = row.MaterialNo;
                item.Spec = row.Spec;
                item.UnitNo = row.UnitNo;
                item.NumStock = new decimal?(row.NumStock);
                // Num is in base units: UnitRate 6 with NumStock 2 gives 12. A missing UnitRate
                // counts as 1, so Num then equals NumStock.
                item.Num = new decimal?((!row.UnitRate.HasValue ? new decimal(1) : row.UnitRate.Value) * row.NumStock);
                item.Stock = new decimal?(row.NumStock);
                item.Price = new decimal?(row.Price);
                item.Amount = new decimal?(row.Amount);
                model.Details.Add(item);
                num++;
            }
            if (!string.IsNullOrEmpty(strmsg))
            {
                // Unknown materials are reported before any price problem. The message asks the
                // user to refresh and save again, because this check reads the cached material
                // list.
                result.Msg = $"【{strmsg.TrimEnd(',')}】不存在！（如果确定总部存在这些原料，请点击[刷新]，然后再次保存）";
                result.State = false;
                return result;
            }
            if (stringBuilder.ToString().Length > 0)
            {
                result.Msg = stringBuilder.ToString();
                result.State = false;
                return result;
            }

            model.StockNo = data.SheetNo;
            model.ProviderNo = data.ProviderNo;
            // A blank or missing SendGoodsDate means now; otherwise DateTime.Parse is used, and an
            // unparsable value throws. OperDate follows the same rule.
            model.Require = new DateTime?(string.IsNullOrWhiteSpace(data.SendGoodsDate) ? DateTime.Now : DateTime.Parse(data.SendGoodsDate));
            model.Memo = data.Memo;
            model.Applicant = data.OperId;
            model.OperId = data.OperId;
            model.OperDate = string.IsNullOrWhiteSpace(data.OperDate) ? DateTime.Now : DateTime.Parse(data.OperDate);
            // A saved sheet is reset to unaudited, with State "N" and empty Audit and AuditName,
            // whatever the stored sheet held.
            model.State = "N";
            model.Audit = "";
            model.AuditName = "";
            model.DeptNo = "00";
            model.Type = type;
            model.BranchNo = ClientConfig.Current.BranchNo;
            // Passed by ref; StockNo read by the log afterwards reflects any number the service
            // assigned.
            var isOk = _voucherPurMasterService.SaveVoucherEnterOrderSheet(ref model);

            if (isOk)
            {
                result.State = true;
                result.Msg = "保存成功！";
                // Logged with the request operator, model.OperId, unlike the other save logs,
                // which take the id from Singleton<OperatorModel>.
                CommonService.SaveSystemLog("系统管理日志","保存",sheetName+"："+ model.StockNo,sheetName,model.StockNo,model.OperId,model.OperId);
            }
            else { result.Msg = "保存失败！";result.State = false; }


            return result;
        }

        /// <summary>
        /// 审核直拨订单
        /// </summary>
        /// <param name="sheetNo">单据编码</param>
        /// <param name="operId">操作员编码</param>
        public APIResult AuthDirectStockSheet(string sheetNo, string operId)
        {
            var result = new APIResult();
            var msg = string.Empty;
            // Approves a direct order or purchase request of the current branch. Success needs a
            // true return and an empty message; AuthStockPurchaseSheet reuses this method.
            var isOk = _voucherPurMasterService.ApproveVoucherOrderOutSheet(sheetNo, operId, ClientConfig.Current.BranchNo, ref msg);
            if (isOk && string.IsNullOrEmpty(msg))
            {
                result.State = true;
            }
            else
            {
                result.Msg = msg;
                result.State = false;
            }
            return result;
        }
        /// <summary>
        /// 反审核直拨订单
        /// </summary>
        /// <param name="sheetNo">单据编码</param>
        /// <param name="operId">操作员编码</param>
        public APIResult CancelDirectStockSheet(string sheetNo, string operId)
        {
            var result = new APIResult();
            var msg = string.Empty;
            // Voids an order through CancelVoucherOrderOutSheet with the current branch.
            // CancelStockPurchaseSheet reuses this method.
            var isOk = _voucherPurMasterService.CancelVoucherOrderOutSheet(sheetNo, operId, ClientConfig.Current.BranchNo, ref msg);
            if (isOk && string.IsNullOrEmpty(msg))
            {
                result.State = true;
            }
            else
            {
                result.Msg = msg;
                result.State = true;
            }
            return result;
        }

        #endregion

        #region 退货单
        /// <summary>
        /// 退货单列表(近两个月)
        /// </summary>
        public APIResult QueryRefundSheet()
        {
            // Covers return sheets of the owner branch from two months before now up to now, in
            // every status.
            var querymodel = new SheetQueryModel()
            {
                BeginDate = DateTime.Now.AddMonths(-2),
                EndDate = DateTime.Now,
                SheetStatus = SheetStatus.全部,
                BranchNo = ClientConfig.Current.OwnerBranch.ChBranchno
            };
            // A null result becomes an empty list, so Data is a list even when the service finds
            // nothing.
            var list = _chainService.QueryReturnSheet(querymodel) ?? new List<ChainMasterModel>();
            var listData = list.OrderByDescending(s => s.Operdate).Select(s => (object)new
            {
                SheetNo = s.SheetNo,
                StatusText = s.StatusText,
                Operdate = s.Operdate.ToString("yyyy-MM-dd HH:mm"),
                AuditDate = s.AuditDate == null ? "" : Convert.ToDateTime(s.AuditDate).ToString("yyyy-MM-dd HH:mm"),
                AuditName = s.AuditorName,
                Principal = s.Principal,
                PrincipalName = s.PrincipalName,
                Deptno = s.DeptNo,
                Deptname = s.DeptName,
                Memo = s.Memo
            }).ToList();
            return new APIResult { State = true, Data = listData };
        }

        /// <summary>
        /// 退货单及其明细
        /// </summary>
        public APIResult GetRefundSheetInfoByNo(string sheetNo)
        {
            // Returns the master and its lines shaped as ThMaster, the same type SaveRefundSheet
            // accepts, so the client can edit the sheet and send it back. An unknown number gives
            // State false.
            var model = _chainService.GetReturnSheetByNo(ClientConfig.Current.OwnerBranch.ChBranchno, sheetNo);
            if (model == null)
            {
                return new APIResult { State = false, Msg = "单据不存在!" };
            }
            var data = new ThMaster
            {
                SheetNo = model.SheetNo,
                Memo = model.Memo,
                Principal = model.Principal,
                PrincipalName = model.PrincipalName,
                Deptno = model.DeptNo,
                Deptname = model.DeptName,
                Details = model.Details.Select(s => new ThDetail { SheetNo = s.SheetNo, MaterialNo = s.MaterialNo, Id = s.Id, StockPrice = s.StockPrice, DistributionQty = s.DistributionQty }).ToList()
            };
            return new APIResult { State = true, Data = data };
        }

        /// <summary>
        /// 保存退货单:已审核或已作废的单据不能再保存
        /// </summary>
        public APIResult SaveRefundSheet(ThMaster data)
        {
            ChainMasterModel modelSelect = new ChainMasterModel();
            if (!string.IsNullOrEmpty(data.SheetNo))
            {
                // A missing stored sheet is replaced by an empty model, so the state checks and
                // the later Operdate read work the same for new and unknown numbers.
                modelSelect = _chainService.GetReturnSheetByNo(ClientConfig.Current.OwnerBranch.ChBranchno, data.SheetNo) ?? new ChainMasterModel();
                if (modelSelect.State.IsTrue())
                {
                    return new APIResult { State = false, Msg = "此单据已审核,不能保存!" };
                }
                // "O" is the receiver of Equals, so a null stored State simply compares as not
                // equal.
                if ("O".Equals(modelSelect.State, StringComparison.CurrentCultureIgnoreCase))
                {
                    return new APIResult { State = false, Msg = "此单据已作废,不能保存!" };
                }
            }
            var model = new ChainMasterModel();
            model.SheetNo = data.SheetNo;
            // Lines are rebuilt from the request with the master's sheet number and the current
            // branch; only material, Id, stock price and quantity are carried.
            foreach (var s in data.Details)
            {
                model.Details.Add(new ChainDetailModel
                {
                    SheetNo = data.SheetNo,
                    BranchNo = ClientConfig.Current.BranchNo,
                    MaterialNo = s.MaterialNo,
                    Id = s.Id,
                    StockPrice = s.StockPrice,
                    DistributionQty = s.DistributionQty
                });
            }
            model.BranchNo = ClientConfig.Current.BranchNo;
            model.DeptNo = data.Deptno;
            model.Principal = data.Principal;
            // The operator is the logged-in one from Singleton<OperatorModel>, and the log below
            // reuses it.
            model.OperId = Singleton<OperatorModel>.Instance.VchOperID;
            model.Operdate = modelSelect.Operdate;
            model.Memo = data.Memo;
            if (!_chainService.SaveReturnSheet(ref model))
            {
                return new APIResult { State = false, Msg = "保存失败!" };
            }
            CommonService.SaveSystemLog("系统管理日志", "保存", "退货单：" + model.SheetNo, "退货单", model.SheetNo, model.OperId, model.OperId);
            // Data carries the sheet number read after the ref save, so a client saving a new
            // sheet gets back whatever number the service wrote into the model.
            return new APIResult { State = true, Msg = "保存成功!", Data = model.SheetNo };
        }

        /// <summary>
        /// 审核退货单
        /// </summary>
        public APIResult AuthRefundSheet(string sheetNo, string operId)
        {
            var strMsg = string.Empty;
            // Approves a return sheet. State is true only when the service returns true with no
            // message, and the message is passed through in either case.
            var isOk = _chainService.ApproveReturnSheet(ClientConfig.Current.OwnerBranch.ChBranchno, sheetNo, operId, ref strMsg);
            return new APIResult { State = isOk && string.IsNullOrEmpty(strMsg), Msg = strMsg };
        }

        /// <summary>
        /// 作废退货单
        /// </summary>
        public APIResult CancelRefundSheet(string sheetNo, string operId)
        {
            var strMsg = string.Empty;
            // Voids a return sheet, with the same success rule as approval.
            var isOk = _chainService.CancelReturnSheet(ClientConfig.Current.OwnerBranch.ChBranchno, sheetNo, operId, ref strMsg);
            return new APIResult { State = isOk && string.IsNullOrEmpty(strMsg), Msg = strMsg };
        }
        #endregion

        /// <summary>
        /// 原料的配送价:materialNos 以逗号分隔
        /// </summary>
        public APIResult GetDistributionPrice(string materialNos)
        {
            // Splits on commas, drops empty entries and trims each one: "A1,,B2" yields two
            // lookups, A1 and B2, and a null argument yields an empty list. Duplicates are kept,
            // and each entry costs one service call.
            var listData = (materialNos ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(no => no.Trim())
                .Select(no => (object)new { MaterialNo = no, Price = _chainService.GetDistributionPrice(ClientConfig.Current.OwnerBranch.ChBranchno, no) }).ToList();
            return new APIResult { State = true, Data = listData };
        }

        /// <summary>
        /// 仓管员(退货单的负责人):本店员工
        /// </summary>
        public APIResult GetWarehouseKeeper()
        {
            // Employees of the owner branch from GetEmpsForComboBox, called with 2 as its second
            // argument and reduced to number and name. A null result becomes an empty list.
            var emps = _operatorService.GetEmpsForComboBox(ClientConfig.Current.OwnerBranch.ChBranchno, 2) ?? new List<SysEmpModel>();
            return new APIResult { State = true, Data = emps.Select(e => (object)new { Empno = e.Empno, Empname = e.Empname }).ToList() };
        }

        /// <summary>
        /// 待收货的单据
        /// </summary>
        public APIResult GetReceivedOrderData()
        {
            // Same source as the F list of GetSHsheet, but unsorted and with ApplyNo and ValidDate
            // instead of status fields.
            var list = _chainService.QueryDisSheets(ClientConfig.Current.OwnerBranch.ChBranchno) ?? new List<ReceiptMasterModel>();
            var listData = list.Select(s => (object)new
            {
                SheetNo = s.SheetNo,
                SheetTypeText = s.SheetTypeText,
                ApplyNo = s.ApplyNo,
                ValidDate = s.ValidDate.ToString("yyyy-MM-dd"),
                Operdate = s.Operdate.ToString("yyyy-MM-dd HH:mm"),
                ProviderName = s.ProviderName,
                Memo = s.Memo
            }).ToList();
            return new APIResult { State = true, Data = listData };
        }

        #region 采购申请
        /// <summary>
        /// 采购申请单列表(门店订单中类型 A)
        /// </summary>
        public APIResult GetStockPurchaseSheet()
        {
            // Purchase requests of the current branch from two months before now up to now, in
            // every status.
            var queryModel = new SheetQueryModel();
            queryModel.BeginDate = DateTime.Now.AddMonths(-2);
            queryModel.EndDate = DateTime.Now;
            queryModel.SheetStatus = SheetStatus.全部;
            queryModel.BranchNo = ClientConfig.Current.BranchNo;
            queryModel.Type = "A";
            // Type "A" is set on the query and also filtered on the returned rows, so only type A
            // reaches the client even if the service ignores the query type.
            var list = (_voucherPurMasterService.QueryVoucherEnterOrderSheet(queryModel) ?? new List<VoucherPurMasterModel>()).Where(s => s.Type == "A");
            var listData = list.OrderByDescending(s => s.OperDate).Select(s => (object)new
            {
                StockNo = s.StockNo,
                OperDate = s.OperDate.ToString("yyyy-MM-dd HH:mm"),
                Require = s.Require == null ? "" : Convert.ToDateTime(s.Require).ToString("yyyy-MM-dd"),
                State = s.State,
                AuditDate = s.AuditDate == null ? "" : Convert.ToDateTime(s.AuditDate).ToString("yyyy-MM-dd HH:mm"),
                AuditName = s.AuditName,
                OperId = s.OperId,
                Memo = s.Memo,
                ProviderNo = s.ProviderNo
            }).ToList();
            return new APIResult { State = true, Data = listData };
        }

        /// <summary>
        /// 采购申请单明细;isRefreshPrice 为真时单价取最近一次进货价
        /// </summary>
        public APIResult GetStockPurchaseSheetDetail(string sheetNo, string isRefreshPrice)
        {
            // An unknown number gives State false.
            var model = _voucherPurMasterService.GetVoucherEnterOrderByNo(sheetNo, ClientConfig.Current.BranchNo);
            if (model == null)
            {
                return new APIResult { State = false, Msg = "单据不存在!" };
            }
            // The price for each line is the latest purchase price when isRefreshPrice asks for
            // one and one is found; otherwise it is the stored price.
            var lastPrices = LastStockPrices(isRefreshPrice, model.Details.Select(d => d.MaterialNo));
            var listData = model.Details.Select(s => (object)new
            {
                MaterialNo = s.MaterialNo,
                MaterialName = s.MaterialName,
                UnitNo = s.UnitNo,
                UnitName = s.UnitName,
                NumStock = s.NumStock,
                Price = lastPrices.ContainsKey(s.MaterialNo) ? lastPrices[s.MaterialNo] : s.Price,
                Spec = s.Spec,
                UnitRate = s.SendUnitRate
            }).ToList();
            return new APIResult { State = true, Data = listData };
        }

        /// <summary>
        /// 保存采购申请单
        /// </summary>
        public APIResult SaveStockPurchaseSheet(PurchaseMaster data)
        {
            // Copies the purchase request into a DirectMaster so SaveVoucherPurSheet can handle
            // both order kinds; null Details become an empty list. Applicant, AuthId, AuthDate and
            // BranchNumStock are copied, but SaveVoucherPurSheet sets Applicant from OperId and
            // does not read the others.
            var direct = new DirectMaster
            {
                SheetNo = data.SheetNo,
                ProviderNo = data.ProviderNo,
                Applicant = data.Applicant,
                SendGoodsDate = data.SendGoodsDate,
                OperId = data.OperId,
                OperDate = data.OperDate,
                AuthId = data.AuthId,
                AuthDate = data.AuthDate,
                Memo = data.Memo,
                Details = (data.Details ?? new List<PurchaseDetail>()).Select(d => new DirectDetail
                {
                    SheetNo = d.SheetNo,
                    MaterialNo = d.MaterialNo,
                    Spec = d.Spec,
                    MaterialName = d.MaterialName,
                    UnitNo = d.UnitNo,
                    NumStock = d.NumStock,
                    BranchNumStock = d.BranchNumStock,
                    Price = d.Price,
                    Amount = d.Amount,
                    Memo = d.Memo,
                    UnitRate = d.UnitRate
                }).ToList()
            };
            // Saved with type "A", the type the purchase request list filters on.
            return SaveVoucherPurSheet(direct, "A", "采购申请");
        }

        /// <summary>
        /// 审核采购申请单
        /// </summary>
        public APIResult AuthStockPurchaseSheet(string sheetNo, string operId)
        {
            // Purchase requests are approved exactly as direct orders are.
            return AuthDirectStockSheet(sheetNo, operId);
        }

        /// <summary>
        /// 作废采购申请单
        /// </summary>
        public APIResult CancelStockPurchaseSheet(string sheetNo, string operId)
        {
            // Purchase requests are voided exactly as direct orders are.
            return CancelDirectStockSheet(sheetNo, operId);
        }
        #endregion

        /// <summary>
        /// isRefreshPrice 为 "1"/"true" 时,各原料最近一次的进货价(按原料编号);否则为空
        /// </summary>
        private Dictionary<string, decimal> LastStockPrices(string isRefreshPrice, IEnumerable<string> materialNos)
        {
            // The result maps each material number to its latest purchase price. Callers look it
            // up with ContainsKey, so an empty map leaves every stored price in place.
            var prices = new Dictionary<string, decimal>();
            // Only "1", or "true" in any letter case, turns the refresh on. Anything else, null
            // included, returns the empty map without calling the service.
            if (isRefreshPrice != "1" && !"true".Equals(isRefreshPrice, StringComparison.OrdinalIgnoreCase))
            {
                return prices;
            }
            // One batch call for the distinct material numbers of the owner branch. A null reply
            // becomes an empty list.
            var last = _voucherService.GetStockLastPriceTaxBatch(materialNos.Distinct().ToList(), ClientConfig.Current.OwnerBranch.ChBranchno) ?? new List<VoucherDetailModel>();
            // Rows with no material number or no price are skipped, and when the service returns a
            // material twice, the later row wins. Keys use the default case-sensitive comparer, so
            // a lookup must spell the number as the service returned it.
            foreach (var d in last.Where(d => d.Materialno != null && d.PriceStock.HasValue))
            {
                prices[d.Materialno] = d.PriceStock.Value;
            }
            return prices;
        }

    }
}
