/*
 * Reads and saves refund notes, using the local database first and the online service as a
 * fallback or follow-up. Select fills in a missing tenant or branch from the logged-in operator
 * and returns local rows when any exist. Otherwise it fetches the notes online and caches them
 * locally. Insert writes locally first and then sends the stored record to the service. Its bool
 * result reflects only the online update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Refund;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.RefundNote;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.RefundNote;
using Evmetor.Client.WinApps.POS.Common;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Refund
{
    public class RefundNoteProxy
    {

        public RefundNoteProxy()
        { 
        }

        public SQLResult<List<RefundNoteData>> Select(RefundNoteQuery _query)
        {
            RefundNotesDao service = new RefundNotesDao();
            // Ids of zero or less count as unset and are replaced on the caller's query object
            // itself.
            if (_query.TenantId <= 0)
            {
                _query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            }
            if (_query.BranchId <= 0)
            {
                _query.BranchId = (long)SysEnvironment.LoginData.OperatorData.BranchId;
            }
            SQLResult<List<RefundNoteData>> result = service.Select(_query);
            if (result.Data != null && result.Data.Any())
            {
                return result;
            }
            else
            {
                // While the local store stays empty, every call goes online again.
                return SelectByOnlineData(_query);
            }
        }

        public SQLResult<bool> Insert(RefundNoteData _data)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            SQLResult<RefundNoteData> data = new RefundNotesDao().Insert(_data);
            // If the local insert returns no record, the service is never called.
            if (data.Data == null)
            {
                result.ErrMessage = "保存失败";
                return result;
            }
            else
            {            
                // The record returned by the local DAO is sent online, not the argument passed in.
                result = SaveByOnlineData(data.Data);             
                return result;
            }
        }

        public SQLResult<List<RefundNoteData>> SelectByOnlineData(RefundNoteQuery _query)
        {
            SQLResult<List<RefundNoteData>> result = new SQLResult<List<RefundNoteData>>();
            result = new RefundNoteService().GetRefundNotes(_query.TenantId, _query.BranchId, _query.Type);
            if (result.Data != null && result.Data.Any())
            {
                // The BatchInsert result is not checked, so the online data is returned even if
                // caching fails.
                new RefundNotesDao().BatchInsert(result.Data);
            }           
            return result;
        }

        public SQLResult<bool> SaveByOnlineData(RefundNoteData _data)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            string errMessage = new RefundNoteService().UpdateRefundNotes(new List<RefundNoteData>() { _data }).ErrMessage;
            result.ErrMessage = errMessage;
            // Data is true exactly when the service reported no error message.
            result.Data = string.IsNullOrEmpty(errMessage);
            return result;
        }



    }
}
