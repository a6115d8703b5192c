using System.Collections.Generic;
using System.Data.SqlClient;
namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.BaseData
{
    /// <summary>
    /// Memo assignments per dish.
    /// </summary>
    public interface ICpDishMemoService
    {
        /// <summary>
        /// 根据菜品获取备注
        /// </summary>
        /// <param name="dishNo"></param>
        /// <returns></returns>
        IList<Models.Pos.CpDishMemoModel> GetDataByDishNo(string dishNo);
      /// <summary>
      /// 添加菜品适配备注
      /// </summary>
      /// <param name="data"></param>
        void Add(IList<Models.Pos.CpDishMemoModel> data);
       /// <summary>
       /// 删除菜品备注
       /// </summary>
       /// <param name="model"></param>
        void Delete(Models.Pos.CpDishMemoModel model);
        /// <summary>
        /// 重载 保存所有的数据 先删除菜品 再添加菜品备注数据
        /// </summary>
        /// <param name="dishNo"></param>
        /// <param name="data"></param>
        void Save(string dishNo, IList<Models.Pos.CpDishMemoModel> data);

       
    }
    /// <summary>
    /// Memos and cooking methods share CpMemoModel and are told apart by which method is called.
    /// </summary>
    public interface ICpMemoService
    {

        /// <summary>
        /// 根据类别 获取对应的 备注对象
        /// </summary>
        /// <param name="typeNo"></param>
        /// <returns></returns>
        IList<Models.Pos.CpMemoModel> GetMemos(string typeNo);
        /// <summary>
        /// 根据类别 获取对应的 做法对象
        /// </summary>
        /// <param name="typeNo"></param>
        /// <returns></returns>
        IList<Models.Pos.CpMemoModel> GetCps(string typeNo);


        /// <summary>
        /// 新增备注
        /// </summary>
        /// <param name="model"></param>
        void AddMemo(Models.Pos.CpMemoModel model);
        /// <summary>
        /// 修改备注
        /// </summary>
        /// <param name="model"></param>
        void ModifyMemo(Models.Pos.CpMemoModel model);
        /// <summary>
        /// 删除备注
        /// </summary>
        /// <param name="model"></param>
        void DeleteMemo(Models.Pos.CpMemoModel model);

        /// <summary>
        /// 新增做法
        /// </summary>
        /// <param name="model"></param>
        void AddCp(Models.Pos.CpMemoModel model);
        /// <summary>
        /// 修改做法
        /// </summary>
        /// <param name="model"></param>
        void ModifyCp(Models.Pos.CpMemoModel model);
        /// <summary>
        /// 删除做法
        /// </summary>
        /// <param name="model"></param> 
        void DeleteCp(Models.Pos.CpMemoModel model);
    }
    /// <summary>
    /// Memo and method categories also share one model type.
    /// </summary>
    public interface ICpMemoTypeService
    {
        /// <summary>
        /// 获取菜谱类别对象
        /// </summary>
        /// <returns></returns>
        IList<Models.Pos.CpMemoTypeModel> GetCpMemoTypes();

        /// <summary>
        /// 新增备注类别
        /// </summary>
        /// <param name="typeModel"></param>
        void AddMemoType(Models.Pos.CpMemoTypeModel typeModel);
        /// <summary>
        /// 修改备注类别
        /// </summary>
        /// <param name="typeModel"></param>
        void ModifyMemoType(Models.Pos.CpMemoTypeModel typeModel);
        /// <summary>
        /// 删除备注类别
        /// </summary>
        /// <param name="typeModel"></param>
        void DeleteMemoType(Models.Pos.CpMemoTypeModel typeModel);
        /// <summary>
        /// 新建做法类别
        /// </summary>
        /// <param name="typeModel"></param>
        void AddCpType(Models.Pos.CpMemoTypeModel typeModel);
        /// <summary>
        /// 修改做法类别
        /// </summary>
        /// <param name="typeModel"></param>
        void ModifyCpType(Models.Pos.CpMemoTypeModel typeModel);
        /// <summary>
        /// 删除做法类别
        /// </summary>
        /// <param name="typeModel"></param>
        void DeleteCpType(Models.Pos.CpMemoTypeModel typeModel);
    }
}
