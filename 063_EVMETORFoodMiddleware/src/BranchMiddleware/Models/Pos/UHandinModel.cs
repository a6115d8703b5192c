/*
 * Records a hand-in amount with a flow id, Powerid, time, Flag and operator. It adds OperName and
 * PowerName, and FlagMean turns Flag into shift-status text.
 */
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos
{
    [Serializable]
	public class UHandinModel
	{

        public virtual int Flowid { get; set; }
        public virtual string Powerid { get; set; }
        public virtual DateTime? Operdate { get; set; }
        public virtual decimal? Amount { get; set; }
        public virtual string Flag { get; set; }
        public virtual string Operid { get; set; }

        public string OperName { get; set; }
        public string PowerName { get; set; }
        public string FlagMean
        {
            get
            {
                // Only an exact, case-sensitive "N" gives "未交班" (not handed over). Null, "n" or
                // any other value gives "已交班" (handed over).
                if (Flag == "N")
                {
                    return "未交班";
                }
                else
                {
                    return "已交班";
                }
                
            }
        }

	}
}
