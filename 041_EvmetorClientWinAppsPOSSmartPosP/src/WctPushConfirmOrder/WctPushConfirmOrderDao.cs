/*
 * Keeps a record of which order confirmations have been pushed, keyed on bill number, table number
 * and uid, so that each one is pushed only once. Inside one transaction it counts the matching
 * records and inserts a new record if there are none. Data is true only when this call added the
 * record. It is false when a record already existed or an error happened, and the caller can tell
 * these apart only by ErrMessage.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Npgsql;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.WctPushConfirmOrder
{
    /// <summary>
    /// 保存订单防重表
    /// </summary>
     public class WctPushConfirmOrderDao
    {
        /// <summary>
        /// 查询是否推送过该订单
        /// </summary>
        /// <param name="billno">订单号</param>
        /// <param name="tableno">台位号</param>
        /// <param name="uid">UID</param>
        /// <returns>返回是否推送过单，并给出错误消息</returns>
        public static SQLResult<bool> ExsitWCTOrderConfirmPush(string billno, string tableno, string uid)
        {
            // Starts as true and is set to false only when a record is found or an exception is
            // caught.
            SQLResult<bool> rstOrderConfirm = new SQLResult<bool>() { Data = true };

            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        #region[查询是否存在订单推送记录]
                        // A record counts as a match only when all three values are equal.
                        string sql = "select count(1) from wct_push_confirm_order where ch_billno = @billno and ch_tableno = @tableno and uid = @uid";
                        List<DbParameter> param = new List<DbParameter>
                        {
                            new NpgsqlParameter("@billno",billno),
                            new NpgsqlParameter("@tableno",tableno),
                            new NpgsqlParameter("@uid",uid)
                        };

                        var OcrderPushRecord = ComEntityNpgsql.Select(sql, param, trans)
                            .Value;
                        // The count comes back as a single scalar value and is converted to int
                        // before the comparison.
                        if (Convert.ToInt32(OcrderPushRecord) > 0)
                        {
                            rstOrderConfirm.Data = false;//订单已经推送过 默认为true
                            #endregion
                        }
                        else
                        {
                            #region[插入订单推送记录]
                            // Each record gets a new GUID string as its Id, and the current local
                            // time formatted to the second.
                            string sqlinsert = @"insert  into wct_push_confirm_order(Id,ch_billno,ch_tableno,uid,dt_operdate) values(@Id,@billno,@tableno,@uid,@time)";
                            List<DbParameter> param1 = new List<DbParameter>
                            {
                                new NpgsqlParameter("@Id",Guid.NewGuid().ToString()),
                                new NpgsqlParameter("@billno",billno),
                                new NpgsqlParameter("@tableno",tableno),
                                new NpgsqlParameter("@uid",uid),
                                new NpgsqlParameter("@time",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"))
                            };
                            ComEntityNpgsql.Execute(sqlinsert, param1, trans);
                            #endregion

                        }
                        // The commit covers both branches; when a record is found, nothing has
                        // been written.
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        rstOrderConfirm.ErrMessage = "error from wct_push_confirm_order" + ex.Message;
                        // Setting Data to false on error means the caller will not push, and the
                        // insert is never committed.
                        rstOrderConfirm.Data = false;
                    }
                    finally
                    {
                        trans.Dispose();
                        conn.Dispose();
                    }
                }
            }

            return rstOrderConfirm;
        }


     }
}
