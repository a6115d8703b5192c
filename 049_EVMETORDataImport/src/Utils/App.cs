namespace EVMETOR.DataImport.Utils
{
    public static class App
    {
        /// <summary>
        /// Stays null until something assigns ApiUrl.
        /// </summary>
        private static string _url = null;
        public static string ApiUrl
        {
            get
            {
                return _url;
            }
            set
            {
                _url = value;
            }
        }
    }
}
