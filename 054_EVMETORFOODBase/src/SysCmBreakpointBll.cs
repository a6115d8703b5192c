/*
 * Deletes breakpoint records through the local data layer and returns its integer result.
 */
namespace EVMETOR.FOOD.Base
{
    public class SysCmBreakpointBll
    {
        public int DelSysCmBreakpoint()
        {
            return GConn.LocalDal.DelSysCmBreakpoint();
        }
    }
}
