using System;
using System.Collections.Generic;
using EVMETOR.FOOD.Base;
using Enterprise.Tests.SqlServer;
using EVMETOR.Renbenor.DAL;
using Xunit;

namespace Enterprise.Tests.FreshFood
{
    /// <summary>The till's system notices (SysMsgBll on the server SqlDal), against the SQL Server stand-in.</summary>
    public class TillNoticeTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture fixture;

        public TillNoticeTests(SqlServerFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void RecentNoticesOfTheBranchAreListedAndReadOnce()
        {
            Assert.True(fixture.Connected);
            DBHelper.ExecuteSql(@"create table t_sys_mailmsg_info (flow_id int identity, msg_from varchar(20), msg_branch varchar(200), msg_oper varchar(6),
                msg_subject nvarchar(100), msg_detail nvarchar(1000), oper_date datetime, com_flag char(1), delflag_branch varchar(200))");
            DBHelper.ExecuteSql(@"insert into t_sys_mailmsg_info (msg_branch, msg_subject, msg_detail, oper_date, com_flag) values ('001,002', '盘点通知', '周五盘点', getdate(), '0')");
            DBHelper.ExecuteSql(@"insert into t_sys_mailmsg_info (msg_branch, msg_subject, msg_detail, oper_date, com_flag) values ('003', '调价', '他店', getdate(), '0')");
            DBHelper.ExecuteSql(@"insert into t_sys_mailmsg_info (msg_branch, msg_subject, msg_detail, oper_date, com_flag) values ('001', '旧通知', '', dateadd(day, -10, getdate()), '0')");
            GConn.SetServerDal(new SqlDal());
            GConn.ChangeToServer();
            var bll = new SysMsgBll();

            List<t_sys_mailmsg_info> notices = bll.GetMailMsgInfo("001");
            Assert.Single(notices);
            Assert.Equal("盘点通知", notices[0].msg_subject);
            Assert.True(bll.CheckNewMailMsg("001"));
            Assert.False(bll.CheckMailMsg("004"));

            bll.UpdateMailMsgInfo("001");
            Assert.False(bll.CheckNewMailMsg("001"));   // read
            Assert.True(bll.CheckNewMailMsg("003"));    // another branch's notice stays unread
        }
    }
}
