/*
 * Builds the WHERE conditions and parameters used to query offline orders in the local PostgreSQL
 * store, and builds the data row used to save one offline order. GetFilter turns each filled-in
 * field of an OfflineOrderQuery into an " and ..." condition with matching Npgsql parameters. It
 * then strips the first leading "and" so the text can follow a WHERE. The conditions refer to the
 * table aliases a, ti and b, so any query that uses SQLFilterData.Where must define those aliases.
 * CreateOfflineOrderRow copies an OfflineOrderData onto a new OffBillinfo row, stamping its times
 * and filling in a missing pay operator along the way.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Offline;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using System.Data.SqlClient;
using System.Data.Common;
using System.Text;
using Npgsql;
using System.Linq;
using Evmetor.Client.WinApps.POS.SmartLog;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Offline
{
    public partial class OfflineOrderDao
    {
        /// <summary>
        /// Returns null when the query is null. Otherwise each condition is appended with a leading
        /// " and" and its value is added as a named parameter, so the clauses in Where follow the
        /// order of the checks below.
        /// </summary>
        private SQLFilterData GetFilter(OfflineOrderQuery _offlineOrderQuery, System.Data.Common.DbConnection _conn)
        {
            if (null == _offlineOrderQuery)
            {
                return null;
            }


            SQLFilterData filterData = new SQLFilterData();

            System.Text.StringBuilder sb = new StringBuilder();


            // The tenant condition is always added, so the built text is never empty and, once the
            // leading "and" is removed, always starts with this clause.
            filterData.Parameters.Add(new NpgsqlParameter("@tenantId", _offlineOrderQuery.TenantId));

            sb.Append(" and a.tenantId = @tenantId");

            // A branch id of zero or less means all branches of the tenant.
            if (_offlineOrderQuery.BranchId > 0)
            {
                filterData.Parameters.Add(new NpgsqlParameter("@branchId", _offlineOrderQuery.BranchId));

                sb.Append(" and a.branchId = @branchId");
            }

            //单号
            if (!string.IsNullOrEmpty(_offlineOrderQuery.BillNo))
            {
                // IsTradeVague switches between a contains match, with the value wrapped in % on
                // both sides, and an exact match; the card number below uses the same switch.
                if (_offlineOrderQuery.IsTradeVague)
                {
                    filterData.Parameters.Add(new NpgsqlParameter("@billNo", "%" + _offlineOrderQuery.BillNo + "%"));
                    sb.Append(" and a.billNo like @billNo ");
                }
                else
                {
                    filterData.Parameters.Add(new NpgsqlParameter("@billNo", _offlineOrderQuery.BillNo));
                    sb.Append(" and a.billNo = @billNo ");
                }
            }
            //批量查询
            if (!string.IsNullOrEmpty(_offlineOrderQuery.BillNos))
            {
                List<string> billNoParamNames = new List<string>();
                // The comma-separated list gets one parameter per entry, named @billNos0,
                // @billNos1 and so on by position. For example "'A1', 'B2'" trims to A1 and B2 and
                // yields "a.billNo in (@billNos0,@billNos1)". An empty entry, such as one after a
                // trailing comma, still becomes a parameter holding an empty string.
                string[] billNos = _offlineOrderQuery.BillNos.Split(',');
                for (int i = 0; i < billNos.Length; i++)
                {
                    // Spaces, then surrounding single quotes, then spaces again are trimmed, so
                    // quoted and unquoted lists give the same values.
                    string billNo = billNos[i].Trim().Trim('\'').Trim();
                    string paramName = "@billNos" + i;
                    filterData.Parameters.Add(new NpgsqlParameter(paramName, billNo));
                    billNoParamNames.Add(paramName);
                }
                sb.AppendFormat(" and a.billNo in ({0}) ", string.Join(",", billNoParamNames.ToArray()));
            }

            //临时单号
            if (!string.IsNullOrEmpty(_offlineOrderQuery.TemporayOrderNo))
            {
                filterData.Parameters.Add(new NpgsqlParameter("@temporayOrderNo", _offlineOrderQuery.TemporayOrderNo));
                // Uses the alias ti, which the consuming query must join.
                sb.Append(" and ti.orderno = @temporayOrderNo ");
            }

            if (!string.IsNullOrEmpty(_offlineOrderQuery.Where))
            {
                // The Where text goes into the SQL as given, with no parameter, so it must already
                // be valid SQL that uses the same aliases.
                sb.AppendFormat(" and {0} ", _offlineOrderQuery.Where);
            }

            //会员卡号
            if (!string.IsNullOrEmpty(_offlineOrderQuery.CardNo))
            {
                if (_offlineOrderQuery.IsTradeVague)
                {
                    filterData.Parameters.Add(new NpgsqlParameter("@cardNo", "%" + _offlineOrderQuery.CardNo + "%"));
                    sb.Append(" and (a.cardno like @cardNo) ");
                }
                else
                {
                    filterData.Parameters.Add(new NpgsqlParameter("@cardNo", _offlineOrderQuery.CardNo));
                    sb.Append(" and (a.cardno = @cardNo) ");
                }
            }

            if (!string.IsNullOrEmpty(_offlineOrderQuery.SearchText))
            {
                // The bill number matches only when it ends with the search text (leading % only),
                // while card and take numbers match anywhere in the field. Two parameters are
                // needed because the two patterns differ.
                filterData.Parameters.Add(new NpgsqlParameter("@searchTextSuffix", "%" + _offlineOrderQuery.SearchText));
                filterData.Parameters.Add(new NpgsqlParameter("@searchText", "%" + _offlineOrderQuery.SearchText + "%"));
                sb.Append(" and ( a.billNo like @searchTextSuffix or a.cardno like @searchText  or a.takeno like @searchText) ");
            }

            //来源
            if (_offlineOrderQuery.FromType != Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom.OrderFromType.Empty && _offlineOrderQuery.FromType > 0)
            {
                // Applied only for a source other than Empty with a positive value. The integer is
                // written into the SQL as a quoted literal rather than as a parameter.
                sb.AppendFormat(" and a.fromType = '{0}' ", (int)_offlineOrderQuery.FromType);
            }

            //销售类型
            if ((int)_offlineOrderQuery.OrderType != -1 && (int)_offlineOrderQuery.OrderType > 0)
            {
                // Only positive sale types filter; zero and negative values, including -1, leave
                // the sale type unrestricted.
                sb.AppendFormat(" and a.saleType = {0} ", (int)_offlineOrderQuery.OrderType);
            }

            //开始日期
            if (!string.IsNullOrEmpty(_offlineOrderQuery.FromDate))
            {
                // Only the first ten characters of the date string are kept, and they are compared
                // with the bill date rendered as yyyy-mm-dd text. The input must therefore start
                // with a date in that form and be at least ten characters long, or Substring
                // throws. Text in this format sorts the same way as dates, and the range includes
                // whole days at both ends.
                filterData.Parameters.Add(new NpgsqlParameter("@fromDate", _offlineOrderQuery.FromDate.Substring(0, 10)));
                sb.Append(" and to_char(a.BillDate, 'yyyy-mm-dd') >= @fromDate ");
            }

            //结束日期
            if (!string.IsNullOrEmpty(_offlineOrderQuery.ToDate))
            {
                filterData.Parameters.Add(new NpgsqlParameter("@toDate", _offlineOrderQuery.ToDate.Substring(0, 10)));
                sb.Append(" and to_char(a.BillDate, 'yyyy-mm-dd') <= @toDate ");
            }

            //同步状态
            if (_offlineOrderQuery.Status >= 0)
            {
                // A negative status turns the upload status filter off; zero and above filter on
                // exact equality.
                filterData.Parameters.Add(new NpgsqlParameter("@status", _offlineOrderQuery.Status));

                sb.Append(" and a.uploadstatus = @status");
            }

            //上传频律
            if (_offlineOrderQuery.Frequency > 0)
            {
                // Any positive Frequency only switches this condition on. The limit of 10 is
                // fixed, and the query's own value is not used.
                sb.Append(" and a.frequency <= 10");
            }

            if (!string.IsNullOrEmpty(_offlineOrderQuery.PayModeCode))
            {
                filterData.Parameters.Add(new NpgsqlParameter("@paymodecode", _offlineOrderQuery.PayModeCode));

                // Uses the alias b, which the consuming query must join.
                sb.Append(" and b.paymentcode = @paymodecode");
            }
            string sql = sb.ToString();
            // Removing four characters drops the " and" of the first clause, so " and a.tenantId =
            // @tenantId" becomes " a.tenantId = @tenantId".
            if (sql != "")
                sql = sql.Substring(4); //Substring(4)为filter条件过滤添加 AND ,FilterData构造函数添加 Where

            filterData.Where = sql;
            return filterData;
        }

        /// <summary>
        /// Returns a new empty list on each call, so no collapse settings apply.
        /// </summary>
        private List<CollapseData> GetCollapseConfig()
        {
            return new List<CollapseData>();
        }

        #region  更新数据

        /// <summary>
        /// 创建新添加数据行
        /// </summary>
        private DataRow CreateOfflineOrderRow(OfflineOrderData _offlineOrderData, string _exFields = null, SqlConnection _conn = null, System.Data.Common.DbTransaction _trans = null)
        {
            // The row is created from the OffBillinfo table definition, using the given connection
            // and transaction.
            DataRow dr = Microsoft.Common.ComEntityBase.CreateRow("OffBillinfo", _conn, _trans);

            // CreateTime is kept if already set, and UpdateTime is always reset to now. Both are
            // written back onto the passed data object as well as the row.
            _offlineOrderData.CreateTime = string.IsNullOrEmpty(_offlineOrderData.CreateTime) ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") : _offlineOrderData.CreateTime;

            _offlineOrderData.UpdateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            // Columns listed in _exFields are removed from the row's table before any value is
            // set.
            SysTool.RemoveColumns(dr.Table, _exFields);


            Table.SetValue(dr, "TenantId", _offlineOrderData.TenantId);

            Table.SetValue(dr, "BranchId", _offlineOrderData.BranchId);

            Table.SetValue(dr, "SaleType", _offlineOrderData.SaleType);

            // Several property names differ from their column names: OrderNo fills BillNo,
            // SaleAmount fills SaleMoney and SourceOrderNo fills SourceBillNo.
            Table.SetValue(dr, "BillNo", _offlineOrderData.OrderNo);

            Table.SetValue(dr, "BillType", _offlineOrderData.BillType);

            Table.SetValue(dr, "BillDate", _offlineOrderData.BillDate);

            Table.SetValue(dr, "TimeSegment", _offlineOrderData.TimeSegment);

            Table.SetValue(dr, "FromType", _offlineOrderData.FromType);

            Table.SetValue(dr, "SaleMoney", _offlineOrderData.SaleAmount);

            Table.SetValue(dr, "DiscountReason", _offlineOrderData.DiscountReason);

            Table.SetValue(dr, "DiscountType", _offlineOrderData.DiscountType);

            // A null operator code is stored as an empty string.
            Table.SetValue(dr, "OperCode", _offlineOrderData.OperaterCode ?? "");

            Table.SetValue(dr, "MemberCode", _offlineOrderData.MemberCode);

            Table.SetValue(dr, "MemberId", _offlineOrderData.MemberId);

            Table.SetValue(dr, "CardNo", _offlineOrderData.CardNo);

            Table.SetValue(dr, "TakeNo", _offlineOrderData.TakeNo);

            Table.SetValue(dr, "flowno", _offlineOrderData.FlowNo);

            Table.SetValue(dr, "ClientCode", _offlineOrderData.ClientCode);

            Table.SetValue(dr, "ConsumerCount", _offlineOrderData.ConsumerCount);

            Table.SetValue(dr, "ReturnReason", _offlineOrderData.ReturnReason);

            Table.SetValue(dr, "IsPackage", _offlineOrderData.IsPackage);

            Table.SetValue(dr, "Memo", _offlineOrderData.Memo);

            Table.SetValue(dr, "UploadStatus", _offlineOrderData.UploadStatus);

            Table.SetValue(dr, "SourceBillNo", _offlineOrderData.SourceOrderNo);

            Table.SetValue(dr, "Frequency", _offlineOrderData.Frequency);

            Table.SetValue(dr, "createTime", _offlineOrderData.CreateTime);

            Table.SetValue(dr, "updateTime", _offlineOrderData.UpdateTime); ;

            //订单配送方式新增配送区域字段和实际配送方式字段
            Table.SetValue(dr, "AreaName", _offlineOrderData.AreaName);

            Table.SetValue(dr, "OrderDeliverType", _offlineOrderData.OrderDeliverType);

            Table.SetValue(dr, "RemainSavingAmount", _offlineOrderData.RemainSavingAmount);

            Table.SetValue(dr, "RemainScore", _offlineOrderData.RemainScore);
            //订金金额
            Table.SetValue(dr, "BookUpAmount", _offlineOrderData.BookUpAmount);

            //会员状态
            Table.SetValue(dr, "Memberstatus", _offlineOrderData.Memberstatus);

            ////业态id

            Table.SetValue(dr, "sxid", _offlineOrderData.sxid);


            Table.SetValue(dr, "Customer_CustomerName", _offlineOrderData.CustomerName);

            Table.SetValue(dr, "Customer_Telephone", _offlineOrderData.Telephone);

            Table.SetValue(dr, "Customer_ArriveAddress", _offlineOrderData.ArriveAddress);

            Table.SetValue(dr, "Customer_ArriveNote", _offlineOrderData.ArriveNote);

            Table.SetValue(dr, "MarketerId", _offlineOrderData.MarketerId);
            // A pay operator id of 0 is logged and replaced with the logged-in operator's user id.
            // The replacement is also written back onto the data object, so any later use of that
            // object sees the new id.
            if (_offlineOrderData.PayOperId == 0)
            {
                GLog.Instance.WriteLog(string.Format("订单[{0}]结账OfflineOrderDao_CreateOfflineOrderRow支付操作人为0，赋值为当前登录账户id：{1}", _offlineOrderData.OrderNo, SysEnvironment.LoginData.OperatorData.UserId), GLogEnum.INFO);
                _offlineOrderData.PayOperId = SysEnvironment.LoginData.OperatorData.UserId;
            }
            Table.SetValue(dr, "PayOperId", _offlineOrderData.PayOperId);
            Table.SetValue(dr, "IsLowConsumer", _offlineOrderData.IsLowConsumer);
            Table.SetValue(dr, "IsTemporary", _offlineOrderData.IsTemporary);

            return dr;
        }
        #endregion
    }
}
