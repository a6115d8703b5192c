/*
 * Static shortcuts that open a transaction on the server data layer or on the local sale store and
 * return it to the caller.
 */
using System.Data;


namespace EVMETOR.FOOD.Base
{
    public static class CommBll
    {
        public static IDbTransaction BeginSQLTrans()
        {
            return GConn.ServerDal.BeginSQLTrans();
        }

        public static IDbTransaction BeginSqliteTrans()
        {
            return GConn.LocalDal.BeginSaleTrans();
        }
    }
}
