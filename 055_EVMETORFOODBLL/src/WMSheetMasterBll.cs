/*
 * Combines BaseSheetBll's sheet handling, configured with a WMSheetMasterDal as CommDal, with a
 * direct IBaseBll implementation over t_wm_sheet_master. GetEntity fetches a sheet's master data
 * by sheet number and maps its first row with DataRowToIEntityNew. That method first fills the
 * plain table fields through DataRowToIEntity, then adds supplier and branch display text and
 * payment amounts from extra columns. The supplier text depends on system parameters read through
 * GCommonBll at mapping time, and the other public methods pass their arguments to a
 * WMSheetMasterDal and return its results.
 */
using System.Linq;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Model;
using System.Data;
using EVMETOR.FOOD.DAL;
using EVMETOR.Renbenor.Util;
namespace EVMETOR.FOOD.BLL
{
    public class WMSheetMasterBll : BaseSheetBll ,IBaseBll 
    {

        public WMSheetMasterBll()
        {
            CommDal = new EVMETOR.FOOD.DAL.WMSheetMasterDal();
        }

        /// <summary>
        /// This is one of two further WMSheetMasterDal instances besides CommDal. This one serves
        /// GetEntity, GetPOSheet and GetDetailsBySheetNoByOrder, while _dal below serves the
        /// IBaseBll members.
        /// </summary>
        WMSheetMasterDal _wMSheetMasterBll = new WMSheetMasterDal();

