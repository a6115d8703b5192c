using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 消息（t_sys_mailmsg_info）
    /// </summary>
    public class SYSMailmsgInfoDal : EntityDal<t_sys_mailmsg_info>
    {
        public SYSMailmsgInfoDal() : base("flow_id") { }
    }
}
