using System.Collections.Generic;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.Client.POS.Bll.Base
{
    /// <summary>
    /// 门店公告（消息）：notices live on the server only.
    /// </summary>
    public class SysMsgBll
    {
        /// <summary>
        /// 检查是否有新消息；离线时没有
        /// </summary>
        public bool CheckNewMailMsg(string branchNo)
        {
            if (GConn.IsConnectServer)
                return GConn.ServerDal.CheckNewMailMsg(branchNo);
            return false;
        }

        /// <summary>
        /// 当前门店是否有今天还未提示的消息
        /// </summary>
        public bool CheckMailMsg(string branchNo)
        {
            return GConn.ServerDal.CheckMailMsg(branchNo);
        }

        public List<t_sys_mailmsg_info> GetMailMsgInfo(string branchNo)
        {
            return GConn.ServerDal.GetMailMsgInfo(branchNo);
        }

        /// <summary>
        /// 更新门店消息的阅读日期
        /// </summary>
        public bool UpdateMailMsgInfo(string branchNo)
        {
            return GConn.ServerDal.UpdateMailMsgInfo(branchNo);
        }

        /// <summary>
        /// 发给所有门店的消息：按编号标记本门店已读
        /// </summary>
        public bool UpdateMailMsgInfo(string[] flowIds, string branchNo)
        {
            return GConn.ServerDal.UpdateMassMailMsgInfo(flowIds, branchNo, true);
        }
    }
}
