/*
 * Takes single cropped JPEG snapshots from a DirectShow camera through AForge. Init picks the
 * device and resolution named in an INI file and works out a crop rectangle, Start hooks the frame
 * handler and starts streaming, Capture raises a flag and polls until the handler has written a
 * file, and Close stops the stream. Capture and the frame handler share isCapture and imagePath
 * across threads: the handler saves only the first frame after the flag goes up, then clears it.
 * Start needs a device from Init, and Capture needs a running device.
 */
namespace EVMETOR.Balance.Utils
{
    using AForge.Video.DirectShow;
    using AForge.Video;
    using EVMETOR.Balance;
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Windows.Forms;
    using System.Threading;

    /// <summary>
    /// 摄像头
    /// </summary>
    public class Camera
    {
        private AForge.Video.DirectShow.VideoCaptureDevice videoSource;
        /// <summary>
        /// Snapshots go into an AIPic folder under the startup path, and Capture creates it if it
        /// is absent.
        /// </summary>
        private string dirPath = Path.Combine(Application.StartupPath, "AIPic");
        /// <summary>
        /// Written by the frame handler and read by Capture's polling loop. Empty means no frame
        /// has been saved for the current request.
        /// </summary>
        private string imagePath = string.Empty;
        /// <summary>
        /// Raised by Capture and cleared by the frame handler after one save attempt, or by Close.
        /// At most one frame is saved per request.
        /// </summary>
        private bool isCapture;
        /// <summary>
        /// After Init, left and up hold the crop's top-left corner, while right and down hold its
        /// width and height rather than margins.
        /// </summary>
        private int up;
        private int down;
        private int left;
        private int right;

        public bool IsRunning
        {
            get
            {
                if (this.videoSource != null)
                {
                    return this.videoSource.IsRunning;
                }
                return false;
            }
        }

