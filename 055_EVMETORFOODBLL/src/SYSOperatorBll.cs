/*
 * Business-layer wrapper for operator records and cashier state, forwarding almost every call to
 * one SYSOperatorDal instance. GetDataGrant holds the main logic of its own: it turns the DAL's
 * grant rows into a quoted, comma-separated string. When oper_id is "1001" it returns an empty
 * string without querying. Write methods report success as an affected-row count above zero.
 * DataRowToIEntity copies a row into a t_sys_operator, including the password fields as read.
 */
using System;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.DAL;
using EVMETOR.Renbenor.Util;
using System.Data;

namespace EVMETOR.FOOD.BLL
{
    public class SYSOperatorBll : IBaseBll
    {
        #region Public Method

        /// <summary>
        /// One DAL object per instance, used by every method in this class.
        /// </summary>
        private SYSOperatorDal _dal = new SYSOperatorDal();

        /// <summary>
        /// 判断数据是否已合法已经存在
        /// </summary>
        /// <param name="oper_id"></param>
        /// <returns></returns>
        public bool Exists(string oper_id)
        {
            return _dal.Exists(oper_id);
        }

        /// <summary>
        /// 根据员工ID取员工信息
        /// </summary>
        /// <param name="oper_id"></param>
        /// <returns></returns>
        public DataTable GetOperInfo(string oper_id)
        {
            return _dal.GetOperInfo(oper_id);
        }

        /// <summary>
        /// 判断分店是否有权限
        /// </summary>
        /// <param name="branch_clsno"></param>
        /// <param name="branch_no"></param>
        /// <returns></returns>
        public bool CheckBranch(string branch_clsno, string branch_no)
        {
            return _dal.CheckBranch(branch_clsno, branch_no);
        }

        /// <summary>
        /// 取数据授权
        /// </summary>
        /// <param name="oper_id"></param>
        /// <returns></returns>
        public string GetDataGrant(string oper_id, string grant_type)
        {
            // An empty string results when oper_id is "1001", when the table is null or empty, and
            // when every first-column value is blank after trimming. The value alone does not tell
            // these cases apart.
            string re_str = "";            

            if (oper_id == "1001")
            {
                //超级管理员             

                return re_str;
            }

            DataTable data_grant = _dal.GetDataGrant(oper_id, grant_type);

            if (data_grant != null && data_grant.Rows.Count > 0)
            {
                for (int i = 0; i < data_grant.Rows.Count; i++)
                {
                    // Only the first column is read. A DBNull cell gives an empty string from
                    // ToString and is skipped like a blank one.
                    if (!string.IsNullOrEmpty(data_grant.Rows[i][0].ToString().Trim()))
                    {
                        // Each value is trimmed and wrapped in single quotes with a trailing
                        // comma. For example, rows "A01 ", "" and "B02" build 'A01','B02',
                        // followed by a comma until the trim below removes it.
                        re_str += "'" + data_grant.Rows[i][0].ToString().Trim() + "',";
                    }
                }

                if (!string.IsNullOrEmpty(re_str))
                {
                    // Each entry ends in exactly one comma, so trimming commas from the end
                    // removes just the final separator.
                    re_str = re_str.TrimEnd(',');
                }
            }

            return re_str;
        }

        /// <summary>
        /// 更新最后登录时间
        /// </summary>
        /// <param name="oper_id"></param>
        /// <returns></returns>
        public bool UpdateLastTime(string oper_id)
        {
            // true when at least one row was updated.
            return (_dal.UpdateLastTime(oper_id) > 0);
        }

        /// <summary>
        /// 取菜单信息
        /// </summary>
        public DataTable GetMenuData(string oper_id)
        {
            return _dal.GetMenuData(oper_id);
        }

        /// <summary>
        /// 获取收银员信息
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public DataTable GetCash(string branchNo)
        {
            return _dal.GetCash(branchNo);
        }

        /// <summary>
        /// 获取收银员信息
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public DataTable GetCash(string branchNo, string oper_id)
        {
            return _dal.GetCash(branchNo, oper_id);
        }

        /// <summary>
        /// 改变收银员登录状态
        /// </summary>
        /// <param name="operID"></param>
        /// <param name="bLogin"></param>
        public void UpdateCashierStatus(string operID, bool bLogin)
        {
            // bLogin is forwarded as given. With no return value, a failure shows only as an
            // exception from the DAL.
            _dal.UpdateCashierStatus(operID, bLogin);
        }

        public void SetCashierProID(string operID)
        {
            _dal.SetCashierProID(operID);
        }

        public bool IsCashierProIdExist(string operID)
        {
            return _dal.IsCashierProIdExist(operID);
        }

        /// <summary>
        /// 判断数据是否已合法已经存在
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool Insert(IEntity entity)
        {
            // Success means more than 0 affected rows, as in Update and Delete below.
            return (_dal.Insert(entity) > 0);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool Update(IEntity entity)
        {
            return (_dal.Update(entity) > 0);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool Delete(IEntity entity)
        {
            return (_dal.Delete(entity) > 0);
        }

        /// <summary>
        /// 条件获取
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public DataTable Select(ListParams listParms)
        {
            return _dal.Select(listParms);
        }

        /// <summary>
        /// 获取所有
        /// </summary>
        /// <returns></returns>
        public DataTable Select()
        {
            return _dal.Select();
        }

        /// <summary>
        /// DataRow To IEntity
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public IEntity DataRowToIEntity(DataRow row)
        {
            // Every listed column must be present in row.Table, since the DataRow indexer throws
            // ArgumentException otherwise. oper_pw and confirm_pw are copied as plain strings,
            // exactly as read.
            t_sys_operator oper = new t_sys_operator();

            //oper_id
            oper.oper_id = SIString.TryStr(row["oper_id"]);

            oper.oper_name = SIString.TryStr(row["oper_name"]);

            //oper_pw
            oper.oper_pw = SIString.TryStr(row["oper_pw"]);

            //oper_status
            oper.oper_status = SIString.TryStr(row["oper_status"]);

            //oper_type
            oper.oper_type = SIString.TryStr(row["oper_type"]);

            //output_rate
            oper.output_rate = SIString.TryDec(row["output_rate"]);

            //data_grant
            oper.data_grant = SIString.TryStr(row["data_grant"]);

            //confirm_pw
            oper.confirm_pw = SIString.TryStr(row["confirm_pw"]);

            //cash_grant
            oper.cash_grant = SIString.TryStr(row["cash_grant"]);

            //limit_discount
            oper.limit_discount = SIString.TryDec(row["limit_discount"]);

            //save_discount
            oper.save_discount = SIString.TryDec(row["save_discount"]);

            //contral_center
            oper.contral_center = SIString.TryStr(row["contral_center"]);

            //price_grant
            oper.price_grant = SIString.TryStr(row["price_grant"]);

            //group_id
            oper.group_id = SIString.TryStr(row["group_id"]);

            //oper_flag
            oper.oper_flag = SIString.TryStr(row["oper_flag"]);

            //charge
            oper.charge = SIString.TryStr(row["charge"]);

            //area_manager
            oper.area_manager = SIString.TryStr(row["area_manager"]);

            //grant_type
            oper.grant_type = SIString.TryStr(row["grant_type"]);

            return oper;
        }
        #endregion
    }
}
