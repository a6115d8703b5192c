/*
 * A settings dialog for an AI scale. It collects two sets of interface credentials, activates the
 * scale and syncs goods through YoyoAIBalance, and lets the user pick a webcam, resolution and
 * crop margins to take a test photo. Values are loaded from and saved to aibalance.ini in the
 * startup folder, in "aibalance" and "camera" sections. On load, InitCamera fills the device and
 * resolution lists before InitControl restores saved choices into them. A capture works in two
 * steps: the UI thread raises isCapture and polls imagePath, while the camera's frame handler
 * crops, saves the next frame and clears the flag.
 */
using AForge.Video;
using AForge.Video.DirectShow;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using EVMETOR.Balance.Utils;

namespace EVMETOR.Balance.AIBalance.Yoyo
{
    public class YoyoAISet : Form
    {
        /// <summary>
        /// Holds the state set by Init; each of Activate, SetShopInfo and SyncItem runs only after
        /// Init succeeds in the same click handler.
        /// </summary>
        private YoyoAIBalance aiBalance;

        /// <summary>
        /// Raised by btnCapture_Click and cleared by VideoSource_NewFrame, so only the next frame
        /// after a click is saved.
        /// </summary>
        private bool isCapture = false;

        private FilterInfoCollection videoDevices = null;
        /// <summary>
        /// At load this is built for the first device only to read its resolutions; btnOpen_Click
        /// replaces it with the chosen device.
        /// </summary>
        private VideoCaptureDevice videoSource = null;

        private IContainer components = null;
        private TabControl tcAIBalance;
        private TabPage tpInterface;
        private TabPage tpCamera;
        private Button btnActive;
        private GroupBox gbInterface2;
        private Label lblKey2;
        private Label lblUrl2;
        private TextBox tbKey2;
        private TextBox tbUrl2;
        private GroupBox gbInterface1;
        private Label lblCDKey;
        private Label lblKey1;
        private Label lblUrl1;
        private TextBox tbCDKey;
        private TextBox tbKey1;
        private TextBox tbUrl1;
        private Button btnExit;
        private Button btnSave;
        private GroupBox gbPic;
        private Label lblLeft;
        private NumericUpDown nudLeft;
        private NumericUpDown nudDown;
        private NumericUpDown nudUp;
        private NumericUpDown nudRight;
        private Label label4;
        private Label lblUp;
        private Label lblRight;
        private Label lblCamera;
        private Button btnCapture;
        private Button btnClose;
        private Button btnOpen;
        private Label lbCapability;
        private ComboBox cbCamera;
        private ComboBox cbCapability;
        private PictureBox pbAI;
        private Button btnSyncItem;

        /// <summary>
        /// Full path of aibalance.ini; it stays empty until FrmSetting_Load sets it, so SaveConfig
        /// and InitControl depend on Load having run.
        /// </summary>
        private string path = string.Empty;

        private string versionCode = string.Empty;

        private string deviceId = string.Empty;

        /// <summary>
        /// The ToString text of the selected camera ListItem, compared with FilterInfo.Name when
        /// the camera is opened.
        /// </summary>
        private string camera = string.Empty;

        /// <summary>
        /// Resolution text in the form "width * height", for example "640 * 480", matched against
        /// the device's capabilities when opening.
        /// </summary>
        private string capability = string.Empty;

        /// <summary>
        /// Written by the frame handler with the saved JPEG path and polled by btnCapture_Click to
        /// find out when the photo exists.
        /// </summary>
        private string imagePath = string.Empty;

        public YoyoAISet()
        {
            InitializeComponent();

            // Defaults only: InitControl overwrites both versionCode and deviceId from the ini
            // file when it exists, and they become empty if their keys are missing there.
            this.versionCode = "1.2.0";

            this.deviceId = EvmetorBalanceFatory.DeviceID;

            this.aiBalance = new YoyoAIBalance();
        }

        private void FrmSetting_Load(object sender, EventArgs e)
        {
            this.path = Application.StartupPath + "\\aibalance.ini";

            // The shared AICamera is closed before this form lists and opens capture devices of
            // its own.
            if (EvmetorBalanceFatory.AICamera != null)
            {
                EvmetorBalanceFatory.AICamera.Close();
            }

            // InitCamera has to run first, because InitControl can only select saved camera and
            // resolution names once the combo boxes hold items.
            this.InitCamera();

            this.InitControl();
        }

        private void FrmSetting_FormClosed(object sender, FormClosedEventArgs e)
        {
            // SignalToStop asks the capture thread to end and WaitForStop blocks until it has, so
            // no frame event fires after the form is gone.
            if (this.videoSource != null && this.videoSource.IsRunning)
            {
                this.videoSource.SignalToStop();
                this.videoSource.WaitForStop();
            }
        }

