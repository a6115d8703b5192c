using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using EVMETOR.FOOD.DalHelper;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.POS;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Client.POS.Dal.SqlDal;
using EVMETOR.Renbenor.Client.POS.Vip;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using Enterprise.Tests.SqlServer;
using Xunit;

namespace Enterprise.Tests.Bakery
{
    /// <summary>
    /// Line A's till member form (029 POS.Vip.FrmVipInfo) loads its card types and operators
    /// through line A's connections (029 GConn: the local item file, the server).
    /// </summary>
    public class TillVipInfoTests : IClassFixture<SqlServerFixture>
    {
        public TillVipInfoTests(SqlServerFixture fixture) { Assert.True(fixture.Connected); }

        [Fact]
        public void LoadsCardTypesAndTheBranchOperators()
        {
            string dir = Path.Combine(Path.GetTempPath(), "bakery-vipinfo-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            GConn.InitLocalDal(Path.Combine(dir, "item.db"), Path.Combine(dir, "sale.db"));
            new CreateBll().CreateItem();
            new SqliteHelper { ConnectString = GConn.GetLocalItemHelperStr(ItemDbProty.connstr) }
                .ExecuteSql("insert into t_rm_vip_type(type_id,type_name,sale_way,oper_id,oper_date) values('01','Gold','1','1001','2026-01-01')");
            GConn.SetServerDal(new SqlDal());
            try { DBHelper.ExecuteSql("drop table t_sys_operator"); } catch (Exception) { }
            DBHelper.ExecuteSql("create table t_sys_operator (oper_id varchar(10), oper_name nvarchar(20), branch_no varchar(6))");
            DBHelper.ExecuteSql("insert into t_sys_operator values ('1001', N'Ann', @b), ('2001', N'Bob', 'X')",
                new System.Data.SqlClient.SqlParameter("@b", AppInfo.BranchNo ?? string.Empty));
            using (var form = new FrmVipInfo("1001"))
            {
                typeof(FrmVipInfo).GetMethod("FrmVipInfo_Load", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(form, new object[] { form, EventArgs.Empty });
                var opers = (ComboBox)typeof(FrmVipInfo).GetField("cbxOpertor", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                var types = (ListControl)typeof(FrmVipInfo).GetField("ucCardType", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                Assert.Equal(1, ((DataTable)opers.DataSource).Rows.Count);
                Assert.Equal("1001", opers.SelectedValue);
                Assert.Equal("[01]Gold", ((DataTable)types.DataSource).Rows[0]["type_name"]);
            }
        }
    }
}
