using System;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    //原因或备注Model
    [Serializable]
    public class ReasonModel : BaseViewModel
    {
        //序号
        public virtual int FlowId { get; set; }
        //原因或备注
        public virtual string ReasonMemo { get; set; }
        //类型
        public virtual string Type { get; set; }
        //类型编号
        public virtual string TypeId { get; set; }
        //停用标志
        public virtual string StopFlag { get; set; }
        //备注
        public virtual string Memo { get; set; }
        //系统标志
        public virtual string SystemFlag { get; set; }
    }
}
