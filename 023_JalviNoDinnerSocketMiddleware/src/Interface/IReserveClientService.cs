using JALVINO.BCP;
using JalviNo.Dinner.SocketMiddleware.Model;
using System;
using System.Collections.Generic;

namespace JalviNo.Dinner.SocketMiddleware.Interface
{
    /// <summary>
    /// 预订接口
    /// </summary>
    public interface IReserveClientService : ISocketServiceBase
    {
        /// <summary>
        /// 获取预订状态列表
        /// </summary>
        /// <returns></returns>
        APIResult GetReserveStateList(DateTime begin);

        /// <summary>
        /// 返回预订时间列表和描述
        /// </summary>
        /// <param name="ReserveDateTime"></param>
        /// <returns></returns>
        APIResult GetShiBie(string ReserveDateTime);


        /// <summary>
        /// 获取餐桌类型
        /// </summary>
        /// <returns></returns>
        APIResult GetTableType();

        /// <summary>
        /// 提交预订信息
        /// </summary>
        /// <param name="tableInfo"></param>
        /// <returns></returns>
        APIResult SubmitReserve(ReserveTableInfo tableInfo);


        /// <summary>
        /// 修改预订信息
        /// </summary>
        /// <param name="tableInfo"></param>
        /// <returns></returns>
        APIResult UpdateReserve(ReserveTableInfo tableInfo);

        /// <summary>
        /// 获取预订状态
        /// </summary>
        /// <param name="ReserveId"></param>
        /// <returns></returns>
        APIResult GetReserveState(string ReserveId);

        /// <summary>
        /// Cancels a reservation by its id.
        /// </summary>
        APIResult CancelReserve(string ReserveId);

        /// <summary>
        /// Confirms dishes and memos against an existing reservation. This differs from
        /// IOrderClientService.Confirm, which takes JSON strings.
        /// </summary>
        APIResult Confirm(List<selrofen_u_tmp_orderdish> list, List<selrofen_u_orderdish_memo> memos, string ReserveId);

        /// <summary>
        /// Returns the order for a reservation.
        /// </summary>
        APIResult ReturnOrder(string ReserveId);

    }

}
