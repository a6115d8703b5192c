using EVMETOR.Core.Data.Mapping;
using EVMETOR.Core.Data.Query;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace EVMETOR.Core.Data
{
    /// <summary>
    /// Database access contract. DataSet and DataTable queries accept either command text with
    /// parameters or a CPQuery. ExecuteQueryAsSingle defaults to CommandType.Text, but because
    /// parameterValues follows it, positional parameters require an explicit CommandType first.
    /// CreateParameter defaults to an input direction with no property mapping.
    /// </summary>
    public interface IDatabaseHelper
    {
        /// <summary>
        /// 连接字符串
        /// </summary>
        string ConnectionString { get; }

        /// <summary>
        /// 命令过期时间
        /// </summary>
        int CommandTimeout { get; set; }

        /// <summary>
        /// 执行查询状语句
        /// </summary>
        /// <param name="cmdText">要执行的SQL语句</param>
        /// <param name="cmdType">语句类型.text or StoredProcedure</param>
        /// <param name="parameterValues">参数</param>
        int ExecuteNonQuery(string cmdText, CommandType cmdType = CommandType.Text, params DbParameter[] parameterValues);
        /// <summary>
        /// 执行返回指定的NONQUERY语句
        /// </summary>
        bool ExecuteNonQuery(IDictionary<string, DbParameter[]> cmdDic);
        /// <summary>
        /// 执行获得DataSet查询
        /// </summary>
        /// <param name="cmdText">要执行的SQL语句</param>
        /// <param name="cmdType">语句类型.text or StoredProcedure</param>
        /// <param name="parameterValues">参数</param>
        DataSet ExecuteQueryAsDataSet(string cmdText, CommandType cmdType = CommandType.Text, params DbParameter[] parameterValues);
        /// <summary>
        /// 执行获得DataSet查询
        /// </summary>
        DataSet ExecuteQueryAsDataSet(CPQuery query);
        /// <summary>
        /// 执行获得DataSet查询
        /// </summary>
        /// <param name="cmdText">要执行的SQL语句</param>
        /// <param name="cmdType">语句类型.text or StoredProcedure</param>
        /// <param name="parameterValues">参数</param>
        DataTable ExecuteQueryAsDataTable(string cmdText, CommandType cmdType = CommandType.Text, params DbParameter[] parameterValues);
        /// <summary>
        /// 执行获得DataSet查询
        /// </summary>
        /// <param name="query">查询参数</param>
        DataTable ExecuteQueryAsDataTable(CPQuery query);

        /// <summary>
        /// 执行查询,按列名与属性名(不区分大小写)填充对象
        /// </summary>
        IList<T> ExecuteQueryAsList<T>(string cmdText, CommandType cmdType = CommandType.Text, params DbParameter[] parameterValues) where T : new();

        /// <summary>
        /// 执行查询,按实体登记的映射(列名→属性)填充对象;未登记映射时按属性名
        /// </summary>
        IList<T> ExecuteQueryAsListWithMapper<T>(string cmdText, CommandType cmdType = CommandType.Text, params DbParameter[] parameterValues) where T : new();

        /// <summary>
        /// 查询实体登记的表中全部行
        /// </summary>
        IList<T> GetAll<T>() where T : new();

        /// <summary>
        /// 执行并返回指定SQL第一行第一列的值
        /// </summary>
        Object ExecuteQueryAsSingle(string cmdText, CommandType cmdType = CommandType.Text, params DbParameter[] parameterValues);

        /// <summary>
        /// 判断表内是否存在指定字段
        /// </summary>
        Boolean HasColumnExists(String tableName, String columnName);
        /// <summary>
        /// 清除缓存中指定的表
        /// </summary>
        void RemoveCachedTableSchema(String tableName);
        /// <summary>
        /// 从实体得到Paras
        /// </summary>
        DbParameter[] GetParametersFromEntity(Object entity, String sql);
        /// <summary>
        /// 新的数据库连接(未打开);调用方负责打开与释放
        /// </summary>
        DbConnection CreateConnection();
        /// <summary>
        /// 创建参数
        /// </summary>
        DbParameter CreateParameter(String paraName, Object paraValue, ParameterDirection direction = ParameterDirection.Input, PropertyMapping mapping = null);
        /// <summary>
        /// 开始事务
        /// </summary>
        IDbTransaction BeginTransaction();
    }
}
