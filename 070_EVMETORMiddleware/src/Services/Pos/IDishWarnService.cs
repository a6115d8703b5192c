using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Services.Pos
{
    /// <summary>
    /// Contract for sold-out (warn) records for each dish: single and batch save and update,
    /// queries, uploads, and the automatic material-pick variants.
    /// </summary>
    public interface IDishWarnService
    {
        /// <summary>
        /// A warn record is keyed by dish number and spec together.
        /// </summary>
        DishWarnModel GetDishWarn(string dishNo, string spec);

        /// <summary>
        /// 保存多个沽清数据
        /// </summary>
        /// <param name="dishWarnModelList"></param>
        /// <returns></returns>
        bool MultiSave(IList<DishWarnModel> dishWarnModelList);

        /// <summary>
        /// 更新多个沽清数据
        /// </summary>
        /// <param name="dishWarnModelList"></param>
        /// <returns></returns>
        bool MultiUpdate(IList<DishWarnModel> dishWarnModelList);

        /// <summary>
        /// 保存一个沽清数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool Save(DishWarnModel model);

        /// <summary>
        /// 更新一个沽清数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool Update(DishWarnModel model);

        /// <summary>
        /// 获取所有沽清数据(沽清时间为空或者当前时间小于沽清结束时间)
        /// </summary>
        /// <returns></returns>
        IList<DishWarnModel> GetAll();

        /// <summary>
        /// 获取沽清数据
        /// </summary>
        /// <returns></returns>
        IList<DishWarnModel> GetDataByDate(string key);

        /// <summary>
        /// 根据菜品编号获取传输状态
        /// </summary>
        /// <param name="chDishNo"></param>
        /// <returns></returns>
        DishWarnModel GetModelByDishno(string chDishNo);

        /// <summary>
        /// 上传微生活有效（ 已经售罄的）的菜品沽清数据
        /// </summary>
        /// <param name="dishWarnCnt">售罄菜品信息集合</param>
        bool UploadSellOutAndNotExpiredDishInfo(out int dishWarnCnt);

        /// <summary>
        /// 微生活上传沽清数据（潮品3.0）（建议：每次开启传菜宝时，上传一次沽清数据，之后每天上传一次沽清数据）
        /// </summary>
        bool UpLoad_Mirco_selrofen_u_dish_warn(bool isUploadAll);

        /// <summary>
        /// 获取菜品的沽清信息
        /// </summary>
        /// <param name="dishes"></param>
        /// <returns></returns>
        IList<DishWarnModel> GetDishWarnForDishes(IList<DishModel> dishes);

        #region 自动领料接口

        /// <summary>
        /// 保存多个沽清数据（自动领料）
        /// </summary>
        bool MultiSaveForAutoDishWarn(IList<DishWarnModel> dishWarnModelList);

        /// <summary>
        /// 取消菜品自动领料沽清
        /// </summary>
        bool CancelDishWarnForAutoDishWarn(List<string> needCancelWarnDishNoList, string operid);

        #endregion
    }
}
