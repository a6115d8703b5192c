using EVMETOR.FOOD.DAL.Common;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 使用单位信息（t_sys_customer，只有一行）
    /// </summary>
    public class SYSCustomerDal : EntityDal<t_sys_customer>
    {
        public SYSCustomerDal() : base("name") { }
    }
}
