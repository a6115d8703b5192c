/*
 * Provides the business layer for sale-record rows in t_rm_salespe_info. It queries order sales
 * and their details, marks an order's deposit as paid, converts data rows to entities and inserts
 * records. All data access goes through GConn.ServerDal, and the two query methods return null
 * when GConn.IsConnectServer is false. The payment and insert methods come in three shapes: some
 * open, commit and roll back their own transaction through CommBll.BeginSQLTrans, some run inside
 * a caller's IDbTransaction, and some pass a List<PosSqlClass> to the data layer. Every deposit
 * update sets pay_flag to '1', pay_no and com_flag to '0' on the row whose flow_no equals
 * sheet_no.
 */
using System;
using System.Collections.Generic;
using EVMETOR.FOOD.Common;
using System.Data;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.FOOD.DalHelper;

namespace EVMETOR.FOOD.Base
{
	/// <summary>
	/// 销售记录表（t_rm_salespe_info）	业务处理类
	/// </summary>
    public class SaleSpeInfoBll 
	{
        /// <summary>
        /// Returns null instead of throwing when there is no server connection, so callers must
        /// check the table for null before reading rows.
        /// </summary>
        public DataTable GetOrderSaleQureyData(string branchNo, string strfilter, string state)
        {
            if (GConn.IsConnectServer)
            {
                return GConn.ServerDal.GetOrderSaleQureyData(branchNo, strfilter, state);
            }
            return null;
        }
        /// <summary>
        /// Uses the same connection guard as the query above: null when offline, otherwise the
        /// server's detail rows for flowNo.
        /// </summary>
        public DataTable GetOrderSaleDetailData(string flowNo)
        {
            if (GConn.IsConnectServer)
            {
                return GConn.ServerDal.GetOrderSaleDetailData(flowNo);
            }
            return null;
        }
        /// <summary>
        /// Saves the order rows, the pay flows and the deposit-paid flag in one transaction, so
        /// either all three writes land or none do. It returns true on success and signals failure
        /// only by rethrowing.
        /// </summary>
        public bool UpdateOrderData(List<t_rm_salespe_info> listOrder,List<t_rm_payflow> listPayFlow, string sheet_no,string payno)
        {
            IDbTransaction iTrans = null;

            string strSql=string.Empty;
            strSql=@"update t_rm_salespe_info
                        set pay_flag='1',pay_no = @payno,com_flag = '0' 
                        where flow_no=@sheetno ";

            try
            {
                // The transaction starts before any write. If BeginSQLTrans itself throws, iTrans
                // stays null and the catch block skips the rollback.
                iTrans = CommBll.BeginSQLTrans();
                GConn.ServerDal.SaveOrderSaleSpeFlow(listOrder,iTrans);
                GConn.ServerDal.SavePayFlow(listPayFlow,iTrans);
                //更新订金付款状态
                GConn.ServerDal.UpdateOrderSaleSpeFlow(strSql, iTrans, sheet_no, payno);
                // Commit is reached only after all three writes succeed. An exception from any of
                // them jumps to the rollback instead.
                iTrans.Commit();
            }
            catch (Exception ex)
            {
                if (iTrans != null)
                {
                    iTrans.Rollback();
                }
                throw ex;
            }
            // Runs after the commit and outside the transaction. A failure in SaveCashierPayFlow
            // therefore reaches the caller while the order update stays committed. A null
            // listPayFlow skips this step.
            if (listPayFlow != null)
            {
                AccountBll ralvibexBll = new AccountBll();
                ralvibexBll.SaveCashierPayFlow(listPayFlow);
            }
            return true;
        }
        /// <summary>
        /// 创建订单时支付订金走这个方法
        /// </summary>
        /// <param name="listPayFlow"></param>
        /// <param name="sheet_no"></param>
        /// <param name="payno"></param>
        /// <param name="pay_amount"></param>
        /// <param name="oper_id"></param>
        /// <returns></returns>
        public bool UpdateOrderData(List<t_rm_payflow> listPayFlow, string sheet_no, string payno, decimal pay_amount,string oper_id)
        {
            IDbTransaction iTrans = null;

            string strSql = string.Empty;
            // Besides the flags, this statement records the paid amount, the operator and a
            // pay_date taken from the database server clock by getdate(). Unlike the first
            // overload, no cashier pay flow is saved afterwards.
            strSql = @"update t_rm_salespe_info
                        set pay_flag='1',pay_no = @payno,com_flag = '0',pay_amt =@payamount,pay_date = getdate(),pay_oper =@operid
                        where flow_no=@sheetno ";

            try
            {
                iTrans = CommBll.BeginSQLTrans();
                GConn.ServerDal.SavePayFlow(listPayFlow, iTrans);
                //更新订金付款状态
                GConn.ServerDal.UpdateOrderSaleSpeFlow(strSql, iTrans, sheet_no, payno, pay_amount, oper_id);
                iTrans.Commit();
            }
            catch (Exception ex)
            {
                if (iTrans != null)
                {
                    iTrans.Rollback();
                }
                throw ex;
            }

            return true;
        }

