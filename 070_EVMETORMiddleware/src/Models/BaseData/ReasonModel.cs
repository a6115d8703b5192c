using System;

namespace EVMETOR.Middleware.Models.BaseData {
    /// <summary>
    /// 修改原因
    /// </summary>
    [Serializable]
    public class ReasonModel {

        /// <summary>
        /// 序号
        /// </summary>
        public virtual long FlowID { get; set; }
        /// <summary>
        /// The display text of the reason; Type groups reasons by the kind of change they apply to.
        /// </summary>
        public virtual string ReasonName { get; set; }
        /// <summary>
        /// 修改原因状态类型
        /// </summary>        
        public virtual ReasonType Type { get; set; }
    }
}
