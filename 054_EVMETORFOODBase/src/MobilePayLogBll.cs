/*
 * Saves, reads and deletes mobile payment log records, choosing the local or server data layer by
 * method and by the isServer flag. The entity overload always writes locally. The table overload
 * writes only to the server and does nothing when isServer is false. Deletion and reading touch
 * only the local store, and only when isServer is false.
 */
using System;
using EVMETOR.Renbenor.Util;
using System.Data;

namespace EVMETOR.FOOD.Base
{
    public class MobilePayLogBll
    {
        /// <summary>
        /// 保存移动支付日志
        /// </summary>
        /// <param name="paylog"></param>
        public int SavePayLog(t_rm_mobile_paylog paylog)
        {
            try
            {
                GConn.LocalDal.SavePayLog(paylog);
            }
            catch (Exception e)
            {
                throw e;
            }

            // Returns 1 whenever the local save does not throw, whatever the data layer itself
            // reports.
            return 1;
        }

        /// <summary>
        /// 保存移动支付日志(动态表)
        /// </summary>
        /// <param name="dtLog"></param>
        /// <returns></returns>
        public int SavePayLog(DataTable dtLog , bool isServer)
        {
            try
            {
                if (isServer) //保存后台数据库
                {
                    GConn.ServerDal.SavePayLog(dtLog);
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return 1;
        }

        /// <summary>
        /// 删除移动支付日志
        /// </summary>
        /// <param name="isServer"></param>
        public void DeletePayLog(bool isServer)
        {
            try
            {
                if (!isServer)
                {
                    GConn.LocalDal.DeletePayLog();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// EVMETOR_RM_MOBILE_PAYLOG
        /// </summary>
        /// <returns></returns>
        public DataTable GetPayLog(bool isServer)
        {
            DataTable dt = null;
            try
            {
                if (!isServer)
                {
                    dt = GConn.LocalDal.GetPayLog();
                }
                // With isServer true no query runs and null is returned, so callers must check for
                // null.
                return dt;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

    }
}
