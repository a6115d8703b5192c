namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface
{
    /// <summary>
    /// 餐台处理API接口类
    /// </summary>
    public interface IDinnerTableService : IBaseBusiness
    {
        /// <summary>
        /// 台位锁台
        /// </summary>
        APIResult TableLock(string uuid, string tableNo, string billNo);

        /// <summary>
        /// 开台校验 
        /// </summary>
        APIResult OpenTableCheck(string uuid, string tableNo);

        /// <summary>
        /// 开台
        /// </summary>
        /// <param name="tableNo">餐台名称</param>
        /// <param name="personNum">人数</param>
        /// <param name="remark">备注</param>
        APIResult OpenTable(string uuid, string billno, string tableNo,int personNum,string remark,string operId, bool isReserve,string original);

        /// <summary>
        /// 多方开台
        /// </summary>
        /// <param name="tableNo">餐台名称</param>
        /// <param name="personNum">人数</param>
        /// <param name="remark">备注</param>
        APIResult OpenShareTable(string uuid, string billno, string tableNo,string wayNo, int personNum, string remark, string operId, bool isReserve, string original);


        /// <summary>
        /// 修改餐台
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableNo"></param>
        /// <param name="preson"></param>
        /// <param name="bookNo"></param>
        /// <param name="operId"></param>
        /// <param name="markid"></param>
        /// <param name="waiter"></param>
        /// <param name="memo"></param>
        /// <returns></returns>
        APIResult ModifyOpenedTable(string uuid, string tableNo, int preson, string bookNo, string operId, string markid, string waiter, string memo);

        /// <summary>
        /// 修改已开餐台
        /// </summary>
        /// <param name="uuid">uuid</param>
        /// <param name="tableNo">原餐台名称</param>
        /// <param name="billNo">原账单号</param>
        /// <param name="preson">当前用餐人数</param>
        /// <param name="operId">操作人</param>
        /// <returns></returns>
        APIResult ModifyShareOpenedTable(string uuid, string tableNo,string wayNo, string billNo, int preson, string bookNo, string operId, string markid, string waiter, string memo, string manualBillNo);

        /// <summary>
        /// 撤销已开餐台
        /// </summary>
        /// <param name="uuid">uuid</param>
        /// <param name="tableNo">启用中的餐台名称</param>
        /// <param name="billNo">启用中餐台的账单号</param>
        /// <param name="operId">操作人IDc</param>
        /// <returns></returns>
        APIResult CancelOpenedTable(string uuid, string tableNo, string billNo, string operId);


        /// <summary>
        /// 撤销已开共享餐台
        /// </summary>
        /// <param name="uuid">uuid</param>
        /// <param name="tableNo">启用中的餐台名称</param>
        /// <param name="billno">启用中餐台的账单号</param>
        /// <param name="operId">操作人IDc</param>
        /// <returns></returns>
        APIResult CancelOpenedShareTable(string uuid, string tableNo, string wayNo, string billno, string operId);

        /// <summary>
        /// 并房
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="mainTableNo"></param>
        /// <param name="subTableNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        APIResult MergeTable(string uuid, string mainTableNo, string subTableNo, string operId);



        /// <summary>
        /// 共享并房
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="mainTableNo"></param>
        /// <param name="subTableNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        APIResult MergeShareTable(
            string uuid, 
            string mainTableNo,
            string mainWayNo, 
            string mainBillNo, 
            string subTableNo, 
            string subWayNo, 
            string subBillNo, 
            string operId);



        /// <summary>
        /// 换台
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="originalTableNo">原始台号</param>
        /// <param name="newTableNo">换入台号</param>
        /// <param name="operId">操作员id</param>
        /// <returns></returns>
        APIResult ChangeTable(string uuid, string originalTableNo, string newTableNo, string operId);

        /// <summary>
        /// 共享换台
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableNo">原始台号</param>
        /// <param name="targetTableNo">换入台号</param>
        /// <param name="operId">操作员id</param>
        /// <returns></returns>
        APIResult ChangeShareTable(string uuid, string tableNo, string wayNo, string billNo, string targetTableNo,string operId);




        /// <summary>
        /// 催菜
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableNo"></param>
        /// <param name="operId"></param>
        /// <param name="dishno"></param>
        /// <returns></returns>
        APIResult UrgeOneDish(string uuid, string tableNo, string operId, string dishno,string dishIntId);



        /// <summary>
        /// 共享催菜
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableNo"></param>
        /// <param name="operId"></param>
        /// <param name="dishno"></param>
        /// <returns></returns>
        APIResult ShareUrgeOneDish(string uuid, string tableNo, string wayNo, string billNo, string operId, string dishno, string dishIntId);


        /// <summary>
        /// 催菜
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        APIResult UrgeDishes(string uuid, string tableNo, string operId);



        /// <summary>
        /// 共享催菜
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        APIResult ShareUrgeDishes(string uuid, string tableNo, string wayNo, string billNo, string operId);

        /// <summary>
        /// 叫菜
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        APIResult CallAllDishes(string uuid, string tableNo, string operId);



        /// <summary>
        /// 共享叫菜
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        APIResult ShareCallAllDishes(string uuid, string tableNo, string wayNo, string billNo, string operId);
        /// <summary>
        /// 获取已点菜品
        /// </summary>
        /// <param name="tableNo"></param>
        /// <returns></returns>
        APIResult GetTableDishs(string uuid, string tableNo,bool isAfter);

        /// <summary>
        /// 共享获取已点菜品
        /// </summary>
        /// <param name="tableNo"></param>
        /// <returns></returns>
        APIResult GetShareTableDishs(string uuid, string tableNo,string wayNo,string billNo, bool isAfter);



        /// <summary>
        /// 获取已出品菜品
        /// </summary>
        /// <param name="tableNo"></param>
        /// <returns></returns>
        APIResult GetTableReadyDishs(string uuid, string tableNo, bool isAfter);

        /// <summary>
        /// 共享获取已出品菜品
        /// </summary>
        /// <param name="tableNo"></param>
        /// <returns></returns>
        APIResult GetShareTableReadyDishs(string uuid, string tableNo, string wayNo, string billNo, bool isAfter);




        /// <summary>
        /// 叫菜
        /// </summary>
        /// <param name="tableNo">台号</param>
        /// <param name="dishInitId">菜品内码</param>
        /// <param name="dishNo">菜品编码</param>
        /// <param name="operId">操作员</param>
        /// <returns></returns>
        APIResult CallDish(string uuid,string tableNo,string dishInitId,string dishNo,string operId);


        /// <summary>
        /// 共享叫菜
        /// </summary>
        /// <param name="tableNo">台号</param>
        /// <param name="dishInitId">菜品内码</param>
        /// <param name="dishNo">菜品编码</param>
        /// <param name="operId">操作员</param>
        /// <returns></returns>
        APIResult ShareCallDish(string uuid, string tableNo, string wayNo, string billNo, string dishInitId, string dishNo, string operId);


        /// <summary>
        /// 确认称重菜功能
        /// </summary>
        /// <param name="uuid">唯一标识</param>
        /// <param name="tableNo">台号</param>
        /// <param name="dishInitId">菜品加菜内码</param>
        /// <param name="dishNo">菜品编码</param>
        /// <param name="operId">操作员</param>
        /// <param name="weight">重量</param>
        APIResult ConfirmWeight(string uuid,string tableNo ,string dishInitId,string dishNo, string operId,decimal weight);

        /// <summary>
        /// 共享确认称重菜
        /// </summary>
        /// <param name="uuid">唯一标识</param>
        /// <param name="tableNo">台号</param>
        /// <param name="dishInitId">菜品加菜内码</param>
        /// <param name="dishNo">菜品编码</param>
        /// <param name="operId">操作员</param>
        /// <param name="weight">重量</param>
        APIResult ShareConfirmWeight(string uuid, string tableNo, string wayNo, string billNo,string dishInitId, string dishNo, string operId, decimal weight);


        /// <summary>
        /// 共享确认称重菜
        /// </summary>
        /// <param name="uuid">唯一标识</param>
        /// <param name="tableNo">台号</param>
        /// <param name="dishInitId">菜品加菜内码</param>
        /// <param name="dishNo">菜品编码</param>
        /// <param name="operId">操作员</param>
        /// <param name="weight">重量</param>
        APIResult ConfirmWeightAndPrice(
            string uuid, 
            string tableNo, 
            string wayNo, 
            string billNo, 
            string dishInitId, 
            string dishNo, 
            string operId, 
            decimal weight,
            decimal price);
        /// <summary>
        /// 餐台数据加载
        /// </summary>
        /// <param name="tableType">餐台类型</param>
        /// <param name="tableState">餐台状态</param>
        /// <param name="filterValue">检索值</param>
        /// <param name="pageIndex">当前页</param>
        /// <returns>返回台位数据</returns>
        APIResult GetTablesByCondition(string uuid,string tableType,string tableState,string filterValue,int pageIndex);


        /// <summary>
        /// 根据台位号获取台位信息
        /// </summary>
        /// <param name="tableno"></param>
        /// <returns></returns>
        APIResult GetTableInfoByNo(string uuid, string tableno);


        /// <summary>
        /// 获取共享台位信息
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableno"></param>
        /// <param name="billNo"></param>
        /// <param name="wayNo"></param>
        /// <returns></returns>
        APIResult GetShareTableInfoByNo(string uuid, string tableno, string billNo,string wayNo);
        
        /// <summary>
        /// 获取餐台类型
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableNo"></param>
        /// <param name="isAfter"></param>
        /// <returns></returns>
        APIResult GetTableDishTypes(string uuid, string tableNo, bool isAfter);

        /// <summary>
        /// 获取共享台位点的菜
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableNo"></param>
        /// <param name="wayNo"></param>
        /// <param name="billNo"></param>
        /// <param name="isAfter"></param>
        /// <returns></returns>
        APIResult GetShareTableDishTypes(string uuid, string tableNo,string wayNo,string billNo, bool isAfter);

        /// <summary>
        /// types holds several dish types in one string; its separator is set by the
        /// implementation.
        /// </summary>
        APIResult CallDishesByTypes(string uuid, string operId, string tableNo, string types);

        /// <summary>
        /// The shared-table form, which adds wayNo and billNo to pick one bill on the table.
        /// </summary>
        APIResult ShareCallDishesByTypes(string uuid, string operId, string tableNo, string wayNo, string billNo, string types);
        /// <summary>
        /// isAfter is passed the same way as in the other table queries.
        /// </summary>
        APIResult GetTableStateByNo(string uuid,string tableNo, bool isAfter);

        /// <summary>
        /// The shared-table form of GetTableStateByNo.
        /// </summary>
        APIResult GetShareTableStateByNo(string uuid, string tableNo,string wayNo,string billNo, bool isAfter);


        /// <summary>
        /// 查询台位解锁
        /// </summary>
        /// <param name="tableNo"></param>
        /// <returns></returns>
        APIResult ReleaseTableLock(string tableNo);
        /// <summary>
        /// 查询台位锁定状态
        /// </summary>
        /// <param name="operId">操作员Id</param>
        /// <param name="tableNo"></param>
        /// <returns></returns>
        APIResult QueryTableLockState(string operId ,string tableNo);
    }
}
