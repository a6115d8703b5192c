/*
 * Business-layer access to t_pm_sheet_master sheets and to related item-application data. Standard
 * CRUD and queries forward to _dal, while GetEntity, GetDetailsBySheetNoByOrder, GetPOSheet and
 * GetPMDetailsBySheet go through a second instance, _pMSheetMasterDal; the GetAppItem overloads
 * and GetDefaultItem each build a fresh PMSheetMasterDal per call. GetEntity loads a master row
 * and converts it with DataRowToIEntityNew, which reuses DataRowToIEntity and then adds the
 * supplier and branch names. The constructor sets the inherited CommDal to a third instance.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using EVMETOR.FOOD.DAL;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.BLL
{
    public class PMSheetMasterBll : BaseSheetBll, IBaseBll
    {
        /// <summary>
        /// 检查该记录是否存在
        /// </summary>
        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }
        /// <summary>
        /// 插入一条新录
        /// </summary>
        public bool Insert(IEntity entity)
        {
            // Returns true only for a DAL result above zero; Update and Delete use the same test.
            return _dal.Insert(entity) > 0;
        }
        /// <summary>
        /// 修改一条录
        /// </summary>
        public bool Update(IEntity entity)
        {
            return _dal.Update(entity) > 0;
        }
        /// <summary>
        /// 删除录
        /// </summary>
        public bool Delete(IEntity entity)
        {
            return _dal.Delete(entity) > 0;
        }
        /// <summary>
        /// 查询数据
        /// </summary>
        public DataTable Select(ListParams listParms)
        {
            return _dal.Select(listParms);
        }
        /// <summary>
        /// 查询所有数据
        /// </summary>
        public DataTable Select()
        {
            return _dal.Select();
        }
        /// <summary>
        /// 将数据行转化成对象
        /// </summary>
        /// <param name="row">数据行</param>
        /// <returns>对象</returns>
        public IEntity DataRowToIEntity(DataRow row)
        {
            t_pm_sheet_master model = new t_pm_sheet_master();

            // Twenty-nine columns are read by name, so any query feeding this method must return
            // all of them or the DataRow indexer throws ArgumentException. Amounts use TryDec,
            // dates TryDateTime, print_num TryInt, and the rest TryStr.
            model.sheet_no = SIString.TryStr(row["sheet_no"]);
            model.pay_date = SIString.TryDateTime(row["pay_date"]);
            model.approve_flag = SIString.TryStr(row["approve_flag"]);
            model.oper_date = SIString.TryDateTime(row["oper_date"]);
            model.work_date = SIString.TryDateTime(row["work_date"]);
            model.valid_date = SIString.TryDateTime(row["valid_date"]);
            model.order_amt = SIString.TryDec(row["order_amt"]);
            model.order_status = SIString.TryStr(row["order_status"]);
            model.order_man = SIString.TryStr(row["order_man"]);
            model.oper_id = SIString.TryStr(row["oper_id"]);
            model.confirm_man = SIString.TryStr(row["confirm_man"]);
            model.trans_no = SIString.TryStr(row["trans_no"]);
            model.trans_flag = SIString.TryStr(row["trans_flag"]);
            model.acct_flag = SIString.TryStr(row["acct_flag"]);
            model.sheet_amt = SIString.TryDec(row["sheet_amt"]);
            model.branch_flag = SIString.TryStr(row["branch_flag"]);
            model.com_flag = SIString.TryStr(row["com_flag"]);
            model.in_flag = SIString.TryStr(row["in_flag"]);
            model.memo = SIString.TryStr(row["memo"]);
            model.print_num = SIString.TryInt(row["print_num"]);
            model.modified_id = SIString.TryStr(row["modified_id"]);
            model.modified_date = SIString.TryDateTime(row["modified_date"]);
            model.db_no = SIString.TryStr(row["db_no"]);
            model.branch_no = SIString.TryStr(row["branch_no"]);
            model.d_branch_no = SIString.TryStr(row["d_branch_no"]);
            model.voucher_no = SIString.TryStr(row["voucher_no"]);
            model.supcust_no = SIString.TryStr(row["supcust_no"]);
            model.coin_no = SIString.TryStr(row["coin_no"]);
            model.pay_way = SIString.TryStr(row["pay_way"]);

            return model;
        }

        /// <summary>
        /// _dal and _pMSheetMasterDal are two separate instances of the same DAL type, each created
        /// with the object; each method fixes which one it calls.
        /// </summary>
        private PMSheetMasterDal _dal = new PMSheetMasterDal();
        private PMSheetMasterDal _pMSheetMasterDal = new PMSheetMasterDal();
        public PMSheetMasterBll()
        {
            this.CommDal = new PMSheetMasterDal();
        }

        public override IEntity GetEntity(string sheetNo)
        {
            // Reads by sheet number through GetMasterSheetDataBySheetNo rather than through
            // CommDal. Only the first row is used, and an empty result gives null.
            DataTable dt = this._pMSheetMasterDal.GetMasterSheetDataBySheetNo(sheetNo);
            if (dt.Rows.Count > 0)
            {
                // Uses the extended mapping, so the returned rows must also carry sup_name and
                // branch_name columns.
                return this.DataRowToIEntityNew(dt.Rows[0]);
            }
            return null;
        }

        /// <summary>
        /// 获取订货单
        /// </summary>
        /// <param name="voucherNo"></param>
        /// <returns></returns>
        public DataTable GetDetailsBySheetNoByOrder(string voucherNo)
        {
            return this._pMSheetMasterDal.GetDetailsBySheetNoByOrder(voucherNo);
        }

        /// <summary>
        /// 获取调拨单明细
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <param name="branch_no"></param>
        /// <returns></returns>
        public DataTable GetDetailsBySheetNo1(string sheet_no, string branch_no)
        {
            // Unlike the neighbouring detail and purchase queries, this one goes through _dal.
            return this._dal.GetDetailsBySheetNo1(sheet_no,branch_no);
        }

        public bool GetPOSheet(string voucherNo)
        {
            return this._pMSheetMasterDal.GetPOSheet(voucherNo);
        }
        /// <summary>
        /// 获取采购信息
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <param name="tobranchNo"></param>
        /// <param name="frombranchNo"></param>
        /// <param name="loginbranchNo"></param>
        /// <returns></returns>
        public DataTable GetPMDetailsBySheet(string sheet_no, string tobranchNo, string frombranchNo, string loginbranchNo)
        {
            return _pMSheetMasterDal.GetPMDetailsBySheet(sheet_no, tobranchNo, frombranchNo, loginbranchNo);
        }
        
        public IEntity DataRowToIEntityNew(DataRow row)
        {
            // DataRowToIEntity always creates a t_pm_sheet_master, so this as-cast does not yield
            // null; the two extra fields are then set on that same object.
            t_pm_sheet_master model = DataRowToIEntity(row) as t_pm_sheet_master;

            // The sup_name column lands in supcust_name, so the source query must expose the
            // supplier name under exactly that column name.
            model.supcust_name = SIString.TryStr(row["sup_name"]);
            model.BranchName = SIString.TryStr(row["branch_name"]);
            return model;
        }

        /// <summary>
        /// 获取门店下已申请商品
        /// </summary>
        public DataTable GetAppItem(string branchNo, string itemNo)
        {
            try
            {
                // A new DAL instance is created for each call, separate from both fields.
                PMSheetMasterDal _pmDAL = new PMSheetMasterDal();
                DataTable retDt = _pmDAL.GetAppItem(branchNo, itemNo);
                return retDt;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 获取门店下已申请商品(自定义查询)
        /// </summary>
        public DataTable GetAppItem(string branchNo, string itemNo, string clsNo,
            string brandNo, string supcustNo, int pageIndex, int pageSize,
            ref object totalCount, bool isPaging)
        {
            try
            {
                PMSheetMasterDal _pmDAL = new PMSheetMasterDal();
                // totalCount is passed by ref, so whatever the DAL assigns to it reaches the
                // caller; pageIndex, pageSize and isPaging are forwarded unchanged.
                DataTable retDt = _pmDAL.GetAppItem(
                    branchNo, itemNo, clsNo,
                     brandNo, supcustNo,
                    pageIndex, pageSize,
                     ref totalCount, isPaging);
                return retDt;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 获取默认的表头重用已申请的商品
        /// </summary>
        public DataTable GetDefaultItem()
        {
            try
            {
                PMSheetMasterDal _pmDAL = new PMSheetMasterDal();
                DataTable retDt = _pmDAL.GetDefaultItem();
                return retDt;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 保存商品申请
        /// </summary>
        /// <param name="item"></param>
        /// <param name="operId"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public int SaveAppItem(t_bd_item_info item, string operId, string branchNo,int saveFlag,ref object retMsg)
        {
            try
            {
                // retMsg is passed by ref, so any value the DAL assigns is visible to the caller.
                // The integer result is returned as is, without the above-zero test used by
                // Insert.
                return _dal.SaveAppItem(item, operId, branchNo,saveFlag,ref retMsg);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 删除已申请的商品
        /// </summary>
        public int DelAppItem(string itemNo)
        {
            try
            {
                // Deletes by item number alone, with no branch or operator argument, and returns
                // the DAL's integer unchanged.
                return _dal.DelAppItem(itemNo);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 获取选择商品类型类别树
        /// </summary>
        public DataTable GetSelTypeTree(string type, ItemSelectType itemSel)
        {
            try
            {
                // Both type and the ItemSelectType value are forwarded unchanged; the DAL builds
                // the returned tree table.
                DataTable retTable = _dal.GetSelTypeTree(type, itemSel);
                return retTable;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
