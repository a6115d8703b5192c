/*
 * Per-branch configuration for the SaoMa feature. It covers config and Teawatercharge settings,
 * dish pictures, supported pay methods, the server URL, model type, micro branch info and shelf
 * status. Writes return a WebResponseModel carrying their outcome. Reads return models, strings,
 * DataTables or a WebResponseModel. Several writes act on many branches at once through an array
 * or list of branch numbers.
 */
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.BaseData;
using EVMETOR.Food.Middleware.Models.SaoMa;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.SaoMa
{
    /// <summary>
    /// Reads come in two forms: a bare model or list, or a WebResponseModel wrapper. Callers must
    /// unwrap the second form themselves.
    /// </summary>
    public interface ISaoMaService
    {
        /// <summary>
        /// 获取门店扫码配置
        /// </summary>
        /// <returns></returns>
        WebResponseModel GetBranchSaoMaConfigList();

        /// <summary>
        /// The single-branch counterpart of GetTeawatercharges. It returns a WebResponseModel
        /// wrapper rather than a list of ScanCodeParamModel.
        /// </summary>
        WebResponseModel GetTeawatercharge(string branchNo);

        /// <summary>
        /// 获取门店茶位费
        /// </summary>
        /// <returns></returns>
        IList<ScanCodeParamModel> GetTeawatercharges();

        /// <summary>
        /// 获取门店扫码配置
        /// </summary>
        /// <returns></returns>
        ScanCodeParamModel GetBranchSaoMaConfig();

        /// <summary>
        /// 保存或修改门店扫码配置
        /// </summary>
        /// <param name="saoMaParam"></param>
        /// <param name="dishNoAndSpec"></param>
        /// <returns></returns>
        WebResponseModel SaveOrUpdateBranchSaoMaConfig(List<ScanCodeParamModel> saoMaParam, string dishNoAndSpec);
        /// <summary>
        /// Takes the target branches as an array, and takes isopenMicro as a string rather than a
        /// bool.
        /// </summary>
        WebResponseModel SaoMaMicroChange(string[] branchs, string isopenMicro);

        /// <summary>
        /// Acts on an array of branch numbers, like SaoMaMicroChange. No replacement values are
        /// passed in.
        /// </summary>
        WebResponseModel clearTeawatercharge(string[] branchs);

        /// <summary>
        /// 上传扫码点菜菜品图片
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        WebResponseModel UploadBranchSaoMaDishPic(SaoMaDishPic model);

        /// <summary>
        ///获取门店菜图上传表
        /// </summary>
        /// <returns></returns>
        System.Data.DataTable GetUploadDishPicList();
        /// <summary>
        ///保存门店支持的支付方式
        /// </summary>
        /// <returns></returns>
        WebResponseModel SavePayConfigDatas(IList<BranchInfoModel> modelList);

        /// <summary>
        /// 判断值标识是否可生成支付参数
        /// </summary>
        /// <param name="KeyId"></param>
        /// <returns></returns>
        int? ValidPayNo(string KeyId);

        /// <summary>
        /// 扫码点菜服务器地址
        /// </summary>
        /// <returns></returns>
        string GetSaoMaUrlInfo();

        /// <summary>
        /// Takes no input, so whatever it refreshes is chosen from state outside the call.
        /// </summary>
        WebResponseModel SaoMaoCashRefresh();
        /// <summary>
        /// Takes the URL as a plain string. GetSaoMaUrlInfo is the matching read.
        /// </summary>
        WebResponseModel SaveSaoUrl(string url);

        /// <summary>
        /// GetSaoMaModelChangeData and SaveSaoMaModelType pair a read with a write, and the model
        /// type is saved as a string.
        /// </summary>
        WebResponseModel GetSaoMaModelChangeData();
        WebResponseModel SaveSaoMaModelType(string modelType);

        /// <summary>
        /// Returns an int rather than a bool, so callers compare it against values that the
        /// implementation defines.
        /// </summary>
        int CheckMicroRetist();

        /// <summary>
        /// Refreshes pictures for a caller-supplied list of branch numbers.
        /// </summary>
        WebResponseModel RefreshSaoMaPic(List<string> branchNoList);

        /// <summary>
        /// Applies a string onShelvesStatus to a list of DishDownloadModel for one branch.
        /// </summary>
        WebResponseModel PutOnShelvesManagement(string branchNo, List<Models.OperatingManagement.DishDownloadModel> dishList, string onShelvesStatus);

        string GetPhoneRG();

        /// <summary>
        /// picPath is passed alongside the request, so the caller supplies where the picture goes.
        /// </summary>
        WebResponseModel SaveMicroBranchInfoSetting(WebRequestModel request, string picPath);

        /// <summary>
        /// Deleting a picture requires the branch, the picture name and its path all to be named
        /// explicitly.
        /// </summary>
        WebResponseModel DeleteMicroBranchPic(string branchNo, string picName, string picPath);

        /// <summary>
        /// SaoMaMicroWxShopPwd and GetSaoMaMicroWxShopPwd pair a write with a read. The write
        /// reports through a WebResponseModel, while the read returns a bare string.
        /// </summary>
        WebResponseModel SaoMaMicroWxShopPwd(string wxShopPwd);

        string GetSaoMaMicroWxShopPwd();

        WebResponseModel GetMicroBranchInfoPic(string branchNo);

        /// <summary>
        /// Returns a DataTable with no parameters, unlike the per-branch GetMicroBranchInfoPic.
        /// </summary>
        System.Data.DataTable GetMicroBranchInfoSettingSource();
        /// <summary>
        /// Takes an array of branches and two separate dish-and-spec strings.
        /// SaveOrUpdateBranchSaoMaConfig takes only one such string.
        /// </summary>
        WebResponseModel SaveOrUpdateBranchTeaFee(string[] branchArry, string dishNoAndSpec,string dishNoAndSpec2);
        /// <summary>
        /// Has the same signature as GetTeawatercharge, and callers choose between the two.
        /// </summary>
        WebResponseModel GetTeawaterchargeNew(string branchNo);
    }
}
