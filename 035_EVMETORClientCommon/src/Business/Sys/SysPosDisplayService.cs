/*
 * Keeps SysPosDisplay records in the local client database. Each public method converts between
 * SysPosDisplayModel and the SysPosDisplay entity with AutoMapper's static Mapper, passes the
 * result to the single LocalRepository made in the constructor, and returns the repository's own
 * result.
 */
using System.Collections.Generic;
using EVMETOR.Core.Data;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Entities;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Services;
using EVMETOR.Middleware.Entities.Sys;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services.Sys;

namespace EVMETOR.Client.Common.Business.Sys
{
    public class SysPosDisplayService : ISysPosDisplayService
    {


        private IRepository<SysPosDisplay> _posDisplayRepository = null;

        public SysPosDisplayService()
        {
            // The file path and password are taken from ClientConfig.Current as they are at this
            // moment, so the configuration must already be loaded when the service is built.
            _posDisplayRepository = new LocalRepository<SysPosDisplay>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
        }

        /// <summary>
        ///获取显示器配置列表
        /// </summary>
        public IList<SysPosDisplayModel> GetPosDisplayList()
        {
            // Reads every stored row with no filter or ordering applied.
            var list = _posDisplayRepository.DatabaseHelper.GetAll<SysPosDisplay>();
            var result = AutoMapper.Mapper.Map<IList<SysPosDisplayModel>>(list);
            return result;
        }
        /// <summary>
        /// 更新
        /// </summary>
        public bool Update(SysPosDisplayModel model)
        {
            var entity =  AutoMapper.Mapper.Map<SysPosDisplay>(model);

            // The repository decides whether the row is found and what false means; this method
            // adds no checks of its own.
            return _posDisplayRepository.Update(entity);
        }
        /// <summary>
        /// 新增
        /// </summary>
        public bool Insert(SysPosDisplayModel model)
        {
            var entity = AutoMapper.Mapper.Map<SysPosDisplay>(model);
           
            return _posDisplayRepository.Insert(entity);
        }

        /// <summary>
        /// 删除
        /// </summary>
        public bool Delete(SysPosDisplayModel model)
        {
            var entity = AutoMapper.Mapper.Map<SysPosDisplay>(model);
            return _posDisplayRepository.Delete(entity);
        }
    }
}
