/*
 * Handles pushed operator changes, using the shared RabbitClientArgs to report whether the
 * logged-in operator was affected. Added operators are ignored. Updated operators are written to
 * local storage through a buffer DAO. For both updates and deletions, a match on the current
 * operator's UserId sets FreshUI to true. Only updates reset the flag to false when there is no
 * match.
 */
using Newtonsoft.Json.Linq;
using RabbitQMClient;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.Push;
using System;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.Service.BLL.Push
{
  public class PushOperatorPwdProxy : BasePushProxy
  {
    private PushOperatorPwdbuffDao pushOperatorPwdbuffDao = new PushOperatorPwdbuffDao();

    protected override void AddItem(List<JObject> oper, RabbitClientArgs _rabbitClientArgs)
    {
    }

    protected override void DeleteItem(List<JObject> oper, RabbitClientArgs _rabbitClientArgs)
    {
      GLog.Instance.WriteLog("PushOperatorPwdService-UpdateItem:" + (oper == null ? 0 : oper.Count));
      if (oper == null || oper.Count < 1)
        return;
      // Each item's Id is compared as a string with the logged-in operator's UserId. A single
      // match is enough to set the flag.
      if (oper.Exists(s => s["Id"].ToString() == SysEnvironment.LoginData.OperatorData.UserId.ToString()))
      {
        GLog.Instance.WriteLog("操作员信息已被删除，请重新登录。");
        _rabbitClientArgs.FreshUI = true;
      }
    }

    protected override void UpdateItem(List<JObject> oper, RabbitClientArgs _rabbitClientArgs)
    {
      GLog.Instance.WriteLog("PushOperatorPwdService-UpdateItem:" + (oper == null ? 0 : oper.Count));
      if (oper == null || oper.Count < 1)
        return;
      // The batch is stored before the operator check, so it is saved whether or not the current
      // operator is in it.
      this.pushOperatorPwdbuffDao.UpdateItem(oper);
      if (oper.Exists(s => s["Id"].ToString() == SysEnvironment.LoginData.OperatorData.UserId.ToString()))
      {
        GLog.Instance.WriteLog("操作员信息已修改，请重新登录。");
        _rabbitClientArgs.FreshUI = true;
        return;
      }
      // A deletion that misses the current operator leaves FreshUI untouched. An update that
      // misses it clears the flag.
      _rabbitClientArgs.FreshUI = false;
    }
  }
}
