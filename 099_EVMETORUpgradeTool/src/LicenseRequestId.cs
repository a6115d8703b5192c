/********************************************************************
 类名：LicenseRequestId
 名称：服务器端请求标识ID
*********************************************************************/


namespace EVMETOR.UpgradeTool
{
    /// <summary>
    /// 服务器端请求标识ID
    /// </summary>
    public class LicenseRequestId
    {
        /// <summary>
        /// Only static members are used, so this instance constructor has no role. Each code is a
        /// request identifier sent to the licence server, and both sides must agree on it. Values
        /// 15 to 19 and 28 are skipped, so a new code must not reuse them without the server's
        /// agreement.
        /// </summary>
        public LicenseRequestId()
        { }
        #region  服务器端请求标识ID

        /// <summary>
        /// 请求登录
        /// </summary>
        public static readonly int iRequestLogin = 1;
        /// <summary>
        /// 请求注销
        /// </summary>
        public static readonly int iRequestLogout = 2;
        /// <summary>
        /// 请求加密锁信息
        /// </summary>
        public static readonly int iRequestDongleInfo = 3;
        /// <summary>
        /// 请求延时时间
        /// </summary>
        public static readonly int iRequestDelay = 4;
        /// <summary>
        /// 请求是否已注册
        /// </summary>
        public static readonly int iRequestRegistered = 5;
        /// <summary>
        /// 请求打印信息
        /// </summary>
        public static readonly int iRequestPrint = 6;
        /// <summary>
        /// 请求刷新
        /// </summary>
        public static readonly int iRequestRefresh = 7;
        /// <summary>
        /// 加密锁授权信息
        /// </summary>
        public static readonly int iRequestGrantInfo = 8;
        /// <summary>
        /// 登录时是否连接服务器
        /// </summary>
        public static readonly int iRequestOnLine = 9;
        /// <summary>
        /// 请求快速下载注册号所属版本
        /// </summary>
        public static readonly int iRequestVersion = 10;
        /// <summary>
        /// 请求强制下线客户端
        /// </summary>
        public static readonly int iRequestForciblyOut = 11;
        /// <summary>
        /// 请求登录(版本2)
        /// </summary>
        public static readonly int iRequestLoginV2 = 12;
        /// <summary>
        /// 登录时是否连接服务器(版本2)
        /// </summary>
        public static readonly int iRequestOnLineV2 = 13;
        /// <summary>
        /// 加密锁授权信息(版本2)
        /// </summary>
        public static readonly int iRequestGrantInfoV2 = 14;
        /// <summary>
        /// 加密金额
        /// </summary>
        public static readonly int iRequestEncryptAmount = 20;
        /// <summary>
        /// 解密金额
        /// </summary>
        public static readonly int iRequestDecryptAmount = 21;
        /// <summary>
        /// 加密字符串
        /// </summary>
        public static readonly int iRequestEncryptString = 22;
        /// <summary>
        /// 解密字符串
        /// </summary>
        public static readonly int iRequestDecryptString = 23;
        /// <summary>
        /// 加密字符串(pb)
        /// </summary>
        public static readonly int iRequestPbEncryptString = 24;
        /// <summary>
        /// 解密字符串（pb）
        /// </summary>
        public static readonly int iRequestPbDecryptString = 25;
        /// <summary>
        /// 请求权限
        /// </summary>
        public static readonly int iRequestCheckFunValue = 26;
        /// <summary>
        /// 请求权限(快速版)
        /// </summary>
        public static readonly int iRequestCheckFunValueV2 = 27;
        /// <summary>
        /// 人脸识别请求用户信息
        /// </summary>
        public static readonly int iRequestCheckFaceRecognition = 29;
        /// <summary>
        /// 人脸识别请求用户信息(版本2)
        /// </summary>
        public static readonly int iRequestCheckFaceRecognitionV2 = 30;
        #endregion
    }

}
