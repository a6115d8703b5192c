using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVMETOR.FOOD.Client;
using EVMETOR.FOOD.Client.Modules;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.ExControls;
using Enterprise.Tests.SqlServer;
using Xunit;

namespace Enterprise.Tests.FreshFood
{
    /// <summary>
    /// 057's member form (Modules.FrmMemberInfo, line B): Save stores a new member through line B's
    /// member BLL on the SQL Server stand-in; a new member whose two passwords differ is refused.
    /// </summary>
    public class MemberInfoTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture fixture;

        public MemberInfoTests(SqlServerFixture fixture)
        {
            this.fixture = fixture;
        }

        private static void Create(string table, string columns)
        {
            try { DBHelper.ExecuteSql("drop table " + table); } catch (Exception) { }
            DBHelper.ExecuteSql("create table " + table + " (" + columns + ")");
        }

        private static T Field<T>(object form, string name)
        {
            return (T)typeof(FrmMemberInfo).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>
        /// Opens the form new, fills ID, card number, name and the two passwords, presses Save and
        /// returns the texts of the message boxes shown meanwhile (each closed).
        /// </summary>
        private static string SaveNew(string cardId, string cardNo, string name, string pass, string rePass)
        {
            string shown = string.Empty;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !(f is FrmMemberInfo) && f.Visible && f.Modal);
                if (box != null)
                {
                    FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    shown += (text != null ? (string)text.GetValue(box) : string.Join(" ", box.Controls.Cast<Control>().Select(c => c.Text))) + "|";
                    box.Close();
                }
            };
            timer.Start();
            try
            {
                using (var form = new FrmMemberInfo(string.Empty, new FuncMode { FuncFrm = "FrmVipInfo", GrantOpen = true, GrantEdit = true }))
                {
                    form.Show();
                    Field<UCTextView>(form, "ucVipId").Value = cardId;
                    Field<UCTextView>(form, "ucCardNum").Value = cardNo;
                    Field<TextBoxEx>(form, "ucVipName").Text = name;
                    Field<UCTextView>(form, "ucPassword").Value = pass;
                    Field<UCTextView>(form, "ucRePassword").Value = rePass;
                    typeof(FrmMemberInfo).GetMethod("btnSave_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                    form.Hide();
                }
            }
            finally
            {
                timer.Dispose();
            }
            return shown;
        }

        [Fact]
        public void ANewMemberIsSavedAndOneWithDifferingPasswordsIsRefused()
        {
            Assert.True(fixture.Connected);
            Create("t_sys_system", "branch_no varchar(6), sys_var_id varchar(40), sys_var_value nvarchar(100)");
            Create("t_bd_branch_info", "branch_no varchar(6) primary key, branch_name nvarchar(40), trade_type varchar(2)");
            Create("t_rm_vip_type", "type_id varchar(4) primary key, type_name nvarchar(20), limit_times int");
            Create("t_sys_operator", "oper_id varchar(10) primary key, oper_name nvarchar(20), oper_status nvarchar(10)");
            Create("t_rm_vip_extend", "sys_var_id varchar(40), property_value nvarchar(40)");
            Create("t_rm_vip_info", "card_id varchar(20) primary key, card_no varchar(20), card_type varchar(4), card_status varchar(2), vip_name nvarchar(40), vip_rem varchar(20), pass varchar(20), vip_sex nvarchar(2), branch_no varchar(6), oper_id varchar(10), vip_start_date datetime, vip_end_date datetime, residual_amt varchar(40), modify_date datetime");
            DBHelper.ExecuteSql("insert into t_rm_vip_type (type_id, type_name, limit_times) values ('01', N'金卡', 0)");
            DBHelper.ExecuteSql("insert into t_sys_operator (oper_id, oper_name, oper_status) values ('1001', N'店长', N'正常')");

            string shown = SaveNew("M001", "C001", "张三", "12", "12");
            Assert.Contains("保存成功", shown);
            var row = DBHelper.GetData("select card_no, card_type, vip_name, vip_rem from t_rm_vip_info where card_id = 'M001'").Rows[0];
            Assert.Equal("C001", row["card_no"].ToString().Trim());
            Assert.Equal("01", row["card_type"].ToString().Trim());
            Assert.Equal("张三", row["vip_name"].ToString().Trim());
            Assert.Equal("ZS", row["vip_rem"].ToString().Trim());

            shown = SaveNew("M002", "C002", "李四", "12", "21");
            Assert.Contains("两次输入密码不一致", shown);
            Assert.DoesNotContain("保存成功", shown);
            Assert.Equal(1, Convert.ToInt32(DBHelper.GetSingle("select count(1) from t_rm_vip_info")));
        }
    }
}
