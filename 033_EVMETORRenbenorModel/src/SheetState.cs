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
        End
    }

}
