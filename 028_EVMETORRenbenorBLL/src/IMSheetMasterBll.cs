/*
 * Business layer for t_im_sheet_master sheets, delegating to IMSheetMasterDal. Besides the
 * IBaseBll CRUD passthroughs, it offers a voucher-number check and several detail queries.
 * GetEntity loads the master row by sheet number and builds the entity in two steps:
 * DataRowToIEntity fills the stored columns, then DataRowToIEntityNew adds the joined branch
 * names. The constructor gives the inherited CommDal an IMSheetMasterDal separate from the _dal
 * field that the methods here use.
 */
using System.Data;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.DAL;

namespace EVMETOR.Renbenor.BLL
{
    public class IMSheetMasterBll : BaseSheetBll, IBaseBll
    {
        private IMSheetMasterDal _dal = new IMSheetMasterDal();

        #region IBaseBll 成员

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        public bool Insert(IEntity entity)
        {
            // Any positive DAL result counts as success; zero or below returns false.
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
            // If the row lacks one of these columns, the DataRow indexer throws ArgumentException,
            // so callers must pass a complete master row.
            t_im_sheet_master model = new t_im_sheet_master();
            model.sheet_no = row["sheet_no"].TryStr();
            model.trans_no = row["trans_no"].TryStr();
            model.db_no = row["db_no"].TryStr();
            model.branch_no = row["branch_no"].TryStr();
            model.d_branch_no = row["d_branch_no"].TryStr();
            model.voucher_no = row["voucher_no"].TryStr();
            model.supcust_no = row["supcust_no"].TryStr();
            model.coin_no = row["coin_no"].TryStr();
            model.pay_way = row["pay_way"].TryStr();
            model.pay_date = row["pay_date"].TryDateTime();
            model.approve_flag = row["approve_flag"].TryStr();
            model.oper_date = row["oper_date"].TryDateTime();
            model.work_date = row["work_date"].TryDateTime();
            model.order_man = row["order_man"].TryStr();
            model.oper_id = row["oper_id"].TryStr();
            model.confirm_man = row["confirm_man"].TryStr();
            model.trans_flag = row["trans_flag"].TryStr();
            model.acct_flag = row["acct_flag"].TryStr();
            model.sheet_amt = row["sheet_amt"].TryDec();
            model.branch_flag = row["branch_flag"].TryStr();
            model.com_flag = row["com_flag"].TryStr();
            model.in_flag = row["in_flag"].TryStr();
            model.memo = row["memo"].TryStr();
            model.print_num = row["print_num"].TryInt();
            model.other_appr_flag = row["other_appr_flag"].TryStr();
            model.other_appr_man = row["other_appr_man"].TryStr();
            model.other_appr_date = row["other_appr_date"].TryDateTime();
            model.com_flag1 = row["com_flag1"].TryStr();
            return model;
        }

        #endregion

        /// <summary>
        /// This runs after the _dal initializer, so CommDal and _dal are two separate
        /// IMSheetMasterDal objects.
        /// </summary>
        public IMSheetMasterBll()
        {
            CommDal = new IMSheetMasterDal();
        }
        /// <summary>
        /// 验证验货单得订单号是否存在
        /// </summary>
        /// <param name="voucher_no"></param>
        /// <param name="sheet_no">指定的单号不验证</param>
        /// <returns></returns>
        public bool ExistsVoucherNo(string voucher_no, string sheet_no)
        {
            return _dal.ExistsVoucherNo(voucher_no, sheet_no);
        }

        /// <summary>
        /// 入库执行情况 -入库订单-获取已入库明细 此时获取的是转换后的验货单
        /// </summary>
        /// <returns></returns>
        public DataTable SheetByOrder(string voucher_no, string frombranchNo, string tobranchNo, string loginbranchNo)
        {
            return _dal.SheetByOrder(voucher_no, frombranchNo, tobranchNo, loginbranchNo);
        }

        /// <summary>
        /// 获取验货单明细信息（含品种属性等字段）
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public new DataTable GetDetailsBySheetNo(string sheet_no)
        {
            // The cast makes the call bind to the member declared on BaseSheetDal. The new
            // modifier on this method hides BaseSheetBll's version only for callers that hold an
            // IMSheetMasterBll reference; a call through a BaseSheetBll reference still reaches
            // the base version.
            return ((BaseSheetDal)_dal).GetDetailsBySheetNo(sheet_no);
        }

        /// <summary>
        /// 获取验货单明细，判断该商品是否需要修改单价,有权限的机构管理员可以修改明细单价信息（小商品卖场）
        /// </summary>
        /// <returns></returns>
        public DataTable GetDetailsBySheetNo1(string sheet_no, string branch_no)
        {
            return _dal.GetDetailsBySheetNo1(sheet_no, branch_no);
        }

        /// <summary>
        /// 获取验货单明细 验货单
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public DataTable GetDetailsBySheetNo2(string sheet_no)
        {
            return _dal.GetDetailsBySheetNo2(sheet_no);
        }

        public override IEntity GetEntity(string sheetNo)
        {
            // The row returned here must also carry branch_name and d_branch_name, which
            // DataRowToIEntityNew reads after the stored columns.
            DataTable dt = _dal.GetMasterSheetDataBySheetNo(sheetNo);
            // Only the first row is used, and an empty result yields null, so callers must check
            // for it.
            if (dt.Rows.Count > 0)
            {
                return DataRowToIEntityNew(dt.Rows[0]);
            }
            return null;
        }

        public IEntity DataRowToIEntityNew(DataRow row)
        {

            // Reuses the plain mapping, then adds the two branch names. The as-cast yields the
            // same t_im_sheet_master object, and a row without branch_name or d_branch_name throws
            // in the indexer.
            t_im_sheet_master model = (IEntity)DataRowToIEntity(row) as t_im_sheet_master;
            model.branch_name = row["branch_name"].TryStr();
            model.d_branch_name = row["d_branch_name"].TryStr();
            return model;
        }
    }
}
