/*
 * Declares the logging contract: category-specific text writers that return bool, a structured
 * special-operation writer, and members that read, upload and mark logs through SQLResult values.
 * GLogFile implements it with daily text files, and in that implementation each text writer
 * returns false only when its trimmed text is empty.
 */
using System;
using System.Collections.Generic;
using Microsoft.Common;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace Evmetor.Client.WinApps.POS.SmartLog
{
    /// <summary>
    /// 日志服务的接口类
    /// </summary>
    public interface IGlog
    {
        /// <summary>
        /// 本机操作记录
        /// </summary>
        bool WriteLocalOperLog(string _strLog);
        bool WriteErrorLog(string _strLog);
        bool WriteDeviceLog(string _strLog);
        bool WritePayLog(string _strLog);
        bool WritePrintLog(string _strLog);
        bool WriteTakeawayLog(string _strLog);
        bool WriteInfoLog(string _strLog);
        bool WriteDebugLog(string _strLog);
        /// <summary>
        /// In GLogFile the enum argument picks the target file name, so one method covers
        /// categories that have no writer of their own.
        /// </summary>
        bool WriteOtherLog(string _strLog,GLogEnum _gLogEnum);
        bool WriteWctLog(string _strLog);
        bool WriteDcbLog(string _strLog);
        bool WriteWebServiceLog(string _strLog);

        /// <summary>
        /// The default true comes from whichever declaration the caller's static type names: calls
        /// through IGlog use this one, and calls on a GLogFile variable use the class's own
        /// default.
        /// </summary>
        bool WritePrintContentLog(string _strLog, bool wrapLine = true);
        bool WriteWebApiLog(string _strLog);

        bool WritePushLog(string _strLog);

        /// <summary>
        /// In GLogFile this writes to the DebugLog file, the same one WriteDebugLog and
        /// WritePushLog use.
        /// </summary>
        bool WritePosOperLog(string _strLog);
        /// <summary>
        /// 记录特殊的操作
        /// </summary>
        bool WriteSpecialOperLog(long TenantId, long BranchId, long OperId, string OperName,
            string message, string BillNo, LogAction logAction, string VerityName = "",
            BillLogType billLogType = BillLogType.Sale, LogType logType = LogType.PC, string Verison = "");

        #region  =========上传日志到服务器=========
        /// <summary>
        /// 发送日志
        /// </summary>
        SQLResult<bool> UploadLogs(DateTime _timefrom, DateTime _timeto, string _url, JObject _httpQuery);

        /// <summary>
        /// 获取全部的日志
        /// </summary>
        SQLResult<List<JObject>> GetAllLogs(GLogQuery gLogQuery);

        /// <summary>
        /// 获取特定的日志
        /// </summary>
        SQLResult<List<JObject>> GetSpecLogs(GLogQuery gLogQuery);

        /// <summary>
        /// 更新特定日志的状态 已经上传成功
        /// </summary>
        /// <param name="gLogQuery">条件集合</param>
        /// <param name="start">起始编号</param>
        /// <param name="num">记录数</param>
        SQLResult<bool> UpdateSpecLogStatus(GLogQuery gLogQuery, int start, int num);

        #endregion          
    }
}
