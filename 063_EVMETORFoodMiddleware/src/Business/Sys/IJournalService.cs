using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Sys;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace EVMETOR.Food.Middleware.Business.Sys
{
    /// <summary>
    /// Service for system journal entries. One SaveSystemJournal overload takes a DbTransaction so
    /// an entry can be written inside the caller's transaction. Only ClearJournal, which deletes
    /// entries by end date, carries the Log attribute.
    /// </summary>
    public interface IJournalService
    {

        /// <summary>
        /// 根据单据编号获得日志列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        IList<JournalModel> FindJournal(WebRequestModel request);

        /// <summary>
        /// 增加系统日志
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool SaveSystemJournal(JournalModel model);

        /// <summary>
        /// 增加系统日志
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool SaveSystemJournal(JournalModel model, DbTransaction transaction);

        /// <summary>
        /// 根据时间清理日志
        /// </summary>
        /// <param name="endDate"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel ClearJournal(DateTime endDate);
    }
}
