/*
 * Serves as a thin proxy over SubSrcItemListDao for sale order records: querying, paging,
 * inserting, updating and setting a status each forward to a new DAO instance. AttachSubItemFlow
 * opens its own Npgsql connection, builds a query holding only the order's tenant id and code, and
 * hands both to the DAO's AttachSaleItems. ConvertToSubSrcItemList prepares an in-memory order for
 * saving by stamping it with the logged-in operator's tenant, branch and user, an order number and
 * a creation time, and then recomputing its total.
 */
using System;
using System.Collections.Generic;
using Npgsql;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Authorize.User;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Item
{
    /// <summary>
    /// The class holds no fields, and every method builds a new DAO, so calls share no state and
    /// can come in any order.
    /// </summary>
    public class SubSrcItemListProxy
    {
        /// <summary>
        /// 根据情况查询水单对象信息(包括各种参数选项，都需要的即使空字符串，也需要写在参数里面)。
        /// </summary>  
        public SQLResult<List<SaleOrderData>> Select(SubSrcItemListQuery subSrcItemListQuery)
        {
            return new SubSrcItemListDao().Select(subSrcItemListQuery);
        }

        /// <summary>
        /// 根据情况查询水单信息（包括各种参数）并实现分页，
        /// _pageIndex:指定当前是第几页;_pageSize:指定每页显示数据大小;
        /// _isGetRecCount:是否需要返回符合条件查询的总记录数量
        /// </summary>   
        /// <returns>查询的结果集以及相关相关的参数，比如总记录数</returns> 
        public PaginationResult<List<SaleOrderData>> SelectPage(SubSrcItemListQuery subSrcItemListQuery,
                                                            int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            return new SubSrcItemListDao().SelectPage(subSrcItemListQuery, _pageIndex, _pageSize, _isGetRecCount);
        }

        /// <summary>
        /// 新增加水单信息
        /// </summary>
        /// <returns>返回影响的行数</returns>
        public SQLResult<SaleOrderData> Insert(SaleOrderData saleOrderData)
        {
            return new SubSrcItemListDao().Insert(saleOrderData);
        }

        /// <summary>
        /// 更新水单信息
        /// </summary>
        /// <returns>返回影响的行数</returns>
        public SQLResult<SaleOrderData> Update(SaleOrderData saleOrderData)
        {
            return new SubSrcItemListDao().Update(saleOrderData);
        }

        /// <summary>
        /// 置水单为删除
        /// </summary>
        /// <returns>返回影响的行数</returns>
        public SQLResult<bool> UpdateSubStatus(string Billno,SubscribleItemStatus subscribleItemStatus)
        {
            return new SubSrcItemListDao().UpdateSubStatus(Billno,subscribleItemStatus);
        }

        public SaleOrderData AttachSubItemFlow(SaleOrderData saleOrderData)
        {
            // The connection is taken before the try block, so if getting it throws, the finally
            // block never runs; once the try is entered, the connection is disposed whether
            // attaching succeeds or fails.
            NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();
            SubSrcItemListDao dao = new SubSrcItemListDao();
            try
            {
                SubSrcItemListQuery query = new SubSrcItemListQuery();
                query.TenantId = saleOrderData.TenantId;
                query.TenantCode = saleOrderData.TenantCode;
                dao.AttachSaleItems(query, saleOrderData, null, conn, false);
                // The same instance that was passed in is returned, not a copy made here.
                return saleOrderData;
            }
            catch (Exception ex)
            {
                // Any failure is logged and then rethrown, so a partly attached order is never
                // returned as a success.
                SmartLog.GLog.Instance.WriteLog("error from DeskSubDao.Select():" + ex.Message,
                  SmartLog.GLogEnum.DEBUG);
                throw;
            }
            finally
            {
                conn.Dispose();
            }
        }
        /// <summary>
        /// 生产点菜订单编号
        /// </summary>
        public String SelectItemOrderNo()
        {
            // The 18-digit stamp from the local clock has ten-thousandth-of-a-second resolution,
            // so the full number is "DC" plus 18 digits, 20 characters in all.
            string str = DateTime.Now.ToString("yyyyMMddHHmmssffff");
            return "DC" + str;
        }

        /// <summary>
        /// 将内存中的SSale转换为需要保存在后台的SaleOrderData
        /// </summary>
        public SaleOrderData ConvertToSubSrcItemList(SaleOrderData saleOrderData,string orderNo=null)
        {
            saleOrderData.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            saleOrderData.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
            saleOrderData.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
            // Only null triggers a generated number; any other value, including an empty string,
            // is kept as given.
            saleOrderData.OrderNo = orderNo ?? SelectItemOrderNo();
            // Any existing OperatorData is replaced by a new UserData that carries only the user
            // id and name.
            saleOrderData.OperatorData = new UserData();
            saleOrderData.OperatorData.UserId = SysEnvironment.LoginData.OperatorData.UserId;
            saleOrderData.OperatorData.UserName = SysEnvironment.LoginData.OperatorData.UserName;
            saleOrderData.CreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            //计算sale.SALE_AMOUNT属性的值
            saleOrderData.SaleAmount = 0M;
            foreach(var item in saleOrderData.ItemList)
            {
                saleOrderData.SaleAmount += item.SaleRealAmount + item.AttachAmount + item.ChildAttachAmount + item.ChildddPriceAmount;
            }

            // The order is changed in place, and that same object is returned.
            return saleOrderData;
        }
    }//end class
}//end namespace
