/*
 * Passes the deletion of resume-transfer records straight to GConn.LocalDal and returns its
 * integer result.
 */
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.Client.POS.Bll.Base
{
    public class SysCmBreakpointBll
    {
        /// <summary>
        /// 删除断点续传记录(所有店)
        /// </summary>
        public int DelSysCmBreakpoint()
        {
            return GConn.LocalDal.DelSysCmBreakpoint();
        }
    }
}
