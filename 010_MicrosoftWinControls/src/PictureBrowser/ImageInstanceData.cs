/*
 * Holds an image, a thumbnail built from it on demand and an error message; a non-empty ErrMessage
 * marks the entry as failed, so ScaleImage returns null and IsNotNull returns false.
 */
namespace Microsoft.WinControls.Default.PictureBrowser
{
    using System.Drawing;

    public class ImageInstanceData
    {
        private Image m_scaleImage;
        private Image m_image;

        private string m_errMessage;

        private int m_scaleWidth = 80;
        private int m_scaleHeight = 80;

        public ImageInstanceData()
        {

        }

        public int ScaleWidth
        {
            get
            {
                return this.m_scaleWidth;
            }
            set
            {
                this.m_scaleWidth = value;
            }
        }

        public int ScaleHeight
        {
            get
            {
                return this.m_scaleHeight;
            }
            set
            {
                this.m_scaleHeight = value;
            }
        }
        public Image Image
        {
            get { return this.m_image; }
            set { this.m_image = value; }
        }
        public Image ScaleImage
        {
            get
            {
                if (string.IsNullOrEmpty(this.ErrMessage))
                {
                    if (this.m_scaleImage == null)
                    {
                        // Built once on first read by stretching Image to ScaleWidth x
                        // ScaleHeight, 80x80 by default, without keeping the aspect ratio; later
                        // changes to Image or the sizes do not rebuild the cached copy, and Image
                        // must be set before this first read.
                        this.m_scaleImage = new Bitmap(this.Image, this.ScaleWidth, this.ScaleHeight);
                    }
                    return this.m_scaleImage;
                }
                else return null;
            }
        }


        public string ErrMessage
        {
            get { return this.m_errMessage; }
            set { this.m_errMessage = value; }
        }

        public bool IsNotNull
        {
            get
            {
                // Reports only on ErrMessage, not on whether Image is set.
                return string.IsNullOrEmpty(this.ErrMessage);
            }
        }
    }
}
