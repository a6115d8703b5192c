using System.Data;
using System.Data.SqlClient;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 单据主表的数据访问接口（BaseSheetDal 按单据类型取得，用来生成主表的新增、修改语句）
    /// </summary>
    public interface IBaseDal
    {
        /// <summary>
        /// 主表的INSERT语句
        /// </summary>
        string GetInsertSql();

        /// <summary>
        /// 主表的UPDATE语句
        /// </summary>
        string GetUpdateSql();

        /// <summary>
        /// 主表语句的参数
        /// </summary>
        SqlParameter[] GetModelParamete(IEntity entity);

        /// <summary>
        /// 按条件取主表（BaseSheetBll.GetEntity 用）
        /// </summary>
        DataTable Select(ListParams listParms);
    }
}
