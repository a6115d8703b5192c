/*
 * Declares reads and updates of shortcut records, with an existence check by id, key and type.
 */
using EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos;
using System.Collections.Generic;
namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Pos
{
    public interface IShortCutService
    {
        //是否存在
        bool Exists(string id, string key, string type);
        //修改
        bool Update(ShortCutModel model);
        //查询
        IList<ShortCutModel> GetAll();
        /// <summary>
        /// Filters by type, whereas GetAll takes no filter.
        /// </summary>
        IList<ShortCutModel> GetShutCut(string type);
    }
}
