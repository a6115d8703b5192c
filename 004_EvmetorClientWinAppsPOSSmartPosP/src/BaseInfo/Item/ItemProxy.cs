/*
 * Wraps the local item data access so each item read comes back with SaleStatus derived from
 * LimitQuantity, and pushes a dish's disabled state first to the server and then to the local
 * store. Each public method creates a fresh ItemDao (plus an ItemService for the server call), so
 * no state is held between calls apart from the login data read from SysEnvironment.
 * SelectItemData looks an item up by id and, on a miss, falls back to a code-or-name search scoped
 * to the operator's tenant and branch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Common;
using Microsoft.Common.Http.Request;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComEnum;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPos.SerivceDAL.Item;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.BaseInfo.Item
{
    public class ItemProxy
    {
        public ItemProxy()
        {

        }

        /// <summary>
        /// 通过 ItemId 查询数据(菜品表主键)
        /// </summary>
        /// <param name="_itemQuery"></param>
        /// <returns></returns>
        public SQLResult<ItemData> SelectById(ItemQuery _itemQuery)
        {
            SQLResult<ItemData> _itemData = new ItemDao().SelectById(_itemQuery);
            // Null is passed for the list so ProcessDisableState takes its single-item branch; if
            // the DAO returns null Data nothing is changed.
            ProcessDisableState(null, _itemData.Data);
            return _itemData;
        }

        /// <summary>
        /// 通过 根据相应参数查询数据
        /// </summary>
        /// <param name="_itemQuery"></param>
        /// <returns></returns>
        public SQLResult<List<ItemData>> Select(ItemQuery _itemQuery)
        {
            SQLResult<List<ItemData>> _sqlResult = new ItemDao().Select(_itemQuery);
            ProcessDisableState(_sqlResult.Data, null);
            return _sqlResult;
        }

        /// <summary>
        /// 根据相应的参数查询数据，并且分页结果
        /// </summary>
        /// <param name="_itemQuery"></param>
        /// <param name="_pageIndex"></param>
        /// <param name="_pageSize"></param>
        /// <param name="_isGetRecCount"></param>
        /// <returns></returns>
        public PaginationResult<List<ItemData>> SelectPage(ItemQuery _itemQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            PaginationResult<List<ItemData>> _paginationResult = new ItemDao().SelectPage(_itemQuery, _pageIndex, _pageSize, _isGetRecCount);
            ProcessDisableState(_paginationResult.Data, null);
            return _paginationResult;
        }

        /// <summary>
        /// 菜品的停售操作
        /// </summary>
        /// <param name="_itemData"></param>
        /// <param name="_value"></param>
        /// <returns></returns>
        public SQLResult<bool> UpdateDisabledState(ItemData _itemData, string _value)
        {
            // Data starts true and is set to false by whichever step reports an error first.
            SQLResult<bool> _saveResult = new SQLResult<bool>
            {
                Data = true
            };
            //更新连接服务器的DB数据
            SQLResult<bool> _serviceResult = new ItemService().UpdateDisabledState(_itemData, _value);

            // A server error ends the method before the local store is touched, so neither copy
            // changes.
            if (!string.IsNullOrEmpty(_serviceResult.ErrMessage))
            {
                _saveResult.ErrMessage = _serviceResult.ErrMessage;
                _saveResult.Data = false;
                return _saveResult;
            }


            // Runs only after the server update succeeded; if this local update fails, the server
            // change is not undone, so the caller gets false while the server already holds the
            // new value.
            SQLResult<ItemData> _itemResult = new ItemDao().UpdateDisabledState(_itemData, _value);
            if (!string.IsNullOrEmpty(_itemResult.ErrMessage))
            {
                _saveResult.ErrMessage = _itemResult.ErrMessage;
                _saveResult.Data = false;
            }
            return _saveResult;
        }

        /// <summary>
        /// 查询子菜明细
        /// </summary>
        /// <param name="_itemQuery"></param>
        /// <returns></returns>
        public SQLResult<List<ItemData>> SelectChildItem(ItemQuery _itemQuery)
        {
            SQLResult<List<ItemData>> _sqlResult = new ItemDao().SelectChildItem(_itemQuery);
            ProcessDisableState(_sqlResult.Data, null);
            return _sqlResult;
        }


        /// <summary>
        /// Tries the primary key first and only on a miss or an error searches by code or name;
        /// _isChild turns child items and properties on or off together through the "1"/"0" flags.
        /// </summary>
        public ItemData SelectItemData(long _itemid, string _itemcode = "", string _itemname = "", bool _isChild = true)
        {
            ItemDao _itemDao = new ItemDao();
            ItemQuery _itemQuery = new ItemQuery();
            SQLResult<List<ItemData>> _itemListResult;
            try
            {
                _itemQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                if (_isChild)
                {
                    _itemQuery.IsAttachChildItem = "1";
                    _itemQuery.IsAttachProperty = "1";
                }
                else
                {
                    _itemQuery.IsAttachChildItem = "0";
                    _itemQuery.IsAttachProperty = "0";
                }
                _itemQuery.ItemId = _itemid;
                SQLResult<ItemData> _sqlResult = _itemDao.SelectById(_itemQuery);
                // A hit needs both an empty error and non-null Data; only this path applies
                // ProcessDisableState before returning.
                if (string.IsNullOrEmpty(_sqlResult.ErrMessage) && _sqlResult.Data != null)
                {
                    ProcessDisableState(null, _sqlResult.Data);
                    return _sqlResult.Data;
                }

                // Single quotes in code and name are doubled so each value stays inside its SQL
                // string literal, for example O'Neil becomes 'O''Neil'; a match on either code or
                // name is enough, limited to the login tenant and branch.
                _itemQuery.Where = string.Format(" a.TenantId = {0} and a.BranchId = {1} and (a.Code='{2}' or  a.Name='{3}') ", SysEnvironment.LoginData.OperatorData.TenantId, SysEnvironment.LoginData.OperatorData.BranchId, (_itemcode ?? string.Empty).Replace("'", "''"), (_itemname ?? string.Empty).Replace("'", "''"));
                _itemListResult = _itemDao.Select(_itemQuery);

               
                if (!string.IsNullOrEmpty(_itemListResult.ErrMessage))
                {
                    GLog.Instance.WriteLog(String.Format("获取菜品数据出错，原因:{0}", _itemListResult.ErrMessage), GLogEnum.Error);
                }

            }
            catch (Exception ex)
            {

                // Any exception is logged and rethrown as a new Exception whose message carries
                // the original message text.
                GLog.Instance.WriteLog(String.Format("获取菜品数据异常，原因:{0}", ex.Message), GLogEnum.Error);
                throw new Exception("error from MobileProxy.SelectItemData():" + ex.Message);
            }

            // When the query errored but did not throw, Data may be null or empty; an empty list
            // gives null, meaning no dish was found; null Data likewise gives null.
            if (_itemListResult.Data == null || _itemListResult.Data.Count() == 0)
            {
                
                return null;
            }

            // When several rows match, the first row the query returns is used.
            return _itemListResult.Data.First();
        }

        /// <summary>
        /// 处理可是状态
        /// </summary>
        /// <param name="_itemList"></param>
        /// <param name="_itemData"></param>
        private void ProcessDisableState(List<ItemData> _itemList, ItemData _itemData = null)
        {
            // When a list is given the single item is ignored, even if both are passed.
            if (_itemList != null)
            {
                foreach (ItemData _iteData in _itemList)
                {
                    // A LimitQuantity of exactly 0 marks the item unSale; any other value, for
                    // example 3, gives Normal.
                    _iteData.SaleStatus = _iteData.LimitQuantity == 0 ? SaleState.unSale : SaleState.Normal;
                }
            }
            else if (_itemData != null)
            {
                _itemData.SaleStatus = _itemData.LimitQuantity == 0 ? SaleState.unSale : SaleState.Normal;
            }
        }
    }
}
