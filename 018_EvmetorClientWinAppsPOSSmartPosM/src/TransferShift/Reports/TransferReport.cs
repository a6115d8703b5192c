using System;
using System.Drawing;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.TransferShift;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.TransferShift.Reports
{
    /// <summary>
    /// 交班报表：班次时间、营业统计（BusinessData）与各款项的收款明细（HandoverDataList）
    /// </summary>
    public class TransferReport : UserControl
    {
        private Form mainForm;
        public ListView lvReport = new ListView();

        public TransferReport(Form _mainForm)
        {
            mainForm = _mainForm;
            lvReport.Dock = DockStyle.Fill;
            lvReport.View = View.Details;
            lvReport.FullRowSelect = true;
            lvReport.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lvReport.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            lvReport.Columns.Add("项目", 220);
            lvReport.Columns.Add("笔数", 100, HorizontalAlignment.Right);
            lvReport.Columns.Add("金额", 200, HorizontalAlignment.Right);
            this.Controls.Add(lvReport);
        }

        public void ShowData(TransferShiftData _data)
        {
            lvReport.Items.Clear();
            if (_data == null)
                return;
            AddRow("开始时间", "", _data.BeginTime.ToString("yyyy-MM-dd HH:mm:ss"));
            AddRow("结束时间", "", _data.EndTime.ToString("yyyy-MM-dd HH:mm:ss"));
            var b = _data.BusinessData;
            if (b != null)
            {
                AddGroup("营业统计");
                AddRow("账单数", b.OrderSum.ToString(), b.SaleRealAmount.ToString("0.00"));
                AddRow("已收消费", "", b.SaleRealAmount.ToString("0.00"));
                AddRow("现金消费", "", b.CasSaleRealAmount.ToString("0.00"));
                AddRow("已收营业收入", "", b.RealIncomeAmt.ToString("0.00"));
                AddRow("未收营业收入", "", b.NoIncomeAmt.ToString("0.00"));
                AddRow("折扣", b.DiscountOrderSum.ToString(), b.DiscountAmount.ToString("0.00"));
                AddRow("赠菜", b.GivingOrderSum.ToString(), b.GivingAmount.ToString("0.00"));
                AddRow("免单", b.FreeOrderSum.ToString(), b.FreeAmount.ToString("0.00"));
                AddRow("抹数", b.EraseOrderSum.ToString(), b.EraseAmount.ToString("0.00"));
                AddRow("四舍五入", b.RoundOrderSum.ToString(), b.RoundAmount.ToString("0.00"));
                AddRow("退菜金额", "", b.ReturnAmount.ToString("0.00"));
                AddRow("储蓄实收", b.SavRealOederSum.ToString(), b.SavRealAmount.ToString("0.00"));
                AddRow("储蓄赠送", b.SaveGivingSum.ToString(), b.SaveGivingAmount.ToString("0.00"));
            }
            if (_data.HandoverDataList != null && _data.HandoverDataList.Count > 0)
            {
                AddGroup("收款明细");
                foreach (var item in _data.HandoverDataList)
                {
                    AddRow(item.PaymentName, item.SaleCount.ToString(), item.SaleAmt.ToString("0.00"));
                    if (item.ReturnCount != 0)
                    {
                        AddRow("  退款", item.ReturnCount.ToString(), item.ReturnAmt.ToString("0.00"));
                    }
                }
            }
        }

        private void AddGroup(string _name)
        {
            var row = lvReport.Items.Add(_name);
            row.Font = new Font(lvReport.Font, FontStyle.Bold);
            row.BackColor = Color.FromArgb(238, 238, 238);
        }

        private void AddRow(string _name, string _count, string _amount)
        {
            lvReport.Items.Add(new ListViewItem(new[] { _name, _count, _amount }));
        }
    }
}
