namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
    /// Links an operator to a branch.
    /// </summary>
    public class BranchAgentModel
    {
        /// <summary>
        /// 分店编号
        /// </summary>
        public virtual string BranchNo { get; set; }
        
        /// <summary>
        /// 操作员编号
        /// </summary>
        public virtual string OperId { get; set; }

        /// <summary>
        /// 操作员名称
        /// </summary>
        public virtual string OperName { get; set; }
    }
}
