/*
 * Holds one day's SMS execution data: the day and, for each mobile number, how many executions it
 * has.
 */
using System;
using System.Collections.Generic;

namespace Assistant.BossMiddleWare.Models.ClientModel.Account
{
    public class CurrentDaySmSDataModel
    {
        public CurrentDaySmSDataModel()
        {
            // Starts with an empty list, so the list is not null unless a caller sets it to null.
            MobileList = new List<ExcuteMobileInfo>();
        }
        public DateTime CurrentDay { get; set; }

        public IList<ExcuteMobileInfo> MobileList { get; set; }
    }

    public class ExcuteMobileInfo
    {
        public int ExecCount { get; set; }

        public string Mobile { get; set; }
    }
}
