using System;
using System.Collections.Generic;
namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
    /// Marked Serializable so instances can be serialized. A group or a branch row, told apart by
    /// type.
    /// </summary>
    [Serializable]
    public class BranchGroup : BaseViewModel
    {
        public string type { get; set; }
        /// <summary>
        /// 组编号
        /// </summary>
        public string groupNo { get; set; }
        /// <summary>
        /// 组名
        /// </summary>
        public string groupName { get; set; }
        /// <summary>
        /// 上级组编号
        /// </summary>
        public string parentGroup { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string groupMemo { get; set; }
        /// <summary>
        /// 分店编号
        /// </summary>
        public string branchNo { get; set; }
        /// <summary>
        /// 分店名
        /// </summary>
        public string branchName { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string branchMemo { get; set; }

        /// <summary>
        /// 所包含的分店
        /// </summary>
        public string branch { get; set; }

        /// <summary>
        /// These are virtual, so PID, No and Name can be overridden by derived types.
        /// </summary>
        public virtual string PID { get; set; }
        public virtual string No { get; set; }
        public virtual string Name { get; set; }

        /// <summary>
        /// The branches in the group as a list, next to the string form in branch.
        /// </summary>
        public IList<BranchGroupInfo> branchInfoGrid { get; set; }
    }

    [Serializable]
    public class BranchGroupInfo : BaseViewModel
    {
        /// <summary>
        /// 分店
        /// </summary>
        public string branch { get; set; }
        /// <summary>
        /// 分店编号
        /// </summary>
        public string branchNo { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string branchMemo { get; set; }
    }
}
