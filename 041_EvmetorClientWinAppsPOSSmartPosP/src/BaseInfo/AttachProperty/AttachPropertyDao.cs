/*
 * Loads the optional attributes a product can carry (position, spec, taste and condiment groups)
 * from the local database and returns them as AttachPropertyData trees. The public Select methods
 * open a connection, call GetProperties, and dispose the connection whether or not a query throws.
 * GetProperties builds a fixed sequence of groups by calling one loader per group on the shared
 * connection. The taste and condiment loaders work in two steps on the same group object: first
 * they load child categories into Properties, then they load item rows and attach each to its
 * matching category. Each WHERE clause is assembled from optional query fields, and id lists
 * coming from the query object pass through SafeIdList before being put into the SQL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Npgsql;

using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;


namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.AttachProperty
{
    /// <summary>
    /// Holds no state; every method works only on its arguments, so one instance can be reused
    /// freely.
    /// </summary>
    public class AttachPropertyDao
    {
        public AttachPropertyDao()
        {

        }

        /// <summary>
        /// Returns only the first group produced by GetProperties, which is always the position
        /// group. On failure, Data is left unset and ErrMessage carries the exception text.
        /// </summary>
        public SQLResult<AttachPropertyData> SelectById(AttachPropertyQuery _attachPropertyQuery)
        {
            SQLResult<AttachPropertyData> msgResult = new SQLResult<AttachPropertyData>();

            // Uses the SQL Server connection, while Select uses the Npgsql connection; both go
            // through the same GetProperties path.
            DbConnection conn = SysConnection.GetConnectionSQL();
            try
            {
                // Indexing [0] is safe against an empty list because GetProperties always adds at
                // least four groups.
                msgResult.Data = GetProperties(_attachPropertyQuery, conn)[0];

            }
            catch (Exception exp)
            {
                // Returning from inside catch still runs the finally block, so the connection is
                // disposed on the error path too.
                msgResult.ErrMessage = "error from AttachPropertyDao.SelectById():" + exp.Message;
                return msgResult;
            }
            finally
            {
                conn.Dispose();
            }

            return msgResult;
        }

        /// <summary>
        /// Returns every group from GetProperties. With the default _public flag, that is six
        /// groups: position, spec, taste, condiments, public taste and public condiments.
        /// </summary>
        public SQLResult<List<AttachPropertyData>> Select(AttachPropertyQuery _attachPropertyQuery)
        {
            SQLResult<List<AttachPropertyData>> msgResult = new SQLResult<List<AttachPropertyData>>();
            // The connection is typed as DbConnection, so the same loader code runs against
            // whichever provider is returned here.
            DbConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                msgResult.Data = GetProperties(_attachPropertyQuery, conn);


            }
            catch (Exception exp)
            {
                msgResult.ErrMessage = "error from AttachPropertyDao.Select():" + exp.Message;
                return msgResult;
            }
            finally
            {
                conn.Dispose();
            }

            return msgResult;
        }

        /// <summary>
        /// Fills Data with the full GetProperties list, fetched over the SqlConnection from
        /// GetConnectionSQL. Errors are reported through ErrMessage, as in Select.
        /// </summary>
        public PaginationResult<List<AttachPropertyData>> SelectPage(AttachPropertyQuery _attachPropertyQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            PaginationResult<List<AttachPropertyData>> msgResult = new PaginationResult<List<AttachPropertyData>>();

            SqlConnection conn = SysConnection.GetConnectionSQL();
            try
            {
                msgResult.Data = GetProperties(_attachPropertyQuery, conn);


            }
            catch (Exception exp)
            {
                msgResult.ErrMessage = "error from AttachPropertyDao.SelectPage():" + exp.Message;
                return msgResult;
            }
            finally
            {
                conn.Dispose();
            }

            return msgResult;
        }



        //获取规格
        public AttachPropertyData CreateSpecData()
        {
            // The fixed PropertyId 10 is the same literal the spec query selects as PropertyId, so
            // the two stay in step.
            return new AttachPropertyData() { PropertyId = 10, PropertyCode = "spec", PropertyName = "规格" };
        }
        //获取口味
        public AttachPropertyData CreateTasteData()
        {
            return new AttachPropertyData() { PropertyId = 20, PropertyCode = "taste", PropertyName = "口味" };
        }
        //获取加料
        public AttachPropertyData CreateCondimentData()
        {
            // Condiments are the only fixed group created with IsIncludeQuantity set to "1". The
            // condiment item loaders also set it on each child category.
            return new AttachPropertyData() { PropertyId = 30, PropertyCode = "condiments", PropertyName = "加料", IsIncludeQuantity = "1" };
        }
        //获取部位
        public AttachPropertyData CreatePositionData()
        {
            // PropertyId 40 is the same literal the position query selects.
            return new AttachPropertyData() { PropertyId = 40, PropertyCode = "positions", PropertyName = "部位" };
        }

        //只保留数字编号，防止拼接进SQL
        private static string SafeIdList(string _ids)
        {
            // A null or empty input is returned as is; callers only call this after checking
            // IsNullOrEmpty.
            if (string.IsNullOrEmpty(_ids))
                return _ids;

            List<string> ids = new List<string>();
            // Each comma-separated part is trimmed and kept only if it parses as a long, then
            // re-rendered from the number. For example, " 12, x,7" becomes "12,7".
            foreach (string part in _ids.Split(','))
            {
                long id;
                if (long.TryParse(part.Trim(), out id))
                    ids.Add(id.ToString());
            }
            return string.Join(",", ids);
        }

        /// <summary>
        /// The order of Add calls fixes the index of each group in the returned list. Callers such
        /// as SelectById rely on position being first.
        /// </summary>
        private List<AttachPropertyData> GetProperties(AttachPropertyQuery _attachPropertyQuery, DbConnection _conn, bool _public = true)
        {
            List<AttachPropertyData> rslt = new List<AttachPropertyData>();
            AttachPropertyData propertyData;

            //部位
            propertyData = this.GetProperties_Position(_attachPropertyQuery, _conn);
            rslt.Add(propertyData);

            //规格
            propertyData = this.GetProperties_Spec(_attachPropertyQuery, _conn);
            rslt.Add(propertyData);

            //口味
            propertyData = this.GetProperties_Taste(_attachPropertyQuery, _conn);
            rslt.Add(propertyData);

            //加料
            propertyData = this.GetProperties_Condiments(_attachPropertyQuery, _conn);
            rslt.Add(propertyData);

            // When true (the default), two more groups follow: taste and condiment categories not
            // tied to a product, loaded from the general FlavorTypes/Flavors and
            // ingredientCategories/ingredients tables.
            if (_public)
            {
                //公共
                //口味
                propertyData = this.GetProperties_Taste(_attachPropertyQuery, _conn, true);
                rslt.Add(propertyData);
                //加料
                propertyData = this.GetProperties_Condiments(_attachPropertyQuery, _conn, true);
                rslt.Add(propertyData);
            }

            return rslt;
        }

        //获取规格属性
        private AttachPropertyData GetProperties_Spec(AttachPropertyQuery _attachPropertyQuery, DbConnection _conn)
        {
            // Creates the fixed spec group, then fills its Items with one entry per itemSpecs row
            // that matches the filters.
            AttachPropertyData rslt = this.CreateSpecData();

            string sqlWhere = "";
            // Each optional filter prepends " and ". Substring(4) later strips only " and",
            // keeping the leading space. For example, " and branchId=3 and itemId=9" becomes "
            // branchId=3 and itemId=9".
            if (_attachPropertyQuery.BrandId > 0)
                sqlWhere = string.Format(" and branchId={0}", _attachPropertyQuery.BrandId);

            if (_attachPropertyQuery.ItemId > 0)
                sqlWhere += string.Format(" and itemId={0}", _attachPropertyQuery.ItemId);

            if (!string.IsNullOrEmpty(_attachPropertyQuery.ItemIds))
                sqlWhere += string.Format(" and itemId in({0})", SafeIdList(_attachPropertyQuery.ItemIds));

            if (sqlWhere != "")
                sqlWhere = sqlWhere.Substring(4);

            string strSql = @"Select 
            10 as PropertyId,
            'spec' as PropertyCode,
            ItemId as ItemId,
            SpecId as propertyItemId,
            SpecName as propertyItemName,
            price as price,
            VipPrice as VipPrice
            From itemSpecs";

            if (!string.IsNullOrEmpty(sqlWhere))
                strSql = strSql + " where " + sqlWhere;


            DataTable dataTable = ComEntitySQL.Select(strSql, _conn).Table;
            List<AttachPropertyItemData> attachPropertyItemDatas;
            attachPropertyItemDatas = Table.ConvertTableToList<AttachPropertyItemData>(dataTable, "PropertyItemId,PropertyItemName,Price,VipPrice");

            // Every spec option is given Quantity 1.
            attachPropertyItemDatas.ForEach(s => s.Quantity = 1);

            rslt.Items = attachPropertyItemDatas;

            return rslt;
        }

        //获取部位属性
        private AttachPropertyData GetProperties_Position(AttachPropertyQuery _attachPropertyQuery, DbConnection _conn)
        {
            // Position rows are filtered by subdId only; ItemId in the result is taken from the
            // subdid column.
            AttachPropertyData rslt = this.CreatePositionData();

            string sqlWhere = "";

            // SubdId and SubdIds can both apply, and they are ANDed together.
            if (_attachPropertyQuery.SubdId > 0)
                sqlWhere += string.Format(" and subdId={0}", _attachPropertyQuery.SubdId);

            if (!string.IsNullOrEmpty(_attachPropertyQuery.SubdIds))
                sqlWhere += string.Format(" and subdId in({0})", SafeIdList(_attachPropertyQuery.SubdIds));

            if (sqlWhere != "")
                sqlWhere = sqlWhere.Substring(4);

            string strSql = @"Select 
            40 as PropertyId,
            'position' as PropertyCode,
            subdid as ItemId,
            Id as propertyItemId,
            Name as propertyItemName
            From itempositions";

            if (!string.IsNullOrEmpty(sqlWhere))
                strSql = strSql + " where " + sqlWhere;


            DataTable dataTable = ComEntitySQL.Select(strSql, _conn).Table;
            List<AttachPropertyItemData> attachPropertyItemDatas;
            attachPropertyItemDatas = Table.ConvertTableToList<AttachPropertyItemData>(dataTable, "PropertyItemId,PropertyItemName");

            attachPropertyItemDatas.ForEach(s => s.Quantity = 1);

            rslt.Items = attachPropertyItemDatas;

            return rslt;
        }


        //获取口味
        private AttachPropertyData GetProperties_Taste(AttachPropertyQuery _attachPropertyQuery, DbConnection _conn, bool _public = false)
        {
            // The taste group holds child categories, not direct items. Child categories must be
            // loaded before items, because the items loader reads their ids from Properties.
            AttachPropertyData rslt = this.CreateTasteData();
            if (!_public)
            {
                this.GetProperties_Taste_ChildProperties(_attachPropertyQuery, rslt, _conn);
                this.GetProperties_Taste_Items(_attachPropertyQuery, rslt, _conn);
            }
            else
            {
                this.GetProperties_PublicTaste_ChildProperties(_attachPropertyQuery, rslt, _conn);
                this.GetProperties_PublicTaste_Items(_attachPropertyQuery, rslt, _conn);
            }

            return rslt;
        }

        //获取口味子属性（公共）
        private void GetProperties_PublicTaste_ChildProperties(AttachPropertyQuery _attachPropertyQuery, AttachPropertyData _propertyData, DbConnection _conn)
        {
            // No condition is ever appended here, so every FlavorTypes row is loaded.
            string sqlWhere = "";


            if (sqlWhere != "")
                sqlWhere = sqlWhere.Substring(4);

            string strSql = @"Select 
            Id as PropertyId,
            'taste' as PropertyCode,
            Name as PropertyName,
            0 as ItemId         
            From FlavorTypes";

            if (!string.IsNullOrEmpty(sqlWhere))
                strSql = strSql + " where " + sqlWhere;

            // Sorting by sortno and then id gives a stable category order even when sortno values
            // repeat.
            strSql = strSql + " order by sortno ,id";

            DataTable dataTable = ComEntitySQL.Select(strSql, _conn).Table;
            List<AttachPropertyData> attachPropertyDatas;

            attachPropertyDatas = Table.ConvertTableToList<AttachPropertyData>(dataTable, "PropertyId,PropertyCode,PropertyName,ItemId");

            _propertyData.Properties = attachPropertyDatas;
        }

        //获取口味内容（公共）
        private void GetProperties_PublicTaste_Items(AttachPropertyQuery _attachPropertyQuery, AttachPropertyData _propertyData, DbConnection _conn)
        {
            string sqlWhere = "";
            string ids = "";
            // The category ids loaded just before limit the flavor query. If no categories were
            // loaded, the query runs without a WHERE clause.
            if (_propertyData.Properties != null)
                ids = _propertyData.Properties.GetIDS("PropertyId", false);
            if (!string.IsNullOrEmpty(ids))
                sqlWhere += string.Format(" and categoryId in({0})", ids);


            if (sqlWhere != "")
                sqlWhere = sqlWhere.Substring(4);

            // The tenant id of the logged-in operator is formatted into the subquery. That
            // subquery counts FlavorRegionals rows per flavor, and IsRelatedKitchen is true when
            // the count is above zero.
            string strSql = string.Format(@"Select 
            CategoryId as PropertyId,
            'taste' as PropertyCode,
            Id as propertyItemId,
            Name as propertyItemName,
            price as price,
            IsEditPrice as IsEditPrice,
            sortno,
            NotItemNumEqual,
           (case when t.countId>0 then true else false end)as IsRelatedKitchen 
            From Flavors as f
            left join (select flavorid,count(Id) countId from FlavorRegionals where tenantid={0} group by flavorid) as t
            on f.id=t.flavorid", SysEnvironment.LoginData.OperatorData.TenantId);

            if (!string.IsNullOrEmpty(sqlWhere))
                strSql = strSql + " where " + sqlWhere;

            strSql = strSql + " order by sortno ,id";

            DataTable dataTable = ComEntitySQL.Select(strSql, _conn).Table;
            List<AttachPropertyItemData> attachPropertyItemDatas;
            attachPropertyItemDatas = Table.ConvertTableToList<AttachPropertyItemData>(dataTable, "PropertyId,PropertyItemId,PropertyItemName,Price,IsEditPrice");

            // Public flavors are matched to categories by PropertyId alone. Both sides carry
            // ItemId 0 or none here, so there is no per-product split.
            foreach (AttachPropertyData attachPropertyData in _propertyData.Properties)
            {
                foreach (AttachPropertyItemData propertyItemData in attachPropertyItemDatas)
                {
                    if (attachPropertyData.PropertyId == propertyItemData.PropertyId)
                    {
                        propertyItemData.Quantity = 1;
                        attachPropertyData.Items.Add(propertyItemData);
                    }
                }
            }

        }


        //获取口味子属性
        private void GetProperties_Taste_ChildProperties(AttachPropertyQuery _attachPropertyQuery, AttachPropertyData _propertyData, DbConnection _conn)
        {
            string sqlWhere = "";

            // Restricts categories to the requested product or products. With neither set,
            // categories for all products are loaded.
            if(_attachPropertyQuery.ItemId>0)
                sqlWhere += string.Format(" and itemId={0}", _attachPropertyQuery.ItemId);

            if (!string.IsNullOrEmpty(_attachPropertyQuery.ItemIds))
                sqlWhere += string.Format(" and itemId in({0})", SafeIdList(_attachPropertyQuery.ItemIds));

            if (sqlWhere != "")
                sqlWhere = sqlWhere.Substring(4);

            // DISTINCT over itemid and the category columns yields one category per (product,
            // category) pair. For example, category 3 used by items 5 and 7 gives two entries,
            // (3,5) and (3,7).
            string strSql = @"Select distinct
            itemid as ItemId,
            flavorcategoryid as PropertyId,
            'taste' as PropertyCode,

            flavorcategoryname as PropertyName
            From itemflavors";

            if (!string.IsNullOrEmpty(sqlWhere))
                strSql = strSql + " where " + sqlWhere;

            DataTable dataTable = ComEntitySQL.Select(strSql, _conn).Table;
            List<AttachPropertyData> attachPropertyDatas;

            // Each returned category keeps its ItemId, which the items loader later uses to match
            // rows back to the right product.
            attachPropertyDatas = Table.ConvertTableToList<AttachPropertyData>(dataTable, "PropertyId,PropertyCode,PropertyName,ItemId");

            _propertyData.Properties = attachPropertyDatas;
        }

        //获取口味内容
        private void GetProperties_Taste_Items(AttachPropertyQuery _attachPropertyQuery, AttachPropertyData _propertyData, DbConnection _conn)
        {
            string sqlWhere = "";
            string ids = "";
            // The item query is narrowed to the category ids found for the products. It is not
            // filtered by ItemId; that match happens in memory below.
            if (_propertyData.Properties != null)
                ids = _propertyData.Properties.GetIDS("PropertyId", false);
            if (!string.IsNullOrEmpty(ids))
                sqlWhere += string.Format(" and flavorcategoryid in({0})", ids);


            if (sqlWhere != "")
                sqlWhere = sqlWhere.Substring(4);

            // Joins Flavors to take sortno and isEditPrice from the shared flavor definition, and
            // joins the per-tenant FlavorRegionals count for IsRelatedKitchen.
            string strSql = string.Format(@"Select 
            flavorcategoryid as PropertyId,
            'taste' as PropertyCode,
            f.flavorid as propertyItemId,
            f.flavorname as propertyItemName,
            f.price as price,
            itemid as ItemId,
            fs.sortno AS Sortno,
            f.NotItemNumEqual,
           (case when t.countId>0 then true else false end)as IsRelatedKitchen 
            , fs.isEditPrice as IsEditPrice
            From itemflavors as f
            left join (select flavorid,count(Id) countId from FlavorRegionals where tenantid={0} group by flavorid) as t
            on f.flavorid=t.flavorid
            left join Flavors fs on fs.id = f.flavorid", SysEnvironment.LoginData.OperatorData.TenantId);

            if (!string.IsNullOrEmpty(sqlWhere))
                strSql = strSql + " where " + sqlWhere;

            // The column is qualified as f.id because both itemflavors and Flavors have an id
            // column in this join.
            strSql = strSql + " order by sortno ,f.id";
            DataTable dataTable = ComEntitySQL.Select(strSql, _conn).Table;
            List<AttachPropertyItemData> attachPropertyItemDatas;
            attachPropertyItemDatas = Table.ConvertTableToList<AttachPropertyItemData>(dataTable, "PropertyId,PropertyItemId,PropertyItemName,Price,ItemId");

            // Nested loop over categories and rows: each row goes to the category with the same
            // PropertyId and ItemId. In the (3,5)/(3,7) example, rows with ItemId 5 go only into
            // the first category.
            foreach (AttachPropertyData attachPropertyData in _propertyData.Properties)
            {
                foreach (AttachPropertyItemData propertyItemData in attachPropertyItemDatas)
                {
                    if (attachPropertyData.PropertyId == propertyItemData.PropertyId && attachPropertyData.ItemId == propertyItemData.ItemId)
                    {
                        propertyItemData.Quantity = 1;
                        attachPropertyData.Items.Add(propertyItemData);
                    }
                }
            }
        }


        //获取加料
        private AttachPropertyData GetProperties_Condiments(AttachPropertyQuery _attachPropertyQuery, DbConnection _conn, bool _public = false)
        {
            // Follows the same two-step pattern as taste: categories are loaded first, then
            // ingredients are attached to them by matching keys.
            AttachPropertyData rslt = this.CreateCondimentData();

            if (!_public)
            {
                this.GetProperties_Condiments_ChildProperties(_attachPropertyQuery, rslt, _conn);
                this.GetProperties_Condiments_Items(_attachPropertyQuery, rslt, _conn);
            }
            else
            {
                this.GetProperties_PublicCondiments_ChildProperties(_attachPropertyQuery, rslt, _conn);
                this.GetProperties_PublicCondiments_Items(_attachPropertyQuery, rslt, _conn);
            }

            return rslt;
        }

        //获取加料子属性(公共)
        private void GetProperties_PublicCondiments_ChildProperties(AttachPropertyQuery _attachPropertyQuery, AttachPropertyData _propertyData, DbConnection _conn)
        {
            string sqlWhere = "";
            // In the public condiment path, BrandId is the only filter, applied to the branchId
            // column.
            if (_attachPropertyQuery.BrandId > 0)
                sqlWhere = string.Format(" and branchId={0}", _attachPropertyQuery.BrandId);

            if (sqlWhere != "")
                sqlWhere = sqlWhere.Substring(4);

            // ItemId is fixed at 0 so that it matches the 0 the public ingredient query selects,
            // and the key comparison in the items loop succeeds.
            string strSql = @"Select distinct
            0 as ItemId,
            id as PropertyId,
            'condiments' as PropertyCode,
            name as PropertyName 
            From ingredientCategories";

            if (!string.IsNullOrEmpty(sqlWhere))
                strSql = strSql + " where " + sqlWhere;

            DataTable dataTable = ComEntitySQL.Select(strSql, _conn).Table;
            List<AttachPropertyData> attachPropertyDatas;
            attachPropertyDatas = Table.ConvertTableToList<AttachPropertyData>(dataTable, "PropertyId,PropertyCode,PropertyName,ItemId");

            _propertyData.Properties = attachPropertyDatas;
        }
        //获取加料内容(公共)
        private void GetProperties_PublicCondiments_Items(AttachPropertyQuery _attachPropertyQuery, AttachPropertyData _propertyData, DbConnection _conn)
        {
            string sqlWhere = "";
            string ids = "";
            if (_propertyData.Properties != null)
                ids = _propertyData.Properties.GetIDS("PropertyId", false);
            // Ingredients are filtered both by brand and by the category ids loaded into
            // Properties.
            if (_attachPropertyQuery.BrandId > 0)
                sqlWhere = string.Format(" and branchId={0}", _attachPropertyQuery.BrandId);

            if (!string.IsNullOrEmpty(ids))
                sqlWhere += string.Format(" and categoryid in({0})", ids);

            if (sqlWhere != "")
                sqlWhere = sqlWhere.Substring(4);

            // Both PropertyId and ItemId are part of the match key below; ItemId is selected as 0
            // to line up with the public categories.
            string strSql = @"Select 
            categoryid as PropertyId,
            'condiments' as PropertyCode,
            id as propertyItemId,
            name as propertyItemName,
            price as price,
            0 as ItemId,
            NotItemNumEqual,
            sortno AS Sortno
            From ingredients";

            if (!string.IsNullOrEmpty(sqlWhere))
                strSql = strSql + " where " + sqlWhere;

            strSql = strSql + " order by sortno,id";

            DataTable dataTable = ComEntitySQL.Select(strSql, _conn).Table;
            List<AttachPropertyItemData> attachPropertyItemDatas;
            attachPropertyItemDatas = Table.ConvertTableToList<AttachPropertyItemData>(dataTable, "PropertyId,PropertyItemId,PropertyItemName,Price,ItemId");

            // Every category is marked IsIncludeQuantity "1". Unlike the taste loaders, attached
            // ingredient rows are not given Quantity 1 here.
            foreach (AttachPropertyData attachPropertyData in _propertyData.Properties)
            {
                attachPropertyData.IsIncludeQuantity = "1";
                foreach (AttachPropertyItemData propertyItemData in attachPropertyItemDatas)
                {
                    if (attachPropertyData.PropertyId == propertyItemData.PropertyId && attachPropertyData.ItemId == propertyItemData.ItemId)
                    {
                        attachPropertyData.Items.Add(propertyItemData);
                    }
                }
            }

        }


        //获取加料子属性
        private void GetProperties_Condiments_ChildProperties(AttachPropertyQuery _attachPropertyQuery, AttachPropertyData _propertyData, DbConnection _conn)
        {
            string sqlWhere = "";
            // Product-specific condiment categories come from itemingredients, filtered by brand
            // and by the requested product or products.
            if (_attachPropertyQuery.BrandId > 0)
                sqlWhere = string.Format(" and branchId={0}", _attachPropertyQuery.BrandId);

            if(_attachPropertyQuery.ItemId>0)
                sqlWhere += string.Format(" and itemId={0}", _attachPropertyQuery.ItemId);

            if (!string.IsNullOrEmpty(_attachPropertyQuery.ItemIds))
                sqlWhere += string.Format(" and itemId in({0})", SafeIdList(_attachPropertyQuery.ItemIds));

            if (sqlWhere != "")
                sqlWhere = sqlWhere.Substring(4);

            // DISTINCT yields one category per (product, ingredient category) pair, which is the
            // same shape as the taste categories.
            string strSql = @"Select distinct
            itemid as ItemId,
            ingredientcategoryid as PropertyId,
            'condiments' as PropertyCode,

            ingredientcategoryname as PropertyName            
            From itemingredients";

            if (!string.IsNullOrEmpty(sqlWhere))
                strSql = strSql + " where " + sqlWhere;

            DataTable dataTable = ComEntitySQL.Select(strSql, _conn).Table;
            List<AttachPropertyData> attachPropertyDatas;
            attachPropertyDatas = Table.ConvertTableToList<AttachPropertyData>(dataTable, "PropertyId,PropertyCode,PropertyName,ItemId");

            _propertyData.Properties = attachPropertyDatas;
        }
        //获取加料内容
        private void GetProperties_Condiments_Items(AttachPropertyQuery _attachPropertyQuery, AttachPropertyData _propertyData, DbConnection _conn)
        {
            // The ingredient query repeats the brand and product filters used for the categories,
            // and adds the category-id filter built from Properties.
            string sqlWhere = "";
            string ids = "";
            if (_propertyData.Properties != null)
                ids = _propertyData.Properties.GetIDS("PropertyId", false);
            if (_attachPropertyQuery.BrandId > 0)
                sqlWhere = string.Format(" and branchId={0}", _attachPropertyQuery.BrandId);

            if(_attachPropertyQuery.ItemId>0)
                sqlWhere += string.Format(" and itemId={0}", _attachPropertyQuery.ItemId);

            if (!string.IsNullOrEmpty(_attachPropertyQuery.ItemIds))
                sqlWhere += string.Format(" and itemId in({0})", SafeIdList(_attachPropertyQuery.ItemIds));

            // The condition is added only when categories were found; otherwise no category
            // condition is added.
            if (!string.IsNullOrEmpty(ids))
                sqlWhere += string.Format(" and ingredientcategoryId in({0})", ids);

            if (sqlWhere != "")
                sqlWhere = sqlWhere.Substring(4);

            string strSql = @"Select 
            ingredientcategoryid as PropertyId,
            'condiments' as PropertyCode,
            ingredientid as propertyItemId,
            ingredientname as propertyItemName,
            price as price,
            IsEditPrice as IsEditPrice,
            itemid as ItemId,
            NotItemNumEqual
            From itemingredients";

            if (!string.IsNullOrEmpty(sqlWhere))
                strSql = strSql + " where " + sqlWhere;

            DataTable dataTable = ComEntitySQL.Select(strSql, _conn).Table;
            List<AttachPropertyItemData> attachPropertyItemDatas;
            attachPropertyItemDatas = Table.ConvertTableToList<AttachPropertyItemData>(dataTable, "PropertyId,PropertyItemId,PropertyItemName,Price,ItemId,IsEditPrice");

            // Each category is marked as quantity-bearing, then receives the ingredient rows whose
            // PropertyId and ItemId both match it.
            foreach (AttachPropertyData attachPropertyData in _propertyData.Properties)
            {
                attachPropertyData.IsIncludeQuantity = "1";
                foreach (AttachPropertyItemData propertyItemData in attachPropertyItemDatas)
                {
                    if (attachPropertyData.PropertyId == propertyItemData.PropertyId && attachPropertyData.ItemId == propertyItemData.ItemId)
                    {
                        attachPropertyData.Items.Add(propertyItemData);
                    }
                }
            }

        }
    }
}
