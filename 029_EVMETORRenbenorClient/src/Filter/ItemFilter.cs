using System.Collections;
using System.Linq;
using EVMETOR.Renbenor.DAL.EF;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.Client.Filter
{
    /// <summary>
    /// 商品过滤器: the item boxes of the production sheets and their reports (货号, 自编码, 名称).
    /// </summary>
    public class ItemFilter : IDataFilter
    {
        private IRepository<t_bd_item_info> _itemRepository;

        public ItemFilter()
        {
            _itemRepository = new EfRepository<t_bd_item_info>(EvmetorObjectContext.Instance);
        }

        public IList FilterData(string condition)
        {
            return _itemRepository.Table.Where(i => i.item_no.StartsWith(condition) || i.item_subno.StartsWith(condition) || i.item_name.StartsWith(condition)).ToList();
        }

        public object FindTargetByKey(object value)
        {
            return value == null ? null : _itemRepository.GetById(value);
        }
    }
}
