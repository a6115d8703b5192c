using EVMETOR.Core.Data;
using System.Collections.Generic;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Vip.MemberHang;


namespace EVMETOR.Food.Middleware.Business.Vip
{
    /// <summary>
    /// 会员挂账接口.
    /// </summary>
    public interface IMemberHangService
    {
        #region 会员挂账款项类型

        /// <summary>
        /// Returns only the type numbers, not whole models; callers can use them to check for
        /// duplicates, for example before ImportGZType.
        /// </summary>
        List<string> GetAllMemberHangTypeNo();

        /// <summary>
        /// 获取会员挂账款项列表.
        /// </summary>
        /// <param name="request">接收参数.</param>
        /// <returns>返回列表.</returns>
        IList<MemberHangTypeModel> GetMemberHangTypeList(bool iSTreeLoad = false);

        /// <summary>
        /// 添加会员挂账款项.
        /// </summary>
        /// <param name="request">接收参数.</param>
        /// <returns>返回结果.</returns>
        [Log]
        WebResponseModel AddMemberHangType(MemberHangTypeModel model);

        /// <summary>
        /// 修改会员挂账款项.
        /// </summary>
        /// <param name="request">接收参数.</param>
        /// <returns>返回结果.</returns>
        [Log]
        WebResponseModel ModifyMemberHangType(MemberHangTypeModel model);

        /// <summary>
        /// 删除会员挂账款项.
        /// </summary>
        /// <param name="request">接收参数.</param>
        /// <returns>返回结果.</returns>
        [Log]
        WebResponseModel DeleteMemberHangType(MemberHangTypeModel model);

        #endregion

        /// <summary>
        /// 会员挂账编辑页面 会员表格数据
        /// </summary>
        IList<MemberHangModel> GetMemberHangList();


        /// <summary>
        /// 获取当前账号类别
        /// </summary>
        /// <param name="memberNo"></param>
        MemberHangModel GetHangMember(string memberNo);


        /// <summary>
        /// 添加会员挂账记录.
        /// </summary>
        /// <param name="request">接收参数.</param>
        /// <returns>返回结果.</returns>
        [Log]
        WebResponseModel AddMemberHang(MemberHangModel model);

        /// <summary>
        /// 修改会员挂账记录.
        /// </summary>
        /// <param name="request">接收参数.</param>
        /// <returns>返回结果.</returns>
        [Log]
        WebResponseModel ModifyMemberHang(MemberHangModel model);

        /// <summary>
        /// 删除会员挂账记录.
        /// </summary> 
        /// <param name="request">接收参数.</param>
        /// <returns>返回结果.</returns>
        [Log]
        WebResponseModel DeleteMemberHang(MemberHangModel model);

        /// <summary>
        /// 验证会员挂账状态，返回信息.
        /// </summary>
        WebResponseModel MemberCheckValid(string memberNo);

        /// <summary>
        /// 公共打印.
        /// </summary>
        WebResponseModel GetprintData();

        /// <summary>
        /// 会员账户款项类型导入功能
        /// </summary>
        /// <param name="request">接收参数.</param>
        /// <returns>返回结果.</returns>
        WebResponseModel ImportGZType(List<MemberHangTypeModel> modelList);

        /// <summary>
        /// 会员挂账导入功能
        /// </summary>
        /// <param name="request">接收参数.</param>
        /// <returns>返回结果.</returns>
        WebResponseModel ImportGZ(List<MemberHangModel> modelList);
    }
}
