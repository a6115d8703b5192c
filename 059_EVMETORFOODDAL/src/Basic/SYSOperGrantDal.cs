using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 操作员功能权限（t_sys_oper_grant）
    /// </summary>
    public class SYSOperGrantDal : EntityDal<t_sys_oper_grant>
    {
        public SYSOperGrantDal() : base("oper_id", "func_id") { }
    }
}
