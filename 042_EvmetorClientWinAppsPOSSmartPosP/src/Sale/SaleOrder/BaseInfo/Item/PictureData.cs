/*
 * Holds an image's path and file name together with the image itself, typed as object.
 */
using System;
using System.Drawing;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder.BaseInfo.Item
{
    /// <summary>
    /// 图片数据
    /// </summary>
    [Serializable]
    public class PictureData
    {
        private string m_path;
        private string m_fileName;
        /// <summary>
        /// Callers must cast this before use. Because the class is Serializable, binary
        /// serialization of it only works when the stored object is serializable too.
        /// </summary>
        private object m_image;

        public PictureData()
        {
        }

        public string Path
        {
            get { return m_path; }
            set { m_path = value; }
        }

        public string FileName
        {
            get { return m_fileName; }
            set { m_fileName = value; }
        }

        public object Image
        {
            get { return m_image; }
            set { m_image = value; }
        }

    }
}
