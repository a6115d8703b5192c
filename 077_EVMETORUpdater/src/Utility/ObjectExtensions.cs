namespace EVMETOR.Utility
{
    /// <summary>
    /// Conversion helpers of the utility library that the updater links.
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>
        /// The object's text; null (and DBNull) give an empty string.
        /// </summary>
        public static string TryStr(this object obj)
        {
            if (obj == null || obj == System.DBNull.Value)
            {
                return string.Empty;
            }
            return obj.ToString();
        }
    }
}
