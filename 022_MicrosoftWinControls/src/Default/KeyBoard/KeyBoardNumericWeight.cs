/*
 * Builds a four-by-four touch keypad of digits, dot, minus, clear, delete, enter and one extra
 * text key, and forwards each key label's click, paint and mouse events to handlers inherited from
 * KeyBoardBase. InitializeComponent lays out the grid, and RefreshFace restyles every key panel
 * when the control loads. Each panel's Tag holds a TagData with its chosen style and back color,
 * which later refreshes read back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.KeyBoard
{
    public partial class KeyBoardNumericWeight : KeyBoardBase
    {
        public KeyBoardNumericWeight()
        {
            InitializeComponent();

            if (kdelete.Image != null)
            {
                // The delete key's icon is swapped for a copy processed by GraphicsTool; this is
                // skipped when no image is set.
                kdelete.Image = Microsoft.WinControls.Common.GraphicsTool.GetTransparentBackgroundImage(kdelete.Image as Bitmap) as Image;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Styling waits until load so it uses the style and color properties as they stand
            // then, not at construction.
            RefreshFace();
        }

        private void key_click(object sender, EventArgs e)
        {
            this.KeyClick(sender, e);
        }

        private void key_paint(object sender, PaintEventArgs e)
        {
            this.KeyPaint(sender, e);
        }

        protected void key_mouseDown(object sender, MouseEventArgs e)
        {
            this.keyMouseDown(sender, e);
        }

        protected void key_mouseUp(object sender, MouseEventArgs e)
        {
            this.keyMouseUp(sender, e);
        }

        public override void RefreshFace()
        {
            tbl.BackColor = this.BackColor;
            foreach (Control cl in tbl.Controls)
            {
                // Only panels whose name starts with "key" and is longer than three characters are
                // styled.
                if (cl is Panel && cl.Name.Length > 3 && cl.Name.Substring(0, 3) == "key")
                {
                    Panel keyPanel = cl as Panel;
                    // On the first pass Tag is null, so KeyStyle and KeyBackColor apply; later
                    // passes reuse the TagData stored before.
                    KeyBoardStyle style = keyPanel.Tag == null ? KeyStyle : ((TagData)keyPanel.Tag).Style;
                    Color backColor = keyPanel.Tag == null ? KeyBackColor : ((TagData)keyPanel.Tag).BackColor;
                    keyPanel.Margin = new Padding(KeySpace);

                    // Lowercasing makes the match ignore case; the delete and enter panels get
                    // their own style and colors instead of those above.
                    switch (keyPanel.Name.ToLower())
                    {
                        case "keydelete":
                            style = KeyDeleteStyle;
                            keyPanel.ForeColor = KeyDeleteForeColor;
                            keyPanel.Tag = new TagData { Style = style, BackColor = KeyDeleteBackColor };
                            break;

                        case "keyenter":
                            style = KeyConfirmStyle;
                            keyPanel.ForeColor = KeyConfirmForeColor;
                            keyPanel.Tag = new TagData { Style = style, BackColor = KeyConfirmBackColor };
                            break;

                        default:
                            keyPanel.Tag = new TagData { Style = style, BackColor = backColor };
                            break;
                    }
                    SetKeyStyle(keyPanel, style);
                }
            }
        }
    }
}
