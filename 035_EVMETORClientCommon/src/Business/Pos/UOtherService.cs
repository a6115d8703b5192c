/*
 * Reads and saves UOther rows through a repository on the client's item data file, converting to
 * and from UOtherModel with AutoMapper.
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
using System.Collections;
using System.Collections.Generic;

namespace EVMETOR.Client.Common.Business.Pos
{
    /// <summary>
    /// 用餐其它服务实现类
    /// </summary>
    public class UOtherService : IUOtherService
    {
        private IRepository<UOther> _parameterRepository = null;

        public UOtherService()
        {
            this._parameterRepository = new LocalRepository<UOther>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
        }


        /// <summary>
        /// 获取用餐其它
        /// </summary>
        public IList<UOtherModel> GetUOther()
        {
            // Returns every row, with no filtering or ordering applied here.
            var ListUother = _parameterRepository.DatabaseHelper.GetAll<UOther>();
            List<UOtherModel> ListUotherModel =
             Mapper.Map<List<UOtherModel>>(ListUother);
            return ListUotherModel;
        }
        
        /// <summary>
        /// 保存用餐其它
        /// </summary>
        public bool SaveUOther(UOtherModel flow)
        {
            // Inserts a new row. Unlike StandbyMoneyService, exceptions are not caught and reach
            // the caller.
            var flowmodel = Mapper.Map<UOther>(flow);
            bool isupd = _parameterRepository.Insert(flowmodel);
            return isupd;
        }
    }
}
