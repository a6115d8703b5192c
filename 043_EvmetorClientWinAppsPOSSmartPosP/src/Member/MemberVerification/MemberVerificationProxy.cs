/*
 * Handles stored-value bills that still need verification, keeping them in a local verification
 * store and settling them against the member service. Plain reads and writes go straight to
 * MemberVerificationDao. SelectMemberPayAbnormal turns abnormal member payment flows from sale
 * orders into StoredValueData rows, and GetMemberSavingList fetches saving records from
 * MemberService and can attach member details to them. RechargeVerification checks the
 * stored-value store for the bill or card number, then calls the service recharge; on success, or
 * on an already-recharged reply, it saves the bill as finished and uploaded and removes it from
 * the verification store. TransactionVerification only checks for duplicates and writes nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Member.MemberVerification;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.StoredValue.StoredValue;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.StoredValue;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Member.Archive;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.MemberVerification
{
    /// <summary>
    /// 储值单核销
    /// </summary>
    public class MemberVerificationProxy
    {
        /// <summary>
        /// Holds the verification records; this one instance serves every call made on the proxy.
        /// </summary>
        private MemberVerificationDao m_memberVerificationDao = new MemberVerificationDao();
        /// <summary>
        /// The stored-value store that receives a bill once RechargeVerification has settled it.
        /// </summary>
        private StoredValueDao m_storedValueDao = new StoredValueDao();

        public MemberVerificationProxy()
        {
        }

        public SQLResult<StoredValueData> SelectById(StoredValueQuery _storedValueQuery)
        {
            return m_memberVerificationDao.SelectById(_storedValueQuery);
        }

        /// <summary>
        /// Looks up one verification record by bill number within a tenant and branch, and returns
        /// the DAO's result unchanged.
        /// </summary>
        public SQLResult<StoredValueData> SelectByNo(string billNo, long tenantId, long branchId)
        {
            return m_memberVerificationDao.SelectByNo(billNo, tenantId, branchId);
        }

        public SQLResult<List<StoredValueData>> Select(StoredValueQuery _storedValueQuery)
        {
            return m_memberVerificationDao.Select(_storedValueQuery);
        }

        public PaginationResult<List<StoredValueData>> SelectPage(StoredValueQuery _storedValueQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            return m_memberVerificationDao.SelectPage(_storedValueQuery, _pageIndex, _pageSize, _isGetRecCount);
        }

        /// <summary>
        /// 查询异常储值单核销（获取储值单表中没有的储值交易）
        /// </summary>
        /// <param name="_storedValueQuery"></param>
        /// <returns></returns>
        public SQLResult<List<StoredValueData>> SelectMemberPayAbnormal(StoredValueQuery _storedValueQuery)
        {
            SQLResult<List<StoredValueData>> result = new SQLResult<List<StoredValueData>>();

            // 获取会员支付单异常流水
            SQLResult<List<LocalMode.Sale.SaleOrder.PayItemData>> memberPayFlowResult = new SaleOrderDao().GetMemberPayFlowAbnormal(_storedValueQuery.TenantId, _storedValueQuery.BillNo, 0, 0,null);
            // When no abnormal flows come back, Data stays null, so callers must check for null.
            // A lookup error is passed back in ErrMessage.
            if (!string.IsNullOrEmpty(memberPayFlowResult.ErrMessage))
            {
                result.ErrMessage = memberPayFlowResult.ErrMessage;
                return result;
            }
            // An empty list is handled the same way as no list, so Data stays null in both cases.
            if (memberPayFlowResult.Data != null && memberPayFlowResult.Data.Any())
            {
                // Each payment flow becomes one StoredValueData. The order number becomes BillNo,
                // the paid amount becomes RealAmount and the member's remaining amount becomes
                // RemainSavingAmount. TransType is fixed at 0, the operator is the currently
                // logged-in user rather than anyone recorded on the flow, and OperDate is
                // converted from the flow's CreateTime. PayMode must be set on every flow, because
                // its PayModeName is read directly.
                result.Data = memberPayFlowResult.Data.Select(s => new StoredValueData
                {
                    TenantId = s.TenantId,
                    BranchId = s.BranchId,
                    BranchCode = s.BranchCode,
                    MemberId = s.MemberId,
                    BillNo = s.OrderNo,
                    TransType = 0,
                    PaymentId = s.PayId,
                    PaymentName = s.PayMode.PayModeName,
                    PayCardNo = s.PayCardNo,
                    RealAmount = s.PayAmount,
                    RemainSavingAmount = s.MemberRemainAmount,
                    OperId = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.UserId,
                    OperDate = Convert.ToDateTime(s.CreateTime),
                    Memo = s.Memo
                }).ToList();
            }

            return result;
        }

        public SQLResult<List<StoredValueData>> GetMemberSavingList(StoredValueQuery _storedValueQuery)
        {
            // Saving records come from the member service, not from the local store; if the
            // service reports an error, the result is returned at once and no member details are
            // attached.
            SQLResult<List<StoredValueData>> result = new MemberService().GetMemberSavingList(_storedValueQuery);
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                return result;
            }

            #region 储值资料
            // Only the exact string "1" turns attaching on; null, empty or any other value skips
            // it. result.Data is handed to AttachMemberInfo, and that call's return value is
            // ignored.
            if (_storedValueQuery.IsAttachMemberInfo == "1")
            {
                m_memberVerificationDao.AttachMemberInfo(_storedValueQuery, null, result.Data, null);
            }
            #endregion

            return result;
        }

        public SQLResult<StoredValueData> Insert(StoredValueData _storedValueData)
        {
            return m_memberVerificationDao.Insert(_storedValueData);
        }

        public SQLResult<StoredValueData> Save(StoredValueData _storedValueData)
        {
            return m_memberVerificationDao.Save(_storedValueData);
        }

        public SQLResult<StoredValueData> Update(StoredValueData _storedValueData)
        {
            return m_memberVerificationDao.Update(_storedValueData);
        }

        /// <summary>
        /// RechargeVerification also calls this to clear a verification record once the bill is
        /// settled or is found to be already verified.
        /// </summary>
        public SQLResult<StoredValueData> Delete(StoredValueData _storedValueData)
        {
            return m_memberVerificationDao.Delete(_storedValueData);
        }

        /// <summary>
        /// 储值核销
        /// </summary>
        /// <param name="_storedValueData"></param>
        /// <returns></returns>
        public SQLResult<bool> RechargeVerification(StoredValueData _storedValueData)
        {
            SQLResult<bool> result = new SQLResult<bool>();

            #region 检查是否已存在单号
            // Checks against the stored-value store, which is where settled bills end up.
            StoredValueDao storedValueDao = new StoredValueDao();
            SQLResult<bool> existResult = storedValueDao.ExistByBillNo(_storedValueData.BillNo);
            if (!string.IsNullOrEmpty(existResult.ErrMessage))
            {
                result.Data = false;
                result.ErrMessage = existResult.ErrMessage;
                return result;
            }
            // When a pay card number is present, its check replaces the bill-number result held in
            // existResult, so the duplicate test below then depends on the card number alone; with
            // no card number it depends on the bill number.
            if (!string.IsNullOrEmpty(_storedValueData.PayCardNo))
            {
                existResult = storedValueDao.ExistByPayCardNo(_storedValueData.PayCardNo);
                if (!string.IsNullOrEmpty(existResult.ErrMessage))
                {
                    result.Data = false;
                    result.ErrMessage = existResult.ErrMessage;
                    return result;
                }
            }
            // A match counts as already settled: the leftover verification record is deleted, and
            // the call reports false with the already-verified message.
            if (existResult.Data)
            {
                m_memberVerificationDao.Delete(_storedValueData);
                result.Data = false;
                result.ErrMessage = "此订单已核销，请勿重复操作";
                return result;
            }
            #endregion

            // The record goes to the member service recharge with the argument "0", and the
            // service's result replaces the local one.
            result = new MemberService().Recharge(_storedValueData, "0");
            // An already-recharged reply from the service is treated as success, so a bill that
            // was recharged earlier still gets its local bookkeeping completed.
            if ((result.Data && string.IsNullOrEmpty(result.ErrMessage)) || result.ErrMessage.Contains("已充值，不能重复充值"))
            {
                _storedValueData.ErrorMsg = "";
                _storedValueData.Memo = "已核销成功";
                _storedValueData.State = StoredValueState.Finish; // 完成
                _storedValueData.UploadState = UploadState.Upload; // 已上传
                // Save runs before Delete, so the bill is written to the stored-value store as
                // finished and uploaded before its verification record is removed.
                m_storedValueDao.Save(_storedValueData);
                m_memberVerificationDao.Delete(_storedValueData);
                result.Data = true;
                result.ErrMessage = "";
            }
            // For any other recharge outcome, the service's result is returned as it is and the
            // verification record stays where it is.
            return result;
        }


        /// <summary>
        /// 储值核销
        /// </summary>
        /// <param name="_storedValueData"></param>
        /// <returns></returns>
        public SQLResult<bool> TransactionVerification(StoredValueData _storedValueData)
        {
            // Validates a bill without writing anything. Data is true only when no stored-value
            // row matches the bill and no offline sale order uses the same bill number.
            SQLResult<bool> result = new SQLResult<bool>();

            #region 检查是否已存在单号
            StoredValueDao storedValueDao = new StoredValueDao();
            // The lookup is narrowed by tenant, member id as text, bill number and pay card
            // number, and any row that comes back counts as a duplicate.
            StoredValueQuery query = new StoredValueQuery();
            query.TenantId = _storedValueData.TenantId;
            query.MemberId = _storedValueData.MemberId.ToString();
            query.BillNo = _storedValueData.BillNo;
            query.PayCardNo = _storedValueData.PayCardNo;
            SQLResult<List<StoredValueData>> existResult = storedValueDao.Select(query);
            if (!string.IsNullOrEmpty(existResult.ErrMessage))
            {
                result.Data = false;
                result.ErrMessage = existResult.ErrMessage;
                return result;
            }
            if (existResult.Data != null && existResult.Data.Any())
            {
                result.Data = false;
                result.ErrMessage = "已存在相同的交易记录，请确认后再操作";
                return result;
            }
            // The bill number is also checked against offline sale orders, and a hit there gives
            // the same duplicate message as the stored-value check.
            var existOfflineResult = new SaleOrderDao().ExistOffline(_storedValueData.BillNo);
            if (!string.IsNullOrEmpty(existOfflineResult.ErrMessage))
            {
                result.Data = false;
                result.ErrMessage = existOfflineResult.ErrMessage;
                return result;
            }
            if (existOfflineResult.Data)
            {
                result.Data = false;
                result.ErrMessage = "已存在相同的交易记录，请确认后再操作";
                return result;
            }
            #endregion
            result.Data = true;
            return result;
        }
    }
}
