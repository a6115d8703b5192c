/*
 * Defines two [Serializable] shapes for a per-table print scheme. TablePrintSchemeData holds one
 * record's fields, and TablePrintSchemeQuery repeats the same fields and adds a Where string. Both
 * use auto-properties only, so every value starts at its type default: 0 for the ids and Revision,
 * and null for the Nullable members.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.TablePrintScheme
{
    /// <summary>
    /// Marks the type for .NET runtime serialization, which covers the fields behind all of these
    /// auto-properties.
    /// </summary>
    [Serializable]
    public class TablePrintSchemeData
    {
        public TablePrintSchemeData()
        {
        }


         public long Id
        {
            set;
            get;
        }


          public long TenantId
        {
            set;
            get;
        }


          public long BranchId
        {
            set;
            get;
        }


          public long  TableId
        {
            set;
            get;
        }


          /// <summary>
          /// The four print ids are int, unlike Id, TenantId, BranchId and TableId, which are long.
          /// </summary>
          public int  SettlementBillPrintId
        {
            set;
            get;
        }


          public int  TotalOrderPrintId
        {
            set;
            get;
        }


          public int  SelfTakeBillPrintId
        {
            set;
            get;
        }


          public int  TakeOutBillPrintId
        {
            set;
            get;
        }


          /// <summary>
          /// The operator ids and operator dates are Nullable, so they can be null when unset. The
          /// long and int members cannot be null, so for them an unset value looks the same as 0.
          /// </summary>
          public Nullable<long> LastOperId
        {
            set;
            get;
        }


          public Nullable<DateTime> LastOperDate
        {
            set;
            get;
        }


          public Nullable<long> OperId
        {
            set;
            get;
        }


          public Nullable<DateTime> OperDate
        {
            set;
            get;
        }


          public long Revision
        {
            set;
            get;
        }
    }

    /// <summary>
    /// Carries the same members as TablePrintSchemeData plus Where. Nothing here links a query to
    /// the record type or fills one from the other.
    /// </summary>
    [Serializable]
    public class TablePrintSchemeQuery
    {
        /// <summary>
        /// Starts null like every string here, and the class does no checking of its content.
        /// </summary>
        public string Where
        {
            set;
            get;
        }


         /// <summary>
         /// Id and the other non-nullable members default to 0, so a reader of this query cannot
         /// tell a member left unset from one set to 0.
         /// </summary>
         public long Id
        {
            set;
            get;
        }


          public long TenantId
        {
            set;
            get;
        }


          public long BranchId
        {
            set;
            get;
        }


          public long  TableId
        {
            set;
            get;
        }


          public int  SettlementBillPrintId
        {
            set;
            get;
        }


          public int  TotalOrderPrintId
        {
            set;
            get;
        }


          public int  SelfTakeBillPrintId
        {
            set;
            get;
        }


          public int  TakeOutBillPrintId
        {
            set;
            get;
        }


          public Nullable<long> LastOperId
        {
            set;
            get;
        }


          public Nullable<DateTime> LastOperDate
        {
            set;
            get;
        }


          public Nullable<long> OperId
        {
            set;
            get;
        }


          public Nullable<DateTime> OperDate
        {
            set;
            get;
        }


          public long Revision
        {
            set;
            get;
        }
    }
}