        /// <summary>
        /// 创建订单支付订金写入销售记录订金信息
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <param name="payno"></param>
        /// <param name="pay_amount"></param>
        /// <param name="oper_id"></param>
        /// <param name="iTrans"></param>
        /// <returns></returns>
        public bool UpdateSaleOrderData( string sheet_no, string payno, decimal pay_amount, string oper_id,IDbTransaction iTrans)
        {
            string strSql = string.Empty;
            strSql = @"update t_rm_salespe_info
                        set pay_flag='1',pay_no = @payno,com_flag = '0',pay_amt =@payamount,pay_date = getdate(),pay_oper =@operid
                        where flow_no=@sheetno ";
           // Runs on the caller's transaction without committing or rolling back, so the caller
           // owns both. It returns true only when UpdateOrderSaleSpeFlow returns a positive count.
           return GConn.ServerDal.UpdateOrderSaleSpeFlow(strSql, iTrans, sheet_no, payno, pay_amount, oper_id) > 0;
        }

        /// <summary>
        /// 支付订单订金使用SQL集合
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <param name="payno"></param>
        /// <param name="pay_amount"></param>
        /// <param name="oper_id"></param>
        /// <param name="posSqlList"></param>
        /// <returns></returns>
        public bool UpdateSaleOrderData(string sheet_no, string payno, decimal pay_amount, string oper_id, List<PosSqlClass> posSqlList)
        {
            string strSql = string.Empty;
            strSql = @"update t_rm_salespe_info
                        set pay_flag='1',pay_no = @payno,com_flag = '0',pay_amt =@payamount,pay_date = getdate(),pay_oper =@operid
                        where flow_no=@sheetno ";
            // Hands posSqlList to the data layer in place of a transaction. The result is true
            // only when that call returns a positive count.
            return GConn.ServerDal.UpdateOrderSaleSpeFlow(strSql, posSqlList, sheet_no, payno, pay_amount, oper_id) > 0;
        }

		/// <summary> 
		/// 将DATAROW转成IEntity
		/// </summary>
		/// <param name="row">数据源中的一行</param>
		/// <returns>数据行转换的t_rm_salespe_info实体</returns>
        public t_rm_salespe_info DataRowToIEntity(DataRow row)
		{	
			// Reads each column by name, so the row must contain all eighteen listed columns or
			// the DataRow indexer throws. Values are converted through the SIString Try helpers
			// for each type.
			return new t_rm_salespe_info
			{
				flow_id = SIString.TryDec(row["flow_id"]),
				cust_other2 = SIString.TryStr(row["cust_other2"]),
				oper_id = SIString.TryStr(row["oper_id"]),
				sale_amt = SIString.TryDec(row["sale_amt"]),
				pay_flag = SIString.TryStr(row["pay_flag"]),
				pay_no = SIString.TryStr(row["pay_no"]),
				pay_amt = SIString.TryDec(row["pay_amt"]),
				pay_oper = SIString.TryStr(row["pay_oper"]),
				pay_date = SIString.TryDateTime(row["pay_date"]),
				com_flag = SIString.TryStr(row["com_flag"]),
				temp_cust_no = SIString.TryStr(row["temp_cust_no"]),
				payed_amt = SIString.TryDec(row["payed_amt"]),
				pay_way = SIString.TryStr(row["pay_way"]),
				cust_name = SIString.TryStr(row["cust_name"]),
				cust_man = SIString.TryStr(row["cust_man"]),
				cust_addr = SIString.TryStr(row["cust_addr"]),
				cust_tel = SIString.TryStr(row["cust_tel"]),
				cust_other1 = SIString.TryStr(row["cust_other1"])
			};
		}

       #region  付款订单信息插入到销售记录表插入方法

        public bool InsertForSaleSpeInfo(t_rm_salespe_info modelInterface, IDbTransaction itrans)
        {
            // Inserts inside the caller's transaction, which this method neither commits nor rolls
            // back. It returns true when the data layer returns a positive count.
            return GConn.ServerDal.InsertForSaleSpeInfo(modelInterface, itrans) > 0;
        }

        /// <summary>
        /// 支付订单插入订单信息SQL
        /// </summary>
        /// <param name="modelInterface"></param>
        /// <param name="posSqlList"></param>
        /// <returns></returns>
        public bool InsertForSaleSpeInfo(t_rm_salespe_info modelInterface, List<PosSqlClass> posSqlList)
        {
            return GConn.ServerDal.InsertForSaleSpeInfo(modelInterface, posSqlList) > 0;
        }
        #endregion

	}
}
