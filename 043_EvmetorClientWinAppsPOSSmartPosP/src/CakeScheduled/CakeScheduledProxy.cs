/*
 * Forwards cake-order queries and upload-status updates to CakeScheduledDao. It creates a new DAO
 * for each call and returns the DAO's SQLResult unchanged, so the class keeps no state.
 */
using System.Collections.Generic;
using Microsoft.Common;
using Npgsql;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.CakeScheduled;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.CakeScheduled;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.CakeScheduled
{
   public class CakeScheduledProxy
    {
       public SQLResult<List<CakeScheduledData>> SelectByUpLoadStatus(bool isUpLoad, long tenantId, long branchId)
       {
           var dao = new CakeScheduledDao();
           // The fourth argument is always 10 here; callers cannot change it through this method.
           return dao.SelectByUpLoadStatus(isUpLoad, tenantId,branchId,10);
       }
       public SQLResult<List<CakeScheduledData>> UpdateUpLoadStatus(long tenantId, long branchId, string orderListStr, bool isUpLoad)
       {
           var dao = new CakeScheduledDao();
           return dao.UpdateUpLoadStatus(tenantId, branchId, orderListStr, isUpLoad);
       }

       public SQLResult<bool> InsertData(CakeScheduledData cakeScheduledData)
       {
           return new CakeScheduledDao().InsertData(cakeScheduledData, null);
       }
       /// <summary>
       /// This overload takes the order numbers as a list and returns a bool result. The overload
       /// above takes them as one string and returns a list of CakeScheduledData.
       /// </summary>
       public SQLResult<bool> UpdateUpLoadStatus(List<string> orderNoList, bool isUpLoad, long tenantId, long branchId)
       {
           return new CakeScheduledDao().UpdateUpLoadStatus(orderNoList, isUpLoad, tenantId, branchId);
       }

    }
}
