using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using EVMETOR.ElectronicScale;
using Xunit;

namespace Enterprise.Tests.Scale
{
    /// <summary>
    /// The PLU download file that the scale window builds from the item rows before it sends it to
    /// the scales (GenerateFile -> writeToLocal, model "F").
    /// </summary>
    public class PluFileTests
    {
        [Fact]
        public void ModelFFileHoldsOneFixedWidthRecordPerItem()
        {
            ProductVer saved = GParam.CurrProductVer;
            GParam.CurrProductVer = ProductVer.ZM9;
            try
            {
                DataTable items = new DataTable();
                // The columns of the item rows that MainBLL.GetBalanceBranchList returns.
                foreach (string c in "flow,id,weighing,partno,item_no,change_price,en_dis,usedate,bartype,unit,tare,packtype,packweight,packerror,other1,other2,other3,other4,account,other5,other6,other7,other8,item_name,item_subname,price,base_price,sale_price,item_subno".Split(','))
                    items.Columns.Add(c);
                DataRow apple = items.Rows.Add();
                apple.ItemArray = new object[] { "1", "3", "称重", "01", "100012", "1", "1", "7", "0", "kg", "0.25", "0", "0", "0", "", "", "", "", "", "", "", "", "", "苹果", "果", "12.5", "12.5", "12.5", "" };
                DataRow banana = items.Rows.Add();
                banana.ItemArray = new object[] { "2", "4", "计数", "01", "100013", "1", "1", "15", "0", "个", "0", "0", "0", "0", "", "", "", "", "", "", "", "", "", "香蕉", "蕉", "1234.56", "1234.56", "1234.56", "" };
                DataTable sysData = new DataTable();
                sysData.Columns.Add("sys_var_id");
                sysData.Columns.Add("sys_var_value");

                using (FrmElectronicWeigher form = new FrmElectronicWeigher())
                {
                    Set(form, "_sysData", sysData);
                    Set(form, "dataSource", items.Select());
                    string name = (string)typeof(FrmElectronicWeigher).GetMethod("GenerateFile", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { "F" });

                    Assert.Equal("dhbz.txt", name);
                    string[] lines = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name), Encoding.GetEncoding("gb2312"));
                    Assert.Equal(new[] { "000310001201250000722000250A苹果B", "000410001312345101522000000A香蕉B" }, lines);
                }
            }
            finally
            {
                GParam.CurrProductVer = saved;
            }
        }

        [Fact]
        public void Model5RecordCarriesAPriceOfTenOrMoreInCents()
        {
            ProductVer saved = GParam.CurrProductVer;
            GParam.CurrProductVer = ProductVer.ZM9;
            try
            {
                DataTable items = new DataTable();
                foreach (string c in "flow,id,weighing,partno,item_no,change_price,en_dis,usedate,bartype,unit,tare,packtype,packweight,packerror,other1,other2,other3,other4,account,other5,other6,other7,other8,item_name,item_subname,price,base_price,sale_price,item_subno".Split(','))
                    items.Columns.Add(c);
                DataRow apple = items.Rows.Add();
                apple.ItemArray = new object[] { "1", "3", "称重", "01", "100012", "1", "1", "7", "0", "kg", "0.25", "0", "0", "0", "", "", "", "", "", "", "", "", "", "苹果", "果", "12.5", "12.5", "12.5", "" };
                DataTable sysData = new DataTable();
                sysData.Columns.Add("sys_var_id");
                sysData.Columns.Add("sys_var_value");

                using (FrmElectronicWeigher form = new FrmElectronicWeigher())
                {
                    Set(form, "_sysData", sysData);
                    string record = (string)typeof(FrmElectronicWeigher).GetMethod("writeToLocal", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { apple, "5" });

                    Assert.Equal("1250", record.Split(',')[2]);   // 12.50
                }
            }
            finally
            {
                GParam.CurrProductVer = saved;
            }
        }

        private static void Set(object form, string field, object value)
        {
            typeof(FrmElectronicWeigher).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, value);
        }
    }
}
