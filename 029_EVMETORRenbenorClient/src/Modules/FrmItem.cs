/*
 * Backs the item edit dialog. The constructor fills the two drop-downs and reveals up to six
 * custom-attribute slots from system parameters. The Load handler fills every field from an
 * existing item or from the default item data. The Save, Save-and-new, New and Close buttons
 * validate the input, build an item model and pass it to the promotion BLL. A text fingerprint of
 * all field values is taken after each load or successful save and compared on New and Close to
 * decide whether to offer saving. The product type and the supplier's business mode together
 * decide whether stock management can be ticked.
 */
using SIPinYinHelper = EVMETOR.Client.Common.ChinesePinYinHelper;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using System.Text.RegularExpressions;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.Client.FormBase;

namespace EVMETOR.Renbenor.Client.Modules
{
    /// <summary>
    /// 商品信息
    /// </summary>
    public partial class FrmItem : FrmPopup
    {
        /// <summary>
        /// 商品代码
        /// </summary>
        private string _itemNo = string.Empty;
        /// <summary>
        /// 商品代码
        /// </summary>
        public string ItemNo { get { return _itemNo; } }
        /// <summary>
        /// 编辑模式
        /// </summary>
        private EVMETOR.Renbenor.Model.EditMode _editType = EditMode.Add;
        /// <summary>
        /// 编辑模式
        /// </summary>
        public EVMETOR.Renbenor.Model.EditMode EditType { get { return _editType; } }
        /// <summary>
        /// 促销Bll
        /// </summary>
        PMSheetMasterBll _pmBll = new PMSheetMasterBll();
        /// <summary>
        /// 类别一：l_bk_cls
        /// </summary>
        private string _clsNo = string.Empty;
        /// <summary>
        /// 类别一：l_bk_cls
        /// </summary>
        public string ClsNo { get { return _clsNo; } }
        /// <summary>
        /// 品牌：l_bk_brand
        /// </summary>
        private string _brandNo = string.Empty;
        /// <summary>
        /// 品牌：l_bk_brand
        /// </summary>
        public string BrandNo { get { return _brandNo; } }
        /// <summary>
        /// 供应商
        /// </summary>
        private string _supcustNo = string.Empty;
        /// <summary>
        /// 供应商
        /// </summary>
        public string SupcustNo { get { return _supcustNo; } }
        /// <summary>
        /// 初始加载数据的拼接字符串
        /// </summary>
        private string _strOldMsg = string.Empty;
        /// <summary>
        /// 初始加载数据的拼接字符串
        /// </summary>
        public string StrOldMsg { get { return _strOldMsg; } }
        /// <summary>
        /// FrmItem
        /// </summary>
        /// <param name="itemNo"></param>
        /// <param name="clsNo"></param>
        /// <param name="brandNo"></param>
        /// <param name="supcustNo"></param>
        public FrmItem(string itemNo,string clsNo,string brandNo,string supcustNo)
        {
            InitializeComponent();

            // The four codes are kept for LoadData. A non-empty item number makes it load that
            // item in Modify mode, and the category, brand and supplier codes preset those pickers
            // in Add mode.
            _itemNo = itemNo;
            _clsNo = clsNo;
            _brandNo = brandNo;
            _supcustNo = supcustNo;
            // Removing the handler before adding it keeps a single subscription, so one button
            // click runs the supplier check once.
            ucSupcust.ButtonClick -= new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName.ControlClick(ucSupcust_ButtonClick);
            ucSupcust.ButtonClick += new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName.ControlClick(ucSupcust_ButtonClick);
            //设置商品类型
            cmbCombSta.DataSource = GCommonBll.GetCombData("ItemType");
            cmbCombSta.DisplayMember = "text";
            cmbCombSta.ValueMember = "value";
            // Index 0 is the default product type, and LoadData restores the same index when no
            // item row is found.
            cmbCombSta.SelectedIndex = 0;

            cmbSaleFlag.DataSource = GCommonBll.GetCombData("PurStatus");
            cmbSaleFlag.DisplayMember = "text";
            cmbSaleFlag.ValueMember = "value";
            // Sale status starts at index 1, the same index LoadData restores when no row is
            // found, so the PurStatus list needs at least two entries.
            cmbSaleFlag.SelectedIndex = 1;
            //商品扩展属性标题
            Hashtable ht = new Hashtable();
            // Each of the six attribute keys is seeded with "00". The loop below treats that value
            // as not configured, so a key still holding "00" keeps its slot hidden.
            ht.Add("item_pro_code1", "00");
            ht.Add("item_pro_code2", "00");
            ht.Add("item_pro_code3", "00");
            ht.Add("item_pro_code4", "00");
            ht.Add("item_pro_code5", "00");
            ht.Add("item_pro_code6", "00");

            // The seeded table is passed with parameter group "000". Afterwards only values that
            // differ from "00" are parsed.
            GCommonBll.GetSysParm("000", ht);
            if (ht != null && ht.Count > 0)
            {
                // Slots are assigned from the highest number down. The index starts at the table's
                // count (6) and drops by one for each configured key, so two configured keys fill
                // slot 6 and then slot 5. Which key gets which slot follows Hashtable enumeration
                // order, not the digit in the key. The key itself is stored as the control's Tag,
                // so later lookups do not depend on the slot number.
                int index = ht.Count;
                foreach (string k in ht.Keys)
                {
                    string value = SIString.TryStr(ht[k]);
                    if (!value.Equals("00"))
                    {
                        // A configured value has the form type/title and must contain a '/'. The
                        // second character of the type segment picks the control kind: "0" gives a
                        // text slot, anything else gives a code-list slot.
                        string[] a0 = value.Split('/');
                        string type = a0[0];
                        string title = a0[1];
                        //index代表第几列，type类型，tileTitle,k：tag
                        SetGbDefineTitle(index, type.Substring(1, 1), title, k);
                        index--;
                    }

                }
            }
        }
        #region 供应商ucSupcust
        /// <summary>
        /// 供应商
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucSupcust_ButtonClick(object sender, EventArgs e)
        {
            // The supplier's sale-way code decides the read-only business-mode box. "A" shows 购销,
            // any other non-empty code shows 联营, and an empty result clears the box.
            string strSupType = GCommonBll.GetSuplySaleWay(ucSupcust.Value);
            if (string.IsNullOrEmpty(strSupType))
            {
                textBoxEx1.Text = string.Empty;
            }
            else
            {
                textBoxEx1.Text = strSupType.Equals("A") ? "购销" : "联营";
            }
            // A 联营 supplier forces stock management off and locks it. Otherwise the product type
            // decides: value "1" also locks it off, and any other type ticks and unlocks it.
            // cmbCombSta_SelectedValueChanged holds the same rule, so both must change together.
            // LoadData calls this handler last, so this result replaces the item_stock value
            // LoadData read from the row.
            if (textBoxEx1.Text.Equals("联营"))
            {
                chkItemStock.Checked = false;
                chkItemStock.Enabled = false;
            }
            else
            {
                if (cmbCombSta.SelectedValue != null && cmbCombSta.SelectedValue.ToString().Equals("1"))
                {
                    chkItemStock.Checked = false;
                    chkItemStock.Enabled = false;
                }
                else
                {
                    chkItemStock.Checked = true;
                    chkItemStock.Enabled = true;
                }
            }
        }


