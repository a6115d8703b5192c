/*
 * Filter criteria for querying material validity labels: branch, material, memo, operators and two
 * state values. Creation, print and expiry dates each have a start and an end bound.
 */
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData
{
    [Serializable]
    public class MaterialLabelValidQueryModel
    {
        public virtual int flow_id { get; set; }
        public virtual string branch_no { get; set; }
        public virtual string state { get; set; }
        public virtual string state2 { get; set; }
        public virtual string material_no { get; set; }
        public virtual string memo { get; set; }
        public virtual string print_oper { get; set; }
        public virtual string create_oper { get; set; }
        /// <summary>
        /// Each date range is a nullable start and end pair, so either bound may be left open.
        /// </summary>
        public virtual DateTime? start_createdate { get; set; }
        public virtual DateTime? end_createdate { get; set; }
        public virtual DateTime? start_printdate { get; set; }
        public virtual DateTime? end_printdate { get; set; }
        public virtual DateTime? start_finishdate { get; set; }
        public virtual DateTime? end_finishdate { get; set; }



    }
}
