using System.Data;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Init
{
    /// <summary>
    /// Contract for terminal registration, dongle and registration files, and checks that one
    /// terminal is not running under several POS numbers.
    /// </summary>
    public interface IRegisterService
    {
        /// <summary>
        /// 终端授权机注册
        /// </summary>
        /// <returns>成功或者错误代码</returns>
        bool ClientRegist(string currentVersion, ref string branchNo, string sign, string ip, string computerName, string diskID, ref string errMsg);

        /// <summary>
        /// 二次登入 若存在ip 则修改为空上传数据（空:初始化 ip满足局域网下一个门店部署多个pos机情况）
        /// </summary>
        /// <returns>成功或者错误代码</returns>
        string SecondClientRegist(string ip, string computerName, string branchNo);

        /// <summary>
        /// 加密锁 注册码设置
        /// </summary>
        /// <param name="dongleNo">加密机序列号</param>
        /// <param name="regFile">注册机反馈加密注册文件</param>
        /// <returns></returns>
        bool ClientSetRegFile(string dongleNo, string regFile);

        /// <summary>
        /// 保存 加密锁 注册码设置 延迟信息
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="posNo"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        bool ClientSaveDelay(string branchNo, string posNo, string info);

        /// <summary>
        /// 客户端 注册码设置
        /// </summary>
        /// <param name="branchNo">门店号</param>
        /// <param name="posNo">终端编号</param>
        /// <param name="regFile">注册机反馈加密注册文件</param>
        /// <returns></returns>
        bool ClientSetRegistFile(string branchNo, string posNo, string regFile);

        /// <summary>
        /// 取注册码
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="posNo"></param>
        /// <returns></returns>
        string ClientGetRegistFile(string branchNo, string posNo);

        /// <summary>
        /// 取加密机Dongle注册序列号
        /// </summary>
        /// <param name="dongleNo"></param>
        /// <returns></returns>
        string ClientGetRegFile(string dongleNo);

        /// <summary>
        /// 取软加密母机信息，用于机构收银机注册
        /// </summary>
        /// <returns></returns>
        string ClientGetSoftKeyInfo();

        /// <summary>
        /// 取硬加密母机信息，用于门店收银机注册
        /// </summary>
        /// <param name="hqDongleNo"></param>
        /// <returns></returns>
        string ClientGetHqAgentInfo(string hqDongleNo);
        /// <summary>
        /// 取终端对应的注册码
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="posNo"></param>
        /// <returns></returns>
        DataTable GetClientDogRegistFiles(string branchNo, string posNo);

        /// <summary>
        /// 强制更新上位机终端注册信息所属门店和终端号
        /// </summary>
        /// <param name="posNo"></param>
        /// <param name="xmlPosNo"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        bool UpdateRegisterInfoByPosno(string posNo, string xmlPosNo, string branchNo);

        /// <summary>
        /// 2017/05/09 客户端信息写入服务端 and 关闭情况下覆盖服务端IP
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="computerName"></param>
        /// <param name="posno"></param>
        /// <param name="branchno"></param>
        /// <param name="operid"></param>
        /// <returns></returns>
        int UpdateClientInfo(string branchno, string posno, string version, string type, string ip, string computerName, string operid, ref string msg);

        /// <summary>
        /// 根据加密que设置门店默认终端
        /// </summary>
        /// <param name="posno"></param>
        /// <param name="branchno"></param>
        /// <returns></returns>
        bool SetDefaultMainPos(string branchno, string posno);
        /// <summary>
        /// Checks whether this client is already registered. Its int result code and errMsg are
        /// filled by the implementation.
        /// </summary>
        int CheckClientRegist(string branchNo, string sign, string ip, string computerName, string diskID, ref string errMsg);
        #region 检查现场一机多台
        /// <summary>
        /// 检查现场一机多台
        /// </summary>
        /// <param name="branchno"></param>
        /// <param name="posno"></param>
        /// <param name="ip"></param>
        /// <param name="computerName"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        int CheckClientPosNo(string branchno, string posno, string version, string type, string ip, string computerName, ref string msg);
        /// <summary>
        /// 检查其他pos机是否在线
        /// </summary>
        /// <param name="branchno"></param>
        /// <param name="posno"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        int CheckClientOtherPosOnline(string branchno, string posno, ref string msg);
        #endregion
    }
}