        private void btnActive_Click(object sender, EventArgs e)
        {
            if (!this.Check())
            {
                return;
            }

            // Doubled braces in the format string produce literal JSON braces; the trimmed text
            // box values and the device fields go in verbatim as string values.
            var payload = string.Format("{{\"url1\":\"{0}\",\"key1\":\"{1}\",\"cdkey\":\"{2}\",\"url2\":\"{3}\",\"key2\":\"{4}\",\"deviceId\":\"{5}\",\"versionCode\":\"{6}\"}}", this.tbUrl1.Text.Trim(), this.tbKey1.Text.Trim(), this.tbCDKey.Text.Trim(), this.tbUrl2.Text.Trim(), this.tbKey2.Text.Trim(), this.deviceId, this.versionCode);

            // Init, Activate and SetShopInfo run in this order, and the first failure shows its
            // step's message and stops the rest.
            var result = this.aiBalance.Init(payload);

            if (!result.IsSuccess)
            {
                MessageBox.Show(string.Format("初始化失败:{0}!", result.Message));

                return;
            }

            result = this.aiBalance.Activate();

            if (!result.IsSuccess)
            {
                MessageBox.Show(string.Format("激活失败:{0}!", result.Message));

                return;
            }

            result = this.aiBalance.SetShopInfo();

            if (!result.IsSuccess)
            {
                MessageBox.Show(string.Format("设置门店失败:{0}!", result.Message));

                return;
            }

            MessageBox.Show("激活成功,请返回同步商品!");
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            if (this.videoDevices == null)
            {
                return;
            }

            var monikerString = string.Empty;

            // The stored camera text is matched by exact, case-sensitive equality against device
            // names; no match leaves monikerString empty.
            foreach (FilterInfo filterInfo in this.videoDevices)
            {
                if (filterInfo.Name.Equals(this.camera))
                {
                    monikerString = filterInfo.MonikerString;

                    break;
                }
            }

            if (string.IsNullOrWhiteSpace(monikerString))
            {
                MessageBox.Show("摄像头" + this.camera + "不存在!");

                return;
            }

            try
            {
                this.videoSource = new VideoCaptureDevice(monikerString);
            }
            catch (Exception ex)
            {
                MessageBox.Show("打开摄像头失败:" + ex.Message);

                return;
            }            

            if (this.videoSource == null || this.videoSource.VideoCapabilities.Length == 0)
            {
                return;
            }

            // The text is rebuilt in the same "W * H" form InitCamera put in the list, so a saved
            // choice like "1280 * 720" finds its capability.
            foreach (var item in videoSource.VideoCapabilities)
            {
                monikerString = string.Format("{0} * {1}", item.FrameSize.Width, item.FrameSize.Height);

                if (monikerString.Equals(this.capability))
                {
                    this.videoSource.VideoResolution = item;

                    break;
                }
            }

            // If no capability text matched, for example after a saved resolution the device
            // lacks, the device's first capability is used.
            if (this.videoSource.VideoResolution == null)
            {
                this.videoSource.VideoResolution = videoSource.VideoCapabilities[0];
            }

            // AForge raises NewFrame on its own capture thread; once Start runs, the controls
            // switch so only Capture and Close can be used.
            this.videoSource.NewFrame += new NewFrameEventHandler(this.VideoSource_NewFrame);
            this.videoSource.Start();

            this.btnOpen.Enabled = false;
            this.cbCamera.Enabled = false;
            this.cbCapability.Enabled = false;
            this.btnCapture.Enabled = true;
            this.btnClose.Enabled = true;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Stops the device only if it is running; the buttons are reset either way so the user
            // can pick a camera again.
            if (this.videoSource != null && this.videoSource.IsRunning)
            {
                this.videoSource.SignalToStop();
                this.videoSource.WaitForStop();
            }
            this.btnOpen.Enabled = true;
            this.cbCamera.Enabled = true;
            this.cbCapability.Enabled = true;
            this.btnCapture.Enabled = false;
            this.btnClose.Enabled = false;
        }

        private void btnCapture_Click(object sender, EventArgs e)
        {
            if (this.videoSource == null || !this.videoSource.IsRunning)
            {
                return;
            }

            // The AIPic folder is created here because the frame handler saves into it without
            // checking first.
            this.imagePath = Application.StartupPath + "\\AIPic";

            if (!Directory.Exists(imagePath))
            {
                Directory.CreateDirectory(imagePath);
            }

            // imagePath is cleared before isCapture is raised, so the loop below cannot pick up
            // the previous photo's path.
            this.imagePath = string.Empty;
            this.isCapture = true;

            var result = false;

            var n = 0;

            // The number of polls is the total wait divided by the interval, rounded up; for
            // example a maximum of 3000 and an interval of 100 give 30 polls of 100 ms.
            var max = (int)Math.Ceiling(EvmetorBalanceFatory.CameraWaitMax / EvmetorBalanceFatory.CameraWaitInterval);

            while (n < max)
            {
                // Loading the file inside using checks that the JPEG is complete and readable;
                // while the frame handler is still writing, the load throws, and the loop sleeps
                // and tries again.
                if (!string.IsNullOrWhiteSpace(this.imagePath) && File.Exists(this.imagePath))
                {
                    try
                    {
                        using (Image.FromFile(this.imagePath)) { }

                        result = true;

                        break;
                    }
                    catch { }
                }

                n = n + 1;

                System.Threading.Thread.Sleep((int)EvmetorBalanceFatory.CameraWaitInterval);
            }

            // When every poll fails, the picture box keeps its old image and the user gets no
            // message.
            if (result)
            {
                // The new image is set before the old one is disposed, so the picture box never
                // holds a disposed image.
                var oldImage = this.pbAI.Image;
                this.pbAI.Image = Image.FromFile(this.imagePath);
                if (oldImage != null) oldImage.Dispose();
            }
        }

