/*
 * Holds an extension row for a voucher header: the header number, a validity window, issue counts,
 * a number range built from prefix, start, end and step text, and operator and audit fields. The
 * constructor sets State to "N" and the header number to an empty string. OperName and AuditName
 * are plain, non-virtual display fields.
 */
using EVMETOR.Middleware.Models.BaseData;
using System;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// 券头扩展
    /// </summary>
    [Serializable]
    public class GenTicketAddtionModel
    {
        public virtual string Genticketno
        {
            get;
            set;
        }

        public virtual int Id
        {
            get;
            set;
        }

        /// <summary>
        /// Beginvalid, Endvalid and Operdate cannot be null, so only AuditDate can be left null
        /// among the dates.
        /// </summary>
        public virtual DateTime Beginvalid
        {
            get;
            set;
        }

        public virtual DateTime Endvalid
        {
            get;
            set;
        }

        public virtual int Putcount
        {
            get;
            set;
        }

        public virtual int Quantity
        {
            get;
            set;
        }

        public virtual string Prefixcode
        {
            get;
            set;
        }

        /// <summary>
        /// Snum and Enum are strings, so range bounds must be parsed before any arithmetic.
        /// </summary>
        public virtual string Snum
        {
            get;
            set;
        }

        public virtual string Enum
        {
            get;
            set;
        }

        public virtual string Jumplist
        {
            get;
            set;
        }

        public virtual string Operid
        {
            get;
            set;
        }

        public virtual DateTime Operdate
        {
            get;
            set;
        }

        public virtual string Audit
        {
            get;
            set;
        }

        public virtual DateTime? AuditDate
        {
            get;
            set;
        }

        public virtual string State
        {
            get;
            set;
        }

        public GenTicketAddtionModel()
        {
            this.State = "N";
            this.Genticketno = string.Empty;
        }

        public string OperName { get; set; }
        public string AuditName { get; set; }

    }
}
