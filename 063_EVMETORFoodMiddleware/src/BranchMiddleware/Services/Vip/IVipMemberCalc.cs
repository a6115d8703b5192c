/*
 * Declares the VIP calculation contract. It reads member discount data, point-multiplier settings
 * by member type, free-dish counts, dish specs, and points for one payment. It also marks dish
 * tickets as used or converts them against a bill and payment. Every input is a plain string key
 * or a ticket list, and results come back as model lists, single models, bool flags, a decimal, or
 * an untyped object.
 */
using EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Vip
{
    public interface IVipMemberCalc
    {
        //1、用于客用精灵
        // 获取折扣加成信息
        IList<VipMemberCalcModel> GetAllMemberCalc(string filter);

        /// <summary>
        /// Unlike GetAllMemberCalc, this takes a member number as well as the filter and returns
        /// one model instead of a list.
        /// </summary>
        VipMemberCalcModel GetPlusMemberCalc(string filter, string memberNO);

        //2、用于客用精灵
        //通过积分加倍
        //根据会员类型获取积分增加设置
        IList<DishSeriesPointCalcModel> GetDishSeriesPointCalcByMemberType(string memberType);

        IList<DishSeriesPointCalcModel> GetDishSeriesPointCalcByMemberTypePlus(string memberType);

        //3、获取会员菜品赠送数量
        //根据会员类型获取会员菜品赠送信息
        IList<VipMemberDishCountModel> GetDishesCountSettingByMemberType(string memberTypeNo);

        //4、获取会员多规格菜品总价和积分
        IList<DishSpecModel> GetDishSpecBydishNo(string dishNo);

        //5、标记已经使用的优惠券
        bool UseDishTickets(List<VipDishTicketModel> selectTicketlist, string billno, string payNo, string branchNo, string operatorId);

        /// <summary>
        /// Returns object, so the runtime type of the point data is not fixed here and callers must
        /// cast it.
        /// </summary>
        object Getpoint(string Branchno, string Memberno, string Payno);

        decimal GetSingleIntegral(string branchNo, string memberNo, string payNo, string state);

        //6、同个菜品做优惠券和不做优惠券的卷与卷之间的转换
        bool UpdateDishTicketsFlowID(List<VipDishTicketModel> selectTicketlist, string billno, string payNo, string branchNo, string operatorId);
    }
}
