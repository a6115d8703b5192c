using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.ServiceMode.BaseInfo;
using Evmetor.Client.WinApps.POS.ServiceMode.BizCom;
using Evmetor.Client.WinApps.POS.ServiceMode.Order;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.ReturnItemLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.StoredValue.StoredValue;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.TransferShiftNew;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.ReturnItemLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.StoredValue;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.TransferShiftNew;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Member.Archive;
using SaleFlowItemSaleType = Evmetor.Client.WinApps.POS.ServiceMode.BizCom.SaleFlowItemSaleType;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.DataExchange
{
    /// <summary>
    /// 数据上传: the till's local rows (offline orders, promotion lines, saving flows, return logs,
    /// desks, shift handovers) sent to the cloud, and the upload state of each row kept: 未上传
    /// (None) -> 已上传 (Uploaded) -> 上传完毕 (confirm) once the cloud verifies it.
    /// </summary>
    public class UploadDataService
    {
        /// <summary>Rows sent in one request.</summary>
        private const int BatchSize = 20;

        private static readonly object lockHelper = new object();

        private int TenantId { get { return SysEnvironment.LoginData.OperatorData.TenantId; } }

        private int BranchId { get { return SysEnvironment.LoginData.OperatorData.BranchId; } }

        #region 订单
        /// <summary>
        /// 上传离线订单: the orders not yet uploaded (or the one bill given), in the BillList form
        /// of the offline commit; answers the cloud's reply to the last batch.
        /// </summary>
        public SQLResult<JObject> UploadOrder(string _billNo)
        {
            var result = new SQLResult<JObject>();
            lock (lockHelper)
            {
                try
                {
                    var dao = new OfflineOrderDao();
                    var query = new OfflineOrderQuery { TenantId = TenantId, BranchId = BranchId, IsAscOrderBy = "1" };
                    if (string.IsNullOrEmpty(_billNo))
                    {
                        query.Status = (int)UploadState.None;
                        query.Frequency = 1;
                    }
                    else
                    {
                        query.BillNo = _billNo;
                        query.Status = -1;
                    }
                    var orders = dao.Select(query);
                    if (!string.IsNullOrEmpty(orders.ErrMessage))
                    {
                        result.ErrMessage = orders.ErrMessage;
                        return result;
                    }
                    var pending = orders.Data.Where(f => f.UploadStatus == UploadState.None).ToList();
                    for (int i = 0; i < pending.Count; i += BatchSize)
                    {
                        var batch = pending.Skip(i).Take(BatchSize).ToList();
                        var request = new JObject();
                        request["BillList"] = JArray.FromObject(batch.Select(TransToOrder).ToList());
                        request["BillCommitStatus"] = 0;
                        result = Post(SysConfig.API_OFFCOMMITBILL, request);
                        // A refused batch keeps its state and counts one more try (at most 10).
                        SetOrderState(batch.Select(f => f.OrderNo), string.IsNullOrEmpty(result.ErrMessage) ? UploadState.Uploaded : UploadState.Empty);
                        if (!string.IsNullOrEmpty(result.ErrMessage))
                        {
                            GLog.Instance.WriteLog("上传离线订单失败:" + result.ErrMessage, GLogEnum.Error);
                            return result;
                        }
                    }
                    if (!string.IsNullOrEmpty(_billNo) && orders.Data.Count > 0 && result.Data == null)
                    {
                        result.Data = JObject.FromObject(new { Code = 0, BillNo = _billNo, UploadStatus = (int)orders.Data[0].UploadStatus });
                    }
                }
                catch (Exception ex)
                {
                    result.ErrMessage = "error from UploadDataService.UploadOrder():" + ex.Message;
                    GLog.Instance.WriteLog(result.ErrMessage, GLogEnum.Error);
                }
            }
            return result;
        }

        /// <summary>
        /// 校验已上传的订单: the cloud names the bills it holds (上传完毕) and those it lacks,
        /// which go back to 未上传 to be sent again.
        /// </summary>
        public void VerifyOrder()
        {
            try
            {
                var orders = new OfflineOrderDao().Select(new OfflineOrderQuery { TenantId = TenantId, BranchId = BranchId, Status = (int)UploadState.Uploaded, NoHavSaleFlow = true });
                if (!string.IsNullOrEmpty(orders.ErrMessage) || orders.Data.Count == 0) return;
                var request = new JObject { ["BillNos"] = string.Join(",", orders.Data.Select(f => f.OrderNo)) };
                var reply = Post(SysConfig.API_OFFVERIFYBILL, request);
                if (!string.IsNullOrEmpty(reply.ErrMessage)) return;
                SetOrderState(SplitNos(reply.Data["SuccessBillNo"]), UploadState.confirm);
                SetOrderState(SplitNos(reply.Data["FailBillNo"]), UploadState.None);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("error from UploadDataService.VerifyOrder():" + ex.Message, GLogEnum.Error);
            }
        }

        private void SetOrderState(IEnumerable<string> _billNos, UploadState _state)
        {
            var nos = _billNos.ToList();
            if (nos.Count == 0) return;
            new OfflineOrderDao().UpdateUploadStatus(new OfflineOrderData
            {
                TenantId = TenantId,
                BranchId = BranchId,
                UploadStatus = _state,
                UpdateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                OrderNo = string.Join(",", nos.Select(f => "'" + f.Replace("'", "''") + "'"))
            });
        }

        /// <summary>
        /// 上传促销流水: the promotion lines of the verified orders (OfflineOrderDao.SelectSaleFlow),
        /// marked uploaded once the cloud takes them.
        /// </summary>
        public void UpLoadPromotion()
        {
            try
            {
                var flows = new OfflineOrderDao().SelectSaleFlow(TenantId, BranchId);
                if (!string.IsNullOrEmpty(flows.ErrMessage) || flows.Data.Count == 0) return;
                var request = new JObject { ["SaleFlows"] = JArray.FromObject(flows.Data) };
                if (!string.IsNullOrEmpty(Post(SysConfig.API_OFFCOMMITPROSALEFLOW, request).ErrMessage)) return;
                new OfflineOrderDao().UpdateUploadSaleStatus(new OfflineOrderData
                {
                    TenantId = TenantId,
                    BranchId = BranchId,
                    UploadStatus = UploadState.Uploaded,
                    OrderNo = string.Join(",", flows.Data.Select(f => f.Id))
                });
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("error from UploadDataService.UpLoadPromotion():" + ex.Message, GLogEnum.Error);
            }
        }
        #endregion

        #region 储值流水
        /// <summary>
        /// 上传储值流水: saving flows not yet known to the cloud (未上传) go through the recharge
        /// call of MemberService; each one taken is 已上传.
        /// </summary>
        public void UploadSavingFlow()
        {
            try
            {
                var dao = new StoredValueDao();
                var flows = dao.Select(new StoredValueQuery { TenantId = TenantId, UploadState = UploadState.None, Frequency = 1 });
                if (!string.IsNullOrEmpty(flows.ErrMessage)) return;
                foreach (var flow in flows.Data)
                {
                    var sent = new MemberService().Recharge(flow);
                    flow.TenantId = TenantId;
                    flow.BranchId = BranchId;
                    // The cloud refuses a bill it already holds ("已充值"): that one is uploaded too.
                    bool taken = string.IsNullOrEmpty(sent.ErrMessage) || sent.ErrMessage.Contains("已充值，不能重复充值");
                    flow.UploadState = taken ? UploadState.Uploaded : UploadState.None;
                    dao.UpdateUploadState(flow);
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("error from UploadDataService.UploadSavingFlow():" + ex.Message, GLogEnum.Error);
            }
        }

        /// <summary>
        /// 校验储值流水: the uploaded saving flows that the cloud confirms are 上传完毕; those it
        /// lacks are sent again.
        /// </summary>
        public void VerifyFlow()
        {
            try
            {
                var dao = new StoredValueDao();
                var flows = dao.Select(new StoredValueQuery { TenantId = TenantId, UploadState = UploadState.Uploaded });
                if (!string.IsNullOrEmpty(flows.ErrMessage) || flows.Data.Count == 0) return;
                var reply = Post(SysConfig.API_MEMBER_SAVING_VERIFY, new JObject { ["Guids"] = string.Join(",", flows.Data.Select(f => f.Guid)) });
                if (!string.IsNullOrEmpty(reply.ErrMessage)) return;
                SetFlowState(dao, SplitNos(reply.Data["SuccessBillNo"]), UploadState.confirm);
                SetFlowState(dao, SplitNos(reply.Data["FailBillNo"]), UploadState.None);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("error from UploadDataService.VerifyFlow():" + ex.Message, GLogEnum.Error);
            }
        }

        private void SetFlowState(StoredValueDao _dao, List<string> _guids, UploadState _state)
        {
            if (_guids.Count == 0) return;
            _dao.UpdateUploadState(new StoredValueData { TenantId = TenantId, BranchId = BranchId, UploadState = _state, Guid = string.Join(",", _guids) });
        }
        #endregion

        #region 退货日志、餐台、交班
        /// <summary>
        /// 上传退货日志: the logs written with Flag 1 go up; Flag 2 marks them sent.
        /// </summary>
        public void UploadReturnItemLog()
        {
            try
            {
                var dao = new ReturnItemDao();
                var logs = dao.Select(new ReturnItemQuery { TenantId = TenantId, Flag = 1 });
                if (!string.IsNullOrEmpty(logs.ErrMessage) || logs.Data.Count == 0) return;
                var request = new JObject { ["ReturnItemLogs"] = JArray.FromObject(logs.Data) };
                if (!string.IsNullOrEmpty(Post(SysConfig.API_COMMITRETURNITEMLOG, request).ErrMessage)) return;
                var sent = new ReturnItemData { TenantId = TenantId, Flag = 2 };
                sent.AuxData.FieldValues = string.Join(",", logs.Data.Select(f => f.Id));
                dao.UpdateFlag(sent);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("error from UploadDataService.UploadReturnItemLog():" + ex.Message, GLogEnum.Error);
            }
        }

        /// <summary>
        /// 上传餐台状态: the use state of every desk of the branch (API_CLIENTDESK_UPLOADSTATE).
        /// </summary>
        public void UploadDesk()
        {
            try
            {
                var desks = new DeskDao().Select(new DeskQuery { TenantId = TenantId, IsAttachSaleItems_AttachItem = "0" });
                if (!string.IsNullOrEmpty(desks.ErrMessage) || desks.Data == null || desks.Data.Count == 0) return;
                var list = new JArray();
                foreach (DeskData desk in desks.Data)
                {
                    list.Add(new JObject { ["DeskId"] = desk.DeskId, ["DeskCode"] = desk.DeskCode, ["UseState"] = (int)desk.UseState });
                }
                Post(SysConfig.API_CLIENTDESK_UPLOADSTATE, new JObject { ["Desks"] = list });
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("error from UploadDataService.UploadDesk():" + ex.Message, GLogEnum.Error);
            }
        }

        /// <summary>
        /// 上传交班记录: the handovers not yet uploaded; each batch taken is 已上传.
        /// </summary>
        public void UploadTransferShift()
        {
            try
            {
                var dao = new TransferShiftDao();
                var shifts = dao.Select(new TransferShiftQuery { TenantId = TenantId, BranchId = BranchId, UploadState = UploadState.None, Frequency = 1 });
                if (!string.IsNullOrEmpty(shifts.ErrMessage) || shifts.Data.Count == 0) return;
                var reply = Post(SysConfig.API_CLIENTBILL_COMMITTRANSFERSHIFT, new JObject { ["TransferShifts"] = JArray.FromObject(shifts.Data) });
                SetShiftState(dao, shifts.Data.Select(f => f.GUID).ToList(), string.IsNullOrEmpty(reply.ErrMessage) ? UploadState.Uploaded : UploadState.None);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("error from UploadDataService.UploadTransferShift():" + ex.Message, GLogEnum.Error);
            }
        }

        /// <summary>
        /// 校验交班记录: the uploaded handovers the cloud confirms are 上传完毕; those it lacks
        /// are sent again.
        /// </summary>
        public void VerifyTransferShift()
        {
            try
            {
                var dao = new TransferShiftDao();
                var shifts = dao.Select(new TransferShiftQuery { TenantId = TenantId, BranchId = BranchId, UploadState = UploadState.Uploaded });
                if (!string.IsNullOrEmpty(shifts.ErrMessage) || shifts.Data.Count == 0) return;
                var reply = Post(SysConfig.API_CLIENTBILL_VERIFYTRANSFERSHIFT, new JObject { ["Guids"] = string.Join(",", shifts.Data.Select(f => f.GUID)) });
                if (!string.IsNullOrEmpty(reply.ErrMessage)) return;
                SetShiftState(dao, SplitNos(reply.Data["SuccessBillNo"]), UploadState.confirm);
                SetShiftState(dao, SplitNos(reply.Data["FailBillNo"]), UploadState.None);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("error from UploadDataService.VerifyTransferShift():" + ex.Message, GLogEnum.Error);
            }
        }

        private void SetShiftState(TransferShiftDao _dao, List<string> _guids, UploadState _state)
        {
            if (_guids.Count == 0) return;
            _dao.UpdateUploadState(new TransferShiftData { TenantId = TenantId, BranchId = BranchId, UploadState = _state, GUID = string.Join(",", _guids) });
        }
        #endregion

        #region 请求
        /// <summary>
        /// Posts the request (with the API fields of RequestService) and reads the cloud's reply;
        /// a reply whose Code is not 0 is an error with its Message.
        /// </summary>
        private SQLResult<JObject> Post(string _url, JObject _request)
        {
            var result = new SQLResult<JObject>();
            RequestService.SetApiRequst(_request);
            HttpResult http = SysHttpHelper.Post(_url, _request.ToString(), true);
            if (!string.IsNullOrEmpty(http.ErrorMessage))
            {
                result.ErrMessage = http.ErrorMessage;
                return result;
            }
            result.Data = JObject.Parse(http.Data);
            if (result.Data["Code"]?.ToString() != "0")
            {
                result.ErrMessage = result.Data["Message"]?.ToString() ?? http.Data;
            }
            return result;
        }

        private static List<string> SplitNos(JToken _nos)
        {
            return (_nos?.ToString() ?? "").Split(',').Select(f => f.Trim().Trim('\'')).Where(f => f != "").ToList();
        }
        #endregion

        #region 本地离线订单转云端单据
        /// <summary>
        /// Maps a stored offline order to the cloud bill, field for field as
        /// SaleOrderService.ReqCommitData builds it from a sale (hex ids, bundle children at
        /// zero price, gifts by the "Premium" memo, pay lines charged to the order's member).
        /// </summary>
        public Bill TransToOrder(OfflineOrderData data)
        {
            Bill bill = new Bill();
            bill.HexId = string.Format("{0:x}", data.OrderId);
            bill.BillNo = data.OrderNo;
            bill.BranchId = (int)data.BranchId;
            bill.ClientCode = data.ClientCode;
            bill.SaleWay = (PosSaleWay)(byte)data.SaleType;
            bill.BillType = (int)data.BillType;
            bill.SaleMoney = data.SaleAmount;
            bill.HexMemberId = string.Format("{0:x}", data.MemberId);
            if (data.MemberId > 0)
            {
                bill.MemberCode = data.MemberCode;
                bill.MemberName = data.MemberName;
                bill.RemainScore = data.RemainScore;
                bill.SavingRemainAmt = data.RemainSavingAmount;
            }
            bill.CardNo = data.CardNo;
            bill.FlowNo = data.FlowNo;
            bill.ThirdFlowNo = data.ThirdFlowNo;
            bill.TakeNo = data.TakeNo;
            bill.AreaName = data.AreaName;
            bill.DiscountType = (PosDiscountType)(short)data.DiscountType;
            bill.OperatorCode = data.OperaterCode;
            bill.CreateDate = DateTime.Parse(string.IsNullOrEmpty(data.CreateTime) ? data.BillDate : data.CreateTime).ToString("yyyy-MM-dd HH:mm:ss");
            bill.OperDate = DateTime.Parse(data.BillDate).ToString("yyyy-MM-dd HH:mm:ss");
            bill.Memo = data.Memo;
            bill.CusName = data.CustomerName;
            bill.CusPhone = data.Telephone;
            bill.CustomerName = data.CustomerName;
            bill.Telephone = data.Telephone;
            bill.ArriveAddress = data.ArriveAddress;
            bill.ArriveNote = data.ArriveNote;
            bill.SaleStatus = BillSaleStatus.Normal;
            bill.SourceBillNo = data.SourceOrderNo;
            bill.ReturnReason = data.ReturnReason;
            bill.CustNum = data.ConsumerCount;
            bill.FromType = (int)data.FromType;
            bill.OrderDeliverType = (int)data.OrderDeliverType;
            bill.Memberstatus = data.Memberstatus;
            bill.Version = SysEnvironment.SysVersionsNo;
            bill.sxid = data.sxid;
            bill.isTemporary = data.IsTemporary;
            bill.IsLowConsumer = data.IsLowConsumer;
            bill.MarketerId = data.MarketerId;
            bill.PayOperId = data.PayOperId;
            bill.PayFlows = data.PayList.Select(t => new PayFlow
            {
                RowNo = (short)t.RowNo,
                PayFlag = (PosPayFlag)(byte)t.PayAction,
                PaymentId = t.PayModeId,
                CurrencyId = t.CurrencyId,
                CurrencyRate = t.CurrencyRate,
                PayAmt = t.PayAmount,
                PayDiffAmt = t.PayDiffAmount,
                PayCardNo = t.PayCardNo,
                PayQrCode = t.PayQrCode,
                ReferenceNo = t.ReferenceNo,
                TerminalNo = t.TerminalNo,
                IsDeposit = t.IsDeposit,
                PayScore = t.PayScore,
                Memo = t.Memo,
                PaymentCode = t.PayModeCode,
                PaymentName = t.PayModeName,
                CurrencyName = t.CurrencyName,
                PayChannel = (Evmetor.Client.WinApps.POS.ServiceMode.BizCom.VerChannel)t.PayChannel,
                MemberId = t.MemberId == 0 ? data.MemberId : t.MemberId,
                PayOrderNo = t.PayOrderNo,
                PayFromType = (int)t.PayFromType,
                CreateTime = t.CreateTime,
                UpdateTime = t.UpdateTime,
                TemporaryOrderNo = data.TemporayOrderNo
            }).ToList();
            int rowNo = 0;
            var saleFlows = new List<SaleFlow>();
            foreach (var t in data.ItemList)
            {
                var flow = ToSaleFlow(data, t, ++rowNo, SaleFlowItemSaleType.General);
                if (!string.IsNullOrEmpty(t.Memo) && t.Memo.Contains("Premium"))
                {
                    flow.ItemSaleType = SaleFlowItemSaleType.Premium;
                }
                if (t.ChildItems != null && t.ChildItems.Count > 0 && (t.AttachPositionItemList == null || !t.AttachPositionItemList.Any()))
                {
                    flow.PackageItemId = t.ItemId;
                    flow.ItemSaleType = SaleFlowItemSaleType.IsPackage;
                    flow.PackageDetails = t.ChildItems.Select(f =>
                    {
                        var child = ToSaleFlow(data, f, ++rowNo, SaleFlowItemSaleType.AsPackage);
                        child.OriginalPrice = 0;
                        child.Price = 0;
                        child.Amount = 0;
                        return child;
                    }).ToList();
                }
                saleFlows.Add(flow);
            }
            bill.SaleFlows = saleFlows;
            bill.SaleCardNoFlows = data.SaleCardNoFlows?.Where(f => f.DeskId > 0).ToList();
            return bill;
        }

        private SaleFlow ToSaleFlow(OfflineOrderData data, OfflineSaleItemData item, int rowNo, SaleFlowItemSaleType type)
        {
            var properties = item.AttachPropertyItemList ?? new List<LocalMode.BaseInfo.AttachProperty.AttachPropertyItemData>();
            var spec = properties.FirstOrDefault(f => f.PropertyCode == "spec");
            var ingredients = properties.Where(f => f.PropertyCode == "condiments").Select(f => new Ingredient
            {
                Id = f.PropertyItemId,
                Name = f.PropertyItemName,
                Price = f.Price,
                Qty = f.Quantity,
                IsItemNumEqual = f.IsItemNumEqual
            }).ToList();
            bool premium = item.Memo == "Premium";
            return new SaleFlow
            {
                HexId = string.Format("{0:x}", item.FlowId),
                RowNo = (short)rowNo,
                HexItemId = string.Format("{0:x}", item.ItemId),
                OriginalPrice = item.OriginalPrice,
                Price = Math.Abs(item.SalePrice),
                Qty = item.SaleQuantity,
                ReturnSaleQty = item.ReturnSaleQty,
                Amount = item.SaleMoney,
                DiscountType = (PosDiscountType)(short)item.DiscountType,
                ItemType = premium ? ItemItemType.Premium : ItemItemType.General,
                ItemSaleType = premium ? SaleFlowItemSaleType.Premium : type,
                ItemSpecId = spec == null ? 0 : spec.PropertyItemId,
                ItemSpecName = spec == null ? "" : spec.PropertyItemName,
                Memo = item.Memo,
                ItemCode = item.ItemCode,
                ItemName = item.ItemName,
                UnitName = item.UnitName,
                CategoryId = item.CategoryId,
                SubdId = item.SubdId,
                DiscountPrice = item.OriginalPrice,
                TemporaryOrderNo = data.TemporayOrderNo,
                SaleFlowIngredient = JsonConvert.SerializeObject(ingredients),
                PositionJson = JsonConvert.SerializeObject(item.AttachPositionItemList),
                IngredientAmount = item.CondimentsAmount,
                IngredientList = ingredients.ToSaleIngredients(),
                FlavorAddAmount = item.TasteAmount,
                FlavorList = properties.Where(f => f.PropertyCode == "taste").Select(f => new SaleFlavor
                {
                    HexId = string.Format("{0:x}", f.PropertyItemId),
                    Name = f.PropertyItemName,
                    Price = f.Price,
                    Qty = f.Quantity,
                    OriginalPrice = f.Price,
                    IsItemNumEqual = f.IsItemNumEqual
                }).ToList(),
                sxid = item.sxid,
                FromType = (int)item.FromType,
                OperCode = item.OperCode,
                OperDate = (string.IsNullOrEmpty(item.CreateTime) ? item.OperDate : DateTime.Parse(item.CreateTime)).ToString("yyyy-MM-dd HH:mm:ss"),
                WaiterId = item.WaiterId,
                SaleterId = item.SaleterId,
                ItemOperId = item.ItemOperId,
                WaiterDeductAmt = item.WaiterDeductAmt,
                DishDeductAmt = item.DishDeductAmt,
                SalterDeductAmt = item.SalterDeductAmt,
                ServiceDeduct = (CommissionServiceWay)item.ServiceDeduct,
                ServiceAmt = item.ServiceAmt,
                dishDeduct = (CommissionServiceWay)item.dishDeduct,
                dishAmt = item.dishAmt,
                SaleDeduct = (CommissionServiceWay)item.SaleDeduct,
                SaleAmt = item.SaleAmt,
                PackageItemOrginalAmount = item.PackageItemOrginalAmount,
                PackageItemDiscountAmount = item.PackageItemDiscountAmount,
                PackageItemAddPrice = item.PackageItemAddPrice,
                SpellItemId = item.SpellItemId,
                MarketerId = item.MarketerId,
                CardNo = string.IsNullOrEmpty(item.CardNo) ? data.CardNo : item.CardNo,
                RealPayAmt = item.RealPayAmt,
                PackageItemFlowAmt = item.PackageItemFlowAmt
            };
        }
        #endregion
    }
}
