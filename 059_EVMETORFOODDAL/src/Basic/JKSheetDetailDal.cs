using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 缴款单明细（t_rm_payin_detail）
    /// </summary>
    public class JKSheetDetailDal : EntityDal<t_rm_payin_detail>
    {
        public JKSheetDetailDal() : base("flow_id") { }
    }
}
