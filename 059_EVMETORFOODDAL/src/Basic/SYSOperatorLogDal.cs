using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 操作日志（t_sys_operator_log）
    /// </summary>
    public class SYSOperatorLogDal : EntityDal<t_sys_operator_log>
    {
        public SYSOperatorLogDal() : base("flow_id") { }
    }
}
