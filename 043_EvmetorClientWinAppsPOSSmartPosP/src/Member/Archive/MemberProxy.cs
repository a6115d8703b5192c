/*
 * Wraps member operations for the point-of-sale client. Most public methods create a new
 * MemberService on each call and return its result unchanged. Delete goes to a local MemberDao
 * instead, and Recharge combines the service with local storage and a data upload. Passwords are
 * encrypted with CloudUtil.UsrEncrypt before they reach the service, and member ids are sent as
 * lowercase hex text. SelectInit fills one dictionary through private loader methods that share a
 * single result object, and it stops at the first loader that sets an error message.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.MemberType;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.MemberType;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Coupon;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Operator;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.StoredValue;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.DataExchange;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive
{
    /// <summary>
    /// 会员代理类
    /// </summary>
    public class MemberProxy
    {
        private readonly bool m_isLocalProcess = true;
        /// <summary>
        /// One reader proxy lives as long as this MemberProxy; GetCardID initialises it again on
        /// every call before reading a card.
        /// </summary>
        CardReader.CardReaderProxy cardReaderProxy = new CardReader.CardReaderProxy();
        /// <summary>
        /// Shared by GetMarketingOper for its paged operator lookup.
        /// </summary>
        OperatorProxy operatorProxy = new OperatorProxy();

        /// <summary>
        /// 构造函数
        /// </summary>
        public MemberProxy()
        {
        }

        /// <summary>
        /// 查询会员初始数据
        /// </summary>
        /// <param name="_memberQuery">会员查询条件</param>
        /// <returns>查询结果</returns>
        public Microsoft.Common.SQLResult<System.Collections.Generic.Dictionary<string, object>> SelectInit(LocalMode.Member.Archive.MemberQuery _memberQuery)
        {
            Microsoft.Common.SQLResult<System.Collections.Generic.Dictionary<string, object>> _result = new Microsoft.Common.SQLResult<System.Collections.Generic.Dictionary<string, object>>();
            // The dictionary must exist before the loaders run, because they add their keys to it
            // directly.
            _result.Data = new System.Collections.Generic.Dictionary<string, object>();

            // 加载会员类型数据
            if (!LoadInitData_MemberType(_memberQuery, _result))
            {
                // A member type failure ends the call here, so the caller gets the error message
                // and a dictionary without the "MemberType" key.
                return _result;
            }

            // 加载会员卡最大编码数据
            LoadInitData_MemberMaxCode(_memberQuery, _result);

            return _result;
        }

        public Microsoft.Common.SQLResult< List<MemberTypeData>> GetMemberType()
        {
            Microsoft.Common.SQLResult<List<MemberTypeData>> _result = new Microsoft.Common.SQLResult<List<MemberTypeData>>();

            MemberService service = new MemberService();
            // Sends a null query to the service and returns whatever it gives back, errors
            // included.
            return service.SelectMemberType(null);
        }

        /// <summary>
        /// 获取营销员  根据导购员设置来 New
        /// </summary>
        /// <returns></returns>
        public List<OperatorData> GetMarketingOper()
        {
            // The tenant comes from the logged-in operator, so a login must exist before this is
            // called. It asks for operators of the Saleter type, page 0, with up to 100 rows.
            var operatResut = operatorProxy.SelectPageByWaiterType(SysEnvironment.LoginData.OperatorData.TenantId, OperType.Saleter, 0, 100);
            // A null response or null Data gives an empty list, so callers never receive null from
            // this method.
            return operatResut?.Data ?? new List<OperatorData>();
        }

        /// <summary>
        /// 选择会员信息
        /// </summary>
        /// <param name="_memberQuery">会员查询条件</param>
        /// <returns>会员数据</returns>
        public Microsoft.Common.SQLResult<LocalMode.Member.Archive.MemberData> SelectById(LocalMode.Member.Archive.MemberQuery _memberQuery)
        {
            Microsoft.Common.SQLResult<LocalMode.Member.Archive.MemberData> _result = new Microsoft.Common.SQLResult<LocalMode.Member.Archive.MemberData>();

            MemberService _service = new MemberService();
            return _service.SelectById(_memberQuery);
        }


        /// <summary>
        /// 根据手机号模糊查询会员信息
        /// </summary>
        /// <param name="_memberQuery">会员查询条件</param>
        /// <returns>会员数据集</returns>
        public Microsoft.Common.SQLResult<List<LocalMode.Member.Archive.MemberData>> SelectByLike(LocalMode.Member.Archive.MemberQuery _memberQuery)
        {
            Microsoft.Common.SQLResult<List<LocalMode.Member.Archive.MemberData>> _result = new Microsoft.Common.SQLResult<List<LocalMode.Member.Archive.MemberData>>();

            // 不是本地处理则远程调用

            MemberService _service = new MemberService();
            return _service.SelectByLike(_memberQuery);
        }

        /// <summary>
        /// 保存现有会员卡信息
        /// </summary>
        /// <param name="_memberQuery"></param>
        /// <returns></returns>
        public int SaveExist(LocalMode.Member.Archive.MemberQuery _memberQuery)
        {
            // 保存数据至服务端
            MemberService _service = new MemberService();
            return _service.SaveExist(_memberQuery);
        }

        /// <summary>
        /// 保存会员基本信息
        /// </summary>
        /// <param name="_memberData">会员数据</param>
        public Microsoft.Common.SQLResult<bool> Insert(LocalMode.Member.Archive.MemberData _memberData)
        {
            Microsoft.Common.SQLResult<bool> _result = new Microsoft.Common.SQLResult<bool>();

            MemberService _service = new MemberService();

            // Only a non-empty password is encrypted; null or empty is passed on as it is.
            if (!string.IsNullOrEmpty(_memberData.Password))
            {
                // This overwrites the caller's object, so the passed MemberData holds the
                // encrypted value after the call.
                _memberData.Password = CloudUtil.UsrEncrypt(_memberData.Password);
            }
            _result = _service.Insert(_memberData);

            return _result;
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="_memberData"></param>
        /// <returns></returns>
        public Microsoft.Common.SQLResult<bool> SetPassword(LocalMode.Member.Archive.MemberData _memberData)
        {
            Microsoft.Common.SQLResult<bool> _result = new Microsoft.Common.SQLResult<bool>();

            MemberService _service = new MemberService();
            // The id is sent as lowercase hexadecimal text; for example, MemberId 255 becomes
            // "ff".
            string _hexId = string.Format("{0:x}", _memberData.MemberId);
            // The new password is always encrypted, whatever happens with the old one.
            string _newPwd = CloudUtil.UsrEncrypt(_memberData.Password);
            string _oldPwd = "";
            // There are three cases for the old password. Null or empty sends an empty string, the
            // fixed marker string is sent unencrypted, and any other value is encrypted.
            if (!string.IsNullOrEmpty(_memberData.OldPassword) && _memberData.OldPassword != "xyzzyx*123321")
            {
                _oldPwd = CloudUtil.UsrEncrypt(_memberData.OldPassword);
            }
            else if(_memberData.OldPassword == "xyzzyx*123321")
            {
                _oldPwd= "xyzzyx*123321";   //当前密码为 已过期 特殊 更改密码(强制更新)
            }
            return _service.UpdateMemberPassword(_hexId, _oldPwd, _newPwd);
        }

        /// <summary>
        /// 保存会员基本信息
        /// </summary>
        /// <param name="_memberData">会员数据</param>
        public Microsoft.Common.SQLResult<bool> Inserts(LocalMode.Member.Archive.MemberData _memberData)
        {
            Microsoft.Common.SQLResult<bool> _result = new Microsoft.Common.SQLResult<bool>();
            // 保存数据至服务端
            MemberService _service = new MemberService();
            // Unlike Insert, this does not encrypt the password; the MemberData goes to the
            // service exactly as given.
            return _service.Insert(_memberData);
        }

        /// <summary>
        /// 保存会员基本信息
        /// </summary>
        /// <param name="_memberData">会员数据</param>
        public Microsoft.Common.SQLResult<LocalMode.Member.Archive.MemberData> Update(LocalMode.Member.Archive.MemberData _memberData)
        {
            Microsoft.Common.SQLResult<LocalMode.Member.Archive.MemberData> _result = new Microsoft.Common.SQLResult<LocalMode.Member.Archive.MemberData>();

            // 保存数据至服务端
            MemberService _service = new MemberService();
            return _service.Update(_memberData);

        }

        /// <summary>
        /// 删除会员信息
        /// </summary>
        /// <param name="_memberData">会员数据</param>
        public Microsoft.Common.SQLResult<LocalMode.Member.Archive.MemberData> Delete(LocalMode.Member.Archive.MemberData _memberData)
        {
            Microsoft.Common.SQLResult<LocalMode.Member.Archive.MemberData> _result = new Microsoft.Common.SQLResult<LocalMode.Member.Archive.MemberData>();

            LocalDAL.Member.Archive.MemberDao _dao = new LocalDAL.Member.Archive.MemberDao();
            // Deletion uses the local MemberDao rather than MemberService.
            return _dao.Delete(_memberData);
        }
        
        /// <summary>
        /// 保存充值信息
        /// </summary>
        /// <param name="_storedValueData">充值数据</param>
        /// <returns>保存结果</returns>
        public SQLResult<LocalMode.Member.StoredValue.StoredValueData> Recharge(LocalMode.Member.StoredValue.StoredValueData _storedValueData)
        {
            Microsoft.Common.SQLResult<LocalMode.Member.StoredValue.StoredValueData> _sqlResult = new Microsoft.Common.SQLResult<LocalMode.Member.StoredValue.StoredValueData>();

            // The record is marked as sent over the network first; the failure branch below
            // replaces this with Fail.
            _storedValueData.UploadState = UploadState.Net;

            MemberService _service = new MemberService();
            Proxy.Member.MemberVerification.MemberVerificationProxy _memberProxy = new MemberVerification.MemberVerificationProxy();

            // The outcome is judged only by ErrMessage: an empty message counts as success, and
            // any text counts as a failure.
            SQLResult<bool> _result = _service.Recharge(_storedValueData, "0");
            if (!string.IsNullOrEmpty(_result.ErrMessage))
            {
                // Every failure is logged before the code decides how to store the record.
                SmartLog.GLog.Instance.WriteLog("会员充值异常：" + _result.ErrMessage + "；"
               , SmartLog.GLogEnum.Error);

                // 本地保存
                if (!_result.ErrMessage.Contains("已充值，不能重复充值"))
                {
                    // Any error except the duplicate-recharge message keeps the record through
                    // MemberVerificationProxy.Save, with upload state Fail, state Commit and the
                    // service's error text.
                    _storedValueData.UploadState = UploadState.Fail;
                    _storedValueData.State = StoredValueState.Commit;
                    _storedValueData.ErrorMsg = _result.ErrMessage;

                    _sqlResult = _memberProxy.Save(_storedValueData);
                    // The service error is copied onto the save result, so the caller sees the
                    // failure even when the local save succeeded.
                    _sqlResult.ErrMessage = _result.ErrMessage;

                    // Returns before the Frequency handling, the local insert and the upload
                    // below.
                    return _sqlResult;
                }
            }

            // This point is reached on success and also when the service reports that the recharge
            // was already made. A positive Frequency removes the matching record through
            // MemberVerificationProxy.Delete before the insert below.
            if (_storedValueData.Frequency > 0)
            {
                _memberProxy.Delete(_storedValueData);
            }

            // 本地保存
            LocalDAL.StoredValue.StoredValue.StoredValueDao _storedValueDao = new LocalDAL.StoredValue.StoredValue.StoredValueDao();
            // Stored locally with upload state Net, as set at the start of the method.
            _storedValueDao.Insert(_storedValueData);

            DataExchange.DataExchangeProxy dataEx = new DataExchangeProxy();
            // Starts the data upload with the flag true, after the record has been inserted
            // locally.
            dataEx.UploadData(true);
            // On this path ErrMessage stays empty, including the duplicate-recharge case, and Data
            // carries the stored record.
            _sqlResult.Data = _storedValueData;
            return _sqlResult;
        }

        /// <summary>
        /// 修改会员字段数据
        /// </summary>
        /// <param name="_hexId">会员ID</param>
        /// <param name="oldpwd">原密码</param>
        /// <param name="pwd">新密码</param>
        /// <returns>修改结果</returns>
        public Microsoft.Common.SQLResult<bool> UpdateFields(long _hexId, string oldpwd, string pwd)
        {
            Microsoft.Common.SQLResult<bool> _result = new Microsoft.Common.SQLResult<bool>();

            // 保存数据至服务端
            MemberService _service = new MemberService();
            // Uses the same lowercase hex id format as SetPassword.
            string _memberid= string.Format("{0:x}", _hexId);
            string _pwd = CloudUtil.UsrEncrypt(pwd);
            // Both passwords are always encrypted here, with no special case for empty values or
            // for the marker handled in SetPassword.
            string _oldpwd = CloudUtil.UsrEncrypt(oldpwd);
            return _service.UpdateMemberPassword(_memberid, _oldpwd, _pwd);
        }

        /// <summary>
        /// 挂失
        /// </summary>
        /// <param name="_memberData">会员数据</param>
        /// <returns>挂失结果</returns>
        public Microsoft.Common.SQLResult<bool> ReportLoss(LocalMode.Member.Archive.MemberData _memberData)
        {
            Microsoft.Common.SQLResult<bool> _result = new Microsoft.Common.SQLResult<bool>();

            // 保存数据至服务端
            MemberService _service = new MemberService();
            return _service.UpdataMemberStatic(_memberData);
        }

        /// <summary>
        /// 换卡
        /// </summary>
        /// <param name="_query">换卡数据</param>
        /// <returns>换卡结果</returns>
        public Microsoft.Common.SQLResult<bool> Exchange(LocalMode.Member.Archive.MemberQuery _query)
        {
            Microsoft.Common.SQLResult<bool> _result = new Microsoft.Common.SQLResult<bool>();

            // 保存数据至服务端
            MemberService _service = new MemberService();
            return _service.ChangeCardNo(_query);
        }

        /// <summary>
        /// 获取会员卡ID值
        /// </summary>
        /// <returns>操作码和读取的值</returns>
        public SQLResult<string> GetCardID(string password = null)
        {
            SQLResult<string> _result = new SQLResult<string>();

            try
            {
                // Initialises the reader with the optional password. False is reported as unset
                // reader parameters, with a message pointing the user to the reader settings.
                bool bCard = cardReaderProxy.InitCard(password);
                if (!bCard)
                {
                    _result.ErrMessage = "读卡器参数未设置，请进入设置--读卡器进行设置!";
                    return _result;
                }

                // Lets the WinForms message loop handle pending events before the read starts.
                Application.DoEvents();
                // The read result replaces _result completely, including its ErrMessage.
                _result = CardReader.CardReaderProxy.GetCardID();
            }
            catch (Exception ex)
            {
                // An exception from either the init or the read becomes ErrMessage, so callers
                // must check the message rather than catch.
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 会员卡消费
        /// </summary>
        /// <param name="_memberId">会员卡ID</param>
        /// <param name="_payModeCode">支付方式编码</param>
        /// <param name="_amount">金额</param>
        /// <param name="_billNo">流水号</param>
        /// <returns>操作码和读取的值</returns>
        public SQLResult<bool> Consume(long _memberId, string _payModeCode, decimal _amount, string _billNo)
        {
            SQLResult<bool> _result = new SQLResult<bool>();

            // 保存数据至服务端
            MemberService _service = new MemberService();
            return _service.Consume(_memberId, _payModeCode, _amount, _billNo);
        }

        /// <summary>
        /// 会员卡积分
        /// </summary>
        /// <param name="_memberId">会员卡ID</param>
        /// <param name="_score">积分值（负数为减积分）</param>
        /// <param name="_memo">积分备注信息</param>
        /// <returns>操作码和读取的值</returns>
        public SQLResult<bool> ScoreChange(long _memberId, int _score, string _memo)
        {
            SQLResult<bool> _result = new SQLResult<bool>();
            _result.Data = false;

            // 保存数据至服务端
            MemberService _service = new MemberService();
            // A negative _score deducts points; the sign is passed to the service unchanged.
            return _service.ScoreChange(_memberId, _score, _memo);
        }
        /// <summary>
        /// 收银错误，返还消费金额和积分
        /// </summary>
        /// <param name="_billNo"></param>
        /// <returns></returns>
        public SQLResult<bool> ErrorBillReturn(string _billNo)
        {
            SQLResult<bool> _result = new SQLResult<bool>();
            _result.Data = false;

            // 保存数据至服务端
            MemberService _service = new MemberService();
            return _service.ErrorBillReturn(_billNo);
        }

        /// <summary>
        /// 计算订单可以获取的积分
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <returns></returns>
        public SQLResult<int> ComputeMemberPoint(LocalMode.Sale.SaleOrder.SaleOrderData _saleOrderData)
        {
            SQLResult<int> _result = new SQLResult<int>();
            _result.Data = 0;

            // 保存数据至服务端
            MemberService _service = new MemberService();
            return _service.ComputeMemberPoint(_saleOrderData);
        }

        /// <summary>
        /// 加载会员类型数据
        /// </summary>
        /// <param name="_memberQuery">会员查询条件</param>
        /// <param name="_result">返回数据</param>
        private bool LoadInitData_MemberType(LocalMode.Member.Archive.MemberQuery _memberQuery, Microsoft.Common.SQLResult<System.Collections.Generic.Dictionary<string, object>> _result)
        {
            MemberTypeProxy _typeProxy = new MemberTypeProxy();
            LocalMode.Member.MemberType.MemberTypeQuery _query = new LocalMode.Member.MemberType.MemberTypeQuery();
            _query.TenantId = _memberQuery.TenantId;
            // Only the tenant id from the member query is used for the member type lookup.
            Microsoft.Common.SQLResult<System.Collections.Generic.List<LocalMode.Member.MemberType.MemberTypeData>> _memberTypeData = _typeProxy.Select(_query);
            if (string.IsNullOrEmpty(_memberTypeData.ErrMessage))
            {
                // Callers read the member type list from Data under the key "MemberType".
                _result.Data.Add("MemberType", _memberTypeData.Data);
            }
            else
            {
                _result.ErrMessage = _memberTypeData.ErrMessage;
            }
            // Returns true when no error has been set; SelectInit uses this to decide whether to
            // continue.
            return string.IsNullOrEmpty(_result.ErrMessage);
        }

        /// <summary>
        /// 加载会员卡最大编码数据
        /// </summary>
        /// <param name="_memberQuery">会员查询条件</param>
        /// <param name="_result">返回数据</param>
        private bool LoadInitData_MemberMaxCode(LocalMode.Member.Archive.MemberQuery _memberQuery, Microsoft.Common.SQLResult<System.Collections.Generic.Dictionary<string, object>> _result)
        {
            MemberService _service = new MemberService();
            // Reports whether the shared result still has no error message.
            return string.IsNullOrEmpty(_result.ErrMessage);
        }

        private void SetMemberVirtualInfo(Microsoft.Common.SQLResult<LocalMode.Member.Archive.MemberData> _result)
        {
        }

        /// <summary>
        /// 核销微信点单券
        /// </summary>
        /// <param name="ticketNo"></param>
        /// <returns></returns>
        public SQLResult<TikTokTicket> WriteOffTikTokTicket(string ticketNo)
        {
            SQLResult<TikTokTicket> _result = new SQLResult<TikTokTicket>();
            
            // 保存数据至服务端
            MemberService _service = new MemberService();
            // The ticket number goes to the service, and its result, including any error, is
            // returned as is.
            return _service.WriteOffTikTokTicket(ticketNo);
        }

        /// <summary>
        /// 撤销微信点单券核销
        /// </summary>
        /// <param name="flowId"></param>
        /// <returns></returns>
        public SQLResult<bool> CancleWriteOffTikTokTicket(string flowId)
        {
            SQLResult<bool> _result = new SQLResult<bool>();

            // 保存数据至服务端
            MemberService _service = new MemberService();
            return  _service.CancleWriteOffTikTokTicket(flowId);
        }

        /// <summary>
        /// 获得微版点单账户券内代金券信息
        /// </summary>
        /// <param name="ticketNo">微版点单账户券券号</param>
        /// <returns></returns>
        public SQLResult<List<TikTokCashTicketListData>> TikTokCashTicketList(string ticketNo)
        {
            SQLResult<List<TikTokCashTicketListData>> _result = new SQLResult<List<TikTokCashTicketListData>>();

            // 保存数据至服务端
            MemberService _service = new MemberService();
            return _service.TikTokCashTicketList(ticketNo);
        }

        /// <summary>
        /// 核销微信点单账户券代金券
        /// </summary>
        /// <param name="verifyToken"></param>
        /// <param name="encryptedCode"></param>
        /// <returns></returns>
        public SQLResult<List<TikTokCashTicketVerifyData>> WriteOffTikTokCashTicket(string verifyToken, string encryptedCode)
        {
            SQLResult<List<TikTokCashTicketVerifyData>> _result = new SQLResult<List<TikTokCashTicketVerifyData>>();

            // 保存数据至服务端
            MemberService _service = new MemberService();
            // The verify token and encrypted code are passed through unmodified; this class
            // neither decrypts nor checks them.
            return _service.WriteOffTikTokCashTicket(verifyToken, encryptedCode);
        }
    }
}
