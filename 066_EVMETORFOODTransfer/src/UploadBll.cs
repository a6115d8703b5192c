/*
 * Moves point-of-sale data from a local SQLite database to the central database, one table group
 * at a time. GetUpload lists six groups, each with a display name and a table name. For a table
 * name, GetCount returns how many UploadData passes are still needed: one pass moves one sale
 * flow, up to 100 log or reconciliation rows, the mobile payment log in one call, or one gift
 * voucher. UploadData picks the upload method by the table name string, times the pass and stores
 * the elapsed milliseconds on the parameter object. Each upload writes to the central side first
 * and only then deletes or flags the local rows, so a failed pass leaves its data to be picked up
 * again.
 */
using EVMETOR.FOOD.Base;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.DalHelper;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Text;
using System.Windows.Forms;

namespace EVMETOR.FOOD.Transfer
{
    /// <summary>
    /// Keeps no state of its own besides the SQLite helper. Central access goes through the static
    /// DBHelper and CommBll helpers and through the service and business objects that each method
    /// creates for its own call.
    /// </summary>
    public class UploadBll
    {
         /// <summary>
         /// Used by every method for all local reads, deletes and flag updates. It has no
         /// connection string until the constructor sets one.
         /// </summary>
         SqliteHelper _sqliteHelper = new SqliteHelper();

         public UploadBll(string strLocalConn)
        {
            // strLocalConn is stored as given, with no check; a bad string only fails at the first
            // local query.
            this._sqliteHelper.ConnectString = strLocalConn;
        }

        

      
        /// <summary>
        /// 获取上传的总数量
        /// </summary>
        /// <param name="transParm"></param>
        /// <returns></returns>
        public int GetCount(UploadParm transParm)
        {
            // Returns the number of UploadData passes left for the table, not the number of rows.
            // Each branch mirrors how much one pass of the matching upload method removes. A table
            // name that matches no branch returns 0.
            string sql = string.Empty;
            int rowCount = 0;
            int totalCount = 0;
            int remainder = 0; //余数
            if (transParm.TableName == "t_rm_saleflow")
            {
                // Counts distinct flow numbers in the payment table, not the sale table, because
                // UploadDataForSale also picks its next flow from t_rm_payflow. Rows flagged 'Y'
                // are excluded, which matters when the service path flags rows instead of deleting
                // them.
                sql = "select count( distinct flow_no) from t_rm_payflow where ifnull(up_flag,'N')='N'  ";
                rowCount = SIString.TryInt(this._sqliteHelper.GetSingle(sql));
            }
            else if (transParm.TableName == "t_rm_operator_log")
            {
                sql = "select count(1) from t_rm_operator_log  ";
                totalCount = SIString.TryInt(this._sqliteHelper.GetSingle(sql));
                // Rounds up to batches of 100, the limit used by UploadDataForLog. 250 rows give
                // 250 % 100 = 50, so 250 / 100 + 1 = 3 passes; 200 rows give 2; 0 rows give 0.
                remainder = totalCount % 100;
                if (remainder > 0)
                {
                    rowCount = totalCount / 100 + 1;
                }
                else
                {
                    rowCount = totalCount / 100;
                }
            }
            else if (transParm.TableName == "t_rm_pos_account")
            {
                sql = "select count(1) from t_rm_pos_account  ";
                totalCount = SIString.TryInt(this._sqliteHelper.GetSingle(sql));
                // Same rounding to 100-row batches, matching the limit in UploadDataForCashier.
                remainder = totalCount % 100;
                if (remainder > 0)
                {
                    rowCount = totalCount / 100 + 1;
                }
                else
                {
                    rowCount = totalCount / 100;
                }
            }
            else if (transParm.TableName == "t_sys_operator_log")
            {
                sql = "select count(1) from t_sys_operator_log  ";
                totalCount = SIString.TryInt(this._sqliteHelper.GetSingle(sql));
                // Same rounding, matching the limit 100 in UploadDataForSysLog.
                remainder = totalCount % 100;
                if (remainder > 0)
                {
                    rowCount = totalCount / 100 + 1;
                }
                else
                {
                    rowCount = totalCount / 100;
                }
            }
            else if (transParm.TableName == "t_rm_mobile_paylog")
            {
                sql = "select count(1) from t_rm_mobile_paylog  ";
                totalCount = SIString.TryInt(this._sqliteHelper.GetSingle(sql));
                // One pass whatever the row count, because UploadDataForMobilePayLog has no batch
                // limit of its own and makes one read, one save and one delete per call.
                rowCount = totalCount > 0 ? 1 : 0;
            }
            else if (transParm.TableName == "t_rm_gift_certificate")
            {
                sql = "select count(distinct giftcert_no) from t_rm_gift_certificate  ";
                totalCount = SIString.TryInt(this._sqliteHelper.GetSingle(sql));
                // Each distinct voucher number is reported as one pass.
                rowCount = totalCount;
            }
            return rowCount;
        }
        /// <summary>
        /// 上传数据
        /// </summary>
        /// <param name="transParm"></param>
        /// <returns></returns>
        public bool UploadData(UploadParm transParm)
        {
            // Times the whole pass, including the central calls, for CostTime.
            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
            sw.Start();
            // The table names compared here must match the ones set in GetUpload and tested in
            // GetCount. A name that matches nothing uploads nothing but still returns true, with a
            // CostTime close to zero.
            if (transParm.TableName == "t_rm_saleflow")
            {
                // The return values of the upload methods are ignored, so failures reach the
                // caller only as exceptions.
                this.UploadDataForSale(transParm);
            }
            else if (transParm.TableName == "t_rm_operator_log")
            {
                this.UploadDataForLog();
            }
            else if (transParm.TableName == "t_rm_pos_account")
            {
                this.UploadDataForCashier();
            }
            else if (transParm.TableName == "t_sys_operator_log")
            {
                this.UploadDataForSysLog();
            }
            else if (transParm.TableName == "t_rm_mobile_paylog")
            {
                this.UploadDataForMobilePayLog();
            }
            else if (transParm.TableName == "t_rm_gift_certificate")
            {
                this.UploadDataForGiftCert(transParm);
            }
            sw.Stop();
            // Only reached when the upload method returned. After an exception, CostTime keeps
            // whatever value it had before.
            transParm.CostTime = sw.ElapsedMilliseconds;
            return true;
        }

