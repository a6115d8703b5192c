/*
 * Reads cooking-method data from the selrofen_cp_memo, selrofen_cp_dish_memo and selrofen_bt_dish
 * tables and turns each result row into a byte record for the mobile client. Each method runs one
 * SQL query, converts each column with StringToByteArray at a width matching its SQL comment,
 * appends a one-byte flag or a BitConverter-encoded price where present, and wraps the bytes in a
 * DataModel with a 1-based Index. The list goes through GetSuccessResponse, and any exception
 * becomes a GetErrorResponse result.
 */
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Mobile.Common.Services;
using System;
using System.Data;
using System.Collections.Generic;

namespace EVMETOR.Mobile.Common.Business
{
    [ProductFlag(ProductCodes.isshsk9)]
    public class MakeService : ServiceBase, IMakeService
    {
        private IDatabaseHelper _dbHelper;
        public MakeService()
        {
            // The helper is created once per instance, and all three queries run through it.
            _dbHelper = DataProviderFactory.CreateDataProvider();
        }

        /// <summary>
        /// 获取做法列表
        /// </summary>
        public ReturnModel GetMakes()
        {
            try
            {
                // The CASE turns ch_qtyflag into the decimal text of the function byte: 'Y' gives
                // 17 (0x11, quantity editable and price added by quantity), 'B' gives 32 (0x20,
                // quantity follows the dish), and anything else, including NULL, gives 0.
                string sql = @"SELECT ch_no as cCode,				 --做法编码 3
		   vch_print_memo as cName,	--做法名称 14
		    CASE WHEN coalesce(ch_qtyflag,'N') = 'Y' THEN '17' when  coalesce(ch_qtyflag,'N') = 'B' then '32' ELSE '0' end as iFunValue,
		   --高4位按位表示，功能值（0:不能改价改量 1:可改数量 2:可改价格 3:可改数量与价格），低4位按数值型表示,功能值（0:不能改价改量 1:可改数量 2:可改价格 3:可改数量与价格）
		   -- 具体组合如下：  0x00：不能改价改量，不按数量加价       0x10：不能改价改量，按数量加价
							--0x20：不能改价改量，做法数量跟随菜品走 0x01：可改数量，不按数量加价
							--0x11：可改数量，按数量加价			 0x21：可改数量，做法数量跟随菜品走

							--0x02：可改价格，不按数量加价			 0x12：可改价格，按数量加价
							--0x22：可改价格，做法数量跟随菜品走     0x03：可改数量与价格，不按数量加价
							--0x13：可改数量与价格，按数量加价       0x23：可改数量与价格，做法数量跟随菜品走	
		   num_price   as fPrice --做法单价(5位整数?、2位小数)
		   FROM selrofen_cp_memo ORDER BY ch_no limit 1000";

                var dt = _dbHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
                var list = new List<DataModel>();
                // A null or empty table skips the loop and falls through to the placeholder record
                // below.
                if (dt.IsNotNullOrEmpty())
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        var bytes = new List<byte>();
                        // Record layout: 3 bytes of code, 14 bytes of name, 1 function byte, then
                        // the price; the offsets depend on this order.
                        bytes.AddRange(StringToByteArray(row["cCode"].ToString(), 3));
                        bytes.AddRange(StringToByteArray(row["cName"].ToString(), 14));
                        bytes.Add(Convert.ToByte(row["iFunValue"].ToString()));

                        // Price is sent in hundredths, so 12.50 becomes 1250. BitConverter writes
                        // it in the platform's byte order (BitConverter.IsLittleEndian).
                        var price = row["fPrice"].TryDec() * 100;
                        bytes.AddRange(BitConverter.GetBytes(price.TryInt()));
                        list.Add(new DataModel { Index = dt.Rows.IndexOf(row) + 1, Data = bytes.ToArray(), Length = bytes.Count });
                    }
                }
                // With no rows, a single zero-length record with Index 1 is returned instead of an
                // empty list.
                if (list.Count == 0)
                {
                    list.Add(new DataModel { Index = 1, Data = new byte[0], Length = 0 });
                }
                return new ReturnModel { Code = 0, Datas = GetSuccessResponse(list) };
            }
            catch (Exception)
            {
                // Both paths return Code 0, so success and failure differ only in the Datas
                // payload.
                return new ReturnModel { Code = 0, Datas = GetErrorResponse("查询失败") };
            }
        }

        /// <summary>
        ///做法助记码索引表。索引处理是指按照指定规则将数据库表中要素进行分类、分组以快速查找的处理
        /// </summary>
        public ReturnModel GetMakeIndex()
        {
            try
            {
                // Only rows with a non-empty spell code are kept, and they are uppercased and
                // ordered by that uppercased value.
                string sql = @"SELECT UPPER(vch_spell) as cIndexCode,				 --助词码编码 10
		   ch_no as cMakeCode	--做法编码 
		   FROM selrofen_cp_memo WHERE coalesce(vch_spell,'') <> '' ORDER BY UPPER(vch_spell) limit 1000";

                var dt = _dbHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
                var list = new List<DataModel>();
                if (dt.IsNotNullOrEmpty())
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        var bytes = new List<byte>();
                        // Record layout: 10 bytes of index code followed by 3 bytes of
                        // cooking-method code, with no price.
                        bytes.AddRange(StringToByteArray(row["cIndexCode"].ToString(), 10));
                        bytes.AddRange(StringToByteArray(row["cMakeCode"].ToString(), 3));
                        list.Add(new DataModel { Index = dt.Rows.IndexOf(row) + 1, Data = bytes.ToArray(), Length = bytes.Count });
                    }
                }
                if (list.Count == 0)
                {
                    list.Add(new DataModel { Index = 1, Data = new byte[0], Length = 0 });
                }
                return new ReturnModel { Code = 0, Datas = GetSuccessResponse(list) };
            }
            catch (Exception)
            {
                return new ReturnModel { Code = 0, Datas = GetErrorResponse("查询失败") };
            }
        }

        /// <summary>
        ///菜品做法对应表，一个菜品可有多个做法，一个做法可被多个菜使用
        /// </summary>
        public ReturnModel GetDishMakes()
        {
            try
            {
                // Dish codes come from the joined dish row, and only dishes with a non-empty code,
                // a stop flag of 'N' and a down flag of 'Y' (NULL counted as 'Y') are included.
                // This query has no row limit, unlike the other two.
                string sql = @"SELECT b.vch_dcb_code as cDishCode,--菜品编码 5 
	                A.ch_memono as cMakeCode,  --做法编码 3
	                coalesce(A.num_price,0.00) as fprice  --做法单价(5位整数?、2位小数)
	                FROM selrofen_cp_dish_memo A, selrofen_bt_dish B,selrofen_bt_dish_series C
	                WHERE trim(A.ch_dishno) = trim(B.ch_dishno)
	                AND B.ch_seriesno = c.ch_seriesno
	                AND coalesce(b.vch_dcb_code,'')<> ''
	                AND coalesce(b.ch_stopflag,'N')='N' and coalesce(b.ch_downflag,'Y') = 'Y' --and coalesce(ch_tempflag,'N') = 'N' 
	                ORDER BY B.vch_dcb_code,A.ch_memono";

                var dt = _dbHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
                var list = new List<DataModel>();
                if (dt.IsNotNullOrEmpty())
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        var bytes = new List<byte>();
                        bytes.AddRange(StringToByteArray(row["cDishCode"].ToString(), 5));
                        bytes.AddRange(StringToByteArray(row["cMakeCode"].ToString(), 3));

                        // The SQL alias is fprice, but DataTable column lookup falls back to a
                        // case-insensitive match, so "fPrice" still finds it. A NULL price is
                        // already turned into 0.00 by the query.
                        var price = row["fPrice"].TryDec() * 100;
                        bytes.AddRange(BitConverter.GetBytes(price.TryInt()));
                        list.Add(new DataModel { Index = dt.Rows.IndexOf(row) + 1, Data = bytes.ToArray(), Length = bytes.Count });
                    }
                }
                if (list.Count == 0)
                {
                    list.Add(new DataModel { Index = 1, Data = new byte[0], Length = 0 });
                }
                return new ReturnModel { Code = 0, Datas = GetSuccessResponse(list) };
            }
            catch (Exception)
            {
                return new ReturnModel { Code = 0, Datas = GetErrorResponse("查询失败") };
            }
        }
    }
}
