/*
 * Settings dialog for an AI scale device, with tabs for binding the device to a store number,
 * registering goods, calibrating the tray box on a camera snapshot, and upgrading firmware. Every
 * device action goes through the single EvomotionAIBalance created in the constructor: a command
 * is built as JSON, passed to ExecCommand, and on success its Data string is deserialized into a
 * response type. The calibration box lives in CalibRect in panel pixels and is scaled to and from
 * a 1280-by-720 frame whenever it is fetched, shown or submitted. Invalidating the image panel
 * repaints the box and refreshes the read-only coordinate text boxes. When the form is shown, the
 * first tab is selected and device info is loaded, which also decides whether the bind button
 * binds or resets.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.IO;
using EVMETOR.Balance.Utils;

namespace EVMETOR.Balance.AIBalance.Evomotion
{
    public class EvomotionAISet : Form
    {
        /// <summary>
        /// Device wrapper shared by every handler; created in the constructor and disposed when the
        /// form closes.
        /// </summary>
        private EvomotionAIBalance aiBalance;
        private Rectangle DrawRect;
        /// <summary>
        /// Calibration box in pnlImage pixel coordinates, not device coordinates; the plus/minus
        /// buttons edit it directly, and it is converted back only for display and submission.
        /// </summary>
        private Parameters CalibRect = new Parameters();
        private Parameters SubRect = new Parameters();

        public EvomotionAISet()
        {
            InitializeComponent();
            // The registration form is embedded as a child of the second tab page; TopLevel must
            // be cleared before Parent is set, because WinForms refuses to parent a top-level form
            // inside another control.
            EvomotionRegItem RegItem = new EvomotionRegItem();
            RegItem.TopLevel = false;
            RegItem.Parent = tabControl1.TabPages[1];//指定父窗口容器为tbRegist            
            RegItem.Show();
            aiBalance = new EvomotionAIBalance();
            // Init counts as failed when IsSuccess is false or Message is not empty, so a success
            // that carries a message is still reported as a failure; the constructor then returns
            // with aiBalance assigned anyway.
            AIBalacnceResult<string> result = aiBalance.Init(string.Empty);
            if (!result.IsSuccess || !string.IsNullOrEmpty(result.Message))
            {
                MessageBox.Show("初始化失败！" + result.Message);
                return;
            }
        }

        private void btnBind_Click(object sender, EventArgs e)
        {
            try
            {
                // The button caption doubles as the binding state: "绑定" means unbound, so bind;
                // any other caption means bound, so offer a factory reset. Bind, Reset and the
                // device-info load all switch this caption.
                if (btnBind.Text == "绑定")
                {
                    Bind();
                }
                else
                {
                    Reset();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("操作异常！[{0}]", ex.Message));
            }
        }

        private void Bind()
        {
            AIBalacnceResult<string> result = new AIBalacnceResult<string>();
            string clientNo = txtBrandNo.Text.Trim();
            if (string.IsNullOrEmpty(clientNo))
            {
                MessageBox.Show("请填写门店编号再进行绑定！");
                return;
            }
            // The store number is sent as clientID inside an ActiveDevice command that is
            // serialized to JSON, the same format GetCommandInfo produces for parameterless
            // commands.
            CommandInfo cmdInfo = new CommandInfo
            {
                method = "ActiveDevice",
                parameters = new Parameters
                {
                    clientID = clientNo
                }
            };
            result = aiBalance.ExecCommand(JsonConvert.SerializeObject(cmdInfo));
            if (result.IsSuccess)
            {
                MessageBox.Show("设备绑定成功！");
                // On success the store number is locked and the button flips to reset mode,
                // matching the state check in btnBind_Click.
                txtBrandNo.Enabled = false;
                btnBind.Text = "恢复出厂设置";
            }
            else
            {
                MessageBox.Show(string.Format("设备绑定失败！[{0}]", result.Message));
            }
        }

        private void Reset()
        {
            // Reset clears the device's caches and recognized and registered goods, so it needs
            // explicit confirmation; answering No leaves everything unchanged.
            if (DialogResult.No == MessageBox.Show("恢复出厂设置将清除所有缓存、已识别商品、已注册商品,是否继续？", "注意", MessageBoxButtons.YesNo))
            {
                return;
            }
            AIBalacnceResult<string> result = new AIBalacnceResult<string>();
            result = aiBalance.ExecCommand(aiBalance.GetCommandInfo("ResetDevice"));
            if (result.IsSuccess)
            {
                MessageBox.Show("恢复出厂设置成功！");
                // Unlocks the store number box and restores the bind caption so the next click
                // binds again.
                txtBrandNo.Enabled = true;
                btnBind.Text = "绑定";
            }
            else
            {
                MessageBox.Show(string.Format("恢复出厂失败！[{0}]", result.Message));
            }
        }

        /// <summary>
        /// Maps the device's clientCheck code to a display label; any other code, including null,
        /// yields an empty string. btnUp_Click compares lblStatus.Text against the "正常状态" label, so
        /// the two strings must stay identical.
        /// </summary>
        private string GetBrandStatus(string status)
        {
            var statusName = "";
            switch (status)
            {
                case "CHECKING": statusName = "校验状态"; break;
                case "NORMAL": statusName = "正常状态"; break;
                case "ERROR": statusName = "异常状态"; break;
            }
            return statusName;
        }

        private void FrmAISet_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Releases the device wrapper once the window is gone; no handler here may run after
            // this point.
            aiBalance.Dispose();
        }

        private void btnGetImage_Click(object sender, EventArgs e)
        {
            try
            {

                if (aiBalance == null)
                {
                    return;
                }
                MessageBox.Show("开始标定！");
                AIBalacnceResult<string> result = new AIBalacnceResult<string>();
                // First fetches a snapshot, then the device's current box; if either step fails
                // the user is told and the method stops, keeping the previous CalibRect.
                result = aiBalance.ExecCommand(aiBalance.GetCommandInfo("GetImage"));
                if (!result.IsSuccess)
                {
                    MessageBox.Show("获取图片失败，无法进行秤盘标定操作！" + result.Message);
                    return;
                }
                EvomotionResponse imageResponse = JsonConvert.DeserializeObject<EvomotionResponse>(result.Data);
                if (string.IsNullOrEmpty(imageResponse.Image))
                {
                    MessageBox.Show("获取图片失败！");
                    return;
                }
                // The snapshot arrives as Base64 text in the Image field; an empty value is
                // rejected above before decoding is attempted.
                byte[] bytes = Convert.FromBase64String(imageResponse.Image);
                MemoryStream ms = new MemoryStream(bytes);
                Bitmap decoded = new Bitmap(ms);
                // GDI+ needs the source stream open for the life of a Bitmap created from a
                // stream, so the image is copied into a fresh Bitmap; the decoded bitmap and the
                // stream can then be released safely.
                Bitmap bm = new Bitmap(decoded);
                decoded.Dispose();
                ms.Close();
                // The previous background is disposed only after the new one is assigned, so the
                // panel never points at a disposed image.
                Image oldImage = pnlImage.BackgroundImage;
                pnlImage.BackgroundImage = bm;
                if (oldImage != null)
                {
                    oldImage.Dispose();
                }
                result = aiBalance.ExecCommand(aiBalance.GetCommandInfo("GetCalib"));
                if (!result.IsSuccess)
                {
                    MessageBox.Show("标定框获取失败，无法进行秤盘标定操作！" + result.Message);
                    return;
                }
                CalibRect = JsonConvert.DeserializeObject<Parameters>(result.Data);
                // Scales device coordinates to the panel with integer arithmetic. With the 400x200
                // panel, device left 320 gives 400*320/1280 = 100 and top 180 gives 200*180/720 =
                // 50; device left 325 gives 101, which converts back to 323, so a round trip can
                // shift edges by a few device pixels.
                CalibRect.left = pnlImage.Width * CalibRect.left / 1280;
                CalibRect.top = pnlImage.Height * CalibRect.top / 720;
                CalibRect.width = pnlImage.Width * CalibRect.width / 1280;
                CalibRect.height = pnlImage.Height * CalibRect.height / 720;
                aiBalance.WriteLog(string.Format("本次框线获取信息:{0}", result.Data));
                // Invalidate triggers pnlImage_Paint, which draws the new box and refreshes the
                // coordinate text boxes.
                pnlImage.Invalidate();
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("操作异常！[{0}]", ex.Message));
            }
        }

        private void btnAoutoCalib_Click(object sender, EventArgs e)
        {
            try
            {
                AIBalacnceResult<string> result = new AIBalacnceResult<string>();
                // The device computes the box itself; the result is converted to panel pixels
                // exactly as in btnGetImage_Click, but it is not logged.
                result = aiBalance.ExecCommand(aiBalance.GetCommandInfo("AutoCalib"));
                if (!result.IsSuccess)
                {
                    MessageBox.Show("自动标定失败！" + result.Message);
                    return;
                }
                CalibRect = JsonConvert.DeserializeObject<Parameters>(result.Data);
                CalibRect.left = pnlImage.Width * CalibRect.left / 1280;
                CalibRect.top = pnlImage.Height * CalibRect.top / 720;
                CalibRect.width = pnlImage.Width * CalibRect.width / 1280;
                CalibRect.height = pnlImage.Height * CalibRect.height / 720;
                pnlImage.Invalidate();
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("操作异常！[{0}]", ex.Message));
            }
        }

        private void ChangeLocation_Click(object sender, System.EventArgs e)
        {
            try
            {
                // One handler serves all eight adjust buttons and dispatches on the control Name,
                // so designer names such as btnAddWith must match these case labels exactly. Each
                // step is 10 panel pixels; on the 400x200 panel that is 1280*10/400 = 32 device
                // pixels horizontally and 720*10/200 = 36 vertically. Nothing is clamped here,
                // because range checks happen only on submit.
                var buttonName = (sender as Button).Name;
                switch (buttonName)
                {
                    case "btnAddWith":
                        CalibRect.width = CalibRect.width + 10;
                        break;
                    case "btnDeWith":
                        CalibRect.width = CalibRect.width - 10;
                        break;
                    case "btnAddHeight":
                        CalibRect.height = CalibRect.height + 10;
                        break;
                    case "btnDeHeight":
                        CalibRect.height = CalibRect.height - 10;
                        break;
                    case "btnAddTop":
                        CalibRect.top = CalibRect.top + 10;
                        break;
                    case "btnDeTop":
                        CalibRect.top = CalibRect.top - 10;
                        break;
                    case "btnAddLeft":
                        CalibRect.left = CalibRect.left + 10;
                        break;
                    case "btnDeLeft":
                        CalibRect.left = CalibRect.left - 10;
                        break;
                }
                pnlImage.Invalidate();
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("操作异常！[{0}]", ex.Message));
            }
        }

        private void btnSubCalib_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Converts the panel box back to the 1280x720 frame with the same formulas as
                // RefreshSubRect, so the text boxes show exactly what would be submitted.
                var left = 1280 * CalibRect.left / pnlImage.Width;
                var top = 720 * CalibRect.top / pnlImage.Height;
                var width = 1280 * CalibRect.width / pnlImage.Width;
                var height = 720 * CalibRect.height / pnlImage.Height;
                // Left and top must be strictly positive, so a box touching the top or left edge
                // is rejected.
                if (left <= 0)
                {
                    MessageBox.Show(string.Format("秤盘框左边线超出范围,请重新设置！当前左边线:{0}", left));
                    return;
                }
                if (top <= 0)
                {
                    MessageBox.Show(string.Format("秤盘框上边线超出范围,请重新设置！当前上边线:{0}", top));
                    return;
                }
                // Right and bottom edges must stay strictly inside the frame; for example, left
                // 300 with width 980 reaches 1280 and is rejected.
                if (left + width >= 1280 || top + height >= 720)
                {
                    MessageBox.Show(string.Format("秤盘框边线不在有效范围内（上边线+高度不能超过720，左边线+宽度不能超过1280）,请重新设置！当前高度：{0},当前宽度{1}", height, width));
                    return;
                }
                // width == 0 is tested first so the division cannot throw. The ratio uses integer
                // division: height 500 with width 240 gives 2 and is rejected, while height 400
                // with width 800 gives 0 and passes, so in practice this rejects a height of at
                // least twice the width, or opposite signs.
                if (width == 0 || (height / width) < 0 || (height / width) > 1)
                {
                    MessageBox.Show(string.Format("秤盘框边线高度/宽度需在0-1范围内,请重新设置！当前高度：{0},当前宽度{1}", height, width));
                    return;
                }
                // The height window is in device pixels; on the 200-pixel-high panel, 375
                // corresponds to about 104 panel pixels.
                if (height < 375 || height > 600)
                {
                    MessageBox.Show(string.Format("秤盘框边线高度需在375-600范围内,请重新设置！当前高度：{0},当前宽度{1}", height, width));
                    return;
                }
                CommandInfo cmdInfo = new CommandInfo();
                cmdInfo.method = "SetCalib";
                cmdInfo.parameters = new Parameters
                {
                    left = left,
                    top = top,
                    width = width,
                    height = height
                };
                // The submitted device coordinates are logged before sending, mirroring the log of
                // the box fetched in btnGetImage_Click.
                aiBalance.WriteLog(string.Format("本次框线提交信息:{0}", JsonConvert.SerializeObject(cmdInfo.parameters)));
                AIBalacnceResult<string> result = new AIBalacnceResult<string>();
                result = aiBalance.ExecCommand(JsonConvert.SerializeObject(cmdInfo));

                if (!result.IsSuccess)
                {
                    MessageBox.Show("参数提交失败！" + result.Message);
                    return;
                }
                MessageBox.Show("参数提交成功！");
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("操作异常！[{0}]", ex.Message));
            }
        }

        private void pnlImage_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Draws on a Graphics obtained from CreateGraphics rather than e.Graphics, outlining
            // the current CalibRect in red over the stretched snapshot.
            using (Graphics g = pnlImage.CreateGraphics())
            {
                DrawRect = new Rectangle(CalibRect.left, CalibRect.top, CalibRect.width, CalibRect.height);
                using (Pen redPen = new Pen(System.Drawing.Color.Red))
                {
                    g.DrawRectangle(redPen, DrawRect);
                }
                // Every repaint also rewrites the four coordinate text boxes, which keeps them in
                // step with each button nudge and each fetch.
                RefreshSubRect();
            }
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                //绑定信息
                if (tabControl1.SelectedIndex == 0)
                {
                    // The serial-number prefix marks that device info has already been loaded, so
                    // later visits to this tab skip the call; if the device returns no serial, the
                    // prefix is never written and the info is fetched again on each visit.
                    if (lblSn.Text.Contains("序列号:"))
                        return;
                    AIBalacnceResult<string> result = new AIBalacnceResult<string>();
                    result = aiBalance.ExecCommand(aiBalance.GetCommandInfo("GetDeviceInfo"));
                    if (result.IsSuccess)
                    {
                        DeviceInfo deviceInfo = JsonConvert.DeserializeObject<DeviceInfo>(result.Data);
                        if (!string.IsNullOrEmpty(deviceInfo.sn))
                        {
                            lblSn.Text = "序列号:" + deviceInfo.sn;
                        }
                        // A non-empty clientID means the device is already bound, so the form
                        // switches to the same locked, reset-mode state that a successful Bind
                        // sets.
                        if (!string.IsNullOrEmpty(deviceInfo.clientID))
                        {
                            txtBrandNo.Text = deviceInfo.clientID;
                            lblStatus.Text = GetBrandStatus(deviceInfo.clientCheck);
                            lblStatus.Visible = true;
                            txtBrandNo.Enabled = false;
                            btnBind.Text = "恢复出厂设置";
                        }
                        // Null versions show as empty text, replacing the designer's default "无"
                        // labels.
                        lblFirmwareVer.Text = deviceInfo.firmware_version == null ? "" : deviceInfo.firmware_version;
                        lblModelVer.Text = deviceInfo.model_version == null ? "" : deviceInfo.model_version;
                        lblOnlineVer.Text = deviceInfo.online_version == null ? "" : deviceInfo.online_version;
                        lblSDKVer.Text = deviceInfo.sdk_version == null ? "" : deviceInfo.sdk_version;
                        lblClientName.Text = deviceInfo.clientName == null ? "" : deviceInfo.clientName;
                    }
                    else
                    {
                        MessageBox.Show("设备信息获取失败，错误信息:" + result.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("操作异常！[{0}]", ex.Message));
            }
        }

        private void FrmAISet_Shown(object sender, EventArgs e)
        {
            // SelectedIndexChanged is not raised when the index is already 0, which is the
            // designer's value, so the handler is called directly to load device info on first
            // display; it ignores its sender and event arguments.
            tabControl1.SelectedIndex = 0;
            tabControl1_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Returns true only when the device reports a Recommended or Important status and the user
        /// answers Yes. A Newest status shows a notice and returns false; any other status returns
        /// false silently, as does a failed check with an empty message.
        /// </summary>
        public bool CheckIsUpdate()
        {
            var IsUpdate = false;
            AIBalacnceResult<string> result = new AIBalacnceResult<string>();
            result = aiBalance.ExecCommand(aiBalance.GetCommandInfo("CheckUpdate"));
            if (result.IsSuccess)
            {
                EvomotionUpdateResponse check = JsonConvert.DeserializeObject<EvomotionUpdateResponse>(result.Data);
                switch (check.status)
                {
                    case "Newest":
                        MessageBox.Show("当前固件版本已是最新版本，无需升级！");
                        break;
                    case "Recommended":
                        if (DialogResult.Yes != MessageBox.Show(string.Format("可升级至{0},是否下载升级？", check.version), "注意", MessageBoxButtons.YesNo))
                        {
                            return IsUpdate;
                        }
                        IsUpdate = true;
                        break;
                    case "Important":
                        if (DialogResult.Yes != MessageBox.Show(string.Format("可升级至{0},是否下载升级？", check.version), "注意", MessageBoxButtons.YesNo))
                        {
                            return IsUpdate;
                        }
                        IsUpdate = true;
                        break;
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(result.Message))
                {
                    MessageBox.Show("固件版本获取失败，错误信息:" + result.Message);
                }
            }
            return IsUpdate;
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            // Upgrades are gated on the store number text equalling one literal value and on the
            // status label showing the normal-state text from GetBrandStatus; both come from the
            // bind tab, which is loaded when the form is shown.
            if (txtBrandNo.Text != "1913")
            {
                MessageBox.Show(string.Format("当前门店[{0}]不支持固件升级！", txtBrandNo.Text));
                return;
            }
            if (lblStatus.Text != "正常状态")
            {
                MessageBox.Show(string.Format("当前门店状态不支持固件升级！"));
                return;
            }
            if (!CheckIsUpdate())
            {
                return;
            }
            // The progress form is shown modally, so this dialog is blocked until it closes.
            FrmUpdateProgress CheckForm = new FrmUpdateProgress();
            CheckForm.ShowDialog();
        }

        private void RefreshSubRect()
        {
            // Uses the same panel-to-device conversion as btnSubCalib_Click; for example, a panel
            // width of 250 on the 400-pixel panel displays 1280*250/400 = 800.
            var left = 1280 * CalibRect.left / pnlImage.Width;
            var top = 720 * CalibRect.top / pnlImage.Height;
            var width = 1280 * CalibRect.width / pnlImage.Width;
            var height = 720 * CalibRect.height / pnlImage.Height;

            txtLeft.Text = SIString.TryStr(left);
            txtTop.Text = SIString.TryStr(top);
            txtWidth.Text = SIString.TryStr(width);
            txtHeight.Text = SIString.TryStr(height);
        }

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;    //必需的设计器变量。

        /// 清理所有正在使用的资源。
        protected override void Dispose(bool disposing)
        {
            // components may be null because InitializeComponent never creates it here; only
            // designer-held components are disposed before the base form releases its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows 窗体设计器生成的代码

        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tbBind = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.txtBrandNo = new System.Windows.Forms.TextBox();
            this.btnBind = new System.Windows.Forms.Button();
            this.lblBranchNo = new System.Windows.Forms.Label();
            this.lblSn = new System.Windows.Forms.Label();
            this.tbRegist = new System.Windows.Forms.TabPage();
            this.tbCalib = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.gbParam = new System.Windows.Forms.GroupBox();
            this.txtHeight = new System.Windows.Forms.TextBox();
            this.txtWidth = new System.Windows.Forms.TextBox();
            this.btnDeTop = new System.Windows.Forms.Button();
            this.btnDeWith = new System.Windows.Forms.Button();
            this.btnDeHeight = new System.Windows.Forms.Button();
            this.btnAddWith = new System.Windows.Forms.Button();
            this.btnAddTop = new System.Windows.Forms.Button();
            this.btnAddHeight = new System.Windows.Forms.Button();
            this.btnAddLeft = new System.Windows.Forms.Button();
            this.btnDeLeft = new System.Windows.Forms.Button();
            this.txtTop = new System.Windows.Forms.TextBox();
            this.txtLeft = new System.Windows.Forms.TextBox();
            this.lblHeight = new System.Windows.Forms.Label();
            this.lblWidth = new System.Windows.Forms.Label();
            this.lblRight = new System.Windows.Forms.Label();
            this.lblLeft = new System.Windows.Forms.Label();
            this.btnSubCalib = new System.Windows.Forms.Button();
            this.btnAoutoCalib = new System.Windows.Forms.Button();
            this.btnGetImage = new System.Windows.Forms.Button();
            this.pnlImage = new System.Windows.Forms.Panel();
            this.tbUpgrade = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblClientName = new System.Windows.Forms.Label();
            this.lblSDKVer = new System.Windows.Forms.Label();
            this.lblOnlineVer = new System.Windows.Forms.Label();
            this.lblModelVer = new System.Windows.Forms.Label();
            this.lblFirmwareVer = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnUp = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tbBind.SuspendLayout();
            this.tbCalib.SuspendLayout();
            this.gbParam.SuspendLayout();
            this.tbUpgrade.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tbBind);
            this.tabControl1.Controls.Add(this.tbRegist);
            this.tabControl1.Controls.Add(this.tbCalib);
            this.tabControl1.Controls.Add(this.tbUpgrade);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(708, 546);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tbBind
            // 
            this.tbBind.Controls.Add(this.label7);
            this.tbBind.Controls.Add(this.label1);
            this.tbBind.Controls.Add(this.lblStatus);
            this.tbBind.Controls.Add(this.txtBrandNo);
            this.tbBind.Controls.Add(this.btnBind);
            this.tbBind.Controls.Add(this.lblBranchNo);
            this.tbBind.Controls.Add(this.lblSn);
            this.tbBind.Location = new System.Drawing.Point(4, 22);
            this.tbBind.Name = "tbBind";
            this.tbBind.Padding = new System.Windows.Forms.Padding(3);
            this.tbBind.Size = new System.Drawing.Size(700, 520);
            this.tbBind.TabIndex = 0;
            this.tbBind.Text = "门店绑定";
            this.tbBind.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(110, 109);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(488, 16);
            this.label1.TabIndex = 10;
            this.label1.Text = "*请确认设备绑定的门店无误，否则可能导致商品注册资料无法同步!";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Font = new System.Drawing.Font("宋体", 11F);
            this.lblStatus.ForeColor = System.Drawing.Color.Red;
            this.lblStatus.Location = new System.Drawing.Point(204, 239);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(67, 15);
            this.lblStatus.TabIndex = 9;
            this.lblStatus.Text = "检验状态";
            this.lblStatus.Visible = false;
            // 
            // txtBrandNo
            // 
            this.txtBrandNo.Location = new System.Drawing.Point(274, 194);
            this.txtBrandNo.Name = "txtBrandNo";
            this.txtBrandNo.Size = new System.Drawing.Size(158, 21);
            this.txtBrandNo.TabIndex = 8;
            // 
            // btnBind
            // 
            this.btnBind.Location = new System.Drawing.Point(334, 232);
            this.btnBind.Name = "btnBind";
            this.btnBind.Size = new System.Drawing.Size(98, 32);
            this.btnBind.TabIndex = 7;
            this.btnBind.Text = "绑定";
            this.btnBind.UseVisualStyleBackColor = true;
            this.btnBind.Click += new System.EventHandler(this.btnBind_Click);
            // 
            // lblBranchNo
            // 
            this.lblBranchNo.AutoSize = true;
            this.lblBranchNo.Location = new System.Drawing.Point(205, 197);
            this.lblBranchNo.Name = "lblBranchNo";
            this.lblBranchNo.Size = new System.Drawing.Size(65, 12);
            this.lblBranchNo.TabIndex = 5;
            this.lblBranchNo.Text = "门店标识号";
            // 
            // lblSn
            // 
            this.lblSn.AutoSize = true;
            this.lblSn.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSn.Location = new System.Drawing.Point(205, 154);
            this.lblSn.Name = "lblSn";
            this.lblSn.Size = new System.Drawing.Size(0, 19);
            this.lblSn.TabIndex = 6;
            // 
            // tbRegist
            // 
            this.tbRegist.BackColor = System.Drawing.Color.Transparent;
            this.tbRegist.Location = new System.Drawing.Point(4, 22);
            this.tbRegist.Name = "tbRegist";
            this.tbRegist.Size = new System.Drawing.Size(700, 520);
            this.tbRegist.TabIndex = 1;
            this.tbRegist.Text = "商品注册";
            // 
            // tbCalib
            // 
            this.tbCalib.Controls.Add(this.groupBox2);
            this.tbCalib.Controls.Add(this.gbParam);
            this.tbCalib.Controls.Add(this.btnSubCalib);
            this.tbCalib.Controls.Add(this.btnAoutoCalib);
            this.tbCalib.Controls.Add(this.btnGetImage);
            this.tbCalib.Controls.Add(this.pnlImage);
            this.tbCalib.Location = new System.Drawing.Point(4, 22);
            this.tbCalib.Name = "tbCalib";
            this.tbCalib.Size = new System.Drawing.Size(700, 520);
            this.tbCalib.TabIndex = 2;
            this.tbCalib.Text = "秤盘标定";
            this.tbCalib.UseVisualStyleBackColor = true;
            // 
            // gbParam
            // 
            this.gbParam.Controls.Add(this.btnDeTop);
            this.gbParam.Controls.Add(this.btnAddTop);
            this.gbParam.Controls.Add(this.btnAddLeft);
            this.gbParam.Controls.Add(this.btnDeLeft);
            this.gbParam.Controls.Add(this.txtTop);
            this.gbParam.Controls.Add(this.txtLeft);
            this.gbParam.Controls.Add(this.lblRight);
            this.gbParam.Controls.Add(this.lblLeft);
            this.gbParam.Location = new System.Drawing.Point(30, 370);
            this.gbParam.Margin = new System.Windows.Forms.Padding(0);
            this.gbParam.Name = "gbParam";
            this.gbParam.Padding = new System.Windows.Forms.Padding(0);
            this.gbParam.Size = new System.Drawing.Size(295, 109);
            this.gbParam.TabIndex = 6;
            this.gbParam.TabStop = false;
            this.gbParam.Text = "标定框边距";
            // 
            // txtHeight
            // 
            this.txtHeight.Enabled = false;
            this.txtHeight.Location = new System.Drawing.Point(195, 45);
            this.txtHeight.Name = "txtHeight";
            this.txtHeight.Size = new System.Drawing.Size(69, 21);
            this.txtHeight.TabIndex = 3;
            // 
            // txtWidth
            // 
            this.txtWidth.Enabled = false;
            this.txtWidth.Location = new System.Drawing.Point(68, 45);
            this.txtWidth.Name = "txtWidth";
            this.txtWidth.Size = new System.Drawing.Size(69, 21);
            this.txtWidth.TabIndex = 3;
            // 
            // btnDeTop
            // 
            this.btnDeTop.BackColor = System.Drawing.Color.SkyBlue;
            this.btnDeTop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeTop.Location = new System.Drawing.Point(203, 77);
            this.btnDeTop.Name = "btnDeTop";
            this.btnDeTop.Size = new System.Drawing.Size(53, 23);
            this.btnDeTop.TabIndex = 2;
            this.btnDeTop.Text = "-";
            this.btnDeTop.UseVisualStyleBackColor = false;
            this.btnDeTop.Click += new System.EventHandler(this.ChangeLocation_Click);
            // 
            // btnDeWith
            // 
            this.btnDeWith.BackColor = System.Drawing.Color.SkyBlue;
            this.btnDeWith.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeWith.Location = new System.Drawing.Point(76, 75);
            this.btnDeWith.Name = "btnDeWith";
            this.btnDeWith.Size = new System.Drawing.Size(53, 23);
            this.btnDeWith.TabIndex = 2;
            this.btnDeWith.Text = "-";
            this.btnDeWith.UseVisualStyleBackColor = false;
            this.btnDeWith.Click += new System.EventHandler(this.ChangeLocation_Click);
            // 
            // btnDeHeight
            // 
            this.btnDeHeight.BackColor = System.Drawing.Color.SkyBlue;
            this.btnDeHeight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeHeight.Location = new System.Drawing.Point(203, 75);
            this.btnDeHeight.Name = "btnDeHeight";
            this.btnDeHeight.Size = new System.Drawing.Size(53, 23);
            this.btnDeHeight.TabIndex = 2;
            this.btnDeHeight.Text = "-";
            this.btnDeHeight.UseVisualStyleBackColor = false;
            this.btnDeHeight.Click += new System.EventHandler(this.ChangeLocation_Click);
            // 
            // btnAddWith
            // 
            this.btnAddWith.BackColor = System.Drawing.Color.SkyBlue;
            this.btnAddWith.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddWith.Location = new System.Drawing.Point(76, 13);
            this.btnAddWith.Name = "btnAddWith";
            this.btnAddWith.Size = new System.Drawing.Size(53, 23);
            this.btnAddWith.TabIndex = 2;
            this.btnAddWith.Text = "+";
            this.btnAddWith.UseVisualStyleBackColor = false;
            this.btnAddWith.Click += new System.EventHandler(this.ChangeLocation_Click);
            // 
            // btnAddTop
            // 
            this.btnAddTop.BackColor = System.Drawing.Color.SkyBlue;
            this.btnAddTop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddTop.Location = new System.Drawing.Point(203, 15);
            this.btnAddTop.Name = "btnAddTop";
            this.btnAddTop.Size = new System.Drawing.Size(53, 23);
            this.btnAddTop.TabIndex = 2;
            this.btnAddTop.Text = "+";
            this.btnAddTop.UseVisualStyleBackColor = false;
            this.btnAddTop.Click += new System.EventHandler(this.ChangeLocation_Click);
            // 
            // btnAddHeight
            // 
            this.btnAddHeight.BackColor = System.Drawing.Color.SkyBlue;
            this.btnAddHeight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddHeight.Location = new System.Drawing.Point(203, 13);
            this.btnAddHeight.Name = "btnAddHeight";
            this.btnAddHeight.Size = new System.Drawing.Size(53, 23);
            this.btnAddHeight.TabIndex = 2;
            this.btnAddHeight.Text = "+";
            this.btnAddHeight.UseVisualStyleBackColor = false;
            this.btnAddHeight.Click += new System.EventHandler(this.ChangeLocation_Click);
            // 
            // btnAddLeft
            // 
            this.btnAddLeft.BackColor = System.Drawing.Color.SkyBlue;
            this.btnAddLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddLeft.Location = new System.Drawing.Point(70, 15);
            this.btnAddLeft.Name = "btnAddLeft";
            this.btnAddLeft.Size = new System.Drawing.Size(53, 23);
            this.btnAddLeft.TabIndex = 2;
            this.btnAddLeft.Text = "+";
            this.btnAddLeft.UseVisualStyleBackColor = false;
            this.btnAddLeft.Click += new System.EventHandler(this.ChangeLocation_Click);
            // 
            // btnDeLeft
            // 
            this.btnDeLeft.BackColor = System.Drawing.Color.SkyBlue;
            this.btnDeLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeLeft.Location = new System.Drawing.Point(70, 77);
            this.btnDeLeft.Name = "btnDeLeft";
            this.btnDeLeft.Size = new System.Drawing.Size(53, 23);
            this.btnDeLeft.TabIndex = 2;
            this.btnDeLeft.Text = "-";
            this.btnDeLeft.UseVisualStyleBackColor = false;
            this.btnDeLeft.Click += new System.EventHandler(this.ChangeLocation_Click);
            // 
            // txtTop
            // 
            this.txtTop.Enabled = false;
            this.txtTop.Location = new System.Drawing.Point(195, 47);
            this.txtTop.Name = "txtTop";
            this.txtTop.Size = new System.Drawing.Size(69, 21);
            this.txtTop.TabIndex = 3;
            // 
            // txtLeft
            // 
            this.txtLeft.Enabled = false;
            this.txtLeft.Location = new System.Drawing.Point(62, 47);
            this.txtLeft.Name = "txtLeft";
            this.txtLeft.Size = new System.Drawing.Size(69, 21);
            this.txtLeft.TabIndex = 3;
            // 
            // lblHeight
            // 
            this.lblHeight.AutoSize = true;
            this.lblHeight.Location = new System.Drawing.Point(157, 49);
            this.lblHeight.Margin = new System.Windows.Forms.Padding(0);
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Size = new System.Drawing.Size(35, 12);
            this.lblHeight.TabIndex = 0;
            this.lblHeight.Text = "高度:";
            this.lblHeight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblWidth
            // 
            this.lblWidth.AutoSize = true;
            this.lblWidth.Location = new System.Drawing.Point(30, 49);
            this.lblWidth.Margin = new System.Windows.Forms.Padding(0);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new System.Drawing.Size(35, 12);
            this.lblWidth.TabIndex = 0;
            this.lblWidth.Text = "宽度:";
            this.lblWidth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRight
            // 
            this.lblRight.AutoSize = true;
            this.lblRight.Location = new System.Drawing.Point(145, 51);
            this.lblRight.Margin = new System.Windows.Forms.Padding(0);
            this.lblRight.Name = "lblRight";
            this.lblRight.Size = new System.Drawing.Size(47, 12);
            this.lblRight.TabIndex = 0;
            this.lblRight.Text = "上边线:";
            this.lblRight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLeft
            // 
            this.lblLeft.AutoSize = true;
            this.lblLeft.Location = new System.Drawing.Point(12, 51);
            this.lblLeft.Margin = new System.Windows.Forms.Padding(0);
            this.lblLeft.Name = "lblLeft";
            this.lblLeft.Size = new System.Drawing.Size(47, 12);
            this.lblLeft.TabIndex = 0;
            this.lblLeft.Text = "左边线:";
            this.lblLeft.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnSubCalib
            // 
            this.btnSubCalib.Location = new System.Drawing.Point(313, 316);
            this.btnSubCalib.Name = "btnSubCalib";
            this.btnSubCalib.Size = new System.Drawing.Size(75, 35);
            this.btnSubCalib.TabIndex = 3;
            this.btnSubCalib.Text = "提交";
            this.btnSubCalib.UseVisualStyleBackColor = true;
            this.btnSubCalib.Click += new System.EventHandler(this.btnSubCalib_Click);
            // 
            // btnAoutoCalib
            // 
            this.btnAoutoCalib.Location = new System.Drawing.Point(385, 38);
            this.btnAoutoCalib.Name = "btnAoutoCalib";
            this.btnAoutoCalib.Size = new System.Drawing.Size(75, 35);
            this.btnAoutoCalib.TabIndex = 1;
            this.btnAoutoCalib.Text = "自动标定";
            this.btnAoutoCalib.UseVisualStyleBackColor = true;
            this.btnAoutoCalib.Click += new System.EventHandler(this.btnAoutoCalib_Click);
            // 
            // btnGetImage
            // 
            this.btnGetImage.Location = new System.Drawing.Point(250, 38);
            this.btnGetImage.Name = "btnGetImage";
            this.btnGetImage.Size = new System.Drawing.Size(75, 35);
            this.btnGetImage.TabIndex = 1;
            this.btnGetImage.Text = "开始标定";
            this.btnGetImage.UseVisualStyleBackColor = true;
            this.btnGetImage.Click += new System.EventHandler(this.btnGetImage_Click);
            // 
            // pnlImage
            // 
            this.pnlImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlImage.Location = new System.Drawing.Point(150, 92);
            this.pnlImage.Name = "pnlImage";
            this.pnlImage.Size = new System.Drawing.Size(400, 200);
            this.pnlImage.TabIndex = 0;
            this.pnlImage.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlImage_Paint);
            // 
            // tbUpgrade
            // 
            this.tbUpgrade.Controls.Add(this.groupBox1);
            this.tbUpgrade.Controls.Add(this.btnUp);
            this.tbUpgrade.Location = new System.Drawing.Point(4, 22);
            this.tbUpgrade.Name = "tbUpgrade";
            this.tbUpgrade.Size = new System.Drawing.Size(700, 520);
            this.tbUpgrade.TabIndex = 3;
            this.tbUpgrade.Text = "固件升级";
            this.tbUpgrade.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblClientName);
            this.groupBox1.Controls.Add(this.lblSDKVer);
            this.groupBox1.Controls.Add(this.lblOnlineVer);
            this.groupBox1.Controls.Add(this.lblModelVer);
            this.groupBox1.Controls.Add(this.lblFirmwareVer);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox1.Location = new System.Drawing.Point(173, 62);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(355, 214);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "设备信息";
            // 
            // lblClientName
            // 
            this.lblClientName.AutoSize = true;
            this.lblClientName.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblClientName.Location = new System.Drawing.Point(188, 156);
            this.lblClientName.Name = "lblClientName";
            this.lblClientName.Size = new System.Drawing.Size(26, 21);
            this.lblClientName.TabIndex = 1;
            this.lblClientName.Text = "无";
            // 
            // lblSDKVer
            // 
            this.lblSDKVer.AutoSize = true;
            this.lblSDKVer.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblSDKVer.Location = new System.Drawing.Point(194, 125);
            this.lblSDKVer.Name = "lblSDKVer";
            this.lblSDKVer.Size = new System.Drawing.Size(26, 21);
            this.lblSDKVer.TabIndex = 1;
            this.lblSDKVer.Text = "无";
            // 
            // lblOnlineVer
            // 
            this.lblOnlineVer.AutoSize = true;
            this.lblOnlineVer.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblOnlineVer.Location = new System.Drawing.Point(210, 94);
            this.lblOnlineVer.Name = "lblOnlineVer";
            this.lblOnlineVer.Size = new System.Drawing.Size(26, 21);
            this.lblOnlineVer.TabIndex = 1;
            this.lblOnlineVer.Text = "无";
            // 
            // lblModelVer
            // 
            this.lblModelVer.AutoSize = true;
            this.lblModelVer.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblModelVer.Location = new System.Drawing.Point(194, 63);
            this.lblModelVer.Name = "lblModelVer";
            this.lblModelVer.Size = new System.Drawing.Size(26, 21);
            this.lblModelVer.TabIndex = 1;
            this.lblModelVer.Text = "无";
            // 
            // lblFirmwareVer
            // 
            this.lblFirmwareVer.AutoSize = true;
            this.lblFirmwareVer.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblFirmwareVer.Location = new System.Drawing.Point(166, 32);
            this.lblFirmwareVer.Name = "lblFirmwareVer";
            this.lblFirmwareVer.Size = new System.Drawing.Size(26, 21);
            this.lblFirmwareVer.TabIndex = 1;
            this.lblFirmwareVer.Text = "无";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label6.Location = new System.Drawing.Point(82, 156);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(90, 21);
            this.label6.TabIndex = 0;
            this.label6.Text = "门店名称：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label5.Location = new System.Drawing.Point(82, 125);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(105, 21);
            this.label5.TabIndex = 0;
            this.label5.Text = "SDK版本号：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label4.Location = new System.Drawing.Point(82, 94);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(122, 21);
            this.label4.TabIndex = 0;
            this.label4.Text = "配置表版本后：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label3.Location = new System.Drawing.Point(82, 63);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(106, 21);
            this.label3.TabIndex = 0;
            this.label3.Text = "算法版本号：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(82, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(78, 21);
            this.label2.TabIndex = 0;
            this.label2.Text = "固件版本:";
            // 
            // btnUp
            // 
            this.btnUp.Location = new System.Drawing.Point(274, 340);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(152, 45);
            this.btnUp.TabIndex = 0;
            this.btnUp.Text = "开始升级";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("宋体", 10F);
            this.label7.ForeColor = System.Drawing.Color.Red;
            this.label7.Location = new System.Drawing.Point(439, 197);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(147, 14);
            this.label7.TabIndex = 11;
            this.label7.Text = "（请联系厂家获取！）";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtHeight);
            this.groupBox2.Controls.Add(this.lblWidth);
            this.groupBox2.Controls.Add(this.txtWidth);
            this.groupBox2.Controls.Add(this.lblHeight);
            this.groupBox2.Controls.Add(this.btnAddHeight);
            this.groupBox2.Controls.Add(this.btnDeWith);
            this.groupBox2.Controls.Add(this.btnAddWith);
            this.groupBox2.Controls.Add(this.btnDeHeight);
            this.groupBox2.Location = new System.Drawing.Point(385, 370);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(295, 109);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "标定框大小";
            // 
            // EvomotionAISet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(732, 572);
            this.Controls.Add(this.tabControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EvomotionAISet";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AI称设置";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmAISet_FormClosed);
            this.Shown += new System.EventHandler(this.FrmAISet_Shown);
            this.tabControl1.ResumeLayout(false);
            this.tbBind.ResumeLayout(false);
            this.tbBind.PerformLayout();
            this.tbCalib.ResumeLayout(false);
            this.gbParam.ResumeLayout(false);
            this.gbParam.PerformLayout();
            this.tbUpgrade.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        #endregion

        /// <summary>
        /// Tab order matters: index 0 is the bind tab whose selection loads device info, and index
        /// 1 hosts the embedded registration form added in the constructor.
        /// </summary>
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tbBind;
        private System.Windows.Forms.TabPage tbRegist;
        private System.Windows.Forms.TabPage tbCalib;
        private System.Windows.Forms.Button btnAoutoCalib;
        private System.Windows.Forms.Button btnGetImage;
        /// <summary>
        /// Its 400x200 client size is the scale factor for every conversion between panel pixels
        /// and the 1280x720 frame.
        /// </summary>
        private System.Windows.Forms.Panel pnlImage;
        private System.Windows.Forms.Button btnDeHeight;
        private System.Windows.Forms.Button btnAddHeight;
        private System.Windows.Forms.Button btnDeWith;
        private System.Windows.Forms.Button btnAddWith;
        private System.Windows.Forms.Button btnSubCalib;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.TextBox txtBrandNo;
        private System.Windows.Forms.Button btnBind;
        private System.Windows.Forms.Label lblBranchNo;
        private System.Windows.Forms.Label lblSn;
        private System.Windows.Forms.TabPage tbUpgrade;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblClientName;
        private System.Windows.Forms.Label lblSDKVer;
        private System.Windows.Forms.Label lblOnlineVer;
        private System.Windows.Forms.Label lblModelVer;
        private System.Windows.Forms.Label lblFirmwareVer;
        /// <summary>
        /// Holds the left and top controls, while groupBox2 holds width and height; lblRight
        /// carries the top-edge caption.
        /// </summary>
        private System.Windows.Forms.GroupBox gbParam;
        private System.Windows.Forms.Label lblHeight;
        private System.Windows.Forms.Label lblWidth;
        private System.Windows.Forms.Label lblRight;
        private System.Windows.Forms.Label lblLeft;
        private System.Windows.Forms.TextBox txtHeight;
        private System.Windows.Forms.TextBox txtWidth;
        private System.Windows.Forms.TextBox txtTop;
        private System.Windows.Forms.TextBox txtLeft;
        private System.Windows.Forms.Button btnDeTop;
        private System.Windows.Forms.Button btnAddTop;
        private System.Windows.Forms.Button btnAddLeft;
        private System.Windows.Forms.Button btnDeLeft;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox groupBox2;
    }
}
