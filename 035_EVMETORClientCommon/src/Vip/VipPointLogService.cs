/*
 * Saves member point logs on the server first, then copies them into the local database. The
 * constructor creates the server proxy, the local helper and a repository that is used only to
 * build insert parameters. SavePointLog writes locally only after the server call succeeds.
 */
using AutoMapper;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Entities.Vip;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Services.Vip;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace EVMETOR.Client.Common.Vip
{
    [Serializable]
    public class VipPointLogService : IVipPointLogService
    {
        IRepository<VipServerPointLog> _parameterRepository = null;
        private IVipPointLogService _pointlogService = null;
        private IDatabaseHelper _itemHelper = null;
        /// <summary>
        /// The local helper follows GlobalConfig's client type, SQLite file for "0" and PostgreSQL
        /// otherwise, while the repository always points at the SQLite item file.
        /// </summary>
        public VipPointLogService()
        {
            _pointlogService = ServiceProxy.Create<IVipPointLogService>(ClientConfig.Current.ServerAddress);
            if (GlobalConfig.Current.ClientType == "0")
            {
                _itemHelper = new SqliteHelper(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
            }
            else
            {
                _itemHelper = new PGSqlHelper(GlobalConfig.Current.PGSQLConnectionStrings);
            }

            _parameterRepository = new LocalRepository<VipServerPointLog>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);


        }

        #region 积分交易

        // 获取全部T_hq_m_THqMPoint
        public List<VipPointLogModel> GetAllTHqMPoint(string filter)
        {
            return null;
        }

        public bool SavePointLog(SavePointParameterModel parameter)
        {
            // The server save runs first; when it fails, false is returned and nothing is written
            // locally.
            var flag = _pointlogService.SavePointLog(parameter);

            if (flag)
            {
                // A null parameter still goes to the server call, then counts as success without
                // any local write.
                if (parameter == null) return true;


                Dictionary<string, DbParameter[]> sqlParameter = new Dictionary<string, DbParameter[]>();
                var model = parameter.Points;

                var lentity = Mapper.Map<List<VipLocalPointLog>>(model);
                if (lentity != null && lentity.Count > 0)
                {
                    EntityMapping mapping = EntityMappingCollection.Mappings[typeof(VipLocalPointLog).FullName];

                    string StatementSql = mapping.InsertSql;
                    int i = 0;
                    foreach (var item in lentity)
                    {
                        DbParameter[] param = _parameterRepository.GetParametersFromEntity(item, StatementSql);
                        // The dictionary is keyed by SQL text and every entity uses the same
                        // insert statement, so each key gets i trailing spaces to stay unique: the
                        // first has none, the second one, the third two.
                        sqlParameter.Add(StatementSql + "".PadLeft(i, ' '), param);
                        i++;
                    }
                }
                // All inserts go to the helper as one batch, and its result becomes the method's
                // result.
                flag = _itemHelper.ExecuteNonQuery(sqlParameter);
                return flag;
            }
            return flag;

        }

        // 查询某小票交易积分
        public decimal GetBillPoint(string strBillNo, string strMemberNo, string strBranchNo)
        {
            return decimal.Zero;
        }
        #endregion
    }
}
