/*
 * Picks the one promotion of a given type that applies right now at this client and loads its
 * product rows and excluded-type rows. Candidates come from the local promotion table, filtered by
 * date range, time of day and weekday. When a member is passed, one promotion from the server
 * proxy is added, and rows with Mflag "3" are narrowed by day, birthday and member type. A
 * descending multi-key sort chooses the winner, whose details are then read from the local detail
 * and type tables, and all three repositories share the local item data file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Core.Data;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Core;
using EVMETOR.Middleware.Services.Vip;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Utils;
using EVMETOR.Middleware.Models.Vip;

namespace EVMETOR.Client.Common.Business.Pos
{
    public class PromotionService : IPromotionService
    {
        private IRepository<Promotion> _promotionRepository = null;
        private IRepository<PromotionPro> _detailsRepository = null;
        private IRepository<PromotionType> _typeRepository = null;
        
        private IPromotionService _promotionServiceServer=null;//用于从服务端获取会员适用的活动

        /// <summary>
        /// Opens three repositories on the same local file with its password, plus a proxy to the
        /// configured server. GetCurrentPromotions calls that proxy only when it receives a member.
        /// </summary>
        public PromotionService()
        {
            _promotionRepository = new LocalRepository<Promotion>(ClientConfig.Current.ItemDataFile,
                ClientConfig.Current.LoalDbPassword);
            _detailsRepository = new LocalRepository<PromotionPro>(ClientConfig.Current.ItemDataFile,
                ClientConfig.Current.LoalDbPassword);
            _typeRepository = new LocalRepository<PromotionType>(ClientConfig.Current.ItemDataFile,
                ClientConfig.Current.LoalDbPassword);
            _promotionServiceServer = ServiceProxy.Create<IPromotionService>(ClientConfig.Current.ServerAddress);
        }

        /// <summary>
        /// 获取指定分店当前生效的优惠活动
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="type">活动类型</param>
        /// <returns></returns>
        public PromotionModel GetCurrentPromotions(string branchNo, string type, VipMemberModel member = null)
        {
            IVipMember _memberServer = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress);
            List<PromotionModel> list = new List<PromotionModel>();
            string sql = string.Empty;
            // The two branches hold one filter in two dialects: PostgreSQL uses now(), to_char and
            // EXTRACT(DOW), and SQLite uses 'now','localtime', time() and strftime('%w'). Both
            // number weekdays from 0 for Sunday to 6 for Saturday. A row passes the weekday part
            // if today's flag is not 'N', or if all seven flags are 'N'. Example: Sun='N' with
            // Mon='Y' excludes the row on a Sunday, while all seven 'N' keeps it every day.
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = string.Format(@"select a.*  from selrofen_bt_promotion a where mflag='1' and
                    a.state='Y' and date(now()) >= date(a.DBegin)  and date(now())<= date(a.DEnd)
                    and to_char(now(),'HH24:MI:SS')>=to_char(a.Sbegin,'HH24:MI:SS') and to_char(now(),'HH24:MI:SS')<=to_char(a.Send,'HH24:MI:SS')
                     and a.stopflag='N' and
                    (((a.Sun!='N' or EXTRACT(DOW FROM now())!='0')
                    and (a.Mon!='N' or EXTRACT(DOW FROM now())!='1')
                    and (a.Tue!='N' or EXTRACT(DOW FROM now())!='2')
                    and (a.Wed!='N' or EXTRACT(DOW FROM now())!='3')
                    and (a.Thu!='N' or EXTRACT(DOW FROM now())!='4')
                    and (a.Fri!='N' or EXTRACT(DOW FROM now())!='5')
                    and (a.Sat!='N' or EXTRACT(DOW FROM now())!='6')) or
                    (a.Sun='N' and a.Mon='N' and a.Tue='N' and a.Wed='N' and a.Thu='N' and a.Fri='N' and a.Sat='N'))
                    AND a.Type = '{0}'", EscapeSqlText(type));
            }
            else
            {
                // The SQLite text compares mflag with the number 1 and brackets the weekday column
                // names. The rest mirrors the PostgreSQL query.
                sql = string.Format(@"select a.*  from selrofen_bt_promotion a where mflag=1 and
                    a.state='Y' and date('now','localtime') >= date(a.DBegin)  and date('now','localtime')<= date(a.DEnd)
                    and time('now','localtime')>=time(a.Sbegin) and time('now','localtime')<=time(a.Send) and a.stopflag='N' and
                    (((a.[Sun]!='N' or strftime('%w','now','localtime')!='0')
                    and (a.[Mon]!='N' or strftime('%w','now','localtime')!='1')
                    and (a.[Tue]!='N' or strftime('%w','now','localtime')!='2')
                    and (a.[Wed]!='N' or strftime('%w','now','localtime')!='3')
                    and (a.[Thu]!='N' or strftime('%w','now','localtime')!='4')
                    and (a.[Fri]!='N' or strftime('%w','now','localtime')!='5')
                    and (a.[Sat]!='N' or strftime('%w','now','localtime')!='6')) or
                    (a.[Sun]=='N' and a.[Mon]=='N' and a.[Tue]=='N' and a.[Wed]=='N' and a.[Thu]=='N' and a.[Fri]=='N' and a.[Sat]=='N'))
                    AND a.Type = '{0}'", EscapeSqlText(type));
            }
         
            // The date and time checks in the query use the database clock, while the filters
            // below use the client's DateTime.Now.
            var data = _promotionRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<PromotionModel>(sql, CommandType.Text);
            bool isGoodsBinding = true;
            // Without a member, the local rows are used unfiltered.
            if (member == null)
            {
            }
            else
            {


                // The server is asked for the owner branch from config, and a non-null answer is
                // appended as one more candidate.
                PromotionModel boundPromotion = _promotionServiceServer.GetCurrentPromotions(ClientConfig.Current.OwnerBranch.ChBranchno, type, member);
                if (boundPromotion != null) data.Add(boundPromotion);

               

                // Walks backwards so RemoveAt(i) never shifts an element still to be visited. Each
                // continue skips the remaining checks for a removed row.
                for (int i = data.Count - 1; i >= 0; i--)
                {
                    PromotionModel p = data[i];
                    if (isGoodsBinding)
                    {
                        // Only rows with Mflag "3" are filtered, and every other candidate stays
                        // whatever its other flags say.
                        if (p.Mflag == "3") //3代表是商品绑定促销
                        {
                            // With Member "Y", a blank or "0" Day means the weekday flags decide.
                            // Any other Day value is read as a list of days of the month.
                            if (p.Member == "Y") //按可用日期过滤
                            {
                                //根据Day字段中的可用日期过滤
                                if (string.IsNullOrWhiteSpace(p.Day) || p.Day.Equals("0"))
                                {
                                    #region 过滤星期
                                    // DayOfWeek converts to 0 for Sunday through 6 for Saturday,
                                    // matching the indexes added below. Only flags exactly "Y"
                                    // count, so a row with no "Y" flag is removed.
                                    int dayofWeek = Convert.ToInt32(DateTime.Now.DayOfWeek);//当天的星期
                                    List<int> weekList = new List<int>();
                                    if (!string.IsNullOrWhiteSpace(p.Sun) && p.Sun.Equals("Y"))
                                    {
                                        weekList.Add(0);//0表示星期天
                                    }
                                    if (!string.IsNullOrWhiteSpace(p.Mon) && p.Mon.Equals("Y"))
                                    {
                                        weekList.Add(1);//1表示星期一
                                    }
                                    if (!string.IsNullOrWhiteSpace(p.Tue) && p.Tue.Equals("Y"))
                                    {
                                        weekList.Add(2);//2表示星期二
                                    }
                                    if (!string.IsNullOrWhiteSpace(p.Wed) && p.Wed.Equals("Y"))
                                    {
                                        weekList.Add(3);//3表示星期三
                                    }
                                    if (!string.IsNullOrWhiteSpace(p.Thu) && p.Thu.Equals("Y"))
                                    {
                                        weekList.Add(4);//4表示星期四
                                    }
                                    if (!string.IsNullOrWhiteSpace(p.Fri) && p.Fri.Equals("Y"))
                                    {
                                        weekList.Add(5);//5表示星期五
                                    }
                                    if (!string.IsNullOrWhiteSpace(p.Sat) && p.Sat.Equals("Y"))
                                    {
                                        weekList.Add(6);//6表示星期六
                                    }
                                    // Example: Mon='Y' and Fri='Y' on a Wednesday give the list
                                    // {1,5}, which lacks 3, so the row is removed.
                                    if (!(weekList != null && weekList.Count > 0 && weekList.Contains(dayofWeek)))
                                    {
                                        data.RemoveAt(i);
                                        continue;
                                    }
                                    #endregion
                                    
                                }
                                else
                                {
                                    //按Day字段过滤
                                    string[] arrDay = p.Day.Trim().Trim(new char[] { ',' }).Split(new char[] { ',' });//2,5,8,20
                                    // Entries are compared as text with the day number, which has
                                    // no leading zero, so "05" or " 5" would not match the 5th.
                                    // Example: Day ",2,5,20," trims to "2,5,20" and keeps the row
                                    // only on the 2nd, 5th and 20th.
                                    if (!arrDay.Contains(System.DateTime.Now.Day.ToString()))
                                    {
                                        data.RemoveAt(i);
                                        continue;
                                    }
                                }

                               
                               
                            }
                            // A birthday promotion needs a member birthday and a true result from
                            // MemberBirthUtil.IsMemberBirth. If either fails, the row is removed.
                            if (p.Birthday == "Y") //根据生日是否匹配
                            {
                                if (!member.Birthday.HasValue)
                                {
                                    data.RemoveAt(i);
                                    continue;
                                }
                                if (!MemberBirthUtil.IsMemberBirth(member))
                                {
                                    data.RemoveAt(i);
                                    continue;
                                }
                            }
                            //根据会员类别确定是否匹配
                            if (p.Membertypeno != "999999")
                            {
                                // Membertypeno "999999" skips this check, and any other value must
                                // equal the member's Typeno exactly. As the last check, it needs
                                // no continue.
                                if (p.Membertypeno != member.Typeno)
                                {
                                    data.RemoveAt(i);
                                }
                            }
                        }
                    }
                }
            }

            // With no surviving candidate, null is returned before any detail query runs.
            if (data.Count == 0) return null;
            // Example of the sort below: a row with Birthday 'Y' beats one with Birthday 'N'
            // whatever their dates, because 'Y' sorts after 'N' and the order is descending. Ties
            // go to the later Operatedate, then to Member and Mflag, and last to the larger
            // Promotionno.
            PromotionModel model = null;
            //如果只有一条记录，则直接返回
            if (data.Count == 1)
                model = data.First();
            else
            {
                //依次按生日、操作日期、会员、类型、编号倒序
                model = data.OrderByDescending(a => a.Birthday).ThenByDescending(a => a.Operatedate).ThenByDescending(a => a.Member)
                    .ThenByDescending(a => a.Mflag).ThenByDescending(a => a.Operatedate)
                    .ThenByDescending(a => a.Promotionno).FirstOrDefault();
            }

            //返回促销主表对象
            if (model != null)
            {
                // Details are read only when the chosen model has none. A model that already has
                // details keeps them, and its ExcludeTypes are not reloaded.
                if (model.Details == null || model.Details.Count == 0)
                {
                    //查询明细表并添加到折扣主表对象中
                    sql = string.Format("select * from selrofen_bt_promotion_pro where PromotionNo='{0}'", EscapeSqlText(model.Promotionno));
                    // Both lookups are keyed by the winner's Promotionno. Product rows become
                    // Details and type rows become ExcludeTypes.
                    var dataPro = _detailsRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<PromotionProModel>(sql, System.Data.CommandType.Text);
                    model.Details = dataPro;
                    //查询类别表并添加到折扣主表对象中
                    sql = string.Format("select * from selrofen_bt_promotion_type where PromotionNo='{0}'", EscapeSqlText(model.Promotionno));
                    var dataType = _typeRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<PromotionTypeModel>(sql, System.Data.CommandType.Text);
                    model.ExcludeTypes = dataType;
                }
            }


            return model;
        }

        /// <summary>
        /// Doubles each single quote so a value stays inside its quoted literal, e.g. ab'c becomes
        /// ab''c. Null stays null.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
