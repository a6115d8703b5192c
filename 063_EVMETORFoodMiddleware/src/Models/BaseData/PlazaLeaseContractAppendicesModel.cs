using System;
using Newtonsoft.Json;
using Dapper;
using Dapper.Contrib;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
    /// 档口租赁合同 附件实体类
    /// </summary>
    [Serializable]
    public class PlazaLeaseContractAppendicesModel
    {
        /// <summary>
        /// FlowId identifies the attachment row. ContractNo ties the file to its contract.
        /// </summary>
        public int FlowId { get; set; }
        /// <summary>
        /// 合同号
        /// </summary>
        public string ContractNo { get; set; }
        /// <summary>
        /// 附件名称
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// 文件路径
        /// </summary>
        public string FilePath { get; set; }
    }
}
