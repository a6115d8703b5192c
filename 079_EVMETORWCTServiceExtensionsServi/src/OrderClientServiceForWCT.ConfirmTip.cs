  /*
   * Keeps a per-table waiter confirmation record in wct_waiter_confirm, reads its flag back,
   * applies the time-nearest marketing discount scheme to order dishes, plays an alert sound and
   * resolves the current operator. AddOrUpdateWaiterConfirmTip inserts or updates one table's row
   * with flag 1, 2 or 3. When no employee is given, it takes the operator from GetWct3Operator.
   * GetConfirmFlag returns that flag as text. InitUseMarketingDisProject walks every table's
   * dishes and rewrites the price, discount and log of each dish whose type matches the scheme.
   * Each database method opens its own PGSqlHelper in a using block, so no connection is shared
   * between them.
   */
  using EVMETOR.Core;
using EVMETOR.Client.Common.Business;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.PGSQLServer;
using EVMETOR.Middleware.Utils;
using Dapper;
using JalviNo.Dinner.SocketMiddleware.Interface;
using JalviNo.Dinner.SocketMiddleware.Model;
using JalviNo.Dinner.WCT3.ClientService.Services;
using JALVINO.BCP;
using AutoMapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Npgsql;

namespace EVMETOR.WCTServiceExtensions.Service
{
    public partial class OrderClientServiceForWCT : JalviNo.Dinner.WCT3.ClientService.Services.BaseService, IOrderClientService, ISocketServiceBase
    {
        #region 微餐厅中特有方法 