        /// <summary>
        /// 初始化参数
        /// </summary>
        /// <returns></returns>
        public List<UploadParm> GetUpload()
        {
            // Builds a new list on each call, with entries in a fixed order: sales, sale log,
            // operation log, cashier reconciliation, mobile payment log, gift vouchers.
            List<UploadParm> uploadList = new List<UploadParm>();
            //销售数据
            UploadParm p1 = new UploadParm();
            p1.DispalyName = "销售数据";
            p1.TableName = "t_rm_saleflow";
            uploadList.Add(p1);

            //销售日志
            UploadParm p2 = new UploadParm();
            p2.DispalyName = "销售日志";
            p2.TableName = "t_rm_operator_log";
            uploadList.Add(p2);

            //操作日志
            UploadParm p3 = new UploadParm();
            p3.DispalyName = "操作日志";
            p3.TableName = "t_sys_operator_log";
            uploadList.Add(p3);

            //收银对账
            UploadParm p4 = new UploadParm();
            p4.DispalyName = "收银对账";
            p4.TableName = "t_rm_pos_account";
            uploadList.Add(p4);


            //移动支付日志
            UploadParm p5 = new UploadParm();
            p5.DispalyName = "移动支付日志";
            p5.TableName = "t_rm_mobile_paylog";
            uploadList.Add(p5);

            // DispalyName is spelled the way the property is declared. The TableName strings are
            // the keys that every branch in this class compares against.
            UploadParm p6 = new UploadParm();
            p6.DispalyName = "促销买满赠礼券数据";
            p6.TableName = "t_rm_gift_certificate";
            uploadList.Add(p6);

            return uploadList;
        }

        #region 上传销售数据    

