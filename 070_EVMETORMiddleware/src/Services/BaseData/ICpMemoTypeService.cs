/*
 * Declares a contract over memo types and dish types that both use CpMemoTypeModel: one read
 * returns the list, and each kind has its own add, modify and delete.
 */
using EVMETOR.Middleware.Models.Pos;
using System.Collections.Generic;


namespace EVMETOR.Middleware.Services.BaseData
{
    public interface ICpMemoTypeService
    {
        /// <summary>
        /// 获取公司的做法类别
        /// </summary>
        /// <returns></returns>
        IList<CpMemoTypeModel> GetCpMemoTypes();

        void AddMemoType(CpMemoTypeModel typeModel);
        void ModifyMemoType(CpMemoTypeModel typeModel);
        void DeleteMemoType(CpMemoTypeModel typeModel);

        void AddCpType(CpMemoTypeModel typeModel);
        void ModifyCpType(CpMemoTypeModel typeModel);
        void DeleteCpType(CpMemoTypeModel typeModel);
    }
}
