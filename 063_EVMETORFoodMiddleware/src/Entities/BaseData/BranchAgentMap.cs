/*
 * Maps BranchAgent onto table t_hq_branch_agent, pairing a branch number with an operator ID.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using EVMETOR.Core.Data.Query;


namespace EVMETOR.Food.Middleware.Entities.BaseData
{
    ///<summary>
    ///营业部信息表 管理关系大库门店区，中心
    ///</summary>
    public class BranchAgentMap : EntityMappingConfiguration<BranchAgent>
    {
        public BranchAgentMap()
        {
            Table("t_hq_branch_agent");

            // The key is the branch number alone, so the mapping allows one operator row per
            // branch.
            this.Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.OperId).HasColumnName("ch_operid").HasMaxLength(6).AddToEntityMapping();
            base.AddToEntityMapping();
        }
    }
}
