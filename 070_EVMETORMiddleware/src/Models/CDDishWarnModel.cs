using Newtonsoft.Json;

namespace EVMETOR.Middleware.Models
{
    /// <summary>
    /// 外卖菜单菜品预警
    /// </summary>
    public class CDDishWarnModel
    {
        public CDDishWarnModel()
        {
            UpTag = 0;
            Reson = "";
        }
        /// <summary>
        /// 菜品编号
        /// </summary> 
        public string Dishno { get; set; }

        /// <summary>
        /// 菜品规格
        /// </summary> 
        public string Spec { get; set; }

        /// <summary>
        ///预警数量
        /// </summary>
        public decimal NumWarn { get; set; }

        /// <summary>
        /// 已销数量
        /// </summary>
        public decimal NumSale { get; set; }

        /// <summary>
        /// 状态:Y/N
        /// </summary>
        public string ChState { get; set; }

        /// <summary>
        /// 预警开始时间，yyyy-MM-dd HH:mm:ss
        /// </summary>
        public string BeginDate { get; set; }

        /// <summary>
        /// 预警结束时间，yyyy-MM-dd HH:mm:ss
        /// </summary>
        public string EndDate { get; set; }

        /// <summary>
        /// 上传标志：0未上传，1已上传
        /// </summary>
        public int UpTag { get; set; }

        /// <summary>
        /// 预警原因:1.菜品剩余数量.2.菜品售完，3，菜品时间 
        /// </summary>
        public string Reson { get; set; }
    }

   
}
