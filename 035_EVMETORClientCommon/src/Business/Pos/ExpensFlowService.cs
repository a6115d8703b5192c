/*
 * Lists and inserts ExpensFlow records in the local item database through one repository built
 * from ClientConfig.Current, with AutoMapper converting between entities and ExpensFlowModel
 * objects.
 */
using EVMETOR.Core.Data;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Models.Pos;
using System.Collections.Generic;
using AutoMapper;

namespace EVMETOR.Client.Common.Business.Pos
{
    public class ExpensFlowService : IExpensFlowService
    {
        IRepository<ExpensFlow> _parameterRepository = null;

        public ExpensFlowService()
        {
            _parameterRepository = new LocalRepository<ExpensFlow>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
        }

        /// <summary>
        /// 获取所有百货交易流水
        /// </summary>
        /// <returns></returns>
        public IList<ExpensFlowModel> GetExpensFlow()
        {
            // Returns every row, unfiltered and unordered by this code.
            var entities = _parameterRepository.DatabaseHelper.GetAll<ExpensFlow>();
            var models = Mapper.Map<List<ExpensFlowModel>>(entities);
            return models;
        }

        /// <summary>
        /// 保存所有百货交易信息
        /// </summary>
        /// <param name="flow"></param>
        /// <returns></returns>
        public bool SaveExpensFlow(ExpensFlowModel flow)
        {
            var entity = Mapper.Map<ExpensFlow>(flow);
            // Returns Insert's success flag; unlike DishWarnService.Save, no id is copied back to
            // the model.
            var result = _parameterRepository.Insert(entity);
            return result;
        }
    }
}
