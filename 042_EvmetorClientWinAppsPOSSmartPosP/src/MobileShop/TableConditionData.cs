/*
 * Flat record of one table's current state: bill number, table number and name, type, state,
 * capacity and guest count, amount, opening time, memo, prepay, reservation, merge and way fields;
 * it has no logic.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MobileShop
{
    public class TableConditionData
    {
        public string billno { get; set; }
        public int tno { get; set; }
        public string tablename { get; set; }
        public int typeno { get; set; }
        public string typename { get; set; }
        public string state { get; set; }
        public int forpeople { get; set; }
        public int people { get; set; }
        public decimal amount { get; set; }
        public DateTime opentime { get; set; }
        public string memo { get; set; }
        public bool isPrePay { get; set; }
        public string reservePerson { get; set; }
        public string reserveNo { get; set; }
        public string reserveTime { get; set; }
        /// <summary>
        /// An int marker, while the merge details are three separate strings; nothing here keeps
        /// them in step.
        /// </summary>
        public int isMerge { get; set; }
        public string mergeInfo { get; set; }

        public string mergeTableNos { get; set; }

        public string mergeTableNames
        {
            get; set;
        }
        public string wayNo { get; set; }
        public string wayName { get;set; }
    }
}
