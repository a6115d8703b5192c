/*
 * Gives the POS member screens their settings and member operations. MemberSettingProxy reads one
 * system parameter through SystemParmProxy on each property access and turns it into a flag,
 * number or lower-case text. MemberProxy sends member, password, card, score and consume calls to
 * a new remote MemberService for each call. Delete is the exception and goes to the local
 * MemberDao instead. Recharge writes a local stored-value record whether or not the remote call
 * succeeds, then starts an upload. GetCardID checks the card reader setup first and reports
 * problems in ErrMessage rather than throwing.
 */
using Microsoft.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Member.MemberType;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Member.StoredValue;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.ConfigurePanel;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.ConfigurePanel;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Member.Archive
{
    /// <summary>
    /// Nothing is cached: every get calls SystemParmProxy.GetValue again, so a changed parameter
    /// shows on the next read. Flags are true only for an exact "Y"; "y", "N" or a missing key with
    /// the "N" default give false.
    /// </summary>
    public class MemberSettingProxy
    {
        public MemberSettingProxy()
        {

        }


        /// <summary>
        /// 会员卡设置
        /// </summary>
        public string RFRWPASS
        {
            get
            {
                // Asks for the value with an empty-string default.
                return SystemParmProxy.GetValue("RFRWPASS", string.Empty);
            }
        }

        public int ScoreCardinal
        {
            get
            {
                int result = 0;
                // Reads the ScoreCardinal parameter; a value that does not parse gives 0.
                int.TryParse(SystemParmProxy.GetValue("ScoreCardinal", "0"), out result);
                return result;
            }
        }

        /// <summary>
        /// 储值赠送开关
        /// </summary>
        public bool IsMemberSavingOpen
        {
            get
            {
                return SystemParmProxy.GetValue("IsMemberSavingOpen", "N") == "Y";
            }
        }

        /// <summary>
        /// 积分兑换设置
        /// </summary>
        public bool IsAllowScorePaying
        {
            get
            {
                return SystemParmProxy.GetValue("IsAllowScorePaying", "N") == "Y";
            }
        }

        public int ExchangeScoreForPaying
        {
            get
            {
                int result = 0;
                // Same parse rule as ScoreCardinal: text such as "abc" or "1.5" leaves result at
                // 0.
                Int32.TryParse(SystemParmProxy.GetValue("ExchangeScoreForPaying", "0"), out result);
                return result;
            }
        }

        public decimal ExchangeScoreWorthAmount
        {
            get
            {
                decimal result = default(decimal);
                // decimal.TryParse uses the current culture, so the decimal separator must match
                // it; a failed parse returns 0.
                decimal.TryParse(SystemParmProxy.GetValue("ExchangeScoreWorthAmount", "0"), out result);
                return result;
            }
        }

        public bool IsScorePayingNoScoring
        {
            get
            {
                return SystemParmProxy.GetValue("IsScorePayingNoScoring","N") == "Y";
            }
        }

        #region 会员共享开关

        /// <summary>
        ///  共享会员属性
        /// </summary>
        public bool IsMemberCommonUsed
        {
            get
            {
                return SystemParmProxy.GetValue("IsMemberCommonUsed", "N") == "Y";
            }
        }

        /// <summary>
        /// 允许使用权线下会员
        /// </summary>
        public bool IsOfflineMember
        {
            get
            {
                return SystemParmProxy.GetValue("IsOfflineMember", "N") == "Y";
            }
        }

        /// <summary>
        /// 线下会员的折扣率
        /// </summary>
        public int OfflineMemberDiscount
        {
            get
            {
                int result = 0;
                // An integer parse, so a stored value such as "9.5" fails and the property returns
                // 0.
                int.TryParse(SystemParmProxy.GetValue("OfflineMemberDiscount", "0"), out result);
                return result;
            }
        }

        /// <summary>
        /// 赠送金额
        /// </summary>
        public string SavingGiftMode
        {
            get
            {
                // The value is lowered and trimmed, so the default "All" comes back as "all".
                // Callers must compare against lower-case text.
                return SystemParmProxy.GetValue("SavingGiftMode", "All").ToLower().Trim();
            }
        }

        /// <summary>
        /// 会员卡输入开关
        /// </summary>
        public bool IsMemberCardNotManualInput
        {
            get
            {
                return SystemParmProxy.GetValue("IsMemberCardNotManualInput", "N") == "Y";
            }
        }

        /// <summary>
        /// 储值卡输入开关
        /// </summary>
        public bool IsSavingCardNotManualInput
        {
            get
            {
                return SystemParmProxy.GetValue("IsSavingCardNotManualInput", "N") == "Y";
            }
        }
        #endregion
    }

    /// <summary>
    /// Each method builds its own service or DAO object per call; the only reused instance is the
    /// card reader proxy.
    /// </summary>
    public class MemberProxy
    {
        /// <summary>
        /// 是否是从本地数据库查询
        /// </summary>
        private readonly bool m_isLocalProcess = true;

        /// <summary>
        /// Used only for InitCard in GetCardID; the card read itself goes through the static
        /// CardReaderProxy.GetCardID.
        /// </summary>
        private readonly CardReader.CardReaderProxy cardReaderProxy = new CardReader.CardReaderProxy();

        public MemberProxy()
        {


        }

        /// <summary>
        /// Data is always a new, non-null dictionary. On success it holds the member type list
        /// under the key "MemberType". If that load fails, ErrMessage carries the error and the
        /// method returns before the second loader runs.
        /// </summary>
        public SQLResult<Dictionary<string, object>> SelectInit(MemberQuery _memberQuery)
        {
            SQLResult<Dictionary<string, object>> result = new SQLResult<Dictionary<string, object>>();
            result.Data = new Dictionary<string, object>();

            bool isLoadData = LoadInitData_MemberType(_memberQuery, result);
            if (!isLoadData)
            {
                return result;
            }

            LoadInitData_MemberMaxCode(_memberQuery, result);

            return result;
        }
        public SQLResult<List<MemberTypeData>> GetMemberType()
        {
            SQLResult<List<MemberTypeData>> result = new SQLResult<List<MemberTypeData>>();
            // Passes null as the query to SelectMemberType.
            return new SmartPos.SerivceDAL.Member.Archive.MemberService().SelectMemberType(null);
        }

        public SQLResult<MemberData> SelectById(MemberQuery _memberQuery)
        {
            SQLResult<MemberData> result = new SQLResult<MemberData>();
            return new SmartPos.SerivceDAL.Member.Archive.MemberService().SelectById(_memberQuery);
        }

        public SQLResult<bool> Insert(MemberData _memberData)
        {

            SQLResult<bool> insertResult = new SQLResult<bool>();

            SmartPos.SerivceDAL.Member.Archive.MemberService memberService = new SmartPos.SerivceDAL.Member.Archive.MemberService();
            // The encrypted password is written back into the caller's MemberData, so the same
            // object passed in again would be encrypted a second time. An empty or null password
            // is sent as it is.
            if (!string.IsNullOrEmpty(_memberData.Password))
            {
                _memberData.Password = Common.CloudUtil.UsrEncrypt(_memberData.Password);
            }
            insertResult = memberService.Insert(_memberData);

            return insertResult;
        }

        public SQLResult<bool> SetPassword(MemberData _memberData)
        {
            SQLResult<bool> insertResult = new SQLResult<bool>();
            SmartPos.SerivceDAL.Member.Archive.MemberService memberService = new SmartPos.SerivceDAL.Member.Archive.MemberService();
            // MemberId becomes lower-case hex, for example 255 becomes "ff".
            string memid = string.Format("{0:x}", _memberData.MemberId);
            
            // The new password is always encrypted. The old one is encrypted only when present,
            // and an empty string is sent otherwise.
            string newPsswd = Common.CloudUtil.UsrEncrypt(_memberData.Password);
            string oldPsswd = "";
            if (!string.IsNullOrEmpty(_memberData.OldPassword))
            {
                oldPsswd = Common.CloudUtil.UsrEncrypt(_memberData.OldPassword);
            }
            insertResult = memberService.UpdateMemberPassword(memid, oldPsswd, newPsswd);
            return insertResult;
        }

        public SQLResult<bool> Inserts(MemberData _memberData)
        {
            // Unlike Insert, this sends the password without encrypting it.
            return new SmartPos.SerivceDAL.Member.Archive.MemberService().Insert(_memberData);
        }

        public SQLResult<MemberData> Update(MemberData _memberData)
        {
            return new SmartPos.SerivceDAL.Member.Archive.MemberService().Update(_memberData);

        }


        public SQLResult<MemberData> Delete(MemberData _memberData)
        {
            return new SmartPos.LocalDAL.Member.Archive.MemberDao().Delete(_memberData);
        }

        public SQLResult<StoredValueData> Recharge(StoredValueData _storedValueData)
        {
            SQLResult<StoredValueData> result = new SQLResult<StoredValueData>();

            // The state is set before the remote call so that the local record below holds
            // Completed on success. It holds Prepare when the service returns any error message.
            _storedValueData.UploadState = UploadState.Completed;
            SQLResult<bool> rechargeResult = new SmartPos.SerivceDAL.Member.Archive.MemberService().Recharge(_storedValueData);
            if (!string.IsNullOrEmpty(rechargeResult.ErrMessage))
            {
                //限额设置，支持断网续传
                _storedValueData.UploadState = UploadState.Prepare;
                result.ErrMessage = rechargeResult.ErrMessage+ "\n充值记录已保存在本地，按F8可进行上传";
                SmartLog.GLog.Instance.WriteLog(result.ErrMessage, GLogEnum.Log_Common);
            }
            // The local insert and the upload run in both cases, so a failed recharge is still
            // stored and queued. The returned Data is always the caller's object, with its final
            // UploadState.
            new SmartPos.LocalDAL.StoredValue.StoredValue.StoredValueDao().Insert(_storedValueData);
            DataExchange.DataExchangeProxy dkp = new DataExchange.DataExchangeProxy();
            dkp.UploadData(true);
            result.Data = _storedValueData;
            return result;
        }
        public SQLResult<bool> UpdateFields(long _hexId, string oldpwd, string pwd)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            // Both passwords are always encrypted, even when empty, unlike SetPassword, which
            // sends an empty string for a missing old password.
            string mid = string.Format("{0:x}", _hexId);
            return new SmartPos.SerivceDAL.Member.Archive.MemberService().UpdateMemberPassword(mid, Common.CloudUtil.UsrEncrypt(oldpwd), Common.CloudUtil.UsrEncrypt(pwd));
        }

        public SQLResult<bool> ReportLoss(MemberData _memberData)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            return new SmartPos.SerivceDAL.Member.Archive.MemberService().UpdataMemberStatic(_memberData);
        }

        public SQLResult<bool> Exchange(MemberQuery _query)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            return new SmartPos.SerivceDAL.Member.Archive.MemberService().ChangeCardNo(_query);
        }

        public SQLResult<string> GetCardID()
        {
            SQLResult<string> uiResult = new SQLResult<string>();

            try
            {
                //初始化读卡器，检查配置
                if (!cardReaderProxy.InitCard())
                {
                    uiResult.ErrMessage = "读卡器参数未设置，请进入设置--读卡器进行设置!";
                    return uiResult;
                }

                // Processes pending window messages before the card read runs.
                System.Windows.Forms.Application.DoEvents();

                // The static reader result replaces uiResult whole, including its ErrMessage.
                uiResult = CardReader.CardReaderProxy.GetCardID();

            }
            catch (Exception ex)
            {
                // Any exception from reader init or read is returned as ErrMessage rather than
                // thrown to the caller.
                uiResult.ErrMessage = ex.Message;

            }

            return uiResult;


        }


        public SQLResult<bool> Consume(long _memberId, string _payModeCode, decimal _amount, string _billNo)
        {
            SQLResult<bool> ret = new SQLResult<bool>();
            return new SmartPos.SerivceDAL.Member.Archive.MemberService().Consume(_memberId, _payModeCode, _amount, _billNo);
        }

        public SQLResult<bool> ScoreChange(long _memberId, int _score, string _memo)
        {
            SQLResult<bool> ret = new SQLResult<bool>();
            ret.Data = false; //先赋失败

            return new SmartPos.SerivceDAL.Member.Archive.MemberService().ScoreChange(_memberId, _score, _memo);
        }


        /// <summary>
        /// Returns true when ErrMessage is still empty; SelectInit uses this to decide whether to
        /// continue.
        /// </summary>
        private bool LoadInitData_MemberType(MemberQuery _memberQuery, SQLResult<Dictionary<string, object>> _result)
        {
            MemberType.MemberTypeProxy typeProxy = new MemberType.MemberTypeProxy();
            Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Member.MemberType.MemberTypeQuery query = new Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Member.MemberType.MemberTypeQuery();
            query.TenantId = _memberQuery.TenantId;
            // The query carries only the member's TenantId.
            var result = typeProxy.Select(query);
            if (string.IsNullOrEmpty(result.ErrMessage))
            {
                _result.Data.Add("MemberType", result.Data);
            }
            else
            {
                _result.ErrMessage = result.ErrMessage;
            }

            return string.IsNullOrEmpty(_result.ErrMessage);
        }

        private bool LoadInitData_MemberMaxCode(MemberQuery _memberQuery, SQLResult<Dictionary<string, object>> _result)
        {
            SmartPos.SerivceDAL.Member.Archive.MemberService memberService = new SmartPos.SerivceDAL.Member.Archive.MemberService();
            return string.IsNullOrEmpty(_result.ErrMessage);
        }

        private void SetMemberVirtualInfo(SQLResult<MemberData> _result)
        {
        }
    }
}
