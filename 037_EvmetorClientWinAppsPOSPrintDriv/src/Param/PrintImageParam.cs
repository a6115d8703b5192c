/*
 * Carries the width and height percentages used when printing an image, each starting at 50. The
 * setters store any value as given and do not enforce the 1–100 range named in the property notes,
 * so callers must keep values within that range themselves.
 */
using Evmetor.Client.WinApps.POS.PrintDriver.Enum;


namespace Evmetor.Client.WinApps.POS.PrintDriver.Param
{
    /// <summary>
    /// 打印图片参数类 
    /// </summary>
    public  class PrintImageParam
    {

        private int m_widthRate = 50;
        private int m_heightRate = 50; 

        /// <summary>
        /// 宽度比例 1-100之间
        /// </summary>
        public int WidthRate
        {
            get
            {
                return this.m_widthRate;
            }
            set
            {
                this.m_widthRate = value;
            }
        }
         
        /// <summary>
        /// 高度比例 1-100之间
        /// </summary>
        public int HeightRate
        {
            get
            {
                return this.m_heightRate;
            }
            set
            {
                this.m_heightRate = value;
            }
        } 

    }
}
