/*
 * Shows a borderless payment chooser in which only the picture tiles for payment methods switched
 * on in the local auto-order setting are visible, then resizes the form and rebuilds the one-row
 * table so those tiles share it evenly. Load reads the setting into _autoSetting, passes the
 * face-device name to FaceContextServices and lays out the tiles. Each tile's click handler checks
 * the flags or the AllPayMode list the caller supplied, stores a code in _SelectPayMode and sets
 * DialogResult, which closes the form when it is shown modally. Callers set AllPayMode,
 * Alipay_Dis_Mode and the flags before showing the form, and read _SelectPayMode and
 * Alipay_Dis_Mode after a Yes result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.Client.Common;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.AutoOrder.FaceRecognitionServices;

namespace EVMETOR.AutoOrder.Forms
{
    public partial class FrmPaySelect : EVMETOR.Win.FrmBase
    {
        public FrmPaySelect()
        {
            InitializeComponent();
            // Layout runs in Load so it uses the current local setting, and the form is resized
            // before it first appears.
            this.Load += new EventHandler(FrmPaySelect_Load);
        }

        void FrmPaySelect_Load(object sender, EventArgs e)
        {
            // The field's initial new AutoSetting() is there so LocalSettingName can be read here.
            // If the stored setting is missing or is not an AutoSetting, the cast gives null and
            // every tile stays hidden, as the designer left it.
            _autoSetting = ClientConfig.Current.GetLocalSetting(_autoSetting.LocalSettingName) as EVMETOR.Client.Common.SetModels.AutoSetting;
            if (_autoSetting != null)
            {
                // Tiles are collected in a fixed order: picZFB, picWX, picVipCard, picICCard, then
                // the face tiles. That order becomes their left-to-right column order.
                List<PictureBox> openPays = new List<PictureBox>();
                if (_autoSetting.IsOpenZfbPay)
                {
                    picZFB.Visible = true;
                    openPays.Add(picZFB);
                }
                if (_autoSetting.IsOpenWxPay)
                {
                    picWX.Visible = true;
                    openPays.Add(picWX);
                }
                if (_autoSetting.IsOpenVipPay)
                {
                    picVipCard.Visible = true;
                    openPays.Add(picVipCard);
                }
                if (_autoSetting.IsOpenCardPay)
                {
                    picICCard.Visible = true;
                    openPays.Add(picICCard);
                }

                string winFaceDevice = _autoSetting.WinFaceDeviceName;
                // Face tiles are offered only when PayType is 0 and the device name is neither
                // blank nor "无". Any other name still goes to FaceContextServices but adds no
                // tile.
                if (_autoSetting.PayType == 0 && !string.IsNullOrWhiteSpace(winFaceDevice) && !winFaceDevice.Equals("无"))
                {
                    FaceContextServices.Current.WinDeviceType = winFaceDevice;
                    if (winFaceDevice == "微信")
                    {
                        picWX_Face.Visible = true;
                        openPays.Add(picWX_Face);
                    }
                    else if (winFaceDevice == "支付宝")
                    {
                        picZFB_Face.Visible = true;
                        openPays.Add(picZFB_Face);
                    }
                    else if (winFaceDevice == "微信+支付宝")
                    {
                        picZFB_Face.Visible = true;
                        picWX_Face.Visible = true;
                        openPays.Add(picZFB_Face);
                        openPays.Add(picWX_Face);
                    }
                }
                else
                {
                    // The shared face context is set to "无", so it holds no device whenever face
                    // tiles are not offered.
                    FaceContextServices.Current.WinDeviceType = "无";
                }

                // With no tiles the user is warned. The switch below then falls to default, which
                // leaves the table with no column styles.
                if (openPays == null || openPays.Count <= 0)
                {
                    EVMETOR.Win.MsgBox.Information("请先设置支付方式！", "提示");
                }

                //先清除列
                tlpPay.ColumnStyles.Clear();
                // Each case sets the form width and the table's left edge for the tile count, then
                // adds one equal-percent column per tile and places the tiles in list order. For
                // example, 4 tiles give a 700-wide form, the table at x 40 and four 25% columns.
                // Six is the largest count the list can reach: four method tiles plus two face
                // tiles.
                switch (openPays.Count)
                {
                    case 6:
                        {
                            this.Size = new Size(850, this.Size.Height);
                            this.tlpPay.Location = new Point(30, 105);
                        }
                        {
                            this.tlpPay.ColumnCount = 6;
                            for (int i = 0; i < 6; i++)
                            {
                                // 100F / 6 gives about 16.67 percent per column.
                                tlpPay.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F / 6));
                                tlpPay.Controls.Add(openPays[i], i, 0);
                            }
                        }
                        break;
                    case 5:
                        {
                            this.Size = new Size(750, this.Size.Height);
                            this.tlpPay.Location = new Point(30, 105);
                        }
                        {
                            this.tlpPay.ColumnCount = 5;
                            tlpPay.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
                            tlpPay.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
                            tlpPay.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
                            tlpPay.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
                            tlpPay.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
                            tlpPay.Controls.Add(openPays[0], 0, 0);
                            tlpPay.Controls.Add(openPays[1], 1, 0);
                            tlpPay.Controls.Add(openPays[2], 2, 0);
                            tlpPay.Controls.Add(openPays[3], 3, 0);
                            tlpPay.Controls.Add(openPays[4], 4, 0);
                        }
                        break;
                    case 4:
                        {
                            this.Size = new Size(700, this.Size.Height);
                            this.tlpPay.Location = new Point(40, 105);
                        }
                        {
                            this.tlpPay.ColumnCount = 4;
                            tlpPay.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
                            tlpPay.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
                            tlpPay.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
                            tlpPay.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
                            tlpPay.Controls.Add(openPays[0], 0, 0);
                            tlpPay.Controls.Add(openPays[1], 1, 0);
                            tlpPay.Controls.Add(openPays[2], 2, 0);
                            tlpPay.Controls.Add(openPays[3], 3, 0);
                        }
                        break;
                    case 3:
                        {
                            this.Size = new Size(600, this.Size.Height);
                            this.tlpPay.Location = new Point(55, 105);
                        }
                        {
                            this.tlpPay.ColumnCount = 3;
                            tlpPay.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33F));
                            tlpPay.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33F));
                            tlpPay.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33F));
                            tlpPay.Controls.Add(openPays[0], 0, 0);
                            tlpPay.Controls.Add(openPays[1], 1, 0);
                            tlpPay.Controls.Add(openPays[2], 2, 0);
                        }
                        break;
                    case 2:
                        {
                            this.Size = new Size(500, this.Size.Height);
                            this.tlpPay.Location = new Point(80, 105);
                        }
                        {
                            this.tlpPay.ColumnCount = 2;
                            tlpPay.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
                            tlpPay.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
                            tlpPay.Controls.Add(openPays[0], 0, 0);
                            tlpPay.Controls.Add(openPays[1], 1, 0);
                        }
                        break;
                    case 1:
                        {
                            this.Size = new Size(430, this.Size.Height);
                            this.tlpPay.Location = new Point(150, 105);
                        }
                        {
                            this.tlpPay.ColumnCount = 1;
                            tlpPay.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
                            tlpPay.Controls.Add(openPays[0], 0, 0);
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Asks the user for an Alipay sub-type in a modal dialog. Cancelling, or any exception
        /// (which is logged), returns an empty string.
        /// </summary>
        private string getZfbYhType()
        {
            try
            {
                using (var frmCard = new FrmSelectMobilePayYHType())
                {
                    if (frmCard.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                    {
                        return "";
                    }
                    return frmCard.ZFB_YHType;
                }
            }
            catch (Exception ep)
            {
                EVMETOR.Middleware.Logger.Error(ep, true);
                return "";
            }
        }

        public List<PayModeModel> AllPayMode { get; set; }

        public string Alipay_Dis_Mode { get; set; }
        /// <summary>
        /// The Alipay and WeChat tiles refuse a click only when _isZalreNo is false together with
        /// the matching _isAliPay or _isWXPay flag. All three default to true, so clicks are
        /// allowed unless the caller changes them.
        /// </summary>
        public bool _isZalreNo = true;
        public bool _isAliPay = true;
        public bool _isWXPay = true;
        /// <summary>
        /// Besides driving the layout in Load, this field is read by picVipCard_Click to choose
        /// between codes 3 and 4.
        /// </summary>
        private EVMETOR.Client.Common.SetModels.AutoSetting _autoSetting = new EVMETOR.Client.Common.SetModels.AutoSetting();
        //选中付款方式
        //1=支付宝付款
        //2=微信付款
        //3=微会员付款
        //4=使用充值卡付款
        // 10 人脸支付宝（其实基于支付宝的刷脸付）
        //20 人脸微信
        //30 人脸会员
        public int _SelectPayMode = 1;



        private void picZFB_Click(object sender, EventArgs e)
        {
            if (!_isZalreNo && !_isAliPay)//小票机 和 网页端 支付宝支付关闭，不允许点击
            {
                MessageBoxEX.Show("支付宝未启用或支付账号配置不完整，请选择其他付款方式！");
                return;
            }
            // When Alipay_Dis_Mode is "3", it is replaced by the user's pick from getZfbYhType. A
            // cancelled pick leaves it empty, yet the selection still completes with Yes.
            if (!string.IsNullOrWhiteSpace(Alipay_Dis_Mode) && Alipay_Dis_Mode == "3")
            {
                Alipay_Dis_Mode = getZfbYhType();
            }

            _SelectPayMode = 1;
            this.DialogResult = DialogResult.Yes;
        }
        /// <summary>
        /// Runs the same checks and the same sub-type prompt as picZFB_Click, but records face-pay
        /// code 10.
        /// </summary>
        private void picZFB_Face_Click(object sender, EventArgs e)
        {
            if (!_isZalreNo && !_isAliPay)//小票机 和 网页端 支付宝支付关闭，不允许点击
            {
                MessageBoxEX.Show("支付宝未启用或支付账号配置不完整，请选择其他付款方式！");
                return;
            }
            if (!string.IsNullOrWhiteSpace(Alipay_Dis_Mode) && Alipay_Dis_Mode == "3")
            {
                Alipay_Dis_Mode = getZfbYhType();
            }

            _SelectPayMode = 10;
            this.DialogResult = DialogResult.Yes;
        }




        /// <summary>
        /// Blocked only if both _isZalreNo and _isWXPay are false. Otherwise it records code 2 and
        /// ends the dialog with Yes.
        /// </summary>
        private void picWX_Click(object sender, EventArgs e)
        {
            if (!_isZalreNo && !_isWXPay)//小票机 和 网页端 微信支付关闭，不允许点击
            {
                MessageBoxEX.Show("微信支付未启用或支付账号配置不完整，请选择其他付款方式！");
                return;
            }
            _SelectPayMode = 2;
            this.DialogResult = DialogResult.Yes;
        }
        /// <summary>
        /// Face counterpart of picWX_Click, with the same flag check, recording code 20.
        /// </summary>
        private void picWX_Face_Click(object sender, EventArgs e)
        {
            if (!_isZalreNo && !_isWXPay)//小票机 和 网页端 微信支付关闭，不允许点击
            {
                MessageBoxEX.Show("微信支付未启用或支付账号配置不完整，请选择其他付款方式！");
                return;
            }
            _SelectPayMode = 20;
            this.DialogResult = DialogResult.Yes;
        }




        /// <summary>
        /// Handles clicks on both picVipCard and picICCard. The code is 3 whenever IsOpenVipPay is
        /// set and 4 otherwise, whichever tile was clicked. Either way AllPayMode must contain an
        /// entry whose Paymodeno is "02". If it does not, the user is told and the dialog ends with
        /// Cancel, while _SelectPayMode keeps the new code.
        /// </summary>
        private void picVipCard_Click(object sender, EventArgs e)
        {
            if (_autoSetting.IsOpenVipPay)
            {
                _SelectPayMode = 3;
            }
            else
            {
                _SelectPayMode = 4;
            }
            // A null or empty AllPayMode gets the same message and Cancel as a list that lacks a
            // "02" entry.
            if (AllPayMode != null && AllPayMode.Count > 0)
            {
                var pay = AllPayMode.Where(p => p.Paymodeno.Equals("02")).FirstOrDefault();
                if (pay != null && pay.Paymodeno.Equals("02"))
                {
                    this.DialogResult = DialogResult.Yes;
                }
                else
                {
                    EVMETOR.Win.MsgBox.Information("收银方式【充值卡】未开启或不存在，请开通【充值卡】后再使用微会员付款！", "自助点餐");
                    this.DialogResult = DialogResult.Cancel;
                }
            }
            else
            {
                EVMETOR.Win.MsgBox.Information("收银方式【充值卡】未开启或不存在，请开通【充值卡】后再使用微会员付款！", "自助点餐");
                this.DialogResult = DialogResult.Cancel;
            }
        }
        /// <summary>
        /// Records code 30 before checking. Like picVipCard_Click, it needs a "02" entry in
        /// AllPayMode and otherwise shows the message and ends with Cancel.
        /// </summary>
        private void picVipCard_Face_Click(object sender, EventArgs e)
        {
            _SelectPayMode = 30;
            if (AllPayMode != null && AllPayMode.Count > 0)
            {
                var pay = AllPayMode.Where(p => p.Paymodeno.Equals("02")).FirstOrDefault();
                if (pay != null)
                {
                    this.DialogResult = DialogResult.Yes;
                }
                else
                {
                    EVMETOR.Win.MsgBox.Information("收银方式【充值卡】未开启或不存在，请开通【充值卡】后再使用微会员付款！", "自助点餐");
                    this.DialogResult = DialogResult.Cancel;
                }
            }
            else
            {
                EVMETOR.Win.MsgBox.Information("收银方式【充值卡】未开启或不存在，请开通【充值卡】后再使用微会员付款！", "自助点餐");
                this.DialogResult = DialogResult.Cancel;
            }
        }


        /// <summary>
        /// Closes without setting a DialogResult, so a modal caller receives Cancel, the WinForms
        /// result for a dialog closed this way.
        /// </summary>
        private void pbClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
