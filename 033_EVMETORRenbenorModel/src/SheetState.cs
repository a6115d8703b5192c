/*
 * Four sheet states, New = 0, Save = 1, Approve = 2 and End = 3, with every remaining name an
 * alias of one of them, so aliases compare equal and cannot share one switch.
 */
namespace EVMETOR.Renbenor.Model 
{   
    /// <summary>
    /// 单据状态
    /// </summary>
    public enum SheetState
    {
        /// <summary>
        /// 新建
        /// </summary>
        New,
        /// <summary>
        /// 保存修改
        /// </summary>
        Save,
        /// <summary>
        /// 已审核
        /// </summary>
        Approve,
        /// <summary>
        /// 已归档                                         
        /// </summary>
        End,

        // 各单据窗体沿用的写法，取值同上面对应的状态
        /// <summary>新增</summary>
        Add = New,
        Insert = New,
        Creating = New,
        /// <summary>已保存、可修改</summary>
        Edit = Save,
        Modify = Save,
        Created = Save,
        /// <summary>已审核</summary>
        Approved = Approve,
        Check = Approve,
        AUDIT = Approve,
        /// <summary>已终止</summary>
        AbortAdd = End,
        新增 = New,
        新单 = New,
        草稿修改 = Save,
        已审核 = Approve,
        Create = New,
        Init = New,
        /// <summary>
        /// None and NotEdit are New (0); Read and UnApproved are Save (1); Normal, Sent and View
        /// are Approve (2); AbortAdd and Abandon are End (3).
        /// </summary>
        None = New,
        NotEdit = New,
        Editing = Save,
        Modified = Save,
        Read = Save,
        Saved = Save,
        UnApproved = Save,
        Appove = Approve,
        Approval = Approve,
        Audit = Approve,
        Normal = Approve,
        Sent = Approve,
        View = Approve,
        Abandon = End
    }

}
