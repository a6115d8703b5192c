/*
 * Passes a request to insert or update the click statistics of a POS function, for a tenant and
 * branch with a remark, to a new PosFuncClickStatisticsDao and returns its SQL result.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.PosFuncClickStatistics;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PosFuncClickStatistics
{
    public class PosFuncClickStatisticsProxy
    {
        /// <summary>
        /// 插入或修改
        /// </summary>
        public SQLResult<bool> InsertOrUpdateFuncStatistics(long tenantId, long branchId, PosFunction posFunction, string remark)
        {
            PosFuncClickStatisticsDao Dao = new PosFuncClickStatisticsDao();
            return Dao.InsertOrUpdateFuncStatistics(tenantId, branchId, posFunction, remark);
        }
    }
}
