/*
 * Backs a popup form that creates or edits one item record. The constructor binds the three
 * drop-downs and reveals up to six configurable attribute controls, and the Load handler fills the
 * form from the stored item or from a default template. SaveData validates with CheckData, builds
 * a t_bd_item_info with GetItemModel and sends it through PMSheetMasterBll.SaveAppItem. _editType
 * decides the mode passed with each save, and the buttons flip it after a successful save. Unsaved
 * changes are found by comparing a GetFormMsg snapshot taken after each load or save with a fresh
 * one, while the supplier's sale way, chkFreshFruit and the item type together drive the stock
 * checkbox.
 */
using System;
using FrmPopup = EVMETOR.FOOD.Client.FormBase.FrmPopup;
using ButtonEx = Microsoft.WinControls.Default.Buttons.ButtonEx;
using LabelEx = EVMETOR.Win.Controls.LabelEx;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using SIPinYinHelper = EVMETOR.Client.Common.ChinesePinYinHelper;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Text.RegularExpressions;

using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.BLL;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 商品新建编辑界面
    /// </summary>
    public class FrmItem : FrmPopup
    {
        /// <summary>
        /// Add or Edit. LoadData sets it from whether an item number is present, btnSave_Click
        /// switches it to Edit and btnSaveAndNew_Click back to Add, and SaveData casts it to int
        /// for SaveAppItem.
        /// </summary>
        private EditMode _editType;

        public String ItemNo
        {
            get { return _itemNo; }
        }

        public EditMode EditType
        {
            get { return _editType; }
        }

        public String ClsNo
        {
            get { return _clsNo; }
        }

        public String BrandNo
        {
            get { return _brandNo; }
        }

        public String SupcustNo
        {
            get { return _supcustNo; }
        }

        /// <summary>
        /// Snapshot string from GetFormMsg taken after the last load or successful save;
        /// btnClose_Click and btnNew_Click treat any difference from a fresh snapshot as unsaved
        /// changes.
        /// </summary>
        public string StrOldMsg
        {
            get { return _strOldMsg; }
        }

        /// <summary>
        /// Item number to edit; an empty value makes LoadData enter Add mode, and btnNew_Click
        /// clears it to force that.
        /// </summary>
        private String _itemNo = String.Empty;
        private PMSheetMasterBll _pmBll = new PMSheetMasterBll();
        private String _clsNo = String.Empty;
        private String _brandNo = String.Empty;
        private String _supcustNo = String.Empty;
        private string _strOldMsg = string.Empty;
        /// <summary>
        /// Model built by the most recent SaveData call. It is assigned before the save is sent, so
        /// it is set even when that save then fails; CopyFromLastSaved reads it when chb_CopyLast
        /// is ticked.
        /// </summary>
        private t_bd_item_info lastSavedItem;

        private System.ComponentModel.IContainer components;
        private ButtonEx btnSave;
        private ButtonEx btnNew;
        private GroupBoxEx gbOther;
        private GroupBoxEx gbBase;
        private GroupBoxEx gbPrice;
        private UControls.UCSearchCodeName ucBrand;
        private TextBoxEx txtItemName;
        private TextBoxEx txtSubNo;
        private UControls.UCSearchCodeName ucCls;
        private TextBoxEx txtItemNo;
        private LabelEx labelEx8;
        private LabelEx labelEx7;
        private LabelEx labelEx6;
        private LabelEx labelEx5;
        private LabelEx labelEx4;
        private LabelEx labelEx2;
        private LabelEx labelEx1;
        private UControls.UCSearchCodeName ucSupcust;
        private TextBoxEx txtProductArea;
        private TextBoxEx txtItemSize;
        private TextBoxEx txtUnitNo;
        private TextBoxEx txtItemRem;
        private TextBoxEx txtItemSubName;
        private TextBoxEx txtBasePrice;
        private TextBoxEx txtSalePrice;
        private TextBoxEx txtPrice;
        private LabelEx labelEx12;
        private LabelEx labelEx11;
        private LabelEx labelEx10;
        private LabelEx labelEx3;
        private LabelEx labelEx17;
        private LabelEx labelEx16;
        private LabelEx labelEx15;
        private TextBoxEx txtSaleTax;
        private TextBoxEx txtPurchaseTax;
        private TextBoxEx txtSaleMinPrice;
        private TextBoxEx txtVipPrice;
        private LabelEx labelEx14;
        private LabelEx labelEx21;
        private LabelEx labelEx19;
        private ComboBoxEx cmbSaleFlag;
        private TextBoxEx txtRalvibexNum;
        private TextBoxEx txtABC;
        private LabelEx labelEx26;
        private GroupBoxEx gbDefine;
        private CheckBoxEx chkEngift;
        private CheckBoxEx chkEndis;
        private CheckBoxEx chkChangePrice;
        private TextBoxEx txtRetRate;
        private LabelEx labelEx30;
        private CheckBoxEx chkItemStock;
        private ComboBoxEx cmbCombSta;
        private TextBoxEx txtSupRate;
        private LabelEx labelEx20;
        private LabelEx labelEx13;
        private TextBoxEx textBoxEx2;
        private LabelEx labelEx24;
        private TextBoxEx textBoxEx1;
        private LabelEx labelEx23;
        private CheckBoxEx chkVipFlag;
        private UControls.UCCombList ucComb1;
        private UControls.UCTextView ucText1;
        private UControls.UCTextView ucText6;
        private UControls.UCCombList ucComb6;
        private UControls.UCCombList ucComb5;
        private UControls.UCTextView ucText5;
        private UControls.UCTextView ucText4;
        private UControls.UCCombList ucComb4;
        private UControls.UCCombList ucComb3;
        private UControls.UCTextView ucText3;
        private UControls.UCTextView ucText2;
        private UControls.UCCombList ucComb2;
        private ButtonEx btnSaveAndNew;
        private ComboBoxEx cmbMeasureFlag;
        private LabelEx labelEx9;
        private CheckBoxEx chkFreshFruit;
        private CheckBoxEx chb_CopyLast;

        /// <summary>
        /// itemNo selects the item to edit, and the three code arguments preset class, brand and
        /// supplier for a new item, taking precedence over the default template in LoadData.
        /// </summary>
        public FrmItem(String itemNo, String clsNo, String brandNo, String supcustNo)
        {
            InitializeComponent();
            _itemNo = itemNo;
            _clsNo = clsNo;
            _brandNo = brandNo;
            _supcustNo = supcustNo;

            // Removing before adding guarantees the supplier lookup handler is attached only once.
            this.ucSupcust.ButtonClick -= ucSupcust_ButtonClick;
            this.ucSupcust.ButtonClick += ucSupcust_ButtonClick;

            // Each drop-down is bound to a lookup table from GCommonBll.GetCombData, showing its
            // "text" column and storing its "value" column, and starts on the first entry.
            cmbCombSta.DataSource = GCommonBll.GetCombData("ItemType");
            cmbCombSta.DisplayMember = "text";
            cmbCombSta.ValueMember = "value";
            cmbCombSta.SelectedIndex = 0;

            cmbSaleFlag.DataSource = GCommonBll.GetCombData("PurStatus");
            cmbSaleFlag.DisplayMember = "text";
            cmbSaleFlag.ValueMember = "value";
            cmbSaleFlag.SelectedIndex = 0;

            cmbMeasureFlag.DataSource = GCommonBll.GetCombData("MeasureFlag");
            cmbMeasureFlag.DisplayMember = "text";
            cmbMeasureFlag.ValueMember = "value";
            cmbMeasureFlag.SelectedIndex = 0;

            // All six attribute keys start as "00", meaning not configured; GetSysParm("000", ht)
            // fills them from the system parameters, and any key still "00" is skipped below.
            Hashtable ht = new Hashtable();
            ht.Add("item_pro_code1", "00");
            ht.Add("item_pro_code2", "00");
            ht.Add("item_pro_code3", "00");
            ht.Add("item_pro_code4", "00");
            ht.Add("item_pro_code5", "00");
            ht.Add("item_pro_code6", "00");
            GCommonBll.GetSysParm("000", ht);
            if (ht != null && ht.Count > 0)
            {
                int i = 1;
                // Hashtable enumerates keys in hash order, not insertion order, so the slot index
                // i follows that order and only increments for configured keys; with three
                // configured keys, slots 1 to 3 are used whatever the key numbers are.
                foreach (string key in ht.Keys)
                {
                    string str = SIString.TryStr(ht[key]);
                    if (str.Equals("00"))
                    {
                        continue;
                    }

                    // A configured value is read as "<type part>/<title>", where the second
                    // character of the type part is the control kind; for example "x1/Colour"
                    // yields kind "1" and title "Colour", so the drop-down of that slot is shown.
                    string[] arr = str.Split('/');
                    string strType = arr[0];
                    string strTitle = arr[1];

                    SetGbDefineTitle(i, strType.Substring(1, 1), strTitle, key);

                    i++;
                }
            }
        }

        /// <summary>
        /// Runs when chkFreshFruit changes, when cmbCombSta's selection changes and after each
        /// supplier refresh. A sale-way text of "联营", a ticked chkFreshFruit or an item type value
        /// of "1" forces the stock box off and locks it. Any other combination forces it on and
        /// editable, so this overrides whatever stock flag was loaded or copied.
        /// </summary>
        private void ItemStockChkStateChanging(object sender, EventArgs e)
        {
            if (this.textBoxEx1.Text.Equals("联营")
                || this.chkFreshFruit.Checked || (this.cmbCombSta.SelectedValue != null && this.cmbCombSta.SelectedValue.ToString().Equals("1")))
            {
                this.chkItemStock.Checked = false;
                this.chkItemStock.Enabled = false;
            }
            else
            {
                this.chkItemStock.Checked = true;
                this.chkItemStock.Enabled = true;
            }
        }

        /// <summary>
        /// Looks up the supplier's sale way through GCommonBll.GetSuplySaleWay. An empty result
        /// clears the read-only textBoxEx1, "A" shows "购销" and any other code shows "联营". The stock
        /// rule is then reapplied because it reads that text.
        /// </summary>
        private void ucSupcust_ButtonClick(object sender, EventArgs e)
        {
            string strWay = GCommonBll.GetSuplySaleWay(this.ucSupcust.Value);
            if (string.IsNullOrEmpty(strWay))
            {
                this.textBoxEx1.Text = string.Empty;
            }
            else
            {
                this.textBoxEx1.Text = strWay.Equals("A") ? "购销" : "联营";
            }

            ItemStockChkStateChanging(null, null);
        }

        /// <summary>
        /// 商品自定义属性
        /// </summary>
        /// <param name="index"></param>
        /// <param name="type">0：文本框；1：下拉框</param>
        /// <param name="title"></param>
        /// <param name="tag"></param>
        private void SetGbDefineTitle(int index, string type, string title, string tag)
        {
            // Each slot index has a text control ucText{index} and a drop-down ucComb{index}; type
            // "0" picks the text one and anything else the drop-down. The match gets the title,
            // stores the attribute key in Tag for LoadProcode and GetItmeProCode to match on, and
            // is made visible. Visible controls are skipped and the loop stops at the first match,
            // so each call shows at most one control; an index above six matches nothing.
            foreach (Control ctrl in this.gbDefine.Controls)
            {
                if (ctrl.Visible) continue;
                if (type.Equals("0"))
                {
                    UControls.UCTextView ucText = ctrl as UControls.UCTextView;
                    if (ucText == null || !ucText.Name.Equals(string.Format("ucText{0}", index)))
                    {
                        continue;
                    }

                    ucText.Title = title;
                    ucText.Tag = tag;
                    ucText.Visible = true;
                    break;
                }
                else
                {
                    UControls.UCCombList ucCombList = ctrl as UControls.UCCombList;
                    if (ucCombList != null && ucCombList.Name.Equals(string.Format("ucComb{0}", index)))
                    {
                        ucCombList.Title = title;
                        ucCombList.Tag = tag;
                        ucCombList.Visible = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 加载最新商品信息
        /// </summary>
        private void LoadData()
        {
            // An empty ItemNo means Add. Edit reads the item for the current stock through
            // GetAppItem, while Add reads a template row from GetDefaultItem. nullData marks a
            // missing or empty table, and every field then falls back to a blank, "0.00" or a
            // fixed drop-down entry instead of reading row 0.
            _editType = String.IsNullOrEmpty(ItemNo) ? EditMode.Add : EditMode.Edit;
            bool nullData = false;
            DataTable dt = null;
            if (EditType == EditMode.Edit)
            {
                // When the edited item is not found, nullData leaves every identity field blank
                // rather than failing.
                dt = _pmBll.GetAppItem(GVar.StockNo, ItemNo);
                if (dt == null || dt.Rows.Count <= 0) nullData = true;
                this.txtItemNo.Text = nullData ? "" : SIString.TryStr(dt.Rows[0]["item_no"]).Trim();
                this.txtSubNo.Text = nullData ? "" : SIString.TryStr(dt.Rows[0]["item_subno"]).Trim();
                this.ucCls.RealValue = nullData ? "" : SIString.TryStr(dt.Rows[0]["item_clsno"]).Trim();
                this.txtItemName.Text = nullData ? "" : SIString.TryStr(dt.Rows[0]["item_name"]).Trim();
                this.ucBrand.RealValue = nullData ? "" : SIString.TryStr(dt.Rows[0]["item_brand"]).Trim();
                this.ucSupcust.RealValue = nullData ? "" : SIString.TryStr(dt.Rows[0]["main_supcust"]).Trim();
                this.txtProductArea.Text = nullData ? "" : SIString.TryStr(dt.Rows[0]["product_area"]).Trim();
                this.txtSupRate.Text = nullData ? "" : SIString.TryStr(dt.Rows[0]["sup_ly_rate"]).Trim();
            }
            else
            {
                dt = _pmBll.GetDefaultItem();
                if (dt == null || dt.Rows.Count <= 0) nullData = true;
                this.txtItemNo.Text = "";
                this.txtSubNo.Text = "";
                // An explicit class, brand or supplier from the constructor wins over the
                // template; without a template row the brand falls back to the code "PP", while
                // class and supplier stay empty.
                this.ucCls.RealValue = string.IsNullOrEmpty(ClsNo) ? (nullData ? "" : SIString.TryStr(dt.Rows[0]["item_clsno"]).Trim()) : ClsNo;
                this.txtItemName.Text = "";
                this.ucBrand.RealValue = string.IsNullOrEmpty(BrandNo) ? (nullData ? "PP" : SIString.TryStr(dt.Rows[0]["item_brand"]).Trim()) : BrandNo;
                this.ucSupcust.RealValue = string.IsNullOrEmpty(SupcustNo) ? (nullData ? "" : SIString.TryStr(dt.Rows[0]["main_supcust"]).Trim()) : SupcustNo;
                this.txtProductArea.Text = "";
                this.txtSupRate.Text = "";
            }
            // This and every later field reads from whichever table the branch above loaded, so a
            // new item also inherits the template's sub-name, unit, prices, flags and attributes.
            this.txtItemSubName.Text = nullData ? "" : SIString.TryStr(dt.Rows[0]["item_subname"]).Trim();
            this.txtItemRem.Text = nullData ? "" : SIString.TryStr(dt.Rows[0]["item_rem"]).Trim();
            this.txtUnitNo.Text = nullData ? "" : SIString.TryStr(dt.Rows[0]["unit_no"]).Trim();
            this.txtItemSize.Text = nullData ? "" : SIString.TryStr(dt.Rows[0]["item_size"]).Trim();

            // Without a row, prices and purchase tax default to "0.00", while sale tax and return
            // rate default to blank, which GetItemModel later turns into null.
            if (nullData)
            {
                this.txtPrice.Text = "0.00";
            }
            else
            {
                this.txtPrice.Text = SIString.TryStr(dt.Rows[0]["price"]).Trim();
            }
            if (nullData)
            {
                this.txtBasePrice.Text = "0.00";
            }
            else
            {
                this.txtBasePrice.Text = SIString.TryStr(dt.Rows[0]["base_price"]).Trim();
            }
            if (nullData)
            {
                this.txtSalePrice.Text = "0.00";
            }
            else
            {
                this.txtSalePrice.Text = SIString.TryStr(dt.Rows[0]["sale_price"]).Trim();
            }
            if (nullData)
            {
                this.txtVipPrice.Text = "0.00";
            }
            else
            {
                this.txtVipPrice.Text = SIString.TryStr(dt.Rows[0]["vip_price"]).Trim();
            }
            if (nullData)
            {
                this.txtSaleMinPrice.Text = "0.00";
            }
            else
            {
                this.txtSaleMinPrice.Text = SIString.TryStr(dt.Rows[0]["sale_min_price"]).Trim();
            }
            if (nullData)
            {
                this.txtPurchaseTax.Text = "0.00";
            }
            else
            {
                this.txtPurchaseTax.Text = SIString.TryStr(dt.Rows[0]["purchase_tax"]).Trim();
            }
            if (nullData)
            {
                this.txtSaleTax.Text = "";
            }
            else
            {
                this.txtSaleTax.Text = SIString.TryStr(dt.Rows[0]["sale_tax"]).Trim();
            }
            if (nullData)
            { this.cmbCombSta.SelectedIndex = 0; }
            else
            {
                this.cmbCombSta.SelectedValue = SIString.TryInt(dt.Rows[0]["combine_sta"]);
            }
            // Without a row the sale flag selects the second list entry, unlike the other
            // drop-downs, which take the first.
            if (nullData)
            { this.cmbSaleFlag.SelectedIndex = 1; }
            else
            {
                this.cmbSaleFlag.SelectedValue = SIString.TryInt(dt.Rows[0]["status"]);
            }

            if (nullData)
            { this.cmbMeasureFlag.SelectedIndex = 0; }
            else
            {
                this.cmbMeasureFlag.SelectedValue = SIString.TryInt(dt.Rows[0]["measure_flag"]);
            }
            if (nullData)
            {
                this.txtRetRate.Text = "";
            }
            else
            {
                this.txtRetRate.Text = SIString.TryStr(dt.Rows[0]["return_rate"]).Trim();
            }
            this.txtABC.Text = nullData ? "" : SIString.TryStr(dt.Rows[0]["item_supcust"]).Trim();

            this.chkVipFlag.Checked = !nullData && SIString.TryInt(dt.Rows[0]["vip_ralvibex_flag"]) == 1;
            // txtRalvibexNum is enabled first and disabled again only when chkVipFlag ends up
            // ticked.
            this.txtRalvibexNum.Enabled = true;
            if (nullData)
            {
                this.txtRalvibexNum.Text = "";
            }
            else
            {
                this.txtRalvibexNum.Text = SIString.TryStr(dt.Rows[0]["vip_ralvibex_num"]).Trim();
            }
            if (this.chkVipFlag.Checked)
            {
                this.txtRalvibexNum.Enabled = false;
            }
            this.chkChangePrice.Checked = !nullData && SIString.TryInt(dt.Rows[0]["change_price"]) == 1;
            this.chkEndis.Checked = !nullData && SIString.TryInt(dt.Rows[0]["en_dis"]) == 1;
            this.chkEngift.Checked = !nullData && SIString.TryInt(dt.Rows[0]["en_gift"]) == 1;
            // One stored item_stock value drives two boxes: 0 ticks chkItemStock, 1 ticks
            // chkFreshFruit and anything else leaves both clear. Ticking chkFreshFruit raises its
            // CheckedChanged handler, and the supplier refresh at the end recomputes the stock box
            // anyway.
            this.chkItemStock.Checked = !nullData && SIString.TryInt(dt.Rows[0]["item_stock"]) == 0;
            this.chkFreshFruit.Checked = !nullData && SIString.TryInt(dt.Rows[0]["item_stock"]) == 1;

            // Attribute values only reach controls made visible in the constructor; values for
            // unconfigured keys are dropped.
            if (!nullData)
            {
                //商品自定义属性
                LoadProcode("item_pro_code1", SIString.TryStr(dt.Rows[0]["pro_code1"]).Trim());
                LoadProcode("item_pro_code2", SIString.TryStr(dt.Rows[0]["pro_code2"]).Trim());
                LoadProcode("item_pro_code3", SIString.TryStr(dt.Rows[0]["pro_code3"]).Trim());
                LoadProcode("item_pro_code4", SIString.TryStr(dt.Rows[0]["pro_code4"]).Trim());
                LoadProcode("item_pro_code5", SIString.TryStr(dt.Rows[0]["pro_code5"]).Trim());
                LoadProcode("item_pro_code6", SIString.TryStr(dt.Rows[0]["pro_code6"]).Trim());
            }

            // The item number can only be typed for a new item; in Edit mode it identifies the
            // record and stays locked.
            this.txtItemNo.Enabled = EditType == EditMode.Add;

            // Refreshes the sale-way text for the loaded supplier and reapplies the stock rule
            // once all fields are set.
            ucSupcust_ButtonClick(null,null);
        }

        /// <summary>
        /// Writes value into the visible attribute control whose Tag equals the key. Hidden
        /// controls and controls without a Tag are skipped, and if no control matches, nothing
        /// changes.
        /// </summary>
        private void LoadProcode(string tag, string value)
        {
            foreach (Control ctrl in this.gbDefine.Controls)
            {
                if (!ctrl.Visible) continue;
                UControls.UCTextView ucText = ctrl as UControls.UCTextView;
                if (ucText != null)
                {
                    if (ucText.Tag == null || ucText.Tag.ToString() == "") continue;
                    if (ucText.Tag.ToString().Equals(tag))
                    {
                        ucText.Value = value;
                    }
                }
                else
                {
                    UControls.UCCombList ucCombList = ctrl as UControls.UCCombList;
                    if (ucCombList != null)
                    {
                        if (ucCombList.Tag == null || ucCombList.Tag.ToString() == "") continue;
                        if (ucCombList.Tag.ToString().Equals(tag))
                        {
                            ucCombList.Value = value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The snapshot is taken only after LoadData, so loaded values do not count as user
        /// changes.
        /// </summary>
        private void FrmVipInfo_Load(object sender, EventArgs e)
        {
            LoadData();
            _strOldMsg = GetFormMsg(this);
        }

        /// <summary>
        /// On success the snapshot is refreshed and the form switches to Edit with the item number
        /// locked, so a second save of the same item is sent in Edit mode.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            var ok = SaveData();
            if (!ok) { return; }
            _strOldMsg = GetFormMsg(this);
            _editType = EditMode.Edit;
            this.txtItemNo.Enabled = false;
        }

        /// <summary>
        /// After a successful save the form returns to Add mode and clears the five identity text
        /// boxes, keeping the other fields. The snapshot is taken before the clearing, so it
        /// reflects the saved values rather than the emptied form. CopyFromLastSaved then overlays
        /// the saved model when chb_CopyLast is ticked.
        /// </summary>
        private void btnSaveAndNew_Click(object sender, EventArgs e)
        {
            var ok = SaveData();
            if (!ok) { return; }
            _strOldMsg = GetFormMsg(this);
            _editType = EditMode.Add;
            this.txtItemNo.Enabled = true;
            this.txtItemNo.Text = string.Empty;
            this.txtSubNo.Text = string.Empty;
            this.txtItemName.Text = string.Empty;
            this.txtItemSubName.Text = string.Empty;
            this.txtItemRem.Text = string.Empty;
            CopyFromLastSaved(lastSavedItem);
        }

        /// <summary>
        /// Closing with changes asks whether to save. A Yes whose save fails sets DialogResult to
        /// None and returns, keeping the form open, while No, an unchanged form or a successful
        /// save closes it.
        /// </summary>
        protected override void btnClose_Click(object sender, EventArgs e)
        {
            string formMsg = GetFormMsg(this);
            if (!StrOldMsg.Equals(formMsg))
            {
                DialogResult dr = MsgBox.ShowYesNo("存在修改数据，是否保存？");
                if (dr == DialogResult.Yes)
                {
                    var ok = SaveData();
                    if (!ok)
                    {
                        this.DialogResult = DialogResult.None;
                        return;
                    }
                }
            }

            this.Close();
        }

        /// <summary>
        /// When the form differs from the snapshot the user may save first, and a failed save
        /// aborts. After either answer the mode is set to Edit so the reload below runs; an
        /// unchanged form already in Add mode is not reloaded.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            string formMsg = GetFormMsg(this);
            if (!StrOldMsg.Equals(formMsg))
            {
                DialogResult dr = MsgBox.ShowYesNo("存在修改数据，是否保存？");
                if (dr == DialogResult.Yes)
                {
                    var ok = SaveData();
                    if (!ok)
                    {
                        return;
                    }
                }

                _editType = EditMode.Edit;
            }
            if (EditType == EditMode.Edit)
            {
                // Clearing _itemNo makes LoadData take the Add branch and load the default
                // template. The snapshot is retaken before copying, so values copied from the last
                // save count as changes.
                _itemNo = string.Empty;
                LoadData();
                _strOldMsg = GetFormMsg(this);
            }
            CopyFromLastSaved(lastSavedItem);
        }

        /// <summary>
        /// 价格检查
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txt_Leave(object sender, EventArgs e)
        {
            // Leave check for price boxes; a box whose Tag is "must" never stays empty and gets
            // "0.00". The pattern accepts only unsigned decimals such as "12" or "12.50"; "-3",
            // ".5", "1." and "1,000" are rejected, then reset to "0.00" in required boxes and
            // cleared in optional ones.
            TextBox txtBox = sender as TextBox;
            if (string.IsNullOrEmpty(txtBox.Text))
            {
                if (txtBox.Tag != null && txtBox.Tag.ToString() == "must")
                {
                    MsgBox.Show("请输入价格！");
                    txtBox.Text = "0.00";
                }
                return;
            }
            Match m = Regex.Match(txtBox.Text.Trim(), "^\\d+(\\.\\d+)?$");
            if (!m.Success)
            {
                MsgBox.Show("非有效数值，请重新输入！");
                if (txtBox.Tag != null && txtBox.Tag.ToString() == "must")
                {
                    txtBox.Text = "0.00";
                }
                else
                {
                    txtBox.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// KeyPreview is on, so the form sees Enter before the focused control and turns it into
        /// Tab to move focus to the next field.
        /// </summary>
        private void FrmItem_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// Derives the sub-name from the trimmed item name through SICommonFun.GetDecoderStr,
        /// passing the sub-name box's MaxLength, then fills txtItemRem from that sub-name through
        /// SIPinYinHelper.ChineseCap. Both overwrite what was typed there; an empty name leaves
        /// them untouched.
        /// </summary>
        private void txtItemName_Leave(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(this.txtItemName.Text.Trim())) return;
            this.txtItemSubName.Text = SICommonFun.GetDecoderStr(this.txtItemSubName.MaxLength, this.txtItemName.Text.Trim());
            this.txtItemRem.Text = SIPinYinHelper.ChineseCap(this.txtItemSubName.Text.Trim());
        }

        /// <summary>
        /// Returns true only when CheckData passes and SaveAppItem neither throws nor writes text
        /// into opError. Each failure path shows a message and returns false, and callers then keep
        /// their snapshot and mode unchanged.
        /// </summary>
        private bool SaveData()
        {
            bool check = CheckData();
            if (!check) return false;
            t_bd_item_info m = GetItemModel();
            lastSavedItem = m;
            try
            {
                object opError = string.Empty;
                // The operator id, current stock number and the mode as an int go with the model;
                // opError starts as an empty string, and any non-empty text written back counts as
                // failure.
                _pmBll.SaveAppItem(m, GOper.OperId, GVar.StockNo, (int)EditType, ref opError);
                if (opError != null && !String.IsNullOrEmpty(opError.ToString()))
                {
                    MsgBox.Show("保存失败：" + opError.ToString());
                    return false;
                }
            }
            catch (Exception ex)
            {
                MsgBox.Show("保存失败！" + ex.Message);
                return false;
            }
            MsgBox.Show("保存成功！");
            return true;
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure with a message and focus on
        /// the field concerned. They also rewrite txtItemNo and txtSubNo in place through PLU
        /// conversion and auto numbering, and those changes remain even when a later check fails.
        /// </summary>
        private bool CheckData()
        {
            // Each switch defaults to "0" unless GetSysParm replaces it, and the flags are read
            // through SIString.TryInt, so most rules switch on at 1; the sub-number uniqueness
            // check below is the exception and runs at 0.
            Hashtable ht = new Hashtable();
            ht.Add("bi_auto_itemno_set", "0");
            ht.Add("bi_auto_subno_set", "0");
            ht.Add("item_cls_end", "0");
            ht.Add("item_brand_end", "0");
            ht.Add("bi_main_sup", "0");
            ht.Add("bi_inprc_saleprc", "0");
            ht.Add("bi_item_repeat_set", "0");
            ht.Add("bi_subno", "0");
            ht.Add("verify_plu", "0");

            GCommonBll.GetSysParm("000", ht);

            bool result = false;

            if (String.IsNullOrEmpty(this.ucCls.Value.Trim()))
            {
                MsgBox.Show("类别不能为空！");
                ucCls.Focus();
                return false;
            }
            result = GCommonBll.JudgeClsBrandItem("cls", this.ucCls.Value.Trim(), "");
            if (!result)
            {
                MsgBox.Show("类别不存在！");
                ucCls.Focus();
                return false;
            }
            // With item_cls_end set, a second JudgeClsBrandItem call passes the class code as its
            // third argument, and a true result is reported as the class not being a last-level
            // one; the brand check below follows the same pattern.
            if (SIString.TryInt(ht["item_cls_end"]) == 1)
            {
                result = GCommonBll.JudgeClsBrandItem("cls", "", this.ucCls.Value.Trim());
                if (result)
                {
                    MsgBox.Show("系统设置了只能选择末级类别，当前类别不是最末级类别！");
                    ucCls.Focus();
                    return false;
                }
            }

            if (String.IsNullOrEmpty(this.ucBrand.Value.Trim()))
            {
                MsgBox.Show("品牌不能为空！");
                ucBrand.Focus();
                return false;
            }
            result = GCommonBll.JudgeClsBrandItem("brand", this.ucBrand.Value.Trim(), "");
            if (!result)
            {
                MsgBox.Show("品牌不存在！");
                ucBrand.Focus();
                return false;
            }
            if (SIString.TryInt(ht["item_brand_end"]) == 1)
            {
                result = GCommonBll.JudgeClsBrandItem("brand", "", this.ucBrand.Value.Trim());
                if (result)
                {
                    MsgBox.Show("系统设置了只能选择末级品牌，当前品牌不是最末级品牌！");
                    ucBrand.Focus();
                    return false;
                }
            }

            // A supplier is mandatory only for new items when bi_main_sup is 1, but any supplier
            // entered, in either mode, must exist.
            if (SIString.TryInt(ht["bi_main_sup"]) == 1 && EditType == EditMode.Add
                && String.IsNullOrEmpty(this.ucSupcust.Value.Trim()))
            {
                MsgBox.Show("供应商不能为空！");
                ucSupcust.Focus();
                return false;
            }

            if (!String.IsNullOrEmpty(this.ucSupcust.Value.Trim()))
            {
                result = GCommonBll.JudgeClsBrandItem("sup", this.ucSupcust.Value.Trim(), "");
                if (!result)
                {
                    MsgBox.Show("供应商不存在！");
                    ucSupcust.Focus();
                    return false;
                }
            }

            if (String.IsNullOrEmpty(this.txtItemName.Text.Trim()))
            {
                MsgBox.Show("商品名称不能为空！");
                txtItemName.Focus();
                return false;
            }
            // When duplicate names are barred, Edit mode passes its own item number so the item is
            // not reported as duplicating itself.
            if (SIString.TryInt(ht["bi_item_repeat_set"]) == 1)
            {
                if (EditType == EditMode.Add)
                {
                    result = GCommonBll.JudgeClsBrandItem("itemName", this.txtItemName.Text.Trim(), "");
                }
                else
                {
                    result = GCommonBll.JudgeClsBrandItem("itemName", this.txtItemName.Text.Trim(), this.txtItemNo.Text.Trim());

                }
                if (result)
                {
                    MsgBox.Show("该商品名称已存在！");
                    txtItemName.Focus();
                    txtItemName.SelectAll();
                    return false;
                }
            }

            // Compares the decimal parses of the two price boxes; for example, a sale price of
            // 5.00 against a purchase price of 6.00 fails when bi_inprc_saleprc is 1, while equal
            // prices pass.
            if (SIString.TryInt(ht["bi_inprc_saleprc"]) == 1 && SIString.TryDec(this.txtSalePrice.Text.Trim())
                < SIString.TryDec(this.txtPrice.Text.Trim()))
            {
                MsgBox.Show("零售价必须大于等于进价");
                txtSalePrice.Focus();
                txtSalePrice.SelectAll();
                return false;
            }

            if (!String.IsNullOrEmpty(this.txtItemNo.Text.Trim()) && EditType == EditMode.Add && SIString.TryInt(ht["verify_plu"]) == 1)
            {
                txtItemNo.Text = GCommonBll.GetPLU(this.txtItemNo.Text.Trim());
            }
            if (String.IsNullOrEmpty(this.txtItemNo.Text.Trim()))
            {
                string iAutoItemNoSet = SIString.TryStr(ht["bi_auto_itemno_set"]).Trim();
                if (!string.IsNullOrEmpty(iAutoItemNoSet) && !iAutoItemNoSet.Equals("0"))
                {
                    txtItemNo.Text = GCommonBll.AutoItemNo(iAutoItemNoSet, this.ucSupcust.Value.Trim(), this.ucCls.Value.Trim(), "", "itemno");
                }
            }

            if (String.IsNullOrEmpty(this.txtItemNo.Text.Trim()))
            {
                MsgBox.Show("货号不能为空！");
                txtItemNo.Focus();
                return false;
            }
            // A new item number is checked with both the "item" and "itemApp" kinds, and a hit on
            // either rejects it; Edit mode skips both because the number is locked.
            if (EditType == EditMode.Add)
            {
                result = GCommonBll.JudgeClsBrandItem("item", this.txtItemName.Text.Trim(), this.txtItemNo.Text.Trim());
                if (result)
                {
                    MsgBox.Show("该货号已存在！");
                    txtItemNo.Focus();
                    txtItemNo.SelectAll();
                    return false;
                }

                result = GCommonBll.JudgeClsBrandItem("itemApp", this.txtItemName.Text.Trim(), this.txtItemNo.Text.Trim());
                if (result)
                {
                    MsgBox.Show("该货号已存在！");
                    txtItemNo.Focus();
                    txtItemNo.SelectAll();
                    return false;
                }
            }

            // An empty sub-number is generated from bi_auto_subno_set, class and item number when
            // that rule is not "0". Uniqueness is checked when bi_subno is 0, with Edit mode again
            // excluding its own item, and an empty sub-number is never rejected as a duplicate.
            if (String.IsNullOrEmpty(this.txtSubNo.Text.Trim()))
            {
                string auto_subno_set = SIString.TryStr(ht["bi_auto_subno_set"]).Trim();
                if (!string.IsNullOrEmpty(auto_subno_set) && !auto_subno_set.Equals("0"))
                {
                    txtSubNo.Text = GCommonBll.AutoItemNo(auto_subno_set, "", this.ucCls.Value.Trim(), this.txtItemNo.Text.Trim(), "subno");
                }
            }
            if (SIString.TryInt(ht["bi_subno"]) == 0)
            {
                if (EditType == EditMode.Add)
                {
                    result = GCommonBll.JudgeClsBrandItem("subno", this.txtSubNo.Text.Trim(), "");
                }
                else
                {
                    result = GCommonBll.JudgeClsBrandItem("subno", this.txtSubNo.Text.Trim(), this.txtItemNo.Text.Trim());
                }
                if (result && this.txtSubNo.Text.Trim() != "")
                {
                    MsgBox.Show("自编码不允许重复！");
                    txtSubNo.Focus();
                    txtSubNo.SelectAll();
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Copies the form into a new model. Codes from the search controls are taken untrimmed,
        /// prices go through SIString.TryDec, and empty tax, rate and points boxes become null
        /// instead of zero. Ticked boxes become "1", except item_stock, which is "0" when the stock
        /// box is ticked, matching how LoadData reads it back.
        /// </summary>
        private t_bd_item_info GetItemModel()
        {
            t_bd_item_info m = new t_bd_item_info();
            m.item_no = this.txtItemNo.Text.Trim();
            m.item_subno = this.txtSubNo.Text.Trim();
            m.item_name = this.txtItemName.Text.Trim();
            m.item_clsno = this.ucCls.Value;
            m.item_brand = this.ucBrand.Value;
            m.item_brandname = string.Empty;
            m.item_subname = this.txtItemSubName.Text.Trim();
            m.item_rem = this.txtItemRem.Text.Trim();
            m.unit_no = this.txtUnitNo.Text.Trim();
            m.item_size = this.txtItemSize.Text.Trim();
            m.main_supcust = this.ucSupcust.Value;
            m.product_area = this.txtProductArea.Text.Trim();
            m.price = SIString.TryDec(this.txtPrice.Text.Trim());
            m.sale_price = SIString.TryDec(this.txtSalePrice.Text.Trim());
            m.vip_price = SIString.TryDec(this.txtVipPrice.Text.Trim());
            m.base_price = SIString.TryDec(this.txtBasePrice.Text.Trim());
            m.sale_min_price = SIString.TryDec(this.txtSaleMinPrice.Text.Trim());
            if (string.IsNullOrEmpty(this.txtPurchaseTax.Text.Trim()))
            {
                m.purchase_tax = null;
            }
            else
            {
                m.purchase_tax = SIString.TryDec(this.txtPurchaseTax.Text.Trim());
            }
            if (string.IsNullOrEmpty(this.txtSaleTax.Text.Trim()))
            {
                m.sale_tax = null;
            }
            else
            {
                m.sale_tax = SIString.TryDec(this.txtSaleTax.Text.Trim());
            }
            // SelectedValue must not be null here or ToString throws; the constructor and LoadData
            // give every drop-down a selection, and status is stored as the same value as
            // sale_flag.
            m.combine_sta = this.cmbCombSta.SelectedValue.ToString();
            m.sale_flag = this.cmbSaleFlag.SelectedValue.ToString();
            m.measure_flag = this.cmbMeasureFlag.SelectedValue.ToString();
            m.status = m.sale_flag;
            m.dpfm_type = "0";
            if (string.IsNullOrEmpty(this.txtRetRate.Text.Trim()))
            {
                m.return_rate = null;
            }
            else
            {
                m.return_rate = SIString.TryDec(this.txtRetRate.Text.Trim());
            }
            if (string.IsNullOrEmpty(this.txtSupRate.Text.Trim()))
            {
                m.sup_rate = null;
            }
            else
            {
                m.sup_rate = SIString.TryDec(this.txtSupRate.Text.Trim());
            }
            m.item_supcust = this.txtABC.Text;
            m.vip_ralvibex_flag = this.chkVipFlag.Checked ? "1" : "0";
            if (string.IsNullOrEmpty(this.txtRalvibexNum.Text.Trim()))
            {
                m.vip_ralvibex_num = null;
            }
            else
            {
                m.vip_ralvibex_num = SIString.TryDec(this.txtRalvibexNum.Text.Trim());
            }

            m.change_price = this.chkChangePrice.Checked ? "1" : "0";
            m.en_dis = this.chkEndis.Checked ? "1" : "0";
            m.en_gift = this.chkEngift.Checked ? "1" : "0";
            m.item_stock = this.chkItemStock.Checked ? "0" : "1";
            m.fresh_sque = chkFreshFruit.Checked ? "1" : "0";

            // Only attributes with a value are in the dictionary, so pro_code fields for empty or
            // hidden attributes keep the model's default.
            Dictionary<string, string> dicProCode = GetItmeProCode();
            foreach (string key in dicProCode.Keys)
            {
                switch (key)
                {
                    case "item_pro_code1":
                        m.pro_code1 = dicProCode[key];
                        break;
                    case "item_pro_code2":
                        m.pro_code2 = dicProCode[key];
                        break;
                    case "item_pro_code3":
                        m.pro_code3 = dicProCode[key];
                        break;
                    case "item_pro_code4":
                        m.pro_code4 = dicProCode[key];
                        break;
                    case "item_pro_code5":
                        m.pro_code5 = dicProCode[key];
                        break;
                    case "item_pro_code6":
                        m.pro_code6 = dicProCode[key];
                        break;
                }
            }

            return m;
        }

        /// <summary>
        /// 获得商品自定义属性
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> GetItmeProCode()
        {
            // Collects visible attribute controls with a non-empty value, keyed by the Tag set in
            // SetGbDefineTitle; each configured key is given to one control only, so Add never
            // meets a repeated key.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            foreach (Control ctrl in this.gbDefine.Controls)
            {
                if (!ctrl.Visible) continue;
                UControls.UCCombList ucComb = ctrl as UControls.UCCombList;
                if (ucComb != null)
                {
                    if (string.IsNullOrEmpty(ucComb.Value)) continue;
                    dic.Add(ucComb.Tag.ToString(), ucComb.Value);
                }
                else
                {
                    UControls.UCTextView ucText = ctrl as UControls.UCTextView;
                    if (ucText != null && !string.IsNullOrEmpty(ucText.Value))
                    {
                        dic.Add(ucText.Tag.ToString(), ucText.Value);
                    }
                }
            }

            return dic;
        }

        /// <summary>
        /// 获取窗体上所有控件的Text合并
        /// </summary>
        /// <param name="CContainer"></param>
        /// <returns></returns>
        private string GetFormMsg(Control CContainer)
        {
            // Builds a change-detection string by walking the control tree depth-first. Panels and
            // group boxes are recursed into, non-empty trimmed text boxes add their text, check
            // boxes add "1" or "0", combo boxes add their selected index and search controls add
            // their code. Values are joined without separators, and the result is only compared
            // for equality with the stored snapshot.
            StringBuilder buf = new StringBuilder();
            foreach (Control mControl in CContainer.Controls)
            {
                if (mControl is Panel)
                {
                    string panelMsg = GetFormMsg((Panel)mControl);
                    if (!String.IsNullOrEmpty(panelMsg)) buf.AppendFormat("{0}", panelMsg);
                }
                else if (mControl is GroupBox)
                {
                    // Attribute controls inside gbDefine add their non-empty Value before the
                    // normal recursion, because none of the type tests below matches them.
                    if (mControl.Name.Equals("gbDefine"))
                    {
                        foreach (Control ctrl in mControl.Controls)
                        {
                            if (!ctrl.Visible) continue;
                            UControls.UCCombList ucComb = ctrl as UControls.UCCombList;
                            if (ucComb != null)
                            {
                                if (string.IsNullOrEmpty(ucComb.Value)) continue;
                                buf.AppendFormat("{0}", ucComb.Value);
                            }
                            else
                            {
                                UControls.UCTextView ucText = ctrl as UControls.UCTextView;
                                if (ucText != null && !string.IsNullOrEmpty(ucText.Value))
                                {
                                    buf.AppendFormat("{0}", ucText.Value);
                                }
                            }
                        }
                    }

                    string gBoxMsg = GetFormMsg((GroupBox)mControl);
                    if (!String.IsNullOrEmpty(gBoxMsg)) buf.AppendFormat("{0}", gBoxMsg);
                }
                else if (mControl is TextBox)
                {
                    if (!String.IsNullOrEmpty(((TextBox)mControl).Text.Trim()))
                    {
                        buf.AppendFormat("{0}", ((TextBox)mControl).Text.Trim());
                    }
                }
                else if (mControl is CheckBox)
                {
                    // Disabled check boxes still count, so the stock rule's forced state is part
                    // of the snapshot.
                    buf.AppendFormat("{0}", ((CheckBox)mControl).Checked ? "1" : "0");
                }
                else if (mControl is ComboBox)
                {
                    buf.AppendFormat("{0}", ((ComboBox)mControl).SelectedIndex);
                }
                else if (mControl is UControls.UCSearchCodeName)
                {
                    buf.AppendFormat("{0}", ((UControls.UCSearchCodeName)mControl).Value);
                }
            }
            return buf.ToString();
        }

        /// <summary>
        /// Does nothing without a saved model or when chb_CopyLast is clear. Otherwise it overlays
        /// class, brand, supplier, prices, rates, flags and attribute values from that model,
        /// leaving the identity fields as they were cleared or loaded.
        /// </summary>
        private void CopyFromLastSaved(t_bd_item_info item)
        {
            if (item == null) return;
            if (!this.chb_CopyLast.Checked)
                return;
            this.ucCls.RealValue = item.item_clsno;

            this.ucBrand.RealValue = item.item_brand;

            this.txtUnitNo.Text = item.unit_no;
            this.txtItemSize.Text = item.item_size;
            this.ucSupcust.RealValue = item.main_supcust;
            this.txtProductArea.Text = item.product_area;
            this.txtPrice.Text = SIString.TryStr(item.price);
            this.txtSalePrice.Text = SIString.TryStr(item.sale_price);
            this.txtVipPrice.Text = SIString.TryStr(item.vip_price);

            this.txtBasePrice.Text = SIString.TryStr(item.base_price);
            this.txtSaleMinPrice.Text = SIString.TryStr(item.sale_min_price);

            if (!item.purchase_tax.HasValue)
            {
                this.txtPurchaseTax.Text = "";
            }
            else
            {
                this.txtPurchaseTax.Text = SIString.TryStr(item.purchase_tax);
            }
            if (!item.sale_tax.HasValue)
            {
                this.txtSaleTax.Text = "";
            }
            else
            {
                this.txtSaleTax.Text = SIString.TryStr(item.sale_tax);
            }
            this.cmbCombSta.SelectedValue = item.combine_sta;
            this.cmbSaleFlag.SelectedValue = item.sale_flag;
            if (!item.return_rate.HasValue)
            {
                this.txtRetRate.Text = "";
            }
            else
            {
                this.txtRetRate.Text = SIString.TryStr(item.return_rate);
            }
            if (!item.sup_rate.HasValue)
            {
                this.txtSupRate.Text = "";
            }
            else
            {
                this.txtSupRate.Text = SIString.TryStr(item.sup_rate);
            }
            this.txtABC.Text = item.item_supcust;
            this.chkVipFlag.Checked = item.vip_ralvibex_flag == "1" ? true : false;
            if (!item.vip_ralvibex_num.HasValue)
            {
                this.txtRalvibexNum.Text = "";
            }
            else
            {
                this.txtRalvibexNum.Text = SIString.TryStr(item.vip_ralvibex_num);
            }
            this.chkChangePrice.Checked = item.change_price == "1" ? true : false;
            this.chkEndis.Checked = item.en_dis == "1" ? true : false;
            this.chkEngift.Checked = item.en_gift == "1" ? true : false;
            this.chkItemStock.Checked = item.item_stock == "0" ? true : false;

            //商品自定义属性
            LoadProcode("item_pro_code1", SIString.TryStr(item.pro_code1));
            LoadProcode("item_pro_code2", SIString.TryStr(item.pro_code2));
            LoadProcode("item_pro_code3", SIString.TryStr(item.pro_code3));
            LoadProcode("item_pro_code4", SIString.TryStr(item.pro_code4));
            LoadProcode("item_pro_code5", SIString.TryStr(item.pro_code5));
            LoadProcode("item_pro_code6", SIString.TryStr(item.pro_code6));

            // Refreshes the sale way for the copied supplier and reapplies the stock rule, which
            // can override the copied stock flag.
            ucSupcust_ButtonClick(null, null);
        }

        /// <summary>
        /// Disposes the designer container that owns the components created in InitializeComponent,
        /// then lets the base form clean up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It puts the base, price and other-attribute groups in pnlMain and the
        /// buttons and chb_CopyLast in pnlFooter, creates all twelve attribute controls hidden, and
        /// tags the five required price boxes with "must". It also turns on KeyPreview and wires
        /// the Load, KeyDown, button, item-name Leave and stock-rule handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmItem));
            this.btnNew = new ButtonEx(this.components);
            this.btnSave = new ButtonEx(this.components);
            this.gbBase = new GroupBoxEx(this.components);
            this.txtProductArea = new TextBoxEx(this.components);
            this.textBoxEx1 = new TextBoxEx(this.components);
            this.labelEx23 = new LabelEx(this.components);
            this.labelEx3 = new LabelEx(this.components);
            this.ucSupcust = new UControls.UCSearchCodeName();
            this.txtItemSize = new TextBoxEx(this.components);
            this.txtUnitNo = new TextBoxEx(this.components);
            this.txtItemRem = new TextBoxEx(this.components);
            this.txtItemSubName = new TextBoxEx(this.components);
            this.ucBrand = new UControls.UCSearchCodeName();
            this.txtItemName = new TextBoxEx(this.components);
            this.txtSubNo = new TextBoxEx(this.components);
            this.ucCls = new UControls.UCSearchCodeName();
            this.txtItemNo = new TextBoxEx(this.components);
            this.labelEx8 = new LabelEx(this.components);
            this.labelEx7 = new LabelEx(this.components);
            this.labelEx6 = new LabelEx(this.components);
            this.labelEx5 = new LabelEx(this.components);
            this.labelEx4 = new LabelEx(this.components);
            this.labelEx2 = new LabelEx(this.components);
            this.labelEx1 = new LabelEx(this.components);
            this.gbOther = new GroupBoxEx(this.components);
            this.cmbMeasureFlag = new ComboBoxEx(this.components);
            this.labelEx9 = new LabelEx(this.components);
            this.txtRalvibexNum = new TextBoxEx(this.components);
            this.chkVipFlag = new CheckBoxEx(this.components);
            this.labelEx13 = new LabelEx(this.components);
            this.txtSupRate = new TextBoxEx(this.components);
            this.labelEx20 = new LabelEx(this.components);
            this.chkFreshFruit = new CheckBoxEx(this.components);
            this.chkItemStock = new CheckBoxEx(this.components);
            this.cmbCombSta = new ComboBoxEx(this.components);
            this.gbDefine = new GroupBoxEx(this.components);
            this.ucText6 = new UControls.UCTextView();
            this.ucComb6 = new UControls.UCCombList();
            this.ucComb5 = new UControls.UCCombList();
            this.ucText5 = new UControls.UCTextView();
            this.ucText4 = new UControls.UCTextView();
            this.ucComb4 = new UControls.UCCombList();
            this.ucComb3 = new UControls.UCCombList();
            this.ucText3 = new UControls.UCTextView();
            this.ucText2 = new UControls.UCTextView();
            this.ucComb2 = new UControls.UCCombList();
            this.ucComb1 = new UControls.UCCombList();
            this.ucText1 = new UControls.UCTextView();
            this.chkEngift = new CheckBoxEx(this.components);
            this.chkEndis = new CheckBoxEx(this.components);
            this.chkChangePrice = new CheckBoxEx(this.components);
            this.txtRetRate = new TextBoxEx(this.components);
            this.labelEx30 = new LabelEx(this.components);
            this.cmbSaleFlag = new ComboBoxEx(this.components);
            this.txtABC = new TextBoxEx(this.components);
            this.labelEx26 = new LabelEx(this.components);
            this.labelEx21 = new LabelEx(this.components);
            this.labelEx19 = new LabelEx(this.components);
            this.gbPrice = new GroupBoxEx(this.components);
            this.txtSaleTax = new TextBoxEx(this.components);
            this.txtPurchaseTax = new TextBoxEx(this.components);
            this.txtSaleMinPrice = new TextBoxEx(this.components);
            this.textBoxEx2 = new TextBoxEx(this.components);
            this.labelEx24 = new LabelEx(this.components);
            this.labelEx17 = new LabelEx(this.components);
            this.labelEx16 = new LabelEx(this.components);
            this.labelEx15 = new LabelEx(this.components);
            this.txtVipPrice = new TextBoxEx(this.components);
            this.labelEx14 = new LabelEx(this.components);
            this.txtBasePrice = new TextBoxEx(this.components);
            this.txtSalePrice = new TextBoxEx(this.components);
            this.txtPrice = new TextBoxEx(this.components);
            this.labelEx12 = new LabelEx(this.components);
            this.labelEx11 = new LabelEx(this.components);
            this.labelEx10 = new LabelEx(this.components);
            this.btnSaveAndNew = new ButtonEx(this.components);
            this.chb_CopyLast = new CheckBoxEx(this.components);
            this.pnlFooter.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.gbBase.SuspendLayout();
            this.gbOther.SuspendLayout();
            this.gbDefine.SuspendLayout();
            this.gbPrice.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.chb_CopyLast);
            this.pnlFooter.Controls.Add(this.btnSaveAndNew);
            this.pnlFooter.Controls.Add(this.btnNew);
            this.pnlFooter.Controls.Add(this.btnSave);
            this.pnlFooter.Location = new System.Drawing.Point(0, 399);
            this.pnlFooter.Size = new System.Drawing.Size(725, 47);
            this.pnlFooter.TabIndex = 5;
            this.pnlFooter.Controls.SetChildIndex(this.btnSave, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnNew, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnClose, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnSaveAndNew, 0);
            this.pnlFooter.Controls.SetChildIndex(this.chb_CopyLast, 0);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.gbPrice);
            this.pnlMain.Controls.Add(this.gbOther);
            this.pnlMain.Controls.Add(this.gbBase);
            this.pnlMain.Location = new System.Drawing.Point(0, 10);
            this.pnlMain.Size = new System.Drawing.Size(725, 389);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClose.Location = new System.Drawing.Point(610, 12);
            this.btnClose.TabIndex = 32;
            this.btnClose.Visible = true;
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(725, 10);
            // 
            // btnNew
            // 
            this.btnNew.ForeColor = System.Drawing.Color.Transparent;
            this.btnNew.Location = new System.Drawing.Point(448, 12);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 31;
            this.btnNew.Text = "新增(&N)";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnSave
            // 
            this.btnSave.ForeColor = System.Drawing.Color.Transparent;
            this.btnSave.Location = new System.Drawing.Point(529, 12);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 30;
            this.btnSave.Text = "保存(&S)";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // gbBase
            // 
            this.gbBase.Controls.Add(this.txtProductArea);
            this.gbBase.Controls.Add(this.textBoxEx1);
            this.gbBase.Controls.Add(this.labelEx23);
            this.gbBase.Controls.Add(this.labelEx3);
            this.gbBase.Controls.Add(this.ucSupcust);
            this.gbBase.Controls.Add(this.txtItemSize);
            this.gbBase.Controls.Add(this.txtUnitNo);
            this.gbBase.Controls.Add(this.txtItemRem);
            this.gbBase.Controls.Add(this.txtItemSubName);
            this.gbBase.Controls.Add(this.ucBrand);
            this.gbBase.Controls.Add(this.txtItemName);
            this.gbBase.Controls.Add(this.txtSubNo);
            this.gbBase.Controls.Add(this.ucCls);
            this.gbBase.Controls.Add(this.txtItemNo);
            this.gbBase.Controls.Add(this.labelEx8);
            this.gbBase.Controls.Add(this.labelEx7);
            this.gbBase.Controls.Add(this.labelEx6);
            this.gbBase.Controls.Add(this.labelEx5);
            this.gbBase.Controls.Add(this.labelEx4);
            this.gbBase.Controls.Add(this.labelEx2);
            this.gbBase.Controls.Add(this.labelEx1);
            this.gbBase.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbBase.Location = new System.Drawing.Point(0, 0);
            this.gbBase.Name = "gbBase";
            this.gbBase.Size = new System.Drawing.Size(725, 128);
            this.gbBase.TabIndex = 0;
            this.gbBase.TabStop = false;
            this.gbBase.Text = "基本信息";
            // 
            // txtProductArea
            // 
            this.txtProductArea.ByteCount = 18;
            this.txtProductArea.Location = new System.Drawing.Point(453, 100);
            this.txtProductArea.MaxLength = 18;
            this.txtProductArea.Name = "txtProductArea";
            this.txtProductArea.Size = new System.Drawing.Size(100, 21);
            this.txtProductArea.TabIndex = 11;
            // 
            // textBoxEx1
            // 
            this.textBoxEx1.Enabled = false;
            this.textBoxEx1.Location = new System.Drawing.Point(617, 100);
            this.textBoxEx1.Name = "textBoxEx1";
            this.textBoxEx1.Size = new System.Drawing.Size(100, 21);
            this.textBoxEx1.TabIndex = 22;
            this.textBoxEx1.Text = "购销";
            // 
            // labelEx23
            // 
            this.labelEx23.AutoSize = true;
            this.labelEx23.BackColor = System.Drawing.Color.Transparent;
            this.labelEx23.Location = new System.Drawing.Point(556, 103);
            this.labelEx23.Name = "labelEx23";
            this.labelEx23.Size = new System.Drawing.Size(65, 12);
            this.labelEx23.TabIndex = 21;
            this.labelEx23.Text = "经营方式：";
            this.labelEx23.UserProperty = "";
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.Location = new System.Drawing.Point(392, 103);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(59, 12);
            this.labelEx3.TabIndex = 20;
            this.labelEx3.Text = "产   地：";
            this.labelEx3.UserProperty = "";
            // 
            // ucSupcust
            // 
            this.ucSupcust.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucSupcust.Ctl1Width = 126;
            this.ucSupcust.Ctl2Width = 145;
            this.ucSupcust.isButtonEnable = true;
            this.ucSupcust.isEnable = true;
            this.ucSupcust.IsValidate = false;
            this.ucSupcust.Location = new System.Drawing.Point(7, 98);
            this.ucSupcust.Name = "ucSupcust";
            this.ucSupcust.ObjName = "";
            this.ucSupcust.Result = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("ucSupcust.Result")));
            this.ucSupcust.SearchFlag = SearchCodeFlag.Supcust;
            this.ucSupcust.Size = new System.Drawing.Size(381, 23);
            this.ucSupcust.TabIndex = 10;
            this.ucSupcust.Title = "供 应 商：";
            this.ucSupcust.Value = "";
            // 
            // txtItemSize
            // 
            this.txtItemSize.ByteCount = 20;
            this.txtItemSize.Location = new System.Drawing.Point(617, 71);
            this.txtItemSize.MaxLength = 20;
            this.txtItemSize.Name = "txtItemSize";
            this.txtItemSize.Size = new System.Drawing.Size(102, 21);
            this.txtItemSize.TabIndex = 9;
            // 
            // txtUnitNo
            // 
            this.txtUnitNo.Location = new System.Drawing.Point(453, 71);
            this.txtUnitNo.MaxLength = 4;
            this.txtUnitNo.Name = "txtUnitNo";
            this.txtUnitNo.Size = new System.Drawing.Size(100, 21);
            this.txtUnitNo.TabIndex = 8;
            // 
            // txtItemRem
            // 
            this.txtItemRem.ByteCount = 10;
            this.txtItemRem.Location = new System.Drawing.Point(283, 71);
            this.txtItemRem.MaxLength = 10;
            this.txtItemRem.Name = "txtItemRem";
            this.txtItemRem.Size = new System.Drawing.Size(100, 21);
            this.txtItemRem.TabIndex = 7;
            // 
            // txtItemSubName
            // 
            this.txtItemSubName.ByteCount = 20;
            this.txtItemSubName.Location = new System.Drawing.Point(71, 71);
            this.txtItemSubName.MaxLength = 20;
            this.txtItemSubName.Name = "txtItemSubName";
            this.txtItemSubName.Size = new System.Drawing.Size(147, 21);
            this.txtItemSubName.TabIndex = 6;
            // 
            // ucBrand
            // 
            this.ucBrand.BackColor = System.Drawing.SystemColors.Window;
            this.ucBrand.Ctl1Width = 100;
            this.ucBrand.Ctl2Width = 128;
            this.ucBrand.isButtonEnable = true;
            this.ucBrand.isEnable = true;
            this.ucBrand.IsValidate = false;
            this.ucBrand.Location = new System.Drawing.Point(389, 44);
            this.ucBrand.Name = "ucBrand";
            this.ucBrand.ObjName = "";
            this.ucBrand.Result = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("ucBrand.Result")));
            this.ucBrand.SearchFlag = SearchCodeFlag.Brand;
            this.ucBrand.Size = new System.Drawing.Size(331, 23);
            this.ucBrand.TabIndex = 5;
            this.ucBrand.Title = "品   牌：";
            this.ucBrand.Value = "";
            // 
            // txtItemName
            // 
            this.txtItemName.ByteCount = 40;
            this.txtItemName.Location = new System.Drawing.Point(71, 44);
            this.txtItemName.MaxLength = 40;
            this.txtItemName.Name = "txtItemName";
            this.txtItemName.Size = new System.Drawing.Size(312, 21);
            this.txtItemName.TabIndex = 4;
            this.txtItemName.Leave += new System.EventHandler(this.txtItemName_Leave);
            // 
            // txtSubNo
            // 
            this.txtSubNo.ByteCount = 15;
            this.txtSubNo.Location = new System.Drawing.Point(283, 17);
            this.txtSubNo.MaxLength = 15;
            this.txtSubNo.Name = "txtSubNo";
            this.txtSubNo.Size = new System.Drawing.Size(100, 21);
            this.txtSubNo.TabIndex = 2;
            // 
            // ucCls
            // 
            this.ucCls.Ctl1Width = 100;
            this.ucCls.Ctl2Width = 128;
            this.ucCls.isButtonEnable = true;
            this.ucCls.isEnable = true;
            this.ucCls.IsValidate = false;
            this.ucCls.Location = new System.Drawing.Point(389, 17);
            this.ucCls.Name = "ucCls";
            this.ucCls.ObjName = "";
            this.ucCls.Result = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("ucCls.Result")));
            this.ucCls.SearchFlag = SearchCodeFlag.Cls;
            this.ucCls.Size = new System.Drawing.Size(331, 23);
            this.ucCls.TabIndex = 3;
            this.ucCls.Title = "类   别：";
            this.ucCls.Value = "";
            // 
            // txtItemNo
            // 
            this.txtItemNo.ByteCount = 20;
            this.txtItemNo.Location = new System.Drawing.Point(71, 17);
            this.txtItemNo.MaxLength = 20;
            this.txtItemNo.Name = "txtItemNo";
            this.txtItemNo.Size = new System.Drawing.Size(147, 21);
            this.txtItemNo.TabIndex = 1;
            // 
            // labelEx8
            // 
            this.labelEx8.AutoSize = true;
            this.labelEx8.BackColor = System.Drawing.Color.Transparent;
            this.labelEx8.Location = new System.Drawing.Point(224, 74);
            this.labelEx8.Name = "labelEx8";
            this.labelEx8.Size = new System.Drawing.Size(65, 12);
            this.labelEx8.TabIndex = 7;
            this.labelEx8.Text = "助 记 码：";
            this.labelEx8.UserProperty = "";
            // 
            // labelEx7
            // 
            this.labelEx7.AutoSize = true;
            this.labelEx7.BackColor = System.Drawing.Color.Transparent;
            this.labelEx7.Location = new System.Drawing.Point(392, 74);
            this.labelEx7.Name = "labelEx7";
            this.labelEx7.Size = new System.Drawing.Size(59, 12);
            this.labelEx7.TabIndex = 6;
            this.labelEx7.Text = "单   位：";
            this.labelEx7.UserProperty = "";
            // 
            // labelEx6
            // 
            this.labelEx6.AutoSize = true;
            this.labelEx6.BackColor = System.Drawing.Color.Transparent;
            this.labelEx6.Location = new System.Drawing.Point(556, 77);
            this.labelEx6.Name = "labelEx6";
            this.labelEx6.Size = new System.Drawing.Size(65, 12);
            this.labelEx6.TabIndex = 5;
            this.labelEx6.Text = "规    格：";
            this.labelEx6.UserProperty = "";
            // 
            // labelEx5
            // 
            this.labelEx5.AutoSize = true;
            this.labelEx5.BackColor = System.Drawing.Color.Transparent;
            this.labelEx5.Location = new System.Drawing.Point(10, 77);
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.Size = new System.Drawing.Size(65, 12);
            this.labelEx5.TabIndex = 4;
            this.labelEx5.Text = "简    称：";
            this.labelEx5.UserProperty = "";
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.Location = new System.Drawing.Point(10, 47);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(65, 12);
            this.labelEx4.TabIndex = 3;
            this.labelEx4.Text = "品    名：";
            this.labelEx4.UserProperty = "";
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.Location = new System.Drawing.Point(224, 20);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(65, 12);
            this.labelEx2.TabIndex = 1;
            this.labelEx2.Text = "自 编 码：";
            this.labelEx2.UserProperty = "";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(10, 20);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(65, 12);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "货    号：";
            this.labelEx1.UserProperty = "";
            // 
            // gbOther
            // 
            this.gbOther.Controls.Add(this.cmbMeasureFlag);
            this.gbOther.Controls.Add(this.labelEx9);
            this.gbOther.Controls.Add(this.txtRalvibexNum);
            this.gbOther.Controls.Add(this.chkVipFlag);
            this.gbOther.Controls.Add(this.labelEx13);
            this.gbOther.Controls.Add(this.txtSupRate);
            this.gbOther.Controls.Add(this.labelEx20);
            this.gbOther.Controls.Add(this.chkFreshFruit);
            this.gbOther.Controls.Add(this.chkItemStock);
            this.gbOther.Controls.Add(this.cmbCombSta);
            this.gbOther.Controls.Add(this.gbDefine);
            this.gbOther.Controls.Add(this.chkEngift);
            this.gbOther.Controls.Add(this.chkEndis);
            this.gbOther.Controls.Add(this.chkChangePrice);
            this.gbOther.Controls.Add(this.txtRetRate);
            this.gbOther.Controls.Add(this.labelEx30);
            this.gbOther.Controls.Add(this.cmbSaleFlag);
            this.gbOther.Controls.Add(this.txtABC);
            this.gbOther.Controls.Add(this.labelEx26);
            this.gbOther.Controls.Add(this.labelEx21);
            this.gbOther.Controls.Add(this.labelEx19);
            this.gbOther.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gbOther.Location = new System.Drawing.Point(0, 202);
            this.gbOther.Name = "gbOther";
            this.gbOther.Size = new System.Drawing.Size(725, 187);
            this.gbOther.TabIndex = 2;
            this.gbOther.TabStop = false;
            this.gbOther.Text = "其他属性";
            // 
            // cmbMeasureFlag
            // 
            this.cmbMeasureFlag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMeasureFlag.FormattingEnabled = true;
            this.cmbMeasureFlag.Location = new System.Drawing.Point(460, 49);
            this.cmbMeasureFlag.Name = "cmbMeasureFlag";
            this.cmbMeasureFlag.Size = new System.Drawing.Size(75, 20);
            this.cmbMeasureFlag.TabIndex = 49;
            // 
            // labelEx9
            // 
            this.labelEx9.AutoSize = true;
            this.labelEx9.BackColor = System.Drawing.Color.Transparent;
            this.labelEx9.Location = new System.Drawing.Point(399, 51);
            this.labelEx9.Name = "labelEx9";
            this.labelEx9.Size = new System.Drawing.Size(65, 12);
            this.labelEx9.TabIndex = 48;
            this.labelEx9.Text = "计价方式：";
            this.labelEx9.UserProperty = "";
            // 
            // txtRalvibexNum
            // 
            this.txtRalvibexNum.Location = new System.Drawing.Point(295, 48);
            this.txtRalvibexNum.Name = "txtRalvibexNum";
            this.txtRalvibexNum.Size = new System.Drawing.Size(98, 21);
            this.txtRalvibexNum.TabIndex = 25;
            this.txtRalvibexNum.TextType = 4;
            // 
            // chkVipFlag
            // 
            this.chkVipFlag.AutoSize = true;
            this.chkVipFlag.BackColor = System.Drawing.Color.Transparent;
            this.chkVipFlag.Location = new System.Drawing.Point(197, 51);
            this.chkVipFlag.Name = "chkVipFlag";
            this.chkVipFlag.Size = new System.Drawing.Size(48, 16);
            this.chkVipFlag.TabIndex = 24;
            this.chkVipFlag.Text = "积分";
            this.chkVipFlag.UseVisualStyleBackColor = true;
            // 
            // labelEx13
            // 
            this.labelEx13.AutoSize = true;
            this.labelEx13.BackColor = System.Drawing.Color.Transparent;
            this.labelEx13.Location = new System.Drawing.Point(246, 52);
            this.labelEx13.Name = "labelEx13";
            this.labelEx13.Size = new System.Drawing.Size(53, 12);
            this.labelEx13.TabIndex = 47;
            this.labelEx13.Text = "积分值：";
            this.labelEx13.UserProperty = "";
            // 
            // txtSupRate
            // 
            this.txtSupRate.AcceptsTab = true;
            this.txtSupRate.Location = new System.Drawing.Point(426, 17);
            this.txtSupRate.Name = "txtSupRate";
            this.txtSupRate.Size = new System.Drawing.Size(109, 21);
            this.txtSupRate.TabIndex = 21;
            this.txtSupRate.TextType = 6;
            // 
            // labelEx20
            // 
            this.labelEx20.AutoSize = true;
            this.labelEx20.BackColor = System.Drawing.Color.Transparent;
            this.labelEx20.Location = new System.Drawing.Point(366, 21);
            this.labelEx20.Name = "labelEx20";
            this.labelEx20.Size = new System.Drawing.Size(65, 12);
            this.labelEx20.TabIndex = 45;
            this.labelEx20.Text = "联营扣率：";
            this.labelEx20.UserProperty = "";
            // 
            // chkFreshFruit
            // 
            this.chkFreshFruit.AutoSize = true;
            this.chkFreshFruit.BackColor = System.Drawing.Color.Transparent;
            this.chkFreshFruit.Location = new System.Drawing.Point(340, 85);
            this.chkFreshFruit.Name = "chkFreshFruit";
            this.chkFreshFruit.Size = new System.Drawing.Size(48, 16);
            this.chkFreshFruit.TabIndex = 29;
            this.chkFreshFruit.Text = "鲜榨";
            this.chkFreshFruit.UseVisualStyleBackColor = true;
            this.chkFreshFruit.CheckedChanged += new System.EventHandler(this.ItemStockChkStateChanging);
            // 
            // chkItemStock
            // 
            this.chkItemStock.AutoSize = true;
            this.chkItemStock.BackColor = System.Drawing.Color.Transparent;
            this.chkItemStock.Location = new System.Drawing.Point(262, 85);
            this.chkItemStock.Name = "chkItemStock";
            this.chkItemStock.Size = new System.Drawing.Size(72, 16);
            this.chkItemStock.TabIndex = 29;
            this.chkItemStock.Text = "管理库存";
            this.chkItemStock.UseVisualStyleBackColor = true;
            // 
            // cmbCombSta
            // 
            this.cmbCombSta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCombSta.FormattingEnabled = true;
            this.cmbCombSta.Location = new System.Drawing.Point(71, 18);
            this.cmbCombSta.Name = "cmbCombSta";
            this.cmbCombSta.Size = new System.Drawing.Size(111, 20);
            this.cmbCombSta.TabIndex = 19;
            this.cmbCombSta.SelectedIndexChanged += new System.EventHandler(this.ItemStockChkStateChanging);
            // 
            // gbDefine
            // 
            this.gbDefine.Controls.Add(this.ucText6);
            this.gbDefine.Controls.Add(this.ucComb6);
            this.gbDefine.Controls.Add(this.ucComb5);
            this.gbDefine.Controls.Add(this.ucText5);
            this.gbDefine.Controls.Add(this.ucText4);
            this.gbDefine.Controls.Add(this.ucComb4);
            this.gbDefine.Controls.Add(this.ucComb3);
            this.gbDefine.Controls.Add(this.ucText3);
            this.gbDefine.Controls.Add(this.ucText2);
            this.gbDefine.Controls.Add(this.ucComb2);
            this.gbDefine.Controls.Add(this.ucComb1);
            this.gbDefine.Controls.Add(this.ucText1);
            this.gbDefine.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gbDefine.Location = new System.Drawing.Point(3, 110);
            this.gbDefine.Name = "gbDefine";
            this.gbDefine.Size = new System.Drawing.Size(719, 74);
            this.gbDefine.TabIndex = 30;
            this.gbDefine.TabStop = false;
            this.gbDefine.Text = "商品自定义属性";
            // 
            // ucText6
            // 
            this.ucText6.ByteCount = 6;
            this.ucText6.CtlWidth = 124;
            this.ucText6.isReadOnly = false;
            this.ucText6.Location = new System.Drawing.Point(427, 45);
            this.ucText6.Name = "ucText6";
            this.ucText6.PasswordChar = '\0';
            this.ucText6.Size = new System.Drawing.Size(194, 22);
            this.ucText6.TabIndex = 11;
            this.ucText6.Title = "label1";
            this.ucText6.txtEnabled = true;
            this.ucText6.Value = "";
            this.ucText6.Visible = false;
            // 
            // ucComb6
            // 
            this.ucComb6.CombFlag = EVMETOR.Renbenor.Model.CombListFlag.None;
            this.ucComb6.CtlWidth = 123;
            this.ucComb6.HashTableData = null;
            this.ucComb6.Id = null;
            this.ucComb6.isEnable = true;
            this.ucComb6.Location = new System.Drawing.Point(427, 47);
            this.ucComb6.Name = "ucComb6";
            this.ucComb6.Size = new System.Drawing.Size(192, 22);
            this.ucComb6.Style = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.ucComb6.TabIndex = 10;
            this.ucComb6.TextType = 0;
            this.ucComb6.Title = "label1";
            this.ucComb6.Value = "";
            this.ucComb6.Visible = false;
            // 
            // ucComb5
            // 
            this.ucComb5.CombFlag = EVMETOR.Renbenor.Model.CombListFlag.None;
            this.ucComb5.CtlWidth = 123;
            this.ucComb5.HashTableData = null;
            this.ucComb5.Id = null;
            this.ucComb5.isEnable = true;
            this.ucComb5.Location = new System.Drawing.Point(212, 45);
            this.ucComb5.Name = "ucComb5";
            this.ucComb5.Size = new System.Drawing.Size(192, 22);
            this.ucComb5.Style = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.ucComb5.TabIndex = 9;
            this.ucComb5.TextType = 0;
            this.ucComb5.Title = "label1";
            this.ucComb5.Value = "";
            this.ucComb5.Visible = false;
            // 
            // ucText5
            // 
            this.ucText5.ByteCount = 6;
            this.ucText5.CtlWidth = 124;
            this.ucText5.isReadOnly = false;
            this.ucText5.Location = new System.Drawing.Point(208, 46);
            this.ucText5.Name = "ucText5";
            this.ucText5.PasswordChar = '\0';
            this.ucText5.Size = new System.Drawing.Size(194, 22);
            this.ucText5.TabIndex = 8;
            this.ucText5.Title = "label1";
            this.ucText5.txtEnabled = true;
            this.ucText5.Value = "";
            this.ucText5.Visible = false;
            // 
            // ucText4
            // 
            this.ucText4.ByteCount = 6;
            this.ucText4.CtlWidth = 124;
            this.ucText4.isReadOnly = false;
            this.ucText4.Location = new System.Drawing.Point(11, 45);
            this.ucText4.Name = "ucText4";
            this.ucText4.PasswordChar = '\0';
            this.ucText4.Size = new System.Drawing.Size(194, 22);
            this.ucText4.TabIndex = 7;
            this.ucText4.Title = "label1";
            this.ucText4.txtEnabled = true;
            this.ucText4.Value = "";
            this.ucText4.Visible = false;
            // 
            // ucComb4
            // 
            this.ucComb4.CombFlag = EVMETOR.Renbenor.Model.CombListFlag.None;
            this.ucComb4.CtlWidth = 123;
            this.ucComb4.HashTableData = null;
            this.ucComb4.Id = null;
            this.ucComb4.isEnable = true;
            this.ucComb4.Location = new System.Drawing.Point(11, 46);
            this.ucComb4.Name = "ucComb4";
            this.ucComb4.Size = new System.Drawing.Size(192, 22);
            this.ucComb4.Style = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.ucComb4.TabIndex = 6;
            this.ucComb4.TextType = 0;
            this.ucComb4.Title = "label1";
            this.ucComb4.Value = "";
            this.ucComb4.Visible = false;
            // 
            // ucComb3
            // 
            this.ucComb3.CombFlag = EVMETOR.Renbenor.Model.CombListFlag.None;
            this.ucComb3.CtlWidth = 123;
            this.ucComb3.HashTableData = null;
            this.ucComb3.Id = null;
            this.ucComb3.isEnable = true;
            this.ucComb3.Location = new System.Drawing.Point(427, 20);
            this.ucComb3.Name = "ucComb3";
            this.ucComb3.Size = new System.Drawing.Size(192, 22);
            this.ucComb3.Style = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.ucComb3.TabIndex = 5;
            this.ucComb3.TextType = 0;
            this.ucComb3.Title = "label1";
            this.ucComb3.Value = "";
            this.ucComb3.Visible = false;
            // 
            // ucText3
            // 
            this.ucText3.ByteCount = 6;
            this.ucText3.CtlWidth = 124;
            this.ucText3.isReadOnly = false;
            this.ucText3.Location = new System.Drawing.Point(423, 20);
            this.ucText3.Name = "ucText3";
            this.ucText3.PasswordChar = '\0';
            this.ucText3.Size = new System.Drawing.Size(194, 22);
            this.ucText3.TabIndex = 4;
            this.ucText3.Title = "label1";
            this.ucText3.txtEnabled = true;
            this.ucText3.Value = "";
            this.ucText3.Visible = false;
            // 
            // ucText2
            // 
            this.ucText2.ByteCount = 6;
            this.ucText2.CtlWidth = 124;
            this.ucText2.isReadOnly = false;
            this.ucText2.Location = new System.Drawing.Point(212, 20);
            this.ucText2.Name = "ucText2";
            this.ucText2.PasswordChar = '\0';
            this.ucText2.Size = new System.Drawing.Size(194, 22);
            this.ucText2.TabIndex = 3;
            this.ucText2.Title = "label1";
            this.ucText2.txtEnabled = true;
            this.ucText2.Value = "";
            this.ucText2.Visible = false;
            // 
            // ucComb2
            // 
            this.ucComb2.CombFlag = EVMETOR.Renbenor.Model.CombListFlag.None;
            this.ucComb2.CtlWidth = 123;
            this.ucComb2.HashTableData = null;
            this.ucComb2.Id = null;
            this.ucComb2.isEnable = true;
            this.ucComb2.Location = new System.Drawing.Point(209, 20);
            this.ucComb2.Name = "ucComb2";
            this.ucComb2.Size = new System.Drawing.Size(192, 22);
            this.ucComb2.Style = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.ucComb2.TabIndex = 2;
            this.ucComb2.TextType = 0;
            this.ucComb2.Title = "label1";
            this.ucComb2.Value = "";
            this.ucComb2.Visible = false;
            // 
            // ucComb1
            // 
            this.ucComb1.CombFlag = EVMETOR.Renbenor.Model.CombListFlag.None;
            this.ucComb1.CtlWidth = 123;
            this.ucComb1.HashTableData = null;
            this.ucComb1.Id = null;
            this.ucComb1.isEnable = true;
            this.ucComb1.Location = new System.Drawing.Point(11, 20);
            this.ucComb1.Name = "ucComb1";
            this.ucComb1.Size = new System.Drawing.Size(192, 22);
            this.ucComb1.Style = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.ucComb1.TabIndex = 1;
            this.ucComb1.TextType = 0;
            this.ucComb1.Title = "label1";
            this.ucComb1.Value = "";
            this.ucComb1.Visible = false;
            // 
            // ucText1
            // 
            this.ucText1.ByteCount = 6;
            this.ucText1.CtlWidth = 124;
            this.ucText1.isReadOnly = false;
            this.ucText1.Location = new System.Drawing.Point(9, 20);
            this.ucText1.Name = "ucText1";
            this.ucText1.PasswordChar = '\0';
            this.ucText1.Size = new System.Drawing.Size(194, 22);
            this.ucText1.TabIndex = 0;
            this.ucText1.Title = "label1";
            this.ucText1.txtEnabled = true;
            this.ucText1.Value = "";
            this.ucText1.Visible = false;
            // 
            // chkEngift
            // 
            this.chkEngift.AutoSize = true;
            this.chkEngift.BackColor = System.Drawing.Color.Transparent;
            this.chkEngift.Location = new System.Drawing.Point(184, 85);
            this.chkEngift.Name = "chkEngift";
            this.chkEngift.Size = new System.Drawing.Size(72, 16);
            this.chkEngift.TabIndex = 28;
            this.chkEngift.Text = "前台赠送";
            this.chkEngift.UseVisualStyleBackColor = true;
            // 
            // chkEndis
            // 
            this.chkEndis.AutoSize = true;
            this.chkEndis.BackColor = System.Drawing.Color.Transparent;
            this.chkEndis.Location = new System.Drawing.Point(96, 85);
            this.chkEndis.Name = "chkEndis";
            this.chkEndis.Size = new System.Drawing.Size(72, 16);
            this.chkEndis.TabIndex = 27;
            this.chkEndis.Text = "前台打折";
            this.chkEndis.UseVisualStyleBackColor = true;
            // 
            // chkChangePrice
            // 
            this.chkChangePrice.AutoSize = true;
            this.chkChangePrice.BackColor = System.Drawing.Color.Transparent;
            this.chkChangePrice.Location = new System.Drawing.Point(8, 85);
            this.chkChangePrice.Name = "chkChangePrice";
            this.chkChangePrice.Size = new System.Drawing.Size(72, 16);
            this.chkChangePrice.TabIndex = 26;
            this.chkChangePrice.Text = "前台议价";
            this.chkChangePrice.UseVisualStyleBackColor = true;
            // 
            // txtRetRate
            // 
            this.txtRetRate.Location = new System.Drawing.Point(608, 18);
            this.txtRetRate.Name = "txtRetRate";
            this.txtRetRate.Size = new System.Drawing.Size(109, 21);
            this.txtRetRate.TabIndex = 22;
            this.txtRetRate.TextType = 4;
            // 
            // labelEx30
            // 
            this.labelEx30.AutoSize = true;
            this.labelEx30.BackColor = System.Drawing.Color.Transparent;
            this.labelEx30.Location = new System.Drawing.Point(548, 22);
            this.labelEx30.Name = "labelEx30";
            this.labelEx30.Size = new System.Drawing.Size(65, 12);
            this.labelEx30.TabIndex = 30;
            this.labelEx30.Text = "提 成 率：";
            this.labelEx30.UserProperty = "";
            // 
            // cmbSaleFlag
            // 
            this.cmbSaleFlag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSaleFlag.FormattingEnabled = true;
            this.cmbSaleFlag.Location = new System.Drawing.Point(256, 19);
            this.cmbSaleFlag.Name = "cmbSaleFlag";
            this.cmbSaleFlag.Size = new System.Drawing.Size(100, 20);
            this.cmbSaleFlag.TabIndex = 20;
            // 
            // txtABC
            // 
            this.txtABC.ByteCount = 20;
            this.txtABC.Location = new System.Drawing.Point(81, 48);
            this.txtABC.MaxLength = 20;
            this.txtABC.Name = "txtABC";
            this.txtABC.Size = new System.Drawing.Size(101, 21);
            this.txtABC.TabIndex = 23;
            // 
            // labelEx26
            // 
            this.labelEx26.AutoSize = true;
            this.labelEx26.BackColor = System.Drawing.Color.Transparent;
            this.labelEx26.Location = new System.Drawing.Point(9, 51);
            this.labelEx26.Name = "labelEx26";
            this.labelEx26.Size = new System.Drawing.Size(77, 12);
            this.labelEx26.TabIndex = 16;
            this.labelEx26.Text = "第三方编码：";
            this.labelEx26.UserProperty = "";
            // 
            // labelEx21
            // 
            this.labelEx21.AutoSize = true;
            this.labelEx21.BackColor = System.Drawing.Color.Transparent;
            this.labelEx21.Location = new System.Drawing.Point(197, 21);
            this.labelEx21.Name = "labelEx21";
            this.labelEx21.Size = new System.Drawing.Size(65, 12);
            this.labelEx21.TabIndex = 3;
            this.labelEx21.Text = "采购状态：";
            this.labelEx21.UserProperty = "";
            // 
            // labelEx19
            // 
            this.labelEx19.AutoSize = true;
            this.labelEx19.BackColor = System.Drawing.Color.Transparent;
            this.labelEx19.Location = new System.Drawing.Point(10, 21);
            this.labelEx19.Name = "labelEx19";
            this.labelEx19.Size = new System.Drawing.Size(65, 12);
            this.labelEx19.TabIndex = 1;
            this.labelEx19.Text = "商品类型：";
            this.labelEx19.UserProperty = "";
            // 
            // gbPrice
            // 
            this.gbPrice.Controls.Add(this.txtSaleTax);
            this.gbPrice.Controls.Add(this.txtPurchaseTax);
            this.gbPrice.Controls.Add(this.txtSaleMinPrice);
            this.gbPrice.Controls.Add(this.textBoxEx2);
            this.gbPrice.Controls.Add(this.labelEx24);
            this.gbPrice.Controls.Add(this.labelEx17);
            this.gbPrice.Controls.Add(this.labelEx16);
            this.gbPrice.Controls.Add(this.labelEx15);
            this.gbPrice.Controls.Add(this.txtVipPrice);
            this.gbPrice.Controls.Add(this.labelEx14);
            this.gbPrice.Controls.Add(this.txtBasePrice);
            this.gbPrice.Controls.Add(this.txtSalePrice);
            this.gbPrice.Controls.Add(this.txtPrice);
            this.gbPrice.Controls.Add(this.labelEx12);
            this.gbPrice.Controls.Add(this.labelEx11);
            this.gbPrice.Controls.Add(this.labelEx10);
            this.gbPrice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbPrice.Location = new System.Drawing.Point(0, 128);
            this.gbPrice.Name = "gbPrice";
            this.gbPrice.Size = new System.Drawing.Size(725, 74);
            this.gbPrice.TabIndex = 1;
            this.gbPrice.TabStop = false;
            this.gbPrice.Text = "价格属性";
            // 
            // txtSaleTax
            // 
            this.txtSaleTax.Location = new System.Drawing.Point(426, 46);
            this.txtSaleTax.Name = "txtSaleTax";
            this.txtSaleTax.Size = new System.Drawing.Size(109, 21);
            this.txtSaleTax.TabIndex = 18;
            this.txtSaleTax.TextType = 4;
            // 
            // txtPurchaseTax
            // 
            this.txtPurchaseTax.Location = new System.Drawing.Point(256, 46);
            this.txtPurchaseTax.Name = "txtPurchaseTax";
            this.txtPurchaseTax.Size = new System.Drawing.Size(100, 21);
            this.txtPurchaseTax.TabIndex = 17;
            this.txtPurchaseTax.TextType = 4;
            // 
            // txtSaleMinPrice
            // 
            this.txtSaleMinPrice.Location = new System.Drawing.Point(71, 46);
            this.txtSaleMinPrice.Name = "txtSaleMinPrice";
            this.txtSaleMinPrice.Size = new System.Drawing.Size(114, 21);
            this.txtSaleMinPrice.TabIndex = 16;
            this.txtSaleMinPrice.Tag = "must";
            this.txtSaleMinPrice.TextType = 4;
            // 
            // textBoxEx2
            // 
            this.textBoxEx2.Enabled = false;
            this.textBoxEx2.Location = new System.Drawing.Point(610, 46);
            this.textBoxEx2.Name = "textBoxEx2";
            this.textBoxEx2.Size = new System.Drawing.Size(107, 21);
            this.textBoxEx2.TabIndex = 17;
            this.textBoxEx2.Text = "0.00";
            // 
            // labelEx24
            // 
            this.labelEx24.AutoSize = true;
            this.labelEx24.BackColor = System.Drawing.Color.Transparent;
            this.labelEx24.Location = new System.Drawing.Point(548, 48);
            this.labelEx24.Name = "labelEx24";
            this.labelEx24.Size = new System.Drawing.Size(65, 12);
            this.labelEx24.TabIndex = 16;
            this.labelEx24.Text = "毛 利 率：";
            this.labelEx24.UserProperty = "";
            // 
            // labelEx17
            // 
            this.labelEx17.AutoSize = true;
            this.labelEx17.BackColor = System.Drawing.Color.Transparent;
            this.labelEx17.Location = new System.Drawing.Point(367, 49);
            this.labelEx17.Name = "labelEx17";
            this.labelEx17.Size = new System.Drawing.Size(65, 12);
            this.labelEx17.TabIndex = 15;
            this.labelEx17.Text = "销 项 税：";
            this.labelEx17.UserProperty = "";
            // 
            // labelEx16
            // 
            this.labelEx16.AutoSize = true;
            this.labelEx16.BackColor = System.Drawing.Color.Transparent;
            this.labelEx16.Location = new System.Drawing.Point(197, 49);
            this.labelEx16.Name = "labelEx16";
            this.labelEx16.Size = new System.Drawing.Size(65, 12);
            this.labelEx16.TabIndex = 14;
            this.labelEx16.Text = "进 项 税：";
            this.labelEx16.UserProperty = "";
            // 
            // labelEx15
            // 
            this.labelEx15.AutoSize = true;
            this.labelEx15.BackColor = System.Drawing.Color.Transparent;
            this.labelEx15.Location = new System.Drawing.Point(9, 48);
            this.labelEx15.Name = "labelEx15";
            this.labelEx15.Size = new System.Drawing.Size(65, 12);
            this.labelEx15.TabIndex = 13;
            this.labelEx15.Text = "最低售价：";
            this.labelEx15.UserProperty = "";
            // 
            // txtVipPrice
            // 
            this.txtVipPrice.Location = new System.Drawing.Point(610, 18);
            this.txtVipPrice.Name = "txtVipPrice";
            this.txtVipPrice.Size = new System.Drawing.Size(107, 21);
            this.txtVipPrice.TabIndex = 15;
            this.txtVipPrice.Tag = "must";
            this.txtVipPrice.TextType = 4;
            // 
            // labelEx14
            // 
            this.labelEx14.AutoSize = true;
            this.labelEx14.BackColor = System.Drawing.Color.Transparent;
            this.labelEx14.Location = new System.Drawing.Point(549, 21);
            this.labelEx14.Name = "labelEx14";
            this.labelEx14.Size = new System.Drawing.Size(65, 12);
            this.labelEx14.TabIndex = 8;
            this.labelEx14.Text = "会 员 价：";
            this.labelEx14.UserProperty = "";
            // 
            // txtBasePrice
            // 
            this.txtBasePrice.Location = new System.Drawing.Point(426, 18);
            this.txtBasePrice.Name = "txtBasePrice";
            this.txtBasePrice.Size = new System.Drawing.Size(109, 21);
            this.txtBasePrice.TabIndex = 14;
            this.txtBasePrice.Tag = "must";
            this.txtBasePrice.TextType = 4;
            // 
            // txtSalePrice
            // 
            this.txtSalePrice.Location = new System.Drawing.Point(256, 18);
            this.txtSalePrice.Name = "txtSalePrice";
            this.txtSalePrice.Size = new System.Drawing.Size(100, 21);
            this.txtSalePrice.TabIndex = 13;
            this.txtSalePrice.Tag = "must";
            this.txtSalePrice.TextType = 4;
            // 
            // txtPrice
            // 
            this.txtPrice.Location = new System.Drawing.Point(71, 18);
            this.txtPrice.Name = "txtPrice";
            this.txtPrice.Size = new System.Drawing.Size(114, 21);
            this.txtPrice.TabIndex = 12;
            this.txtPrice.Tag = "must";
            this.txtPrice.TextType = 4;
            // 
            // labelEx12
            // 
            this.labelEx12.AutoSize = true;
            this.labelEx12.BackColor = System.Drawing.Color.Transparent;
            this.labelEx12.Location = new System.Drawing.Point(367, 21);
            this.labelEx12.Name = "labelEx12";
            this.labelEx12.Size = new System.Drawing.Size(65, 12);
            this.labelEx12.TabIndex = 2;
            this.labelEx12.Text = "批 发 价：";
            this.labelEx12.UserProperty = "";
            // 
            // labelEx11
            // 
            this.labelEx11.AutoSize = true;
            this.labelEx11.BackColor = System.Drawing.Color.Transparent;
            this.labelEx11.Location = new System.Drawing.Point(197, 21);
            this.labelEx11.Name = "labelEx11";
            this.labelEx11.Size = new System.Drawing.Size(65, 12);
            this.labelEx11.TabIndex = 1;
            this.labelEx11.Text = "零 售 价：";
            this.labelEx11.UserProperty = "";
            // 
            // labelEx10
            // 
            this.labelEx10.AutoSize = true;
            this.labelEx10.BackColor = System.Drawing.Color.Transparent;
            this.labelEx10.Location = new System.Drawing.Point(10, 21);
            this.labelEx10.Name = "labelEx10";
            this.labelEx10.Size = new System.Drawing.Size(65, 12);
            this.labelEx10.TabIndex = 0;
            this.labelEx10.Text = "进    价：";
            this.labelEx10.UserProperty = "";
            // 
            // btnSaveAndNew
            // 
            this.btnSaveAndNew.ForeColor = System.Drawing.Color.Transparent;
            this.btnSaveAndNew.Location = new System.Drawing.Point(352, 12);
            this.btnSaveAndNew.Name = "btnSaveAndNew";
            this.btnSaveAndNew.Size = new System.Drawing.Size(90, 23);
            this.btnSaveAndNew.TabIndex = 33;
            this.btnSaveAndNew.Text = "保存并新增(&Q)";
            this.btnSaveAndNew.UseVisualStyleBackColor = true;
            this.btnSaveAndNew.Click += new System.EventHandler(this.btnSaveAndNew_Click);
            // 
            // chb_CopyLast
            // 
            this.chb_CopyLast.AutoSize = true;
            this.chb_CopyLast.BackColor = System.Drawing.Color.Transparent;
            this.chb_CopyLast.Location = new System.Drawing.Point(197, 16);
            this.chb_CopyLast.Name = "chb_CopyLast";
            this.chb_CopyLast.Size = new System.Drawing.Size(132, 16);
            this.chb_CopyLast.TabIndex = 6;
            this.chb_CopyLast.Text = "新增时复制上条记录";
            this.chb_CopyLast.UseVisualStyleBackColor = false;
            // 
            // FrmItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(725, 446);
            this.KeyPreview = true;
            this.Name = "FrmItem";
            this.Text = "商品信息";
            this.Load += new System.EventHandler(this.FrmVipInfo_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmItem_KeyDown);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.gbBase.ResumeLayout(false);
            this.gbBase.PerformLayout();
            this.gbOther.ResumeLayout(false);
            this.gbOther.PerformLayout();
            this.gbDefine.ResumeLayout(false);
            this.gbPrice.ResumeLayout(false);
            this.gbPrice.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
