/*
 * Data carrier linking a branch code to a ticket batch code, with Flag, Trans and Company strings;
 * all five are auto-properties that start null.
 */
using System;
using Newtonsoft.Json;
using Dapper;
using Dapper.Contrib;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    [Serializable]
    public class GenTicketUseModel
    {
        #region Model

        public virtual string Branchno { get; set; }
        public virtual string Genticketno { get; set; }
        public virtual string Flag { get; set; }
        public virtual string Trans { get; set; }
        #endregion

        #region Model

        public virtual string Company { get; set; }

        #endregion



    }
}
