/*
 * Imports spreadsheet master data (branches, suppliers, customers, item classes, brands, items,
 * members, deposits) into SQL Server tables. Import first runs Prepare to register column
 * defaults. Then, for each type name and file, it reads the sheet through a caption-to-column
 * mapping, optionally deletes old rows, and adds helper columns and values in memory. Each table
 * is bulk-loaded into a per-type temp table, from which the pr_import_transferdata procedure moves
 * the rows into the real table. Each upload carries one oper_date timestamp, which later queries
 * use as the batch key to count clean rows, list flagged rows and rebuild member points and
 * balances. RepairDataRelationship runs last to fill seed rows and default values across the
 * database, and progress goes out as text through the callback given to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Schema;
using MsSqlHelper = EVMETOR.Food.Branch.Core.Data.MsSqlHelper;

namespace EVMETOR.DataImport.Utils
{
    /// <summary>
    /// Holds one MsSqlHelper and the UI callback for its whole life; every method here shares that
    /// helper, its command timeout and the schema list it loads.
    /// </summary>
    public class DataImporter : IDisposable
    {
        /// <summary>
        /// Name of the text column that PatchDefaultData adds to each imported DataTable and
        /// CreateTempTable adds to each temp table. Per-row problems are written here, and the
        /// success count in WriteData and the error listings treat rows where it is empty as good.
        /// </summary>
        public const string ERROR_MSG_COLUMN_NAME = "ErrorMsg";

        /// <summary>
        /// Width of every non-key varchar column in a temp table, and the declared size of the text
        /// parameters passed to pr_import_transferdata.
        /// </summary>
        public const int MAX_TEXT_LENGTH = 1000;

        /// <summary>
        /// Schema type names that Validation treats as numeric: it lower-cases a column's
        /// CSharpType and, on a match, clears or flags cells that do not pass the decimal check.
        /// </summary>
        string[] numberTypes = new string[] { "int", "decimal", "smallint", "real", "float", "numeric", "tinyint", "bigint", "money" };

        string[] dateTypes = new string[] { "datetime", "date", "time", "real", "datetime2", "smalldatetime" };

        string[] stringTypes = new string[] { "char", "varchar", "nchar", "nvarchar" };

        MsSqlHelper _dbHelper = null;

        /// <summary>
        /// Progress sink, called without a null check from most methods, so the constructor
        /// argument must not be null.
        /// </summary>
        Action<string> _refreshUI = null;

        public DataImporter(Action<string> refreshUI)
        {
            _refreshUI = refreshUI;
            var c = Singleton<Config>.Instance;
            _dbHelper = new MsSqlHelper(c.DbConnectionString);
            // A ten-minute timeout; Prepare, RepairDataRelationship and CheckTempTable pass this
            // value on, while the other batches here pass their own 60-second timeout.
            _dbHelper.CommandTimeout = 600;
        }

        /// <summary>
        /// Returns false when Prepare fails, before any file is touched; otherwise it returns
        /// RepairDataRelationship's result, so true does not mean every file was imported. files
        /// maps a type name known to GetColumnMapping to a spreadsheet path, and a failure in one
        /// entry skips only that entry.
        /// </summary>
        public bool Import(bool delete, IDictionary<string, string> files)
        {
            var watch = new Stopwatch();
        
            // One reader serves all files; after a failed ReadData its ErrorMessages explain why.
            var excelReader = new ExcelHelper();
            if (!Prepare())
                return false; 


            foreach (var item in files)
            {
                string typeName = item.Key;
                string fileName = item.Value;
                try
                {
                    // A missing file is reported and skipped without stopping the other types.
                    if (!File.Exists(fileName))
                    {
                        _refreshUI(string.Format("导入的文件：{0}不存在，将跳过 {1} 继续导入其它数据。", fileName, typeName));
                        continue;
                    }
                    // Key is the real table name and Value the caption-to-column list; an unknown
                    // type name throws here and lands in the catch below, skipping only this
                    // entry.
                    var columnMapping = GetColumnMapping(typeName);


                
                    _refreshUI(string.Format("开始导入：{0}", typeName));
                    // Restarted per type so the reported time covers reading, deleting, patching
                    // and writing of this one file.
                    watch.Restart();
                    // 读取文件数据
                    _refreshUI(string.Format("读取文件：{0}", typeName));
                    var data = excelReader.ReadData(fileName, columnMapping.Value);
                    // A null table means the read failed; the reader's messages are joined with
                    // commas for the report, or left empty when it gave none.
                    if (data == null)
                    {
                        var errorMsg = excelReader.ErrorMessages.Count > 0 ? excelReader.ErrorMessages.Aggregate((s1, s2) =>
             {
                 return s1 + "," + s2;
             }) : "";
                        _refreshUI(string.Format("{0} 读取失败：[{1}], 将继续导入其它数据。", typeName, errorMsg));
                        continue;
                    }
                    _refreshUI(string.Format("{0}：读取完成", typeName));

                    if (delete) // 需要先清空表中数据
                    {
                        // 清除历史数据
                        var result = this.Delete(columnMapping.Key, typeName);
                        // When clearing fails, the file is not loaded, so new rows never mix with
                        // rows that were meant to be removed.
                        if (!result)
                        {
                            continue;
                        }
                    }

                    // Must run before PatchDefaultData: once oper_date with its default exists, no
                    // row would be entirely empty and nothing would be removed.
                    this.RemoveEmptyRow(data);

                    // Set before patching and writing, because WriteData reads it as the real
                    // target table before switching it to the temp table name.
                    data.TableName = columnMapping.Key;
                    this.PatchDefaultData(typeName, data);


                    // Item1 is false when the transfer procedure reported an error, which is
                    // already shown; Item2 is the batch's row count and Item3 the rows without an
                    // error message.
                    var ret = this.WriteData(typeName, data);
                    if (!ret.Item1)
                    {
                        continue;
                    }
                    watch.Stop();
                    var total = ret.Item2;
                    var success = ret.Item3;

                    // Failures are derived: with 120 rows uploaded and 115 clean ones, the message
                    // reports 115 succeeded and 5 failed.
                    _refreshUI(string.Format("{0} 导入完成。成功：{1}条，失败：{2}条。耗时：{3}毫秒。",
                        typeName, success.ToString(), (total - success).ToString(), watch.ElapsedMilliseconds.ToString()));
                }
                catch (Exception ex)
                {
                    // Any exception for one type is logged and reported, then the loop goes on to
                    // the next file. This includes unknown type names and failed web requests
                    // during member patching.
                    Logger.Error(ex, "");
                    _refreshUI(string.Format("{0} 导入失败：{1} 将继续导入其它数据。", typeName, ex.ToString()));
                }
            }

            return RepairDataRelationship();
        }


        /// <summary>
        /// Maps a type name to its target table and the list pairing spreadsheet captions with
        /// table columns; GetAbnormalData uses the same list in reverse to rename columns back to
        /// captions. 供应商数据 and 客户数据 share t_bd_supcust_info and are later told apart by
        /// supcust_flag, while 寄存数据, 项目储值 and 会员项目 share the luggage table and an identical
        /// mapping.
        /// </summary>
        private KeyValuePair<string, List<ExcelColumnMapping>> GetColumnMapping(string typeName)
        {
            switch (typeName)
            {
                case "机构仓库数据":
                    return new KeyValuePair<string, List<ExcelColumnMapping>>("t_bd_branch_Info",
                         new List<ExcelColumnMapping>
                   {
                       new ExcelColumnMapping { Caption = "分店编码", ColumnName = "branch_no" },
                           new ExcelColumnMapping { Caption = "分店名称",  ColumnName = "branch_name" },
                           new ExcelColumnMapping { Caption = "联系人",  ColumnName = "branch_man" },
                           new ExcelColumnMapping { Caption = "分店(仓库)属性", ColumnName = "trade_type"  },
                           new ExcelColumnMapping { Caption = "显示标志", ColumnName = "display_flag"  },
                           new ExcelColumnMapping { Caption = "配送价", ColumnName = "price_option"  },
                           new ExcelColumnMapping { Caption = "地址", ColumnName = "address"  },
                           new ExcelColumnMapping { Caption = "邮编", ColumnName = "zip"  },
                           new ExcelColumnMapping { Caption = "电子邮件地址", ColumnName = "branch_email"  },
                           new ExcelColumnMapping { Caption = "电话", ColumnName = "branch_tel"  },
                           new ExcelColumnMapping { Caption = "传真", ColumnName = "branch_fax"  }
                   });

                case "供应商数据":
                    return new KeyValuePair<string, List<ExcelColumnMapping>>("t_bd_supcust_info",
                       new List<ExcelColumnMapping>
                   {
                       new ExcelColumnMapping { Caption = "供应商编码", ColumnName = "supcust_no" },
                           new ExcelColumnMapping { Caption = "供应商名称",  ColumnName = "sup_name" },
                           new ExcelColumnMapping { Caption = "所属区域编码",  ColumnName = "supcust_clsno" },
                           new ExcelColumnMapping { Caption = "联系人",  ColumnName = "sup_man" },
                           new ExcelColumnMapping { Caption = "联系电话", ColumnName = "sup_tel"  },
                           new ExcelColumnMapping { Caption = "传真", ColumnName = "sup_fax"  },
                           new ExcelColumnMapping { Caption = "手机号码", ColumnName = "mobile"  },
                           new ExcelColumnMapping { Caption = "邮编", ColumnName = "zip"  },
                           new ExcelColumnMapping { Caption = "地址", ColumnName = "sup_addr"  },
                           new ExcelColumnMapping { Caption = "开户行", ColumnName = "sup_acct_back"  },
                           new ExcelColumnMapping { Caption = "账号", ColumnName = "sup_acct_no"  },
                           new ExcelColumnMapping { Caption = "税务登记证号", ColumnName = "sup_tax_no"  },
                           new ExcelColumnMapping { Caption = "营业执照号", ColumnName = "shopcard"  },
                           new ExcelColumnMapping { Caption = "经营方式", ColumnName = "sale_way"  }
                   });
                // Class codes are hierarchical in two-character steps; PatchDefaultData derives
                // cls_parent from item_clsno.
                case "商品类别数据":
                    return new KeyValuePair<string, List<ExcelColumnMapping>>("t_bd_item_cls",
                       new List<ExcelColumnMapping>
                   {
                       new ExcelColumnMapping { Caption = "类别编号", ColumnName = "item_clsno" },
                           new ExcelColumnMapping { Caption = "类别名称",  ColumnName = "item_clsname" }
                   });
                case "品牌信息数据":
                    return new KeyValuePair<string, List<ExcelColumnMapping>>("t_bd_item_brand",
                       new List<ExcelColumnMapping>
                   {
                       new ExcelColumnMapping { Caption = "品牌编码", ColumnName = "item_brand" },
                           new ExcelColumnMapping { Caption = "品牌名称",  ColumnName = "item_brandname" }
                   });
                // Same columns as suppliers minus sale_way; PatchDefaultData adds supcust_flag C
                // so Delete and RepairDataRelationship can address customers alone.
                case "客户数据":
                    return new KeyValuePair<string, List<ExcelColumnMapping>>("t_bd_supcust_info",
                       new List<ExcelColumnMapping>
                   {
                       new ExcelColumnMapping { Caption = "客户编码", ColumnName = "supcust_no" },
                           new ExcelColumnMapping { Caption = "客户名称",  ColumnName = "sup_name" },
                           new ExcelColumnMapping { Caption = "所属区域编码",  ColumnName = "supcust_clsno" },
                           new ExcelColumnMapping { Caption = "联系人",  ColumnName = "sup_man" },
                           new ExcelColumnMapping { Caption = "联系电话", ColumnName = "sup_tel"  },
                           new ExcelColumnMapping { Caption = "传真", ColumnName = "sup_fax"  },
                           new ExcelColumnMapping { Caption = "手机号码", ColumnName = "mobile"  },
                           new ExcelColumnMapping { Caption = "邮编", ColumnName = "zip"  },
                           new ExcelColumnMapping { Caption = "地址", ColumnName = "sup_addr"  },
                           new ExcelColumnMapping { Caption = "开户行", ColumnName = "sup_acct_back"  },
                           new ExcelColumnMapping { Caption = "账号", ColumnName = "sup_acct_no"  },
                           new ExcelColumnMapping { Caption = "税务登记证号", ColumnName = "sup_tax_no"  },
                           new ExcelColumnMapping { Caption = "营业执照号", ColumnName = "shopcard"  }
                   });
                case "商品数据":
                    return new KeyValuePair<string, List<ExcelColumnMapping>>("t_bd_item_info",
                       new List<ExcelColumnMapping>
                   {
                       new ExcelColumnMapping { Caption = "货号", ColumnName = "item_no" },
                           new ExcelColumnMapping { Caption = "自编码",  ColumnName = "item_subno" },
                           new ExcelColumnMapping { Caption = "名称",  ColumnName = "item_name" },
                           new ExcelColumnMapping { Caption = "类别编码",  ColumnName = "item_clsno" },
                           new ExcelColumnMapping { Caption = "商品类型",  ColumnName = "combine_sta" },
                           new ExcelColumnMapping { Caption = "主供应商编码", ColumnName = "main_supcust"  },
                           new ExcelColumnMapping { Caption = "品牌编码", ColumnName = "item_brand"  },
                           new ExcelColumnMapping { Caption = "进价", ColumnName = "price"  },
                           new ExcelColumnMapping { Caption = "零售价", ColumnName = "sale_price"  },
                           new ExcelColumnMapping { Caption = "批发价", ColumnName = "base_price"  },
                           new ExcelColumnMapping { Caption = "会员价", ColumnName = "vip_price"  },
                           new ExcelColumnMapping { Caption = "配送价", ColumnName = "scheme_price"  },
                           new ExcelColumnMapping { Caption = "计价方式", ColumnName = "measure_flag"  },
                           new ExcelColumnMapping { Caption = "规格", ColumnName = "item_size"  },
                           new ExcelColumnMapping { Caption = "单位", ColumnName = "unit_no"  },
                           new ExcelColumnMapping { Caption = "进货规格", ColumnName = "purchase_spec"  },
                           new ExcelColumnMapping { Caption = "产地", ColumnName = "product_area"  },
                           new ExcelColumnMapping { Caption = "联营扣率", ColumnName = "sup_rate"  },
                           new ExcelColumnMapping { Caption = "营业员提成项", ColumnName = "dpfm_type"  }
                   });
                // ralvibex_num and now_ralvibex_num feed the point records written in
                // temp_t_rm_vip_info, and residual_amt is replaced by an encrypted string in
                // PatchDefaultData.
                case "会员数据":
                    return new KeyValuePair<string, List<ExcelColumnMapping>>("t_rm_vip_info",
                       new List<ExcelColumnMapping>
                   {
                           new ExcelColumnMapping { Caption = "会员类别编码", ColumnName = "card_type" },
					       new ExcelColumnMapping { Caption = "会员卡号", ColumnName = "card_no" },
						   new ExcelColumnMapping { Caption = "卡面卡号", ColumnName = "card_id" },
                            new ExcelColumnMapping { Caption = "剩余积分",  ColumnName = "now_ralvibex_num" },
						   new ExcelColumnMapping { Caption = "储值余额",  ColumnName = "residual_amt" },
						   new ExcelColumnMapping { Caption = "客户姓名",  ColumnName = "vip_name" },
                           new ExcelColumnMapping { Caption = "性别", ColumnName = "vip_sex"  },
						   new ExcelColumnMapping { Caption = "手机号码", ColumnName = "mobile"  },
						   new ExcelColumnMapping { Caption = "身份证号", ColumnName = "social_id"  },
						   new ExcelColumnMapping { Caption = "生日", ColumnName = "birthday"  },
						   new ExcelColumnMapping { Caption = "地址", ColumnName = "vip_add"  },
						   new ExcelColumnMapping { Caption = "累计积分", ColumnName = "ralvibex_num"  },
                           new ExcelColumnMapping { Caption = "会员结束有效期", ColumnName = "vip_end_date"  },
                           new ExcelColumnMapping { Caption = "储值结束有效期", ColumnName = "sav_end_date"  },
						   new ExcelColumnMapping { Caption = "发卡门店编码", ColumnName = "branch_no"  }
                   });
                case "寄存数据":
                    return new KeyValuePair<string, List<ExcelColumnMapping>>("t_rm_tend_luggage_info",
                       new List<ExcelColumnMapping>
                   {
                       new ExcelColumnMapping { Caption = "会员ID", ColumnName = "card_no" },
                           new ExcelColumnMapping { Caption = "会员名称",  ColumnName = "cust_name" },
                           new ExcelColumnMapping { Caption = "手机号码",  ColumnName = "cust_tel" },
                           new ExcelColumnMapping { Caption = "寄存仓库编号", ColumnName = "branch_no"  },
                           new ExcelColumnMapping { Caption = "商品编号",  ColumnName = "item_no" },
                           new ExcelColumnMapping { Caption = "寄存数量",  ColumnName = "limit_qty" },
                           new ExcelColumnMapping { Caption = "价格",  ColumnName = "sale_price" }
                   });

                // Shares table and mapping with 寄存数据; Delete and GetTempTableName match only the
                // names they list, so this name takes their default paths.
                case "项目储值":
                    return new KeyValuePair<string, List<ExcelColumnMapping>>("t_rm_tend_luggage_info",
                       new List<ExcelColumnMapping>
                   {
                       new ExcelColumnMapping { Caption = "会员ID", ColumnName = "card_no" },
                           new ExcelColumnMapping { Caption = "会员名称",  ColumnName = "cust_name" },
                           new ExcelColumnMapping { Caption = "手机号码",  ColumnName = "cust_tel" },
                           new ExcelColumnMapping { Caption = "寄存仓库编号", ColumnName = "branch_no"  },
                           new ExcelColumnMapping { Caption = "商品编号",  ColumnName = "item_no" },
                           new ExcelColumnMapping { Caption = "寄存数量",  ColumnName = "limit_qty" },
                           new ExcelColumnMapping { Caption = "价格",  ColumnName = "sale_price" }
                   });

                case "会员项目":
                    return new KeyValuePair<string, List<ExcelColumnMapping>>("t_rm_tend_luggage_info",
                       new List<ExcelColumnMapping>
                   {
                       new ExcelColumnMapping { Caption = "会员ID", ColumnName = "card_no" },
                           new ExcelColumnMapping { Caption = "会员名称",  ColumnName = "cust_name" },
                           new ExcelColumnMapping { Caption = "手机号码",  ColumnName = "cust_tel" },
                           new ExcelColumnMapping { Caption = "寄存仓库编号", ColumnName = "branch_no"  },
                           new ExcelColumnMapping { Caption = "商品编号",  ColumnName = "item_no" },
                           new ExcelColumnMapping { Caption = "寄存数量",  ColumnName = "limit_qty" },
                           new ExcelColumnMapping { Caption = "价格",  ColumnName = "sale_price" }
                   });
                // Import catches this per entry; GetAbnormalData lets it propagate to its caller.
                default:
                    throw new ArgumentException(string.Format("typeName:导入数据类型不支持:{0}", typeName));
            }
        }

        /// <summary>
        /// 按导入的数据类型清除历史数据
        /// </summary>
        /// <param name="tableName"></param>
        private bool Delete(string tableName, string typeName)
        {
            try
            {
                Dictionary<string, DbParameter[]> dict = new Dictionary<string, DbParameter[]>();
                _refreshUI(String.Format("开始清除：{0}", typeName));
                switch (typeName)
                {
                    case "机构仓库数据":
                        dict.Add("DELETE FROM dbo.t_bd_branch_info WHERE branch_no NOT IN('0000','000001')", null);
                        break;
                    case "商品类别数据":
                        dict.Add("DELETE FROM [t_bd_item_cls] WHERE item_clsno NOT IN('LB')", null);
                        break;
                    case "品牌信息数据":
                        dict.Add("DELETE FROM [t_bd_item_brand] WHERE [item_brand] NOT IN('PP')", null);
                        break;
                    case "供应商数据":
                        // Only supplier rows (flag S) are cleared, so a supplier import leaves
                        // customers in the shared table, and the customer case below does the
                        // reverse.
                        dict.Add("DELETE FROM [t_bd_supcust_info] WHERE [supcust_no] NOT IN('0') AND [supcust_flag] = 'S'", null);
                        break;
                    case "客户数据":
                        dict.Add("DELETE FROM [t_bd_supcust_info] WHERE [supcust_flag] = 'C'", null);
                        break;
                    case "商品数据":
                        dict.Add("DELETE FROM [t_bd_item_info]", null);
                        break;
                    case "会员数据":
                        // Member import also empties t_rm_vip_acclist, since temp_t_rm_vip_info
                        // writes new point records for each imported card.
                        dict.Add("DELETE FROM [t_rm_vip_info]", null);
                        dict.Add("DELETE FROM t_rm_vip_acclist", null);
                        break;
                    case "寄存数据":
                        dict.Add("DELETE FROM [t_rm_tend_luggage_info]", null);
                        break;
                }
                // All statements for the type go to the helper in one call with a 60-second
                // timeout.
                _dbHelper.ExecuteNonQuery(dict, 60);
                _refreshUI(String.Format("{0}：清除完成", typeName));

                return true;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "");
                _refreshUI(String.Format("{0}：清除失败，将跳过并继续导入其它数据", typeName));
                return false;
            }
        }

        /// <summary>
        /// 默认数据补丁
        /// </summary>
        /// <param name="typeName">上传的报表类型</param>
        /// <param name="data"></param>
        private void PatchDefaultData(string typeName, DataTable data)
        {
            var cols = data.Columns;
            cols.AddRange(new DataColumn[]
            {
                new DataColumn("oper_date", typeof(DateTime)){ AllowDBNull = false, DefaultValue = DateTime.Now},
                new DataColumn("UUID",typeof(Guid)){AllowDBNull = true},
                new DataColumn(ERROR_MSG_COLUMN_NAME, typeof(string)){ AllowDBNull = true},
            });

            switch (typeName)
            {
                case "机构仓库数据":
                    // t_bd_branch_info
                    data.Columns.AddRange(new DataColumn[] { new DataColumn("property", typeof(string)) });

                    data.Columns.AddRange(new DataColumn[] { new DataColumn("price_ratio", typeof(decimal)) });

                    foreach (DataRow row in data.Rows)
                    {
                        row["property"] = 0; // default 

                        row["price_ratio"] = 0; // default
                    }
                    break;
                case "商品类别数据":
                    // 上级编码的处理
                    cols.AddRange(new DataColumn[]
                    {
                       new DataColumn("cls_parent", typeof(string)){ AllowDBNull = true }
                    });

                    foreach (DataRow r in data.Rows)
                    {
                        // The parent is the code without its last two characters: 010203 gives
                        // 0102, which must itself be in this import, or the row gets an error
                        // message. Codes of two characters or fewer get no parent.
                        if (r["item_clsno"].ToString().Length > 2)
                        {
                            var parentNo = r["item_clsno"].ToString().Substring(0, r["item_clsno"].ToString().Length - 2);
                            if (data.Rows.OfType<DataRow>().Any(d => d["item_clsno"].ToString().Equals(parentNo)))
                            {
                                r["cls_parent"] = parentNo;
                            }
                            else
                            {
                                r[ERROR_MSG_COLUMN_NAME] = "异常数据：对应的上级编码不存在。";
                            }
                        }
                    }
                    break;
                case "品牌信息数据":
                    // 上级编码的处理
                    if (!data.Columns.Contains("brand_parent"))
                    {
                        data.Columns.Add("brand_parent");
                    }

                    // Brand codes are trimmed first so the length check and parent lookup see the
                    // stored value; codes over 12 characters are flagged, and the parent rule
                    // matches the one for classes.
                    foreach (DataRow r in data.Rows)
                    {
                        r["item_brand"] = r["item_brand"].ToString().Trim();
                        if (r["item_brand"].ToString().Length > 12)
                        {
                            r[ERROR_MSG_COLUMN_NAME] = "异常数据：品牌编码不能大于12位。";
                        }
                        if (r["item_brand"].ToString().Length > 2)
                        {
                            var parentNo = r["item_brand"].ToString().Substring(0, r["item_brand"].ToString().Length - 2);
                            if (data.Rows.OfType<DataRow>().Any(d => d["item_brand"].ToString().Equals(parentNo)))
                            {
                                r["brand_parent"] = parentNo;
                            }
                            else
                            {
                                r[ERROR_MSG_COLUMN_NAME] = "异常数据：对应的上级编码不存在。";
                            }
                        }
                    }
                    break;
                case "供应商数据":
                    cols.AddRange(new DataColumn[]
                    {
                        new DataColumn("supcust_flag", typeof(string)){AllowDBNull = false, DefaultValue = "S"} ,
                        new DataColumn("oper_id", typeof(string)){AllowDBNull = false, DefaultValue = "1001"} // 操作员
                    });
                    foreach (DataRow r in data.Rows)
                    {
                        var s = r["sale_way"].ToString();
                        if (!string.IsNullOrEmpty(s))
                        {
                            // Text for the way of business becomes a one-letter code; any other
                            // non-empty text becomes E, and an empty cell stays empty.
                            // RepairDataRelationship later copies this code into item_sup_flag of
                            // the items whose main supplier this is.
                            switch (s)
                            {
                                case "购销":
                                    r["sale_way"] = "A";
                                    break;
                                case "代销":
                                    r["sale_way"] = "B";
                                    break;
                                case "联营":
                                    r["sale_way"] = "C";
                                    break;
                                case "租赁":
                                    r["sale_way"] = "D";
                                    break;
                                case "扣率代销":
                                    r["sale_way"] = "F";
                                    break;

                                default:
                                    r["sale_way"] = "E";
                                    break;
                            }
                        }
                    }
                    break;
                case "客户数据":
                    // other1, supcust_flag and oper_id reach every row through their column
                    // defaults, so no per-row loop is needed.
                    cols.AddRange(new DataColumn[]
                    {
                        new DataColumn("other1", typeof(string)){AllowDBNull = false, DefaultValue = "0000"} , // 操作员（保存当前orgid）
                        new DataColumn("supcust_flag", typeof(string)){AllowDBNull = false, DefaultValue = "C"} ,
                        new DataColumn("oper_id", typeof(string)){AllowDBNull = false, DefaultValue = "1001"} // 操作员
                    });
                    break;
                case "商品数据":
                    // item_subname
                    cols.AddRange(new DataColumn[] { new DataColumn("item_subname", typeof(string)) });
                    // item_subname is the first 10 characters of item_name, so a 12-character name
                    // keeps only 10. dpfm_type text 按金额 becomes 1 and 按比例 becomes 0, an empty
                    // value becomes 1, and any other text is kept as read.
                    foreach (DataRow r in data.Rows)
                    {
                        r["item_subname"] = r["item_name"].ToString().Length > 10 ? r["item_name"].ToString().Substring(0, 10) : r["item_name"].ToString();
                        var s = r["dpfm_type"] == null ? "" : r["dpfm_type"].ToString();
                        if (!string.IsNullOrEmpty(s))
                        {
                            if (s == "按金额") r["dpfm_type"] = "1";
                            if (s == "按比例") r["dpfm_type"] = "0";
                        }
                        else
                        {
                            r["dpfm_type"] = "1";
                        }
                    }
                    break;
                case "会员数据":
                    cols.AddRange(new DataColumn[]
                    {
                        new DataColumn("oper_id", typeof(string)){AllowDBNull = false, DefaultValue = "1001"} // 操作员
                    });
                    _refreshUI("开始会员余额加密");
                    // Each non-empty balance is sent to the web service through AmountEncrypt.
                    // When the service address or the balance is empty, the cell is left as read.
                    // A request failure throws out of this method and fails the whole member
                    // import.
                    foreach (DataRow r in data.Rows)
                    {
                        var aRes = r["residual_amt"].ToString().Trim();
                        string strRes = AmountEncrypt(aRes);
                        if (!string.IsNullOrEmpty(strRes))
                        {
                            r["residual_amt"] = strRes;
                        }
                    }
                    _refreshUI("结束会员余额加密");
                    break;
                case "寄存数据":
                    cols.AddRange(new DataColumn[]
                    {
                        new DataColumn("flow_no", typeof(string)){AllowDBNull = true},
                        new DataColumn("flow_id", typeof(decimal)){AllowDBNull = false, DefaultValue = 1},
                        new DataColumn("sell_way", typeof(string)){AllowDBNull = false, DefaultValue = "A"},//经营方式  
                        new DataColumn("oper_id", typeof(string)){AllowDBNull = false, DefaultValue = "1001"},//代销员 
                        new DataColumn("sale_man", typeof(string)){AllowDBNull = false, DefaultValue = "9999"},//售货员 
                        new DataColumn("stock_flag", typeof(string)){AllowDBNull = false, DefaultValue = "1"},// 未提货 
                        new DataColumn("other2", typeof(string)){AllowDBNull = false, DefaultValue = ""}// echo8所用终端号
                    });

                    var date = DateTime.Now.ToString("yyMMdd");
                    // flow_no is the first four characters of the branch number written twice,
                    // plus the current date as yyMMdd: branch 000101 gives 00010001 followed by
                    // six date digits. A shorter branch number is used whole.
                    foreach (DataRow r in data.Rows)
                    {

                        var branchNo = r["branch_no"].ToString().Trim();
                        var branchPrefix = branchNo.Length > 4 ? branchNo.Substring(0, 4) : branchNo;
                        var flow_no = branchPrefix + branchPrefix + date; // 本地流水号
                        r["flow_no"] = flow_no;
                    }
                    break;
            }


            // Every row gets a sequential GUID after the type-specific work; the luggage checks in
            // CheckTempTable use it to pick out and update single rows.
            foreach (DataRow r in data.Rows)
            {
                r["UUID"] = EVMETOR.Core.Extensions.SequentialGUID(Guid.NewGuid());
            }
        }

        /// <summary>
        /// 金额加密
        /// </summary>
        private string AmountEncrypt(string Amount)
        {
                    string result = string.Empty;

                    if (!string.IsNullOrEmpty(App.ApiUrl) && !string.IsNullOrEmpty(Amount))
                    {
                        result = GetRequest(App.ApiUrl + "/API/DataConverter/Encrypt?Amount=" + Amount);
                        if (!string.IsNullOrEmpty(result))
                        {
                            result=result.Replace("\"","");
                        }
                    }
                    return result;
        }

        /// <summary>
        /// 通过GET方式获取结果
        /// </summary>
        /// <returns>返回结果</returns>
        private string GetRequest(string url)
        {
            string result = null;

            try
            {
                WebClient wc = new WebClient();
                wc.Encoding = Encoding.UTF8;  //解决乱码问题
                result = wc.DownloadString(url);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// Drops helper columns that PatchDefaultData or the defaults add, so a table shown to the
        /// user keeps its own data. Each removal is guarded, so tables lacking some of these
        /// columns pass through.
        /// </summary>
        public void RemoveDefaultColumn(DataTable dt)
        {
            if (dt.Columns.Contains("brand_parent"))
            {
                dt.Columns.Remove("brand_parent");
            }

            if (dt.Columns.Contains("property"))
            {
                dt.Columns.Remove("property");
            }

            if (dt.Columns.Contains("item_subname"))
            {
                dt.Columns.Remove("item_subname");
            }

            if (dt.Columns.Contains("supcust_flag"))
            {
                dt.Columns.Remove("supcust_flag");
            }

            if (dt.Columns.Contains("cls_parent"))
            {
                dt.Columns.Remove("cls_parent");
            }

            if (dt.Columns.Contains("oper_id"))
            {
                dt.Columns.Remove("oper_id");
            }

            if (dt.Columns.Contains("other1"))
            {
                dt.Columns.Remove("other1");
            }

            if (dt.Columns.Contains("UUID"))
            {
                dt.Columns.Remove("UUID");
            }
        }

        /// <summary>
        /// Calls pr_addDF with a table, a column and a default value for each column listed, before
        /// any file is read. All calls go in one batch with the ten-minute timeout. A failure is
        /// logged and reported and makes Import return false without importing anything.
        /// </summary>
        private bool Prepare()
        {
            try
            {
                _refreshUI(string.Format("导入前准备...", DateTime.Now));
                var dict = new Dictionary<string, DbParameter[]>();
                // 添加字段默认值
                dict.Add("pr_addDF 't_bd_branch_info', 'branch_clsno', '00'", null);

                dict.Add("pr_addDF 't_bd_item_info', 'vip_price2', '0'", null);
                dict.Add("pr_addDF 't_bd_item_info', 'vip_price3', '0'", null);
                dict.Add("pr_addDF 't_bd_item_info', 'vip_price4', '0'", null);
                dict.Add("pr_addDF 't_bd_item_info', 'vip_price5', '0'", null);

                dict.Add("pr_addDF 't_bd_item_info', 'base_price1', '0'", null);  // 终端商品报表中的批发价1
                dict.Add("pr_addDF 't_bd_item_info', 'base_price2', '0'", null);  // 终端商品报表中的批发价2
                dict.Add("pr_addDF 't_bd_item_info', 'base_price3', '0'", null);  // 终端商品报表中的批发价3
                dict.Add("pr_addDF 't_bd_item_info', 'base_price4', '0'", null);  // 终端商品报表中的批发价4
                dict.Add("pr_addDF 't_bd_item_info', 'base_price5', '0'", null);  // 终端商品报表中的批发价5
                dict.Add("pr_addDF 't_bd_item_info', 'base_price6', '0'", null);  // 终端商品报表中的批发价6
                dict.Add("pr_addDF 't_bd_item_info', 'base_price7', '0'", null);  // 终端商品报表中的批发价7
                dict.Add("pr_addDF 't_bd_item_info', 'base_price8', '0'", null);  // 终端商品报表中的批发价8

                dict.Add("pr_addDF 't_bd_item_info', 'item_sup_flag', 'A'", null);
                dict.Add("pr_addDF 't_bd_item_info', 'purchase_spec', '1'", null); // 进货规格（面板“进货规格”） //　采购转单的时候要用到
                dict.Add("pr_addDF 't_bd_item_info', 'vip_ralvibex_flag', '1'", null); // 是否允许积分（会员商品设置积分参与计算）
                dict.Add("pr_addDF 't_bd_item_info', 'vip_ralvibex_num', '0'", null); // 商品积分值（会员商品设置积分）
                dict.Add("pr_addDF 't_bd_item_info', 'return_rate', '0'", null);
                dict.Add("pr_addDF 't_bd_item_info', 'item_stock', '1'", null);  // 是否允许销售时库存不足时超卖
                dict.Add("pr_addDF 't_bd_item_info', 'package_ratio', '1'", null);

                dict.Add("pr_addDF 't_rm_vip_info', 'now_ralvibex_num', '0'", null); // 剩余积分
                dict.Add("pr_addDF 't_rm_vip_info', 'use_num', '99999'", null); // 累计积分（已使用的积分）
                dict.Add("pr_addDF 't_rm_vip_info', 'branch_no', '0000'", null); // 默认总部
                dict.Add("pr_addDF 't_rm_vip_info', 'vip_zjm', ''", null);
                dict.Add("pr_addDF 't_rm_vip_info', 'vip_sex', '女'", null);

                dict.Add("pr_addDF 't_bd_item_cls', 'comp_rate', '0'", null);
                dict.Add("pr_addDF 't_bd_item_brand', 'comp_rate', '0'", null);
                dict.Add("pr_addDF 't_bd_item_brand', 'brand_parent', ''", null);
                dict.Add("pr_addDF 't_bd_branch_area', 'branch_cls_parent', ''", null);


                // QY matches the supplier area that RepairDataRelationship ensures in
                // t_bd_supcust_cls and that the supcust correction method sets for an empty
                // supcust_clsno.
                dict.Add("pr_addDF 't_bd_supcust_info', 'region_no', 'QY'", null);
                dict.Add("pr_addDF 't_bd_supcust_cls', 'supcust_cls_parent', ''", null);
                dict.Add("pr_addDF 't_bd_supcust_cls', 'supcust_comp_rate', '0'", null);

                dict.Add("pr_addDF 't_bd_payment_info', 'jf_flag', '1'", null);

                _dbHelper.ExecuteNonQuery(dict, _dbHelper.CommandTimeout);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "");
                _refreshUI(string.Format("准备失败：{0}", ex.Message));
                return false;
            }
        }

        /// <summary>
        /// Runs after all files to restore consistency across tables. It inserts missing seed rows
        /// that defaults point to, clamps or fills invalid values, adds the standard payment
        /// methods and creates branch price rows. Most statements are guarded by IF NOT EXISTS or
        /// WHERE conditions, so a second run changes only what is still missing or out of range.
        /// Its result is Import's result.
        /// </summary>
        private bool RepairDataRelationship()
        {
            try
            {
                _refreshUI(string.Format("正在修复数据完整性...", DateTime.Now));
                var dict = new Dictionary<string, DbParameter[]>();
                // 修复数据完整性
                dict.Add(@"IF NOT EXISTS(SELECT 1 FROM t_bd_branch_area WHERE branch_clsno = '00' AND branch_flag = 'B') BEGIN INSERT INTO t_bd_branch_area(branch_clsno, branch_clsname, branch_flag, branch_cls_parent, branch_display_flag) VALUES('00','默认区域','B','','1') END", null);
                dict.Add("IF NOT EXISTS(SELECT 1 FROM t_bd_item_cls WHERE item_clsno = 'LB') BEGIN INSERT INTO t_bd_item_cls(item_clsno, item_clsname, item_flag, cls_parent) VALUES('LB','其它类别','0','') END", null);
                dict.Add("IF NOT EXISTS(SELECT 1 FROM t_bd_item_brand WHERE item_brand = 'PP') BEGIN INSERT INTO t_bd_item_brand(item_brand, item_brandname, item_flag, brand_parent) VALUES('PP','其它品牌','0','') END", null);
                dict.Add("IF NOT EXISTS(SELECT 1 FROM t_bd_supcust_cls WHERE supcust_clsno = '00' and supcust_flag = 'C') BEGIN INSERT INTO t_bd_supcust_cls(supcust_clsno, supcust_clsname, supcust_flag) VALUES('00','客户默认区域','C') END", null);
                dict.Add("IF NOT EXISTS(SELECT 1 FROM t_bd_supcust_cls WHERE supcust_clsno = 'QY' and supcust_flag = 'S') BEGIN INSERT INTO t_bd_supcust_cls(supcust_clsno, supcust_clsname, supcust_flag) VALUES('QY','其它区域','S') END", null);
                dict.Add("UPDATE t_bd_supcust_info SET region_no = '00' WHERE (region_no = '' OR region_no is NULL) AND supcust_flag = 'C'", null);
                dict.Add("UPDATE t_bd_supcust_info SET region_no = 'QY' WHERE (region_no = '' OR region_no is NULL) AND supcust_flag = 'S'", null);

                // Rates must lie in [0, 1): a comp_rate of 1.2 or -0.1 becomes 0, while 0.5 is
                // kept.
                dict.Add("UPDATE t_bd_item_cls SET comp_rate = 0 WHERE comp_rate >= 1 OR comp_rate < 0 OR comp_rate is NULL", null);
                dict.Add("UPDATE t_bd_item_brand SET comp_rate = 0 WHERE comp_rate >= 1 OR comp_rate < 0 OR comp_rate is NULL", null);
                dict.Add("UPDATE t_bd_item_info SET purchase_spec = 1 WHERE purchase_spec <= 0 OR purchase_spec is NULL", null); // 当进货为0时会出现问题
                dict.Add("UPDATE t_bd_item_info SET shipment_spec = 1 WHERE shipment_spec <= 0 OR shipment_spec is NULL", null);  // 当出货为0时会出现问题
                dict.Add("UPDATE t_bd_item_info SET package_ratio = 1 WHERE package_ratio <=0 OR package_ratio IS NULL", null);
                dict.Add("UPDATE t_bd_item_info SET return_rate = 0 WHERE return_rate is NULL OR return_rate < 0", null);
                // Only items with dpfm_type 0 have a return_rate of 1 or more reset to 0; for
                // other items such values stay.
                dict.Add("UPDATE t_bd_item_info SET return_rate = 0 WHERE return_rate >= 1 AND dpfm_type = 0", null);

                dict.Add("UPDATE t_bd_item_info SET purchase_tax = 0.17 WHERE purchase_tax IS NULL OR purchase_tax < 0", null);
                dict.Add("UPDATE t_bd_item_info SET sale_tax = 0.17 WHERE sale_tax IS NULL OR sale_tax < 0", null);

                dict.Add("UPDATE t_bd_item_info SET item_sup_flag  = sup.sale_way FROM t_bd_supcust_info sup WHERE main_supcust = sup.supcust_no AND sup.supcust_flag = 'S' AND ( item_sup_flag IS NULL OR item_sup_flag <> sup.sale_way )", null); // 修改商品表中的item_sup_flag字段同供应商表中的sale_way相对应
                dict.Add("UPDATE dbo.t_bd_item_info SET pro_code1 = ISNULL(pro_code1, ''), pro_code2 = ISNULL(pro_code2, ''), pro_code3 = ISNULL(pro_code3, ''), pro_code4 = ISNULL(pro_code4, ''), pro_code5 = ISNULL(pro_code5, ''), pro_code6 = ISNULL(pro_code6, '')", null);

                // Items whose supplier way is C or whose combine_sta is 1 get item_stock 0,
                // overriding the default 1 registered in Prepare.
                dict.Add("UPDATE t_bd_item_info SET item_stock = '0' WHERE item_sup_flag = 'C' OR combine_sta = '1'", null);
                Config cfg = Singleton<Config>.Instance;

                // Only under the eWeight5 product setting do items with combine_sta A also get
                // item_stock 0 and stock_type B.
                if (cfg.ProductName == "eWeight5")
                {
                    dict.Add("UPDATE t_bd_item_info SET item_stock = '0',stock_type='B' WHERE  combine_sta = 'A'", null);
                }

                dict.Add("UPDATE t_rm_vip_info SET branch_no = '0000' WHERE branch_no = '' or branch_no is NULL", null);

                dict.Add("UPDATE t_rm_vip_info SET bth_flag = '0' WHERE NOT (bth_flag = '0' OR bth_flag = '1' )", null);
                dict.Add("UPDATE t_rm_vip_info SET vip_start_date = GETDATE() WHERE vip_start_date IS NULL", null);
                // Missing end dates become two years from today at 23:59:59.997, the last value
                // SQL Server datetime holds for that day.
                dict.Add("UPDATE t_rm_vip_info SET vip_end_date = DATEADD(YEAR,2,CONVERT(datetime, CONVERT(char(10),GETDATE(),121) + ' 23:59:59.997')) WHERE vip_end_date IS NULL", null);
                dict.Add("UPDATE t_rm_vip_info SET sav_start_date = GETDATE() WHERE sav_start_date IS NULL", null);
                dict.Add("UPDATE t_rm_vip_info SET sav_end_date = DATEADD(YEAR,2,CONVERT(datetime, CONVERT(char(10),GETDATE(),121) + ' 23:59:59.997')) WHERE sav_end_date IS NULL", null);

                dict.Add("UPDATE t_bd_payment_info SET jf_flag = '0' WHERE jf_flag is NULL", null); // 商户付款方式积分标志默认为不计算积分


                // Each standard payment method is inserted only when its pay_way and pay_flag pair
                // is absent, so existing methods keep their names and settings.
                dict.Add("IF NOT EXISTS(SELECT 1 FROM t_bd_payment_info WHERE pay_way = 'WXF' AND pay_flag = '0') BEGIN INSERT INTO t_bd_payment_info(pay_way,pay_flag,pay_name,rate,default_amt,jf_flag,pay_memo)  VALUES('WXF', '0', '微支付', 1, 0, '1', '系统默认') END", null);
                dict.Add("IF NOT EXISTS(SELECT 1 FROM t_bd_payment_info WHERE pay_way = 'WZF' AND pay_flag = '0') BEGIN INSERT INTO t_bd_payment_info(pay_way,pay_flag,pay_name,rate,default_amt,jf_flag,pay_memo) VALUES('WZF', '0', '微支付', 1, 0, '1', '系统默认') END", null);
                dict.Add("IF NOT EXISTS(SELECT 1 FROM t_bd_payment_info WHERE pay_way = 'ZFB' AND pay_flag = '0') BEGIN INSERT INTO t_bd_payment_info(pay_way,pay_flag,pay_name,rate,default_amt,jf_flag,pay_memo) VALUES('ZFB', '0', '支付宝', 1, 0, '1', '系统默认') END", null);
                dict.Add("IF NOT EXISTS(SELECT 1 FROM t_bd_payment_info WHERE pay_way = 'CFP' AND pay_flag = '0') BEGIN INSERT INTO t_bd_payment_info(pay_way,pay_flag,pay_name,rate,default_amt,jf_flag,pay_memo) VALUES('CFP', '0', '项目储值付款', 1, 0, '1', '系统默认') END", null);
                dict.Add("IF NOT EXISTS(SELECT 1 FROM t_bd_payment_info WHERE pay_way = 'CHG' AND pay_flag = '0') BEGIN INSERT INTO t_bd_payment_info(pay_way,pay_flag,pay_name,rate,default_amt,jf_flag,pay_memo) VALUES('CHG', '0', '抹零', 1, 0, '0', '系统默认') END", null);
                dict.Add("IF NOT EXISTS(SELECT 1 FROM t_bd_payment_info WHERE pay_way = 'CHQ' AND pay_flag = '0') BEGIN INSERT INTO t_bd_payment_info(pay_way,pay_flag,pay_name,rate,default_amt,jf_flag,pay_memo) VALUES('CHQ', '0', '人民币支票', 1, 0, '1', '系统默认') END", null);
                dict.Add("IF NOT EXISTS(SELECT 1 FROM t_bd_payment_info WHERE pay_way = 'CRD' AND pay_flag = '0') BEGIN INSERT INTO t_bd_payment_info(pay_way,pay_flag,pay_name,rate,default_amt,jf_flag,pay_memo) VALUES('CRD', '0', '人民币信用卡', 1, 0, '1', '系统默认') END", null);
                dict.Add("IF NOT EXISTS(SELECT 1 FROM t_bd_payment_info WHERE pay_way = 'GZH' AND pay_flag = '0') BEGIN INSERT INTO t_bd_payment_info(pay_way,pay_flag,pay_name,rate,default_amt,jf_flag,pay_memo) VALUES('GZH', '0', '挂帐', 1, 0, '1', '系统默认') END", null);
                dict.Add("IF NOT EXISTS(SELECT 1 FROM t_bd_payment_info WHERE pay_way = 'SHC' AND pay_flag = '0') BEGIN INSERT INTO t_bd_payment_info(pay_way,pay_flag,pay_name,rate,default_amt,jf_flag,pay_memo) VALUES('SHC', '0', '购物券(找)', 1, 0, '0', '系统默认') END", null);
                dict.Add("IF NOT EXISTS(SELECT 1 FROM t_bd_payment_info WHERE pay_way = 'SHP' AND pay_flag = '0') BEGIN INSERT INTO t_bd_payment_info(pay_way,pay_flag,pay_name,rate,default_amt,jf_flag,pay_memo) VALUES('SHP', '0', '购物券', 1, 0, '1', '系统默认') END", null);
                dict.Add("IF NOT EXISTS(SELECT 1 FROM t_bd_payment_info WHERE pay_way = 'VIP' AND pay_flag = '0') BEGIN INSERT INTO t_bd_payment_info(pay_way,pay_flag,pay_name,rate,default_amt,jf_flag,pay_memo) VALUES('VIP', '0', '会员积分', 1, 0, '0', '系统默认') END", null);
                dict.Add("IF NOT EXISTS(SELECT 1 FROM t_bd_payment_info WHERE pay_way = 'DJF' AND pay_flag = '0') BEGIN INSERT INTO t_bd_payment_info(pay_way,pay_flag,pay_name,rate,default_amt,jf_flag,pay_memo) VALUES('DJF', '0', '订金付款', 1, 0, '1', '系统默认') END", null);
                dict.Add("IF NOT EXISTS(SELECT 1 FROM t_bd_payment_info WHERE pay_way = 'YF' AND pay_flag = '4') BEGIN INSERT INTO t_bd_payment_info(pay_way,pay_flag,pay_name,rate,default_amt,jf_flag,pay_memo) VALUES('YF', '4', '预付款', 1, 0, '1', '系统默认') END", null);
                dict.Add("IF NOT EXISTS(SELECT 1 FROM t_bd_payment_info WHERE pay_way = 'YS' AND pay_flag = '4') BEGIN INSERT INTO t_bd_payment_info(pay_way,pay_flag,pay_name,rate,default_amt,jf_flag,pay_memo) VALUES('YS', '4', '预收款', 1, 0, '1', '系统默认') END", null);
                dict.Add("IF NOT EXISTS(SELECT 1 FROM t_bd_payment_info WHERE pay_way = 'ORD' AND pay_flag = '6') BEGIN INSERT INTO t_bd_payment_info(pay_way,pay_flag,pay_name,rate,default_amt,jf_flag,pay_memo) VALUES('ORD', '6', '订货订金', 1, 0, '1', '系统默认') END", null);
                dict.Add("IF NOT EXISTS(SELECT 1 FROM t_bd_payment_info WHERE pay_way = 'CZ' AND pay_flag = '6') BEGIN INSERT INTO t_bd_payment_info(pay_way,pay_flag,pay_name,rate,default_amt,jf_flag,pay_memo) VALUES('CZ', '6', '储值卡充值', 1, 0, '1', '系统默认') END", null);

                // Creates a price row for each item in each branch whose trade_type is 0, 1, 2, 3
                // or 8 and that has no row yet. Branches of trade_type 8 take scheme_price as
                // price and the others take price. With 3 such branches, 100 items and no existing
                // rows, 300 rows are inserted.
                dict.Add(@"INSERT INTO t_pc_branch_price (branch_no,item_no,price, base_price,sale_price,vip_price,scheme_price,vip_price2,vip_price3,
		               vip_price4,vip_price5,price_list,sale_flag,base_price1, base_price2, base_price3, base_price4, base_price5, base_price6, base_price7, base_price8)
	             SELECT b.branch_no ,a.item_no, price = (CASE b.trade_type WHEN '8' THEN a.scheme_price ELSE a.price END),
	                   a.base_price,a.sale_price,a.vip_price,a.scheme_price,a.vip_price2,a.vip_price3,
		               a.vip_price4,a.vip_price5,'111111111',a.sale_flag,base_price1, base_price2, base_price3, base_price4, base_price5, base_price6, base_price7, base_price8
	             FROM t_bd_item_info a, t_bd_branch_info b 
	             WHERE b.trade_type in ('0','1', '2', '3', '8') and not exists (select 1 from t_pc_branch_price c where c.branch_no = b.branch_no and c.item_no = a.item_no)", null);


                // Operators whose branch_no is not four characters long are moved to 0000.
                dict.Add("UPDATE t_sys_operator SET branch_no = '0000' WHERE len(branch_no) <> '4'", null); 
                _dbHelper.ExecuteNonQuery(dict, _dbHelper.CommandTimeout);
                _refreshUI(string.Format("数据完整性修复完成.", DateTime.Now));
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "");
                _refreshUI(string.Format("数据完整性修复失败：{0}", ex.Message));
                return false;
            }
        }

        /// <summary>
        /// Maps a type name to its temp table, which keeps the uploaded rows of every batch for the
        /// checks and error listings. Surrounding spaces are ignored; a blank or unlisted name
        /// throws ArgumentException.
        /// </summary>
        public string GetTempTableName(string typeName)
        {
            typeName = typeName.Trim();
            if (string.IsNullOrWhiteSpace(typeName))
            {
                throw new ArgumentException("参数：typeName错误。");
            }

            switch (typeName)
            {
                case "机构仓库数据":
                    return "temp_t_bd_branch_Info";

                case "商品类别数据":
                    return "temp_t_bd_item_cls";

                case "品牌信息数据":
                    return "temp_t_bd_item_brand";

                case "供应商数据":
                    return "temp_supplier";

                case "客户数据":
                    return "temp_customer";

                case "商品数据":
                    return "temp_t_bd_item_info";

                case "会员数据":
                    return "temp_t_rm_vip_info";

                case "寄存数据":
                    return "temp_t_rm_tend_luggage_info";
            }

            throw new ArgumentException("参数：typeName错误。");
        }

        /// <summary>
        /// Local reversible encoding of an amount: parse, multiply by 10000, reverse the
        /// characters, then shift each character code by (length - index - 3) * 2. For example, 12
        /// becomes 120000, reversed 000021; with six characters the shifts are +6, +4, +2, 0, -2,
        /// -4, giving 64200-. Blank or unparseable input returns an empty string, and Decrypt
        /// undoes the steps in reverse order.
        /// </summary>
        public string EncryptAmount(string source)
        {
            decimal d = 0;
            // 先转换成表数位数，相当于乘以10000
            source = source.Trim();
            if (string.IsNullOrEmpty(source))
                return "";
            if (!decimal.TryParse(source, out d))
            {
                return "";
            }

            d = d * 10000;
            source = d.ToString().Trim();
            // 然后反转
            var destbuf = source.ToCharArray();
            // Swaps positions i and length-1-i for the first half only; with an odd length the
            // middle character stays in place.
            for (var i = 0; i < destbuf.Length; i++)
            {
                if (i > (destbuf.Length / 2 - 1))
                {
                    break;
                }

                var temp = destbuf[i];
                destbuf[i] = destbuf[destbuf.Length - 1 - i];
                destbuf[destbuf.Length - 1 - i] = temp;

            }

            // 最后补足位数得到加密字符串
            var builder = new StringBuilder();
            for (var i = 0; i < destbuf.Length; i++)
            {
                // The shift depends only on position and length, which is what lets Decrypt
                // subtract the same amounts and get the characters back.
                var tmpStr = Convert.ToChar(Convert.ToInt16(destbuf[i]) +
                            ((destbuf.Length - (i + 1)) - 2) * 2);

                builder.Append(tmpStr);
            }



            return builder.ToString();
        }

        /// <summary>
        /// 数据上传完毕后需要执行特定命令..放在这里
        /// </summary>
        /// <param name="batchTime"></param>
        /// <param name="data"></param>
        public void AfterImport(System.DateTime batchTime, System.Data.DataTable data)
        {
            switch (data.TableName)
            {
                case "temp_t_rm_vip_info":
                    temp_t_rm_vip_info(batchTime, data);
                    break;
            }
        }

        /// <summary>
        /// Rebuilds point and balance records for the members of one batch. It reads the batch's
        /// rows with no error message back from the temp table, matching oper_date to the second.
        /// For each card it zeroes the live counters, then writes a reward record for the full
        /// ralvibex_num and a stored-value record for the decrypted balance. When accumulated
        /// points exceed remaining ones, a deduction follows: 100 and 60 give a reward of 100 and a
        /// deduction of 40 leaving 60.
        /// </summary>
        private void temp_t_rm_vip_info(System.DateTime batchTime, System.Data.DataTable data)
        {
            var dict = new Dictionary<string, DbParameter[]>();
            var dtcardinfo = _dbHelper.ExecuteQueryAsDataTable(@"SELECT card_id,card_no, ralvibex_num, now_ralvibex_num,residual_amt FROM dbo.temp_t_rm_vip_info 
                WHERE REPLACE(CONVERT(VARCHAR(20), oper_date, 120), '/', '-') = REPLACE(CONVERT(VARCHAR(20), @oper_date, 120), '/', '-') AND ISNULL(ErrorMsg, '') = ''",
                CommandType.Text, new SqlParameter("@oper_date", batchTime) { SqlDbType = SqlDbType.DateTime });
            var i = 0;
            foreach (DataRow rw in dtcardinfo.Rows)
            {
                decimal jifen = rw["ralvibex_num"].TryDecimal(0) - rw["now_ralvibex_num"].TryDecimal(0);
                // The row index suffix (@card_id_0, @card_id_1, ...) makes each statement's SQL
                // text unique; without it the second card's identical text would make
                // Dictionary.Add throw on a duplicate key.
                dict.Add(string.Format("UPDATE t_rm_vip_info SET [now_ralvibex_num] = 0, [ralvibex_num] = 0, [dec_num] = 0 WHERE [card_id] = @card_id_{0}", i), new SqlParameter[]{
                    new SqlParameter("@card_id_"+i, rw["card_id"].ToString()){Size = 20, SqlDbType = SqlDbType.VarChar}
                });
   
                dict.Add(string.Format(@"insert into t_rm_vip_acclist (card_id, card_no, card_type, branch_no,db_flag, ralvibex_num, remain_ralvibex, oper_des,oper_type, oper_id, ope_date,memo) 
                    select card_id, card_no, card_type,'0000',1, @addscore,  @now_ralvibex_num, '积分奖励','2', '1001' , getdate(),@memo from t_rm_vip_info where card_id = @card_id_{0}", i),
                   new SqlParameter[]{
                    new SqlParameter("@card_id_"+i, rw["card_id"].ToString()){Size = 20, SqlDbType = SqlDbType.VarChar},
                    new SqlParameter("@addscore",rw["ralvibex_num"].TryDecimal(0)){Size = 20,SqlDbType=SqlDbType.Decimal},
                    new SqlParameter("@now_ralvibex_num",rw["ralvibex_num"].TryDecimal(0)){Size = 20,SqlDbType=SqlDbType.Decimal},
                    new SqlParameter("@memo", "系统初始化导入"){Size = 40, SqlDbType = SqlDbType.VarChar}
                });
                dict.Add(string.Format(@"insert into t_rm_vip_savelist(card_id,card_no,card_type,branch_no,db_flag,consum_amt,remain_amt,oper_des,oper_type,oper_id,ope_date,memo,real_amt,pay_num,com_flag)
						select card_id,card_no,card_type,'0000',1,consum_amt,@remain_amt,'储值卡充值','4','1001',GETDATE(),@memo,@remain_amt,1,1 from t_rm_vip_info where card_id = @card_id_{0}", i),
                    new SqlParameter[]{
                    new SqlParameter("@card_id_"+i, rw["card_id"].ToString()){Size = 20, SqlDbType = SqlDbType.VarChar},
                    new SqlParameter("@remain_amt", Decrypt((rw["residual_amt"] ?? "0").ToString())){Size = 20,SqlDbType=SqlDbType.Decimal},
                    new SqlParameter("@memo", "系统初始化导入"){Size = 40, SqlDbType = SqlDbType.VarChar}
                });
                if (jifen > 0)
                {
                    dict.Add(string.Format(@"insert into t_rm_vip_acclist (card_id, card_no, card_type, branch_no,db_flag, ralvibex_num, remain_ralvibex, oper_des,oper_type, oper_id, ope_date,memo) 
                    select card_id, card_no, card_type,'0000',-1, @addscore,  @now_ralvibex_num, '积分冲减','1','1001', getdate(),@memo from t_rm_vip_info where card_id = @card_id_{0}", i),
                       new SqlParameter[]{
                        new SqlParameter("@card_id_"+i, rw["card_id"].ToString()){Size = 20, SqlDbType = SqlDbType.VarChar},
                        new SqlParameter("@addscore", jifen){Size = 20,SqlDbType=SqlDbType.Decimal},
                        new SqlParameter("@now_ralvibex_num",rw["ralvibex_num"].TryDecimal(0)-jifen){Size = 20,SqlDbType=SqlDbType.Decimal},
                        new SqlParameter("@memo", "系统初始化导入"){Size = 40, SqlDbType = SqlDbType.VarChar}
                    });
                }
                i++;
            }
            // All statements for every card of the batch go in one call with a 60-second timeout.
            _dbHelper.ExecuteNonQuery(dict, 60);
        }

        /// <summary>
        /// Inverse of EncryptAmount: it subtracts the position shifts, reverses, parses and divides
        /// by 10000, so 64200- gives 000021, then 120000, then 12. An empty string or 0 returns 0,
        /// as does text that does not parse after decoding.
        /// </summary>
        private static decimal Decrypt(string source)
        {
            source = source.Trim();
            if (string.IsNullOrEmpty(source) || source == "0")
                return 0;
            var intLength = source.Length;
            var destbuf = source.ToCharArray();
            var builder = new StringBuilder();

            for (var i = 0; i < intLength; i++)
            {
                var tmpStr = Convert.ToChar(Convert.ToInt16(destbuf[i]) -
                            ((intLength - (i + 1)) - 2) * 2);

                builder.Append(tmpStr);
            }

            destbuf = builder.ToString().ToCharArray();
            // 先反转	
            for (var i = 0; i < destbuf.Length; i++)
            {
                if (i > (destbuf.Length / 2 - 1))
                {
                    break;
                }

                var temp = destbuf[i];
                destbuf[i] = destbuf[destbuf.Length - 1 - i];
                destbuf[destbuf.Length - 1 - i] = temp;

            }
            // 最后只需要数字部分,由于前面除以10000，得到的是小数部分（固定4位）
            decimal amt = 0;
            decimal.TryParse(new string(destbuf), out amt);
            amt = amt / 10000;
            return amt;
        }

        /// <summary>
        /// Checks each cell against the loaded schema of the table named by dt.TableName and writes
        /// problems into ErrorMsg. For each row and column it lets CorrectErrorData normalize the
        /// cell first. It then checks primary-key emptiness and characters, required columns
        /// without a default, string length, and date and number format, and finally runs an
        /// optional per-table checker. Nullable date or number columns with bad values are set to
        /// DBNull instead of being flagged.
        /// </summary>
        private void Validation(string typeName, DataTable dt)
        {
            _refreshUI(string.Format("{0}：数据验证中...", typeName));

            var table = _dbHelper.Tables.Where(t => t.TableName.Equals(dt.TableName, StringComparison.CurrentCultureIgnoreCase)).SingleOrDefault();
            if (table == null)
            {
                _refreshUI(string.Format("{0}：数据验证退出：找不到目标表的构架信息。", typeName));
                return;
            }

            // The checker is the first type in the entry assembly that implements IDataChecker and
            // carries a CheckDataAttribute naming this table, ignoring case; when there is none,
            // only the built-in checks run.
            var checkerType = Assembly.GetEntryAssembly().GetTypes()
                .Where(t => typeof(Checkers.IDataChecker).IsAssignableFrom(t))
                .Where(t => t.GetCustomAttribute<Checkers.CheckDataAttribute>(false, false) != null && t.GetCustomAttribute<Checkers.CheckDataAttribute>(false, false).CheckTable.Equals(dt.TableName, StringComparison.CurrentCultureIgnoreCase))
                .FirstOrDefault();
            Checkers.IDataChecker checker = null;
            if (checkerType != null)
            {
                checker = Activator.CreateInstance(checkerType) as Checkers.IDataChecker;
            }

            foreach (DataRow r in dt.Rows)
            {
                foreach (DataColumn dc in dt.Columns)
                {
                    this.CorrectErrorData(r, dc, table);

                    var column = table.Columns.Where(c => c.ColumnName.Equals(dc.ColumnName, StringComparison.CurrentCultureIgnoreCase)).SingleOrDefault();
                    if (column == null) continue;

                    // Each message formats the existing ErrorMsg in first, so several problems in
                    // one row add up to one text.
                    if (column.IsPrimaryKey && string.IsNullOrWhiteSpace(r[dc].ToString()))
                    {
                        r[ERROR_MSG_COLUMN_NAME] = string.Format("{0} 错误数据：主键列不能为空。", r[ERROR_MSG_COLUMN_NAME].ToString(), dc.ColumnName);
                    }

                    if (column.IsPrimaryKey && column.CSharpType.Equals("string"))
                    {
                        // String keys may hold only ASCII letters and digits; an empty key passes
                        // this pattern but is caught by the emptiness check above.
                        var reg = new System.Text.RegularExpressions.Regex(@"^[0-9a-zA-Z]*$");
                        if (!reg.IsMatch(r[dc].ToString()))
                        {
                            r[ERROR_MSG_COLUMN_NAME] = string.Format("{0} 错误数据：主键存在非法字符。", r[ERROR_MSG_COLUMN_NAME].ToString());
                        }
                    }

                    if (!column.IsPrimaryKey && !column.IsNullable && string.IsNullOrEmpty(column.DefaultValue) && string.IsNullOrWhiteSpace(r[dc].ToString()))
                    {
                        r[ERROR_MSG_COLUMN_NAME] = string.Format("{0} 错误数据：列：[{1}]为必填项。", r[ERROR_MSG_COLUMN_NAME].ToString(), dc.ColumnName);
                    }

                    // Length is compared with the schema Size: a 25-character value in a column of
                    // Size 20 is flagged.
                    if (column.CSharpType.Equals("string", StringComparison.CurrentCultureIgnoreCase) && r[dc].ToString().Length > column.Size)
                    {
                        r[ERROR_MSG_COLUMN_NAME] = string.Format("{0} 错误数据：列：[{1}]最大长度不能超过：{2}。", r[ERROR_MSG_COLUMN_NAME].ToString(), dc.ColumnName, column.Size.ToString());
                    }

                    if (column.CSharpType.IndexOf("datetime", StringComparison.CurrentCultureIgnoreCase) >= 0 && !r[dc].ToString().IsDateTime())
                    {
                        if (column.IsNullable)
                        {
                            r[dc] = DBNull.Value;
                        }
                        else
                        {
                            r[ERROR_MSG_COLUMN_NAME] = string.Format("{0} 错误数据：列：[{1}]不是正确的日期格式。", r[ERROR_MSG_COLUMN_NAME].ToString(), dc.ColumnName);
                        }
                    }

                    if (numberTypes.Contains(column.CSharpType.ToLower()) && !r[dc].ToString().IsDecimal(true))
                    {
                        if (column.IsNullable)
                        {
                            r[dc] = DBNull.Value;
                        }
                        else
                        {
                            r[ERROR_MSG_COLUMN_NAME] = string.Format("{0} 错误数据：列：[{1}]不是正确的数字格式。", r[ERROR_MSG_COLUMN_NAME].ToString(), dc.ColumnName);
                        }
                    }

                    if (checker != null)
                    {
                        checker.CheckData(r, dc);
                    }
                }
            }
        }

        /// <summary>
        /// 错误数据修正
        /// </summary>
        /// <param name="row"></param>
        /// <param name="dc"></param>
        /// <param name="schema"></param>
        private void CorrectErrorData(DataRow row, DataColumn dc, Table schema)
        {
            var tableName = row.Table.TableName;
            row[dc] = row[dc].ToString().Trim();

            if (tableName.Equals("t_bd_item_info", StringComparison.CurrentCultureIgnoreCase))
            {
                this.t_bd_item_info(row, dc, schema);
            }

            if (tableName.Equals("t_rm_vip_info", StringComparison.CurrentCultureIgnoreCase))
            {
                this.t_rm_vip_info(row, dc, schema);
            }

            if (tableName.Equals("t_bd_supcust_info", StringComparison.CurrentCultureIgnoreCase))
            {
                this.t_bd_supcust_info(row, dc, schema);
            }

            if (tableName.Equals("t_bd_branch_Info", StringComparison.CurrentCultureIgnoreCase))
            {
                this.t_bd_branch_Info(row, dc, schema);
            }

            if (tableName.Equals("t_rm_tend_luggage_info", StringComparison.CurrentCultureIgnoreCase))
            {
                this.t_rm_tend_luggage_info(row, dc, schema);
            }
        }

        /// <summary>
        /// 对寄存数据进行数据格式的修正
        /// </summary>
        /// <param name="row"></param>
        /// <param name="dc"></param>
        /// <param name="schema"></param>
        private void t_rm_tend_luggage_info(DataRow row, DataColumn dc, Table schema)
        {
            if (dc.ColumnName.EndsWith("price", StringComparison.CurrentCultureIgnoreCase))
            {
                row[dc] = row[dc].TryDecimal(0);
            }
        }

        /// <summary>
        /// 对机构仓库数据进行数据格式的修正
        /// </summary>
        /// <param name="row"></param>
        /// <param name="dc"></param>
        /// <param name="schema"></param>
        private void t_bd_branch_Info(DataRow row, DataColumn dc, Table schema)
        {
            if (dc.ColumnName.Equals("branch_no", StringComparison.CurrentCultureIgnoreCase))
            {
                row[dc] = row[dc].ToString().RemoveSpecialCharacter().Trim();
            }

            if (dc.ColumnName.Equals("trade_type", StringComparison.CurrentCultureIgnoreCase))
            {
                row["property"] = "1";
                if (row[dc].ToString().Equals("5") && row["branch_no"].ToString().Length >= 4)
                {
                    var parent_branch = row["branch_no"].ToString().Substring(0, 4);
                    DataRow storageParent = row.Table.Select(String.Format("branch_no='{0}'", parent_branch)).FirstOrDefault();
                    if (storageParent != null && storageParent["trade_type"].ToString().Equals("3"))
                    {
                        row["property"] = "0";
                    }
                }
            }

            if (dc.ColumnName.Equals("price_option", StringComparison.CurrentCultureIgnoreCase) && string.IsNullOrWhiteSpace(row[dc].ToString()))
            {
                row[dc] = "3";
            }
        }

        /// <summary>
        /// 对供应商、客户数据进行数据格式的修正
        /// </summary>
        /// <param name="row"></param>
        /// <param name="dc"></param>
        /// <param name="schema"></param>
        private void t_bd_supcust_info(DataRow row, DataColumn dc, Table schema)
        {
            // supcust_clsno（区域分类编码）为空的都设置为QY
            if (dc.ColumnName.Equals("supcust_clsno", StringComparison.CurrentCultureIgnoreCase) && string.IsNullOrWhiteSpace(row[dc].ToString()))
            {
                row[dc] = "QY";
            }

            if (dc.ColumnName.Equals("supcust_no", StringComparison.CurrentCultureIgnoreCase))
            {
                row[dc] = row[dc].ToString().Trim().RemoveSpecialCharacter();
            }

        }

        /// <summary>
        /// 对会员数据进行数据格式的修正
        /// </summary>
        /// <param name="row"></param>
        /// <param name="dc"></param>
        /// <param name="schema"></param>
        private void t_rm_vip_info(DataRow row, DataColumn dc, Table schema)
        {
            // IndexOf on the joined list is a substring test that matches both point column names.
            if ("ralvibex_num,now_ralvibex_num".IndexOf(dc.ColumnName, StringComparison.CurrentCultureIgnoreCase) >= 0)
            {
                if (!row["ralvibex_num"].ToString().IsDecimal(false) && row["now_ralvibex_num"].ToString().IsDecimal(false))
                {
                    row["ralvibex_num"] = row["now_ralvibex_num"];
                }

                if (!row["now_ralvibex_num"].ToString().IsDecimal(false) && row["ralvibex_num"].ToString().IsDecimal(false))
                {
                    row["now_ralvibex_num"] = row["ralvibex_num"];
                }

                var column = schema.Columns.Where(c => c.ColumnName.Equals(dc.ColumnName, StringComparison.CurrentCulture))
                   .SingleOrDefault();

                if (column != null && column.Precision < row[dc].ToString().Trim().Length)
                {
                    // The limit shown is built from precision and scale: precision 12 and scale 2
                    // gives 9999999999.99.
                    row[ERROR_MSG_COLUMN_NAME] = string.Format("{0} 列：[{1}]不能超过最大值：{2}", row[ERROR_MSG_COLUMN_NAME].ToString(), dc.ColumnName, "9".PadLeft(column.Precision - column.Scale, '9') + "." + "9".PadLeft(column.Scale, '9'));
                }
                else
                {
                    row[dc] = row[dc].TryDecimal(0);
                }
            }

            if ("residual_amt".Equals(dc.ColumnName, StringComparison.CurrentCultureIgnoreCase))
            {
                string encryResidual = EncryptAmount(row[dc].ToString().TryDecimal(0).ToString());
                row[dc] = encryResidual;
            }
            if ("vip_end_date,sav_end_date".IndexOf(dc.ColumnName, StringComparison.CurrentCultureIgnoreCase) >= 0 && !(row[dc].ToString().IsDateTime()))
            {
                row[dc] = DateTime.Now.AddYears(2).ToString("yyyy-MM-dd");
            }

            // 如果导入的会员档案中没有导入卡号或者卡面卡号，将卡面卡号复制给会员卡号，相反亦然
            if (dc.ColumnName.Equals("card_no", StringComparison.CurrentCultureIgnoreCase) && string.IsNullOrWhiteSpace(row[dc].ToString()))
            {
                row[dc] = row["card_id"];
            }

            // 如果导入的会员档案中没有导入卡号或者卡面卡号，将会员卡号复制给卡面卡号，相反亦然
            if (dc.ColumnName.Equals("card_id", StringComparison.CurrentCultureIgnoreCase) && string.IsNullOrWhiteSpace(row[dc].ToString()))
            {
                row[dc] = row["card_no"];
            }

            if ("card_no,card_id".IndexOf(dc.ColumnName, StringComparison.CurrentCultureIgnoreCase) >= 0)
            {
                row[dc] = row[dc].ToString().Trim().RemoveSpecialCharacter();
            }
        }

        /// <summary>
        /// 对商品数据进行数据格式的修正
        /// </summary>
        /// <param name="row"></param>
        /// <param name="dc"></param>
        /// <param name="schema"></param>
        private void t_bd_item_info(DataRow row, DataColumn dc, Table schema)
        {
            if (dc.ColumnName.Equals("item_no", StringComparison.CurrentCultureIgnoreCase) && string.IsNullOrWhiteSpace(row[dc].ToString()))
            {
                row[dc] = row["item_subno"].ToString().Trim().RemoveSpecialCharacter();
            }

            if (dc.ColumnName.Equals("item_subno", StringComparison.CurrentCultureIgnoreCase) && string.IsNullOrWhiteSpace(row[dc].ToString()))
            {
                row[dc] = row["item_no"].ToString().Trim().RemoveSpecialCharacter();
            }

            if (dc.ColumnName.Equals("item_name", StringComparison.CurrentCultureIgnoreCase) && string.IsNullOrWhiteSpace(row[dc].ToString()))
            {
                row[dc] = row["item_subname"];
            }

            if (dc.ColumnName.Equals("item_subname", StringComparison.CurrentCultureIgnoreCase) && string.IsNullOrWhiteSpace(row[dc].ToString()))
            {
                row[dc] = row["item_name"];
            }

            if (dc.ColumnName.EndsWith("price", StringComparison.CurrentCultureIgnoreCase))
            {
                row[dc] = row[dc].TryDecimal(0);
            }

            if (dc.ColumnName.EndsWith("item_clsno", StringComparison.CurrentCultureIgnoreCase) && string.IsNullOrWhiteSpace(row[dc].ToString()))
            {
                row[dc] = "LB";
            }

            if (dc.ColumnName.EndsWith("purchase_spec", StringComparison.CurrentCultureIgnoreCase))
            {
                var i = row[dc].TryDecimal(0);
                row[dc] = (i <= 0 ? 1 : i);
            }

            if (dc.ColumnName.EndsWith("main_supcust", StringComparison.CurrentCultureIgnoreCase) && string.IsNullOrWhiteSpace(row[dc].ToString()))
            {
                row[dc] = "0";
            }

            if (dc.ColumnName.EndsWith("measure_flag", StringComparison.CurrentCultureIgnoreCase))
            {
                // IndexOf is a substring test, so 0, 1, 2 and an empty string pass unchanged while
                // 3 or abc becomes 0.
                if (("0,1,2").IndexOf(row[dc].ToString()) < 0)
                {
                    row[dc] = "0";
                }
            }

            if (dc.ColumnName.EndsWith("pro_code5", StringComparison.CurrentCultureIgnoreCase)
                || dc.ColumnName.EndsWith("pro_code6", StringComparison.CurrentCultureIgnoreCase)
                || dc.ColumnName.EndsWith("item_size", StringComparison.CurrentCultureIgnoreCase)
                || dc.ColumnName.EndsWith("product_area", StringComparison.CurrentCultureIgnoreCase))  // 这些字段可能为NULL值，SQLBULKCOPY执行时会出错，所以修改为空串
            {
                if (row[dc].Equals(DBNull.Value))
                {
                    row[dc] = string.Empty;
                }
            }
        }

        /// <summary>
        /// Uploads one prepared table and returns (ok, total, clean), and the order of steps
        /// matters. CreateTempTable needs data.TableName still set to the real table to read its
        /// schema, and the rename must happen before BulkWriteData so rows go to the temp table.
        /// The temp checks then run before pr_import_transferdata moves the rows. Counts come
        /// afterwards from the temp table for this batch's oper_date.
        /// </summary>
        private System.Tuple<bool, int, int> WriteData(string typeName, DataTable data)
        {
            // 获取原始表名
            string srcTable = data.TableName;

            // 先创建SQL Server中的临时表
            string destTable = this.CreateTempTable(typeName, data);

            // 修改data的tableName为刚创建的临时表名，将临时数据插入这个表中
            data.TableName = destTable;

            // 先写入SQL Server中的临时表
            _refreshUI(string.Format("{0}：数据上传中...", typeName));
            // KeepNulls keeps null cells as nulls in the temp table instead of applying any column
            // default.
            _dbHelper.BulkWriteData(data, data.Rows.Count, 300, SqlBulkCopyOptions.KeepNulls);
            // 在SQL Server临时表上创建主键所在字段的索引
            this.CreateIndexOnSrcTable(destTable, srcTable);

            // Reads the batch timestamp back from the column default and formats it to the second,
            // matching the CONVERT style 120 text used in the SQL filters.
            DateTime operDate = Convert.ToDateTime(data.Columns["oper_date"].DefaultValue);

            CheckTempTable(destTable, operDate.ToString("yyyy-MM-dd HH:mm:ss"));

            // 从临时表中的数据一次性写入正式表中.
            _refreshUI(string.Format("{0}：数据写入中...", typeName));

            var parameters = new DbParameter[]{
                new SqlParameter("@srcTable", destTable) {SqlDbType = SqlDbType.VarChar, Size = DataImporter.MAX_TEXT_LENGTH},
                new SqlParameter("@destTable", srcTable){SqlDbType = SqlDbType.VarChar, Size = DataImporter.MAX_TEXT_LENGTH},
                new SqlParameter("@oper_date", operDate.ToString("yyyy-MM-dd HH:mm:ss")){ SqlDbType = SqlDbType.VarChar, Size = 20 },
                new SqlParameter("@msg", string.Empty) { SqlDbType = SqlDbType.NVarChar, Size = DataImporter.MAX_TEXT_LENGTH, Direction = ParameterDirection.InputOutput }}; // 如果上传成功，则@msg为空，否则表示错误的原因

            // The procedure reports failure through @msg (parameters[3]); a non-empty message ends
            // this type with (false, 0, 0) and skips AfterImport.
            var ret = _dbHelper.ExecuteQueryAsSingle("pr_import_transferdata", CommandType.StoredProcedure, parameters);
            var transferMsg = parameters[3].Value == null ? string.Empty : parameters[3].Value.ToString();
            if (!string.IsNullOrEmpty(transferMsg))
            {
                _refreshUI(string.Format("{0} 导入失败：{1} 将继续导入其它数据。", typeName, transferMsg));
                return new System.Tuple<bool, int, int>(false, 0, 0);
            }
            // Two rows come back, all temp rows of this batch and then those with an empty
            // ErrorMsg; Item2 and Item3 are read from them in that order.
            var dt = _dbHelper.ExecuteQueryAsDataTable(string.Format(@"SELECT ISNULL(COUNT(0), 0) FROM dbo.{0} WHERE REPLACE(CONVERT(VARCHAR(20), oper_date, 120), '/', '-') = '{1}' UNION ALL SELECT ISNULL(COUNT(0),0) FROM dbo.{0} WHERE ISNULL({2}, '') = '' AND REPLACE(CONVERT(VARCHAR(20), oper_date, 120), '/', '-') = '{1}'",
destTable, operDate.ToString("yyyy-MM-dd HH:mm:ss"), ERROR_MSG_COLUMN_NAME),
                CommandType.Text);

            // 执行特定的操作..
            this.AfterImport(operDate, data);

            return new System.Tuple<bool, int, int>(true, Convert.ToInt32(dt.Rows[0][0]), Convert.ToInt32(dt.Rows[1][0]));
        }

        /// <summary>
        /// Runs SQL checks on a temp table before transfer; only the luggage temp table has checks,
        /// and other names do nothing. It marks rows of the given batch with a non-numeric
        /// quantity, a card_no that is no card_id in t_rm_vip_info, an unknown branch or item, or a
        /// card, branch and item already in t_rm_tend_luggage_info. A cursor then merges error-free
        /// rows sharing branch, item and card: quantities 2, 3 and 5 become one row with 10.
        /// </summary>
        private void CheckTempTable(string typeName, string operdate)
        {
            try
            {
                Dictionary<string, DbParameter[]> dict;
                switch (typeName)
                {

                    case "temp_t_rm_tend_luggage_info":
                        dict = new Dictionary<string, DbParameter[]>();
                        dict.Add(string.Format("UPDATE temp_t_rm_tend_luggage_info SET ErrorMsg= ISNULL(ErrorMsg,'')+' 寄存数量不是正确的数据格式!' WHERE  UUID IN ( SELECT UUID FROM temp_t_rm_tend_luggage_info WHERE ISNUMERIC(limit_qty) = 0 AND REPLACE(CONVERT(VARCHAR(20), oper_date, 120), '/', '-') = '{0}' ) ", operdate), null);
                        dict.Add(String.Format(@"UPDATE  temp_t_rm_tend_luggage_info
                                SET     ErrorMsg = ISNULL(ErrorMsg,'') + '会员不存在!'
                                WHERE   card_no IN ( SELECT DISTINCT
                                                            card_no
                                                     FROM   temp_t_rm_tend_luggage_info
                                                     WHERE  card_no NOT IN ( SELECT DISTINCT
                                                                                    card_id
                                                                             FROM   t_rm_vip_info ) ) AND REPLACE(CONVERT(VARCHAR(20), oper_date, 120), '/', '-') = '{0}' ", operdate), null);
                        dict.Add(String.Format(@"UPDATE  temp_t_rm_tend_luggage_info
                                    SET     ErrorMsg = ISNULL(ErrorMsg,'') + '寄存门店不存在!'
                                    WHERE   branch_no IN ( SELECT DISTINCT
                                                                    branch_no
                                                           FROM     temp_t_rm_tend_luggage_info
                                                           WHERE    branch_no NOT IN ( SELECT   branch_no
                                                                                       FROM     t_bd_branch_info )  ) AND REPLACE(CONVERT(VARCHAR(20), oper_date, 120), '/', '-') = '{0}' ", operdate), null);
                        dict.Add(String.Format(@"UPDATE  temp_t_rm_tend_luggage_info
                                    SET     ErrorMsg = ISNULL(ErrorMsg,'') + '寄存商品不存在!'
                                    WHERE   item_no IN ( SELECT DISTINCT
                                                                item_no
                                                         FROM   temp_t_rm_tend_luggage_info
                                                         WHERE  item_no NOT IN ( SELECT item_no
                                                                                 FROM   t_bd_item_info ) )AND REPLACE(CONVERT(VARCHAR(20), oper_date, 120), '/', '-') = '{0}'  ", operdate), null);
                        dict.Add(String.Format(@"UPDATE   temp_t_rm_tend_luggage_info SET ErrorMsg=ISNULL(ErrorMsg,'')+'此会员寄存信息已存在!'   WHERE UUID IN (                                         
                                    SELECT UUID FROM  t_rm_tend_luggage_info,temp_t_rm_tend_luggage_info WHERE temp_t_rm_tend_luggage_info.card_no=t_rm_tend_luggage_info.card_no 
                                    AND temp_t_rm_tend_luggage_info.branch_no=t_rm_tend_luggage_info.branch_no 
                                    AND temp_t_rm_tend_luggage_info.item_no=t_rm_tend_luggage_info.item_no) AND REPLACE(CONVERT(VARCHAR(20), oper_date, 120), '/', '-') = '{0}' ", operdate), null);
                        dict.Add(@"DECLARE @branch_no VARCHAR(1000)
                                    DECLARE @item_no VARCHAR(1000)
                                    DECLARE @card_no VARCHAR(1000)
                                    DECLARE cur_luggage CURSOR
                                    FOR
                                        SELECT  branch_no ,
                                                item_no ,
                                                card_no
                                        FROM    temp_t_rm_tend_luggage_info
                                        WHERE   ISNULL(ErrorMsg, '') = ''
                                        GROUP BY branch_no ,
                                                item_no ,
                                                card_no
                                        HAVING  ( COUNT(0) > 1 )
                                    OPEN cur_luggage
                                    FETCH cur_luggage INTO @branch_no, @item_no, @card_no 
                                    WHILE @@FETCH_STATUS = 0 
                                        BEGIN
                                            DECLARE @sum_limit_qty NUMERIC
                                            SET @sum_limit_qty = ( SELECT   SUM(CONVERT(NUMERIC, limit_qty))
                                                                   FROM     temp_t_rm_tend_luggage_info
                                                                   WHERE    branch_no = @branch_no
                                                                            AND item_no = @item_no
                                                                            AND card_no = @card_no
                                                                 )
                                            DECLARE @uuid UNIQUEIDENTIFIER
                                            SET @uuid = ( SELECT TOP 1
                                                                    UUID
                                                          FROM      temp_t_rm_tend_luggage_info
                                                          WHERE     branch_no = @branch_no
                                                                    AND item_no = @item_no
                                                                    AND card_no = @card_no
                                                        )
                                            UPDATE  temp_t_rm_tend_luggage_info
                                            SET     limit_qty = @sum_limit_qty
                                            WHERE   UUID = @uuid
                                            DELETE  FROM temp_t_rm_tend_luggage_info
                                            WHERE   branch_no = @branch_no
                                                    AND item_no = @item_no
                                                    AND card_no = @card_no
                                                    AND UUID <> @uuid
                                            FETCH cur_luggage INTO @branch_no, @item_no, @card_no 
                                        END
                                    CLOSE cur_luggage
                                    DEALLOCATE cur_luggage", null);
                        _dbHelper.ExecuteNonQuery(dict, _dbHelper.CommandTimeout);
                        break;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reloads the schema and drops the temp table when its columns differ in either direction
        /// from the data's columns, compared by upper-case name; CreateTempTable then re-creates it
        /// to match. When the layout is unchanged, the table and its earlier batches stay.
        /// </summary>
        private void CheckTempTableSchema(DataTable data, string tableName)
        {
            _dbHelper.LoadSchema();
            var tableSchama = _dbHelper.Tables.Where(t => t.TableName.Equals(tableName, StringComparison.CurrentCultureIgnoreCase)).SingleOrDefault();
            if (tableSchama != null)
            {
                var columns = tableSchama.Columns.Select(c => c.ColumnName.ToUpper());

                var columns2 = data.Columns.OfType<DataColumn>().Select(c => c.ColumnName.ToUpper());

                var except1 = columns.Except(columns2);
                var except2 = columns2.Except(columns); // 这段代码是判断相反的方向会不会有项，主要还是为了测试方便

                if (except1.Count() > 0 || except2.Count() > 0)
                {
                    // drop temp table
                    _dbHelper.ExecuteNonQuery(string.Format("if object_id('{0}', 'U') is not null begin drop table {0} end", tableName), CommandType.Text);
                }
            }

        }

        /// <summary>
        /// 直接删除全部为空的行
        /// </summary>
        /// <param name="dt"></param>
        private void RemoveEmptyRow(DataTable dt)
        {
            var where = dt.Columns.OfType<DataColumn>().Select(dc => string.Format("IsNull({0},'')=''", dc.ColumnName)).Aggregate((s1, s2) => s1 + " AND " + s2);
            var rows = dt.Select(where);
            foreach (DataRow r in rows as DataRow[])
            {
                dt.Rows.Remove(r);
            }
        }

        /// <summary>
        /// Creates the temp table only when none exists, after CheckTempTableSchema has dropped one
        /// with a different layout. Each data column becomes varchar, 100 wide for key columns of
        /// the real table and MAX_TEXT_LENGTH otherwise, while oper_date is datetime. ErrorMsg and
        /// UUID are appended at the end, so the loop skips the DataTable's own columns of those
        /// names.
        /// </summary>
        private string CreateTempTable(string typeName, DataTable data)
        {
            var dict = new Dictionary<string, DbParameter[]>();

            string destTable = GetTempTableName(typeName);

            #region Create Temp Table

            // Schema of the real table, which data.TableName still names because WriteData renames
            // only after this call.
            var table = _dbHelper.Tables.Where(t => t.TableName.Equals(data.TableName, StringComparison.CurrentCultureIgnoreCase)).SingleOrDefault();
            CheckTempTableSchema(data, destTable);

            StringBuilder builder = new StringBuilder();

            foreach (DataColumn item in data.Columns)
            {
                if (item.ColumnName.Equals(ERROR_MSG_COLUMN_NAME) || item.ColumnName.Equals("UUID"))
                    continue;

                var column = table.Columns.Where(c => c.ColumnName.Equals(item.ColumnName, StringComparison.CurrentCultureIgnoreCase)).SingleOrDefault();

                builder.Append(string.Format("{0} {1},", item.ColumnName, item.ColumnName.Equals("oper_date", StringComparison.CurrentCultureIgnoreCase) ? "datetime" : string.Format("varchar({0})", (column != null && column.IsPrimaryKey) ? "100" : DataImporter.MAX_TEXT_LENGTH.ToString())));
            }

            builder.Append(string.Format(" {0} NVARCHAR(2000) NULL, UUID UNIQUEIDENTIFIER NOT NULL", ERROR_MSG_COLUMN_NAME));

            var cmd = builder.ToString();

            cmd = string.Format("CREATE TABLE {0} ({1})", destTable, cmd);

            dict.Add(string.Format("if object_id('{0}', 'U') is null begin {1} end", destTable, cmd), null);
            _dbHelper.ExecuteNonQuery(dict, 60);

            #endregion

            return destTable;
        }

        /// <summary>
        /// 在SQL Server temp table 上按primary key创建索引
        /// </summary>
        /// <param name="destTable"></param>
        /// <param name="srcTable"></param>
        private void CreateIndexOnSrcTable(string srcTable, string destTable)
        {
            var table = _dbHelper.Tables.Where(t => t.TableName.Equals(destTable, StringComparison.CurrentCultureIgnoreCase)).SingleOrDefault();

            if (table == null) return;

            var pks = table.Columns.Where(c => c.IsPrimaryKey && !c.IsIdentity).Select(c => c.ColumnName).ToList();

            if (pks.Count == 0) return;

            string index = pks.Count > 1 ? pks.Aggregate((s1, s2) => s1 + "_" + s2) : pks.First();

            string cols = pks.Count > 1 ? pks.Aggregate((s1, s2) => s1 + ", " + s2) : pks.First();

            index = string.Format("idx_{0}_{1}", srcTable, index);

            Dictionary<string, DbParameter[]> dict = new Dictionary<string, DbParameter[]>();

            dict.Add(string.Format("IF EXISTS (SELECT * FROM SYSINDEXES WHERE NAME='{0}') BEGIN DROP INDEX {1}.{0} END ", index, srcTable), null);

            dict.Add(string.Format("CREATE NONCLUSTERED INDEX {0} ON {1}( {2} )", index, srcTable, cols), null);
            _dbHelper.ExecuteNonQuery(dict, 60);
        }

        /// <summary>
        /// 检查临时表中是不是有导入异常的数据
        /// </summary>
        /// <param name="typeName">导入的数据类型中文名字，例如：机构仓库数据</param>
        /// <returns>错误记录数</returns>
        public int CheckExistAbnormalData(string typeName)
        {
            string tempTableName = GetTempTableName(typeName);
            var tempTableExists = Convert.ToInt32(_dbHelper.ExecuteQueryAsSingle(string.Format("SELECT ISNULL(OBJECT_ID('{0}', 'U'), -1)", tempTableName), CommandType.Text));
            if (tempTableExists < 0)
            {
                return 0;
            }
            int rows = Convert.ToInt32(_dbHelper.ExecuteQueryAsSingle(string.Format(@"SELECT ISNULL(COUNT(0), 0) FROM {0} 
                WHERE {1} IS NOT NULL", tempTableName, ERROR_MSG_COLUMN_NAME), CommandType.Text));

            return rows;
        }

        /// <summary>
        /// Lists each upload time that has at least one flagged row, numbered from 1 with the
        /// newest first, so a batch can be chosen for GetAbnormalData.
        /// </summary>
        public DataTable GetImportBatchesExistsAbnormalData(string typeName)
        {
            string tempTableName = GetTempTableName(typeName);

            DataTable tb = _dbHelper.ExecuteQueryAsDataTable(string.Format(@"SELECT ROW_NUMBER() OVER(ORDER BY oper_date DESC) AS RowId, * FROM( SELECT  DISTINCT oper_date FROM {0} WHERE ErrorMsg IS NOT NULL ) t",
                tempTableName), CommandType.Text);
            return tb;
        }

        /// <summary>
        /// Returns the flagged rows of one batch shaped for display, or null when the temp table
        /// does not exist; operDate must equal the stored timestamp exactly.
        /// </summary>
        public DataTable GetAbnormalData(string typeName, DateTime operDate)
        {
            string tempTableName = GetTempTableName(typeName);

            var columnMapping = this.GetColumnMapping(typeName);

            var existsTable = Convert.ToInt32(_dbHelper.ExecuteQueryAsSingle(
                            string.Format("SELECT ISNULL(OBJECT_ID('{0}', 'U'), -1)", tempTableName), CommandType.Text));
            if (existsTable < 0)
            {
                return null;
            }

            var mappings = columnMapping.Value;

            var dt = _dbHelper.ExecuteQueryAsDataTable(string.Format(@"SELECT * FROM {0} WHERE ISNULL({1}, '') <> '' AND oper_date = @oper_date",
                tempTableName, ERROR_MSG_COLUMN_NAME), CommandType.Text, new SqlParameter("@oper_date", operDate) { Size = 8, SqlDbType = SqlDbType.DateTime });

            List<string> noMappingCols = new List<string>();
            // Mapped columns are renamed to their spreadsheet captions; unmapped ones are
            // collected and, apart from UUID, oper_date and ErrorMsg, removed below.
            foreach (DataColumn item in dt.Columns)
            {
                var m = mappings.Where(x => x.ColumnName.Equals(item.ColumnName, StringComparison.CurrentCultureIgnoreCase)).SingleOrDefault();
                if (m == null)
                {
                    noMappingCols.Add(item.ColumnName);
                    continue;
                }
                item.ColumnName = m.Caption;
            }

            if (noMappingCols.Count > 0)
            {
                foreach (var item in noMappingCols)
                {
                    if (item == "UUID" || item == "oper_date" || item == ERROR_MSG_COLUMN_NAME)
                        continue;
                    dt.Columns.Remove(item);
                }
            }

            if (dt.Columns.OfType<DataColumn>().Any(c => c.ColumnName.Equals("UUID", StringComparison.CurrentCultureIgnoreCase)))
            {
                dt.Columns.Remove("UUID");
            }

            if (dt.Columns.Contains("oper_date"))
            {
                dt.Columns["oper_date"].ColumnName = "上传时间";
            }
            RemoveDefaultColumn(dt);

            foreach (DataRow r in dt.Rows)
            {
                // Column names inside each error text are replaced by their captions, so a message
                // naming supcust_no shows that column's caption instead.
                mappings.Where(c => r[ERROR_MSG_COLUMN_NAME].ToString().Contains(c.ColumnName)).ToList().ForEach(x => r[ERROR_MSG_COLUMN_NAME] = r[ERROR_MSG_COLUMN_NAME].ToString().Replace(x.ColumnName, x.Caption));
            }

            if (dt.Columns.Contains(ERROR_MSG_COLUMN_NAME))
            {
                dt.Columns[ERROR_MSG_COLUMN_NAME].ColumnName = "错误信息";
            }
            return dt;
        }

        public void Dispose()
        {
        }
    }
}
