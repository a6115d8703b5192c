/*
 * Stores and reads shift-handover records in a local PostgreSQL database through Npgsql. Each
 * record is a header row in TransferShifts plus payment-type rows in TransferShiftPaySums and
 * category-sale rows in TransferShiftItems, all linked by GUID. Select and SelectPage build a
 * filtered statement through GetSQL and GetFilter, map the rows to TransferShiftData using the
 * alias mappings and the collapse configuration, and can then attach both child lists. Insert
 * writes the header and both child tables in one transaction, and UpdateUploadState sets the
 * upload state and increments Frequency. Each public method opens and disposes its own connection,
 * and exceptions raised inside its try block come back in ErrMessage.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data.Common;
using Npgsql;

using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.TransferShift;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.TransferShift
{
    //交接班dao
    public class TransferShiftDao
    {
        #region 字段

        //查询字段
        private readonly string m_transferShiftMapping =
@"Id as Id,
        TenantId as  TenantId,
        BranchId as BranchId,
        GUID as GUID,
        BeginTime as BeginTime,
        EndTime as EndTime,
        OperFirstTime as OperFirstTime,
        OperEndTime as OperEndTime,

        BusinessReportData_FreeAmount as BusinessReportData_FreeAmount,
        BusinessReportData_FreeOrderSum as BusinessReportData_FreeOrderSum,
        BusinessReportData_GivingAmount as BusinessReportData_GivingAmount,
        BusinessReportData_GivingOrderSum as BusinessReportData_GivingOrderSum,
        BusinessReportData_DiscountAmount as BusinessReportData_DiscountAmount,        
        BusinessReportData_DiscountOrderSum as BusinessReportData_DiscountOrderSum,
        BusinessReportData_EraseAmount as BusinessReportData_EraseAmount,
        BusinessReportData_EraseOrderSum as BusinessReportData_EraseOrderSum,
        BusinessReportData_ReturnAmount as BusinessReportData_ReturnAmount,
        BusinessReportData_SaveGivingAmount as BusinessReportData_SaveGivingAmount,
        BusinessReportData_SaveGivingSum as BusinessReportData_SaveGivingSum,
        BusinessReportData_SavRealAmount as BusinessReportData_SavRealAmount,
        BusinessReportData_SavRealOederSum as BusinessReportData_SavRealOederSum,
        BusinessReportData_SaleRealAmount as BusinessReportData_SaleRealAmount,
        BusinessReportData_CasSaleRealAmount as BusinessReportData_CasSaleRealAmount,
        BusinessReportData_IncomeAmount as BusinessReportData_IncomeAmount,
        BusinessReportData_OrderSum as BusinessReportData_OrderSum,
        BusinessReportData_SaleAmount as BusinessReportData_SaleAmount,
        BusinessReportData_ScorePayAmount as BusinessReportData_ScorePayAmount,
        BusinessReportData_SavingPayAmount as BusinessReportData_SavingPayAmount,
        BusinessReportData_MemberCashAmt as BusinessReportData_MemberCashAmt,
        BusinessReportData_DepositAmount as BusinessReportData_DepositAmount,
        BusinessReportData_RealIncomeAmt as BusinessReportData_RealIncomeAmt,
        BusinessReportData_NoIncomeAmt as BusinessReportData_NoIncomeAmt,
        Memo as Memo,
        Version as Version,
        OperId as OperId,
        OperDate as OperDate,
        OperAmountPaid as OperAmountPaid,
        OperAmountPaidMemo as OperAmountPaidMemo,
        UploadState as UploadState,
        Frequency as Frequency";

        /// <summary>
        /// Aliases the same BusinessReportData_ columns without their prefix, so that
        /// GetCollapseConfig can match them to the plain property names of the BusinessData object.
        /// Only GetCollapseConfig uses this mapping, while m_transferShiftMapping keeps the
        /// prefixed names for the flat header read.
        /// </summary>
        private readonly string m_transfershift_businessreportdataMapping =
@"BusinessReportData_FreeAmount as FreeAmount,
        BusinessReportData_FreeOrderSum as FreeOrderSum,
        BusinessReportData_GivingAmount as GivingAmount,
        BusinessReportData_GivingOrderSum as GivingOrderSum,
        BusinessReportData_DiscountAmount as DiscountAmount,        
        BusinessReportData_DiscountOrderSum as DiscountOrderSum,
        BusinessReportData_EraseAmount as EraseAmount,
        BusinessReportData_EraseOrderSum as EraseOrderSum,
        BusinessReportData_ReturnAmount as ReturnAmount,
        BusinessReportData_SaveGivingAmount as SaveGivingAmount,
        BusinessReportData_SaveGivingSum as SaveGivingSum,
        BusinessReportData_SavRealAmount as SavRealAmount,
        BusinessReportData_SavRealOederSum as SavRealOederSum,
        BusinessReportData_SaleRealAmount as SaleRealAmount,
        BusinessReportData_CasSaleRealAmount as CasSaleRealAmount,
        BusinessReportData_IncomeAmount as IncomeAmount,
        BusinessReportData_OrderSum as OrderSum,
        BusinessReportData_SaleAmount as SaleAmount,
        BusinessReportData_ScorePayAmount as ScorePayAmount,
        BusinessReportData_SavingPayAmount as SavingPayAmount,
        BusinessReportData_MemberCashAmt as MemberCashAmt,
        BusinessReportData_DepositAmount as DepositAmount,
        BusinessReportData_RealIncomeAmt as RealIncomeAmt,
        BusinessReportData_NoIncomeAmt as NoIncomeAmt";


        //付款类别查询字段
        private readonly string m_transferShiftPaySumMapping =
@"Id as Id,
        TenantId as  TenantId,
        BranchId as BranchId,
        GUID as GUID,
        PaymentName as PaymentName,
        SaleCount as SaleCount,
        SaleAmt as SaleAmt,
        ReturnCount as ReturnCount,
        ReturnAmt as ReturnAmt,
        SavingCount as SavingCount,
        SavingAmt as SavingAmt,
        DiscountOrderSum as DiscountOrderSum,
        Memo as Memo";

        //商品小类查询字段
        private readonly string m_transferShiftItemMapping =
@"Id as Id,
        TenantId as  TenantId,
        BranchId as BranchId,
        GUID as GUID,
        CategoryId as CategoryId,
        CategoryName as CategoryName,
        ItemId as TypeId,
        ItemName as TypeName,
        SaleCount as SaleCount,
        SaleAmt as SaleAmt,
        Memo as Memo";

        #endregion 

        //查询SQL
        private string m_transferShiftSQL =
@"select a.*
        from TransferShifts a";

        //付款类别查询SQL
        private string m_handoverDataSQL =
@"select a.*
        from TransferShiftPaySums a";

        //商品小类查询SQL
        private string m_ransferShiftItemSQL =
@"select a.*
        from TransferShiftItems a";


        //构造函数
        public TransferShiftDao()
        {

        }

        #region private

        //获取折叠对象
        private List<CollapseData> GetCollapseConfig()
        {
            // Holds a single collapse entry that ties the prefixed report columns, through the
            // prefix-free mapping, to one nested property. Select hands it to
            // Table.ConvertTableToList, and SelectPage hands it to
            // Entity.ConvertToPaginationResult.
            List<CollapseData> _dataList = new List<CollapseData>()
            {
                new CollapseData
                {
                    // Must name the TransferShiftData property that CreateTransferShiftRow reads
                    // when it flattens the report figures back into BusinessReportData_ columns.
                    PropertyName="BusinessData",
                    Mapping=m_transfershift_businessreportdataMapping,
                    EmptyField="",
                    EmptyValue=""
                }
            };
            return _dataList;
        }

        #region 查询数据

        private SQLStatementData GetSQL(TransferShiftQuery transferShiftQuery, DbConnection _conn)
        {
            //SQL
            string _sql = string.Format(m_transferShiftSQL, transferShiftQuery.TenantId);

            #region Filter
            //Filter
            SQLFilterData _sqlFilter = GetFilter(transferShiftQuery, _conn);

            //Filter into SQL
            if (_sqlFilter != null && string.IsNullOrEmpty(_sqlFilter.Where) == false)
                _sql += " WHERE " + _sqlFilter.Where;

            // The caller's OrderBy text is appended as raw SQL. Without one, the rows are sorted
            // by tenant and then by operation date.
            if (transferShiftQuery != null && string.IsNullOrEmpty(transferShiftQuery.OrderBy) == false)
                _sql += " Order By " + transferShiftQuery.OrderBy;
            else
                _sql += " Order By a.tenantId,a.operdate";
            #endregion;

            if (transferShiftQuery != null)
            {
                // Limit is nullable and is appended only when it has a value. It comes after ORDER
                // BY because PostgreSQL requires that order.
                if (transferShiftQuery.Limit != null)
                {
                    _sql += " limit " + transferShiftQuery.Limit.Value.ToString();
                }
            }

            // The parameters travel apart from the SQL text, so the tenant, GUID, operator and
            // status values are bound by Npgsql and not spliced into the string.
            SQLStatementData _result = new SQLStatementData();
            _result.SQL = _sql;
            // A null filter, which comes from a null query, leaves Parameters at whatever
            // SQLStatementData holds by default.
            if (_sqlFilter != null)
                _result.Parameters = _sqlFilter.Parameters;

            return _result;
        }

        /// <summary>
        /// Returns null for a null query. Otherwise it returns a condition string and its
        /// parameters. Each condition is appended with a leading " and ", and the first one is
        /// stripped at the end. The tenant condition is always added, so any non-null query is
        /// limited to one tenant.
        /// </summary>
        private SQLFilterData GetFilter(
            TransferShiftQuery transferShiftQuery, DbConnection _conn)
        {
            if (transferShiftQuery == null)
                return null;

            SQLFilterData _result = new SQLFilterData();

            #region where

            StringBuilder _where = new StringBuilder();

            //自定义查询where
            if (!String.IsNullOrEmpty(transferShiftQuery.Where))
            {
                // The caller's custom condition is raw SQL and goes first. It is combined with AND
                // with the built-in conditions, not bound as a parameter.
                _where.Append(" and " + transferShiftQuery.Where);
            }

            //门店代码
            _result.Parameters.Add(new NpgsqlParameter("@tenantId", transferShiftQuery.TenantId));
            // TenantId is bound even when it is zero, so a query that leaves TenantId unset
            // matches only rows whose tenant is 0.
            _where.Append(" and a.tenantId = @tenantId");

            #region 交接班GUID
            //交接班GUID
            if (!string.IsNullOrEmpty(transferShiftQuery.Guid))
            {
                // Matches exactly one GUID. Only an empty or null Guid skips this condition.
                _result.Parameters.Add(new NpgsqlParameter("@guid", transferShiftQuery.Guid));
                _where.Append(" and a.GUID = @guid");
            }
            #endregion 

            //操作员ID
            if (transferShiftQuery.OperId > 0)
            {
                // Zero or a negative OperId means any operator.
                _result.Parameters.Add(new NpgsqlParameter("@operId", transferShiftQuery.OperId));
                _where.Append(" and a.operId = @operId");
            }

            //上传状态
            if ((int)transferShiftQuery.UploadState >= 0)
            {
                // The enum is compared as an int: any value below zero drops the status condition,
                // and zero or above keeps only rows with that exact upload state.
                _result.Parameters.Add(new NpgsqlParameter("@status", (int)transferShiftQuery.UploadState));
                _where.Append(" and a.uploadstate = @status");
            }

            //上传频次
            if (transferShiftQuery.Frequency > 0)
            {
                // A positive Frequency in the query switches on a fixed cap of 10 on the stored
                // counter, which UpdateUploadState increments. The query's own Frequency value is
                // not compared: Frequency 3 and Frequency 50 both yield "a.frequency <= 10".
                _where.Append(" and a.frequency <= 10");
            }

            #endregion

            // Substring(4) removes the four characters " and" from the front of the first
            // condition. " and a.tenantId = @tenantId" becomes " a.tenantId = @tenantId", and
            // GetSQL then prefixes that with " WHERE ".
            string _where2 = _where.ToString();
            if (_where2 != "")
                _where2 = _where2.Substring(4);

            _result.Where = _where2;

            return _result;
        }
        #endregion;

        #region insert 

        #region 构造数据行

        /// <summary>
        /// Builds one TransferShifts row from the header object, flattening BusinessData into
        /// prefixed columns and formatting every date as "yyyy-MM-dd HH:mm:ss" text. Insert passes
        /// a null connection and relies on the transaction. _exFields lists the columns removed
        /// from the row's table before the values are set.
        /// </summary>
        private DataRow CreateTransferShiftRow(TransferShiftData transferShiftData,
            string _exFields, SqlConnection _conn, DbTransaction _trans)
        {
            DataRow _result = ComEntityBase.CreateRow("TransferShifts", transferShiftData.AuxData.Fields, _conn, _trans);
            // The CreateTime and UpdateTime defaults are written onto the passed object, which
            // Insert returns as its Data. This method sets no row column from them.
            if (String.IsNullOrEmpty(transferShiftData.CreateTime))
                transferShiftData.CreateTime = SysEnvironment.WorkTime;
            if (String.IsNullOrEmpty(transferShiftData.UpdateTime))
                transferShiftData.UpdateTime = SysEnvironment.WorkTime;

            //扩展字段
            SysTool.RemoveColumns(_result.Table, _exFields);

            //基本资料
            _result.SetValue("TenantId", transferShiftData.TenantId);
            // The header columns set here keep the names that m_transferShiftMapping reads back,
            // so renaming one means changing both places.
            _result.SetValue("BranchId", transferShiftData.BranchId);
            _result.SetValue("GUID", transferShiftData.GUID);           
            // The times are stored as formatted strings, so any other code that reads these
            // columns back gets second precision.
            _result.SetValue("BeginTime", transferShiftData.BeginTime.ToString("yyyy-MM-dd HH:mm:ss"));
            _result.SetValue("EndTime", transferShiftData.EndTime.ToString("yyyy-MM-dd HH:mm:ss"));
            // Compares the date parts as "yyyy-MM-dd" strings, which sort like the dates they
            // hold. A result of 1 or more means OperFirstTime is after 2000-01-01; otherwise
            // BeginTime is stored. For example, an unset DateTime gives "0001-01-01", which sorts
            // before "2000-01-01", so the stored value is BeginTime.
            _result.SetValue("OperFirstTime", (string.Compare(transferShiftData.OperFirstTime.ToString("yyyy-MM-dd"), "2000-01-01") >= 1) ? transferShiftData.OperFirstTime.ToString("yyyy-MM-dd HH:mm:ss") : transferShiftData.BeginTime.ToString("yyyy-MM-dd HH:mm:ss"));
            // Applies the same rule to the end time: any date on or before 2000-01-01 falls back
            // to EndTime.
            _result.SetValue("OperEndTime", (string.Compare(transferShiftData.OperEndTime.ToString("yyyy-MM-dd"), "2000-01-01") >= 1) ? transferShiftData.OperEndTime.ToString("yyyy-MM-dd HH:mm:ss") : transferShiftData.EndTime.ToString("yyyy-MM-dd HH:mm:ss"));
            // Each BusinessData figure goes into its BusinessReportData_ column. These are the
            // columns the collapse mapping folds back into BusinessData on read.
            _result.SetValue("BusinessReportData_FreeAmount", transferShiftData.BusinessData.FreeAmount);
            _result.SetValue("BusinessReportData_FreeOrderSum", transferShiftData.BusinessData.FreeOrderSum);
            _result.SetValue("BusinessReportData_GivingAmount", transferShiftData.BusinessData.GivingAmount);
            _result.SetValue("BusinessReportData_GivingOrderSum", transferShiftData.BusinessData.GivingOrderSum);
            _result.SetValue("BusinessReportData_DiscountAmount", transferShiftData.BusinessData.DiscountAmount);
            _result.SetValue("BusinessReportData_DiscountOrderSum", transferShiftData.BusinessData.DiscountOrderSum);
            _result.SetValue("BusinessReportData_EraseAmount", transferShiftData.BusinessData.EraseAmount);
            _result.SetValue("BusinessReportData_EraseOrderSum", transferShiftData.BusinessData.EraseOrderSum);
            _result.SetValue("BusinessReportData_RoundAmount", transferShiftData.BusinessData.RoundAmount);
            _result.SetValue("BusinessReportData_RoundOrderSum", transferShiftData.BusinessData.RoundOrderSum);
            _result.SetValue("BusinessReportData_ReturnAmount", transferShiftData.BusinessData.ReturnAmount);
            _result.SetValue("BusinessReportData_SaveGivingAmount", transferShiftData.BusinessData.SaveGivingAmount);
            _result.SetValue("BusinessReportData_SaveGivingSum", transferShiftData.BusinessData.SaveGivingSum);
            _result.SetValue("BusinessReportData_SavRealAmount", transferShiftData.BusinessData.SavRealAmount);
            _result.SetValue("BusinessReportData_SavRealOederSum", transferShiftData.BusinessData.SavRealOederSum);
            _result.SetValue("BusinessReportData_SaleRealAmount", transferShiftData.BusinessData.SaleRealAmount);
            _result.SetValue("BusinessReportData_CasSaleRealAmount", transferShiftData.BusinessData.CasSaleRealAmount);
            _result.SetValue("BusinessReportData_IncomeAmount", transferShiftData.BusinessData.IncomeAmount);
            _result.SetValue("BusinessReportData_OrderSum", transferShiftData.BusinessData.OrderSum);
            _result.SetValue("BusinessReportData_SaleAmount", transferShiftData.BusinessData.SaleAmount);
            _result.SetValue("BusinessReportData_ScorePayAmount", transferShiftData.BusinessData.ScorePayAmount);
            _result.SetValue("BusinessReportData_SavingPayAmount", transferShiftData.BusinessData.SavingPayAmount);
            _result.SetValue("BusinessReportData_MemberCashAmt", transferShiftData.BusinessData.MemberCashAmt);
            // Stores a net deposit: DepositAmount minus DepositCostAmount minus
            // DepositReturnAmount, so 500 − 50 − 100 stores 350. The read mappings return this
            // column as DepositAmount, so a record read back holds the net figure and not the
            // original gross amount.
            _result.SetValue("BusinessReportData_DepositAmount", transferShiftData.BusinessData.DepositAmount - transferShiftData.BusinessData.DepositCostAmount - transferShiftData.BusinessData.DepositReturnAmount);
            _result.SetValue("BusinessReportData_RealIncomeAmt", transferShiftData.BusinessData.RealIncomeAmt);
            _result.SetValue("BusinessReportData_NoIncomeAmt", transferShiftData.BusinessData.NoIncomeAmt);
            _result.SetValue("Memo", transferShiftData.Memo);
            _result.SetValue("Version", transferShiftData.Version);

            _result.SetValue("OperId", transferShiftData.OperId);
            _result.SetValue("OperDate", transferShiftData.OperDate.ToString("yyyy-MM-dd HH:mm:ss"));
            _result.SetValue("OperAmountPaid", transferShiftData.OperAmountPaid);
            _result.SetValue("OperAmountPaidMemo", transferShiftData.OperAmountPaidMemo);
            // UploadState, Frequency and IsHandoverTime are copied as they are. Select's status
            // and frequency filters and UpdateUploadState later work on the first two of these.
            _result.SetValue("UploadState", transferShiftData.UploadState);
            _result.SetValue("Frequency", transferShiftData.Frequency);
            _result.SetValue("IsHandoverTime", transferShiftData.IsHandoverTime);
            return _result;
        }

        /// <summary>
        /// Returns an empty TransferShiftPaySums table when HandoverDataList is null, so SaveTable
        /// then has no rows to write. Each row takes the header's GUID, which is how
        /// AttachHandoverDatas finds it again.
        /// </summary>
        private DataTable CreateHandoverDataTable(TransferShiftData transferShiftData, string _exFields, DbTransaction _trans)
        {
            DataTable _result = ComEntityBase.GetTableStruct("TransferShiftPaySums", _trans);
            SysTool.RemoveColumns(_result, _exFields);
            if (transferShiftData.HandoverDataList == null) return _result;
            foreach (HandoverData _data in transferShiftData.HandoverDataList)
            {
                // Copies the header's tenant, branch and branch code into each caller-owned
                // HandoverData. The objects are changed in place, so the list returned from Insert
                // shows the header's values.
                _data.TenantId = transferShiftData.TenantId;
                _data.BranchId = transferShiftData.BranchId;
                _data.BranchCode = transferShiftData.BranchCode;
                DataRow _row = _result.NewRow();
                _row.SetValue("TenantId", _data.TenantId);
                _row.SetValue("BranchId", _data.BranchId);
                // The GUID comes from the header, not from the child object, so every payment row
                // links to the shift being inserted.
                _row.SetValue("GUID", transferShiftData.GUID);
                _row.SetValue("PaymentName", _data.PaymentName);
                _row.SetValue("SaleCount", _data.SaleCount);
                _row.SetValue("SaleAmt", _data.SaleAmt);
                _row.SetValue("ReturnCount", _data.ReturnCount);
                _row.SetValue("ReturnAmt", _data.ReturnAmt);
                _row.SetValue("SavingCount", _data.SavingCount);
                _row.SetValue("SavingAmt", _data.SavingAmt);
                _row.SetValue("DinnerCashAmt", _data.DinnerCashAmt);
                _row.SetValue("MemberCashAmt", _data.MemberCashAmt);
                _row.SetValue("Memo", _data.Memo);
                // IncomeAmt is worked out on the object after its row is filled and is not written
                // to the row. Sale 100, saving 20, dinner cash 5 and member cash 0 give 125, and
                // this exists only in memory on the returned data.
                _data.IncomeAmt = _data.SaleAmt + _data.SavingAmt + _data.DinnerCashAmt + _data.MemberCashAmt;

                _result.Rows.Add(_row);
            }
           
            return _result;
        }

        /// <summary>
        /// Unlike the payment rows, these rows take TenantId, BranchId and GUID from each
        /// CategorySaleData itself. The caller must set them to the header's values, or
        /// AttachCategorySaleDatas will not match the rows to their shift.
        /// </summary>
        private DataTable CreateCategorySaleDataTable(TransferShiftData transferShiftData, string _exFields, DbTransaction _trans)
        {
            DataTable _result = ComEntityBase.GetTableStruct("TransferShiftItems", _trans);
            SysTool.RemoveColumns(_result, _exFields);
            if (transferShiftData.CategorySaleDataList == null) return _result;

            List<CategorySaleData> _categorySaleDataList = transferShiftData.CategorySaleDataList;
                for (int i = 0; i < _categorySaleDataList.Count; i++)
                {
                    CategorySaleData _saleData = _categorySaleDataList[i];
                    DataRow _row = _result.NewRow();
                    _row.SetValue("TenantId", _saleData.TenantId);
                    _row.SetValue("BranchId", _saleData.BranchId);
                    _row.SetValue("GUID", _saleData.GUID);
                    _row.SetValue("CategoryId", _saleData.CategoryId);
                    _row.SetValue("CategoryName", _saleData.CategoryName);
                    // TypeId and TypeName are stored in ItemId and ItemName, and PayCount and
                    // PayAmt in SaleCount and SaleAmt. m_transferShiftItemMapping maps ItemId and
                    // ItemName back to TypeId and TypeName on read.
                    _row.SetValue("ItemId", _saleData.TypeId);
                    _row.SetValue("ItemName", _saleData.TypeName);
                    _row.SetValue("SaleCount", _saleData.PayCount);
                    _row.SetValue("SaleAmt", _saleData.PayAmt);
                    _row.SetValue("Memo", _saleData.Memo);

                    _result.Rows.Add(_row);

                }
         
            return _result;
        }

        #endregion;

        #endregion;

        #endregion

        #region public

        /// <summary>
        /// Loads the payment rows either for one shift (_data) or for a list (_dataList). _data
        /// wins when both are given, and nothing runs when neither is given. The database filter is
        /// by GUID only. In list mode each parent is then matched on both TenantId and GUID in
        /// memory.
        /// </summary>
        public void AttachHandoverDatas(
            TransferShiftQuery _query,
            TransferShiftData _data,
            List<TransferShiftData> _dataList,
            DbConnection _conn)
        {
            if (_data == null && (_dataList == null || _dataList.Count == 0))
                return;

            //Filter
            string _filter;
            //初始化过滤字符串
            if (_data != null)
                _filter = String.Format("GUID='{0}'", _data.GUID);
            else
            {
                // Entity.GetIDS builds the text for the IN list from every parent's GUID property,
                // which is placed directly into the SQL.
                string _ids = Entity.GetIDS<TransferShiftData>(_dataList, "GUID", true);
                _filter = String.Format("GUID in ({0})", _ids);
            }

            // Sorting by Id returns the child rows in the order they were saved, and the filtering
            // below keeps that order inside each parent's list.
            DataTable _chTable = ComEntityBase.Select(m_handoverDataSQL + " where " + _filter + " order by Id", _conn, false).Table;
            List<CollapseData> _cds = new List<CollapseData>();
            // An empty collapse list is passed, so payment rows are mapped flat with
            // m_transferShiftPaySumMapping.
            List<HandoverData> _chList = Table.ConvertTableToList<HandoverData>(_chTable, m_transferShiftPaySumMapping, null, _cds);
            if (_data != null)
            {
                // In single mode every row with that GUID is assigned, whatever its tenant, and
                // any existing list is replaced.
                _data.HandoverDataList = _chList;
            }
            else
            {
                // If no child rows come back, each parent's HandoverDataList is left as it was.
                if (_chList != null && _chList.Any())
                {
                    _dataList.ForEach(f =>
                    {
                        // A parent that already has entries keeps them and gets the loaded rows
                        // added after them, so attaching twice to the same list holds each row
                        // twice.
                        if (f.HandoverDataList != null && f.HandoverDataList.Any())
                            f.HandoverDataList.AddRange(_chList.Where(p => p.TenantId == f.TenantId && p.GUID == f.GUID).ToList());
                        else
                            f.HandoverDataList = _chList.Where(p => p.TenantId == f.TenantId && p.GUID == f.GUID).ToList();
                    });
                }
            }
        }

        /// <summary>
        /// Does the same as AttachHandoverDatas for the TransferShiftItems rows: one query by GUID,
        /// ordered by Id, then matched to parents on TenantId and GUID.
        /// </summary>
        public void AttachCategorySaleDatas(
            TransferShiftQuery _query,
            TransferShiftData _data,
            List<TransferShiftData> _dataList,
            DbConnection _conn)
        {
            if (_data == null && (_dataList == null || _dataList.Count == 0))
                return;

            //Filter
            string _filter;
            //初始化过滤字符串
            if (_data != null)
                _filter = String.Format("GUID='{0}'", _data.GUID);
            else
            {
                string _ids = Entity.GetIDS<TransferShiftData>(_dataList, "GUID", true);
                _filter = String.Format("GUID in ({0})", _ids);
            }

            // Category rows are also filtered by GUID only. Tenant matching happens only in list
            // mode below.
            DataTable _chTable = ComEntityBase.Select(m_ransferShiftItemSQL + " where " + _filter + " order by Id", _conn, false).Table;
            List<CollapseData> _cds = new List<CollapseData>();
            // The flat mapping renames ItemId and ItemName to TypeId and TypeName, matching the
            // names CreateCategorySaleDataTable reads on insert.
            List<CategorySaleData> _chList = Table.ConvertTableToList<CategorySaleData>(_chTable, m_transferShiftItemMapping, null, _cds);
            if (_data != null)
            {
                // Single mode replaces the list outright and ignores TenantId.
                _data.CategorySaleDataList = _chList;
            }
            else
            {
                if (_chList != null && _chList.Any())
                {
                    _dataList.ForEach(f =>
                    {
                        // As with the payment rows, existing entries are kept and the matching
                        // loaded rows are added after them.
                        if (f.CategorySaleDataList != null && f.CategorySaleDataList.Any())
                            f.CategorySaleDataList.AddRange(_chList.Where(p => p.TenantId == f.TenantId && p.GUID == f.GUID).ToList());
                        else
                            f.CategorySaleDataList = _chList.Where(p => p.TenantId == f.TenantId && p.GUID == f.GUID).ToList();
                    });
                }
            }
        }
        //条件查询
        public SQLResult<List<TransferShiftData>> Select(TransferShiftQuery transferShiftQuery)
        {
            // Runs the filtered header query and optionally attaches the child lists, all on one
            // connection that the finally block disposes.
            SQLResult<List<TransferShiftData>> _result = new SQLResult<List<TransferShiftData>>();
            NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                
                // The collapse configuration lets the conversion fill BusinessData from the
                // prefixed columns, alongside the flat properties listed in
                // m_transferShiftMapping.
                List<CollapseData> _cds = GetCollapseConfig();
                SQLStatementData _sqlData = GetSQL(transferShiftQuery, _conn);
                DataTable _table = ComEntityBase.Select(_sqlData.SQL, _sqlData.Parameters, _conn, false).Table;
                _result.Data = Table.ConvertTableToList<TransferShiftData>(_table, m_transferShiftMapping, null, _cds);
                if (_result.Data != null)
                {
                    #region 付款类别信息(HandoverData)
                    // The child lists load only when the flag is exactly the string "1". The query
                    // is dereferenced here, so a null query fails inside the try and is reported
                    // in ErrMessage.
                    if (transferShiftQuery.IsHandoverDatas == "1")
                    {
                        // Passing null as _data selects list mode, so all headers share one child
                        // query and each header receives only its own rows.
                        AttachHandoverDatas(transferShiftQuery, null, _result.Data, _conn);
                    }
                    #endregion;

                    #region 商品小类信息(CategorySaleData)
                    if (transferShiftQuery.IsCategorySaleDatas == "1")
                    {
                        AttachCategorySaleDatas(transferShiftQuery, null, _result.Data, _conn);
                    }
                    #endregion;
                }
            }
            catch (Exception ex)
            {
                // On failure Data keeps whatever was set before the exception, and the message is
                // prefixed with the method name.
                _result.ErrMessage = "error from TransferShiftDao.select(where):" + ex.Message;
            }
            finally
            {
                _conn.Dispose();
            }

            return _result;
        }

        //条件分页查询
        public PaginationResult<List<TransferShiftData>> SelectPage(TransferShiftQuery transferShiftQuery,
            int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            // Works like Select, but the header rows come through ComEntityNpgsql.SelectPage with
            // a page index, page size and an optional total-count request.
            PaginationResult<List<TransferShiftData>> _result = new PaginationResult<List<TransferShiftData>>();
            NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
               
                List<CollapseData> _cds = GetCollapseConfig();
                // The statement already has ORDER BY and any LIMIT from GetSQL, and SelectPage
                // pages over that full text.
                SQLStatementData _sqlData = GetSQL(transferShiftQuery, _conn);

                #region 数据获取
                // Replaces the empty result built above with the converted page, so ErrMessage and
                // the count come from this conversion.
                _result = Entity.ConvertToPaginationResult<TransferShiftData>(
                   ComEntityNpgsql.SelectPage(_sqlData.SQL, _sqlData.Parameters,
                   _pageIndex, _pageSize, _isGetRecCount, _conn),
                   m_transferShiftMapping, _cds);
                #endregion;

                #region get detail data

                // Children are attached only for the rows on this page, using one GUID list query
                // per child table.
                if (_result.Data != null)
                {
                    #region 付款类别信息(HandoverData)
                    if (transferShiftQuery.IsHandoverDatas == "1")
                    {
                        AttachHandoverDatas(transferShiftQuery, null, _result.Data, _conn);
                    }
                    #endregion;

                    #region 商品小类信息(CategorySaleData)
                    if (transferShiftQuery.IsCategorySaleDatas == "1")
                    {
                        AttachCategorySaleDatas(transferShiftQuery, null, _result.Data, _conn);
                    }
                    #endregion;
                }

                #endregion

            }
            catch (Exception ex)
            {
                // The catch writes to whichever result object is current: the initial empty one if
                // the page call threw, or the converted one otherwise.
                _result.ErrMessage = "error from TransferShiftDao.SelectPage():" + ex.Message;
            }
            finally
            {
                _conn.Dispose();
            }
            return _result;
        }

        //新增
        public SQLResult<TransferShiftData> Insert(TransferShiftData transferShiftData)
        {
            // Writes the header, the payment rows and the category rows in that order under one
            // transaction, so a failure in any step rolls back all three.
            SQLResult<TransferShiftData> _result = new SQLResult<TransferShiftData>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        // Header columns are removed by an empty field list here, while the two
                        // child tables get null. Both go to SysTool.RemoveColumns.
                        ComEntityNpgsql.Insert(CreateTransferShiftRow(transferShiftData, "", null, _trans), _trans);
                        // SaveTable writes every row built from HandoverDataList. A null or empty
                        // list produces a table with no rows.
                        ComEntityBase.SaveTable(CreateHandoverDataTable(transferShiftData, null, _trans), _trans, "");
                        ComEntityBase.SaveTable(CreateCategorySaleDataTable(transferShiftData, null, _trans), _trans, "");
                        _trans.Commit();
                        // Data is the caller's own object, now holding the default times, the
                        // copied tenant and branch on its payment rows, and each row's computed
                        // IncomeAmt.
                        _result.Data = transferShiftData;
                    }
                    catch (Exception ex)
                    {
                        if (_trans != null)
                        {
                            // Rollback runs before ErrMessage is set, so a failed insert leaves no
                            // header without its children and no children without their header.
                            _trans.Rollback();
                        }
                        _result.ErrMessage = "error from TransferShiftDao.Insert()" + ex.Message;
                    }
                    finally
                    {
                        if (_trans != null)
                        {
                            _trans.Dispose();
                        }
                        _conn.Dispose();
                    }
                }

            }
            return _result;
        }

        //UploadState update
        public SQLResult<TransferShiftData> UpdateUploadState(TransferShiftData transferShiftData)
        {
            // Sets UploadState and increments Frequency by one for rows of the given tenant and
            // branch whose GUID is in the IN list. Each call raises the counter that GetFilter
            // caps at 10.
            SQLResult<TransferShiftData> _result = new SQLResult<TransferShiftData>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        // transferShiftData.GUID is placed inside "in (...)" as it is, so the
                        // caller passes it already written as SQL literals. A comma-separated,
                        // quoted list updates several shifts in one statement.
                        ComEntityBase.Execute("update TransferShifts set UploadState = " + (int)transferShiftData.UploadState + @",Frequency = Frequency+1 where  
                        tenantId=" + transferShiftData.TenantId + " and branchId=" + transferShiftData.BranchId + " and Guid in (" + transferShiftData.GUID + ")", _trans);
                        // If Execute throws, Commit is never reached and the transaction is
                        // disposed uncommitted, which Npgsql rolls back.
                        _trans.Commit();
                        _result.Data = transferShiftData;
                    }
                    catch (Exception ex)
                    {
                        _result.ErrMessage = "error from TransferShiftDao.UpdateUploadState()" + ex.Message;
                    }
                    finally
                    {
                        if (_trans != null)
                        {
                            _trans.Dispose();
                        }
                        _conn.Dispose();
                    }
                }

            }
            return _result;
        }
        #endregion
    }
}
