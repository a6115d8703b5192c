/*
 * Shows a caught exception's message in a message box, tagging a SqlException as a server error
 * and anything else as normal.
 */
namespace EVMETOR.FOOD.Client.Pos
{
    using EVMETOR.Renbenor.Model.Pos.Enums;
    using System;
    using System.Data.SqlClient;
    using System.Windows.Forms;

    public static class GError
    {
        public static bool ThrowException(Exception e)
        {
            return ((e as SqlException) != null) ? ThrowException(ExceptionType.Server, e) : ThrowException(ExceptionType.Normal, e);
        }

        public static bool ThrowException(ExceptionType type, Exception ex)
        {
            MessageBox.Show(ex.Message);
            // Clears the shared GSys error text; both overloads always return true.
            GSys.ErrMsg = string.Empty;
            return true;
        }
    }
}
