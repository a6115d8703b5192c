using System.Collections.Generic;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.Pos;

namespace EVMETOR.Middleware.Services.Sys
{
    /// <summary>
    /// 打印菜品
    /// </summary>
    public interface ICpDishPrintService
    {
        /// <summary>
        /// 绑定关联菜品
        /// </summary>
        /// <param name="clsNo">类别编码</param>
        /// <param name="strfilter">查询关键词</param>
        /// <param name="level">菜谱从级</param>
        /// <returns></returns>
        List<CpDishPrintModel> QueryCpDishPrint(string clsNo, string strfilter, int level);

        /// <summary>
        /// 保存菜参数
        /// </summary>
        /// <param name="project"></param>
        /// <param name="doType">"" -项目,buchu-补出,退菜-退菜</param>
        /// <returns></returns>
        bool SaveProject(List<CpDishPrintModel> project,string doType="");

        /// <summary>
        /// 保存补出菜品信息
        /// </summary>
        /// <param name="listDish"></param>
        /// <returns></returns>
        bool SaveDishOut(List<DishOutModel> listDish);

        /// <summary>
        /// 保存厨打打印记录
        /// </summary>
        bool SaveInsertOrderDishsPrint(List<OrderDishsPrintInsertInfo> list);
    }
}
