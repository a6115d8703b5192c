/*
 * Turns gift-certificate data from the data layers into entity objects and passes saves, updates
 * and existence checks through to them. GetGiftCert, GetGiftBranch, GetGiftItemCls,
 * GetSysGiftItemCls and IsExistGiftCert pick GConn.ServerDal or GConn.LocalDal by
 * GConn.IsConnectServer at the moment of the call, so a switch to offline mode changes where the
 * next read goes. GetCertificate, both UpdateCertificate overloads and the branch and item-class
 * existence checks use only ServerDal, and the rand-code methods use only LocalDal. The save,
 * delete and GetCertiDataByGiftNo methods take an explicit isServer flag from the caller instead
 * of reading the connection mode.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Util;
using System.Data.SQLite;

namespace EVMETOR.FOOD.Base
{
    public class CertificateBll
    {
        /// <summary>
        /// 通过流水单号CODE查找
        /// </summary>
        /// <param name="giftNo"></param>
        /// <returns></returns>

        public t_rm_gift_certificate GetCertificate(string giftNo)
        {
            // Stays null when the server has no row for giftNo, so a null return means not found
            // and callers must test for it before use.
            t_rm_gift_certificate certificate = null;
            DataTable dt = GConn.ServerDal.GetCertificate(giftNo);
            if (dt.Rows.Count > 0)
            {
                // Only the first matching row is mapped; any further rows returned for the same
                // number are ignored.
                DataRow dr = dt.Rows[0];
                certificate = new t_rm_gift_certificate();
                // Only the certificate number is trimmed, so comparisons on it are not thrown off
                // by trailing spaces; the other string columns are kept as the SIString conversion
                // returns them.
                certificate.giftcert_no = SIString.TryStr(dr["giftcert_no"]).Trim();
                certificate.flow_no = SIString.TryStr(dr["flow_no"]);
                certificate.pay_oper = SIString.TryStr(dr["pay_oper"]);
                certificate.pay_date = SIString.TryDateTime(dr["pay_date"]);
                certificate.pay_branch = SIString.TryStr(dr["pay_branch"]);
                certificate.memo = SIString.TryStr(dr["memo"]);
                // memo1 is copied here but not in GetGiftCert, so certificates obtained through
                // that method leave memo1 unset.
                certificate.memo1 = SIString.TryStr(dr["memo1"]);
                certificate.gift_type = SIString.TryStr(dr["gift_type"]);
                certificate.gift_money = SIString.TryDec(dr["gift_money"]);
                certificate.oper_id = SIString.TryStr(dr["oper_id"]);
                certificate.oper_date = SIString.TryDateTime(dr["oper_date"]);
                certificate.status = SIString.TryStr(dr["status"]);
                certificate.begin_date = SIString.TryDateTime(dr["begin_date"]);
                certificate.end_date = SIString.TryDateTime(dr["end_date"]);
                certificate.send_branch = SIString.TryStr(dr["send_branch"]);
            }
            return certificate;
        }

        /// <summary>
        /// 更新礼品劵信息
        /// 重载函数 支持事务
        /// </summary>
        /// <param name="giftNo">礼品劵号</param>
        /// <param name="flowNo">流水号</param>
        /// <param name="operId">操作员</param>
        /// <param name="branchNo">店号</param>
        /// <returns>影响行数</returns>
        public bool UpdateCertificate(string giftNo,string flowNo,string operId,string branchNo, IDbTransaction iTrans)
        {
            // Gives true when the data layer reports at least one affected row; a gift number that
            // matches nothing yields 0 and therefore false. The caller's transaction is handed
            // through, and this method neither commits nor rolls it back.
            return GConn.ServerDal.UpdateCertificate(giftNo, flowNo, operId, branchNo, iTrans) > 0;
        }

        /// <summary>
        /// 更新礼品劵信息
        /// </summary>
        /// <param name="giftNo">礼品劵号</param>
        /// <param name="flowNo">流水号</param>
        /// <param name="operId">操作员</param>
        /// <param name="branchNo">店号</param>
        /// <returns>影响行数</returns>
        public bool UpdateCertificate(string giftNo, string flowNo, string operId, string branchNo, List<PosSqlClass> posSqlList)
        {

            // Same true-on-positive-count rule as the transactional overload; here the update goes
            // through the data layer's overload that takes the caller's posSqlList.
            return GConn.ServerDal.UpdateCertificate(giftNo, flowNo, operId, branchNo, posSqlList) > 0;
        }
        /// <summary>
        /// 判断随机码在pos机上是否存在,防止生成重复
        /// 作废
        /// </summary>
        /// <param name="randcode"></param>
        /// <returns></returns>
        public bool IsExistGiftRandCode(string randcode)
        {
            // Queries only the local SQLite layer, whatever the current connection mode.
            return GConn.LocalDal.IsExistGiftRandCode(randcode);
        }
        /// <summary>
        /// 存储生成的随机数到本地数据库
        /// 作废
        /// </summary>
        /// <param name="lrandcode"></param>
        public int InsertGiftRandcode(List<string> lrandcode)
        {
            // Returns the local layer's count unchanged; like IsExistGiftRandCode it ignores the
            // connection mode.
            return GConn.LocalDal.InsertGiftRandcode(lrandcode);
        }

        /// <summary>
        /// 获取返券表
        /// </summary>
        /// <returns>返券表</returns>
        public DataTable GetSysGiftItemCls()
        {
            // The mode is read on every call, so after GConn.CheckDbConnect drops to offline mode
            // the table comes from the local database with no change here.
            if (GConn.IsConnectServer)
            {
                return GConn.ServerDal.GetSysGiftItemCls();
            }
            else
            {
                return GConn.LocalDal.GetSysGiftItemCls();
            }
            
        }

        /// <summary>
        /// 1.礼品劵表写入数据库
        /// </summary>
        /// <param name="isServer"></param>
        /// <param name="listGiftCertificate"></param>
        /// <param name="listGiftBranch"></param>
        /// <param name="listGiftItemCls"></param>
        /// <param name="objTrans"></param>
        /// <param name="objTrans1"></param>
        /// <returns></returns>
        public bool SaveCertificateData(bool isServer,
                                        List<t_rm_gift_certificate> listGiftCertificate,
                                        List<t_rm_gift_branch> listGiftBranch,
                                        List<t_rm_gift_item_cls> listGiftItemCls,
                                        List<PosSqlClass> posSqlList = null,
                                        IDbTransaction objTrans = null,
                                        IDbTransaction objTrans1 = null)
        {
            // 联网保存
            if (isServer)
            {
                // Each list is saved only when non-null; an empty but non-null list is still
                // passed to the data layer.
                if (listGiftCertificate != null)
                {
                    // All three server saves receive the same posSqlList; the two IDbTransaction
                    // arguments are not used on this path.
                    GConn.ServerDal.SaveGiftCertificate(listGiftCertificate, posSqlList);
                }
                if (listGiftBranch != null)
                {
                    GConn.ServerDal.SaveGiftBranch(listGiftBranch, posSqlList);
                }
                if (listGiftItemCls != null)
                {
                    GConn.ServerDal.SaveGiftItemcls(listGiftItemCls, posSqlList);
                }
            }
            // 断网保存
            else
            {
                if (listGiftCertificate != null)
                {
                    // Offline, the certificate rows are written under objTrans while the branch
                    // and item-class rows below use objTrans1, so a caller must supply the
                    // transaction that fits each target.
                    GConn.LocalDal.SaveGiftCertificate(listGiftCertificate, objTrans);
                }
                if (listGiftBranch != null)
                {
                    GConn.LocalDal.SaveGiftBranch(listGiftBranch, objTrans1);
                }
                if (listGiftItemCls != null)
                {
                    GConn.LocalDal.SaveGiftItemcls(listGiftItemCls, objTrans1);
                }
            }
            // The data layer's results are not inspected; true comes back whenever no exception
            // escapes, so failures reach the caller only as exceptions.
            return true;
        }
        /// <summary>
        /// 判断该branch是否存在
        /// </summary>
        /// <param name="giftNo"></param>
        /// <param name="useBranch"></param>
        public bool IsExistGiftBranch(string giftNo, string useBranch)
        {
            // Server only, with no local fallback, so this needs a working server connection.
            return GConn.ServerDal.IsExistGiftBranch(giftNo, useBranch);
        }
        /// <summary>
        /// 判断该大类是否存在
        /// </summary>
        /// <param name="giftNo"></param>
        /// <param name="list_item_cls"></param>
        public bool IsExistGiftItemCls(string giftNo, string list_item_cls)
        {
            return GConn.ServerDal.IsExistGiftItemCls(giftNo, list_item_cls);
        }

        /// <summary>
        /// 根据flowno，判断礼品劵是否已存在
        /// </summary>
        /// <param name="flow_no"></param>
        /// <returns>true-exist；false-not exist</returns>
        public bool IsExistGiftCert(string flow_no)
        {
            if (GConn.IsConnectServer)
            {
                return GConn.ServerDal.IsExistGiftCert(flow_no);
            }
            else
            {
                return GConn.LocalDal.IsExistGiftCert(flow_no);
            }
        }

        /// <summary>
        /// 获取礼品劵信息，写入到certificate表dataTable
        /// </summary>
        /// <param name="flow_no"></param>
        /// <returns></returns>
        public List<t_rm_gift_certificate> GetGiftCert(string flow_no)
        {
            // Starts empty and is returned as is when no rows match, so callers get an empty list
            // rather than null.
            List<t_rm_gift_certificate> giftCertList = new List<t_rm_gift_certificate>();
            DataTable dt;
            if (GConn.IsConnectServer)
            {
                dt = GConn.ServerDal.GetGiftCert(flow_no);
            }
            else
            {
                 dt = GConn.LocalDal.GetGiftCert(flow_no);
            }
            t_rm_gift_certificate giftCert;

            // One certificate per row, in the order the DataTable holds them.
            foreach (DataRow dr in dt.Rows)
            {
                giftCert = new t_rm_gift_certificate();
                
                giftCert = new t_rm_gift_certificate();
                giftCert.giftcert_no = SIString.TryStr(dr["giftcert_no"]).Trim();
                giftCert.flow_no = SIString.TryStr(dr["flow_no"]);
                giftCert.pay_oper = SIString.TryStr(dr["pay_oper"]);
                giftCert.pay_date = SIString.TryDateTime(dr["pay_date"]);
                giftCert.pay_branch = SIString.TryStr(dr["pay_branch"]);
                giftCert.memo = SIString.TryStr(dr["memo"]);
                giftCert.gift_type = SIString.TryStr(dr["gift_type"]);
                giftCert.gift_money = SIString.TryDec(dr["gift_money"]);
                giftCert.oper_id = SIString.TryStr(dr["oper_id"]);
                giftCert.oper_date = SIString.TryDateTime(dr["oper_date"]);
                giftCert.status = SIString.TryStr(dr["status"]);
                giftCert.begin_date = SIString.TryDateTime(dr["begin_date"]);
                giftCert.end_date = SIString.TryDateTime(dr["end_date"]);
                giftCert.send_branch = SIString.TryStr(dr["send_branch"]);

                giftCertList.Add(giftCert);
            }
            return giftCertList;
        }

        /// <summary>
        /// 获取礼品劵BranchList信息，写入到branch表dataTable
        /// </summary>
        /// <param name="flow_no"></param>
        /// <returns></returns>
        public List<t_rm_gift_branch> GetGiftBranch(string flow_no)
        {
            // Returns an empty list when the flow number has no branch rows.
            List<t_rm_gift_branch> giftBranchList = new List<t_rm_gift_branch>();
            DataTable dt;
            if (GConn.IsConnectServer)
            {
                dt = GConn.ServerDal.GetGiftBranch(flow_no);
            }
            else
            {
                dt = GConn.LocalDal.GetGiftBranch(flow_no);
            }
            t_rm_gift_branch giftBranch;
            foreach (DataRow dr in dt.Rows)
            {
                giftBranch = new t_rm_gift_branch();
                // As with certificates, only the gift number is trimmed.
                giftBranch.Gift_no = SIString.TryStr(dr["Gift_no"]).Trim();
                giftBranch.Gift_flow = SIString.TryStr(dr["Gift_flow"]);
                giftBranch.Gift_branch = SIString.TryStr(dr["Gift_branch"]);
                giftBranch.Use_branch = SIString.TryStr(dr["Use_branch"]);

                giftBranchList.Add(giftBranch);
            }
            return giftBranchList;
        }

        /// <summary>
        /// 获取礼品劵ItemCls信息，写入到ItemCls表dataTable
        /// </summary>
        /// <param name="flow_no"></param>
        /// <returns></returns>
        public List<t_rm_gift_item_cls> GetGiftItemCls(string flow_no)
        {
            List<t_rm_gift_item_cls> giftItemClsList = new List<t_rm_gift_item_cls>();
            DataTable dt;
            if(GConn.IsConnectServer)
            {
                dt = GConn.ServerDal.GetGiftItemCls(flow_no);
            }
            else
            {
                dt = GConn.LocalDal.GetGiftItemCls(flow_no);
            }
            t_rm_gift_item_cls giftItemCls;
            foreach (DataRow dr in dt.Rows)
            {
                giftItemCls = new t_rm_gift_item_cls();

                giftItemCls = new t_rm_gift_item_cls();
                // Only Gift_no is trimmed; Gift_flow, Gift_branch and Item_clsno keep their raw
                // text.
                giftItemCls.Gift_no = SIString.TryStr(dr["Gift_no"]).Trim();
                giftItemCls.Gift_flow = SIString.TryStr(dr["Gift_flow"]);
                giftItemCls.Gift_branch = SIString.TryStr(dr["Gift_branch"]);
                giftItemCls.Item_clsno = SIString.TryStr(dr["Item_clsno"]);
                giftItemClsList.Add(giftItemCls);
            }

            return giftItemClsList;
        }

        /// <summary>
        /// 将获取的extendCouponsInfo表的两个表插入数据库（作废）
        /// </summary>
        /// <param name="giftcerDt"></param>
        /// <param name="giftbranchDt"></param>
        /// <param name="giftitemclsDt"></param>
        /// <param name="isServer"></param>
        /// <returns></returns>
        public int SaveCertificateData(DataTable giftcerDt, DataTable giftbranchDt, DataTable giftitemclsDt, bool isServer)
        {
            try
            {
                // Only the server path writes anything; with isServer false nothing is saved and
                // the method still returns 1.
                if (isServer)
                {

                        GConn.ServerDal.SaveCertificateData(giftcerDt, giftbranchDt, giftitemclsDt);
 
                }
                return 1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 删除本地data数据
        /// </summary>
        /// <param name="giftNo"></param>
        /// <param name="isServer"></param>
        public void DeleteLocalData(string giftNo, bool isServer)
        {
            try
            {
                // Deletion happens only offline; with isServer true the call does nothing.
                if (!isServer)
                {
                    GConn.LocalDal.DeleteLocalData(giftNo);
                }
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 根据giftNo从本地data库里取数据
        /// </summary>
        /// <param name="giftNo"></param>
        /// <param name="tableType"></param>
        /// <param name="isServer"></param>
        /// <returns></returns>
        public DataTable GetCertiDataByGiftNo(string giftNo, string tableType, bool isServer)
        {
            try
            {
                DataTable dt = null;
                // With isServer true nothing is read and null is returned, so callers must handle
                // a null table; tableType is passed unchanged to the local data layer.
                if(!isServer)
                {
                    dt=GConn.LocalDal.GetCertiDataByGiftNo(giftNo, tableType);
                }
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
    }
}
