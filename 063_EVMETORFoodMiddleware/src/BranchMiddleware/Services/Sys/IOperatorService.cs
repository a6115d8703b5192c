using System.Collections.Generic;
using System.Data;
using EVMETOR.Food.Middleware.BranchMiddleware.Models;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Stm;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Sys;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Sys
{
    /// <summary>
    /// 操作员业务处理接口类
    /// </summary>
    public interface IOperatorService
    {
        /// <summary>
        /// 验证操作员登录
        /// </summary>
        /// <param name="operId"></param>
        /// <param name="operPwd"></param>
        /// <param name="errMsg"></param>
        /// <returns>验证成功返回操作员实体，失败返回空</returns>
        OperatorModel ValidOperatorLogin(string operId, string operPwd, ref string errMsg);

        /// <summary>
        /// 检查操作员权限
        /// </summary>
        /// <param name="operId"></param>
        /// <param name="menuId"></param>
        /// <param name="posFunc"></param>
        /// <returns></returns>
        bool CheckOperatorPurview(string operId, string menuId, string posFunc);

        /// <summary>
        /// 检查操作员权限
        /// </summary>
        /// <param name="operId"></param>
        /// <param name="menuId"></param>
        /// <returns></returns>
        bool CheckOperatorPurview(string operId, string menuId);

        /// <summary>
        /// 查询操作员
        /// </summary>
        /// <returns></returns>
        List<OperatorModel> QueryOperator();


        /// <summary>
        /// 通过操作员编码获得操作员详情
        /// </summary>
        /// <param name="operId"></param>
        /// <returns></returns>
        OperatorModel GetOperatorByOperId(string operId);


        /// <summary>
        /// 通过操作员编码获取操作员姓名
        /// </summary>
        /// <param name="operId"></param>
        /// <returns></returns>
        string GetOperatorNameByOperId(string operId);

        /// <summary>
        /// 根据IC卡号获取 操作员信息 
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        OperatorModel GetOperatorByCardNo(string cardNo);

        /// <summary>
        /// 更新操作员密码 
        /// </summary>
        /// <param name="operId"></param>
        /// <param name="oldPass"></param>
        /// <param name="newPass"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool UpdatePass(string operId, string oldPass, string newPass, ref string errMsg);


        /// <summary>
        /// 检查操作员 点菜 权限
        /// </summary>
        /// <param name="oper"></param>
        /// <param name="totalMoney">点菜总额</param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool CheckOperFreeMoney(OperatorModel oper, decimal totalMoney, ref string errMsg);

        /// <summary>
        /// Checks the gift allowance against the order total, the other dishes and the current
        /// dish; the reason comes back in errMsg.
        /// </summary>
        bool CheckOperPresentMoney(OperatorModel oper, decimal totalMoney, List<OrderDishModel> listDishes, OrderDishModel CurrentDish, ref string errMsg);//检查操作员临时赠送权限


        /// <summary>
        /// 获取可以临时扣除的操作员列表（combobox）
        /// </summary>
        /// <returns></returns>
        List<CommonKeyValueModel> QueryDishOutOperator();

        /// <summary>
        /// 获取单位名称
        /// </summary>
        /// <param name="dishNo"></param>
        /// <returns></returns>
        string GetUnitNameByDishNo(string dishNo);

        /// <summary>
        /// 检查操作员登录门店权限,判断修改的时候是否是本门店
        /// </summary>
        /// <param name="oper"></param>
        /// <param name="branchno"></param>
        /// <returns></returns>
        bool CheckOperBranchGrant(OperatorModel oper, string branchno);

        /// <summary>
        /// Searches current branch staff by keyword and returns raw rows.
        /// </summary>
        DataTable GetCurrentBranchEmps(string keyword);

        bool UpdateEmpCard(SysEmpModel emp);

        /// <summary>
        /// type defaults to 1, so callers that omit it keep the default staff filter.
        /// </summary>
        IList<SysEmpModel> GetEmpsForComboBox(string branchNo, int type = 1);
        IList<EVMETOR.Food.Middleware.BranchMiddleware.Models.Stm.SubWarehouseModel> GetSWForComboBox(string branchNo);

        /// <summary>
        /// 获取子仓库数量
        /// </summary>
        /// <param name="branchNO"></param>
        /// <param name="deptNO"></param>
        /// <returns></returns>
        IList<EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData.MaterialModel> GetSubWarehouseNum(string branchNO, string deptNO);

        /// <summary>
        /// 获取子仓库数量New(卖场库存域查作废，优化速度)
        /// </summary>
        /// <param name="branchNO"></param>
        /// <param name="deptNO"></param>
        /// <returns></returns>
        IList<EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData.MaterialModel> GetSubWarehouseNumNew(string branchNO, string deptNO);

        /// <summary>
        /// 查询操作员协议记录
        /// </summary>
        /// <param name="operid"></param>
        /// <returns></returns>
        protocolrecord GetProtocal(string operid);

        /// <summary>
        /// 保存协议签收记录
        /// </summary>
        /// <param name="record"></param>
        void SaveProtocal(protocolrecord record);
        /// <summary>
        /// Returns every permission row for one operator.
        /// </summary>
        List<OperPurviewModel> GetOperPurviewsByOperId(string operId);
        OperatorModel GetOperModelBySxid(string sxid);
        /// <summary>
        /// Links the operator to the sxid that GetOperModelBySxid looks up.
        /// </summary>
        bool UpdateAuthrizeWeb(string vch_operID,string sxid);
    }
}
