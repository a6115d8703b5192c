/*
 * Carries the fields of a selrofen_u_cp row as virtual auto-properties with no logic of their own,
 * so a subclass can override any of them. UCpMap binds most of them to columns, with FlowID as the
 * key.
 */
using System;
using EVMETOR.Food.Branch.Core.Data;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Sys
{
    /// <summary>
    /// u_cp[非通用]-销售主单;
    /// selrofen_u_cp;
    /// </summary>
    [Serializable]
    public class UCp : BaseEntity
    {
        /// <summary>
        /// FlowID, PrintId and ProjectAreaId are plain int, so an unset instance holds 0. The other
        /// numeric fields are nullable and read null until assigned.
        /// </summary>
        public virtual int FlowID { get; set; }
        public virtual int PrintId { get; set; }

        public virtual string Name { get; set; }
        public virtual string Type { get; set; }
        /// <summary>
        /// UCpMap configures no column for ProjectAreaId, ProjectAreaName, Areano or Areaname.
        /// </summary>
        public virtual int ProjectAreaId { get; set; }
        public virtual string ProjectAreaName { get; set; }
        public virtual string Areano { get; set; }


        public virtual string Areaname { get; set; }
        public virtual string Billno { get; set; }
        public virtual string Tableno { get; set; }
        public virtual string Tablename { get; set; }
        public virtual string TablenameMaster { get; set; }

        public virtual int? Table { get; set; }
        public virtual string Waitid { get; set; }
        public virtual string Waiter { get; set; }
        public virtual string OperID { get; set; }
        public virtual string Opername { get; set; }


        public virtual int? Person { get; set; }
        /// <summary>
        /// Amount is decimal?, so an unknown total stays null rather than reading as 0.
        /// </summary>
        public virtual decimal? Amount { get; set; }
        public virtual string TablenameOut { get; set; }
        public virtual int? Space { get; set; }
        /// <summary>
        /// Operdate, Printdate, Orderdate and Deliver are DateTime?, so an unset time reads null
        /// instead of DateTime.MinValue.
        /// </summary>
        public virtual DateTime? Operdate { get; set; }


        public virtual string Flag { get; set; }
        public virtual DateTime? Printdate { get; set; }
        public virtual string Nocomplete { get; set; }
        public virtual DateTime? Orderdate { get; set; }
        public virtual int? Count { get; set; }


        public virtual int? PrintIdRenbenor { get; set; }
        public virtual string Sheetmemo { get; set; }
        public virtual string Memo { get; set; }
        public virtual int? Dinner { get; set; }
        public virtual string Finishflag { get; set; }


        public virtual string Workno { get; set; }
        /// <summary>
        /// Voucherno is numeric, while Workno and Getfoodno around it are strings.
        /// </summary>
        public virtual int? Voucherno { get; set; }
        public virtual string Getfoodno { get; set; }
        public virtual DateTime? Deliver { get; set; }
    }
}
