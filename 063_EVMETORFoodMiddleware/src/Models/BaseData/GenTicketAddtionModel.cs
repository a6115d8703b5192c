/*
 * Data carrier for one addition record of a ticket batch: validity window, counts, numbering
 * fields and audit details. Genticketno and State are never null on a fresh instance, and every
 * other string starts null. Beginvalid, Endvalid and Operdate start at DateTime.MinValue, while
 * the nullable AuditDate starts null.
 */
using System;
using Newtonsoft.Json;
using Dapper;
using Dapper.Contrib;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.BaseData;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    [Serializable]
    public class GenTicketAddtionModel
    {
        /// <summary>
        /// These defaults run before any object initializer, so values given in an initializer
        /// replace "N" and the empty string.
        /// </summary>
        public GenTicketAddtionModel() {
            this.State = "N";
            this.Genticketno = string.Empty;
        }
        #region Model

        public virtual string  Genticketno { get; set; }
        public virtual Int32 Id { get; set; }
        public virtual DateTime Beginvalid { get; set; }
        public virtual DateTime Endvalid { get; set; }
        public virtual Int32 Putcount { get; set; }
        public virtual Int32 Quantity { get; set; }
        public virtual string Prefixcode { get; set; }
        public virtual string Snum { get; set; }
        public virtual string Enum { get; set; }
        public virtual string Jumplist { get; set; }
        public virtual string Operid { get; set; }
        public virtual DateTime Operdate { get; set; }
        public virtual string Audit { get; set; }
        public virtual Nullable<DateTime> AuditDate { get; set; }
        public virtual string State { get; set; }

        #endregion

        public string OperName { get; set; }
        public string AuditName { get; set; }
        public string BeginTime { get; set; }
        public string EndTime { get; set; }

    }
}
