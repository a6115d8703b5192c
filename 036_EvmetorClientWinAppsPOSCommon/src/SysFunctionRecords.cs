/*
 * Sends a usage record for a POS function to the tenant function-records API on a background task.
 * Omitted ids are filled in from the current login, and a null response, a failure response or an
 * exception is logged rather than returned to the caller.
 */
using Evmetor.Client.WinApps.POS.ServiceMode.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using System;
using System.Threading.Tasks;

namespace Evmetor.Client.WinApps.POS.Common
{
    public class SysFunctionRecords
    {
        /// <summary>
        /// A zero id means "use the logged-in operator's value". functName is URL-encoded before
        /// it is inserted into the query string.
        /// </summary>
        public void FunctionRecords(long functId,string functName,long tenantId=0,long branchId=0,long operId=0)
        {
            // Fire-and-forget: the method returns at once, and the caller cannot await the request
            // or observe whether it failed.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    var url = SysConfig.API_TenantFunctionRecords;
                    // A zero id falls back to the operator's value, e.g. tenantId 0 with an
                    // operator TenantId of 188 sends tenantId=188. If the login has no operator,
                    // that placeholder is formatted as an empty string.
                    url += string.Format("?tenantId={0}&branchId={1}&funcId={2}&funcName={3}&operId={4}",
                        tenantId == 0 ? SysEnvironment.LoginData?.OperatorData?.TenantId : tenantId, 
                        branchId == 0 ? SysEnvironment.LoginData?.OperatorData?.BranchId : branchId, 
                        functId,  Uri.EscapeDataString(functName ?? string.Empty), 
                        operId == 0 ? SysEnvironment.LoginData?.OperatorData?.UserId : operId);
                    var result = SysHttpHelper.Get<ApiResponse>(url);
                    if (result==null)
                    {
                        GLog.Instance.WriteLog("埋点方法FunctionRecords返回空:", GLogEnum.日志错误);
                    }
                    else if(result.Code == 1)
                    {
                        GLog.Instance.WriteLog("埋点方法FunctionRecords后台返回失败:" + result.Message, GLogEnum.日志错误);
                    }
                }                
                catch(Exception ex)
                {
                    GLog.Instance.WriteLog("埋点方法FunctionRecords异常:" + ex.ToString(), GLogEnum.日志错误);
                }
            });
        }
    }
}
