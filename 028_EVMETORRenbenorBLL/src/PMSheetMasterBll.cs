/*
 * Business layer for t_pm_sheet_master sheets and for unapproved application items, all forwarded
 * to PMSheetMasterDal. It holds three DAL objects. _pMSheetMasterDal serves GetEntity and the
 * order and distribution queries. _dal serves the CRUD members, GetDetailsBySheetNo1, SaveAppItem,
 * DelAppItem and GetSelTypeTree. The inherited CommDal gets the third from the constructor. The
 * GetAppItem overloads and GetDefaultItem create a fresh DAL on every call. GetEntity builds an
 * entity by mapping the stored columns first and the joined supplier and branch names second.
 */
using System;
using System.Data;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.DAL;

namespace EVMETOR.Renbenor.BLL
{
    public class PMSheetMasterBll : BaseSheetBll, IBaseBll
    {
        /// <summary>
        /// Used by GetEntity, GetDetailsBySheetNoByOrder, GetPOSheet and GetPMDetailsBySheet; _dal
        /// below is a second instance of the same DAL type.
        /// </summary>
        private PMSheetMasterDal _pMSheetMasterDal = new PMSheetMasterDal();
        private PMSheetMasterDal _dal = new PMSheetMasterDal();
        /// <summary>
        /// CommDal receives a third PMSheetMasterDal, distinct from both fields.
        /// </summary>
        public PMSheetMasterBll()
        {
            CommDal = new PMSheetMasterDal();
        }
        public override IEntity GetEntity(string sheetNo)
        {
            DataTable dt = _pMSheetMasterDal.GetMasterSheetDataBySheetNo(sheetNo);
            // Both a null table and an empty one return null; otherwise only the first row is
            // mapped.
            if (dt != null && dt.Rows.Count > 0)
            {
                return DataRowToIEntityNew(dt.Rows[0]);
            }
            return null;
        }
        public DataTable GetDetailsBySheetNoByOrder(string voucherNo)
        {
            // Takes an order voucher number rather than a sheet number and queries through
            // _pMSheetMasterDal.
            return _pMSheetMasterDal.GetDetailsBySheetNoByOrder(voucherNo);
        }

        /// <summary>
        /// 供应商退货-明细
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <param name="stockNO"></param>
        /// <returns></returns>
        public DataTable GetDetailsBySheetNo1(string sheet_no, string stockNO)
        {
            // Goes through _dal, unlike the other detail queries in this class, with stockNO
            // forwarded as the second filter.
            return _dal.GetDetailsBySheetNo1(sheet_no, stockNO);
        }



        /// <summary>
        /// 保存验货单
        /// </summary>
        /// <param name="voucherNo">订单号</param>
        /// <returns></returns>
        public bool GetPOSheet(string voucherNo)
        {
            // The boolean comes back unchanged from PMSheetMasterDal.GetPOSheet, and this layer
            // adds no checks on voucherNo.
            return _pMSheetMasterDal.GetPOSheet(voucherNo);
        }

        /// <summary>
        /// 配送执行情况 获取验货单明细
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public DataTable GetPMDetailsBySheet(string sheet_no, string tobranchNo, string frombranchNo, string loginbranchNo)
        {
            // Arguments go to the DAL in the order sheet, to-branch, from-branch, login branch.
            // IMSheetMasterBll.SheetByOrder puts from-branch before to-branch, so check the order
            // when calling either one.
            return _pMSheetMasterDal.GetPMDetailsBySheet(sheet_no, tobranchNo, frombranchNo, loginbranchNo);
        }

        public IEntity DataRowToIEntityNew(DataRow row)
        {
            // Stored columns are mapped first. The supplier name is then read from the sup_name
            // column into supcust_name, and the branch name from branch_name; a row without either
            // column throws in the indexer.
            t_pm_sheet_master model = (IEntity)DataRowToIEntity(row) as t_pm_sheet_master;
            model.supcust_name = row["sup_name"].TryStr();
            model.BranchName = row["branch_name"].TryStr();
            return model;
        }

        #region IBaseBll 成员