        /// <summary>
        /// 上传销售数据（一单）
        /// </summary>
        /// <returns></returns>
        public bool UploadDataForSale(UploadParm transParm)
        {
            // Picks one pending flow number from the payment table. Each call moves one whole
            // sale: all its sale rows, payment rows and member record. That is why GetCount's
            // distinct count equals the number of calls.
            string sql = " select flow_no from t_rm_payflow where ifnull(up_flag,'N')='N' limit 1";
            //销售主表
            string selSaleSql = " select  * from t_rm_saleflow where ifnull(up_flag,'N')='N' AND flow_no = @flow_no";
            //支付表
            string selPaySql = " select  * from t_rm_payflow where ifnull(up_flag,'N')='N' AND flow_no = @flow_no";
            //VIP表
            string selvipStockSql = "select  * from t_rm_vip_acclist where ifnull(up_flag,'N')='N' AND  flow_no = @flow_no";

            //删除销售单
            string delSaleSql = " delete from t_rm_saleflow  where flow_no = @flow_no";
            //删除支付表
            string delPaySql = " delete from t_rm_payflow  where flow_no = @flow_no ";
            //删除VIP消费记录
            string delVipStockSql = " delete from t_rm_vip_acclist where flow_no = @flow_no ";

            // On the service path the three delete statements are replaced by updates that set
            // up_flag to 'Y'. The rows stay in SQLite, but every select here filters on
            // ifnull(up_flag,'N')='N', so they are not picked again.
            if (AppInfo.EnableWCF)
            {
                delSaleSql = "update t_rm_saleflow set up_flag='Y' where flow_no=@flow_no";
                delPaySql = " update t_rm_payflow set up_flag='Y' where flow_no = @flow_no ";
                delVipStockSql = " update t_rm_vip_acclist set up_flag='Y'  where flow_no = @flow_no ";
            }

            // TryStr plus Trim turns a missing result into an empty string. That means nothing is
            // pending, and the method returns true without touching either database.
            string sheetNo = SIString.TryStr(this._sqliteHelper.GetSingle(sql)).Trim();
            if (sheetNo == string.Empty)
            {
                return true;
            }
            // Stored on the parameter before any upload, so the caller can see which flow this
            // pass handled even if the pass then throws.
            transParm.sheet_no = sheetNo;
            SaleBillBll _bll = new SaleBillBll();
            // Replace removes every 'T', not only a leading one: 'T0012' becomes '0012'. The
            // existence check tries both this form and the number as read.
            string sheetNo_T = sheetNo.Trim().Replace("T", "");
            // If the central side already holds this flow, the local rows are cleared without
            // sending them again. This also finishes a pass whose central save committed but whose
            // local cleanup failed, rather than uploading a duplicate.
            if (_bll.IsExistSaleBill(sheetNo_T, true) || _bll.IsExistSaleBill(sheetNo, true))//总部流水号
            {
                try
                {
                    // Clears the sale, payment and member tables in that order, with no local
                    // transaction. Each statement matches by flow_no, so running them again later
                    // does no harm. The flow stays selectable as long as its payment rows remain.
                    this._sqliteHelper.ExecuteSql(delSaleSql,
                          new SQLiteParameter("@flow_no", sheetNo));
                    this._sqliteHelper.ExecuteSql(delPaySql,
                         new SQLiteParameter("@flow_no", sheetNo));
                    this._sqliteHelper.ExecuteSql(delVipStockSql,
                        new SQLiteParameter("@flow_no", sheetNo));
                }
                catch (Exception ex)
                {
                    // Wraps the SQLite error in a new exception that keeps only the original
                    // message text.
                    throw new Exception("删除本地数据，错误信息：\r\n" + ex.Message);
                }
                return true;
            }
            if (AppInfo.EnableWCF)
            {
                // Service path: the sale goes to the central side through
                // ServiceManager.SaveSaleData instead of a direct database transaction.
                EVMETOR.FOOD.Base.WcfService.ServiceManager bll = new EVMETOR.FOOD.Base.WcfService.ServiceManager();
                //查询对应的一单数据
                DataTable SaleDt = this._sqliteHelper.GetData(selSaleSql, new SQLiteParameter("@flow_no", sheetNo));
                DataTable PayDt = this._sqliteHelper.GetData(selPaySql, new SQLiteParameter("@flow_no", sheetNo));
                DataTable vipdt = this._sqliteHelper.GetData(selvipStockSql, new SQLiteParameter("@flow_no", sheetNo));
                //销售单 
                List<t_rm_saleflow> saleList = new List<t_rm_saleflow>();
                foreach (DataRow row in SaleDt.Rows)
                {
                    // Each sale row becomes one model. TryDec, TryStr and TryInt convert the raw
                    // column values, and oper_date falls back to the current time when it can't be
                    // read as a date.
                    t_rm_saleflow modelSale = new t_rm_saleflow();
                    modelSale.com_no = SIString.TryDec(row["com_no"]);
                    modelSale.sale_money = SIString.TryDec(row["sale_money"]);
                    modelSale.sell_way = SIString.TryStr(row["sell_way"]);
                    modelSale.oper_id = SIString.TryStr(row["oper_id"]);
                    modelSale.sale_man = SIString.TryStr(row["sale_man"]);
                    modelSale.oper_date = SIString.TryDateTime(row["oper_date"], DateTime.Now);
                    modelSale.shift_no = SIString.TryDec(row["shift_no"]); ;
                    modelSale.com_flag = SIString.TryStr(row["com_flag"]);
                    modelSale.spec_flag = SIString.TryStr(row["spec_flag"]);
                    modelSale.pref_amt = SIString.TryDec(row["pref_amt"]);
                    modelSale.in_price = SIString.TryDec(row["in_price"]);
                    modelSale.flow_id = SIString.TryDec(row["flow_id"]);
                    modelSale.ralvibex_num = SIString.TryDec(row["ralvibex_num"]);
                    modelSale.dec_rate = SIString.TryDec(row["dec_rate"]);
                    modelSale.card_id = SIString.TryStr(row["card_id"]);
                    modelSale.card_no = SIString.TryStr(row["card_no"]);
                    modelSale.pro_id = SIString.TryInt(row["pro_id"]);
                    modelSale.clss_rate = SIString.TryDec(row["clss_rate"]);
                    modelSale.Brand_rate = SIString.TryDec(row["Brand_rate"]);
                    modelSale.sale_rate = SIString.TryDec(row["sale_rate"]);
                    modelSale.sale_duty_rate = SIString.TryDec(row["sale_duty_rate"]);
                    modelSale.plan_no = SIString.TryStr(row["plan_no"]);
                    modelSale.flow_no = SIString.TryStr(row["flow_no"]);
                    modelSale.branch_no = SIString.TryStr(row["branch_no"]);
                    modelSale.item_no = SIString.TryStr(row["item_no"]);
                    modelSale.source_price = SIString.TryDec(row["source_price"]);
                    modelSale.sale_price = SIString.TryDec(row["sale_price"]);
                    modelSale.cost_price = SIString.TryDec(row["cost_price"]);
                    modelSale.sale_qnty = SIString.TryDec(row["sale_qnty"]);
                    modelSale.serials_no = SIString.TryStr(row["serials_no"]);
                    modelSale.item_unitcode = SIString.TryStr(row["item_unitcode"]);
                    modelSale.unit_no2 = SIString.TryStr(row["unit_no2"]);
                    // is_muchunit is derived, not read from the row. It is true only when unit_no2
                    // has at least one character, so an empty unit_no2 gives false.
                    modelSale.is_muchunit = modelSale.unit_no2.Length > 0;
                    modelSale.unit_qty = SIString.TryDec(row["unit_qty"]);
                    saleList.Add(modelSale);
                }

                //支付
                List<t_rm_payflow> payList = new List<t_rm_payflow>();
                foreach (DataRow row in PayDt.Rows)
                {
                    // Payment rows are mapped the same way. Here shift_no is kept as a string,
                    // while the sale model converts it to a decimal.
                    t_rm_payflow model = new t_rm_payflow();
                    model.com_no = SIString.TryDec(row["com_no"]);
                    model.vip_no = SIString.TryStr(row["vip_no"]);
                    model.coin_no = SIString.TryStr(row["coin_no"]);
                    model.coin_rate = SIString.TryDec(row["coin_rate"]);
                    model.pay_amount = SIString.TryDec(row["pay_amount"]);
                    model.oper_date = SIString.TryDateTime(row["oper_date"], DateTime.Now); ;
                    model.oper_id = SIString.TryStr(row["oper_id"]);
                    model.counter_no = SIString.TryStr(row["counter_no"]);
                    model.sale_man = SIString.TryStr(row["sale_man"]);
                    model.cashier_no = SIString.TryStr(row["cashier_no"]);
                    model.memo = SIString.TryStr(row["memo"]);
                    model.flow_id = SIString.TryDec(row["flow_id"]);
                    model.voucher_no = SIString.TryStr(row["voucher_no"]);
                    model.shift_no = SIString.TryStr(row["shift_no"]);
                    model.com_flag = SIString.TryStr(row["com_flag"]);
                    model.flow_no = SIString.TryStr(row["flow_no"]);
                    model.sale_amount = SIString.TryDec(row["sale_amount"]);
                    model.branch_no = SIString.TryStr(row["branch_no"]);
                    model.pay_way = SIString.TryStr(row["pay_way"]);
                    model.sell_way = SIString.TryStr(row["sell_way"]);
                    model.card_no = SIString.TryStr(row["card_no"]);
                    model.card_id = SIString.TryStr(row["card_id"]);
                    payList.Add(model);
                }
                // Stays null when the flow has no member row. Otherwise only the first matching
                // row is mapped, even if several rows share the flow number.
                t_rm_vip_acclist model_vip = null;

                if (vipdt != null && vipdt.Rows.Count > 0)
                {
                    model_vip = new t_rm_vip_acclist();
                    model_vip.card_id = SIString.TryStr(vipdt.Rows[0]["card_id"]);
                    model_vip.card_no = SIString.TryStr(vipdt.Rows[0]["card_no"]);
                    model_vip.card_type = SIString.TryStr(vipdt.Rows[0]["card_type"]);
                    model_vip.branch_no = SIString.TryStr(vipdt.Rows[0]["branch_no"]);
                    // oper_type is always the constant "0"; it is not copied from the row.
                    model_vip.oper_type = "0";
                    model_vip.oper_id = SIString.TryStr(vipdt.Rows[0]["oper_id"]);
                    model_vip.ope_date = SIString.TryDateTime(vipdt.Rows[0]["ope_date"]);
                    model_vip.flow_no = SIString.TryStr(vipdt.Rows[0]["flow_no"]);
                    model_vip.consum_amt = SIString.TryDec(vipdt.Rows[0]["consum_amt"]);
                    model_vip.ralvibex_num = SIString.TryDec(vipdt.Rows[0]["ralvibex_num"]);
                    model_vip.oper_des = SIString.TryStr(vipdt.Rows[0]["oper_des"]);
                }


                bool Re = false;
                string msg = string.Empty;

                // On true the local rows are cleared. On false nothing local changes, so the same
                // flow number is chosen again on the next call.
                Re = bll.SaveSaleData(saleList, payList, model_vip);
                if (Re)
                {
                    try
                    {
                        this._sqliteHelper.ExecuteSql(delSaleSql,
                            new SQLiteParameter("@flow_no", sheetNo));
                        this._sqliteHelper.ExecuteSql(delPaySql,
                          new SQLiteParameter("@flow_no", sheetNo));
                        // The member statement runs only when a member row was mapped, unlike the
                        // already-exists branch, which always runs it.
                        if (model_vip != null)
                        {
                            this._sqliteHelper.ExecuteSql(delVipStockSql,
                         new SQLiteParameter("@flow_no", sheetNo));
                        }

                    }
                    catch (Exception ex)
                    {
                        throw new Exception("删除本地数据，错误信息：\r\n" + ex.Message);
                    }
                }
                else if (!string.IsNullOrEmpty(msg))
                {
                    throw new Exception(msg);
                }
            }
            else
            {
                //查询对应的一单数据
                DataTable SaleDt = this._sqliteHelper.GetData(selSaleSql, new SQLiteParameter("@flow_no", sheetNo));
                DataTable PayDt = this._sqliteHelper.GetData(selPaySql, new SQLiteParameter("@flow_no", sheetNo));
                DataTable vipdt = this._sqliteHelper.GetData(selvipStockSql, new SQLiteParameter("@flow_no", sheetNo));
                //销售单
                List<t_rm_saleflow> saleList = new List<t_rm_saleflow>();
                foreach (DataRow row in SaleDt.Rows)
                {
                    t_rm_saleflow modelSale = new t_rm_saleflow();
                    modelSale.com_no = SIString.TryDec(row["com_no"]);
                    modelSale.sale_money = SIString.TryDec(row["sale_money"]);
                    modelSale.sell_way = SIString.TryStr(row["sell_way"]);
                    modelSale.oper_id = SIString.TryStr(row["oper_id"]);
                    modelSale.sale_man = SIString.TryStr(row["sale_man"]);
                    modelSale.oper_date = SIString.TryDateTime(row["oper_date"], DateTime.Now);
                    modelSale.shift_no = SIString.TryDec(row["shift_no"]); ;
                    modelSale.com_flag = SIString.TryStr(row["com_flag"]);
                    modelSale.spec_flag = SIString.TryStr(row["spec_flag"]);
                    modelSale.pref_amt = SIString.TryDec(row["pref_amt"]);
                    modelSale.in_price = SIString.TryDec(row["in_price"]);
                    modelSale.flow_id = SIString.TryDec(row["flow_id"]);
                    modelSale.ralvibex_num = SIString.TryDec(row["ralvibex_num"]);
                    modelSale.dec_rate = SIString.TryDec(row["dec_rate"]);
                    modelSale.card_id = SIString.TryStr(row["card_id"]);
                    modelSale.card_no = SIString.TryStr(row["card_no"]);
                    modelSale.pro_id = SIString.TryInt(row["pro_id"]);
                    modelSale.clss_rate = SIString.TryDec(row["clss_rate"]);
                    modelSale.Brand_rate = SIString.TryDec(row["Brand_rate"]);
                    modelSale.sale_rate = SIString.TryDec(row["sale_rate"]);
                    modelSale.sale_duty_rate = SIString.TryDec(row["sale_duty_rate"]);
                    modelSale.plan_no = SIString.TryStr(row["plan_no"]);
                    modelSale.flow_no = SIString.TryStr(row["flow_no"]);
                    modelSale.branch_no = SIString.TryStr(row["branch_no"]);
                    modelSale.item_no = SIString.TryStr(row["item_no"]);
                    modelSale.source_price = SIString.TryDec(row["source_price"]);
                    modelSale.sale_price = SIString.TryDec(row["sale_price"]);
                    modelSale.cost_price = SIString.TryDec(row["cost_price"]);
                    modelSale.sale_qnty = SIString.TryDec(row["sale_qnty"]);
                    modelSale.serials_no = SIString.TryStr(row["serials_no"]);
                    modelSale.item_unitcode = SIString.TryStr(row["item_unitcode"]);
                    modelSale.unit_no2 = SIString.TryStr(row["unit_no2"]);
                    modelSale.is_muchunit = modelSale.unit_no2.Length > 0;
                    modelSale.unit_qty = SIString.TryDec(row["unit_qty"]);
                    saleList.Add(modelSale);
                }

                //支付
                List<t_rm_payflow> payList = new List<t_rm_payflow>();
                foreach (DataRow row in PayDt.Rows)
                {
                    t_rm_payflow model = new t_rm_payflow();
                    model.com_no = SIString.TryDec(row["com_no"]);
                    model.vip_no = SIString.TryStr(row["vip_no"]);
                    model.coin_no = SIString.TryStr(row["coin_no"]);
                    model.coin_rate = SIString.TryDec(row["coin_rate"]);
                    model.pay_amount = SIString.TryDec(row["pay_amount"]);
                    model.oper_date = SIString.TryDateTime(row["oper_date"], DateTime.Now); ;
                    model.oper_id = SIString.TryStr(row["oper_id"]);
                    model.counter_no = SIString.TryStr(row["counter_no"]);
                    model.sale_man = SIString.TryStr(row["sale_man"]);
                    model.cashier_no = SIString.TryStr(row["cashier_no"]);
                    model.memo = SIString.TryStr(row["memo"]);
                    model.flow_id = SIString.TryDec(row["flow_id"]);
                    model.voucher_no = SIString.TryStr(row["voucher_no"]);
                    model.shift_no = SIString.TryStr(row["shift_no"]);
                    model.com_flag = SIString.TryStr(row["com_flag"]);
                    model.flow_no = SIString.TryStr(row["flow_no"]);
                    model.sale_amount = SIString.TryDec(row["sale_amount"]);
                    model.branch_no = SIString.TryStr(row["branch_no"]);
                    model.pay_way = SIString.TryStr(row["pay_way"]);
                    model.sell_way = SIString.TryStr(row["sell_way"]);
                    model.card_no = SIString.TryStr(row["card_no"]);
                    model.card_id = SIString.TryStr(row["card_id"]);
                    payList.Add(model);
                }

                t_rm_vip_acclist model_vip = null;

                if (vipdt != null && vipdt.Rows.Count > 0)
                {
                    model_vip = new t_rm_vip_acclist();
                    model_vip.card_id = SIString.TryStr(vipdt.Rows[0]["card_id"]);
                    model_vip.card_no = SIString.TryStr(vipdt.Rows[0]["card_no"]);
                    model_vip.card_type = SIString.TryStr(vipdt.Rows[0]["card_type"]);
                    model_vip.branch_no = SIString.TryStr(vipdt.Rows[0]["branch_no"]);
                    model_vip.oper_type = "0";
                    model_vip.oper_id = SIString.TryStr(vipdt.Rows[0]["oper_id"]);
                    model_vip.ope_date = SIString.TryDateTime(vipdt.Rows[0]["ope_date"]);
                    model_vip.flow_no = SIString.TryStr(vipdt.Rows[0]["flow_no"]);
                    model_vip.consum_amt = SIString.TryDec(vipdt.Rows[0]["consum_amt"]);
                    model_vip.ralvibex_num = SIString.TryDec(vipdt.Rows[0]["ralvibex_num"]);
                    model_vip.oper_des = SIString.TryStr(vipdt.Rows[0]["oper_des"]);
                }


                //事务开启
                IDbTransaction dbTran = CommBll.BeginSQLTrans();

                try
                {
                    // Sale and payment lists are saved in one call inside the open transaction.
                    _bll.SavePosBill(true, saleList, payList, dbTran);
                    // The member record is inserted whenever a member row was read.
                    if (model_vip != null)
                    {
                        //新增会员消费记录
                        VipRalvibexBll vipBll = new VipRalvibexBll(true);
                        // Uses the same dbTran, so a failing member insert also rolls back the
                        // bill saved just above.
                        vipBll.Insert(model_vip, dbTran);
                    }
                    //事务提交
                    dbTran.Commit();
                }
                catch (Exception ex)
                {
                    //事务回滚
                    if (dbTran != null) dbTran.Rollback();
                    // The rollback runs before the rethrow, and the local cleanup below is
                    // skipped, so the flow stays pending.
                    throw ex;
                }
                // Local cleanup runs only after the commit. If it fails, the central data is
                // already stored; the next call finds the flow through IsExistSaleBill and clears
                // the local rows then.
                try
                {
                    this._sqliteHelper.ExecuteSql(delSaleSql,
                        new SQLiteParameter("@flow_no", sheetNo));
                    this._sqliteHelper.ExecuteSql(delPaySql,
                      new SQLiteParameter("@flow_no", sheetNo));
                    if (model_vip != null)
                    {
                        this._sqliteHelper.ExecuteSql(delVipStockSql,
                     new SQLiteParameter("@flow_no", sheetNo));
                    }

                }
                catch (Exception ex)
                {
                    throw new Exception("删除本地数据，错误信息：\r\n" + ex.Message);
                }
            }

            return true;
        }
        #endregion

