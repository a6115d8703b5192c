/*
 * Fills a drop-down-only combo box with the KnownColor names and owner-draws each item as a
 * bordered colour swatch followed by its name. The first name becomes "Defalt", which is selected
 * at construction and painted with a fixed RGB value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.Win.Controls
{
    public class ColorDropDownList : ComboBox
    {
        public ColorDropDownList()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;

            DrawMode = DrawMode.OwnerDrawFixed;// 所有者绘制固定

            fillList();// 使用枚举初始化列表

            this.SelectedIndex = 0;

            this.DrawItem += ColorDropDownList_DrawItem;
        }

        /// <summary>
        /// 使用颜色初始化列表
        /// </summary>
        void fillList()
        {
            string[] colors = Enum.GetNames(typeof(KnownColor));

            // DrawItem matches this exact string to substitute its own colour, because
            // Color.FromName cannot resolve it.
            colors[0] = "Defalt";

            Items.AddRange(colors); ;
        }

        void ColorDropDownList_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();

            var colorName = (String)Items[e.Index];

            var color = Color.FromName(colorName);

            if (colorName == "Defalt")
            {
                color = Color.FromArgb(255, 235, 184);
            }

            // The swatch is a quarter of the item width; for example, bounds 120 wide at X=0 give
            // a 30-wide outline, a 29-wide fill at X=1 and text at X=34.
            Rectangle rect = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width / 4, e.Bounds.Height - 2);

            Brush brush = new SolidBrush(color);

            e.Graphics.DrawRectangle(Pens.Black, rect);

            // The rectangle is inset by one pixel so the fill stays inside the black outline.
            rect.X += 1;

            rect.Y += 1;

            rect.Width -= 1;

            rect.Height -= 1;

            e.Graphics.FillRectangle(brush, rect);

            brush.Dispose();

            rect.Offset(rect.Width + 4, 0);

            e.Graphics.DrawString(colorName, e.Font, Brushes.Black, rect.Location);

            e.DrawFocusRectangle();
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
