/*
 * Declares two parallel sets of operations, one for branch areas and one for branch types. Each
 * set has a read plus add, modify and delete calls; every change returns a WebResponseModel and
 * carries [Log]. Areas also have cloud-brand reads that return untyped DataTables.
 */
using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.BaseData;
using System.Collections.Generic;
using System.Data;

namespace EVMETOR.Food.Middleware.Business.BaseData
{
    /// <summary>
    /// 区域管理，门店类型管理
    /// </summary>
    public interface IBranchAreaService
    {
        /// <summary>
        /// includeRoot defaults to true when omitted.
        /// </summary>
        IList<BranchAreaModel> GetAllBranchArea(bool includeRoot = true);

        DataTable GetAllBranchAreaInCloudBrand();

        DataTable GetAllBranchAreaInCloudBrandNew();


        /// <summary>
        /// Unlike the two cloud-brand reads, this one returns typed area models instead of a
        /// DataTable.
        /// </summary>
        IList<BranchAreaModel> GetAllBranchAreaNoIncloudBrand();

        [Log]
        WebResponseModel DeleteItemType(BranchAreaModel model);

        [Log]
        WebResponseModel AddItemType(BranchAreaModel model);

        [Log]
        WebResponseModel ModifyItemType(BranchAreaModel model);

        IList<BranchTypeModel> GetAllBranchType();

        [Log]
        WebResponseModel DeleteBranchType(BranchTypeModel model);

        [Log]
        WebResponseModel AddBranchType(BranchTypeModel model);

        [Log]
        WebResponseModel ModifyBranchType(BranchTypeModel model);
    }
}
