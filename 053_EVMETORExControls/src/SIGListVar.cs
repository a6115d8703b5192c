/*
 * Holds process-wide DataGridView appearance settings, namely a border style, a background colour
 * and an alternate row colour, in static fields with plain getters and setters. Nothing here
 * validates values or raises change events, so every reader sees whatever was last assigned.
 */
using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.ExControls
{
    /// <summary>
    /// DataGridView参数
    /// </summary>
    public static class SIGListVar
    {
        private static BorderStyle dgvBorderStyle = BorderStyle.Fixed3D;
        private static Color dgvBackColor = Color.White;
        /// <summary>
        /// The default alternate-row background is the light grey (245,245,245).
        /// </summary>
        private static Color dgvRowColor = Color.FromArgb(245, 245, 245);

        public static System.Windows.Forms.BorderStyle DgvBorderStyle
        {
            get { return SIGListVar.dgvBorderStyle; }
            set { SIGListVar.dgvBorderStyle = value; }
        }

        /// <summary>
        /// DataGridView的表格背景色
        /// </summary>
        public static Color DgvBackColor
        {
            get { return SIGListVar.dgvBackColor; }
            set { SIGListVar.dgvBackColor = value; }
        }

        /// <summary>
        /// DataGridView的行间隔背景色
        /// </summary>
        public static Color DgvRowColor
        {
            get { return SIGListVar.dgvRowColor; }
            set { SIGListVar.dgvRowColor = value; }
        }
    }
}
