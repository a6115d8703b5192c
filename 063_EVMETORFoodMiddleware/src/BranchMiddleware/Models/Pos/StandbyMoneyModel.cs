/*
 * Records a money amount entered by an operator, with a flow id, time and Flag, plus an OperName
 * that is not virtual. FlagMean turns Flag into shift-status text.
 */
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos
{
    [Serializable]
	public class StandbyMoneyModel
	{
        public virtual long FlowID { get; set; }
        public virtual string Operid { get; set; }
        public virtual DateTime? Operdate { get; set; }
        public virtual decimal? Money { get; set; }
        public virtual string Flag { get; set; }

        public string OperName { get; set; }
        public string FlagMean
        {
            get
            {
                // Only an exact, case-sensitive "N" yields "未交班" (not handed over). Any other
                // value, including null or "n", yields "已交班" (handed over).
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
