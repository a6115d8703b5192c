/*
 * Business layer for sheet-number definition records. The IBaseBll members pass entities and list
 * parameters to one SYSSheetNoDal and return its results. DataRowToIEntity maps a result row onto
 * a t_sys_sheet_no. Unlike the sheet classes beside it, this class does not derive from
 * BaseSheetBll and adds no methods of its own.
 */
using System.Linq;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using System.Data;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.BLL
{
    ///<summary>
    ///从Model-SYS-SheetNo 生成
    ///</summary>
    public class SYSSheetNoBll : IBaseBll
    {
        /// <summary>
        /// Created with the object and used by each method in this class.
        /// </summary>
        private SYSSheetNoDal _dal = new SYSSheetNoDal();

        #region Interface 接口实现

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        /// <summary>
        /// Insert, Update and Delete treat any DAL result above zero as success and return false
        /// for zero.
        /// </summary>
        public bool Insert(IEntity entity)
        {
            return _dal.Insert(entity) > 0;
        }

        public bool Update(IEntity entity)
        {            
            return _dal.Update(entity) > 0;
        }
      
        public bool Delete(IEntity entity)
        {
            return _dal.Delete(entity) > 0;
        }

        public DataTable Select(ListParams listParms)
        {
            return _dal.Select(listParms);
        }

        public DataTable Select()
        {
            return _dal.Select();
        }

        public IEntity DataRowToIEntity(DataRow row)
        {
            // Every column named below must be present in the row, or the DataRow indexer throws
            // ArgumentException. sheet_value, up_rate and dn_rate are read as decimals and
            // print_num as an integer; the others, including default_price1 and default_price2,
            // are read as strings.
            t_sys_sheet_no Model = new t_sys_sheet_no();

            Model.sheet_id = SIString.TryStr(row["sheet_id"]);
            Model.trans_type = SIString.TryStr(row["trans_type"]);
            Model.sheet_name = SIString.TryStr(row["sheet_name"]);
            Model.in_flag = SIString.TryStr(row["in_flag"]);
            Model.sheet_value = SIString.TryDec(row["sheet_value"]);
            Model.sheet_type = SIString.TryStr(row["sheet_type"]);
            Model.sheet_flag = SIString.TryStr(row["sheet_flag"]);
            Model.dw_code = SIString.TryStr(row["dw_code"]);
            Model.approve_flag = SIString.TryStr(row["approve_flag"]);
            Model.w_code = SIString.TryStr(row["w_code"]);
            Model.parm = SIString.TryStr(row["parm"]);
            Model.master_dwo = SIString.TryStr(row["master_dwo"]);
            Model.detail_dwo = SIString.TryStr(row["detail_dwo"]);
            Model.current_temp = SIString.TryStr(row["current_temp"]);
            Model.default_price1 = SIString.TryStr(row["default_price1"]);
            Model.default_price2 = SIString.TryStr(row["default_price2"]);
            Model.modify_price = SIString.TryStr(row["modify_price"]);
            Model.up_rate = SIString.TryDec(row["up_rate"]);
            Model.dn_rate = SIString.TryDec(row["dn_rate"]);
            Model.print_num = SIString.TryInt(row["print_num"]);
            Model.change_cost = SIString.TryStr(row["change_cost"]);

            return Model;
        }

        #endregion




       
    }
}