        /// <summary>
        /// 获取未审核的应用商品
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public DataTable GetAppItem(string branchNo, string itemNo)
        {
            try
            {
                // The call does not go through either DAL field; a new PMSheetMasterDal is built
                // each time.
                PMSheetMasterDal dal = new PMSheetMasterDal();
                DataTable dt = dal.GetAppItem(branchNo, itemNo);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 获取未审核的应用商品(缓存）
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="itemNo"></param>
        /// <param name="clsNo"></param>
        /// <param name="brandNo"></param>
        /// <param name="supcustNo"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="totalCount"></param>
        /// <param name="isPaging"></param>
        /// <returns></returns>
        public DataTable GetAppItem(string branchNo, string itemNo, string clsNo, string brandNo, string supcustNo, int pageIndex, int pageSize, ref object totalCount, bool isPaging)
        {
            try
            {
                PMSheetMasterDal dal = new PMSheetMasterDal();
                // totalCount is passed by ref, so any value the DAL assigns reaches the caller's
                // variable. The paging and filter arguments are forwarded as given.
                DataTable dt = dal.GetAppItem(branchNo, itemNo, clsNo, brandNo, supcustNo, pageIndex, pageSize, ref totalCount, isPaging);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 获取商品默认属性
        /// </summary>
        /// <returns></returns>
        public DataTable GetDefaultItem()
        {
            try
            {
                PMSheetMasterDal dal = new PMSheetMasterDal();
                DataTable dt = dal.GetDefaultItem();
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 保存未审核的应用商品
        /// </summary>
        /// <param name="item">商品实体</param>
        /// <param name="operId">操作人工号</param>
        /// <param name="branchNo">操作人机构</param>
        /// <returns></returns>
        public int SaveAppItem(t_bd_item_info item, string operId, string branchNo, int saveFlag, ref object retMsg)
        {
            try
            {
                // retMsg is also passed by ref. saveFlag and the int result pass through without
                // being read here.
                return _dal.SaveAppItem(item, operId, branchNo, saveFlag, ref retMsg);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 删除未审核的应用商品
        /// </summary>
        /// <param name="itemNo">商品流水号</param>
        /// <returns></returns>
        public int DelAppItem(string itemNo)
        {
            try
            {
                return _dal.DelAppItem(itemNo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取商品大类树 类型
        /// </summary>
        /// <param name="type">类型 null:全部  1:小类</param>
        /// <param name="itemSel">过滤选项</param>
        /// <returns></returns>
        public DataTable GetSelTypeTree(string type, ItemSelectType itemSel)
        {
            try
            {
                return _dal.GetSelTypeTree(type, itemSel);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        public bool Insert(IEntity entity)
        {
            // Positive DAL results map to true; zero or negative results map to false.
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
            // Thirty columns are read by name, and a row lacking any of them makes the DataRow
            // indexer throw ArgumentException. Value conversion is left to the Try helpers.
            t_pm_sheet_master model = new t_pm_sheet_master();
            model.sheet_no = row["sheet_no"].TryStr();
            model.pay_date = row["pay_date"].TryDateTime();
            model.approve_flag = row["approve_flag"].TryStr();
            model.oper_date = row["oper_date"].TryDateTime();
            model.work_date = row["work_date"].TryDateTime();
            model.valid_date = row["valid_date"].TryDateTime();
            model.order_amt = row["order_amt"].TryDec();
            model.order_status = row["order_status"].TryStr();
            model.order_man = row["order_man"].TryStr();
            model.oper_id = row["oper_id"].TryStr();
            model.confirm_man = row["confirm_man"].TryStr();
            model.trans_no = row["trans_no"].TryStr();
            model.trans_flag = row["trans_flag"].TryStr();
            model.acct_flag = row["acct_flag"].TryStr();
            model.sheet_amt = row["sheet_amt"].TryDec();
            model.branch_flag = row["branch_flag"].TryStr();
            model.com_flag = row["com_flag"].TryStr();
            model.in_flag = row["in_flag"].TryStr();
            model.memo = row["memo"].TryStr();
            model.print_num = row["print_num"].TryInt();
            model.modified_id = row["modified_id"].TryStr();
            model.modified_date = row["modified_date"].TryDateTime();
            model.db_no = row["db_no"].TryStr();
            model.branch_no = row["branch_no"].TryStr();
            model.d_branch_no = row["d_branch_no"].TryStr();
            model.voucher_no = row["voucher_no"].TryStr();
            model.supcust_no = row["supcust_no"].TryStr();
            model.coin_no = row["coin_no"].TryStr();
            model.pay_way = row["pay_way"].TryStr();
            model.end_flag = row["end_flag"].TryStr();
            return model;
        }

        #endregion
    }
}
