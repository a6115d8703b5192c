/*
 * Opens transactions on the two data stores. BeginSQLTrans starts one on GConn.ServerDal, and
 * BeginSqliteTrans starts GConn.LocalDal's sale transaction. The returned IDbTransaction is left
 * with the caller, who must commit or roll it back, since nothing here does.
 */
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using System.Data;
using EVMETOR.Renbenor.Client.Common;

namespace EVMETOR.Renbenor.Client.POS.Bll.Base
{
    public static class CommBll
    {
        /// <summary>
        /// micro.BegainSqlTrans 
        /// </summary>
        /// <returns></returns>
        public static IDbTransaction BeginSQLTrans()
        {
            return GConn.ServerDal.BeginSQLTrans();
        }

        /// <summary>
        /// micro.BegainSqlTrans 
        /// </summary>
        /// <returns></returns>
        public static IDbTransaction BeginSqliteTrans()
        {
            return GConn.LocalDal.BeginSaleTrans();
        }
    }
}
