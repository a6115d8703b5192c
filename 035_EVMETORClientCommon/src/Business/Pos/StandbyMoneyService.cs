/*
 * Reads and records standby money entries through a repository on the client's item data file,
 * mapping between StandbyMoney and StandbyMoneyModel with AutoMapper. Both reads load every row
 * and filter in memory. Each of the three methods catches exceptions, logs them, and returns null
 * or false instead of throwing.
 */
using AutoMapper;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Core.Data;
using EVMETOR.Middleware.Entities;
using EVMETOR.Middleware.Entities.BaseData;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.Pos;
using System;
using System.Collections;
using System.Collections.Generic;

namespace EVMETOR.Client.Common.Business.Pos
{
    /// <summary>
    /// 备用金服务实现类
    /// </summary>
    public class StandbyMoneyService : IStandbyMoneyService
    {
        private IRepository<StandbyMoney> _parameterRepository = null;

        public StandbyMoneyService()
        {
            this._parameterRepository = new LocalRepository<StandbyMoney>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
        }

        /// <summary>
        /// 获取所有备用金
        /// </summary>
        public IList<StandbyMoneyModel> GetStandbyMoney(string strOperid)
        {
            try
            {
                var ListStandbyMoney = _parameterRepository.DatabaseHelper.GetAll<StandbyMoney>();
                List<StandbyMoneyModel> ListStandbyMoneyModel =
                 Mapper.Map<List<StandbyMoneyModel>>(ListStandbyMoney);
                // Keeps only this operator's entries whose Flag is 'N'; any other flag value is
                // excluded.
                List<StandbyMoneyModel> Obj = ListStandbyMoneyModel.FindAll(x => x.Operid == strOperid && x.Flag == "N");
                return Obj;
            }
            catch (Exception ex)
            {
                // A failure returns null, not an empty list, so callers must tell the two apart.
                Logger.ErrorLog("GetStandbyMoney [#1]", ex);
                return null;
            }
        }
        /// <summary>
        /// 获取所有备用金
        /// </summary>
        public IList<StandbyMoneyModel> GetStandbyMoney(string strOperid, DateTime dtBegin,DateTime dtEnd)
        {
            try
            {
                var ListStandbyMoney = _parameterRepository.DatabaseHelper.GetAll<StandbyMoney>();
                List<StandbyMoneyModel> ListStandbyMoneyModel =
                 Mapper.Map<List<StandbyMoneyModel>>(ListStandbyMoney);
                // Both ends of the range are inclusive, and unlike the one-argument overload there
                // is no Flag filter. For example, with dtEnd at 20:00 an entry at exactly 20:00 is
                // included.
                List<StandbyMoneyModel> Obj = ListStandbyMoneyModel.FindAll(x => x.Operid == strOperid 
                            &&  x.Operdate >= dtBegin && x.Operdate <= dtEnd);
                return Obj;
            }
            catch (Exception ex)
            {
                Logger.ErrorLog("GetStandbyMoney [#2]", ex);
                return null;
            }
        }

        
        /// <summary>
        /// 保存备用金
        /// </summary>
        public bool SaveStandbyMoney(StandbyMoneyModel flowModel)
        {
            try
            {
                var flow = Mapper.Map<StandbyMoney>(flowModel);
                // Inserts a new row and returns the repository's result, or false after logging if
                // mapping or the insert throws.
                bool isupd = _parameterRepository.Insert(flow);
                return isupd;
            }
            catch(Exception e)
            {
                Logger.ErrorLog("SaveStandbyMoney",e);
                return false;
            }
        }
    }
}
