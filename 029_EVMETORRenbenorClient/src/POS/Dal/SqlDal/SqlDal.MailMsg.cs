namespace EVMETOR.Renbenor.Client.POS.Dal.SqlDal
{
    /// <summary>
    /// 公告的已读/已删分店标记
    /// </summary>
    public partial class SqlDal
    {
        private const string selectByFlowIdSql =
            @"SELECT readflag_branch, delflag_branch FROM dbo.t_sys_mailmsg_info WHERE flow_id = @flowId";

        /// <summary>分店总数: 所有分店都删除了该公告时删除公告本身</summary>
        private const string selectCountByBranchNoSql =
            @"SELECT COUNT(1) FROM dbo.t_bd_branch_info";

        private const string updateMsgFlagSql =
            @"UPDATE dbo.t_sys_mailmsg_info SET delflag_branch = @delflagBranch, readflag_branch = @readflagBranch WHERE flow_id = @flowId";
    }

    /// <summary>
    /// 公告的已读分店列表和已删分店列表(逗号分隔)
    /// </summary>
    internal class v<TRead, TDel>
    {
        public v(TRead readBranchs, TDel delBranchs)
        {
            this.readBranchs = readBranchs;
            this.delBranchs = delBranchs;
        }

        public TRead readBranchs { get; private set; }

        public TDel delBranchs { get; private set; }
    }
}
