/*
 * Supplies a lookup filter over base-code records of type "DP". FilterData lists the matching
 * records, and FindTargetByKey loads one by its key. Both query a repository on the shared context
 * instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.DAL.EF;
namespace EVMETOR.Renbenor.Client.Filter
{
    public class DepartmentFilter:IDataFilter
    {
        IRepository<t_bd_base_code> _deptRepository;
        public DepartmentFilter()
        {
            _deptRepository = new EfRepository<t_bd_base_code>(EvmetorObjectContext.Instance);
        }
        public IList FilterData(string condition)
        {
            // type_no is trimmed so padded values still equal "DP". A record matches when either
            // its id or its name begins with the condition.
            List<t_bd_base_code> lst = _deptRepository.Table.Where(d => d.type_no.Trim().Equals("DP") && (d.code_id.StartsWith(condition) || d.code_name.StartsWith(condition))).ToList();
            return lst;
        }
        public object FindTargetByKey(object value)
        {
            if(value==null)
            {
                return null;
            }
            // The composite key is passed as type then code, in that order.
            t_bd_base_code dept = _deptRepository.GetById(new object[] { "DP", value });
            return dept;
        }
    }
}
