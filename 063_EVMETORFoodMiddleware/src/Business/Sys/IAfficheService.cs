using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Sys;
using System.Collections.Generic;
using System.Data.Common;

namespace EVMETOR.Food.Middleware.Business.Sys
{
    /// <summary>
    /// Service for supplier and store notices. Add, modify and delete carry the Log attribute, and
    /// the two list queries do not.
    /// </summary>
    public interface IAfficheService
    {
        /// <summary>
        /// 添加供货商公告
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel AddAffiche(AfficheModel model);

        /// <summary>
        /// 修改供应商公告
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel ModifyAffiche(AfficheModel model);

        /// <summary>
        /// 删除供应商公告
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel DeleteAffiche(AfficheModel model);

        /// <summary>
        /// 根据操作员查找公告
        /// </summary>
        /// <param name="operId"></param>
        /// <returns></returns>
        IList<AfficheModel> GetAfficheListBuOperId(string operId);

        /// <summary>
        /// 根据选门店公告
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="operid"></param>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <param name="dataCount"></param>
        /// <returns></returns>
        IList<AfficheModel> GetAfficheListByBranchNo(string branchNo, string operid, string beginDate, string endDate, int dataCount);



    }
}
