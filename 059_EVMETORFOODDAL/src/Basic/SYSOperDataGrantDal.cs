using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 操作员数据权限（t_sys_oper_data_grant）
    /// </summary>
    public class SYSOperDataGrantDal : EntityDal<t_sys_oper_data_grant>
    {
        public SYSOperDataGrantDal() : base("oper_id", "item_no", "grant_type") { }
    }
}
