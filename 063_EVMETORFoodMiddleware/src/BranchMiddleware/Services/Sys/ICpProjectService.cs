using System.Collections.Generic;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Sys;
using System.Data;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Sys
{
    /// <summary>
    /// Contract for kitchen print stations: dish routing, table areas, reprint settings and print
    /// history.
    /// </summary>
    public interface ICpProjectService
    {
        /// <summary>
        /// 查询所有受理区域号
        /// </summary>
        /// <returns></returns>
        List<CpProjectModel> QueryCpReceiptAreaPrintProject();


        /// <summary>
        /// 查询所有制作岗位
        /// </summary>
        /// <returns></returns>
        List<CpProjectModel> QueryCpProject();


        /// <summary>
        /// 保存制作岗位
        /// </summary>
        /// <param name="project"></param>
        /// <returns></returns>
        bool SaveProject(CpProjectModel project, bool isNew);


        /// <summary>
        /// 检验是否有已选用
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        bool CheckID(int Id);


        /// <summary>
        /// 删除制作岗位
        /// </summary>
        /// <param name="project"></param>
        /// <returns></returns>
        bool DeleteProject(CpProjectModel project);


        /// <summary>
        /// 查询已设置的岗位（菜品出料方式或入料方式）
        /// </summary>
        /// <returns></returns>
        List<CpProjectModel> GetDishProject();


        /// <summary>
        /// 查询是否有初始化分单标志
        /// </summary>
        /// <returns></returns>
        List<CpDishPrintModel> GetZDFlag();

        /// <summary>
        /// 查询菜品出料的打印岗位
        /// </summary>
        /// <returns></returns>
        List<CpProjectModel> GetDishOutProject();

        /// <summary>
        /// 根据菜品查询该菜品对应的打印岗位
        /// </summary>
        /// <param name="dishno"></param>
        /// <returns></returns>
        string GetCpProjectByDishno(string dishno);


        /// <summary>
        /// 获取补单信息
        /// </summary>
        /// <returns></returns>
        List<BtCpModel> GetBtCpList();


        /// <summary>
        /// 保存补单信息
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        bool SaveBtCpList(List<BtCpModel> list);


        /// <summary>
        /// 获取补单编码
        /// </summary>
        /// <param name="typeno"></param>
        /// <returns></returns>
        string GetBtCpNewName(string typeno);


        /// <summary>
        /// 恢复补单信息出厂值
        /// </summary>
        /// <returns></returns>
        bool ResetBtcp();

        /// <summary>
        /// 查询出品岗位地址，用于PDA看当前出品岗位信息
        /// </summary>
        /// <returns></returns>
        List<CpProjectModel> QueryCpProjectIPAddress();

        /// <summary>
        /// 查询出品岗位和菜品的对应关系
        /// </summary>
        /// <returns></returns>
        List<CpDishPrintModel> GetAllDishProjectInfo();

        /// <summary>
        /// 查询所有桌台区域
        /// </summary>
        /// <returns></returns>
        List<CpAreaModel> GetAllCpArea();

        /// <summary>
        /// 保存桌台区域和出品岗位对应关系
        /// </summary>
        /// <param name="model"></param>
        /// <param name="isNew"></param>
        /// <param name="strError"></param>
        /// <returns></returns>
        bool SaveCpArea(CpAreaModel model, bool isNew, ref string strError);

        /// <summary>
        /// 删除桌台区域和出品岗位对应关系
        /// </summary>
        /// <param name="model"></param>
        /// <param name="strError"></param>
        /// <returns></returns>
        bool DeleteCpArea(CpAreaModel model, ref string strError);


        /// <summary>
        /// 按桌台区域查询桌台信息
        /// </summary>
        /// <param name="areaid"></param>
        /// <returns></returns>
        List<CpAreaDetailModel> GetCpAreaDetail(int areaid);

        /// <summary>
        /// Dishes that no station will print come back through notPrintDishList, so the caller can
        /// handle them apart.
        /// </summary>
        List<CpProjectModel> GetCurrentOrderCp(List<OrderDishModel> listDish, ref List<OrderDishModel> notPrintDishList);

        /// <summary>
        /// Works like GetCurrentOrderCp but without collecting the dishes that will not print.
        /// </summary>
        List<CpProjectModel> GetCurrentOrderOut(List<OrderDishModel> listDish);

        /// <summary>
        /// 暂存菜品信息
        /// </summary>
        /// <param name="printType">0：新点单；1：重新打印；2：反结账补印；</param>
        /// <param name="listCp">出品岗位</param>
        /// <param name="listDish">菜品</param>
        /// <param name="Order">单据信息</param>
        /// <returns></returns>
        bool SaveProjectData(string printType, List<CpProjectModel> listCp, List<OrderDishModel> listDish, OrderMasterModel Order);
        /// <summary>
        /// Every argument is optional; projectId defaults to -999 when no station is given.
        /// </summary>
        bool SavePrintAbnormalReason(OrderMasterModel model = null, List<OrderDishModel> listDish = null, string reason="", int projectId=-999);
        /// <summary>
        /// 获取测试打印的异常原因
        /// </summary>
        /// <param name="projects"></param>
        /// <returns></returns>
        DataTable GetTestPrintAbnormalReason(IList<CpProjectModel> projects);

        /// <summary>
        /// 把桌台对应的岗位带出来
        /// </summary>
        /// <param name="tableNos"></param>
        /// <returns></returns>
        List<CpProjectModel> GetAreaCpProjectModelList(List<string> tableNos);

        /// <summary>
        /// Clears the stored test-print history.
        /// </summary>
        bool ClearTestPrintHistoryData();
    }
}
