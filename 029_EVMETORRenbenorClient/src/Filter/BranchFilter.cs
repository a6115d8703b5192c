/*
 * Supplies branch records to a data-filter lookup: FilterData returns six-character branch numbers
 * under the current GVar.BranchNo prefix whose number or name starts with the typed text, and
 * FindTargetByKey fetches one record by key, both through a repository on the shared context
 * instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EVMETOR.Renbenor.DAL.EF;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Common.Global;
using System.Linq.Expressions;

namespace EVMETOR.Renbenor.Client.Filter
{
    public class BranchFilter : IDataFilter
    {
        private IRepository<t_bd_branch_info> _branchRepository;

        public BranchFilter()
        {
            _branchRepository = new EfRepository<t_bd_branch_info>(EvmetorObjectContext.Instance);
        }

        public IList FilterData(string condition)
        {
            // Example: with GVar.BranchNo "01" and condition "0102", branch "010203" matches,
            // while branch "0102" fails the six-character length test.
            List<t_bd_branch_info> branchInfos = _branchRepository.Table
                                                                .Where(o => o.branch_no.Length == 6 && o.branch_no.StartsWith(GVar.BranchNo) 
                                                                    && (o.branch_no.StartsWith(condition) || o.branch_name.StartsWith(condition)))
                                                                .ToList();
            return branchInfos;
        }

        public object FindTargetByKey(object value)
        {
            // A null key returns null without a repository lookup.
            if (value == null)
            {
                return null;
            }

            t_bd_branch_info supplierInfo = _branchRepository.GetById(value);
            return supplierInfo;
        }
    }
}
