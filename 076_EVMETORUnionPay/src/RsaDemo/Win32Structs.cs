using System;
using System.Runtime.InteropServices;

namespace RsaDemo
{
    /// <summary>
    /// crypt32 的证书名称 BLOB（CertStrToName 编码后的名称）
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CERT_NAME_BLOB
    {
        public uint cbData;
        public IntPtr pbData;
    }

    /// <summary>
    /// crypt32 的密钥容器信息（自签名证书所用的密钥）
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct CRYPT_KEY_PROV_INFO
    {
        public string pwszContainerName;
        public string pwszProvName;
        public uint dwProvType;
        public uint dwFlags;
        public uint cProvParam;
        public IntPtr rgProvParam;
        public uint dwKeySpec;
    }
}
