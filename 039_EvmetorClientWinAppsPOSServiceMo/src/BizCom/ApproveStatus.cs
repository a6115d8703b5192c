namespace Evmetor.Client.WinApps.POS.ServiceMode.BizCom
{
    public enum ApproveStatus
    {
        /// <summary>
        /// Unknown is -1, so a zero default reads as Approving, not as Unknown.
        /// </summary>
        Unknown = -1,
        /// <summary>
        /// 未审批
        /// </summary>
        Approving = 0,
        /// <summary>
        /// 已经审批
        /// </summary>
        Approved = 1,
        /// <summary>
        /// 审批不通过
        /// </summary>
        Rejected = 2,
        /// <summary>
        /// 保存
        /// </summary>
        Saved  = 3,
    }
}
