/*
 * Business layer for operator records: the IBaseBll members and most lookups pass straight to one
 * SYSOperatorDal, while two methods add logic. GetDataGrant turns the DAL's grant rows into a
 * quoted, comma-separated string of values. ModifyOperPwd looks up the operator, compares the
 * given old password with the decrypted stored one, then writes the new one and reports the
 * outcome as an integer code. Several lookups are overloads that add a branch number to the
 * operator id.
 */
using System;
using System.Data;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using System.Security.Cryptography;

namespace EVMETOR.Renbenor.BLL
{
	/// <summary>
	/// t_sys_operator
	/// </summary>
	public class SYSOperatorBll:IBaseBll
	{
        /// <summary>
        /// Shared by every method, so all calls on one instance use the same DAL object.
        /// </summary>
        private readonly SYSOperatorDal _dal=new SYSOperatorDal();

        #region 实现的接口方法

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Insert(IEntity entity)
        {
            // A positive row count becomes true; zero or less becomes false.
            return _dal.Insert(entity) > 0;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(IEntity entity)
        {
            return _dal.Update(entity) > 0;
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(IEntity entity)
        {
            return _dal.Delete(entity) > 0;
        }
        /// <summary>
        /// 查询一批数据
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
        /// 把DataRow转换为具体实体
        /// </summary>
        public IEntity DataRowToIEntity(DataRow row)
        {
            t_sys_operator entity = new t_sys_operator();
            entity.oper_id = SIString.TryStr(row["oper_id"]);
            entity.oper_name = SIString.TryStr(row["oper_name"]);
            entity.oper_pw = SIString.TryStr(row["oper_pw"]);
            entity.oper_status = SIString.TryStr(row["oper_status"]);
            entity.oper_type = SIString.TryStr(row["oper_type"]);
            entity.output_rate = SIString.TryDec(row["output_rate"]);
            entity.data_grant = SIString.TryStr(row["data_grant"]);
            entity.confirm_pw = SIString.TryStr(row["confirm_pw"]);
            entity.cash_grant = SIString.TryStr(row["cash_grant"]);
            entity.limit_discount = SIString.TryDec(row["limit_discount"]);
            entity.save_discount = SIString.TryDec(row["save_discount"]);
            entity.contral_center = SIString.TryStr(row["contral_center"]);
            entity.price_grant = SIString.TryStr(row["price_grant"]);
            entity.group_id = SIString.TryStr(row["group_id"]);
            entity.oper_flag = SIString.TryStr(row["oper_flag"]);
            entity.charge = SIString.TryStr(row["charge"]);
            entity.area_manager = SIString.TryStr(row["area_manager"]);
            entity.grant_type = SIString.TryStr(row["grant_type"]);
            return entity;
        }
        #endregion

        #region MyRegion
        /// <summary>
        /// 登陆
        /// </summary>
        /// <param name="oper_id"></param>
        /// <returns></returns>
        public bool Exists(string oper_id)
        {
            // Overloads Exists(IEntity) with a lookup by operator id only; the result comes
            // straight from the DAL.
            return _dal.Exists(oper_id);
        }


        /// <summary>
        /// 得到营业员相信信息
        /// </summary>
        /// <param name="oper_id"></param>
        /// <returns></returns>
        public DataTable GetOperInfo(string oper_id)
        {
            return _dal.GetOperInfo(oper_id);
        }

        /// <summary>
        /// 得到营业员相信信息
        /// </summary>
        /// <param name="oper_id"></param>
        /// <returns></returns>
        public DataTable GetOperInfo(string branch_no, string oper_id)
        {
            // Same lookup as the one-argument GetOperInfo, with the branch number also passed;
            // ModifyOperPwd uses this form.
            return _dal.GetOperInfo(branch_no, oper_id);
        }

        /// <summary>
        /// 判断营业员是否有该门店权限
        /// </summary>
        public bool CheckBranch(string branch_clsno, string branch_no)
        {
            return _dal.CheckBranch(branch_clsno, branch_no);
        }

        /// <summary>
        /// 得到管辖权限
        /// </summary>
        /// <param name="oper_id"></param>
        public string GetDataGrant(string oper_id, string grant_type)
        {
            // Starts empty, and an empty string is also the result when no usable rows come back,
            // so callers cannot tell that case from the early return below.
            string dataGrant = "";
            // For the id 1001 the method returns the empty string without querying the DAL.
            if (oper_id == "1001")
            {
                return dataGrant;
            }
            DataTable dt = _dal.GetDataGrant(oper_id, grant_type);
            if (dt!=null&&dt.Rows.Count>0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Only the first column of each row is used. Values that are empty after
                    // trimming are skipped, and a DBNull value converts to an empty string, so it
                    // is skipped too.
                    if (!string.IsNullOrEmpty(dt.Rows[i][0].ToString().Trim()))
                    {
                        // Each value is trimmed, any single quote is doubled, and the result is
                        // wrapped in single quotes with a trailing comma; rows 01, O'K and a blank
                        // one build '01','O''K', here.
                        dataGrant += "'" + dt.Rows[i][0].ToString().Trim().Replace("'", "''") + "',";
                    }
                }
                if (!string.IsNullOrEmpty(dataGrant))
                {
                    // Removes the final comma, so '01','O''K', becomes '01','O''K'.
                    dataGrant = dataGrant.TrimEnd(',');
                }
            }
            return dataGrant;
        }

        /// <summary>
        /// 修改最后一次登陆时间
        /// </summary>
        public bool UpdateLastTime(string oper_id)
        {
            // True when the DAL reports at least one updated row.
            return _dal.UpdateLastTime(oper_id) > 0;
        }

        /// <summary>
        /// 得到权限菜单
        /// </summary>
        public DataTable GetMenuData(string oper_id)
        {
            return _dal.GetMenuData(oper_id);
        }

        /// <summary>
        /// 得到柜组
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public DataTable GetCash(string branchNo)
        {
            return _dal.GetCash(branchNo);
        }
        
        /// <summary>
        /// 得到柜组权限
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public DataTable GetCash(string branchNo,string oper_id)
        {
            return _dal.GetCash(branchNo, oper_id);
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="oper_id"></param>
        /// <param name="oPwd"></param>
        /// <param name="nPwd"></param>
        /// <returns></returns>
        public int ModifyOperPwd(string branchNo, string oper_id, string oPwd, string nPwd)
        {
            // Looks the operator up by branch and id; if no row is found, -2 is returned before
            // any password is compared.
            DataTable dt = this.GetOperInfo(branchNo,oper_id);
            if (dt == null || dt.Rows.Count == 0)
            {
                return -2;
            }
            // The stored value is trimmed, decrypted with SIEncrypt.Decrypt and compared with oPwd
            // by ordinal, case-sensitive string equality; any mismatch returns -1.
            string pwd = SIEncrypt.Decrypt(dt.Rows[0]["oper_pw"].ToString().Trim());
            if (oPwd != pwd)
            {
                return -1;
            }

            try
            {
                // nPwd is passed to SetOperPwd as given, keyed by oper_id alone. The result is 0
                // when at least one row changed and 1 when none did or the DAL threw; the catch
                // swallows the exception, so callers see only the code.
                if (_dal.SetOperPwd(oper_id, nPwd) > 0)
                {
                    return 0;
                }
                else
                {
                    return 1;
                }
            }
            catch
            {
                return 1;
            }
        }

        public string GetOperStatus(string oper_id)
        {
            // oper_id goes through the TryStr extension before it reaches the DAL.
            return _dal.GetOperStatus(oper_id.TryStr());
        }
        #endregion
	}
}
