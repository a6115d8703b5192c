using System;
using System.Data;
using System.Linq;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using Enterprise.Tests.SqlServer;
using Xunit;

namespace Enterprise.Tests.Bakery
{
    /// <summary>
    /// 028's new-item applications (PMSheetMasterBll), the wholesale sheet's promotion at collection
    /// (WMSheetMasterBll) and home delivery (SHDSheetMasterBll), on the SQL Server stand-in.
    /// </summary>
    public class SheetSubsystemTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture fixture;

        public SheetSubsystemTests(SqlServerFixture fixture)
        {
            this.fixture = fixture;
        }

        private static void Create(string table, string columns)
        {
            try { DBHelper.ExecuteSql("drop table " + table); } catch (Exception) { }
            DBHelper.ExecuteSql("create table " + table + " (" + columns + ")");
        }

        [Fact]
        public void ABranchsNewItemIsAppliedListedAndNotAppliedTwice()
        {
            Assert.True(fixture.Connected);
            Create("t_bd_appitem_info", "item_no varchar(20) primary key, item_subno varchar(20), item_name nvarchar(40), item_clsno varchar(10), item_brand varchar(10), main_supcust varchar(10), unit_no nvarchar(8), sale_price decimal(16,4), vip_ralvibex_flag char(1), new_oper_id varchar(10), modify_oper_id varchar(10), build_date datetime, modify_date datetime, branch_no varchar(6)");
            Create("t_bd_item_info", "item_no varchar(20) primary key, item_name nvarchar(40)");
            Create("t_bd_item_cls", "item_clsno varchar(10) primary key, item_clsname nvarchar(40), cls_parent varchar(10)");
            Create("t_bd_item_brand", "item_brandno varchar(10) primary key, item_brandname nvarchar(40), brand_parent varchar(10)");
            Create("t_bd_supcust_info", "supcust_no varchar(10) primary key, sup_name nvarchar(40), supcust_flag char(1)");
            Create("t_sys_operator", "oper_id varchar(10) primary key, oper_name nvarchar(20)");
            Create("t_bd_branch_info", "branch_no varchar(6) primary key, branch_name nvarchar(40)");
            DBHelper.ExecuteSql("insert into t_bd_item_cls (item_clsno, item_clsname) values ('01', '面包'), ('02', '蛋糕')");
            DBHelper.ExecuteSql("insert into t_sys_operator (oper_id, oper_name) values ('1001', '张三')");
            DBHelper.ExecuteSql("insert into t_bd_branch_info (branch_no, branch_name) values ('002', '二号店')");
            var bll = new PMSheetMasterBll();

            object msg = string.Empty;
            bll.SaveAppItem(new t_bd_item_info { item_no = "N01", item_subno = "9001", item_name = "全麦吐司", item_clsno = "01", unit_no = "个", sale_price = 12m }, "1001", "002", (int)EditMode.New, ref msg);
            Assert.Equal(string.Empty, msg);

            object total = 0;
            DataTable listed = bll.GetAppItem("002", "吐司", "01", "", "", 0, 100000, ref total, false);
            DataRow row = Assert.Single(listed.Rows.Cast<DataRow>());
            Assert.Equal("面包", row["clsname"]);
            Assert.Equal("张三", row["operName"]);
            Assert.Equal("二号店", row["branchName"]);
            Assert.Equal(1, total);
            Assert.Empty(bll.GetAppItem("002", "", "02", "", "", 0, 100000, ref total, false).Rows);

            // The same code again as a new item is refused with its message, and nothing is written.
            bll.SaveAppItem(new t_bd_item_info { item_no = "N01", item_name = "另一个" }, "1001", "002", (int)EditMode.New, ref msg);
            Assert.Contains("N01", msg.ToString());
            Assert.Equal("全麦吐司", bll.GetAppItem("002", "N01").Rows[0]["item_name"]);

            bll.DelAppItem("N01");
            Assert.Empty(bll.GetAppItem("002", "N01").Rows);
        }

