using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models.BaseData;
using System.Collections.Generic;
using EVMETOR.Food.Middleware.Models;

namespace EVMETOR.Food.Middleware.Business.BaseData
{
    /// <summary>
    /// 发券
    /// </summary>
    public interface IGenTicketService
    {
        /// <summary>
        /// 查询发券基本信息
        /// </summary>
        /// <returns></returns>
        IList<GenTicketModel> FindGenTicket(WebRequestModel parameter);
        /// <summary>
        /// 关联查候补券信息
        /// </summary>
        /// <param name="genticketNo"></param>
        /// <returns></returns>
        IList<GenTicketUseModel> GetGenTicketUseByGenTicketNo(string genticketNo);

        /// <summary>
        /// 根据序列号查候补券信息
        /// </summary>
        /// <param name="genticketNo"></param>
        /// <returns></returns>
        GenTicketModel GetGenTicketByGenTicketNo(string genticketNo);

        /// <summary>
        /// 根据序列号查券号列表
        /// </summary>
        /// <param name="genticketNo"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        GenTicketAddtionModel GetGenTicketAddtionByGenTicketNo(string genticketNo,int id);

        /// <summary>
        /// 新增发券基本信息
        /// </summary>
        /// <returns></returns>
        [Log]
        WebResponseModel Add(GenTicketModel model);
        /// <summary>
        /// 新增发券添加基本信息
        /// </summary>
        /// <returns></returns>
        [Log]
        WebResponseModel AddAddtion(GenTicketAddtionModel model);
        /// <summary>
        /// 拷贝发券基本信息
        /// </summary>
        /// <returns></returns>
        [Log]
        WebResponseModel Copy(GenTicketModel model, string branch);
        /// <summary>
        /// 更新发券基本信息
        /// </summary>
        /// <returns></returns>
        [Log]
        WebResponseModel Update(GenTicketModel model);
        /// <summary>
        /// 更新发券添加基本信息
        /// </summary>
        /// <returns></returns>
        [Log]
        WebResponseModel UpdateAddtion(GenTicketAddtionModel model);
        /// <summary>
        /// 删除发券基本信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel Delete(GenTicketModel model);

        /// <summary>
        /// 审核发券基本信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel Audit(GenTicketModel model);

        /// <summary>
        /// 审核发券添加基本信息
        /// </summary>
        /// <returns></returns>
        [Log]
        WebResponseModel AuditAddtion(GenTicketAddtionModel model);

        /// <summary>
        /// 作废发券基本信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel Invalid(GenTicketModel model);

        /// <summary>
        /// 作废发券添加基本信息
        /// </summary>
        /// <returns></returns>
        [Log]
        WebResponseModel InvalidAddtion(GenTicketAddtionModel model);

        /// <summary>
        /// 获取票券方式
        /// </summary>
        /// <returns></returns>
        object GetTicketTypeData();

        /// <summary>
        /// 设置票券方式
        /// </summary>
        /// <returns></returns>
        [Log]
        WebResponseModel SetTicketType(WebRequestModel request);

        /// <summary>
        ///  获取票券方式
        /// </summary>
        /// <returns></returns>
        string GetAutoTicketType();

        /// <summary>
        /// 检查是否已经存在此范围的券
        /// </summary>
        /// <param name="prefixcode"> 前缀</param>
        /// <param name="Snum">开始</param>
        /// <param name="Enum">结束</param>
        /// <returns></returns>
        bool CheckTicketExists(string prefixcode, int Snum, int Enum);

        /// <summary>
        /// 回写发券基本信息完成状态
        /// </summary>
        /// <returns></returns>
        bool UpdateVoucherStatus(string overFlag, string genticketno);

        /// <summary>
        /// 查询门店基本信息
        /// </summary>
        /// <returns></returns>
        System.Data.DataTable GetBranchInfoByOperId();
    }
}
