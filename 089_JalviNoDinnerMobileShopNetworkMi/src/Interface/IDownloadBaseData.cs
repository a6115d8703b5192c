using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface
{
    /// <summary>
    /// 对外接口
    /// </summary>
    public interface IDownloadBaseData:IBaseBusiness
    {
        /// <summary>
        /// Each download method here takes the same generic request, constrained to
        /// Request&lt;DefaultRequest&gt;. Callers pass any subtype of it, and every call returns an
        /// APIResult rather than a typed list, so the caller must read the payload shape itself.
        /// </summary>
        APIResult GetPrintProject<T>(T param) where T : Request<DefaultRequest>;
        /// <summary>
        /// Full table download. GetTablesIncrement further down takes the same request type, so
        /// pick between full and incremental at the call site, not here.
        /// </summary>
        APIResult GetTables<T>(T param) where T : Request<DefaultRequest>;
        /// <summary>
        /// Full dish download. GetDishesIncrement is the incremental counterpart and shares the
        /// same request constraint.
        /// </summary>
        APIResult GetDishs<T>(T param) where T : Request<DefaultRequest>;
        APIResult GetSuits<T>(T param) where T : Request<DefaultRequest>;
        APIResult GetPayConfig<T>(T param) where T : Request<DefaultRequest>;
        APIResult GetTeaFee<T>(T param) where T : Request<DefaultRequest>;
        /// <summary>
        /// Like the other download calls, this takes Request&lt;DefaultRequest&gt; or a subtype and
        /// returns an untyped APIResult.
        /// </summary>
        APIResult GetPublicBehaviors<T>(T param) where T : Request<DefaultRequest>;

        /// <summary>
        /// 识别方式
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        APIResult GetShiBie<T>(T param) where T : Request<DefaultRequest>;


        /// <summary>
        /// 桌位类型
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        APIResult GetTableType<T>(T param) where T : Request<DefaultRequest>;


        /// <summary>
        /// Same contract as the other download calls: a Request&lt;DefaultRequest&gt; subtype in,
        /// an APIResult out.
        /// </summary>
        APIResult GetMaterialSeries<T>(T param) where T : Request<DefaultRequest>;

        /// <summary>
        /// 纸牌
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        APIResult GetPaihaoTypes<T>(T param) where T : Request<DefaultRequest>;

        /// <summary>
        /// 操作权限
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>

        APIResult GetPermission<T>(T param) where T : Request<DefaultRequest>;

        /// <summary>
        /// 仓库信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        APIResult GetWarehouseInfo<T>(T param) where T : Request<DefaultRequest>;

        /// <summary>
        /// 营销员
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        APIResult GetMarketers<T>(T param) where T : Request<DefaultRequest>;

        /// <summary>
        /// 菜品类别和菜类
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        APIResult GetDishTypes<T>(T param) where T : Request<DefaultRequest>;

        /// <summary>
        /// 就餐方式
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        APIResult GetEatWays<T>(T param) where T : Request<DefaultRequest>;

        /// <summary>
        /// 查询共享台单方式数据
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        APIResult GetShareTableWayInfo<T>(T param) where T : Request<DefaultRequest>;

        /// <summary>
        /// 桌位类别增量下载
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        APIResult GetTableTypeIncrement<T>(T param) where T : Request<DefaultRequest>;

        /// <summary>
        /// 桌位增量下载
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        APIResult GetTablesIncrement<T>(T param) where T : Request<DefaultRequest>;

        /// <summary>
        /// 菜品类型增量下载
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        APIResult GetDishTypeIncrement<T>(T param) where T : Request<DefaultRequest>;


        /// <summary>
        /// 菜品增量下载
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        APIResult GetDishesIncrement<T>(T param) where T : Request<DefaultRequest>;
    }
}