        [Fact]
        public void AWholesaleSheetsRunningReachPromotionReducesWhatTheCustomerOwes()
        {
            Assert.True(fixture.Connected);
            Create("t_wm_sheet_master", "sheet_no varchar(20) primary key, trans_no varchar(4), db_no char(1), voucher_no varchar(20), branch_no varchar(6), supcust_no varchar(10), pay_way char(1), discount decimal(16,4), coin_no varchar(4), paid_amt decimal(16,4), order_status char(1), approve_flag char(1), oper_id varchar(10), order_man varchar(10), confirm_man varchar(10), oper_date datetime, work_date datetime, valid_date datetime, pay_date datetime, trans_flag char(1), acct_flag char(1), sheet_amt decimal(16,4), branch_flag char(1), com_flag char(1), memo nvarchar(60), print_num int, modified_id varchar(10), modified_date datetime, sheet_dct char(1)");
            Create("t_sys_operator", "oper_id varchar(10) primary key, oper_name nvarchar(20)");
            Create("t_bd_supcust_info", "supcust_no varchar(10) primary key, sup_name nvarchar(40), sup_addr nvarchar(60), sup_man nvarchar(20), mobile varchar(20), sup_tel varchar(20), zip varchar(10), supcust_flag char(1)");
            Create("t_bd_branch_info", "branch_no varchar(6) primary key, branch_name nvarchar(40)");
            Create("t_fm_recpay_flow", "voucher_no varchar(20), supcust_no varchar(10), should_amt decimal(16,4), already_amt decimal(16,4)");
            Create("t_rm_spec_price", "sheet_no varchar(20), branch_no varchar(6), item_no varchar(20), special_type char(1), pro_des nvarchar(60), cls_flag char(1), reach_val decimal(16,4), add_val decimal(16,4), start_date datetime, end_date datetime");
            DBHelper.ExecuteSql("insert into t_wm_sheet_master (sheet_no, trans_no, branch_no, supcust_no, sheet_amt, approve_flag) values ('SO0001', 'SO', '001', 'C01', 250, '0')");
            DBHelper.ExecuteSql("insert into t_bd_supcust_info (supcust_no, sup_name, supcust_flag) values ('C01', '好客来', 'C')");
            DBHelper.ExecuteSql("insert into t_bd_branch_info (branch_no, branch_name) values ('001', '一号店')");
            DBHelper.ExecuteSql("insert into t_fm_recpay_flow (voucher_no, supcust_no, should_amt, already_amt) values ('SO0001', 'C01', 250, 50), ('SO0000', 'C01', 100, 100)");
            var now = DateTime.Now;
            Func<string, string, DateTime, DateTime, string> promo = (sheet, branch, start, end) => string.Format(
                "insert into t_rm_spec_price (sheet_no, branch_no, item_no, special_type, pro_des, cls_flag, reach_val, add_val, start_date, end_date) values ('{0}', '{1}', '01', '5', '满100减15', '1', 100, 15, '{2:yyyy-MM-dd HH:mm:ss}', '{3:yyyy-MM-dd HH:mm:ss}')", sheet, branch, start, end);
            DBHelper.ExecuteSql(promo("PM01", "001", now.AddDays(-1), now.AddDays(1)));
            DBHelper.ExecuteSql(promo("PM02", "002", now.AddDays(-1), now.AddDays(1)));
            DBHelper.ExecuteSql(promo("PM03", "001", now.AddDays(-9), now.AddDays(-2)));
            var bll = new WMSheetMasterBll();

            var sheet = (t_wm_sheet_master)bll.GetEntity("SO0001");
            Assert.Equal("好客来", sheet.supcust_name);
            Assert.Equal("一号店", sheet.branch_name);
            Assert.Equal(200m, sheet.no_pay_amt);
            Assert.Equal(200m, sheet.rc_amt);

            // Only this branch's running promotion is offered, with the sheet's amount.
            DataRow offered = Assert.Single(bll.GetPromote("SO0001").Rows.Cast<DataRow>());
            Assert.Equal("PM01", offered["sheet_no"]);
            Assert.Equal(250m, Convert.ToDecimal(offered["sheet_amt"]));

            bll.UpdatePromoteAmt("SO0001", 30m);
            Assert.Equal(170m, ((t_wm_sheet_master)bll.GetEntity("SO0001")).no_pay_amt);
        }

