/*
 * Records one amount entry with a flow id, Type, nullable Amount, Receiver, Memo, operator, date
 * and Upflag. It adds a DeptName that is not virtual.
 */
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos
{
    [Serializable]
	public class UOtherModel
	{
        public virtual long FlowID { get; set; }
        public virtual string Type { get; set; }
        public virtual decimal? Amount { get; set; }
        public virtual string Receiver { get; set; }
        public virtual string Memo { get; set; }
        public virtual string OperID { get; set; }
        public virtual DateTime? Operdate { get; set; }
        public virtual string Upflag { get; set; }

        public string DeptName { get; set; }
	}
}
