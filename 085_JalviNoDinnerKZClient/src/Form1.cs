using System;
using System.Drawing;
using System.Windows.Forms;
using JALVINO.Client;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using JalviNo.Dinner.WCT3.KZClientMiddleWare.Config;
using JalviNo.Dinner.WCT3.KZClientService;
using JalviNo.Dinner.WCT3.KZClientService.Notice;
using JalviNo.Dinner.WCT3.KZClientService.ServiceContainer;

namespace JalviNo.Dinner.KZClient
{
    /// <summary>
    /// 客至助手窗体: made hidden by Bootup.Start and shown by ShowConfig. It keeps the KZ device
    /// code (config/third.config), connects the helper to the cashier plug-in's socket server
    /// (KZSocketServerIP:KZSocketServerPort), which calls the helper's services, starts the
    /// background pushes (BackWorker) and uploads the helper's data to KZ on request.
    /// </summary>
    public class Form1 : Form
    {
        private readonly TextBox txtKZNo;
        private readonly Label labState;
        private ClientSocketManager socketMgr;

        public Form1()
        {
            Text = "客至助手";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            ClientSize = new Size(380, 160);
            Controls.Add(new Label { Text = "客至设备码：", Location = new Point(20, 24), AutoSize = true });
            txtKZNo = new TextBox { Location = new Point(110, 20), Width = 240, Text = ConfigMgr.GetThirdConfig().KZNo ?? ClientContext.Current.KzShopCode ?? "" };
            Controls.Add(txtKZNo);
            labState = new Label { Location = new Point(20, 60), Size = new Size(340, 40) };
            Controls.Add(labState);
            var btnSave = new Button { Text = "保存", Location = new Point(180, 115), Width = 80 };
            btnSave.Click += (s, e) =>
            {
                ConfigMgr.SaveThirdConfig(new ThirdConfig { KZNo = txtKZNo.Text.Trim() });
                ClientContext.Current.KZNo = txtKZNo.Text.Trim();
                labState.Text = "已保存";
            };
            var btnUpload = new Button { Text = "上传数据", Location = new Point(270, 115), Width = 80 };
            btnUpload.Click += (s, e) => NorvanixUploadData();
            Controls.Add(btnSave);
            Controls.Add(btnUpload);
            Load += Form1_Load;
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            ClientContext.Current.KZNo = txtKZNo.Text.Trim();
            string sign = string.Format("{0}_{1}", ClientContext.Current.KzShopCode, ClientContext.Current.BranchNo);
            socketMgr = new ClientSocketManager(ClientContext.Current.KZSocketServerIP, ClientContext.Current.KZSocketServerPort, sign, ClientServiceContainer.Instance);
            socketMgr.ClientName = "收银插件";
            socketMgr.OnlineStateChanged += (s, ev) =>
            {
                if (IsHandleCreated)
                    BeginInvoke(new Action(() => labState.Text = socketMgr.ClientName + (ev.Online ? "在线" : "不在线")));
            };
            socketMgr.Connect();
            BackWorker.StartBackWork();
        }

        /// <summary>
        /// 上传数据: pushes the sold-out dishes and the day's sales to KZ now.
        /// </summary>
        public void NorvanixUploadData()
        {
            try
            {
                DishWarnNotice.WorkOnce();
                DaySalesStatisticsNotice.WorkOnce();
            }
            catch (Exception ex)
            {
                ClientLogger.Error("上传数据失败", ex);
            }
        }

        /// <summary>
        /// 关闭与收银插件的连接
        /// </summary>
        public void CloseServiceClient()
        {
            if (socketMgr != null)
            {
                socketMgr.Dispose();
                socketMgr = null;
            }
        }
    }
}
