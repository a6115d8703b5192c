/*
 * Declares two native entry points in LibBarcodePay.dll, each filling a caller-allocated
 * StringBuilder whose capacity is passed as the size argument.
 */
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
namespace EVMETOR.FOOD.POS
{
    public class RsaHelper
    {
        [DllImport("LibBarcodePay.dll", CharSet = CharSet.Ansi)]
        public static extern bool RsaEncrypt(string lpszData,StringBuilder lpszCipherText, int dwCipherTextSize);

        [DllImport("LibBarcodePay.dll", CharSet = CharSet.Ansi)]
        public static extern void LibVersion(StringBuilder lpszCipherText, int dwCipherTextSize);
    }
}
