/*
 * Business wrapper over SYSSystemDal for system parameter rows. It implements IBaseBll directly
 * and has no base class. Each instance owns a single data-layer object, the CRUD methods turn
 * affected-row counts into bools, and DataRowToIEntity maps ten columns to t_sys_system. The
 * business region forwards system-data and paper-size calls unchanged, except GetMachinePosId,
 * which reduces a table to one trimmed string.
 */
using System;
using EVMETOR.Renbenor.Model;
using System.Data;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.BLL
{
    /// <summary>
    /// 门店系统参数表
    /// </summary>
    public class SYSSystemBll : IBaseBll
    {
        #region 需要声明的通用方法

        /// <summary>
        /// The only data-layer object this class uses, created per instance.
        /// </summary>
        private EVMETOR.Renbenor.DAL.SYSSystemDal _dal = new EVMETOR.Renbenor.DAL.SYSSystemDal();
        /// <summary>
        /// 实体是否存在
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool Exists(IEntity entity )
        {
            // Exists returns the data layer's bool, and the Select overloads below return its
            // DataTable unchanged.
            return _dal.Exists(entity );;
        }

        /// <summary>
        /// 增
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool Insert(IEntity entity )
        {
            // Insert, Update and Delete give true only for a positive affected-row count, so zero
            // rows affected gives false.
            return _dal.Insert(entity ) > 0;
        }

        /// <summary>
        /// 改
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool Update(IEntity entity )
        {
            return _dal.Update(entity ) > 0;
        }

        /// <summary>
        /// 删
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool Delete(IEntity entity )
        {
            return _dal.Delete(entity ) > 0;
        }

        /// <summary>
        /// 查
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public DataTable Select(ListParams listParms )
        {
           return _dal.Select(listParms );
        }

        /// <summary>
        /// 查
        /// </summary>
        /// <returns></returns>
        public DataTable Select(  )
        {
            return _dal.Select( );
        }

        /// <summary>
        /// 将dataRow转换成实体
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public IEntity DataRowToIEntity(System.Data.DataRow row)
        {
            // All ten columns must exist in the row, otherwise the indexer throws
            // ArgumentException. Every field goes through TryStr, so all of them are stored as
            // strings.
            t_sys_system t_sys_system = new t_sys_system();
            t_sys_system.sys_var_id = SIString.TryStr(row["sys_var_id"]);
            t_sys_system.sys_var_name = SIString.TryStr(row["sys_var_name"]);
            t_sys_system.sys_var_value = SIString.TryStr(row["sys_var_value"]);
            t_sys_system.is_changed = SIString.TryStr(row["is_changed"]);
            t_sys_system.sys_var_desc = SIString.TryStr(row["sys_var_desc"]);
            t_sys_system.sys_ver_flag = SIString.TryStr(row["sys_ver_flag"]);
            t_sys_system.sys_inited = SIString.TryStr(row["sys_inited"]);
            t_sys_system.memo = SIString.TryStr(row["memo"]);
            t_sys_system.branch_no = SIString.TryStr(row["branch_no"]);
            t_sys_system.oper_id = SIString.TryStr(row["oper_id"]);
            return t_sys_system;
        }
        #endregion

        #region 业务相关

        public DataTable GetSystemData(string branchNo, string posId)
        {
            return _dal.GetSystemData(branchNo, posId);
        }

        public string GetMachinePosId(string machineIp)
        { 
            // The starting value is what the method returns when no mapping is found.
            string posId = string.Empty;

            DataTable tmpData = _dal.GetMachinePosId(machineIp);
            // Only the first row's posid is used, trimmed, so a value of "01  " comes back as
            // "01". A null or empty table leaves the result empty.
            if (tmpData != null && tmpData.Rows.Count > 0)
            {
                posId = SIString.TryStr(tmpData.Rows[0]["posid"]).Trim();
            }
            return posId;
        }

        public bool SaveSystemData(DataTable dt)
        { 
            // The whole DataTable goes to the data layer in one call, and its bool is returned.
            return _dal.SaveSystemData(dt);
        }

        public DataTable GetDefaultBranch(string branchNo)
        {
            return _dal.GetDefaultBranch(branchNo);
        }

        public DataTable GetDefaultPOS(string posId)
        {
            return _dal.GetDefaultPOS(posId);
        }

        public bool AddPaperSize(t_sys_sheet_paper_size model)
        {
            return _dal.AddPaperSize(model);
        }

        public bool ModifyPaperSize(t_sys_sheet_paper_size model, string paper_name)
        {
            // paper_name travels beside the model instead of being read from it.
            return _dal.ModifyPaperSize(model, paper_name);
        }

        public bool DeletePaperSize(string sheet_id, string paper_name)
        {
            return _dal.DeletePaperSize(sheet_id, paper_name);
        }

        public DataTable GetPaperSizeList(string sheet_id)
        {
            return _dal.GetPaperSizeList(sheet_id);
        }

        /// <summary>
        /// Add, modify, delete and the exists check all return the data layer's bool with no extra
        /// validation.
        /// </summary>
        public bool isExistsPaperSize(string sheet_id, string paper_name)
        {
            return _dal.isExistsPaperSize(sheet_id, paper_name);
        }

        public void RecordSelectedPaperSize(string sheet_id, string paper_name)
        {
            // Returns nothing, so a failure here surfaces only as an exception from the data
            // layer.
            _dal.RecordSelectedPaperSize(sheet_id, paper_name);
        }

        public DataTable GetDefaultPaperSize(string sheet_id)
        {
            return _dal.GetDefaultPaperSize(sheet_id);
        }

        #endregion
    }
}
