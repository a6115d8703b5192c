/*
 * Defines a plain integer rectangle struct that converts to a System.Drawing.Rectangle, and an
 * empty marker attribute.
 */
using System;
using System.Drawing.Imaging;
using System.Drawing;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.Common.MiniBlink {
    public struct wkeRect {
        public int x;  //!< position  
        public int y;
        public int w; //!< size  
        public int h;

        /// <summary>
        ///  转为矩形
        /// </summary>
        /// <returns></returns>
        public Rectangle ToRectangle() {
            // x and y become the location, and w and h the size.
            return new Rectangle(x,y,w,h);
        }
    }
    public class JSFunctin : System.Attribute {

        public JSFunctin() {

        }
    }
}
