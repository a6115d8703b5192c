using System;

namespace EVMETOR.Middleware.Models.BaseData
{
    /// <summary>
    /// 券类 
    /// </summary>
    [Serializable]
    public class TicketTypeModel
    {
        /// <summary>
        /// 代码
        /// </summary>
        public virtual string TicketNo { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public virtual string TicketName { get; set; }
        /// <summary>
        /// 面额
        /// </summary>
        public virtual decimal Faceamt { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        public virtual string Type { get; set; }
        /// <summary>
        /// 控制方式
        /// </summary>
        public virtual string ControlFlag { get; set; }
    }
}