        /// <summary>
        /// Type "1" sets flag '1' and writes vch_operid and dt_operdate. Types "2" and "3" set flag
        /// '2' or '3' and write vch_confirm_operid and dt_confirm_operdate on update, but fill both
        /// operator and time pairs on insert. Any other type writes nothing and returns false.
        /// </summary>
        private bool AddOrUpdateWaiterConfirmTip(string type, string tableno, string empno,string memo)
        {
            // Stays false unless the statement that ran reported at least one affected row.
            bool Flag = false;
            try
            {
                // An empty employee number falls back to the WCT3 operator; if that lookup throws,
                // the catch logs it and false is returned.
                if (string.IsNullOrEmpty(empno)) empno = GetWct3Operator().VchOperID;
                string sql = String.Empty;
                // Nulls become empty strings so every named parameter binds; a null tableno
                // therefore matches rows whose ch_tableno is empty.
                var param = new { TableNo = tableno ?? string.Empty, EmpNo = empno ?? string.Empty, Memo = memo ?? string.Empty };
                // The three type checks are separate ifs, but type holds one value, so at most one
                // branch runs.
                if (type == "1")
                {
                    //标记完成
                    using (PGSqlHelper helper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
                    {
                        //查看wct_waiter_confirm表里有没有ch_tableno相同的数据，有的话就执行update语句，没的话就执行insert语句
                        sql = "select count(1) from wct_waiter_confirm where ch_tableno =:TableNo";
                        // The row count chooses update or insert; if two rows share the table
                        // number, the update changes both and still yields true.
                        if (Convert.ToInt32(helper.ExecuteQueryAsSingle(sql, CommandType.Text, new DbParameter[] { new NpgsqlParameter("TableNo", param.TableNo) })) > 0)
                        {
                            // The timestamp is formatted as local yyyy-MM-dd HH:mm:ss text inside
                            // the SQL, while EmpNo, Memo and TableNo are passed by name through
                            // param.
                            sql = string.Format("update wct_waiter_confirm SET ch_flag = '1',vch_operid =:EmpNo,dt_operdate ='{0}',vch_memo = :Memo where ch_tableno =:TableNo", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            Flag = helper.Execute(sql: sql, param: param) > 0;
                        }
                        else
                        {
                            sql = string.Format("insert into wct_waiter_confirm (ch_tableno,ch_flag,vch_operid,dt_operdate,vch_memo)values(:TableNo,'1',:EmpNo,'{0}',:Memo)", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            Flag = helper.Execute(sql: sql, param: param) > 0;
                        }
                    }
                }
                    if (type == "2")
                    {
                        //标记已下线
                        using (PGSqlHelper helper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
                        {
                            //查看wct_waiter_confirm表里有没有ch_tableno相同的数据，有的话就执行update语句，没的话就执行insert语句
                            sql = "select count(1) from wct_waiter_confirm where ch_tableno =:TableNo";
                            if (Convert.ToInt32(helper.ExecuteQueryAsSingle(sql, CommandType.Text, new DbParameter[] { new NpgsqlParameter("TableNo", param.TableNo) })) > 0)
                            {
                                // Updating to flag '2' leaves vch_operid and dt_operdate as they
                                // were, so the operator who marked completion is kept.
                                sql = string.Format("update wct_waiter_confirm SET ch_flag = '2',vch_confirm_operid =:EmpNo,dt_confirm_operdate ='{0}',vch_memo = :Memo where ch_tableno =:TableNo", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                Flag = helper.Execute(sql: sql, param: param) > 0;
                            }
                            else
                            {
                                // {0} appears twice, so both operator timestamps on the new row
                                // are identical and EmpNo fills both operator columns.
                                sql = string.Format("insert into wct_waiter_confirm (ch_tableno,ch_flag,vch_operid,dt_operdate,vch_memo,vch_confirm_operid,dt_confirm_operdate)values(:TableNo,'2',:EmpNo,'{0}',:Memo,:EmpNo,'{0}')", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                Flag = helper.Execute(sql: sql, param: param) > 0;
                            }
                        }
                    }
                    if (type == "3")
                    {
                    //删除消息
                    using (PGSqlHelper helper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
                    {
                        //查看wct_waiter_confirm表里有没有ch_tableno相同的数据，有的话就执行update语句，没的话就执行insert语句
                        sql = "select count(1) from wct_waiter_confirm where ch_tableno =:TableNo";
                        if (Convert.ToInt32(helper.ExecuteQueryAsSingle(sql, CommandType.Text, new DbParameter[] { new NpgsqlParameter("TableNo", param.TableNo) })) > 0)
                        {
                            // Same shape as the flag '2' update, differing only in the flag value
                            // written.
                            sql = string.Format("update wct_waiter_confirm SET ch_flag = '3',vch_confirm_operid =:EmpNo,dt_confirm_operdate ='{0}',vch_memo = :Memo where ch_tableno =:TableNo", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            Flag = helper.Execute(sql: sql, param: param) > 0;
                        }
                        else
                        {
                            sql = string.Format("insert into wct_waiter_confirm (ch_tableno,ch_flag,vch_operid,dt_operdate,vch_memo,vch_confirm_operid,dt_confirm_operdate)values(:TableNo,'3',:EmpNo,'{0}',:Memo,:EmpNo,'{0}')", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            Flag = helper.Execute(sql: sql, param: param) > 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Callers see false instead of an exception, because Flag is only assigned after a
                // statement returns.
                Logger.WriteWCT3Log("服务员确认订单消息", ex);
            }
            return Flag;
        }

        /// <summary>
        /// Returns the stored ch_flag for the table, or an empty string when the query yields null,
        /// for example when no row exists.
        /// </summary>
        private string GetConfirmFlag(string tableNo)
        {
            using (PGSqlHelper helper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
            {
                string sql = @"select ch_flag from wct_waiter_confirm WHERE ch_tableno=:TableNo";
                return (helper.ExecuteQueryAsSingle(sql, CommandType.Text, new DbParameter[] { new NpgsqlParameter("TableNo", tableNo ?? string.Empty) }) ?? string.Empty).ToString();
            }
        }

        #region   折扣方案折扣
        private void InitUseMarketingDisProject(OrderTempMasterModel order,
     CheckoutMasterModel checkOut, string operId)
        {
            var oper = GetWct3Operator();
            var discountService =
                       Middleware.ServiceProxy.Create<IDiscountProjectService>();

            //促销折扣方案时间段执行优先级为取离现在的最近的一个时间段的折扣方案
            var SelectedProjectDiscount = discountService.GetNearestMarketingDisProject();
            // Without a current scheme, dishes and checkOut are left untouched.
            if (SelectedProjectDiscount == null) return;

            foreach (var t1 in order.Tables)
            {
                // Only the dishes that GetDiscountProOrderDishes returns are considered for the
                // scheme.
                var dishes = GetDiscountProOrderDishes(t1.OrderDishes).ToList();
                dishes.ForEach(d =>
                {
                    // Sorting by Discount descending before filtering makes the largest matching
                    // value win: details of 90 and 80 for the dish type give 90. Both type codes
                    // are trimmed so padded values still match.
                    var detail = SelectedProjectDiscount.Details
                .OrderByDescending(item => item.Discount).Where(item =>
                item.TypeNo.Trim().Equals(d.Dish.ChTypeno.Trim())).FirstOrDefault();

                    if (detail != null)
                    {
                        // checkOut may be null. DiscountType becomes "B" as soon as any detail
                        // matches, even when the Dishflag branch then skips a dish whose
                        // ChDiscount is false.
                        if (checkOut != null) checkOut.DiscountType = "B";

                        // With Dishflag set, the dish itself must also allow discounting;
                        // otherwise every type-matched dish is discounted.
                        if (SelectedProjectDiscount.Dishflag.IsTrue())
                        {
                            #region 没有关联菜品，直接设置菜品打折
                            if (d.Dish.ChDiscount.IsTrue())
                            {
                                #region  套菜单品菜品无法打折 
                                // Suit items keep their current NumPrice; other dishes are reset
                                // to NumPriceOrg1 through TryDec before the discount is stored.
                                if (!d.ChSuitflag.IsTrue())
                                {
                                    d.NumPrice = d.NumPriceOrg1.TryDec();
                                }
                                #endregion


                                d.IntDiscount = detail.Discount;
                                d.ChSpecialflagM = "N";
                                d.vch_reason = string.Empty;
                                d.vch_impower = oper.VchOperID;
                                // Appends the discount to the scheme name, so scheme "A" with 90
                                // gives "A90"; the other branch stores the name alone.
                                d.ProjectName = SelectedProjectDiscount.ProjectName + detail.Discount.ToString();
                                if (d.Logs == null) d.Logs = new List<OrderDishLogModel>();
                                // Clearing first leaves exactly one discount entry. Its OperID and
                                // Impower come from operId, while vch_impower uses the WCT3
                                // operator.
                                d.Logs.Clear();
                                d.Logs.Add(new OrderDishLogModel
                                {
                                    OrderDishId = d.UUID,
                                    Operdate = DateTime.Now,
                                    OperID = operId,
                                    Upflag = "N",
                                    Memo = "折扣方案:" + SelectedProjectDiscount.ProjectName,
                                    Impower = operId,
                                    Reason = string.Empty,
                                    Type = ((int)OrderDishLogType.折扣).ToString()
                                });
                            }
                            #endregion
                        }
                        else
                        {
                            #region 关联菜品打折
                            //关联菜品打折
                            if (!d.ChSuitflag.IsTrue())
                            {
                                // Same suit rule as above: only non-suit dishes return to the
                                // original price.
                                d.NumPrice = d.NumPriceOrg1.TryDec();
                            }

                            d.IntDiscount = detail.Discount;
                            d.ChSpecialflagM = "N";
                            d.vch_reason = string.Empty;
                            d.vch_impower = oper.VchOperID;
                            d.ProjectName = SelectedProjectDiscount.ProjectName;
                            if (d.Logs == null) d.Logs = new List<OrderDishLogModel>();
                            d.Logs.Clear();
                            d.Logs.Add(new OrderDishLogModel
                            {
                                OrderDishId = d.UUID,
                                Operdate = DateTime.Now,
                                OperID = operId,
                                Upflag = "N",
                                Memo = "折扣方案:" + SelectedProjectDiscount.ProjectName,
                                Impower = operId,
                                Reason = string.Empty,
                                Type = ((int)OrderDishLogType.折扣).ToString()
                            });
                            #endregion
                        }
                    }
                });
            }
        }
        #endregion 

        #endregion

        /// <summary>
        /// 微餐厅3扫码订单语音提醒
        /// </summary>
        private void VoiceAlert()
        {
            try
            {
                // The sound file is expected under the sound folder of the application's startup
                // directory; if it is missing, nothing plays and no error is logged.
                var path = Application.StartupPath + @"\sound\SMAlert.wav";
                if (File.Exists(path))
                {
                    Core.Utils.WavPlayer.sndPlay(path);
                }
            }
            catch (Exception ex)
            {
                // Playback failures are logged rather than thrown, so the caller's order flow
                // continues.
                Logger.WriteWCT3Log("微餐厅3扫码订单语音提醒出错", ex);
            }
        }

        /// <summary>
        /// All operator lookups in this file go through this wrapper, including the empty-employee
        /// fallback and the discount authorizer.
        /// </summary>
        private OperatorModel GetWct3Operator()
         {
             return CommonService.GetWct3Operator();
         }
    }
}
