/*
 * Applies member pricing to the dishes of an order and tracks pushed order notices stored in a
 * PostgreSQL table. CalcMemberDiscount chooses one of three pricing modes from the member type's
 * Favourable value and changes each dish's price, discount rate and flags in place, returning true
 * on success or false with an error message. The three notice methods share the kz_orderlist
 * table. GetKZOrderNotices returns rows with state '0', a pull count under 5 and a creation time
 * within the last 72 hours. KZOrderNoticesUpdateCnt raises a row's pull count, and
 * KZOrderNoticesUpdateState marks the row done on success. Together these decide when a row stops
 * being returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using JalviNo.Dinner.WCT3.KZClientService.Services;
using EVMETOR.Client.Common;
using EVMETOR.Core;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.PGSQLServer;
using JalviNo.Dinner.KZSocketMiddleware.Interface;
using JalviNo.Dinner.KZSocketMiddleware.KZModel;
using EVMETOR.Middleware.Data;

namespace EVMETOR.KZService.Service
{
    public partial class OrderKZClientServiceForNORVANIX : BaseService, IOrderClientService
    {      
        /// <summary>
        /// Returns false without touching dishes when Favourable is "1" and Typeno is empty. Any
        /// exception, including one from a SingleOrDefault that finds duplicates, returns false
        /// with the message in errMsg. An unknown Favourable value changes nothing and still
        /// returns true.
        /// </summary>
        private bool CalcMemberDiscount(EVMETOR.Middleware.Models.Vip.VipMemberModel CurrentMember, EVMETOR.Middleware.Models.Pos.OrderTempMasterModel Order, ref string errMsg)
        {
            bool Flag = false;
            errMsg = string.Empty;
            try
            {
                #region 计算会员打折信息
                // Mode "1" prices each ordinary dish using special-price records that match the
                // dish and the member type.
                if (CurrentMember.MType.Favourable == "1")
                {
                    //对某些菜品特价
                    if (string.IsNullOrEmpty(CurrentMember.MType.Typeno))
                    {
                        // Flag is still false here, so the caller gets a failure with an empty
                        // errMsg.
                        return Flag;
                    }
                    // Records match in three cases: the prefixed type number, the bare one, or
                    // "Y", which matches every member type. For example, Typeno " 03 " matches
                    // MTypeno "Z03", "03" or "Y".
                    string typeno = "Z" + CurrentMember.MType.Typeno.Trim();
                    string typeno2 = CurrentMember.MType.Typeno.Trim();
                    // 本地特价数据
                    ISpecialDishService ssd = ServiceProxy.Create<ISpecialDishService>();
                    // The branch's special prices are read through the local service here and
                    // through the server address below. Both lists are merged for each dish.
                    var _allSpecialDishes = ssd.GetAllSpecialDish(ClientConfig.Current.BranchNo);

                    // 网络特价数据
                    ISpecialDishService onlinessd = ServiceProxy.Create<ISpecialDishService>(ClientConfig.Current.ServerAddress);
                    var onlines = onlinessd.GetAllSpecialDish(ClientConfig.Current.BranchNo);

                    Order.Tables.ToList().ForEach(x => { (GetNormalOrderDishes(x.OrderDishes)).ToList().ForEach(d =>
                    {
                        // Union drops duplicates by the model's own equality. Dish number and spec
                        // are compared after trimming, but MTypeno is compared exactly.
                        List<DishSpecialModel> tempspecial = (onlines.Union(_allSpecialDishes)).Where(s => s.DishNo.Trim().Equals(d.ChDishno.Trim())).Where(s => s.Spec.Trim().Equals(d.VchSpec.Trim())).Where(s => typeno.Equals(s.MTypeno) || typeno2.Equals(s.MTypeno) || "Y".Equals(s.MTypeno)).ToList();
                        DishSpecialModel memberDiscount = null;

                        #region 筛选折扣记录
                        if (tempspecial != null && tempspecial.Count > 0)
                        {
                            // Sorting descending puts birthday records ("Y") first, then
                            // member-day records, then the most recently operated ones. The loop
                            // then takes the first record that applies today.
                            tempspecial = tempspecial.OrderByDescending(a => a.MemberBirthday).ThenByDescending(a => a.IsMemberDay).ThenByDescending(a => a.OperDate).ToList();

                            for (int i = 0; i < tempspecial.Count; i++)
                            {
                                // A birthday record is used only when the member has a birthday
                                // and MemberBirthUtil says it is today. Otherwise the next record
                                // is tried.
                                if (tempspecial[i].MemberBirthday == "Y")//有会员生日折扣（生日特价）
                                {
                                    if (CurrentMember == null)
                                    {
                                        continue;
                                    }
                                    if (!CurrentMember.Birthday.HasValue || !EVMETOR.Middleware.Utils.MemberBirthUtil.IsMemberBirth(CurrentMember))
                                    {
                                        continue;
                                    }
                                    memberDiscount = tempspecial[i];
                                    break;
                                }
                                else if (tempspecial[i].IsMemberDay == "Y")
                                {
                                    // A member-day record applies when MemberDay is empty or lists
                                    // today's day of month. For example, "1,15" applies on the
                                    // 15th and is skipped on the 16th. The entries must have no
                                    // leading zeros, because the day is formatted as "5", not
                                    // "05".
                                    if (!tempspecial[i].MemberDay.Split(',').Contains(DateTime.Now.Day.ToString()) && tempspecial[i].MemberDay != "") continue;
                                    memberDiscount = tempspecial[i];
                                    break;
                                }
                                else
                                {
                                    // A record with neither flag is taken at once, so it wins only
                                    // when no earlier birthday or member-day record applied.
                                    memberDiscount = tempspecial[i];
                                    break;
                                }
                            }
                        }
                        #endregion

                        // This resets any rate discount to 100, meaning no percentage off, before
                        // prices are chosen. RenbenorSpecFlag keeps the dish's special flag as it was
                        // before member pricing.
                        d.IntDiscount = 100;
                        d.RenbenorSpecFlag = d.ChSpecialflag;
                        // Only dishes with a spec get their member price refreshed. Dishes without
                        // one keep whatever NumMPrice they already carry.
                        if (!string.IsNullOrEmpty(d.VchSpec))
                        {
                            #region 获取阶梯会员价

                            // If two specs share the trimmed name, SingleOrDefault throws and the
                            // whole calculation fails.
                            var dishspec = d.Dish.DishSpecs.Where(p => p.VchSpec.Trim().Equals(d.VchSpec.Trim())).SingleOrDefault();
                            if (dishspec != null)
                            {
                                d.NumMPrice = dishspec.NumMPrice1.TryDec();
                            }
                            else
                            {
                                // A missing spec is logged, and the member price is set to zero.
                                // The branches below treat zero as no member price.
                                Logger.Error("会员刷卡异常：品项信息缺失（规格数据问题）", new Exception(), true);
                                d.NumMPrice = 0;
                            }

                            #endregion
                        }
                        // With no matching special record, the choice is between the dish's
                        // existing special price and its member price.
                        if (memberDiscount == null)
                        {
                            if ("Y".Equals(d.ChSpecialflag))
                            {
                                //当原特价大于会员价
                                if (d.NumMPrice <= 0 || d.NumMPrice > d.NumPrice)
                                {
                                    d.NumPrice = d.NumPrice;
                                    d.ChSpecialflag = "Y";
                                    d.ChSpecialflagM = "N";
                                }
                                else
                                {
                                    d.NumPrice = d.NumMPrice;
                                    d.ChSpecialflag = "Y";
                                    d.ChSpecialflagM = "Y";
                                    d.IfMemberPrice = true;
                                }
                            }
                            else
                            {
                                // A non-special dish with a zero member price is left untouched. A
                                // positive one replaces both the price and the original price.
                                if (d.NumMPrice > 0)
                                {
                                    d.NumPrice = d.NumMPrice;
                                    d.NumPriceOrg = d.NumMPrice;
                                    d.ChSpecialflag = "Y";
                                    d.ChSpecialflagM = "Y";
                                    d.IfMemberPrice = true;
                                }
                            }
                        }
                        else
                        {

                            // A special dish with a record takes the lowest non-zero value among
                            // its current price, member price and record price. If its current
                            // price is 0, it stays 0.
                            if ("Y".Equals(d.ChSpecialflag))
                            {
                                decimal[] prices = new decimal[] { d.NumPrice, d.NumMPrice, memberDiscount.Price1 };
                                decimal p = prices.Min();
                                if (d.NumPrice == 0)
                                {
                                    p = 0m;
                                }
                                else
                                {
                                    decimal[] ary = prices.Where(a => a != 0m).ToArray();
                                    if (ary != null && ary.Count() > 0)
                                    {
                                        // For example, prices {30, 0, 25} give non-zero values
                                        // {30, 25}, so p is 25. That equals prices[2], so the
                                        // record-price branch is used.
                                        p = ary.Min();
                                    }
                                }

                                d.NumPrice = p;
                                // On a tie the member price is checked first. Every branch sets
                                // IfMemberPrice; only ChSpecialflagM differs.
                                if (p == prices[1])//会员价与特价相等取会员价（显示会员价）
                                {
                                    d.ChSpecialflag = "Y";
                                    d.ChSpecialflagM = "Y";
                                    d.IfMemberPrice = true;
                                }
                                else if (p == prices[2])//会员价与生日特价相等取生日特价
                                {
                                    d.ChSpecialflag = "Y";
                                    d.ChSpecialflagM = "Y";
                                    d.IfMemberPrice = true;
                                }
                                else //取特价
                                {
                                    d.ChSpecialflag = "Y";
                                    d.ChSpecialflagM = "N";
                                    d.IfMemberPrice = true;
                                }
                            }
                            else
                            {
                                // A non-special dish takes the lower non-zero value of member
                                // price and record price, and the dish is then flagged special.
                                // For example, member price 0 and record price 18 give 18. If both
                                // are zero, NumPriceOrg1 is used.
                                decimal[] prices = new decimal[] { d.NumMPrice, memberDiscount.Price1 };
                                decimal p = prices.Min();
                                d.ChSpecialflag = "Y";
                                d.ChSpecialflagM = "Y";
                                decimal[] ary = prices.Where(a => a != 0m).ToArray();
                                if (ary != null && ary.Count() > 0)
                                {
                                    p = ary.Min();
                                }
                                else
                                {
                                    p = d.NumPriceOrg1.TryDec();
                                }
                                d.NumPrice = p;
                                d.NumPriceOrg = p;
                                d.IfMemberPrice = true;
                            }
                        }

                    }); });

                }
                else if (CurrentMember.MType.Favourable == "2")  //对整单打折
                {

                    // Mode "2" applies the member type's rate to every dish whose special flag is
                    // "N", ignoring case. Special-priced dishes keep their price.
                    Order.Tables.ToList().ForEach(x => { (GetNewNormalOrderDishes(x.OrderDishes)).ToList().ForEach(d =>
                        {
                            if ("N".Equals(d.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
                            {
                                d.IntDiscount = CurrentMember.MType.Discount;
                                d.IfMemberPrice = true;
                                d.ChSpecialflagM = "N";
                            }
                          
                        }); });
                }
                else if (CurrentMember.MType.Favourable == "3")
                {
                    // Mode "3" first asks the server for a discount project tied to this member.
                    // The project number is stored on the member.
                    var memberdis = ServiceProxy.Create<IDiscountProjectService>(ClientConfig.Current.ServerAddress).GetMemberDiscount(CurrentMember);
                    bool useMember = false;
                    if (memberdis != null)
                    {
                        CurrentMember.VipMemberDiscountProjectNo = memberdis.Projectno;
                        Order.Tables.ToList().ForEach(x => { (GetDiscountProOrderDishes(x.OrderDishes)).ToList().ForEach(d =>
                        {
                            // When the project's Dishflag is set, only dishes marked discountable
                            // take part.
                            if (memberdis.Dishflag.IsTrue() && !d.Dish.ChDiscount.IsTrue())
                            {
                                return;
                            }
                            if ("N".Equals(d.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
                            {
                                // Among the details for the dish's category, the one with the
                                // largest Discount value is taken.
                                var detail = memberdis.Details.Where(p => p.TypeNo.Trim() == d.Dish.ChTypeno.Trim()).OrderByDescending(p => p.Discount).FirstOrDefault();
                                if (detail != null)
                                {

                                    // This becomes true once any dish receives a server-project
                                    // discount, which suppresses the fallback below.
                                    useMember = true;
                                    d.IntDiscount = detail.Discount;
                                    d.IfMemberPrice = true;
                                    d.ChSpecialflagM = "N";
                                }



                            }

                        }); });
                    }

                    // The fallback runs when the server returns no project or no dish matched it.
                    // It uses the local discount project whose number equals the member type's
                    // Projectno.
                    if (!useMember)//是否使用会员优惠
                    {
                        var pros = ServiceProxy.Create<IDiscountProjectService>().GetAllDiscountProject(true);
                        var project = pros.Where(p => p.ProjectNo.Equals(CurrentMember.MType.Projectno)).SingleOrDefault();//根据会员方案查对应的折扣方案
                        if (project != null)
                        {
                            Order.Tables.ToList().ForEach(x => { (GetDiscountProOrderDishes(x.OrderDishes)).ToList().ForEach(d =>
                            {
                                // The same rules apply here: the Dishflag restriction, "N" dishes
                                // only, and the largest Discount value for the category.
                                if (project.Dishflag.IsTrue() && !d.Dish.ChDiscount.IsTrue())
                                {
                                    return;
                                }
                                if ("N".Equals(d.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    var detail =
                                    project.Details.Where(p => p.TypeNo.Trim().Equals(d.Dish.ChTypeno.Trim())).OrderByDescending(p => p.Discount).FirstOrDefault();
                                    if (detail != null)
                                    {
                                        d.IntDiscount = detail.Discount;
                                        d.IfMemberPrice = true;
                                        d.ChSpecialflagM = "N";
                                    }
                                }
                            });
                            });
                        }
                    }
                }
                // This is reached after every mode, including unrecognised Favourable values.
                Flag = true;
                #endregion
            }
            catch (Exception ex)
            {
                // The failure is logged, and the exception text is passed back through errMsg so
                // the caller can show it.
                Logger.Error("会员计算折扣失败", ex, true);
                errMsg = "会员计算折扣失败:" + ex.Message;
                Flag = false;
            }
            return Flag;
        }




        /// <summary>
        /// 获取客至订单推送通知
        /// </summary>
        public List<OrderNotice> GetKZOrderNotices()
        {
            // Without a branch number no query runs, and an empty list is returned.
            if (string.IsNullOrEmpty(ClientConfig.Current.BranchNo))
            {
                return new List<OrderNotice>();
            }

            PGSqlHelper ph = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings);

            // {0} is the creation-time cutoff. {1} is the branch number, which is put in front of
            // vch_billno in the result. Rows already uploaded, pulled five times or older than the
            // cutoff are excluded.
            string sql = @"select	cast(int_flowid as varchar) as int_flowid, --流水号 
			                        vch_fOrderNum, --客至订单号 
			                        vch_fTableCode, --桌台号 
			                        vch_fOrderState, --订单状态：1 已结算;2 已取消（线下取消订单） 
			                        '{1}' || vch_billno as vch_billno, --线下订单号（备查） 
			                        vch_state,	--0 未上传；1 已上传 
			                        date_createdate, --记录时间
			                        date_operdate, --处理时间/上传时间
			                        vch_payno,--线下付款单号
			                        coalesce(int_cnt,0) as int_cnt,----拉取次数
			                        vch_memo----拉取失败后的日志
	                        from kz_orderlist
	                        where  vch_state = '0' and coalesce(int_cnt,0) < 5 and  date_createdate >= '{0}' ";


            // The cutoff is 72 hours before now, formatted for the text comparison. Single quotes
            // in the branch number are doubled so the literal stays closed.
            string exeSql = string.Format(sql, DateTime.Now.AddHours(-72).ToString("yyyy-MM-dd HH:mm:ss"), ClientConfig.Current.BranchNo.Replace("'", "''"));

            var resultList = ph.ExecuteQueryAsListWithMapper<OrderNotice>(exeSql, CommandType.Text);

            if (resultList != null && resultList.Count > 0)
            {
                // The serialized rows are logged only when something was returned.
                Logger.KZLog(string.Format("GetKZOrderNotices返回结果 {0}", (resultList != null && resultList.Count == 0 ? "空" : Newtonsoft.Json.JsonConvert.SerializeObject(resultList.ToList()))));
            }
            return resultList.ToList();
        }
   
        /// <summary>
        /// 客至订单推送拉取更新 
        /// </summary>
        /// <param name="flowId">流水号</param>
        public void KZOrderNoticesUpdateCnt(string flowId)
        {
            PGSqlHelper ph = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings);

            string sql = @"update kz_orderlist set int_cnt = coalesce(int_cnt,0)+1
	                                  where int_flowID  = {0}";

            long id;
            // If flowId does not parse, id stays 0, and the update targets flow id 0.
            long.TryParse(flowId, out id);
            string exeSql = string.Format(sql, id);

            // Each call adds one pull, so after five calls GetKZOrderNotices no longer returns the
            // row.
            ph.ExecuteNonQuery(exeSql, CommandType.Text);
        }
       
        /// <summary>
        /// 更新客推订单状态 
        /// </summary>
        /// <param name="flowId">流水号</param>
        ///  result 处理结果 1成功 2失败
        ///  reason 备注
        public void KZOrderNoticesUpdateState(string flowId, string result, string reason)
        {
            Logger.KZLog(string.Format("KZOrderNoticesUpdateState更新状态  flowId:{0}  result:{1} reason:{2}",flowId,result,reason));
            PGSqlHelper ph = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings);

            long id;
            long.TryParse(flowId, out id);

            // On success the row is marked uploaded and stamped with the processing time.
            string sql = @"update kz_orderlist set vch_state='1',date_operdate = '{1}' where int_flowID ={0}";

            string exeSql = string.Format(sql, id, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

            // Any result other than "1" replaces the statement so that only the memo is written.
            // The state stays '0', so the row is returned again until its pull count reaches 5 or
            // it ages past 72 hours.
            if (result != "1")
            {
                // Quotes in the reason are doubled, and a null reason is written as an empty memo.
                exeSql = string.Format(@"update kz_orderlist set vch_memo = '{1}'
		where int_flowID = {0}", id, (reason ?? "").Replace("'", "''"));
            }

            ph.ExecuteNonQuery(exeSql, CommandType.Text);
        }       
    }
}