        /// <summary>
        /// Reads section "camera" of the INI file at iniPath. Key "camera" names the device,
        /// "capability" names a resolution written as "W * H", and left/right/up/down give margins
        /// in pixels. On success Data holds the device name. Any exception, including an empty
        /// capability list hitting the [0] index, becomes a failed result carrying its message.
        /// </summary>
        public AIBalacnceResult<string> Init(string iniPath)
        {
            AIBalacnceResult<string> result = new AIBalacnceResult<string>();
            try
            {
                var moniker = new FilterInfoCollection(FilterCategory.VideoInputDevice);
                // Fails at once when no video input device exists, before the INI file is read.
                if (moniker == null || moniker.Count <= 0)
                {
                    result.IsSuccess = false;
                    result.Message = "摄像头不可用,请检查!";
                    return result;
                }
                var videoName = IniFileHelper.GetLocalSysParam("camera", "camera", "", iniPath);
                if (string.IsNullOrWhiteSpace(videoName))
                {
                    result.IsSuccess = false;
                    result.Message = "摄像头信息未配置,请检查!";
                    return result;
                }
                var pmk = string.Empty;
                foreach (FilterInfo info in moniker)
                {
                    // String.Equals is ordinal and case-sensitive, so the configured name must
                    // match exactly; the first match wins.
                    if (info.Name.Equals(videoName))
                    {
                        pmk = info.MonikerString;
                        result.Data = info.Name;
                        break;
                    }
                }
                if (string.IsNullOrWhiteSpace(pmk))
                {
                    result.IsSuccess = false;
                    result.Message = $"摄像头{videoName}不存在,请检查!";
                    return result;
                }
                this.videoSource = new VideoCaptureDevice(pmk);
                // videoName is reused here to hold the configured resolution text.
                videoName = IniFileHelper.GetLocalSysParam("camera", "capability", "", iniPath);
                foreach (VideoCapabilities capability in this.videoSource.VideoCapabilities)
                {
                    // The built text must equal the INI value exactly, spaces around the asterisk
                    // included, for example "1280 * 720".
                    pmk = string.Format("{0} * {1}", capability.FrameSize.Width, capability.FrameSize.Height);
                    if (pmk.Equals(videoName))
                    {
                        this.videoSource.VideoResolution = capability;
                        break;
                    }
                }
                // No capability matched the configured text, so the first one the device reports
                // is used. The crop covers the whole frame and the configured margins are not
                // read.
                if (this.videoSource.VideoResolution == null)
                {
                    this.videoSource.VideoResolution = this.videoSource.VideoCapabilities[0];
                    this.left = 0;
                    this.right = this.videoSource.VideoResolution.FrameSize.Width;
                    this.up = 0;
                    this.down = this.videoSource.VideoResolution.FrameSize.Height;
                    result.IsSuccess = true;
                    return result;
                }

                // A margin that does not parse falls back to 0.
                videoName = IniFileHelper.GetLocalSysParam("camera", "left", "0", iniPath);
                if (!int.TryParse(videoName, out this.left))
                {
                    this.left = 0;
                }
                videoName = IniFileHelper.GetLocalSysParam("camera", "right", "0", iniPath);
                if (!int.TryParse(videoName, out this.right))
                {
                    this.right = 0;
                }
                // Turns the right margin into a crop width. For a 1280-wide frame with left 100
                // and right 80, right becomes 1280 - 100 - 80 = 1100.
                this.right = videoSource.VideoResolution.FrameSize.Width - this.left - this.right;
                // A width of zero or less means the margins cover the whole frame, so Init fails.
                if (right <= 0)
                {
                    result.IsSuccess = false;
                    result.Message = "左右边距之和大于分辨率宽度,请检查配置";
                    return result;
                }
                videoName = IniFileHelper.GetLocalSysParam("camera", "up", "0", iniPath);
                if (!int.TryParse(videoName, out this.up))
                {
                    this.up = 0;
                }
                videoName = IniFileHelper.GetLocalSysParam("camera", "down", "0", iniPath);
                if (!int.TryParse(videoName, out this.down))
                {
                    this.down = 0;
                }
                // Same conversion for height: a 720-high frame with up 20 and down 40 gives down =
                // 660.
                this.down = videoSource.VideoResolution.FrameSize.Height - this.up - this.down;
                if (down <= 0)
                {
                    result.IsSuccess = false;
                    result.Message = "上下边距之和大于高度,请检查配置";
                    return result;
                }
                result.IsSuccess = true;
            }
            catch (Exception ex)
            {
                result.IsSuccess = false;
                result.Message = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Subscribes the frame handler before starting so no early frame is missed. Each call adds
        /// another subscription, so calling Start twice makes the handler run twice per frame.
        /// </summary>
        public AIBalacnceResult<string> Start()
        {
            var result = new AIBalacnceResult<string>();
            try
            {
                if (this.videoSource != null)
                {
                    this.videoSource.NewFrame += new NewFrameEventHandler(this.VideoSource_NewFrame);
                    this.videoSource.Start();
                    result.IsSuccess = true;
                    result.Data = "";
                }
                else
                {
                    result.IsSuccess = false;
                    result.Message = "摄像头未初始化!";
                }
            }
            catch (Exception ex)
            {
                result.IsSuccess = false;
                result.Message = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Clears the capture flag first so no frame is saved during shutdown, then blocks until
        /// the device thread stops. With no device it still reports success.
        /// </summary>
        public AIBalacnceResult<string> Close()
        {
            var result = new AIBalacnceResult<string>();
            try
            {
                if (this.videoSource != null)
                {
                    isCapture = false;
                    this.videoSource.SignalToStop();
                    this.videoSource.WaitForStop();
                }
                result.IsSuccess = true;
            }
            catch (Exception ex)
            {
                result.IsSuccess = false;
                result.Message = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Blocks the caller while the frame handler saves one frame. It polls every
        /// CameraWaitInterval milliseconds for up to CameraWaitMax in total, and on success Data is
        /// the path of the saved JPEG.
        /// </summary>
        public AIBalacnceResult<string> Capture()
        {
            var result = new AIBalacnceResult<string>();
            try
            {
                if (this.videoSource == null)
                {
                    result.IsSuccess = false;
                    result.Message = "摄像头未初始化!";
                    return result;
                }
                // The folder is created before the running check, so it exists even when Capture
                // fails there.
                if (!Directory.Exists(dirPath))
                {
                    Directory.CreateDirectory(dirPath);
                }
                if (!this.videoSource.IsRunning)
                {
                    result.IsSuccess = false;
                    result.Message = "摄像头未启动!";
                    return result;
                }

                // imagePath is reset before the flag is raised, so a path left by an earlier
                // capture is not taken as this one.
                imagePath = string.Empty;
                this.isCapture = true;
                var hasImage = false;
                var count = 0;
                // Poll count: a maximum of 5000 with an interval of 200 gives at most 25 polls.
                // Math.Ceiling turns a fractional quotient into one extra poll.
                var max = (int)Math.Ceiling(EvmetorBalanceFatory.CameraWaitMax / EvmetorBalanceFatory.CameraWaitInterval);
                while (count < max)
                {
                    // Opening the file as an Image is the readiness test. An exception means it is
                    // not readable yet; it is swallowed and the next poll retries.
                    if (!string.IsNullOrWhiteSpace(imagePath) && File.Exists(imagePath))
                    {
                        try
                        {
                            // The image is disposed at once so the caller does not receive a
                            // locked file.
                            using (var img = System.Drawing.Image.FromFile(imagePath))
                            {
                                hasImage = true;
                            }
                            break;
                        }
                        catch
                        {

                        }
                    }
                    count++;
                    System.Threading.Thread.Sleep((int)EvmetorBalanceFatory.CameraWaitInterval);
                }
                if (hasImage)
                {
                    result.IsSuccess = true;
                    result.Data = imagePath;
                }
                else
                {
                    result.IsSuccess = false;
                    result.Message = "超过5秒未拍到照片,请检查!";
                }
            }
            catch (Exception ex)
            {
                result.IsSuccess = false;
                result.Message = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Runs on the device's background thread for every frame and returns at once unless a
        /// capture is pending. It crops with left/up as the origin and right/down as the size,
        /// converts to 24-bit RGB, and saves a JPEG.
        /// </summary>
        private void VideoSource_NewFrame(object sender, NewFrameEventArgs eventArgs)
        {
            if (!this.isCapture)
            {
                return;
            }
            try
            {
                using (Bitmap bitmap = eventArgs.Frame.Clone(new Rectangle(this.left, this.up, this.right, this.down), PixelFormat.Format24bppRgb))
                {
                    // The file name is the current time to the millisecond. imagePath is set
                    // before Save finishes, so Capture can see the path before the file is
                    // complete, which is why Capture test-opens it.
                    imagePath = string.Format(@"{0}\{1}.jpg", this.dirPath, DateTime.Now.ToString("yyyyMMddHHmmssfff"));
                    bitmap.Save(imagePath, ImageFormat.Jpeg);
                }
            }
            finally
            {
                // Cleared in finally so a failed crop or save still ends the request. Capture then
                // times out, because imagePath stays empty.
                this.isCapture = false;
            }
        }
    }
}