        /// <summary>
        /// Crops the frame by the four margins and saves it as a timestamped JPEG, then clears
        /// isCapture so later frames are ignored.
        /// </summary>
        private void VideoSource_NewFrame(Object sender, NewFrameEventArgs eventArgs)
        {
            if (!isCapture)
            {
                return;
            }

            try
            {
                var left = Convert.ToInt32(this.nudLeft.Value);
                var up = Convert.ToInt32(this.nudUp.Value);

                var right = Convert.ToInt32(this.nudRight.Value);
                var down = Convert.ToInt32(this.nudDown.Value);

                // Width and height are what is left after taking off both margins: a 640 × 480
                // frame with left 20, right 30, up 10 and down 40 gives Rectangle(20, 10, 590,
                // 430).
                right = this.videoSource.VideoResolution.FrameSize.Width - left - right;
                down = this.videoSource.VideoResolution.FrameSize.Height - up - down;

                var rect = new Rectangle(left, up, right, down);

                using (var bitmap = eventArgs.Frame.Clone(rect, PixelFormat.Format24bppRgb))
                {
                    // The millisecond timestamp gives each capture its own file name, for example
                    // AIPic\20240101120000123.jpg.
                    this.imagePath = string.Format("{0}\\AIPic\\{1}.jpg", Application.StartupPath, DateTime.Now.ToString("yyyyMMddHHmmssfff"));

                    bitmap.Save(this.imagePath, ImageFormat.Jpeg);
                }
            }
            finally
            {
                // The flag is cleared in finally, so a failed crop or save still ends this capture
                // request and the waiting loop simply times out.
                this.isCapture = false;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            this.SaveConfig();

            MessageBox.Show("保存成功");
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cbCamera_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Items that are not ListItem instances are ignored and leave camera unchanged.
            var selectedItem = this.cbCamera.SelectedItem as ListItem;

            if (selectedItem == null)
            {
                return;
            }

            this.camera = this.cbCamera.SelectedItem.ToString();
        }

        private void cbCapability_SelectedIndexChanged(object sender, EventArgs e)
        {
            var selectedItem = this.cbCapability.SelectedItem as ListItem;

            if (selectedItem == null)
            {
                return;
            }

            this.capability = this.cbCapability.SelectedItem.ToString();
        }

        /// <summary>
        /// Writes the same sections and keys that InitControl reads back; versionCode and deviceId
        /// are written from the fields, not from any control.
        /// </summary>
        private void SaveConfig()
        {
            IniFileHelper.SetLocalSysParam("aibalance", "url1", this.tbUrl1.Text.Trim(), this.path);
            IniFileHelper.SetLocalSysParam("aibalance", "key1", this.tbKey1.Text.Trim(), this.path);
            IniFileHelper.SetLocalSysParam("aibalance", "cdkey", this.tbCDKey.Text.Trim(), this.path);
            IniFileHelper.SetLocalSysParam("aibalance", "url2", this.tbUrl2.Text.Trim(), this.path);
            IniFileHelper.SetLocalSysParam("aibalance", "key2", this.tbKey2.Text.Trim(), this.path);
            IniFileHelper.SetLocalSysParam("aibalance", "versionCode", this.versionCode, this.path);
            IniFileHelper.SetLocalSysParam("aibalance", "deviceId", this.deviceId, this.path);
            IniFileHelper.SetLocalSysParam("camera", "camera", this.camera, this.path);
            IniFileHelper.SetLocalSysParam("camera", "capability", this.capability, this.path);
            IniFileHelper.SetLocalSysParam("camera", "left", this.nudLeft.Value.ToString(), this.path);
            IniFileHelper.SetLocalSysParam("camera", "right", this.nudRight.Value.ToString(), this.path);
            IniFileHelper.SetLocalSysParam("camera", "up", this.nudUp.Value.ToString(), this.path);
            IniFileHelper.SetLocalSysParam("camera", "down", this.nudDown.Value.ToString(), this.path);
        }

        /// <summary>
        /// Checks the five text fields in order and stops at the first empty or whitespace-only
        /// one, showing the message that names it.
        /// </summary>
        private bool Check()
        {
            if (string.IsNullOrWhiteSpace(this.tbUrl1.Text.Trim()))
            {
                MessageBox.Show("激活,设置门店信息接口,地址不能为空!");

                return false;
            }

            if (string.IsNullOrWhiteSpace(this.tbKey1.Text.Trim()))
            {
                MessageBox.Show("激活,设置门店信息接口,Key不能为空!");

                return false;
            }

            if (string.IsNullOrWhiteSpace(this.tbCDKey.Text.Trim()))
            {
                MessageBox.Show("激活,设置门店信息接口,CD_Key不能为空!");

                return false;
            }

            if (string.IsNullOrWhiteSpace(this.tbUrl2.Text.Trim()))
            {
                MessageBox.Show("识别,标记,同步商品信息接口,地址不能为空!");

                return false;
            }

            if (string.IsNullOrWhiteSpace(this.tbKey2.Text.Trim()))
            {
                MessageBox.Show("识别,标记,同步商品信息接口,Key不能为空!");

                return false;
            }

            return true;
        }

        private void InitControl()
        {
            // Without an ini file, the controls keep their designer values and the fields keep the
            // constructor's defaults.
            if (!File.Exists(this.path))
            {
                return;
            }

            this.tbUrl1.Text = IniFileHelper.GetLocalSysParam("aibalance", "url1", "", this.path);
            this.tbKey1.Text = IniFileHelper.GetLocalSysParam("aibalance", "key1", "", this.path);
            this.tbCDKey.Text = IniFileHelper.GetLocalSysParam("aibalance", "cdkey", "", this.path);
            this.tbUrl2.Text = IniFileHelper.GetLocalSysParam("aibalance", "url2", "", this.path);
            this.tbKey2.Text = IniFileHelper.GetLocalSysParam("aibalance", "key2", "", this.path);
            this.versionCode = IniFileHelper.GetLocalSysParam("aibalance", "versionCode", "", this.path);
            this.deviceId = IniFileHelper.GetLocalSysParam("aibalance", "deviceId", "", this.path);

            var camera = IniFileHelper.GetLocalSysParam("camera", "camera", "", this.path);

            if (!string.IsNullOrWhiteSpace(camera))
            {
                // SetComboBoxValue leaves the current selection as it is when the saved name is
                // missing, so camera falls back to whatever is still selected, normally the first
                // device.
                this.SetComboBoxValue(this.cbCamera, camera);

                if (this.cbCamera.SelectedItem != null)
                {
                    this.camera = this.cbCamera.SelectedItem.ToString();
                }
            }

            var capability = IniFileHelper.GetLocalSysParam("camera", "capability", "", this.path);

            if (!string.IsNullOrWhiteSpace(capability))
            {
                this.SetComboBoxValue(this.cbCapability, capability);

                if (this.cbCapability.SelectedItem != null)
                {
                    this.capability = this.cbCapability.SelectedItem.ToString();
                }
            }

            // Each margin falls back to 0 when its key is absent or not a decimal; the values must
            // also lie in 0–200, the range the designer gives these controls, and NumericUpDown
            // throws when given a value outside it.
            var n = 0M;

            var str = IniFileHelper.GetLocalSysParam("camera", "left", "0", this.path);

            if (!decimal.TryParse(str, out n))
            {
                n = 0;
            }

            this.nudLeft.Value = n;

            str = IniFileHelper.GetLocalSysParam("camera", "right", "0", this.path);

            if (!decimal.TryParse(str, out n))
            {
                n = 0;
            }

            this.nudRight.Value = n;

            str = IniFileHelper.GetLocalSysParam("camera", "up", "0", this.path);

            if (!decimal.TryParse(str, out n))
            {
                n = 0;
            }

            this.nudUp.Value = n;

            str = IniFileHelper.GetLocalSysParam("camera", "down", "0", this.path);

            if (!decimal.TryParse(str, out n))
            {
                n = 0;
            }

            this.nudDown.Value = n;
        }

        private void InitCamera()
        {
            try
            {
                // If listing devices throws, the method returns with both lists empty and Open
                // still enabled; btnOpen_Click then finds no matching device.
                this.videoDevices = new FilterInfoCollection(FilterCategory.VideoInputDevice);
            }
            catch
            {
                return;
            }

            // With no video devices, the Open button is disabled and both lists stay empty.
            if (videoDevices == null || videoDevices.Count <= 0)
            {
                this.btnOpen.Enabled = false;

                return;
            }

            var listItem = new ListItem();
            var item = default(FilterInfo);

            this.cbCamera.Items.Clear();

            for (var i = 0; i < this.videoDevices.Count; i++)
            {
                item = this.videoDevices[i];

                listItem = new ListItem(i, item.Name);

                this.cbCamera.Items.Add(listItem);
            }

            // Setting SelectedIndex raises cbCamera_SelectedIndexChanged; camera is then set
            // directly as well.
            this.cbCamera.SelectedIndex = 0;
            this.camera = this.cbCamera.SelectedItem.ToString();

            // Only the first device's capabilities fill the resolution list, whatever camera is
            // selected later.
            this.videoSource = new VideoCaptureDevice(this.videoDevices[0].MonikerString);

            if (this.videoSource.VideoCapabilities.Length == 0)
            {
                this.btnOpen.Enabled = false;

                return;
            }

            var capability = default(VideoCapabilities);

            this.cbCapability.Items.Clear();

            for (var i = 0; i < this.videoSource.VideoCapabilities.Length; i++)
            {
                capability = this.videoSource.VideoCapabilities[i];

                listItem = new ListItem(i, string.Format("{0} * {1}", capability.FrameSize.Width, capability.FrameSize.Height));

                this.cbCapability.Items.Add(listItem);
            }

            this.cbCapability.SelectedIndex = 0;
            this.capability = this.cbCapability.SelectedItem.ToString();
        }

        /// <summary>
        /// Selects the first ListItem whose Name equals the given text exactly; null or blank
        /// input, a missing combo box or no match leaves the selection unchanged.
        /// </summary>
        private void SetComboBoxValue(ComboBox cb, string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                return;
            }

            if (cb == null || cb.Items == null)
            {
                return;
            }

            var listItem = default(ListItem);

            foreach (var item in cb.Items)
            {
                listItem = item as ListItem;

                if (listItem != null && listItem.Name.Equals(name))
                {
                    cb.SelectedItem = item;

                    break;
                }
            }
        }

