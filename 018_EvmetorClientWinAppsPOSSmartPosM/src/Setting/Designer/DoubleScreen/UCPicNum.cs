/*
 * A row of small indicator images, one per picture in a slideshow. Reload rebuilds the row, and
 * Focus marks the picture being shown.
 */
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPos.Properties;
using System.Drawing;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.DoubleScreen
{
    /// <summary>
    /// 此窗体是图片数量序列
    /// </summary>
    public partial class UCPicNum : UserControl
    {
        public UCPicNum()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 重新加载PictureBox数量
        /// </summary>
        /// <param name="picNum">显示的数量</param>
        public void Reload(int picNum)
        {
            // Clear also removes the five picture boxes the designer creates, so after Reload only
            // the boxes built here remain. A count below 1 leaves the row empty.
            this.Controls.Clear();
            if (picNum < 1)
            {
                return;
            }
            for (int i = 0; i < picNum; i++)
            {
                PictureBox picBoxYQ = new PictureBox() 
                { 
                    Name = "picBoxYQ" + i,
                    Image = i == 0? Resources.hongYQ : Resources.huiYQ,
                    Location = new Point(i * 18, 0),
                    Size = new Size(12, 12),
                    SizeMode = PictureBoxSizeMode.Zoom,
                };
                this.Controls.Add(picBoxYQ);
            }
        }

        /// <summary>
        /// 获取或设置论播时将图片 PictureBox 覆盖上去
        /// </summary>
        public void Focus(int index)
        {
            if (this.Controls!=null)
            {
                foreach (PictureBox picBox in this.Controls)
                {
                    // Names match the "picBoxYQ" + i pattern from Reload. An index with no
                    // matching box sets every box to huiYQ.
                    if (picBox.Name == "picBoxYQ" + index)
                    {
                        picBox.Image = Resources.hongYQ;
                    }
                    else
                    {
                        picBox.Image = Resources.huiYQ;
                    }
                }
            }
        }
    }
}
