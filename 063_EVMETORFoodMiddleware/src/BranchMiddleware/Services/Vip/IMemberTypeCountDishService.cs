/*
 * Contract returning the count-dish records for one member type, which is passed by its type name.
 */
using System.Collections.Generic;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Vip
{
   public interface IMemberTypeCountDishService
    {
      /// <summary>
      /// 
      /// </summary>
      /// <param name="strType"> 传进会员卡对应的类别名字</param>
      /// <returns></returns>
      List<MemberTypeCountDishModel> GetMemberTypeCountdish(string strType);
    }
}