        #region 上传销售日志

        public bool UploadDataForLog()
        {
            // Reads the oldest 100 log rows. rowid breaks ties between rows with the same
            // oper_date, so this order matches the delete below.
            string sql = " select * from t_rm_operator_log  order by oper_date asc, rowid asc  limit 100";
            DataTable dt = this._sqliteHelper.GetData(sql);

            string sqlTmp = string.Empty;

            // Rows are numbered from 1 so that each row's parameters get unique names; for
            // example, row 3 uses @oper_date_3.
            int index = 1;
            IDbTransaction tran = null;

            try
            {

                // The transaction is opened before the empty check, so with no rows it is
                // committed with nothing executed.
                tran = EVMETOR.Renbenor.DAL.DBHelper.BeginSQLTrans();
                if (dt != null && dt.Rows.Count > 0)
                {
                    List<SqlParameter> parms = new List<SqlParameter>();
                    index = 1;
                    foreach (DataRow row in dt.Rows)
                    {
                        // All inserts are joined into one command text, separated by line breaks,
                        // and sent in one call. With 100 rows of 13 parameters each, this carries
                        // 1300 parameters, below SQL Server's limit of 2100 per command.
                        sqlTmp = sqlTmp + GetInsertSqlForLog(index) + "\r\n";
                        SqlParameter[] parmsTmp = GetRowParameteForLog(row, index);
                        foreach (SqlParameter parm in parmsTmp)
                        {
                            parms.Add(parm);
                        }
                        index++;
                    }
                    // Runs the whole batch under the transaction, so one failing row rolls back
                    // every row of the batch.
                    EVMETOR.Renbenor.DAL.DBHelper.ExecuteSqlEx(sqlTmp, parms, tran);
                }
                tran.Commit();
            }
            catch (Exception ex)
            {
                if (tran != null)
                {
                    tran.Rollback();
                }
                // The rethrow skips the local delete, so the same batch is read again on the next
                // pass.
                throw ex;
            }
            // The local delete runs only after the remote commit succeeded. It reselects the
            // oldest 100 rows by oper_date and matches them by rowid, so exactly the rows that
            // were sent are removed.
            if (dt != null && dt.Rows.Count > 0)
            {
                string sqlDelete = "delete from t_rm_operator_log where rowid in (select rowid from t_rm_operator_log order by oper_date asc, rowid asc limit 100 )";
                this._sqliteHelper.ExecuteSql(sqlDelete);
            }

            return true;
        }

