using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 供应商、客户区域（t_bd_supcust_area）
    /// </summary>
    public class BDSupcustAreaDal : EntityDal<t_bd_supcust_area>
    {
        public BDSupcustAreaDal() : base("supcust_clsno", "supcust_flag") { }
    }
}
