using System.Collections.Generic;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos;
namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Pos
{
    /// <summary>
    /// Contract for gift extend records; saving also needs the related checkout master.
    /// </summary>
    public interface IGiftExtendService
    {
        /// <summary>
        /// 获取流水记录
        /// </summary>
        /// <returns></returns>
        IList<GiftExtendModel> GetGiftExtend();

        /// <summary>
        /// 保存记录
        /// </summary>
        /// <returns></returns>
        bool SaveGiftExtend(GiftExtendModel flow, CheckoutMasterModel checkMaster);

        /// <summary>
        /// 传入财咪输入类别获取
        /// </summary>
        /// <param name="strType">false : 获取赠送    true : ~</param>
        /// <returns></returns>
        List<CheckoutMasterModel> GetCheckOut(string strType);
    }
}