        public string GetInsertSqlForLog(int index)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into t_rm_operator_log(oper_date,sheet_no,item_no,cashier_no,oper_type,money,shift,vip_id,card_no,cash_no,price,process,com_flag,memo,award_grant");
            strSql.Append(") values (");
            strSql.Append("@oper_date{0},@sheet_no{0},@item_no{0},@cashier_no{0},@oper_type{0},@money{0},@shift{0},@vip_id{0},@card_no{0},@cash_no{0},@price{0},'0','0',@memo{0},@award_grant{0}");
            strSql.Append(") ");
            return string.Format(strSql.ToString(), "_" + index.ToString());
        }

        public SqlParameter[] GetRowParameteForLog(DataRow row, int index)
        {
            // The order of this array is fixed: each assignment below, parameters[0] to
            // parameters[12], must stay aligned with the column named at that position. The names
            // carry the same '_index' suffix as GetInsertSqlForLog, so they bind to that row's
            // placeholders.
            SqlParameter[] parameters = {
					new SqlParameter("@oper_date_"+index.ToString(), SqlDbType.DateTime,8),
					new SqlParameter("@sheet_no_"+index.ToString(), SqlDbType.VarChar,18),
					new SqlParameter("@item_no_"+index.ToString(), SqlDbType.VarChar,20),
					new SqlParameter("@cashier_no_"+index.ToString(), SqlDbType.Char,4),
					new SqlParameter("@oper_type_"+index.ToString(), SqlDbType.Char,3),
					new SqlParameter("@money_"+index.ToString(), SqlDbType.Decimal,9),
					new SqlParameter("@shift_"+index.ToString(), SqlDbType.Char,9),
					new SqlParameter("@vip_id_"+index.ToString(), SqlDbType.Char,20),
					new SqlParameter("@card_no_"+index.ToString(), SqlDbType.Char,20),
					new SqlParameter("@cash_no_"+index.ToString(), SqlDbType.Char,6),
					new SqlParameter("@price_"+index.ToString(), SqlDbType.Decimal,9),
					new SqlParameter("@memo_"+index.ToString(), SqlDbType.VarChar,200),
                    new SqlParameter("@award_grant_"+index.ToString(), SqlDbType.Char,4)
                    };
            // oper_date, cashier_no, oper_type and money are copied straight from the row, without
            // the branch used for the other columns.
            parameters[0].Value = row["oper_date"];
            if (row["sheet_no"] == null)
            {
                parameters[1].Value = DBNull.Value;
            }
            else
            {
                parameters[1].Value = row["sheet_no"];
            }
            if (row["item_no"] == null)
            {
                parameters[2].Value = DBNull.Value;
            }
            else
            {
                parameters[2].Value = row["item_no"];
            }
            parameters[3].Value = row["cashier_no"];
            parameters[4].Value = row["oper_type"];
            parameters[5].Value = row["money"];
            if (row["shift"] == null)
            {
                parameters[6].Value = DBNull.Value;
            }
            else
            {
                parameters[6].Value = row["shift"];
            }
            if (row["vip_id"] == null)
            {
                parameters[7].Value = DBNull.Value;
            }
            else
            {
                parameters[7].Value = row["vip_id"];
            }
            if (row["card_no"] == null)
            {
                parameters[8].Value = DBNull.Value;
            }
            else
            {
                parameters[8].Value = row["card_no"];
            }
            if (row["cash_no"] == null)
            {
                parameters[9].Value = DBNull.Value;
            }
            else
            {
                parameters[9].Value = row["cash_no"];
            }
            if (row["price"] == null)
            {
                parameters[10].Value = DBNull.Value;
            }
            else
            {
                parameters[10].Value = row["price"];
            }

            if (row["memo"] == null)
            {
                parameters[11].Value = DBNull.Value;
            }
            else
            {
                parameters[11].Value = row["memo"];
            }
            if (row["award_grant"] == null)
            {
                parameters[12].Value = DBNull.Value;
            }
            else
            {
                parameters[12].Value = row["award_grant"];
            }
            return parameters;
        }
        #endregion

