using System.Collections.Generic;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using System.Data;
using EVMETOR.Middleware.Models.Stm;

namespace EVMETOR.Middleware.Services.Sys
{
    /// <summary>
    /// Operator login, permission and staff lookups.
    /// </summary>
    public interface IOperatorService
    {
        /// <summary>
        /// Returns the operator on success; on failure the reason comes back in errMsg.
        /// </summary>
        OperatorModel ValidOperatorLogin(string operId, string operPwd, ref string errMsg);

        /// <summary>
        /// 校验操作员是否有该权限 带 POSFunc
        /// </summary>
        /// <param name="operId"></param>
        /// <param name="menuId"></param>
        /// <param name="posFunc"></param>
        /// <returns></returns>
        bool CheckOperatorPurview(string operId, string menuId, string posFunc);

        /// <summary>
        /// 校验操作员是否有该权限 不带 POSFunc
        /// </summary>
        /// <param name="operId"></param>
        /// <param name="menuId"></param>
        /// <returns></returns>
        bool CheckOperatorPurview(string operId, string menuId);

        /// <summary>
        /// Returns all operators.
        /// </summary>
        List<OperatorModel> QueryOperator();

        /// <summary>
        /// Gets one operator by id.
        /// </summary>
        OperatorModel GetOperatorByOperId(string operId);

        /// <summary>
        /// Returns only the operator's name.
        /// </summary>
        string GetOperatorNameByOperId(string operId);

        /// <summary>
        /// 根据操作员卡获取员工
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        OperatorModel GetOperatorByCardNo(string cardNo);

        /// <summary>
        /// The old password is passed along with the new one so it can be checked before the
        /// change.
        /// </summary>
        bool UpdatePass(string operId, string oldPass, string newPass, ref string errMsg);

        /// <summary>
        /// 检验操作员的折扣权限
        /// </summary>
        /// <param name="oper"></param>
        /// <param name="totalMoney"></param>
        /// <returns></returns>
        bool CheckOperFreeMoney(OperatorModel oper, decimal totalMoney, ref string errMsg);

        /// <summary>
        /// 检验操作员的赠送权限
        /// </summary>
        /// <param name="oper"></param>
        /// <param name="totalMoney"></param>
        /// <param name="listDishes"></param>
        /// <param name="CurrentDish"></param>
        /// <returns></returns>
        bool CheckOperPresentMoney(OperatorModel oper, decimal totalMoney, List<OrderDishModel> listDishes, OrderDishModel CurrentDish, ref string errMsg);

        /// <summary>
        /// Returns the dish-out operators as key/value pairs.
        /// </summary>
        List<CommonKeyValueModel> QueryDishOutOperator();

        /// <summary>
        /// The unit name is looked up by dish number.
        /// </summary>
        string GetUnitNameByDishNo(string dishNo);


        /// <summary>
        /// 根据操作员账号获取当前门店的员工
        /// </summary>
        /// <param name="oper"></param>
        /// <param name="branchno"></param>
        /// <returns></returns>
        bool CheckOperBranchGrant(OperatorModel oper, string branchno);

        /// <summary>
        /// 根据操作员账号获取当前门店的员工
        /// </summary>
        /// <param name="keyword"></param>
        /// <returns></returns>
        DataTable GetCurrentBranchEmps(string keyword);


        /// <summary>
        /// Updates the card data on an employee record.
        /// </summary>
        bool UpdateEmpCard(SysEmpModel emp);

        /// <summary>
        /// 获取员工下拉框信息
        /// </summary>
        /// <param name="type">-1表示全部,1表示账号列表，2表示员工列表</param>
        /// <returns></returns>
        IList<SysEmpModel> GetEmpsForComboBox(string branchNo,int type = 1);

        /// <summary>
        /// Gets the sub-warehouse entries for a drop-down list.
        /// </summary>
        IList<SubWarehouseModel> GetSWForComboBox(string branchNo);

        /// <summary>
        /// 档口原料方法
        /// </summary>
        /// <param name="branchNO"></param>
        /// <param name="deptNO"></param>
        /// <returns></returns>
        IList<MaterialModel> GetSubWarehouseNum(string branchNO,string deptNO);

        /// <summary>
        /// Gets the protocol record for an operator.
        /// </summary>
        protocolrecord GetProtocal(string operid);

        /// <summary>
        /// Saves a protocol record; it returns nothing.
        /// </summary>
        void SaveProtocal(protocolrecord record);
        /// <summary>
        /// 根据工号获取工号的权限
        /// </summary>
        /// <param name="operId"></param>
        /// <returns></returns>
        List<OperPurviewModel> GetOperPurviewsByOperId(string operId);
        /// <summary>
        /// 根据授权ID获取授权管理员
        /// </summary>
        /// <param name="sxid"></param>
        /// <returns></returns>
        OperatorModel GetOperModelBySxid(string sxid);
        /// <summary>
        /// 更新授权管理员
        /// </summary>
        /// <param name="vch_operID"></param>
        /// <param name="sxid"></param>
        /// <returns></returns>
        bool UpdateAuthrizeWeb(string vch_operID, string sxid);
    }
}
