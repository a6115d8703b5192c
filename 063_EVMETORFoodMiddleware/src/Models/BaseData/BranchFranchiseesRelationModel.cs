using System;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
    /// Links a branch to a franchisee, with the fees and dates.
    /// </summary>
    public class BranchFranchiseesRelationModel
    {
        /// <summary>
        /// 分店编号
        /// </summary>
        public virtual string BranchNo { get; set; }

        /// <summary>
        /// 加盟商编号
        /// </summary>
        public virtual string FranchiseesNo { get; set; }

        /// <summary>
        /// 商家加盟费
        /// </summary>
        public virtual decimal Price { get; set; }

        /// <summary>
        /// 品牌加盟费
        /// </summary>
        public virtual decimal BrandPrice { get; set; }

        /// <summary>
        /// 加盟时间
        /// </summary>
        public virtual DateTime JoinDate { get; set; }

        /// <summary>
        /// 到期提醒
        /// </summary>
        public virtual DateTime DueRemind { get; set; }

        /// <summary>
        /// 加盟商
        /// </summary>
        public virtual DateTime Remind { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Remark { get; set; }

        /// <summary>
        /// 加盟商名称（扩展）
        /// </summary>
        public virtual string FranchiseesName { get; set; }
    }
}
