using EVMETOR.Middleware.Entities.BaseData;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Services.BaseData
{
    /// <summary>
    /// 菜品相关
    /// </summary>
    public interface IDishService
    {

        #region 接口类（兼容已有数据）
        
        /// <summary>
        /// 根据日期更新产品信息
        /// </summary>
        void UpdateDishPrice();

        #endregion
        /// <summary>
        /// 读已售或未过期菜品信息
        /// </summary>
        /// <returns></returns>
        IList<DishModel> GetAllDishesAndSpecs(bool filterStop = true);
        /// <summary>
        /// 取得所有菜品
        /// </summary>
        /// <returns></returns>
        IList<DishModel> GetAllDishes(bool allSpecs = false, bool filterStop = true);

        /// <summary>
        /// 取得原材料做法可以对应的菜品
        /// </summary>
        /// <returns></returns>
       IList<DishModel> GetMaterialAllDishes(string MaterialNo,bool allSpecs = false, bool filterStop = true);
        
        /// <summary>
        /// 检查单品菜是否做过实价菜
        /// </summary>
        /// <param name="dishNo"></param>
        /// <returns></returns>
        bool CheckDishIsRealPrice(string dishNo);

        /// <summary>
        /// 根据账单号（桌号）获得菜品列表
        /// </summary>
        /// <param name="billNo"></param>
        /// <returns></returns>
        IList<OrderDishModel> GetOrderDishByBillNo(string billNo);

        /// <summary>
        /// Builds order dish rows from a list of togo models rather than from one bill number.
        /// </summary>
        IList<OrderDishModel> GetOrderDishByListTogo(IList<UTogoModel> togoList);

        /// <summary>
        /// 获得类别列表
        /// </summary>
        /// <returns></returns>
        IList<DishSeriesModel> GetDishSeries();

        /// <summary>
        /// 原始方法（仅移动端APP调用）
        /// 获得菜品类别节点信息
        /// </summary>
        IList<DishSeriesModel> NewGetDishSeries();

        /// <summary>
        /// 获得类别列表
        /// </summary>
        /// <returns></returns>
        IList<DishType> GetDishTypes();

        /// <summary>
        /// 根据条件查询菜品信息
        /// </summary>
        /// <param name="seriesNo">类别编号</param>
        /// <param name="typeNo">分类编号</param>
        /// <param name="condiction">菜名或者编号或者助记码</param>
        /// <param name="branchNo">分店编号</param>
        /// <returns>菜品列表</returns>
        IList<DishModel> QueryDish(string seriesNo, string typeNo, string condiction, string branchNo);
        /// <summary>
        /// Returns the materials used by one dish at one branch; dishSpec defaults to an empty
        /// string.
        /// </summary>
        List<MaterialModel> GetMaterialModelByNo(string dishNo, string branchNo, string dishSpec = "");

        /// <summary>
        /// 获取直到需要打印的信息
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        Dictionary<string, Dictionary<string, string>> GetPrintState(string branchNo);
        /// <summary>
        /// 获取当月的热销单品
        /// </summary>
        /// <param name="cnt"></param>
        /// <returns></returns>
        List<string> GetHotDish(int cnt=20);
        /// <summary>
        /// 获取必选菜列表(wct3产品调用)
        /// </summary>
        /// <param name="branchNo">门店编号</param>
        /// <returns></returns>
        List<Dish> GetWct3MustDishList(string branchNo);

        /// <summary>
        /// 获取必选菜列表(WM和屯屯产品调用，由于3.0分单，屯屯有挂账，故WM和屯屯产品必选菜调用起点统一，否则WM必选菜需要在挂账金额里算，屯屯必选菜就不需要算)
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        List<Dish> GetWct3WmMustDishList(string branchNo);

        /// <summary>
        /// 获取持久会员的配置方式
        /// </summary>
        /// <param name="franchiseesNo"></param>
        /// <returns></returns>
        PlusMemberTypeModel GetPMReference(string franchiseesNo);
        /// <summary>
        /// 获取持久会员第一个激活的描述性项目
        /// </summary>
        /// <param name="ProjectNO"></param>
        /// <returns></returns>
        IList<PlusMemberTypeModel> GetPMDisProject(string ProjectNO);
        /// <summary>
        /// 获取持久会员第一个激活的指定菜品项目
        /// </summary>
        /// <param name="ProjectNO"></param>
        /// <returns></returns>
        IList<PlusMemberTypeModel> GetPMSpeProject(string ProjectNO);

        /// <summary>
        /// 获取门店的餐饮类型
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        string GetWct3CanDianType(string branchNo);

        /// <summary>
        /// 获取门店的餐饮类型
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        string GetWct3WMCanDianType(string branchNo);
        /// <summary>
        /// Looks up ordered dishes by payment number, as opposed to GetOrderDishByBillNo.
        /// </summary>
        IList<OrderDishModel> GetOrderDishByPayno(string payno);
        /// <summary>
        /// 保存微信点餐菜品图片信息
        /// </summary>
        /// <param name="uploadDishImgList"></param>
        /// <returns></returns>
        bool SaveMSDishPicUrl(List<UploadImgResultModel> uploadDishImgList);
        /// <summary>
        /// 保存客显大屏logo图片信息
        /// </summary>
        /// <param name="uploadLogo"></param>
        /// <returns></returns>
        bool SavePadLogoUrl(UploadImgResultModel uploadLogo);

        /// <summary>
        /// Returns a single logo record, to match SavePadLogoUrl, which also takes one.
        /// </summary>
        UploadImgResultModel GetPadLogoInfo();
        /// <summary>
        /// 获取微信点餐菜品图片
        /// </summary>
        /// <returns></returns>
        IList<UploadImgResultModel> GetMSDishPicInfo();
        /// <summary>
        /// Takes no arguments and returns a bool, so it acts on all stored dish picture records at
        /// once.
        /// </summary>
        bool DeleteMSDishPicInfo();
        /// <summary>
        /// 获取单品缩略信息
        /// </summary>
        DishModel GetSigleDish(string dishno);
        /// <summary>
        /// 获得菜做法编码
        /// </summary>
        /// <param name="dishNo"></param>
        /// <param name="spec"></param>
        /// <param name="dishNoRecipeCode">返回菜基础编码</param>
        /// <param name="specRecipeCode">返回做法基础编码</param>
        /// <returns>菜做法编码</returns>
        string GetDishRecipeCode(string dishNo, string spec, out string dishNoRecipeCode, out string specRecipeCode);
    }
}