        [Fact]
        public void TodaysDeliveriesAreConfirmedOnceAndAPauseStopsTheDaysInIt()
        {
            Assert.True(fixture.Connected);
            Create("t_shd_delivery_flow", "flow_id int identity(1,1), voucher_no varchar(18), supcust_no varchar(18), branch_no varchar(10), delivery_man varchar(10), delivery_date datetime, item_no varchar(20), del_subno_flag varchar(2), del_day_num decimal(16,4), oper_id varchar(10), oper_date datetime, delivery_flag char(1), del_time varchar(10), valid_price decimal(16,4), sale_oper varchar(10), sale_date datetime, sale_flag char(1), tp_oper varchar(10), tp_date datetime, tp_flag char(1)");
            Create("t_shd_sheet_master", "sheet_no varchar(20) primary key, supcust_no varchar(18), branch_no varchar(10), delivery_man varchar(10), order_status char(1), approve_flag char(1), work_date datetime");
            Create("t_shd_sheet_detail", "sheet_no varchar(20), item_no varchar(20), real_qty decimal(16,4), del_day_num decimal(16,4), del_week varchar(7), del_startdate datetime, del_enddate datetime, del_sum_num decimal(16,4), stop_day decimal(16,4), stop_date datetime");
            Create("t_shd_sheet_detail_detail", "voucher_no varchar(20), stop_day decimal(16,4), stop_date datetime, oper_id varchar(10), oper_date datetime, supcust_no varchar(18), memo nvarchar(60), branch_no varchar(10)");
            Create("t_bd_supcust_info", "supcust_no varchar(10) primary key, sup_name nvarchar(40), sup_addr nvarchar(60), sup_tel varchar(20), mobile varchar(20), region_no varchar(10)");
            Create("t_bd_supcust_area", "supcust_clsno varchar(10) primary key, supcust_clsname nvarchar(40)");
            Create("t_bd_item_info", "item_no varchar(20) primary key, item_name nvarchar(40)");
            Create("t_sys_operator", "oper_id varchar(10) primary key, oper_name nvarchar(20)");
            Create("t_bd_branch_info", "branch_no varchar(6) primary key, branch_name nvarchar(40)");
            DBHelper.ExecuteSql("insert into t_bd_supcust_info (supcust_no, sup_name, sup_addr, region_no) values ('H01', '李家', '幸福路1号', 'A1')");
            DBHelper.ExecuteSql("insert into t_bd_supcust_area (supcust_clsno, supcust_clsname) values ('A1', '东区')");
            DBHelper.ExecuteSql("insert into t_bd_item_info (item_no, item_name) values ('M01', '鲜牛奶')");
            DBHelper.ExecuteSql("insert into t_shd_sheet_master (sheet_no, supcust_no, branch_no, delivery_man, order_status, approve_flag, work_date) values ('SH0001', 'H01', '001', 'D1', '0', '1', getdate())");
            DBHelper.ExecuteSql("insert into t_shd_sheet_detail (sheet_no, item_no, real_qty, del_day_num, del_week, del_sum_num) values ('SH0001', 'M01', 30, 1, '1111111', 0)");
            for (int day = 0; day < 10; day++)
            {
                DBHelper.ExecuteSql(string.Format("insert into t_shd_delivery_flow (voucher_no, supcust_no, branch_no, delivery_man, delivery_date, item_no, del_subno_flag, del_day_num, delivery_flag, sale_flag) values ('SH0001', 'H01', '001', 'D1', '{0:yyyy-MM-dd} 06:00:00', 'M01', '1', 1, '1', '0')", DateTime.Today.AddDays(day)));
            }
            var bll = new SHDSheetMasterBll();
            string today = DateTime.Now.ToString("yyyy-MM-dd");

            DataTable todays = bll.TodaySendQuery("D1%", today, "001");
            DataRow row = Assert.Single(todays.Rows.Cast<DataRow>());
            Assert.Equal("李家", row["sup_name"]);
            Assert.Equal("东区", row["supcust_clsname"]);
            Assert.Equal("鲜牛奶", row["item_name"]);
            Assert.False(bll.TodaySendConfirm(todays, "1001"));   // nothing ticked
            row["chk"] = "1";
            Assert.True(bll.TodaySendConfirm(todays, "1001"));
            Assert.Empty(bll.TodaySendQuery("D1%", today, "001").Rows);

            // A pause of 3 days ending on day 6 stops days 3-5 of the sheet and records the pause.
            DateTime stopDate = DateTime.Today.AddDays(6);
            Assert.True(bll.PauseSendCheckDeliveryFlow("SH0001", "M01", stopDate));
            DataTable details = bll.PauseSendQuery("H01", "001");
            DataRow detail = Assert.Single(details.Rows.Cast<DataRow>());
            Assert.Equal("1", detail["week3"]);
            detail["chk"] = "1";
            detail["stop_day"] = 3m;
            detail["stop_date"] = stopDate;
            Assert.True(bll.PauseSendConfirm(details, "1001"));
            Assert.Equal(3, Convert.ToInt32(DBHelper.GetSingle("select count(*) from t_shd_delivery_flow where delivery_flag = '0'")));
            Assert.Equal(0, Convert.ToInt32(DBHelper.GetSingle(string.Format("select count(*) from t_shd_delivery_flow where delivery_flag = '0' and (delivery_date < '{0:yyyy-MM-dd}' or delivery_date >= '{1:yyyy-MM-dd}')", DateTime.Today.AddDays(3), stopDate))));
            Assert.Equal("SH0001", DBHelper.GetSingle("select voucher_no from t_shd_sheet_detail_detail where supcust_no = 'H01'"));
        }
    }
}
