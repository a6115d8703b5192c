/*
 * Declares a contract over two kinds of records that share one model type, CpMemoModel: each kind
 * is listed by a type number string and has its own add, modify and delete.
 */
using EVMETOR.Middleware.Models.Pos;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Services.BaseData
{
    public interface ICpMemoService
    {
        /// <summary>
        /// 获取节点的做法
        /// </summary>
        /// <param name="typeNo"></param>
        /// <returns></returns>
        IList<CpMemoModel> GetMemos(string typeNo);

        /// <summary>
        /// 获取节点的菜
        /// </summary>
        /// <param name="typeNo"></param>
        /// <returns></returns>
        IList<CpMemoModel> GetCps(string typeNo);

        void AddMemo(CpMemoModel model);
        void ModifyMemo(CpMemoModel model);
        void DeleteMemo(CpMemoModel model);

        void AddCp(CpMemoModel model);
        void ModifyCp(CpMemoModel model);
        void DeleteCp(CpMemoModel model);
        /// <summary>
        /// Returns plain string codes for one dish number and a second string named nos.
        /// </summary>
        List<string> GetCpRecipeCode(string dishNo,string nos);
    }
}
