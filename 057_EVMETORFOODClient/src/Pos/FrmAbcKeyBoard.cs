using System;
using System.Drawing;
using System.Windows.Forms;
using NumAbcKeyBoard = EVMETOR.FOOD.ExControls.NumAbcKeyBoard;

namespace EVMETOR.FOOD.Client.Pos
{
    /// <summary>
    /// The till's mnemonic-code (助记码) input: a box for the code over the letter keyboard, which
    /// types into it. The till hooks the box's key and text events (Enter looks the code up, each
    /// change narrows the item page); the window stays on top of the till while shown.
    /// </summary>
    public class FrmAbcKeyBoard : Form
    {
        private readonly TextBox txtInput = new TextBox();
        private readonly NumAbcKeyBoard keyBoard = new NumAbcKeyBoard();

        public FrmAbcKeyBoard(KeyEventHandler inputKeyDown, EventHandler inputChanged)
        {
            Text = "助记码";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            ClientSize = new Size(520, 250);
            txtInput.Dock = DockStyle.Top;
            txtInput.Font = new Font(txtInput.Font.FontFamily, 16f);
            txtInput.CharacterCasing = CharacterCasing.Upper;
            txtInput.KeyDown += inputKeyDown;
            txtInput.TextChanged += inputChanged;
            keyBoard.Dock = DockStyle.Fill;
            keyBoard.ControlFocus = txtInput;
            Controls.Add(keyBoard);
            Controls.Add(txtInput);
            Shown += (s, e) => txtInput.Focus();
        }

        /// <summary>
        /// Empties the code box and puts the cursor in it.
        /// </summary>
        public void Clear()
        {
            txtInput.Clear();
            txtInput.Focus();
        }

        /// <summary>
        /// Selects the code typed so far, so the next key replaces it.
        /// </summary>
        public void SelectAll()
        {
            txtInput.SelectAll();
        }
    }
}
