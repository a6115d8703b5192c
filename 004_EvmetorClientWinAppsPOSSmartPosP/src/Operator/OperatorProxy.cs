/*
 * Passes an operator permission check for a code, password, grant, discount and exemption to a new
 * OperatorService and returns its SQLResult unchanged.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Operator;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPos.SerivceDAL.Operator;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Operator
{
    /// <summary>
    /// 操作员代理类
    /// </summary>
    public class OperatorProxy
    {
        public OperatorProxy()
        { }

        public SQLResult<Boolean> CheckOperatorGrant(string _operCode, string _operPwd, PosOperatorGrant _posGrant, short _discount, decimal _exemption)
        {
            // A fresh service is built on every call, so the proxy keeps no state between checks.
            OperatorService _service = new OperatorService();
            return _service.CheckOperatorGrant(_operCode, _operPwd, _posGrant, _discount, _exemption);
        }
    }
}
