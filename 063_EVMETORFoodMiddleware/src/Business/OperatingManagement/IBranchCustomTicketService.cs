/*
 * Declares the branch receipt-template contract. Masters are looked up by Ft_no and typeno, and
 * details by Ft_no alone. Masters and details are written separately, and ResetBranchCustomTikect
 * is keyed only by Ft_no. Print-template configuration is saved from a model and read back by
 * branch_no, both through WebResponseModel.
 */
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.OperatingManagement;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.OperatingManagement
{
    public interface IBranchCustomTicketService
    {
        /// <summary>
        /// This lookup, the WithEmptyOption variant and GetBaseBranchTikectMaster all share the
        /// same Ft_no and typeno parameters and the same return type.
        /// </summary>
        IList<BranchCustomTicketMasterModel> GetBranchCustomTikectMaster(string Ft_no, string typeno);

        /// <summary>
        /// 获取小票模板下拉
        /// </summary>
        /// <param name="Ft_no"></param>
        /// <returns></returns>
        IList<BranchCustomTicketMasterModel> GetBranchCustomTikectMasterWithEmptyOption(string Ft_no, string typeno);

        IList<BranchCustomTicketMasterModel> GetBaseBranchTikectMaster(string Ft_no, string typeno);

        /// <summary>
        /// Details are fetched by Ft_no only. ModifyBranchCustomTikectDetail takes that Ft_no plus
        /// the whole detail list, so edits go back as a full set.
        /// </summary>
        IList<BranchCustomTicketDetailModel> GetBranchCustomTikectDetail(string Ft_no);

        WebResponseModel AddBranchCustomTikectMaster(BranchCustomTicketMasterModel model);

        WebResponseModel ModifyBranchCustomTikectMaster(BranchCustomTicketMasterModel model);

        WebResponseModel ModifyBranchCustomTikectDetail(string Ft_no, List<BranchCustomTicketDetailModel> details);

        /// <summary>
        /// Needs only Ft_no, with no model or detail list.
        /// </summary>
        WebResponseModel ResetBranchCustomTikect(string Ft_no);

        /// <summary>
        /// Takes no arguments and wraps its result in a WebResponseModel rather than returning a
        /// typed list.
        /// </summary>
        WebResponseModel GetPostPrintProjectData();

        /// <summary>
        /// 保存打印模板配置
        /// </summary>
        /// <returns></returns>
        WebResponseModel SaveBranchPrintTemplateConfigInfo(BranchPrintTemplateConfigModel model);
        /// <summary>
        /// 查询打印模板配置
        /// </summary>
        /// <returns></returns>
        WebResponseModel GetBranchPrintTemplateConfigInfo(string branch_no);
    }
}