        private void btnSyncItem_Click(object sender, EventArgs e)
        {
            if (!this.Check())
            {
                return;
            }

            // Builds the same payload as btnActive_Click and runs Init again, so syncing works
            // without pressing Activate first in this session.
            var payload = string.Format("{{\"url1\":\"{0}\",\"key1\":\"{1}\",\"cdkey\":\"{2}\",\"url2\":\"{3}\",\"key2\":\"{4}\",\"deviceId\":\"{5}\",\"versionCode\":\"{6}\"}}", this.tbUrl1.Text.Trim(), this.tbKey1.Text.Trim(), this.tbCDKey.Text.Trim(), this.tbUrl2.Text.Trim(), this.tbKey2.Text.Trim(), this.deviceId, this.versionCode);

            var result = this.aiBalance.Init(payload);

            if (!result.IsSuccess)
            {
                MessageBox.Show(string.Format("初始化失败:{0}!", result.Message));

                return;
            }

            // The goods list comes from EvmetorBalanceFatory, and the success message shows its
            // Count.
            var items = EvmetorBalanceFatory.GetSyncItem();

            result = this.aiBalance.SyncItem(items);

            if (!result.IsSuccess)
            {
                MessageBox.Show(string.Format("商品信息同步失败:{0}!", result.Message));

                return;
            }

            MessageBox.Show(string.Format("操作成功，共同步{0}条商品信息!", items.Count));
        }

