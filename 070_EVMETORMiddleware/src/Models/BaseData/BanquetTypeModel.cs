using System;

namespace EVMETOR.Middleware.Models.BaseData
{
    [Serializable]
    public class BanquetTypeModel
    {
        /// <summary>
        /// Memo and the two tags start as empty strings, so they never write null.
        /// </summary>
        public BanquetTypeModel()
        {
            Memo = "";
            Tag = "";
            Tag2 = "";
        }
        /// <summary>
        /// 筵席类型
        /// </summary>
        public string BanquetTypeNo { get; set; }
        /// <summary>
        /// 筵席名称
        /// </summary>
        public string BanquetTypeName { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        public string Memo { get; set; }
        /// <summary>
        /// 系统参数
        /// </summary>
        public string Tag { get; set; }
        /// <summary>
        /// 预留参数
        /// </summary>
        public string Tag2 { get; set; }
    }
}
