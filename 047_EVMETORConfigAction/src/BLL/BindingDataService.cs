/*
 * Reads and writes the SQL Server data behind the takeaway configuration screens: the local
 * category tree and dish lists, the set-meal child items kept in cyhq_u_tmp_takeaway_dishSuit, and
 * the tables that bind online shops and online dishes to local branches and dishes. Every query
 * runs through the one IDatabaseHelper created from AppSetting.ConnectionString, and each query
 * that takes caller values passes them as SqlParameter objects. The category and dish queries pick
 * their source tables by testing AppSetting.ProductName, or in one GetLocalDishes overload the
 * DbName read from EVMETOR.TakeawayHost.xml, and then append WHERE clauses that must use the
 * aliases of the query chosen. Each Save method clears the old rows for its scope before inserting
 * the new ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using EVMETOR.Core.Data;
using System.Data.Common;
using System.Data;
using System.Data.SqlClient;
using System.Xml;
using System.IO;
using EVMETOR.DeliveryService;
using EVMETOR.DeliveryService.Models;

namespace EVMETOR.ConfigAction.BLL
{
    /// <summary>
    /// Holds no state apart from the database helper, so the shared Instance and any separately
    /// constructed object run the same queries against the same connection string.
    /// </summary>
    public class BindingDataService
    {
        /// <summary>
        /// Created once per object in the constructor and used by every query in the class; the
        /// connection string value is taken when the object is built.
        /// </summary>
        IDatabaseHelper _dataHelper;

        public BindingDataService()
        {
            // MsSqlHelper is the SQL Server helper; the SqlParameter objects built throughout the
            // class are SQL Server specific as well.
            _dataHelper = new MsSqlHelper(AppSetting.ConnectionString);
        }

        /// <summary>
        /// Backing field for Instance; it stays null until Instance is first read.
        /// </summary>
        static BindingDataService container;
        public static BindingDataService Instance
        {
            get
            {
                // Creates the shared object on the first read and returns that same object on
                // every later read; the public constructor still allows additional instances.
                if (container == null) { container = new BindingDataService(); }
                return container;
            }
        }

        /// <summary>
        /// 本地品牌与分类
        /// </summary>
        /// <returns></returns>
        public DataTable GetLocalSeriesAndTypes()
        {
            string strSql = string.Empty;
            // Returns a flat two-level tree in ChSeriesno, VchSeriesname and ParentNo: top-level
            // rows carry ParentNo '' and child rows carry their parent's code, so callers can
            // rebuild the hierarchy from one table. The tests run in order, so a ProductName
            // containing "美食广场" takes this branch even if it also contains a marker from the list
            // below.
            if (!string.IsNullOrEmpty(AppSetting.ProductName) && AppSetting.ProductName.ToLower().Contains("美食广场"))
            {
                // Booths form the top level and dish types the second level; only booths whose
                // ch_tableflag is '0' or NULL are listed.
                strSql = @"SELECT  
                        ch_boothid AS ChSeriesno,
                        vch_boothname AS VchSeriesname, '' 
                        AS ParentNo
                        FROM cyms_bt_booth  
                        WHERE ISNULL(ch_tableflag,'0') = '0'
                        UNION ALL
                        SELECT  
                        ch_dish_typeno AS ChSeriesno,
                        vch_dish_typename AS VchSeriesname,
                        ch_boothid AS ParentNo
                        FROM cyms_bt_dish_type";
            }
            else
            {
                // A null or empty ProductName falls to the else below and gets the same selrofen
                // series and type query as a product name that matches no marker.
                if (!string.IsNullOrEmpty(AppSetting.ProductName))
                {
                    // Products in this list keep their categories in t_bd_item_cls, where
                    // cls_Parent already holds the parent code, so no UNION is needed. Only the
                    // product name is lower-cased, so a marker matches only if it is written in
                    // lower case.
                    if (AppSetting.ProductName.ToLower().Contains("eshop小牛6") || AppSetting.ProductName.ToLower().Contains("考拉6") || AppSetting.ProductName.ToLower().Contains("烘焙e家") || AppSetting.ProductName.ToLower().Contains("eshop") || AppSetting.ProductName.ToLower().Contains("小象称重5") || AppSetting.ProductName.ToLower().Contains("秤心管家")
                    || AppSetting.ProductName.ToLower().Contains("商云") || AppSetting.ProductName.ToLower().Contains("烘焙") || AppSetting.ProductName.ToLower().Contains("商慧") || AppSetting.ProductName.ToLower().Contains("商锐")  || AppSetting.ProductName.ToLower().Contains("e店通") || AppSetting.ProductName.ToLower().Contains("专卖10")
                    )
                    {
                        strSql = @"select item_clsno as ChSeriesno,item_clsname as VchSeriesname,cls_Parent AS ParentNo From t_bd_item_cls";
                    }
                    else
                    {
                        // Series form the top level and dish types the second, linked through
                        // ch_seriesno; string.Format has no placeholders here and returns the text
                        // unchanged.
                        strSql = string.Format(@"SELECT  ch_seriesno AS ChSeriesno,
                                      vch_seriesname AS VchSeriesname, '' AS ParentNo
                                      FROM selrofen_bt_dish_series
                                      UNION ALL
                                      SELECT  ch_typeno AS ChSeriesno,
                                      vch_typename AS VchSeriesname,
                                      ch_seriesno AS ParentNo
                                      FROM selrofen_bt_dish_type");
                    }
                }
                else
                {
                    strSql = string.Format(@"SELECT  ch_seriesno AS ChSeriesno,
                                      vch_seriesname AS VchSeriesname, '' AS ParentNo
                                      FROM selrofen_bt_dish_series
                                      UNION ALL
                                      SELECT  ch_typeno AS ChSeriesno,
                                      vch_typename AS VchSeriesname,
                                      ch_seriesno AS ParentNo
                                      FROM selrofen_bt_dish_type");
                }
                
            }
            // The chosen text is run without parameters; no caller value enters this SQL.
            return _dataHelper.ExecuteQueryAsDataTable(strSql, CommandType.Text);
        }

        /// <summary>
        /// 本地品牌与分类
        /// </summary>
        /// <returns></returns>
        public DataTable GetLocalSeriesAndTypesTao()
        {
            string strSql = string.Empty;
            // Same output shape and branch order as GetLocalSeriesAndTypes, with two differences:
            // the booth query lists every booth regardless of ch_tableflag, and the default
            // selrofen query keeps only set-meal types.
            if (!string.IsNullOrEmpty(AppSetting.ProductName) && AppSetting.ProductName.ToLower().Contains("美食广场"))
            {
                strSql = @"SELECT  
                        ch_boothid AS ChSeriesno,
                        vch_boothname AS VchSeriesname, '' 
                        AS ParentNo
                        FROM cyms_bt_booth 
                        UNION ALL
                        SELECT  
                        ch_dish_typeno AS ChSeriesno,
                        vch_dish_typename AS VchSeriesname,
                        ch_boothid AS ParentNo
                        FROM cyms_bt_dish_type";
            }
            else
            {
                if (!string.IsNullOrEmpty(AppSetting.ProductName))
                {
                    if (AppSetting.ProductName.ToLower().Contains("eshop小牛6") || AppSetting.ProductName.ToLower().Contains("考拉6") || AppSetting.ProductName.ToLower().Contains("烘焙e家") || AppSetting.ProductName.ToLower().Contains("eshop") || AppSetting.ProductName.ToLower().Contains("小象称重5") || AppSetting.ProductName.ToLower().Contains("秤心管家")
                    || AppSetting.ProductName.ToLower().Contains("商云") || AppSetting.ProductName.ToLower().Contains("烘焙") || AppSetting.ProductName.ToLower().Contains("商慧") || AppSetting.ProductName.ToLower().Contains("商锐")  || AppSetting.ProductName.ToLower().Contains("e店通") || AppSetting.ProductName.ToLower().Contains("专卖10")
                    )
                    {
                        // Item-category products get the full category list here, with no set-meal
                        // restriction.
                        strSql = @"select item_clsno as ChSeriesno,item_clsname as VchSeriesname,cls_Parent AS ParentNo From t_bd_item_cls";
                    }
                    else
                    {
                        // Child rows are dish types whose vch_typename contains '套餐'; a series is
                        // listed only if at least one such type belongs to it, so a series without
                        // a matching type never appears as an empty parent.
                        strSql = string.Format(@" SELECT  ch_seriesno AS ChSeriesno,
                                       vch_seriesname AS VchSeriesname, '' AS ParentNo
                                       FROM selrofen_bt_dish_series where ch_seriesno in( SELECT  ch_seriesno FROM selrofen_bt_dish_type where vch_typename like '%套餐%')
                                       UNION ALL
                                       SELECT  ch_typeno AS ChSeriesno,
                                       vch_typename AS VchSeriesname,
                                       ch_seriesno AS ParentNo
                                       FROM selrofen_bt_dish_type where vch_typename like '%套餐%'");
                    }

                }
                else
                {
                    // An empty ProductName gets the same set-meal-only query as the unmatched
                    // product names above.
                    strSql = string.Format(@" SELECT  ch_seriesno AS ChSeriesno,
                                       vch_seriesname AS VchSeriesname, '' AS ParentNo
                                       FROM selrofen_bt_dish_series where ch_seriesno in( SELECT  ch_seriesno FROM selrofen_bt_dish_type where vch_typename like '%套餐%')
                                       UNION ALL
                                       SELECT  ch_typeno AS ChSeriesno,
                                       vch_typename AS VchSeriesname,
                                       ch_seriesno AS ParentNo
                                       FROM selrofen_bt_dish_type where vch_typename like '%套餐%'");
                }

            }


            return _dataHelper.ExecuteQueryAsDataTable(strSql, CommandType.Text);
        }

        /// <summary>
        /// 本地菜品  
        /// </summary>
        /// <param name="level"></param>
        /// <param name="seriesno"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public DataTable GetLocalDishes(int level, string seriesno, string filter,string type, string branchNo = "")
        {
            // Builds the dish list in two stages: the first if-chain picks a SELECT and its base
            // WHERE for the product, and the second repeats the same product tests and appends
            // series and text filters written against that SELECT's aliases, such as b.ch_boothid,
            // b.item_clsno or a.item_no. A change to the product tests in one stage must be
            // mirrored in the other, or an appended clause will name a column the chosen query
            // lacks. A call with four strings resolves to the other overload, so reaching this one
            // takes five arguments or a named type argument.
            string strSql = string.Empty;

            string dbname = this.GetConnectionDbName();
            if (!string.IsNullOrEmpty(AppSetting.ProductName) && AppSetting.ProductName.ToLower().Contains("美食广场"))
            {
                // Booth-based menu: seriesname comes from the booth and typename from the dish
                // type; dishes with ch_stopflag 'Y' are left out while NULL counts as not stopped,
                // and ch_suitflag is the constant 'N'.
                strSql = @"SELECT  a.ch_dishno ,
                        a.vch_dishname ,
                        a.vch_spell ,
                        '' as vch_spec ,
                        b.vch_boothname as seriesname,
                        c.vch_dish_typename as typename,'N' as ch_suitflag
                        FROM  cyms_bt_dish as a
                         LEFT JOIN dbo.cyms_bt_booth AS b ON a.ch_boothid = b.ch_boothid
                         LEFT JOIN dbo.cyms_bt_dish_type AS c ON a.ch_dish_typeno = c.ch_dish_typeno
                        Where 1=1  AND ISNULL(a.ch_stopflag,'N') <> 'Y' ";
            }
            else
            {
                if (!string.IsNullOrEmpty(AppSetting.ProductName))
                {
                    // This marker list must stay identical to the one in the second stage, which
                    // appends item_clsno and item_no clauses that only fit the item query.
                    if (AppSetting.ProductName.ToLower().Contains("eshop小牛6") || AppSetting.ProductName.ToLower().Contains("考拉6") || AppSetting.ProductName.ToLower().Contains("烘焙e家") || AppSetting.ProductName.ToLower().Contains("eshop") || AppSetting.ProductName.ToLower().Contains("小象称重5") || AppSetting.ProductName.ToLower().Contains("秤心管家")
                    || AppSetting.ProductName.ToLower().Contains("商云") || AppSetting.ProductName.ToLower().Contains("烘焙") || AppSetting.ProductName.ToLower().Contains("商慧") || AppSetting.ProductName.ToLower().Contains("商锐")  || AppSetting.ProductName.ToLower().Contains("e店通") || AppSetting.ProductName.ToLower().Contains("专卖10")
                    )
                    {
                        // Item products return item_rem under the vch_spell name and item_size
                        // under vch_spec, typename is empty and ch_suitflag is the constant 'N';
                        // the inner join drops items whose item_clsno has no category row.
                        strSql = @"select a.item_no as ch_dishno,a.item_name as vch_dishname,a.item_rem as vch_spell,a.item_size as vch_spec,b.item_clsname as seriesname,'' as typename,'N' as ch_suitflag
                         from t_bd_item_info a
                         inner join t_bd_item_cls b on a.item_clsno=b.item_clsno where 1=1";
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(AppSetting.ProductName) && AppSetting.ProductName.ToLower().Contains("星食客"))
                        {
                            // Lists only dishes downloaded to the given branch: the inner join
                            // needs a t_hq_dish_download row with the same dish number, the same
                            // spec with NULL and '' treated alike, and ch_branchno equal to
                            // @branchNo; only dishes whose ch_stopflag is exactly 'N' pass. A null
                            // branchNo is sent as '' and then matches only download rows stored
                            // with an empty branch number.
                            strSql = string.Format(@"SELECT  a.ch_dishno ,
                                       a.vch_dishname ,
                                       a.vch_spell ,
                                       isnull(a.vch_spec,'') as vch_spec ,
                                       b.vch_seriesname as seriesname,
                                       c.vch_typename as typename,a.ch_suitflag as ch_suitflag
                               FROM    v_bt_dish a
                                       inner join dbo.t_hq_dish_download dd on dd.ch_dishno=a.ch_dishno and isnull(a.vch_spec,'')=isnull(dd.vch_spec,'')
                                       LEFT JOIN dbo.selrofen_bt_dish_series AS b ON a.ch_seriesno = b.ch_seriesno
                                       LEFT JOIN dbo.selrofen_bt_dish_type AS c ON a.ch_typeno = c.ch_typeno
                               Where 1=1  and dd.ch_branchno=@branchNo and a.ch_stopflag='N'  ");

                            // "MtT" keeps only set meals; any other type value, "suitDetial"
                            // included, adds no suit filter in this branch.
                            if (type=="MtT")
                            {
                                strSql += "  and a.ch_suitflag='Y'";
                            }

                        }
                        else
                        {
                            // Default view query with no stop-flag or branch condition; the output
                            // ch_suitflag is the constant 'N', while the type filters below test
                            // the view's own a.ch_suitflag.
                            strSql = string.Format(@"SELECT  a.ch_dishno ,
                                       a.vch_dishname ,
                                       a.vch_spell ,
                                       isnull(a.vch_spec,'') as vch_spec ,
                                       b.vch_seriesname as seriesname,
                                       c.vch_typename as typename,'N'as ch_suitflag
                               FROM    v_bt_dish a
                                       LEFT JOIN dbo.selrofen_bt_dish_series AS b ON a.ch_seriesno = b.ch_seriesno
                                       LEFT JOIN dbo.selrofen_bt_dish_type AS c ON a.ch_typeno = c.ch_typeno
                               Where 1=1 ");
                            // "MtT" keeps dishes with a.ch_suitflag 'Y' and "suitDetial" keeps
                            // those with 'N'; any other value lists both kinds.
                            if (type == "MtT")
                            {
                                strSql += "  and a.ch_suitflag='Y'";
                            }
                            if (type == "suitDetial")
                            {
                                strSql += "  and a.ch_suitflag='N'";
                            }

                        }
                    }

                }
                else
                {
                    // An empty ProductName gets the same view query and type filters as the
                    // default branch above.
                    strSql = string.Format(@"SELECT  a.ch_dishno ,
                                       a.vch_dishname ,
                                       a.vch_spell ,
                                       isnull(a.vch_spec,'') as vch_spec ,
                                       b.vch_seriesname as seriesname,
                                       c.vch_typename as typename,'N'as ch_suitflag
                               FROM    v_bt_dish a
                                       LEFT JOIN dbo.selrofen_bt_dish_series AS b ON a.ch_seriesno = b.ch_seriesno
                                       LEFT JOIN dbo.selrofen_bt_dish_type AS c ON a.ch_typeno = c.ch_typeno
                               Where 1=1 ");
                    if (type == "MtT")
                    {
                        strSql += "  and a.ch_suitflag='Y'";
                    }

                    if (type == "suitDetial")
                    {
                        strSql += "  and a.ch_suitflag='N'";
                    }

                }

               
            }




            // Second stage: the product tests are repeated so that each appended clause uses the
            // columns of the SELECT chosen in the first stage.
            if (!string.IsNullOrEmpty(AppSetting.ProductName) && AppSetting.ProductName.ToLower().Contains("美食广场"))
            {
                // level 1 filters by the top-level code and level 2 by the second-level code,
                // matching the two levels returned by GetLocalSeriesAndTypes; any other level,
                // such as 0, adds no category filter and lists every dish.
                if (level == 1)
                {
                    strSql += " and b.ch_boothid = @seriesno";
                }
                else if (level == 2)
                {
                    strSql += " and c.ch_dish_typeno = @seriesno";
                }

                // The test is against "" only: a null filter still adds the clause, and since
                // @filter is then sent as '', each pattern becomes '%%'. The text is passed as a
                // parameter, so a quote in it cannot change the SQL, but % and _ inside it still
                // act as LIKE wildcards.
                if (filter!="")
                {
                    strSql += " and  (a.ch_dishno LIKE '%'+@filter+'%' OR a.vch_dishname LIKE '%'+@filter+'%' OR a.vch_spell LIKE '%'+@filter+'%' )";
                }
               
            }
            else
            {
                if (!string.IsNullOrEmpty(AppSetting.ProductName))
                {
                    if (AppSetting.ProductName.ToLower().Contains("eshop小牛6") || AppSetting.ProductName.ToLower().Contains("考拉6") || AppSetting.ProductName.ToLower().Contains("烘焙e家") || AppSetting.ProductName.ToLower().Contains("eshop") || AppSetting.ProductName.ToLower().Contains("小象称重5") || AppSetting.ProductName.ToLower().Contains("秤心管家")
                    || AppSetting.ProductName.ToLower().Contains("商云") || AppSetting.ProductName.ToLower().Contains("烘焙") || AppSetting.ProductName.ToLower().Contains("商慧") || AppSetting.ProductName.ToLower().Contains("商锐")  || AppSetting.ProductName.ToLower().Contains("e店通") || AppSetting.ProductName.ToLower().Contains("专卖10")
                    )
                    {
                        // For item products the series code is applied only when it is non-empty,
                        // and level plays no part.
                        if (!string.IsNullOrEmpty(seriesno))
                        {
                            // These products match the code as a prefix of item_clsno, so
                            // selecting '01' also returns items in categories '0101' and '0102';
                            // the other listed products need an exact match.
                            if (AppSetting.ProductName.ToLower().Contains("商云") || AppSetting.ProductName.ToLower().Contains("商慧") || AppSetting.ProductName.ToLower().Contains("烘焙") || AppSetting.ProductName.ToLower().Contains("商锐")  || AppSetting.ProductName.ToLower().Contains("e店通") || AppSetting.ProductName.ToLower().Contains("专卖10"))
                            {
                                strSql += " and b.item_clsno like @seriesno+'%'";
                            }
                            else
                            {
                                strSql += " and b.item_clsno=@seriesno";
                            }
                        }

                        if (filter != "")
                        {
                            strSql += " and  (a.item_no LIKE '%'+@filter+'%' OR a.item_name LIKE '%'+@filter+'%' OR a.item_rem LIKE '%'+@filter+'%' )";
                        }
                    }
                    else
                    {
                        // This path also serves the product that joins t_hq_dish_download, since
                        // that query uses the same b and c aliases for the selrofen series and
                        // type tables.
                        if (level == 1)
                        {
                            strSql += " and b.ch_seriesno = @seriesno";
                        }
                        else if (level == 2)
                        {
                            strSql += " and c.ch_typeno = @seriesno";
                        }

                        if (filter != "")
                        {
                            // Here the text search also covers vch_spec, which the booth and item
                            // searches do not.
                            strSql += " and  (a.ch_dishno LIKE '%'+@filter+'%' OR a.vch_dishname LIKE '%'+@filter+'%' OR a.vch_spell LIKE '%'+@filter+'%'  OR a.vch_spec LIKE '%'+@filter+'%')";
                        }
                    }
                }
                else
                {
                    if (level == 1)
                    {
                        strSql += " and b.ch_seriesno = @seriesno";
                    }
                    else if (level == 2)
                    {
                        strSql += " and c.ch_typeno = @seriesno";
                    }

                    if (filter != "")
                    {
                        strSql += " and  (a.ch_dishno LIKE '%'+@filter+'%' OR a.vch_dishname LIKE '%'+@filter+'%' OR a.vch_spell LIKE '%'+@filter+'%'  OR a.vch_spec LIKE '%'+@filter+'%')";
                    }
                }
            }


            // All three parameters are sent every time, even when the chosen SQL names only some
            // of them; null arguments become '' so no parameter value is null.
            DbParameter[] parameters = new DbParameter[]
            {
                new SqlParameter("@seriesno", seriesno ?? string.Empty),
                new SqlParameter("@filter", filter ?? string.Empty),
                new SqlParameter("@branchNo", branchNo ?? string.Empty)
            };

            return _dataHelper.ExecuteQueryAsDataTable(strSql, CommandType.Text, parameters);
        }
        /// <summary>
        /// Returns every column of the t_hq_dish_download rows for one branch; a null branchNo is
        /// sent as '' and then matches only rows stored with an empty branch number.
        /// </summary>
        public DataTable GetBranchHaveDishTable (string branchNo) 
        {
            string strSql = @"select *From t_hq_dish_download where ch_branchno=@branchNo";
       
            return _dataHelper.ExecuteQueryAsDataTable(strSql, CommandType.Text, new DbParameter[] { new SqlParameter("@branchNo", branchNo ?? string.Empty) });
        }

        /// <summary>
        /// 本地菜品  
        /// </summary>
        /// <param name="level"></param>
        /// <param name="seriesno"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public DataTable GetLocalDishes(int level, string seriesno, string filter,string branchNo = "" )
        {
            // Same two-stage build as the five-argument overload, with three differences: the
            // booth tables are chosen when the DbName from the XML file contains "issplazav"
            // instead of by ProductName, the result has no ch_suitflag column, and there is no
            // type filter. Calls with three arguments, or with four strings, resolve to this
            // overload.
            string strSql = string.Empty;

            // Read before any branching; GetConnectionDbName loads the XML file on each call and
            // lets a load failure propagate, so this overload needs that file even when
            // ProductName alone would decide the query.
            string dbname = this.GetConnectionDbName();

            // A non-empty DbName containing "issplazav" takes the booth query whatever ProductName
            // holds; ProductName is consulted only when it does not.
            if (!string.IsNullOrEmpty(dbname) && dbname.Contains("issplazav"))
            {
                strSql = @"SELECT  a.ch_dishno ,
                        a.vch_dishname ,
                        a.vch_spell ,
                        '' as vch_spec ,
                        b.vch_boothname as seriesname,
                        c.vch_dish_typename as typename
                        FROM    cyms_bt_dish as a
                         LEFT JOIN dbo.cyms_bt_booth AS b ON a.ch_boothid = b.ch_boothid
                         LEFT JOIN dbo.cyms_bt_dish_type AS c ON a.ch_dish_typeno = c.ch_dish_typeno
                        Where 1=1  AND ISNULL(a.ch_stopflag,'N') <> 'Y'";
            }
            else
            {
                if (!string.IsNullOrEmpty(AppSetting.ProductName))
                {

                    if (AppSetting.ProductName.ToLower().Contains("eshop小牛6") || AppSetting.ProductName.ToLower().Contains("考拉6") || AppSetting.ProductName.ToLower().Contains("烘焙e家") || AppSetting.ProductName.ToLower().Contains("eshop") || AppSetting.ProductName.ToLower().Contains("小象称重5") || AppSetting.ProductName.ToLower().Contains("秤心管家")
                    || AppSetting.ProductName.ToLower().Contains("商云") || AppSetting.ProductName.ToLower().Contains("烘焙") || AppSetting.ProductName.ToLower().Contains("商慧") || AppSetting.ProductName.ToLower().Contains("商锐")  || AppSetting.ProductName.ToLower().Contains("e店通") || AppSetting.ProductName.ToLower().Contains("专卖10")
                    )
                    {
                        // Item products read t_bd_item_Info under alias b and return only number
                        // and name, with empty spell, spec, series and type; the left join to
                        // t_pc_branch_price adds no column and has no branch condition.
                        strSql = string.Format(@"SELECT 
                                       b.item_no as ch_dishno ,
                                       b.item_name as vch_dishname,
                                       '' as vch_spell ,
                                       '' as vch_spec ,
                                       '' as seriesname,
                                       '' as typename
                                       FROM  dbo.t_bd_item_Info AS b
                                       left join dbo.t_pc_branch_price c on c.item_no=b.item_no where 1=1");

                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(AppSetting.ProductName) && AppSetting.ProductName.ToLower().Contains("星食客"))
                        {
                            // This join matches the download row on dish number and branch only,
                            // not on spec, and stopped dishes are excluded with NULL counting as
                            // not stopped.
                            strSql = string.Format(@"SELECT  a.ch_dishno ,
                                            a.vch_dishname ,
                                            a.vch_spell ,
                                            isnull(a.vch_spec,'') as vch_spec ,
                                            b.vch_seriesname as seriesname,
                                            c.vch_typename as typename
                                    FROM    v_bt_dish a
                                            inner join dbo.t_hq_dish_download dd on dd.ch_dishno=a.ch_dishno
                                            LEFT JOIN dbo.selrofen_bt_dish_series AS b ON a.ch_seriesno = b.ch_seriesno
                                            LEFT JOIN dbo.selrofen_bt_dish_type AS c ON a.ch_typeno = c.ch_typeno
                                    Where 1=1  AND ISNULL(a.ch_stopflag,'N') <> 'Y' and dd.ch_branchno=@branchNo");
                        }
                        else
                        {
                            // Default view query: dishes with ch_stopflag 'Y' are excluded, and
                            // NULL counts as not stopped.
                            strSql = string.Format(@"SELECT  a.ch_dishno ,
                                            a.vch_dishname ,
                                            a.vch_spell ,
                                            isnull(a.vch_spec,'') as vch_spec ,
                                            b.vch_seriesname as seriesname,
                                            c.vch_typename as typename
                                    FROM    v_bt_dish a
                                            LEFT JOIN dbo.selrofen_bt_dish_series AS b ON a.ch_seriesno = b.ch_seriesno
                                            LEFT JOIN dbo.selrofen_bt_dish_type AS c ON a.ch_typeno = c.ch_typeno
                                    Where 1=1  AND ISNULL(a.ch_stopflag,'N') <> 'Y' ");
                        }
                       
                    }



                }
                else
                {
                    strSql = string.Format(@"SELECT  a.ch_dishno ,
                                            a.vch_dishname ,
                                            a.vch_spell ,
                                            isnull(a.vch_spec,'') as vch_spec ,
                                            b.vch_seriesname as seriesname,
                                            c.vch_typename as typename
                                    FROM    v_bt_dish a
                                            LEFT JOIN dbo.selrofen_bt_dish_series AS b ON a.ch_seriesno = b.ch_seriesno
                                            LEFT JOIN dbo.selrofen_bt_dish_type AS c ON a.ch_typeno = c.ch_typeno
                                    Where 1=1  AND ISNULL(a.ch_stopflag,'N') <> 'Y' ");
                }



             

            }


            //基础资料
            if (dbname.Contains("issplazav"))
            {
                if (level == 1)
                {
                    strSql += " and b.ch_boothid = @seriesno";
                }
                else if (level == 2)
                {
                    strSql += " and c.ch_dish_typeno = @seriesno";
                }

                if (filter != "")
                {
                    strSql += " and  (a.ch_dishno LIKE '%'+@filter+'%' OR a.vch_dishname LIKE '%'+@filter+'%' OR a.vch_spell LIKE '%'+@filter+'%' )";
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(AppSetting.ProductName))
                {
                    if (AppSetting.ProductName.ToLower().Contains("eshop小牛6") ||AppSetting.ProductName.ToLower().Contains("考拉6") || AppSetting.ProductName.ToLower().Contains("烘焙e家") || AppSetting.ProductName.ToLower().Contains("eshop") || AppSetting.ProductName.ToLower().Contains("小象称重5") || AppSetting.ProductName.ToLower().Contains("秤心管家")
                    || AppSetting.ProductName.ToLower().Contains("商云") || AppSetting.ProductName.ToLower().Contains("烘焙") || AppSetting.ProductName.ToLower().Contains("商慧") || AppSetting.ProductName.ToLower().Contains("商锐")  || AppSetting.ProductName.ToLower().Contains("e店通") || AppSetting.ProductName.ToLower().Contains("专卖10"))
                    {
                      
                        // Item products filter only by text on number and name; level and seriesno
                        // have no effect in this overload.
                        if (filter != "")
                        {
                            strSql += " and  (b.item_no LIKE '%'+@filter+'%' OR b.item_name LIKE '%'+@filter+'%' )";
                        }
                    }
                    else
                    {
                        // Same level rule as the other overload: 1 matches the series, 2 the dish
                        // type, and other values add no category filter.
                        if (level == 1)
                        {
                            strSql += " and b.ch_seriesno = @seriesno";
                        }
                        else if (level == 2)
                        {
                            strSql += " and c.ch_typeno = @seriesno";
                        }

                        if (filter != "")
                        {
                            strSql += " and  (a.ch_dishno LIKE '%'+@filter+'%' OR a.vch_dishname LIKE '%'+@filter+'%' OR a.vch_spell LIKE '%'+@filter+'%'  OR a.vch_spec LIKE '%'+@filter+'%')";
                        }
                    }
                }
                else
                {
                    if (level == 1)
                    {
                        strSql += " and b.ch_seriesno = @seriesno";
                    }
                    else if (level == 2)
                    {
                        strSql += " and c.ch_typeno = @seriesno";
                    }

                    if (filter != "")
                    {
                        strSql += " and  (a.ch_dishno LIKE '%'+@filter+'%' OR a.vch_dishname LIKE '%'+@filter+'%' OR a.vch_spell LIKE '%'+@filter+'%'  OR a.vch_spec LIKE '%'+@filter+'%')";
                    }
                }
            }


            // All three parameters are always sent, and nulls become ''; the booth and default
            // queries never use @branchNo.
            DbParameter[] parameters = new DbParameter[]
            {
                new SqlParameter("@seriesno", seriesno ?? string.Empty),
                new SqlParameter("@filter", filter ?? string.Empty),
                new SqlParameter("@branchNo", branchNo ?? string.Empty)
            };

            return _dataHelper.ExecuteQueryAsDataTable(strSql, CommandType.Text, parameters);
        }

        /// <summary>
        /// 获取主数据库名称(公共方法)
        /// </summary>
        /// <returns></returns>
        private string GetConnectionDbName()
        {
            // The file is looked up in the application base directory rather than the current
            // working directory, so it has to sit beside the executable.
            string strXmlpath = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "EVMETOR.TakeawayHost.xml");//外卖xml路径

            XmlDocument myXmlDocument = new XmlDocument();
            // Load throws if the file is missing or not well-formed XML; nothing here catches the
            // exception, so it reaches the caller of GetLocalDishes.
            myXmlDocument.Load(strXmlpath);
            // Only a DbName element directly under the root Configuration element is read:
            // <Configuration><DbName>abc</DbName></Configuration> gives "abc", and a missing
            // element gives string.Empty.
            XmlNode mNode = myXmlDocument.SelectSingleNode("/Configuration/DbName");
            string haveDataName = string.Empty;
            if (mNode != null)
            {
                haveDataName = mNode.InnerText;
            }


            return haveDataName;

        }

        /// <summary>
        /// 获取授权码根据外卖店铺
        /// </summary>
        /// <param name="ePoiID"></param>
        /// <returns></returns>
        public string GetApAuthToken(string ePoiID) {

            // Looks the token up in the MT shop relation table by online_branchno.
            string strSql = "select appAuthToken from selrofen_bt_branch_online_relation where online_branchno = @ePoiID";

            object obJ = _dataHelper.ExecuteQueryAsSingle(strSql, CommandType.Text, new DbParameter[] { new SqlParameter("@ePoiID", ePoiID ?? string.Empty) });

            // A null result yields "", so callers test for an empty string rather than null.
            if (obJ != null)
            {
                return obJ.ToString();
            }

            return "";
            
        }

        /// <summary>
        /// 获取所有已绑定的外卖店铺
        /// </summary>
        /// <returns></returns>
        public string GetAllBranchBind()
        {
            // Builds one string of the bound online shops for the platforms named in
            // AppSetting.BusinessTypeStr, each prefixed with its platform code and joined with
            // '*'. For example, MT shops 101 and 102 and ELM shop 9 give "MT-101*MT-102*ELM-9"; MT
            // entries come before ELM and ELM before CD. If a query throws, the exception is
            // logged and "" is returned, because the string is only built after all queries have
            // run.
            string allBindStr = "";

            List<string> onlineBranchList = new List<string>();

            DataTable dtOnlineBranch = null;

            string sqlUnion = string.Empty;


            try
            {
                // The union tags each row with its platform and adds the prefix in SQL; each block
                // below runs the whole union with one outer filter on that tag.
                sqlUnion = @"select online_branchno from (
                select 'MT-'+online_branchno as online_branchno,'mt' as BusinessTupe  From selrofen_bt_branch_online_relation
                union all
                select 'ELM-'+elm_branchno as online_branchno,'elm' as BusinessTupe   From selrofen_bt_branch_elm_relation
                union all
                select 'CD-'+online_branchno as online_branchno,'cd' as BusinessTupe   From selrofen_bt_branch_cd_relation
                )T ";


                //美团
                if(AppSetting.BusinessTypeStr.Contains("MT"))
                {
                    // string.Format receives no arguments here, so the result is the plain
                    // concatenation of the union and the filter.
                    string sqlMT = string.Format(sqlUnion + "  where BusinessTupe='mt'");
                    dtOnlineBranch = _dataHelper.ExecuteQueryAsDataTable(sqlMT,CommandType.Text);
                    
                    if (dtOnlineBranch != null)
                    {
                        foreach (DataRow drBranch in dtOnlineBranch.Rows)
                        {
                            onlineBranchList.Add(drBranch[0].ToString());
                        }
                    }

                    
                }

                //饿了么
                if (AppSetting.BusinessTypeStr.Contains("ELM"))
                {
                    string sqlElm = string.Format(sqlUnion + "  where BusinessTupe='elm'");
                    dtOnlineBranch = _dataHelper.ExecuteQueryAsDataTable(sqlElm, CommandType.Text);

                    if (dtOnlineBranch != null)
                    {
                        foreach (DataRow drBranch in dtOnlineBranch.Rows)
                        {
                            onlineBranchList.Add(drBranch[0].ToString());
                        }
                    }

                    
                }

                //口碑
                if (AppSetting.BusinessTypeStr.Contains("CD"))
                {
                    string sqlCd = string.Format(sqlUnion + "  where BusinessTupe='cd'");
                    dtOnlineBranch = _dataHelper.ExecuteQueryAsDataTable(sqlCd, CommandType.Text);

                    if (dtOnlineBranch != null)
                    {
                        foreach (DataRow drBranch in dtOnlineBranch.Rows)
                        {
                            onlineBranchList.Add(drBranch[0].ToString());
                        }
                    }

                    
                }

                foreach (string str in onlineBranchList) 
                {
                    allBindStr += str + "*";//绑定分隔符
                }

                // Removes the trailing '*' left by the loop; when no shop was found the string
                // stays "".
                if (!string.IsNullOrEmpty(allBindStr))
                {
                    allBindStr = allBindStr.Substring(0, allBindStr.LastIndexOf("*"));
                }
                
            }
            catch (Exception ex)
            {
                // Errors are logged under the "Comon" category and not rethrown.
                LogHelper.Error(ex, "Comon");
            }
            
            return allBindStr;
        }

        /// <summary>
        /// 获取所有外卖店铺编号
        /// </summary>
        /// <returns></returns>
        public string GetAllOnlineShopId()
        {
            // Returns the online numbers from the MT, ELM and bd relation tables as single-quoted,
            // comma-separated values, with no platform prefix and no filtering by BusinessTypeStr;
            // the third table is selrofen_bt_branch_bd_relation, not the cd table read by
            // GetAllBranchBind.
            string allBindStr = string.Empty;

            string LSqlText = string.Empty;

            try
            {
                LSqlText = @"select online_branchno from (
                select online_branchno as online_branchno,'mt' as BusinessTupe  From selrofen_bt_branch_online_relation
                union all
                select elm_branchno as online_branchno,'elm' as BusinessTupe   From selrofen_bt_branch_elm_relation
                union all
                select online_branchno as online_branchno,'bd' as BusinessTupe   From selrofen_bt_branch_bd_relation
                )T ";

                DataTable tabCourier = _dataHelper.ExecuteQueryAsDataTable(LSqlText, CommandType.Text);



                if (tabCourier != null)
                {
                    foreach (DataRow item in tabCourier.Rows)
                    {
                        // Each value is wrapped in single quotes and followed by a comma, so rows
                        // a1 and b2 build "'a1','b2'," before the trim below.
                        allBindStr = allBindStr + "'" + item["online_branchno"].ToString() + "'," ;//绑定分隔符
                    }
                  
                }
                // Cuts off the last comma. With no rows LastIndexOf returns -1 and Substring
                // throws; the catch logs this and "" is returned.
                allBindStr = allBindStr.Substring(0, allBindStr.LastIndexOf(','));
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex, "Comon");
            }

            return allBindStr;
        }

        /// <summary>
        /// 套餐子项查询条件参数
        /// </summary>
        private static List<DbParameter> CreateSuitParameters(string onlineDishId, string onlineDishSpec, string dishId,
            string spec, string bunesstype, string branchNo)
        {
            // Builds a fresh list on each call, because a SqlParameter can belong to only one
            // command's parameter collection at a time. The six names match the WHERE clause
            // shared by the child-item queries, and nulls become ''.
            List<DbParameter> parameters = new List<DbParameter>();
            parameters.Add(new SqlParameter("@onlineDishId", onlineDishId ?? string.Empty));
            parameters.Add(new SqlParameter("@dishId", dishId ?? string.Empty));
            parameters.Add(new SqlParameter("@spec", spec ?? string.Empty));
            parameters.Add(new SqlParameter("@bunesstype", bunesstype ?? string.Empty));
            parameters.Add(new SqlParameter("@onlineDishSpec", onlineDishSpec ?? string.Empty));
            parameters.Add(new SqlParameter("@branchNo", branchNo ?? string.Empty));
            return parameters;
        }

        /// <summary>
        /// 套餐子项保存
        /// </summary>
        /// <param name="onlineDishId"></param>
        /// <param name="onlineDishSpec"></param>
        /// <param name="dishId"></param>
        /// <param name="spec"></param>
        /// <param name="bunesstype"></param>
        /// <param name="suitDetial"></param>
        public bool SaveDishSuit(string onlineDishId, string onlineDishSpec, string dishId,
            string spec, string bunesstype, DataTable suitDetial,string branchNo,int suitNum) {

            // Replaces the child items of one set meal, identified by online dish, online spec,
            // local dish, local spec, business type and branch. An empty suitDetial changes
            // nothing and returns false, so this method cannot clear the items;
            // DeleteDishSuitDeatal removes them one at a time.
            int rowNum = 0;
            if (suitDetial.Rows.Count > 0) 
            {
                  //----先清除老数据
                string delSql = @"SELECT *FROM cyhq_u_tmp_takeaway_dishSuit WHERE onlineDishId=@onlineDishId AND RTRIM(ch_dishId)=@dishId AND RTRIM(ISNULL(spec,''))=@spec AND bunesstype=@bunesstype and onlineDishSpec=@onlineDishSpec and ch_branchNo=@branchNo";



                // Checks for existing rows first and issues the delete only when some are found;
                // the stored dish number and spec are right-trimmed before the comparison, while
                // the parameters are sent as given.
                DataTable delTab=_dataHelper.ExecuteQueryAsDataTable(delSql, CommandType.Text, CreateSuitParameters(onlineDishId, onlineDishSpec, dishId, spec, bunesstype, branchNo).ToArray());

                if (delTab.Rows.Count > 0) 
                {
                     string delSqlNew = @"delete cyhq_u_tmp_takeaway_dishSuit WHERE onlineDishId=@onlineDishId AND RTRIM(ch_dishId)=@dishId AND RTRIM(ISNULL(spec,''))=@spec AND bunesstype=@bunesstype and onlineDishSpec=@onlineDishSpec and ch_branchNo=@branchNo";
                     _dataHelper.ExecuteNonQuery(delSqlNew, CommandType.Text, CreateSuitParameters(onlineDishId, onlineDishSpec, dishId, spec, bunesstype, branchNo).ToArray());
                
                }

                //---添加新的子项

                 delSql = string.Empty;
                // The six shared parameters are added once and reused by every INSERT in the
                // batch; only the per-row values get an index suffix.
                List<DbParameter> insertParameters = CreateSuitParameters(onlineDishId, onlineDishSpec, dishId, spec, bunesstype, branchNo);
                int index = 0;
                // Each row adds one INSERT whose parameter names end in the row index, so two rows
                // produce @suitDishId0 to @suitNum0 and @suitDishId1 to @suitNum1, and the whole
                // text is sent as one batch. Rows must have dishNo, dishName, spec and num_num
                // columns, the same names GetDishSuitDetialTable returns.
                foreach (DataRow dr in suitDetial.Rows) 
                {
                 
                    delSql+=string.Format(@"INSERT INTO cyhq_u_tmp_takeaway_dishSuit(onlineDishId,ch_dishId,spec,suit_dishId,suit_dishName,suit_spec,bunesstype,dt_operdate,onlineDishSpec,ch_branchNo,num_num)VALUES(@onlineDishId,@dishId,@spec,@suitDishId{0},@suitDishName{0},@suitSpec{0},@bunesstype,GETDATE(),@onlineDishSpec,@branchNo,@suitNum{0}); ",
                        index);
                    insertParameters.Add(new SqlParameter("@suitDishId" + index, dr["dishNo"].ToString()));
                    insertParameters.Add(new SqlParameter("@suitDishName" + index, dr["dishName"].ToString()));
                    insertParameters.Add(new SqlParameter("@suitSpec" + index, dr["spec"].ToString()));
                    // The quantity is sent as a string taken from the row's value.
                    insertParameters.Add(new SqlParameter("@suitNum" + index, dr["num_num"].ToString()));
                    index++;
                
                }
                rowNum = _dataHelper.ExecuteNonQuery(delSql, CommandType.Text, insertParameters.ToArray());
            
            }

            // True only when the insert batch reported affected rows; the earlier delete does not
            // count toward the result.
            return rowNum>0;
        
        
        }


        /// <summary>
        /// 获取套餐子项数据
        /// </summary>
        /// <param name="onlineDishId"></param>
        /// <param name="onlineDishSpec"></param>
        /// <param name="dishId"></param>
        /// <param name="spec"></param>
        /// <param name="bunesstype"></param>
        /// <param name="branchNo"></param>
        public DataTable GetDishSuitDetialTable(string onlineDishId, string onlineDishSpec, string dishId,
            string spec, string bunesstype, string branchNo)
        {
            // Returns the child items under the column names SaveDishSuit reads, so the table can
            // be edited and passed back to it; a NULL num_num is returned as 1.
            string selSql = @"SELECT  suit_dishId as dishNo,suit_dishName as dishName,suit_spec as spec,isnull(num_num,1) as num_num FROM cyhq_u_tmp_takeaway_dishSuit WHERE onlineDishId=@onlineDishId AND RTRIM(ch_dishId)=@dishId AND RTRIM(ISNULL(spec,''))=@spec AND bunesstype=@bunesstype and onlineDishSpec=@onlineDishSpec and ch_branchNo=@branchNo";

            DataTable suitTab = _dataHelper.ExecuteQueryAsDataTable(selSql, CommandType.Text, CreateSuitParameters(onlineDishId, onlineDishSpec, dishId, spec, bunesstype, branchNo).ToArray());

            return suitTab;

        }


        /// <summary>
        /// 更新菜色子子项数量
        /// </summary>
        /// <param name="onlineDishId"></param>
        /// <param name="onlineDishSpec"></param>
        /// <param name="dishId"></param>
        /// <param name="spec"></param>
        /// <param name="bunesstype"></param>
        /// <param name="suit_dishId"></param>
        /// <param name="suit_spec"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public bool UpdateDishSuitDeatal(string onlineDishId, string onlineDishSpec, string dishId,
            string spec, string bunesstype, string suit_dishId, string suit_spec, string branchNo,int num)
        {
            // Targets one child item by adding suit_dishId and suit_spec to the six-key match;
            // suit_spec is compared as stored, without the RTRIM applied to the parent's dish
            // number and spec.
            string sql = @"update cyhq_u_tmp_takeaway_dishSuit set num_num=@num WHERE onlineDishId=@onlineDishId AND RTRIM(ch_dishId)=@dishId AND RTRIM(ISNULL(spec,''))=@spec AND bunesstype=@bunesstype and suit_dishId=@suitDishId and suit_spec=@suitSpec and onlineDishSpec=@onlineDishSpec and ch_branchNo=@branchNo";

            List<DbParameter> parameters = CreateSuitParameters(onlineDishId, onlineDishSpec, dishId, spec, bunesstype, branchNo);
            parameters.Add(new SqlParameter("@suitDishId", suit_dishId ?? string.Empty));
            parameters.Add(new SqlParameter("@suitSpec", suit_spec ?? string.Empty));
            parameters.Add(new SqlParameter("@num", num));

           int rowNum= _dataHelper.ExecuteNonQuery(sql, CommandType.Text, parameters.ToArray());


           // False when no row matched all eight keys.
           return rowNum > 0;
        }

        /// <summary>
        /// 删除套餐子项Deatal
        /// </summary>
        /// <param name="onlineDishId"></param>
        /// <param name="onlineDishSpec"></param>
        /// <param name="dishId"></param>
        /// <param name="spec"></param>
        /// <param name="bunesstype"></param>
        /// <param name="suit_dishId"></param>
        /// <param name="suit_spec"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public bool DeleteDishSuitDeatal(string onlineDishId, string onlineDishSpec, string dishId,
            string spec, string bunesstype, string suit_dishId, string suit_spec, string branchNo) 
        {
            // Uses the same eight-key match as UpdateDishSuitDeatal, so it removes only the child
            // item with that dish and spec under that parent.
            string sql = @"delete FROM cyhq_u_tmp_takeaway_dishSuit WHERE onlineDishId=@onlineDishId AND RTRIM(ch_dishId)=@dishId AND RTRIM(ISNULL(spec,''))=@spec AND bunesstype=@bunesstype and suit_dishId=@suitDishId and suit_spec=@suitSpec and onlineDishSpec=@onlineDishSpec and ch_branchNo=@branchNo";

            List<DbParameter> parameters = CreateSuitParameters(onlineDishId, onlineDishSpec, dishId, spec, bunesstype, branchNo);
            parameters.Add(new SqlParameter("@suitDishId", suit_dishId ?? string.Empty));
            parameters.Add(new SqlParameter("@suitSpec", suit_spec ?? string.Empty));

            int rowNum = _dataHelper.ExecuteNonQuery(sql,CommandType.Text, parameters.ToArray());


            // False when no row matched, for example when the item was already removed.
            return rowNum > 0;
        
        }

        /// <summary>
        /// 美团线上门店与线下门店的对应关系(online_branchno, appAuthToken, branchno, vch_company)
        /// </summary>
        public DataTable GetBranchRelation()
        {
            // The left join keeps online shops whose branchno has no company row; their
            // vch_company is NULL.
            string strSql = @"select r.online_branchno, r.appAuthToken, r.branchno, c.vch_company
                from selrofen_bt_branch_online_relation r
                left join selrofen_sys_company c on c.ch_branchno = r.branchno
                order by r.online_branchno";
            return _dataHelper.ExecuteQueryAsDataTable(strSql, CommandType.Text);
        }

        /// <summary>
        /// 移除美团线上门店
        /// </summary>
        public bool RemoveBranchRelation(string onlineBranchNo)
        {
            // Deletes only the shop row; dish bindings for that shop in
            // selrofen_bt_dish_online_relation are left in place.
            string strSql = "delete from selrofen_bt_branch_online_relation where online_branchno = @online_branchno";
            return _dataHelper.ExecuteNonQuery(strSql, CommandType.Text, new SqlParameter("@online_branchno", onlineBranchNo ?? string.Empty)) > 0;
        }

        /// <summary>
        /// 已绑定的美团菜品(online_dishEcode, online_spec, dishno, dishspec, vch_dishname);branchNo为空时取全部门店
        /// </summary>
        public DataTable GetDishRelation(string branchNo)
        {
            // A null or empty branchNo makes the first condition true and returns every binding,
            // including those whose shop has no relation row; otherwise only bindings whose shop
            // maps to that branch are returned.
            string strSql = @"select d.online_branchno, d.online_dishEcode, d.online_spec, d.dishno, d.dishspec, d.vch_dishname
                from selrofen_bt_dish_online_relation d
                left join selrofen_bt_branch_online_relation r on r.online_branchno = d.online_branchno
                where @branchno = '' or r.branchno = @branchno";
            return _dataHelper.ExecuteQueryAsDataTable(strSql, CommandType.Text, new SqlParameter("@branchno", branchNo ?? string.Empty));
        }

        /// <summary>
        /// 保存美团线上门店的菜品绑定:先清除该门店的绑定,再写入已选线下菜品的行
        /// </summary>
        public bool SaveDishRelation(List<MT_DishSpecModel> list, string onlineBranchNo)
        {
            // Statements are collected as SQL text mapped to parameters and handed to the helper
            // in one call; the delete is added first so the shop's old bindings are cleared before
            // the inserts.
            var cmdDic = new Dictionary<string, DbParameter[]>();
            cmdDic.Add("delete from selrofen_bt_dish_online_relation where online_branchno = @online_branchno",
                new DbParameter[] { new SqlParameter("@online_branchno", onlineBranchNo ?? string.Empty) });
            int i = 0;
            // Items without a local dishno are skipped, so an unbound online dish has no row after
            // saving, and an empty list still clears the shop's bindings.
            foreach (var item in list.Where(x => !string.IsNullOrEmpty(x.dishno)))
            {
                // Each statement is a dictionary key, so a row number keeps the keys apart.
                cmdDic.Add(string.Format(@"insert into selrofen_bt_dish_online_relation(online_branchno, online_dishEcode, online_spec, dishno, dishspec, vch_dishname)
                    values(@online_branchno, @online_dishEcode, @online_spec, @dishno, @dishspec, @vch_dishname) /*{0}*/", i++),
                    new DbParameter[]
                    {
                        new SqlParameter("@online_branchno", onlineBranchNo ?? string.Empty),
                        new SqlParameter("@online_dishEcode", item.eDishCode ?? string.Empty),
                        new SqlParameter("@online_spec", item.spec ?? string.Empty),
                        new SqlParameter("@dishno", item.dishno),
                        new SqlParameter("@dishspec", item.dishspec ?? string.Empty),
                        new SqlParameter("@vch_dishname", item.dishname ?? string.Empty)
                    });
            }
            return _dataHelper.ExecuteNonQuery(cmdDic);
        }

        /// <summary>
        /// 线下门店与饿了么餐厅的对应关系(ch_branchno, vch_company, elm_branchno, ordermode, elm_ordermode):每个门店一行,未绑定的elm_branchno为空
        /// </summary>
        public DataTable GetELMBranchRelation()
        {
            // Driven from the company table, so every local branch appears once for each relation
            // row it has, and an unbound branch gets '' instead of NULL in the three relation
            // columns.
            string strSql = @"select c.ch_branchno, c.vch_company, isnull(r.elm_branchno, '') as elm_branchno,
                isnull(r.ordermode, '') as ordermode, isnull(r.elm_ordermode, '') as elm_ordermode
                from selrofen_sys_company c
                left join selrofen_bt_branch_elm_relation r on r.branchno = c.ch_branchno
                order by c.ch_branchno";
            return _dataHelper.ExecuteQueryAsDataTable(strSql, CommandType.Text);
        }

        /// <summary>
        /// 保存饿了么餐厅绑定:先清除全部绑定,再写入填了餐厅编号的门店
        /// </summary>
        public bool SaveELMBranchRelation(DataTable dt)
        {
            // Clears the whole ELM branch table, not just the branches in dt, so dt must hold
            // every binding that should remain; it has the shape returned by GetELMBranchRelation.
            var cmdDic = new Dictionary<string, DbParameter[]>();
            cmdDic.Add("delete from selrofen_bt_branch_elm_relation", new DbParameter[0]);
            int i = 0;
            foreach (DataRow item in dt.Rows)
            {
                // Rows whose elm_branchno is empty or whitespace are skipped, so blanking that
                // cell unbinds the branch on save.
                if (string.IsNullOrWhiteSpace(item["elm_branchno"].ToString()))
                    continue;
                // Branch and restaurant numbers are trimmed before saving, while the two
                // order-mode values are stored as given; the numbered SQL comment keeps each
                // dictionary key distinct.
                cmdDic.Add(string.Format(@"insert into selrofen_bt_branch_elm_relation(branchno, elm_branchno, ordermode, elm_ordermode)
                    values(@branchno, @elm_branchno, @ordermode, @elm_ordermode) /*{0}*/", i++),
                    new DbParameter[]
                    {
                        new SqlParameter("@branchno", item["ch_branchno"].ToString().Trim()),
                        new SqlParameter("@elm_branchno", item["elm_branchno"].ToString().Trim()),
                        new SqlParameter("@ordermode", item["ordermode"].ToString()),
                        new SqlParameter("@elm_ordermode", item["elm_ordermode"].ToString())
                    });
            }
            return _dataHelper.ExecuteNonQuery(cmdDic);
        }

        /// <summary>
        /// 移除门店的饿了么餐厅绑定
        /// </summary>
        public bool RemoveELMBranchRelation(string branchNo)
        {
            // Removes every ELM row for the local branch; ELM dish bindings are not touched.
            string strSql = "delete from selrofen_bt_branch_elm_relation where branchno = @branchno";
            return _dataHelper.ExecuteNonQuery(strSql, CommandType.Text, new SqlParameter("@branchno", branchNo ?? string.Empty)) > 0;
        }

        /// <summary>
        /// 门店是否已保存饿了么餐厅绑定
        /// </summary>
        public bool CheckELMBranchRelation(string branchNo)
        {
            // Rows with an empty elm_branchno do not count, and a NULL elm_branchno fails the <>
            // test as well.
            string strSql = "select count(1) from selrofen_bt_branch_elm_relation where branchno = @branchno and elm_branchno <> ''";
            var count = _dataHelper.ExecuteQueryAsSingle(strSql, CommandType.Text, new SqlParameter("@branchno", branchNo ?? string.Empty));
            // A null result is treated as not bound.
            return count != null && Convert.ToInt32(count) > 0;
        }

        /// <summary>
        /// 记录饿了么餐厅的接单模式
        /// </summary>
        public bool ChangeELMOrderMode(string elmBranchNo, int orderMode)
        {
            // Keyed by the ELM restaurant number rather than the local branch, and every row with
            // that number is updated; the mode is stored as its decimal text, so 2 becomes "2".
            string strSql = "update selrofen_bt_branch_elm_relation set elm_ordermode = @elm_ordermode where elm_branchno = @elm_branchno";
            return _dataHelper.ExecuteNonQuery(strSql, CommandType.Text, new SqlParameter("@elm_ordermode", orderMode.ToString()),
                new SqlParameter("@elm_branchno", elmBranchNo ?? string.Empty)) > 0;
        }

        /// <summary>
        /// 已绑定的饿了么菜品(elm_branchno, elm_dishid, elm_dishname, elm_spec, dishno, dishspec, vch_dishname);elmBranchNo为空时取全部餐厅
        /// </summary>
        public DataTable GetELMDishRelation(string elmBranchNo)
        {
            // A null or empty elmBranchNo returns the bindings of every restaurant.
            string strSql = @"select elm_branchno, elm_dishid, elm_dishname, elm_spec, dishno, dishspec, vch_dishname
                from selrofen_bt_dish_elm_relation
                where @elm_branchno = '' or elm_branchno = @elm_branchno";
            return _dataHelper.ExecuteQueryAsDataTable(strSql, CommandType.Text, new SqlParameter("@elm_branchno", elmBranchNo ?? string.Empty));
        }

        /// <summary>
        /// 保存饿了么餐厅的菜品绑定(id, name, spec, tp_id, tp_spec, tp_dishname):先清除该餐厅的绑定,再写入已选线下菜品的行
        /// </summary>
        public bool SaveELMDishRelation(DataTable relations, string elmBranchNo)
        {
            // Expects relations to carry id, name, spec, tp_id, tp_spec and tp_dishname columns:
            // the first three describe the ELM dish and the tp_ columns the local dish. The delete
            // clears only this restaurant's bindings.
            var cmdDic = new Dictionary<string, DbParameter[]>();
            cmdDic.Add("delete from selrofen_bt_dish_elm_relation where elm_branchno = @elm_branchno",
                new DbParameter[] { new SqlParameter("@elm_branchno", elmBranchNo ?? string.Empty) });
            int i = 0;
            foreach (DataRow item in relations.Rows)
            {
                // Rows with no local dish number in tp_id are skipped, leaving that ELM dish
                // unbound.
                if (string.IsNullOrEmpty(item["tp_id"].ToString()))
                    continue;
                cmdDic.Add(string.Format(@"insert into selrofen_bt_dish_elm_relation(elm_branchno, elm_dishid, elm_dishname, elm_spec, dishno, dishspec, vch_dishname)
                    values(@elm_branchno, @elm_dishid, @elm_dishname, @elm_spec, @dishno, @dishspec, @vch_dishname) /*{0}*/", i++),
                    new DbParameter[]
                    {
                        new SqlParameter("@elm_branchno", elmBranchNo ?? string.Empty),
                        new SqlParameter("@elm_dishid", item["id"].ToString()),
                        new SqlParameter("@elm_dishname", item["name"].ToString()),
                        new SqlParameter("@elm_spec", item["spec"].ToString()),
                        new SqlParameter("@dishno", item["tp_id"].ToString()),
                        new SqlParameter("@dishspec", item["tp_spec"].ToString()),
                        new SqlParameter("@vch_dishname", item["tp_dishname"].ToString())
                    });
            }
            return _dataHelper.ExecuteNonQuery(cmdDic);
        }

        /// <summary>
        /// 移除饿了么餐厅的一个菜品绑定
        /// </summary>
        public bool RemoveELMDishRelation(string elmDishId, string elmBranchNo)
        {
            // Both the dish id and the restaurant number must match, so the same ELM dish id under
            // another restaurant is left alone.
            string strSql = "delete from selrofen_bt_dish_elm_relation where elm_dishid = @elm_dishid and elm_branchno = @elm_branchno";
            return _dataHelper.ExecuteNonQuery(strSql, CommandType.Text, new SqlParameter("@elm_dishid", elmDishId ?? string.Empty),
                new SqlParameter("@elm_branchno", elmBranchNo ?? string.Empty)) > 0;
        }
    }
}
