/*
 * Dialog for picking up to four kitchen preparation options for an item from the base-code rows
 * whose type_no matches 'WD'. It reads them from a local SQLite database when GConn reports no
 * server connection, otherwise from the server through DBHelper. The rows are shown twelve per
 * page on a 4x3 grid of buttons labelled with hotkeys 1–9 and A–C. Chosen names are kept across
 * page changes and restored as highlights when a page is rebuilt. Confirming joins the names into
 * KitchenPractices, and cancelling leaves it empty.
 */
using System;
using SqliteHelper = EVMETOR.FOOD.DalHelper.SqliteHelper;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.Client.POS
{
    public partial class FrmPractices : EVMETOR.FOOD.Base.FrmChild
    {
        /// <summary>
        /// The result for the caller: chosen code_name values joined by commas in the order they
        /// were picked, or empty after Esc.
        /// </summary>
        public string KitchenPractices { get; private set; }

        /// <summary>
        /// Holds code_name texts rather than ids, so highlight restore and removal both match by
        /// displayed name.
        /// </summary>
        private IList<string> _choosedItems { get; set; }

        /// <summary>
        /// One-based current page, pulled back into 1.._pageCount by LoadControls.
        /// </summary>
        private int _pageIndex = 1;
        /// <summary>
        /// Ceiling of rows/12, and stays 0 when no rows load.
        /// </summary>
        private int _pageCount;

        private DataTable _allPractices;

        /// <summary>
        /// A button's BaseColor doubles as its selection state: btn_Click treats _defaultColor as
        /// unselected and any other colour as selected.
        /// </summary>
        private Color _defaultColor = Color.FromArgb(255, 223, 160);
        private Color _lightColor = Color.FromArgb(146, 76, 4);

        //创建12个控件，每个控件的热键加入到这个里面
        private string[] _hotKeys = new string[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "A", "B", "C" };

        public FrmPractices()
        {
            InitializeComponent();
            KitchenPractices = string.Empty;
            _choosedItems = new List<string>();
            this.Load += FrmPractices_Load;
            this.btnNext.Click += btnNext_Click;
            this.btnPrevious.Click += btnPrevious_Click;
            this.KeyDown += FrmPractices_KeyDown;
        }

        /// <summary>
        /// Digit, numpad and A–C keys press the button on the current page whose label carries that
        /// character. Arrow, page, plus and minus keys change page, and Esc and Enter run cancel
        /// and confirm.
        /// </summary>
        void FrmPractices_KeyDown(object sender, KeyEventArgs e)
        {
            string key = string.Empty;
            switch (e.KeyCode)
            {
                case Keys.D1:
                case Keys.NumPad1: key = "1"; break;
                case Keys.D2:
                case Keys.NumPad2: key = "2"; break;
                case Keys.D3:
                case Keys.NumPad3: key = "3"; break;
                case Keys.D4:
                case Keys.NumPad4: key = "4"; break;
                case Keys.D5:
                case Keys.NumPad5: key = "5"; break;
                case Keys.D6:
                case Keys.NumPad6: key = "6"; break;
                case Keys.D7:
                case Keys.NumPad7: key = "7"; break;
                case Keys.D8:
                case Keys.NumPad8: key = "8"; break;
                case Keys.D9:
                case Keys.NumPad9: key = "9"; break;
                case Keys.A: key = "A"; break;
                case Keys.B: key = "B"; break;
                case Keys.C: key = "C"; break;
                case Keys.PageUp:
                case Keys.Left:
                case Keys.Up:
                case Keys.Subtract:
                    this.btnPrevious_Click(this.btnPrevious, EventArgs.Empty);
                    return;
                case Keys.PageDown:
                case Keys.Right:
                case Keys.Down:
                case Keys.Add:
                    this.btnNext_Click(this.btnNext, EventArgs.Empty);
                    return;
                case Keys.Escape:
                    this.btnEsc_Click(this.btnEsc, EventArgs.Empty);
                    return;
                case Keys.Return:
                    this.btnOK_Click(btnOK, EventArgs.Empty);
                    return;
            }

            if (string.IsNullOrEmpty(key))
            {
                return;
            }

            // The labels "[1]".."[C]" each carry a distinct character, so at most one button
            // matches. A key beyond the current page's button count, such as 9 on a page with five
            // buttons, finds none.
            var btn = tlpPractices.Controls.OfType<ButtonForPos>().SingleOrDefault(b => b.MyUpText.Contains(key));
            if (btn == null)
            {
                return;
            }

            btn_Click(btn, EventArgs.Empty);

        }

        #region Event

        void btnPrevious_Click(object sender, EventArgs e)
        {
            // Pressing previous on page 1 drops the index to 0, and LoadControls clamps it back to
            // 1.
            _pageIndex--;
            this.LoadControls();
            this.btnPrevious.Visible = _pageIndex > 1;
            this.btnNext.Visible = _pageIndex < _pageCount;
        }

        void btnNext_Click(object sender, EventArgs e)
        {
            _pageIndex++;
            this.LoadControls();
            this.btnPrevious.Visible = _pageIndex > 1;
            this.btnNext.Visible = _pageIndex < _pageCount;
        }

        //加载厨房做法菜单
        void FrmPractices_Load(object sender, EventArgs e)
        {
            // Ordering by code_id keeps each row on the same page and hotkey every time the form
            // opens.
            string sql = @"  SELECT    t_bd_base_code.code_id ,
                        t_bd_base_code.code_name ,
                        t_bd_base_code.english_name ,
                        t_bd_base_code.memo ,
                        t_bd_base_code.code_type ,
                        t_bd_base_code.type_no
              FROM      t_bd_base_code
              WHERE     ( t_bd_base_code.type_no LIKE 'WD' )
              ORDER BY  t_bd_base_code.code_id ASC  ";

            if (!GConn.IsConnectServer)
            {
                SqliteHelper db = new SqliteHelper();
                db.ConnectString = GConn.GetLocalItemHelperStr(ItemDbProty.connstr);
                db.LocalDbPath = GConn.GetLocalItemHelperStr(ItemDbProty.dbpath);
                _allPractices = db.GetData(sql);
            }
            else
            {
                _allPractices = DBHelper.GetData(sql);
            }

            if (_allPractices != null && _allPractices.Rows.Count > 0)
            {
                // For example, 25 rows give 25/12 = 2 with a remainder, so 3 pages; 24 rows give
                // exactly 2.
                _pageCount = _allPractices.Rows.Count % 12 == 0 ? _allPractices.Rows.Count / 12 : _allPractices.Rows.Count / 12 + 1;
            }
            this.LoadControls();
            // With a single page both paging buttons are hidden.
            this.btnPrevious.Visible = _pageIndex > 1;
            this.btnNext.Visible = _pageIndex < _pageCount;

            btnNext.Focus();
        }

        private void LoadControls()
        {
            if (_allPractices == null || _allPractices.Rows.Count == 0) { return; }

            if (_pageIndex < 1)
            {
                _pageIndex = 1;
            }
            if (_pageIndex > _pageCount)
            {
                _pageIndex = _pageCount;
            }

            // Page 2, for example, skips rows 1–12 and takes rows 13–24.
            List<DataRow> dataRows = _allPractices.Rows.OfType<DataRow>().Skip((_pageIndex - 1) * 12).Take(12).ToList();
            int hotkeyKey = 1;

            int x = 0, y = 0;

            // The old buttons are copied out before Clear so they can still be disposed after
            // removal.
            var oldButtons = tlpPractices.Controls.OfType<Control>().ToList();
            tlpPractices.Controls.Clear();
            oldButtons.ForEach(c => c.Dispose());

            foreach (var item in dataRows)
            {
                var button = new ButtonForPos
                {
                    Name = "btn" + item["code_id"].ToString(),
                    MyText = item["code_name"].ToString(),
                    MyUpText = "[" + _hotKeys[hotkeyKey - 1] + "]",
                    Dock = DockStyle.Fill
                };
                // Restores the highlight for names chosen on this or another page.
                button.BaseColor = _choosedItems.Contains(button.MyText) ? _lightColor : _defaultColor;
                button.Click += this.btn_Click;

                // Turns the 1-based slot 1..12 into a row x (1..3) and column y (1..4). Slot 6
                // gives x = 2, y = 2; slot 8 gives x = 2, y = 4. TableLayoutPanelCellPosition
                // takes the column first, hence (y-1, x-1).
                x = hotkeyKey % 4 == 0 ? hotkeyKey / 4 : hotkeyKey / 4 + 1;
                y = hotkeyKey % 4 == 0 ? 4 : hotkeyKey % 4;

                tlpPractices.Controls.Add(button);
                tlpPractices.SetCellPosition(button, new TableLayoutPanelCellPosition(y - 1, x - 1));

                hotkeyKey++;
            }
        }

        void btn_Click(object sender, EventArgs e)
        {
            var btn = sender as ButtonForPos;
            if (btn == null)
            {
                return;
            }

            if (btn.BaseColor == _defaultColor)
            {
                // The limit counts chosen names across all pages, not only the current one.
                if (_choosedItems.Count >= 4)
                {
                    MsgBox.Show("每种商品最多只能选择四种做法!");
                    return;
                }
                btn.BaseColor = _lightColor;
                _choosedItems.Add(btn.MyText);
            }
            else
            {
                btn.BaseColor = _defaultColor;
                // Deselecting also resets the caption font to regular.
                btn.MyFont = new Font(btn.MyFont, FontStyle.Regular);
                _choosedItems.Remove(btn.MyText);
            }

            // Forces a redraw so the colour change shows at once.
            btn.Refresh();
        }

        #endregion

        #region Overrides

        /// <summary>
        /// 确认
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void btnOK_Click(object sender, EventArgs e)
        {
            if (_choosedItems.Count == 0)
            {
                MsgBox.Show("当前没有选择的做法!");
            }
            // Names n1 and n2 become "n1,n2," here, and the trailing comma is removed below to
            // give "n1,n2".
            _choosedItems.ToList().ForEach(s => this.KitchenPractices += (s + ","));
            if (this.KitchenPractices.EndsWith(","))
            {
                this.KitchenPractices = this.KitchenPractices.Substring(0, this.KitchenPractices.Length - 1);
            }
            base.btnOK_Click(sender, e);
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void btnEsc_Click(object sender, EventArgs e)
        {
            // Clearing both makes the caller read an empty result after cancel.
            _choosedItems.Clear();
            this.KitchenPractices = string.Empty;
            base.btnEsc_Click(sender, e);
        }

        protected override void OnActivated(EventArgs e)
        {
            // Gives keyboard focus to the first grid button when the form gains focus, if any
            // buttons exist.
            if (tlpPractices.Controls.Count > 0)
            {
                tlpPractices.Controls[0].Focus();
            }
            base.OnActivated(e);
        }

        #endregion
    }
}
