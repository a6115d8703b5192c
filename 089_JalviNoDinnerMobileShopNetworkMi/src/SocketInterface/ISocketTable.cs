/*
 * Declares table-level operations of a socket service, each returning an APIResult, on top of what
 * ISocketServiceBase declares. They cover opening, changing, merging, modifying and cancelling
 * tables, urging and calling dishes, weighing, querying a table's dishes, types and state, and
 * table locks. Most operations take the store uuid first, but where operId and the dish
 * identifiers sit varies by method, so callers must follow each signature. Most operations have a
 * Share counterpart that also takes wayNo and billNo to address one ordering session on a table.
 * ConfirmWeightAndPrice exists only in that extended form, and ReleaseTableLock takes no uuid at
 * all.
 */
using JalviNo.SocketBase;
namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.SocketInterface
{
    public interface ISocketTable : ISocketServiceBase
    {
        /// <summary>
        /// 催菜
        /// </summary>
        APIResult CallAllDishes(string uuid, string tableNo, string operId);
        /// <summary>
        /// wayNo and billNo go between tableNo and operId; this wayNo-then-billNo order is the one
        /// used by most Share methods here.
        /// </summary>
        APIResult ShareCallAllDishes(string uuid, string tableNo, string wayNo, string billNo, string operId);
        /// <summary>
        /// 换桌
        /// </summary>
        APIResult ChangeTable(string uuid, string tableNo, string targetTableNo, string operId);
        /// <summary>
        /// The source table is named by tableNo, wayNo and billNo, while the target is given only
        /// as targetTableNo.
        /// </summary>
        APIResult ChangeShareTable(string uuid, string tableNo, string wayNo, string billNo, string targetTableNo, string operId);
        /// <summary>
        /// 获取客户端页面数据
        /// </summary>
        APIResult GetClientData(string strParam);
        /// <summary>
        /// 合并桌
        /// </summary>
        APIResult MergeTable(string uuid, string mainTableNo, string subTableNo, string operId);
        /// <summary>
        /// The main and the sub table each carry their own table, way and bill numbers, so both
        /// sessions must be named in full.
        /// </summary>
        APIResult MergeShareTable(string uuid, string mainTableNo, string mainWayNo, string mainBillNo, string subTableNo, string subWayNo, string subBillNo, string operId);
        /// <summary>
        /// 修改桌台
        /// </summary>
        APIResult ModifyTable(string uuid, string tableNo, int personNum, string remark, string operId);
        /// <summary>
        /// Besides wayNo and billNo, the shared form takes a trailing manualBillNo after operId,
        /// which has no counterpart in ModifyTable.
        /// </summary>
        APIResult ModifyShareTable(string uuid, string tableNo, string wayNo, string billNo, int personNum, string remark, string operId, string manualBillNo);
        /// <summary>
        /// 开台
        /// </summary>
        APIResult OpenTable(string uuid, string billno, string tableNo, int personNum, string remark, string operId, string original);
        /// <summary>
        /// OpenTable already takes billno as its second argument, so the shared form adds only
        /// wayNo, placed after tableNo.
        /// </summary>
        APIResult OpenShareTable(string uuid, string billno, string tableNo, string wayNo, int personNum, string remark, string operId, string original);
        /// <summary>
        /// 催一道菜
        /// </summary>
        APIResult UrgeOneDish(string uuid, string tableNo, string operId, string dishno, string dishIntId);
        /// <summary>
        /// operId comes before dishno and dishIntId here, whereas CallDish and ConfirmWeight put
        /// the dish identifiers before operId.
        /// </summary>
        APIResult ShareUrgeOneDish(string uuid, string tableNo, string wayNo, string billNo, string operId, string dishno, string dishIntId);
        /// <summary>
        /// UrgeDishes has the same parameter list as CallAllDishes, so only the method name tells
        /// the two calls apart.
        /// </summary>
        APIResult UrgeDishes(string uuid, string tableNo, string operId);
        APIResult ShareUrgeDishes(string uuid, string tableNo, string wayNo, string billNo, string operId);
        /// <summary>
        /// 撤台
        /// </summary>
        APIResult CancelTable(string uuid, string tableNo, string billno, string operId);
        /// <summary>
        /// wayNo is inserted directly after tableNo, and billno keeps its place after it.
        /// </summary>
        APIResult CancelShareTable(string uuid, string tableNo, string wayNo, string billno, string operId);
        /// <summary>
        /// 获取已点菜
        /// </summary>
        APIResult GetTableDishs(string uuid, string tableNo, bool isAfter);
        /// <summary>
        /// Both forms end with the isAfter flag, as do the ready-dish, dish-type and table-state
        /// queries and their Share forms.
        /// </summary>
        APIResult GetShareTableDishs(string uuid, string tableNo, string wayNo, string billNo, bool isAfter);
        /// <summary>
        /// 获取未点菜
        /// </summary>
        APIResult GetTableReadyDishs(string uuid, string tableNo, bool isAfter);
        APIResult GetShareTableReadyDishs(string uuid, string tableNo, string wayNo, string billNo, bool isAfter);
        /// <summary>
        /// 点一道菜
        /// </summary>
        APIResult CallDish(string uuid, string tableNo, string dishInitId, string dishNo, string operId);
        APIResult ShareCallDish(string uuid, string tableNo, string wayNo, string billNo, string dishInitId, string dishNo, string operId);
        /// <summary>
        /// 确认称重
        /// </summary>
        APIResult ConfirmWeight(string uuid, string tableNo, string dishInitId, string dishNo, string operId, decimal weight);
        /// <summary>
        /// 分享点餐,确认称重
        /// </summary>
        APIResult ShareConfirmWeight(string uuid, string tableNo, string wayNo, string billNo, string dishInitId, string dishNo, string operId, decimal weight);
        /// <summary>
        /// 确认称重，修改原价
        /// 针对称重的菜品可以调整价格
        /// </summary>
        APIResult ConfirmWeightAndPrice(string uuid, string tableNo, string wayNo, string billNo, string dishInitId, string dishNo, string operId, decimal weight, decimal price);
        /// <summary>
        /// pageIndex is the only numeric argument and no page size is passed, unlike
        /// QueryStockSelect in IStock, which takes both.
        /// </summary>
        APIResult GetTablesByCondition(string uuid, string tableType, string tableState, string filterValue, int pageIndex);
        /// <summary>
        /// GetShareTableInfoByNo adds billNo before wayNo, the reverse of the order most Share
        /// methods in this interface use.
        /// </summary>
        APIResult GetTableInfoByNo(string uuid, string tableno);
        /// <summary>
        /// 获取单个桌台信息--分享点餐
        /// </summary>
        APIResult GetShareTableInfoByNo(string uuid, string tableno, string billNo, string wayNo);
        APIResult GetTableDishTypes(string uuid, string tableNo, bool isAfter);
        APIResult GetShareTableDishTypes(string uuid, string tableNo, string wayNo, string billNo, bool isAfter);
        /// <summary>
        /// 根据分类点菜
        /// </summary>
        APIResult CallDishesByTypes(string uuid, string operId, string tableNo, string types);
        /// <summary>
        /// operId comes before tableNo here, so types is the last argument in both forms.
        /// </summary>
        APIResult ShareCallDishesByTypes(string uuid, string operId, string tableNo, string wayNo, string billNo, string types);
        /// <summary>
        /// 查询桌台状态
        /// </summary>
        APIResult GetTableStateByNo(string uuid, string tableNo, bool isAfter);
        APIResult GetShareTableStateByNo(string uuid, string tableNo, string wayNo, string billNo, bool isAfter);
        /// <summary>
        /// 释放桌台锁
        /// </summary>
        APIResult ReleaseTableLock(string tableNo);
        /// <summary>
        /// 查询桌台锁
        /// </summary>
        APIResult QueryTableLockState(string operId, string tableNo);
    }
}
