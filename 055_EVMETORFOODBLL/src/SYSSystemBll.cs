/*
 * System parameter logic over one SYSSystemDal. Most methods pass their arguments straight through
 * for system data, default branch and POS, paper sizes and scale types. GetMachinePosId reduces a
 * lookup table to one trimmed POS id. GetScalesTypeData moves the rows whose type_name is NONE to
 * the top of the table it returns. The IBaseBll members follow the same pattern as the other BLL
 * classes, with Insert, Update and Delete true only for a positive count.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.DAL;
using EVMETOR.FOOD.Common;

namespace EVMETOR.FOOD.BLL
{
    /// <summary>
    /// 系统参数表业务处理
    /// </summary>
    public class SYSSystemBll : IBaseBll
    {
        public DataTable GetSystemData(string branchNo, string posId)
        {
            return _dal.GetSystemData(branchNo, posId);
        }

        public string GetMachinePosId(string machineIp)
        {
            // Empty string is the result when the lookup returns no rows. With several rows only
            // the first is read, and its posid is trimmed, so " 02 " comes back as "02".
            string posId = string.Empty;
            DataTable dt = _dal.GetMachinePosId(machineIp);
            if (dt.Rows.Count > 0)
            {
                posId = SIString.TryStr(dt.Rows[0]["posid"]).Trim();
            }

            return posId;
        }

        public bool SaveSystemData(DataTable dt)
        {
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

        public bool isExistsPaperSize(string sheet_id, string paper_name)
        {
            return _dal.isExistsPaperSize(sheet_id, paper_name);
        }

        public void RecordSelectedPaperSize(string sheet_id, string paper_name)
        {
            _dal.RecordSelectedPaperSize(sheet_id, paper_name);
        }

        public DataTable GetDefaultPaperSize(string sheet_id)
        {
            return _dal.GetDefaultPaperSize(sheet_id);
        }

        public string GetDefaultScalesTypeId(string branchNo, string posId)
        {
            return _dal.GetDefaultScalesTypeId(branchNo, posId);
        }

        public bool SetDefaultScalesTypeName(string branchNo, string operid, string scalesTypeId, string posId)
        {
            return _dal.SetDefaultScalesTypeName(branchNo, operid, scalesTypeId, posId);
        }

        public DataTable GetScalesTypeData(int hardType)
        {
            // A null table is returned as null without the reordering below.
            DataTable dt = _dal.GetScalesTypeData(hardType);
            if (dt != null)
            {
                // DataTable filter comparisons ignore case unless CaseSensitive is set, so 'none'
                // also matches. drsSelect is an array taken before any change, so the later
                // inserts and removals do not alter it.
                DataRow[] drsSelect = dt.Select("type_name = 'NONE'");
                DataRow drCopyTemp;
                foreach (DataRow dr in drsSelect)
                {
                    // A row already in the table cannot be inserted again, so each match is copied
                    // through ItemArray into a new row. Each copy goes to index 0, so matches N1
                    // then N2 end up as N2, N1 ahead of the rest.
                    drCopyTemp = dt.NewRow();
                    drCopyTemp.ItemArray = dr.ItemArray;
                    dt.Rows.InsertAt(drCopyTemp, 0);
                }

                foreach (DataRow dr in drsSelect)
                {
                    // Removing the originals after all copies are placed leaves one instance of
                    // each NONE row: [A, N1, B] becomes [N1, A, B]. The copies have RowState
                    // Added.
                    dt.Rows.Remove(dr);
                }
            }

            return dt;
        }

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
            // All ten columns are read as strings through TryStr; a row lacking any of them makes
            // the DataRow indexer throw.
            t_sys_system entity = new t_sys_system();
            entity.sys_var_id = SIString.TryStr(row["sys_var_id"]);
            entity.sys_var_name = SIString.TryStr(row["sys_var_name"]);
            entity.sys_var_value = SIString.TryStr(row["sys_var_value"]);
            entity.is_changed = SIString.TryStr(row["is_changed"]);
            entity.sys_var_desc = SIString.TryStr(row["sys_var_desc"]);
            entity.sys_ver_flag = SIString.TryStr(row["sys_ver_flag"]);
            entity.sys_inited = SIString.TryStr(row["sys_inited"]);
            entity.memo = SIString.TryStr(row["memo"]);
            entity.branch_no = SIString.TryStr(row["branch_no"]);
            entity.oper_id = SIString.TryStr(row["oper_id"]);

            return entity;
        }
        #endregion

        /// <summary>
        /// Shared by every method of this object, including the paper-size and scale-type calls.
        /// </summary>
        private SYSSystemDal _dal = new SYSSystemDal();
    }
}
