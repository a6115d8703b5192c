/*
 * Business logic for the initial stock-count sheet. It derives from BaseSheetBll, implements
 * IBaseBll and holds two IMCheckInitDal instances: _dal, which every method here uses, and a
 * second one that the constructor places in the inherited CommDal. Most methods forward to _dal
 * unchanged. The two Renbenor checks instead fetch row counts for the main table and its backup
 * table through GetCount and compare them. DataRowToIEntity maps a sheet row with string, date,
 * decimal and integer columns onto t_im_check_init.
 */
using System;
using System.Data;
using EVMETOR.FOOD.DAL;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;


namespace EVMETOR.FOOD.BLL
{
    /// <summary>
    /// 期初盘点单业务处理
    /// </summary>
    public class IMCheckInitBll : BaseSheetBll, IBaseBll
    {
        /// <summary>
        /// Separate from the IMCheckInitDal the constructor assigns to CommDal; the methods of this
        /// class call only this one.
        /// </summary>
        private DAL.IMCheckInitDal _dal = new IMCheckInitDal();

        public IMCheckInitBll()
        {
            // CommDal is declared outside this class, in BaseSheetBll, and is set here so it holds
            // an IMCheckInitDal from construction on.
            this.CommDal = new IMCheckInitDal();
        }
        #region 方法

        /// <summary>
        /// 取初始化的单号
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public DataTable GetInitSheetNo(string branchNo)
        {
            return _dal.GetInitSheetNo(branchNo);
        }

        /// <summary>
        /// 取盘点初始化数据
        /// </summary>
        /// <param name="sheet_no">单号</param>
        /// <returns></returns>
        public DataTable GetInitCheckNo(string sheet_no)
        {
           return 	_dal.GetInitCheckNo(sheet_no);
        }


        /// <summary>
        /// 参数变更_盘点期初
        /// </summary>
        /// <param name="checkNo">备份单</param>
        /// <param name="range">范围</param>
        /// <param name="branchNo">门店</param>
        /// <param name="clsBrand">类型</param>
        public void CheckInitAfterSave(string checkNo, string range, string branchNo, string clsBrand, string tempStr)
        {
            _dal.CheckInitAfterSave(checkNo, range, branchNo, clsBrand, tempStr);
        }

        /// <summary>
        /// 检查盘点期初确认库存额
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <param name="branch_no"></param>
        /// <returns></returns>
        public bool CheckSumStock(string sheet_no, string branch_no)
        {
            // Sheet and branch are passed as given, without the Trim that the two count checks
            // below apply.
            return _dal.CheckSumStock(sheet_no, branch_no);
        }

        /// <summary>
        /// 盘点期初按数量校验主表与备份表的记录数
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <param name="branch_no"></param>
        /// <returns></returns>
        public bool CheckRenbenorAndSumByQc(string sheet_no, string branch_no)
        {
            //得到主表记录数
            decimal zRows = this._dal.GetCount(IMCheckInitTbExtension.T_IM_CHECK_INIT, sheet_no.Trim(), branch_no.Trim(), false);
            //得到备份记录数
            decimal tRows = this._dal.GetCount(IMCheckInitTbExtension.T_IM_CHECK_INIT_TMP, sheet_no.Trim(), branch_no.Trim(), false);

            // Both ids are trimmed before the counts, so a null sheet_no or branch_no throws
            // NullReferenceException. The counts are held as decimal and compared exactly: 12 main
            // rows against 12 backup rows gives true, and 12 against 11 gives false.
            return zRows == tRows;
        }

        /// <summary>
        /// 盘点期初校验主表与备份表的记录数
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <param name="branch_no"></param>
        /// <returns></returns>
        public bool CheckRenbenorAndSum(string sheet_no, string branch_no)
        {
            //得到主表记录数
            int zRows = this._dal.GetCount(IMCheckInitTbExtension.T_IM_CHECK_INIT, sheet_no.Trim(), "", false);
            //得到备份记录数
            int tRows = this._dal.GetCount(IMCheckInitTbExtension.T_IM_CHECK_INIT_TMP, sheet_no.Trim(), "", true);

            // Here the branch is passed as an empty string, and only the backup count passes true
            // as the last argument. The check fails only when the main table has no rows while the
            // backup has some: 0 against 5 gives false, while 0 against 0 or 5 against 3 gives
            // true.
            if (zRows == 0 && tRows > 0)
                return false;

            return true;
        }

        #endregion

        #region IBaseBll 成员

        /// <summary>
        /// 检查是否已经存在
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <returns></returns>
        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);

        }
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <returns></returns>
        public bool Insert(IEntity entity)
        {
            // True only for a positive affected-row count from _dal; Update and Delete follow the
            // same rule.
            return _dal.Insert(entity) > 0;
        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool Update(IEntity entity)
        {
            return _dal.Update(entity) > 0;
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool Delete(IEntity entity)
        {
            return _dal.Delete(entity) > 0;
        }
        /// <summary>
        /// 查询列表
        /// </summary>
        /// <param name="listParms">列表参数</param>
        /// <returns></returns>
        public DataTable Select(ListParams listParms)
        {
            return _dal.Select(listParms);
        }
        /// <summary>
        /// 查询全部列表
        /// </summary>
        /// <returns></returns>
        public DataTable Select()
        {
            return _dal.Select();
        }
        /// <summary>
        /// 数据库DataRow对象转换为c#IEntity实体对象
        /// </summary>
        /// <param name="row">DataRow对象</param>
        /// <returns></returns>
        public IEntity DataRowToIEntity(DataRow row)
        {
            // oper_date, work_date, start_time and end_time go through TryDateTime, sheet_amt
            // through TryDec, print_num through TryInt and the other eleven through TryStr. A row
            // lacking any of these 17 columns makes the DataRow indexer throw.
            t_im_check_init entity = new t_im_check_init();
            entity.sheet_no = SIString.TryStr(row["sheet_no"]);
            entity.oper_date = SIString.TryDateTime(row["oper_date"]);
            entity.oper_range = SIString.TryStr(row["oper_range"]);
            entity.branch_no = SIString.TryStr(row["branch_no"]);
            entity.check_cls = SIString.TryStr(row["check_cls"]);
            entity.oper_id = SIString.TryStr(row["oper_id"]);
            entity.confirm_man = SIString.TryStr(row["confirm_man"]);
            entity.work_date = SIString.TryDateTime(row["work_date"]);
            entity.approve_flag = SIString.TryStr(row["approve_flag"]);
            entity.start_time = SIString.TryDateTime(row["start_time"]);
            entity.end_time = SIString.TryDateTime(row["end_time"]);
            entity.memo = SIString.TryStr(row["memo"]);
            entity.sheet_amt = SIString.TryDec(row["sheet_amt"]);
            entity.branch_flag = SIString.TryStr(row["branch_flag"]);
            entity.com_flag = SIString.TryStr(row["com_flag"]);
            entity.print_num = SIString.TryInt(row["print_num"]);
            entity.other1 = SIString.TryStr(row["other1"]);
            return entity;
        }
        #endregion

    }
}
