/*
 * Adapts the main sales form's layout to one of three screen presets chosen by the type argument:
 * 0 and 1 are two wide-screen variants and 2 is a small adjustment for 800×600. Every preset first
 * collapses row 3 of tblSale. The preset then sets table row and column sizes, moves labels, and
 * assigns size, spacing and font values to form fields. Most label moves add an offset to the
 * current position, so calling the method twice shifts those labels twice. Row and column edits
 * change the table's own style objects in place.
 */
using System.Drawing;
using System.Windows.Forms;

using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.BLL;

namespace EVMETOR.Renbenor.Client.POS
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Delegate types for a method taking an error message string and for one taking a decimal
        /// weight.
        /// </summary>
        public delegate void dlgDisplayErr(string msg);
        public delegate void dlgDisplayWgt(decimal wgt);
        /// <summary>
        /// 修改按钮格式
        /// </summary>
        /// <param name="type"></param>
        private void ChangeButtonFormat(int type)
        {
            // Runs before the type check, so row 3 of tblSale is hidden for every type value. A
            // value other than 0, 1 or 2 changes nothing else.
            RowStyle row = tblSale.RowStyles[3];
            row.SizeType = System.Windows.Forms.SizeType.Absolute;
            row.Height = 0;

            if (type == 0)//宽屏
            {

                // These values are only stored in fields here. Code that reads them must run after
                // this call to get the preset's sizes and font.
                _spaceItemLen = 2;
                _myButtonSize = new System.Drawing.Size(59, 65);
                _myPredictButtonSize = new System.Drawing.Size(56, 63);
                _myClsButtonSize = new System.Drawing.Size(60, 60);
                _mySmallClsButtonSize = new System.Drawing.Size(50, 50);
                _myButtonFont = new Font("微软雅黑", (float)9, FontStyle.Regular);

                // RowStyle is a reference type, so reusing row for another style edits that style
                // directly.
                row = tblMain.RowStyles[0];
                row.SizeType = System.Windows.Forms.SizeType.Absolute;
                row.Height = 35;

                row = tblMain.RowStyles[1];
                row.SizeType = System.Windows.Forms.SizeType.Absolute;
                row.Height = 60;

                ColumnStyle col = tblMiddleRight.ColumnStyles[7];
                col.SizeType = System.Windows.Forms.SizeType.Absolute;
                col.Width = 30;

                for (int i = 0; i < this.plMiddleLeft.Controls.Count; i++)
                {
                    // Every child of plMiddleLeft is treated as a Label, so this loop expects the
                    // panel to contain only labels.
                    Label lb = this.plMiddleLeft.Controls[i] as Label;
                    lb.Font = new Font("微软雅黑", (float)9, FontStyle.Regular);

                    // Labels are matched by their designer Name. A renamed label falls through to
                    // the final branch and moves down by 8 instead.
                    if (lb.Name == "lbPosId" || lb.Name == "lbTime")
                    {
                        lb.Location = new Point(lb.Location.X, lb.Location.Y - 5);
                    }
                    else if (lb.Name == "lbVipNameTips" || lb.Name == "lbVipName" || lb.Name == "label2" || lb.Name == "lblRankingNo")
                    {
                        lb.Location = new Point(lb.Location.X, lb.Location.Y - 8);
                    }
                    else if (lb.Name == "lbPosTip") { lb.Location = new Point(lb.Location.X, lb.Location.Y + 17); }
                    else
                    {
                        lb.Location = new Point(lb.Location.X, lb.Location.Y + 8);
                    }
                }

                // Unlike the loop above, this one checks the type, so non-label children of
                // plLastCenter keep their font.
                foreach (Control lb in plLastCenter.Controls)
                {
                    if (lb is Label)
                    {
                        lb.Font = new Font("微软雅黑", (float)9, FontStyle.Regular);
                    }
                }

                // Each value label and its caption are moved by different offsets to realign the
                // pairs after the font change. For example, lbLastQty moves up 10 and
                // lbLastQtyText moves up 12.
                lbLastSheet.Location = new Point(lbLastSheet.Location.X, lbLastSheet.Location.Y + 18);
                lbLastSheetText.Location = new Point(lbLastSheetText.Location.X, lbLastSheetText.Location.Y - 7);
                lbLastAmt.Location = new Point(lbLastAmt.Location.X, lbLastAmt.Location.Y + 4);
                lbLastAmtText.Location = new Point(lbLastAmtText.Location.X, lbLastAmtText.Location.Y + 2);
                lbLastPre.Location = new Point(lbLastPre.Location.X, lbLastPre.Location.Y + 4);
                lbLastPreText.Location = new Point(lbLastPreText.Location.X, lbLastPreText.Location.Y + 2);
                lbLastQty.Location = new Point(lbLastQty.Location.X, lbLastQty.Location.Y - 10);
                lbLastQtyText.Location = new Point(lbLastQtyText.Location.X, lbLastQtyText.Location.Y - 12);
                lbLastChg.Location = new Point(lbLastChg.Location.X, lbLastChg.Location.Y - 10);
                lbLastChgText.Location = new Point(lbLastChgText.Location.X, lbLastChgText.Location.Y - 12);

                row = tblSale.RowStyles[0];
                row.SizeType = System.Windows.Forms.SizeType.Absolute;
                row.Height = 39;

                // _rowSize height and tHeight are set together in each preset (35, 43, 57), so
                // they stay equal.
                _rowSize = new System.Drawing.Size(40, 35);
                tHeight = 35;

                _itemSaleWidth = 366;
                col = tlCenter.ColumnStyles[0];
                col.SizeType = System.Windows.Forms.SizeType.Absolute;
                col.Width = _itemSaleWidth;

                lblVipBirthday.Location = new Point(lblVipBirthday.Location.X + 3, lblVipBirthday.Location.Y);
                lblRemainNum.Location = new Point(lblRemainNum.Location.X + 3, lblRemainNum.Location.Y);
                lblActDate.Location = new Point(lblActDate.Location.X + 3, lblActDate.Location.Y);
                lblMemo.Location = new Point(lblMemo.Location.X + 3, lblMemo.Location.Y);

                lblInfoTips.Location = new Point(lblInfoTips.Location.X - 15, lblInfoTips.Location.Y);
                // The message list matches the sale column width, 366.
                lstMsg.Width = SIString.TryInt(_itemSaleWidth);

                row = tblSale.RowStyles[2];
                row.SizeType = System.Windows.Forms.SizeType.Absolute;
                row.Height = 35;

                row = tblSale.RowStyles[4];
                row.SizeType = System.Windows.Forms.SizeType.Absolute;
                row.Height = 30;

                // Each paging button gets half the sale width, 366 / 2 = 183, so the two buttons
                // together span the column.
                btnSaleDown.Size = new Size(SIString.TryInt(_itemSaleWidth / 2), 30);
                btnSaleUp.Size = new Size(SIString.TryInt(_itemSaleWidth / 2), 30);
                btnSaleDown.MyFont = new System.Drawing.Font("微软雅黑", (float)10, FontStyle.Regular);
                btnSaleUp.MyFont = new System.Drawing.Font("微软雅黑", (float)10, FontStyle.Regular);

                row = tblClsAndItem.RowStyles[0];
                row.SizeType = System.Windows.Forms.SizeType.Absolute;
                row.Height = 50;

                // SizeType is left as designed here, so the width of 10 is read under whatever
                // size type this column already has.
                col = tblClsAndItem.ColumnStyles[2];
                col.Width = 10;

                _comFuncWidth = 61;
                col = tlCenter.ColumnStyles[1];
                col.SizeType = System.Windows.Forms.SizeType.Absolute;
                col.Width = _comFuncWidth;

                row = tblNum.RowStyles[1];
                row.SizeType = System.Windows.Forms.SizeType.Absolute;
                row.Height = 250;
                _keyBoardWidth = 251;
                // The keypad panel is shrunk only when the 251 width is narrower than
                // plSalePosNum2. Then ww = 251 − 6 = 245, the panel becomes 245 wide and 90
                // shorter, and lbInput becomes 241 wide.
                if (_keyBoardWidth < this.plSalePosNum2.Width)
                {
                    int ww = SIString.TryInt(_keyBoardWidth) - 6;
                    this.tableLayoutPanelEx1.Size = new System.Drawing.Size(ww, this.tableLayoutPanelEx1.Height - 90);
                    this.tableLayoutPanelEx1.Location = new Point(this.tableLayoutPanelEx1.Location.X - 1, this.tableLayoutPanelEx1.Location.Y);
                    this.lbInput.Size = new Size(ww - 4, this.lbInput.Height);
                    this.lbInput.Location = new Point(this.lbInput.Location.X - 3, this.lbInput.Location.Y);
                }

                row = tblMain.RowStyles[3];
                row.SizeType = System.Windows.Forms.SizeType.Absolute;
                row.Height = 45;

                // Grid and function-button fonts are kept in fields; the three grid fonts share
                // one character-set argument.
                _otherFuncFont = new Font("微软雅黑", (float)10, FontStyle.Regular);
                _gridHeadFont = new Font("微软雅黑", (float)9, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                _gridFont = new System.Drawing.Font("微软雅黑", (float)9, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
                _gridNameFont = new Font("微软雅黑", (float)9, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                // Only ButtonForPos children are restyled. The as-cast yields null for other
                // controls, and those are skipped.
                foreach (Control con in tblBottom.Controls)
                {
                    ButtonForPos but = con as ButtonForPos;
                    if (but != null)
                    {
                        but.MyFont = new Font("微软雅黑", (float)10, FontStyle.Regular);
                    }
                }
                foreach (Control con in tblComFunc.Controls)
                {
                    ButtonForPos but = con as ButtonForPos;
                    if (but != null)
                    {
                        but.MyFont = new Font("微软雅黑", (float)10, FontStyle.Regular);
                    }
                }
                foreach (Control con in tableLayoutPanelEx1.Controls)
                {
                    ButtonForPos but = con as ButtonForPos;
                    if (but != null)
                    {
                        but.MyFont = new Font("微软雅黑", (float)10, FontStyle.Regular);
                    }
                }

                // wZjm is the form width left after tblSale, plComFunc and plClsBig are taken
                // away, and hZjm is half of it. For example, 1000 − 400 − 60 − 300 = 240 gives
                // hZjm 120.
                wZjm = this.Width - this.tblSale.Width - this.plComFunc.Width - this.plClsBig.Width;
                hZjm = wZjm / 2;

                // Lock number and message labels move up to fit the smaller font.
                this.lbLockNo.Location = new Point(this.lbLockNo.Location.X, this.lbLockNo.Location.Y - 10);
                this.lblMsg.Location = new Point(this.lblMsg.Location.X, this.lblMsg.Location.Y - 4);
            }
            else if (type == 1)//有屏宽屏914*515
            {
                // Only this preset sets _spacePredictItemLen. Type 0 leaves it at its earlier
                // value.
                _spaceItemLen = 2;
                _spacePredictItemLen = 2;
                _myButtonSize = new System.Drawing.Size(75, 78);
                _myPredictButtonSize = new System.Drawing.Size(76, 81);
                _myClsButtonSize = new System.Drawing.Size(70, 66);
                _mySmallClsButtonSize = new System.Drawing.Size(65, 60);
                _myButtonFont = new Font("微软雅黑", (float)12, FontStyle.Regular);

                row = tblClsAndItem.RowStyles[0];
                row.SizeType = System.Windows.Forms.SizeType.Absolute;
                // The first row of tblClsAndItem takes its height from btnSaleForNum's current
                // height instead of a fixed number.
                row.Height = btnSaleForNum.Height;
                ColumnStyle col = tblClsAndItem.ColumnStyles[2];
                // A ColumnStyle width must not be negative, so btnSaleForExit must be at least 50
                // wide.
                col.Width = btnSaleForExit.Width - 50;
                row = tblNum.RowStyles[1];
                row.SizeType = System.Windows.Forms.SizeType.Absolute;
                row.Height = 290;
                _rowSize = new System.Drawing.Size(50, 43);
                tHeight = 43;
                // Widths here are read from current control positions, so they depend on the
                // layout before this method runs. For example, with a form 914 wide and
                // btnFuncItemPredict at X 650, _keyBoardWidth is 264.
                _itemSaleWidth = this.btnForItem.Location.X;
                _keyBoardWidth = this.Width - this.btnFuncItemPredict.Location.X;
                // Same shrink rule as type 0, but the panel loses only 50 of height. With a width
                // of 264, ww is 258 and lbInput becomes 254.
                if (_keyBoardWidth < this.plSalePosNum2.Width)
                {
                    int ww = SIString.TryInt(_keyBoardWidth) - 6;
                    this.tableLayoutPanelEx1.Size = new System.Drawing.Size(ww, this.tableLayoutPanelEx1.Height - 50);
                    this.tableLayoutPanelEx1.Location = new Point(this.tableLayoutPanelEx1.Location.X - 1, this.tableLayoutPanelEx1.Location.Y);
                    this.lbInput.Size = new Size(ww - 4, this.lbInput.Height);
                    this.lbInput.Location = new Point(this.lbInput.Location.X - 3, this.lbInput.Location.Y);
                }

                col = tlCenter.ColumnStyles[0];
                col.SizeType = System.Windows.Forms.SizeType.Absolute;
                col.Width = SIString.TryInt(_itemSaleWidth);
                // Member detail labels move right by 30 here, against 3 in type 0, to match the
                // wider sale column.
                lblVipBirthday.Location = new Point(lblVipBirthday.Location.X + 30, lblVipBirthday.Location.Y);
                lblRemainNum.Location = new Point(lblRemainNum.Location.X + 30, lblRemainNum.Location.Y);
                lblActDate.Location = new Point(lblActDate.Location.X + 30, lblActDate.Location.Y);
                lblMemo.Location = new Point(lblMemo.Location.X + 30, lblMemo.Location.Y);
                lblInfoTips.Location = new Point(lblInfoTips.Location.X + 35, lblInfoTips.Location.Y);
                lstMsg.Width = SIString.TryInt(_itemSaleWidth);

                // The function column width is copied from the recharge button's width.
                _comFuncWidth = btnSaleForRecharge.Width;
                col = tlCenter.ColumnStyles[1];
                col.SizeType = System.Windows.Forms.SizeType.Absolute;
                col.Width = _comFuncWidth;
                // Only the widths change, so the paging buttons keep their designed height, unlike
                // type 0, which sets it to 30.
                btnSaleDown.Width = SIString.TryInt(_itemSaleWidth / 2);
                btnSaleUp.Width = SIString.TryInt(_itemSaleWidth / 2);

                // Same leftover-width calculation as type 0, done after this preset's column
                // widths are set.
                wZjm = this.Width - this.tblSale.Width - this.plComFunc.Width - this.plClsBig.Width;
                hZjm = wZjm / 2;
            }
            else if (type == 2)//800*600
            {
                row = tblSale.RowStyles[0];
                row.SizeType = System.Windows.Forms.SizeType.Absolute;
                // Adds 6 to the current height instead of setting it, so each call makes the row
                // taller again.
                row.Height += 6;
                _rowSize = new System.Drawing.Size(50, 57);
                tHeight = 57;
            }
        }
    }
}
