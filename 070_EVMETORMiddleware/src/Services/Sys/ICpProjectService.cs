using System.Collections.Generic;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.Pos;
using System.Data;

namespace EVMETOR.Middleware.Services.Sys
{
    /// <summary>
    /// 打印方案
    /// </summary>
    public interface ICpProjectService
    {
        /// <summary>
        /// Gets the print plans used for receipt area printing.
        /// </summary>
        List<CpProjectModel> QueryCpReceiptAreaPrintProject();

        /// <summary>
        /// 获得打印方案
        /// </summary>
        /// <returns></returns>
        List<CpProjectModel> QueryCpProject();     

        /// <summary>
        /// 编辑方案
        /// </summary>
        /// <param name="project"></param>
        /// <param name="isNew">是否新建</param>
        bool SaveProject(CpProjectModel project,bool isNew);

        /// <summary>
        /// 是否重复
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        bool CheckID(int Id);

        /// <summary>
        /// 删除打印方案
        /// </summary>
        /// <param name="project"></param>
        /// <returns></returns>
        bool DeleteProject(CpProjectModel project);

        /// <summary>
        /// 获取标识菜的标识
        /// </summary>
        /// <returns></returns>
        List<CpProjectModel> GetDishProject();

        /// <summary>
        /// Returns dish print models rather than project models.
        /// </summary>
        List<CpDishPrintModel> GetZDFlag();

        /// <summary>
        /// 获取补出方案
        /// </summary>
        /// <returns></returns>
        List<CpProjectModel> GetDishOutProject();

        /// <summary>
        /// 根据菜品编码找对应的标识
        /// </summary>
        /// <param name="dishno"></param>
        /// <returns></returns>
        string GetCpProjectByDishno(string dishno);

        /// <summary>
        /// 获取后厨类别
        /// </summary>
        List<BtCpModel> GetBtCpList();

        /// <summary>
        /// Saves the whole kitchen category list in one call.
        /// </summary>
        bool SaveBtCpList(List<BtCpModel> list);

        /// <summary>
        /// 根据老后厨名称获取新后厨名称
        /// </summary>
        /// <param name="typeno"></param>
        /// <returns></returns>
        string GetBtCpNewName(string typeno);

        /// <summary>
        /// Resets the kitchen category data.
        /// </summary>
        bool ResetBtcp();

        /// <summary>
        /// Returns print plans with their IP addresses.
        /// </summary>
        List<CpProjectModel> QueryCpProjectIPAddress();

        /// <summary>
        /// Returns the print settings for all dishes.
        /// </summary>
        List<CpDishPrintModel> GetAllDishProjectInfo();

        /// <summary>
        /// Returns all print areas.
        /// </summary>
        List<CpAreaModel> GetAllCpArea();

        /// <summary>
        /// isNew chooses insert or update, and failure text comes back in strError.
        /// </summary>
        bool SaveCpArea(CpAreaModel model, bool isNew,ref string strError);

        /// <summary>
        /// Failure text comes back in strError.
        /// </summary>
        bool DeleteCpArea(CpAreaModel model,ref string strError);

        /// <summary>
        /// Returns the lines for one print area id.
        /// </summary>
        List<CpAreaDetailModel> GetCpAreaDetail(int areaid);

        /// <summary>
        /// 获取菜单编码对应的打印机
        /// </summary>
        /// <param name="listDish"></param>
        /// <param name="notPrintDishList"></param>
        /// <returns></returns>
        List<CpProjectModel> GetCurrentOrderCp(List<OrderDishModel> listDish, ref List<OrderDishModel> notPrintDishList);

        /// <summary>
        /// 获取获取菜单编码对应的出菜模式
        /// </summary>
        /// <param name="listDish"></param>
        /// <returns></returns>
        List<CpProjectModel> GetCurrentOrderOut(List<OrderDishModel> listDish);

        /// <summary>
        /// 保存 打印方案资料
        /// </summary>
        /// <param name="printType"></param>
        /// <param name="listCp"></param>
        /// <param name="listDish"></param>
        /// <param name="Order"></param>
        /// <returns></returns>
        bool SaveProjectData(string printType, List<CpProjectModel> listCp, List<OrderDishModel> listDish, OrderMasterModel Order);

        /// <summary>
        /// 保存 异常信息
        /// </summary>
        /// <param name="model"></param>
        /// <param name="listDish"></param>
        /// <param name="reason"></param>
        /// <param name="projectId"></param>
        /// <returns></returns>
        bool SavePrintAbnormalReason(OrderMasterModel model = null, List<OrderDishModel> listDish = null, string reason = "", int projectId = -999);

        /// <summary>
        /// 获取最近n条打印记录
        /// </summary>
        /// <param name="projects"></param>
        /// <returns></returns>
        DataTable GetTestPrintAbnormalReason(IList<CpProjectModel> projects);

        /// <summary>
        /// 根据方案id找桌台列表 和 对应的 打印类型
        /// </summary>
        /// <param name="tableNos"></param>
        /// <returns></returns>
        List<CpProjectModel> GetAreaCpProjectModelList(List<string> tableNos);
        /// <summary>
        /// Clears the stored test print history.
        /// </summary>
        bool ClearTestPrintHistoryData();
    }
}
