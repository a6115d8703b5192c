/*
 * Declares a read of hand-in records for one operator id and a save of one record that returns
 * bool.
 */
using EVMETOR.Middleware.Models.Pos;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Services.Pos
{
    public interface IHandinService
    {
        /// <summary>
        /// 获取交款收款数据
        /// </summary>
        /// <returns></returns>
        IList<UHandinModel> GetHandIn(string strOperid);

        /// <summary>
        /// 保存交款收款数据
        /// </summary>
        bool SaveHandIn(UHandinModel flow);
    }
}
