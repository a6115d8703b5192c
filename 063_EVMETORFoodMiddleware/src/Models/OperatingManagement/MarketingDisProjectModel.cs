/*
 * Carries a discount project for one branch, with each of its eight date and time values held
 * twice: as a DateTime and as text with a Txt suffix. The M-prefixed values form a second set of
 * ranges beside the plain ones. No member converts between a value and its text, so the caller
 * must set both copies, and they drift apart if only one is changed.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.OperatingManagement
{
    [Serializable]
    public class MarketingDisProjectModel
    {
        public virtual string ID { set; get; }
        public virtual string BranchNo { set; get; }
        public virtual string ProjectNo { set; get; }
        public virtual string ProjectName { set; get; }
        public virtual DateTime BeginDate { set; get; }
        public virtual string BeginDateTxt { set; get; }

        public virtual DateTime EndDate { set; get; }
        public virtual string EndDateTxt { set; get; }

        public virtual DateTime BeginTime { set; get; }
        public virtual string BeginTimeTxt { set; get; }

        public virtual DateTime EndTime { set; get; }
        public virtual string EndTimeTxt { set; get; }

        public virtual DateTime MBeginDate { set; get; }
        public virtual string MBeginDateTxt { set; get; }

        public virtual DateTime MEndDate { set; get; }
        public virtual string MEndDateTxt { set; get; }

        public virtual DateTime MBeginTime { set; get; }
        public virtual string MBeginTimeTxt { set; get; }

        public virtual DateTime MEndTime { set; get; }
        public virtual string MEndTimeTxt { set; get; }

        public virtual string projectState { set; get; }
        public virtual string OperID { set; get; }
        public virtual DateTime Operdate { set; get; }
        public virtual string UpFlag { set; get; }
    }
}
