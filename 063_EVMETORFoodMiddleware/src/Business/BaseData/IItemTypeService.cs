using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models.BaseData;
using System.Collections.Generic;
using EVMETOR.Food.Middleware.Models;

namespace EVMETOR.Food.Middleware.Business.BaseData
{
    /// <summary>
    /// 菜品分类服务
    /// </summary>
    public interface IItemTypeService
    {
        /// <summary>
        /// 获取所有菜品大类
        /// </summary>
        /// <returns></returns>
        IList<string> GetAllSeriesno();
        /// <summary>
        /// 获取所有菜品小类
        /// </summary>
        /// <returns></returns>
        IList<string> GetAllTypeno();

        /// <summary>
        /// 批量增加大类及子类
        /// </summary>
        /// <param name="modelList"></param>
        /// <returns></returns>
        WebResponseModel ImportDishBigType(List<DishSeriesModel> modelList);

        /// <summary>
        /// 批量增加大类及子类
        /// </summary>
        /// <param name="modelList"></param>
        /// <returns></returns>
        WebResponseModel ImportDishSmallType(List<DishTypeModel> modelList);

        /// <summary>
        /// 获取所有菜品分类
        /// </summary>
        /// <returns></returns>
        IList<ItemTypeModel> GetAllItemType();

        /// <summary>
        /// 获取所有菜品分类
        /// </summary>
        /// <returns></returns>
        IList<ItemTypeModel> GetAllItemTypeNew(string branch_no);

        /// <summary>
        /// 添加菜品分类
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        [CacheRemoveable]
        WebResponseModel AddDishType(ItemTypeModel model);

        /// <summary>
        /// 修改菜品分类
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        [CacheRemoveable]
        WebResponseModel ModifyDishType(ItemTypeModel model);

        /// <summary>
        /// 清除菜品分类
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        [CacheRemoveable]
        WebResponseModel DeleteDishType(ItemTypeModel model);
        /// <summary>
        ///  颜色数量属性块数据
        /// </summary>
        /// <param name="type"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        object GetAttrNum(string type, string name, string value);

        /// <summary>
        /// 菜品菜谱批量设置
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        WebResponseModel BatchSettingSave(ItemTypeModel model);

    }
}