        WMSheetMasterDal _dal = new WMSheetMasterDal();
        /// <summary>
        /// Returns null when no row matches the sheet number. Only the first row is mapped, and it
        /// must include the extra columns that DataRowToIEntityNew reads besides the plain table
        /// columns.
        /// </summary>
        public override IEntity GetEntity(string sheetNo)
        {
            DataTable dt = _wMSheetMasterBll.GetMasterSheetDataBySheetNo(sheetNo);
            if (dt.Rows.Count > 0)
            {
                return DataRowToIEntityNew(dt.Rows[0]);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// </summary>
        /// <param name="voucherNo"></param>
        /// <returns></returns>
        public bool GetPOSheet(string voucherNo)
        {
            // Returns the DAL's GetSOSheet result for this voucher number unchanged.
            return _wMSheetMasterBll.GetSOSheet(voucherNo);
        }
        
        /// <summary>
        /// 根据配送单号获取单据明细
        /// </summary>
        /// <param name="voucherNo"></param>
        /// <returns></returns>
        public DataTable GetDetailsBySheetNoByOrder(string voucherNo)
        {
            return _wMSheetMasterBll.GetDetailsBySheetNoByOrder(voucherNo);
        }
        /// <summary>
        /// 视图表
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public IEntity DataRowToIEntityNew(DataRow row)
        {
            // The cast does not yield null here, because DataRowToIEntity in this class builds and
            // returns a t_wm_sheet_master.
            t_wm_sheet_master entity = DataRowToIEntity(row) as t_wm_sheet_master;

            entity.supcust_name = SIString.TryStr (row["sup_name"]);
            // Extra supplier details are appended only when the show_customername parameter reads
            // "1"; otherwise supcust_name is just sup_name.
            if (GCommonBll.GetSysParm("000", "show_customername", "0") == "1")//显示商品联系人的 
            {
                string show_message_cust = SIString.TryStr(GCommonBll.GetSysParm("000", "show_message_cust", "00000"));
                // Padding to six characters keeps Substring(1,1) through Substring(5,1) in range
                // for shorter values. The character at index 0 is never checked, and a longer
                // value is left as it is, so anything past index 5 is ignored.
                show_message_cust = show_message_cust.PadRight(6, '0');
                // Positions 1 to 5 switch on sup_addr, sup_man, mobile, sup_tel and zip in that
                // order, and each value is appended after a comma only when non-empty. Because &&
                // short-circuits, a column is read only when its flag is set. For example, "01010"
                // pads to "010100", so sup_name "N" with address "A" and mobile "M" becomes
                // "N,A,M".
                if (show_message_cust.Substring(1, 1) == "1" && !string.IsNullOrEmpty(SIString.TryStr(row["sup_addr"])))
                {
                    entity.supcust_name = entity.supcust_name + "," + SIString.TryStr(row["sup_addr"]);
                }
                if (show_message_cust.Substring(2, 1) == "1" && !string.IsNullOrEmpty(SIString.TryStr(row["sup_man"])))
                {
                    entity.supcust_name = entity.supcust_name + "," + SIString.TryStr(row["sup_man"]);
                }
                if (show_message_cust.Substring(3, 1) == "1" && !string.IsNullOrEmpty(SIString.TryStr(row["mobile"])))
                {
                    entity.supcust_name = entity.supcust_name + "," + SIString.TryStr(row["mobile"]);
                }
                if (show_message_cust.Substring(4, 1) == "1" && !string.IsNullOrEmpty(SIString.TryStr(row["sup_tel"])))
                {
                    entity.supcust_name = entity.supcust_name + "," + SIString.TryStr(row["sup_tel"]);
                }
                if (show_message_cust.Substring(5, 1) == "1" && !string.IsNullOrEmpty(SIString.TryStr(row["zip"])))
                {
                    entity.supcust_name = entity.supcust_name + "," + SIString.TryStr(row["zip"]);
                }
            }
            // These five columns are read unconditionally, so every row passed here must contain
            // them along with sup_name.
            entity.branch_name = SIString.TryStr(row["branch_name"]);
            entity.rc_amt = SIString.TryDec(row["rc_amt"]);
            entity.should_amt = SIString.TryDec(row["should_amt"]);
            entity.already_amt = SIString.TryDec(row["already_amt"]);
            entity.no_pay_amt = SIString.TryDec(row["no_pay_amt"]);

            return entity;
        }

        #region IBaseBll 成员

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        /// <summary>
        /// True when the DAL reports a positive count; Update and Delete use the same test.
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

        /// <summary>
        /// Maps only columns of the master table itself, and each must be present or the DataRow
        /// indexer throws ArgumentException. The date fields use TryDateTime, print_num uses
        /// TryInt, and discount, paid_amt, sheet_amt and total_money use TryDec.
        /// </summary>
        public IEntity DataRowToIEntity(DataRow row)
        {
            t_wm_sheet_master model = new t_wm_sheet_master();
            model.sheet_no = SIString.TryStr(row["sheet_no"]);
            model.trans_no = SIString.TryStr(row["trans_no"]);
            model.db_no = SIString.TryStr(row["db_no"]);
            model.voucher_no = SIString.TryStr(row["voucher_no"]);
            model.branch_no = SIString.TryStr(row["branch_no"]);
            model.supcust_no = SIString.TryStr(row["supcust_no"]);
            model.pay_way = SIString.TryStr(row["pay_way"]);
            model.discount = SIString.TryDec(row["discount"]);
            model.coin_no = SIString.TryStr(row["coin_no"]);
            model.paid_amt = SIString.TryDec(row["paid_amt"]);
            model.order_status = SIString.TryStr(row["order_status"]);
            model.approve_flag = SIString.TryStr(row["approve_flag"]);
            model.oper_id = SIString.TryStr(row["oper_id"]);
            model.order_man = SIString.TryStr(row["order_man"]);
            model.confirm_man = SIString.TryStr(row["confirm_man"]);
            model.oper_date = SIString.TryDateTime(row["oper_date"]);
            model.work_date = SIString.TryDateTime(row["work_date"]);
            model.valid_date = SIString.TryDateTime(row["valid_date"]);
            model.pay_date = SIString.TryDateTime(row["pay_date"]);
            model.trans_flag = SIString.TryStr(row["trans_flag"]);
            model.acct_flag = SIString.TryStr(row["acct_flag"]);
            model.sheet_amt = SIString.TryDec(row["sheet_amt"]);
            model.branch_flag = SIString.TryStr(row["branch_flag"]);
            model.com_flag = SIString.TryStr(row["com_flag"]);
            model.memo = SIString.TryStr(row["memo"]);
            model.print_num = SIString.TryInt(row["print_num"]);
            model.modified_id = SIString.TryStr(row["modified_id"]);
            model.modified_date = SIString.TryDateTime(row["modified_date"]);
            model.sale_way = SIString.TryStr(row["sale_way"]);
            model.total_money =SIString.TryDec( row["total_money"]);
            model.sheet_dct = SIString.TryStr(row["sheet_dct"]);
            return model;
        }
        #endregion
    }
}