        #region 上传收银对账
        public bool UploadDataForCashier()
        {
            // Reads a batch of the 100 lowest flow_id rows. The delete below uses the same
            // ordering and limit and removes rows by flow_id.
            string sql = " select * from t_rm_pos_account order by  flow_id asc  limit 100";
            DataTable dt = this._sqliteHelper.GetData(sql);

            string sqlTmp = string.Empty;

            int index = 1;
            IDbTransaction tran = null;

            try
            {

                // As in UploadDataForLog, the transaction is opened and committed even when no
                // rows were read.
                tran = EVMETOR.Renbenor.DAL.DBHelper.BeginSQLTrans();
                if (dt != null && dt.Rows.Count > 0)
                {
                    List<SqlParameter> parms = new List<SqlParameter>();
                    index = 1;
                    foreach (DataRow row in dt.Rows)
                    {
                        // Same batching as the sale log: one command text and one combined
                        // parameter list, with names tied to the row index.
                        sqlTmp = sqlTmp + GetInsertSqlForCashier(index) + "\r\n";
                        SqlParameter[] parmsTmp = GetRowParameteForCashier(row, index);
                        foreach (SqlParameter parm in parmsTmp)
                        {
                            parms.Add(parm);
                        }
                        index++;
                    }
                    EVMETOR.Renbenor.DAL.DBHelper.ExecuteSqlEx(sqlTmp, parms, tran);
                }
                tran.Commit();
            }
            catch (Exception ex)
            {
                if (tran != null)
                {
                    tran.Rollback();
                }
                throw ex;
            }
            // Runs only after the central commit. A failed upload has already rethrown, so its
            // rows stay for the next pass.
            if (dt != null && dt.Rows.Count > 0)
            {
                string sqlDelete = " delete from t_rm_pos_account where flow_id in (select flow_id from t_rm_pos_account order by  flow_id asc  limit 100) ";                    
                this._sqliteHelper.ExecuteSql(sqlDelete);
            }

            return true;
        }

