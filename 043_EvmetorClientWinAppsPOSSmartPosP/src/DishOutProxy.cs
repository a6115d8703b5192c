/*
 * Turns sale-order lines into kitchen dish-out rows and keeps those rows in step with table moves,
 * merges, order-number changes and progress states, mostly by handing work to a fresh DishOutDao
 * per call. DishoutSave is the central path: it filters and expands the lines, resolves each
 * line's SaleItemId through SelectSaleItem, works out the main table name and bill number for
 * shared desks, builds DishOutData rows, and then either updates them (urge flag "C") or inserts
 * them and writes the returned FlowIds back. UpdateOrderProgressState picks the hurry and dish
 * flags that DishoutSave receives. The only instance state is the item proxy that DishoutSave uses
 * to check that items exist.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy
{
    /// <summary>
    /// 菜品出品
    /// </summary>
    public class DishOutProxy

    {
        /// <summary>
        /// Used only by DishoutSave; an item or combo child is sent to the kitchen only when
        /// SelectItemData returns a non-null record for its ItemId (plain items are checked only
        /// when IsPresented is empty).
        /// </summary>
        ItemProxy _itemProxy = new ItemProxy();

        /// <summary>
        /// 查询一条明细
        /// </summary>
        /// <param name="_DishOutQuery"></param>
        /// <returns></returns>
        public SQLResult<DishOutData> SelectById(DishOutQuery _DishOutQuery)
        {
            DishOutDao _DishOutDao = new DishOutDao();
            // Each call builds its own DishOutDao, so no connection or cache is shared between
            // calls on this proxy.
            return _DishOutDao.SelectById(_DishOutQuery);
        }

        /// <summary>
        /// 查询列表
        /// </summary>
        /// <param name="_DishOutQuery"></param>
        /// <returns></returns>
        public SQLResult<List<DishOutData>> Select(DishOutQuery _DishOutQuery)
        {
            DishOutDao _DishOutDao = new DishOutDao();
            return _DishOutDao.Select(_DishOutQuery);
        }


        public SQLResult<List<DishOutData>> SelectOut(DishOutQuery _DishOutQuery)
        {
            DishOutDao _DishOutDao = new DishOutDao();
            return _DishOutDao.SelectOut(_DishOutQuery);
        }

        /// <summary>
        /// 查询分页列表
        /// </summary>
        /// <param name="_DishOutQuery"></param>
        /// <returns></returns>
        public PaginationResult<List<DishOutData>> SelectPage(DishOutQuery _DishOutQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            DishOutDao _DishOutDao = new DishOutDao();
            return _DishOutDao.SelectPage(_DishOutQuery, _pageIndex, _pageSize, _isGetRecCount);
        }

        /// <summary>
        /// The DAO fills saleItemIdToFlowId, keyed by SaleItemId; DishoutSave uses it to stamp
        /// FlowId back onto the caller's sale lines, and isOffSaleFlow is the value SelectSaleItem
        /// may have flipped.
        /// </summary>
        public SQLResult<List<DishOutData>> Insert(List<DishOutData> _DishOutDatas, out Dictionary<long, long> saleItemIdToFlowId, bool isOffSaleFlow = false)
        {
            DishOutDao _DishOutDao = new DishOutDao();
            return _DishOutDao.Insert(_DishOutDatas, out saleItemIdToFlowId, isOffSaleFlow);
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="_DishOutData"></param>
        /// <returns></returns>
        public SQLResult<DishOutData> Update(DishOutData _DishOutData)
        {
            DishOutDao _DishOutDao = new DishOutDao();
            return _DishOutDao.Update(_DishOutData);
        }


        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="oldBillNo"></param>
        /// <param name="newBillNo"></param>
        /// <param name="execute"></param>
        /// <returns></returns>
        public SQLResult<bool> UpdateBillNo(string oldBillNo, string newBillNo, int execute = 3)
        {
            SQLResult<bool> sqlResult = new SQLResult<bool>();
            // execute counts the attempts left: with the default 3, up to three DAO calls are
            // made, and a fourth entry with 0 returns this error with Data left false. Only thrown
            // exceptions trigger a retry; an error reported in ErrMessage without an exception is
            // returned as it is.
            if (execute <= 0)
            {
                sqlResult.ErrMessage = "DishOutProxy.UpdateBillNo 3次均执行错误";
                return sqlResult;
            }
            try
            {
                DishOutDao _DishOutDao = new DishOutDao();
                sqlResult = _DishOutDao.UpdateBillNo(oldBillNo, newBillNo);
            }
            catch (Exception ex)
            {
                sqlResult.ErrMessage = "DishOutProxy.UpdateBillNo" + ex?.Message;
                sqlResult.Data = false;
                GLog.Instance.WriteLog(sqlResult.ErrMessage);
                // Count down and wait 100 ms before the recursive retry; the retry's result
                // replaces the logged failure.
                execute--;
                Thread.Sleep(100);
                sqlResult = UpdateBillNo(oldBillNo, newBillNo, execute);
            }
            return sqlResult;
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="dishOutDataList"></param>
        /// <returns></returns>
        public SQLResult<bool> UpdateList(List<DishOutData> dishOutDataList)
        {
            DishOutDao _DishOutDao = new DishOutDao();
            // Goes to the DAO's urge update rather than an insert; DishoutSave takes this path
            // when _hurry is "C".
            return _DishOutDao.UpdateUrgeList(dishOutDataList);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="_DishOutData"></param>
        /// <returns></returns>
        public SQLResult<DishOutData> Delete(DishOutData _DishOutData)
        {
            DishOutDao _DishOutDao = new DishOutDao();
            return _DishOutDao.Delete(_DishOutData);
        }
        /// <summary>
        /// 根据单据编号删除
        /// </summary>
        /// <param name="_billno">单据编号</param>
        /// <returns></returns>
        public SQLResult<bool> DeleteByOrderNo(string _billno)
        {
            DishOutDao _DishOutDao = new DishOutDao();
            return _DishOutDao.DeleteByOrderNo(_billno);
        }

        /// <summary>
        /// Besides returning the built rows in Data, this writes SaleItemId and FlowId back onto
        /// the objects in _saleItemDatas. Data is left unset when no line qualifies, and on an
        /// exception it holds the rows built up to that point.
        /// </summary>
        public SQLResult<List<DishOutData>> DishoutSave(SaleOrderData _orderData, List<SaleItemData> _saleItemDatas, string _hurry = "", string _dishflag = "")
        {
            // isOffSaleFlow starts true and becomes false for 堂食自助 orders or when the order has
            // desks, unless one of those desks is named "Q000". It is passed by ref to
            // SelectSaleItem, which may invert it, and the final value is what Insert receives.
            bool isOffSaleFlow = true;

            if (_orderData.FromType == OrderFromType.堂食自助)
                isOffSaleFlow = false;
            else if (_orderData.DeskList != null && _orderData.DeskList.Count > 0)//判断点菜工作台有没有加入流水
            {
                isOffSaleFlow = false;
                if (_orderData.DeskList.Exists(x => x.DeskName == "Q000"))
                    isOffSaleFlow = true;
            }
            // Any _hurry other than "C" is replaced here. Non-Premium lines without a
            // ChronographyItem are counted in ItemList and ItemNewList, and "Y" is set only when
            // both counts are positive and differ: 5 and 2 gives "Y", while 5 and 5 or 0 and 3
            // gives "".
            if (_hurry != "C")
            {
                List<SaleItemData> menu = _orderData.ItemList.Where(x => x.Memo != "Premium" && x.ChronographyItem == null).ToList();
                List<SaleItemData> menuNew = _orderData.ItemNewList.Where(x => x.Memo != "Premium" && x.ChronographyItem == null).ToList();
                if (menu.Count == menuNew.Count || menu.Count <= 0 || menuNew.Count <= 0)
                {
                    _hurry = "";
                }
                else
                {
                    _hurry = "Y";
                }
            }



            SQLResult<List<DishOutData>> sqlResult = new SQLResult<List<DishOutData>>();

            List<SaleItemData> saleItems = new List<SaleItemData>();
            List<DishOutData> dishOuts = new List<DishOutData>();

            // Filtering and expansion work on the list returned by Serial.Copy; changes to the
            // caller's _saleItemDatas happen only in the later write-back loops, which match lines
            // by RowNo or SaleItemId.
            var saleItemDataList = Serial.Copy(_saleItemDatas) as List<SaleItemData>;
            // Keeps combos, lines with attach positions, and any line whose IsPresented is not
            // exactly "N", so null or empty values pass. Only plain lines marked "N" are dropped
            // here.
            saleItemDataList = saleItemDataList.Where(x =>
            {
                if ((x.ChildItems != null && x.ChildItems.Count > 0)
                || (x.AttachPositionItemList != null && x.AttachPositionItemList.Count > 0)
                || x.IsPresented != "N"
                )
                {
                    return true;
                }
                return false;
            }

            ).ToList();

            //出品去掉配送

            saleItemDataList = saleItemDataList.Where(x => x.ItemName != "配送费").ToList();

            if (_hurry != "C")
            {

                // Outside urging, only lines with FlowId 0 are sent, that is lines not yet written
                // out. The FlowId write-back near the end of this method is what marks a line as
                // sent for the next call. An urge resends every line.
                saleItemDataList = saleItemDataList.Where(x => x.FlowId == 0).ToList();
            }
            try
            {
                foreach (SaleItemData item in saleItemDataList)
                {
                    // Lines with attach positions are kept whole here and expanded into one row
                    // per position when the rows are built.
                    if (item.AttachPositionItemList != null && item.AttachPositionItemList.Count > 0)
                    {
                        saleItems.Add(item);
                    }
                    else
                    {

                        // A combo contributes only its direct ChildItems and never the parent
                        // itself. Each child inherits the parent's CreateTime and is skipped when
                        // the item lookup finds nothing or when it is marked "N".
                        if (item.ChildItems != null && item.ChildItems.Count > 0)  //组合商品分拆成若干个明细出品（第1层明细数=子明细数=子子。。。明细数）
                        {
                            foreach (SaleItemData citem in item.ChildItems)
                            {

                                if (_itemProxy.SelectItemData(citem.ItemId) == null) continue;
                                citem.CreateTime = item.CreateTime;


                                if (citem.IsPresented != "N")
                                {
                                    saleItems.Add(citem);
                                }
                            }
                        }
                        else
                        {
                            // An empty IsPresented on a line with a positive ItemId requires the
                            // item lookup to succeed. Any other value except "N" is accepted
                            // without a lookup.
                            if (string.IsNullOrEmpty(item.IsPresented) && item.ItemId > 0)
                            {
                                if (_itemProxy.SelectItemData(item.ItemId) != null && item.IsPresented != "N")
                                {
                                    saleItems.Add(item);
                                }
                            }
                            else if (item.IsPresented != "N")
                            {
                                saleItems.Add(item);
                            }
                        }
                    }


                }

                // Final pass: timed lines (ChronographyItem set) and "N" lines are removed,
                // including combo children, but a line with attach positions is kept whatever its
                // flags are.
                saleItems = saleItems.Where(f => (f.IsPresented != "N" && f.ChronographyItem == null) || (f.AttachPositionItemList != null && f.AttachPositionItemList.Count > 0)).ToList();

                //根据ordno，查询出saleitemid
                if (saleItems.Count <= 0)
                {
                    // With nothing to send, this returns with no error, Data unset and no DAO call
                    // made.
                    return sqlResult;
                }
                SQLResult<List<SaleItemData>> saleitemid = new SQLResult<List<SaleItemData>>();
                List<SaleItemData> saleitem = new List<SaleItemData>();
                // Up to three lookups, 200 ms apart, are made while ErrMessage is set. If all
                // three fail, saleitem stays empty, so no SaleItemId is resolved and rows are
                // built with whatever SaleItemId the lines already carry.
                for (int i = 0; i < 3; i++)
                {
                    saleitemid = SelectSaleItem(_orderData, saleItems, ref isOffSaleFlow);
                    if (!string.IsNullOrWhiteSpace(saleitemid.ErrMessage))
                    {
                        GLog.Instance.WriteLog($"订单SaleItemId获取异常:{_orderData.OrderNo}SelectSaleItem：{i}次" + saleitemid.ErrMessage);
                        Thread.Sleep(200);
                        continue;
                    }
                    else
                    {
                        saleitem = saleitemid?.Data ?? new List<SaleItemData>();
                        break;
                    }
                }
                //根据查询结果回写明细的SaleItemId
                foreach (var item in saleItems)
                {
                    List<SaleItemData> items = new List<SaleItemData>();
                    // Matching prefers guid plus ItemName, ignoring any candidate whose Memo
                    // contains "premium" in any case. It falls back to RowNo plus ItemName when
                    // there is no guid or the guid finds nothing, and the first match wins.
                    if (!string.IsNullOrWhiteSpace(item.guid))
                    {
                        items = saleitem.Where(x => x.guid == item.guid && x.ItemName == item.ItemName && (string.IsNullOrWhiteSpace(x.Memo) || !x.Memo.ToLower().Contains("premium"))).ToList();
                        if (items.Count <= 0)
                        {
                            //消除由于寄存批量点菜guid检索不到的问题
                            items = saleitem.Where(x => x.RowNo == item.RowNo && x.ItemName == item.ItemName && (string.IsNullOrWhiteSpace(x.Memo) || !x.Memo.ToLower().Contains("premium"))).ToList();
                        }
                    }
                    else
                    {
                        items = saleitem.Where(x => x.RowNo == item.RowNo && x.ItemName == item.ItemName && (string.IsNullOrWhiteSpace(x.Memo) || !x.Memo.ToLower().Contains("premium"))).ToList();
                    }
                    // Lines with no match keep their current SaleItemId and are not written back.
                    if (items.Count <= 0) continue;
                    if (items.Count > 0)
                        item.SaleItemId = items[0].SaleItemId;
                    // Write-back to the caller's list. A top-level entry with children is searched
                    // only among its children by RowNo, and the search moves on when none matches;
                    // a plain entry matches on its own RowNo. The loop stops at the first hit.
                    foreach (var sitem in _saleItemDatas)
                    {
                        if (sitem.ChildItems != null && sitem.ChildItems.Count > 0)
                        {
                            List<SaleItemData> subItem = sitem.ChildItems.Where(x => x.RowNo == item.RowNo).ToList();
                            if (subItem.Count <= 0) continue;
                            subItem[0].SaleItemId = items[0].SaleItemId;
                            break;
                        }
                        else
                        {
                            if (sitem.RowNo == item.RowNo)
                            {
                                sitem.SaleItemId = items[0].SaleItemId;
                                break;
                            }
                        }
                    }
                }


                // Default main table name: the master desk's name, then the order's own desk name,
                // then CardNo. The shared-desk check below may replace it along with mainBillNo.
                string mainTableName = _orderData.DeskData?.MasterDesk?.DeskName ??
                                        _orderData?.DeskData?.DeskName ??
                                        _orderData.CardNo;
                string mainBillNo = _orderData.OrderNo;
                // For orders with desks and a positive DeskId, all order-desk rows are read by
                // creation time, and the check runs only when more than one row comes back.
                // Several master rows on this desk give "拼N", where N is the 1-based position of
                // this order: rows A, B, C with this order B gives "拼2", and N stays 0 when the
                // order is absent. Otherwise the first other order on the desk supplies the master
                // desk name and its TableBillOrderNo.
                if (_orderData.DeskList?.Count > 0 && _orderData.DeskData != null && _orderData.DeskData.DeskId > 0)
                {
                    int deskId = _orderData.DeskData.DeskId;
                    var deskProxy = new Proxy.BaseInfo.Desk.DeskProxy();
                    var deskQuery = new DeskQuery()
                    {
                        Action = "order-desks",
                        TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                        OrderBy = "m.createtime",
                    };
                    var deskResult = deskProxy.Select(deskQuery);
                    if (deskResult?.Data?.Count > 1)
                    {
                        var deskDatas = deskResult.Data.Where(x => x.DeskId == deskId)
                            .ToList();
                        if (deskDatas.Where(x => x.IsMaster == "1").ToList().Count > 1)
                        {
                            int index = 0;

                            for (int i = 0; i < deskDatas.Count; i++)
                            {
                                var deskData = deskDatas[i];
                                if (deskData.OrderId == _orderData.OrderId)
                                {
                                    index = i + 1;
                                    break;
                                }
                            }
                            mainTableName = $"拼{index}";
                        }
                        else
                        {
                            var subDeskDatas = deskResult.Data.Where(x => x.DeskId == deskId && x.OrderId != _orderData.OrderId).ToList();
                            if (subDeskDatas.Count > 0)
                            {
                                var masterOrderId = subDeskDatas[0].OrderId;

                                var masterDeskDatas = deskResult.Data.Where(x => x.OrderId == masterOrderId && x.IsMaster == "1").ToList();
                                if (masterDeskDatas.Count > 0)
                                {
                                    mainTableName = masterDeskDatas[0].DeskName;
                                    mainBillNo = masterDeskDatas[0].TableBillOrderNo;
                                }

                            }
                        }
                    }
                }
                foreach (var item in saleItems)
                {
                    // A missing WarnOne resets both thresholds to 30 and 60 minutes, overwriting
                    // WarnTwo too. Warn and Warn2 are then now plus those minutes.
                    if (item.WarnOne <= 0)
                    {
                        item.WarnOne = 30;
                        item.WarnTwo = 60;
                    }
                    if (item.AttachPositionItemList != null && item.AttachPositionItemList.Any()) //附件位置明细
                    {
                        // Position rows get Ids below zero so they stay apart from the RowNo-based
                        // Ids of plain rows. With RowNo 3, cRowNo is -300 and positions get
                        // "-299", "-298" and so on. Two lines stay distinct while each has fewer
                        // than 100 positions and RowNo is positive.
                        int cRowNo = item.RowNo * 100 * -1; // 附件位置明细的序号按行号*100取负数生成
                        for (int i = 0; i < item.AttachPositionItemList.Count; i++)
                        {
                            // This temporary line is never added to any list; it exists only so
                            // its PrintAttachroperty can fill PrintMemo for the position row.
                            var saleItemData = new SaleItemData()
                            {
                                ItemId = item.AttachPositionItemList[i].FlavorId,
                                ItemName = item.AttachPositionItemList[i].PositionName,
                                AttachPropertyItemList = item.AttachPositionItemList[i].AttachPropertyItemList,
                                SaleQuantity = 1,
                                ItemCode = "position",
                                ItemData = new Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item.ItemData
                                {
                                    Checked = "1",
                                    ItemId = item.AttachPositionItemList[i].FlavorId,
                                    ItemName = $"({i + 1}){item.AttachPositionItemList[i].PositionName}",
                                    ItemCode = "position",
                                    PrintOptionData = item.ItemData.PrintOptionData
                                }
                            };
                            // One row per position, with quantity 1 and price 0. DishNo and
                            // Barcode carry the parent's SaleItemId, ItemId is the negated sum of
                            // the parent ItemId and the PositionId, and the properties are
                            // serialised to JSON in PositionMemo. BillNo uses SourceBillNo only
                            // for dish flag "T" when one is present.
                            dishOuts.Add(new DishOutData()
                            {
                                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                                BranchId = SysEnvironment.LoginData.OperatorData.BranchId,
                                BillNo = _dishflag.Equals("T") && !string.IsNullOrEmpty(_orderData.SourceBillNo) ? _orderData.SourceBillNo : _orderData.OrderNo,
                                TableNo = _orderData.DeskData == null ? "0" : _orderData.DeskData.DeskId.ToString(),//桌台编号 如果为 0 则为 厨房印单  否则为存放的桌台编号
                                TableName = _orderData.KdsTableName,
                                DishNo = item.SaleItemId.ToString(),
                                DishName = $"[{item.ItemName}]" + item.AttachPositionItemList[i].PositionName,
                                Spec = item.AttachPositionItemList[i].AttachPropertyItemList.Find(f => f.PropertyCode != null && f.PropertyCode.ToLower().Equals("spec"))?.PropertyItemName,
                                Id = (i + 1 + cRowNo).ToString(),
                                Num = 1,
                                NumOut = 0,
                                Price = 0,
                                PrintMemo = saleItemData.PrintAttachroperty,
                                PositionMemo = Newtonsoft.Json.JsonConvert.SerializeObject(item.AttachPositionItemList[i].AttachPropertyItemList),
                                Operdate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                Warn = DateTime.Now.AddMinutes(item.WarnOne).ToString("yyyy-MM-dd HH:mm:ss"),
                                Warn2 = DateTime.Now.AddMinutes(item.WarnTwo).ToString("yyyy-MM-dd HH:mm:ss"),
                                Barcode = item.SaleItemId,
                                Memo = "",
                                Hurry = _hurry,// 红色 当前报警 
                                Dishflag = _dishflag,//出菜类型 T台 C催菜 W称重品  变蓝色
                                CategoryName = item.ItemCategoryName,
                                ItemId = (item.ItemId + item.AttachPositionItemList[i].PositionId) * -1,//菜品编号
                                MemoAll = _orderData.Memo,
                                MainTableName = mainTableName,
                                UnitName = item.UnitName,
                                AreaId = GetAreaId(_orderData),
                                DineType = GetDineType(_orderData),
                                GetfoodNo = _orderData.FoodNo,
                                MemberId = _orderData.MemberId,
                                MainBillNo = mainBillNo,
                                SubdId = item.ItemSubdId,
                                CategoryId = item.ItemCategoryId
                            });
                        }
                    }
                    else
                    {
                        // Plain row: Id is the RowNo, quantity and price are absolute values with
                        // the price rounded to 2 places, children of a set (ParentNo > 0) get a
                        // "[套]" prefix, and the Premium markers are stripped from Memo.
                        dishOuts.Add(new DishOutData()
                        {
                            TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                            BranchId = SysEnvironment.LoginData.OperatorData.BranchId,
                            BillNo = _dishflag.Equals("T") && !string.IsNullOrEmpty(_orderData.SourceBillNo) ? _orderData.SourceBillNo : _orderData.OrderNo,
                            TableNo = _orderData.DeskData == null ? "0" : _orderData.DeskData.DeskId.ToString(),//桌台编号 如果为 0 则为 厨房印单  否则为存放的桌台编号
                            TableName = _orderData.KdsTableName,
                            DishNo = item.ItemCode ?? item.ItemData?.ItemCode,
                            DishName = item.ParentNo > 0 ? "[套]" + item.ItemName : item.ItemName,
                            Spec = item.AttachPropertyItemList?.Find(f => f.PropertyCode != null && f.PropertyCode.ToLower().Equals("spec"))?.PropertyItemName,
                            Id = item.RowNo.ToString(),
                            Num = Math.Abs(item.SaleQuantity),
                            NumOut = 0,
                            Price = Math.Abs(Math.Round(item.SalePrice, 2)),
                            PrintMemo = item.PrintAttachroperty,
                            Operdate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            Warn = DateTime.Now.AddMinutes(item.WarnOne).ToString("yyyy-MM-dd HH:mm:ss"),
                            Warn2 = DateTime.Now.AddMinutes(item.WarnTwo).ToString("yyyy-MM-dd HH:mm:ss"),
                            Barcode = item.SaleItemId,
                            Memo = item.Memo?.Replace("PremiumItem", "").Replace("Premium", ""),
                            Hurry = _hurry,// 红色 当前报警 
                            Dishflag = _dishflag,//出菜类型 T台 C催菜 W称重品  变蓝色
                            CategoryName = item.ItemCategoryName,
                            ItemId = item.ItemId,//菜品编号
                            MemoAll = _orderData.Memo,
                            MainTableName = mainTableName,
                            UnitName = item.UnitName,
                            AreaId = GetAreaId(_orderData),
                            DineType = GetDineType(_orderData),
                            SubdId = item.ItemSubdId,
                            GetfoodNo = _orderData.FoodNo,
                            MemberId = _orderData.MemberId,
                            MainBillNo = mainBillNo,
                            CategoryId = item.ItemCategoryId
                        });
                    }
                }

                if (_hurry.Equals("C"))
                {
                    // Urging updates existing rows, and the update result is not checked, so this
                    // path reports success with the built rows.
                    UpdateList(dishOuts);
                }
                else
                {
                    // Up to three insert attempts, with a 100 ms wait after each failure. The map
                    // is cleared after every failure so a half-filled result is never written
                    // back, and the error is reported only if the third attempt fails.
                    Dictionary<long, long> saleItemIdToFlowId = new Dictionary<long, long>();

                    //出品订单写入异常重新执行三次
                    for (int i = 0; i < 3; i++)
                    {
                        SQLResult<List<DishOutData>> dishResult = Insert(dishOuts, out saleItemIdToFlowId, isOffSaleFlow);
                        if (string.IsNullOrEmpty(dishResult.ErrMessage))
                        {
                            break;
                        }
                        else
                        {
                            GLog.Instance.WriteLog($"出品订单写入异常:{_orderData.OrderNo}Insert{i}次" + dishResult.ErrMessage);
                            if (i == 2)
                                sqlResult.ErrMessage = dishResult.ErrMessage;
                            saleItemIdToFlowId = new Dictionary<long, long>();
                        }
                        saleItemIdToFlowId = new Dictionary<long, long>();
                        Thread.Sleep(100);
                    }


                    // Keys are SaleItemIds. Each FlowId is written to the first matching caller
                    // line, searching a combo's children or a plain line's own SaleItemId, which
                    // marks the line as sent for the FlowId filter above.
                    if (saleItemIdToFlowId != null && saleItemIdToFlowId.Count > 0)
                    {
                        foreach (var item in saleItemIdToFlowId.Keys)
                        {
                            foreach (var sitem in _saleItemDatas)
                            {
                                if (sitem.ChildItems != null && sitem.ChildItems.Count > 0)
                                {
                                    List<SaleItemData> subItem = sitem.ChildItems.Where(x => x.SaleItemId == item).ToList();
                                    if (subItem.Count <= 0) continue;
                                    subItem[0].FlowId = saleItemIdToFlowId[item];
                                    break;
                                }
                                else
                                {
                                    if (sitem.SaleItemId == item)
                                    {
                                        sitem.FlowId = saleItemIdToFlowId[item];
                                        break;
                                    }
                                }
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Any exception during building or saving is logged and reported, but the rows
                // built so far are still returned in Data.
                GLog.Instance.WriteLog(ex.Message);
                sqlResult.ErrMessage = ex.Message;
            }

            sqlResult.Data = dishOuts;

            return sqlResult;
        }

        /// <summary>
        /// Empty input returns an empty result without a query. A query that succeeds but finds
        /// nothing is repeated with isOffSaleFlow inverted, and the inverted value is passed back
        /// to the caller by ref.
        /// </summary>
        public SQLResult<List<SaleItemData>> SelectSaleItem(SaleOrderData _orderData, List<SaleItemData> saleItemDatas, ref bool isOffSaleFlow)
        {
            SQLResult<List<SaleItemData>> sqlResult = new SQLResult<List<SaleItemData>>();
            if (saleItemDatas == null || saleItemDatas.Count <= 0)
            {
                return sqlResult;
            }
            var dishOutDao = new DishOutDao();
            sqlResult = dishOutDao.SelectSaleItem(_orderData, saleItemDatas, isOffSaleFlow);
            if (!string.IsNullOrWhiteSpace(sqlResult.ErrMessage))
            {
                return sqlResult;
            }
            if ((sqlResult?.Data?.Count ?? 0) <= 0)
            {
                isOffSaleFlow = !isOffSaleFlow;
                sqlResult = dishOutDao.SelectSaleItem(_orderData, saleItemDatas, isOffSaleFlow);
            }
            return sqlResult;
        }

        /// <summary>
        /// 获取出菜类型
        /// </summary>
        public string GetDineType(SaleOrderData _orderData)
        {
            OrderFromType orderFromType = _orderData.FromType;
            // Relies on the declared order of OrderFromType: every value from 美团单 through VIP点菜中
            // inclusive counts as delivery, ahead of the take-away flag. GetAreaId uses the same
            // range.
            if (orderFromType >= OrderFromType.美团单 && orderFromType <= OrderFromType.VIP点菜中)
            {
                return "外卖";
            }
            if (_orderData.IsPackage)
            {
                return "外带";
            }
            return "堂食";
        }
        public SQLResult<bool> TransferOrder(DeskData fromDesk, DeskData toDesk, SaleOrderData oldSaleOrData, SaleOrderData newSaleOrData, List<int> oldRow, List<int> newRow)
        {
            DishOutDao _DishOutDao = new DishOutDao();
            return _DishOutDao.UpdataTable(fromDesk, toDesk, oldSaleOrData, newSaleOrData, oldRow, newRow);
        }
        public SQLResult<bool> UpdateOrderNo(List<string> orderList, string newOrderNo)
        {
            DishOutDao _DishOutDao = new DishOutDao();
            return _DishOutDao.UpdateOrderNo(orderList, newOrderNo);
        }
        public SQLResult<bool> UpdateOrderNo(SaleOrderData saleOrderData)
        {
            // Dish-out rows whose bill number is in SourceNos are read in FlowId order. Rows
            // belonging to the order's distinct line OrderNos are renumbered 1, 2, 3 and so on
            // across those orders and moved to the new OrderNo: order A with 2 rows and B with 1
            // row gives Ids 1, 2, 3. Rows for other bill numbers are saved back unchanged.
            List<string> orderNoList = saleOrderData.ItemList.GroupBy(x => x.OrderNo).Select(x => x.Key).ToList();
            DishOutDao _DishOutDao = new DishOutDao();
            // SourceNos is re-quoted by QuoteBillNoList so it can be placed inside the IN list.
            var query = new DishOutQuery() { Where = $"a.ch_billno IN ({QuoteBillNoList(saleOrderData.SourceNos)})", OrderBy = "a.int_flowid", TenantId = SysEnvironment.LoginData.OperatorData.TenantId };
            var result = _DishOutDao.Select(query);
            int id = 1;
            var dishList = result?.Data ?? new List<DishOutData>();
            if (dishList.Count > 0)
            {
                var dictDish = dishList.GroupBy(x => x.BillNo, x => x).ToDictionary(x => x.Key, x => x.ToList());
                foreach (var orderNo in orderNoList)
                {
                    if (dictDish.Keys.Contains(orderNo))
                    {
                        foreach (var dish in dictDish[orderNo])
                        {
                            dish.Id = id.ToString();
                            id++;
                            dish.BillNo = saleOrderData.OrderNo;
                        }
                    }
                }
            }
            return _DishOutDao.UpdataDishOutList(dishList);
        }

        /// <summary>
        /// Maps a progress state to a DishoutSave call: rework resends lines that have no existing
        /// row, urge uses hurry "C", and a temporary dish-out uses dish flag "T". Any other state
        /// returns an empty result.
        /// </summary>
        public SQLResult<List<DishOutData>> UpdateOrderProgressState(SaleOrderData saleOrderData, SaleItemProgressStatus state, List<SaleItemData> saleItemDataList)
        {
            SQLResult<List<DishOutData>> sqlResult = new SQLResult<List<DishOutData>>();
            switch (state)
            {
                case SaleItemProgressStatus.已重工:
                    saleItemDataList = saleItemDataList.Where(x => x.Memo != "Premium").ToList();

                    DishOutProxy dishOutProxy = new DishOutProxy();
                    // Looks up this order's existing rows in the current branch, with single
                    // quotes in the order number doubled for the SQL literal.
                    var dishOutQuery = new DishOutQuery() { Where = $" a.ch_billno ='{saleOrderData.OrderNo?.Replace("'", "''")}' and a.branchid =" + SysEnvironment.LoginData.OperatorData.BranchId.ToString(), TenantId = SysEnvironment.LoginData.OperatorData.TenantId, OrderBy = " a.int_flowid " };
                    var outlog = dishOutProxy.Select(dishOutQuery);
                    string _hurry = "";
                    if (outlog.Data?.Count > 0)
                    {
                        _hurry = "Y";

                        // A line counts as already sent when a row has its OrderNo as BillNo and
                        // its RowNo as Id.
                        saleItemDataList.RemoveAll(x => outlog.Data.Exists(t => t.BillNo == x.OrderNo && t.Id == x.RowNo.ToString()));
                    }
                    sqlResult = DishoutSave(saleOrderData, saleItemDataList, _hurry, "");
                    break;

                case SaleItemProgressStatus.已催菜:
                    sqlResult = DishoutSave(saleOrderData, saleItemDataList, "C", "");

                    break;

                case SaleItemProgressStatus.已临时出品:
                    sqlResult = DishoutSave(saleOrderData, saleItemDataList, "", "T");
                    break;

                default:
                    break;
            }
            return sqlResult;
        }

        /// <summary>
        /// 调台后的同步
        /// </summary>
        /// <param name="fromDeskOrderData"></param>
        /// <param name="toDeskOrderData"></param>
        /// <param name="fromSaleItemDatas"></param>
        /// <param name="toDeskSaleItemDatas"></param>
        /// <returns></returns>
        public SQLResult<bool> TransferDeskItem(SaleOrderData fromDeskOrderData, SaleOrderData toDeskOrderData, List<SaleItemData> fromSaleItemDatas, List<SaleItemData> toDeskSaleItemDatas)
        {
            DishOutDao _DishOutDao = new DishOutDao();
            return _DishOutDao.UpdateOrderData(fromDeskOrderData, toDeskOrderData, fromSaleItemDatas, toDeskSaleItemDatas);
        }

        /// <summary>
        /// 拼台之后，数据转移
        /// </summary>
        /// <param name="saleOrderData"></param>
        /// <returns></returns>
        public SQLResult<bool> SideTable(SaleOrderData saleOrderData)
        {
            SQLResult<bool> sqlResult = new SQLResult<bool>();

            // Only the first master desk is used. With no master desk, nothing is queried and an
            // empty result is returned.
            List<DeskData> masterDeskList = saleOrderData.DeskList.Where(x => x.IsMaster == "1").ToList();


            if (masterDeskList.Count > 0)
            {
                int deskId = masterDeskList[0].DeskId;
                string belongDeskName = masterDeskList[0].DeskName;
                string belongOrderNo = masterDeskList[0].OrderData?.OrderNo;
                // The other orders are found on this order's non-master desks, excluding the
                // master order itself, and their rows are handed to the DAO together with the
                // master order number and desk name.
                string deskIdStr = string.Join(",", saleOrderData.DeskList.Where(x => x.IsMaster == "0").Select(x => x.DeskId).ToList());

                DeskProxy desProxy = new DeskProxy();
                var deskQuery = new DeskQuery()
                {
                    Action = "order-desks",
                    Where = $"m.orderno != '{belongOrderNo?.Replace("'", "''")}' AND m.deskid IN ({deskIdStr})",
                    TenantId = SysEnvironment.LoginData.OperatorData.TenantId
                };
                var result = desProxy.Select(deskQuery);
                // A desk query error or null data ends the call with that error message.
                if (!string.IsNullOrEmpty(result.ErrMessage) || result.Data == null)
                {

                    sqlResult.ErrMessage = result.ErrMessage;
                    return sqlResult;
                }
                DishOutDao dishOutDao = new DishOutDao();



                // Each bill number is wrapped in single quotes with inner quotes doubled, ready
                // for an SQL IN list. An empty list returns success without calling the DAO.
                List<string> lists = result.Data.Select(x => "'" + x.TableBillOrderNo?.Replace("'", "''") + "'").ToList();
                if (lists.Count <= 0)
                {
                    return sqlResult;
                }

                sqlResult = dishOutDao.SideTable(belongOrderNo, belongDeskName, lists);
            }



            return sqlResult;
        }


        public SQLResult<bool> DismantleTable(Dictionary<string, string> orderNoDeskName)
        {
            SQLResult<bool> sqlResult = new SQLResult<bool>();

            DishOutDao dishOutDao = new DishOutDao();
            // Each entry maps an order number to a desk name; the DAO applies the whole mapping.
            return dishOutDao.DismantleTable(orderNoDeskName);
        }


        public SQLResult<bool> Tabletop(SaleOrderData saleOrderData)
        {
            SQLResult<bool> sqlResult = new SQLResult<bool>();
            DishOutDao dishOutDao = new DishOutDao();
            // Delegates entirely to the DAO with the order as given.
            return dishOutDao.Tabletop(saleOrderData);
        }

        /// <summary>
        /// Normalises a comma-separated bill list into SQL literals and returns null or blank input
        /// unchanged. For "A, 'B', C'D": splitting and trimming gives A, 'B', C'D; removing
        /// existing quotes gives A, B, C'D; re-quoting gives 'A','B','C''D'.
        /// </summary>
        private static string QuoteBillNoList(string billNos)
        {
            if (string.IsNullOrWhiteSpace(billNos))
                return billNos;
            return string.Join(",", billNos.Split(',')
                .Select(x => x.Trim())
                .Select(x => x.Length >= 2 && x.StartsWith("'") && x.EndsWith("'") ? x.Substring(1, x.Length - 2).Replace("''", "'") : x)
                .Select(x => "'" + x.Replace("'", "''") + "'"));
        }

        /// <summary>
        /// Delivery orders get area -2, orders without a desk get 0, and every other order gets its
        /// desk's AreaId.
        /// </summary>
        public long GetAreaId(SaleOrderData orderData)
        {
            OrderFromType orderFromType = orderData.FromType;

            if (orderFromType >= OrderFromType.美团单 && orderFromType <= OrderFromType.VIP点菜中)
            {
                return -2;
            }

            return orderData.DeskData == null ? 0 : orderData.DeskData.AreaId;
        }
    }
}
