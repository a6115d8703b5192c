/*
 * Manages sell-off records for menu items, which hold stock, remaining quantity and a disabled
 * flag. Single-record reads and writes go to the local SellOffDao, while the batch pre-sale,
 * clear, cancel and stop-sale operations go to SellOffService. SelectSaleStatus and IsEnough look
 * up an item's record by ItemId and compare its RemainQuantity with a requested quantity, and
 * GetSaleState turns that comparison into Normal, NotEnough or Forbide.
 * UpdateQuantityBySaleQuantity subtracts a sold quantity from the remaining count and writes it
 * back. Each call creates its own DAO or service object, so no state is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Common;

using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.SellOff;

using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Base;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Condition;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.SellOff;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Payment;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BillManager;

using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPos.SerivceDAL.SellOff;


namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.SellOff
{
    public class SellOffProxy
    {
        public SellOffProxy()
        {
        }

        #region   单表
        /// <summary>
        /// 按Id取得估清数据
        /// </summary>
        /// <param name="_sellOffQuery"></param>
        /// <returns></returns>
        public SQLResult<SellOffData> SelectById(SellOffQuery _sellOffQuery)
        {
            // The single-table methods each use a fresh SellOffDao and pass its SQLResult through
            // unchanged.
            return new SellOffDao().SelectById(_sellOffQuery);
        }

        /// <summary>
        /// 获得预售（估清）菜品信息
        /// </summary>
        /// <param name="_sellOffQuery"></param>
        /// <returns></returns>
        public SQLResult<List<SellOffData>> Select(SellOffQuery _sellOffQuery)
        {
            return new SellOffDao().Select(_sellOffQuery);
        }

        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="_sellOffList"></param>
        /// <returns></returns>
        public SQLResult<List<SellOffData>> InsertBatch(List<SellOffData> _sellOffList)
        {
            return new SellOffDao().InsertBatch(_sellOffList);
        }

        /// <summary>
        /// 单个新增
        /// </summary>
        /// <param name="_sellOffData"></param>
        /// <returns></returns>
        public SQLResult<SellOffData> Insert(SellOffData _sellOffData)
        {
            return new SellOffDao().Insert(_sellOffData);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="_sellOffData"></param>
        /// <returns></returns>
        public SQLResult<SellOffData> Update(SellOffData _sellOffData)
        {
            return new SellOffDao().Update(_sellOffData);
        }

        public SQLResult<SellOffData> Delete(SellOffData _sellOffData)
        {
            return new SellOffDao().Delete(_sellOffData);
        }

        /// <summary>
        /// 检查菜品销售状态
        /// </summary>
        /// <param name="_itemData">菜品信息</param>
        /// <param name="_sellQuantity">待售数量</param>
        /// <param name="isIgnoreSaleState">是否忽略销售状态（重打厨打单）</param>
        /// <returns></returns>
        public SQLResult<SaleState> SelectSaleStatus(ItemData _itemData, decimal _sellQuantity, bool isIgnoreSaleState = false)
        {
            // Starts at Normal, so skipping the check returns Normal without touching the
            // database.
            SQLResult<SaleState> _result = new SQLResult<SaleState>() { Data = SaleState.Normal };
            if (isIgnoreSaleState)
            {
                return _result;
            }

            SellOffQuery _sellOffQuery = new SellOffQuery();
            _sellOffQuery.ItemId = _itemData.ItemId;
            // Only ItemId is set on the query; ErrMessage from the lookup is not copied to the
            // result, and a missing record passes null to GetSaleState, which yields Normal.
            SQLResult<SellOffData> _data = new SellOffDao().SelectById(_sellOffQuery);
            if (_data.Data == null)
            {
                _result.Data = GetSaleState(_data.Data, _sellQuantity);
                return _result;
            }
            _result.Data = GetSaleState(_data.Data, _sellQuantity);
            return _result;
        }

        /// <summary>
        /// 根据销售数目更新剩余数量
        /// </summary>
        /// <param name="_itemData"></param>
        /// <param name="_sellQuantit"></param>
        /// <returns></returns>
        public SQLResult<ItemData> UpdateQuantityBySaleQuantity(ItemData _itemData, decimal _sellQuantit)
        {
            // Data is always the item passed in; only ErrMessage shows whether the update went
            // through.
            SQLResult<ItemData> _result = new SQLResult<ItemData>() { Data = _itemData };
            SellOffQuery _sellOffQuery = new SellOffQuery();
            _sellOffQuery.ItemId = _itemData.ItemId;
            SellOffDao _sellOffDao = new SellOffDao();
            SQLResult<SellOffData> _sellOffData = _sellOffDao.SelectById(_sellOffQuery);
            // A lookup error or a missing record returns before any write; with no record
            // ErrMessage may be empty, so an item without a sell-off record is left as it is.
            if (!string.IsNullOrEmpty(_sellOffData.ErrMessage) || _sellOffData.Data == null)
            {
                _result.ErrMessage = _sellOffData.ErrMessage;
                return _result;
            }
            SellOffData _tempSellOffData = _sellOffData.Data;
            // Stock quantity and the disabled flag are written back unchanged and only the
            // remaining count moves: remaining 10 and sold 3 writes 7, sold 12 writes -2 because
            // no lower bound is applied, and a negative quantity raises the count.
            SQLResult<ItemData> _itemReuslt = _sellOffDao.UpdateQuantityBySaleQuantity(_itemData,
                   _tempSellOffData.StockQuantity,
                   _tempSellOffData.RemainQuantity - _sellQuantit,
                _tempSellOffData.IsDisabled);
            if (!string.IsNullOrEmpty(_itemReuslt.ErrMessage))
            {
                _result.ErrMessage = _itemReuslt.ErrMessage;
            }

            return _result;
        }
        #endregion

        #region  单据明细            

        /// <summary>
        /// 预售数量(门店->服务器)
        /// </summary>
        /// <param name="_sellOffData"></param>
        /// <returns></returns>
        public SQLResult<List<SellOffData>> PreSaleVolume(List<SellOffData> _sellOffData)
        {
            // The batch methods in this region call SellOffService and return its result
            // unchanged.
            return new SellOffService().PreSaleVolume(_sellOffData);
        }

        /// <summary>
        /// 估清(门店->服务器)
        /// </summary>
        /// <param name="_sellOffData"></param>
        /// <param name="_endDate"></param>
        /// <returns></returns>
        public SQLResult<List<SellOffData>> EstimateClearly(List<SellOffData> _sellOffData, string _endDate)
        {
            // _endDate is forwarded as given, with no parsing or checking here.
            return new SellOffService().EstimateClearly(_sellOffData, _endDate);
        }

        /// <summary>
        /// 批量取消估清
        /// </summary>
        /// <param name="_sellOffData"></param>
        /// <returns></returns>
        public SQLResult<List<SellOffData>> CancelClearItem(List<SellOffData> _sellOffData)
        {
            return new SellOffService().CancelClearItem(_sellOffData);
        }

        /// <summary>
        /// 批量停售
        /// </summary>
        /// <param name="_sellOffData"></param>
        /// <returns></returns>
        public SQLResult<List<SellOffData>> StopSale(List<SellOffData> _sellOffData)
        {
            return new SellOffService().StopSale(_sellOffData);
        }
        #endregion

        

        public SQLResult<bool> IsEnough(ItemData _itemData, decimal _sellQuantity)
        {
            // Data starts true, so an item with no sell-off record counts as enough; a lookup
            // error also leaves Data true while setting ErrMessage, so both fields need checking.
            SQLResult<bool> result = new SQLResult<bool>()
            {
                Data = true
            };
            try
            {
                SellOffQuery _sellOffQuery = new SellOffQuery();
                _sellOffQuery.ItemId = _itemData.ItemId;
                SellOffDao _sellOffDao = new SellOffDao();
                SQLResult<SellOffData> _sellOffData = _sellOffDao.SelectById(_sellOffQuery);
                if (!string.IsNullOrEmpty(_sellOffData.ErrMessage) || _sellOffData.Data == null)
                {
                    result.ErrMessage = _sellOffData.ErrMessage;
                    return result;
                }
                SellOffData _tempSellOffData = _sellOffData.Data;
                // Equal quantities pass: remaining 5 with 5 requested is enough, while 6 requested
                // gives false and a message naming the item and both quantities.
                if (_tempSellOffData.RemainQuantity < _sellQuantity)
                {
                    result.ErrMessage = string.Format("菜品[{0}]剩余预售数量[{1}]小于销售数量[{2}]", _itemData.ItemName, _tempSellOffData.RemainQuantity, _sellQuantity);
                    result.Data = false;
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as one from a null _itemData, gives false with the exception
                // text.
                result.ErrMessage = ex.Message;
                result.Data = false;
            }

            return result;
        }



        /// <summary>
        /// The disabled flag or a remaining count at or below zero gives Forbide before any
        /// quantity is compared: remaining 0 gives Forbide for every request, and remaining 5 gives
        /// NotEnough for 6 and Normal for 5. IsDisabled is compared with the string 1, so any other
        /// value counts as enabled.
        /// </summary>
        public SaleState GetSaleState(SellOffData _sellOffData,decimal _sellQuantity)
        {
            // A null record yields Normal, the same result SelectSaleStatus gives for an item with
            // no sell-off record.
            if (_sellOffData == null)
            {
                return SaleState.Normal;
            }
            SaleState _state = SaleState.Normal;

            if (_sellOffData.RemainQuantity <= 0 || _sellOffData.IsDisabled == "1")
            {
                _state = SaleState.Forbide;
            }
            else if (_sellQuantity > _sellOffData.RemainQuantity)
            {
                _state = SaleState.NotEnough;
            }
            else
            {
                _state = SaleState.Normal;
            }
            return _state;
        }
    }
}