        /// <summary>
        /// Inserts seven columns. The column list and the placeholder list must stay in the same
        /// order.
        /// </summary>
        public string GetInsertSqlForCashier(int index)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into t_rm_pos_account(branch_no,cashier_id,pos_no,start_time,end_time,oper_date,sale_amt");
            strSql.Append(") values (");
            strSql.Append("@branch_no{0},@cashier_id{0},@pos_no{0},@start_time{0},@end_time{0},@oper_date{0},@sale_amt{0}");
            strSql.Append(") ");
            return string.Format(strSql.ToString(), "_" + index.ToString());
        }
        public SqlParameter[] GetRowParameteForCashier(DataRow row, int index)
        {
            // Ten parameters per row, filled by position from parameters[0] to parameters[9]. Each
            // name carries the '_index' suffix.
            SqlParameter[] parameters = {
					new SqlParameter("@flow_id_"+index.ToString(), SqlDbType.Decimal,9),
					new SqlParameter("@com_flag_"+index.ToString(), SqlDbType.Char,1),
					new SqlParameter("@branch_no_"+index.ToString(), SqlDbType.Char,6),
					new SqlParameter("@pos_no_"+index.ToString(), SqlDbType.Char,4),
					new SqlParameter("@cashier_id_"+index.ToString(), SqlDbType.Char,4),
					new SqlParameter("@oper_date_"+index.ToString(), SqlDbType.DateTime,8),
					new SqlParameter("@start_time_"+index.ToString(), SqlDbType.DateTime,8),
					new SqlParameter("@end_time_"+index.ToString(), SqlDbType.DateTime,8),
					new SqlParameter("@sale_amt_"+index.ToString(), SqlDbType.Decimal,9),
					new SqlParameter("@hand_amt_"+index.ToString(), SqlDbType.Decimal,9)
                    };
            // Indexing a DataRow by a column name it doesn't have throws. That happens inside the
            // try of the caller, so the transaction is rolled back before anything is sent.
            parameters[0].Value = row["flow_id"];
            if (row["com_flag"] == null)
            {
                parameters[1].Value = DBNull.Value;
            }
            else
            {
                parameters[1].Value = row["com_flag"];
            }
            parameters[2].Value = row["branch_no"];
            parameters[3].Value = row["pos_no"];
            parameters[4].Value = row["cashier_id"];
            if (row["oper_date"] == null)
            {
                parameters[5].Value = DBNull.Value;
            }
            else
            {
                parameters[5].Value = row["oper_date"];
            }
            if (row["start_time"] == null)
            {
                parameters[6].Value = DBNull.Value;
            }
            else
            {
                parameters[6].Value = row["start_time"];
            }
            if (row["end_time"] == null)
            {
                parameters[7].Value = DBNull.Value;
            }
            else
            {
                parameters[7].Value = row["end_time"];
            }
            if (row["sale_amt"] == null)
            {
                parameters[8].Value = DBNull.Value;
            }
            else
            {
                parameters[8].Value = row["sale_amt"];
            }
            if (row["hand_amt"] == null)
            {
                parameters[9].Value = DBNull.Value;
            }
            else
            {
                parameters[9].Value = row["hand_amt"];
            }
            return parameters;
        }
        #endregion

