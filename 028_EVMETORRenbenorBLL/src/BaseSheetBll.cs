/*
 * Shared business layer for documents that have a header and detail lines. Most sheet operations
 * pass straight through to the data-access object held in CommDal, while sheet numbering and stock
 * checks go to static GCommonBll methods. A subclass must assign CommDal, normally in its
 * constructor, before any method runs, because each CommDal-based method dereferences it without a
 * check. GetEntity also needs the subclass to implement IBaseBll and the assigned DAL to implement
 * IBaseDal, since it queries through the DAL and converts the row with the subclass's own
 * DataRowToIEntity. Every method is virtual, so a sheet type can override single steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.DAL;

namespace EVMETOR.Renbenor.BLL {
    public abstract class BaseSheetBll {
        /// <summary>
        /// Backing field for CommDal; GetData and GetDataBySheetNo read it directly, and the other
        /// methods go through the property, which returns this same object.
        /// </summary>
        private BaseSheetDal _CommBaseDal;
        public BaseSheetDal CommDal {
            get { return _CommBaseDal; }
            set { _CommBaseDal = value; }
        }

        /// <summary>
        /// 根据查询条件获取单据表头
        /// </summary>
        /// <param name="objWhere"></param>
        /// <returns></returns>
        public virtual DataTable GetData(SheetQueryParamsEntity objWhere) {
            return _CommBaseDal.GetData(objWhere);
        }

        /// <summary>
        /// 根据单据编号获取明细
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public virtual DataTable GetDataBySheetNo(string sheetNo) {
            return _CommBaseDal.GetDetailsBySheetNo(sheetNo);
        }

        /// <summary>
        /// 获取数据实体
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public virtual IEntity GetEntity(string sheetNo) {
            IEntity returnEntity;
            // Builds one equality filter, sheet_no equal to sheetNo compared as a string, for the
            // DAL's generic Select.
            ListParams listParms = new ListParams();
            listParms.Add("sheet_no", ComparOperators.Eq, ParamDataType.String, sheetNo);
            // If CommDal is not an IBaseDal, the as-cast yields null and the Select call throws
            // NullReferenceException instead of an invalid-cast error; the same holds below when
            // this subclass is not an IBaseBll.
            DataTable dt = (this.CommDal as IBaseDal).Select(listParms);
            // Only the first matching row becomes an entity; with no match the method returns
            // null, so callers must check the result before using it.
            if (dt.Rows.Count > 0) {
                returnEntity = (this as IBaseBll).DataRowToIEntity(dt.Rows[0]);
            }
            else {
                returnEntity = null;
            }
            return returnEntity;
        }

        /// <summary>
        /// 新增数据
        /// </summary>
        /// <param name="masterEntity"></param>
        /// <param name="detailEntityCollection"></param>
        public virtual void InsertSheet(IEntity masterEntity, List<IEntity> detailEntityCollection) {
            CommDal.InsertSheet(masterEntity, detailEntityCollection);
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="masterEntity"></param>
        /// <param name="detailEntityCollection"></param>
        public virtual void UpdateSheet(IEntity masterEntity, List<IEntity> detailEntityCollection) {
            CommDal.UpdateSheet(masterEntity, detailEntityCollection);
        }

        /// <summary>
        /// 删除单据
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public virtual bool DeleteSheet(IEntity entity) {
            return CommDal.DeleteSheet(entity);
        }

        /// <summary>
        /// 结单
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public virtual bool EndSheet(IEntity entity) {
            return CommDal.EndSheet(entity);
        }

        /// <summary>
        /// 审核单据
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public virtual bool Approve(IEntity entity) {
            return CommDal.Approve(entity);
        }

        /// <summary>
        /// 检测是否被审核
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public virtual bool IsApprove(IEntity entity) {
            return CommDal.IsApprove(entity);
        }

        /// <summary>
        /// 取得最大单据参考号
        /// </summary>
        /// <returns></returns>
        public virtual string GetSheetNo(string sheetFlag, string masterTableName, string branchNo) {
            // Does not touch CommDal; the number comes from the shared static helper, keyed by
            // sheet flag, master table name and branch.
            return GCommonBll.GetSheetNo(sheetFlag, masterTableName, branchNo);
        }

        /// <summary>
        /// 审核库存检查
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public virtual string CheckStock(string sheet_no) {
            return GCommonBll.CheckStock(sheet_no);
        }

        /// <summary>
        /// 审核累计库存检查
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <param name="branch_no"></param>
        /// <returns></returns>
        public virtual string CheckSumStock(string sheet_no, string branch_no) {
            // This overload passes the branch along; the one below checks by sheet number alone.
            return GCommonBll.CheckSumStock(sheet_no, branch_no);
        }

        /// <summary>
        /// 审核累计库存检查
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public virtual string CheckSumStock(string sheet_no) {
            return GCommonBll.CheckSumStock(sheet_no);
        }

        /// <summary>
        /// 执行查询获取数据表
        /// </summary>
        /// <param name="strSQL"></param>
        /// <returns></returns>
        public virtual DataTable GetDataTable(string strSQL) {
            // The SQL text reaches the DAL unchanged; this method adds no parameters or filtering.
            return CommDal.GetDataTable(strSQL);
        }
    }
}