        #endregion ucSupcust

        /// <summary>
        /// 设置商品扩展属性标题
        /// </summary>
        /// <param name="index"></param>
        /// <param name="type"></param>
        /// <param name="title"></param>
        /// <param name="tag"></param>
        private void SetGbDefineTitle(int index, string type, string title, string tag)
        {
            // Only hidden controls are considered, so a slot revealed by an earlier key is never
            // overwritten. If the matching control is already visible or absent, the key is
            // dropped without notice.
            foreach (Control control in gbDefine.Controls)
            {
                if (control.Visible)
                    continue;
                // For example, type "0" with index 3 reveals ucText3. Any other type with index 3
                // reveals ucComb3 and loads its choices.
                if (type.Equals("0"))//文本框
                {
                    UCTextView c = control as UCTextView;
                    if (c == null)
                        continue;
                    if (!c.Name.Equals(string.Format("ucText{0}", index)))
                        continue;
                    c.Title = title;
                    // The Tag holds the parameter key, e.g. item_pro_code2. LoadProcode,
                    // GetItmeProCode and the save model all find the slot by this Tag.
                    c.Tag = tag;
                    c.Visible = true;
                    break;//显示后跳出循环
                }
                else//编码
                {
                    UCCombList c = control as UCCombList;
                    if (c == null)
                        continue;
                    if (!c.Name.Equals(string.Format("ucComb{0}", index)))
                        continue;
                    c.Title = title;
                    c.Tag = tag;
                    c.Visible = true;
                    // The choices are fetched per key, so each code slot offers the codes of its
                    // own attribute.
                    Hashtable hashTable = GCommonBll.GetProItemCode(tag.Trim());
                    c.SetHashTableData(hashTable);
                    break;//显示后跳出循环
                }
            }
        }

