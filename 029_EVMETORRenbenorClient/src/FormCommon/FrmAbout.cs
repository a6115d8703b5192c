/*
 * Shows the about dialog. On load it replaces the designer's version text with the runtime version
 * and attaches target addresses to both link labels; clicking a link passes that address to
 * Process.Start, and Close or Esc closes the dialog.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace EVMETOR.Renbenor.Client.FormCommon
{
    public partial class FrmAbout : Form
    {
        public FrmAbout()
        {
            InitializeComponent();
        }

        private void FrmAbout_Load(object sender, EventArgs e)
        {
            this.lblVersion.Text = "版本信息：" + Renbenor.Common.AppInfo.Version;
            // The link covers characters 0 to 14, which is the full 15-character designer text;
            // its LinkData is what the click handler opens.
            this.likWebSize.Links.Add(0, 15, "www.xyz.example");

            // Four characters span this label's whole designer text.
            this.likHigherVersion.Links.Add(0, 4, "www.xyz.example/product/Productfzzx.aspx");
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 产品注册
        /// </summary>
        private void btnRegister_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 链接
        /// </summary>
        private void likWebSize_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Uses the LinkData added in FrmAbout_Load, so the click fails if that link was never
            // added.
            System.Diagnostics.Process.Start(e.Link.LinkData.ToString());
        }

        private void likHigherVersion_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Works the same way as likWebSize_LinkClicked, using this label's link.
            System.Diagnostics.Process.Start(e.Link.LinkData.ToString());
        }
    }
}
