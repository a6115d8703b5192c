using System;
using System.Runtime.InteropServices;

namespace EVMETOR.DCBMiddlerWare
{
    /// <summary>
    /// 配送柜-和中央处理机的 通讯处理接口
    /// </summary>
    [Guid("5F13FBA9-B710-4DF2-BBD8-758FEBEE3462")]
    public interface IDCBManager
    {
        /// <summary>
        ///  1、初始化连接
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="prot"></param>
        /// <returns></returns>
        int Init(string ip, string prot);
        /// <summary>
        ///  2、下载数据
        /// </summary>
        /// <param name="nStatiionId"></param>
        /// <param name="nIndex"></param>
        /// <param name="buffer"></param>
        /// <param name="nLength"></param>
        /// <returns></returns>
        int SetData(int nStatiionId, int nIndex,byte[] buffer, int nLength);
        /// <summary>
        ///  3、开始发送
        /// </summary>
        /// <param name="nStatiionId"></param>
        /// <param name="size"></param>
        /// <param name="errInfo"></param>
        /// <returns></returns>
        int SendData(int nStatiionId, ref int size, ref string errInfo);
        /// <summary>
        ///  4、获取发送的个数
        /// </summary>
        /// <param name="nStatiionId"></param>
        /// <returns></returns>
        int GetSendCount(int nStatiionId);
        /// <summary>
        /// 5、获取接收数据的条数
        /// </summary>
        /// <param name="nStatiionId"></param>
        /// <returns></returns>
        int GetRecvCount(int nStatiionId);
        /// <summary>
        ///  6、接收数据
        /// </summary>
        /// <param name="nStatiionId"></param>
        /// <param name="nIndex"></param>
        /// <param name="buffer"></param>
        /// <param name="nLength"></param>
        /// <returns></returns>
        int GetRecvData(int nStatiionId, int nIndex, ref byte[] buffer,int nLength);
        /// <summary>
        /// 7、清空缓存
        /// </summary>
        /// <param name="nStatiionId"></param>
        /// <returns></returns>
        int Clearbuffer(int nStatiionId);
    }


}
