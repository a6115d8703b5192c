/*
 * Asks a remote cashier-grant endpoint whether an operator may perform a POS action within given
 * discount, write-off and change limits, and returns the verdict in an SQLResult<bool>. Both
 * methods build a JObject, call RequestService.SetApiRequst on it first, add the operator fields,
 * post it through SysHttpHelper, then read the Code and Message of the JSON reply. A Code of "1"
 * means refusal and any other code means approval. Any exception becomes a false result that
 * carries the exception message.
 */
using Microsoft.Common;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Common;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Operator
{  
    public class OperatorService
    {
        /// <summary>
        /// 检查操作员权限
        /// </summary>
        /// <param name="_operCode">操作员编码</param>
        /// <param name="_operPwd">操作员密码</param>
        /// <param name="_posGrant">权限</param>
        /// <param name="_discount">折扣</param>
        /// <param name="_exemption">抹零</param>
        /// <param name="_oddLimit">找零限额</param>
        public SQLResult<bool> CheckOperatorGrant(string _operCode, string _operPwd, PosOperatorGrant _posGrant, short _discount, decimal _exemption,decimal _oddLimit)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            string url = SysConfig.API_CASHIER_GRANT;

            try
            {
                JObject data = new JObject();
                // SetApiRequst runs before the operator fields are assigned, so those assignments
                // replace any keys of the same name it may have added.
                RequestService.SetApiRequst(data);
                data["OperatorCode"] = _operCode;
                // The password goes through CloudUtil.UsrEncrypt rather than being sent as typed.
                data["Password"] = CloudUtil.UsrEncrypt(_operPwd);
                // The grant enum is sent as its integer value.
                data["PosGrant"] = (int)_posGrant;
                data["DiscountRate"] = _discount;
                data["ExemptLimit"] = _exemption;
                data["OddLimit"] = _oddLimit;

                HttpResult res = SysHttpHelper.Post(url, data.ToString(), true, false);
                // Transport failures return early with the error text; Data is not assigned here,
                // so it keeps whatever value SQLResult starts with.
                if (!string.IsNullOrEmpty(res.ErrorMessage) || res.Error != null)
                {
                    result.ErrMessage = res.ErrorMessage;
                    return result;
                }

                var receiptJO = JObject.Parse(res.Data);
                // If the reply has no Code key, the indexer yields null and ToString throws, so
                // the catch below turns it into a false result; invalid JSON from Parse ends the
                // same way.
                if (receiptJO["Code"].ToString() == "1")
                {
                    result.Data = false;
                    result.ErrMessage = receiptJO["Message"].ToString();
                    return result;

                }
                // Any Code other than "1" counts as granted.
                result.Data = true;
            }
            catch (System.Exception e)
            {
                result.Data = false;
                result.ErrMessage = e.Message;
                return result;
            }

            return result;
        }

        /// <summary>
        /// 校验Mob操作员门店权限
        /// </summary>
        public SQLResult<bool> CheckOperatorMobPosGrant(string _operCode, PosOperatorGrant _posGrant, short _discount, decimal _exemption)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            string url = SysConfig.API_CASHIER_MOBPOSGRANT;

            try
            {
                JObject data = new JObject();
                RequestService.SetApiRequst(data);
                data["OperatorCode"] = _operCode;
                // Unlike CheckOperatorGrant, Password is sent as an empty string and no OddLimit
                // field is included; the rest of the flow is the same.
                data["Password"] = "";
                data["PosGrant"] = (int)_posGrant;
                data["DiscountRate"] = _discount;
                data["ExemptLimit"] = _exemption;

                HttpResult res = SysHttpHelper.Post(url, data.ToString(), true, false);
                if (!string.IsNullOrEmpty(res.ErrorMessage) || res.Error != null)
                {
                    result.ErrMessage = res.ErrorMessage;
                    return result;
                }

                var receiptJO = JObject.Parse(res.Data);
                // The same rule applies here: "1" refuses, and the Message text is passed back.
                if (receiptJO["Code"].ToString() == "1")
                {
                    result.Data = false;
                    result.ErrMessage = receiptJO["Message"].ToString();
                    return result;

                }
                result.Data = true;
            }
            catch (System.Exception e)
            {
                result.Data = false;
                result.ErrMessage = e.Message;
                return result;
            }

            return result;
        }
    }
}
