/*
 * View model that carries lookup lists for a page (branches, storages, departments and
 * distribution centres) plus a distribution number and name. The constructor starts most lists
 * empty. MergeDistributionName derives a display label from the number and name on each read, and
 * nothing else in the class is computed.
 */
using System;
using EVMETOR.Food.Middleware.Models.BaseData;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Models.DistributionCenter
{
    public class BranchesMixStorageOfDCModel : BaseViewModel
    {
        #region constructor

        /// <summary>
        ///     默认构造函数
        /// </summary>
        public BranchesMixStorageOfDCModel()
        {
            // Nine of the eleven lists start empty, so a new model can be enumerated at once.
            // Sgelves and OtherDcenters are not set here and stay null until assigned.
            Branches = new List<BaseData.CommonDataModel>();
            Storages = new List<CommonDataModel>();
            Departments = new List<CommonDataModel>();
            Dcenters = new List<CommonDataModel>();
            FilterBranches = new List<CommonDataModel>();
            UserBranches = new List<CommonDataModel>();
            AllBranches = new List<CommonDataModel>();
            ReasonsLL = new List<CommonDataModel>();
            ReasonsTL = new List<CommonDataModel>();
        }

        #endregion

        #region 公开的属性字段

        /// <summary>
        /// 部门No
        /// </summary>
        public virtual string DistributionNo { get; set; }

        /// <summary>
        /// Paired with DistributionNo to build MergeDistributionName.
        /// </summary>
        public virtual string DistributionName { get; set; }

        /// <summary>
        /// Read-only and recomputed on every get, so it always reflects the current number and
        /// name.
        /// </summary>
        public virtual string MergeDistributionName
        {
            get
            {
                // Both parts must be non-null and non-empty, or the label is empty. For example,
                // name " Central " and number "D01 " give "Central(D01)". A whitespace-only value
                // passes this check and is trimmed to nothing inside the label.
                if (!string.IsNullOrEmpty(DistributionNo) && !string.IsNullOrEmpty(DistributionName))
                    return DistributionName.Trim() + "(" + DistributionNo.Trim() + ")";
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// 加盟店-List
        /// </summary>
        public virtual IList<EVMETOR.Food.Middleware.Models.BaseData.CommonDataModel> Branches { get; set; }
        /// <summary>
        /// 过滤或排除的加盟店-List
        /// </summary>
        public virtual IList<EVMETOR.Food.Middleware.Models.BaseData.CommonDataModel> FilterBranches { get; set; }

        /// <summary>
        /// 仓库-List
        /// </summary>
        public virtual IList<EVMETOR.Food.Middleware.Models.BaseData.CommonDataModel> Storages { get; set; }
        /// <summary>
        /// 货柜-List
        /// </summary>
        public virtual IList<EVMETOR.Food.Middleware.Models.BaseData.CommonDataModel> Sgelves { get; set; }

        /// <summary>
        /// 部门-List
        /// </summary>
        public virtual IList<EVMETOR.Food.Middleware.Models.BaseData.CommonDataModel> Departments { get; set; }

        /// <summary>
        /// 配送中心-List
        /// </summary>
        public virtual IList<EVMETOR.Food.Middleware.Models.BaseData.CommonDataModel> Dcenters { get; set; }

        /// <summary>
        /// 其他配送中心-List
        /// </summary>
        public virtual IList<EVMETOR.Food.Middleware.Models.BaseData.CommonDataModel> OtherDcenters { get; set; }

        #region 自己 加的哦呵呵

        /// <summary>
        /// 加盟店-List
        /// </summary>
        public virtual IList<EVMETOR.Food.Middleware.Models.BaseData.CommonDataModel> UserBranches { get; set; }

        /// <summary>
        /// 加盟店-List
        /// </summary>
        public virtual IList<EVMETOR.Food.Middleware.Models.BaseData.CommonDataModel> AllBranches { get; set; }

        /// <summary>
        /// Set to an empty list by the constructor, like ReasonsTL below.
        /// </summary>
        public virtual IList<EVMETOR.Food.Middleware.Models.BaseData.CommonDataModel> ReasonsLL { get; set; }

        public virtual IList<EVMETOR.Food.Middleware.Models.BaseData.CommonDataModel> ReasonsTL { get; set; }

        #endregion

        #endregion
    }
}
