/*
 * Franchisee view row pairing a franchisee number with its name, on top of BaseViewModel's own
 * fields.
 */
namespace EVMETOR.Food.Middleware.Models.BaseData
{
    public class BranchFranchiseesModel : BaseViewModel
    {
        /// <summary>
        /// 加盟商号码
        /// </summary>
        public virtual string FranchiseesNo { get; set; }

        /// <summary>
        /// 加盟商名称
        /// </summary>
        public virtual string FranchiseesName { get; set; }
    }
}
