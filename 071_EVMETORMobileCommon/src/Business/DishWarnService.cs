/*
 * Builds binary warning records for dishes whose warning window covers the current time.
 * QueryDishWarn joins each warning to its dish and unit, packs every row into bytes (code, name
 * with spec, unit and remaining quantity as a float), numbers the records from 1, and returns them
 * in a success response. Any exception is returned as an error response instead of being thrown.
 */
using System;
using System.Collections.Generic;
using EVMETOR.Core.Data;
using EVMETOR.Mobile.Common;
using EVMETOR.Mobile.Common.Services;
using EVMETOR.Mobile.Common.ServiceModel;
using System.Data.Common;
using EVMETOR.Core;
using System.Data;

namespace EVMETOR.Mobile.Common.Business
{
    /// <summary>
    /// 菜品预警服务类
    /// </summary>
    [ProductFlag(ProductCodes.isshsk9)]
    public class DishWarnService : ServiceBase, IDishWarnService
    {
        private IDatabaseHelper _dbHelper;

        public DishWarnService()
        {
            _dbHelper = DataProviderFactory.CreateDataProvider();
        }

        public ReturnModel QueryDishWarn(string operId)
        {
            try
            {
                // BETWEEN includes both ends of the window. Although dish b is left-joined, the
                // filters on b's stop and down flags drop warnings with no matching dish, because
                // NULL fails those comparisons.
                string strSQL = string.Format(@"select	
                               a.int_flowID,
                               a.ch_dishno,
                               a.vch_spec,
                               a.num_warn,
                               a.num_sale,
                               a.vch_operID,
                               a.dt_operdate,
                               a.dt_end,
                               a.ch_state,
                               a.vch_cancel,
                               a.dt_cancel,
                               a.ch_typeflag,                               
                               b.vch_dcb_code,    
                               b.vch_dishname,                           
                               c.vch_unitname
                               from	selrofen_u_dish_warn a left join selrofen_bt_dish b on trim(a.ch_dishno) = trim(b.ch_dishno )                  
                               left join selrofen_bt_dish_unit c on trim(b.ch_unitno) = trim(c.ch_unitno)
                               where	'{0}' between a.dt_operdate and a.dt_end and a.ch_state = '1' 
                               and b.ch_stopflag='N' and b.ch_downflag='Y'", DateTime.Now.GetGeneralTimeString("yyyy-MM-dd HH:mm:ss"));
                DataTable dtResult = _dbHelper.ExecuteQueryAsDataTable(strSQL);
                List<DataModel> lstDataModel = new List<DataModel>();
                foreach (DataRow dr in dtResult.Rows)
                {
                    List<byte> lstDataResult = new List<byte>();
                    // The numbers 5, 20 and 4 give StringToByteArray the field sizes for code,
                    // name and unit.
                    lstDataResult.AddRange(StringToByteArray(dr["vch_dcb_code"].ToString(), 5));//菜品代码
                    // A spec is added in full-width brackets, e.g. Soup with spec Large gives
                    // Soup（Large）; an empty or NULL spec leaves just the name, since DBNull
                    // converts to an empty string.
                    lstDataResult.AddRange(StringToByteArray(string.Format("{0}{1}", dr["vch_dishname"].ToString(), string.IsNullOrEmpty(dr["vch_spec"].ToString()) ? "" : "（" + dr["vch_spec"].ToString() + "）"), 20));//菜品名称（规格）
                    lstDataResult.AddRange(StringToByteArray(dr["vch_unitname"].ToString(), 4));//单位
                    
                    float num_warn = 0;
                    // A value that fails to parse leaves the quantity at 0.
                    float.TryParse(dr["num_warn"].TryStr(),out num_warn);
                    float num_sale = 0;
                    float.TryParse(dr["num_sale"].TryStr(),out num_sale);

                    // Warn 10 and sold 3 give 7.0, and the result goes negative once sales pass
                    // the warning amount; BitConverter writes the float's 4 bytes in the machine's
                    // byte order.
                    lstDataResult.AddRange(BitConverter.GetBytes(num_warn- num_sale));//档口余量(预警数量-已售出菜品数量)
                    // Index is the row position plus one, so the first record is 1, and Length is
                    // the byte count of Data.
                    lstDataModel.Add(new DataModel()
                    {
                        Index = dtResult.Rows.IndexOf(dr) + 1,
                        Data = lstDataResult.ToArray(),
                        Length = lstDataResult.Count
                    });
                }
                return new ReturnModel()
                {
                    Code = 0,
                    Datas = GetSuccessResponse(lstDataModel)
                };
            }
            catch (Exception)
            {
                // Code is 0 here as well, so the failure shows only in Datas.
                return new ReturnModel()
                {
                    Code = 0,
                    Datas = GetErrorResponse("查询失败")
                };
            }
        }
    }
}
