/*
 * Shows delivery orders for a chosen day range and result status in a grid, and lists the delivery
 * status lines of the selected row below it. Load and the search button both run LoadData and then
 * ShowDetial, so the detail list always follows whatever row is current after a reload; a cell
 * click repeats only the detail step. Rows whose hidden order-type cell is "cd" get their status
 * from CanDaoDeliverStatusQuery, using a test flag from a local ini file and a shop id from the
 * server. All other rows get it from OrderStatusQuery by bill number.
 */
using EVMETOR.Client.Common;
using EVMETOR.Core.Utils;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Win;
using EVMETOR.Win.Controls.DataGrid;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.IO;

namespace EVMETOR.DaDaServices
{
    public partial class FrmDaDaOrder : EVMETOR.Win.FrmBase
    {
        public FrmDaDaOrder()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Escape closes the form with a Cancel result, and returning true stops the key from
        /// reaching any focused control.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        private void btnEsc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FrmDaDaOrder_Load(object sender, EventArgs e)
        {
            // These values only seed the pickers; LoadData reads them back and trims each one to
            // its date part again.
            dtTxtBegin.Text = DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00";
            dtTxtEnd.Text = DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59";

            List<StatusItem> s = new List<StatusItem>();
            s.Add(new StatusItem(){ItemName="成功",ItemValue="1"});
            s.Add(new StatusItem(){ItemName="失败",ItemValue="-1"});
            // DisplayMember and ValueMember name StatusItem properties, so SelectedValue becomes
            // "1" for success or "-1" for failure.
            this.cmStatus.DataSource = s;
            this.cmStatus.DisplayMember = "ItemName";
            this.cmStatus.ValueMember = "ItemValue";

            LoadData();
            ShowDetial();
        }

        private void btnSerach_Click(object sender, EventArgs e)
        {
            LoadData();
            ShowDetial();
        }

        private void LoadData()
        {
            try
            {
                // Whatever time a picker shows, the query covers whole days, from 00:00:00 on the
                // begin date to 23:59:59 on the end date.
                string beginTime = Convert.ToDateTime(dtTxtBegin.Text).ToString("yyyy-MM-dd") + " 00:00:00";
                string endTime = Convert.ToDateTime(dtTxtEnd.Text).ToString("yyyy-MM-dd") + " 23:59:59";
                string status = this.cmStatus.SelectedValue.ToString();

                DataTable dt = DaDaApplictionContext.Current.GetDeliverData(beginTime, endTime, status,string.Empty);
                // When the lookup returns null, the grid keeps the rows it already shows.
                if (dt != null)
                {
                    this.dgOrder.DataSource = dt;
                }
            }
            catch (Exception ex)
            { 
                // An unparsable date or a failed query ends here as a message box, and the grid is
                // left unchanged.
                MessageBox.Show("查询配送数据失败：" + ex.Message);
            }
        }

        private void dgOrder_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            dgOrder.AutoGenerateColumns = false;
            ShowDetial();
        }

        private void ShowDetial()
        {
            DataGridViewRow currentRow = dgOrder.CurrentRow;
            // The list is cleared first, so with no current row it stays empty.
            lbxStatusDetial.Items.Clear();

            if (currentRow != null && currentRow.Cells.Count > 0)
            {
                // The "cd" check reads the hidden ch_orderType column and ignores case.
                if (currentRow.Cells["cll_orderType"].Value.ToString().ToLower() == "cd")
                {
                    string wsTest = "true";
                    string shopId = string.Empty; 

                    // When the ini file is missing it is created with WSTest=true and the default
                    // "true" is used; otherwise the stored value is read, again defaulting to
                    // "true".
                    if (!File.Exists(Application.StartupPath + "\\Data\\HidePara.ini"))
                    {
                        IniFileHelper.SetLocalSysParam("para", "WSTest", "true", Application.StartupPath + "\\Data\\HidePara.ini");
                    }
                    else
                    {
                         wsTest = IniFileHelper.GetLocalSysParam("para", "WSTest", "true", Application.StartupPath + "\\Data\\HidePara.ini");
                    }

                    //获取门店给到的门店号
                    if (ClientConfig.Current.ChecekOnline() == true)
                    {
                        // Offline, shopId stays an empty string.
                        shopId = Middleware.ServiceProxy.Create<ISysParameterService>().GetSysParmsValue("CDDeliverShopId");
                    }

                    string esbId = currentRow.Cells["cll_exitOrderId"].Value.ToString();

                    // When a takeaway shop id is configured, only a placeholder line and a blank
                    // line are shown, and no status query runs.
                    if (!string.IsNullOrEmpty(ClientConfig.Current.WaiMai_Shopid))
                    {
                        lbxStatusDetial.Items.Add("配送信息更新中......");
                        lbxStatusDetial.Items.Add("");
                        return;
                    }

                    DaDaApplictionContext.Current.CanDaoDeliverStatusQuery(shopId, esbId, wsTest).ForEach(
                        item =>
                        {
                            lbxStatusDetial.Items.Add(item);
                        });
                }
                else
                {
                    string orderId = currentRow.Cells["clch_billno"].Value.ToString();

                    string statusString = DaDaApplictionContext.Current.OrderStatusQuery(orderId);
                    if (!string.IsNullOrEmpty(statusString))
                    {
                        // A status string such as "a|b" becomes two list lines, one per part
                        // between the bars.
                        string[] Array = statusString.Split('|');
                        foreach (string item in Array)
                        {
                            lbxStatusDetial.Items.Add(item);
                        }
                    }
                    else
                    {
                        lbxStatusDetial.Items.Add("暂无配送状态信息");
                    }
                }
            }
            lbxStatusDetial.Refresh();
            
        }

       

    }
    /// <summary>
    /// Pairs a display label with the value that LoadData passes to the query as the status filter.
    /// </summary>
    public class StatusItem
    {
        public string ItemName { get; set; }
        public string ItemValue { get; set; }
    }
}
