
namespace EVMETOR.Middleware.Models
{
    /// <summary>
    /// 菜单绑定的菜品
    /// </summary>
    public class CDDishBindDish
    {
        /// <summary>
        /// 线上菜品编号
        /// </summary> 
        public string OnlineDishNo { get; set; }

        /// <summary>
        /// 线上菜品规格
        /// </summary> 
        public string OnlineSpec { get; set; }

        /// <summary>
        /// 线上菜品规格ID
        /// </summary>
        public string OnlineSpecId { get; set; }

        /// <summary>
        /// 绑定线下菜品编号
        /// </summary>
        public string Dishno { get; set; }

        /// <summary>
        /// 绑定线下菜品规格
        /// </summary> 
        public string Dishspec { get; set; } 
    }
}
