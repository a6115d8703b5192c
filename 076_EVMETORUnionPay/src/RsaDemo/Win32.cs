/*
 * Declares P/Invoke entry points in crypt32.dll that encode an X.500 name, create a self-signed
 * certificate from it and free the certificate context that results. SetLastError is set on each,
 * so Marshal.GetLastWin32Error gives the failure code after a false or zero result.
 */
using System;
using System.Runtime.InteropServices;

namespace RsaDemo
{
    public class Win32
    {
        [DllImport("crypt32.dll", SetLastError = true)]
        public static extern IntPtr CertCreateSelfSignCertificate(IntPtr hProv, ref CERT_NAME_BLOB pSubjectIssuerBlob, uint dwFlagsm, ref CRYPT_KEY_PROV_INFO pKeyProvInfo, IntPtr pSignatureAlgorithm, IntPtr pStartTime, IntPtr pEndTime, IntPtr other); //IntPtr"证书上下文"的指针
                                                                                                                                                                                                                                                                                                   //IntPtr pSignatureAlgorithm //不需要使用的话就设置为0
        [DllImport("crypt32.dll", SetLastError = true)]
        public static extern Boolean CertStrToName(uint dwCertEncodingType, string pszX500, uint dwStrType, IntPtr pvReserved, [In, Out] byte[] pbEncoded, ref uint pcbEncoded, IntPtr other);

        /// <summary>
        /// Frees the context returned by CertCreateSelfSignCertificate.
        /// </summary>
        [DllImport("crypt32.dll", SetLastError = true)]
        public static extern Boolean CertFreeCertificateContext(IntPtr hCertStore);
    }
}
