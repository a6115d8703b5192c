/*
 * Forwards special-price sheet reads and writes to PCPriceFlowMasterDal and maps rows to
 * t_pc_price_flow_master. It holds three DAL instances of that type: _pMSheetMasterDal for
 * GetEntity and the voucher-number detail lookup, _dal for the IBaseBll members, and the one the
 * constructor gives the base class through CommDal. DataRowToIEntityNew adds nothing to
 * DataRowToIEntity, so both produce the same entity from a row.
 */
using System.Data;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.DAL;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.BLL
{
    /// <summary>
    /// 特价单信息
    /// </summary>
    public class PCPriceFlowMasterBll : BaseSheetBll, IBaseBll
    {
        /// <summary>
        /// Used only by GetEntity and GetDetailsBySheetNoByOrder; the IBaseBll members use _dal
        /// instead.
        /// </summary>
        PCPriceFlowMasterDal _pMSheetMasterDal = new PCPriceFlowMasterDal();


        public PCPriceFlowMasterBll()
            : base()
        {
            CommDal = new PCPriceFlowMasterDal();
        }

        public override IEntity GetEntity(string sheetNo)
        {
            // Rows is read directly, so dt must not be null; an empty table gives null, and
            // otherwise only the first row becomes the entity.
            DataTable dt = _pMSheetMasterDal.GetMasterSheetDataBySheetNo(sheetNo);
            if (dt.Rows.Count > 0)
            {
                return DataRowToIEntityNew(dt.Rows[0]);
            }
            else
            {
                return null;
            }
        }

        public DataTable GetDetailsBySheetNoByOrder(string voucherNo)
        {
            // The voucherNo value is the only filter the DAL receives.
            return _pMSheetMasterDal.GetDetailsBySheetNoByOrder(voucherNo);
        }

        public IEntity DataRowToIEntityNew(DataRow row)
        {
            // The whole mapping is done by DataRowToIEntity, which always creates this type, so
            // the as cast is not null; no extra columns such as branch names are read.
            t_pc_price_flow_master model = DataRowToIEntity(row) as t_pc_price_flow_master;

            return model;
        }

        #region IBaseBll 成员

        /// <summary>
        /// This field is declared inside the region after the methods above, but its initializer
        /// still runs with the other field initializers before the constructor body, so it is ready
        /// for every call.
        /// </summary>
        PCPriceFlowMasterDal _dal = new PCPriceFlowMasterDal();

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        public bool Insert(IEntity entity)
        {
            return _dal.Insert(entity) > 0 ? true : false;
        }

        public bool Update(IEntity entity)
        {
            return _dal.Update(entity) > 0 ? true : false;
        }

        public bool Delete(IEntity entity)
        {
            return _dal.Delete(entity) > 0 ? true : false;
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
            t_pc_price_flow_master model = new t_pc_price_flow_master();

            // Every column named here must exist in the row, or the DataRow indexer throws; the
            // SIString helpers decide how nulls and malformed values convert.
            model.sheet_no = SIString.TryStr(row["sheet_no"]);
            model.valid_flag = SIString.TryStr(row["valid_flag"]);
            model.approve_flag = SIString.TryStr(row["approve_flag"]);
            model.supcust_no = SIString.TryStr(row["supcust_no"]);
            model.sheet_amt = SIString.TryDec(row["sheet_amt"]);
            model.end_date = SIString.TryDateTime(row["end_date"]);
            model.branch_flag = SIString.TryStr(row["branch_flag"]);
            model.week = SIString.TryStr(row["week"]);
            model.reach_val = SIString.TryDec(row["reach_val"]);
            model.add_val = SIString.TryDec(row["add_val"]);
            model.branch_list = SIString.TryStr(row["branch_list"]);
            model.branch_no = SIString.TryStr(row["branch_no"]);
            model.com_flag = SIString.TryStr(row["com_flag"]);
            model.memo = SIString.TryStr(row["memo"]);
            model.print_num = SIString.TryInt(row["print_num"]);
            model.reach_vip = SIString.TryDec(row["reach_vip"]);
            model.branch_list2 = SIString.TryStr(row["branch_list2"]);
            model.cls_flag = SIString.TryStr(row["cls_flag"]);
            model.cls_list = SIString.TryStr(row["cls_list"]);
            model.other1 = SIString.TryStr(row["other1"]);
            model.other2 = SIString.TryStr(row["other2"]);
            model.other3 = SIString.TryStr(row["other3"]);

            model.trans_no = SIString.TryStr(row["trans_no"]);
            model.vip_type = SIString.TryStr(row["vip_type"]);
            model.oper_date = SIString.TryDateTime(row["oper_date"]);
            model.oper_id = SIString.TryStr(row["oper_id"]);
            model.confirm_man = SIString.TryStr(row["confirm_man"]);
            model.work_date = SIString.TryDateTime(row["work_date"]);
            model.valid_date = SIString.TryDateTime(row["valid_date"]);
            return model;
        }

        #endregion
    }
}
