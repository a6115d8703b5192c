/*
 * Declares the member point contract, covering point logs, gifts, point-to-money and point-to-dish
 * exchange, scores and per-type point settings. Many members exchange typed lists or Vip models
 * directly instead of the request envelope.
 */
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Vip;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.Vip
{
    public interface IVipMemberScoreService
    {
        object GetMemberPointLog(string memberno);
        IList<GiftModel> GetGift();
        WebResponseModel SaveGift(IList<GiftModel> listGift);
        WebResponseModel UpdateMemberPoint(WebRequestModel parameter);
        WebResponseModel SavePointToMoney(MemberStatusChangedModel model);
        WebResponseModel BulkSavePointToMoney(IList<BulkPointToCurModel> list);
        WebResponseModel SavePointExchangeRate(WebRequestModel parameter);
        IList<PointDishModel> GetPointDish();
        WebResponseModel SavePointToDish(IList<PointDishModel> listDish);
        object GetScoreData(WebRequestModel parameter);
        IList<BulkPointToCurModel> GetMembersData(WebRequestModel parameter);
        IList<VipMemberCalcModel> GetMemberScores();
        WebResponseModel SaveMemberPointSetting(VipMemberTypeModel model);
        VipMemberTypeModel GetMemberPointSetting(string typeno);
        /// <summary>
        /// Returns a nullable decimal, so a caller must handle null as well as zero.
        /// </summary>
        decimal? GetPoint(string memberNo);
        WebResponseModel SaveMultMemberPoint(List<VipMemberModel> Listmodel);
    }
}
