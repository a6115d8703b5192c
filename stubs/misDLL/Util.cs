// Small replacement for the bank MIS terminal SDK's misDLL.Util (the SDK is not served): the text
// helper that bank adapter 117 calls to size its output buffer.
namespace misDLL
{
    public static class Util
    {
        /// <summary>
        /// count 个空格
        /// </summary>
        public static string Space(int count)
        {
            return new string(' ', count);
        }
    }
}
