/*
 * Holds one application title for the whole process, which any code can read or replace through
 * AppTitle.
 */
namespace EVMETOR.FOOD.Device
{
    public static class GlobalVar
    {
        private static string _appTitle = "示例科技";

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
    }
}
