using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Default;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index.Main
{
    /// <summary>
    /// 订单列表的搜索栏：起止日期与搜索框（单号、手机号，扫码取餐的取餐码），回车或“搜索”重新查询订单列表
    /// </summary>
    public class SearchPanel : UserControl
    {
        FrmMain mainForm;
        Index.ViewDefault.DefaultView view;
        OrderList orderList;

        public DateTimePicker dtpFrom = new DateTimePicker();
        public DateTimePicker dtpTo = new DateTimePicker();
        public TextBoxEx txtSearch = new TextBoxEx();
        public Button btnSearch = new Button();

        public SearchPanel(FrmMain _mainForm, Index.ViewDefault.DefaultView _view, OrderList _orderList)
        {
            mainForm = _mainForm;
            view = _view;
            orderList = _orderList;
            var font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dtpFrom.Font = dtpTo.Font = txtSearch.Font = btnSearch.Font = font;
            dtpFrom.Format = dtpTo.Format = DateTimePickerFormat.Short;
            dtpFrom.Value = dtpTo.Value = DateTime.Today;
            dtpFrom.SetBounds(0, 0, 130, 30);
            dtpTo.SetBounds(135, 0, 130, 30);
            txtSearch.SetBounds(275, 0, 220, 30);
            txtSearch.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                    orderList.SelectData();
            };
            btnSearch.Text = "搜索";
            btnSearch.FlatStyle = FlatStyle.Flat;
            btnSearch.SetBounds(500, 0, 70, 30);
            btnSearch.Click += (s, e) => orderList.SelectData();
            this.Controls.Add(dtpFrom);
            this.Controls.Add(dtpTo);
            this.Controls.Add(txtSearch);
            this.Controls.Add(btnSearch);
            ChangePrompt(string.Empty);
        }

        /// <summary>
        /// 开始日期（当天零点）
        /// </summary>
        public string FromDate
        {
            get { return dtpFrom.Value.ToString("yyyy-MM-dd 00:00:00"); }
        }

        /// <summary>
        /// 结束日期（当天末）
        /// </summary>
        public string ToDate
        {
            get { return dtpTo.Value.ToString("yyyy-MM-dd 23:59:59"); }
        }

        /// <summary>
        /// 搜索框的内容
        /// </summary>
        public string SearchValue
        {
            get { return txtSearch.Text.Trim(); }
        }

        public void SetFocus()
        {
            txtSearch.Focus();
        }

        public bool IsFocus()
        {
            return txtSearch.Focused;
        }

        public void ClearSearchText()
        {
            txtSearch.Text = string.Empty;
        }

        /// <summary>
        /// 按订单来源换搜索提示：扫码点餐（WTA）可扫取餐码
        /// </summary>
        public void ChangePrompt(string _sourceCode)
        {
            txtSearch.InputPrompt = _sourceCode == "WTA" ? "扫描取餐码、输入单号或手机号" : "输入单号或手机号";
            txtSearch.Invalidate();
        }
    }
}
