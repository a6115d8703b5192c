using EVMETOR.Middleware.Models.Pos;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Services.Pos
{
    /// <summary>
    /// 消费赠送与积分清零
    /// </summary>
    public interface IGiftExtendService
    {
        /// <summary>
        /// 获取消费赠送与积分清零数据
        /// </summary>
        /// <returns></returns>
        IList<GiftExtendModel> GetGiftExtend();

        /// <summary>
        /// 保存会员权益细分活动数据
        /// </summary>
        bool SaveGiftExtend(GiftExtendModel flow, CheckoutMasterModel checkMaster);

        /// <summary>
        /// 获取结账单数据
        /// </summary>
        /// <returns></returns>
        List<CheckoutMasterModel> GetCheckOut(string strType);
    }
}
