using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Entities.BaseData;
using EVMETOR.Food.Middleware.Entities.OperatingManagement;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.OperatingManagement;
using System.Collections.Generic;
using System.Data;

namespace EVMETOR.Food.Middleware.Business.OperatingManagement
{
    /// <summary>
    /// Service contract for controlling which materials each store downloads. Add and the delete
    /// methods take store lists, so one call can change several stores.
    /// </summary>
    public interface IMaterialDownloadService
    {
        /// <summary>
        /// 根据门店取得控制下载的物料
        /// </summary>
        /// <param name="branchno"></param>
        /// <returns></returns>
        IList<MaterialDownload> GetMaterialDownloadList(string branchno);

        /// <summary>
        /// 取得物料子类物料的映射
        /// </summary>
        /// <returns></returns>
        IList<Material> GetMaterialSubMap();

        /// <summary>
        /// 查询控制下载的物料
        /// </summary>
        /// <param name="requestParameter"></param>
        /// <returns></returns>
        IList<MaterialDownloadModel> GetAllList(WebRequestModel requestParameter);

        /// <summary>
        /// 门店控制下载物料编辑保存
        /// </summary>
        /// <param name="branchList"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel Add(List<string> branchList, List<MaterialDownload> list);

        /// <summary>
        /// 门店菜品清空
        /// </summary>
        /// <param name="branchList"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel DeleteAllDishDownloadPresents(List<string> branchList);

        /// <summary>
        /// 门店菜品删除
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel DeleteDishDownloadPresent(List<MaterialDownload> list);

        /// <summary>
        /// 修改明细下载控制有无变更状态
        /// </summary>
        /// <param name="chkflag"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel chkChange(string chkflag);

        /// <summary>
        /// 查询明细下载控制有无变更状态
        /// </summary>
        /// <returns></returns>
        WebResponseModel chkSelectChangeflag();

        /// <summary>
        /// 导入物料
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        WebResponseModel UploadExcelToMaterial(DataTable dt);

        /// <summary>
        /// Looks up one download-control row by store number and material number together, since a
        /// row is identified per store and per material.
        /// </summary>
        MaterialDownload GetDownloadByBranchnoAndMaterialno(string branchno, string materialno);


        /// <summary>
        /// Looks up material information by material number for the download-control screens.
        /// </summary>
        MaterialDownloadModel GetMaterialByNo(string materialno);

        /// <summary>
        /// Saves several download-control rows taken from one request in a single call.
        /// </summary>
        WebResponseModel BatchSave(WebRequestModel requestParameter);

        /// <summary>
        /// 复制控制下载物料
        /// </summary>
        /// <param name="list">门店编号集合</param>
        /// <param name="sourceBranchId">源机构id</param>
        /// <returns></returns>
        WebResponseModel CopyBranchMaterial(IList<string> list, string sourceBranchId);
    }
}
