using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.Client.POS.Vip
{
    /// <summary>
    /// 会员照片: shown when a member card is read and the setting asks for it; the member's name
    /// and card, and the picture kept in t_rm_vip_info.photo (a file path). Any key or click closes it.
    /// </summary>
    public class FrmVipPhoto : Form
    {
        private PictureBox picPhoto;
        private Label lbInfo;

        public FrmVipPhoto(t_rm_vip_info vipInfo)
        {
            picPhoto = new PictureBox();
            picPhoto.Dock = DockStyle.Fill;
            picPhoto.SizeMode = PictureBoxSizeMode.Zoom;
            lbInfo = new Label();
            lbInfo.Dock = DockStyle.Bottom;
            lbInfo.Height = 30;
            lbInfo.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(picPhoto);
            Controls.Add(lbInfo);
            ClientSize = new Size(320, 400);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            KeyPreview = true;
            Text = "会员照片";

            if (vipInfo != null)
            {
                lbInfo.Text = string.Format("{0}  {1}", vipInfo.vip_name, vipInfo.card_no);
                if (!string.IsNullOrEmpty(vipInfo.photo) && File.Exists(vipInfo.photo))
                {
                    using (Image img = Image.FromFile(vipInfo.photo))
                    {
                        picPhoto.Image = new Bitmap(img);
                    }
                }
            }
            KeyDown += delegate { Close(); };
            picPhoto.Click += delegate { Close(); };
        }
    }
}
