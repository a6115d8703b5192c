/*
 * Carries the fields of one detail line as virtual auto-properties with no behaviour. It repeats
 * several UCp fields, such as Billno, Tableno, Waitid, Waiter and Orderdate, and adds dish, price,
 * suit and English-name fields.
 */
using System;
using EVMETOR.Food.Branch.Core.Data;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Sys
{
    /// <summary>
    /// u_cp_detail[非通用]-销售明细;
    /// </summary>
    [Serializable]
    public class UCpDetail : BaseEntity
    {
        /// <summary>
        /// FlowID and Id are plain int and default to 0, while Orderid and FlowidMaster are int?
        /// and read null when unset.
        /// </summary>
        public virtual int FlowID { get; set; }
        public virtual int Id { get; set; }
        public virtual int? Orderid { get; set; }
        public virtual string Billno { get; set; }
        public virtual string Tableno { get; set; }


        public virtual string Dishno { get; set; }
        public virtual string Dishname { get; set; }
        public virtual string English { get; set; }
        public virtual string Spec { get; set; }
        public virtual string Unit { get; set; }


        /// <summary>
        /// Num, Price and PriceAdd are decimal?, so a missing quantity or price stays null rather
        /// than 0.
        /// </summary>
        public virtual decimal? Num { get; set; }
        public virtual decimal? Price { get; set; }
        public virtual int? Barcode { get; set; }
        public virtual decimal? PriceAdd { get; set; }
        public virtual string Suitflag { get; set; }


        public virtual string Presentflag { get; set; }
        public virtual string CpSuitName { get; set; }
        public virtual string Serice { get; set; }
        public virtual string Type { get; set; }
        public virtual string Waitid { get; set; }


        public virtual string Waiter { get; set; }
        public virtual int? FlowidMaster { get; set; }
        public virtual string Suitname { get; set; }
        public virtual string Memo { get; set; }
        public virtual decimal? SuitflagPrice { get; set; }


        /// <summary>
        /// SuitflagPrice and SuitflagAmt are the only decimals besides Num, Price and PriceAdd.
        /// </summary>
        public virtual decimal? SuitflagAmt { get; set; }
        public virtual DateTime? Orderdate { get; set; }
        public virtual string Chktext { get; set; }
        public virtual string Dinname { get; set; }
        /// <summary>
        /// CpSuitNameEnglish, SuitnameEnglish and DinnameEnglish pair with CpSuitName, Suitname and
        /// Dinname, alongside the standalone English field.
        /// </summary>
        public virtual string CpSuitNameEnglish { get; set; }


        public virtual string SuitnameEnglish { get; set; }
        public virtual string DinnameEnglish { get; set; }
        public virtual string SuitUnitname { get; set; }
        /// <summary>
        /// Every field from Faviurable to the end is a plain string with no length limit in this
        /// class.
        /// </summary>
        public virtual string Faviurable { get; set; }
        public virtual string Specialflag { get; set; }


        public virtual string Consult { get; set; }
        public virtual string Allowanceflag { get; set; }
        public virtual string Mcountflag { get; set; }

    }
}
