/*
 * Declares POP report queries. Three take no parameters and one takes a single item, and all four
 * return untyped objects; the branch lookup returns base_t_branch_info rows.
 */
using System.Collections.Generic;
using SCM.MiddleWare.Models.Pop;

namespace SCM.MiddleWare.ProvideServices.Pop
{
    public interface IPopService
    {
        /// <summary>
        /// Callers must know the runtime type before they can use the object result.
        /// </summary>
        object GetProductSaleData();

        object GetStoreSaleData();

        object GetVipMemberData();

        /// <summary>
        /// 获取门店信息
        /// </summary>
        /// <param name="oper_type">操作类型</param>
        /// <param name="branch_no">门店编码</param>
        /// <returns></returns>
        IList<base_t_branch_info> GetBranchList(string oper_type, string branch_no);

        /// <summary>
        /// 获取单品销售
        /// </summary>
        /// <returns></returns>
        object GetItemSaleInfoData(string postItemno, string postType, string postBrandno);
    }
}
