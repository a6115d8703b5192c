namespace EVMETOR.Renbenor.Model.Sys
{
    /// <summary>
    /// 提醒实体类
    /// </summary>
    public class AlertEntity
    {
        /// <summary>
        /// 提醒名称
        /// </summary>
        public string AlertName { get; set; }
        /// <summary>
        /// 提醒数量
        /// </summary>
        public int AlertNum { get; set; }
        /// <summary>
        /// 菜单ID
        /// </summary>
        public string MenuID { get; set; }
    }
}
