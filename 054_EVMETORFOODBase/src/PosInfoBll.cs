/*
 * Fetches the POS status record for a machine IP from the server data layer, regardless of GConn's
 * online or offline mode.
 */
using t_sys_pos_status = EVMETOR.Renbenor.Model.t_sys_pos_status;
namespace EVMETOR.FOOD.Base
{
    public class PosInfoBll
    {
        /// <summary>
        /// 获取机器号
        /// </summary>
        /// <param name="machineIp"></param>
        /// <returns></returns>
        public t_sys_pos_status GetMachinePosId(string machineIp)
        {
            return GConn.ServerDal.GetMachinePosId(machineIp);
        }
    }
}
