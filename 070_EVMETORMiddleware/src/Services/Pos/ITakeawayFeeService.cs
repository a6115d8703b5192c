/*
 * Single-method contract that returns TakeawayFeeModel entries as an IList, with no parameter to
 * filter them.
 */
using System.Collections.Generic;
using EVMETOR.Middleware.Models.Pos;

namespace EVMETOR.Middleware.Services.Pos
{
    /// <summary>
    /// 配送费接口
    /// </summary>
    public interface ITakeawayFeeService
    {
        IList<TakeawayFeeModel> GetList();
    }
}
