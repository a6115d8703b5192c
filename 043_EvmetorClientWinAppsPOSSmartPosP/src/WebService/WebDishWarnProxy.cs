/*
 * Serves the mobile web API's dish sell-out (沽清) operations: cancelling a sell-out, adding one
 * with a remaining quantity, and listing current sell-outs. Adding and cancelling first load the
 * calling operator with GetMobileUser and stop with an error unless that operator's POS grant
 * allows clearing items. Both then work through the shared SellOffProxy, and adding also reads and
 * updates the item through ItemProxy. Each step returns early on an error, so the sell-out row is
 * inserted only after the pre-sale volume and item state updates succeed. The query merges stored
 * sell-out rows with items the branch has disabled, and a disabled item replaces any stored row
 * for the same item and tenant.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.SellOff;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SellOff;
using Evmetor.Client.WinApps.POS.Common;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService
{
    /// <summary>
    /// WebAPI 菜品沽清
    /// </summary>
    public class WebDishWarnProxy : WebBaseMobileShopProxy
    {
        /// <summary>
        /// Sell-out store used for reading, setting pre-sale volume, cancelling, inserting and
        /// deleting sell-out rows.
        /// </summary>
        private SellOffProxy m_sellOffProxy = new SellOffProxy();
        /// <summary>
        /// Used by AddWarn for the item lookup and the disabled-state update; Query creates its own
        /// ItemProxy instead.
        /// </summary>
        private Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Item.ItemProxy m_itemProxy = new ItemProxy();

        /// <summary>
        /// Cancels the sell-out of one item for the operator given by operId. After the grant check
        /// it clears the item through CancelClearItem and then deletes the stored row; if the clear
        /// fails, the method returns the prefixed error and nothing is deleted.
        /// </summary>
        public SQLResult<SellOffData> Cancel(string itemid, string operId)
        {
            SQLResult<SellOffData> result = new Microsoft.Common.SQLResult<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.SellOff.SellOffData>();
            Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.SellOff.SellOffData data = new Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.SellOff.SellOffData();
            OperatorData opData = GetMobileUser(operId);
            // GrantData is built from the mobile operator's PosGrant, and its EstimateClearItem
            // flag decides whether that operator may clear items.
            var grantCheck = new Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Authorize.Grant.GrantData() { Grant = opData.PosGrant };
            if (!grantCheck.EstimateClearItem)
            {
                result.ErrMessage = "该账户无沽清权限";
                return result;
            }

            // Convert.ToInt32 throws on non-numeric text and turns a null string into 0, so itemid
            // must be a decimal integer string.
            data.ItemId = Convert.ToInt32(itemid);
            // The tenant comes from the POS login session, not from the mobile operator.
            data.TenantId = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.TenantId;
            List<SellOffData> list = new List<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.SellOff.SellOffData>() { data };

            // CancelClearItem takes a list, so the single row is wrapped; an empty ErrMessage is
            // the only success signal checked.
            SQLResult<List<SellOffData>> sqlResult = m_sellOffProxy.CancelClearItem(list);
            if (!string.IsNullOrEmpty(sqlResult.ErrMessage))
            {
                result.ErrMessage = "取消沽清失败:" + sqlResult.ErrMessage;
                return result;
            }

            // The delete result becomes the return value, so any delete error reaches the caller;
            // the log line is written whether or not the delete succeeded.
            result = m_sellOffProxy.Delete(data);
            Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog(string.Format("取消品项[{0}/{1}]沽清", data.ItemName, data.ItemId), Evmetor.Client.WinApps.POS.SmartLog.GLogEnum.POS_Funtion);
            return result;
        }

        /// <summary>
        /// 菜品沽清，可以指定数量
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="dishNo">品项ID</param>
        /// <param name="num_warn">剩余数量</param>
        /// <param name="operId">操作员</param>
        /// <returns></returns>
        public SQLResult<SellOffData> AddWarn(string uuid, string dishNo, string dishSpec, string beginDate, string endDate, int num_warn, int num_warn_inform, string operId)
        {
            // The steps run in a fixed order and each stops at its first error: operator grant,
            // item lookup, the login grant check for a zero quantity, the duplicate check,
            // pre-sale volume, item state update, and then insert. num_warn becomes the remaining
            // quantity, so 5 records five portions left, and 0 is the case that also needs the
            // login operator's grant.
            SQLResult<SellOffData> result = new Microsoft.Common.SQLResult<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.SellOff.SellOffData>();
            OperatorData opData = GetMobileUser(operId);
            var grantCheck = new Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Authorize.Grant.GrantData() { Grant = opData.PosGrant };
            if (!grantCheck.EstimateClearItem)
            {
                result.ErrMessage = "该账户无沽清权限";
                return result;
            }


            //沽清数据
            Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.SellOff.SellOffData sellOffData = new Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.SellOff.SellOffData();

            //查询品项信息
            ItemQuery query = new ItemQuery();
            query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            // dishNo is parsed as an integer item id, and child items and properties are requested
            // by setting their flags to "1".
            query.ItemId = Convert.ToInt32(dishNo);
            query.IsAttachChildItem = "1";
            query.IsAttachProperty = "1";

            SQLResult<ItemData> sqlResult = m_itemProxy.SelectById(query);
            // Either an error message or a missing item ends the call; for a missing item the
            // message holds only the prefix.
            if (!string.IsNullOrEmpty(sqlResult.ErrMessage) || sqlResult.Data == null)
            {
                result.ErrMessage = "获取品项资料失败:" + sqlResult.ErrMessage;
                return result;
            }
            ItemData itemData = sqlResult.Data;

            //从品项信息中取得沽清基本数据
            sellOffData.TenantId = itemData.TenantId;
            sellOffData.ItemId = itemData.ItemId;
            sellOffData.ItemName = itemData.ItemName;
            sellOffData.UnitName = itemData.UnitName;
            sellOffData.RemainQuantity = 0.0M;
            // Create and update times share one timestamp string in yyyy-MM-dd HH:mm:ss form.
            sellOffData.CreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            sellOffData.UpdateTime = sellOffData.CreateTime;
            sellOffData.RemainQuantity = num_warn;

            //权限检查
            if (sellOffData.RemainQuantity == 0.0M && !SysEnvironment.LoginData.OperatorData.GrantOption.EstimateClearItem & !SysEnvironment.LoginData.OperatorData.GrantOption.ItemStopSale)
            {
                // Reached only for a zero quantity when the login operator has neither the
                // clear-item option nor the stop-sale option. For example, num_warn 0 with both
                // options off lands here, while any nonzero quantity skips this check.
                result.ErrMessage = "没有估清的权限!";
                return result;
            }

            //重复性检查
            SellOffQuery sellOffquery = new SellOffQuery();
            // An existing sell-out row for the same item and tenant blocks the add, so an item
            // that already has a row is rejected until Cancel deletes that row.
            sellOffquery.ItemId = itemData.ItemId;
            sellOffquery.TenantId = itemData.TenantId;
            if (m_sellOffProxy.SelectById(sellOffquery).Data != null)
            {
                result.ErrMessage = "与前面沽清存在冲突，不能增加!";
                return result;
            }

            //设置品项预售量
            List<SellOffData> sellOffList = new List<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.SellOff.SellOffData> { sellOffData };

            // The pre-sale volume is set before the item state changes and before the insert, so a
            // failure here returns without inserting a sell-out row.
            SQLResult<List<SellOffData>> operateResult = m_sellOffProxy.PreSaleVolume(sellOffList);
            if (!string.IsNullOrEmpty(operateResult.ErrMessage))
            {
                result.ErrMessage = "设置预售量失败:" + operateResult.ErrMessage;
                return result;
            }

            // Passes "0" and false to UpdateDisabledState for the looked-up item; a failure
            // returns before the insert.
            SQLResult<bool> updateResult = m_itemProxy.UpdateDisabledState(itemData, "0", false);
            if (!string.IsNullOrEmpty(updateResult.ErrMessage))
            {
                result.ErrMessage = "设置估清失败:" + updateResult.ErrMessage;
                return result;
            }
            // The insert result is returned, and the item name, id and remaining quantity are
            // logged.
            result = m_sellOffProxy.Insert(sellOffData);
            Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog(string.Format("沽清品项[{0}/{1}]剩余[{2}]份", sellOffData.ItemName, sellOffData.ItemId, sellOffData.RemainQuantity), Evmetor.Client.WinApps.POS.SmartLog.GLogEnum.POS_Funtion);
            return result;
        }


        /// <summary>
        /// 查询估清列表
        /// </summary>
        /// <param name="uuid"></param>
        /// <returns></returns>
        public SQLResult<List<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.SellOff.SellOffData>> Query(string uuid)
        {
            // Returns the login tenant's stored sell-out rows merged with the branch's disabled
            // items. An error, null or empty result from the sell-out store is returned as is, so
            // in that case the disabled items are not listed.
            SQLResult<List<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.SellOff.SellOffData>> sqlResult = new SQLResult<List<SellOffData>>();
            SellOffQuery query = new SellOffQuery();
            query.TenantId = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.TenantId;
            sqlResult = m_sellOffProxy.Select(query);
            if (!string.IsNullOrEmpty(sqlResult.ErrMessage) ||
                sqlResult.Data == null || sqlResult.Data.Count < 1)
            {
                return sqlResult;
            }

            List<SellOffData> sellOffList = sqlResult.Data;
            //获取品项资料
            Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item.ItemQuery itemQuery = new Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item.ItemQuery();
            itemQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            itemQuery.IsAttachChildItem = "1";
            itemQuery.IsAttachProperty = "1";
            // The filter selects items of the login branch whose isdisabled column is '1'.
            itemQuery.Where = string.Format("a.branchid='{0}' and a.isdisabled='1'", SysEnvironment.LoginData.OperatorData.BranchId);
            Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Item.ItemProxy itemProxy = new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Item.ItemProxy();
            SQLResult<List<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item.ItemData>> itemResult = itemProxy.Select(itemQuery);
            // A null result or an error ends the call with the prefixed error, and the stored rows
            // are still in Data.
            if (itemResult == null || !string.IsNullOrEmpty(itemResult.ErrMessage))
            {
                sqlResult.ErrMessage = "获取品项资料失败:" + (itemResult == null ? string.Empty : itemResult.ErrMessage);
                return sqlResult;
            }

            // Drops rows that have no item name. The i-- keeps the index on the row that moved
            // into the removed slot: removing index 2 moves the old index 3 to 2, and that row is
            // checked next.
            for (int i = 0; i < sellOffList.Count; i++)
            {
                if (string.IsNullOrEmpty(sellOffList[i].ItemName))
                {
                    sellOffList.RemoveAt(i);
                    i--;
                }
            }
            // Only sell-out rows not marked disabled are kept; the disabled items are merged in below.
            sellOffList = sellOffList.FindAll(f =>
            {
                return f.IsDisabled != "1";
            });
            //item比较
            if (itemResult.Data != null)
            itemResult.Data.ForEach(item =>
            {
                // Any stored row with the same item id and tenant is removed, then replaced by a
                // row built from the item with a remaining quantity of 0.
                sellOffList.RemoveAll(s => s.ItemId.Equals(item.ItemId) && s.TenantId.Equals(item.TenantId));
                sellOffList.Add(new SellOffData()
                {
                    ItemId = item.ItemId,
                    itemCode = item.ItemCode,
                    ItemName = item.ItemName,
                    BranchId = item.BranchId,
                    BranchCode = item.BranchCode,
                    IsDisabled = item.IsDisabled,
                    CreateTime = item.CreateTime,
                    TenantId = item.TenantId,
                    TenantCode = item.TenantCode,
                    TenantName = item.TenantName,
                    RemainQuantity = 0.0M,
                    UpdateTime = item.UpdateTime,
                    itemMnemonic = item.Mnemonic
                });
            });
            // The merged list keeps the surviving stored rows first, followed by the disabled
            // items in the order the item query returned them.
            sqlResult.Data = sellOffList;
            return sqlResult;
        }

    }
}
