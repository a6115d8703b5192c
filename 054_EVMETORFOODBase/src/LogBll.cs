/*
 * Writes an operator log record through the server data layer when connected without WCF,
 * otherwise through the local one.
 */
namespace EVMETOR.FOOD.Base
{
    public class LogBll
    {


        public int WritePosOperLog(t_rm_operator_log model)
        {
            if (GConn.IsConnectServer && !Common.AppInfo.EnableWCF)
            {
                return GConn.ServerDal.WritePosOperLog(model);
            }
            else
            {
                return GConn.LocalDal.WritePosOperLog(model);    
            }
        }
    }

}
