/*
 * Wraps local item sell-off records, which hold remaining sale quantities, together with a service
 * class. Writes go through SellOffDao, and each insert, update or delete is followed by a matching
 * AddScanSellOff or DelScanSellOff call on the same DAO, made whatever the first call returned.
 * Quantity checks look up one row per item id and compare its RemainQuantity with the requested
 * amount, through GetSaleState or IsEnough. Estimate, clear, cancel and stop operations pass their
 * lists straight to SellOffService. Each method creates a new DAO or service object, so no state
 * is kept between calls.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SellOff
{
    using Microsoft.Common;
    using Evmetor.Client.WinApps.POS.Common;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.SellOff;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.SellOff;
    using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.SellOff;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class SellOffProxy
    {
        /// <summary>
        /// The single record is wrapped in a one-item list for DelScanSellOff with clear-all false;
        /// the value returned is the one from Delete.
        /// </summary>
        public SQLResult<SellOffData> Delete(SellOffData _sellOffData)
        {
            SellOffDao dao = new SellOffDao();
            SQLResult<SellOffData> rs = dao.Delete(_sellOffData);
            dao.DelScanSellOff(new List<SellOffData>() { _sellOffData }, true, false);
            return rs;
        }

        /// <summary>
        /// _clearAll goes only to DelScanSellOff; the Delete call itself receives just the list.
        /// </summary>
        public SQLResult<List<SellOffData>> Delete(List<SellOffData> _sellOffList, bool _clearAll = false)
        {
            SellOffDao dao = new SellOffDao();
            SQLResult<List<SellOffData>> rs = dao.Delete(_sellOffList);
            dao.DelScanSellOff(_sellOffList, true, _clearAll);
            return rs;
        }

        public SQLResult<SellOffData> Insert(SellOffData _sellOffData)
        {
            SellOffDao dao = new SellOffDao();
            SQLResult<SellOffData> rs = dao.Insert(_sellOffData);
            // The second argument of AddScanSellOff is true after insert, batch insert and update,
            // and false after a sale lowers quantities.
            dao.AddScanSellOff(_sellOffData, true);
            return rs;
        }

        public SQLResult<List<SellOffData>> InsertBatch(List<SellOffData> _sellOffList)
        {
            SellOffDao dao = new SellOffDao();
            SQLResult<List<SellOffData>> rs = dao.InsertBatch(_sellOffList);
            dao.AddScanSellOff(_sellOffList, true);
            return rs;
        }

        public void InitScanSellOff()
        {
            SellOffDao dao = new SellOffDao();
            dao.InitScanSellOff();
        }

        /// <summary>
        /// Data starts true, so an item with no sell-off row, or a failed lookup, returns true,
        /// with the lookup's ErrMessage copied as is. Both quantity checks run: with 0 remaining
        /// and 2 requested, the second message replaces the sold-out one; with 0 remaining and 0
        /// requested only the first stays. Any exception gives false.
        /// </summary>
        public SQLResult<bool> IsEnough(LocalMode.BaseInfo.Item.ItemData _itemData, decimal _sellQuantity)
        {
            SQLResult<bool> rs = new SQLResult<bool>();
            rs.Data = true;
            try
            {
                SellOffQuery query = new SellOffQuery { ItemId = _itemData.ItemId };
                SellOffDao dao = new SellOffDao();
                SQLResult<SellOffData> rsQueryData = dao.SelectById(query);
                if (!string.IsNullOrEmpty(rsQueryData.ErrMessage) || (rsQueryData.Data == null))
                {
                    rs.ErrMessage = rsQueryData.ErrMessage;
                    return rs;
                }
                if (rsQueryData.Data.RemainQuantity <= 0M)
                {
                    rs.ErrMessage = string.Format("品项[{0}]已售完", _itemData.ItemName);
                    rs.Data = false;
                }
                if (rsQueryData.Data.RemainQuantity < _sellQuantity)
                {
                    rs.ErrMessage = string.Format("品项[{0}]剩余预售数量[{1}]小于销售数量[{2}]", new object[] { _itemData.ItemName, rsQueryData.Data.RemainQuantity, _sellQuantity });
                    rs.Data = false;
                }
            }
            catch (Exception exception)
            {
                rs.ErrMessage = exception.Message;
                rs.Data = false;
            }
            return rs;
        }

        public SQLResult<SellOffData> SelectById(SellOffQuery _sellOffQuery)
        {
            SellOffDao dao = new SellOffDao();
            return dao.SelectById(_sellOffQuery);
        }

        /// <summary>
        /// With isIgnoreSaleState true the result is normal and no lookup is made. Otherwise the
        /// item's row decides through GetSaleState, and a missing row gives normal.
        /// </summary>
        public SQLResult<SaleState> SelectSaleStatus(LocalMode.BaseInfo.Item.ItemData _itemData, decimal _sellQuantity, bool isIgnoreSaleState = false)
        {
            SQLResult<SaleState> result = new SQLResult<SaleState> { Data = SaleState.normal };
            if (isIgnoreSaleState)
            {
                return result;
            }
            SellOffQuery query = new SellOffQuery { ItemId = _itemData.ItemId };
            SellOffDao dao = new SellOffDao();
            SQLResult<SellOffData> rs = dao.SelectById(query);
            if ((rs.Data == null) && ((SysEnvironment.IsBreakNetwork) || isIgnoreSaleState))
            {
                result.Data = this.GetSaleState(rs.Data, _sellQuantity);
                return result;
            }
            result.Data = this.GetSaleState(rs.Data, _sellQuantity);
            return result;
        }

        public SQLResult<SellOffData> Update(SellOffData _sellOffData)
        {
            SellOffDao dao = new SellOffDao();
            SQLResult<SellOffData> rs = dao.Update(_sellOffData);
            dao.AddScanSellOff(_sellOffData, true);
            return rs;
        }

        /// <summary>
        /// Reads the current row, subtracts the sold amount in memory and writes stock, new
        /// remainder and disabled flag back; with 10 remaining and 3 sold the DAO receives 7. A
        /// missing row returns the item unchanged with the lookup's message. The item passed in is
        /// returned as Data, and AddScanSellOff runs even when the update reported an error.
        /// </summary>
        public SQLResult<LocalMode.BaseInfo.Item.ItemData> UpdateQuantityBySaleQuantity(LocalMode.BaseInfo.Item.ItemData _itemData, decimal _sellQuantit)
        {
            SQLResult<LocalMode.BaseInfo.Item.ItemData> rs = new SQLResult<LocalMode.BaseInfo.Item.ItemData> { Data = _itemData };
            SellOffQuery query = new SellOffQuery { ItemId = _itemData.ItemId };
            SellOffDao dao = new SellOffDao();
            SQLResult<SellOffData> rsQuery = dao.SelectById(query);
            if (!string.IsNullOrEmpty(rsQuery.ErrMessage) || (rsQuery.Data == null))
            {
                rs.ErrMessage = rsQuery.ErrMessage;
                return rs;
            }
            SellOffData data = rsQuery.Data;
            data.RemainQuantity -= _sellQuantit;
            SQLResult<LocalMode.BaseInfo.Item.ItemData> rsSaleSellOff = dao.UpdateQuantityBySaleQuantity(_itemData, data.StockQuantity, data.RemainQuantity, data.IsDisabled);
            if (!string.IsNullOrEmpty(rsSaleSellOff.ErrMessage))
            {
                rs.ErrMessage = rsSaleSellOff.ErrMessage;
            }
            dao.AddScanSellOff(data, false);
            return rs;
        }

        public SQLResult<bool> UpdateQuantityBatch(List<LocalMode.Sale.SaleOrder.SaleItemData> saleItemDatas, List<SellOffData> sellOffData = null)
        {
            SQLResult<bool> rs = new SQLResult<bool>();
            if (sellOffData == null)
            {
                // Items without ItemData add id 0, and Distinct drops repeats, so ids 5, 5 and 8
                // give the filter a.itemId in (5,8).
                string itemIds = string.Join(",", saleItemDatas.Select(f => f.ItemData?.ItemId ?? 0).Distinct());
                SellOffQuery query = new SellOffQuery { Where = $" a.itemId  in ({itemIds}) " };
                SQLResult<List<SellOffData>> rsQuery = this.Select(query);
                if (!string.IsNullOrEmpty(rsQuery.ErrMessage))
                {
                    rs.ErrMessage = rsQuery.ErrMessage;
                    return rs;
                }
                // When the caller supplies sellOffData the lookup is skipped and that list is used
                // as given.
                sellOffData = rsQuery.Data;
            }
            SellOffDao dao = new SellOffDao();
            rs = dao.UpdateQuantityBatch(saleItemDatas, sellOffData);
            // The scan call receives the same list that was passed to UpdateQuantityBatch.
            dao.AddScanSellOff(sellOffData, false);
            return rs;
        }

        /// <summary>
        /// Forwards unchanged to SellOffService, as do the estimate, cancel and stop methods below.
        /// </summary>
        public SQLResult<List<SellOffData>> PreSaleVolume(List<SellOffData> _sellOffData)
        {
            SellOffService service = new SellOffService();
            return service.PreSaleVolume(_sellOffData);
        }

        public SQLResult<List<SellOffData>> Select(SellOffQuery _sellOffQuery)
        {
            SellOffDao dao = new SellOffDao();
            return dao.Select(_sellOffQuery);
        }

        public SQLResult<List<SellOffData>> EstimateClearly(List<SellOffData> _sellOffData, string _endDate)
        {
            SellOffService service = new SellOffService();
            return service.EstimateClearly(_sellOffData, _endDate);
        }

        public SQLResult<List<SellOffData>> EstimateClearlyForQty(List<SellOffData> _sellOffData)
        {
            SellOffService service = new SellOffService();
            return service.EstimateClearItemForQty(_sellOffData);
        }

        public SQLResult<List<SellOffData>> CancelClearItem(List<SellOffData> _sellOffData)
        {
            SellOffService service = new SellOffService();
            return service.CancelClearItem(_sellOffData);
        }

        public SQLResult<List<SellOffData>> StopSale(List<SellOffData> _sellOffData)
        {
            SellOffService service = new SellOffService();
            return service.StopSale(_sellOffData);
        }

        /// <summary>
        /// The checks run in order. Zero or less remaining, or IsDisabled "1", gives disabled. A
        /// request above the remainder gives over, so 3 remaining with 4 requested is over.
        /// Everything else, including no stock row, is normal.
        /// </summary>
        public SaleState GetSaleState(SellOffData _sellOffData, decimal _sellQuantity)
        {
            if (_sellOffData == null)
            {
                return SaleState.normal;
            }
            SaleState itemState = SaleState.normal;
            // IsDisabled is compared with the exact string "1", so a value such as "true" leaves
            // the row enabled while stock remains.
            if ((_sellOffData.RemainQuantity <= 0M) || (_sellOffData.IsDisabled == "1"))
            {
                itemState = SaleState.disabled;
                return itemState;
            }
            else
            {
                if (_sellQuantity > _sellOffData.RemainQuantity)
                {
                    itemState = SaleState.over;
                    return itemState;
                }

                itemState = SaleState.normal;
            }
            return itemState;
        }
    }
}
