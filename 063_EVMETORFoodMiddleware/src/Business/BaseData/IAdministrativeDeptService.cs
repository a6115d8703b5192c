/*
 * Declares department management: one read of all departments with a tree-load flag, and add,
 * modify and delete calls that each return a WebResponseModel.
 */
using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.BaseData;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.BaseData
{
    public interface IAdministrativeDeptService
    {
        IList<AdministrativeDeptModel> GetAllAdministrativeDeptList(bool iSTreeLoad);

        /// <summary>
        /// Add, modify and delete are tagged with the [Log] attribute, which the read is not.
        /// </summary>
        [Log]
        WebResponseModel AddDept(AdministrativeDeptModel model);

        [Log]
        WebResponseModel ModifyDept(AdministrativeDeptModel model);

        [Log]
        WebResponseModel DeleteDept(AdministrativeDeptModel model);
    }
}
