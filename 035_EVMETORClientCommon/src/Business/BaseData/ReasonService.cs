/*
 * Loads every reason row from the local store through a LocalRepository opened with the configured
 * item data file and password, and maps the rows to ReasonModel with AutoMapper. Dispose releases
 * the helper as a PGSqlHelper only when the client type is not "0".
 */
using AutoMapper;
using EVMETOR.Core.Data;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Entities.BaseData;
using EVMETOR.Middleware.Models.BaseData;
using System;
using System.Collections.Generic;
using EVMETOR.Middleware.Services.BaseData;

namespace EVMETOR.Client.Common.Business.BaseData
{
    public class ReasonService : IReasonService, IDisposable
    {
        /// <summary>
        /// Created once per instance; GetAllReasons and Dispose both reach the database through its
        /// DatabaseHelper.
        /// </summary>
        IRepository<Reason> _reasonRepository = null;

        public ReasonService()
        {
            _reasonRepository = new LocalRepository<Reason>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
        }
        #region IReasonService 成员

        public IList<ReasonModel> GetAllReasons()
        {
            var list = _reasonRepository.DatabaseHelper.GetAll<Reason>();
            IList<ReasonModel> model = Mapper.Map<IList<ReasonModel>>(list);

            return model;
        }
        #endregion

        public void Dispose()
        {
            if (ClientConfig.Current.ClientType != "0")
            {
                var dbHelper = _reasonRepository.DatabaseHelper as PGSqlHelper;
                dbHelper.Dispose();
            }
        }
    }
}
