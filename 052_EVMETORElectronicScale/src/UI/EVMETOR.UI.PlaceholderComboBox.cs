/*
 * Draws a drop-down-only combo box itself so that, with nothing selected, grey placeholder text
 * shows instead of a blank box. The constructor switches on owner drawing and hooks DrawItem. The
 * handler then paints either the placeholder or the item's text.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.ElectronicScale.UI
{
    /// <summary>
    /// 自画实现下拉选择框
    /// </summary>
    public class PlaceholderComboBox : ComboBox
    {
        /// <summary>
        /// 下拉选择框的构造函数
        /// </summary>
        public PlaceholderComboBox()
        {
            // With owner drawing on, DrawItem fires for every item. With DropDownList, the closed
            // box is drawn with index -1 when nothing is selected.
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            this.FlatStyle = FlatStyle.Flat;
            this.DrawItem += new DrawItemEventHandler(PlaceholderComboBox_DrawItem);
        }

        /// <summary>
        /// 绘制样式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PlaceholderComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            int itemHeight = this.ItemHeight;
            StringFormat fmt = new StringFormat();
            fmt.LineAlignment = StringAlignment.Center;

            ////////////////////覆盖基类的绘制
            e.DrawBackground();

            string value = string.Empty;
            object item;
            // A negative index means the closed box has no selection, so the placeholder is shown.
            if (e.Index < 0)
            {
                value = this.PlaceholderText;
            }
            else
            {
                item = this.Items[e.Index];
                // Only strings and DataRowView rows yield text. A row shows the column named by
                // DisplayMember, and any other item type draws as empty.
                if (item is string) value = item.ToString();//绑定到集合
                else if (item is DataRowView)
                {
                    //绑定到DataTable
                    value = Convert.ToString((item as DataRowView).Row[this.DisplayMember]);
                }
            }

            ///实现绘制
            e.Graphics.DrawString(value, this.Font, e.Index < 0 ? Brushes.LightGray : Brushes.Black, new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, (float)e.Bounds.Height), fmt);
            e.DrawFocusRectangle();
            fmt.Dispose();
            return;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        private string _placeholderText;

        public string PlaceholderText
        {
            get
            {
                // A null or empty value falls back to "<ComboBox>", so the placeholder is never
                // blank.
                if (string.IsNullOrEmpty(_placeholderText)) return "<ComboBox>";
                else return _placeholderText;
            }
            set { _placeholderText = value; }
        }

        private System.ComponentModel.IContainer components;
    }


    /// <summary>
    /// Carries a single bool that only the constructor sets.
    /// </summary>
    public class PlaceholderActiveChangedEventArgs : EventArgs
    {
        public PlaceholderActiveChangedEventArgs(bool newValue)
        {
            NewValue = newValue;
        }
        //获取或设置新值
        public bool NewValue { get; private set; }
    }
}
