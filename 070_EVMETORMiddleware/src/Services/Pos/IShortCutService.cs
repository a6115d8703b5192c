using System.Collections.Generic;
using EVMETOR.Middleware.Models.Pos;

namespace EVMETOR.Middleware.Services.Pos
{
    /// <summary>
    /// 会员操作快捷键的服务接口
    /// </summary>
    public interface IShortCutService
    {
        /// <summary>
        /// Checks whether a shortcut key already exists for the given id, key, and type, so that
        /// duplicate keys are caught before Update is called.
        /// </summary>
        bool Exists(string id, string key, string type);

        /// <summary>
        /// 更新快捷键
        /// </summary>
        /// <param name="model">快捷键模型</param>
        /// <returns>更新结果</returns>
        bool Update(ShortCutModel model);

        /// <summary>
        /// 取得全部快捷键
        /// </summary>
        /// <returns></returns>
        IList<ShortCutModel> GetAll();

        /// <summary>
        /// 获取指定区域下的快递方式列表
        /// </summary>
        /// <param name="type">快捷键类型（member:会员操作区域，deposit:储值折扣操作区域）</param>
        /// <returns>快捷键集合</returns>
        IList<ShortCutModel> GetShutCut(string type);
    }
}