        #region 上传操作日志
        public bool UploadDataForSysLog()
        {
            // Same batch of 100 by ascending flow_id as the cashier upload, with the delete below
            // matching the same selection.
            string sql = " select * from t_sys_operator_log order by flow_id asc limit 100";
            DataTable dt = this._sqliteHelper.GetData(sql);

            string sqlTmp = string.Empty;

            int index = 1;
            IDbTransaction tran = null;

            try
            {

                tran = EVMETOR.Renbenor.DAL.DBHelper.BeginSQLTrans();
                if (dt != null && dt.Rows.Count > 0)
                {
                    List<SqlParameter> parms = new List<SqlParameter>();
                    index = 1;
                    foreach (DataRow row in dt.Rows)
                    {
                        sqlTmp = sqlTmp + GetInsertSqlForSysLog(index) + "\r\n";
                        SqlParameter[] parmsTmp = GetRowParameteForSysLog(row, index);
                        foreach (SqlParameter parm in parmsTmp)
                        {
                            parms.Add(parm);
                        }
                        index++;
                    }
                    EVMETOR.Renbenor.DAL.DBHelper.ExecuteSqlEx(sqlTmp, parms, tran);
                }
                tran.Commit();
            }
            catch (Exception ex)
            {
                if (tran != null)
                {
                    tran.Rollback();
                }
                throw ex;
            }
            if (dt != null && dt.Rows.Count > 0)
            {
                string sqlDelete = "delete from t_sys_operator_log where flow_id in (select flow_id from t_sys_operator_log order by flow_id asc limit 100)";                
                this._sqliteHelper.ExecuteSql(sqlDelete);
            }

            return true;
        }
        /// <summary>
        /// Same placeholder scheme as the other builders: six columns, all supplied as parameters.
        /// </summary>
        private string GetInsertSqlForSysLog(int index)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into t_sys_operator_log(oper_date, oper_id, computer_name, trans_no, description, branch_no");
            strSql.Append(") values (");
            strSql.Append("@oper_date{0}, @oper_id{0}, @computer_name{0}, @trans_no{0}, @description{0}, @branch_no{0}");
            strSql.Append(") ");
            return string.Format(strSql.ToString(), "_" + index.ToString());
        }
        public SqlParameter[] GetRowParameteForSysLog(DataRow row, int index)
        {
            // Unlike the other two builders, each parameter is created together with its value, so
            // its SQL type is inferred from the value instead of declared.
            SqlParameter[] parameters = {                    
                    new SqlParameter("@oper_date_"+index.ToString(), row["oper_date"]),
					new SqlParameter("@oper_id_"+index.ToString(), row["oper_id"]),
					new SqlParameter("@computer_name_"+index.ToString(), row["computer_name"]),
					new SqlParameter("@trans_no_"+index.ToString(), row["trans_no"]),
					new SqlParameter("@description_"+index.ToString(), row["description"]),
					new SqlParameter("@branch_no_"+index.ToString(), row["branch_no"])
                     };
            return parameters;
        }
        #endregion

        #region 上传POS平台支付交易记录
        /// <summary>
        /// Hands the whole transfer to MobilePayLogBll: the read gets false, the save gets true and
        /// the delete gets false. The delete runs only if the save returned without throwing.
        /// </summary>
        public bool UploadDataForMobilePayLog()
        {
            try
            {
                // isLocal is always true, so every !isLocal below is simply false.
                bool isLocal = true;
                MobilePayLogBll bllMobilePayLog = new MobilePayLogBll();
                DataTable dt = bllMobilePayLog.GetPayLog(!isLocal);
                bllMobilePayLog.SavePayLog(dt, isLocal);
                bllMobilePayLog.DeletePayLog(!isLocal);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }
        #endregion

        #region 上传促销买满赠礼券记录
        /// <summary>
        /// One voucher per call: the first giftcert_no found is moved together with its related
        /// data, which matches GetCount's distinct count.
        /// </summary>
        public bool UploadDataForGiftCert(UploadParm transParm)
        {
            try
            {
                string sql = " select distinct giftcert_no from t_rm_gift_certificate limit 1";
                // An empty result means no voucher rows remain, and the pass ends with true.
                string giftNo = SIString.TryStr(this._sqliteHelper.GetSingle(sql)).Trim();
                if (giftNo == string.Empty)
                {
                    return true;
                }
                // Recorded so the caller can tell which voucher this pass handled.
                transParm.sheet_no = giftNo;
                bool isLocal = true;
                CertificateBll bllCertificate = new CertificateBll();
                // Three reads of the same voucher number, told apart by the kind strings
                // "giftCerti", "giftBranch" and "giftItemcls", are then saved together in one
                // call.
                DataTable dt_certi = bllCertificate.GetCertiDataByGiftNo(giftNo,"giftCerti", !isLocal);
                DataTable dt_branch = bllCertificate.GetCertiDataByGiftNo(giftNo, "giftBranch", !isLocal);
                DataTable dt_cls = bllCertificate.GetCertiDataByGiftNo(giftNo, "giftItemcls", !isLocal);
                int count = bllCertificate.SaveCertificateData(dt_certi, dt_branch, dt_cls, isLocal);
                // Local data is removed only when the save reports at least one row. A count of 0
                // keeps the voucher, so the same number is picked on the next pass.
                if (count >= 1)
                {
                    // Passes false, the same flag value as the three reads above.
                    bllCertificate.DeleteLocalData(giftNo,!isLocal);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }
        #endregion
    }
}
