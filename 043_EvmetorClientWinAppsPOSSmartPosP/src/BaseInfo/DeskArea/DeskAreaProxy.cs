/*
 * Provides desk-area lookups through DeskAreaDao and the minimum-spend check for a sale order.
 * IsAccordLowConsumer first strips any earlier minimum-spend filler item via ClearLowConsumerItem.
 * It then calls LowConsumer, which loads the order's area configuration, picks either the fixed
 * amount or the highest matching time-band amount, and compares it with the order's item totals.
 * When the order falls short and isAddItem is set, one filler item worth the shortfall is appended
 * and SaleAmount is recalculated. The sale order passed in is the only shared state, and it is
 * changed in place.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.DeskArea;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.DeskArea;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.DeskArea
{
    public class DeskAreaProxy
    {
        public DeskAreaProxy() { }


        /// <summary>
        /// 查询单条
        /// </summary>
        /// <param name="_deskDeskAreaQuery"></param>
        /// <returns></returns>
        public SQLResult<DeskAreaData> SelectById(DeskAreaQuery _deskDeskAreaQuery)
        {
            return new DeskAreaDao().SelectById(_deskDeskAreaQuery);
        }


        /// <summary>
        /// 查询多条
        /// </summary>
        /// <param name="_deskDeskAreaQuery"></param>
        /// <returns></returns>
        public SQLResult<List<DeskAreaData>> Select(DeskAreaQuery _deskDeskAreaQuery)
        {
            return new DeskAreaDao().Select(_deskDeskAreaQuery);
        }

        /// <summary>
        /// 分页查询
        /// </summary>
        /// <param name="_deskDeskAreaQuery"></param>
        /// <param name="_pageIndex"></param>
        /// <param name="_pageSize"></param>
        /// <returns></returns>
        public PaginationResult<List<DeskAreaData>> SelectPage(DeskAreaQuery _deskDeskAreaQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            return new DeskAreaDao().SelectPage(_deskDeskAreaQuery, _pageIndex, _pageSize, _isGetRecCount);
        }

        /// <summary>
        ///  清空低消品项
        /// </summary>
        /// <param name="saleOrderData"></param>
        public void ClearLowConsumerItem(SaleOrderData saleOrderData)
        {
            // The whole clean-up is guarded, so a failure is logged rather than thrown.
            // IsAccordLowConsumer depends on this, since it calls here before its own null checks.
            try
            {
                saleOrderData.IsLowConsumer = false;
                // Resetting here means that after IsAccordLowConsumer runs, LowConsumerAmount
                // stays 0 unless the order is found short again and storing is requested.
                saleOrderData.LowConsumerAmount = 0;
                if (saleOrderData.ItemList != null && saleOrderData.ItemList.Count > 0)
                {
                    for (int i = saleOrderData.ItemList.Count - 1; i >= 0; i--)
                    {
                        var item = saleOrderData.ItemList[i];
                        // Either marker alone is enough; these are the Memo text and IsConsumer
                        // state that IsAccordLowConsumer puts on the filler item it adds.
                        if (item.Memo == "LowConsumerItem" || item.ProgressState==SaleItemProgressStatus.IsConsumer)
                        {
                            // The loop runs backwards, so removing slot i never shifts an
                            // unvisited element; adjacent matches are all removed in one pass.
                            saleOrderData.ItemList.RemoveAt(i);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("清空低消品项出错了，ClearLowConsumerItem:" + ex?.ToString(), GLogEnum.Error);
            }
        }

        /// <summary>
        /// 是否达到低消
        /// </summary>
        /// <param name="saleOrderData">订单</param>
        /// <param name="lowConsumerAmount">低消额度</param>
        /// <param name="msg">如果需要使用低消额度，需要提示</param>
        /// <param name="isAddItem">是否是添加低消品项</param>
        /// <param name="isSetLowConsumerAmount">订单是否需要赋值生成相关低消额度</param>
        /// <returns></returns>
        public bool IsAccordLowConsumer(SaleOrderData saleOrderData, out decimal lowConsumerAmount, out string msg
            , bool isAddItem = true, bool isSetLowConsumerAmount = true, bool isPrePay = false)
        {
            // Clearing first keeps an earlier filler item out of the totals summed in LowConsumer,
            // and stops a second filler being stacked on repeated calls.
            ClearLowConsumerItem(saleOrderData);
            lowConsumerAmount = 0M;

            msg = "";
            //没有桌位无需低消，直接返回
            if (saleOrderData == null || (saleOrderData.DeskData != null && saleOrderData.DeskData.UseState == DeskState.PrePay) || saleOrderData.DeskList == null || saleOrderData.DeskList.Count == 0)
            {
                // A desk already in the PrePay state is also exempt; the out values are left at 0
                // and empty.
                return false;
            }
            //没有点大于0的品项则不算低消
            if (saleOrderData.ItemList.Where(x => x.SaleQuantity > 0).Count() <= 0)
            {
                return false;
            }
            try
            {
                //当前的已点金额
                decimal nowSaleAmout = 0;
                // nowSaleAmout receives the real-amount total from LowConsumer whichever basis the
                // area's Type selects, so the shortfall below is always measured against real
                // amounts.
                bool result = LowConsumer(saleOrderData, out lowConsumerAmount, out msg, out nowSaleAmout);
                // Example: a minimum of 500 and a real total of 320 give a shortfall of 180, which
                // becomes the filler item's retail price, VIP price, sale price and sale amount.
                decimal dColAmount = lowConsumerAmount - nowSaleAmout;
                if (result && isAddItem && dColAmount > 0) //满足低消，此时若点了品项，则应该添加一个低消费品项（若之前有低消费品项需要先清理掉）
                {
                    new LocalDAL.PosFuncClickStatisticsDao().InsertOrUpdateFuncStatistics(saleOrderData.TenantId, saleOrderData.BranchId, PosFunction.AddSeatCost, "");
                    // The filler uses -2 for its ids and codes and is flagged as a temporary item.
                    // Tenant, branch and operator are copied from the last list entry, which
                    // exists because the check above found at least one item with positive
                    // quantity after clearing.
                    ItemData itemData = new ItemData()
                    {
                        ItemId = -2,
                        ItemName = "低消差",
                        ItemCode = "-2",
                        IsTempItem = "1",
                        CategoryId = -2,
                        CategoryName = "低消品项",
                        Mnemonic = "-2",
                        AuxiliaryCode = "-2",
                        UnitName = "无",
                        TenantId = saleOrderData.ItemList[saleOrderData.ItemList.Count - 1].TenantId,
                        BranchId = saleOrderData.ItemList[saleOrderData.ItemList.Count - 1].BranchId,
                        SubdId = -2,
                        PriceData = new ItemPriceData()
                        {
                            RetailPrice = dColAmount
                        },
                        PrintOptionData = null,
                        VipPrice = dColAmount,
                        IsPresented = "N",
                        WarnOne = 5,
                        WarnTwo = 10,
                        LimitQuantity = -1,
                        ItemOperId = saleOrderData.ItemList[saleOrderData.ItemList.Count-1].ItemOperId
                    };
                    // RowNo continues from the last entry, so the filler follows the existing
                    // items.
                    SaleItemData temp = new SaleItemData()
                    {
                        ItemData = itemData,
                        OriginalPrice = dColAmount,
                        SaleQuantity = 1,
                        SaleAmount = dColAmount,
                        ActionType = SeleItemActionType.New,
                        SalePrice = dColAmount,
                        Memo = "LowConsumerItem",
                        ProgressState = SaleItemProgressStatus.IsConsumer,
                        OrderNo = saleOrderData.OrderNo,
                        BranchId = saleOrderData.ItemList[saleOrderData.ItemList.Count - 1].BranchId,
                        TenantId = saleOrderData.ItemList[saleOrderData.ItemList.Count - 1].TenantId,
                        ItemOperId = saleOrderData.ItemList[saleOrderData.ItemList.Count - 1].ItemOperId,
                        RowNo = saleOrderData.ItemList[saleOrderData.ItemList.Count - 1].RowNo + 1,
                    };
                    saleOrderData.ItemList.Add(temp);
                    // The order total is recomputed after the append so SaleAmount includes the
                    // filler item.
                    saleOrderData.SaleAmount = SaleOrderTool.CalculateOrderSaleAmount(saleOrderData);
                }
                // IsLowConsumer becomes true only when the order is short and the caller asked for
                // the amount to be stored. Otherwise the flag is cleared and LowConsumerAmount
                // keeps the 0 written by ClearLowConsumerItem.
                if (isSetLowConsumerAmount && result)
                {
                    saleOrderData.IsLowConsumer = true;
                    saleOrderData.LowConsumerAmount = lowConsumerAmount;
                }
                else
                    saleOrderData.IsLowConsumer = false;
                return result;
            }
            catch (Exception ex)
            {
                // Any exception after the checks is logged and reported as not short, with the
                // flag cleared. A filler item appended before the failure is not removed here.
                saleOrderData.IsLowConsumer = false;
                GLog.Instance.WriteLog("IsAccordLowConsumer:" + ex?.ToString(), GLogEnum.Error);
                return false;
            }
        }

        /// <summary>
        /// 获取区域是否是按照时间段的低消
        /// </summary>
        /// <param name="saleOrderData"></param>
        /// <param name="lowConsumerAmout"></param>
        /// <returns></returns>
        private bool LowConsumer(SaleOrderData saleOrderData, out decimal lowConsumerAmout, out string msg, out decimal lowSaleAmount)
        {
            // All out values start at zero or empty, so each early return below yields false with
            // no amount and no message.
            lowSaleAmount = 0;
            msg = "";
            bool mark = false;
            lowConsumerAmout = 0;
            //根据区域ID带TenantId 查询DeskArea数据
            DeskAreaQuery areaQuery = new DeskAreaQuery()
            {
                AreaId = saleOrderData.DeskData.AreaId,
                TenantId = saleOrderData.TenantId,
            };
            var dataRS = SelectById(areaQuery);
            // A non-empty ErrMessage from the area lookup is treated as failure and logged, and no
            // minimum spend is applied.
            if (!string.IsNullOrEmpty(dataRS.ErrMessage))
            {
                GLog.Instance.WriteLog("LowConsumer:" + dataRS.ErrMessage, GLogEnum.Error);
                return mark;
            }
            //低消费的数据
            LowConsumer lowConsumer = dataRS.Data?.LowConsumerConfig;
            // No configuration, or a disabled switch, means the area has no minimum spend.
            if (lowConsumer == null || lowConsumer.IsOpenLowAmount == false)
            {
                return mark;
            }
            //按时间段计算低消费
            if (lowConsumer.IsOpenLowTimeConsumer && lowConsumer.LowTimeComsumerConfigList != null && lowConsumer.LowTimeComsumerConfigList.Count > 0)
            {
                List<LowTimeConsumerConfig> lowTimeConsumerConfigs = new List<LowTimeConsumerConfig>();
                DateTime nowTime = DateTime.Now;
                DateTime startTime;
                // If BillDate does not parse, startTime stays DateTime.MinValue. The day check
                // below then sees the order as open for over a day, so every band is considered.
                DateTime.TryParse(saleOrderData.BillDate, out startTime);
                
                // An order open for 24 hours or more has covered every time of day, so all bands
                // apply.
                if ((nowTime - startTime).Days >= 1)
                {
                    lowTimeConsumerConfigs = lowConsumer.LowTimeComsumerConfigList;
                }
                else
                {

                    var lowTimeConsumers = lowConsumer.LowTimeComsumerConfigList;

                    TimeSpan startTimeSpan = startTime.TimeOfDay;
                    TimeSpan endTimeSpan = nowTime.TimeOfDay;
                    // When the order started on an earlier date, bands are gathered from both
                    // sides of midnight. The two lists may share entries, which does no harm
                    // because only the highest amount is used.
                    if (nowTime.Date != startTime.Date)
                    {
                        lowTimeConsumerConfigs = lowTimeConsumers.Where(x => x.StartTime >= startTimeSpan || x.EndTime > startTimeSpan).ToList();
                        var temp = lowTimeConsumers.Where(x => x.EndTime <= endTimeSpan || x.StartTime <= endTimeSpan).OrderByDescending(x => x.LowAmount).ToList();
                        lowTimeConsumerConfigs.AddRange(temp);
                    }
                    else
                    {
                        // A same-day band is kept if it covers the start time, lies wholly between
                        // start and now, or begins after the start and contains now. Example: for
                        // an order opened 11:30 and checked at 12:10, a band from 11:00 to 14:00
                        // passes the first test and a band from 18:00 to 22:00 passes none.
                        lowTimeConsumerConfigs = lowTimeConsumers.Where(x => (x.StartTime <= startTimeSpan && x.EndTime >= startTimeSpan)
                                                                            || (x.StartTime >= startTimeSpan && x.EndTime <= endTimeSpan)
                                                                            || (x.StartTime >= startTimeSpan && endTimeSpan >= x.StartTime && endTimeSpan <= x.EndTime)
                         ).OrderByDescending(x => x.LowAmount).ToList();
                    }
                }



                //满足取当前时段的最大值进行收费
                if (lowTimeConsumerConfigs.Count > 0)
                {
                    // The list is sorted again because the cross-midnight branch joins two lists
                    // that were handled separately; element 0 then holds the highest LowAmount.
                    LowTimeConsumerConfig LowTimeConsumerConfig = lowTimeConsumerConfigs.OrderByDescending(x => x.LowAmount).ToList()[0];
                    lowConsumerAmout = LowTimeConsumerConfig.LowAmount;

                    msg = $"符合时段低消{LowTimeConsumerConfig.Name}的收费标准:\n{lowConsumerAmout}元?";
                }
                else
                {
                    // With time bands enabled but none matching, the area's fixed amount is the
                    // fallback.
                    lowConsumerAmout = lowConsumer.LowAmount;
                    msg = $"符合固定低消的收费标准：\n{lowConsumerAmout}元?";
                }
            }
            else
            {
                lowConsumerAmout = lowConsumer.LowAmount;
                msg = $"符合固定低消的收费标准：\n{lowConsumerAmout}元?";
            }

            //菜品金额（正常的计算到账金额）
            decimal totleRealAmount = 0;
            //菜品金额(原价)
            decimal originalAmount = 0;
            if (saleOrderData.ItemList != null && saleOrderData.ItemList.Count > 0)
            {
                foreach (var saleItemData in saleOrderData.ItemList)
                {
                    //排除不参与低消计算的菜品
                    if (saleItemData.ItemData.OpenLowConsumer == "N") 
                    {
                        continue;
                    }

                    //备注：退品 转出 无需计算
                    if (saleItemData.ProgressState != SaleItemProgressStatus.Return && saleItemData.ProgressState != SaleItemProgressStatus.TransferOut)
                    {
                        originalAmount += saleItemData.OriginalRealAmount;
                        // The real total adds the item's attachment, child attachment and child
                        // add-on price amounts to its real sale amount, while the original total
                        // uses OriginalRealAmount alone.
                        totleRealAmount += (saleItemData.SaleRealAmount + saleItemData.AttachAmount + saleItemData.ChildAttachAmount + saleItemData.ChildddPriceAmount);
                    }
                }
            }
            lowSaleAmount = totleRealAmount;
            //如果是销售收入则使用totleRealAmount进行计算 否则使用原价
            decimal localAmout = (lowConsumer.Type == LowConsumerType.SaleAmount ? totleRealAmount : originalAmount);

            // The order counts as short only when the minimum exceeds both the selected basis and
            // the real total. Example: take a minimum of 500, a real total of 300, an original
            // total of 550 and an original-price Type. Since 500 > 550 is false, the result is
            // false and no filler is added.
            mark = lowConsumerAmout > localAmout && lowConsumerAmout > totleRealAmount;

            return mark;
        }
    }

}
