/*
 * Shows one promotion rule as a read-only dialog. The caller sets m_regularData, and MemberInfo if
 * needed, before the form loads. OnLoad calls InitFace, which creates two list panels and then
 * calls InitData. InitData fills the labels from the rule and builds the rule's item, category and
 * gift lists. It builds those lists by filtering the shared SystemParmProxy lists on the rule's
 * SheetNo and ProId. Pressing Escape cancels the dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.WinControls;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Default.KeyBoard;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.AOP.Promotion;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Category;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SysBase.Com;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.SalesPromotion
{
    public class FrmPromotionRule : FlatMaskBase
    {

        #region ==========字段==========
        /// <summary>
        /// Read only when the rule's MemberTypeId is positive; the member label then shows this
        /// member's type name instead of a value looked up by id.
        /// </summary>
        public Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive.MemberData MemberInfo;
        Color m_cellDefaultForeColor = Color.FromArgb(71, 71, 71);
        /// <summary>
        /// The rule to display. InitData reads it once during OnLoad, so it must be assigned before
        /// the form is shown. If it is null, the designer's placeholder texts stay in place.
        /// InitData also rewrites its FromTime and ToTime fields.
        /// </summary>
        public RegularData m_regularData;
        /// <summary>
        /// Gift-item list, hosted in ccItemList under the label2 caption and filled from rows whose
        /// ItemApplyMode is Gift.
        /// </summary>
        public Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.SalesPromotion.RegularDataItemListPanel m_regularDataItemListPanel;
        /// <summary>
        /// List of the items or categories the rule covers or excludes, hosted in panel1 under
        /// lblApplyToItem. It is hidden when the rule applies to everything.
        /// </summary>
        public Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.SalesPromotion.RegularDataItemListPanel m_regularCDataItemListPanel;
        #endregion
        #region ==========构造函数==========
        public FrmPromotionRule()
        {
            this.InitializeComponent();
        }
        #endregion
        #region ==========窗体重载函数==========
        /// <summary>
        /// The base load runs first, then the panels are built and filled, so the contents reflect
        /// the fields as they are at load time.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.InitFace();
        }

        /// <summary>
        /// The body is empty and the base method is not called, so this override does not raise the
        /// form's Activated event.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
        }

        #endregion
        #region ==========事件处理==========
        /// <summary>
        /// Enter is accepted but does nothing. Escape sets DialogResult to Cancel, which closes the
        /// form when it is shown as a modal dialog.
        /// </summary>
        private void frm_keyUp(object sender, KeyEventArgs e)
        {
            Keys key = e.KeyCode;
            switch (key)
            {
                case Keys.Enter:
                    break;
                case Keys.Escape:
                    this.DialogResult = DialogResult.Cancel;
                    break;
            }
        }

        /// <summary>
        /// The icon argument is not used. The keyboard is cast with "as", so a keyboard that is not
        /// a KeyBoardDefault reaches SetDefaultKeyboardStyle as null.
        /// </summary>
        public void SetKeyBoardStyleHandler(KeyBoardIcon _keyBoardIcon, KeyBoardBase _keyBoard)
        {
            SysUIAssistor.SetDefaultKeyboardStyle(_keyBoard as KeyBoardDefault, true);
        }

        /// <summary>
        /// Returns false for every key. For "enter" it switches on the linked control's name, but
        /// no case acts on it.
        /// </summary>
        private bool keyBoard_keyPress(KeyBoardBase _keyboard, object _key, string _keyCode)
        {
            bool ret = false;
            switch (_keyCode)
            {
                case "enter":
                    switch (_keyboard.LinkControl.Name)
                    {
                    }
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Runs after the designer has set contentPanel to Silver and replaces that colour with
        /// white once the form is visible.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.contentPanel.BackColor = Color.White;
        }
        #endregion
        #region ==========私有函数==========
        /// <summary>
        /// Both panels must exist and be attached before InitData runs, because InitData fills them
        /// and then reads the gift panel's grid column count. Both panels receive this form as
        /// their owner.
        /// </summary>
        private void InitFace()
        {
            this.m_regularDataItemListPanel = new Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.SalesPromotion.RegularDataItemListPanel(this);
            this.m_regularDataItemListPanel.Dock = DockStyle.Fill;
            this.m_regularDataItemListPanel.BackColor = Color.White;
            this.ccItemList.Controls.Add(m_regularDataItemListPanel);
            this.m_regularCDataItemListPanel = new Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.SalesPromotion.RegularDataItemListPanel(this);
            this.m_regularCDataItemListPanel.Dock = DockStyle.Fill;
            this.m_regularCDataItemListPanel.BackColor = Color.White;
            this.panel1.Controls.Add(m_regularCDataItemListPanel);
            this.InitData();
        }

        /// <summary>
        /// Converts the rule's coded fields into display text. A code that no branch handles leaves
        /// that label's designer text in place.
        /// </summary>
        private void InitData()
        {
            // With no rule, only the final column check at the end of the method runs.
            if (this.m_regularData != null)
            {
                this.txtName.Text = this.m_regularData.Name;
                // Only the Quantity and Enough types change the mode caption. Any other type shows
                // "无" and keeps the designer's "满量模式:" caption.
                if (this.m_regularData.DiscountType == DiscountType.Quantity)
                {
                    this.txtDiscountType.Text = "满量";
                    this.lblFullReductionType.Text = "满量模式:";
                }
                else if (this.m_regularData.DiscountType == DiscountType.Enough)
                {
                    this.txtDiscountType.Text = "满赠";
                    this.lblFullReductionType.Text = "满赠模式:";
                }
                else
                {
                    this.txtDiscountType.Text = "无";
                }
                // Both ends are formatted as yyyy-MM-dd and joined with "至".
                this.txtDate.Text = Convert.ToDateTime(this.m_regularData.FromDate).ToString("yyyy-MM-dd") + "至" + Convert.ToDateTime(this.m_regularData.ToDate).ToString("yyyy-MM-dd");

                // Left-pads the stored time to six digits and keeps the last six, so "93000"
                // becomes "093000" and is shown as 09:30:00. A null start time becomes "000000",
                // which is 00:00:00. A null end time stays null and is shown as 23:59:59. The
                // padded value is written back into m_regularData, so the
                // caller's object is changed as well.
                this.m_regularData.FromTime = ("000000" + this.m_regularData.FromTime).Substring(("000000" + this.m_regularData.FromTime).Length - 6, 6);
                this.m_regularData.ToTime = this.m_regularData.ToTime == null ? null : ("000000" + this.m_regularData.ToTime).Substring(("000000" + this.m_regularData.ToTime).Length - 6, 6);
                // Each six-digit value is cut into two-character pieces, so "143000" is shown as
                // 14:30:00.
                this.txtTime.Text = (this.m_regularData.FromTime == null ? "00:00:00" : this.m_regularData.FromTime.Substring(0, 2) + ":" + this.m_regularData.FromTime.Substring(2, 2) + ":" + this.m_regularData.FromTime.Substring(4, 2)) + "至" + (this.m_regularData.ToTime == null ? "23:59:59" : this.m_regularData.ToTime.Substring(0, 2) + ":" + this.m_regularData.ToTime.Substring(2, 2) + ":" + this.m_regularData.ToTime.Substring(4, 2));
                // Week turns the day bitmask into day characters. For example, 65 (1+64) gives
                // "日六", which is shown as "每周日六".
                this.txtWeek.Text = string.Format("每周{0}", this.Week(this.m_regularData.Week));

                // Any scope other than ItemCategory is shown as items.
                if (this.m_regularData.ScopeType == ScopeType.ItemCategory)
                {
                    this.txtScopeType.Text = "类别";
                }
                else
                {
                    this.txtScopeType.Text = "菜品";
                }

                // The mode text and the threshold text further down branch on the same
                // FullReductionType. A value outside these seven cases keeps the designer's "不限"
                // in both places.
                switch (this.m_regularData.FullReductionType)
                {
                    case FullReductionType.PERCENT:
                        this.txtFullReductionType.Text = "满量折扣";
                        break;
                    case FullReductionType.POINIT:
                        this.txtFullReductionType.Text = "满量一口价";
                        break;
                    case FullReductionType.DRAMA:
                        this.txtFullReductionType.Text = "满量赠送";
                        break;
                    case FullReductionType.DRAMANOW:
                        this.txtFullReductionType.Text = "满量加价赠送";
                        break;
                    case FullReductionType.DECREASE:
                        this.txtFullReductionType.Text = "满量减让";
                        break;
                    case FullReductionType.FULLVALUE:
                        this.txtFullReductionType.Text = "满额赠送";
                        break;
                    case FullReductionType.PRICEADD:
                        this.txtFullReductionType.Text = "满额加价赠送";
                        break;
                }
                // Member codes: -2 means non-members only, -1 means no restriction, 0 means every
                // member, and a positive value means one member type. Values below -2 leave the
                // designer's "无".
                if (this.m_regularData.MemberTypeId == -2)
                {
                    this.txtmember.Text = "非会员";
                }
                else if (this.m_regularData.MemberTypeId == -1)
                {
                    this.txtmember.Text = "不作限制";
                }
                else if (this.m_regularData.MemberTypeId == 0)
                {
                    this.txtmember.Text = "所有会员";
                }
                else if (this.m_regularData.MemberTypeId>0)
                {
                    // The name comes from the MemberInfo the caller supplied, not from
                    // MemberTypeId, so it is blank when no member was passed in.
                    if (this.MemberInfo != null)
                    {
                        this.txtmember.Text = this.MemberInfo.MemberTypeData.MemberTypeName;
                    }
                    else
                    {
                        this.txtmember.Text = "";
                    }
                }

                // The caption and the apply text depend on both scope and ApplyType. The "No" case
                // flips the caption to "不适用…" because the list then shows exclusions.
                if (m_regularData.ScopeType == ScopeType.ItemCategory)
                {
                    if (m_regularData.ApplyType == ApplyType.All)
                    {
                        lblApplyToItem.Text = "适用类别:";
                        this.txtApplyType.Text = "全部类别适用";
                    }
                    else if (m_regularData.ApplyType == ApplyType.No)
                    {
                        lblApplyToItem.Text = "不适用类别:";
                        this.txtApplyType.Text = "部分类别不适用";
                    }
                    else if (m_regularData.ApplyType == ApplyType.Yes)
                    {
                        lblApplyToItem.Text = "适用类别:";
                        this.txtApplyType.Text = "部分类别适用";
                    }
                }
                else
                {
                    if (m_regularData.ApplyType == ApplyType.All)
                    {
                        lblApplyToItem.Text = "适用菜品:";
                        this.txtApplyType.Text = "全部菜品适用";
                    }
                    else if (m_regularData.ApplyType == ApplyType.No)
                    {
                        lblApplyToItem.Text = "不适用菜品:";
                        this.txtApplyType.Text = "部分菜品不适用";
                    }
                    else if (m_regularData.ApplyType == ApplyType.Yes)
                    {
                        lblApplyToItem.Text = "适用菜品:";
                        this.txtApplyType.Text = "部分菜品适用";
                    }
                }

                // Quantity modes state the threshold in units (个), and FULLVALUE and PRICEADD
                // state it in currency (元). For example, PERCENT with FullAmount 3 and
                // ReduceAmount 10 gives "3个,减：10%". Only the two "加价" modes include AddPrice.
                switch (this.m_regularData.FullReductionType)
                {
                    case FullReductionType.PERCENT:
                        this.txtfull.Text = this.m_regularData.FullAmount.ToString() + "个,减：" + this.m_regularData.ReduceAmount.ToString() + "%";
                        break;
                    case FullReductionType.POINIT:
                        this.txtfull.Text = this.m_regularData.FullAmount.ToString() + "个,一口价：" + this.m_regularData.ReduceAmount.ToString() + "元";
                        break;
                    case FullReductionType.DRAMA:
                        this.txtfull.Text = this.m_regularData.FullAmount.ToString() + "个,赠送：" + this.m_regularData.ReduceAmount.ToString() + "个菜品";
                        break;
                    case FullReductionType.DRAMANOW:
                        this.txtfull.Text = this.m_regularData.FullAmount.ToString() + "个,加价:" + this.m_regularData.AddPrice.ToString() + "元,赠送：" + this.m_regularData.ReduceAmount.ToString() + "个菜品";
                        break;
                    case FullReductionType.DECREASE:
                        this.txtfull.Text = this.m_regularData.FullAmount.ToString() + "个,减：" + this.m_regularData.ReduceAmount.ToString() + "元";
                        break;
                    case FullReductionType.FULLVALUE:
                        this.txtfull.Text = this.m_regularData.FullAmount.ToString() + "元,赠送：" + this.m_regularData.ReduceAmount.ToString() + "个菜品";
                        break;
                    case FullReductionType.PRICEADD:
                        this.txtfull.Text = this.m_regularData.FullAmount.ToString() + "元,加价:" + this.m_regularData.AddPrice.ToString() + "元,赠送：" + this.m_regularData.ReduceAmount.ToString() + "个菜品";
                        break;
                }

                // Only the value 1 is shown as "是"; every other value is shown as "否".
                if (this.m_regularData.IsMultiple == 1)
                {
                    this.txtMul.Text = "是";
                }
                else
                {
                    this.txtMul.Text = "否";
                }

                // When the rule applies to everything, there is no list of covered entries. The
                // gift caption and the gift list are moved up into the positions of lblApplyToItem
                // and panel1, and those two controls are hidden.
                if (this.m_regularData.ScopeType == ScopeType.ItemCategory)//类别促销
                {
                    if (this.m_regularData.ApplyType == ApplyType.All)//全部适用
                    {
                        label2.Location = new Point(lblApplyToItem.Location.X, lblApplyToItem.Location.Y);
                        ccItemList.Location = new Point(panel1.Location.X, panel1.Location.Y);
                        lblApplyToItem.Visible = false;
                        panel1.Visible = false;
                    }
                    else
                    {
                        // Takes the Promotion rows of the same sheet and promotion and keeps only
                        // their CategoryId, converted to int. The ListDistinct comparer is then
                        // used to remove duplicates.
                        List<CategoryData> m_CategoryDataList = SystemParmProxy.regularDataList.FindAll(f => f.SheetNo == m_regularData.SheetNo && f.ProId == m_regularData.ProId && f.ItemApplyMode == PromotionItemApplyMode.Promotion).Select(x => new CategoryData() { CategoryId = Convert.ToInt32(x.CategoryId) }).Distinct(new ListDistinct()).ToList();
                        if (m_CategoryDataList.Count > 0)
                        {
                            List<CategoryData> m_categoryData = new List<CategoryData>();
                            // Each id is resolved against itemCategoryDataList, and ids with no
                            // match are dropped. Each new CategoryData carries only CategoryName,
                            // not the id.
                            m_CategoryDataList.ForEach(f =>
                            {
                                CategoryData m = new CategoryData();
                                CategoryData d = SystemParmProxy.itemCategoryDataList.Find(x => x.CategoryId == f.CategoryId);
                                if (d != null)
                                {
                                    m.CategoryName = d.CategoryName;
                                    m_categoryData.Add(m);
                                }
                            });
                            // Called only if at least one row matched the filter. It can still
                            // receive an empty list when none of the ids resolved to a category.
                            m_regularCDataItemListPanel.ShowCategoryData(m_categoryData.ToList<CategoryData>());
                        }
                    }
                }
                else//商品
                {
                    if (this.m_regularData.ApplyType == ApplyType.All)//全部菜品适用
                    {
                        label2.Location = new Point(lblApplyToItem.Location.X, lblApplyToItem.Location.Y);
                        ccItemList.Location = new Point(panel1.Location.X, panel1.Location.Y);
                        lblApplyToItem.Visible = false;
                        panel1.Visible = false;
                    }
                    else
                    {
                        // The same sheet, promotion and Promotion-mode filter, this time without
                        // removing duplicates. Each matching row becomes one list line, even if an
                        // item appears more than once.
                        List<RegularData> promotionTypeRecordList = SystemParmProxy.regularDataList.FindAll(f => f.SheetNo == m_regularData.SheetNo && f.ProId == m_regularData.ProId && f.ItemApplyMode == PromotionItemApplyMode.Promotion).ToList();
                        if (promotionTypeRecordList.Count > 0)//满量
                        {
                            List<ItemDataView> m_ListItems = new List<ItemDataView>();
                            promotionTypeRecordList.ForEach(f =>
                            {
                                ItemDataView t = new ItemDataView();
                                // Rows whose ItemId is not in itemDataList are skipped. The return
                                // exits only this lambda, not InitData.
                                ItemData m = SystemParmProxy.itemDataList.Find(x => x.ItemId == f.ItemId);
                                if (m == null)
                                {
                                    return;
                                }
                                t.ItemId = m.ItemId;
                                t.ItemCode = m.ItemCode;
                                t.ItemName = m.ItemName;
                                if (m.AttachPropertyList != null)
                                {
                                    // Only an attached property with code "spec" is searched. The
                                    // row's SpecId must match one of its entries, otherwise the
                                    // spec fields stay at their defaults and the item is listed
                                    // without a spec.
                                    if (m.AttachPropertyList.Where(x => x.PropertyCode == "spec").Count() > 0)//有规格
                                    {
                                        AttachPropertyItemData spec = m.AttachPropertyList.Where(x => x.PropertyCode == "spec").FirstOrDefault().Items.Where(g => g.PropertyItemId == f.SpecId).FirstOrDefault();
                                        if (spec != null)
                                        {
                                            t.Specid = spec.PropertyItemId;
                                            t.SpecCode = spec.PropertyCode;
                                            t.SpecName = spec.PropertyItemName;
                                        }
                                    }
                                }
                                m_ListItems.Add(t);
                            });
                            m_regularCDataItemListPanel.ShowData(m_ListItems);
                        }
                    }
                }
                // Gift rows are collected for every scope and apply type and go to the gift panel
                // in ccItemList, not to panel1.
                List<RegularData> regularDataList = SystemParmProxy.regularDataList.Where(x => x.SheetNo == m_regularData.SheetNo && x.ProId == m_regularData.ProId && x.ItemApplyMode == PromotionItemApplyMode.Gift).ToList();
                if (regularDataList.Count > 0)
                {
                    List<ItemDataView> m_ListItems = new List<ItemDataView>();
                    // Builds each line the same way as the item list above: unknown items are
                    // skipped, and the spec is filled only when the row's SpecId matches an entry
                    // of the item's "spec" property.
                    regularDataList.ForEach(f =>
                    {
                        ItemDataView t = new ItemDataView();
                        ItemData m = SystemParmProxy.itemDataList.Find(x => x.ItemId == f.ItemId);
                        if (m == null)
                        {
                            return;
                        }
                        t.ItemId = m.ItemId;
                        t.ItemCode = m.ItemCode;
                        t.ItemName = m.ItemName;
                        if (m.AttachPropertyList != null)
                        {
                            if (m.AttachPropertyList.Where(x => x.PropertyCode == "spec").Count() > 0)//有规格
                            {
                                AttachPropertyItemData spec = m.AttachPropertyList.Where(x => x.PropertyCode == "spec").FirstOrDefault().Items.Where(g => g.PropertyItemId == f.SpecId).FirstOrDefault();
                                if (spec != null)
                                {
                                    t.Specid = spec.PropertyItemId;
                                    t.SpecCode = spec.PropertyCode;
                                    t.SpecName = spec.PropertyItemName;
                                }
                            }
                        }
                        m_ListItems.Add(t);
                    });
                    m_regularDataItemListPanel.ShowData(m_ListItems);
                }
            }
            // Runs even when there is no rule. The gift caption is hidden whenever the gift
            // panel's grid has no columns.
            if (this.m_regularDataItemListPanel.dg.ColumnCount < 1)
            {
                this.label2.Visible = false;
            }
        }

        /// <summary>
        /// Bit 1 is Sunday (日), and each higher bit up to 64 is the next day through Saturday (六).
        /// Days are appended in that order. For example, 62 (2+4+8+16+32) gives "一二三四五". Zero gives
        /// an empty string, and bits above 64 are ignored.
        /// </summary>
        private string Week(int _week)
        {
            string strs = "";
            if ((_week & 1) > 0)
            {
                strs = string.Concat(strs, "日");
            }
            if ((_week & 2) > 0)
            {
                strs = string.Concat(strs, "一");
            }
            if ((_week & 4) > 0)
            {
                strs = string.Concat(strs, "二");
            }
            if ((_week & 8) > 0)
            {
                strs = string.Concat(strs, "三");
            }
            if ((_week & 16) > 0)
            {
                strs = string.Concat(strs, "四");
            }
            if ((_week & 32) > 0)
            {
                strs = string.Concat(strs, "五");
            }
            if ((_week & 64) > 0)
            {
                strs = string.Concat(strs, "六");
            }
            return strs;
        }
        #endregion
        #region ==========重载函数==========
        /// <summary>
        /// Disposes the component container only when it was created and disposal is explicit, then
        /// lets the base form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region ==========系统生成==========
        /// <summary>
        /// Stays null unless the designer adds components, and Dispose checks for that.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel bannerWork;
        private System.Windows.Forms.Panel ccBaseInfo;
        /// <summary>
        /// Public host for the gift-list panel. InitData may move it into panel1's position.
        /// </summary>
        public System.Windows.Forms.Panel ccItemList;
        private System.Windows.Forms.Label lblWeek;
        private System.Windows.Forms.Label txtWeek;
        private System.Windows.Forms.Label txtApplyToItem;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label txtName;
        private System.Windows.Forms.Label lblDiscountType;
        private System.Windows.Forms.Label txtDiscountType;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Label txtTime;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblScopeType;
        private System.Windows.Forms.Label lblFullReductionType;
        private System.Windows.Forms.Label lblApplyType;
        private System.Windows.Forms.Label lblfull;
        private System.Windows.Forms.Label lblMul;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label txtDate;
        private System.Windows.Forms.Label txtMul;
        private System.Windows.Forms.Label txtApplyType;
        private System.Windows.Forms.Label txtfull;
        private System.Windows.Forms.Label txtFullReductionType;
        private System.Windows.Forms.Label txtScopeType;
        /// <summary>
        /// Public host for the covered or excluded items or categories list. InitData hides it when
        /// the rule applies to everything.
        /// </summary>
        public System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Caption for the gift list. InitData moves it up with ccItemList, or hides it when the
        /// gift grid has no columns.
        /// </summary>
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Its text is replaced according to scope and ApplyType, and it is hidden together with
        /// panel1.
        /// </summary>
        private System.Windows.Forms.Label lblApplyToItem;
        private System.Windows.Forms.Label lblmember;
        private System.Windows.Forms.Label txtmember;

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.bannerWork = new System.Windows.Forms.Panel();
            this.lblApplyToItem = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ccBaseInfo = new System.Windows.Forms.Panel();
            this.lblmember = new System.Windows.Forms.Label();
            this.txtmember = new System.Windows.Forms.Label();
            this.txtMul = new System.Windows.Forms.Label();
            this.txtApplyType = new System.Windows.Forms.Label();
            this.txtfull = new System.Windows.Forms.Label();
            this.txtFullReductionType = new System.Windows.Forms.Label();
            this.txtScopeType = new System.Windows.Forms.Label();
            this.txtDate = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblMul = new System.Windows.Forms.Label();
            this.lblfull = new System.Windows.Forms.Label();
            this.lblApplyType = new System.Windows.Forms.Label();
            this.lblFullReductionType = new System.Windows.Forms.Label();
            this.lblScopeType = new System.Windows.Forms.Label();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblWeek = new System.Windows.Forms.Label();
            this.txtWeek = new System.Windows.Forms.Label();
            this.txtApplyToItem = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.Label();
            this.lblDiscountType = new System.Windows.Forms.Label();
            this.txtDiscountType = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.txtTime = new System.Windows.Forms.Label();
            this.ccItemList = new System.Windows.Forms.Panel();
            this.contentPanel.SuspendLayout();
            this.bannerWork.SuspendLayout();
            this.ccBaseInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.BackColor = System.Drawing.Color.Silver;
            this.contentPanel.BorderColor = System.Drawing.Color.Empty;
            this.contentPanel.Controls.Add(this.bannerWork);
            this.contentPanel.Controls.Add(this.label1);
            this.contentPanel.Size = new System.Drawing.Size(646, 680);
            this.contentPanel.Controls.SetChildIndex(this.label1, 0);
            this.contentPanel.Controls.SetChildIndex(this.bannerWork, 0);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(282, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 30);
            this.label1.TabIndex = 83;
            this.label1.Text = "促销规则";
            // 
            // bannerWork
            // 
            this.bannerWork.Controls.Add(this.lblApplyToItem);
            this.bannerWork.Controls.Add(this.label2);
            this.bannerWork.Controls.Add(this.panel1);
            this.bannerWork.Controls.Add(this.ccBaseInfo);
            this.bannerWork.Controls.Add(this.ccItemList);
            this.bannerWork.Location = new System.Drawing.Point(0, 50);
            this.bannerWork.Name = "bannerWork";
            this.bannerWork.Padding = new System.Windows.Forms.Padding(15, 0, 15, 0);
            this.bannerWork.Size = new System.Drawing.Size(646, 625);
            this.bannerWork.TabIndex = 176;
            // 
            // lblApplyToItem
            // 
            this.lblApplyToItem.AutoSize = true;
            this.lblApplyToItem.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.lblApplyToItem.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblApplyToItem.Location = new System.Drawing.Point(14, 247);
            this.lblApplyToItem.Name = "lblApplyToItem";
            this.lblApplyToItem.Size = new System.Drawing.Size(73, 20);
            this.lblApplyToItem.TabIndex = 205;
            this.lblApplyToItem.Text = "适用菜品:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label2.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.label2.Location = new System.Drawing.Point(18, 457);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(73, 20);
            this.label2.TabIndex = 204;
            this.label2.Text = "赠送菜品:";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panel1.Location = new System.Drawing.Point(0, 270);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(646, 182);
            this.panel1.TabIndex = 90;
            // 
            // ccBaseInfo
            // 
            this.ccBaseInfo.Controls.Add(this.lblmember);
            this.ccBaseInfo.Controls.Add(this.txtmember);
            this.ccBaseInfo.Controls.Add(this.txtMul);
            this.ccBaseInfo.Controls.Add(this.txtApplyType);
            this.ccBaseInfo.Controls.Add(this.txtfull);
            this.ccBaseInfo.Controls.Add(this.txtFullReductionType);
            this.ccBaseInfo.Controls.Add(this.txtScopeType);
            this.ccBaseInfo.Controls.Add(this.txtDate);
            this.ccBaseInfo.Controls.Add(this.label7);
            this.ccBaseInfo.Controls.Add(this.lblMul);
            this.ccBaseInfo.Controls.Add(this.lblfull);
            this.ccBaseInfo.Controls.Add(this.lblApplyType);
            this.ccBaseInfo.Controls.Add(this.lblFullReductionType);
            this.ccBaseInfo.Controls.Add(this.lblScopeType);
            this.ccBaseInfo.Controls.Add(this.lblDate);
            this.ccBaseInfo.Controls.Add(this.lblWeek);
            this.ccBaseInfo.Controls.Add(this.txtWeek);
            this.ccBaseInfo.Controls.Add(this.txtApplyToItem);
            this.ccBaseInfo.Controls.Add(this.lblName);
            this.ccBaseInfo.Controls.Add(this.txtName);
            this.ccBaseInfo.Controls.Add(this.lblDiscountType);
            this.ccBaseInfo.Controls.Add(this.txtDiscountType);
            this.ccBaseInfo.Controls.Add(this.lblTime);
            this.ccBaseInfo.Controls.Add(this.txtTime);
            this.ccBaseInfo.Location = new System.Drawing.Point(0, 0);
            this.ccBaseInfo.Name = "ccBaseInfo";
            this.ccBaseInfo.Size = new System.Drawing.Size(646, 244);
            this.ccBaseInfo.TabIndex = 89;
            // 
            // lblmember
            // 
            this.lblmember.AutoSize = true;
            this.lblmember.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.lblmember.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblmember.Location = new System.Drawing.Point(393, 56);
            this.lblmember.Name = "lblmember";
            this.lblmember.Size = new System.Drawing.Size(43, 20);
            this.lblmember.TabIndex = 204;
            this.lblmember.Text = "会员:";
            // 
            // txtmember
            // 
            this.txtmember.AutoSize = true;
            this.txtmember.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.txtmember.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.txtmember.Location = new System.Drawing.Point(438, 56);
            this.txtmember.Name = "txtmember";
            this.txtmember.Size = new System.Drawing.Size(24, 20);
            this.txtmember.TabIndex = 205;
            this.txtmember.Text = "无";
            // 
            // txtMul
            // 
            this.txtMul.AutoSize = true;
            this.txtMul.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.txtMul.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.txtMul.Location = new System.Drawing.Point(491, 204);
            this.txtMul.Name = "txtMul";
            this.txtMul.Size = new System.Drawing.Size(24, 20);
            this.txtMul.TabIndex = 203;
            this.txtMul.Text = "无";
            // 
            // txtApplyType
            // 
            this.txtApplyType.AutoSize = true;
            this.txtApplyType.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.txtApplyType.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.txtApplyType.Location = new System.Drawing.Point(491, 173);
            this.txtApplyType.Name = "txtApplyType";
            this.txtApplyType.Size = new System.Drawing.Size(39, 20);
            this.txtApplyType.TabIndex = 202;
            this.txtApplyType.Text = "不限";
            // 
            // txtfull
            // 
            this.txtfull.AutoSize = true;
            this.txtfull.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.txtfull.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.txtfull.Location = new System.Drawing.Point(102, 204);
            this.txtfull.Name = "txtfull";
            this.txtfull.Size = new System.Drawing.Size(39, 20);
            this.txtfull.TabIndex = 201;
            this.txtfull.Text = "不限";
            // 
            // txtFullReductionType
            // 
            this.txtFullReductionType.AutoSize = true;
            this.txtFullReductionType.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.txtFullReductionType.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.txtFullReductionType.Location = new System.Drawing.Point(106, 173);
            this.txtFullReductionType.Name = "txtFullReductionType";
            this.txtFullReductionType.Size = new System.Drawing.Size(39, 20);
            this.txtFullReductionType.TabIndex = 200;
            this.txtFullReductionType.Text = "不限";
            // 
            // txtScopeType
            // 
            this.txtScopeType.AutoSize = true;
            this.txtScopeType.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.txtScopeType.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.txtScopeType.Location = new System.Drawing.Point(103, 138);
            this.txtScopeType.Name = "txtScopeType";
            this.txtScopeType.Size = new System.Drawing.Size(39, 20);
            this.txtScopeType.TabIndex = 199;
            this.txtScopeType.Text = "不限";
            // 
            // txtDate
            // 
            this.txtDate.AutoSize = true;
            this.txtDate.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.txtDate.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.txtDate.Location = new System.Drawing.Point(106, 56);
            this.txtDate.Name = "txtDate";
            this.txtDate.Size = new System.Drawing.Size(24, 20);
            this.txtDate.TabIndex = 198;
            this.txtDate.Text = "无";
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("微软雅黑", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.label7.Location = new System.Drawing.Point(15, 116);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(620, 9);
            this.label7.TabIndex = 197;
            this.label7.Text = "----------------------------------------------------------------------------------------------------------------------------------";
            this.label7.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblMul
            // 
            this.lblMul.AutoSize = true;
            this.lblMul.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.lblMul.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblMul.Location = new System.Drawing.Point(412, 204);
            this.lblMul.Name = "lblMul";
            this.lblMul.Size = new System.Drawing.Size(73, 20);
            this.lblMul.TabIndex = 196;
            this.lblMul.Text = "倍数累加:";
            // 
            // lblfull
            // 
            this.lblfull.AutoSize = true;
            this.lblfull.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.lblfull.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblfull.Location = new System.Drawing.Point(41, 204);
            this.lblfull.Name = "lblfull";
            this.lblfull.Size = new System.Drawing.Size(58, 20);
            this.lblfull.TabIndex = 195;
            this.lblfull.Text = "消费满:";
            // 
            // lblApplyType
            // 
            this.lblApplyType.AutoSize = true;
            this.lblApplyType.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.lblApplyType.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblApplyType.Location = new System.Drawing.Point(442, 173);
            this.lblApplyType.Name = "lblApplyType";
            this.lblApplyType.Size = new System.Drawing.Size(43, 20);
            this.lblApplyType.TabIndex = 194;
            this.lblApplyType.Text = "适用:";
            // 
            // lblFullReductionType
            // 
            this.lblFullReductionType.AutoSize = true;
            this.lblFullReductionType.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.lblFullReductionType.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblFullReductionType.Location = new System.Drawing.Point(26, 173);
            this.lblFullReductionType.Name = "lblFullReductionType";
            this.lblFullReductionType.Size = new System.Drawing.Size(73, 20);
            this.lblFullReductionType.TabIndex = 193;
            this.lblFullReductionType.Text = "满量模式:";
            // 
            // lblScopeType
            // 
            this.lblScopeType.AutoSize = true;
            this.lblScopeType.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.lblScopeType.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblScopeType.Location = new System.Drawing.Point(26, 138);
            this.lblScopeType.Name = "lblScopeType";
            this.lblScopeType.Size = new System.Drawing.Size(73, 20);
            this.lblScopeType.TabIndex = 192;
            this.lblScopeType.Text = "促销范围:";
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.lblDate.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblDate.Location = new System.Drawing.Point(56, 56);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(43, 20);
            this.lblDate.TabIndex = 190;
            this.lblDate.Text = "日期:";
            // 
            // lblWeek
            // 
            this.lblWeek.AutoSize = true;
            this.lblWeek.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.lblWeek.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblWeek.Location = new System.Drawing.Point(56, 91);
            this.lblWeek.Name = "lblWeek";
            this.lblWeek.Size = new System.Drawing.Size(43, 20);
            this.lblWeek.TabIndex = 188;
            this.lblWeek.Text = "每周:";
            // 
            // txtWeek
            // 
            this.txtWeek.AutoSize = true;
            this.txtWeek.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.txtWeek.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.txtWeek.Location = new System.Drawing.Point(106, 91);
            this.txtWeek.Name = "txtWeek";
            this.txtWeek.Size = new System.Drawing.Size(39, 20);
            this.txtWeek.TabIndex = 189;
            this.txtWeek.Text = "不限";
            // 
            // txtApplyToItem
            // 
            this.txtApplyToItem.AutoSize = true;
            this.txtApplyToItem.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.txtApplyToItem.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.txtApplyToItem.Location = new System.Drawing.Point(105, 244);
            this.txtApplyToItem.Name = "txtApplyToItem";
            this.txtApplyToItem.Size = new System.Drawing.Size(0, 20);
            this.txtApplyToItem.TabIndex = 189;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.lblName.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblName.Location = new System.Drawing.Point(26, 20);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(73, 20);
            this.lblName.TabIndex = 188;
            this.lblName.Text = "促销名称:";
            // 
            // txtName
            // 
            this.txtName.AutoSize = true;
            this.txtName.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.txtName.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.txtName.Location = new System.Drawing.Point(106, 20);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(24, 20);
            this.txtName.TabIndex = 189;
            this.txtName.Text = "无";
            // 
            // lblDiscountType
            // 
            this.lblDiscountType.AutoSize = true;
            this.lblDiscountType.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.lblDiscountType.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblDiscountType.Location = new System.Drawing.Point(363, 20);
            this.lblDiscountType.Name = "lblDiscountType";
            this.lblDiscountType.Size = new System.Drawing.Size(73, 20);
            this.lblDiscountType.TabIndex = 188;
            this.lblDiscountType.Text = "促销模式:";
            // 
            // txtDiscountType
            // 
            this.txtDiscountType.AutoSize = true;
            this.txtDiscountType.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.txtDiscountType.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.txtDiscountType.Location = new System.Drawing.Point(438, 20);
            this.txtDiscountType.Name = "txtDiscountType";
            this.txtDiscountType.Size = new System.Drawing.Size(24, 20);
            this.txtDiscountType.TabIndex = 189;
            this.txtDiscountType.Text = "无";
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.lblTime.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblTime.Location = new System.Drawing.Point(363, 91);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(73, 20);
            this.lblTime.TabIndex = 188;
            this.lblTime.Text = "可用时段:";
            // 
            // txtTime
            // 
            this.txtTime.AutoSize = true;
            this.txtTime.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.txtTime.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.txtTime.Location = new System.Drawing.Point(438, 91);
            this.txtTime.Name = "txtTime";
            this.txtTime.Size = new System.Drawing.Size(24, 20);
            this.txtTime.TabIndex = 189;
            this.txtTime.Text = "无";
            // 
            // ccItemList
            // 
            this.ccItemList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ccItemList.Location = new System.Drawing.Point(0, 481);
            this.ccItemList.Name = "ccItemList";
            this.ccItemList.Size = new System.Drawing.Size(646, 144);
            this.ccItemList.TabIndex = 89;
            // 
            // FrmPromotionRule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Silver;
            this.ClientSize = new System.Drawing.Size(666, 700);
            this.IsShowCloseButton = true;
            this.Name = "FrmPromotionRule";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "FrmUsageRule";
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.bannerWork.ResumeLayout(false);
            this.bannerWork.PerformLayout();
            this.ccBaseInfo.ResumeLayout(false);
            this.ccBaseInfo.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
