/*
 * Reads every row of the t_hq_takeawayfee table and returns them as models mapped with AutoMapper,
 * through a database helper chosen once in the constructor from the client configuration.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Data;
using AutoMapper;
using EVMETOR.Core;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.PGSQLServer;

namespace EVMETOR.Client.Common.Business.Pos
{
    public class TakeawayFeeService : ITakeawayFeeService
    {
        private EVMETOR.Core.Data.IDatabaseHelper _dbHelper = null;

        public TakeawayFeeService()
        {
            // When IsSqlite is false, the PostgreSQL connection string is used; otherwise the item
            // data file and local password are used.
            if(!ClientConfig.Current.IsSqlite)
            {
                _dbHelper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings);
            }
            else
            {
                _dbHelper = new SqliteHelper(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
            }
        }

        public IList<TakeawayFeeModel> GetList()
        {
            // The query takes no parameters, so an empty array is passed.
            IList<TakeawayFee> r = _dbHelper.ExecuteQueryAsList<TakeawayFee>(@"select * from t_hq_takeawayfee",CommandType.Text,new DbParameter[0]);
            return Mapper.Map<IList<TakeawayFeeModel>>(r);
        }
    }
}
