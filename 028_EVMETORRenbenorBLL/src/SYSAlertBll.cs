/*
 * Builds the list of alert counts for a branch, each count coming from one SYSAlertDal query. Five
 * entries are added in a fixed order, all under menu id A501. The last one, a birthday count,
 * first derives month-day strings from the current date and checks the branch's query_self setting
 * through BDBranchInfoBll.
 */
using System;
using System.Collections.Generic;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model.Sys;
using EVMETOR.Renbenor.Util;
namespace EVMETOR.Renbenor.BLL
{
    public class SYSAlertBll
    {
        /// <summary>
        /// One DAL instance per SYSAlertBll, shared by all five counts.
        /// </summary>
        SYSAlertDal tool = new SYSAlertDal();
        public List<AlertEntity> GetToolList(string GrantBranch)
        {
            List<AlertEntity> toollist = new List<AlertEntity>();
            AlertEntity m = new AlertEntity();
            m.MenuID = "A501";
            m.AlertName = "库存告警";
            m.AlertNum = tool.GetErrorWarningNum(GrantBranch);
            toollist.Add(m);
            m = new AlertEntity();
            m.MenuID = "A501";
            m.AlertName = "要货单状态";
            m.AlertNum = tool.GetLastDateOrder(GrantBranch);
            toollist.Add(m);
            m = new AlertEntity();
            m.MenuID = "A501";
            m.AlertName = "直调收货单";
            m.AlertNum = tool.GetDcmDI_Count(GrantBranch);
            toollist.Add(m);
            m = new AlertEntity();
            m.MenuID = "A501";
            m.AlertName = "店间直调申请单";
            m.AlertNum = tool.GetDcmAP_Count(GrantBranch);
            toollist.Add(m);
            m = new AlertEntity();
            m.MenuID = "A501";
            m.AlertName = "今天会员生日";
            // dtis is the same instant as dt, so dates equals date and dates1 equals date1; on 5
            // March, for example, both Gregorian strings are 03-05.
            DateTime dt = DateTime.Now;
            DateTime dtis = dt;
            string date, dates, date1, dates1, dateC;
            ChineseCalendar c = new ChineseCalendar(dt);
            ChineseCalendar cc = new ChineseCalendar(dtis);
            date = dt.ToString("MM-dd");
            dates = dtis.ToString("MM-dd");
            // ChineseMonth and ChineseDay are zero-padded with the 00 format, so month 3, day 7
            // gives 03-07, the same shape as the MM-dd string in date.
            date1 = c.ChineseMonth.ToString("00") + "-" + c.ChineseDay.ToString("00");
            dates1 = cc.ChineseMonth.ToString("00") + "-" + cc.ChineseDay.ToString("00");

            var branch=new EVMETOR.Renbenor.BLL.BDBranchInfoBll();
         var mbranch = branch.GetEntityByBranchNo(GrantBranch);
            dateC = "";
            // dateC stays empty unless the branch record is found and its query_self is exactly 1;
            // a missing branch also leaves it empty.
            if (mbranch != null && mbranch.query_self == "1")
            {
                dateC = "1";
            }
         m.AlertNum = tool.GetVipBirthDay_Count(GrantBranch, date, dates, date1, dates1,dateC);
            toollist.Add(m);
            return toollist;
        }
    }
}