        /// <summary>
        /// 初始化加载
        /// </summary>
        private void LoadData()
        {
            // The mode is recomputed from ItemNo on every load. This is why the Save-and-new and
            // New paths clear _itemNo before calling this method.
            this._editType = string.IsNullOrEmpty(ItemNo) ? EditMode.Add : EditMode.Modify;
            bool bDefault = false;
            DataTable dt = null;
            if (EditType == EditMode.Modify)
            {
                // An existing item is read for the current branch. An empty result sets bDefault,
                // and every field below then falls back to blank or "0.00" instead of indexing a
                // missing row.
                dt = _pmBll.GetAppItem(GVar.BranchNo, ItemNo);
                if (dt == null || dt.Rows.Count <= 0)
                {
                    bDefault = true;
                }
                txtItemNo.Text = bDefault ? "" : SIString.TryStr(dt.Rows[0]["item_no"]).Trim();  //商品代码
                txtSubNo.Text = bDefault ? "" : SIString.TryStr(dt.Rows[0]["item_subno"]).Trim();  //自编码
                ucCls.RealValue = bDefault ? "" : SIString.TryStr(dt.Rows[0]["item_clsno"]).Trim();  //类别代码
                txtItemName.Text = bDefault ? "" : SIString.TryStr(dt.Rows[0]["item_name"]).Trim();  //商品名称
                ucBrand.RealValue = bDefault ? "" : SIString.TryStr(dt.Rows[0]["item_brand"]).Trim();  //品牌
                ucSupcust.RealValue = bDefault ? "" : SIString.TryStr(dt.Rows[0]["main_supcust"]).Trim();  //主供代码
                txtProductArea.Text = bDefault ? "" : SIString.TryStr(dt.Rows[0]["product_area"]).Trim();  //产地       
                // Item number, sub-number, name, product area and pool rate are filled from the
                // row only in Modify mode. The fields after this if/else are shared by both modes.
                txtSupRate.Text = bDefault ? "" : SIString.TryStr(dt.Rows[0]["sup_ly_rate"]).Trim();  //联营扣率
            }
            else
            {
                // In Add mode the default item row supplies template values for the shared fields
                // below, while the identity fields stay blank.
                dt = _pmBll.GetDefaultItem();//从商品表的0的全部信息
                if (dt == null || dt.Rows.Count <= 0)//从商品表的0的全部信息
                {
                    bDefault = true;
                }
                txtItemNo.Text = "";
                txtSubNo.Text = "";
                // A code passed to the constructor takes precedence over the template. For
                // example, clsNo "01" puts "01" in the category picker whatever the default row
                // holds. An empty clsNo falls back to the row, or to blank when there is no row.
                ucCls.RealValue = string.IsNullOrEmpty(ClsNo) ? (bDefault ? "" : SIString.TryStr(dt.Rows[0]["item_clsno"]).Trim()) : ClsNo;//类别
                txtItemName.Text = "";
                ucBrand.RealValue = string.IsNullOrEmpty(BrandNo) ? (bDefault ? "" : SIString.TryStr(dt.Rows[0]["item_brand"]).Trim()) : BrandNo;
                ucSupcust.RealValue = string.IsNullOrEmpty(SupcustNo) ? (bDefault ? "" : SIString.TryStr(dt.Rows[0]["main_supcust"]).Trim()) : SupcustNo;
                txtProductArea.Text = "";
                txtSupRate.Text = "";
            }
            txtItemSubName.Text = bDefault ? "" : SIString.TryStr(dt.Rows[0]["item_subname"]).Trim();  //简称
            txtItemRem.Text = bDefault ? "" : SIString.TryStr(dt.Rows[0]["item_rem"]).Trim();  //助记码
            txtUnitNo.Text = bDefault ? "" : SIString.TryStr(dt.Rows[0]["unit_no"]).Trim();  //单位
            txtItemSize.Text = bDefault ? "" : SIString.TryStr(dt.Rows[0]["item_size"]).Trim();  //规格
            if (bDefault)
            {
                txtPrice.Text = "0.00";
            }
            else
            {
                txtPrice.Text = SIString.TryStr(dt.Rows[0]["price"]).Trim();  //进价
            }
            if (bDefault)
            {
                txtBasePrice.Text = "0.00";
            }
            else
            {
                txtBasePrice.Text = SIString.TryStr(dt.Rows[0]["base_price"]).Trim();  //批发价
            }
            if (bDefault)
            {
                txtSalePrice.Text = "0.00";
            }
            else
            {
                txtSalePrice.Text = SIString.TryStr(dt.Rows[0]["sale_price"]).Trim();  //零售价
            }
            if (bDefault)
            {
                txtVipPrice.Text = "0.00";
            }
            else
            {
                txtVipPrice.Text = SIString.TryStr(dt.Rows[0]["vip_price"]).Trim();  //会员价1
            }
            if (bDefault)
            {
                txtSaleMinPrice.Text = "0.00";
            }
            else
            {
                txtSaleMinPrice.Text = SIString.TryStr(dt.Rows[0]["sale_min_price"]).Trim();  //最低售价
            }

            if (bDefault)
            {
                txtPurchaseTax.Text = "0.00";
            }
            else
            {
                txtPurchaseTax.Text = SIString.TryStr(dt.Rows[0]["purchase_tax"]).Trim();  //进项税
            }
            // Unlike the price boxes, sale tax and the commission rate default to blank rather
            // than "0.00". GetItemModel turns a blank tax or rate into null.
            if (bDefault)
            {
                txtSaleTax.Text = "";
            }
            else
            {
                txtSaleTax.Text = SIString.TryStr(dt.Rows[0]["sale_tax"]).Trim();  //销项税
            }
            if (bDefault)
            {
                cmbCombSta.SelectedIndex = 0;
            }
            else
            {
                cmbCombSta.SelectedValue = SIString.TryInt(dt.Rows[0]["combine_sta"]);  //组合状态
            }
            if (bDefault)
            {
                cmbSaleFlag.SelectedIndex = 1;
            }
            else
            {
                cmbSaleFlag.SelectedValue = SIString.TryInt(dt.Rows[0]["status"]);  //状态
            }
            if (bDefault)
            {
                txtRetRate.Text = "";
            }
            else
            {
                txtRetRate.Text = SIString.TryStr(dt.Rows[0]["return_rate"]).Trim();  //提成率
            }
            txtABC.Text = bDefault ? "" : SIString.TryStr(dt.Rows[0]["item_supcust"]).Trim();  //第三方编码
            // A flag value of 1 ticks the box; any other value leaves it clear.
            chkVipFlag.Checked = bDefault ? false : SIString.TryInt(dt.Rows[0]["vip_ralvibex_flag"]) == 1;//是否积分商品
            txtRalvibexNum.Enabled = true;
            if (bDefault)
            {
                txtRalvibexNum.Text = "";
            }
            else
            {
                txtRalvibexNum.Text = SIString.TryStr(dt.Rows[0]["vip_ralvibex_num"]).Trim(); //积分值
            }
            // The points-value box is re-enabled just above on every load. It is disabled here
            // only when the item is already flagged as a points item.
            if (chkVipFlag.Checked)  //是否积分商品
            {
                txtRalvibexNum.Enabled = false;
            }
            chkChangePrice.Checked = bDefault ? false : SIString.TryInt(dt.Rows[0]["change_price"]) == 1; //是否改价
            chkEndis.Checked = bDefault ? false : SIString.TryInt(dt.Rows[0]["en_dis"]) == 1; //是否打折
            chkEngift.Checked = bDefault ? false : SIString.TryInt(dt.Rows[0]["en_gift"]) == 1; //是否赠品
            // item_stock is inverted: 0 in the row means stock is managed and ticks the box. This
            // matches GetItemModel, which writes "0" when the box is ticked. The final supplier
            // check at the end of this method can still change the box.
            chkItemStock.Checked = bDefault ? false : SIString.TryInt(dt.Rows[0]["item_stock"]) == 0;//管理库存
            // Member prices 2 to 5 are reset to "0.00" first. They are overwritten only when the
            // row has a vip_price2 column, so a row without those columns still shows zeros.
            txtVipPrice2.Text = "0.00";
            txtVipPrice3.Text = "0.00";
            txtVipPrice4.Text = "0.00";
            txtVipPrice5.Text = "0.00";
            //加载会员价2至5
            if (dt != null && dt.Rows.Count > 0 && dt.Columns.Contains("vip_price2"))
            {
                txtVipPrice2.Text = SIString.TryStr(dt.Rows[0]["vip_price2"]).Trim();  //会员价2
                txtVipPrice3.Text = SIString.TryStr(dt.Rows[0]["vip_price3"]).Trim();  //会员价3
                txtVipPrice4.Text = SIString.TryStr(dt.Rows[0]["vip_price4"]).Trim();  //会员价4
                txtVipPrice5.Text = SIString.TryStr(dt.Rows[0]["vip_price5"]).Trim();  //会员价5
            }
            //加载商品扩展属性
            if (dt != null && dt.Rows.Count > 0)
            {
                // Attribute values are pushed into the slots by Tag, and keys that have no visible
                // slot are ignored.
                LoadProcode("item_pro_code6", SIString.TryStr(dt.Rows[0]["pro_code6"]).Trim());
                LoadProcode("item_pro_code5", SIString.TryStr(dt.Rows[0]["pro_code5"]).Trim());
                LoadProcode("item_pro_code4", SIString.TryStr(dt.Rows[0]["pro_code4"]).Trim());
                LoadProcode("item_pro_code3", SIString.TryStr(dt.Rows[0]["pro_code3"]).Trim());
                LoadProcode("item_pro_code2", SIString.TryStr(dt.Rows[0]["pro_code2"]).Trim());
                LoadProcode("item_pro_code1", SIString.TryStr(dt.Rows[0]["pro_code1"]).Trim());
            }
            //初次加载时"启用会员价数"要根据系统参数设置
            int n = SIString.TryInt(GCommonBll.GetSysParm("000", "num_vip_price", "1"));
            // The number of enabled member prices comes from parameter num_vip_price, default "1".
            // For example, 3 disables boxes 4 and 5 and leaves 2 and 3 editable. These lines only
            // ever disable, so a box disabled by one load stays disabled on later loads of the
            // same form.
            if (n < 5)
            {
                txtVipPrice5.Enabled = false;
            }
            if (n < 4)
            {
                txtVipPrice4.Enabled = false;
            }
            if (n < 3)
            {
                txtVipPrice3.Enabled = false;
            }
            if (n < 2)
            {
                txtVipPrice2.Enabled = false;
            }
            // The item number is editable only in Add mode.
            txtItemNo.Enabled = (this.EditType == EVMETOR.Renbenor.Model.EditMode.Add);
            //判断供应商的购销和联营
            ucSupcust_ButtonClick(null, null);
        }
        /// <summary>
        /// 加载商品扩展属性
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="value"></param>
        private void LoadProcode(string tag, string value)
        {
            // Only visible slots are matched, and a slot with a null or empty Tag never matches.
            // Text slots and code-list slots both receive the stored code as their Value.
            foreach (Control control in gbDefine.Controls)
            {
                if (!control.Visible)
                {
                    continue;
                }
                UCTextView c1 = control as UCTextView;
                if (c1 != null)
                {
                    if (c1.Tag != null && !c1.Tag.ToString().Equals("") && c1.Tag.ToString().Equals(tag))
                    {
                        c1.Value = value;
                    }
                }
                else
                {
                    UCCombList c2 = control as UCCombList;
                    if (c2 != null && c2.Tag != null && !c2.Tag.ToString().Equals("") && c2.Tag.ToString().Equals(tag))
                    {
                        c2.Value = value;
                    }
                }
            }
        }
        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmVipInfo_Load(object sender, EventArgs e)
        {
            // The fingerprint is taken after loading, so only later user edits make btnNew_Click
            // or btnClose_Click prompt.
            LoadData();
            _strOldMsg = GetFormMsg(this);
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // On failure SaveData has already shown the message, and the form keeps its current
            // mode.
            bool rst = SaveData();
            if (!rst)
                return;
            // After the first save of a new item, the fingerprint is refreshed and later saves go
            // through Modify mode. The item number is also locked from then on.
            _strOldMsg = GetFormMsg(this);
            //修改为编辑状态
            _editType = EditMode.Modify;
            txtItemNo.Enabled = false;
        }
        /// <summary>
        /// 保存并新增
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSaveAndNew_Click(object sender, EventArgs e)
        {
            // After saving, _itemNo is cleared so LoadData switches to Add mode and refills the
            // form from the default template and the constructor codes. The fingerprint taken
            // before the reload is replaced by the one taken after it.
            bool rst = SaveData();
            if (!rst)
                return;
            _strOldMsg = GetFormMsg(this);
            //修改为新增状态
            _editType = EditMode.Add;
            _itemNo = string.Empty;
            //刷新界面数据
            LoadData();
            _strOldMsg = GetFormMsg(this);
            txtItemNo.Enabled = true;
        }
        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void btnClose_Click(object sender, EventArgs e)
        {
            // Unsaved changes are found by comparing fingerprints. Answering No closes the form
            // without saving.
            string strNow = GetFormMsg(this);
            if (!StrOldMsg.Equals(strNow))
            {
                DialogResult dlr = MsgBox.ShowYesNo("存在修改数据，是否保存？");
                if (dlr == DialogResult.Yes)
                {
                    bool rst = SaveData();
                    if (!rst)
                    {
                        // Resetting DialogResult to None keeps a modal dialog open when the save
                        // failed, so the user can correct the data.
                        DialogResult = DialogResult.None;//Dialog的情况下，取消关闭
                        return;
                    }
                }
            }
            this.Close();
        }
        /// <summary>
        /// 新增按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNew_Click(object sender, EventArgs e)
        {
            // When there are changes, Yes saves and stops on failure, and No discards. Either way
            // the mode is set to Modify so the reset below runs. With no changes, the form resets
            // only in Modify mode, and an unchanged new form is left as it is.
            string strNow = GetFormMsg(this);
            if (!StrOldMsg.Equals(strNow))
            {
                DialogResult dlr = MsgBox.ShowYesNo("存在修改数据，是否保存？");
                if (dlr == DialogResult.Yes)
                {
                    bool rst = SaveData();
                    if (!rst)
                        return;
                }
                //修改为编辑状态
                _editType = EditMode.Modify;
            }
            if (EditType == EditMode.Modify)
            {
                _itemNo = string.Empty;
                LoadData();
                _strOldMsg = GetFormMsg(this);
            }
        }
        /// <summary>
        /// 价格失去焦点 添加效验
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txt_Leave(object sender, EventArgs e)
        {
            // The price boxes tagged "must" in the designer are reported and set to "0.00" when
            // empty. An empty untagged box is accepted.
            TextBox inputText = sender as TextBox;
            if (String.IsNullOrEmpty(inputText.Text))
            {
                if (inputText.Tag != null && inputText.Tag.ToString() == "must")
                {
                    MsgBox.Show("请输入价格！");
                    inputText.Text = "0.00";
                }
                return;
            }
            // Only unsigned decimals pass: "12" and "12.50" are valid, while "-1", ".5", "1." and
            // "1,000" fail. An invalid "must" box resets to "0.00", and any other invalid box is
            // cleared.
            Match m = Regex.Match(inputText.Text.Trim(), @"^\d+(\.\d+)?$");
            if (!m.Success)
            {
                MsgBox.Show("非有效数值，请重新输入！");
                if (inputText.Tag != null && inputText.Tag.ToString() == "must")
                {
                    inputText.Text = "0.00";
                }
                else
                {
                    inputText.Text = string.Empty;
                }
            }

        }
        /// <summary>
        /// 窗体内按键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmItem_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so Enter in any control becomes a Tab and moves focus to the next
            // control in tab order.
            if (e.KeyData == Keys.Return)
            {
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// 简称、助记码：汉语拼音
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtItemName_Leave(object sender, EventArgs e)
        {
            // A blank name leaves the short name and mnemonic untouched. Otherwise both are
            // regenerated each time the name loses focus, replacing anything typed into them. The
            // short name is built within the short-name box's MaxLength, and the mnemonic is taken
            // from the short name.
            if (string.IsNullOrEmpty(txtItemName.Text.Trim()))
                return;
            //简称
            txtItemSubName.Text = SICommonFun.GetDecoderStr(txtItemSubName.MaxLength, txtItemName.Text.Trim());
            //助记码
            txtItemRem.Text = SIPinYinHelper.ChineseCap(txtItemSubName.Text.Trim());
        }

        #region 数据处理
        /// <summary>
        /// 保存
        /// </summary>
        /// <returns></returns>
        private bool SaveData()
        {
            // Validation runs first and may rewrite the item number and sub-number through PLU
            // conversion or auto numbering, so the model must be built only after it.
            bool b = CheckData();
            if (!b)
                return false;
            EVMETOR.Renbenor.Model.t_bd_item_info modelInfo = GetItemModel();
            try
            {
                object strMsg = string.Empty;
                // The edit mode is passed as an int. A non-empty message returned through strMsg
                // means the save was refused, and an exception is reported the same way. Both
                // return false, so callers leave the form state unchanged.
                _pmBll.SaveAppItem(modelInfo, GOper.OperId, GVar.BranchNo, (int)EditType, ref strMsg);
                if (strMsg != null && !string.IsNullOrEmpty(strMsg.ToString()))
                {
                    MsgBox.Show("保存失败：" + strMsg.ToString());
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
        /// 效验
        /// </summary>
        /// <returns></returns>
        private bool CheckData()
        {
            // Each parameter is seeded with "0" before GetSysParm, so a parameter left at "0"
            // keeps its rule off. The checks then run in a fixed order, and the first failure
            // shows a message, focuses the field and returns false.
            Hashtable htParam = new Hashtable();
            htParam.Add("bi_auto_itemno_set", "0");//:货号不输自动生成货号, 0为不启动
            htParam.Add("bi_auto_subno_set", "0");//:自编号不输自动生成, 0为不启动
            htParam.Add("item_cls_end", "0");//:商品类别必须选择末级类别.1为启动
            htParam.Add("item_brand_end", "0");//:品牌必须选择末级品牌.1为启动
            htParam.Add("bi_main_sup", "0");//是否供应商必须
            htParam.Add("bi_inprc_saleprc", "0");//要求进价小于零售价：0为不启动
            htParam.Add("bi_item_repeat_set", "0");//不允许重复商品名：0为不启动
            htParam.Add("bi_subno", "0");//:自编码是否允许重复
            htParam.Add("verify_plu", "0");//:是否启用PLU验证.:(必须是售前检测)1为启动
            GCommonBll.GetSysParm("000", htParam);
            bool bResult = false;
            if (string.IsNullOrEmpty(ucCls.Value.Trim()))
            {
                MsgBox.Show("类别不能为空！");
                ucCls.Focus();
                return false;
            }
            // With the code as the second argument, a true result means the category exists. With
            // the code as the third argument (item_cls_end on), a true result is treated as the
            // category not being last-level.
            bResult = GCommonBll.JudgeClsBrandItem("cls", ucCls.Value.Trim(), "");
            if (!bResult)
            {
                MsgBox.Show("类别不存在！");
                ucCls.Focus();
                return false;
            }
            if (SIString.TryInt(htParam["item_cls_end"]) == 1)
            {
                bResult = GCommonBll.JudgeClsBrandItem("cls", "", ucCls.Value.Trim());
                if (bResult)
                {
                    MsgBox.Show("系统设置了只能选择末级类别，当前类别不是最末级类别！");
                    ucCls.Focus();
                    return false;
                }
            }
            // Brand checks mirror the category checks, with item_brand_end controlling the
            // last-level rule.
            if (string.IsNullOrEmpty(ucBrand.Value.Trim()))
            {
                MsgBox.Show("品牌不能为空！");
                ucBrand.Focus();
                return false;
            }
            bResult = GCommonBll.JudgeClsBrandItem("brand", ucBrand.Value.Trim(), "");
            if (!bResult)
            {
                MsgBox.Show("品牌不存在！");
                ucBrand.Focus();
                return false;
            }
            if (SIString.TryInt(htParam["item_brand_end"]) == 1)
            {
                bResult = GCommonBll.JudgeClsBrandItem("brand", "", ucBrand.Value.Trim());
                if (bResult)
                {
                    MsgBox.Show("系统设置了只能选择末级品牌，当前品牌不是最末级品牌！");
                    ucBrand.Focus();
                    return false;
                }
            }
            //供应商的判断
            if (SIString.TryInt(htParam["bi_main_sup"]) == 1
                && (this.EditType == EditMode.Add)//编辑界面供应商要可以不输入
                && string.IsNullOrEmpty(ucSupcust.Value.Trim()))
            {
                MsgBox.Show("供应商不能为空！");
                ucSupcust.Focus();
                return false;
            }
            // A supplier is mandatory only when bi_main_sup is 1 and the item is new. Any supplier
            // code that is entered must exist, in either mode.
            if (!string.IsNullOrEmpty(ucSupcust.Value.Trim()))
            {
                bResult = GCommonBll.JudgeClsBrandItem("sup", ucSupcust.Value.Trim(), "");
                if (!bResult)
                {
                    MsgBox.Show("供应商不存在！");
                    ucSupcust.Focus();
                    return false;
                }
            }

            if (string.IsNullOrEmpty(txtItemName.Text.Trim()))
            {
                MsgBox.Show("商品名称不能为空！");
                txtItemName.Focus();
                return false;
            }

            // When duplicate names are barred, Modify passes the current item number so the item's
            // own name is not counted as a duplicate.
            if (SIString.TryInt(htParam["bi_item_repeat_set"]) == 1)
            {
                if (this.EditType == EditMode.Add)
                {
                    bResult = GCommonBll.JudgeClsBrandItem("itemName", txtItemName.Text.Trim(), "");
                }
                else
                {
                    bResult = GCommonBll.JudgeClsBrandItem("itemName", txtItemName.Text.Trim(), txtItemNo.Text.Trim());
                }
                if (bResult)
                {
                    MsgBox.Show("该商品名称已存在！");
                    txtItemName.Focus();
                    txtItemName.SelectAll();
                    return false;
                }
            }

            // With bi_inprc_saleprc on, a purchase price of 10.00 with a retail price of 9.50
            // fails, while equal prices pass.
            if (SIString.TryInt(htParam["bi_inprc_saleprc"]) == 1
                    && SIString.TryDec(txtSalePrice.Text.Trim()) < SIString.TryDec(txtPrice.Text.Trim()))
            {
                MsgBox.Show("零售价必须大于等于进价");
                txtSalePrice.Focus();
                txtSalePrice.SelectAll();
                return false;
            }

            //是否启用PLU验证
            if (!string.IsNullOrEmpty(txtItemNo.Text.Trim()) && this.EditType == EditMode.Add && SIString.TryInt(htParam["verify_plu"]) == 1)
            {
                // PLU conversion applies only to a typed item number on a new item.
                txtItemNo.Text = GCommonBll.GetPLU(txtItemNo.Text.Trim());
            }
            // Auto numbering runs only while the box is still blank. The parameter value itself is
            // passed as the numbering setting together with the supplier and category. A setting
            // of "0" or blank leaves the number for the user to type.
            if (string.IsNullOrEmpty(txtItemNo.Text.Trim()))
            {
                string strItemNoSet = SIString.TryStr(htParam["bi_auto_itemno_set"]).Trim();
                if (!string.IsNullOrEmpty(strItemNoSet) && !strItemNoSet.Equals("0"))
                {
                    txtItemNo.Text = GCommonBll.AutoItemNo(strItemNoSet,
                        ucSupcust.Value.Trim(), ucCls.Value.Trim(), "", "itemno");
                }
            }
            // Straight and curly single and double quotes are rejected in the item number. This
            // also covers a number produced by PLU conversion or auto numbering.
            if (txtItemNo.Text.Contains("'") || txtItemNo.Text.Contains("’") || txtItemNo.Text.Contains("‘") || txtItemNo.Text.Contains("\"") || txtItemNo.Text.Contains("“") || txtItemNo.Text.Contains("”"))
            {
                MsgBox.Show("货号出现无法识别的字符！");
                txtItemNo.Focus();
                return false;
            }
            // A typed sub-number must contain only letters and digits. A blank one passes here
            // because it may be generated below.
            Regex re = new Regex(@"^[A-Za-z0-9]+$");
            if (!string.IsNullOrEmpty(txtSubNo.Text.Trim()) && !re.IsMatch(txtSubNo.Text.Trim()))
            {
                MsgBox.Show("自编码出现无法识别的字符！\n只能输入英文字母和数字！");
                txtSubNo.Focus();
                return false;
            }
            if (string.IsNullOrEmpty(txtItemNo.Text.Trim()))
            {
                MsgBox.Show("货号不能为空！");
                txtItemNo.Focus();
                return false;
            }

            //货号不允许重复
            if (this.EditType == EditMode.Add)
            {
                // Duplicate item numbers are checked only for new items, since the number is
                // locked in Modify mode.
                bResult = GCommonBll.JudgeClsBrandItem("item", txtItemName.Text.Trim(), txtItemNo.Text.Trim());
                if (bResult)
                {
                    MsgBox.Show("该货号已存在！");
                    txtItemNo.Focus();
                    txtItemNo.SelectAll();
                    return false;
                }
            }
            //自编码的自动生成
            if (string.IsNullOrEmpty(txtSubNo.Text.Trim()))//包括修改的情况
            {
                // Sub-number generation also runs for existing items with a blank sub-number,
                // using the category and the item number.
                string strSubNoSet = SIString.TryStr(htParam["bi_auto_subno_set"]).Trim();
                if (!string.IsNullOrEmpty(strSubNoSet) && !strSubNoSet.Equals("0"))
                {
                    txtSubNo.Text = GCommonBll.AutoItemNo(strSubNoSet, "", ucCls.Value.Trim(), txtItemNo.Text.Trim(), "subno");
                }
            }
            if (string.IsNullOrEmpty(txtSubNo.Text.Trim()))
            {
                MsgBox.Show("自编码不能为空！");
                txtSubNo.Focus();
                return false;
            }
            // bi_subno 0, which is also the seeded default, turns the duplicate check on, and any
            // other value skips it.
            if (SIString.TryInt(htParam["bi_subno"]) == 0)
            {
                //自编码不允许重复(修改的情况排除对当前商品的比对)
                if (this.EditType == EditMode.Add)
                {
                    bResult = GCommonBll.JudgeClsBrandItem("subno", txtSubNo.Text.Trim(), "");
                }
                else
                {
                    bResult = GCommonBll.JudgeClsBrandItem("subno", txtSubNo.Text.Trim(), txtItemNo.Text.Trim());
                }
                if (bResult && txtSubNo.Text.Trim() != "")
                {
                    MsgBox.Show("自编码不允许重复！");
                    txtSubNo.Focus(); txtSubNo.SelectAll();
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 获取信息
        /// </summary>
        /// <returns></returns>
        private EVMETOR.Renbenor.Model.t_bd_item_info GetItemModel()
        {
            // Text fields are trimmed, but the picker codes and the third-party code are copied as
            // they are.
            EVMETOR.Renbenor.Model.t_bd_item_info item = new EVMETOR.Renbenor.Model.t_bd_item_info();
            item.item_no = txtItemNo.Text.Trim();//商品代码
            item.item_subno = txtSubNo.Text.Trim();//自编码
            item.item_name = txtItemName.Text.Trim();//商品名称            
            item.item_clsno = ucCls.Value;////类别代码
            item.item_brand = ucBrand.Value;//品牌代码
            item.item_brandname = string.Empty;//品牌名称
            item.item_subname = txtItemSubName.Text.Trim();//(商品)简称
            item.item_rem = txtItemRem.Text.Trim();//助记码
            item.unit_no = txtUnitNo.Text.Trim();//单位
            item.item_size = txtItemSize.Text.Trim();//商品规格
            item.main_supcust = ucSupcust.Value;//主供代码
            item.product_area = txtProductArea.Text.Trim();//产地
            // Prices are always parsed to a decimal. The tax, commission, pool-rate and points
            // fields below map a blank box to null instead.
            item.price = SIString.TryDec(txtPrice.Text.Trim());//进价
            item.sale_price = SIString.TryDec(txtSalePrice.Text.Trim());//零售价
            item.vip_price = SIString.TryDec(txtVipPrice.Text.Trim());//会员价1
            item.base_price = SIString.TryDec(txtBasePrice.Text.Trim());//批发价
            item.sale_min_price = SIString.TryDec(txtSaleMinPrice.Text.Trim());//最低售价
            // The business mode is stored as "A" when the box shows 购销 and as "C" otherwise,
            // including when the box is blank.
            item.item_sup_flag = textBoxEx1.Text.Trim().Contains("购销") ? "A" : "C";//购销标识
            if (string.IsNullOrEmpty(txtPurchaseTax.Text.Trim()))
            {
                item.purchase_tax = null;
            }
            else
            {
                item.purchase_tax = SIString.TryDec(txtPurchaseTax.Text.Trim());//进项税
            }
            if (string.IsNullOrEmpty(txtSaleTax.Text.Trim()))
            {
                item.sale_tax = null;
            }
            else
            {
                item.sale_tax = SIString.TryDec(txtSaleTax.Text.Trim());//销项税
            }
            // SelectedValue is read directly, so both combos must hold a selection when saving.
            item.combine_sta = cmbCombSta.SelectedValue.ToString();//组合状态：0、允许 1、不允许(原为0、非组合 1、组合)
            item.sale_flag = cmbSaleFlag.SelectedValue.ToString();  //零售标识:0:禁止销售,1:允许销售,2:有效日内可售,买完即停
            // The status column receives the same value as the sale flag.
            item.status = item.sale_flag; //状态        （库存订货的负1：淘汰、0：正常、1：停止采购）
            item.dpfm_type = "0"; //多品牌联营方式 0:正常   1:抽成   2:缴费   3:代销
            if (string.IsNullOrEmpty(txtRetRate.Text.Trim()))
            {
                item.return_rate = null;
            }
            else
            {
                item.return_rate = SIString.TryDec(txtRetRate.Text.Trim());//提成率
            }
            if (string.IsNullOrEmpty(txtSupRate.Text.Trim()))
            {
                item.sup_rate = null;
            }
            else
            {
                item.sup_rate = SIString.TryDec(txtSupRate.Text.Trim());//联营扣率
            }
            item.item_supcust = txtABC.Text;//第三方编码
            item.vip_ralvibex_flag = chkVipFlag.Checked ? "1" : "0";//是否积分商品
            if (string.IsNullOrEmpty(txtRalvibexNum.Text.Trim()))
            {
                item.vip_ralvibex_num = null;//积分值
            }
            else
            {
                item.vip_ralvibex_num = SIString.TryDec(txtRalvibexNum.Text.Trim());//积分值
            }
            item.change_price = chkChangePrice.Checked ? "1" : "0";//是否改价
            item.en_dis = chkEndis.Checked ? "1" : "0";//是否打折
            item.en_gift = chkEngift.Checked ? "1" : "0";//是否赠品
            // Stock management is inverted on save as on load: a ticked box writes "0" and an
            // unticked box writes "1".
            item.item_stock = chkItemStock.Checked ? "0" : "1";//管理库存
            //会员价2至5
            item.vip_price2 = SIString.TryDec(txtVipPrice2.Text.Trim());
            item.vip_price3 = SIString.TryDec(txtVipPrice3.Text.Trim());
            item.vip_price4 = SIString.TryDec(txtVipPrice4.Text.Trim());
            item.vip_price5 = SIString.TryDec(txtVipPrice5.Text.Trim());

            // Only attributes with a visible slot and a non-empty value appear in the dictionary.
            // The model's other pro_code fields are left as the new model holds them.
            Dictionary<string, string> dicProCode = GetItmeProCode();
            foreach (string k in dicProCode.Keys)
            {
                switch (k)
                {
                    case "item_pro_code1":
                        item.pro_code1 = dicProCode[k];
                        break;
                    case "item_pro_code2":
                        item.pro_code2 = dicProCode[k];
                        break;
                    case "item_pro_code3":
                        item.pro_code3 = dicProCode[k];
                        break;
                    case "item_pro_code4":
                        item.pro_code4 = dicProCode[k];
                        break;
                    case "item_pro_code5":
                        item.pro_code5 = dicProCode[k];
                        break;
                    case "item_pro_code6":
                        item.pro_code6 = dicProCode[k];
                        break;
                }
            }

            return item;
        }
        /// <summary>
        /// 获取商品扩展属性的信息
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> GetItmeProCode()
        {
            // Each visible slot carries a distinct key from the constructor's parameter table as
            // its Tag, so Add never meets a duplicate key.
            Dictionary<string, string> dicProCode = new Dictionary<string, string>();
            foreach (Control control in gbDefine.Controls)
            {
                if (!control.Visible)
                {
                    continue;
                }
                UCCombList c1 = control as UCCombList;
                if (c1 != null)
                {
                    if (!string.IsNullOrEmpty(c1.Value))
                    {
                        dicProCode.Add(c1.Tag.ToString(), c1.Value);
                    }
                }
                else
                {
                    UCTextView c2 = control as UCTextView;
                    if (c2 != null && !string.IsNullOrEmpty(c2.Value))
                    {
                        dicProCode.Add(c2.Tag.ToString(), c2.Value);
                    }
                }
            }
            return dicProCode;
        }

        /// <summary>
        /// 获取窗体中控件的拼接字符串
        /// </summary>
        /// <param name="CContainer"></param>
        /// <returns></returns>
        private string GetFormMsg(Control CContainer)
        {
            // The fingerprint walks the control tree recursively and joins values in control order
            // with no separator. For example, a box holding "12.5", an unticked check box and a
            // combo at index 0 add "12.500". Empty text boxes add nothing.
            StringBuilder strMsg = new StringBuilder();
            foreach (Control c in CContainer.Controls)
            {
                Panel tmpPanel = c as Panel;
                if (tmpPanel != null)
                {
                    string str = GetFormMsg(tmpPanel);
                    if (!string.IsNullOrEmpty(str))
                    {
                        strMsg.AppendFormat("{0}", str);
                    }
                }
                else
                {
                    GroupBox tmpGroup = c as GroupBox;
                    if (tmpGroup != null)
                    {
                        // Attribute slots are read here through their Value, and only while
                        // visible, so unconfigured slots never count as changes.
                        if (tmpGroup.Name.Equals("gbDefine"))
                        {
                            foreach (Control control in tmpGroup.Controls)
                            {
                                if (!control.Visible)
                                {
                                    continue;
                                }
                                UCCombList c1 = control as UCCombList;
                                if (c1 != null)
                                {
                                    if (!string.IsNullOrEmpty(c1.Value))
                                    {
                                        strMsg.AppendFormat("{0}", c1.Value);
                                    }
                                }
                                else
                                {
                                    UCTextView c2 = control as UCTextView;
                                    if (c2 != null && !string.IsNullOrEmpty(c2.Value))
                                    {
                                        strMsg.AppendFormat("{0}", c2.Value);
                                    }
                                }
                            }
                        }
                        // Every group box, gbDefine included, is then recursed into for its text
                        // boxes, check boxes, combos and pickers.
                        string str = GetFormMsg(tmpGroup);
                        if (!string.IsNullOrEmpty(str))
                        {
                            strMsg.AppendFormat("{0}", str);
                        }
                    }
                    else
                    {
                        TextBox tmpTextBox = c as TextBox;
                        if (tmpTextBox != null)
                        {
                            if (!string.IsNullOrEmpty(tmpTextBox.Text.Trim()))
                            {
                                strMsg.AppendFormat("{0}", tmpTextBox.Text.Trim());
                            }
                        }
                        else
                        {
                            CheckBox tmpCheckBox = c as CheckBox;
                            if (tmpCheckBox != null)
                            {
                                strMsg.AppendFormat("{0}", tmpCheckBox.Checked ? "1" : "0");
                            }
                            else
                            {
                                ComboBox tmpComboBox = c as ComboBox;
                                if (tmpComboBox != null)
                                {
                                    // Combos contribute their selected index rather than their
                                    // value.
                                    strMsg.AppendFormat("{0}", tmpComboBox.SelectedIndex);
                                }
                                else
                                {
                                    EVMETOR.Renbenor.Client.UControls.UCSearchCodeName tmpucSearch = c as EVMETOR.Renbenor.Client.UControls.UCSearchCodeName;
                                    if (tmpucSearch != null)
                                    {
                                        strMsg.AppendFormat("{0}", tmpucSearch.Value);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return strMsg.ToString();
        }
        #endregion

        /// <summary>
        /// 联营
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbCombSta_SelectedValueChanged(object sender, EventArgs e)
        {
            // Runs on every product type change. Type "1" or a 联营 supplier unticks and locks stock
            // management. Any other type with a 购销 or blank supplier ticks it again, even if the
            // user had cleared it.
            if (textBoxEx1.Text.Equals("联营"))
            {
                chkItemStock.Checked = false;
                chkItemStock.Enabled = false;
            }
            else
            {
                if (cmbCombSta.SelectedValue != null && cmbCombSta.SelectedValue.ToString().Equals("1"))
                {
                    chkItemStock.Checked = false;
                    chkItemStock.Enabled = false;
                }
                else
                {
                    chkItemStock.Checked = true;
                    chkItemStock.Enabled = true;
                }
            }
        }
    }
}
