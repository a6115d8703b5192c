using System.Data;

namespace EVMETOR.Middleware.Services.Init
{
    /// <summary>
    /// 授权相关服务接口
    /// </summary>
    public interface IRegisterService
    {
        /// <summary>
        /// 客户端注册
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sign"></param>
        /// <param name="ip"></param>
        /// <param name="computerName"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool ClientRegist(string currentVersion, ref string branchNo, string sign, string ip, string computerName, string diskID, ref string errMsg);

        /// <summary>
        /// 在女员P2电脑手动输入分店编号进行注册(警告：有未知的BUG,很致命很惊悚,您确定您要进行操作?)
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="computerName"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        string SecondClientRegist(string ip, string computerName, string branchNo);

        /// <summary>
        /// Stores a registration file keyed by dongle number; ClientGetRegFile reads it back.
        /// </summary>
        bool ClientSetRegFile(string dongleNo, string regFile);

        /// <summary>
        /// 保存授权延期
        /// </summary>
        /// <returns></returns>
        bool ClientSaveDelay(string branchNo, string posNo, string info);
        /// <summary>
        /// Stores a registration file keyed by branch and POS number; ClientGetRegistFile reads it
        /// back.
        /// </summary>
        bool ClientSetRegistFile(string branchNo, string posNo, string regFile);
        /// <summary>
        /// Reads the file written by ClientSetRegistFile for the same branch and POS number.
        /// </summary>
        string ClientGetRegistFile(string branchNo, string posNo);
        /// <summary>
        /// Reads the file written by ClientSetRegFile for the same dongle number.
        /// </summary>
        string ClientGetRegFile(string dongleNo);
        /// <summary>
        /// Returns the soft key information as a single string.
        /// </summary>
        string ClientGetSoftKeyInfo();
        /// <summary>
        /// Returns the head office agent information for the given dongle number as a string.
        /// </summary>
        string ClientGetHqAgentInfo(string hqDongleNo);

        /// <summary>
        /// Returns the dongle registration files for one branch and POS number as a DataTable.
        /// </summary>
        DataTable GetClientDogRegistFiles(string branchNo, string posNo);

        /// <summary>
        /// 根据写入pos机的金美编号更新金盾编号
        /// </summary>
        /// <param name="posNo">当前金盾pos机号</param>
        /// <param name="xmlPosNo">从xml文件拿到的pos机号</param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        bool UpdateRegisterInfoByPosno(string posNo, string xmlPosNo, string branchNo);

        #region 收银主机与网络门店端

        /// <summary>
        /// Returns an int status code and fills msg, where the other calls return a bool.
        /// </summary>
        int UpdateClientInfo(string branchno, string posno, string version, string type, string ip, string computerName, string operid, ref string msg);
        /// <summary>
        /// 设为收银主机（只要保存一条数据）
        /// </summary>
        /// <param name="branchno"></param>
        /// <param name="posno"></param>
        /// <returns></returns>
        bool SetDefaultMainPos(string branchno, string posno);

        /// <summary>
        /// 检查站机是否已经登记过
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sign"></param>
        /// <param name="ip"></param>
        /// <param name="computerName"></param>
        /// <param name="diskID"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        int CheckClientRegist(string branchNo, string sign, string ip, string computerName, string diskID, ref string errMsg);
        /// <summary>
        /// 检查Pos机器号是否已经被使用
        /// </summary>
        /// <param name="posno"></param>
        /// <returns></returns>
        int CheckClientPosNo(string branchno, string posno, string version, string type, string ip, string computerName, ref string msg);
        /// <summary>
        /// 检查是否存在其他POS站机
        /// </summary>
        /// <param name="branchno"></param>
        /// <param name="posno"></param>
        /// <returns></returns>
        int CheckClientOtherPosOnline(string branchno, string posno, ref string msg);
        #endregion
    }
}
