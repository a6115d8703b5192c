using System;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using System.Data;
using System.Data.SqlClient;
using EVMETOR.FOOD.DAL.Common;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 系统参数（t_sys_system，按 branch_no 存分店或收银机的参数）与单据纸张（t_sys_sheet_paper_size）
    /// </summary>
    public class SYSSystemDal : EntityDal<t_sys_system>
    {
        public SYSSystemDal() : base("sys_var_id", "branch_no") { }

        /// <summary>
        /// 分店（或收银机）的参数；posId 不为空时连同该收银机的参数一起取
        /// </summary>
        public DataTable GetSystemData(string branchNo, string posId)
        {
            return DBHelper.GetData("select * from t_sys_system where branch_no = @branch_no or branch_no = @pos_id order by sys_var_id",
                new SqlParameter("@branch_no", branchNo ?? string.Empty),
                new SqlParameter("@pos_id", string.IsNullOrEmpty(posId) ? (branchNo ?? string.Empty) : posId));
        }

        /// <summary>
        /// 本机（按机器名）的收银机号，列 posid
        /// </summary>
        public DataTable GetMachinePosId(string machineIp)
        {
            return DBHelper.GetData("select posid from t_sys_pos_status where hostname = @hostname",
                new SqlParameter("@hostname", machineIp ?? string.Empty));
        }

        /// <summary>
        /// 保存参数表（每行 sys_var_id、sys_var_value、branch_no，可带 sys_var_name），有则改、无则增
        /// </summary>
        public bool SaveSystemData(DataTable dt)
        {
            IDbTransaction trans = DBHelper.BeginSQLTrans();
            IDbConnection connection = trans.Connection;
            try
            {
                foreach (DataRow row in dt.Rows)
                {
                    if (row.RowState == DataRowState.Deleted)
                    {
                        continue;
                    }
                    SqlParameter[] parms =
                    {
                        new SqlParameter("@sys_var_id", SIString.TryStr(row["sys_var_id"])),
                        new SqlParameter("@sys_var_value", SIString.TryStr(row["sys_var_value"])),
                        new SqlParameter("@sys_var_name", dt.Columns.Contains("sys_var_name") ? SIString.TryStr(row["sys_var_name"]) : SIString.TryStr(row["sys_var_id"])),
                        new SqlParameter("@branch_no", SIString.TryStr(row["branch_no"]))
                    };
                    DBHelper.ExecuteSql(@"if exists(select 1 from t_sys_system where sys_var_id = @sys_var_id and branch_no = @branch_no)
                                            update t_sys_system set sys_var_value = @sys_var_value where sys_var_id = @sys_var_id and branch_no = @branch_no
                                          else
                                            insert into t_sys_system (sys_var_id, sys_var_name, sys_var_value, branch_no) values (@sys_var_id, @sys_var_name, @sys_var_value, @branch_no)",
                        parms, trans);
                }
                trans.Commit();
                return true;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new Exception(ex.Message);
            }
            finally
            {
                if (connection != null && connection.State != ConnectionState.Closed)
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// 可以取默认参数的其他分店
        /// </summary>
        public DataTable GetDefaultBranch(string branchNo)
        {
            return DBHelper.GetData("select distinct branch_no from t_sys_system where branch_no <> @branch_no and branch_no in (select branch_no from t_bd_branch_info)",
                new SqlParameter("@branch_no", branchNo ?? string.Empty));
        }

        /// <summary>
        /// 可以取默认参数的其他收银机
        /// </summary>
        public DataTable GetDefaultPOS(string posId)
        {
            return DBHelper.GetData("select distinct branch_no as posid from t_sys_system where branch_no <> @pos_id and branch_no in (select posid from t_sys_pos_status)",
                new SqlParameter("@pos_id", posId ?? string.Empty));
        }

        public bool AddPaperSize(t_sys_sheet_paper_size model)
        {
            return DBHelper.ExecuteSql(EntitySql.InsertSql(typeof(t_sys_sheet_paper_size), string.Empty),
                EntitySql.Parameters(model, string.Empty)) > 0;
        }

        /// <summary>
        /// 修改纸张（paper_name 为修改前的名称）
        /// </summary>
        public bool ModifyPaperSize(t_sys_sheet_paper_size model, string paper_name)
        {
            IDbTransaction trans = DBHelper.BeginSQLTrans();
            IDbConnection connection = trans.Connection;
            try
            {
                DBHelper.ExecuteSql("delete from t_sys_sheet_paper_size where frm_id = @frm_id and paper_name = @old_paper_name",
                    new[] { new SqlParameter("@frm_id", model.frm_id ?? string.Empty), new SqlParameter("@old_paper_name", paper_name ?? string.Empty) }, trans);
                int rows = DBHelper.ExecuteSql(EntitySql.InsertSql(typeof(t_sys_sheet_paper_size), string.Empty),
                    EntitySql.Parameters(model, string.Empty), trans);
                trans.Commit();
                return rows > 0;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new Exception(ex.Message);
            }
            finally
            {
                if (connection != null && connection.State != ConnectionState.Closed)
                {
                    connection.Close();
                }
            }
        }

        public bool DeletePaperSize(string sheet_id, string paper_name)
        {
            return DBHelper.ExecuteSql("delete from t_sys_sheet_paper_size where frm_id = @frm_id and paper_name = @paper_name",
                PaperParms(sheet_id, paper_name)) > 0;
        }

        public DataTable GetPaperSizeList(string sheet_id)
        {
            return DBHelper.GetData("select * from t_sys_sheet_paper_size where frm_id = @frm_id order by paper_name",
                new SqlParameter("@frm_id", sheet_id ?? string.Empty));
        }

        public bool isExistsPaperSize(string sheet_id, string paper_name)
        {
            return Convert.ToInt32(DBHelper.GetSingle("select count(1) from t_sys_sheet_paper_size where frm_id = @frm_id and paper_name = @paper_name",
                PaperParms(sheet_id, paper_name))) > 0;
        }

        /// <summary>
        /// 记下所选纸张：memo 为 1 的是该单据默认选中的纸张
        /// </summary>
        public void RecordSelectedPaperSize(string sheet_id, string paper_name)
        {
            DBHelper.ExecuteSql(@"update t_sys_sheet_paper_size set memo = case when paper_name = @paper_name then '1' else '0' end
                                  where frm_id = @frm_id", PaperParms(sheet_id, paper_name));
        }

        public DataTable GetDefaultPaperSize(string sheet_id)
        {
            return DBHelper.GetData("select * from t_sys_sheet_paper_size where frm_id = @frm_id and memo = '1'",
                new SqlParameter("@frm_id", sheet_id ?? string.Empty));
        }

        /// <summary>
        /// 默认的秤类型，存为收银机（posId 为空时为分店）的参数 pos_pc_scalestype（设备设置存的名字）
        /// </summary>
        public string GetDefaultScalesTypeId(string branchNo, string posId)
        {
            return GCommonDal.GetSysParm(string.IsNullOrEmpty(posId) ? branchNo : posId, "pos_pc_scalestype", string.Empty);
        }

        public bool SetDefaultScalesTypeName(string branchNo, string operid, string scalesTypeId, string posId)
        {
            return GCommonDal.SetSysParm(string.IsNullOrEmpty(posId) ? branchNo : posId, "pos_pc_scalestype", scalesTypeId);
        }

        /// <summary>
        /// 某类硬件的秤类型（type_id、type_name）
        /// </summary>
        public DataTable GetScalesTypeData(int hardType)
        {
            return DBHelper.GetData("select * from t_sys_scales_type where hard_type = @hard_type order by type_id",
                new SqlParameter("@hard_type", hardType));
        }

        private static SqlParameter[] PaperParms(string sheet_id, string paper_name)
        {
            return new[] { new SqlParameter("@frm_id", sheet_id ?? string.Empty), new SqlParameter("@paper_name", paper_name ?? string.Empty) };
        }
    }
}
