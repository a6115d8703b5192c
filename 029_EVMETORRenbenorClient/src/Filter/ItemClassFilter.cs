/*
 * Serves item class records to lookup controls: FilterData returns every class whose number or
 * name starts with the typed text, and FindTargetByKey fetches one class by primary key. Both go
 * through a repository created once per filter instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.DAL.EF;

namespace EVMETOR.Renbenor.Client.Filter
{
    public class ItemClassFilter : IDataFilter
    {
        private IRepository<t_bd_item_cls> _classRepository;

        public ItemClassFilter()
        {
             _classRepository = new EfRepository<t_bd_item_cls>(EvmetorObjectContext.Instance);
        }

        /// <summary>
        /// 按编码或名称前缀过滤
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public IList FilterData(string condition)
        {
            // A match on either prefix is enough, and ToList runs the query here so callers get a
            // materialized list rather than a deferred query.
            var items = _classRepository.Table.Where(c => c.item_clsno.StartsWith(condition) || c.item_clsname.StartsWith(condition)).ToList();
            return items;
        }

        /// <summary>
        /// 根据主键查找
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public object FindTargetByKey(object value)
        {
            var target = _classRepository.GetById(value);
            return target;
        }
    }
}
