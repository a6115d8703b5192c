/*
 * Reads discount schemes from the client's local database and returns the ones that apply now,
 * either as dish-type discount projects or as member discount projects. The project queries join
 * each detail row to its header and dish type, collapse the rows to distinct headers with
 * DataView.ToTable, then attach the matching rows to each header as Details. Availability is
 * decided in C# from the current date range, time-of-day range and weekday flag. Member discounts
 * are picked from stop-flag and date-filtered master rows by member type, birthday, weekday or day
 * of month, and are then given their detail rows. All SQL is built as strings, with values passed
 * through EscapeSqlValue.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using EVMETOR.Core;
using EVMETOR.Core.Data;
namespace EVMETOR.Client.Common.Business.Pos
{
    using AutoMapper;
    using EVMETOR.Middleware;
    using EVMETOR.Middleware.Data;
    using EVMETOR.Middleware.Entities.Pos;
    using EVMETOR.Middleware.Models.Pos;
    using EVMETOR.Middleware.Models.Vip;
    using EVMETOR.Middleware.Services.Pos;
    
    /// <summary>
    /// Implements IDiscountProjectService and holds no state besides the three repositories, so
    /// every method runs its queries again on each call.
    /// </summary>
    public class DiscountProjectService : IDiscountProjectService
    {
        /// <summary>
        /// Its DatabaseHelper runs the joined project header and detail queries and the
        /// marketing_dis_project query.
        /// </summary>
        private IRepository<DiscountProject> _discountRepository = null;
        /// <summary>
        /// Going by the calls below, its DatabaseHelper runs the selrofen_bt_disproject_master
        /// queries, whatever its type argument says.
        /// </summary>
        private IRepository<DiscountProjectDetail> _discountDetailsRepository = null;
        /// <summary>
        /// Its DatabaseHelper runs the selrofen_bt_project_detail lookups that fill member discount
        /// details.
        /// </summary>
        private IRepository<DisprojectMaster> _disprojRepository = null;


        /// <summary>
        /// All three repositories are built from the same ClientConfig.Current values, so
        /// ItemDataFile and LoalDbPassword must be set before this service is created.
        /// </summary>
        public DiscountProjectService()
        {
            _discountRepository = new LocalRepository<DiscountProject>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
            _discountDetailsRepository = new LocalRepository<DiscountProjectDetail>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
            _disprojRepository = new LocalRepository<DisprojectMaster>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. A'1
        /// becomes A''1. A null input returns null, which string formatting writes as nothing, so
        /// the literal becomes ''.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns every project that has at least one detail row, each with its Details. When
        /// avaliableOnly is true, it returns only the projects that are valid at this moment.
        /// </summary>
        public IList<DiscountProjectModel> GetAllDiscountProject(bool avaliableOnly)
        {
            // The query returns one row per detail. The header and dish-type columns are repeated
            // on each row, and LEFT JOIN leaves them null when no header or type row matches.
            // Project numbers are compared trimmed on both sides.
            var strSql = $@"
                SELECT  b.ch_projectno AS ProjectNo,
                        b.vch_projectname AS ProjectName,
                        b.dt_begin AS BeginDate,
                        b.dt_end AS EndDate,
                        b.dt_begintime AS BeginTime,
                        b.dt_endtime AS EndTime,
                        b.ch_dishflag AS Dishflag,
                        b.ch_sun AS Sun,
                        b.ch_mon AS Mon,
                        b.ch_tues AS Tues,
                        b.ch_wed AS Wed,
                        b.ch_thurs AS Thurs,
                        b.ch_friday AS Friday,
                        b.ch_sat AS Sat, 
                        a.ch_typeno AS TypeNo, 
                        a.int_discount AS Discount,
                        c.vch_typename AS TypeName,
                        c.ch_seriesno AS SeriesNo
                FROM selrofen_bt_project_detail a LEFT JOIN selrofen_bt_project b ON trim(b.ch_projectno) = trim(a.ch_projectno)
                LEFT JOIN selrofen_bt_dish_type c ON trim(c.ch_typeno) = trim(a.ch_typeno)";
            var discountProjects = _discountRepository.DatabaseHelper.ExecuteQueryAsDataTable(strSql);
            DataView dvMenu = new DataView(discountProjects);
            // The true argument makes the copy distinct over the header columns, so a project with
            // three detail rows yields one row here when those header values are identical.
            DataTable dtMenu = dvMenu.ToTable(true, "ProjectNo", "ProjectName", "BeginDate", "EndDate", "BeginTime", "EndTime", "Dishflag", "Sun", "Mon", "Tues", "Wed", "Thurs", "Friday", "Sat");
            // Drops rows with an empty or null ProjectNo, which come from detail rows whose header
            // is missing.
            var discountPrjs = dtMenu.CreateDataReader().ToList<DiscountProjectModel>().Where(p => !string.IsNullOrEmpty(p.ProjectNo)).ToList();
            foreach (var item in discountPrjs)
            {
                // At least one row matches, since the header came from these same rows, so
                // CopyToDataTable, which throws on an empty sequence, always gets input. Each
                // whole joined row, header columns included, is read into a detail model.
                var dr = discountProjects.OfType<DataRow>().Where(r => r["ProjectNo"].ToString().Trim().Equals(item.ProjectNo.Trim())).ToList().CopyToDataTable();
                item.Details = dr.CreateDataReader().ToList<DiscountProjectDetailModel>();
            }

            // A project passes when now lies inside its date range and its time-of-day range and
            // its flag for today's weekday passes IsTrue. For example, on a Tuesday only projects
            // whose Tues flag passes remain.
            if (avaliableOnly)
            {
                discountPrjs = discountPrjs.Where(p => DateTime.Now.IsBetweenDate(p.BeginDate, p.EndDate) && DateTime.Now.IsBetweenTime(p.BeginTime, p.EndTime))
                                    .Where(p =>
                                    {
                                        switch (DateTime.Now.DayOfWeek)
                                        {
                                            case DayOfWeek.Friday: return p.Friday.IsTrue();
                                            case DayOfWeek.Monday: return p.Mon.IsTrue();
                                            case DayOfWeek.Saturday: return p.Sat.IsTrue();
                                            case DayOfWeek.Sunday: return p.Sun.IsTrue();
                                            case DayOfWeek.Thursday: return p.Thurs.IsTrue();
                                            case DayOfWeek.Tuesday: return p.Tues.IsTrue();
                                            case DayOfWeek.Wednesday: return p.Wed.IsTrue();
                                            default: return false;
                                        }
                                    }).ToList();
            }

            return discountPrjs;
        }

        /// <summary>
        /// Finds the newest active marketing scheme whose project exists. It returns that project
        /// with its details only if the project is valid right now, and null otherwise.
        /// </summary>
        public DiscountProjectModel GetNearestMarketingDisProject()
        {
            var strSql = string.Empty;
            if (!ClientConfig.Current.IsSqlite)
            {
                // Keeps schemes with projectState 'Y' that have a header in selrofen_bt_project
                // and takes only the one with the latest Operdate, so at most one row comes back.
                strSql = $@"   SELECT  a.*
                                    FROM    marketing_dis_project a
                                            INNER JOIN selrofen_bt_project b ON trim(a.ProjectNo) = trim(b.ch_projectno)
                                    where a.projectState = 'Y'
                                    order by a.Operdate desc limit 1";
            }
            else
            {
                strSql = $@"   SELECT  a.*
                                    FROM    marketing_dis_project a
                                            INNER JOIN selrofen_bt_project b ON trim(a.ProjectNo) = trim(b.ch_projectno)
                                    where a.projectState = 'Y'
                                    order by a.Operdate desc limit 1";
            }
            var discountProjects = _discountRepository.DatabaseHelper.ExecuteQueryAsDataTable(strSql);
            if (discountProjects == null || discountProjects.Rows.Count == 0)
                return null;
            // The begindate, enddate, begintime and endtime columns must hold text that
            // DateTime.Parse accepts. A null value renders as an empty string and makes Parse
            // throw.
            var beginDateTime = DateTime.Parse(discountProjects.Rows[0]["begindate"].ToString());
            var endDateTime = DateTime.Parse(discountProjects.Rows[0]["enddate"].ToString());
            var beginTime = DateTime.Parse(discountProjects.Rows[0]["begintime"].ToString());
            var endTime = DateTime.Parse(discountProjects.Rows[0]["endtime"].ToString());

            DataRow rowPrj = null;
            // With at most one row, only the newest scheme is checked. If it is outside its date
            // or time window, the method returns null rather than trying an older scheme.
            foreach (DataRow r in discountProjects.Rows)
            {
                beginDateTime = DateTime.Parse(r["begindate"].ToString());
                endDateTime = DateTime.Parse(r["enddate"].ToString());
                beginTime = DateTime.Parse(r["begintime"].ToString());
                endTime = DateTime.Parse(r["endtime"].ToString());

                if (DateTime.Now.IsBetweenDate(beginDateTime, endDateTime) && DateTime.Now.IsBetweenTime(beginTime, endTime))
                {
                    rowPrj = r;
                    break;
                }
            }
            if (rowPrj == null)
            {
                return null;
            }
            // The project number comes from the marketing row and selects the header and details
            // in the next query.
            var prjNo = Convert.ToString(rowPrj["projectno"]);
            if (string.IsNullOrEmpty(prjNo))
                return null;
            // This is the same joined query as in GetAllDiscountProject, narrowed to the trimmed
            // project number.
            var strSqlDetail = string.Format(@"
                SELECT  b.ch_projectno AS ProjectNo,
                        b.vch_projectname AS ProjectName,
                        b.dt_begin AS BeginDate,
                        b.dt_end AS EndDate,
                        b.dt_begintime AS BeginTime,
                        b.dt_endtime AS EndTime,
                        b.ch_dishflag AS Dishflag,
                        b.ch_sun AS Sun,
                        b.ch_mon AS Mon,
                        b.ch_tues AS Tues,
                        b.ch_wed AS Wed,
                        b.ch_thurs AS Thurs,
                        b.ch_friday AS Friday,
                        b.ch_sat AS Sat, 
                        a.ch_typeno AS TypeNo, 
                        a.int_discount AS Discount,
                        c.vch_typename AS TypeName,
                        c.ch_seriesno AS SeriesNo
                FROM selrofen_bt_project_detail a LEFT JOIN selrofen_bt_project b ON trim(b.ch_projectno) = trim(a.ch_projectno)
                LEFT JOIN selrofen_bt_dish_type c ON trim(c.ch_typeno) = trim(a.ch_typeno) where trim(a.ch_projectno) = '{0}'", EscapeSqlValue(prjNo));
            var discountProjectsDetails = _discountRepository.DatabaseHelper.ExecuteQueryAsDataTable(strSqlDetail);
            DataView dvMenu = new DataView(discountProjectsDetails);
            DataTable dtMenu = dvMenu.ToTable(true, "ProjectNo", "ProjectName", "BeginDate", "EndDate", "BeginTime", "EndTime", "Dishflag", "Sun", "Mon", "Tues", "Wed", "Thurs", "Friday", "Sat");
            var discountPrjs = dtMenu.CreateDataReader().ToList<DiscountProjectModel>().Where(p => !string.IsNullOrEmpty(p.ProjectNo)).ToList();
            foreach (var item in discountPrjs)
            {
                var dr = discountProjectsDetails.OfType<DataRow>().Where(r => r["ProjectNo"].ToString().Trim().Equals(item.ProjectNo.Trim())).ToList().CopyToDataTable();
                item.Details = dr.CreateDataReader().ToList<DiscountProjectDetailModel>();
            }
            // The project header is checked again here, this time with the weekday flags from
            // selrofen_bt_project. So a scheme that is active for its date and time but not flagged
            // for today's weekday yields null.
            discountPrjs = discountPrjs.Where(p => DateTime.Now.IsBetweenDate(p.BeginDate, p.EndDate) && DateTime.Now.IsBetweenTime(p.BeginTime, p.EndTime))
                                .Where(p =>
                                {
                                    switch (DateTime.Now.DayOfWeek)
                                    {
                                        case DayOfWeek.Friday: return p.Friday.IsTrue();
                                        case DayOfWeek.Monday: return p.Mon.IsTrue();
                                        case DayOfWeek.Saturday: return p.Sat.IsTrue();
                                        case DayOfWeek.Sunday: return p.Sun.IsTrue();
                                        case DayOfWeek.Thursday: return p.Thurs.IsTrue();
                                        case DayOfWeek.Tuesday: return p.Tues.IsTrue();
                                        case DayOfWeek.Wednesday: return p.Wed.IsTrue();
                                        default: return false;
                                    }
                                }).ToList();
            // Returns null when the weekday or window filter removed the project.
            var discountPrj = discountPrjs.FirstOrDefault();
            return discountPrj;
        }

        /// <summary>
        /// Picks one discount master project for a member and returns it mapped, with its detail
        /// rows. It returns null when the member is null, its type's Favourable value does not
        /// match, or no project matches. Only member itself is null-checked, so member.MType must
        /// be set.
        /// </summary>
        public DisprojectMasterModel GetMemberDiscount(VipMemberModel member)
        {
            if (member == null)
                return null;
            if (member.MType.Favourable == null) return null;
            if (member.MType.Favourable.Trim() != "3")
                return null;
            // Reads only projects whose stop flag is 'N' and whose dt_begin to dt_end range covers
            // today's date, both ends included. Weekday and day rules are applied below in C#.
            string sql = $@"
select a.*  
from   selrofen_bt_disproject_master a 
where   a.ch_stopflag='N' 
        and date('now','localtime') >= date(a.dt_begin)  
        and date('now','localtime')<= date(a.dt_end)
        -- and(((a.[ch_sun]!='N' or strftime('%w','now')!='0')
        -- and (a.[ch_mon]!='N' or strftime('%w','now')!='1')
        -- and (a.[ch_tues]!='N' or strftime('%w','now')!='2')
        -- and (a.[ch_wed]!='N' or strftime('%w','now')!='3')
        -- and (a.[ch_thurs]!='N' or strftime('%w','now')!='4')
        -- and (a.[ch_friday]!='N' or strftime('%w','now')!='5')
        -- and (a.[ch_sat]!='N' or strftime('%w','now')!='6')) 
        -- or(a.[ch_sun]=='N' and a.[ch_mon]=='N' and a.[ch_tues]=='N' and a.[ch_wed]=='N' and a.[ch_thurs]=='N' and a.[ch_friday]=='N' and a.[ch_sat]=='N'))
";// Favorabletype的值为3代表折扣
            // SQLite's date('now') is UTC; PostgreSQL's is already local and takes no modifier.
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("date('now','localtime')", "date('now')");
            }
            // The sort sets priority: descending by Enablebirthday, then Mstart, then Operdate.
            // The loop takes the first project in that order that matches.
            var projects = _discountDetailsRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<DisprojectMaster>(sql)
                .OrderByDescending(a => a.Enablebirthday).ThenByDescending(a => a.Mstart).ThenByDescending(a => a.Operdate);
            DisprojectMaster bestPrj = null;
            foreach (var item in projects)
            {
                // A Mtypeno of "0" matches any member type. Otherwise the trimmed value must equal
                // member.Typeno exactly, and Typeno itself is not trimmed.
                if (item.Mtypeno.Trim() != "0" && (item.Mtypeno.Trim() != member.Typeno))
                    continue;
                // A birthday project matches only when today's month and day equal the member's
                // birthday. If they do not, the same project can still match through its Mstart
                // rules below.
                if (item.Enablebirthday.IsTrue())
                {
                    if (member.Birthday.HasValue)
                    {
                        if (member.Birthday.Value.Month == DateTime.Now.Month && member.Birthday.Value.Day == DateTime.Now.Day)
                        {
                            bestPrj = item;
                            break;
                        }
                    }
                }
                if (item.Mstart.IsTrue())
                {
                    // An empty or "0" Mday means the project runs on the weekdays flagged "Y".
                    // Otherwise Mday lists days of the month.
                    if (string.IsNullOrWhiteSpace(item.Mday) || item.Mday.Equals("0"))
                    {
                        // DayOfWeek numbers Sunday as 0 through Saturday as 6, matching the values
                        // added below. On a Wednesday, for example, dayOfweek is 3 and the project
                        // matches when Wed is "Y".
                        var dayOfweek = Convert.ToInt32(DateTime.Now.DayOfWeek);
                        List<int> lstDay = new List<int>();
                        if (!string.IsNullOrWhiteSpace(item.Sun) && item.Sun.Equals("Y"))
                        {
                            lstDay.Add(0);
                        }

                        if (!string.IsNullOrWhiteSpace(item.Mon) && item.Mon.Equals("Y"))
                        {
                            lstDay.Add(1);
                        }

                        if (!string.IsNullOrWhiteSpace(item.Tues) && item.Tues.Equals("Y"))
                        {
                            lstDay.Add(2);
                        }

                        if (!string.IsNullOrWhiteSpace(item.Wed) && item.Wed.Equals("Y"))
                        {
                            lstDay.Add(3);
                        }

                        if (!string.IsNullOrWhiteSpace(item.Thurs) && item.Thurs.Equals("Y"))
                        {
                            lstDay.Add(4);
                        }

                        if (!string.IsNullOrWhiteSpace(item.Friday) && item.Friday.Equals("Y"))
                        {
                            lstDay.Add(5);
                        }

                        if (!string.IsNullOrWhiteSpace(item.Sat) && item.Sat.Equals("Y"))
                        {
                            lstDay.Add(6);
                        }

                        // When no weekday flag is "Y", the list stays empty and the project cannot
                        // match here.
                        if (lstDay != null && lstDay.Count > 0 && lstDay.Contains(dayOfweek))
                        {
                            bestPrj = item;
                            break;
                        }
                    }
                    else
                    {
                        // Outer commas are stripped before splitting, so ",1,15," gives 1 and 15.
                        // Entries are compared as exact strings with today's day number, so on the
                        // 15th "15" matches but " 15" or "015" does not.
                        string[] day = item.Mday.Trim().Trim(',').Split(',');
                        if (day.Contains(DateTime.Now.Day.ToString()))
                        {
                            bestPrj = item;
                            break;
                        }
                    }
                }
            }
            if (bestPrj != null)
            {
                // Details are fetched by an exact, untrimmed ch_projectno match.
                string prjDetailSql = $"SELECT * FROM selrofen_bt_project_detail where ch_projectno='{EscapeSqlValue(bestPrj.Projectno)}'";
                var prjDetails = _disprojRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<DiscountProjectDetail>(prjDetailSql);
                // Uses AutoMapper's static Mapper, so maps for DisprojectMaster and
                // DiscountProjectDetail to their models must be configured before this runs.
                var model = Mapper.Map<DisprojectMasterModel>(bestPrj);
                model.Details = Mapper.Map<List<DiscountProjectDetailModel>>(prjDetails.ToList());
                return model;
            }
            return null;

        }

        /// <summary>
        /// Looks up a master project by number with no date, stop-flag or member checks. It returns
        /// null when no row matches; otherwise it returns the first row with its details, which may
        /// be an empty list.
        /// </summary>
        public DisprojectMasterModel GetMemberDiscountByNo(string projectNo)
        {
            // Compares Ch_projectno exactly, with no trim, unlike the joined project queries.
            string sql = string.Format("select a.*  from selrofen_bt_disproject_master a where a.Ch_projectno='{0}'", EscapeSqlValue(projectNo));
            var projectList = _discountDetailsRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<DisprojectMaster>(sql);
            if (projectList.Count == 0)
                return null;
            var proMaster = Mapper.Map<DisprojectMasterModel>(projectList.FirstOrDefault());

            string prjDetailSql = $"SELECT * FROM selrofen_bt_project_detail where ch_projectno='{EscapeSqlValue(projectNo)}'";
            var prjDetails = _disprojRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<DiscountProjectDetail>(prjDetailSql);
            proMaster.Details = Mapper.Map<List<DiscountProjectDetailModel>>(prjDetails.ToList());
            return proMaster;
        }

        /// <summary>
        /// Builds the project with this number the same way as GetAllDiscountProject and returns it
        /// only if it is valid now. It returns null when the project has no detail rows or fails
        /// the date, time or weekday test.
        /// </summary>
        public DiscountProjectModel GetDiscountProjectByNo(string projectNo)
        {
            var strSql = string.Format(@"
                SELECT  b.ch_projectno AS ProjectNo,
                        b.vch_projectname AS ProjectName,
                        b.dt_begin AS BeginDate,
                        b.dt_end AS EndDate,
                        b.dt_begintime AS BeginTime,
                        b.dt_endtime AS EndTime,
                        b.ch_dishflag AS Dishflag,
                        b.ch_sun AS Sun,
                        b.ch_mon AS Mon,
                        b.ch_tues AS Tues,
                        b.ch_wed AS Wed,
                        b.ch_thurs AS Thurs,
                        b.ch_friday AS Friday,
                        b.ch_sat AS Sat, 
                        a.ch_typeno AS TypeNo, 
                        a.int_discount AS Discount,
                        c.vch_typename AS TypeName,
                        c.ch_seriesno AS SeriesNo
                FROM selrofen_bt_project_detail a LEFT JOIN selrofen_bt_project b ON trim(b.ch_projectno) = trim(a.ch_projectno)
                LEFT JOIN selrofen_bt_dish_type c ON trim(c.ch_typeno) = trim(a.ch_typeno) where trim(a.ch_projectno) = '{0}'", EscapeSqlValue(projectNo));
            var discountProjects = _discountRepository.DatabaseHelper.ExecuteQueryAsDataTable(strSql);
            DataView dvMenu = new DataView(discountProjects);
            DataTable dtMenu = dvMenu.ToTable(true, "ProjectNo", "ProjectName", "BeginDate", "EndDate", "BeginTime", "EndTime", "Dishflag", "Sun", "Mon", "Tues", "Wed", "Thurs", "Friday", "Sat");
            var discountPrjs = dtMenu.CreateDataReader().ToList<DiscountProjectModel>().Where(p => !string.IsNullOrEmpty(p.ProjectNo)).ToList();
            foreach (var item in discountPrjs)
            {
                var dr = discountProjects.OfType<DataRow>().Where(r => r["ProjectNo"].ToString().Trim().Equals(item.ProjectNo.Trim())).ToList().CopyToDataTable();
                item.Details = dr.CreateDataReader().ToList<DiscountProjectDetailModel>();
            }
            // The availability filter is fixed on here, so this method never returns a project
            // that is outside its window.
            bool avaliableOnly = true;
            if (avaliableOnly)
            {
                discountPrjs = discountPrjs.Where(p => DateTime.Now.IsBetweenDate(p.BeginDate, p.EndDate) && DateTime.Now.IsBetweenTime(p.BeginTime, p.EndTime))
                                    .Where(p =>
                                    {
                                        switch (DateTime.Now.DayOfWeek)
                                        {
                                            case DayOfWeek.Friday: return p.Friday.IsTrue();
                                            case DayOfWeek.Monday: return p.Mon.IsTrue();
                                            case DayOfWeek.Saturday: return p.Sat.IsTrue();
                                            case DayOfWeek.Sunday: return p.Sun.IsTrue();
                                            case DayOfWeek.Thursday: return p.Thurs.IsTrue();
                                            case DayOfWeek.Tuesday: return p.Tues.IsTrue();
                                            case DayOfWeek.Wednesday: return p.Wed.IsTrue();
                                            default: return false;
                                        }
                                    }).ToList();
            }

            // SingleOrDefault returns null when no header remains and throws when more than one
            // distinct header row remains.
            return discountPrjs.SingleOrDefault();
        }
    }
}
