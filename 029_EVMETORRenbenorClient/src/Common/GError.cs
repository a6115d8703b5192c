using System;
using Global = EVMETOR.Renbenor.Common.Global;
using System.Windows.Forms;
using System.Security.Cryptography;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Common;

namespace EVMETOR.Renbenor.Client.Common
{
    /// <summary>
    /// 错误处理类
    /// </summary>
    public static class GError
    {
        public static bool ThrowException(Exception e)
        {
            // SQL errors map to ExceptionType.SQLError and all others to Error; both end in the same
            // handler.
            if (e is System.Data.SqlClient.SqlException)
            {
                return ThrowException(Model.Pos.Enums.ExceptionType.SQLError, e);
            }
            else
            {
                return ThrowException(Model.Pos.Enums.ExceptionType.Error, e);
            }
        }

        /// <summary>
        /// 抛出错误信息
        /// </summary>
        /// <param name="type"></param>
        /// <param name="ex"></param>
        public static bool ThrowException(Model.Pos.Enums.ExceptionType type, Exception ex)
        {
            MessageBox.Show(ex.Message);

            Global.GSys.ErrMsg = string.Empty;    //清除错误标记

            return true;
        }
    }
}
