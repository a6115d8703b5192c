/*
 * Passes store mail message checks, message lists, read-date updates and daily summary counts to
 * the server data layer, keyed by branch number. Only CheckNewMailMsg looks at
 * GConn.IsConnectServer first and returns false without calling the server when it is not set. The
 * other methods call the server layer unconditionally.
 */
using System.Collections.Generic;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Base
{
    public class SysMsgBll
    {

        /// <summary>
        /// 检查是否有新消息
        /// </summary>
        /// <returns></returns>
        public bool CheckNewMailMsg(string branchNo)
        {
            // A false result means either no new message or no server connection, and callers
            // cannot tell which.
            if (GConn.IsConnectServer)
                return GConn.ServerDal.CheckNewMailMsg(branchNo);
            else
                return false;

        }
        /// <summary>
        /// 判断当前门店帐号是否有消息
        /// 若有最后的阅读日期不是当天则update日期 form_mailmsg弹出消息
        /// </summary>
        /// <param name="branchNo"></param>
        public bool CheckMailMsg(string branchNo)
        {
            return GConn.ServerDal.CheckMailMsg(branchNo);
        }

        public List<t_sys_mailmsg_info> GetMailMsgInfo(string branchNo)
        {
            return GConn.ServerDal.GetMailMsgInfo(branchNo);
        }


        /// <summary>
        /// 更新消息阅读日期
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public bool UpdateMailMsgInfo(string branchNo)
        {
            return GConn.ServerDal.UpdateMailMsgInfo(branchNo);
        }
        /// <summary>
        /// 首页日期综合数据
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, int> GetDayMsgData(string branchNo)
        {
            return GConn.ServerDal.GetDayMsgData(branchNo);
        }
    }
}
