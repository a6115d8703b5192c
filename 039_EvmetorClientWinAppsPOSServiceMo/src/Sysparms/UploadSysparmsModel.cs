/*
 * UploadSysparmsModel wraps a list of ParamModel key/value entries under one posId and backupName.
 * ParamModel carries the same keyId, keyValue, menu, useFlag and type fields as
 * DownloadParamModel, without its category label.
 */
using System.Collections.Generic;
namespace Evmetor.Client.WinApps.POS.ServiceMode.Sysparms
{
    public class UploadSysparmsModel
    {
        public List<ParamModel> paramList { get; set; }

        /// <summary>
        /// 堂食机机号
        /// </summary>
        public string posId { get; set; }

        /// <summary>
        /// 备份名称
        /// </summary>
        public string backupName { get; set; }
    }
    public class ParamModel
    {
        public string keyId { get; set; }

        public string keyValue { get; set; }

        public string menu { get; set; }
        /// <summary>
        /// 是否启用
        /// </summary>
        public int useFlag { get; set; } = 1;

        public string type { get; set; }
    }
}
