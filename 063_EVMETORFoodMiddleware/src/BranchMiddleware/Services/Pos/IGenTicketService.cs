using System.Collections.Generic;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Pos
{
    /// <summary>
    /// Contract for e-tickets: number ranges per branch, saving collected tickets, existence checks
    /// and validation.
    /// </summary>
    public interface IGenTicketService
    { 
        /// <summary>
        /// 获取当前门店可以使用的所有电子卡券的所有号段
        /// </summary>
        /// <param name="branchNo">门店编号</param>
        /// <returns></returns>
        IList<GenTicketModel> GetAll(string branchNo);
        /// <summary>
        /// 保存线下微信卡券
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool Update(GenTicketModel model);

        /// <summary>
        /// 保存回收的电子优惠券信息
        /// </summary>
        /// <param name="model"></param>
        bool Save(CollectTicketModel model);

        /// <summary>
        /// 判断卡券是否存在
        /// </summary>
        /// <param name="preStr"></param>
        /// <param name="No"></param>
        /// <param name="branchno"></param>
        /// <param name="ticketno"></param>
        /// <returns></returns>
        bool Exist(string preStr, string No, string branchno,string ticketno);
        /// <summary>
        /// Existence check for tickets, taking the same arguments as Exist; the implementation
        /// decides how random ticket numbers are handled.
        /// </summary>
        bool ExistRandom(string preStr, string No, string branchno, string ticketno);


        /// <summary>
        /// 验证劵号
        /// </summary>
        /// <param name="no"></param>
        /// <returns></returns>
        bool CheckTicketNo(string no);
        /// <summary>
        /// 验证券张数
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        bool CheckTicketNum(int num);
        /// <summary>
        /// 校验电子卡券
        /// </summary>
        /// <param name="ch_genticketno"></param>
        /// <param name="as_ticketno"></param>
        /// <param name="ai_num"></param>
        /// <param name="ch_branchno"></param>
        /// <param name="status"></param>
        /// <param name="errMsg"></param>
        void CheckTicket(string ch_genticketno, string as_ticketno, int ai_num, string ch_branchno, ref string status, ref string errMsg);
        /// <summary>
        /// Returns the tickets at the branch that are usable, as opposed to GetAll, which returns
        /// every number range.
        /// </summary>
        IList<GenTicketModel> GetAllCanUse(string branchNo);
        
        /// <summary>
        /// 查询卡券类型（MP后台打印接口使用）
        /// </summary>
        /// <returns></returns>
        object GetTicketTypeData();
    }
}
