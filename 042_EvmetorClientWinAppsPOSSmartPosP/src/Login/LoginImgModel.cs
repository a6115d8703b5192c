/*
 * Pairs a login background bitmap with the tenant and branch codes that pick its code image.
 */
using System.Drawing;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Login
{
    public class LoginImgModel
    {
        public string FileName { get; set; }
        public Bitmap BitMap { get; set; }
        public string TenantCode { get; set; }
        public string BranchCode { get; set; }

        /// <summary>
        /// For example, "loginback3.png" with tenant "T1" and branch "B2" gives
        /// "wkb_code_T1_B2.png". A null FileName throws here.
        /// </summary>
        public string CodeImageName => FileName.Contains("loginback2.png") ? "dxb_code.png" : FileName.Contains("loginback3.png") && !string.IsNullOrEmpty(TenantCode) && !string.IsNullOrEmpty(BranchCode) ? "wkb_code_" + TenantCode + "_" + BranchCode + ".png" : "";
    }
}
