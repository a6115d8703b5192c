/*
 * Reads, inserts, updates and deletes single entities against SQL Server using SQL text prepared
 * in each entity's EntityMapping. Each operation looks up the mapping by the entity type's full
 * name and builds parameters from the entity's property values against that SQL text through
 * DatabaseHelper. It then runs the command through the helper created in the constructor. The
 * batch Insert runs every entity's insert on one shared command inside a transaction, renaming the
 * parameters per row so their names do not collide.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using EVMETOR.Core.Data;

namespace EVMETOR.Food.Branch.Core.Data
{
    public class GenericAdoRepository<T> : IRepository<T> where T : BaseEntity, new()
    {

        private IDatabaseHelper _mssqlHelper = null;
        /// <summary>
        /// 通用Repository实现(默认支持SqlServer)
        /// </summary>
        /// <param name="connectionString"></param>
        public GenericAdoRepository(string connectionString)
        {
            if (string.IsNullOrWhiteSpace(connectionString))
            {
                throw new ArgumentException("数据库连接字符串非法!");
            }
            _mssqlHelper = new MsSqlHelper(connectionString, true);
            // The same helper is stored twice. DatabaseHelper has a public setter, so replacing it
            // changes how parameters are built, while commands still run on the helper created
            // here.
            this.DatabaseHelper = _mssqlHelper;
        }

        /// <summary>
        /// 获取底层操作数据库访问接口
        /// </summary>
        public IDatabaseHelper DatabaseHelper { get; set; }

        /// <summary>
        /// 根据主键值获取实体
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public virtual T GetById(T entity)
        {
            string entityName = typeof(T).FullName;
            EntityMapping eMapping = EntityMappingCollection.Mappings[entityName];
            string sql = eMapping.SelectUniqueSql;
            var parameters = GetParametersFromEntity(entity, sql);

            var result = _mssqlHelper.ExecuteQueryAsList<T>(sql, CommandType.Text, parameters);
            // A null list yields null. SingleOrDefault gives null when no row comes back and
            // throws when the key matches more than one row.
            if (result == null) return null;
            return result.SingleOrDefault();
        }

        /// <summary>
        /// 插入实体
        /// </summary>
        /// <param name="entity"></param>
        public virtual bool Insert(T entity)
        {
            string entityName = typeof(T).FullName;
            EntityMapping eMapping = EntityMappingCollection.Mappings[entityName];
            var parameters = GetParametersFromEntity(entity, eMapping.InsertSql);
            int ret = _mssqlHelper.ExecuteNonQuery(eMapping.InsertSql, CommandType.Text, parameters);
            // Returns true only if at least one row was affected, so an insert that affects zero
            // rows returns false.
            return ret > 0;
        }

        /// <summary>
        /// 插入实体
        /// </summary>
        /// <param name="entities"></param>
        /// <param name="transaction"></param> 
        public bool Insert<E>(IList<E> entities, IDbTransaction transaction = null) where E : BaseEntity
        {
            bool isCreatedTransaction = false;
            // Only a transaction started here is committed here; a transaction supplied by the
            // caller is left for the caller to commit.
            if (transaction == null)
            {
                transaction = _mssqlHelper.BeginTransaction();
                isCreatedTransaction = true;
            }
            // One command serves all entities and its Parameters collection is never cleared, so
            // parameters from earlier rows stay attached. The index suffix below keeps their names
            // unique.
            IDbCommand cmd = transaction.Connection.CreateCommand();
            cmd.CommandType = CommandType.Text;

            int index = 0;
            foreach (E item in entities)
            {

                // Null items are skipped without advancing the index.
                if (item == null)
                {
                    continue;
                }
                // The mapping comes from each item's runtime type, so a list of different entity
                // types uses each type's own insert SQL.
                string entityName = item.GetType().FullName;
                EntityMapping eMapping = EntityMappingCollection.Mappings[entityName];
                string insert = eMapping.InsertSql;
                IList<string> queryParms = MsSqlHelper.FindQueryParmeters(eMapping.InsertSql);
                queryParms.ToList().ForEach(a =>
                {
                    var dest = string.Format("{0}_{1}", a, index.ToString());
                    // The negative lookahead stops @Id from also matching inside @IdCode. For row
                    // 0, @Id becomes @Id_0, while @IdCode is renamed on its own pass. The
                    // evaluator lambda inserts dest literally, without substitution syntax.
                    insert = Regex.Replace(insert, Regex.Escape(a) + @"(?!\w)", m => dest);
                });
                #region 新的数据
                // Parameters are built against the unsuffixed InsertSql and then given the same
                // suffix, so they match the rewritten text.
                var parameters = GetParametersFromEntity(item, eMapping.InsertSql);
                parameters.ToList().ForEach(p => p.ParameterName = string.Format("{0}_{1}", p.ParameterName, index.ToString()));
                #endregion
                cmd.Transaction = transaction;
                cmd.CommandText = insert;

                foreach (DbParameter parm in parameters)
                {
                    cmd.Parameters.Add(parm);
                }
                // An exception here leaves the method before Commit, so a transaction begun in
                // this method is not committed.
                cmd.ExecuteNonQuery();
                index++;
            }

            if (isCreatedTransaction)
            {
                transaction.Commit();
            }

            // Returns true whenever no exception occurs, including for an empty list.
            return true;
        }

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="entity"></param>
        public virtual bool Update(T entity)
        {
            string entityName = typeof(T).FullName;
            EntityMapping eMapping = EntityMappingCollection.Mappings[entityName];
            // The update text comes from a method call, and the parameters are matched against
            // that returned text.
            string updateSql = eMapping.GetUpdateSql();
            var parameters = GetParametersFromEntity(entity, updateSql);
            int ret = _mssqlHelper.ExecuteNonQuery(updateSql, CommandType.Text, parameters);
            return ret > 0;
        }

        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="entity"></param>
        public virtual bool Delete(T entity)
        {
            string entityName = typeof(T).FullName;
            EntityMapping eMapping = EntityMappingCollection.Mappings[entityName];
            var parameters = GetParametersFromEntity(entity, eMapping.DeleteSql);
            int ret = _mssqlHelper.ExecuteNonQuery(eMapping.DeleteSql, CommandType.Text, parameters);
            return ret > 0;
        }

        /// <summary>
        /// 生成实体的查询参数
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <param name="sql">用于排序SQL中使用到的参数</param>
        /// <returns></returns>
        public DbParameter[] GetParametersFromEntity(object entity, string sql)
        {
            // Delegates to DatabaseHelper rather than _mssqlHelper, so it follows any helper
            // assigned after construction.
            return this.DatabaseHelper.GetParametersFromEntity(entity, sql);
        }
    }
}
