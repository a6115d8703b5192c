using System;
using System.Collections.Generic;

namespace JalviNo.Dinner.WCT3.KZClientService.SqlUpgrade
{
    public partial class SqlUpgrade_1_0_0_1 : SqlUpgradeBase, IDatabaseUpgrade
    {

        public override string Version
        {
            get
            {
                return "1.0.0.1";
            }
        }

        /// <summary>
        /// The caller supplies the list, and it is passed as is to AddSqlString.
        /// </summary>
        public override void LoadScripts(List<string> sqlStrings)
        {
            AddSqlString(sqlStrings);
        }
    }
}
