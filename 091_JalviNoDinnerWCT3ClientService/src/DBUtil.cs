/*
 * Checks whether a SQL Server connection string works by opening and closing one connection; any
 * failure yields false.
 */
using System;
using System.Data.SqlClient;

namespace JalviNo.Dinner.WCT3.ClientService
{
    public static class DBUtil
    {
        /// <summary>
        /// 测试数据库链接
        /// </summary>
        /// <param name="strConn"></param>
        /// <returns></returns>
        public static bool TestConnection(string strConn)
        {
            SqlConnection Conn = null;
            try
            {
                Conn = new SqlConnection(strConn);
                Conn.Open();
                Conn.Close();
                Conn.Dispose();
                return true;
            }
            catch (Exception)
            {
                // If the SqlConnection constructor itself rejected the string, Conn is still null;
                // the resulting exception is swallowed here, and the method still returns false.
                try
                {
                    Conn.Dispose();
                }
                catch { }
                return false;
            }
        }
    }
}
