using System.Collections.Generic;
using System.Data;

namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// 分页模型
    /// </summary>
    public class PagingDataModel
    {
        #region 变量声明

        #region 查询条件

        /// <summary>
        /// 排序条件。默认条件字段，后边不带ASC与DESC关键字。
        /// </summary>
        public string OrderStr { get; set; }

        /// <summary>
        ///当前页码
        /// </summary>
        public int PageIndex { get; set; }
         
        /// <summary>
        /// 每页行数
        /// </summary>
        public int PageSize { get; set; }

        #endregion

        #region 返回值

        /// <summary>
        /// 记录的总行数
        /// </summary>
        public int RowCount { get; set; }

        /// <summary>
        /// 获取全部数据(不进行分页)
        /// </summary>
        public bool GeAllData { get; set; }

        #region 新增属性，用于不需要查询记录总行数时的分页
        /// <summary>
        /// 查询单页的DataTable
        /// </summary>
        public DataTable ResultDt { get; set; }

        /// <summary>
        /// Nothing in this class creates DicSum, so it stays null until a caller assigns a
        /// dictionary. It maps string keys to decimal totals.
        /// </summary>
        public Dictionary<string, decimal> DicSum { get; set; }

        /// <summary>
        /// 用于优化
        /// 列名称作为排序
        /// </summary>
        public string ColSortStr { get; set; }
        #endregion
        #endregion
        #endregion
    }
}
