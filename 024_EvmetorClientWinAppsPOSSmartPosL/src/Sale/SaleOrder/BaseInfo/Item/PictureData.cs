/*
 * Serializable picture record holding a path, a file name and the loaded image as an untyped
 * object.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Sale.SaleOrder.BaseInfo.Item
{
    using System;
    using System.Runtime.CompilerServices;

    [Serializable]
    public class PictureData
    {
        private string m_path;
        private string m_fileName;
        /// <summary>
        /// Image is an object, so callers must cast it. Under binary serialization, whatever object
        /// is stored here must itself be serializable.
        /// </summary>
        private object m_image;

        public PictureData()
        {
        }

        /// <summary>
        /// Path and FileName are stored separately, and nothing here combines them or checks that
        /// the file exists.
        /// </summary>
        public string Path
        {
            get
            {
                return this.m_path;
            }
            set
            {
                this.m_path = value;
            }
        }

        public string FileName
        {
            get
            {
                return this.m_fileName;
            }
            set
            {
                this.m_fileName = value;
            }
        }

        public object Image
        {
            get
            {
                return this.m_image;
            }
            set
            {
                this.m_image = value;
            }
        }
    }
}
