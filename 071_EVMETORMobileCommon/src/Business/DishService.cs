using System;
using System.Collections.Generic;
using System.Data;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Mobile.Common.Services;

namespace EVMETOR.Mobile.Common.Business
{
    /// <summary>
    /// 点菜宝菜品业务类: the handhelds' menu, one fixed-width record a row, as the sold-out and
    /// make records are: dish code (vch_dcb_code) 5, name 20, unit 4, spec 10, price in cents
    /// (Int32) 4, spell 10 (53 bytes); series: number 2, name 20; groups (types): number 4, name
    /// 20, series 2; code index: spell 10, code 5; specs: code 5, spec 10, price in cents 4;
    /// return reasons: 50. Only dishes with a code, not stopped and sent down are listed.
    /// </summary>
    [ProductFlag(ProductCodes.isshsk9)]
    public class DishService : ServiceBase, IDishService
    {
        private const string Dishes = "from selrofen_bt_dish a left join selrofen_bt_dish_unit b on a.ch_unitno = b.ch_unitno where coalesce(a.vch_dcb_code, '') <> '' and a.ch_stopflag = 'N' and a.ch_downflag = 'Y'";

        private IDatabaseHelper _dbHelper;

        public DishService()
        {
            _dbHelper = DataProviderFactory.CreateDataProvider();
        }

        public ReturnModel GetDishSeries()
        {
            return Rows("select ch_seriesno, vch_seriesname from selrofen_bt_dish_series order by ch_seriesno",
                r => Bytes(Text(r, "ch_seriesno", 2), Text(r, "vch_seriesname", 20)));
        }

        public ReturnModel GetDishs()
        {
            return Rows("select a.vch_dcb_code, a.vch_dishname, b.vch_unitname, a.vch_spec, a.num_price1, a.vch_spell " + Dishes + " order by a.vch_dcb_code",
                r => Bytes(Text(r, "vch_dcb_code", 5), Text(r, "vch_dishname", 20), Text(r, "vch_unitname", 4), Text(r, "vch_spec", 10), Cents(r, "num_price1"), Text(r, "vch_spell", 10)));
        }

        public ReturnModel GetDishCodeIndex()
        {
            return Rows("select a.vch_spell, a.vch_dcb_code " + Dishes + " and coalesce(a.vch_spell, '') <> '' order by a.vch_spell",
                r => Bytes(Text(r, "vch_spell", 10), Text(r, "vch_dcb_code", 5)));
        }

        public ReturnModel GetDishGroups()
        {
            return Rows("select ch_typeno, vch_typename, ch_seriesno from selrofen_bt_dish_type order by ch_typeno",
                r => Bytes(Text(r, "ch_typeno", 4), Text(r, "vch_typename", 20), Text(r, "ch_seriesno", 2)));
        }

        public ReturnModel GetDishSpecs()
        {
            return Rows("select a.vch_dcb_code, s.vch_spec, s.num_price1 from selrofen_bt_dish_spec s join selrofen_bt_dish a on a.ch_dishno = s.ch_dishno"
                + " where coalesce(a.vch_dcb_code, '') <> '' and a.ch_stopflag = 'N' and a.ch_downflag = 'Y' order by a.vch_dcb_code, s.vch_spec",
                r => Bytes(Text(r, "vch_dcb_code", 5), Text(r, "vch_spec", 10), Cents(r, "num_price1")));
        }

        public ReturnModel GetReturnDishReason()
        {
            return Rows("select vch_reason from selrofen_bt_reason where vch_type = '退项原因' order by int_flowID", r => Text(r, "vch_reason", 50));
        }

        public ReturnModel GetSpecialInfo()
        {
            return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse("此功能暂不支持！") };
        }

        private ReturnModel Rows(string sql, Func<DataRow, byte[]> record)
        {
            try
            {
                DataTable dt = _dbHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
                var list = new List<DataModel>();
                foreach (DataRow row in dt.Rows)
                {
                    byte[] bytes = record(row);
                    list.Add(new DataModel { Index = list.Count + 1, Data = bytes, Length = bytes.Length });
                }
                return new ReturnModel { Code = SystemCode.Successful, Datas = GetSuccessResponse(list) };
            }
            catch (Exception)
            {
                return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse("查询失败") };
            }
        }

        private byte[] Text(DataRow row, string column, int size)
        {
            return StringToByteArray(row[column].ToString().Trim(), size);
        }

        private static byte[] Cents(DataRow row, string column)
        {
            return BitConverter.GetBytes((row[column].TryDec() * 100).TryInt());
        }

        private static byte[] Bytes(params byte[][] fields)
        {
            var bytes = new List<byte>();
            foreach (byte[] field in fields)
            {
                bytes.AddRange(field);
            }
            return bytes.ToArray();
        }
    }
}
