/*
 * Wraps the local ItemDao so that item reads by id, by query, by page and for child items come
 * back with each item's SaleStatus recomputed from its LimitQuantity. Each of those reads is a
 * plain ItemDao call followed by ProcessDisableState. UpdateDisabledState can push a change to the
 * remote ItemService before writing it locally. SelectItemData looks an item up by id and
 * otherwise searches by code or name within the logged-in operator's tenant and branch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Item;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Item
{
    public class ItemProxy
    {
        public ItemProxy()
        { }
        public SQLResult<ItemData> SelectById(ItemQuery _itemQuery)
        {
            ItemDao _itemDao = new ItemDao();
            SQLResult<ItemData> result = _itemDao.SelectById(_itemQuery);
            // Passing null for the list sends ProcessDisableState to its single-item branch, and a
            // null Data is left untouched.
            ProcessDisableState(null, result.Data);
            return result;
        }
        /// <summary>
        /// 编码验证
        /// </summary>
        /// <param name="_itemQuery"></param>
        /// <returns></returns>
        public SQLResult<int> VerifyCode(ItemQuery _itemQuery)
        {
            return new ItemDao().VerifyCode(_itemQuery);
        }
        public SQLResult<List<ItemData>> Select(ItemQuery _itemQuery)
        {
            SQLResult<List<ItemData>> result = new ItemDao().Select(_itemQuery);
            ProcessDisableState(result.Data, null);
            return result;
        }
        /// <summary>
        /// Paging arguments go unchanged to ItemDao, and only the items of the returned page are
        /// touched afterwards.
        /// </summary>
        public PaginationResult<List<ItemData>> SelectPage(ItemQuery _itemQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            PaginationResult<List<ItemData>> result = new ItemDao().SelectPage(_itemQuery, _pageIndex, _pageSize, _isGetRecCount);
            ProcessDisableState(result.Data, null);
            return result;
        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="_itemData"></param>
        /// <param name="_value"></param>
        /// <param name="_isUpload"></param>
        /// <returns></returns>
        public SQLResult<bool> UpdateDisabledState(ItemData _itemData, string _value, bool _isUpload = true)
        {
            /*  修改上传  */
            SQLResult<bool> result = new SQLResult<bool>() { Data = true };
            // The remote call comes first: when _isUpload is true and the service reports an error
            // message, the method returns false with that message and the local ItemDao update
            // never runs.
            if (_isUpload)
            {
                SQLResult<bool> _result = new ItemService().UpdateDisabledState(_itemData, _value);
                if (!string.IsNullOrEmpty(_result.ErrMessage))
                {
                    result.ErrMessage = _result.ErrMessage;
                    result.Data = false;
                    return result;
                }
            }
            // Runs when the upload is skipped or raised no error. A local error message turns Data
            // false; otherwise Data stays true from its initial value.
            SQLResult<ItemData> updateResult = new ItemDao().UpdateDisabledState(_itemData, _value);
            if (!string.IsNullOrEmpty(updateResult.ErrMessage))
            {
                result.ErrMessage = updateResult.ErrMessage;
                result.Data = false;
            }
            return result;
        }
        /// <summary>
        /// 获取子品项列表
        /// </summary>
        /// <param name="_itemQuery"></param>
        /// <returns></returns>
        public SQLResult<List<ItemData>> SelectChildItem(ItemQuery _itemQuery)
        {
            SQLResult<List<ItemData>> result = new ItemDao().SelectChildItem(_itemQuery);
            ProcessDisableState(result.Data, null);
            return result;
        }
        /// <summary>
        /// 获取品项资料，ItemId优先，ItemId为0时，使用ItemCode或ItemName
        /// </summary>
        /// <returns>品项实体</returns>
        public ItemData SelectItemData(long _itemid, string _itemcode = "", string _itemname = "", bool _isChild = true)
        {
            // The id read and the code-or-name read share one query object, so the TenantId and
            // attach flags set here apply to both.
            ItemDao _itemDao = new ItemDao();
            ItemQuery _itemQuery = new ItemQuery();
            SQLResult<List<ItemData>> result;
            try
            {
                _itemQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                // _isChild sets both attach flags together, to "1" when true and to "0" when
                // false; the flags are sent as strings.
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
                // An id that matches nothing, or a read that reports an error, falls through to
                // the code-or-name search instead of returning.
                SQLResult<ItemData> sqlResult = _itemDao.SelectById(_itemQuery);
                if (string.IsNullOrEmpty(sqlResult.ErrMessage))
                {
                    if (sqlResult.Data != null)
                    {
                        ProcessDisableState(null, sqlResult.Data);
                        return sqlResult.Data;
                    }
                }

                // Single quotes in the code and name are doubled before they go into the SQL text,
                // so a code of O'K becomes 'O''K', and a null code or name is treated as empty. A
                // row matches when its code or its name equals the given text.
                _itemQuery.Where = string.Format(" a.TenantId = {0} and a.BranchId = {1} and (a.Code='{2}' or  a.Name='{3}') ",
                    SysEnvironment.LoginData.OperatorData.TenantId, SysEnvironment.LoginData.OperatorData.BranchId,
                    (_itemcode ?? string.Empty).Replace("'", "''"), (_itemname ?? string.Empty).Replace("'", "''"));

                result = _itemDao.Select(_itemQuery);
                // A failed fallback read is only logged, and execution continues to the checks
                // below rather than throwing.
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    GLog.Instance.WriteLog(string.Format("获取品项数据出错，原因:{0}", result.ErrMessage), GLogEnum.ERROR);
                }
            }
            catch (Exception ex)
            {
                // Every exception is logged and rethrown as a new Exception that carries only the
                // original message text, so the original type and stack do not reach the caller.
                GLog.Instance.WriteLog(string.Format("获取品项数据异常，原因:{0}", ex.Message), GLogEnum.ERROR);
                throw new Exception("error from MobileProxy.SelectItemData():" + ex.Message);
            }

            // Returns null when nothing matches or the query failed. When several items match the
            // code or name, the first row returned wins.
            if (result.Data == null || result.Data.Count() == 0)
            {
                return null;
            }

            return result.Data.First();
        }

        /// <summary>
        /// A LimitQuantity of exactly 0m gives disabled, and any other value, negatives included,
        /// gives normal. When both arguments are non-null only the list is processed; the callers
        /// here always pass exactly one of them.
        /// </summary>
        private void ProcessDisableState(List<ItemData> _itemList, ItemData _itemData = null)
        {
            if (_itemList != null)
            {
                foreach (var data in _itemList)
                {
                    /* 处理暂不可售 */
                    data.SaleStatus = (data.LimitQuantity == 0m) ? SaleState.disabled : SaleState.normal;
                }
            }
            else if (_itemData != null)
            {
                /* 处理暂不可售 */
                _itemData.SaleStatus = (_itemData.LimitQuantity == 0m) ? SaleState.disabled : SaleState.normal;
            }
        }
    }
}
