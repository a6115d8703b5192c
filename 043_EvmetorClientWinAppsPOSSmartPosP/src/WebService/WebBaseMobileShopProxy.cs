/*
 * Wraps the desk, sale-order, member and local operator data services into simpler calls for the
 * mobile ordering side, and generates merchant trade numbers for mobile payment. Table and
 * operator lookups log failures and hand back plain values, while member lookups and trade numbers
 * return an SQLResult whose ErrMessage carries any failure. Most methods read the current operator
 * from SysEnvironment.LoginData, so they expect a completed login. Each instance creates its own
 * DAO and proxies, but the trade number counters are static and shared by every instance under one
 * lock.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Authorize.User;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService
{
    /// <summary>
    /// 手机点菜基类
    /// </summary>
    public class WebBaseMobileShopProxy
    {
        
        /// <summary>
        /// Cached copy of the logged-in operator, filled on first read of LoginData.
        /// </summary>
        private Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Authorize.User.UserData m_loginData;
        
        /// <summary>
        /// Used only by GetMobileUser for operator lookups against local storage.
        /// </summary>
        private readonly Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Login.OperatorDao m_operatorDao = new Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Login.OperatorDao();
        
        /// <summary>
        /// The three proxies are protected so derived classes can issue their own desk, order and
        /// member calls through the same instances.
        /// </summary>
        protected Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Desk.DeskProxy m_deskProxy = new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Desk.DeskProxy();
        
        protected Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder.SaleOrderProxy m_saleorderproxy = new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder.SaleOrderProxy();
        
        protected Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive.MemberProxy m_memberproxy = new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive.MemberProxy();
        
        /// <summary>
        /// Guards the three counters below, which together track the current second and how many
        /// trade numbers it has used.
        /// </summary>
        private static readonly object s_tradeNoLock = new object();
        
        private static readonly System.Random s_tradeNoRandom = new System.Random();
        
        /// <summary>
        /// Holds the "yyMMddHHmmss" string of the last second that produced a trade number; empty
        /// until the first call.
        /// </summary>
        private static string s_lastTradeTime = string.Empty;
        
        /// <summary>
        /// Random first digit chosen for the current second, in the range 0 to 9.
        /// </summary>
        private static int s_tradeStart;
        
        /// <summary>
        /// How many trade numbers the current second has produced so far, from 0 to 10.
        /// </summary>
        private static int s_tradeCount;
        
        public WebBaseMobileShopProxy()
        {
        }
        
        /// <summary>
        /// 当前登录用户
        /// </summary>
        public Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Authorize.User.UserData LoginData
        {
            get
            {
                // While SysEnvironment.LoginData is null the field stays null and the lookup is
                // retried on the next read. Once it is set, this instance keeps that operator even
                // if the login later changes.
                if ((this.m_loginData == null))
                {
                    this.m_loginData = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData?.OperatorData;
                }
                
                return this.m_loginData;
            }
        }
        
        /// <summary>
        /// 通过桌台卡号查询桌台信息
        /// </summary>
        /// <param name="_cardno">桌台卡号</param>
        /// <returns></returns>
        public System.Collections.Generic.List<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk.DeskData> GetTableByCardNo(string _cardno, string sxid = "", string isAttachSubcrible = "0")
        {
            // The card number is passed as the desk id. Callers can tell the outcomes apart: null
            // means the proxy reported an error, which is logged; an empty list means no match.
            Microsoft.Common.SQLResult<System.Collections.Generic.List<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk.DeskData>> retActionResult = this.m_deskProxy.GetTableByDeskId(_cardno, sxid, false, "1", isAttachSubcrible, false);
            if (!string.IsNullOrEmpty(retActionResult.ErrMessage))
            {
                Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog(("error from MobileProxy.GetTableByCardNo()" + retActionResult.ErrMessage), Evmetor.Client.WinApps.POS.SmartLog.GLogEnum.Error);
                return null;
            }
            
            else
            {
                // A null Data is normalised to an empty list so that only the error path returns
                // null.
                if (((retActionResult.Data != null) 
                            && (retActionResult.Data.Count > 0)))
                {
                    return retActionResult.Data;
                }
                
                else
                {
                    return new System.Collections.Generic.List<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk.DeskData>();
                }
            }
        }
        
        /// <summary>
        /// 通过桌台名称查询桌台信息
        /// </summary>
        /// <param name="_deskName">桌台名称</param>
        /// <returns></returns>
        public System.Collections.Generic.List<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk.DeskData> GetTableByDeskName(string _deskName, string sxid = "", string isAttachOrder = "1")
        {
            // Same three-way result as GetTableByCardNo: null on error, the found desks, or an
            // empty list.
            Microsoft.Common.SQLResult<System.Collections.Generic.List<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk.DeskData>> retActionResult = this.m_deskProxy.GetTableByDeskName(_deskName, sxid, false, isAttachOrder);
            if (!string.IsNullOrEmpty(retActionResult.ErrMessage))
            {
                Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog(("error from MobileProxy.GetTableByDeskName()" + retActionResult.ErrMessage), Evmetor.Client.WinApps.POS.SmartLog.GLogEnum.Error);
                return null;
            }
            
            else
            {
                if (((retActionResult.Data != null) 
                            && (retActionResult.Data.Count > 0)))
                {
                    return retActionResult.Data;
                }
                
                else
                {
                    return new System.Collections.Generic.List<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk.DeskData>();
                }
            }
        }
        
        /// <summary>
        /// 根据会员编号查询会员信息
        /// </summary>
        /// <param name="memberNo"></param>
        /// <returns></returns>
        public Microsoft.Common.SQLResult<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive.MemberData> GetMember(string memberNo)
        {
            Microsoft.Common.SQLResult<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive.MemberData> retActionResult = new Microsoft.Common.SQLResult<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive.MemberData>();
            Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive.MemberData tmpM = new Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive.MemberData();
            try
            {
                // Null or empty input returns a result with neither Data nor ErrMessage set, so
                // callers must check Data rather than only ErrMessage.
                if (string.IsNullOrEmpty(memberNo))
                {
                    return retActionResult;
                }
                
                Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive.MemberQuery mq = new Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive.MemberQuery();
                // The same trimmed text is used as both member code and phone, so either one
                // identifies the member.
                mq.MemberCode = memberNo.Trim();
                mq.Phone = memberNo.Trim();
                mq.IsSupportBreakNetwork = true;
                Microsoft.Common.SQLResult<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive.MemberData> m_memberview = this.m_memberproxy.SelectById(mq);
                // ErrMessage and Data are copied separately, so a result may carry both a message
                // and data.
                if (!string.IsNullOrEmpty(m_memberview.ErrMessage))
                {
                    retActionResult.ErrMessage = m_memberview.ErrMessage;
                }
                
                if ((m_memberview.Data != null))
                {
                    retActionResult.Data = m_memberview.Data;
                }
            }
            catch (System.Exception ex)
            {
                // Any exception, including one thrown by the proxy, is turned into an error
                // message that names the input instead of propagating.
                retActionResult.ErrMessage = string.Format("转换会员数据[{0}]失败，原因:{1}", memberNo, ex.Message);
            }
            
            return retActionResult;
        }
        
        /// <summary>
        /// 根据会员ID查询会员信息
        /// </summary>
        /// <param name="memberid"></param>
        /// <returns></returns>
        public Microsoft.Common.SQLResult<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive.MemberData> GetMemberById(string memberid)
        {
            Microsoft.Common.SQLResult<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive.MemberData> retActionResult = new Microsoft.Common.SQLResult<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive.MemberData>();
            Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive.MemberData tmpM = new Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive.MemberData();
            try
            {
                // Empty input returns an empty result with no error, as in GetMember.
                if (string.IsNullOrEmpty(memberid))
                {
                    return retActionResult;
                }
                
                Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive.MemberQuery mq = new Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive.MemberQuery();
                // Non-numeric or out-of-range text makes Convert.ToInt32 throw; the catch below
                // turns this into ErrMessage, so "abc" yields a failure message rather than an
                // exception.
                mq.MemberId = System.Convert.ToInt32(memberid);
                mq.IsSupportBreakNetwork = true;
                Microsoft.Common.SQLResult<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive.MemberData> m_memberview = this.m_memberproxy.SelectById(mq);
                if (!string.IsNullOrEmpty(m_memberview.ErrMessage))
                {
                    retActionResult.ErrMessage = m_memberview.ErrMessage;
                }
                
                if ((m_memberview.Data != null))
                {
                    retActionResult.Data = m_memberview.Data;
                }
            }
            catch (System.Exception ex)
            {
                retActionResult.ErrMessage = string.Format("转换会员数据[{0}]失败，原因:{1}", memberid, ex.Message);
            }
            
            return retActionResult;
        }
        
        /// <summary>
        /// 查询订单状态
        /// </summary>
        /// <param name="_name"></param>
        /// <returns></returns>
        public string GetStateValues(string _name = "")
        {
            string tmpOrderState = "";
            // Maps a filter name to a comma-separated list of state codes; several names share one
            // list. Any name not listed, including the default empty string, returns an empty
            // string.
            switch (_name)
            {
                case "all":
                    tmpOrderState = "0,3,5,6,8,9";
                    break;
                case "unReceive":
                    tmpOrderState = "0";
                    break;
                case "confirmed":
                case "received":
                case "selfTake":
                    tmpOrderState = "3";
                    break;
                case "unPay":
                    tmpOrderState = "8,9";
                    break;
                case "refund":
                    tmpOrderState = "15";
                    break;
                case "cancel":
                    tmpOrderState = "5,6";
                    break;
                case "elmmeituan":
                    tmpOrderState = "100,4";
                    break;
                case "finished":
                    tmpOrderState = "100";
                    break;
                case "dispatching":
                    tmpOrderState = "4";
                    break;
                case "dispatched":
                    tmpOrderState = "16";
                    break;
                case "allonline":
                    tmpOrderState = "-1";
                    break;
                case "scanerror":
                    tmpOrderState = "87";
                    break;
                case "wkberror":
                    tmpOrderState = "88";
                    break;
            }
            
            return tmpOrderState;
        }
        
        /// <summary>
        /// 为移动支付生成对应的商户订单号
        /// </summary>
        /// <returns></returns>
        public Microsoft.Common.SQLResult<string> GenerateAuthorizePayTradeNo()
        {
            Microsoft.Common.SQLResult<string> retActionResult = new Microsoft.Common.SQLResult<string>();
            // Requires a completed login, since LoginData and OperatorData are read without null
            // checks.
            string clientCode = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.ClientCode;
            if (((string.IsNullOrEmpty(clientCode) 
                        && !string.IsNullOrEmpty(((Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase.BaseData)(Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData)).BranchCode))))
            {
                // Falls back to the first two characters of the branch code. A branch code shorter
                // than two characters makes Substring throw here.
                clientCode = ((Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase.BaseData)(Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData)).BranchCode.Substring(0, 2);
            }
            
            if (string.IsNullOrEmpty(clientCode))
            {
                retActionResult.ErrMessage = "生成的移动支付商户订单号失败：获取终端号异常！";
                return retActionResult;
            }
            
            // The trade number is the client code, a 12-digit timestamp and one sequence digit; with
            // a 2-character code that is 2 + 12 + 1 = 15, e.g. "AB" + "250101123045" + "7" gives
            // "AB2501011230457".
            string timeString = System.DateTime.Now.ToString("yyMMddHHmmss");
            string strSeed = string.Empty;
            // Within one second the trailing digit starts at a random value and then steps through
            // 0 to 9 without repeating; an eleventh number waits for the next second.
            System.Random dom = s_tradeNoRandom;
            int seq;
            lock (s_tradeNoLock)
            {
                // The wait polls every 10 ms while holding the lock, so other callers also block
                // until the clock reaches a new second.
                while (timeString == s_lastTradeTime && s_tradeCount >= 10)
                {
                    System.Threading.Thread.Sleep(10);
                    timeString = System.DateTime.Now.ToString("yyMMddHHmmss");
                }
                
                // A new second resets the count and picks a fresh random start. For example, start
                // 7 gives 7, 8, 9, 0, 1 and so on up to 6 for ten calls.
                if (timeString != s_lastTradeTime)
                {
                    s_lastTradeTime = timeString;
                    s_tradeStart = dom.Next(10);
                    s_tradeCount = 0;
                }
                
                // The modulo wraps the digit into 0 to 9, and the count taken under the lock keeps
                // each digit unique within its second.
                seq = (s_tradeStart + s_tradeCount) % 10;
                s_tradeCount++;
            }
            
            for (int i = 1; (i <= 1); i++)
            {
                strSeed = (strSeed + seq.ToString());
            }
            
            string authorizePayTradeNo = string.Format("{0}{1}{2}", clientCode, timeString, strSeed);
            // Only the total length is checked. Because the timestamp and digit give 13
            // characters, this rejects any client code that is not exactly two characters long.
            if ((authorizePayTradeNo.Length != 15))
            {
                retActionResult.ErrMessage = string.Format("生成的移动支付商户订单号[{0}]有异常", authorizePayTradeNo);
                return retActionResult;
            }
            
            retActionResult.Data = authorizePayTradeNo;
            return retActionResult;
        }
        
        /// <summary>
        /// 获取手机用户信息
        /// </summary>
        /// <param name="operCode"></param>
        /// <returns></returns>
        public Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Login.OperatorData GetMobileUser(string operCode)
        {
            // Empty input returns a new, empty OperatorData rather than null.
            if (string.IsNullOrEmpty(operCode))
            {
                return new Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Login.OperatorData();
            }
            
            // Looks the operator up by code with 0 as the first key, limited to the tenant of the
            // currently logged-in operator.
            Microsoft.Common.SQLResult<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Login.OperatorData> retActionResult = this.m_operatorDao.Select(0L, operCode, ((Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase.BaseData)(Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData)).TenantCode);
            if (!string.IsNullOrEmpty(retActionResult.ErrMessage))
            {
                // Failures are only logged under the Mobile category. Data is still returned and
                // may be null, so callers must check for it.
                Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog(string.Format("获取操作员[{0}]错误:{1}", operCode, retActionResult.ErrMessage), Evmetor.Client.WinApps.POS.SmartLog.GLogEnum.Mobile);
            }
            
            return retActionResult.Data;
        }
    }
}
