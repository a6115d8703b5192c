using System.Collections.Generic;
using EVMETOR.Food.Middleware.BranchMiddleware.Entities.BaseData;
using EVMETOR.Food.Middleware.BranchMiddleware.Models;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos;
using System.Web;
namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.BaseData
{
    /// <summary>
    /// Contract for dish master data. Many list methods default filterStop to true, so stopped dish
    /// practices are left out unless a caller passes false.
    /// </summary>
    public interface IDishService
    {
        /// <summary>
        /// 自动定时更新菜品做法、套餐、组价
        /// </summary>
        void UpdateDishPrice();

        /// <summary>
        /// 获取所有菜品（菜品加规格）
        /// </summary>
        /// <param name="filterStop">是否过滤掉已停用的菜品做法</param>
        /// <returns></returns>
        IList<DishModel> GetAllDishesAndSpecs(bool filterStop = true);

        /// <summary>
        /// 获取所有菜品
        /// </summary>
        /// <param name="allSpecs">是否获取菜品的所有规格，true：获取所有菜品的所有规格（菜品及菜品的做法），false：只获取菜品</param>   
        /// <param name="filterStop">是否过滤掉已停用的菜品做法</param>
        /// <returns></returns>
        IList<DishModel> GetAllDishes(bool allSpecs = false,bool filterStop=true);

        /// <summary>
        /// 根据指定食材编号，通过“菜品替代品”机制，获取能替代该食材的所有菜品
        /// </summary>
        /// <param name="MaterialNo"></param>
        /// <param name="allSpecs"></param>
        /// <param name="filterStop"></param>
        /// <returns></returns>
        IList<DishModel> GetMaterialAllDishes(string MaterialNo, bool allSpecs = false, bool filterStop = true);

        /// <summary>
        /// 判断菜品是否为实价菜
        /// </summary>
        /// <param name="dishNo"></param>
        /// <returns></returns>
        bool CheckDishIsRealPrice(string dishNo);

        /// <summary>
        /// 根据账单编号获取账单已点菜品（账单+暂存）
        /// </summary>
        /// <param name="billNo"></param>
        /// <returns></returns>
        IList<OrderDishModel> GetOrderDishByBillNo(string billNo);
        /// <summary>
        /// 根据外卖订单列表 获取账单已点菜品（账单+暂存）
        /// </summary>
        /// <param name="togoList"></param>
        /// <returns></returns>
        IList<OrderDishModel> GetOrderDishByListTogo(IList<UTogoModel> togoList);
       


        /// <summary>
        /// 获取菜品系列
        /// </summary>
        /// <returns></returns>
        IList<DishSeriesModel> GetDishSeries();
        /// <summary>
        /// 新菜单界面获取菜品系列
        /// </summary>
        /// <returns></returns>
        IList<DishSeriesModel> NewGetDishSeries();
        /// <summary>
        /// 获取菜品类别
        /// </summary>
        /// <returns></returns>
        IList<DishType> GetDishTypes();

        /// <summary>
        /// 查询菜品
        /// </summary>
        /// <param name="seriesNo">菜品系列</param>
        /// <param name="typeNo">菜品类别</param>
        /// <param name="condiction">菜品条件</param>
        /// <param name="branchNo">只能点的菜</param>
        /// <returns></returns>
        IList<DishModel> QueryDish(string seriesNo, string typeNo, string condiction, string branchNo);

        /// <summary>
        /// 查询菜品相关食材明细
        /// </summary>
        /// <param name="dishNo">菜品编号</param>
        /// <param name="branchNo">门店编号</param>
        /// <param name="dishSpec">菜名规格</param>
        /// <returns></returns>
        List<MaterialModel> GetMaterialModelByNo(string dishNo, string branchNo, string dishSpec = "");

        /// <summary>
        /// 查询菜品已打印情况
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        Dictionary<string, Dictionary<string, string>> GetPrintState(string branchNo);

        /// <summary>
        /// 获取最常用菜品的前20个(通过订单表统计而得)
        /// </summary>
        /// <returns></returns>
        List<string> GetHotDish(int cnt = 20);

        /// <summary>
        /// 查询必点菜列表
        /// </summary>
        /// <param name="branchNo">门店编号</param>
        /// <returns></returns>
        List<Dish> GetWct3MustDishList(string branchNo);

        /// <summary>
        /// 查询外卖必点菜列表
        /// </summary>
        /// <param name="branchNo">门店编号</param>
        /// <returns></returns>
        List<Dish> GetWct3WmMustDishList(string branchNo);

        /// <summary>
        /// 获取PM
        /// </summary>
        /// <param name="franchiseesNo"></param>
        /// <returns></returns>
        PlusMemberTypeModel GetPMReference(string franchiseesNo);

        /// <summary>
        /// 获取折扣PM
        /// </summary>
        /// <param name="ProjectNO"></param>
        /// <returns></returns>
        IList<PlusMemberTypeModel> GetPMDisProject(string ProjectNO);

        /// <summary>
        /// 获取特价PM
        /// </summary>
        /// <param name="ProjectNO"></param>
        /// <returns></returns>
        IList<PlusMemberTypeModel> GetPMSpeProject(string ProjectNO);

        /// <summary>
        /// 小程序点单布局设置项：WCT3点单菜品标签展示类型 1.根据可用生效时间 2.只显示“新菜上市”标签
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        string GetWct3CanDianType(string branchNo);

        /// <summary>
        /// 系统参数：WCT3WM点单菜品标签展示类型 1.根据可用生效时间 2.只显示“新菜上市”标签
        /// </summary>
        /// <param name="branchNo"></param>
        string GetWct3WMCanDianType(string branchNo);

        /// <summary>
        /// 根据订单号获取账单已点菜品（账单+暂存）
        /// </summary>
        /// <param name="payno"></param>
        /// <returns></returns>
        IList<OrderDishModel> GetOrderDishByPayno(string payno);
        /// <summary>
        /// 保存内部平台菜品图片URL
        /// </summary>
        /// <param name="uploadDishImgList"></param>
        /// <returns></returns>
        bool SaveMSDishPicUrl(List<UploadImgResultModel> uploadDishImgList);
        /// <summary>
        /// 获取内部平台菜品图片信息
        /// </summary>
        /// <returns></returns>
        IList<UploadImgResultModel> GetMSDishPicInfo();

        /// <summary>
        /// Clears the internal platform dish picture records that SaveMSDishPicUrl writes and
        /// GetMSDishPicInfo reads back.
        /// </summary>
        bool DeleteMSDishPicInfo();

        /// <summary>
        /// Looks up a single dish by its dish number; the name is kept as spelled because callers
        /// bind to it.
        /// </summary>
        DishModel GetSigleDish(string dishno);
    }
}
