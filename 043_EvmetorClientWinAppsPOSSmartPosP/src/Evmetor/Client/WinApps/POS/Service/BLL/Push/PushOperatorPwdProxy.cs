/*
 * Reacts to pushed operator records identified by an Id field. Updates are written to the local
 * operator buffer and deletions are not; either kind asks for a UI refresh when it contains the
 * operator who is logged in now. The add handler ignores its input.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RabbitQMClient;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Push;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.Service.BLL.Push
{
    public class PushOperatorPwdProxy : BasePushProxy
    {
        /// <summary>
        /// One DAO instance lives as long as this handler and is used only by UpdateItem.
        /// </summary>
        private PushOperatorPwdbuffDao pushOperatorPwdbuffDao = new PushOperatorPwdbuffDao();

        protected override void AddItem(List<JObject> oper, RabbitClientArgs _rabbitClientArgs)
        {
            
        }

        protected override void DeleteItem(List<JObject> oper, RabbitClientArgs _rabbitClientArgs)
        {
            GLog.Instance.WriteLog("PushOperatorPwdService-UpdateItem:" + JsonConvert.SerializeObject(oper), GLogEnum.MQ);

            // Null or empty lists stop right after the log line, which writes "null" or "[]".
            if (oper == null || oper.Count < 1)
            {
                return;
            }

            // Ids are compared as strings with the logged-in user's id. A match only sets FreshUI
            // to true; otherwise FreshUI keeps whatever value it came in with.
            if (oper.Exists(s => s["Id"].ToString() == SysEnvironment.LoginData.OperatorData.UserId.ToString()))
            {
                GLog.Instance.WriteLog("操作员信息已被删除，请重新登录。", GLogEnum.MQ);
                _rabbitClientArgs.FreshUI = true;
            }
        }

        protected override void UpdateItem(List<JObject> oper, RabbitClientArgs _rabbitClientArgs)
        {
            GLog.Instance.WriteLog("PushOperatorPwdService-UpdateItem:" + JsonConvert.SerializeObject(oper), GLogEnum.MQ);

            if (oper==null||oper.Count<1)
            {
                return;
            }

            // The buffer is written before the match check, so it is updated whether or not the
            // current operator is affected.
            pushOperatorPwdbuffDao.UpdateItem(oper);

            if (oper.Exists(s => s["Id"].ToString() == SysEnvironment.LoginData.OperatorData.UserId.ToString()))
            {
                GLog.Instance.WriteLog("操作员信息已修改，请重新登录。", GLogEnum.MQ);

                _rabbitClientArgs.FreshUI = true;
            }
            else
            {
                // Unlike DeleteItem, this branch clears FreshUI when the current operator is not
                // among the records.
                _rabbitClientArgs.FreshUI = false;
            }
        }
    }
}
