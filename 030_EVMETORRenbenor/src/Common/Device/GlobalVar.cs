/*
 * Holds the application title as one process-wide static value, "示例软件" until it is set. AppTitle
 * reads and writes it with no checks, and WinPrinter uses it as the caption of its error message
 * boxes.
 */
namespace EVMETOR.Renbenor.Common.Device
{
    public static class GlobalVar
    {

        #region FIELDS

        private static string _appTitle = "示例软件";

        #endregion

        #region PROPERTIES

        /// <summary>
        /// 应用程序标题
        /// </summary>
        public static string AppTitle
        {
            get
            {
                return _appTitle;
            }
            set
            {
                _appTitle = value;
            }
        }       

        #endregion
    }
}
