/*
 * Forwards return-item record queries and writes to ReturnItemDao, creating a new DAO object on
 * every call and returning its SQLResult unchanged. Errors therefore arrive as ErrMessage from the
 * data layer and are not handled or translated here. The proxy holds no fields, so its methods
 * need no setup and can be called in any order.
 */
using System.Collections.Generic;
using System.Linq;

using Microsoft.Common;

using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.BaseInfo.ReturnItemLog;

using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.ReturnItemLog;




namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.ReturnItemLog
{
    public class ReturnItemProxy
    {
       public ReturnItemProxy()
       {
       }
       /// <summary>
        /// 退菜取得
       /// </summary>
       /// <param name="_returnItemQuery"></param>
       /// <returns></returns>
       public SQLResult<ReturnItemData> SelectById(ReturnItemQuery _returnItemQuery)
       {
           // The query object goes to the DAO as given; no check is made here for a null query or
           // an empty result.
           return new ReturnItemDao().SelectById(_returnItemQuery);
       }

       /// <summary>
       /// 退菜取得
       /// </summary>
       /// <param name="_returnItemQuery"></param>
       /// <returns></returns>
       public SQLResult<List<ReturnItemData>> Select(ReturnItemQuery _returnItemQuery)
       {
           // Same query type as SelectById, but the DAO returns every matching record as a list.
           return new ReturnItemDao().Select(_returnItemQuery);
       }

       /// <summary>
       /// 退菜新增
       /// </summary>
       /// <param name="_returnItemData"></param>
       /// <returns></returns>
       public SQLResult<ReturnItemData> Insert(ReturnItemData _returnItemData)
       {
           return new ReturnItemDao().Insert(_returnItemData);
       }

       public SQLResult<ReturnItemData> Update(ReturnItemData _returnItemData)
       {
           return new ReturnItemDao().Update(_returnItemData);
       }

       public SQLResult<ReturnItemData> Delete(ReturnItemData _returnItemData)
       {
           return new ReturnItemDao().Update(_returnItemData);
       }

       /// <summary>
       /// 批量
       /// </summary>
       /// <param name="_returnItemList"></param>
       /// <returns></returns>
       public SQLResult<List<ReturnItemData>> InsertList(List<ReturnItemData> _returnItemList)
       {
           // The whole list goes to the DAO in a single call, and the list result it produces is
           // returned as is.
           return new ReturnItemDao().InsertList(_returnItemList);
       }
    }
}
