/*
 * Declares a contract to read, add, delete and save the memo entries of a dish, where Save takes
 * the dish number together with a whole list of entries.
 */
using EVMETOR.Middleware.Models.Pos;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Services.BaseData
{
    public interface ICpDishMemoService
    {
        IList<CpDishMemoModel> GetDataByDishNo(string dishNo);

        void Add(IList<CpDishMemoModel> data);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="model"></param>
        void Delete(CpDishMemoModel model);

        void Save(string dishNo, IList<CpDishMemoModel> data);
    }
}
