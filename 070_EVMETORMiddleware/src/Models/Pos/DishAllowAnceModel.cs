/*
 * Holds a dish allowance rule: its number and name, the dish and spec it targets, a date and time
 * window, amount values, weekday flags, a stop flag and operator stamps.
 */
using System;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// 菜肴折让
    /// </summary>
    [Serializable]
    public class DishAllowAnceModel
    {
        /// <summary>
        /// Strings start empty, Amount starts at 0 and Stopflag at "N". All four window values are
        /// set to the current time, so a new rule's window opens and closes at the moment it is
        /// created. Send, the weekday flags, OperID and Operdate stay null.
        /// </summary>
        public DishAllowAnceModel()
        {
            this.Allowanceno = string.Empty;
            this.Allowancename = string.Empty;
            this.Dishno = string.Empty;
            this.Spec = string.Empty;
            this.Amount = 0.00M;
            this.Stopflag = "N";
            // DateTime.Now is read separately for each of the four values, so they can differ by a
            // few ticks.
            this.Begin = DateTime.Now;
            this.End = DateTime.Now;
            this.Starttime = DateTime.Now;
            this.Endtime = DateTime.Now;
        }

        public virtual string Allowanceno { get; set; }
        public virtual string Allowancename { get; set; }
        public virtual string Dishno { get; set; }
        public virtual string Spec { get; set; }
        public virtual DateTime? Begin { get; set; }
        public virtual DateTime? End { get; set; }
        public virtual DateTime? Starttime { get; set; }
        public virtual DateTime? Endtime { get; set; }
        public virtual decimal? Amount { get; set; }
        public virtual decimal? Send { get; set; }
        public virtual string Sun { get; set; }
        public virtual string Mon { get; set; }
        public virtual string Tues { get; set; }
        public virtual string Wed { get; set; }
        public virtual string Thurs { get; set; }
        public virtual string Friday { get; set; }
        public virtual string Sat { get; set; }
        public virtual string Stopflag { get; set; }
        public virtual string OperID { get; set; }
        public virtual DateTime? Operdate { get; set; }
    }
}
