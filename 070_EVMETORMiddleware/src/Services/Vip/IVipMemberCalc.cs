/*
 * Declares member calculation lookups: member record queries by filter, point ratio and dish count
 * settings keyed by member type, dish spec lookups by main dish number, dish ticket use and flow
 * ID updates, point queries, and ticket lists for an order. Settings are fetched by member type,
 * while the ticket methods take a chosen ticket list plus bill, pay, branch and operator numbers.
 */
using System;
using System.ServiceModel;
using System.Collections.Generic;
using System.Security.Cryptography;
using EVMETOR.Core;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Entities.Vip;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using System.Transactions;

namespace EVMETOR.Middleware.Services.Vip
{
    public interface IVipMemberCalc
    {
        /// <summary>
        /// 根据此条查询获取会员档案数据
        /// </summary>
        /// <param name="filter">会员编号## or 会员卡ID##</param>
        /// <returns>会员档案信息</returns>
        IList<VipMemberCalcModel> GetAllMemberCalc(String filter);
        /// <summary>
        /// Takes both a filter and a member number and returns one model rather than a list.
        /// </summary>
        VipMemberCalcModel GetPlusMemberCalc(string filter, string memberNO);
        /// <summary>
        /// 根据会员类型检查会员可享受的营销菜品计算积分比例
        /// </summary>
        /// <param name="memberType"></param>
        /// <returns></returns>
        IList<DishSeriesPointCalcModel> GetDishSeriesPointCalcByMemberType(string memberType);
        /// <summary>
        /// Has the same member type input and result type as the method above, but is a separate
        /// entry point.
        /// </summary>
        IList<DishSeriesPointCalcModel> GetDishSeriesPointCalcByMemberTypePlus(string memberType);
        /// <summary>
        /// 根据会员类型检查会员可享受的营销菜品优惠(数量)
        /// </summary>
        /// <param name="memberNo"></param>
        /// <returns></returns>
        IList<VipMemberDishCountModel> GetDishesCountSettingByMemberType(string memberTypeNo);
        /// <summary>
        /// 根据主菜编码，获取所有相关套餐信息
        /// </summary>
        /// <param name="dishNo"></param>
        /// <returns></returns>
        IList<DishSpecModel> GetDishSpecBydishNo(string dishNo);
        /// <summary>
        /// UseDishTickets and UpdateDishTicketsFlowID share one parameter list, so the same
        /// selected tickets and the same bill, pay, branch and operator values can be passed to
        /// both.
        /// </summary>
        bool UseDishTickets(List<VipDishTicketModel> selectTicketlist, string billno, string payNo, string branchNo, string operatorId);

        //获取积分
        object Getpoint(string Branchno, string Memberno, string Payno);
        /// <summary>
        /// 獲取單筆會員積分
        /// </summary>
        /// <param name="billNo"></param>
        /// <param name="payNo"></param>
        /// <param name="branchNo"></param>
        /// <param name="memberNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        decimal GetSingleIntegral(string branchNo, string memberNo, string payNo, string state);
        bool UpdateDishTicketsFlowID(List<VipDishTicketModel> selectTicketlist, string billno, string payNo, string branchNo, string operatorId);

        /// <summary>
        /// 客户可用的电子券(按本单菜品及应收金额)
        /// </summary>
        IList<VipMemberTicketModel> GetTicketList(string customerNo, List<OrderDishModel> orderDishes, decimal due);

        /// <summary>
        /// 客户的全部菜品券
        /// </summary>
        List<VipDishTicketModel> GetAllVipDishTicket(string customerNo);

        /// <summary>
        /// 本单菜品(JSON)中可用菜品券的菜品,VipDishTicket为所用的券
        /// </summary>
        List<OrderDishModel> GetAllVipDishTicketOfDishes(string orderDishesJson, List<VipDishTicketModel> tickets);
    }
}
