/*
 * Plain serializable data holders: a general key/value record with a name and four free memo
 * slots, and a transfer-table input that pairs a table-move model with an order master model.
 */
using System;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models
{
    /// <summary>
    /// 键值
    /// </summary>
    [Serializable]
    public class CommonDataModel
    {
        /// <summary>
        /// Every member is virtual, so a subclass or proxy can override it; nothing here checks or
        /// defaults a value.
        /// </summary>
        public virtual string Key { get; set; } 
        public virtual string Value { get; set; }
        public virtual string Name { get; set; }

        public virtual string Memo1 { get; set; }

        public virtual string Memo2 { get; set; }

        public virtual string Memo3 { get; set; }
        public virtual string Memo4 { get; set; }
    }

    /// <summary>
    /// 转台使用用的传入参数的model
    /// </summary>
    [Serializable]
    public class CommonTransferModel
    {
        /// <summary>
        /// 转台model，包括旧台号，旧台名，新台号，新台名和操作员信息
        /// </summary>
        public UTogoModel TogoModel { get; set; }
        /// <summary>
        /// 单据主栏位model
        /// </summary>
        public OrderMasterModel MasterModel { get; set; }
    }
}
