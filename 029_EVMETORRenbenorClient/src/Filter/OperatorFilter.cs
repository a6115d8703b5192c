using System.Collections;
using System.Linq;
using EVMETOR.Renbenor.DAL.EF;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.Client.Filter
{
    /// <summary>
    /// 操作员过滤器: the order-man boxes of the production sheets and their reports (编码, 名称).
    /// </summary>
    public class OperatorFilter : IDataFilter
    {
        private IRepository<t_sys_operator> _operatorRepository;

        public OperatorFilter()
        {
            _operatorRepository = new EfRepository<t_sys_operator>(EvmetorObjectContext.Instance);
        }

        public IList FilterData(string condition)
        {
            return _operatorRepository.Table.Where(o => o.oper_id.StartsWith(condition) || o.oper_name.StartsWith(condition)).ToList();
        }

        public object FindTargetByKey(object value)
        {
            return value == null ? null : _operatorRepository.GetById(value);
        }
    }
}
