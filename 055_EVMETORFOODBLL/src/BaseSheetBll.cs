/*
 * Abstract base for document (sheet) business objects, where each public method forwards to the
 * BaseSheetDal held in CommDal, so a subclass must assign CommDal, normally in its constructor,
 * before any call. Queries, sheet insert/update/delete and approval go straight to that DAL with
 * no checks of their own. GetEntity is the one method that adds logic: it builds a sheet_no
 * equality filter, selects through the DAL and converts the first row through the subclass's
 * IBaseBll mapping. Sheet numbers come from the static GCommonBll helper rather than from the DAL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EVMETOR.FOOD.DAL;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Common;
/// <summary>
/// 业务表单BLL类
/// </summary>
namespace EVMETOR.FOOD.BLL
{
    /// <summary>
    /// 单据业务
    /// </summary>
    public  abstract class BaseSheetBll
    {
        #region 属性
        /// <summary>
        /// Backing field for CommDal; it stays null until a subclass assigns it, and every method
        /// except GetSheetNo dereferences it, so calling them earlier throws
        /// NullReferenceException.
        /// </summary>
        private BaseSheetDal _CommBaseDal;
        /// <summary>
        /// 业务对象
        /// </summary>
        public BaseSheetDal CommDal
        {
            set { _CommBaseDal = value; }
            get { return _CommBaseDal; }
        }
        #endregion

        #region 方法

        #region 查询
        /// <summary>
        /// 获取单据数据，用户单据查询
        /// </summary>
        /// <param name="objWhere"></param>
        /// <returns></returns>
        public virtual DataTable GetData(SheetQueryParamsEntity objWhere)
        {
            return _CommBaseDal.GetData(objWhere);
        }

        /// <summary>
        /// 获取单据数据
        /// </summary>
        /// <returns></returns>
        public virtual DataTable GetDataBySheetNo(string sheetNo)
        {
            return _CommBaseDal.GetDetailsBySheetNo(sheetNo);
        }


        /// <summary>
        /// 根据单据编号获取单据中间类
        /// </summary>
        /// <param name="sheetNo">单据编号</param>
        /// <returns></returns>
        public virtual IEntity GetEntity(string sheetNo)
        {
            // Requires the subclass to implement IBaseBll and its DAL to implement IBaseDal: with
            // either missing, the as-cast yields null and the call throws NullReferenceException.
            // If several rows match, only the first is converted; no match returns null.
            ListParams CommSearch = new ListParams();
            CommSearch.Add("sheet_no", ComparOperators.Equal, ParamDataType.String, sheetNo);
            DataTable dt = (CommDal as IBaseDal).Select(CommSearch);
            if (dt.Rows.Count > 0)
            {
                return (this as IBaseBll).DataRowToIEntity(dt.Rows[0]);
            }
            return null;
        }
        #endregion

        #region 增删改
        /// <summary>
        ///新增
        /// </summary>
        /// <param name="masterEntity">单据主表中间类</param>
        /// <param name="detailEntityCollection">单据明细集合</param>
        public virtual void InsertSheet(IEntity masterEntity,List<IEntity> detailEntityCollection)
        {
            CommDal.InsertSheet(masterEntity, detailEntityCollection);
        }
        /// <summary>
        ///修改
        /// </summary>
        /// <param name="masterEntity">单据主表中间类</param>
        /// <param name="detailEntityCollection">单据明细集合</param>
        public virtual void UpdateSheet(IEntity masterEntity,List<IEntity> detailEntityCollection)
        {
            CommDal.UpdateSheet(masterEntity, detailEntityCollection);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="entity">单据主表中间类</param>
        public virtual bool DeleteSheet(IEntity entity)
        {
            return CommDal.DeleteSheet(entity);
        }
        #endregion

        #region 审核
        /// <summary>
        /// 审核
        /// </summary>
        /// <param name="entity">单据主表中间类</param>
        /// <returns></returns>
        public virtual bool Approve(IEntity entity)
        {
            return CommDal.Approve(entity);
        }
        /// <summary>
        /// 是否已审核
        /// </summary>
        /// <param name="entity">单据主表中间类</param>
        /// <returns></returns>
        public virtual bool IsApprove(IEntity entity)
        {
            return CommDal.IsApprove(entity);
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// 获取单据编号
        /// </summary>
        /// <param name="sheetFlag">单据标识</param>
        /// <param name="masterTableName">主表名称</param>
        /// <param name="branchNo">分店编号</param>
        /// <returns></returns>
        public virtual string GetSheetNo(string sheetFlag, string masterTableName, string branchNo)
        {           
            // Static helper call that does not touch CommDal, so this works even before a subclass
            // has assigned the DAL.
            return GCommonBll.GetSheetNo(sheetFlag, masterTableName, branchNo);
        }
        #endregion

        #endregion
    }
}
