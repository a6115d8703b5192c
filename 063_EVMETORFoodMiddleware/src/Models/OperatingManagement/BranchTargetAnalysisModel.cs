/*
 * Holds one flat record per branch: a branch number, company and stop flag, three yearly values
 * with a progress text, and four groups of twelve month fields, one per month from January to
 * December in each group. No member computes anything, so every value is set from outside. The
 * amount fields are nullable decimals, so a month with no figure stays null rather than zero. The
 * progress fields are strings and carry whatever text the caller puts in them.
 */
namespace EVMETOR.Food.Middleware.Models.OperatingManagement
{
    public class BranchTargetAnalysisModel
    {
        public string ch_branchno { get; set; }
        public string vch_company { get; set; }
        public string ch_stopflag { get; set; }
        /// <summary>
        /// Nullable like every amount here, so a branch without a target reads as null and any sum
        /// over these fields has to allow for that.
        /// </summary>
        public decimal? target_amt { get; set; }
        public decimal? year_num_amt { get; set; }
        public decimal? year_num_amt_last { get; set; }
        /// <summary>
        /// A string, not a number, so no arithmetic is done on it here; it sits beside target_amt
        /// and year_num_amt only by name.
        /// </summary>
        public string target_amt_progress { get; set; }
        /// <summary>
        /// First of twelve monthly fields; the same month prefixes repeat in the three groups
        /// below, so renaming or adding a month has to be done in all four groups.
        /// </summary>
        public decimal? jan_amt { get; set; }
        public decimal? feb_amt { get; set; }
        public decimal? mar_amt { get; set; }
        public decimal? apr_amt { get; set; }
        public decimal? may_amt { get; set; }
        public decimal? jun_amt { get; set; }
        public decimal? jul_amt { get; set; }
        public decimal? aug_amt { get; set; }
        public decimal? sep_amt { get; set; }
        public decimal? oct_amt { get; set; }
        public decimal? nov_amt { get; set; }
        public decimal? dec_amt { get; set; }

        public decimal? jan_amt_complete { get; set; }
        public decimal? feb_amt_complete { get; set; }
        public decimal? mar_amt_complete { get; set; }
        public decimal? apr_amt_complete { get; set; }
        public decimal? may_amt_complete { get; set; }
        public decimal? jun_amt_complete { get; set; }
        public decimal? jul_amt_complete { get; set; }
        public decimal? aug_amt_complete { get; set; }
        public decimal? sep_amt_complete { get; set; }
        public decimal? oct_amt_complete { get; set; }
        public decimal? nov_amt_complete { get; set; }
        public decimal? dec_amt_complete { get; set; }

        public decimal? jan_amt_complete_last { get; set; }
        public decimal? feb_amt_complete_last { get; set; }
        public decimal? mar_amt_complete_last { get; set; }
        public decimal? apr_amt_complete_last { get; set; }
        public decimal? may_amt_complete_last { get; set; }
        public decimal? jun_amt_complete_last { get; set; }
        public decimal? jul_amt_complete_last { get; set; }
        public decimal? aug_amt_complete_last { get; set; }
        public decimal? sep_amt_complete_last { get; set; }
        public decimal? oct_amt_complete_last { get; set; }
        public decimal? nov_amt_complete_last { get; set; }
        public decimal? dec_amt_complete_last { get; set; }

        public string jan_amt_month_progress { get; set; }
        public string feb_amt_month_progress { get; set; }
        public string mar_amt_month_progress { get; set; }
        public string apr_amt_month_progress { get; set; }
        public string may_amt_month_progress { get; set; }
        public string jun_amt_month_progress { get; set; }
        public string jul_amt_month_progress { get; set; }
        public string aug_amt_month_progress { get; set; }
        public string sep_amt_month_progress { get; set; }
        public string oct_amt_month_progress { get; set; }
        public string nov_amt_month_progress { get; set; }
        public string dec_amt_month_progress { get; set; }

    }
}
