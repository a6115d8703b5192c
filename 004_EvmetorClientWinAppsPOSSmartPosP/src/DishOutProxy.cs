/*
 * Forwards single-record, list and paged queries, inserts, updates and deletes of dish-out records
 * to a new DishOutDao created for each call, and builds dish-out records from a sale order's
 * items. DishoutSave reads tenant and branch from the current login and fills one record per kept
 * item from the order and that item. It saves the whole list through this class's own Insert in a
 * single call. Problems are reported only through ErrMessage, and Data holds the built records
 * whether or not saving worked.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Sale.SaleOrder;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy
{
    /// <summary>
    /// 档口代理类
    /// </summary>
    public class DishOutProxy
    {
        /// <summary>
        /// 获取封装对象
        /// </summary>
        /// <param name="_DishOutQuery"></param>
        /// <returns></returns>
        public SQLResult<DishOutData> SelectById(DishOutQuery _DishOutQuery)
        {
            // No state is held between calls: each method makes its own DishOutDao and returns
            // that result unchanged.
            return new DishOutDao().SelectById(_DishOutQuery);
        }

        /// <summary>
        /// 查询  
        /// </summary>
        /// <param name="_DishOutQuery"></param>
        /// <returns></returns>
        public SQLResult<System.Collections.Generic.List<DishOutData>> Select(DishOutQuery _DishOutQuery)
        {
            return new DishOutDao().Select(_DishOutQuery);
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="_pageIndex">第几页</param>
        /// <param name="_pageSize">每页大小</param>
        /// <param name="_isGetRecCount">是否需要获取总记录数</param>
        /// <returns></returns>
        public PaginationResult<System.Collections.Generic.List<DishOutData>> SelectPage(DishOutQuery _DishOutQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            // Paging arguments pass through as given, so how the page index is counted and when
            // the total count is filled in depend on DishOutDao.
            return new DishOutDao().SelectPage(_DishOutQuery, _pageIndex, _pageSize, _isGetRecCount);
        }

        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="_DishOutDatas"></param>
        public SQLResult<System.Collections.Generic.List<DishOutData>> Insert(System.Collections.Generic.List<DishOutData> _DishOutDatas)
        {
            return new DishOutDao().Insert(_DishOutDatas);
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="_DishOutData"></param>
        public SQLResult<DishOutData> Update(DishOutData _DishOutData)
        {
            return new DishOutDao().Update(_DishOutData);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="_DishOutData"></param>
        public SQLResult<DishOutData> Delete(DishOutData _DishOutData)
        {
            return new DishOutDao().Delete(_DishOutData);
        }

        /// <summary>
        /// 保存厨打记录
        /// </summary>
        /// <param name="_orderData"></param>
        /// <param name="_saleItemDatas"></param>
        public SQLResult<List<DishOutData>> DishoutSave(SaleOrderData _orderData, List<SaleItemData> _saleItemDatas, string _hurry, string _dishflag)
        {
            // _hurry and _dishflag are copied unchanged into every record this call builds.
            SQLResult<List<DishOutData>> result = new SQLResult<List<DishOutData>> ();
            List<DishOutData> resultList = new List<DishOutData>();
            try
            {
                // Only items whose IsPresented is exactly "Y" (case-sensitive) are kept; a null
                // _saleItemDatas throws here and ends in the catch below.
                _saleItemDatas = _saleItemDatas.Where(f => f.IsPresented == "Y").ToList();//赠送菜品后面推送
                foreach (SaleItemData item in _saleItemDatas)
                {
                    // Orders without DeskData get TableNo "0" and use CardNo as TableName. DishNo
                    // falls back to the item's ItemData code. Spec is the name of the first
                    // attached property whose code lowercases to "spec", or null. Id comes from
                    // RowNo and NumOut starts at 0. Price uses Math.Round's default midpoint rule,
                    // rounding to even, so 2.125 becomes 2.12. Warn and Warn2 are the current time
                    // plus WarnOne and WarnTwo minutes, so WarnOne 15 at 12:00:00 gives 12:15:00
                    // on the same date.
                    DishOutData nData = new DishOutData
                    {
                        TenantId = SysEnvironment.LoginData.OperatorData.TenantId,//租户ID
                        BranchId = SysEnvironment.LoginData.OperatorData.BranchId,//门店ID
                        BillNo = _orderData.OrderNo,
                        TableNo = _orderData.DeskData == null ? "0" : _orderData.DeskData.DeskId.ToString(),
                        TableName = _orderData.DeskData?.DeskName ?? _orderData.CardNo,
                        DishNo = item.ItemCode ?? item.ItemData?.ItemCode,
                        DishName = item.ItemName,
                        Spec = item.AttachPropertyItemList?.Find(f => f.PropertyCode != null && f.PropertyCode.ToLower().Equals("spec"))?.PropertyItemName,
                        Id = item.RowNo.ToString(),
                        Num = item.SaleQuantity,
                        NumOut = 0,
                        Price = Math.Round(item.SalePrice, 2),
                        PrintMemo = item.PrintAttachroperty,
                        Operdate = item.CreateTime,
                        Warn = DateTime.Now.AddMinutes(item.WarnOne).ToString("yyyy-MM-dd HH:mm:ss"),
                        Warn2 = DateTime.Now.AddMinutes(item.WarnTwo).ToString("yyyy-MM-dd HH:mm:ss"),//大于二阶段预警时间
                        Barcode = item.SaleItemId,
                        Memo = item.Memo,
                        Hurry = _hurry,
                        Dishflag = _dishflag,
                        CategoryName=item.ItemCategoryName,
                        ItemId=item.ItemId
                    };
                    resultList.Add(nData);
                }
                // A failed insert passes its message on; Data below still holds the built records.
                result.ErrMessage = Insert(resultList).ErrMessage;
            }
            catch (Exception ee)
            {
                GLog.Instance.WriteLog(ee.Message, GLogEnum.EXCEPTION);
                // Any exception while building or saving, such as a null login or order, is logged
                // and its message returned; records added before it stay in the list.
                result.ErrMessage = ee.Message;
            }
            // Data is set after the try, so every path returns the list; it is empty when no item
            // was kept.
            result.Data = resultList;
            return result;
        }
    }
}
