/*
 * Reads and writes hand-in records through a local repository whose database can be SQLite or
 * PostgreSQL, depending on client configuration. GetHandIn runs raw SQL through the repository's
 * database helper and joins each record to operator names. SaveHandIn maps a model to the entity
 * and inserts it through the same repository.
 */
using Npgsql;
using EVMETOR.Core.Data;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Services.Pos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq.Expressions;

namespace EVMETOR.Client.Common.Business.Pos
{
    /// <summary>
    /// 上交处理
    /// </summary>
    public class HandinService : IHandinService
    {
        private IRepository<UHandin> _parameterRepository = null;
       
        public HandinService()
        {
            // The repository is opened on the configured item data file and password, and both
            // methods share it.
            _parameterRepository = new LocalRepository<UHandin>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
        }

        public IList<UHandinModel> GetHandIn(string strOperid)
        {
            // Rows whose flag is null count as 'N' and are returned; only 'Y' rows are excluded.
            // Both joins add a '0000' row so that id resolves to a name. Because the joins are
            // LEFT, records with unknown ids are still returned, with null names.
            string sql = @"SELECT  a.vch_powerid AS Powerid,
		                        a.dt_operdate AS Operdate,
		                        a.num_amount AS Amount,
		                        a.ch_flag AS Flag ,
		                        a.vch_operid AS Operid,
		                        t2.vch_operator AS OperName,
		                        t1.vch_operator AS PowerName
                        FROM    selrofen_u_handin a
                                LEFT JOIN ( SELECT  vch_operID ,
                                                    vch_operator
                                            FROM    selrofen_sys_operator
                                            UNION ALL
                                            SELECT  '0000' ,
                                                    '超级管理员'
                                          ) t1 ON a.vch_powerid = t1.vch_operID
                                LEFT JOIN ( SELECT  vch_operID ,
                                                    vch_operator
                                            FROM    selrofen_sys_operator
                                            UNION ALL
                                            SELECT  '0000' ,
                                                    '超级管理员'
                                          ) t2 ON a.vch_operid = t2.vch_operID 
			                          WHERE ifnull(a.ch_flag,'N') != 'Y'  AND a.vch_operid = @operid";
            DbParameter operidParameter;
            // PostgreSQL has no ifnull, so it is rewritten to coalesce, and the parameter type
            // matches the provider. A null operid becomes an empty string, which matches only
            // empty vch_operid values.
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
                operidParameter = new NpgsqlParameter("@operid", strOperid ?? string.Empty);
            }
            else
            {
                operidParameter = new SQLiteParameter("@operid", strOperid ?? string.Empty);
            }
            // The column aliases match the model's property names so the mapper can fill them.
            var model = _parameterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<UHandinModel>(sql, CommandType.Text, new DbParameter[] { operidParameter });

            return model;
        }
        public bool SaveHandIn(UHandinModel flowModel)
        {
            var model = AutoMapper.Mapper.Map<UHandin>(flowModel);
            // The result is Insert's boolean, passed back unchanged.
            var entity = _parameterRepository.Insert(model);

            return entity;
        }

    }
}
