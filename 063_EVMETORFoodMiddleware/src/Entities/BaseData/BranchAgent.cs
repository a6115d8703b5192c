using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.BaseData
{
    ///<summary>
    ///营业部信息表 管理关系大库门店区，中心
    ///</summary>
    public class BranchAgent : BaseEntity
    {
        ///<summary>
        ///门店编号
        ///</summary>
        public virtual string BranchNo { get; set; }

        ///<summary>
        ///操作员
        ///</summary>
        public virtual string OperId { get; set; }
    }
}