        /// <summary>
        /// Disposes the designer's component container when disposing is true, then lets the base
        /// Form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the two tabs, one for interface fields and activation or sync and one for camera
        /// selection, preview and the four crop margins, sets each margin to steps of 10 up to 200,
        /// and wires every click, selection, load and close handler used above.
        /// </summary>
        private void InitializeComponent()
        {
            this.tcAIBalance = new TabControl();
            this.tpInterface = new TabPage();
            this.btnActive = new Button();
            this.gbInterface2 = new GroupBox();
            this.lblKey2 = new Label();
            this.lblUrl2 = new Label();
            this.tbKey2 = new TextBox();
            this.tbUrl2 = new TextBox();
            this.gbInterface1 = new GroupBox();
            this.lblCDKey = new Label();
            this.lblKey1 = new Label();
            this.lblUrl1 = new Label();
            this.tbCDKey = new TextBox();
            this.tbKey1 = new TextBox();
            this.tbUrl1 = new TextBox();
            this.tpCamera = new TabPage();
            this.pbAI = new PictureBox();
            this.cbCapability = new ComboBox();
            this.cbCamera = new ComboBox();
            this.btnCapture = new Button();
            this.btnClose = new Button();
            this.btnOpen = new Button();
            this.gbPic = new GroupBox();
            this.nudDown = new NumericUpDown();
            this.nudUp = new NumericUpDown();
            this.nudRight = new NumericUpDown();
            this.label4 = new Label();
            this.lblUp = new Label();
            this.lblRight = new Label();
            this.nudLeft = new NumericUpDown();
            this.lblLeft = new Label();
            this.lbCapability = new Label();
            this.lblCamera = new Label();
            this.btnExit = new Button();
            this.btnSave = new Button();
            this.btnSyncItem = new Button();
            this.tcAIBalance.SuspendLayout();
            this.tpInterface.SuspendLayout();
            this.gbInterface2.SuspendLayout();
            this.gbInterface1.SuspendLayout();
            this.tpCamera.SuspendLayout();
            ((ISupportInitialize)(this.pbAI)).BeginInit();
            this.gbPic.SuspendLayout();
            ((ISupportInitialize)(this.nudDown)).BeginInit();
            ((ISupportInitialize)(this.nudUp)).BeginInit();
            ((ISupportInitialize)(this.nudRight)).BeginInit();
            ((ISupportInitialize)(this.nudLeft)).BeginInit();
            this.SuspendLayout();
            // 
            // tcAIBalance
            // 
            this.tcAIBalance.Controls.Add(this.tpInterface);
            this.tcAIBalance.Controls.Add(this.tpCamera);
            this.tcAIBalance.Font = new Font("宋体", 9F);
            this.tcAIBalance.ItemSize = new Size(60, 18);
            this.tcAIBalance.Location = new Point(12, 12);
            this.tcAIBalance.Margin = new Padding(0);
            this.tcAIBalance.Multiline = true;
            this.tcAIBalance.Name = "tcAIBalance";
            this.tcAIBalance.Padding = new Point(0, 0);
            this.tcAIBalance.SelectedIndex = 0;
            this.tcAIBalance.Size = new Size(548, 442);
            this.tcAIBalance.TabIndex = 4;
            // 
            // tpInterface
            // 
            this.tpInterface.Controls.Add(this.btnSyncItem);
            this.tpInterface.Controls.Add(this.btnActive);
            this.tpInterface.Controls.Add(this.gbInterface2);
            this.tpInterface.Controls.Add(this.gbInterface1);
            this.tpInterface.Location = new Point(4, 22);
            this.tpInterface.Name = "tpInterface";
            this.tpInterface.Padding = new Padding(3);
            this.tpInterface.Size = new Size(540, 416);
            this.tpInterface.TabIndex = 0;
            this.tpInterface.Text = "接口";
            this.tpInterface.UseVisualStyleBackColor = true;
            // 
            // btnActive
            // 
            this.btnActive.Location = new Point(334, 306);
            this.btnActive.Name = "btnActive";
            this.btnActive.Size = new Size(90, 30);
            this.btnActive.TabIndex = 6;
            this.btnActive.Text = "激活";
            this.btnActive.UseVisualStyleBackColor = true;
            this.btnActive.Click += new EventHandler(this.btnActive_Click);
            // 
            // gbInterface2
            // 
            this.gbInterface2.Controls.Add(this.lblKey2);
            this.gbInterface2.Controls.Add(this.lblUrl2);
            this.gbInterface2.Controls.Add(this.tbKey2);
            this.gbInterface2.Controls.Add(this.tbUrl2);
            this.gbInterface2.Location = new Point(10, 180);
            this.gbInterface2.Margin = new Padding(0);
            this.gbInterface2.Name = "gbInterface2";
            this.gbInterface2.Padding = new Padding(0);
            this.gbInterface2.Size = new Size(518, 106);
            this.gbInterface2.TabIndex = 4;
            this.gbInterface2.TabStop = false;
            this.gbInterface2.Text = "识别,标记,同步商品信息接口";
            // 
            // lblKey2
            // 
            this.lblKey2.AutoSize = true;
            this.lblKey2.Location = new Point(37, 68);
            this.lblKey2.Name = "lblKey2";
            this.lblKey2.Size = new Size(53, 12);
            this.lblKey2.TabIndex = 0;
            this.lblKey2.Text = "接口Key:";
            // 
            // lblUrl2
            // 
            this.lblUrl2.AutoSize = true;
            this.lblUrl2.Location = new Point(29, 36);
            this.lblUrl2.Name = "lblUrl2";
            this.lblUrl2.Size = new Size(59, 12);
            this.lblUrl2.TabIndex = 0;
            this.lblUrl2.Text = "接口地址:";
            // 
            // tbKey2
            // 
            this.tbKey2.Location = new Point(116, 66);
            this.tbKey2.Name = "tbKey2";
            this.tbKey2.Size = new Size(379, 21);
            this.tbKey2.TabIndex = 1;
            this.tbKey2.Text = "YOUR_API_KEY_2";
            // 
            // tbUrl2
            // 
            this.tbUrl2.Location = new Point(116, 34);
            this.tbUrl2.Name = "tbUrl2";
            this.tbUrl2.Size = new Size(379, 21);
            this.tbUrl2.TabIndex = 1;
            // 
            // gbInterface1
            // 
            this.gbInterface1.Controls.Add(this.lblCDKey);
            this.gbInterface1.Controls.Add(this.lblKey1);
            this.gbInterface1.Controls.Add(this.lblUrl1);
            this.gbInterface1.Controls.Add(this.tbCDKey);
            this.gbInterface1.Controls.Add(this.tbKey1);
            this.gbInterface1.Controls.Add(this.tbUrl1);
            this.gbInterface1.Location = new Point(10, 20);
            this.gbInterface1.Margin = new Padding(0);
            this.gbInterface1.Name = "gbInterface1";
            this.gbInterface1.Padding = new Padding(0);
            this.gbInterface1.Size = new Size(518, 140);
            this.gbInterface1.TabIndex = 5;
            this.gbInterface1.TabStop = false;
            this.gbInterface1.Text = "激活,设置门店信息接口";
            // 
            // lblCDKey
            // 
            this.lblCDKey.AutoSize = true;
            this.lblCDKey.Location = new Point(45, 99);
            this.lblCDKey.Name = "lblCDKey";
            this.lblCDKey.Size = new Size(47, 12);
            this.lblCDKey.TabIndex = 0;
            this.lblCDKey.Text = "激活码:";
            // 
            // lblKey1
            // 
            this.lblKey1.AutoSize = true;
            this.lblKey1.Location = new Point(37, 68);
            this.lblKey1.Name = "lblKey1";
            this.lblKey1.Size = new Size(53, 12);
            this.lblKey1.TabIndex = 0;
            this.lblKey1.Text = "接口Key:";
            // 
            // lblUrl1
            // 
            this.lblUrl1.AutoSize = true;
            this.lblUrl1.Location = new Point(29, 36);
            this.lblUrl1.Name = "lblUrl1";
            this.lblUrl1.Size = new Size(59, 12);
            this.lblUrl1.TabIndex = 0;
            this.lblUrl1.Text = "接口地址:";
            // 
            // tbCDKey
            // 
            this.tbCDKey.Location = new Point(116, 98);
            this.tbCDKey.Name = "tbCDKey";
            this.tbCDKey.Size = new Size(379, 21);
            this.tbCDKey.TabIndex = 1;
            // 
            // tbKey1
            // 
            this.tbKey1.Location = new Point(116, 66);
            this.tbKey1.Name = "tbKey1";
            this.tbKey1.Size = new Size(379, 21);
            this.tbKey1.TabIndex = 1;
            this.tbKey1.Text = "YOUR_API_KEY_1";
            // 
            // tbUrl1
            // 
            this.tbUrl1.Location = new Point(116, 34);
            this.tbUrl1.Name = "tbUrl1";
            this.tbUrl1.Size = new Size(379, 21);
            this.tbUrl1.TabIndex = 1;
            // 
            // tpCamera
            // 
            this.tpCamera.Controls.Add(this.pbAI);
            this.tpCamera.Controls.Add(this.cbCapability);
            this.tpCamera.Controls.Add(this.cbCamera);
            this.tpCamera.Controls.Add(this.btnCapture);
            this.tpCamera.Controls.Add(this.btnClose);
            this.tpCamera.Controls.Add(this.btnOpen);
            this.tpCamera.Controls.Add(this.gbPic);
            this.tpCamera.Controls.Add(this.lbCapability);
            this.tpCamera.Controls.Add(this.lblCamera);
            this.tpCamera.Location = new Point(4, 22);
            this.tpCamera.Margin = new Padding(0);
            this.tpCamera.Name = "tpCamera";
            this.tpCamera.Size = new Size(540, 416);
            this.tpCamera.TabIndex = 1;
            this.tpCamera.Text = "摄像头";
            this.tpCamera.UseVisualStyleBackColor = true;
            // 
            // pbAI
            // 
            this.pbAI.BorderStyle = BorderStyle.FixedSingle;
            this.pbAI.Location = new Point(10, 42);
            this.pbAI.Margin = new Padding(0);
            this.pbAI.Name = "pbAI";
            this.pbAI.Size = new Size(520, 249);
            this.pbAI.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pbAI.TabIndex = 14;
            this.pbAI.TabStop = false;
            // 
            // cbCapability
            // 
            this.cbCapability.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbCapability.FormattingEnabled = true;
            this.cbCapability.Location = new Point(343, 10);
            this.cbCapability.Margin = new Padding(0);
            this.cbCapability.Name = "cbCapability";
            this.cbCapability.Size = new Size(187, 20);
            this.cbCapability.TabIndex = 13;
            this.cbCapability.SelectedIndexChanged += new EventHandler(this.cbCapability_SelectedIndexChanged);
            // 
            // cbCamera
            // 
            this.cbCamera.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbCamera.FormattingEnabled = true;
            this.cbCamera.Location = new Point(55, 10);
            this.cbCamera.Margin = new Padding(0);
            this.cbCamera.Name = "cbCamera";
            this.cbCamera.Size = new Size(187, 20);
            this.cbCamera.TabIndex = 9;
            this.cbCamera.SelectedIndexChanged += new EventHandler(this.cbCamera_SelectedIndexChanged);
            // 
            // btnCapture
            // 
            this.btnCapture.Enabled = false;
            this.btnCapture.Location = new Point(224, 374);
            this.btnCapture.Name = "btnCapture";
            this.btnCapture.Size = new Size(90, 30);
            this.btnCapture.TabIndex = 10;
            this.btnCapture.Text = "拍照";
            this.btnCapture.UseVisualStyleBackColor = true;
            this.btnCapture.Click += new EventHandler(this.btnCapture_Click);
            // 
            // btnClose
            // 
            this.btnClose.Enabled = false;
            this.btnClose.Location = new Point(114, 374);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(90, 30);
            this.btnClose.TabIndex = 11;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new Point(10, 372);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new Size(90, 30);
            this.btnOpen.TabIndex = 12;
            this.btnOpen.Text = "打开";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new EventHandler(this.btnOpen_Click);
            // 
            // gbPic
            // 
            this.gbPic.Controls.Add(this.nudDown);
            this.gbPic.Controls.Add(this.nudUp);
            this.gbPic.Controls.Add(this.nudRight);
            this.gbPic.Controls.Add(this.label4);
            this.gbPic.Controls.Add(this.lblUp);
            this.gbPic.Controls.Add(this.lblRight);
            this.gbPic.Controls.Add(this.nudLeft);
            this.gbPic.Controls.Add(this.lblLeft);
            this.gbPic.Location = new Point(10, 302);
            this.gbPic.Margin = new Padding(0);
            this.gbPic.Name = "gbPic";
            this.gbPic.Padding = new Padding(0);
            this.gbPic.Size = new Size(520, 67);
            this.gbPic.TabIndex = 5;
            this.gbPic.TabStop = false;
            this.gbPic.Text = "截图设置";
            // 
            // nudDown
            // 
            this.nudDown.BorderStyle = BorderStyle.FixedSingle;
            this.nudDown.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.nudDown.Location = new Point(457, 27);
            this.nudDown.Margin = new Padding(0);
            this.nudDown.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
            this.nudDown.Name = "nudDown";
            this.nudDown.Size = new Size(52, 21);
            this.nudDown.TabIndex = 2;
            this.nudDown.TextAlign = HorizontalAlignment.Center;
            // 
            // nudUp
            // 
            this.nudUp.BorderStyle = BorderStyle.FixedSingle;
            this.nudUp.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.nudUp.Location = new Point(324, 27);
            this.nudUp.Margin = new Padding(0);
            this.nudUp.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
            this.nudUp.Name = "nudUp";
            this.nudUp.Size = new Size(52, 21);
            this.nudUp.TabIndex = 2;
            this.nudUp.TextAlign = HorizontalAlignment.Center;
            // 
            // nudRight
            // 
            this.nudRight.BorderStyle = BorderStyle.FixedSingle;
            this.nudRight.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.nudRight.Location = new Point(192, 27);
            this.nudRight.Margin = new Padding(0);
            this.nudRight.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
            this.nudRight.Name = "nudRight";
            this.nudRight.Size = new Size(52, 21);
            this.nudRight.TabIndex = 2;
            this.nudRight.TextAlign = HorizontalAlignment.Center;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(410, 31);
            this.label4.Margin = new Padding(0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(47, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "下边距:";
            this.label4.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblUp
            // 
            this.lblUp.AutoSize = true;
            this.lblUp.Location = new Point(278, 31);
            this.lblUp.Margin = new Padding(0);
            this.lblUp.Name = "lblUp";
            this.lblUp.Size = new Size(47, 12);
            this.lblUp.TabIndex = 0;
            this.lblUp.Text = "上边距:";
            this.lblUp.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblRight
            // 
            this.lblRight.AutoSize = true;
            this.lblRight.Location = new Point(145, 31);
            this.lblRight.Margin = new Padding(0);
            this.lblRight.Name = "lblRight";
            this.lblRight.Size = new Size(47, 12);
            this.lblRight.TabIndex = 0;
            this.lblRight.Text = "右边距:";
            this.lblRight.TextAlign = ContentAlignment.MiddleRight;
            // 
            // nudLeft
            // 
            this.nudLeft.BorderStyle = BorderStyle.FixedSingle;
            this.nudLeft.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.nudLeft.Location = new Point(59, 27);
            this.nudLeft.Margin = new Padding(0);
            this.nudLeft.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
            this.nudLeft.Name = "nudLeft";
            this.nudLeft.Size = new Size(52, 21);
            this.nudLeft.TabIndex = 2;
            this.nudLeft.TextAlign = HorizontalAlignment.Center;
            // 
            // lblLeft
            // 
            this.lblLeft.AutoSize = true;
            this.lblLeft.Location = new Point(12, 31);
            this.lblLeft.Margin = new Padding(0);
            this.lblLeft.Name = "lblLeft";
            this.lblLeft.Size = new Size(47, 12);
            this.lblLeft.TabIndex = 0;
            this.lblLeft.Text = "左边距:";
            this.lblLeft.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lbCapability
            // 
            this.lbCapability.AutoSize = true;
            this.lbCapability.Location = new Point(296, 13);
            this.lbCapability.Margin = new Padding(0);
            this.lbCapability.Name = "lbCapability";
            this.lbCapability.Size = new Size(47, 12);
            this.lbCapability.TabIndex = 0;
            this.lbCapability.Text = "分辨率:";
            this.lbCapability.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblCamera
            // 
            this.lblCamera.AutoSize = true;
            this.lblCamera.Location = new Point(8, 13);
            this.lblCamera.Margin = new Padding(0);
            this.lblCamera.Name = "lblCamera";
            this.lblCamera.Size = new Size(47, 12);
            this.lblCamera.TabIndex = 0;
            this.lblCamera.Text = "摄像头:";
            this.lblCamera.TextAlign = ContentAlignment.MiddleRight;
            // 
            // btnExit
            // 
            this.btnExit.Font = new Font("宋体", 9F);
            this.btnExit.Location = new Point(460, 459);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new Size(90, 30);
            this.btnExit.TabIndex = 8;
            this.btnExit.Text = "退出";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            // 
            // btnSave
            // 
            this.btnSave.Font = new Font("宋体", 9F);
            this.btnSave.Location = new Point(350, 459);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(90, 30);
            this.btnSave.TabIndex = 8;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnSyncItem
            // 
            this.btnSyncItem.Location = new Point(444, 306);
            this.btnSyncItem.Name = "btnSyncItem";
            this.btnSyncItem.Size = new Size(90, 30);
            this.btnSyncItem.TabIndex = 6;
            this.btnSyncItem.Text = "同步商品";
            this.btnSyncItem.UseVisualStyleBackColor = true;
            this.btnSyncItem.Click += new EventHandler(this.btnSyncItem_Click);
            // 
            // YoyoAISet
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(572, 500);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.tcAIBalance);
            this.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "YoyoAISet";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "AI称设置";
            this.FormClosed += new FormClosedEventHandler(this.FrmSetting_FormClosed);
            this.Load += new EventHandler(this.FrmSetting_Load);
            this.tcAIBalance.ResumeLayout(false);
            this.tpInterface.ResumeLayout(false);
            this.gbInterface2.ResumeLayout(false);
            this.gbInterface2.PerformLayout();
            this.gbInterface1.ResumeLayout(false);
            this.gbInterface1.PerformLayout();
            this.tpCamera.ResumeLayout(false);
            this.tpCamera.PerformLayout();
            ((ISupportInitialize)(this.pbAI)).EndInit();
            this.gbPic.ResumeLayout(false);
            this.gbPic.PerformLayout();
            ((ISupportInitialize)(this.nudDown)).EndInit();
            ((ISupportInitialize)(this.nudUp)).EndInit();
            ((ISupportInitialize)(this.nudRight)).EndInit();
            ((ISupportInitialize)(this.nudLeft)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
