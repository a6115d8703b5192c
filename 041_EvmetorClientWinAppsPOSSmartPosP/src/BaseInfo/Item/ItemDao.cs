/*
 * Loads point-of-sale item records from a PostgreSQL store through Npgsql and shapes them into
 * ItemData objects, adding package child items, package groups, sale-time windows and attach
 * properties as the query asks. Select, SelectById and SelectPage share one path:
 * GetCollapseConfig picks nested-object mappings, GetSQL joins m_itemSQL with the WHERE text from
 * GetFilter, the rows are converted with m_itemMapping, and the Attach* helpers run on the same
 * open connection for each flag set to "1". The Attach* helpers raise exceptions when a sub-DAO
 * reports an error, and each public reader turns any exception into ErrMessage. Child items have
 * to be attached before package groups, because only the group step links children into groups.
 * VerifyCode counts items with a given code, and UpdateDisabledState writes the disabled flag
 * inside a transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Microsoft.Common;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Item
{
    /// <summary>
    /// 商品资料数据访问
    /// </summary>
    public class ItemDao
    {
        /// <summary>
        /// Column-to-property aliases for converting item rows. Prefixed aliases such as
        /// PirceData_RetailPrice, PictureData_FileName and ItemOptionPrintData_PrinterNo are the
        /// source names that the collapse mappings below read. For example, SalePrice becomes
        /// PirceData_RetailPrice here, and m_item_priceMapping then maps it to RetailPrice under
        /// PriceData, so renaming one side breaks the other.
        /// </summary>
        private readonly string m_itemMapping = "TenantId as TenantId,\n        CategoryId as CategoryId,\n        CategoryName as CategoryName,\n        SortNo as SortNo,\n        Id as ItemId,\n        Code as ItemCode,\n        Name as ItemName,\n        Mnemonic as Mnemonic,\n        SalePrice as PirceData_RetailPrice,\n        ImagePath as PictureData_FileName,\n        Description as Description,\n        IsDisabled as IsDisabled,\n        VipPrice as VipPrice,\n\n        LimitQuantity as LimitQuantity,\n        StockQty as StockQty,\n\n        DefaultOption_IsManageSpec as IsManageSpec,\n        DefaultOption_IsLimitQuantity as IsLimitQuantity,\n        DefaultOption_IsAllowDiscount as IsAllowDiscount,\n        DefaultOption_IsWeight as IsWeight,\n        DefaultOption_IsAllowModifyStock as IsAllowModifyStock,       \n\n        PrintOption_PrinterNo as ItemOptionPrintData_PrinterNo,\n        PrintOption_LabelPrintOpened as ItemOptionPrintData_LabelPrintOpened,\n        ParentId as ParentId,\n        Qty as Quantity,\n        PackageQuantity as PackageQuantity,\n        AssistUnit as AssistUnit,\n        UnitConversion as UnitConversion,\n        AuxiliaryCode as AuxiliaryCode,\n        DefaultOption_IsLimitSaleTime as IsLimitSaleTime,\n        DefaultSpecName as DefaultSpecName,\n        SubdId as SubdId,\n        WeightConfrim as WeightConfrim,\n        dishDeduct as dishDeduct,\n        dishAmt as dishAmt,\n        ServiceDeduct as ServiceDeduct,\n        ServiceAmt as ServiceAmt,\n        SaleDeduct as SaleDeduct,\n        SaleAmt as SaleAmt,\n        MinNum as MinNum,\n        SubName as SubName,\n        Spelling as Spelling";

        /// <summary>
        /// Always collapsed into PriceData by GetCollapseConfig. The left-hand name must match the
        /// alias that m_itemMapping gives SalePrice.
        /// </summary>
        private readonly string m_item_priceMapping = "PirceData_RetailPrice as RetailPrice";

        /// <summary>
        /// Collapsed into PictureData only when IsAttachPicture is "1".
        /// </summary>
        private readonly string m_item_pictureMapping = "PictureData_FileName as FileName";

        /// <summary>
        /// Reads the raw DefaultOption_* columns and the IsCoupon/IsMember values joined from subds
        /// into DefaultOptionData. Here DefaultOption_IsAllowModifyStock lands in IsModifyStock,
        /// which is the property CreateSaleOrderRow writes back.
        /// </summary>
        private readonly string m_item_optionDefaultMapping = "DefaultOption_IsManageSpec as IsManageSpec,\n        DefaultOption_IsLimitQuantity as IsLimitQuantity,\n        DefaultOption_IsWeight as IsWeight,\n        DefaultOption_IsAllowDiscount as IsAllowDiscount,\n        DefaultOption_IsAllowModifyStock as IsModifyStock,\n        DefaultOption_IsLimitSaleTime as IsLimitSaleTime,\n        IsCoupon as IsAllowCouponPay,\n        IsMember as IsAllowMemberPay";

        /// <summary>
        /// Uses the ItemOptionPrintData_* aliases that m_itemMapping assigns to the PrintOption_*
        /// columns. It is collapsed into PrintOptionData only together with the default options.
        /// </summary>
        private readonly string m_item_optionPrintMapping = "ItemOptionPrintData_PrinterNo as PrinterNo,\n        ItemOptionPrintData_LabelPrintOpened as LabelPrintOpened";

        /// <summary>
        /// Base item query. The category join (alias b) supplies the name, IsCashCoupon and the
        /// isvisiable column that GetFilter always tests. The subds join supplies the coupon,
        /// member and position flags. The selloff join gives LimitQuantity, which is -999 for an
        /// item with no selloff row. GetFilter and the default ORDER BY refer to the aliases a and
        /// b, so they must stay.
        /// </summary>
        private readonly string m_itemSQL = "select a.*, b.Name as CategoryName,b.IsCashCoupon as IsCashCoupon, \n        s.IsCoupon as IsCoupon, s.IsMember as IsMember,s.isitemposition\t,\n        (case when c.itemId is null then -999 else c.RemainingQty end) as LimitQuantity,s.name as SubName,s.IsItemPosition,s.OpenLowConsumer\n        from items a \n        left join Categories b on b.TenantId = a.TenantId and b.Id = a.CategoryId\n        left join subds s on s.TenantId = a.TenantId and s.Id = a.SubdId\n        left join selloff c  on a.id = c.itemId";

        /// <summary>
        /// Child-item query. An item becomes a child through ItemDetail.DetailItemId, and b.itemid
        /// is the parent, exposed as ParentId. Callers filter on b.itemid. PackageItemPrice starts
        /// at 0 so AttachChildItem can overwrite it with the child's own price. With no match on
        /// the left join a row carries no parent, so the b.itemid filter removes it.
        /// </summary>
        private readonly string m_chitemSQL = "select\n        a.*,\n        b.itemid as ParentId,\n        b.Qty as PackageQuantity,\n        b.DetailItemSpecId as PackageItemSpecId,\n        b.DetailSpecId as PackageSpecId,\n        b.ItemPackageGroupId as PackageGroupId,\n        b.AddPrice as PackageAddPrice,\n        b.IsDefault as PackageIsDefault,\n        b.Id as ItemDetailId,\n        0 as PackageItemPrice\n        from Items a \n        left join ItemDetail b on  b.DetailItemId = a.id";

        /// <summary>
        /// Count query with no table alias. GetVerifySQL therefore adds unqualified column names
        /// rather than the a.-prefixed text from GetFilter.
        /// </summary>
        private readonly string m_itemVerifySQL = @" select count(1) from items ";

        public ItemDao()
        {
        }

        /// <summary>
        /// 根据ItemQuery获取商品信息。
        /// </summary>
        public SQLResult<ItemData> SelectById(ItemQuery _itemQuery)
        {
            // The result object exists before any database work, so a failure still returns it
            // with ErrMessage set and Data left unset.
            var rs = new SQLResult<ItemData>();
            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    // Dereferences _itemQuery, so a null query ends in the catch below rather than
                    // in GetSQL.
                    var collapseList = GetCollapseConfig(_itemQuery);

                    SQLStatementData sql_st = GetSQL(_itemQuery, conn);
                    // Takes a single row; only the first match of the filtered, ordered query
                    // becomes the returned item.
                    DataRow row = ComEntitySQL.Select(sql_st.SQL, sql_st.Parameters, conn).Row;
                    rs.Data = Table.ConvertRowToData<ItemData>(row, m_itemMapping, null, collapseList);

                    // The order matters. AttachChildItem runs while ChildItemGroups is still
                    // empty, so its linking step returns early. AttachChildItemGroup then finds
                    // ChildItems filled and distributes them into the groups it loads. Swapping
                    // the two calls leaves the groups without children.
                    if (_itemQuery.IsAttachChildItem == "1")
                    {
                        this.AttachChildItem(_itemQuery, rs.Data, null, conn);
                        this.AttachChildItemGroup(_itemQuery, rs.Data, null, conn);

                        // Sale-time data is loaded only with child items, not on its own flag.
                        AttachItemSaleTimeData(_itemQuery, rs.Data, null, conn);
                    }
                    if (_itemQuery.IsAttachProperty == "1")
                    {
                        this.AttachProperties(_itemQuery, rs.Data, null, conn);
                    }

                }
                catch (Exception err)
                {
                    // Exceptions raised by the Attach* helpers, including sub-DAO errors rethrown
                    // by them, also end up here.
                    rs.ErrMessage = "error from ItemDao.SelectById():" + err.Message;
                }
            }
            return rs;
        }

        /// <summary>
        /// 根据ItemQuery获取商品Code是否存在。
        /// </summary>
        public SQLResult<int> VerifyCode(ItemQuery _itemQuery)
        {
            var rs = new SQLResult<int>();
            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    GetCollapseConfig(_itemQuery);
                    SQLStatementData sql_st = GetVerifySQL(_itemQuery, conn);
                    // The first column of the first row is the count from m_itemVerifySQL.
                    var obj = ComEntitySQL.Select(sql_st.SQL, sql_st.Parameters, conn).Row.ItemArray[0].ToString();
                    int data = 0;
                    // If the value does not parse, data stays 0, so the result reads as "code not
                    // found".
                    int.TryParse(obj, out data);
                    rs.Data = data;
                }
                catch (Exception err)
                {
                    rs.ErrMessage = "error from ItemDao.VerifyCode():" + err.Message;
                }
            }
            return rs;
        }

        /// <summary>
        /// 根据ItemQuery获取商品集合。
        /// </summary>
        public SQLResult<List<ItemData>> Select(ItemQuery _itemQuery)
        {
            var rs = new SQLResult<List<ItemData>>();
            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    var collapseList = GetCollapseConfig(_itemQuery);
                    SQLStatementData sql_st = GetSQL(_itemQuery, conn);
                    // Unlike SelectById, this uses ComEntityNpgsql and keeps every row.
                    DataTable table = ComEntityNpgsql.Select(sql_st.SQL, sql_st.Parameters, conn).Table;
                    rs.Data = Table.ConvertTableToList<ItemData>(table, m_itemMapping, null, collapseList);

                    if (_itemQuery.IsAttachChildItem == "1")
                    {
                        this.AttachChildItem(_itemQuery, null, rs.Data, conn);
                        this.AttachChildItemGroup(_itemQuery, null, rs.Data, conn);

                        AttachItemSaleTimeData(_itemQuery, null, rs.Data, conn);
                    }
                    if (_itemQuery.IsAttachProperty == "1")
                    {
                        this.AttachProperties(_itemQuery, null, rs.Data, conn);
                    }

                }
                catch (Exception err)
                {
                    rs.ErrMessage = "error from ItemDao.Select():" + err.Message;
                }
            }
            return rs;
        }

        /// <summary>
        /// 根据ItemQuery和分页信息获取商品分页集合。
        /// </summary>
        public PaginationResult<List<ItemData>> SelectPage(ItemQuery _itemQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            var rs = new PaginationResult<List<ItemData>>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    var collapseList = GetCollapseConfig(_itemQuery);
                    SQLStatementData sql_st = GetSQL(_itemQuery, conn);
                    // rs is replaced by the converted page. If the paging call throws, the initial
                    // empty result receives the error message instead. Attachments below then work
                    // only on the rows of this page.
                    rs = Entity.ConvertToPaginationResult<ItemData>(ComEntityNpgsql.SelectPage(sql_st.SQL, sql_st.Parameters, _pageIndex, _pageSize, _isGetRecCount, conn), m_itemMapping, collapseList);
                    if (_itemQuery.IsAttachChildItem == "1")
                    {
                        this.AttachChildItem(_itemQuery, null, rs.Data, conn);
                        this.AttachChildItemGroup(_itemQuery, null, rs.Data, conn);

                        AttachItemSaleTimeData(_itemQuery, null, rs.Data, conn);
                    }
                    if (_itemQuery.IsAttachProperty == "1")
                    {
                        this.AttachProperties(_itemQuery, null, rs.Data, conn);
                    }

                }
                catch (Exception err)
                {
                    rs.ErrMessage = "error from ItemDao.SelectPage():" + err.Message;
                }

            }
            return rs;
        }

        /// <summary>
        /// 根据ItemData更新商品状态。
        /// </summary>
        public SQLResult<ItemData> UpdateDisabledState(ItemData _itemData, string _value)
        {
            // Data starts as the input object, so on failure the caller gets it back with
            // IsDisabled unchanged.
            SQLResult<ItemData> rs = new SQLResult<ItemData>()
            {
                Data = _itemData
            };
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                // BeginTransaction needs an already open connection. If Commit is not reached,
                // disposing the transaction rolls back the update.
                using (DbTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        // updateTime is stamped with local time in the same format the other
                        // writers in this class use.
                        ComEntityBase.Execute(string.Format("update items set isDisabled={0}, updateTime='{1}' where Id={2}", _value, now, _itemData.ItemId), trans);
                        // The in-memory object is changed only after the commit succeeds, so it
                        // never shows a state the database rejected.
                        trans.Commit();

                        _itemData.IsDisabled = _value;
                        rs.Data = _itemData;
                    }
                    catch (Exception ep)
                    {
                        rs.ErrMessage = "error from ItemData.UpdateDisabledState()" + ep.Message;
                    }

                }

            }
            return rs;
        }

        /// <summary>
        /// 根据ItemQuery获取商品子选项集合。
        /// </summary>
        public SQLResult<List<ItemData>> SelectChildItem(ItemQuery _itemQuery)
        {
            SQLResult<List<ItemData>> rs = new SQLResult<List<ItemData>>();

            using (DbConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    string where;
                    // A negative TenantId drops the tenant condition, and children are selected by
                    // parent id alone. The format string uses index {1}, so the tenant argument is
                    // ignored in that branch.
                    if (_itemQuery.TenantId >= 0)
                    {
                        where = string.Format(@"a.tenantId={0} and b.itemid={1}", _itemQuery.TenantId, _itemQuery.ItemId);
                    }
                    else
                    {
                        where = string.Format(@" b.itemid={1}", _itemQuery.TenantId, _itemQuery.ItemId);
                    }


                    List<CollapseData> collapseList = GetCollapseConfig(_itemQuery);
                    DataTable table = ComEntityBase.Select(m_chitemSQL + " where " + where + " order by a.sortno", conn, false).Table;

                    //这些加价商品的售价设置为0
                    foreach (DataRow dr in table.Rows)
                    {
                        // Every child row is priced at 0 before conversion, so
                        // PriceData.RetailPrice of each returned child is 0. Unlike
                        // AttachChildItem, this does not keep the original price in
                        // PackageItemPrice.
                        dr["SalePrice"] = 0;
                    }


                    rs.Data = Table.ConvertTableToList<ItemData>(table, m_itemMapping, null, collapseList);
                }
                catch (Exception err)
                {
                    rs.ErrMessage = "error from ItemDao.SelectChildItem():" + err.Message;
                }
            }
            return rs;
        }

        /// <summary>
        /// 根据ItemQuery、连接获取SQL Statement。
        /// </summary>
        private SQLStatementData GetSQL(ItemQuery _itemQuery, DbConnection _conn)
        {
            SQLStatementData sql_statement = new SQLStatementData();
            string sql_body = string.Format(this.m_itemSQL, _itemQuery.TenantId);

            if (!string.IsNullOrEmpty(_itemQuery.WorkDate))
            {
                sql_body = string.Format(sql_body, _itemQuery.WorkDate.Substring(0, 10));
            }
            else
            {
                sql_body = string.Format(sql_body, DateTime.Now.ToString("yyyy-MM-dd"));
            }

            SQLFilterData sqlFilter = GetFilter(_itemQuery, _conn);
            // GetFilter always appends fixed conditions for any non-null query, so in practice a
            // WHERE clause is always added.
            if (sqlFilter != null && !string.IsNullOrEmpty(sqlFilter.Where))
            {
                sql_body += " WHERE " + sqlFilter.Where;
            }
            // OrderBy is appended as raw SQL text and must use the a/b aliases of m_itemSQL.
            if (_itemQuery != null && !string.IsNullOrEmpty(_itemQuery.OrderBy))
            {
                sql_body += " Order By " + _itemQuery.OrderBy;
            }
            else
            {
                // Default order: highest SortNo first, then code, then id as a stable tie-breaker.
                sql_body += " Order By a.SortNo desc,a.Code,a.Id ";
            }

            sql_statement.SQL = sql_body;
            if (sqlFilter != null)
            {
                // With a null query there is no filter, and Parameters keeps whatever
                // SQLStatementData starts with.
                sql_statement.Parameters = sqlFilter.Parameters;
            }


            return sql_statement;
        }

        /// <summary>
        /// 根据ItemQuery、连接获取SQL Statement。
        /// </summary>
        private SQLStatementData GetVerifySQL(ItemQuery _itemQuery, DbConnection _conn)
        {
            SQLStatementData sql_statement = new SQLStatementData();
            string sql_body = this.m_itemVerifySQL;

            SQLFilterData sqlFilter = GetFilter(_itemQuery, _conn);
            // GetFilter's WHERE text is discarded here, but its parameter list is reused. That
            // list supplies @tenantId when TenantId is at least 0, and any other parameters it
            // built go along unused.
            if (sqlFilter != null)
            {

                // Matches the exact code for the tenant or for tenant 0. For example, code "A01"
                // under tenant 5 counts rows of tenant 5 and tenant 0, regardless of disabled
                // state.
                sql_body += " WHERE (tenantId = @tenantId or tenantId=0) and Code=@verifyCode";
                // A null ItemCode is sent as an empty string, so it counts items whose code is
                // empty.
                sqlFilter.Parameters.Add(new NpgsqlParameter("@verifyCode", _itemQuery.ItemCode ?? ""));

            }

            sql_statement.SQL = sql_body;
            if (sqlFilter != null)
            {
                sql_statement.Parameters = sqlFilter.Parameters;
            }


            return sql_statement;
        }

        /// <summary>
        /// 根据ItemQuery的条件设置返回SQLFilterData
        /// </summary>
        private SQLFilterData GetFilter(ItemQuery _itemQuery, DbConnection _conn)
        {
            // A null query yields no filter at all; callers then run the unfiltered base query.
            if (_itemQuery == null) return null;

            SQLFilterData sql_filter = new SQLFilterData();
            StringBuilder sql_body = new StringBuilder();



            // Where is free SQL text from the caller and is ANDed in first, unparameterized.
            if (!string.IsNullOrEmpty(_itemQuery.Where))
            {
                sql_body.Append(" and " + _itemQuery.Where);
            }

            if (_itemQuery.TenantId >= 0)
            {
                sql_filter.Parameters.Add(new NpgsqlParameter("@tenantId", _itemQuery.TenantId));
                // Tenant 0 rows are always included beside the requested tenant.
                sql_body.Append(" and (a.tenantId = @tenantId or a.tenantId=0)");
            }
            if (_itemQuery.ItemId > 0)
            {
                sql_filter.Parameters.Add(new NpgsqlParameter("@itemId", _itemQuery.ItemId));
                sql_body.Append(" and a.Id = @itemId");
            }
            if (!string.IsNullOrEmpty(_itemQuery.SearchText))
            {
                // Case-insensitive substring search: "cola" becomes "%COLA%" and is matched
                // against the upper-cased code, name, mnemonic and auxiliary code.
                sql_filter.Parameters.Add(new NpgsqlParameter("@searchText", "%" + _itemQuery.SearchText.ToUpper() + "%"));
                sql_body.Append(" and (upper(a.Code) like @searchText or upper(a.Name) like @searchText or upper(a.mnemonic) like @searchText  or upper(a.AuxiliaryCode) like @searchText )");
            }
            if (!string.IsNullOrEmpty(_itemQuery.ItemIds))
            {
                // ItemIds is a comma-separated id list inserted directly into the IN clause.
                sql_body.AppendFormat(" and a.Id in({0})", _itemQuery.ItemIds);
            }

            if (!string.IsNullOrEmpty(_itemQuery.ItemCode))
            {
                // Prefix match with all spaces removed: "A 01" becomes "A01%". Unlike SearchText,
                // the case is kept, so the match follows PostgreSQL's case-sensitive LIKE.
                sql_filter.Parameters.Add(new NpgsqlParameter("@itemCodeLike", _itemQuery.ItemCode.Replace(" ", "") + "%"));
                sql_body.Append(" and a.Code like @itemCodeLike");
            }

            if (!string.IsNullOrEmpty(_itemQuery.ItemName))
            {
                sql_filter.Parameters.Add(new NpgsqlParameter("@itemNameLike", _itemQuery.ItemName.Replace(" ", "") + "%"));
                sql_body.Append(" and a.Name like @itemNameLike");
            }

            // CategoryId and ItemId filters apply only to positive values, so 0 means "any".
            if (_itemQuery.CategoryId > 0)
            {
                sql_filter.Parameters.Add(new NpgsqlParameter("@CategoryId", _itemQuery.CategoryId));
                sql_body.Append(" and a.CategoryId = @CategoryId");
            }
            // The fixed condition below always excludes IsDisabled '1', so asking for IsDisabled
            // "1" returns no rows.
            if (!string.IsNullOrEmpty(_itemQuery.IsDisabled))
            {
                sql_filter.Parameters.Add(new NpgsqlParameter("@isDisabled", _itemQuery.IsDisabled));
                sql_body.Append(" and a.IsDisabled = @isDisabled");
            }

            sql_body.Append(" and a.Mnemonic !='MTYH' ");//过滤会员优惠
            sql_body.Append(" and a.IsDisabled != '1' "); //过滤已暂停使用
            // Left-joined items without a category have a null isvisiable, so they count as
            // visible and are excluded when Isvisiable is true.
            if (!_itemQuery.Isvisiable)
            {
                sql_body.Append(" and (b.isvisiable!='N' or b.isvisiable is null) "); //过滤类别前台隐藏的商品
            }
            else
            {
                sql_body.Append(" and (b.isvisiable='N' ) "); //只取类别前台隐藏的商品
            }

            var where = sql_body.ToString();
            // Every condition starts with " and ", and the fixed conditions guarantee the text is
            // never empty. Substring(4) removes the leading " and", so " and a.Id = @itemId"
            // becomes " a.Id = @itemId".
            if (where != "")
            {
                where = where.Substring(4);//去除最前一个and
            }
            sql_filter.Where = where;


            return sql_filter;
        }

        /// <summary>
        /// 根据ItemQuery获取ItemData的附加信息。
        /// </summary>
        private List<CollapseData> GetCollapseConfig(ItemQuery _itemQuery)
        {
            // PriceData is always collapsed. Picture and option objects are built only when their
            // flags are "1", so otherwise they are not filled by conversion.
            List<CollapseData> collapseList = new List<CollapseData>();
            collapseList.Add(new CollapseData()
            {
                PropertyName = "PriceData",
                Mapping = this.m_item_priceMapping,
                EmptyField = "",
                EmptyValue = ""
            });
            // Flags are compared with the string "1"; any other value, including null, means off.
            if (_itemQuery.IsAttachPicture == "1")
            {
                collapseList.Add(new CollapseData()
                {
                    PropertyName = "PictureData",
                    Mapping = this.m_item_pictureMapping,
                    EmptyField = "",
                    EmptyValue = ""
                });
            }
            // The default and print options are collapsed together under the one flag.
            if (_itemQuery.IsAttachOption == "1")
            {
                collapseList.Add(new CollapseData()
                {
                    PropertyName = "DefaultOptionData",
                    Mapping = this.m_item_optionDefaultMapping,
                    EmptyField = "",
                    EmptyValue = ""
                });
                collapseList.Add(new CollapseData()
                {
                    PropertyName = "PrintOptionData",
                    Mapping = this.m_item_optionPrintMapping,
                    EmptyField = "",
                    EmptyValue = ""
                });
            }

            return collapseList;
        }



        /// <summary>
        /// 根据ItemData一行商品信息数据。
        /// </summary>
        private DataRow CreateSaleOrderRow(ItemData _data, string _exFields, SqlConnection _conn, DbTransaction _trans)
        {
            // Stamps UpdateTime on the passed object as well as on the row.
            _data.UpdateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            DataRow row = ComEntityBase.CreateRow("Items", "", _conn, _trans);

            // Columns named in _exFields are removed from the row's table before the values below
            // are set.
            SysTool.RemoveColumns(row.Table, _exFields);
            Table.SetValue(row, "Id", _data.ItemId);
            Table.SetValue(row, "TenantId", _data.TenantId);
            Table.SetValue(row, "CategoryId", _data.CategoryId);
            Table.SetValue(row, "SortNo", _data.SortNo);
            Table.SetValue(row, "Code", _data.ItemCode);
            Table.SetValue(row, "Name", _data.ItemName);
            Table.SetValue(row, "Mnemonic", _data.Mnemonic);
            // PriceData, PictureData, DefaultOptionData and PrintOptionData are dereferenced, so
            // all four must be non-null.
            Table.SetValue(row, "SalePrice", _data.PriceData.RetailPrice);
            Table.SetValue(row, "ImagePath", _data.PictureData.FileName);
            Table.SetValue(row, "Description", _data.Description);
            Table.SetValue(row, "LimitQty", _data.LimitQuantity);
            Table.SetValue(row, "StockQty", _data.StockQty);

            Table.SetValue(row, "DefaultOption_IsLimitQuantity", _data.DefaultOptionData.IsLimitQuantity);
            Table.SetValue(row, "DefaultOption_IsAllowDiscount", _data.DefaultOptionData.IsAllowDiscount);
            Table.SetValue(row, "DefaultOption_IsWeight", _data.DefaultOptionData.IsWeight);
            Table.SetValue(row, "DefaultOption_IsAllowModifyStock", _data.DefaultOptionData.IsModifyStock);

            Table.SetValue(row, "PrintOption_PrinterNo", _data.PrintOptionData.PrinterNo);
            Table.SetValue(row, "PrintOption_LabelPrintOpened", _data.PrintOptionData.LabelPrintOpened);
            Table.SetValue(row, "IsDisabled", _data.IsDisabled);
            Table.SetValue(row, "SaleStatus", _data.SaleStatus);

            Table.SetValue(row, "UpdateTime", _data.UpdateTime);
            Table.SetValue(row, "UnitName", _data.UnitName);

            Table.SetValue(row, "DefaultOption_IsLimitSaleTime", _data.DefaultOptionData.IsLimitSaleTime);
            Table.SetValue(row, "DefaultSpecName", _data.DefaultSpecName);

            return row;
        }

        /// <summary>
        /// 根据ItemPackageGroupQuery获取组合分单信息
        /// </summary>
        /// <param name="_itemQuery">商品查询模型</param>
        /// <param name="_itemData">商品信息</param>
        /// <param name="_itemList">商品信息集合</param>
        public void AttachChildItemGroup(ItemQuery _itemQuery, ItemData _itemData, List<ItemData> _itemList, DbConnection _conn)
        {
            // With no single item and an empty or null list there is nothing to attach to. Both
            // the single and list cases share the rest of the method.
            if (_itemData == null)
            {
                if (_itemList == null || _itemList.Count == 0)
                    return;
            }

            ItemPackageGroupQuery i_query = new ItemPackageGroupQuery();

            if (_itemQuery != null)
            {
                i_query.TenantId = _itemQuery.TenantId;
            }

            if (_itemData != null)
            {
                // The single-item case filters by the query's ItemId, not by _itemData.ItemId, so
                // the query must carry the id of the loaded item.
                i_query.ItemId = _itemQuery.ItemId;
            }
            else
            {
                var ids = Entity.GetIDS(_itemList, "ItemId");
                i_query.ItemIds = ids;

            }

            ItemPackageGroupDao itemPackageGroupDao = new ItemPackageGroupDao();

            var _rs = itemPackageGroupDao.Select(i_query);

            // The sub-DAO's error is rethrown so the calling reader's catch reports it.
            if (!string.IsNullOrEmpty(_rs.ErrMessage))
            {
                throw new Exception(_rs.ErrMessage);
            }

            // With no groups found, items keep their existing ChildItemGroups and no linking
            // happens.
            if (_rs.Data == null || _rs.Data.Count < 1)
                return;

            if (_itemData != null)
            {
                // Replaces the groups, then links the already attached ChildItems into them by
                // package group id.
                _itemData.ChildItemGroups = _rs.Data;

                this.ItemPackageGroupAttachChildItem(_itemData.ChildItemGroups, _itemData.ChildItems);

            }
            else
            {
                if (_rs.Data != null && _rs.Data.Any())
                {

                    _itemList.ForEach(f =>
                    {
                        if (f.ChildItemGroups != null && f.ChildItemGroups.Any())
                        {

                            // Groups are matched to an item by tenant and ItemId. When an item
                            // already has groups they are appended, so a second call adds
                            // duplicates.
                            f.ChildItemGroups.AddRange(_rs.Data.Where(p => p.TenantId == f.TenantId && p.ItemId == f.ItemId).ToList());

                        }
                        else
                        {
                            f.ChildItemGroups = _rs.Data.Where(p => p.TenantId == f.TenantId && p.ItemId == f.ItemId).ToList();
                        }

                    });
                }

                // Each item's own children are linked into its own groups; with no groups or no
                // children the linking step returns early.
                foreach (var _itemData1 in _itemList)
                {

                    this.ItemPackageGroupAttachChildItem(_itemData1.ChildItemGroups, _itemData1.ChildItems);

                }
            }

        }

        /// <summary>
        /// 计算指明菜品的加单。
        /// </summary>
        /// <param name="_itemQuery">商品查询模型</param>
        /// <param name="_itemData">商品信</param>
        /// <param name="_itemList">商品信息集合</param>
        public void AttachChildItem(ItemQuery _itemQuery, ItemData _itemData, List<ItemData> _itemList, DbConnection _conn)
        {

            // The same empty-input rule as AttachChildItemGroup applies.
            if (_itemData == null)
            {
                if (_itemList == null || _itemList.Count == 0)
                    return;
            }

            string where;
            // The tenant restriction is applied only for TenantId at least 0. In the list case,
            // ids gathers the parents' ItemId values for the IN clause.
            if (_itemQuery.TenantId >= 0)
            {
                if (_itemData != null)
                {
                    where = string.Format(@"a.tenantId={0} and b.itemid={1}", _itemQuery.TenantId, _itemQuery.ItemId);
                }
                else
                {
                    var ids = Entity.GetIDS(_itemList, "ItemId");
                    where = string.Format(@"a.tenantId ={0} and b.itemid in ({1})", _itemQuery.TenantId, ids);

                }

            }
            else
            {
                if (_itemData != null)
                {
                    where = string.Format(@" b.itemid={1}", _itemQuery.TenantId, _itemQuery.ItemId);
                }
                else
                {

                    var ids = Entity.GetIDS(_itemList, "ItemId");
                    where = string.Format(@" b.itemid in ({1})", _itemQuery.TenantId, ids);

                }


            }


            List<CollapseData> collapseList = GetCollapseConfig(_itemQuery);
            DataTable table = ComEntityBase.Select(m_chitemSQL + " where " + where + " order by a.sortno", _conn, false).Table;

            //这些加价商品的售价设置为0，并设置PackageItemPrice栏位的原始价格
            foreach (DataRow dr in table.Rows)
            {
                // The child's real price is kept in PackageItemPrice before SalePrice is zeroed. A
                // child listed at 12 becomes PackageItemPrice 12 and RetailPrice 0, so inside a
                // package it adds nothing to the price by default.
                dr["PackageItemPrice"] = dr["SalePrice"];
                dr["SalePrice"] = 0;
            }


            List<ItemData> _chList = Table.ConvertTableToList<ItemData>(table, m_itemMapping, null, collapseList);

            // Children get their own properties through the list path of AttachProperties.
            if (_itemQuery.IsAttachProperty == "1")
            {
                this.AttachProperties(_itemQuery, null, _chList, _conn);
            }

            if (_itemData != null)
            {
                // Assigns the children, then tries to link them to ChildItemGroups. When groups
                // are attached later, this step returns early and AttachChildItemGroup does the
                // linking.
                _itemData.ChildItems = _chList;

                this.ItemPackageGroupAttachChildItem(_itemData.ChildItemGroups, _itemData.ChildItems);

            }
            else
            {
                if (_chList != null && _chList.Any())
                {
                    _itemList.ForEach(f =>
                    {

                        // An item that already has children keeps them. Children are matched by
                        // tenant and ParentId and ordered by their ItemDetail id. A child shared
                        // by two parents comes back as two rows, one per parent.
                        if (f.ChildItems == null || !f.ChildItems.Any())
                        {
                            f.ChildItems = _chList.Where(p => p.TenantId == f.TenantId && p.ParentId == f.ItemId).OrderBy(o => o.ItemDetailId).ToList();
                        }


                    });
                }



                // Linking here takes effect only for items whose groups were attached beforehand.
                foreach (var _itemData1 in _itemList)
                {

                    this.ItemPackageGroupAttachChildItem(_itemData1.ChildItemGroups, _itemData1.ChildItems);

                }
            }
        }

        /// <summary>
        /// 根据ItemQuery获取商品附加属性。
        /// </summary>
        public void AttachProperties(ItemQuery _itemQuery, ItemData _itemData, List<ItemData> _itemList = null, DbConnection _conn = null)
        {
            // The same empty-input guard as the other Attach helpers.
            if (_itemData == null)
            {
                if (_itemList == null || _itemList.Count == 0)
                    return;
            }
            AttachPropertyQuery query = new AttachPropertyQuery();

            if (_itemData != null)
            {
                query.BrandId = _itemData.BranchId;
                query.ItemId = _itemData.ItemId;
                query.SubdId = _itemData.SubdId;
            }
            else
            {
                // The list case takes BranchId from the first item only, assuming the whole list
                // shares it. Property rows are then fetched for all item and subd ids at once.
                query.BrandId = _itemList[0].BranchId;
                query.ItemIds = Entity.GetIDS(_itemList, "ItemId");
                query.SubdIds = Entity.GetIDS(_itemList, "SubdId");
            }

            var _attachPropertyDao = new AttachPropertyDao();

            var _rs = _attachPropertyDao.Select(query);

            if (!string.IsNullOrEmpty(_rs.ErrMessage))
            {
                throw new Exception(_rs.ErrMessage);
            }


            ItemData itemData = _itemData as ItemData;

            if (itemData != null)
            {


                {


                    // When nothing is returned, the single item keeps its existing property list
                    // untouched.
                    if (_rs.Data.Count > 0)
                    {
                        itemData.AttachPropertyList = _rs.Data;


                        foreach (var _property in itemData.AttachPropertyList)
                        {
                            if (_property.PropertyCode == "spec" && !string.IsNullOrEmpty(itemData.DefaultSpecName))//添加默认的规格
                            {
                                var _propertyItems = _property.Items;

                                // Adds the item's default spec as a selectable spec entry with id
                                // 0. Its price is the retail price, or 999 when PriceData is null.
                                // A VipPrice of 0 falls back to that same price.
                                var _newRow = new AttachPropertyItemData()
                                {
                                    Quantity = 1,
                                    PropertyItemName = itemData.DefaultSpecName,
                                    PropertyCode = "spec",
                                    ItemId = itemData.ItemId,
                                    PropertyItemId = 0,
                                    PropertyId = 0,
                                    PropertyItemCode = null,
                                    Price = itemData.PriceData?.RetailPrice ?? 999,
                                    IsEditPrice = false,
                                    VipPrice = itemData.VipPrice == 0 ? itemData.PriceData?.RetailPrice ?? 999 : itemData.VipPrice,
                                };

                                _propertyItems.Add(_newRow);

                            }

                        }

                        // This runs after the default spec is added, so a spec property holding
                        // only the default entry is kept.
                        this.RemoveEmptyProperty(itemData);//删除空属性
                    }
                }
            }
            else
            {
                var _newPropertyList = _rs.Data;

                foreach (ItemData _itemData1 in _itemList)
                {
                    foreach (AttachPropertyData _property in _newPropertyList)
                    {
                        // Items with IsItemPosition "N" get no positions property; a blank or null
                        // flag still gets one.
                        if (_property.PropertyCode == "positions" && (!string.IsNullOrWhiteSpace(_itemData1.IsItemPosition) && _itemData1.IsItemPosition == "N"))
                        {
                            continue;
                        }

                        if (_property.PropertyCode == "positions")
                        {
                            // Each item receives a new positions property holding only the entries
                            // whose ItemId equals the item's SubdId, so position entries are keyed
                            // by subd rather than by item.
                            var _positionsProperty = _attachPropertyDao.CreatePositionData();

                            foreach (AttachPropertyItemData _propertyItem in _property.Items)
                            {
                                if (_propertyItem.ItemId == _itemData1.SubdId)
                                {
                                    _positionsProperty.Items.Add(_propertyItem);
                                }
                            }

                            _itemData1.AttachPropertyList.Add(_positionsProperty);

                        }
                        else if (_property.PropertyCode == "spec")
                        {
                            var _specProperty = _attachPropertyDao.CreateSpecData();

                            // The default spec goes first, ahead of the fetched specs that belong
                            // to this item.
                            if (!string.IsNullOrEmpty(_itemData1.DefaultSpecName))//添加默认的规格
                            {
                                var _propertyItems = _specProperty.Items;

                                _propertyItems.Add(new AttachPropertyItemData()
                                {
                                    Quantity = 1,
                                    PropertyItemName = _itemData1.DefaultSpecName,
                                    PropertyCode = "spec",
                                    ItemId = _itemData1.ItemId,
                                    PropertyItemId = 0,
                                    PropertyId = 0,
                                    PropertyItemCode = null,
                                    Price = _itemData1.PriceData?.RetailPrice ?? 999,
                                    IsEditPrice = false,
                                    VipPrice = _itemData1.VipPrice == 0 ? _itemData1.PriceData?.RetailPrice ?? 999 : _itemData1.VipPrice,
                                });

                            }

                            foreach (AttachPropertyItemData _propertyItem in _property.Items)
                            {
                                if (_propertyItem.ItemId == _itemData1.ItemId)
                                {
                                    _specProperty.Items.Add(_propertyItem);
                                }
                            }

                            _itemData1.AttachPropertyList.Add(_specProperty);
                        }
                        else if (_property.PropertyCode == "taste")
                        {
                            var _tasteProperty = _attachPropertyDao.CreateTasteData();

                            foreach (AttachPropertyData _propertyItem in _property.Properties)
                            {
                                // An ItemId of 0 marks a taste or condiment group shared by every
                                // item; others attach only to the matching item.
                                if (_propertyItem.ItemId == _itemData1.ItemId || _propertyItem.ItemId == 0)
                                {
                                    _tasteProperty.Properties.Add(_propertyItem);
                                }
                            }

                            _itemData1.AttachPropertyList.Add(_tasteProperty);

                        }
                        else if (_property.PropertyCode == "condiments")
                        {
                            var _condimentProperty = _attachPropertyDao.CreateCondimentData();

                            foreach (AttachPropertyData _propertyItem in _property.Properties)
                            {
                                if (_propertyItem.ItemId == _itemData1.ItemId || _propertyItem.ItemId == 0)
                                {
                                    _condimentProperty.Properties.Add(_propertyItem);
                                }
                            }

                            _itemData1.AttachPropertyList.Add(_condimentProperty);

                        }
                        else
                        {
                            // Any other property code is added as the same shared object to every
                            // item in the list, not as a per-item copy. Each item's
                            // AttachPropertyList must be non-null, and entries are appended, so
                            // repeated calls duplicate them.
                            _itemData1.AttachPropertyList.Add(_property);
                        }

                    }
                }

                // Pruning runs after all items are built, dropping the per-item properties that
                // ended up empty.
                foreach (ItemData _itemData1 in _itemList)
                {
                    this.RemoveEmptyProperty(_itemData1);//删除空属性
                }
            }

        }


        /// <summary>
        /// 删除空属性
        /// </summary>
        public void RemoveEmptyProperty(ItemData _itemData)
        {

            // Builds a new list and assigns it at the end, keeping the original order of the kept
            // properties.
            List<AttachPropertyData> _newPropertyList = new List<AttachPropertyData>();

            foreach (var _property in _itemData.AttachPropertyList)
            {
                // A property with direct items is kept. Otherwise it is kept only if at least one
                // nested property has items. For example, a taste property whose two sub-groups
                // are both empty is dropped. Items and Properties must be non-null on every
                // property.
                if (_property.Items.Count > 0)
                {
                    _newPropertyList.Add(_property);
                }
                else if (_property.Properties.Count > 0)
                {
                    bool _hasItem = false;
                    foreach (var _propertyItem in _property.Properties)
                    {
                        if (_propertyItem.Items != null && _propertyItem.Items.Count > 0)
                        {
                            _hasItem = true;
                            break;
                        }
                    }
                    if (_hasItem)
                    {
                        _newPropertyList.Add(_property);
                    }
                }
            }

            _itemData.AttachPropertyList = _newPropertyList;

        }

        /// <summary>
        /// 根据ItemQuery获取商品销售时间段信息。
        /// </summary>
        public void AttachItemSaleTimeData(ItemQuery _itemQuery, ItemData _itemData, List<ItemData> _itemList, DbConnection _conn)
        {
            if (_itemData == null)
            {
                if (_itemList == null || _itemList.Count == 0)
                    return;

            }

            ItemSaleTimeQuery i_query = new ItemSaleTimeQuery();
            if (_itemQuery != null)
            {
                i_query.TenantId = _itemQuery.TenantId;
            }
            // As with groups, the single case filters by the query's ItemId.
            if (_itemData != null)
            {
                i_query.ItemId = _itemQuery.ItemId;
            }
            else
            {
                var ids = Entity.GetIDS(_itemList, "ItemId");
                i_query.ItemIds = ids;
            }

            ItemSaleTimeDao itemSaleTimeDao = new ItemSaleTimeDao();

            var _rs = itemSaleTimeDao.Select(i_query);

            if (!string.IsNullOrEmpty(_rs.ErrMessage))
            {
                throw new Exception(_rs.ErrMessage);
            }

            if (_rs.Data == null || _rs.Data.Count < 1)
                return;
            if (_itemData != null)
            {
                if (_rs.Data.Count > 0)
                {
                    // A single item takes only the first sale-time record returned.
                    _itemData.ItemSaleTimeData = _rs.Data.First();
                }
            }
            else
            {
                var _newList = _rs.Data;

                foreach (ItemData _itemData1 in _itemList)
                {
                    // When several records share an item id, the last one in the result wins.
                    foreach (ItemSaleTimeData temp in _newList)
                    {
                        if (temp.ItemId == _itemData1.ItemId)
                        {
                            _itemData1.ItemSaleTimeData = temp;
                        }
                    }
                }
            }


        }


        /// <summary>
        /// Links child items to package groups by tenant and PackageGroupId equal to the group Id,
        /// ordered by ItemDetail id. A child whose group id matches no group stays only in the
        /// item's ChildItems. Returns at once when either list is null or empty.
        /// </summary>
        public void ItemPackageGroupAttachChildItem(List<ItemPackageGroupData> _itemPackageGroupDataList, List<ItemData> _childitemList)
        {
            if (_itemPackageGroupDataList == null || _itemPackageGroupDataList.Count == 0)
            {
                return;
            }

            if (_childitemList == null || _childitemList.Count == 0)
            {
                return;
            }

            if (_childitemList != null && _childitemList.Any())
            {
                _itemPackageGroupDataList.ForEach(f =>
                {
                    if (f.ChildItems != null && f.ChildItems.Any())
                    {
                        // Appends when a group already has children, so linking the same lists
                        // twice duplicates entries.
                        f.ChildItems.AddRange(_childitemList.Where(p => p.TenantId == f.TenantId && p.PackageGroupId == f.Id).OrderBy(o => o.ItemDetailId).ToList());
                    }
                    else
                    {
                        f.ChildItems = _childitemList.Where(p => p.TenantId == f.TenantId && p.PackageGroupId == f.Id).OrderBy(o => o.ItemDetailId).ToList();
                    }

                });
            }

        }
    }
}
