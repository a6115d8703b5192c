/*
 * Runs the sale-category page and the custom-payment hotkey page of a POS settings form, plus one
 * checkbox toggle. The category grid is loaded per POS through SYSSaleClsBll and filled either
 * from a multi-select search dialog or by typing codes. Typed codes must be two characters, must
 * exist in scBll and must not repeat in another row; SaveSaleCls writes the grid back and reloads
 * it. The hotkey page builds one label and button per entry of lstCusPay and shows bindings from
 * _keyUsed2, which maps lower-case key text to function records. Key presses on those buttons
 * rebind entries in _keyUsed2 and set both save flags.
 */
using System;
using SISKeyCode = EVMETOR.UnionPay.VELTEVIKString;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using ButtonEx = Microsoft.WinControls.Default.Buttons.ButtonEx;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Device;
using EVMETOR.FOOD.Model;
using System.Data;
using EVMETOR.FOOD.BLL;
using System.Data.Odbc;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.FormCommon;
using System.Data.OleDb;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmMivotorSettingForPOS : FrmSetting
    {
        #region 参数设置
        #region 销售类别设置
        //增加类别
        private void btnClsChoose_Click(object sender, EventArgs e)
        {
            // The dialog is opened with the Cls search flag; its Value is a comma-separated list
            // of chosen codes, or empty when nothing was picked.
            FrmSearchCode frm = new FrmSearchCode(SearchCodeFlag.Cls, "类别编码:", true, "SaleCls");
            frm.ShowDialog();
            if (frm.Value != "")
            {
                // A trailing row with a blank big_cls, such as a placeholder row, is dropped first
                // so the picked codes are not appended after an empty line; it is indexed by the
                // grid row count, so grid rows and table rows are expected to line up.
                if (dgvSaleCls.Rows.Count > 0 && dgvSaleCls.DtSource.Rows[dgvSaleCls.Rows.Count - 1]["big_cls"].ToString().Trim() == "")
                {
                    dgvSaleCls.DtSource.Rows.RemoveAt(dgvSaleCls.Rows.Count - 1);
                    // Committing here leaves no pending deleted row in the table before new rows
                    // are added.
                    dgvSaleCls.DtSource.AcceptChanges();
                }
                string tmpData = string.Empty;
                string codes = frm.Value;
                foreach (string code in codes.Split(','))
                {
                    tmpData = code.TryStr().Trim();

                    // Only codes not already present are added; for example picking "01,02" while
                    // 01 is in the table adds only 02.
                    if (dgvSaleCls.DtSource.Select(string.Format(" big_cls = '{0}'", tmpData)).Length <= 0)
                    {
                        DataRow dr = dgvSaleCls.DtSource.NewRow();

                        dr = dgvSaleCls.DtSource.NewRow();
                        dr["big_cls"] = tmpData.TryStr().Trim();
                        dr["item_clsname"] = scBll.GetItemClsName(tmpData);
                        dgvSaleCls.DtSource.Rows.Add(dr);

                    }
                }
                // The additions are committed and the grid rebound so the new rows and their
                // looked-up names appear.
                dgvSaleCls.DtSource.AcceptChanges();
                dgvSaleCls.DataBind();
            }
        }

        //删除
        private void btnSCDel_Click(object sender, EventArgs e)
        {
            DataTable dt = dgvSaleCls.DataSource as DataTable;

            // Nothing is removed when the grid has no current row.
            if (dgvSaleCls.CurrentRow != null)
            {
                // The table row is taken from the grid row's bound item, so sorting does not change which row is removed.
                dt.Rows.Remove(((DataRowView)dgvSaleCls.CurrentRow.DataBoundItem).Row);
            }
        }

        //单元格改变时
        private void dgvSaleCls_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index means a header cell, which carries no data.
            if (e.RowIndex < 0)
                return;

            DataGridViewColumn dgc = dgvSaleCls.Columns[e.ColumnIndex];
            // The row is reached through the table's DefaultView, which follows the grid's
            // displayed order rather than the table's insertion order.
            DataRowView drv = ((DataTable)((DataGridView)sender).DataSource).DefaultView[e.RowIndex];

            // Only edits to the big_cls column are validated; other columns pass through
            // untouched.
            switch (dgc.Name)
            {
                case "big_cls":
                    string value = drv[dgc.Name].TryStr().Trim();
                    // Clearing the code also clears the name, so a blank row is skipped later by
                    // SaveSaleCls.
                    if (value == string.Empty)
                    {
                        drv["big_cls"] = string.Empty;
                        drv["item_clsname"] = string.Empty;

                        drv.EndEdit();
                        return;
                    }
                    else
                    {
                        // After trimming, the code must be exactly two characters; "1" or "012"
                        // wipes both cells and shows the message.
                        if (value.Length != 2)
                        {
                            drv["big_cls"] = string.Empty;
                            drv["item_clsname"] = string.Empty;

                            drv.EndEdit();
                            MsgBox.Show("请输入两位大类编码!");
                            return;
                        }
                    }
                    // An empty name from the lookup is treated as an unknown category.
                    string clsName = scBll.GetItemClsName(value);
                    if (!string.IsNullOrEmpty(clsName))
                    {
                        string retMsg = string.Empty;
                        // FindSameCls returns true when no other row in the view holds the same
                        // code and fills retMsg otherwise.
                        if (FindSameCls(value, e.RowIndex, ref retMsg))
                        {
                            drv["big_cls"] = value;
                            drv["item_clsname"] = clsName;
                            drv.EndEdit();
                        }
                        else
                        {
                            // On a duplicate the code cell is blanked and the duplicate message
                            // shown.
                            drv["big_cls"] = string.Empty;
                            if (!string.IsNullOrEmpty(retMsg))
                            {
                                MsgBox.Show(retMsg);
                            }
                        }
                    }
                    else
                    {
                        // An unknown code is cleared through the grid cell itself before the
                        // warning is shown.
                        dgvSaleCls[e.ColumnIndex, e.RowIndex].Value = string.Empty;
                        MsgBox.Show("该类别不存在!");
                    }
                    break;
            }
        }

        //初始化销售类别
        public bool InitSaleCls()
        {
            // Column definitions are applied before the data is bound, so the two columns from
            // GetSelectSaleClsColums are in place when rows arrive.
            dgvSaleCls.ListColumn = this.GetSelectSaleClsColums();
            dgvSaleCls.SetDataGridViewColumns();
            SYSSaleClsBll salecBll = new SYSSaleClsBll();
            // Categories are loaded for the current _pos_id only.
            DataTable dt = salecBll.GetSaleCls(this._pos_id);
            dgvSaleCls.DtSource = dt;
            dgvSaleCls.DataBind();
            return true;
        }

        //保存销售类别
        public bool SaveSaleCls()
        {
            List<t_rm_salecls_info> modeSaleCls = new List<t_rm_salecls_info>();
            string cls = string.Empty;
            // The saved list is read from the grid rows, so it reflects what is displayed; blank
            // codes are skipped, and when _pos_id is empty no rows are collected yet SaveSaleCls
            // is still called with an empty list.
            foreach (DataGridViewRow row in dgvSaleCls.Rows)
            {
                cls = row.Cells["big_cls"].Value.TryStr().Trim();
                if (cls == string.Empty) continue;
                if (cls == string.Empty) continue;
                if (string.IsNullOrEmpty(_pos_id)) continue;
                t_rm_salecls_info model = new t_rm_salecls_info();
                model.pos_id = _pos_id;
                model.big_cls = cls;
                modeSaleCls.Add(model);
            }
            SYSSaleClsBll tmpSaleBll = new SYSSaleClsBll();
            // The whole list for this POS is passed in one call, then the grid is reloaded so it
            // shows the stored state.
            tmpSaleBll.SaveSaleCls(_pos_id, modeSaleCls);
            InitSaleCls();
            return true;
        }

        //检查是否存在相同类别
        protected bool FindSameCls(string clsNo, int curRow, ref string retMsg)
        {
            int rowid = 0;
            if (FindClsNoFromList(dgvSaleCls.DtSource.DefaultView, clsNo.Trim(), curRow, ref rowid))
            {
                // The reported row is one-based; a match at view index 2 is shown as row 3.
                retMsg = "第" + (rowid + 1).ToString() + "行存在相同项[" + clsNo.Trim() + "]，单据不允许重复项，请重新输入！";
                return false;
            }
            return true;
        }

        //判断是否存在
        private bool FindClsNoFromList(DataView TBindingData, string clsNo, int curRow, ref int rowId)
        {
            // An empty code never counts as a duplicate.
            if (string.IsNullOrEmpty(clsNo))
            {
                return false;
            }
            string itemclsno = "";
            for (int i = 0; i < TBindingData.Count; i++)
            {
                itemclsno = TBindingData[i]["big_cls"].ToString().Trim();
                if (string.IsNullOrEmpty(itemclsno))
                {
                    itemclsno = string.Empty;
                }
                // The comparison ignores case and skips the row being edited; typing "ab" on row 0
                // while row 2 holds "AB" sets rowId to 2, and the first match found wins.
                if (itemclsno.ToUpper() == clsNo.ToUpper() && curRow != i)
                {
                    rowId = i;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 获取表格设置列信息
        /// </summary>
        /// <returns></returns>
        public List<object> GetSelectSaleClsColums()
        {
            // The list order is the column order: the editable code column first, then the
            // read-only name column.
            List<object> rt = new List<object>();
            DataColumnParm hotKey = new DataColumnParm();
            hotKey.ColumnName = "big_cls";
            hotKey.HeadText = "类别编码";
            hotKey.Width = 200;
            hotKey.IsReadonly = false;

            DataColumnParm funcName = new DataColumnParm();
            funcName.ColumnName = "item_clsname";
            funcName.HeadText = "类别名称";
            funcName.Width = 220;
            funcName.IsReadonly = true;

            rt.Add(hotKey);
            rt.Add(funcName);

            return rt;
        }

        #endregion

        #region 自定义支付功能键

        private void InitCusPayHotKey()
        {
            // With no custom payments, the template label and button are hidden and nothing is
            // built.
            if (this.lstCusPay.Count == 0)
            {
                this.lblCusPayHotKey.Visible = false;
                this.btnCusPayHotKey.Visible = false;
                return;
            }
            // Without a server connection the method stops before any button is tagged or wired.
            if (!_isConnServer) return;

            // The template label and button placed on the page serve as the first payment entry.
            this.lblCusPayHotKey.Text = this.lstCusPay[0].pay_name + "：";
            // The Tag holds the prefix plus the lower-cased pay_way; keyBtn3_PreviewKeyDown uses
            // it to identify the function and the payment.
            this.btnCusPayHotKey.Tag = GPAR2.cusPayHKprefix + this.lstCusPay[0].pay_way.ToLower();
            this.btnCusPayHotKey.PreviewKeyDown += new PreviewKeyDownEventHandler(keyBtn3_PreviewKeyDown);

            // y and x hold the horizontal positions of label and button, y0 and x0 their vertical
            // ones; each entry sits 25 px below the previous, and entries 10 and 20 start a new
            // column 220 px to the right at the template's top, so entries 0–9, 10–19 and 20
            // onward fill three columns.
            int incHeigh = 25;
            int incWidth = 220;
            int y0 = this.lblCusPayHotKey.Location.Y;
            int y = this.lblCusPayHotKey.Location.X;
            int x0 = this.btnCusPayHotKey.Location.Y;
            int x = this.btnCusPayHotKey.Location.X;

            t_bd_payment_info tmpInfo;
            for (int i = 1; i <= this.lstCusPay.Count - 1; i++)
            {
                tmpInfo = lstCusPay[i];
                if (i == 10 || i == 20)
                {
                    y += incWidth;
                    x += incWidth;

                    y0 = this.lblCusPayHotKey.Location.Y;
                    x0 = this.btnCusPayHotKey.Location.Y;
                }
                else
                {
                    y0 += incHeigh;
                    x0 += incHeigh;
                }

                Label lbl = new Label();
                ButtonEx btn = new ButtonEx();
                this.tpCusPayHotKey.Controls.Add(lbl);
                this.tpCusPayHotKey.Controls.Add(btn);
                lbl.Size = this.lblCusPayHotKey.Size;
                lbl.AutoSize = false;
                lbl.Location = new Point(y, y0);
                lbl.Text = tmpInfo.pay_name + "：";
                btn.Size = this.btnCusPayHotKey.Size;
                btn.Location = new Point(x, x0);
                btn.Tag = GPAR2.cusPayHKprefix + tmpInfo.pay_way.ToLower();
                btn.PreviewKeyDown += new PreviewKeyDownEventHandler(keyBtn3_PreviewKeyDown);
                // Every generated button starts unset; the loop below overwrites the text where a
                // binding exists.
                btn.Text = "未设置";
            }

            // For each binding, the button whose Tag equals func_id ignoring case shows the key
            // when flag is "1" and "未设置" otherwise; only controls of exactly the runtime type of
            // btnCan are checked, and the first match ends the search.
            foreach (KeyValuePair<string, t_rm_function> kv in this._keyUsed2)
            {
                foreach (Control tpc in this.tpCusPayHotKey.Controls)
                {
                    if (tpc.GetType() != this.btnCan.GetType())
                        continue;
                    if (tpc.Tag == null)
                        continue;

                    if (SIString.TryStr(tpc.Tag).Trim().ToLower() == kv.Value.func_id.ToLower())
                    {
                        if (kv.Value.flag == "1")
                        {
                            tpc.Text = kv.Key.ToLower();
                            break;
                        }
                        else
                        {
                            tpc.Text = "未设置";
                            break;
                        }
                    }
                }
            }
        }
        private void keyBtn3_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            try
            {
                Button keyBtn = sender as Button;
                // keyItem[0] is the Tag up to the first space and is compared against func_id.
                string[] keyItem = keyBtn.Tag.ToString().Trim().Split(' ');
                Keys key = e.KeyData;

                // Lone modifiers, Escape, NumLock, digits, arrows, Decimal and F1–F12 are ignored;
                // the range and equality tests use KeyData, so the same key held with Ctrl or
                // Shift is not filtered out.
                if (e.KeyCode == Keys.ShiftKey) return;
                if (e.KeyCode == Keys.ControlKey) return;
                if (key == Keys.Control) return;
                if (e.KeyCode == Keys.Menu) return;
                if (key == Keys.Escape) return;
                if (key == Keys.NumLock) return;
                if (key >= Keys.NumPad0 && key <= Keys.NumPad9) return;
                if (key >= Keys.D0 && key <= Keys.D9) return;
                if (key == Keys.Up) return;
                if (key == Keys.Down) return;
                if (key == Keys.Left) return;
                if (key == Keys.Right) return;
                if (key == Keys.Decimal) return;
                if (key == Keys.F1) return;
                if (key == Keys.F2) return;
                if (key == Keys.F3) return;
                if (key == Keys.F4) return;
                if (key == Keys.F5) return;
                if (key == Keys.F6) return;
                if (key == Keys.F7) return;
                if (key == Keys.F8) return;
                if (key == Keys.F9) return;
                if (key == Keys.F10) return;
                if (key == Keys.F11) return;
                if (key == Keys.F12) return;

                #region 如果键值被使用，则不允许重复使用
                // When ParseKeyCode yields an empty string, Return becomes "ENTER" and any other
                // key uses its enum name; the lower-cased result is the dictionary key format.
                string keyVal = SISKeyCode.ParseKeyCode(false, key);
                if (keyVal == "")
                {
                    if (key == Keys.Return)
                    {
                        keyVal = "ENTER";
                    }
                    else
                    {
                        keyVal = key.ToString();
                    }
                }
                keyVal = keyVal.ToLower();
                // A key already bound with flag "1" to a different function is refused with a tip
                // naming that function; rebinding to the same function or over a flag "0" entry is
                // allowed.
                if (this._keyUsed2.ContainsKey(keyVal))
                {
                    if ((this._keyUsed2[keyVal].func_id != keyItem[0]) && (this._keyUsed2[keyVal].flag == "1"))
                    {
                        string msgStr = string.Format("提示信息：当前按键已经被“{0}”使用，请选择其它按键！", this._keyUsed2[keyVal].func_name);
                        this.lblCusPayTIP.Text = msgStr;
                        return;
                    }
                }
                #endregion
                #region 判断该键值是否可以
                // Buttons marked "后台屏蔽" cannot be assigned.
                if (keyBtn.Text == "后台屏蔽")
                {
                    this.lblCusPayTIP.Text = "提示信息：后台[POS功能设置]应先定义该功能键或使该键可用！";
                    return;
                }
                // Space unbinds: the record stored under the button's current key text stays in
                // the dictionary with flag "0", and both save flags are set; Space on an unset
                // button does nothing.
                if (key == Keys.Space)
                {
                    if (keyBtn.Text != "未设置")
                    {
                        t_rm_function tmpFunc = this._keyUsed2[keyBtn.Text.ToLower()];
                        tmpFunc.flag = "0";
                        keyBtn.Text = "未设置";
                        keyBtn.Focus();
                        this._keyNeedSavKey = true;
                        this._keyNeedSavKey2 = true;
                      
                    }
                    return;
                }
                #endregion

                // For an unset button, the dictionary is searched for a record with this button's
                // func_id; with several matches the last one wins.
                t_rm_function tmp = null;
                string findFuncName = keyBtn.Text;
                if (findFuncName == "未设置")
                {
                    foreach (KeyValuePair<string, t_rm_function> kv in this._keyUsed2)
                    {
                        if (kv.Value.func_id == keyItem[0])
                        {
                            findFuncName = kv.Key;
                        }
                    }
                }
                // With no existing record, a new one is built from the full Tag, named after the
                // lstCusPay entry whose pay_way matches the Tag with the prefix stripped, and
                // enabled.
                if (findFuncName == "未设置")
                {
                    tmp = new t_rm_function();
                    tmp.func_id = keyBtn.Tag.ToString();

                    string findPayWay = keyBtn.Tag.ToString().Replace(GPAR2.cusPayHKprefix, "");
                    t_bd_payment_info findPayInfo = this.lstCusPay.Find(x => x.pay_way.ToLower() == findPayWay.ToLower());
                    if (findPayInfo != null)
                    {
                        tmp.func_name = findPayInfo.pay_name;
                    }

                    tmp.flag = "1";
                }
                else
                {
                    // An existing record is moved to the pressed key and enabled.
                    tmp = this._keyUsed2[findFuncName.ToLower()];
                    tmp.pos_key = keyVal;
                    tmp.flag = "1";
                }
                // The record is re-keyed: it is removed under its old key, any entry already under
                // the new key is dropped, and it is added under the new key; a button bound to "a"
                // pressed with "b" ends with only "b" and shows "b".
                this._keyUsed2.Remove(findFuncName.ToLower());
                if (this._keyUsed2.ContainsKey(keyVal.ToLower()))
                {
                    this._keyUsed2.Remove(keyVal.ToLower());
                }
                this._keyUsed2.Add(keyVal.ToLower(), tmp);
                keyBtn.Text = keyVal.ToLower();
                keyBtn.Focus();
                this._keyNeedSavKey2 = true;
                this._keyNeedSavKey = true;
            }
            catch (Exception ex)
            {
                // Any exception, for example from a button without a Tag, is reported in a message
                // box instead of escaping the key handler.
                MsgBox.Show("设置错误，错误信息:\r\n" + ex.Message);
            }
        }
        #endregion

        #region 重量四舍五入
        private void chkWeighRounding_CheckedChanged(object sender, EventArgs e)
        {
            // The rounding-type list can only be changed while weight rounding is checked.
            this.cbbWeighRoundingType.Enabled = this.chkWeighRounding.Checked;
        }
        #endregion

        #endregion
    }
}
