/*
 * Handles t_pc_price_flow_master sheets as a BaseSheetBll. It holds three PCPriceFlowMasterDal
 * instances: _dal serves the CRUD methods, _pMSheetMasterDal serves GetEntity and
 * GetDetailsBySheetNoByOrder, and the inherited CommDal is set in the constructor. The GetEntity
 * override looks up a sheet by number through GetMasterSheetDataBySheetNo. It maps the first row
 * through DataRowToIEntityNew, which delegates to DataRowToIEntity. Insert, Update and Delete
 * report true only for counts above zero.
 */
using System.Data;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.BLL
{
    public class PCPriceFlowMasterBll : BaseSheetBll, IBaseBll
    {
        private PCPriceFlowMasterDal _dal = new PCPriceFlowMasterDal();
        /// <summary>
        /// This second instance of the same DAL type is used by GetEntity and
        /// GetDetailsBySheetNoByOrder.
        /// </summary>
        private PCPriceFlowMasterDal _pMSheetMasterDal = new PCPriceFlowMasterDal();

        #region 构造函数
        public PCPriceFlowMasterBll()
        {
            // A third instance goes into the inherited CommDal. It is separate from both fields
            // above.
            CommDal = new PCPriceFlowMasterDal();

        }
        #endregion

        #region 自定义方法
        /// <summary>
        /// This overrides the BaseSheetBll lookup with the master-sheet query. It returns null when
        /// no row comes back. When several rows come back, only the first is mapped.
        /// </summary>
        public override IEntity GetEntity(string sheetNo)
        {
            DataTable dt = _pMSheetMasterDal.GetMasterSheetDataBySheetNo(sheetNo);
            if (dt.Rows.Count > 0)
            {
                return DataRowToIEntityNew(dt.Rows[0]);
            }
            return null;
        }
        public DataTable GetDetailsBySheetNoByOrder(string voucherNo)
        {
            // The argument, named voucherNo here, is forwarded unchanged.
            return _pMSheetMasterDal.GetDetailsBySheetNoByOrder(voucherNo);
        }


        #endregion

        #region
        public IEntity DataRowToIEntityNew(DataRow row)
        {
            // DataRowToIEntity always builds a t_pc_price_flow_master, so the as-cast never yields
            // null. The method returns the same object DataRowToIEntity made.
            t_pc_price_flow_master model = DataRowToIEntity(row) as t_pc_price_flow_master;
            return model;
        }



        #endregion

        #region 基础方法
        #region 数据实体

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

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
        /// The row must contain all twenty-six named columns, or the DataRow indexer throws.
        /// end_date, oper_date, work_date and valid_date go through TryDateTime. sheet_amt,
        /// reach_val, add_val and reach_vip are read as decimals.
        /// </summary>
        public IEntity DataRowToIEntity(DataRow row)
        {
            t_pc_price_flow_master entity = new t_pc_price_flow_master();
            entity.sheet_no = SIString.TryStr(row["sheet_no"]);
            entity.valid_flag = SIString.TryStr(row["valid_flag"]);
            entity.approve_flag = SIString.TryStr(row["approve_flag"]);
            entity.supcust_no = SIString.TryStr(row["supcust_no"]);
            entity.sheet_amt = SIString.TryDec(row["sheet_amt"]);
            entity.end_date = SIString.TryDateTime(row["end_date"]);
            entity.branch_flag = SIString.TryStr(row["branch_flag"]);
            entity.week = SIString.TryStr(row["week"]);
            entity.reach_val = SIString.TryDec(row["reach_val"]);
            entity.add_val = SIString.TryDec(row["add_val"]);
            entity.branch_list = SIString.TryStr(row["branch_list"]);
            entity.branch_no = SIString.TryStr(row["branch_no"]);
            entity.com_flag = SIString.TryStr(row["com_flag"]);
            entity.memo = SIString.TryStr(row["memo"]);
            entity.print_num = SIString.TryInt(row["print_num"]);
            entity.reach_vip = SIString.TryDec(row["reach_vip"]);
            entity.branch_list2 = SIString.TryStr(row["branch_list2"]);
            entity.cls_flag = SIString.TryStr(row["cls_flag"]);
            entity.cls_list = SIString.TryStr(row["cls_list"]);
            entity.trans_no = SIString.TryStr(row["trans_no"]);
            entity.vip_type = SIString.TryStr(row["vip_type"]);
            entity.oper_date = SIString.TryDateTime(row["oper_date"]);
            entity.oper_id = SIString.TryStr(row["oper_id"]);
            entity.confirm_man = SIString.TryStr(row["confirm_man"]);
            entity.work_date = SIString.TryDateTime(row["work_date"]);
            entity.valid_date = SIString.TryDateTime(row["valid_date"]);

            return entity;

        }

        #endregion
        #endregion
    }
}
